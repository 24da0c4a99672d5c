/*
 * Reads share, exchange and quote-response data for the ELN RFQ service, and writes option RFQ
 * details. Each method gets its own accessor from PELRORIO_DB_FACTORY, either for the definition
 * database or the common database, and uses only local variables, so no state carries over between
 * calls. Reads run either inline SQL built in a StringBuilder, with the database name prefixed
 * from PELRORIO_DBN, or a stored procedure through GetDataTableFromStProc, with caller values
 * passed as IN parameters. The five response-check methods pass a quote id and a timeout to a
 * check procedure. They map the first row's Response to null for "NO", to "Timeout", to
 * "Rejected", or to the response text, sometimes joined with other columns. The only write,
 * DB_Insert_IntoEQO_RFQ, runs one stored procedure inside a transaction.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using PelroRio.SVCLib.Core.DB;
namespace PelroRio.Services.ELNRFQ
{
    /// <summary>
    /// This class contains all data operations done for Application
    /// </summary>
    partial class DB_ELNRFQ
    {

        /// <summary>
        /// This method will fetch the distinct active exchange codes with their currency codes
        /// </summary>
        /// <returns></returns>

        public DataTable DB_Get_fav_exchange_name_json()
        {
            IFINIQDBAccess objFINIQDBAccess = null;
            StringBuilder objSqlstr = null;
            DataTable dtTable = null;
            try
            {
                objSqlstr = new StringBuilder();
                // The accessor is chosen by DBN.DefinitionDBName, while the table name in the
                // query is prefixed with PELRORIO_DBN.Instance().DefinitionDBName, giving a
                // three-part name of the form db..eq_share_list.
                objFINIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                // DISTINCT applies to the whole selected row, meaning the Exchange_Code and
                // Currency_Code pair, not to Exchange_Code alone despite the parentheses. So an
                // exchange listed with two currencies gives two rows, and only shares with
                // Active_YN=1 count.
                objSqlstr.AppendLine("select distinct(Exchange_Code),Currency_Code from " + PELRORIO_DBN.Instance().DefinitionDBName + "..eq_share_list");
                objSqlstr.AppendLine("where Active_YN=1");
                objSqlstr.AppendLine("order by Exchange_Code");

                dtTable = objFINIQDBAccess.GetDataTable(objSqlstr.ToString());
                return dtTable;
            }
            catch (Exception ex)
            {
                // Any failure from the factory, the accessor or the query goes to the caller, and
                // no table is returned in that case.
                throw ex;
            }
            finally
            {
                objFINIQDBAccess = null;
                objSqlstr = null;
                if (dtTable != null)
                    dtTable.Dispose();
            }

        }

        /// <summary>
        /// Returns the 60-day historical volatility and the one-year high and low for one stock
        /// code from TRDS_Stock_Data. It always returns a table with exactly those four columns and
        /// at least one row, even when the code is unknown.
        /// </summary>
        public DataTable DB_Share_Related_Details_json(String Share)
        {
            IFINIQDBAccess objFINIQDBAccess = null;
            StringBuilder objSQLStr = null;
            DataTable dtTable = null;
            IDbDataParameter[] parameters = null;
            try
            {
                objFINIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                objSQLStr = new System.Text.StringBuilder();
                parameters = new IDbDataParameter[1];
                // A null Share is sent as an empty string, so the parameter is never a database
                // null and the WHERE clause compares Code to ''.
                parameters[0] = objFINIQDBAccess.GetINParameter("@Share", Share ?? String.Empty, System.Data.DbType.String);
                // The column names selected here are the same names the placeholder tables below
                // build, so callers can read either kind of result by the same column keys.
                objSQLStr.Append("Select Code,Last60DayHistVolatility_Curr, Last1YearHigh_value, Last1YearLow_Value from ").Append(PELRORIO_DBN.Instance().DefinitionDBName).AppendLine("..TRDS_Stock_Data ");
                objSQLStr.Append("where Code = @Share");
                // The share code is bound as @Share and is not concatenated into the SQL text;
                // only the database name is concatenated.
                dtTable = objFINIQDBAccess.GetDataTable(objSQLStr.ToString(), parameters);
                if (dtTable != null)
                {
                    if (dtTable.Rows.Count > 0)
                    {
                        return dtTable;
                    }
                    else
                    {
                        // When the query finds no row, a one-row placeholder table is built
                        // instead. All four columns are string-typed and hold the requested Share
                        // with empty values, so for an unknown code "ABC" the caller gets the row
                        // ("ABC", "", "", "").
                        dtTable = new System.Data.DataTable();
                        dtTable.Columns.Add("Code", typeof(System.String));
                        dtTable.Columns.Add("Last60DayHistVolatility_Curr", typeof(System.String));
                        dtTable.Columns.Add("Last1YearHigh_value", typeof(System.String));
                        dtTable.Columns.Add("Last1YearLow_Value", typeof(System.String));
                        dtTable.Rows.Add(new object[] { Share, "", "", "" });
                        return dtTable;
                    }
                }
                else
                {
                    // The same placeholder is built when the accessor returns no table at all, so
                    // callers of this method never have to test for null.
                    dtTable = new System.Data.DataTable();
                    dtTable.Columns.Add("Code", typeof(System.String));
                    dtTable.Columns.Add("Last60DayHistVolatility_Curr", typeof(System.String));
                    dtTable.Columns.Add("Last1YearHigh_value", typeof(System.String));
                    dtTable.Columns.Add("Last1YearLow_Value", typeof(System.String));
                    dtTable.Rows.Add(new object[] { Share, "", "", "" });
                    return dtTable;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objFINIQDBAccess = null;
                objSQLStr = null;
                parameters = null;
                if (dtTable != null)
                    dtTable.Dispose();
            }
        }

        /// <summary>
        /// Reads the same four volatility and one-year range columns as the method above, but for
        /// every code in TRDS_Stock_Data, because the query has no WHERE clause.
        /// </summary>
        public DataTable DB_Share_Related_Details()
        {
            IFINIQDBAccess objFINIQDBAccess = null;
            StringBuilder objSQLStr = null;
            DataTable dtTable = null;
            try
            {
                objFINIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                objSQLStr = new System.Text.StringBuilder();
                objSQLStr.Append("Select Code,Last60DayHistVolatility_Curr, Last1YearHigh_value, Last1YearLow_Value from ").Append(PELRORIO_DBN.Instance().DefinitionDBName).AppendLine("..TRDS_Stock_Data ");
                dtTable = objFINIQDBAccess.GetDataTable(objSQLStr.ToString());
                // Unlike the single-share variant, this returns null when the accessor gives no
                // table and returns an empty table as it is. Callers must check for both cases.
                if (dtTable != null)
                {
                    if (dtTable.Rows.Count > 0)
                    {
                        return dtTable;
                    }
                    else
                    {
                        return dtTable;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objFINIQDBAccess = null;
                objSQLStr = null;
                if (dtTable != null)
                    dtTable.Dispose();
            }
        }


        /// <summary>
        /// This method will fetch the strike response for the quote request within the given timeout,
        /// together with the notional limits and the client yield
        /// </summary>
        /// <param name="strQuote_ID"></param>
        /// <param name="strTimeout"></param>
        /// <returns></returns>

        public String DB_CheckForAsyncStrikeResponsewithMailForSolo(String strQuote_ID, String strTimeout)
        {
            String strstatus = null;
            DataTable dttable = null;
            IDbDataParameter[] parameters = null;
            IFINIQDBAccess objFINIQDBAccess = null;
            System.Text.StringBuilder objSQLStr = null;

            try
            {
                parameters = new IDbDataParameter[3];
                // Reads through the common database accessor; the check procedure is resolved
                // there, not in the definition database.
                objFINIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                objSQLStr = new System.Text.StringBuilder();

                // The quote id and the timeout are both sent as strings; any conversion of the
                // timeout happens inside usp_Check_Strike_Response.
                parameters[0] = objFINIQDBAccess.GetINParameter("@RFQ_Request_ID", strQuote_ID, System.Data.DbType.String);
                parameters[1] = objFINIQDBAccess.GetINParameter("@timeout", strTimeout, System.Data.DbType.String);

                // This is the same procedure that DB_CheckForAsyncStrikeResponsewithMail calls.
                // The two methods differ only in how a real response is formatted into the
                // returned string.
                dttable = objFINIQDBAccess.GetDataTableFromStProc("usp_Check_Strike_Response", parameters);
                if (dttable != null)
                {
                    if (dttable.Rows.Count > 0)
                    {
                        // Response is compared after ToUpper and Trim, so " timeout " and
                        // "TIMEOUT" match alike. A "NO" leaves strstatus null, which is also the
                        // result for a null or empty table, so callers cannot tell these cases
                        // apart.
                        if ((dttable.Rows[0]["Response"].ToString()).ToUpper().Trim() == "NO")
                        {
                        }
                        else if ((dttable.Rows[0]["Response"].ToString()).ToUpper().Trim() == "TIMEOUT")
                        {
                            strstatus = "Timeout";
                        }
                        else if ((dttable.Rows[0]["Response"].ToString()).ToUpper().Trim() == "REJECTED")
                        {
                            strstatus = "Rejected";
                        }
                        else
                        {
                            // A real response is packed as
                            // Response,MinNotional,MaxNotional,NotionalLimitCcy^ClientYield, for
                            // example "98.5,100000,5000000,USD^4.2". A reader should split on '^'
                            // first and then on ','. A comma inside any field would shift the
                            // positions of the fields after it.
                            strstatus = dttable.Rows[0]["Response"].ToString()+","+ dttable.Rows[0]["MinNotional"].ToString() + ","+ dttable.Rows[0]["MaxNotional"].ToString() + "," + dttable.Rows[0]["NotionalLimitCcy"].ToString()+ "^" + dttable.Rows[0]["ClientYield"].ToString();
                        }
                    }
                    else
                    {

                    }
                }
                // Returns null, "Timeout", "Rejected" or the packed string built above.
                return strstatus;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objFINIQDBAccess = null;
                if (dttable != null)
                    dttable.Dispose();
                objSQLStr = null;
                parameters = null;
            }
        }

        public DataTable DB_GetPriceresponseforPremium(string strQuoteID)
        {
            IFINIQDBAccess objFINIQDBAccess = null;
            System.Text.StringBuilder objSQLStr = null;
            DataTable dTable = null;
            IDbDataParameter[] parameters;
            try
            {
                objSQLStr = new System.Text.StringBuilder();
                // Uses the common database, where ELN_Price_Response_Details lives.
                objFINIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                dTable = null;
                parameters = new IDbDataParameter[1];
                parameters[0] = objFINIQDBAccess.GetINParameter("@strQuoteID", strQuoteID, System.Data.DbType.String);
                // SET ANSI_NULLS ON is sent in the same batch as the SELECT. Under it a NULL
                // compared with '' is unknown, so the two <>'' filters drop rows where the
                // responder or response time is NULL as well as rows where it is empty.
                objSQLStr.AppendLine(" SET ANSI_NULLS ON");
                // The four named columns come first and are followed by every column of the table,
                // so the caller sees the offer price, response time, responder and rejection
                // reason at the front of the result.
                objSQLStr.Append(" select EP_OfferPrice, EP_Quote_Response_At ,EP_Quote_Response_By,EP_Quote_Request_Rejection_Reason,* from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..ELN_Price_Response_Details  ");
                // Only the quote id is bound as a parameter; the database name is concatenated
                // into the text.
                objSQLStr.AppendLine(" where EP_ER_QuoteRequestId= @strQuoteID ");
                objSQLStr.AppendLine(" and EP_Quote_Response_By<>''");
                objSQLStr.AppendLine(" and EP_Quote_Response_At<>''");
                dTable = objFINIQDBAccess.GetDataTable(objSQLStr.ToString(), parameters);
                // Both branches return the same table, so an empty result reaches the caller as an
                // empty table and not as null.
                if (dTable.Rows.Count > 0)
                {
                    return dTable;
                }
                else
                {
                    return dTable;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objFINIQDBAccess = null;
                parameters = null;
                objSQLStr = null;
                if (dTable != null)
                    dTable.Dispose();
            }
        }


        /// <summary>
        /// This method will fetch the exchanges available for the given product
        /// </summary>
        /// <param name="Product"></param>
        /// <returns></returns>
        public DataTable DB_Fill_EQO_Exchange(string Product)
        {
            IFINIQDBAccess objFINIQDBAccess = null;
            IDbDataParameter[] parameters = null;
            DataTable dtTable = null;
            try
            {
                // Reads from the common database through the usp_Get_EQO_Exchanges procedure, with
                // the product name as the only value set.
                objFINIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                parameters = new IDbDataParameter[2];
                parameters[0] = objFINIQDBAccess.GetINParameter("@Product", Product, System.Data.DbType.String);
                dtTable = objFINIQDBAccess.GetDataTableFromStProc("usp_Get_EQO_Exchanges", parameters);
                // A null result from the accessor becomes null, and an empty table is returned as
                // it is, so callers must handle both.
                if (dtTable != null)
                {
                    if (dtTable.Rows.Count > 0)
                    {
                        return dtTable;
                    }
                    else
                    {
                        return dtTable;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objFINIQDBAccess = null;
                parameters = null;
                if (dtTable != null)
                    dtTable.Dispose();
            }
        }


        /// <summary>
        /// This function will add the option RFQ details into DB
        /// </summary>
        /// <param name="strXMLNote_RFQ"></param>
        /// <returns></returns>
        public bool DB_Insert_IntoEQO_RFQ(String strXMLNote_RFQ)
        {
            IFINIQDBAccess objFINIQDBAccess = null;
            IDataParameter[] parameters = null;

            try
            {
                // Opens the common database accessor that the transaction below runs on.
                objFINIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                parameters = new IDataParameter[3];
                // The RFQ details travel as one XML string in @xmlRFQDetails, and the procedure
                // reads the fields from it. A null argument makes ToString throw here, before any
                // transaction starts, and the catch below then rethrows.
                parameters[0] = objFINIQDBAccess.GetINParameter("@xmlRFQDetails", strXMLNote_RFQ.ToString(), System.Data.DbType.String);
                // The transaction is opened before the procedure call so that whatever the
                // procedure writes is either committed or rolled back as one unit.
                objFINIQDBAccess.BeginTransaction(OnErrorAction.RollBack);
                // When ExecuteStoredProc reports success, the transaction is committed and true is
                // returned. When it reports failure, the transaction is rolled back and false is
                // returned instead of throwing, so callers must check the result.
                if (objFINIQDBAccess.ExecuteStoredProc("usp_Insert_EQOption_RFQ_Details", parameters))
                {
                    objFINIQDBAccess.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }
                else
                {
                    objFINIQDBAccess.RollBackTransaction(true);
                    return false;
                }
            }
            catch (System.Exception excep)
            {
                // On an exception, a rollback is tried only while the accessor still reports a
                // connection, and the exception is then rethrown to the caller.
                if (objFINIQDBAccess.IsConnected())
                    objFINIQDBAccess.RollBackTransaction(true);
                throw excep;
            }
            finally
            {
                parameters = null;
                objFINIQDBAccess = null;
            }
        }


        /// <summary>
        /// This method will fetch the upfront response for the quote request within the given timeout,
        /// together with the number of days of accrual
        /// </summary>
        /// <param name="strQuote_ID"></param>
        /// <param name="strTimeout"></param>
        /// <returns></returns>

        public String DB_CheckForAsyncAccUpfrontResponsewithMail(String strQuote_ID, String strTimeout)
        {
            IFINIQDBAccess objFINIQDBAccess = null;
            String strstatus = null;
            DataTable dtTable = null;
            IDbDataParameter[] parameters = null;

            try
            {
                // Reads through the common database accessor; the quote id and the timeout are the
                // only values set.
                objFINIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                dtTable = null;
                parameters = new IDbDataParameter[3];
                parameters[0] = objFINIQDBAccess.GetINParameter("@RFQ_Request_ID", strQuote_ID, System.Data.DbType.String);
                parameters[1] = objFINIQDBAccess.GetINParameter("@timeout", strTimeout, System.Data.DbType.String);

                // usp_Check_Upfront_Response is interpreted with the same NO, TIMEOUT and REJECTED
                // rules as the other check methods in this class.
                dtTable = objFINIQDBAccess.GetDataTableFromStProc("usp_Check_Upfront_Response", parameters);
                if (dtTable != null)
                {
                    if (dtTable.Rows.Count > 0)
                    {
                        // "NO" or an empty table leaves strstatus null. The comparison ignores
                        // case and surrounding spaces.
                        if ((dtTable.Rows[0]["Response"].ToString()).ToUpper().Trim() == "NO")
                        {
                        }
                        else if ((dtTable.Rows[0]["Response"].ToString()).ToUpper().Trim() == "TIMEOUT")
                        {
                            strstatus = "Timeout";
                        }
                        else if ((dtTable.Rows[0]["Response"].ToString()).ToUpper().Trim() == "REJECTED")
                        {
                            strstatus = "Rejected";
                        }
                        else
                        {
                            // A real response is joined to the accrual day count with ';', for
                            // example "1.25;92". This differs from the comma and caret format of
                            // the strike method for Solo.
                            strstatus = dtTable.Rows[0]["Response"].ToString() + ";" + dtTable.Rows[0]["NumberOfDaysAccrual"].ToString(); ;
                        }
                    }
                    else
                    {

                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objFINIQDBAccess = null;
                parameters = null;
                if (dtTable != null)
                    dtTable.Dispose();
            }
            // The value is returned after the finally block has run, so it is null, "Timeout",
            // "Rejected" or the joined string.
            return strstatus;
        }

        /// <summary>
        /// This method will fetch the coupon response for the quote request within the given timeout
        /// </summary>
        /// <param name="strQuote_ID"></param>
        /// <param name="strTimeout"></param>
        /// <returns></returns>

        public String DB_CheckForAsyncCouponResponsewithMail(String strQuote_ID, String strTimeout)
        {
            IFINIQDBAccess objFINIQDBAccess = null;
            String strstatus = null;
            DataTable dtTable = null;
            IDbDataParameter[] parameters = null;

            try
            {
                objFINIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                dtTable = null;
                parameters = new IDbDataParameter[3];
                parameters[0] = objFINIQDBAccess.GetINParameter("@RFQ_Request_ID", strQuote_ID, System.Data.DbType.String);
                parameters[1] = objFINIQDBAccess.GetINParameter("@timeout", strTimeout, System.Data.DbType.String);
                // usp_Check_Coupon_Response gets the quote id and the timeout. Only the first
                // row's Response column is read from what it returns.
                dtTable = objFINIQDBAccess.GetDataTableFromStProc("usp_Check_Coupon_Response", parameters);
                if (dtTable != null)
                {
                    if (dtTable.Rows.Count > 0)
                    {
                        // "NO" or an empty table leaves the result null. "TIMEOUT" and "REJECTED"
                        // become "Timeout" and "Rejected" in fixed casing.
                        if ((dtTable.Rows[0]["Response"].ToString()).ToUpper().Trim() == "NO")
                        {
                        }
                        else if ((dtTable.Rows[0]["Response"].ToString()).ToUpper().Trim() == "TIMEOUT")
                        {
                            strstatus = "Timeout";
                        }
                        else if ((dtTable.Rows[0]["Response"].ToString()).ToUpper().Trim() == "REJECTED")
                        {
                            strstatus = "Rejected";
                        }
                        else
                        {
                            // Any other response is returned exactly as stored, without trimming
                            // or changing its case.
                            strstatus = dtTable.Rows[0]["Response"].ToString();
                        }
                    }
                    else
                    {

                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objFINIQDBAccess = null;
                parameters = null;
                if (dtTable != null)
                    dtTable.Dispose();
            }
            return strstatus;
        }


        /// <summary>
        /// This method will fetch the strike response for the quote request within the given timeout
        /// </summary>
        /// <param name="strQuote_ID"></param>
        /// <param name="strTimeout"></param>
        /// <returns></returns>

        public String DB_CheckForAsyncStrikeResponsewithMail(String strQuote_ID, String strTimeout)
        {
            IFINIQDBAccess objFINIQDBAccess = null;
            String strstatus = null;
            DataTable dtTable = null;
            IDbDataParameter[] parameters = null;

            try
            {
                parameters = new IDbDataParameter[3];
                objFINIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                parameters[0] = objFINIQDBAccess.GetINParameter("@RFQ_Request_ID", strQuote_ID, System.Data.DbType.String);
                parameters[1] = objFINIQDBAccess.GetINParameter("@timeout", strTimeout, System.Data.DbType.String);
                // This calls the same procedure as the Solo variant, but returns only the Response
                // column, without the notional limits or the client yield.
                dtTable = objFINIQDBAccess.GetDataTableFromStProc("usp_Check_Strike_Response", parameters);
                if (dtTable != null)
                {
                    if (dtTable.Rows.Count > 0)
                    {
                        // The mapping matches the other check methods: null for "NO" or no row,
                        // "Timeout", "Rejected", or the raw response.
                        if ((dtTable.Rows[0]["Response"].ToString()).ToUpper().Trim() == "NO")
                        {
                        }
                        else if ((dtTable.Rows[0]["Response"].ToString()).ToUpper().Trim() == "TIMEOUT")
                        {
                            strstatus = "Timeout";
                        }
                        else if ((dtTable.Rows[0]["Response"].ToString()).ToUpper().Trim() == "REJECTED")
                        {
                            strstatus = "Rejected";
                        }
                        else
                        {
                            strstatus = dtTable.Rows[0]["Response"].ToString();
                        }
                    }
                    else
                    {

                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objFINIQDBAccess = null;
                if (dtTable != null)
                    dtTable.Dispose();
                parameters = null;
            }
            return strstatus;
        }

        /// <summary>
        /// This method will fetch the price response for the quote request within the given timeout
        /// </summary>
        /// <param name="strQuote_ID"></param>
        /// <param name="strTimeout"></param>
        /// <returns></returns>

        public String DB_CheckForAsyncPriceResponsewithMail(String strQuote_ID, String strTimeout)
        {
            IFINIQDBAccess objFINIQDBAccess = null;
            String strstatus = null;
            DataTable dtTable = null;
            IDbDataParameter[] parameters = null;

            try
            {
                objFINIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                parameters = new IDbDataParameter[3];

                parameters[0] = objFINIQDBAccess.GetINParameter("@RFQ_Request_ID", strQuote_ID, System.Data.DbType.String);
                parameters[1] = objFINIQDBAccess.GetINParameter("@timeout", strTimeout, System.Data.DbType.String);
                // usp_Check_Price_Response gets the quote id and the timeout. Only the Response
                // column of the first row decides the result.
                dtTable = objFINIQDBAccess.GetDataTableFromStProc("usp_Check_Price_Response", parameters);
                if (dtTable != null)
                {
                    if (dtTable.Rows.Count > 0)
                    {
                        // "NO" or no row gives null, and "TIMEOUT" and "REJECTED" give fixed
                        // strings. Any other value is returned as the price response text.
                        if ((dtTable.Rows[0]["Response"].ToString()).ToUpper().Trim() == "NO")
                        {
                        }
                        else if ((dtTable.Rows[0]["Response"].ToString()).ToUpper().Trim() == "TIMEOUT")
                        {
                            strstatus = "Timeout";
                        }
                        else if ((dtTable.Rows[0]["Response"].ToString()).ToUpper().Trim() == "REJECTED")
                        {
                            strstatus = "Rejected";
                        }
                        else
                        {
                            strstatus = dtTable.Rows[0]["Response"].ToString();
                        }
                    }
                    else
                    {

                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objFINIQDBAccess = null;
                parameters = null;
                if (dtTable != null)
                    dtTable.Dispose();
            }
            // Returns after the table has been disposed in the finally block; the string was
            // already copied out of the table.
            return strstatus;
        }

        /// <summary>
        /// To get user type  whether it is i)Front office user ii) maker iii) checker iv) executer
        /// </summary>
        /// <param name="sUserId">User id</param>
        /// <param name="sEntityId">Entity Id</param>
        /// <returns>User Type</returns>
        public String DB_GetUserType(String sUserId, string sEntityId)
        {
            IFINIQDBAccess objFINIQDBAccess = null;
            IDbDataParameter[] parameters = null;
            String strUserType = null;
            DataTable dtTable = null;
            try
            {
                // The user type comes from the common database through the usp_getUserType
                // procedure, keyed by user name and entity id.
                objFINIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                parameters = new IDbDataParameter[3];
                parameters[0] = objFINIQDBAccess.GetINParameter("@userName", sUserId, System.Data.DbType.String);
                parameters[1] = objFINIQDBAccess.GetINParameter("@EntityId", sEntityId, System.Data.DbType.String);
                // The procedure name is given in square brackets, which SQL Server accepts as a
                // quoted identifier.
                dtTable = objFINIQDBAccess.GetDataTableFromStProc("[usp_getUserType]", parameters);
                // Only the first column of the first row is used. When no row is found, an empty
                // string is returned, not null.
                if (dtTable.Rows.Count > 0)
                {
                    strUserType = dtTable.Rows[0][0].ToString();
                }
                else
                {
                    strUserType = "";
                }
                return strUserType;
            }
            catch (Exception excep)
            {
                throw excep;
            }
            finally
            {
                objFINIQDBAccess = null;
                parameters = null;
                if (dtTable != null)
                    dtTable.Dispose();
            }
        }
       

        /// <summary>
        /// This method will fetch the solved value of the price response for the quote request,
        /// or "Rejected" when the solved value is empty
        /// </summary>
        /// <param name="strQuote_ID"></param>
        /// <param name="strSolveFor"></param>
        /// <returns></returns>
        public String DB_CheckForRalvotiaPriceResponse(String strQuote_ID, String strSolveFor)
        {
            IFINIQDBAccess objFINIQDBAccess = null;
            String strstatus = null;
            IDbDataParameter[] parameters = null;
            DataTable dtTable = null;
            System.Text.StringBuilder objSQLStr = null;
            try
            {
                objFINIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                parameters = new IDbDataParameter[2];
                objSQLStr = new System.Text.StringBuilder();
                // EP_OfferPrice is the default solved column. The comparisons below are exact and
                // case-sensitive, so any strSolveFor outside the seven listed names adds no column
                // to the select list and reads EP_OfferPrice from the * columns. For example,
                // "strikepercentage" falls back to the offer price.
                string solveforName = "EP_OfferPrice";
                objSQLStr.AppendLine("select ");
                // Each branch appends one solved column and records its name, so the value read
                // later always comes from the column that was selected. For example,
                // "TriggerPercentage" selects and reads EP_KO_Level.
                if (strSolveFor == "PricePercentage")
                {
                    objSQLStr.AppendLine(" EP_OfferPrice, ");
                    solveforName = "EP_OfferPrice";
                }
                else if (strSolveFor == "StrikePercentage")
                {
                    objSQLStr.AppendLine(" EP_StrikePercentage,");
                    solveforName = "EP_StrikePercentage";
                }
                else if (strSolveFor == "BarrierPercentage")
                {
                    objSQLStr.AppendLine(" EP_BarrierPercentage, ");
                    solveforName = "EP_BarrierPercentage";
                }
                else if (strSolveFor == "TriggerPercentage")
                {
                    objSQLStr.AppendLine(" EP_KO_Level, ");
                    solveforName = "EP_KO_Level";
                }
                else if (strSolveFor == "KIPercentage")
                {
                    objSQLStr.AppendLine(" EP_KI_Level, ");
                    solveforName = "EP_KI_Level";
                }
                else if (strSolveFor == "HighCouponRatePercentage")
                {

                    objSQLStr.AppendLine(" EP_High_Coupon, ");
                    solveforName = "EP_High_Coupon";
                }
                else if (strSolveFor == "LowCouponRatePercentage")
                {

                    objSQLStr.AppendLine(" EP_Low_Coupon, ");
                    solveforName = "EP_Low_Coupon";
                }
                // Every branch line ends with a comma, so the select list stays valid whether or
                // not a solved column was added. The provider code comes uppercased from the
                // joined Price_provider row.
                objSQLStr.AppendLine(" UPPER (PP.PP_CODE)PP_CODE ,* ");
                // WITH(NOLOCK) reads without taking shared locks, so the query does not wait on
                // writers and can see rows that are not yet committed.
                objSQLStr.Append("  from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..ELN_Price_Response_Details With(NOLOCK)");
                objSQLStr.Append(" inner join ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Price_provider PP With(NOLOCK) ");
                // Price_provider is joined by the provider id on the response row, so a response
                // whose provider id has no matching provider row is dropped.
                objSQLStr.AppendLine(" on PP.PP_ID =EP_ER_PP_ID  ");
                // This filter tests for NULL only, unlike DB_GetPriceresponseforPremium, which
                // also drops empty strings; a row with an empty responder still passes here.
                objSQLStr.AppendLine(" where EP_Quote_Response_At Is Not null And EP_Quote_Response_By Is Not null");
                objSQLStr.AppendLine(" And EP_ER_QuoteRequestId = @strQuote_ID ");
                

               

                // Only the quote id is bound; the solved column names come from the fixed list
                // above and never from caller text.
                parameters[0] = objFINIQDBAccess.GetINParameter("@strQuote_ID", strQuote_ID, System.Data.DbType.String);

                dtTable = objFINIQDBAccess.GetDataTable(objSQLStr.ToString(),parameters);
                if (dtTable != null)
                {
                    if (dtTable.Rows.Count > 0)
                    {
                        // Only the first returned row is read, and with no ORDER BY the database
                        // decides which provider's row comes first. A NULL solved value turns into
                        // an empty string through ToString, so it counts as empty here.
                        if (!string.IsNullOrEmpty(dtTable.Rows[0][solveforName].ToString()))
                        {
                            strstatus = dtTable.Rows[0][solveforName].ToString();
                        }
                        else
                        {
                            // An empty or NULL solved value is reported as "Rejected", while a
                            // filled value is returned as its text, for example "97.25".
                            strstatus = "Rejected";
                        }
                        
                    }
                    else
                    {

                    }
                }
                else
                {

                }
            }
            catch (Exception Ex)
            {
                strstatus = "Error";
                throw Ex;
            }
            finally
            {
                objFINIQDBAccess = null;
                objSQLStr = null;
                parameters = null;
                if (dtTable != null)
                    dtTable.Dispose();
            }
            // Null means no row matched the quote id: no response with a time and a responder has
            // been recorded for it yet.
            return strstatus;
        }
    }
}
