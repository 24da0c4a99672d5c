/*
 * Wraps the RMW queries behind DataTables and scalars: grid filter, sorting and action-link
 * metadata, chart fields, timeline dates, documents, fund and scheme names, login and entity
 * checks, product and book lists, and group lookups. Most methods get a database accessor from
 * PELRORIO_DB_FACTORY for a named database. They then either fill a parameter list for a stored
 * procedure or build SQL text with named parameters, run it, and hand back the result. Many
 * methods keep the accessor in the shared instance field I_dbConn and the SQL builder in the
 * instance field strSQL, set at the start of the call and set back to null in finally. Object
 * names that are spliced into SQL text are passed through QuoteSqlIdentifier, and caught
 * exceptions are thrown again to the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;

using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;

using PelroRio.Services.RMW.DataContract;

namespace PelroRio.Services.RMW.DB_Provider
{
    internal partial class DB_RMW
    {
        #region Methods For Griview Filters
        /// <summary>
        /// Returns the rows of USP_GetRMWFiltersMetadataFields in the common database for one
        /// template. TemplateId is trimmed before it is bound, so a null id raises
        /// NullReferenceException before any query runs.
        /// </summary>
        public DataTable DB_GetRMWFiltersMetadataFields(string TemplateId)
        {
            // Declared outside the try so the finally block can reach it and clear it.
            List<IDbDataParameter> iIDbDataParameter = new List<IDbDataParameter>();
            try
            {
                // The accessor goes into the shared field I_dbConn rather than a local, and
                // finally resets that field once the result is produced.
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                iIDbDataParameter.Add(I_dbConn.GetINParameter("@TemplateId", TemplateId.Trim(), DbType.String));
                return I_dbConn.GetDataTableFromStProc("USP_GetRMWFiltersMetadataFields", iIDbDataParameter.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // finally runs after the return expression has been evaluated, so the DataTable
                // already exists when the accessor field is cleared.
                I_dbConn = null;
                iIDbDataParameter = null;
            }
        }

        /// <summary>
        /// Same shape as the filter lookup, but calls USP_GetRMWSortingMetadataFields; the trimmed
        /// TemplateId is the only argument.
        /// </summary>
        public DataTable DB_GetRMWSortingMetadataFields(string TemplateId)
        {
            List<IDbDataParameter> iIDbDataParameter = new List<IDbDataParameter>();
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                iIDbDataParameter.Add(I_dbConn.GetINParameter("@TemplateId", TemplateId.Trim(), DbType.String));
                return I_dbConn.GetDataTableFromStProc("USP_GetRMWSortingMetadataFields", iIDbDataParameter.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                I_dbConn = null;
                iIDbDataParameter = null;
            }
        }
        #endregion

        #region Methods For Generic Calls

        /// <summary>
        /// Reads every row of a parameterless table-valued function in the common database to fill
        /// a dropdown. For example, FunctionName "fn_Status" gives SELECT * from
        /// &lt;CommonDB&gt;.dbo.[fn_Status]() ORDER BY 1.
        /// </summary>
        public DataTable DB_GenericSQLToFillDropdown(string FunctionName)
        {
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);
                List<IDbDataParameter> iIDbDataParameter = new List<IDbDataParameter>();
                StringBuilder strSQL = new StringBuilder();
                // The name is bracket-quoted, and the empty parentheses call it as a function with
                // no arguments, so a view or table name here makes the query fail.
                strSQL.AppendLine(" SELECT * from " + PELRORIO_DBN.Instance().CommonDBName + ".dbo." + QuoteSqlIdentifier(FunctionName) + "() ");
                // ORDER BY 1 sorts by the first column, so the dropdown order follows whichever
                // column the function returns first.
                strSQL.AppendLine(" ORDER BY 1 ");
                return I_dbConn.GetDataTable(strSQL.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                I_dbConn = null;
            }
        }
        #endregion

        #region Mehtods For Action Links

        /// <summary>
        /// Calls the table-valued function named in the request with four arguments and returns its
        /// rows. The arguments are note master id, user id, entity id and customer id, all trimmed
        /// strings, so none of the request fields may be null. Debug messages bracket the query,
        /// and failures are logged with the innermost exception message before being thrown again.
        /// </summary>
        internal DataTable DB_GetRMWActionsData(DC_RMWActionsRequest oDC_RMWActionsRequest)
        {
            DataTable oDataTable = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oLogger.LogDebugMessage("Calling function DB_GetRMWActionsData Start");
                oDataTable = new DataTable();
                // No local is declared here, so this assigns the shared strSQL field, which
                // finally resets.
                strSQL = new StringBuilder();

                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> iIDbDataParameter = new List<IDbDataParameter>();

                strSQL.AppendLine(" SELECT * ");
                // The function name is bracket-quoted because a SQL parameter can carry a value
                // but not an object name; only the four values below go in as parameters.
                strSQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".dbo.").Append(QuoteSqlIdentifier(oDC_RMWActionsRequest.functionName.Trim().ToString()));
                // The placeholders are positional arguments of the function call, so their order
                // must match the function's own parameter order, whatever the names say.
                strSQL.Append("(@NoteMasterId,@UserID,@EntityID,@CustomerId)");
                iIDbDataParameter.Add(I_dbConn.GetINParameter("@NoteMasterId", oDC_RMWActionsRequest.noteMasterId.Trim().ToString(), DbType.String));
                iIDbDataParameter.Add(I_dbConn.GetINParameter("@UserID", oDC_RMWActionsRequest.userID.Trim().ToString(), DbType.String));
                iIDbDataParameter.Add(I_dbConn.GetINParameter("@EntityID", oDC_RMWActionsRequest.entityID.Trim().ToString(), DbType.String));
                iIDbDataParameter.Add(I_dbConn.GetINParameter("@CustomerId", oDC_RMWActionsRequest.customerId.Trim(), DbType.String));

                oLogger.LogDebugMessage("Before Calling of 'GetDataTable' inside FUNCTION: DB_GetRMWActionsData");

                oDataTable = I_dbConn.GetDataTable(strSQL.ToString(), iIDbDataParameter.ToArray());

                oLogger.LogDebugMessage("After Calling of 'GetDataTable' inside FUNCTION: DB_GetRMWActionsData");
            }
            catch (Exception Ex)
            {
                // GetBaseException reaches the innermost exception, so the logged text is the root
                // database message rather than a wrapper's.
                oLogger.LogErrorMessage("Error " + Ex.GetBaseException().Message + " Occured in 'DB_GetRMWActionsData' FUNCTION ");
                throw Ex;
            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }
            return oDataTable;
        }

        /// <summary>
        /// Builds a bracket-quoted SQL identifier. Each ] is doubled so the name can only end at
        /// the final bracket: "a]b" becomes "[a]]b]". A null name becomes "[]". Dots are not split,
        /// so "dbo.f" becomes the single name "[dbo.f]".
        /// </summary>
        private static string QuoteSqlIdentifier(string name)
        {
            return "[" + (name ?? string.Empty).Replace("]", "]]") + "]";
        }

        /// <summary>
        /// Runs USP_GetRMWActionLinksMetadataFields with five string arguments; QueueAccess
        /// defaults to "All" and UserAccess to "RM". Every argument is trimmed, so passing null,
        /// even explicitly for one of the defaulted ones, raises NullReferenceException.
        /// </summary>
        public DataTable DB_GetRMWActionLinksMetadataFields(string TemplateId, string ExcludeLikeButtonAndInfoFields, string LayoutCode, string QueueAccess = "All", string UserAccess = "RM")
        {
            List<IDbDataParameter> iIDbDataParameter = new List<IDbDataParameter>();
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                iIDbDataParameter.Add(I_dbConn.GetINParameter("@TemplateId", TemplateId.Trim(), DbType.String));
                iIDbDataParameter.Add(I_dbConn.GetINParameter("@ExcludeLikeButtonAndInfoFields", ExcludeLikeButtonAndInfoFields.Trim(), DbType.String));
                iIDbDataParameter.Add(I_dbConn.GetINParameter("@LayoutCode", LayoutCode.Trim(), DbType.String));
                iIDbDataParameter.Add(I_dbConn.GetINParameter("@UserAccess", UserAccess.Trim(), DbType.String));
                iIDbDataParameter.Add(I_dbConn.GetINParameter("@QueueAccess", QueueAccess.Trim(), DbType.String));
                return I_dbConn.GetDataTableFromStProc("USP_GetRMWActionLinksMetadataFields", iIDbDataParameter.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                I_dbConn = null;
                iIDbDataParameter = null;
            }
        }

        /// <summary>
        /// Selects all columns from &lt;CommonDB&gt;.dbo. followed by FunctionName as given. No
        /// parentheses are added, so a function name must arrive with them, for example
        /// "fn_Source()". No ORDER BY is applied, so row order is whatever the server returns.
        /// </summary>
        public DataTable DB_GetSourceData(string FunctionName)
        {
            StringBuilder strSQL = new StringBuilder();
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL.AppendLine(" SELECT * from " + PELRORIO_DBN.Instance().CommonDBName + ".dbo." + FunctionName + " ");
                return I_dbConn.GetDataTable(strSQL.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                I_dbConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Returns the rows of USP_GetRMWAdditionalDataTypeInfo for the trimmed template id; the
        /// call pattern matches the filter and sorting lookups.
        /// </summary>
        public DataTable DB_GetRMWAdditionalDataTypeInfo(string TemplateId)
        {
            List<IDbDataParameter> iIDbDataParameter = new List<IDbDataParameter>();
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                iIDbDataParameter.Add(I_dbConn.GetINParameter("@TemplateId", TemplateId.Trim(), DbType.String));
                return I_dbConn.GetDataTableFromStProc("USP_GetRMWAdditionalDataTypeInfo", iIDbDataParameter.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                I_dbConn = null;
                iIDbDataParameter = null;
            }
        }

        #endregion

        #region Methods For Chart Types
        /// <summary>
        /// Returns the chart rows of RMW_Fields_Metadata for one template and one chart type. The
        /// columns are renamed ChartType, TargetFunction and CssStyle for the caller. Both
        /// arguments are trimmed, so neither may be null.
        /// </summary>
        internal DataTable DB_GetChartFields(string TemplateId, string ChartType)
        {
            try
            {
                strSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> iIDbDataParameter = new List<IDbDataParameter>();
                // "<db>..table" names the database and leaves the schema to the default. WITH
                // (NOLOCK) reads without shared locks, so rows from uncommitted transactions can
                // appear.
                strSQL.AppendLine(" Select RFMD_Field_DataType AS ChartType, RFMD_TargetField AS TargetFunction, RFMD_CSS_Style AS CssStyle from " + PELRORIO_DBN.Instance().CommonDBName + "..RMW_Fields_Metadata WITH (NOLOCK) ");
                strSQL.AppendLine(" Where RFMD_TemplateId=@TemplateId ");
                strSQL.AppendLine(" And RFMD_Field_DataType=@ChartType ");
                iIDbDataParameter.Add(I_dbConn.GetINParameter("@TemplateId", TemplateId.Trim(), DbType.String));
                iIDbDataParameter.Add(I_dbConn.GetINParameter("@ChartType", ChartType.Trim(), DbType.String));
                return I_dbConn.GetDataTable(strSQL.ToString(), iIDbDataParameter.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }
        }
        #endregion

        #region Methods For Timeline

        public DataTable DB_GetTimeLineDateFields(string strNoteMasterId)
        {
            DataTable returnTable = new DataTable("Dummy");
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> iIDbDataParameter = new List<IDbDataParameter>();
                iIDbDataParameter.Add(I_dbConn.GetINParameter("@Note_Master_ID", strNoteMasterId.Trim(), DbType.String));
                return I_dbConn.GetDataTableFromStProc("Get_TimeLineDates", iIDbDataParameter.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                I_dbConn = null;
            }
        }

        #endregion

        #region Methods for Documents
        /// <summary>
        /// Returns the workbench documents from USP_GetWorkbenchDocuments, filtered by note master
        /// id and document type, both trimmed.
        /// </summary>
        public DataTable DB_GetDocumentDetails(string I_strNoteMasterID, string DocType)
        {
            List<IDbDataParameter> iIDbDataParameter = null;
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                iIDbDataParameter = new List<IDbDataParameter>();
                iIDbDataParameter.Add(I_dbConn.GetINParameter("@NoteMasterID", I_strNoteMasterID.Trim(), DbType.String));
                iIDbDataParameter.Add(I_dbConn.GetINParameter("@DocType", DocType.Trim(), DbType.String));
                return I_dbConn.GetDataTableFromStProc("USP_GetWorkbenchDocuments", iIDbDataParameter.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                I_dbConn = null;
                iIDbDataParameter = null;
            }
        }
        #endregion

        #region 
        /// <summary>
        /// Looks up a fund's name, ISIN and sales charges in two steps. First it finds the template
        /// code of a note whose asset and strategy_code both equal the fund code. Then it uses that
        /// code as the table to read from. For example, fund "F1" on a note with template code
        /// "TPL_A" leads to SELECT top 1 ... FROM &lt;CommonDB&gt;..[TPL_A] WHERE FundCode = 'F1'.
        /// </summary>
        internal DataTable DB_GetFundName(string sFundCode)
        {
            IDbDataParameter[] pIDbDataParameters = null;
            try
            {
                strSQL = new StringBuilder();
                // Unlike the other methods, this one reuses an accessor already held in I_dbConn
                // and creates one only when the field is null.
                if (I_dbConn == null)
                {
                    I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                pIDbDataParameters = new IDbDataParameter[1];
                // These table names have no database prefix, so they resolve in the database of
                // the accessor's connection.
                strSQL.AppendLine(" select tm.template_code from note_master nm with(nolock) inner join template_master tm with(nolock) ");
                // One parameter feeds both comparisons, so a note matches only when its asset and
                // strategy_code are both the fund code.
                strSQL.AppendLine(" on nm.template_id = tm.template_id where nm.asset = @fundcode and nm.strategy_code = @fundcode ");
                pIDbDataParameters[0] = I_dbConn.GetINParameter("@FundCode", sFundCode, DbType.String);
                string FPType = I_dbConn.ExecuteStringScalar(strSQL.ToString(), pIDbDataParameters, string.Empty);

                // The second query gets a fresh accessor from the factory instead of reusing the
                // one from the first step.
                I_dbConn = null;
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // The builder is cleared and the parameter array recreated so that neither the
                // first query's text nor its parameter object carries into the second query.
                strSQL.Clear();
                pIDbDataParameters = new IDbDataParameter[1];

                // The template code found above becomes a bracket-quoted table name. top 1 without
                // ORDER BY caps the result at one row, but does not fix which row.
                strSQL.AppendLine(" SELECT top 1 FundName, ISIN, Sales_Charges FROM " + PELRORIO_DBN.Instance().CommonDBName + ".." + QuoteSqlIdentifier(FPType) + " WITH (NOLOCK) ");
                strSQL.AppendLine(" WHERE FundCode = @FundCode");
                pIDbDataParameters[0] = I_dbConn.GetINParameter("@FundCode", sFundCode, DbType.String);
                return I_dbConn.GetDataTable(strSQL.ToString(), pIDbDataParameters);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
                pIDbDataParameters = null;
            }
        }

        #endregion

        /// <summary>
        /// Builds a response header by copying login id, entity code, source system, request id and
        /// machine IP from the request. ResponseAt is stamped from the local clock through
        /// Core_Date.PelroRioDateTime. A null request header fails on the first copy; the error is
        /// logged with its stack trace and thrown again. The end debug symbol is written in
        /// finally, so it pairs with the begin symbol even on failure.
        /// </summary>
        internal PelroRioResponseHeaderDTO GetResponseHeaderFromRequest(PelroRioRequestHeaderDTO oRequestHeader)
        {
            PelroRioResponseHeaderDTO oResponseHeader = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oResponseHeader = new PelroRioResponseHeaderDTO();
                oResponseHeader.LoginID = oRequestHeader.LoginID;
                oResponseHeader.EntityCode = oRequestHeader.EntityCode;
                oResponseHeader.SourceSystem = oRequestHeader.SourceSystem;
                oResponseHeader.RequestID = oRequestHeader.RequestID;
                oResponseHeader.MachineIP = oRequestHeader.MachineIP;
                oResponseHeader.ResponseAt = Core_Date.PelroRioDateTime(DateTime.Now);
            }
            catch (Exception er)
            {
                oLogger.LogErrorMessage("Error while GetResponseHeaderFromRequest : " + er.GetBaseException().Message);
                oLogger.LogErrorMessage("Stack Trace : " + er.StackTrace);
                throw er;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }

            return oResponseHeader;

        }

        /// <summary>
        /// Returns true when at least one Login row has l_id equal to the login id, so duplicate
        /// rows still give true. It uses a local accessor, so the shared I_dbConn field is left
        /// untouched.
        /// </summary>
        public bool IF_LoginID_Exists(string loginID)
        {
            StringBuilder str = new StringBuilder();
            DataTable dt_DUMMY = new DataTable("DUMMY");
            try
            {
                //**For Come user login id is coming with \\ and need to remove to compare with table
                loginID = loginID.Replace("\\\\", "\\");
                IFINIQDBAccess dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                //Check Login_ID Exist or Not
                str.AppendLine(" select * from  ");
                str.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..Login " + DB_Com_Methods.WNLC() + "");
                str.AppendLine(" where  l_id = @LoginID ");
                IDbDataParameter[] pParam = new IDbDataParameter[] { dbConn.GetINParameter("@LoginID", loginID, DbType.String) };
                if (dbConn.GetDataTable(str.ToString(), pParam).Rows.Count > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception er)
            {
                oLogger.LogErrorMessage("Error while IF_LoginID_Exists : " + er.GetBaseException().Message);
                oLogger.LogErrorMessage("Stack Trace : " + er.StackTrace);
                throw er;
            }
            finally
            {
                str = null;
            }
        }
        /// <summary>
        /// Returns true only when the entity linked to the login through Login_Entity_Id has an
        /// entity_code equal to EntityCode. No row or a different code gives false.
        /// </summary>
        public bool IF_EntityCode_Exists(string loginID, string EntityCode)
        {
            StringBuilder str = new StringBuilder();
            DataTable dt_DUMMY = new DataTable("DUMMY");
            try
            {
                loginID = loginID.Replace("\\\\", "\\");
                IFINIQDBAccess dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                //Check EntityCode Exist or Not
                str.AppendLine(" select entity_code from  ");
                str.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master " + DB_Com_Methods.WNLC() + "");
                // The inner select uses = on a subquery, so if more than one Login row has this
                // l_id, SQL Server rejects the query; that error is logged and thrown again by the
                // catch below.
                str.AppendLine(" where entity_id = (select Login_Entity_Id from  Login where l_id = @LoginID) ");
                IDbDataParameter[] pParam = new IDbDataParameter[] { dbConn.GetINParameter("@LoginID", loginID, DbType.String) };
                dt_DUMMY = dbConn.GetDataTable(str.ToString(), pParam);
                if (dt_DUMMY.Rows.Count > 0)
                {
                    // C# string == is ordinal and case-sensitive, so "ENT1" and "ent1" do not
                    // match. Only the first returned row is compared.
                    if (dt_DUMMY.Rows[0]["entity_code"].ToString() == EntityCode.ToString())
                    {
                        return true;
                    }
                    return false;
                }
                return false;
            }
            catch (Exception er)
            {
                oLogger.LogErrorMessage("Error while IF_EntityCode_Exists : " + er.GetBaseException().Message);
                oLogger.LogErrorMessage("Stack Trace : " + er.StackTrace);
                throw er;
            }
            finally
            {
                str = null;
            }
        }

        /// <summary>
        /// Returns Login_Entity_Id for a login through an integer scalar query. On failure it
        /// throws a new plain Exception that carries only the message, so callers lose the original
        /// exception type and stack.
        /// </summary>
        public int DB_get_EntityID(string loginID)
        {
            StringBuilder str = new StringBuilder();
            try
            {
                IFINIQDBAccess dbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                str.AppendLine(" select Login_Entity_Id from ");
                str.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..Login " + DB_Com_Methods.WNLC() + "");
                // The login id goes into the SQL text as a literal, with each quote doubled:
                // O'Brien becomes 'O''Brien'. A null id concatenates as nothing, so the condition
                // becomes l_id = ''.
                str.AppendLine("  where l_id ='" + (loginID == null ? null : loginID.Replace("'", "''")) + "' ");
                return dbAccess.ExecuteIntegerScalar(str.ToString());
            }
            catch (Exception Ex)
            {
                this.oLogger.LogErrorMessage("Error in function 'DB_get_EntityID' " + Ex.Message);
                throw new Exception(Ex.Message);
            }
            finally
            {
                str = null;
            }
        }
        /// <summary>
        /// Returns the Template_Id whose Template_Code equals template_name, read as a string
        /// scalar. The name is passed untrimmed, so surrounding spaces take part in the match.
        /// </summary>
        public string DB_Get_Template_ID(string template_name)
        {
            StringBuilder str = new StringBuilder();
            try
            {
                IFINIQDBAccess dbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                str.AppendLine(" select Template_Id from ");
                str.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master " + DB_Com_Methods.WNLC() + "");
                str.AppendLine("  where Template_Code = @TemplateCode ");
                IDbDataParameter[] pParam = new IDbDataParameter[] { dbAccess.GetINParameter("@TemplateCode", template_name, DbType.String) };
                return dbAccess.ExecuteStringScalar(str.ToString(), pParam, "");
            }
            catch (Exception Ex)
            {
                this.oLogger.LogErrorMessage("Error in function 'DB_get_EntityID' " + Ex.Message);
                throw new Exception(Ex.Message);
            }
            finally
            {
                str = null;
            }
        }

        internal DataTable DB_Get_Product_Details_CALDANO(string strEntityID, string strLogin, string strShowMyLikes,
           string strCustomerID, string strProductFolder, string strFilterCriteria, string strPagingValue,
            string strCurrentPage, string str_ShowMaturedProducts_YN)
        {
            try
            {
                strSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                List<IDbDataParameter> iIDbDataParameter = new List<IDbDataParameter>();
                iIDbDataParameter.Add(I_dbConn.GetINParameter("@DefinitionDBName", PELRORIO_DBN.Instance().DefinitionDBName, DbType.String));
                iIDbDataParameter.Add(I_dbConn.GetINParameter("@CommonDBName", PELRORIO_DBN.Instance().CommonDBName, DbType.String));
                iIDbDataParameter.Add(I_dbConn.GetINParameter("@Filter_FilledStatus", "ALL", DbType.String));
                iIDbDataParameter.Add(I_dbConn.GetINParameter("@Filter_Internal_Counterparty", "ALL", DbType.String));
                iIDbDataParameter.Add(I_dbConn.GetINParameter("@Filter_NoteType", "ALL", DbType.String));
                iIDbDataParameter.Add(I_dbConn.GetINParameter("@Filter_Exchange", "ALL", DbType.String));
                iIDbDataParameter.Add(I_dbConn.GetINParameter("@Filter_Issuer", "ALL", DbType.String));
                iIDbDataParameter.Add(I_dbConn.GetINParameter("@Filter_Product_Category", "ALL", DbType.String));
                iIDbDataParameter.Add(I_dbConn.GetINParameter("@DateToFilter", "NA", DbType.String));
                iIDbDataParameter.Add(I_dbConn.GetINParameter("@Filter_FromDate", "ALL", DbType.String));
                iIDbDataParameter.Add(I_dbConn.GetINParameter("@Filter_ToDate", "ALL", DbType.String));
                iIDbDataParameter.Add(I_dbConn.GetINParameter("@Active_YN_Flag", "Y", DbType.String));
                iIDbDataParameter.Add(I_dbConn.GetINParameter("@Entity_ID", strEntityID, DbType.String));
                iIDbDataParameter.Add(I_dbConn.GetINParameter("@Misc1", "ALL", DbType.String));
                iIDbDataParameter.Add(I_dbConn.GetINParameter("@Misc2", "ALL", DbType.String));
                iIDbDataParameter.Add(I_dbConn.GetINParameter("@Misc3", "", DbType.String));
                iIDbDataParameter.Add(I_dbConn.GetINParameter("@Misc4", strLogin, DbType.String));
                // Only the exact string "Y" turns @Misc5 on; "y", null or any other value sends
                // "N".
                if (strShowMyLikes == "Y")
                {
                    iIDbDataParameter.Add(I_dbConn.GetINParameter("@Misc5", "Y", DbType.String));
                }
                else
                {
                    iIDbDataParameter.Add(I_dbConn.GetINParameter("@Misc5", "N", DbType.String));
                }

                iIDbDataParameter.Add(I_dbConn.GetINParameter("@Misc6", "", DbType.String));
                iIDbDataParameter.Add(I_dbConn.GetINParameter("@Misc7", "", DbType.String));
                iIDbDataParameter.Add(I_dbConn.GetINParameter("@Misc8", "", DbType.String));
                iIDbDataParameter.Add(I_dbConn.GetINParameter("@Misc9", "", DbType.String));
                iIDbDataParameter.Add(I_dbConn.GetINParameter("@Misc10", "", DbType.String));
                iIDbDataParameter.Add(I_dbConn.GetINParameter("@CustomerID", strCustomerID, DbType.String));
                iIDbDataParameter.Add(I_dbConn.GetINParameter("@Tenor", "", DbType.String));
                iIDbDataParameter.Add(I_dbConn.GetINParameter("@ProductFolder", strProductFolder, DbType.String));
                iIDbDataParameter.Add(I_dbConn.GetINParameter("@FilterCriteria", strFilterCriteria, DbType.String));
                // The paging and current-page values arrive as strings but are declared Int32, so
                // their text has to parse as an integer, such as "20" and "1".
                iIDbDataParameter.Add(I_dbConn.GetINParameter("@PagingValue", strPagingValue, DbType.Int32));
                iIDbDataParameter.Add(I_dbConn.GetINParameter("@CurrentPage", strCurrentPage, DbType.Int32));
                iIDbDataParameter.Add(I_dbConn.GetINParameter("@Show_MaturedProducts_YN", str_ShowMaturedProducts_YN, DbType.String));
                // @ErrorNumber is an output parameter starting at 0; its returned value is not
                // read here.
                iIDbDataParameter.Add(I_dbConn.GetOUTParameter("@ErrorNumber", 0, DbType.Int32));
                return I_dbConn.GetDataTableFromStProc("usp_Get_Product_Details_MultiOrderEntry_NEW_V45_Tranche_CALDANO", iIDbDataParameter.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }
        }



        /// <summary>
        /// Lists active books for a dealer entity from the DCD database. It joins DealerDetails to
        /// BookDetails on BookName and keeps books whose BookActivationFlag is '0'. The DealerId
        /// condition is added only when a real dealer id is given.
        /// </summary>
        public DataTable DB_Get_Active_Books(string DealerId, string Entity_Id)
        {
            strSQL = new StringBuilder();
            DataTable oDataTable = new DataTable("DUMMY");
            IDbDataParameter[] pParam = new IDbDataParameter[2];
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                strSQL.AppendLine(" select DD.BookName,BD.BookId from  ");
                strSQL.AppendLine(" " + PELRORIO_DBN.Instance().DCDDBName + "..DealerDetails DD " + DB_Com_Methods.WNLC() + "");
                strSQL.AppendLine(" , " + PELRORIO_DBN.Instance().DCDDBName + "..BookDetails BD " + DB_Com_Methods.WNLC() + "");
                strSQL.AppendLine("  Where DD.BookName = BD.BookName and BD.BookActivationFlag='0' and DD.Dealer_Entity_Id=@Entity_Id ");
                // "0", empty and "&nbsp;" (after trimming) all mean no particular dealer, so no
                // dealer filter is added. DealerId is trimmed, so it must not be null.
                if (DealerId.Trim() != "0" && DealerId.Trim() != "" && DealerId.Trim() != "&nbsp;")
                {
                    strSQL.AppendLine(" and DD.DealerId =@DealerId  ");
                    pParam[1] = I_dbConn.GetINParameter("@DealerId", DealerId, DbType.String);
                }
                else
                {
                    // Without a dealer filter the array shrinks to one slot, so no unfilled slot
                    // is sent with the query. In both cases @Entity_Id goes into slot 0 below.
                    pParam = new IDbDataParameter[1];
                }
                pParam[0] = I_dbConn.GetINParameter("@Entity_Id", Entity_Id, DbType.String);
                return I_dbConn.GetDataTable(strSQL.ToString(), pParam);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                I_dbConn = null;
                strSQL = null;
                pParam = null;
            }
        }

        #region Methods For Public List
        /// <summary>
        /// Returns product names and note ids from a named product folder list. A non-blank login
        /// restricts the result to that user's private lists. A blank login restricts it to public
        /// lists.
        /// </summary>
        internal DataTable DB_GetPublicList(string I_strListName, string I_strLoginId)
        {
            try
            {
                strSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                List<IDbDataParameter> iIDbDataParameter = new List<IDbDataParameter>();
                DataTable DT = new DataTable();
                strSQL.AppendLine(" Select NM.Product_Name,NM.Note_Master_Id from " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Master NM " + DB_Com_Methods.WNLC() + " ");
                strSQL.AppendLine(" , " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Folders PF " + DB_Com_Methods.WNLC() + " ");
                strSQL.AppendLine(" Where NM.Note_Master_Id=PF.PFD_Note_Master_ID ");
                strSQL.AppendLine(" And PF.PF_Folder_Name=@ListName ");
                // Trimming first means a login made only of spaces counts as blank and selects
                // public lists.
                if (I_strLoginId.Trim() != "")
                {
                    // UPPER makes the list-type check case-insensitive, so a stored 'Private'
                    // still matches.
                    strSQL.AppendLine(" And PFD_Created_By=@LoginId And UPPER(PFD_List_Type)='PRIVATE' ");
                    iIDbDataParameter.Add(I_dbConn.GetINParameter("@LoginId", I_strLoginId.Trim(), DbType.String));
                }
                else
                {
                    strSQL.AppendLine(" And UPPER(PFD_List_Type)='PUBLIC' ");
                }

                iIDbDataParameter.Add(I_dbConn.GetINParameter("@ListName", I_strListName.Trim(), DbType.String));

                return I_dbConn.GetDataTable(strSQL.ToString(), iIDbDataParameter.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }
        }
        #endregion

        /// <summary>
        /// Returns "SchemeName:TemplateName" for a template code, using the active scheme link of
        /// the template, or ":" when no row matches. ISNULL turns a missing scheme name into "", so
        /// a template "Bond" without a scheme name gives ":Bond".
        /// </summary>
        internal string DB_GetSchemeName(string TemplateCode)
        {
            DataTable oDataTable = null;
            try
            {
                strSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> iIDbDataParameter = new List<IDbDataParameter>();
                oDataTable = new DataTable();
                strSQL.AppendLine(" SELECT ISNULL(SC.Scheme_Name,'') AS Scheme_Name, TM.Template_Name ");
                strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM WITH (NOLOCK) ");
                strSQL.AppendLine(" ," + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Template ST WITH (NOLOCK) ");
                strSQL.AppendLine(" ," + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Codes SC WITH (NOLOCK) ");
                strSQL.AppendLine(" WHERE TM.Template_ID = ST.ST_Template_ID ");
                strSQL.AppendLine(" AND SC.Scheme_Code = ST.ST_Scheme_Code ");
                strSQL.AppendLine(" AND TM.Template_Code = @TemplateCode ");
                strSQL.AppendLine(" AND ST.ActiveYN_Flag = 'Y' ");

                iIDbDataParameter.Add(I_dbConn.GetINParameter("@TemplateCode", TemplateCode.Trim(), DbType.String));
                oDataTable = I_dbConn.GetDataTable(strSQL.ToString(), iIDbDataParameter.ToArray());
                if (oDataTable.Rows.Count > 0)
                {
                    // With several active scheme links, only the first returned row is used, and
                    // the query has no ORDER BY to fix which one that is.
                    return oDataTable.Rows[0]["Scheme_Name"].ToString() + ":" + oDataTable.Rows[0]["Template_Name"].ToString();
                }
                return ":";
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
                oDataTable.Dispose();
            }
        }

        public DataTable DB_getWBTGroupsFromLoginGroup(string login, string mode)
        {
            strSQL = new StringBuilder();
            I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            List<IDbDataParameter> parameterList = new List<IDbDataParameter>();
            DataTable dt_Result = null;
            try
            {
                parameterList.Add(I_dbConn.GetINParameter("@login", login, DbType.String));
                dt_Result = I_dbConn.GetDataTableFromStProc("usp_Get_WBTGroupsFromLoginGroup", parameterList.ToArray());

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                I_dbConn = null;
            }
            return dt_Result;
        }

        public DataTable DB_getWBTGroupMembers(string groupCode, string login)
        {
            strSQL = new StringBuilder();
            I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            List<IDbDataParameter> parameterList = new List<IDbDataParameter>();
            DataTable dt_Result = null;
            try
            {
                parameterList.Add(I_dbConn.GetINParameter("@groupCode", groupCode, DbType.String));
                dt_Result = I_dbConn.GetDataTableFromStProc("usp_Get_WBTGroupMembers", parameterList.ToArray());

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                I_dbConn = null;
            }
            return dt_Result;
        }

        public DataTable DB_GetRMWLayoutCodes()
        {
            strSQL = new StringBuilder();
            I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            DataTable dt_Result = null;
            try
            {
                // A null parameter array calls USP_GetRMWLayoutCodes with no arguments.
                dt_Result = I_dbConn.GetDataTableFromStProc("USP_GetRMWLayoutCodes", null);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                I_dbConn = null;
            }
            return dt_Result;
        }
    }
}
