/*
 * Data access for the price-provider settings. It reads product classes and active price
 * providers. It inserts, updates, lists and deletes rows of
 * Entity_Product_Price_Provider_System_Details, checks those rows for duplicates, and reads the
 * table's audit log. Every table name is qualified with PELRORIO_DBN.Instance().CommonDBName, and
 * every accessor comes from PELRORIO_DB_FACTORY. The SQLData and oConn fields are per-call scratch
 * state, so one instance should not run two methods at once. Values always reach SQL as
 * DbType.String IN parameters, and insert and update run inside a transaction that is committed
 * only on success.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.PriceProvider
{
  public class DB_priceProvider
  {
    /// <summary>
    /// Holds the SQL text for the current call. Each method starts with a new builder and sets it
    /// back to null in its finally block.
    /// </summary>
    private System.Text.StringBuilder SQLData;
    /// <summary>
    /// Holds the accessor for the current call. Insert, update, the grid query and delete always
    /// fetch a new one, while CheckDuplicate and the report reuse a non-null one. Every method that
    /// sets it clears it in finally.
    /// </summary>
    private IFINIQDBAccess oConn;

    private string AddParameter(List<IDbDataParameter> parameters, string name, int index, object value)
    {
      string parameterName = "@" + name + index.ToString();
      parameters.Add(this.oConn.GetINParameter(parameterName, Convert.ToString(value) ?? string.Empty, DbType.String));
      return parameterName;
    }

    /// <summary>
    /// Returns distinct Product_Id, Internal_Product_Class and Product_Name rows from Product_Class
    /// with no filter. PriceProvider.GetProductCode maps these columns onto FieldforProductCode.
    /// </summary>
    internal DataTable GetProductCode()
    {
      try
      {
        this.SQLData = new System.Text.StringBuilder();
        // The table name is qualified with the common database name from PELRORIO_DBN, so this
        // query runs against that database whatever the connection's default is.
        this.SQLData.Append("SELECT Distinct Product_Id,Internal_Product_Class,Product_Name FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Product_Class").Append(DB_Com_Methods.WNLC());
        // Uses its own accessor rather than oConn, so this lookup never changes the shared field.
        return PELRORIO_DB_FACTORY.CreateFactory().GetAccessor((DBN)5).GetDataTable(this.SQLData.ToString());
      }
      catch (System.Exception ex)
      {
        throw ex;
      }
      finally
      {
        this.SQLData = (StringBuilder) null;
      }
    }

    /// <summary>
    /// Lists distinct PP_ID and PP_Code pairs, and only for providers whose PP_ActiveYN is 'Y'.
    /// </summary>
    internal DataTable GetPriceProvider()
    {
      try
      {
        this.SQLData = new System.Text.StringBuilder();
        this.SQLData.Append("SELECT Distinct PP_ID,PP_Code FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Price_Provider").Append(DB_Com_Methods.WNLC());
        this.SQLData.Append("where PP_ActiveYN ='Y'");
        IFINIQDBAccess factory = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor((DBN) 5);
        return factory.GetDataTable(this.SQLData.ToString());
      }
      catch (System.Exception ex)
      {
        throw ex;
      }
      finally
      {
        this.SQLData = (StringBuilder) null;
      }
    }

    /// <summary>
    /// Inserts one row per element and runs all of the INSERT statements in a single ExecuteSQL
    /// call inside one transaction. If the call succeeds it commits and returns true. If ExecuteSQL
    /// reports failure it rolls back and returns false. An exception rolls back and is rethrown as
    /// PelroRioServiceException. EPP_PP_ID comes from strpriceprovider and not from the elements,
    /// so every inserted row gets the same provider.
    /// </summary>
    public bool DB_Insert_PriceDetails(DC_PriceProvider[] price_details, string strpriceprovider)
    {
      List<IDbDataParameter> queryParameters = new List<IDbDataParameter>();
      // Assigned before the try so the catch block can roll back on it; AddParameter also reads
      // this field.
      this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor((DBN) 5);
      int index = 0;
      try
      {
        // The transaction begins before any SQL is built, so every path out of the try either
        // commits or rolls back.
        this.oConn.BeginTransaction((OnErrorAction) 2);
        this.SQLData = new System.Text.StringBuilder();
        // Each pass appends one complete INSERT whose parameters are suffixed with the row index,
        // such as @EPP_Entity_ID0 for row 0 and @EPP_Entity_ID1 for row 1. That way all rows can
        // share one parameter list and one command.
        for (index = 0; index <= price_details.Length - 1; ++index)
        {
          this.SQLData.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Product_Price_Provider_System_Details  ");
          this.SQLData.AppendLine("([EPP_Entity_ID],[EPP_Product_ID],[EPP_Book_ID],[EPP_PP_ID],[EPP_Quote_Response_Time],[EPP_Trade_Quote_Time],[EPP_Order_Response_Time],[EPP_PICOP_Flag],[EPP_Deal_Rate_Edit_Flag],[EPP_BO_Bulk_Auth_Flag],[EPP_Remark1],[EPP_Remark2],[EPP_Misc1],[EPP_Misc2],[EPP_Misc3],[EPP_Misc4],[EPP_Misc5],[EPP_Misc6],[EPP_Misc7],[EPP_Misc8],[EPP_Misc9],[EPP_Misc10],[EPP_Created_By],[EPP_Created_At],[EPP_Updated_By]) VALUES( ");
          this.SQLData.AppendLine(this.AddParameter(queryParameters, "EPP_Entity_ID", index, price_details[index].EPP_Entity_ID));
          this.SQLData.AppendLine("," + this.AddParameter(queryParameters, "EPP_Product_ID", index, price_details[index].EPP_Product_ID));
          this.SQLData.AppendLine("," + this.AddParameter(queryParameters, "EPP_Book_ID", index, price_details[index].EPP_Book_ID));
          // Every row refers to the same @strpriceprovider parameter, which is added once after
          // the loop.
          this.SQLData.AppendLine(",@strpriceprovider");
          this.SQLData.AppendLine("," + this.AddParameter(queryParameters, "EPP_Quote_Response_Time", index, price_details[index].EPP_Quote_Response_Time));
          this.SQLData.AppendLine("," + this.AddParameter(queryParameters, "EPP_Trade_Quote_Time", index, price_details[index].EPP_Trade_Quote_Time));
          this.SQLData.AppendLine("," + this.AddParameter(queryParameters, "EPP_Order_Response_Time", index, price_details[index].EPP_Order_Response_Time));
          this.SQLData.AppendLine("," + this.AddParameter(queryParameters, "EPP_PICOP_Flag", index, price_details[index].EPP_PICOP_Flag));
          this.SQLData.AppendLine("," + this.AddParameter(queryParameters, "EPP_Deal_Rate_Edit_Flag", index, price_details[index].EPP_Deal_Rate_Edit_Flag));
          this.SQLData.AppendLine("," + this.AddParameter(queryParameters, "EPP_BO_Bulk_Auth_Flag", index, price_details[index].EPP_BO_Bulk_Auth_Flag));
          this.SQLData.AppendLine("," + this.AddParameter(queryParameters, "EPP_Remark1", index, price_details[index].EPP_Remark1));
          this.SQLData.AppendLine("," + this.AddParameter(queryParameters, "EPP_Remark2", index, price_details[index].EPP_Remark2));
          this.SQLData.AppendLine("," + this.AddParameter(queryParameters, "EPP_Misc1", index, price_details[index].EPP_Misc1));
          this.SQLData.AppendLine("," + this.AddParameter(queryParameters, "EPP_Misc2", index, price_details[index].EPP_Misc2));
          this.SQLData.AppendLine("," + this.AddParameter(queryParameters, "EPP_Misc3", index, price_details[index].EPP_Misc3));
          this.SQLData.AppendLine("," + this.AddParameter(queryParameters, "EPP_Misc4", index, price_details[index].EPP_Misc4));
          this.SQLData.AppendLine("," + this.AddParameter(queryParameters, "EPP_Misc5", index, price_details[index].EPP_Misc5));
          this.SQLData.AppendLine("," + this.AddParameter(queryParameters, "EPP_Misc6", index, price_details[index].EPP_Misc6));
          this.SQLData.AppendLine("," + this.AddParameter(queryParameters, "EPP_Misc7", index, price_details[index].EPP_Misc7));
          this.SQLData.AppendLine("," + this.AddParameter(queryParameters, "EPP_Misc8", index, price_details[index].EPP_Misc8));
          this.SQLData.AppendLine("," + this.AddParameter(queryParameters, "EPP_Misc9", index, price_details[index].EPP_Misc9));
          this.SQLData.AppendLine("," + this.AddParameter(queryParameters, "EPP_Misc10", index, price_details[index].EPP_Misc10));
          this.SQLData.AppendLine("," + this.AddParameter(queryParameters, "EPP_Created_By", index, price_details[index].EPP_Created_By));
          // EPP_Created_At is taken from the database server's clock when the statement runs.
          this.SQLData.AppendLine(", Getdate() ");
          // New rows get an empty string for EPP_Updated_By.
          this.SQLData.AppendLine(",''");
          this.SQLData.AppendLine(")");
        }

        // This parameter is added once, however many rows there are, and a null provider is sent
        // as an empty string.
        queryParameters.Add(this.oConn.GetINParameter("@strpriceprovider", strpriceprovider ?? string.Empty, DbType.String));
        // Each row adds 22 parameters, so two elements send 2 x 22 + 1 = 45 parameters in one
        // command.
        if (this.oConn.ExecuteSQL(this.SQLData.ToString(), queryParameters.ToArray()))
        {
          this.oConn.CommitTransaction((OnErrorAction) 2, true);
          return true;
        }

        // ExecuteSQL returned false without throwing, so the whole batch is undone and no partial
        // rows remain.
        this.oConn.RollBackTransaction(true);
        return false;
      }
      catch (System.Exception ex)
      {
        // Any exception, including one thrown by CommitTransaction, leads to a rollback and is
        // wrapped in PelroRioServiceException.
        this.oConn.RollBackTransaction(true);
        throw new PelroRioServiceException(ex);
      }
      finally
      {
        this.oConn = (IFINIQDBAccess) null;
        this.SQLData = (StringBuilder) null;
      }
    }

    /// <summary>
    /// Updates rows matched on EPP_Entity_ID and EPP_ID, with one ExecuteSQL call per element, all
    /// inside one transaction. EPP_Book_ID, EPP_PP_ID, the remarks, Misc4 to Misc10 and the
    /// creation columns are left unchanged. An empty array leaves flag false, so the method rolls
    /// back and returns false.
    /// </summary>
    public bool DB_Update_PriceDetails(DC_PriceProvider[] price_details)
    {
      // Two slots for the WHERE parameters, refilled for each row.
      IDbDataParameter[] queryParameters = new IDbDataParameter[2];
      // Collects value parameters across all rows. AddParameter's index suffix keeps each row's
      // names distinct, such as @EPP_Product_ID0 and @EPP_Product_ID1.
      List<IDbDataParameter> valueParameters = new List<IDbDataParameter>();
      this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor((DBN) 5);
      int index = 0;
      bool flag = false;
      try
      {
        this.oConn.BeginTransaction((OnErrorAction) 2);
        this.SQLData = new System.Text.StringBuilder();
        for (index = 0; index <= price_details.Length - 1; ++index)
        {
          this.SQLData.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Product_Price_Provider_System_Details  ");
          this.SQLData.AppendLine("SET");
          this.SQLData.AppendLine("EPP_Product_ID=" + this.AddParameter(valueParameters, "EPP_Product_ID", index, price_details[index].EPP_Product_ID));
          this.SQLData.AppendLine(",EPP_Quote_Response_Time=" + this.AddParameter(valueParameters, "EPP_Quote_Response_Time", index, price_details[index].EPP_Quote_Response_Time));
          this.SQLData.AppendLine(",EPP_Trade_Quote_Time=" + this.AddParameter(valueParameters, "EPP_Trade_Quote_Time", index, price_details[index].EPP_Trade_Quote_Time));
          this.SQLData.AppendLine(",EPP_Order_Response_Time=" + this.AddParameter(valueParameters, "EPP_Order_Response_Time", index, price_details[index].EPP_Order_Response_Time));
          this.SQLData.AppendLine(",EPP_PICOP_Flag=" + this.AddParameter(valueParameters, "EPP_PICOP_Flag", index, price_details[index].EPP_PICOP_Flag));
          this.SQLData.AppendLine(",EPP_Deal_Rate_Edit_Flag=" + this.AddParameter(valueParameters, "EPP_Deal_Rate_Edit_Flag", index, price_details[index].EPP_Deal_Rate_Edit_Flag));
          this.SQLData.AppendLine(",EPP_BO_Bulk_Auth_Flag=" + this.AddParameter(valueParameters, "EPP_BO_Bulk_Auth_Flag", index, price_details[index].EPP_BO_Bulk_Auth_Flag));
          this.SQLData.AppendLine(",EPP_Misc1=" + this.AddParameter(valueParameters, "EPP_Misc1", index, price_details[index].EPP_Misc1));
          this.SQLData.AppendLine(",EPP_Misc2=" + this.AddParameter(valueParameters, "EPP_Misc2", index, price_details[index].EPP_Misc2));
          this.SQLData.AppendLine(",EPP_Misc3=" + this.AddParameter(valueParameters, "EPP_Misc3", index, price_details[index].EPP_Misc3));
          this.SQLData.AppendLine(",EPP_Updated_By=" + this.AddParameter(valueParameters, "EPP_Updated_By", index, price_details[index].EPP_Updated_By));
          // EPP_Updated_At is set from the server clock at execution time.
          this.SQLData.AppendLine(",EPP_Updated_At= Getdate() ");
          this.SQLData.AppendLine("WHERE EPP_Entity_ID=@Entity");
          this.SQLData.AppendLine(" AND EPP_ID=@ID");
          // @Entity and @ID carry no row suffix; both are rebuilt from the current element on
          // every pass.
          queryParameters[0] = this.oConn.GetINParameter("@Entity", price_details[index].EPP_Entity_ID.ToString(), DbType.String);
          queryParameters[1] = this.oConn.GetINParameter("@ID", price_details[index].EPP_ID.ToString(), DbType.String);
          // Builds a new list from the value parameters collected so far and appends the current
          // WHERE pair. Because a new list is used, valueParameters itself never holds @Entity or
          // @ID.
          List<IDbDataParameter> statementParameters = new List<IDbDataParameter>(valueParameters);
          statementParameters.AddRange(queryParameters);
          if (this.oConn.ExecuteSQL(this.SQLData.ToString(), statementParameters.ToArray()))
          {
            flag = true;
          }
          else
          {
            // The first failing row rolls back, undoing the earlier rows in this transaction, and
            // returns false at once.
            this.oConn.RollBackTransaction(true);
            return false;
          }
        }

        // flag is true only when every row ran; a failed row has already rolled back and returned.
        if (flag)
        {
          this.oConn.CommitTransaction((OnErrorAction) 2, true);
          return true;
        }

        this.oConn.RollBackTransaction(true);
        return false;
      }
      catch (System.Exception ex)
      {
        this.oConn.RollBackTransaction(true);
        throw new PelroRioServiceException(ex);
      }
      finally
      {
        this.oConn = (IFINIQDBAccess) null;
        this.SQLData = (StringBuilder) null;
      }
    }

    /// <summary>
    /// Lists product rows with their price-provider settings for one entity, ordered by Product_ID.
    /// When strPriceProvider is exactly "All" (a case-sensitive match), only the entity filter
    /// applies. Any other value also filters on EPP_PP_ID.
    /// </summary>
    internal DataTable Get_GridDataValue(string Entity, string strPriceProvider)
    {
      try
      {
        this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor((DBN) 5);
        this.SQLData = new System.Text.StringBuilder();
        this.SQLData.AppendLine("SELECT ");
        this.SQLData.AppendLine(" PC.Product_Name ,");
        this.SQLData.AppendLine(" PC.Product_ID ,");
        this.SQLData.AppendLine(" EPP.EPP_ID,EPP.EPP_Entity_ID   ,");
        this.SQLData.AppendLine(" EPP.EPP_Quote_Response_Time  ,");
        this.SQLData.AppendLine(" EPP.EPP_Trade_Quote_Time  ,");
        this.SQLData.AppendLine(" EPP.EPP_Order_Response_Time  ,");
        this.SQLData.AppendLine(" EPP.EPP_PICOP_Flag  ,");
        this.SQLData.AppendLine(" EPP.EPP_Deal_Rate_Edit_Flag  ,");
        this.SQLData.AppendLine(" EPP.EPP_BO_Bulk_Auth_Flag  ,");
        this.SQLData.AppendLine(" EPP.EPP_Misc1  ,");
        this.SQLData.AppendLine(" EPP.EPP_Misc2  ,");
        this.SQLData.AppendLine(" EPP.EPP_Misc3  ,");
        this.SQLData.AppendLine(" EPP.EPP_Created_By  ,");
        this.SQLData.AppendLine(" EPP.EPP_Created_At ,");
        this.SQLData.AppendLine(" EPP.EPP_Updated_By ,");
        this.SQLData.AppendLine(" EPP.EPP_Updated_At ");
        this.SQLData.AppendLine("From " + PELRORIO_DBN.Instance().CommonDBName + "..[Product_Class] PC LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..[Entity_Product_Price_Provider_System_Details] EPP" + DB_Com_Methods.WNLC());
        this.SQLData.AppendLine("ON PC.Product_Id=EPP.EPP_Product_ID");
        this.SQLData.AppendLine(" WHERE");
        // The SQL text here and the parameter list below test the same condition, so
        // @strPriceProvider is bound only when the text uses it. The two branches must be changed
        // together.
        if (strPriceProvider == "All")
        {
          this.SQLData.AppendLine(" EPP.EPP_Entity_ID=@Entity");
        }
        else
        {
          this.SQLData.AppendLine(" EPP.EPP_Entity_ID=@Entity");
          this.SQLData.AppendLine(" AND EPP.EPP_PP_ID=@strPriceProvider");
        }

        this.SQLData.AppendLine(" ORDER BY PC.Product_ID ");
        this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor((DBN) 5);
        List<IDbDataParameter> osqlParameterList = new List<IDbDataParameter>();
        if (strPriceProvider == "All")
        {
          osqlParameterList.Add(this.oConn.GetINParameter("@Entity", Entity, DbType.String));
        }
        else
        {
          osqlParameterList.Add(this.oConn.GetINParameter("@Entity", Entity, DbType.String));
          osqlParameterList.Add(this.oConn.GetINParameter("@strPriceProvider", strPriceProvider, DbType.String));
        }

        // Errors are wrapped in PelroRioServiceException, and the finally block clears oConn and
        // SQLData whether or not the query succeeds.
        return this.oConn.GetDataTable(this.SQLData.ToString(), osqlParameterList.ToArray());
      }
      catch (System.Exception ex)
      {
        throw new PelroRioServiceException(ex);
      }
      finally
      {
        this.oConn = (IFINIQDBAccess) null;
        this.SQLData = (StringBuilder) null;
      }
    }

    /// <summary>
    /// Deletes rows by EPP_ID, running a separate ExecuteSQL for each element, and then commits or
    /// rolls back. flag is overwritten on every pass, so that decision follows the last row's
    /// result. An empty array leaves flag false, which gives a rollback and a return of false.
    /// Exceptions are rethrown without wrapping.
    /// </summary>
    internal bool DB_Delete(DCDelete[] price_details)
    {
      int index = 0;
      bool flag = false;
      // One slot, reused for each row's @ID parameter.
      IDbDataParameter[] queryParameters = new IDbDataParameter[1];
      try
      {
        this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor((DBN) 5);
        this.SQLData = new System.Text.StringBuilder();
        for (index = 0; index <= price_details.Length - 1; ++index)
        {
          // WITH(ROWLOCK) is a SQL Server table hint that asks for row-level locks during the
          // delete.
          this.SQLData.AppendLine(" Delete from " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Product_Price_Provider_System_Details WITH(ROWLOCK)");
          this.SQLData.AppendLine(" Where EPP_ID =@ID");
          queryParameters[0] = this.oConn.GetINParameter("@ID", price_details[index].EPP_ID.ToString(), DbType.String);
          if (this.oConn.ExecuteSQL(this.SQLData.ToString(), queryParameters))
            flag = true;
          else
            flag = false;
        }

        if (flag)
        {
          this.oConn.CommitTransaction((OnErrorAction) 2, true);
          return true;
        }
        else
        {
          this.oConn.RollBackTransaction(true);
          return false;
        }
      }
      catch (System.Exception ex)
      {
        throw ex;
      }
      finally
      {
        queryParameters = (IDbDataParameter[]) null;
        this.oConn = (IFINIQDBAccess) null;
        this.SQLData = (StringBuilder) null;
      }
    }

    /// <summary>
    /// Returns true when another row already has the same EPP_Product_ID and EPP_PP_ID but a
    /// different EPP_ID, meaning a save would repeat that product for that provider. For a new row,
    /// passing an EPP_ID that matches no existing row makes every row with that product and
    /// provider count. It returns false when the query finds no rows.
    /// </summary>
    internal bool DB_CheckDuplicate(string EPP_ID, string EPP_Product_ID, string strpriceprovider)
    {
      DataTable dataTable = (DataTable) null;
      IDbDataParameter[] queryParameters = (IDbDataParameter[]) null;
      try
      {
        this.SQLData = new System.Text.StringBuilder();
        queryParameters = new IDbDataParameter[3];
        // Reuses an accessor already in oConn or else fetches one; the finally block clears it
        // either way.
        if (this.oConn == null)
          this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor((DBN) 5);
        this.SQLData.AppendLine(" select *  from " + PELRORIO_DBN.Instance().CommonDBName + "..[Entity_Product_Price_Provider_System_Details] ").Append(DB_Com_Methods.WNLC());
        this.SQLData.AppendLine(" Where EPP_Product_ID = @EPP_Product_ID ");
        this.SQLData.AppendLine(" AND EPP_PP_ID = @strpriceprovider ");
        // NOT IN with a single parameter behaves as EPP_ID <> @EPP_ID, which leaves the row being
        // edited out of the check.
        this.SQLData.AppendLine(" AND EPP_ID NOT IN (@EPP_ID) ");
        queryParameters[0] = this.oConn.GetINParameter("@EPP_Product_ID", EPP_Product_ID.ToString(), DbType.String);
        queryParameters[1] = this.oConn.GetINParameter("@strpriceprovider", strpriceprovider.ToString(), DbType.String);
        queryParameters[2] = this.oConn.GetINParameter("@EPP_ID", EPP_ID.ToString(), DbType.String);
        dataTable = this.oConn.GetDataTable(this.SQLData.ToString(), queryParameters);
        // Only the row count is used; the table is disposed in finally after the result has been
        // decided.
        if (dataTable != null && dataTable.Rows.Count > 0)
          return true;
        else
          return false;
      }
      catch (System.Exception ex)
      {
        // GetBaseException follows the InnerException chain to the innermost exception, which is
        // rethrown as it is.
        throw ex.GetBaseException();
      }
      finally
      {
        queryParameters = (IDbDataParameter[]) null;
        this.oConn = (IFINIQDBAccess) null;
        this.SQLData = (StringBuilder) null;
        if (dataTable != null)
          dataTable.Dispose();
      }
    }

    /// <summary>
    /// Reads the audit log table Entity_Product_Price_Provider_System_Details_Log for one entity,
    /// joined to Product_Class for product names. Optional filters cover a date range, the chosen
    /// action types and the login. Results are ordered by AuditActionAt, SequenceId, AuditID and
    /// Old_New_Flag descending. It returns null rather than an empty table when nothing matches.
    /// </summary>
    internal DataTable DB_priceProvider_Rpt(long I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag)
    {
      string strQuery = (string) null;
      string strActionFilter = (string) null;
      string strLoginFilter = (string) null;
      string strInsertFlag = (string) null;
      string strUpdateFlag = (string) null;
      string strDeleteFlag = (string) null;
      string strRInsertFlag = (string) null;
      string strRUpdateFlag = (string) null;
      string strRDeleteFlag = (string) null;
      string strOldFlag = (string) null;
      string strNewFlag = (string) null;
      string strROldFlag = (string) null;
      string strRNewFlag = (string) null;
      DataTable dataTable = (DataTable) null;
      IDbDataParameter[] queryParameters = new IDbDataParameter[14];
      try
      {
        if (this.oConn == null)
          this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor((DBN) 5);
        // "All" removes the login filter; any other value must equal AuditActionBy.
        if (I_strLogin == "All")
          strLoginFilter = "";
        else
          strLoginFilter = " AND  AuditActionBy = @I_strLogin ";
        // Builds an IN list over IUDType concatenated with Old_New_Flag, so 'I' + 'N' gives 'IN'.
        // The ' ' entries at both ends keep the list valid in every case. With insert and
        // update-new chosen it becomes (' ', 'IN','UN', ' '), and with nothing chosen it is (' ',
        // ' ').
        strActionFilter = " AND IUDType + Old_New_Flag in  (' ', ";
        // Insert matches 'IN' and delete matches 'DO'. The two update flags select the old image
        // ('UO') or the new image ('UN') of an update.
        if (I_blnInsertFlag)
          strActionFilter += "'IN',";
        if (I_blnDeleteFlag)
          strActionFilter += "'DO',";
        if (I_blnUpdateOldFlag)
          strActionFilter += "'UO',";
        if (I_blnUpdateNewFlag)
          strActionFilter += "'UN',";
        strActionFilter += " ' ') ";
        strInsertFlag = "I";
        strUpdateFlag = "U";
        strDeleteFlag = "D";
        strRInsertFlag = "Insert";
        strRUpdateFlag = "Update";
        strRDeleteFlag = "Delete";
        strOldFlag = "O";
        strNewFlag = "N";
        strROldFlag = "Old";
        strRNewFlag = "New";
        strQuery = "";
        strQuery += "SELECT PC.Product_Name,EPP.EPP_ID,EPP.EPP_Entity_ID,EPP.EPP_Product_ID,EPP.EPP_Quote_Response_Time,EPP.EPP_Trade_Quote_Time,EPP.EPP_Order_Response_Time,EPP.EPP_PICOP_Flag,EPP.EPP_Deal_Rate_Edit_Flag,EPP.EPP_BO_Bulk_Auth_Flag,EPP.EPP_Misc1,EPP.EPP_Misc2,EPP.EPP_Misc3,EPP.EPP_Created_By,EPP.EPP_Created_At, EPP.EPP_Updated_By, EPP.EPP_Updated_At,";
        // The codes I, U and D are shown as Insert, Update and Delete through the parameters bound
        // below. Because the CASE has no ELSE branch, any other code gives NULL.
        strQuery += " Action = CASE iudtype";
        strQuery += " WHEN @strInsertFlag  THEN @strRInsertFlag ";
        strQuery += " WHEN @strUpdateFlag  THEN @strRUpdateFlag ";
        strQuery += " WHEN @strDeleteFlag  THEN @strRDeleteFlag END, ";
        strQuery += " EPP.AuditIP,";
        strQuery += " Old_New_Flag = CASE old_new_flag ";
        strQuery += " WHEN @strOldFlag THEN @strROldFlag ";
        strQuery += " WHEN @strNewFlag  THEN @strRNewFlag END, ";
        strQuery += " EPP.EPP_Created_At,";
        strQuery += " EPP.AuditActionAt,";
        strQuery += " EPP.AuditActionBy,";
        strQuery += "EPP.EPP_Updated_At";
        strQuery += " From " + PELRORIO_DBN.Instance().CommonDBName + "..[Product_Class] PC LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..[Entity_Product_Price_Provider_System_Details_Log] EPP" + DB_Com_Methods.WNLC();
        strQuery += " ON PC.Product_Id=EPP.EPP_Product_ID";
        strQuery += " WHERE EPP.Entity_Id = @I_lngEntity ";
        // When I_blnDateFlag is false, the date parameters are still bound but the text does not
        // use them.
        if (I_blnDateFlag)
        {
          strQuery += " AND";
          // The first 11 characters of AuditActionAt are converted to smalldatetime and compared
          // with bounds parsed using style 106 (dd mon yyyy). BETWEEN includes both end values.
          strQuery += " CONVERT(SMALLDATETIME,LEFT(AuditActionAt,11)) BETWEEN CONVERT(smalldatetime,@I_From_Date ,106) AND CONVERT(smalldatetime,@I_To_Date,106) ";
        }
        strQuery += strActionFilter;
        strQuery += strLoginFilter;
        strQuery += " ORDER BY AuditActionAt,SequenceId,AuditID,Old_New_Flag desc  ";
        // All 14 parameters are bound on every call. ToString is called on I_strLogin, I_From_Date
        // and I_To_Date, so they must be non-null even when their filters are off.
        queryParameters[0] = this.oConn.GetINParameter("@strInsertFlag", strInsertFlag.ToString(), DbType.String);
        queryParameters[1] = this.oConn.GetINParameter("@strUpdateFlag", strUpdateFlag.ToString(), DbType.String);
        queryParameters[2] = this.oConn.GetINParameter("@strDeleteFlag", strDeleteFlag.ToString(), DbType.String);
        queryParameters[3] = this.oConn.GetINParameter("@strRInsertFlag", strRInsertFlag.ToString(), DbType.String);
        queryParameters[4] = this.oConn.GetINParameter("@strRUpdateFlag", strRUpdateFlag.ToString(), DbType.String);
        queryParameters[5] = this.oConn.GetINParameter("@strRDeleteFlag", strRDeleteFlag.ToString(), DbType.String);
        queryParameters[6] = this.oConn.GetINParameter("@strOldFlag", strOldFlag.ToString(), DbType.String);
        queryParameters[7] = this.oConn.GetINParameter("@strNewFlag", strNewFlag.ToString(), DbType.String);
        queryParameters[8] = this.oConn.GetINParameter("@strROldFlag", strROldFlag.ToString(), DbType.String);
        queryParameters[9] = this.oConn.GetINParameter("@strRNewFlag", strRNewFlag.ToString(), DbType.String);
        queryParameters[10] = this.oConn.GetINParameter("@I_From_Date", I_From_Date.ToString(), DbType.String);
        queryParameters[11] = this.oConn.GetINParameter("@I_To_Date", I_To_Date.ToString(), DbType.String);
        queryParameters[12] = this.oConn.GetINParameter("@I_strLogin", I_strLogin.ToString(), DbType.String);
        queryParameters[13] = this.oConn.GetINParameter("@I_lngEntity", I_lngEntity.ToString(), DbType.String);
        dataTable = this.oConn.GetDataTable(strQuery, queryParameters);
        // Zero rows gives null, and PriceProviderLog_Rpt passes that on as a null array.
        if (dataTable.Rows.Count != 0)
          return dataTable;
        else
          return (DataTable) null;
      }
      catch (System.Exception ex)
      {
        throw ex.GetBaseException();
      }
      finally
      {
        strQuery = (string) null;
        strActionFilter = (string) null;
        strLoginFilter = (string) null;
        strInsertFlag = (string) null;
        strUpdateFlag = (string) null;
        strDeleteFlag = (string) null;
        strRInsertFlag = (string) null;
        strRUpdateFlag = (string) null;
        strRDeleteFlag = (string) null;
        strOldFlag = (string) null;
        strNewFlag = (string) null;
        strROldFlag = (string) null;
        strRNewFlag = (string) null;
        queryParameters = (IDbDataParameter[]) null;
        // Clears oConn so that the next call on this instance fetches a new accessor.
        this.oConn = (IFINIQDBAccess) null;
      }
    }
  }
}
