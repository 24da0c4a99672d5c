/*
 * Exposes the workbench service operations behind IRMW_JSON. Most methods follow one pattern:
 * create a DB_RMW with the shared logger, call one DB_ method, map the returned DataTable rows
 * into a data-contract array with ToList, and wrap any failure in PelroRioServiceException. The
 * generic product-detail endpoints work differently. They validate the request header, turn
 * request fields into SQL fragments (name/ISIN LIKE filters, folder filter, paging, ordering), and
 * fetch a DataSet. They then hand-write every table as a JSON-style string into the response,
 * together with a record count. The filter variants load a stored filter, build a generic request
 * from it and reuse the same detail builder.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Services.RMW.DataContract;
using PelroRio.Services.RMW.DB_Provider;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.Util;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.IO;
using System.Linq;
using System.ServiceModel.Web;
using System.Text;

namespace PelroRio.Services.RMW
{
  /// <summary>
  /// Holds no per-request state. Every call creates its own DB_RMW, so the logger field is the only
  /// thing calls share.
  /// </summary>
  internal class RMW_JSON : IRMW_JSON
  {
    /// <summary>
    /// Created once in the constructor for entity "Workbench" and login "SYSTEM". Every DB_RMW gets
    /// this same instance, so all log lines carry that identity whoever the caller is.
    /// </summary>
    private NDLib.Core.Com.Logger oLogger;

    /// <summary>
    /// Initializes a new instance of the
    /// <see cref="RMW_JSON"/> class.
    /// </summary>
    public RMW_JSON()
    {
      // InitializeLogger assigns the field itself and also returns it, so this assignment stores
      // the same object again.
      oLogger = this.InitializeLogger("Workbench", "SYSTEM");
    }

    /// <summary>
    /// Initializes the logger.
    /// </summary>
    /// <param name="EntityName">The entity name.</param>
    private Logger InitializeLogger(string EntityName, string LoginId)
    {
      // The first attempt uses the configured LogLevel and WriteLogFileFormat. If anything in it
      // throws, the catch block builds a fallback logger instead, for example when
      // MaximumSizeAllowedForLogFileInKiloBytes is not numeric.
      try
      {
        // ServiceLogPath is read as a file path and only its directory is kept. For example,
        // "C:\logs\svc.log" becomes "C:\logs".
        oLogger = new Logger(LoginId, "Workbench", EntityName, System.IO.Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));
        // Size control turns on only for the exact values "YES" or "Y". The check is
        // case-sensitive, so "yes" leaves it off, and a missing key defaults to "NO".
        if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES" || PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
        {
          // Convert.ToInt32 throws on a value such as "1MB", which moves control to the catch
          // block and rebuilds the logger there.
          oLogger.SetLogSizeControlParams(true, Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024")));
        }
        return oLogger;
      }
      catch (Exception e)
      {
        // The fallback logger keeps the same directory but always uses level "DEBUG" and format
        // "INTERNAL", whatever the INI says.
        oLogger = new Logger(LoginId, "Workbench", EntityName, System.IO.Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, "DEBUG", "INTERNAL");
        if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES" || PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
        {
          int maxSizeKb;
          // TryParse keeps the fallback path from throwing again. A value of "abc" gives a 1024 KB
          // limit.
          oLogger.SetLogSizeControlParams(true, int.TryParse(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024"), out maxSizeKb) ? maxSizeKb : 1024);
        }
        return oLogger;
      }
    }

    /// <summary>
    /// Logs the start, serialises the request through ParseToJSONMessage, then maps the DB result
    /// rows to DC_RMWActionsResponse objects.
    /// </summary>
    public DC_RMWActionsResponse[] GetRMWActionsData(DC_RMWActionsRequest oDC_RMWActionsRequest)
    {
      DB_Provider.DB_RMW oDBRMW = new DB_Provider.DB_RMW(oLogger);
      try
      {
        this.oLogger.WriteMethodBeginDebugSymbol();
        this.oLogger.LogDebugMessage("Started Calling of 'GetRMWActionsData' FUNCTION");
        //[1] Log Request Parameter
        GlobalInternalStaticMethods.ParseToJSONMessage(oDC_RMWActionsRequest, typeof(DC_RMWActionsRequest));
        //[2] Get Data for the Function
        DataTable DtResponse = new DataTable();
        //[3] Create And Return List
        DC_RMWActionsResponse[] odcRMWACtionsResponse = oDBRMW.DB_GetRMWActionsData(oDC_RMWActionsRequest).ToList<DC_RMWActionsResponse>().ToArray();
        // An empty result from the DB becomes an empty array, not null.
        return odcRMWACtionsResponse;
      }
      catch (Exception ex)
      {
        // Only the innermost exception's message is logged. The full exception is then wrapped and
        // rethrown to the service caller.
        this.oLogger.LogErrorMessage("Error " + ex.GetBaseException().Message + " Occured in 'GetRMWActionsData' FUNCTION ");
        throw new PelroRioServiceException(ex);
      }
      finally
      {
        // The end marker is logged on both the success and the exception path, because it sits in
        // finally.
        this.oLogger.LogDebugMessage("End Calling of 'GetRMWActionsData' FUNCTION");
        oDBRMW = null;
      }
    }

    /// <summary>
    /// All five filter strings are passed unchanged to the DB layer. This method does no validation
    /// or defaulting of them.
    /// </summary>
    public RMWActionLinksMetadataFields[] GetRMWActionLinksMetadataFields(string TemplateId, string ExcludeLikeButtonAndInfoFields, string LayoutCode, string QueueAccess, string UserAccess)
    {
      DB_Provider.DB_RMW obj = new DB_Provider.DB_RMW(oLogger);
      DataTable dt1 = null;
      try
      {
        dt1 = obj.DB_GetRMWActionLinksMetadataFields(TemplateId, ExcludeLikeButtonAndInfoFields, LayoutCode, QueueAccess, UserAccess);
        RMWActionLinksMetadataFields[] oRMWGetRMWFields = dt1.ToList<DataContract.RMWActionLinksMetadataFields>().ToArray();

        return oRMWGetRMWFields;
      }
      catch (Exception ex)
      {
        throw new PelroRioServiceException(ex);
      }
      finally
      {
        obj = null;
        // The null-conditional call covers a DB call that throws before dt1 is assigned.
        dt1?.Dispose();
      }
    }

    /// <summary>
    /// Returns the metadata field rows for one template id, mapped one-to-one onto
    /// RMWMetadataFields.
    /// </summary>
    public RMWMetadataFields[] GetRMWMetadataFields(string TemplateId)
    {
      DB_Provider.DB_RMW obj = new DB_Provider.DB_RMW(oLogger);
      DataTable dt1 = null;
      try
      {
        dt1 = obj.DB_GetRMWMetadataFields(TemplateId);
        RMWMetadataFields[] oRMWGetRMWFields = dt1.ToList<DataContract.RMWMetadataFields>().ToArray();
        return oRMWGetRMWFields;
      }
      catch (Exception ex)
      {
        throw new PelroRioServiceException(ex);
      }
      finally
      {
        obj = null;
        // dt1 stays null if DB_GetRMWMetadataFields throws, so disposal is guarded.
        dt1?.Dispose();
      }
    }

    /// <summary>
    /// Returns the exact string "succeed" when the header passes. Otherwise it returns the first
    /// failing check's message, and the checks run in a fixed order. Entity code and login are
    /// checked for emptiness before either DB lookup, so a blank login never reaches the database.
    /// </summary>
    internal string ValidateRMWGenRequestParameters(PelroRioRequestHeaderDTO iReq)
    {
      try
      {
        DB_Provider.DB_RMW oDBRmw = new DB_Provider.DB_RMW(oLogger);
        if (iReq == null)
          return "Failed : INVALID_REQUEST_HEADER, Empty request header.";
        // Each text field fails if it is null, empty or only whitespace. For example, "   " trims
        // to "" and is rejected.
        if (iReq.EntityCode == null || string.IsNullOrEmpty(iReq.EntityCode.Trim()) || iReq.EntityCode == " ")
          return "Failed : INVALID_REQUEST_HEADER, Entity Code is missing";
        if (iReq.LoginID == null || string.IsNullOrEmpty(iReq.LoginID.Trim()) || iReq.LoginID == " ")
          return "Failed : INVALID_REQUEST_HEADER, Login Id is missing";
        // The login is trimmed before the lookup. A login the DB does not know gets the same
        // "Login Id is missing" message as an empty one.
        if (oDBRmw.IF_LoginID_Exists(iReq.LoginID.Trim()) == false)
          return "Failed : INVALID_REQUEST_HEADER, Login Id is missing";
        // Entity existence is checked for the pair (trimmed login, trimmed entity code), not for
        // the entity code alone.
        if (oDBRmw.IF_EntityCode_Exists(iReq.LoginID.Trim(), iReq.EntityCode.Trim()) == false)
          return "Failed : INVALID_REQUEST_HEADER, Entity Code is missing";
        if (iReq.SourceSystem == null || string.IsNullOrEmpty(iReq.SourceSystem.Trim()) || iReq.SourceSystem == " ")
          return "Failed : INVALID_REQUEST_HEADER, Source System is missing";
        if (iReq.MachineIP == null || string.IsNullOrEmpty(iReq.MachineIP.Trim()) || iReq.MachineIP == " ")
          return "Failed : INVALID_REQUEST_HEADER, Machine IP is missing";
        if (iReq.RequestID == null || string.IsNullOrEmpty(iReq.RequestID.Trim()) || iReq.RequestID == " ")
          return "Failed : INVALID_REQUEST_HEADER, Request Id is missing";
        if (iReq.RequestAt == null || string.IsNullOrEmpty(iReq.RequestAt.Trim()) || iReq.RequestAt == " ")
          return "Failed : INVALID_REQUEST_HEADER, Request At is missing";
        // Callers upper-case the result and compare it with "SUCCEED", so this spelling is what
        // signals success.
        return "succeed";
      }
      catch (Exception ex)
      {
        // A DB or other exception turns into the plain result "failed", which callers copy into
        // the response Status.
        oLogger.LogErrorMessage("Error while ValidateRequestHeader : " + ex.GetBaseException().Message);
        oLogger.LogErrorMessage("Stack Trace : " + ex.StackTrace);
        return "failed";
      }
      finally
      {
        // Writes the method-end marker on every return path, including each early failure return.
        oLogger.WriteMethodEndDebugSymbol();
      }
    }

    /// <summary>
    /// Builds the response envelope, validates the request header, and on success lets
    /// getRMWgeneric_details fill the data part. The response is stamped and logged on every path.
    /// </summary>
    public FinIQRMWGenericResponseDTO GetRMWProductDetails_Generic(PelroRioGenericRMWRequestDTO RMWGenRequest)
    {
      FinIQRMWGenericResponseDTO oRes = null;
      DB_RMW oDBRmw = new DB_RMW(oLogger);
      try
      {
        oLogger.WriteMethodBeginDebugSymbol();
        GlobalInternalStaticMethods.LogRequestMessage(oLogger, RMWGenRequest, typeof(PelroRioGenericRMWRequestDTO));
        oRes = new FinIQRMWGenericResponseDTO();
        oRes.PelroRioResponseHeader = new PelroRioResponseHeaderDTO();
        oRes.RMWGenericResponse = new RMWGenericResponseDTO();
        // The response header is built from the request header, which replaces the empty one
        // created just above. This needs RMWGenRequest.PelroRioRequestHeader to be readable.
        oRes.PelroRioResponseHeader = oDBRmw.GetResponseHeaderFromRequest(RMWGenRequest.PelroRioRequestHeader);
        // Validation runs after the response header is built, so even a rejected request gets a
        // header derived from its own fields.
        String strHeaderValidationResult = this.ValidateRMWGenRequestParameters(RMWGenRequest.PelroRioRequestHeader);
        if (strHeaderValidationResult.ToUpper() == "SUCCEED")
        {
          var EntityId = GlobalInternalStaticMethods.GetLoginGV(RMWGenRequest.PelroRioRequestHeader.LoginID);
          // The builder fills oRes.RMWGenericResponse (items and Count) through the ref parameter
          // and returns a status message.
          var temp1 = getRMWgeneric_details(ref oRes, RMWGenRequest);
          // The builder's messages start with "success:" or "Failed:", so in both branches Status
          // carries that full message text.
          if (temp1.ToUpper() == "SUCCEED")
          {
            oRes.PelroRioResponseHeader.Status = temp1;
          }
          else
          {
            oRes.PelroRioResponseHeader.Status = temp1;
          }
        }
        else
        {
          // When the header is rejected, no product query runs. Status holds the validation
          // message, such as "Failed : INVALID_REQUEST_HEADER, Login Id is missing".
          oRes.PelroRioResponseHeader.Status = strHeaderValidationResult;
        }
      }
      catch (Exception ex)
      {
        // Exceptions are logged and not rethrown, so the caller still receives oRes with whatever
        // was set before the failure.
        oLogger.LogErrorMessage("Error while GetBondInfo : " + ex.GetBaseException().Message);
        oLogger.LogErrorMessage("Stack Trace : " + ex.StackTrace);
      }
      finally
      {
        // Runs on every path and overwrites ResponseAt with the current service time just before
        // the response is logged.
        oRes.PelroRioResponseHeader.ResponseAt = Core_Date.PelroRioCurrentDateTime();
        GlobalInternalStaticMethods.LogResponseMessage(oLogger, oRes, typeof(FinIQRMWGenericResponseDTO));
      }
      return oRes;
    }

    /// <summary>
    /// Turns the generic request into SQL fragments, runs the product-details query, and serialises
    /// every returned table into oRes.RMWGenericResponse.items. Each request field read here with
    /// ToString must be non-null. A null throws before the try block, and the exception goes up to
    /// the calling endpoint's catch.
    /// </summary>
    public string getRMWgeneric_details(ref FinIQRMWGenericResponseDTO oRes, PelroRioGenericRMWRequestDTO iReq)
    {
      String strWhereParam = "";
      string productname = iReq.RMWGenericRequest.Product_Name.ToString();
      string isin = iReq.RMWGenericRequest.Isin.ToString();
      DataSet ds1 = new DataSet("ProductDetails");
      RMWGenericResponseDTO oPelroRioGenericGerResDTO = new RMWGenericResponseDTO();
      DB_RMW objFind_product = new DB_Provider.DB_RMW(oLogger);
      DataTable dt_self_like = new DataTable("Dummy");
      DataTable dt_total_count = new DataTable("DummyCount");
      string LoginId = iReq.PelroRioRequestHeader.LoginID;
      // The entity id comes from the DB for the login, not from the request header's EntityCode.
      string EntityId = objFind_product.DB_get_EntityID(LoginId).ToString();
      if (productname != "")
      {
        // Each fragment starts with " AND " so they can be chained. Single quotes are doubled: a
        // name of "O'Neil" gives " AND NM.Product_Name like '%O''Neil%'".
        strWhereParam = strWhereParam + " AND NM.Product_Name like '%" + productname.Replace("'", "''") + "%'";
      }
      if (isin != "")
      {
        // The ISIN filter is also a contains-match. With both name and ISIN set, the two fragments
        // are ANDed in this order.
        strWhereParam = strWhereParam + " AND NM.ISIN like '%" + isin.Replace("'", "''") + "%'";
      }
      // This version always limits results to the "Default" layout code, after any name/ISIN
      // filters.
      strWhereParam += " AND RFM.RFMD_Layout_Code = 'Default' ";
      string strshowmylikes = "";
      // ShowLikes is passed to the DB as given when non-empty. Otherwise an empty string is sent.
      if (iReq.RMWGenericRequest.ShowLikes.ToString() != "")
      {
        strshowmylikes = iReq.RMWGenericRequest.ShowLikes.ToString();
      }
      string strGenericListTypeCodes = "";
      string folderCode = "";
      // A folder filter is built only when both ListType and Folder_Name are non-empty. "Public"
      // matches by folder name alone. Any other list type also requires the folder's creator to be
      // the requesting login. For example, ListType "Private", folder "Watch", login "u1" gives
      // "PF.PF_Folder_Name= 'Watch' And PF.PFD_Created_By = 'u1' ".
      if (!string.IsNullOrEmpty(iReq.RMWGenericRequest.ListType))
      {
        if (iReq.RMWGenericRequest.ListType.ToString() == "Public")
        {
          if (iReq.RMWGenericRequest.Folder_Name.ToString() != "")
          {
            folderCode = "PF.PF_Folder_Name= '" + iReq.RMWGenericRequest.Folder_Name.ToString().Replace("'", "''") + "' ";
          }
        }
        else
        {
          if (iReq.RMWGenericRequest.Folder_Name.ToString() != "")
          {
            folderCode = "PF.PF_Folder_Name= '" + iReq.RMWGenericRequest.Folder_Name.ToString().Replace("'", "''") + "' And PF.PFD_Created_By = '" + iReq.PelroRioRequestHeader.LoginID.ToString().Replace("'", "''") + "' ";
          }
        }
      }

      string strrows_per_page;
      string query_string = "";
      string pagination_query = "";
      string page_no = "";
      // Paging is driven by RowsperRequest. If it is empty, both page number and page size become
      // "0", even when Page_No was supplied. Otherwise Page_No is passed as given.
      if (iReq.RMWGenericRequest.RowsperRequest.ToString() != "")
      {
        page_no = iReq.RMWGenericRequest.Page_No.ToString();
        strrows_per_page = iReq.RMWGenericRequest.RowsperRequest.ToString();
      }
      else
      {
        page_no = "0";
        strrows_per_page = "0";
      }
      // The tranche flag "Y" and the workflow name "Tranche Workflow" are fixed values, whatever
      // the request holds.
      string strTrancheYN = "Y";
      string gengrifiparam = "Tranche Workflow";
      string NoteMasterId = "";
      string StrWhereCondition = "";
      string userAccess = "";
      string QueueAccess = "";
      // WhereClause is used verbatim as the start of the condition that receives the ORDER BY.
      String Where_To_Execute = iReq.RMWGenericRequest.WhereClause.ToString();
      if (iReq.RMWGenericRequest.FilterCriteria.ToString() != "")
      {
        // FilterCriteria is appended verbatim after the other fragments, with no separator added.
        // It must supply its own leading connector, for example " AND NM.Currency = 'USD'".
        strWhereParam += iReq.RMWGenericRequest.FilterCriteria.ToString();
      }
      if (iReq.RMWGenericRequest.SortingCriteria.ToString() != "")
      {
        // Sorting adds "ORDER BY " plus the raw criteria directly after WhereClause. For example,
        // " where X = 1 " and "ISIN desc" give " where X = 1 ORDER BY ISIN desc".
        pagination_query = "ORDER BY " + iReq.RMWGenericRequest.SortingCriteria.ToString();
      }
      StrWhereCondition = Where_To_Execute + pagination_query;
      String strTemplateId = "";
      String strTemplateCode = "";
      string Template_name = iReq.RMWGenericRequest.Template_Name.ToString();
      try
      {
        // An unknown template name (empty id from the lookup) is replaced by "ALL".
        strTemplateId = objFind_product.DB_Get_Template_ID(Template_name);
        if (strTemplateId == "")
        {
          strTemplateId = "ALL";
        }
        // Note-master id, list-type codes, user and queue access, and template code are sent as
        // empty strings on this path.
        ds1 = objFind_product.DB_Get_Product_Details_Generic(EntityId, LoginId, strshowmylikes, NoteMasterId, folderCode, strWhereParam, strrows_per_page, page_no, strTrancheYN, gengrifiparam, strGenericListTypeCodes, strTemplateId, StrWhereCondition, userAccess, QueueAccess, strTemplateCode);

        string total_count = "";
        // A null DataSet or one with no tables counts as failure. Items and Count are then left as
        // they were.
        if (ds1 != null && ds1.Tables.Count != 0)
        {
          // Each table becomes its own JSON-style array, and the arrays are concatenated with no
          // separator. Two non-empty tables give "[...][...]", while an empty table adds nothing.
          foreach (DataTable dt in ds1.Tables)
          {
            StringBuilder sb1 = new StringBuilder();
            if (dt.Rows.Count > 0)
            {
              sb1.Append("[");
              // The count comes from the TotalRecordsCount column of the first row of each
              // non-empty table. With several tables, the last non-empty one decides the value.
              total_count = dt.Rows[0]["TotalRecordsCount"].ToString();
              for (int i = 0; i < dt.Rows.Count; i++)
              {
                sb1.Append("{");
                for (int j = 0; j < dt.Columns.Count; j++)
                {
                  // When the current column is Note_Master_ID, a "LikeValue" pair is written
                  // before that column's own pair. This costs one DB_Get_SelfLikes call per row.
                  if (dt.Columns[j].ColumnName.ToString() == "Note_Master_ID")
                  {
                    string strNoteMasterId = dt.Rows[i][j].ToString();
                    dt_self_like = objFind_product.DB_Get_SelfLikes(strNoteMasterId, LoginId);
                    // Uses Number_Of_Likes from the first returned row. When nothing is returned,
                    // the value is written as "0".
                    if (dt_self_like.Rows.Count > 0)
                    {
                      // Commas follow the rule used for ordinary columns: a pair is followed by a
                      // comma unless j is the last column index.
                      if (j < dt.Columns.Count - 1)
                      {
                        sb1.Append("\"LikeValue\":\"" + dt_self_like.Rows[0]["Number_Of_Likes"].ToString().Replace("\"", "") + "\",");
                      }
                      else if (j == dt.Columns.Count - 1)
                      {
                        sb1.Append("\"LikeValue\":\"" + dt_self_like.Rows[0]["Number_Of_Likes"].ToString().Replace("\"", "") + "\"");
                      }
                    }
                    else
                    {
                      if (j < dt.Columns.Count - 1)
                      {
                        sb1.Append("\"LikeValue\":\"0\",");
                      }
                      else if (j == dt.Columns.Count - 1)
                      {
                        sb1.Append("\"LikeValue\":\"0\"");
                      }
                    }
                  }
                  if (j < dt.Columns.Count - 1)
                  {
                    // Every value is written as a string, and double quotes inside values are
                    // removed, not escaped. For example, a value 5"A" is written as "5A". Column
                    // names are written unchanged.
                    sb1.Append("\"" + dt.Columns[j].ColumnName.ToString() + "\":\"" + dt.Rows[i][j].ToString().Replace("\"", "") + "\",");
                  }
                  else if (j == dt.Columns.Count - 1)
                  {
                    sb1.Append("\"" + dt.Columns[j].ColumnName.ToString() + "\":\"" + dt.Rows[i][j].ToString().Replace("\"", "") + "\"");
                  }
                }
                // Rows are separated by commas, and the last row's object closes without one, so a
                // single-row table gives "[{...}]".
                if (i == dt.Rows.Count - 1)
                {
                  sb1.Append("}");
                }
                else
                {
                  sb1.Append("},");
                }
              }
              sb1.Append("]");
            }
            query_string = query_string + sb1.ToString();
          }
          // The literal "\\\\" is two backslash characters, so every adjacent backslash pair is
          // deleted from the text. For example, a\\b becomes ab.
          query_string = query_string.Replace("\\\\", "");
          // items holds the serialised text itself, and Count holds the string read from the data,
          // or "" if no table had rows.
          oRes.RMWGenericResponse.items = query_string;
          oRes.RMWGenericResponse.Count = total_count;
          // The "success:" prefix is what the calling endpoint copies into the response Status.
          return "success: RMW Generic Request Processed Successfully.";
        }
        else
        {
          return "Failed: : RMW Generic Request Failed.";
        }
      }
      catch (Exception ex)
      {
        // Exceptions from the template lookup, the query or serialisation are logged here and
        // reported as the failure message. They are not thrown.
        oLogger.LogErrorMessage("Error while FindProduct : " + ex.GetBaseException().Message);
        oLogger.LogErrorMessage("Stack Trace : " + ex.StackTrace);
        return "Failed: : RMW Generic Request Failed.";
      }
    }

    #region Get Metadata Details
    /// <summary>
    /// Get filter fields
    /// </summary>
    public DC_GetRMWFiltersMetadataFields[] GetRMWFiltersMetadataFields(string TemplateId)
    {
      // Returns the filter field definitions for one template, mapped onto
      // DC_GetRMWFiltersMetadataFields.
      DB_RMW obj = new DB_RMW(oLogger);
      DataTable dt1 = null;
      try
      {
        dt1 = obj.DB_GetRMWFiltersMetadataFields(TemplateId);
        DC_GetRMWFiltersMetadataFields[] oFilterFields = dt1.ToList<DataContract.DC_GetRMWFiltersMetadataFields>().ToArray();
        return oFilterFields;
      }
      catch (Exception ex)
      {
        throw new PelroRioServiceException(ex);
      }
      finally
      {
        obj = null;
        // dt1 is disposed only if the DB call got far enough to assign it.
        dt1?.Dispose();
      }
    }
    #endregion Get Metadata Details

    /// <summary>
    /// Records a like for the product identified by note-master id and ISIN under the given login.
    /// The result is the DB layer's boolean unchanged.
    /// </summary>
    public bool Like_Product(GetProductLikes ProductLikes)
    {
      DB_RMW obj = new DB_RMW(oLogger);
      try
      {
        // A null ProductLikes throws here and reaches the caller as PelroRioServiceException.
        return obj.DB_Like_Product(ProductLikes.NoteMasterId, ProductLikes.LoginId, ProductLikes.isin);
      }
      catch (Exception ex)
      {
        throw new PelroRioServiceException(ex);
      }
      finally
      {
        obj = null;
      }
    }

    /// <summary>
    /// Mirror of Like_Product. It removes the like through DB_DisLike_Product with the same three
    /// identifiers.
    /// </summary>
    public bool UnLike_Product(GetProductLikes ProductLikes)
    {
      DB_RMW obj = new DB_RMW(oLogger);
      try
      {
        return obj.DB_DisLike_Product(ProductLikes.NoteMasterId, ProductLikes.LoginId, ProductLikes.isin);
      }
      catch (Exception ex)
      {
        throw new PelroRioServiceException(ex);
      }
      finally
      {
        obj = null;
      }
    }

    /// <summary>
    /// Returns the dates table as an XML document string written by DataTable.WriteXml. If the DB
    /// layer returns no table, the result is null.
    /// </summary>
    public string GetDates(string TemplateId, string NoteMasterId)
    {
      DB_RMW obj = new DB_RMW(oLogger);
      DataTable dates = null;
      try
      {
        dates = obj.DB_GetDates(TemplateId, NoteMasterId);
        if (dates != null)
        {
          // WriteXml writes the table's rows, using the table and column names as element names.
          StringWriter stream = new StringWriter();
          dates.WriteXml(stream);
          return stream.ToString();
        }
        return null;
      }
      catch (Exception ex)
      {
        throw new PelroRioServiceException(ex);
      }
      finally
      {
        obj = null;
        dates?.Dispose();
      }
    }

    /// <summary>
    /// Lists the folders for the entity and login taken from the request, mapped onto GetFolders.
    /// </summary>
    public GetFolders[] Get_FoldersAPI(Get_FoldersAPIRequest Get_FoldersAPIRequest)
    {
      DB_RMW obj = new DB_RMW(oLogger);
      try
      {
        //[3] Create And Return List
        GetFolders[] oFolders = obj.DB_Get_Folders(Get_FoldersAPIRequest.EntityID, Get_FoldersAPIRequest.LoginID).ToList<GetFolders>().ToArray();
        return oFolders;
      }
      catch (Exception ex)
      {
        throw new PelroRioServiceException(ex);
      }
      finally
      {
        obj = null;
      }
    }

    /// <summary>
    /// Adds a product to a folder only if it is not already there. The response reports the outcome
    /// in Status and Remark rather than by throwing.
    /// </summary>
    public Save_ProductToFoldersAPIResponse Save_ProductToFoldersAPI(Save_ProductToFoldersAPIRequest Save_ProductToFoldersAPIRequest)
    {
      DB_RMW obj = new DB_RMW(oLogger);
      Save_ProductToFoldersAPIResponse Save_ProductToFoldersAPIResponse = new Save_ProductToFoldersAPIResponse();
      try
      {
        // The duplicate check uses only note-master id and folder name, so the same product and
        // folder name under another user or entity still counts as a duplicate.
        if (obj.DB_Check_Duplicate_Product_Folders(Save_ProductToFoldersAPIRequest.NoteMasterID, Save_ProductToFoldersAPIRequest.FolderName) == false)
        {
          // Status is the DB layer's success flag, and Remark becomes "Success" or "Failed" to
          // match it.
          Save_ProductToFoldersAPIResponse.Status = obj.DB_Save_ProductToFoldersAPI(Save_ProductToFoldersAPIRequest.FolderName, Save_ProductToFoldersAPIRequest.NoteMasterID, Save_ProductToFoldersAPIRequest.CustomerID, Save_ProductToFoldersAPIRequest.EntityID, Save_ProductToFoldersAPIRequest.User, Save_ProductToFoldersAPIRequest.ListType);
          if (Save_ProductToFoldersAPIResponse.Status == true)
          { Save_ProductToFoldersAPIResponse.Remark = "Success"; }
          else { Save_ProductToFoldersAPIResponse.Remark = "Failed"; }
          return Save_ProductToFoldersAPIResponse;
        }
        else
        {
          Save_ProductToFoldersAPIResponse.Status = false;
          // A duplicate gives Status false and a remark naming the folder, for example "Product
          // already exists under folder Watch".
          Save_ProductToFoldersAPIResponse.Remark = "Product already exists under folder " + Save_ProductToFoldersAPIRequest.FolderName;
          return Save_ProductToFoldersAPIResponse;
        }
      }
      catch (Exception ex)
      {
        throw new PelroRioServiceException(ex);
      }
      finally
      {
        obj = null;
      }
    }

    /// <summary>
    /// Returns uploaded bond rows for a note-master id and ISIN. An empty result gives null, not an
    /// empty array.
    /// </summary>
    public PelroRio_Bonds_Uploaded_Bond_Data[] Get_Uploaded_Bond_Data_API(Get_Uploaded_Bond_Data_API_Request Get_Uploaded_Bond_Data_API_Request)
    {
      DB_RMW obj = new DB_RMW(oLogger);
      DataTable Bond_Data = null;
      try
      {
        Bond_Data = obj.DB_Uploaded_Bond_Data(Get_Uploaded_Bond_Data_API_Request.NoteMasterID, Get_Uploaded_Bond_Data_API_Request.isin);
        // Rows is read directly, so a null table from the DB layer throws here and is reported
        // through the catch.
        if (Bond_Data.Rows.Count > 0)
        {
          PelroRio_Bonds_Uploaded_Bond_Data[] Bonds_Uploaded_Bond_Data = Bond_Data.ToList<PelroRio_Bonds_Uploaded_Bond_Data>().ToArray();
          return Bonds_Uploaded_Bond_Data;
        }
        return null;
      }
      catch (Exception ex)
      {
        this.oLogger.LogErrorMessage("Error in function 'Get_Uploaded_Bond_Data_API' " + ex.Message);
        throw new PelroRioServiceException(ex);
      }
      finally
      {
        obj = null;
        if (Bond_Data != null)
          Bond_Data.Dispose();
      }
    }

    /// <summary>
    /// Streams one stored file back as an HTTP download. It sets Content-Disposition and
    /// Content-Type on the current WCF web response.
    /// </summary>
    public Stream Get_Uploaded_Documents_API(string Note_Ref_Id, string Dgt_id)
    {
      DB_RMW obj = new DB_RMW(oLogger);
      DataTable File_Data = null;
      try
      {
        File_Data = obj.DB_Get_File(Note_Ref_Id, Dgt_id);
        if (File_Data.Rows.Count > 0)
        {
          // The row layout is fixed by position: column 1 is the file name, column 3 the file
          // bytes and column 4 the content-type subtype. Column 3 must hold a byte array, or the
          // cast throws.
          Stream stream = new MemoryStream((Byte[])File_Data.Rows[0].ItemArray[3]);
          string headervalue = "attachment; filename = " + File_Data.Rows[0].ItemArray[1].ToString();
          (WebOperationContext.Current.OutgoingResponse.Headers as NameValueCollection)["Content-Disposition"] = headervalue;
          // The content type is "application/" plus the column 4 value. For example, "pdf" gives
          // "application/pdf".
          WebOperationContext.Current.OutgoingResponse.ContentType = "application/" + File_Data.Rows[0].ItemArray[4];
          return stream;
        }
        // When no file row matches, the body is empty (Stream.Null) and no download headers are
        // set.
        return Stream.Null;
      }
      catch (Exception ex)
      {
        this.oLogger.LogErrorMessage("Error in function 'Get_Uploaded_Bond_Data_API' " + ex.Message);
        throw new PelroRioServiceException(ex);
      }
      finally
      {
        obj = null;
        if (File_Data != null)
          File_Data.Dispose();
      }
    }

    /// <summary>
    /// Loads a stored filter by its text, builds a generic request from it, and runs the same
    /// detail builder as GetRMWProductDetails_Generic. It uses the same envelope, validation and
    /// response stamping.
    /// </summary>
    public FinIQRMWGenericResponseDTO GetRMWProductDetails_Generic_Filter(PelroRioGenericRMW_FilterRequestDTO RMWGenRequest)
    {
      FinIQRMWGenericResponseDTO oRes = null;
      DB_RMW oDBRmw = new DB_RMW(oLogger);
      try
      {
        oLogger.WriteMethodBeginDebugSymbol();
        GlobalInternalStaticMethods.LogRequestMessage(oLogger, RMWGenRequest, typeof(PelroRioGenericRMW_FilterRequestDTO));
        oRes = new FinIQRMWGenericResponseDTO();
        oRes.PelroRioResponseHeader = new PelroRioResponseHeaderDTO();
        oRes.RMWGenericResponse = new RMWGenericResponseDTO();
        oRes.PelroRioResponseHeader = oDBRmw.GetResponseHeaderFromRequest(RMWGenRequest.PelroRioRequestHeader);
        String strHeaderValidationResult = this.ValidateRMWGenRequestParameters(RMWGenRequest.PelroRioRequestHeader);
        if (strHeaderValidationResult.ToUpper() == "SUCCEED")
        {
          var EntityId = GlobalInternalStaticMethods.GetLoginGV(RMWGenRequest.PelroRioRequestHeader.LoginID);
          // The filter text selects a stored filter. If no row comes back, Rows[0] below throws,
          // the catch logs it, and Status keeps its earlier value.
          DataTable filter_details = oDBRmw.DB_GetWorkbenchfilter_details(RMWGenRequest.RMWGeneric_filter_Request.filter_text);
          PelroRioGenericRMWRequestDTO oPelroRioGenericGerRequest = new PelroRioGenericRMWRequestDTO();
          PelroRioRequestHeaderDTO oPelroRioGenericReqHeader = new PelroRioRequestHeaderDTO();

          // The caller's header object itself is reused, so the empty header created just above is
          // discarded.
          oPelroRioGenericReqHeader = RMWGenRequest.PelroRioRequestHeader;
          oPelroRioGenericGerRequest.PelroRioRequestHeader = oPelroRioGenericReqHeader;
          RMWGenericRequestDTO oFinIQRMWGenericRequest = new RMWGenericRequestDTO();
          oPelroRioGenericGerRequest.RMWGenericRequest = oFinIQRMWGenericRequest;
          // The stored Filter_Criteria becomes FilterCriteria, which the builder appends verbatim
          // to its WHERE fragments.
          oPelroRioGenericGerRequest.RMWGenericRequest.FilterCriteria = filter_details.Rows[0]["Filter_Criteria"].ToString();
          if (!string.IsNullOrEmpty(RMWGenRequest.RMWGeneric_filter_Request.template_code))
          {
            // A supplied template_code is appended as-is after "in", so the caller must pass a
            // parenthesised list such as "('T1','T2')". This replaces the stored where_condition.
            oPelroRioGenericGerRequest.RMWGenericRequest.WhereClause = " where Template_Code in " + RMWGenRequest.RMWGeneric_filter_Request.template_code;
          }
          else
          {
            oPelroRioGenericGerRequest.RMWGenericRequest.WhereClause = filter_details.Rows[0]["where_condition"].ToString();
          }
          // Page and row counts come straight from the filter request. An empty no_of_records
          // makes the builder use "0" for both.
          oPelroRioGenericGerRequest.RMWGenericRequest.Page_No = RMWGenRequest.RMWGeneric_filter_Request.page_no;
          oPelroRioGenericGerRequest.RMWGenericRequest.RowsperRequest = RMWGenRequest.RMWGeneric_filter_Request.no_of_records;
          // These fields are set to "" because the builder calls ToString on each one and would
          // throw on null.
          oPelroRioGenericGerRequest.RMWGenericRequest.ShowLikes = "";
          oPelroRioGenericGerRequest.RMWGenericRequest.Product_Name = "";
          oPelroRioGenericGerRequest.RMWGenericRequest.Template_Name = "";
          oPelroRioGenericGerRequest.RMWGenericRequest.Isin = "";
          oPelroRioGenericGerRequest.RMWGenericRequest.SortingCriteria = "";
          if (!string.IsNullOrEmpty(RMWGenRequest.RMWGeneric_filter_Request.folder_name))
          {
            oPelroRioGenericGerRequest.RMWGenericRequest.Folder_Name = RMWGenRequest.RMWGeneric_filter_Request.folder_name;
          }
          else
          {
            oPelroRioGenericGerRequest.RMWGenericRequest.Folder_Name = "";
          }
          if (!string.IsNullOrEmpty(RMWGenRequest.RMWGeneric_filter_Request.ListType))
          {
            oPelroRioGenericGerRequest.RMWGenericRequest.ListType = RMWGenRequest.RMWGeneric_filter_Request.ListType;
          }
          else
          {
            oPelroRioGenericGerRequest.RMWGenericRequest.ListType = "";
          }
          // Template_Name is "" here, so the builder's template lookup falls back to "ALL".
          var temp1 = getRMWgeneric_details(ref oRes, oPelroRioGenericGerRequest);
          if (temp1.ToUpper() == "SUCCEED")
          {
            oRes.PelroRioResponseHeader.Status = temp1;
          }
          else
          {
            oRes.PelroRioResponseHeader.Status = temp1;
          }
        }
        else
        {
          oRes.PelroRioResponseHeader.Status = strHeaderValidationResult;
        }
      }
      catch (Exception ex)
      {
        oLogger.LogErrorMessage("Error while GetRMWProductDetails_Generic_Filter : " + ex.GetBaseException().Message);
        oLogger.LogErrorMessage("Stack Trace : " + ex.StackTrace);
      }
      finally
      {
        oRes.PelroRioResponseHeader.ResponseAt = Core_Date.PelroRioCurrentDateTime();
        GlobalInternalStaticMethods.LogResponseMessage(oLogger, oRes, typeof(FinIQRMWGenericResponseDTO));
      }
      return oRes;
    }

    /// <summary>
    /// Creates or changes a folder through the DB layer and returns its message. If the call
    /// throws, the error is logged and "" is returned.
    /// </summary>
    public string Create_Folder(string user_id, string folder_name, string nm_id, string mode)
    {
      DB_RMW objGenerateTemplate = new DB_RMW(oLogger);
      string msg = "";
      try
      {
        msg = objGenerateTemplate.DB_Create_Folder(user_id, folder_name, nm_id, mode);
      }
      catch (Exception ex)
      {
        oLogger.LogErrorMessage("Error while Create_Folder : " + ex.GetBaseException().Message);
      }
      finally
      {
        objGenerateTemplate = null;
      }
      return msg;
    }

    /// <summary>
    /// Returns the folder list for a user. A failing DB call is logged, and mapping then runs on
    /// whatever dt holds.
    /// </summary>
    public FetchFolderDetails[] FetchFolderList(string user_id)
    {
      DB_RMW objGenerateTemplate = new DB_RMW(oLogger);
      DataTable dt = null;
      try
      {
        dt = objGenerateTemplate.DB_FetchFolderList(user_id);
      }
      catch (Exception ex)
      {
        oLogger.LogErrorMessage("Error while Create_Folder : " + ex.GetBaseException().Message);
      }
      return dt.ToList<FetchFolderDetails>().ToArray();
    }

    /// <summary>
    /// Same flow as GetRMWProductDetails_Generic, but the data part is filled by
    /// getRMWgeneric_details_v2.
    /// </summary>
    public FinIQRMWGenericResponseDTO GetRMWProductDetails_Generic_v2(PelroRioGenericRMWRequestDTO RMWGenRequest)
    {
      FinIQRMWGenericResponseDTO oRes = null;
      DB_RMW oDBRmw = new DB_RMW(oLogger);
      try
      {
        oLogger.WriteMethodBeginDebugSymbol();
        GlobalInternalStaticMethods.LogRequestMessage(oLogger, RMWGenRequest, typeof(PelroRioGenericRMWRequestDTO));
        oRes = new FinIQRMWGenericResponseDTO();
        oRes.PelroRioResponseHeader = new PelroRioResponseHeaderDTO();
        oRes.RMWGenericResponse = new RMWGenericResponseDTO();
        oRes.PelroRioResponseHeader = oDBRmw.GetResponseHeaderFromRequest(RMWGenRequest.PelroRioRequestHeader);
        String strHeaderValidationResult = this.ValidateRMWGenRequestParameters(RMWGenRequest.PelroRioRequestHeader);
        if (strHeaderValidationResult.ToUpper() == "SUCCEED")
        {
          var EntityId = GlobalInternalStaticMethods.GetLoginGV(RMWGenRequest.PelroRioRequestHeader.LoginID);
          // The v2 builder reports success with the same "success:" message, so Status carries the
          // builder's text either way.
          var temp1 = getRMWgeneric_details_v2(ref oRes, RMWGenRequest);
          if (temp1.ToUpper() == "SUCCEED")
          {
            oRes.PelroRioResponseHeader.Status = temp1;
          }
          else
          {
            oRes.PelroRioResponseHeader.Status = temp1;
          }
        }
        else
        {
          oRes.PelroRioResponseHeader.Status = strHeaderValidationResult;
        }
      }
      catch (Exception ex)
      {
        oLogger.LogErrorMessage("Error while GetBondInfo : " + ex.GetBaseException().Message);
        oLogger.LogErrorMessage("Stack Trace : " + ex.StackTrace);
      }
      finally
      {
        oRes.PelroRioResponseHeader.ResponseAt = Core_Date.PelroRioCurrentDateTime();
        GlobalInternalStaticMethods.LogResponseMessage(oLogger, oRes, typeof(FinIQRMWGenericResponseDTO));
      }
      return oRes;
    }

    /// <summary>
    /// Differs from getRMWgeneric_details in three ways: no "Default" layout restriction, a second
    /// template-id lookup, and the total count read from a separate count query instead of from the
    /// data rows.
    /// </summary>
    public string getRMWgeneric_details_v2(ref FinIQRMWGenericResponseDTO oRes, PelroRioGenericRMWRequestDTO iReq)
    {
      String strWhereParam = "";
      string productname = iReq.RMWGenericRequest.Product_Name.ToString();
      string isin = iReq.RMWGenericRequest.Isin.ToString();
      DataSet ds1 = new DataSet("ProductDetails");
      RMWGenericResponseDTO oPelroRioGenericGerResDTO = new RMWGenericResponseDTO();
      DB_RMW objFind_product = new DB_Provider.DB_RMW(oLogger);
      DataTable dt_self_like = new DataTable("Dummy");
      DataTable dt_total_count = new DataTable("DummyCount");
      string LoginId = iReq.PelroRioRequestHeader.LoginID;
      string EntityId = objFind_product.DB_get_EntityID(LoginId).ToString();
      if (productname != "")
      {
        strWhereParam = strWhereParam + " AND NM.Product_Name like '%" + productname.Replace("'", "''") + "%'";
      }
      if (isin != "")
      {
        strWhereParam = strWhereParam + " AND NM.ISIN like '%" + isin.Replace("'", "''") + "%'";
      }
      string strshowmylikes = "";
      if (iReq.RMWGenericRequest.ShowLikes.ToString() != "")
      {
        strshowmylikes = iReq.RMWGenericRequest.ShowLikes.ToString();
      }
      string strGenericListTypeCodes = "";
      string folderCode = "";
      if (!string.IsNullOrEmpty(iReq.RMWGenericRequest.ListType))
      {
        if (iReq.RMWGenericRequest.ListType.ToString() == "Public")
        {
          if (iReq.RMWGenericRequest.Folder_Name.ToString() != "")
          {
            folderCode = "PF.PF_Folder_Name= '" + iReq.RMWGenericRequest.Folder_Name.ToString().Replace("'", "''") + "' ";
          }
        }
        else
        {
          if (iReq.RMWGenericRequest.Folder_Name.ToString() != "")
          {
            folderCode = "PF.PF_Folder_Name= '" + iReq.RMWGenericRequest.Folder_Name.ToString().Replace("'", "''") + "' And PF.PFD_Created_By = '" + iReq.PelroRioRequestHeader.LoginID.ToString().Replace("'", "''") + "' ";
          }
        }
      }

      string strrows_per_page;
      string query_string = "";
      string pagination_query = "";
      string page_no = "";
      if (iReq.RMWGenericRequest.RowsperRequest.ToString() != "")
      {
        page_no = iReq.RMWGenericRequest.Page_No.ToString();
        strrows_per_page = iReq.RMWGenericRequest.RowsperRequest.ToString();
      }
      else
      {
        page_no = "0";
        strrows_per_page = "0";
      }
      string strTrancheYN = "Y";
      string gengrifiparam = "Tranche Workflow";
      string NoteMasterId = "";
      string StrWhereCondition = "";
      string userAccess = "";
      string QueueAccess = "";
      String Where_To_Execute = iReq.RMWGenericRequest.WhereClause.ToString();
      if (iReq.RMWGenericRequest.FilterCriteria.ToString() != "")
      {
        strWhereParam += iReq.RMWGenericRequest.FilterCriteria.ToString();
      }
      // Where_Count is captured before ORDER BY is appended, so the count query gets the filter
      // without any ordering.
      string Where_Count = Where_To_Execute;
      if (iReq.RMWGenericRequest.SortingCriteria.ToString() != "")
      {
        pagination_query = "ORDER BY " + iReq.RMWGenericRequest.SortingCriteria.ToString();
      }
      StrWhereCondition = Where_To_Execute + pagination_query;
      String strTemplateId = "";
      String strTemplateCode = "";
      string Template_name = iReq.RMWGenericRequest.Template_Name.ToString();
      try
      {
        strTemplateId = objFind_product.DB_Get_Template_ID(Template_name);
        if (strTemplateId == "")
        {
          strTemplateId = "ALL";
        }
        // An "ALL" template id, including one just set from an empty result, is replaced by
        // whatever DB_Get_Template_ID_v2 returns for the same name.
        if (strTemplateId == "ALL")
        {
          strTemplateId = objFind_product.DB_Get_Template_ID_v2(Template_name);
        }
        ds1 = objFind_product.DB_Get_Product_Details_Generic_v2(EntityId, LoginId, strshowmylikes, NoteMasterId, folderCode, strWhereParam, strrows_per_page, page_no, strTrancheYN, gengrifiparam, strGenericListTypeCodes, strTemplateId, StrWhereCondition, userAccess, QueueAccess, strTemplateCode);

        string total_count = "";
        // The count query gets the same arguments as the data query, except that Where_Count
        // replaces StrWhereCondition.
        dt_total_count = objFind_product.DB_Get_Product_Details_Generic_Count_v2(EntityId, LoginId, strshowmylikes, NoteMasterId, folderCode, strWhereParam, strrows_per_page, page_no, strTrancheYN, gengrifiparam, strGenericListTypeCodes, strTemplateId, Where_Count, userAccess, QueueAccess, strTemplateCode);
        if (dt_total_count.Rows.Count > 0)
        {
          // The count comes from the TotalCount column of the first row, with double quotes
          // removed. If no row comes back, it stays "".
          total_count = dt_total_count.Rows[0]["TotalCount"].ToString().Replace("\"", "");
        }
        // Serialisation below follows the same rules as the first version, but no longer reads
        // counts from the data rows.
        if (ds1 != null && ds1.Tables.Count != 0)
        {
          foreach (DataTable dt in ds1.Tables)
          {
            StringBuilder sb1 = new StringBuilder();
            if (dt.Rows.Count > 0)
            {
              sb1.Append("[");
              for (int i = 0; i < dt.Rows.Count; i++)
              {
                sb1.Append("{");
                for (int j = 0; j < dt.Columns.Count; j++)
                {
                  if (dt.Columns[j].ColumnName.ToString() == "Note_Master_ID")
                  {
                    string strNoteMasterId = dt.Rows[i][j].ToString();
                    dt_self_like = objFind_product.DB_Get_SelfLikes(strNoteMasterId, LoginId);
                    if (dt_self_like.Rows.Count > 0)
                    {
                      if (j < dt.Columns.Count - 1)
                      {
                        sb1.Append("\"LikeValue\":\"" + dt_self_like.Rows[0]["Number_Of_Likes"].ToString().Replace("\"", "") + "\",");
                      }
                      else if (j == dt.Columns.Count - 1)
                      {
                        sb1.Append("\"LikeValue\":\"" + dt_self_like.Rows[0]["Number_Of_Likes"].ToString().Replace("\"", "") + "\"");
                      }
                    }
                    else
                    {
                      if (j < dt.Columns.Count - 1)
                      {
                        sb1.Append("\"LikeValue\":\"0\",");
                      }
                      else if (j == dt.Columns.Count - 1)
                      {
                        sb1.Append("\"LikeValue\":\"0\"");
                      }
                    }
                  }
                  if (j < dt.Columns.Count - 1)
                  {
                    sb1.Append("\"" + dt.Columns[j].ColumnName.ToString() + "\":\"" + dt.Rows[i][j].ToString().Replace("\"", "") + "\",");
                  }
                  else if (j == dt.Columns.Count - 1)
                  {
                    sb1.Append("\"" + dt.Columns[j].ColumnName.ToString() + "\":\"" + dt.Rows[i][j].ToString().Replace("\"", "") + "\"");
                  }
                }
                if (i == dt.Rows.Count - 1)
                {
                  sb1.Append("}");
                }
                else
                {
                  sb1.Append("},");
                }
              }
              sb1.Append("]");
            }
            query_string = query_string + sb1.ToString();
          }
          query_string = query_string.Replace("\\\\", "");
          oRes.RMWGenericResponse.items = query_string;
          oRes.RMWGenericResponse.Count = total_count;
          return "success: RMW Generic Request Processed Successfully.";
        }
        else
        {
          return "Failed: : RMW Generic Request Failed.";
        }
      }
      catch (Exception ex)
      {
        oLogger.LogErrorMessage("Error while FindProduct : " + ex.GetBaseException().Message);
        oLogger.LogErrorMessage("Stack Trace : " + ex.StackTrace);
        return "Failed: : RMW Generic Request Failed.";
      }
    }

    /// <summary>
    /// Filter endpoint for the v2 builder. Unlike the first filter endpoint, it passes
    /// Template_Name and TrancheYN from the filter request into the generic request.
    /// </summary>
    public FinIQRMWGenericResponseDTO GetRMWProductDetails_Generic_Filter_v2(PelroRioGenericRMW_FilterRequestDTO RMWGenRequest)
    {
      FinIQRMWGenericResponseDTO oRes = null;
      DB_RMW oDBRmw = new DB_RMW(oLogger);
      try
      {
        oLogger.WriteMethodBeginDebugSymbol();
        GlobalInternalStaticMethods.LogRequestMessage(oLogger, RMWGenRequest, typeof(PelroRioGenericRMW_FilterRequestDTO));
        oRes = new FinIQRMWGenericResponseDTO();
        oRes.PelroRioResponseHeader = new PelroRioResponseHeaderDTO();
        oRes.RMWGenericResponse = new RMWGenericResponseDTO();
        oRes.PelroRioResponseHeader = oDBRmw.GetResponseHeaderFromRequest(RMWGenRequest.PelroRioRequestHeader);
        String strHeaderValidationResult = this.ValidateRMWGenRequestParameters(RMWGenRequest.PelroRioRequestHeader);
        if (strHeaderValidationResult.ToUpper() == "SUCCEED")
        {
          var EntityId = GlobalInternalStaticMethods.GetLoginGV(RMWGenRequest.PelroRioRequestHeader.LoginID);
          // As in the first filter endpoint, a missing stored filter makes the Rows[0] reads
          // throw, and the exception is only logged.
          DataTable filter_details = oDBRmw.DB_GetWorkbenchfilter_details(RMWGenRequest.RMWGeneric_filter_Request.filter_text);
          PelroRioGenericRMWRequestDTO oPelroRioGenericGerRequest = new PelroRioGenericRMWRequestDTO();
          PelroRioRequestHeaderDTO oPelroRioGenericReqHeader = new PelroRioRequestHeaderDTO();

          oPelroRioGenericReqHeader = RMWGenRequest.PelroRioRequestHeader;
          oPelroRioGenericGerRequest.PelroRioRequestHeader = oPelroRioGenericReqHeader;
          RMWGenericRequestDTO oFinIQRMWGenericRequest = new RMWGenericRequestDTO();
          oPelroRioGenericGerRequest.RMWGenericRequest = oFinIQRMWGenericRequest;
          oPelroRioGenericGerRequest.RMWGenericRequest.FilterCriteria = filter_details.Rows[0]["Filter_Criteria"].ToString();
          if (!string.IsNullOrEmpty(RMWGenRequest.RMWGeneric_filter_Request.template_code))
          {
            // template_code is appended verbatim after "in" and takes precedence over the stored
            // where_condition.
            oPelroRioGenericGerRequest.RMWGenericRequest.WhereClause = " where Template_Code in " + RMWGenRequest.RMWGeneric_filter_Request.template_code;
          }
          else
          {
            oPelroRioGenericGerRequest.RMWGenericRequest.WhereClause = filter_details.Rows[0]["where_condition"].ToString();
          }
          oPelroRioGenericGerRequest.RMWGenericRequest.Page_No = RMWGenRequest.RMWGeneric_filter_Request.page_no;
          oPelroRioGenericGerRequest.RMWGenericRequest.RowsperRequest = RMWGenRequest.RMWGeneric_filter_Request.no_of_records;
          oPelroRioGenericGerRequest.RMWGenericRequest.ShowLikes = "";
          oPelroRioGenericGerRequest.RMWGenericRequest.Product_Name = "";
          // A supplied template name feeds the builder's two template lookups. An empty one ends
          // up as "ALL" or as whatever the v2 lookup returns.
          oPelroRioGenericGerRequest.RMWGenericRequest.Template_Name = RMWGenRequest.RMWGeneric_filter_Request.Template_Name;
          oPelroRioGenericGerRequest.RMWGenericRequest.Isin = "";
          oPelroRioGenericGerRequest.RMWGenericRequest.SortingCriteria = "";
          oPelroRioGenericGerRequest.RMWGenericRequest.TrancheYN = RMWGenRequest.RMWGeneric_filter_Request.TrancheYN;
          if (!string.IsNullOrEmpty(RMWGenRequest.RMWGeneric_filter_Request.folder_name))
          {
            oPelroRioGenericGerRequest.RMWGenericRequest.Folder_Name = RMWGenRequest.RMWGeneric_filter_Request.folder_name;
          }
          else
          {
            oPelroRioGenericGerRequest.RMWGenericRequest.Folder_Name = "";
          }
          if (!string.IsNullOrEmpty(RMWGenRequest.RMWGeneric_filter_Request.ListType))
          {
            oPelroRioGenericGerRequest.RMWGenericRequest.ListType = RMWGenRequest.RMWGeneric_filter_Request.ListType;
          }
          else
          {
            oPelroRioGenericGerRequest.RMWGenericRequest.ListType = "";
          }
          // The v2 builder runs the data query and the separate count query for this rebuilt
          // request.
          var temp1 = getRMWgeneric_details_v2(ref oRes, oPelroRioGenericGerRequest);
          if (temp1.ToUpper() == "SUCCEED")
          {
            oRes.PelroRioResponseHeader.Status = temp1;
          }
          else
          {
            oRes.PelroRioResponseHeader.Status = temp1;
          }
        }
        else
        {
          oRes.PelroRioResponseHeader.Status = strHeaderValidationResult;
        }
      }
      catch (Exception ex)
      {
        oLogger.LogErrorMessage("Error while GetRMWProductDetails_Generic_Filter_v2 : " + ex.GetBaseException().Message);
        oLogger.LogErrorMessage("Stack Trace : " + ex.StackTrace);
      }
      finally
      {
        oRes.PelroRioResponseHeader.ResponseAt = Core_Date.PelroRioCurrentDateTime();
        GlobalInternalStaticMethods.LogResponseMessage(oLogger, oRes, typeof(FinIQRMWGenericResponseDTO));
      }
      return oRes;
    }

    /// <summary>
    /// Returns the currency list from the DB layer, mapped onto Currency objects.
    /// </summary>
    public Currency[] FillCcy()
    {
      DB_RMW obj = new DB_RMW(oLogger);
      try
      {
        //[3] Create And Return List
        Currency[] oCurrency = obj.DB_FillCcy().ToList<Currency>().ToArray();
        return oCurrency;
      }
      catch (Exception ex)
      {
        throw new PelroRioServiceException(ex);
      }
      finally
      {
        obj = null;
      }
    }

    #region Get Metadata Details
    /// <summary>
    /// Get dropdown fields
    /// </summary>
    public DC_GenericFieldsForDropdown[] GenericSQLToFillDropdown(string FunctionName)
    {
      // Passes FunctionName to the DB layer, which chooses the dropdown data, and maps the rows
      // onto DC_GenericFieldsForDropdown.
      DB_RMW obj = new DB_RMW(oLogger);
      DataTable dt1 = null;
      try
      {
        dt1 = obj.DB_GenericSQLToFillDropdown(FunctionName);
        DC_GenericFieldsForDropdown[] oFilterFields = dt1.ToList<DataContract.DC_GenericFieldsForDropdown>().ToArray();
        return oFilterFields;
      }
      catch (Exception ex)
      {
        throw new PelroRioServiceException(ex);
      }
      finally
      {
        obj = null;
        dt1?.Dispose();
      }
    }

    /// <summary>
    /// Returns exchanges for the login, with the favourite flag passed through unchanged.
    /// </summary>
    public Exchange[] FillExchange(string strLoginID, string strLoginFavourite)
    {
      DB_RMW obj = new DB_RMW(oLogger);
      try
      {
        //[3] Create And Return List
        Exchange[] oExchange = obj.DB_FillExchange(strLoginID, strLoginFavourite).ToList<Exchange>().ToArray();
        return oExchange;
      }
      catch (Exception ex)
      {
        throw new PelroRioServiceException(ex);
      }
      finally
      {
        obj = null;
      }
    }

    /// <summary>
    /// The parameters arrive as (favourite, login), and DB_Get_IssuerDetails receives them in that
    /// same order.
    /// </summary>
    public Issuers[] FillIssuerDetails(string strLoginFav, string strLoginID)
    {
      DB_RMW obj = new DB_RMW(oLogger);
      try
      {
        //[3] Create And Return List
        Issuers[] oIssuers = obj.DB_Get_IssuerDetails(strLoginFav, strLoginID).ToList<Issuers>().ToArray();
        return oIssuers;
      }
      catch (Exception ex)
      {
        throw new PelroRioServiceException(ex);
      }
      finally
      {
        obj = null;
      }
    }
    #endregion Get Metadata Details

    #region Get Metadata Details
    /// <summary>
    /// Get sorting fields
    /// </summary>
    public DC_GetRMWSortingMetadataFields[] GetRMWSortingMetadataFields(string TemplateId)
    {
      // Returns the sorting field definitions for one template, mapped onto
      // DC_GetRMWSortingMetadataFields.
      DB_RMW obj = new DB_RMW(oLogger);
      DataTable dt1 = null;
      try
      {
        dt1 = obj.DB_GetRMWSortingMetadataFields(TemplateId);
        DC_GetRMWSortingMetadataFields[] oFilterFields = dt1.ToList<DataContract.DC_GetRMWSortingMetadataFields>().ToArray();
        return oFilterFields;
      }
      catch (Exception ex)
      {
        throw new PelroRioServiceException(ex);
      }
      finally
      {
        obj = null;
        // Like the other metadata methods, disposal is guarded because dt1 stays null when the DB
        // call throws.
        dt1?.Dispose();
      }
    }
    #endregion Get Metadata Details
  }
}
