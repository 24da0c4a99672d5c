/*
 * Reads and writes payment data: cash-flow rows, scheme and entity lists, note trade and maturity
 * dates, customer, beneficiary and settlement-instruction details, token records and SWIFT traffic
 * rows. Each public method gets an accessor for the common, definition or customer database from
 * PELRORIO_DB_FACTORY. It then builds one SQL text or one stored-procedure parameter array, runs
 * it and returns a DataTable, bool, int or string. Table names are prefixed with the database name
 * from PELRORIO_DBN and joined with "..", so SQL Server resolves them in that database's default
 * schema. Every method catches and rethrows, and each call replaces the shared oConn accessor
 * before use.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using PelroRio.DataContracts.UCP_Payment;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;



namespace PelroRio.DB_Provider.UCP_Payment
{
    /// <summary>
    /// The class keeps no state between calls beyond the two fields below. DB_GetFromTODate is the
    /// only method that calls another one, using DB_Get_Trade_Maturity_Date as its fallback.
    /// </summary>
    public class DB_UCP_Payment
    {

        /// <summary>
        /// Builder for the SQL text of the current call. Methods create a new one before appending,
        /// so no text carries over from an earlier call. Several finally blocks set it to null
        /// afterwards.
        /// </summary>
        private StringBuilder SQLData;
        /// <summary>
        /// Accessor for the current call. Every public method assigns it first, so no method
        /// depends on the accessor a previous call left behind.
        /// </summary>
        private IFINIQDBAccess oConn;

        /// <summary>
        /// Turns any value into SQL string-literal text by doubling each single quote, so O'Neil
        /// becomes O''Neil and stays inside the surrounding quotes. Convert.ToString on a null
        /// object gives an empty string, so a null field is written as ''.
        /// </summary>
        private static string SqlText(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// Runs usp_Get_Cash_Flow_Data_Demo and returns its rows unchanged. Every argument is sent
        /// as a string, so the numeric ids are converted with ToString first.
        /// </summary>
        public DataTable DB_Get_CashFlow_Details(long I_CustomerID, string I_strFromDate, string I_strToDate, Int64 lngEntity_ID, string strCustomerType, string strNoteMasterId)
        {
            try
            {
                DataTable dtResultTable = new DataTable();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Seven parameters fill every slot of the array. The procedure receives them by
                // name, and their order here matches the slots.
                IDbDataParameter[] arrParam = new IDbDataParameter[7];
                arrParam[0] = oConn.GetINParameter("@CustomerID", I_CustomerID.ToString(), DbType.String);
                // ToString is called on the date strings, so both dates must be non-null or a
                // NullReferenceException is thrown and rethrown by the catch.
                arrParam[1] = oConn.GetINParameter("@FromDate", I_strFromDate.ToString(), DbType.String);
                arrParam[2] = oConn.GetINParameter("@ToDate", I_strToDate.ToString(), DbType.String);
                arrParam[3] = oConn.GetINParameter("@EntityID", lngEntity_ID.ToString(), DbType.String);
                arrParam[4] = oConn.GetINParameter("@CustomerType", strCustomerType, DbType.String);
                // The scheme is fixed to "-1", the same code DB_Get_Market_Data uses for its
                // synthetic 'All' row.
                arrParam[5] = oConn.GetINParameter("@Scheme", "-1", DbType.String);
                arrParam[6] = oConn.GetINParameter("@LinkNumber", strNoteMasterId, DbType.String);
                // Procedure to Get the Payments to be made
                oConn.FillDataTableFromStProc(ref dtResultTable, "usp_Get_Cash_Flow_Data_Demo", arrParam);
                return dtResultTable;
            }
            catch (Exception ex)
            {
                throw ex;
            }



        }


        /// <summary>
        /// Runs UCP_Insert_Aggregate_Payment_Token for a date range and returns the accessor's bool
        /// result.
        /// </summary>
        public bool DB_Insert_Aggregate_Tokens(string I_strFromDate, string I_strToDate)
        {
            try
            {
                DataTable dtResultTable = new DataTable();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] arrParam = new IDbDataParameter[3];
                arrParam[1] = oConn.GetINParameter("@FromDate", I_strFromDate, DbType.String);
                arrParam[2] = oConn.GetINParameter("@ToDate", I_strToDate, DbType.String);
                if ((oConn.ExecuteStoredProc("UCP_Insert_Aggregate_Payment_Token", arrParam) == true))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Inserts one tokenstatus row. TI_ID goes into TS_TID and QM_ID into QS_ID, which is the
        /// reverse of the parameter order. Mode is stored in Misc1.
        /// </summary>
        public bool DB_Insert_TokenStatus(string QM_ID, string TI_ID, string Mode, string User_ID)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                this.SQLData = new StringBuilder();
                SQLData.Append("INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..tokenstatus WITH (ROWLOCK) ");
                SQLData.Append("(TS_TID,");
                SQLData.Append("QS_ID,");
                SQLData.Append("TS_Timestamp,TS_Processed_At,TS_Processed_By,Misc1)");
                SQLData.Append("VALUES ('" + SqlText(TI_ID) + "' ,");
                SQLData.Append("'" + SqlText(QM_ID) + "',");
                // Both timestamps come from the server's GETDATE, not the client clock, so they
                // match the database time.
                SQLData.Append("Getdate(),Getdate(),'");
                SQLData.Append(SqlText(User_ID) + "'");
                SQLData.Append(" ,'" + SqlText(Mode) + "') ");
                // The accessor's bool result is returned as-is.
                return oConn.ExecuteSQL(this.SQLData.ToString());

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns scheme codes and aliases for active schemes that have Flow_YN = 'Y' or the
        /// WORKFLOW prefix, plus a synthetic '-1'/'All' row.
        /// </summary>
        public DataTable DB_Get_Market_Data()
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                this.SQLData = new StringBuilder();
                // UNION also removes duplicate rows. The final ORDER BY sorts the 'All' row by its
                // alias together with the real rows, so it is not placed first by this query.
                SQLData.Append("Select '-1' as Scheme_Code,'All' as Scheme_Alias UNION ");
                SQLData.Append("Select Scheme_Code, Scheme_Alias from " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Codes WITH (NOLOCK)");
                SQLData.Append(" WHERE ( Flow_YN = 'Y' or Strategy_Prefix = 'WORKFLOW' )");
                SQLData.Append(" AND Active_YN = 'Y'");
                SQLData.Append(" ORDER by Scheme_Alias ");
                return oConn.GetDataTable(SQLData.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the trade and maturity dates of one note as text. Style 106 gives "dd mon yyyy",
        /// and REPLACE turns the spaces into hyphens, giving "dd-mon-yyyy".
        /// </summary>
        public DataTable DB_Get_Trade_Maturity_Date(string sNMId)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQLData = new StringBuilder();
                SQLData.Append("select REPLACE(CONVERT(NVARCHAR,CAST(Trade_Date AS DATETIME), 106), ' ', '-') as Trade_Date, REPLACE(CONVERT(NVARCHAR,CAST(Maturity_Date AS DATETIME), 106), ' ', '-') as Maturity_Date");
                SQLData.Append(" from " + PELRORIO_DBN.Instance().CommonDBName + "..note_Master WITH (NOLOCK) where Note_Master_Id = '" + SqlText(sNMId) + "'");
                return oConn.GetDataTable(SQLData.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Leaves an empty builder behind. When DB_GetFromTODate calls this method, its own
                // finally then clears the field.
                SQLData = new StringBuilder();
            }

        }

        /// <summary>
        /// Inserts a token instance through UCP_Insert_TokenInstance and returns the new id from
        /// the output parameter. It returns an empty string when the procedure reports failure.
        /// </summary>
        public string DB_Insert_TokenInstance(string sToken, int sEntityID)
        {
            string strResult = string.Empty;
            IDbDataParameter[] arrParamBase = new IDbDataParameter[3];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                arrParamBase[0] = oConn.GetINParameter("@Action_Login", sEntityID.ToString(), System.Data.DbType.String);
                arrParamBase[1] = oConn.GetINParameter("@xmlToken", sToken, System.Data.DbType.String);
                // Output parameter sized for 100 characters. Its value is read only after a
                // successful run.
                arrParamBase[2] = oConn.GetOUTParameter("@IdentityTI_ID", 100, DbType.String);
                if (oConn.ExecuteStoredProc("UCP_Insert_TokenInstance", arrParamBase) == true)
                {
                    strResult = arrParamBase[2].Value.ToString();
                    // The commit happens only after the output value has been read, and a failed
                    // run rolls back instead. Both calls pass true, and their meaning is defined
                    // by the accessor.
                    oConn.CommitTransaction(OnErrorAction.Commit, true);
                }
                else
                {
                    oConn.RollBackTransaction(true);
                }
                return strResult;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Builds the note-id list for a filter, matched case-insensitively. "ALL" gives a single
        /// 'All' row. "CLIENT" gives the parent id itself. "HEDGED" gives 'All' plus every note
        /// whose Reference_Number equals the parent id, in descending order.
        /// </summary>
        public DataTable DB_GetNoteMaster(int iParentId, string sParentChildFilter)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            SQLData = new StringBuilder();
            try
            {

                // A null filter throws at ToUpper. Any value other than the three cases appends
                // nothing, so an empty SQL text is sent.
                switch (sParentChildFilter.ToUpper())
                {

                    case "ALL":
                        SQLData.AppendLine("SELECT 'All' as Note_Master_Id");
                        break;

                    case "CLIENT":
                        // iParentId is an int, so it is concatenated without quotes. The id is
                        // converted to nvarchar(10) so it has the same type as the 'All' text in
                        // the other cases.
                        SQLData.AppendLine("select CONVERT(nvarchar(10), Note_Master_Id) AS Note_Master_Id  from " + PELRORIO_DBN.Instance().CommonDBName + "..note_master  WITH (NOLOCK) where Note_Master_Id=" + iParentId + " ORDER BY 1");
                        break;

                    case "HEDGED":
                        SQLData.AppendLine("SELECT 'All' as Note_Master_Id");
                        SQLData.AppendLine("UNION");
                        // In a UNION, the ORDER BY applies to the combined result, including the
                        // 'All' row.
                        SQLData.AppendLine("select CONVERT(nvarchar(10), Note_Master_Id)   from " + PELRORIO_DBN.Instance().CommonDBName + "..note_master WITH (NOLOCK) where Reference_Number=" + iParentId + " ORDER BY 1 desc");

                        break;
                }
                return oConn.GetDataTable(SQLData.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the active deal rows for a note: customer name, id and deal customer type. A
        /// note can have several active deals, so callers may receive more than one row.
        /// </summary>
        public DataTable DB_Get_Customer_Name(long _NMId)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            SQLData = new StringBuilder();
            try
            {
                SQLData.AppendLine("Select Customer_Name, Customer_Id, Deal_Customer_Type from " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Deals WITH (NOLOCK)");
                // The long id is quoted. Its text holds only digits and an optional minus sign, so
                // no quote escaping is applied.
                SQLData.AppendLine(" WHERE Note_Master_Id = '" + _NMId + "'");
                SQLData.AppendLine(" AND Active_YNFlag = 'Y'");
                return oConn.GetDataTable(SQLData.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Looks up DecimalRate for Asset1 in CrossDef. Convert.ToInt32 turns the scalar into an
        /// int, and "0" is passed to the accessor as the default argument.
        /// </summary>
        public int DB_Get_Decimal_Rate_And_Decimal_Amount(string Asset1)
        {
            try
            {

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                //Create Where Clause
                SQLData = new StringBuilder();
                SQLData.AppendLine("SELECT DecimalRate FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef WITH(NOLOCK)");
                SQLData.AppendLine(" WHERE Asset1='" + SqlText(Asset1) + "'");

                return Convert.ToInt32(oConn.ExecuteScalar(SQLData.ToString(), "0"));
            }
            catch (Exception ex)
            {
                // Unlike the other methods, this one wraps the error in a new plain Exception
                // whose message is the full text of the original, including its type and stack
                // trace.
                throw new Exception(ex.ToString());
            }
        }



        /// <summary>
        /// Returns the beneficiary of the template linked to a note. A row appears only if the
        /// template is active or has no flag.
        /// </summary>
        public DataTable DB_Get_Beneficiary(long _NMId)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            SQLData = new StringBuilder();
            try
            {
                SQLData.Append("SELECT Beneficiary FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master WITH(NOLOCK) WHERE Template_id = (");
                // The subquery reads note_Master from the definition database. Because it is
                // compared with "=", SQL Server raises an error if it returns more than one
                // Template_ID.
                SQLData.Append(" select Template_ID from " + PELRORIO_DBN.Instance().DefinitionDBName + "..note_Master WITH (NOLOCK) where Note_Master_Id = '" + _NMId + "')");
                // ISNULL counts a null ActiveYN_Flag as 'Y'.
                SQLData.Append(" AND ISNULL(ActiveYN_Flag, 'Y')='Y' ");
                return oConn.GetDataTable(SQLData.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Records one payment-advice correspondence entry for a customer and deal through
        /// USP_Customer_Correspondence.
        /// </summary>
        public bool DB_Insert_Customer_Correspondence(long CustID, long DealNO, long UserID)
        {
            IDbDataParameter[] arrParam = new IDbDataParameter[7];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                arrParam[0] = oConn.GetINParameter("@customer_id", CustID.ToString(), DbType.String);
                // Apart from the three ids, every parameter is a constant: dgt_id "0", a
                // PAYMENT_ADVICE document, "User Generated" mode and the "Payments Blotter" source
                // screen.
                arrParam[1] = oConn.GetINParameter("@dgt_id", "0", DbType.String);
                arrParam[2] = oConn.GetINParameter("@document_type", "PAYMENT_ADVICE", DbType.String);
                arrParam[3] = oConn.GetINParameter("@mode", "User Generated", DbType.String);
                arrParam[4] = oConn.GetINParameter("@login_id", UserID.ToString(), DbType.String);
                arrParam[5] = oConn.GetINParameter("@source_screen", "Payments Blotter", DbType.String);
                arrParam[6] = oConn.GetINParameter("@deal_no", DealNO.ToString(), DbType.String);
                return oConn.ExecuteStoredProc("USP_Customer_Correspondence", arrParam);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns every entity id and name, with no filter or ordering.
        /// </summary>
        public DataTable DB_Get_Entity_Data()
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            SQLData = new StringBuilder();
            try
            {
                SQLData.Append("SELECT ENTITY_ID, ENTITY_NAME FROM " + PELRORIO_DBN.Instance().CommonDBName + "..ENTITY_MASTER WITH(NOLOCK)");
                return oConn.GetDataTable(SQLData.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the earliest active SWIFT message stored for a token, or an empty string if none
        /// is found.
        /// </summary>
        public string DB_GetSwiftMsg(string strTokenId)
        {
            DataTable dtSwiftmsg = new DataTable();
            // This local builder hides the SQLData field, so this method never touches the shared
            // builder. The finally block clears only the local builder and oConn.
            StringBuilder SQLData = new StringBuilder();

            try
            {
                SQLData = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQLData.AppendLine("SELECT TPS_Swift_Messege FROM");
                SQLData.Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..SWIFT_Payment_Traffic_Monitor WITH(NOLOCK) ");
                SQLData.Append("WHERE TPS_TI_ID = '").Append(SqlText(strTokenId)).AppendLine("'");
                SQLData.AppendLine("AND TPS_Active_YN = 'Y'");
                // The sort is ascending by creation time, so Rows[0] is the oldest active message
                // for the token.
                SQLData.AppendLine("order by TPS_Created_At");
                dtSwiftmsg = oConn.GetDataTable(SQLData.ToString());

                if (dtSwiftmsg.Rows.Count > 0)
                {
                    return dtSwiftmsg.Rows[0][0].ToString();
                }
                else
                {
                    return "";
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQLData = null;
                dtSwiftmsg = null;
            }

        }

        /// <summary>
        /// Returns the active interbank settlement instructions of one customer, one row per
        /// instruction, sorted by currency.
        /// </summary>
        public DataTable DB_GetSsiMsg(string custid)
        {
            StringBuilder SQLData = new StringBuilder();
            try
            {
                SQLData = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQLData.AppendLine("Select CD.CustomerID, CD.CustomerName, SICurrency,SI.AccountNo,SI.Bank, SI.AccountType, SI.Swift_Code From   ");
                SQLData.Append(PELRORIO_DBN.Instance().CustomerDbName).AppendLine("..CustomerDetails CD WITH(NOLOCK) ");
                // The join spans two databases: customer details from the customer database and
                // SSI definitions from the DCD database.
                SQLData.Append("Inner Join " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DCDDBName).AppendLine("..SSIDefinition SI WITH(NOLOCK) ");
                SQLData.AppendLine("ON CD.CustomerID =  SI.CustomerId ");
                SQLData.Append("Where CD.CustomerId = '").Append(SqlText(custid)).AppendLine("'");
                // ActivationFlag is compared as the text '1', and SIRule must be exactly
                // 'Interbank'.
                SQLData.AppendLine("AND SI.ActivationFlag = '1'");
                SQLData.AppendLine("AND SIRule = 'Interbank'");
                SQLData.AppendLine("order by SICurrency");

                return oConn.GetDataTable(SQLData.ToString());

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQLData = null;
            }
        }

        /// <summary>
        /// Inserts one SWIFT_Payment_Traffic_Monitor row from a TrafficMonitor plus the message
        /// text. Every field is written as a quoted string literal, and the server converts each
        /// value to its column type.
        /// </summary>
        public bool DB_Insert_Swift(TrafficMonitor structTraficMonoitor, string strSwiftMsg)
        {
            try
            {
                SQLData = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                this.SQLData = new StringBuilder();
                SQLData.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..SWIFT_Payment_Traffic_Monitor with(rowlock) ");
                // The column list and the VALUES list below are matched by position. Adding,
                // removing or reordering a column means changing both lists in the same way.
                SQLData.AppendLine("(TPS_Entity_ID,TPS_Package_No,TPS_Event,");
                SQLData.AppendLine("TPS_Payment_Direction, TPS_Product_Code, TPS_Message_Type,");
                SQLData.AppendLine(" TPS_Value_Date, TPS_Bank_Main_BIC, TPS_Counterparty_Agent_BIC, ");
                SQLData.AppendLine("TPS_Bank_Intermediary_BIC,TPS_Bank_Agent_Account,TPS_Bank_Intermediary_Account,");
                SQLData.AppendLine("TPS_Counterparty_Agent_Account,TPS_Counterparty_Intermediary_Account,TPS_Currency,");
                SQLData.AppendLine("TPS_Amount,TPS_Bank_Buy_Currency,");
                SQLData.AppendLine("TPS_Bank_Sell_Currency,");
                SQLData.AppendLine("TPS_Premium_Currency,");
                SQLData.AppendLine("TPS_PelroRio_Transaction_Ref_No, TPS_Common_Reference_No,TPS_File_Mode, ");
                SQLData.AppendLine("TPS_File_Direction,TPS_File_Path,TPS_Source,");
                SQLData.AppendLine("TPS_Destination, TPS_Active_YN, TPS_Manual_Process_YN,");
                SQLData.AppendLine(" TPS_Remark1, TPS_Remark2,");
                SQLData.AppendLine("TPS_Remark3, TPS_Created_At, TPS_Created_By, ");
                SQLData.AppendLine("TPS_Misc1,TPS_Misc2,TPS_Misc3,");
                SQLData.AppendLine("TPS_Misc4,TPS_Misc5,TPS_MQ_Exported_YN,");
                SQLData.AppendLine("TPS_TI_ID,TPS_Linked_ID,TPS_Swift_Messege)");

                SQLData.AppendLine("VALUES ");
                SQLData.AppendLine("('" + SqlText(structTraficMonoitor.TPS_Entity_ID) + "',\t'" + SqlText(structTraficMonoitor.TPS_Package_No) + "','" + SqlText(structTraficMonoitor.TPS_Event) + "', ");
                SQLData.AppendLine("'" + SqlText(structTraficMonoitor.TPS_Payment_Direction) + "',\t'" + SqlText(structTraficMonoitor.TPS_Product_Code) + "','" + SqlText(structTraficMonoitor.TPS_Message_Type) + "', ");
                SQLData.AppendLine("'" + SqlText(structTraficMonoitor.TPS_Value_Date) + "',\t'" + SqlText(structTraficMonoitor.TPS_Bank_Main_BIC) + "','" + SqlText(structTraficMonoitor.TPS_Counterparty_Agent_BIC) + "', ");
                SQLData.AppendLine("'" + SqlText(structTraficMonoitor.TPS_Bank_Intermediary_BIC) + "',\t'" + SqlText(structTraficMonoitor.TPS_Bank_Agent_Account) + "','" + SqlText(structTraficMonoitor.TPS_Bank_Intermediary_Account) + "', ");
                SQLData.AppendLine("'" + SqlText(structTraficMonoitor.TPS_Counterparty_Agent_Account) + "',\t'" + SqlText(structTraficMonoitor.TPS_Counterparty_Intermediary_Account) + "','" + SqlText(structTraficMonoitor.TPS_Currency) + "', ");
                SQLData.AppendLine("'" + SqlText(structTraficMonoitor.TPS_Amount) + "',\t'" + SqlText(structTraficMonoitor.TPS_Bank_Buy_Currency) + "', ");
                SQLData.AppendLine("'" + SqlText(structTraficMonoitor.TPS_Bank_Sell_Currency) + "', ");
                SQLData.AppendLine("'" + SqlText(structTraficMonoitor.TPS_Premium_Currency) + "', ");
                SQLData.AppendLine("'" + SqlText(structTraficMonoitor.TPS_PelroRio_Transaction_Ref_No) + "',\t'" + SqlText(structTraficMonoitor.TPS_Common_Reference_No) + "','" + SqlText(structTraficMonoitor.TPS_File_Mode) + "', ");
                SQLData.AppendLine("'" + SqlText(structTraficMonoitor.TPS_File_Direction) + "',\t'" + SqlText(structTraficMonoitor.TPS_File_Path) + "','" + SqlText(structTraficMonoitor.TPS_Source) + "', ");
                SQLData.AppendLine("'" + SqlText(structTraficMonoitor.TPS_Destination) + "',\t'" + SqlText(structTraficMonoitor.TPS_Active_YN) + "','" + SqlText(structTraficMonoitor.TPS_Manual_Process_YN) + "', ");
                SQLData.AppendLine("'\t" + SqlText(structTraficMonoitor.TPS_Remark1) + "','" + SqlText(structTraficMonoitor.TPS_Remark2) + "', ");
                SQLData.AppendLine("'" + SqlText(structTraficMonoitor.TPS_Remark3) + "',\t'" + SqlText(structTraficMonoitor.TPS_Created_At) + "','" + SqlText(structTraficMonoitor.TPS_Created_By) + "', ");
                SQLData.AppendLine("'" + SqlText(structTraficMonoitor.TPS_Misc1) + "',\t'" + SqlText(structTraficMonoitor.TPS_Misc2) + "','" + SqlText(structTraficMonoitor.TPS_Misc3) + "', ");
                SQLData.AppendLine("'" + SqlText(structTraficMonoitor.TPS_Misc4) + "',\t'" + SqlText(structTraficMonoitor.TPS_Misc5) + "','" + SqlText(structTraficMonoitor.TPS_MQ_Exported_YN) + "', ");
                // The message itself is escaped with Core_String.gFixSQLString, while every other
                // field uses SqlText.
                SQLData.AppendLine("'" + SqlText(structTraficMonoitor.TPS_TI_ID) + "',\t'" + SqlText(structTraficMonoitor.TPS_Linked_ID) + "','" + PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(strSwiftMsg) + "') ");

                return oConn.ExecuteSQL(SQLData.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQLData = null;
            }
        }

        /// <summary>
        /// Returns TypeAsset for an asset code from AssetDef. "" is passed to ExecuteStringScalar
        /// as the default argument.
        /// </summary>
        public string DB_GetAsset(string Code)
        {
            try
            {
                SQLData = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                SQLData.AppendLine("Select TypeAsset  From ");
                SQLData.AppendLine(PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef CD WITH(NOLOCK) ");
                SQLData.AppendLine("Where code = '" + SqlText(Code) + "'");


                return oConn.ExecuteStringScalar(SQLData.ToString(), "");

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQLData = null;
            }

        }

        /// <summary>
        /// Marks one token instance as sent to SWIFT by setting TI_Swift_YN to 'Y'. The accessor's
        /// bool result is returned.
        /// </summary>
        public bool DB_Update_swiftFlag(string token_id)
        {
            try
            {
                SQLData = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQLData.AppendLine("Update ");
                SQLData.Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..TokenInstance WITH (ROWLOCK) ");
                SQLData.AppendLine("Set TI_Swift_YN = 'Y' ");
                SQLData.Append("Where TI_ID = '").Append(SqlText(token_id)).AppendLine("'");

                return oConn.ExecuteSQL(SQLData.ToString());

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQLData = null;
            }
        }

        /// <summary>
        /// Returns a single row with the first and last payment value dates across all deals of a
        /// note. Both columns come from RH_Value_Date.
        /// </summary>
        public DataTable DB_GetFromTODate(string sNoteMasterID)
        {
            DataTable dt = new DataTable();
            try
            {
                SQLData = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQLData.AppendLine("select RH_Value_Date AS 'Trade_Date',RH_Value_Date AS 'Maturity_Date' from  ").AppendLine(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Rule_Output_History RH WITH (NOLOCK)");
                // The rule history is linked through each deal of the note, so payments from every
                // deal are included.
                SQLData.AppendLine(" Where rh.rh_link_no in (select Note_Deal_Id from ").AppendLine(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..note_deals with(nolock) where  note_master_id='" + SqlText(sNoteMasterID) + "') ");
                SQLData.AppendLine(" and rh_action_class <> '' ");
                // Only active payment rows at DEAL or FEES level with a non-empty action class are
                // counted.
                SQLData.AppendLine(" AND rh.rh_rule_level IN ('DEAL','FEES') and rh_active_yn = 'Y' and rh_payment_yn = 'PAYMENT' ");
                dt = oConn.GetDataTable(SQLData.ToString());
                if (dt.Rows.Count > 0)
                {
                    // The columns are added by name only, so they are string columns. The computed
                    // minimum and maximum are stored as text.
                    DataTable dt1 = new DataTable { Columns = { "Trade_Date", "Maturity_Date" } };

                    // Example: value dates D1 < D2 < D3 produce Trade_Date D1 and Maturity_Date
                    // D3.
                    object minValue = dt.Compute("min([Trade_Date])", "");
                    object maxValue = dt.Compute("max([Maturity_Date])", "");
                    dt1.Rows.Add();
                    dt1.Rows[0]["Trade_Date"] = minValue;
                    dt1.Rows[0]["Maturity_Date"] = maxValue;
                    return dt1;
                }
                else
                {
                    // With no matching payment rows, the note's own trade and maturity dates are
                    // returned instead, as dd-mon-yyyy text.
                    dt = DB_Get_Trade_Maturity_Date(sNoteMasterID);
                    return dt;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQLData = null;
            }
        }

    }


}
