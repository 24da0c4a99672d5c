/*
 * Data access for the ELN RFQ flow: each method gets its own accessor from PELRORIO_DB_FACTORY for
 * the definition or common database, runs either parameterised SQL or a stored procedure, and
 * returns a DataTable, a success flag or a status string. The only shared state is the
 * PELRORIO_DBN singleton that supplies database names for the "<db>..table" prefixes.
 * DB_Update_Ralvotia_Price_ELN_RFQ stamps a price with the responder and server time. The
 * DB_CheckForAsync*Response methods look only for rows carrying that stamp, so they return nothing
 * for a quote until the stamp exists. The update and the XML insert run inside an explicit
 * transaction; the order-placement calls run without one.
 */
using PelroRio.SVCLib.Core.DB;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace PelroRio.Services.ELNRFQ
{
    partial class DB_ELNRFQ
    {
        /// <summary>
        /// Returns the distinct QuotedAgainst values from AssetDef in the definition database,
        /// restricted to active rows for the given market type; a caller gets one row per distinct
        /// quoting currency.
        /// </summary>
        public DataTable DB_Get_Ralvotia_NoteCcy(string I_MarketType,string I_exchange)
        {           
            IFINIQDBAccess dbAcc = null;
            DataTable dtMarketType = null;
            StringBuilder strQryBuilder = null;
            IDbDataParameter[] dbParams = null;
            try
            {
                dbAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                dtMarketType = null;
                dbParams = new IDbDataParameter[3];
                strQryBuilder = new StringBuilder();


                // The definition database name is read from PELRORIO_DBN at call time and joined
                // as "<db>..AssetDef", so the query follows whatever database that instance is
                // configured for. NOLOCK lets the read see uncommitted rows instead of waiting on
                // writers.
                strQryBuilder.Append(" select distinct QuotedAgainst from ").Append(PELRORIO_DBN.Instance().DefinitionDBName).AppendLine("..AssetDef with(NOLOCK)  ");
                // The same @I_MarketType value is bound to both conditions, so a row matches only
                // when its asset type and market type are equal to it. For example, "EQ" matches
                // TypeAsset=EQ with TypeMarket=EQ but not TypeAsset=EQ with TypeMarket=FX.
                strQryBuilder.Append(" Where TypeAsset=@I_MarketType  AND TypeMarket=@I_MarketType");
                // Rows with any ActivationFlag other than 1 are left out, so deactivated
                // definitions never show up in the list.
                strQryBuilder.Append(" AND ActivationFlag=1");               

                // Only slot 0 is filled, because the query uses the single placeholder twice
                // rather than two separate parameters.
                dbParams[0] = dbAcc.GetINParameter("@I_MarketType", I_MarketType, DbType.String);

                dtMarketType = dbAcc.GetDataTable(strQryBuilder.ToString(), dbParams);

                // Both paths return the same table, so a query with no matches comes back as an
                // empty table rather than null.
                if (dtMarketType.Rows.Count > 0)
                {
                    return dtMarketType;
                }
                return dtMarketType;                
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                dbAcc = null;
                strQryBuilder = null;
                dbParams = null;
                if (dtMarketType != null) dtMarketType.Dispose();
            }
        }
        /// <summary>
        /// Fetches the order-history grid through usp_Get_Ralvotia_Grid_Order_History in the common
        /// database. User, trade date, scheme and row count are all sent as strings, so date
        /// parsing and the row limit are applied inside the procedure.
        /// </summary>
        public DataTable DB_Get_Ralvotia_Order_History(string strTemplateName, string strSchemeName, string strUserName, string strTradeDate, string strRowCount)
        {
            IFINIQDBAccess dbAcc = null;            
            DataTable dtMarketType = null;
            IDbDataParameter[] dbParams = null;
            try
            {
                dbAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                dbParams = new IDbDataParameter[5];

                dbParams[0] = dbAcc.GetINParameter("@UserName", strUserName, DbType.String);
                dbParams[1] = dbAcc.GetINParameter("@TradeDate", strTradeDate, DbType.String);
                dbParams[2] = dbAcc.GetINParameter("@SchemeName", strSchemeName, DbType.String);
                dbParams[3] = dbAcc.GetINParameter("@Count", strRowCount, DbType.String);
                // The procedure's result set is returned as is; the count check below does not
                // filter or reshape it.
                dtMarketType = dbAcc.GetDataTableFromStProc("usp_Get_Ralvotia_Grid_Order_History", dbParams);

                if (dtMarketType.Rows.Count > 0)
                {
                    return dtMarketType;
                }
                
                return dtMarketType;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                dbAcc = null;
                dbParams = null;
                if (dtMarketType != null) dtMarketType.Dispose();
            }
        }

        /// <summary>
        /// Writes an offer price against an RFQ and stamps who answered and when, returning true
        /// only if the statement reports success and the transaction is committed. The stamped
        /// EP_Quote_Response_At and EP_Quote_Response_By columns are the same ones the
        /// DB_CheckForAsync*Response queries require to be non-null. A row becomes visible to those
        /// polls once this update sets them.
        /// </summary>
        public bool DB_Update_Ralvotia_Price_ELN_RFQ(string RFQ_No,string Price,string User)
        {
            IFINIQDBAccess dbAcc = null;
            IDbDataParameter[] dbParams = null;
            StringBuilder strQryBuilder = null;
            try
            {
                dbAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                dbParams = new IDbDataParameter[4];
                strQryBuilder = new StringBuilder();

                strQryBuilder.Append("Update ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..ELN_Price_Response_Details ");
                strQryBuilder.AppendLine("set EP_OfferPrice= @strOffer_Price");
                strQryBuilder.AppendLine(" ,EP_Quote_Response_By=@user");
                // GETDATE() takes the database server's clock, not the calling machine's, so the
                // response time is consistent across application hosts.
                strQryBuilder.AppendLine(" ,EP_Quote_Response_At=GETDATE()");
                // Every row with this quote request id is updated, so when several price-provider
                // rows share one RFQ they all receive the same price and stamp.
                strQryBuilder.AppendLine(" Where EP_ER_QuoteRequestId=@RFQ_ID");

                dbParams[0] = dbAcc.GetINParameter("@strOffer_Price", Price, DbType.String);
                dbParams[1] = dbAcc.GetINParameter("@user", User, DbType.String);
                dbParams[2] = dbAcc.GetINParameter("@RFQ_ID", RFQ_No, DbType.String);

                // The transaction is opened before execution so that a false result from
                // ExecuteSQL can be undone by the rollback below instead of leaving a partial
                // write.
                dbAcc.BeginTransaction(OnErrorAction.RollBack);
                if (dbAcc.ExecuteSQL(strQryBuilder.ToString(), dbParams))
                {
                    dbAcc.CommitTransaction(OnErrorAction.Commit, true);
                    return true;
                }
                else
                {
                    dbAcc.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                dbAcc = null;
                strQryBuilder = null;
                dbParams = null;
            }
        }

        /// <summary>
        /// Hands the whole request to usp_Insert_Ralvotia_RFQ_Details as a single XML string. Parsing
        /// and all row inserts happen inside the procedure, within the transaction opened here.
        /// </summary>
        public bool DB_Insert_Ralvotia_Into_ELN_RFQ(string strXMLNote_RFQ)
        {
            IFINIQDBAccess dbAcc = null;
            IDbDataParameter[] dbParams = null;
            try
            {
                dbAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                dbParams = new IDbDataParameter[3];
                // ToString is called on the input, so a null XML string throws here, before any
                // transaction is opened; the exception reaches the caller through the rethrow.
                dbParams[0] = dbAcc.GetINParameter("@xmlRFQDetails", strXMLNote_RFQ.ToString(), DbType.String);
                dbAcc.BeginTransaction(OnErrorAction.RollBack);
                // The boolean from the procedure call decides between commit and rollback; an
                // exception thrown inside it skips both branches and goes to the catch.
                if (dbAcc.ExecuteStoredProc("usp_Insert_Ralvotia_RFQ_Details", dbParams))
                {
                    dbAcc.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }
                else
                {
                    dbAcc.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                dbAcc = null;
                dbParams = null;
            }
        }

        /// <summary>
        /// Polls for a premium/FX-option answer to a quote and reduces it to one string:
        /// "offer;execution1" when a price is present, "Rejected" when the row carries an
        /// acknowledgement status or rejection reason or has no offer price, and null when no
        /// answered row exists yet.
        /// </summary>
        public string DB_CheckForAsyncPremiumFXOResponse(string strQuote_ID)
        {
            IFINIQDBAccess dbAcc = null;
            string strPreFXORes = null;
            IDbDataParameter[] dbParams = null;
            DataTable dtPreFXORes = null;
            StringBuilder strQryBuilder = null;
            try
            {

                dbAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                dbParams = new IDbDataParameter[2];
                strQryBuilder = new StringBuilder();
                // The trailing * brings in every column of both joined tables, which is how
                // EP_Quote_Ack_Status, EP_Quote_Rejection_Reason and EP_Execution_Price1 become
                // readable by name below.
                strQryBuilder.AppendLine("select EP_OfferPrice, EP_Execution_Price1,UPPER (PP.PP_CODE)PP_CODE ,* ");
                strQryBuilder.Append("  from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..ELN_Price_Response_Details With(NOLOCK)");
                strQryBuilder.Append(" inner join ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Price_provider PP With(NOLOCK) ");
                strQryBuilder.AppendLine(" on PP.PP_ID =EP_ER_PP_ID  ");
                // Rows still waiting for a reply have a null response time or responder and are
                // filtered out here. That is what makes an unanswered quote produce zero rows and
                // therefore a null result.
                strQryBuilder.AppendLine(" where EP_Quote_Response_At Is Not null And EP_Quote_Response_By Is Not null");
                strQryBuilder.AppendLine(" And EP_ER_QuoteRequestId = @strQuote_ID ");

                dbParams[0] = dbAcc.GetINParameter("@strQuote_ID", strQuote_ID, DbType.String);
                // Only Rows[0] is inspected below and the query has no ORDER BY. When several
                // providers have answered the same quote, the database's row order decides which
                // answer is reported.
                dtPreFXORes = dbAcc.GetDataTable(strQryBuilder.ToString(), dbParams);
                if (dtPreFXORes != null)
                {
                    if (dtPreFXORes.Rows.Count > 0)
                    {
                        // The non-short-circuit & evaluates both checks, and a DBNull column
                        // converts to "" through ToString, so a NULL counts as empty. A non-empty
                        // value in either column makes the result "Rejected".
                        if (string.IsNullOrEmpty(dtPreFXORes.Rows[0]["EP_Quote_Ack_Status"].ToString()) & string.IsNullOrEmpty(dtPreFXORes.Rows[0]["EP_Quote_Rejection_Reason"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(dtPreFXORes.Rows[0]["EP_OfferPrice"].ToString()))
                            {
                                // For an offer price of 98.5 and an execution price of 101.2 the
                                // result is "98.5;101.2"; a NULL execution price gives "98.5;"
                                // because DBNull converts to an empty string.
                                strPreFXORes = dtPreFXORes.Rows[0]["EP_OfferPrice"].ToString() + ";" + dtPreFXORes.Rows[0]["EP_Execution_Price1"].ToString();
                                
                            }
                            else
                            {
                                // An answered row whose offer price is empty is treated the same
                                // as an explicit rejection.
                                strPreFXORes = "Rejected";
                            }
                        }
                        else
                        {
                            strPreFXORes = "Rejected";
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
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                dbAcc = null;
                strQryBuilder = null;               
                dbParams = null;
                if (dtPreFXORes != null) dtPreFXORes.Dispose();
            }

            // The value is returned after the finally block runs, so the table is already
            // disposed. The string has been copied out of it by then.
            return strPreFXORes;
        }

        /// <summary>
        /// Same polling pattern as the premium check, but it reports the strike percentage paired
        /// with the accrual day count.
        /// </summary>
        public string DB_CheckForAsyncStrikeAccResponse(string strQuote_ID)
        {
            IFINIQDBAccess dbAcc = null;        
            string strStrikeAccRes = null;
            IDbDataParameter[] dbParams = null;
            DataTable dtStrikeAccRes = null;
            StringBuilder strQryBuilder = null;
            try
            {

                dbAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                dbParams = new IDbDataParameter[2];
                strQryBuilder = new StringBuilder();
                strQryBuilder.AppendLine("select EP_StrikePercentage,UPPER (PP.PP_CODE)PP_CODE ,* ");
                strQryBuilder.Append("  from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..ELN_Price_Response_Details With(NOLOCK)");
                strQryBuilder.Append(" inner join ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Price_provider PP With(NOLOCK) ");
                strQryBuilder.AppendLine(" on PP.PP_ID =EP_ER_PP_ID  ");
                strQryBuilder.AppendLine(" where EP_Quote_Response_At Is Not null And EP_Quote_Response_By Is Not null");
                strQryBuilder.AppendLine(" And EP_ER_QuoteRequestId = @strQuote_ID ");

                dbParams[0] = dbAcc.GetINParameter("@strQuote_ID", strQuote_ID, DbType.String);
                dtStrikeAccRes = dbAcc.GetDataTable(strQryBuilder.ToString(), dbParams);
                if (dtStrikeAccRes != null)
                {
                    if (dtStrikeAccRes.Rows.Count > 0)
                    {
                        if (string.IsNullOrEmpty(dtStrikeAccRes.Rows[0]["EP_Quote_Ack_Status"].ToString()) & string.IsNullOrEmpty(dtStrikeAccRes.Rows[0]["EP_Quote_Rejection_Reason"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(dtStrikeAccRes.Rows[0]["EP_StrikePercentage"].ToString()))
                            {
                                // For a strike of 85 and 3 accrual days the result is "85;3". If
                                // EP_NumberOfDaysAccrual is NULL the result ends with a bare ";".
                                strStrikeAccRes = dtStrikeAccRes.Rows[0]["EP_StrikePercentage"].ToString()+";"+ dtStrikeAccRes.Rows[0]["EP_NumberOfDaysAccrual"].ToString();
                                
                            }
                            else
                            {
                                strStrikeAccRes = "Rejected";
                            }
                        }
                        else
                        {
                            strStrikeAccRes = "Rejected";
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
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                dbAcc = null;
                strQryBuilder = null;              
                dbParams = null;
                if (dtStrikeAccRes != null) dtStrikeAccRes.Dispose();
            }

            return strStrikeAccRes;
        }

        /// <summary>
        /// Same polling pattern, reduced to the coupon percentage alone with no second field, so
        /// callers should not expect a ";" in a successful result.
        /// </summary>
        public string DB_CheckForAsyncCouponResponse(string strQuote_ID)
        {
            IFINIQDBAccess dbAcc = null;
            string strCouponRes = null;
            IDbDataParameter[] dbParams = null;
            DataTable dtCouponRes = null;
            StringBuilder strQryBuilder = null;
            try
            {

                dbAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                dbParams = new IDbDataParameter[2];
                strQryBuilder = new StringBuilder();
                strQryBuilder.AppendLine("select EP_CouponPercentage,UPPER (PP.PP_CODE)PP_CODE ,* ");
                strQryBuilder.Append("  from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..ELN_Price_Response_Details With(NOLOCK)");
                strQryBuilder.Append(" inner join ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Price_provider PP With(NOLOCK) ");
                strQryBuilder.AppendLine(" on PP.PP_ID =EP_ER_PP_ID  ");
                strQryBuilder.AppendLine(" where EP_Quote_Response_At Is Not null And EP_Quote_Response_By Is Not null");
                strQryBuilder.AppendLine(" And EP_ER_QuoteRequestId = @strQuote_ID ");

                dbParams[0] = dbAcc.GetINParameter("@strQuote_ID", strQuote_ID, DbType.String);
                dtCouponRes = dbAcc.GetDataTable(strQryBuilder.ToString(), dbParams);
                if (dtCouponRes != null)
                {
                    if (dtCouponRes.Rows.Count > 0)
                    {
                        // As in the other checks, the acknowledgement status and rejection reason
                        // are judged on the first answered row only.
                        if (string.IsNullOrEmpty(dtCouponRes.Rows[0]["EP_Quote_Ack_Status"].ToString()) & string.IsNullOrEmpty(dtCouponRes.Rows[0]["EP_Quote_Rejection_Reason"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(dtCouponRes.Rows[0]["EP_CouponPercentage"].ToString()))
                            {
                                // A coupon value such as "7.25" is returned verbatim from the
                                // column's string form, with no rounding or formatting applied.
                                strCouponRes = dtCouponRes.Rows[0]["EP_CouponPercentage"].ToString();
                            }
                            else
                            {
                                strCouponRes = "Rejected";
                            }
                        }
                        else
                        {
                            strCouponRes = "Rejected";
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
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                dbAcc = null;
                strQryBuilder = null;               
                dbParams = null;
                if (dtCouponRes != null) dtCouponRes.Dispose();
            }

            return strCouponRes;
        }

        /// <summary>
        /// Same polling pattern, returning "upfront;accrual days", for example "1.5;2" for an
        /// upfront of 1.5 and 2 accrual days.
        /// </summary>
        public string DB_CheckForAsyncUpfrontResponse(string strQuote_ID)
        {
            IFINIQDBAccess dbAcc = null;
            string strUpfrontRes = null;
            IDbDataParameter[] dbParams = null;
            DataTable dtUpfrontRes = null;
            StringBuilder strQryBuilder = null;
            try
            {

                // The parameter array is created before the accessor here. The order does not
                // matter because GetINParameter is only called after both exist.
                dbParams = new IDbDataParameter[2];

                dbAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strQryBuilder = new StringBuilder();
                strQryBuilder.AppendLine("select EP_Upfront,UPPER (PP.PP_CODE)PP_CODE ,* ");
                strQryBuilder.Append("  from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..ELN_Price_Response_Details With(NOLOCK)");
                strQryBuilder.Append(" inner join ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Price_provider PP With(NOLOCK) ");
                strQryBuilder.AppendLine(" on PP.PP_ID =EP_ER_PP_ID  ");
                strQryBuilder.AppendLine(" where EP_Quote_Response_At Is Not null And EP_Quote_Response_By Is Not null");
                strQryBuilder.AppendLine(" And EP_ER_QuoteRequestId = @strQuote_ID ");

                dbParams[0] = dbAcc.GetINParameter("@strQuote_ID", strQuote_ID, DbType.String);
                dtUpfrontRes = dbAcc.GetDataTable(strQryBuilder.ToString(), dbParams);
                if (dtUpfrontRes != null)
                {
                    if (dtUpfrontRes.Rows.Count > 0)
                    {
                        if (string.IsNullOrEmpty(dtUpfrontRes.Rows[0]["EP_Quote_Ack_Status"].ToString()) & string.IsNullOrEmpty(dtUpfrontRes.Rows[0]["EP_Quote_Rejection_Reason"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(dtUpfrontRes.Rows[0]["EP_Upfront"].ToString()))
                            {
                                strUpfrontRes = dtUpfrontRes.Rows[0]["EP_Upfront"].ToString()+";"+dtUpfrontRes.Rows[0]["EP_NumberOfDaysAccrual"].ToString();
                                
                            }
                            else
                            {
                                strUpfrontRes = "Rejected";
                            }
                        }
                        else
                        {
                            strUpfrontRes = "Rejected";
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
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                dbAcc = null;
                strQryBuilder = null;               
                dbParams = null;
                if (dtUpfrontRes != null) dtUpfrontRes.Dispose();
            }

            return strUpfrontRes;
        }

        /// <summary>
        /// Same query as DB_CheckForAsyncStrikeAccResponse, but the result carries only the strike
        /// percentage, for example "85" instead of "85;3".
        /// </summary>
        public string DB_CheckForAsyncStrikeResponse(string strQuote_ID)
        {
            IFINIQDBAccess dbAcc = null;
            string strStrikeRes = null;
            IDbDataParameter[] dbParams = null;
            DataTable dtStrikeRes = null;
            StringBuilder strQryBuilder = null;
            try
            {

                dbParams = new IDbDataParameter[2];

                dbAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strQryBuilder = new StringBuilder();
                strQryBuilder.AppendLine("select EP_StrikePercentage,UPPER (PP.PP_CODE)PP_CODE ,* ");
                strQryBuilder.Append("  from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..ELN_Price_Response_Details With(NOLOCK)");
                strQryBuilder.Append(" inner join ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Price_provider PP With(NOLOCK) ");
                strQryBuilder.AppendLine(" on PP.PP_ID =EP_ER_PP_ID  ");
                strQryBuilder.AppendLine(" where EP_Quote_Response_At Is Not null And EP_Quote_Response_By Is Not null");
                strQryBuilder.AppendLine(" And EP_ER_QuoteRequestId = @strQuote_ID ");

                dbParams[0] = dbAcc.GetINParameter("@strQuote_ID", strQuote_ID, DbType.String);
                dtStrikeRes = dbAcc.GetDataTable(strQryBuilder.ToString(), dbParams);
                if (dtStrikeRes != null)
                {
                    if (dtStrikeRes.Rows.Count > 0)
                    {
                        if (string.IsNullOrEmpty(dtStrikeRes.Rows[0]["EP_Quote_Ack_Status"].ToString()) & string.IsNullOrEmpty(dtStrikeRes.Rows[0]["EP_Quote_Rejection_Reason"].ToString()))
                        {
                            if (!string.IsNullOrEmpty(dtStrikeRes.Rows[0]["EP_StrikePercentage"].ToString()))
                            {
                                strStrikeRes = dtStrikeRes.Rows[0]["EP_StrikePercentage"].ToString();                                
                            }
                            else
                            {
                                strStrikeRes = "Rejected";
                            }
                        }
                        else
                        {
                            strStrikeRes = "Rejected";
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
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                dbAcc = null;
                strQryBuilder = null;                
                dbParams = null;
                if (dtStrikeRes != null) dtStrikeRes.Dispose();
            }

            return strStrikeRes;
         }
        /// <summary>
        /// Same polling pattern, returning just the offer price. This is the value
        /// DB_Update_Ralvotia_Price_ELN_RFQ writes together with the response stamp.
        /// </summary>
        public string DB_CheckForAsyncPriceResponse(string strQuote_ID)
        {
            IFINIQDBAccess dbAcc =  null;
            string strPriceRes = null;
            IDbDataParameter[] dbParams = null;
            DataTable dtPriceRes = null;
            StringBuilder strQryBuilder = null;
            try
            {
               
                dbParams = new IDbDataParameter[2];

                dbAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strQryBuilder = new StringBuilder();
                strQryBuilder.AppendLine("select EP_OfferPrice,UPPER (PP.PP_CODE)PP_CODE ,* ");
                // AppendLine here puts a newline between "from" and the database name; SQL treats
                // it as whitespace, so the statement reads the same as in the other checks.
                strQryBuilder.AppendLine("  from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..ELN_Price_Response_Details With(NOLOCK)");
                strQryBuilder.AppendLine(" inner join ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Price_provider PP With(NOLOCK) ");
                strQryBuilder.AppendLine(" on PP.PP_ID =EP_ER_PP_ID  ");
                strQryBuilder.AppendLine(" where EP_Quote_Response_At Is Not null And EP_Quote_Response_By Is Not null");
                strQryBuilder.AppendLine(" And EP_ER_QuoteRequestId = @strQuote_ID ");

                dbParams[0] = dbAcc.GetINParameter("@strQuote_ID", strQuote_ID, DbType.String);
                dtPriceRes = dbAcc.GetDataTable(strQryBuilder.ToString(), dbParams);
                if (dtPriceRes != null)
                {
                    if (dtPriceRes.Rows.Count > 0)
                    {
                        if (string.IsNullOrEmpty(dtPriceRes.Rows[0]["EP_Quote_Ack_Status"].ToString()) & string.IsNullOrEmpty(dtPriceRes.Rows[0]["EP_Quote_Rejection_Reason"].ToString()))
                        {
                            // Unlike the premium check, an answered row reports only
                            // EP_OfferPrice; EP_Execution_Price1 is not consulted.
                            if (!string.IsNullOrEmpty(dtPriceRes.Rows[0]["EP_OfferPrice"].ToString()))
                            {
                                strPriceRes = dtPriceRes.Rows[0]["EP_OfferPrice"].ToString();
                               
                            }
                            else
                            {
                                strPriceRes = "Rejected";
                            }
                        }
                        else
                        {
                            strPriceRes = "Rejected";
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
            catch(Exception ex)
            {
                throw ex;
            }
            finally
            {
                dbAcc = null;
                strQryBuilder = null;               
                dbParams = null;
                if (dtPriceRes != null) dtPriceRes.Dispose();
            }

            return strPriceRes;
        }

        /// <summary>
        /// Lists the distinct currencies in Note_Exchange from the common database; it takes no
        /// filter, so every currency present in the table is returned.
        /// </summary>
        public DataTable DB_Get_NoteCcy()
        {
            IFINIQDBAccess dbAcc = null;
            StringBuilder strQryBuilder = null;
            DataTable dtNoteCcy = null;
            try
            {
                dbAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                strQryBuilder = new StringBuilder();
                strQryBuilder.Append("SELECT distinct(CCY) FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Note_Exchange With(NOLOCK) ");
                dtNoteCcy = dbAcc.GetDataTable(strQryBuilder.ToString());
                // A null table from the accessor produces a null return, while an empty table is
                // returned as an empty table, so callers may see either for "nothing found".
                if (dtNoteCcy != null)
                {
                    if (dtNoteCcy.Rows.Count > 0)
                    {
                        return dtNoteCcy;
                    }
                    return dtNoteCcy;
                }

                return null;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                dbAcc = null;
                strQryBuilder = null;
                if (dtNoteCcy != null) dtNoteCcy.Dispose();
            }
        }

        /// <summary>
        /// Places an order on an existing quote through
        /// usp_Update_Order_Request_Details_YN_With_Margin_Price_Yield. It sends quantity, order
        /// type, three limit prices and the user type, plus optional margin, client price, client
        /// yield and booking branch.
        /// </summary>
        public bool DB_Get_orderPlaced_with_Margin_Price_Yield_with_routing(string orderQuantity, string strOrderType, string strLimitPrice1, string strLimitPrice2, string strLimitPrice3, string ER_QuoteRequestId, string strUserType,string strMargin ="",string strClientPrice ="",string strClientYield ="",string strBookingBranch = "")
        {
            IDbDataParameter[] dbParams = null;
            IFINIQDBAccess dbAcc = null;
            try
            {
                dbParams = new IDbDataParameter[12];

                dbAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // The quantity goes through double then int, so "1000000.00" becomes "1000000".
                // Convert.ToInt32 rounds halves to even ("1500.5" becomes "1500", "1501.5" becomes
                // "1502"). A null string becomes "0", non-numeric text throws FormatException, and
                // values beyond the Int32 range throw OverflowException.
                dbParams[0] = dbAcc.GetINParameter("@OrderQty", Convert.ToString(Convert.ToInt32(Convert.ToDouble(orderQuantity))), DbType.String);
                dbParams[1] = dbAcc.GetINParameter("@ER_QuoteRequestId", ER_QuoteRequestId, DbType.String);
                dbParams[2] = dbAcc.GetINParameter("@OrderType", strOrderType, DbType.String);
                dbParams[3] = dbAcc.GetINParameter("@ER_LimitPrice1", strLimitPrice1, DbType.String);
                dbParams[4] = dbAcc.GetINParameter("@ER_LimitPrice2", strLimitPrice2, DbType.String);
                dbParams[5] = dbAcc.GetINParameter("@ER_LimitPrice3", strLimitPrice3, DbType.String);
                // The four optional values default to empty strings, so a caller that omits them
                // sends empty strings.
                dbParams[6] = dbAcc.GetINParameter("@EP_RM_Margin", strMargin, DbType.String);
                dbParams[7] = dbAcc.GetINParameter("@EP_Client_Price", strClientPrice, DbType.String);
                dbParams[8] = dbAcc.GetINParameter("@EP_Client_Yield", strClientYield, DbType.String);
                dbParams[9] = dbAcc.GetINParameter("@EP_Deal_Booking_Branch", strBookingBranch, DbType.String);
                dbParams[10] = dbAcc.GetINParameter("@UserType", strUserType, DbType.String);

                // No transaction is opened here, so whatever the procedure does is not wrapped by
                // this method and the result is just the procedure's success flag.
                if (dbAcc.ExecuteStoredProc("usp_Update_Order_Request_Details_YN_With_Margin_Price_Yield", dbParams))
                {
                    return true;
                }
                return false;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                dbAcc = null;
                dbParams = null;
            }
        }      
    
        /// <summary>
        /// Returns the Get_Top_Five_Products result. The procedure name is prefixed with the
        /// configured common database name, so the call reaches that database whatever the
        /// connection's default is.
        /// </summary>
        public DataTable DB_Get_Top_Five_Products()
        {
            IFINIQDBAccess dbAcc = null;
            DataTable dtTopProds = null;
            IDbDataParameter[] dbParams = null;
            try
            {
                dbAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                dbParams = new IDbDataParameter[5];

                // None of the array's slots is filled before the call, so the procedure receives
                // no values from this method.
                dtTopProds = dbAcc.GetDataTableFromStProc(PELRORIO_DBN.Instance().CommonDBName + "..Get_Top_Five_Products", dbParams);

                if (dtTopProds.Rows.Count > 0)
                {
                    return dtTopProds;
                }
                return dtTopProds;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                dbAcc = null;
                dbParams = null;
                if (dtTopProds != null) dtTopProds.Dispose();
            }
        }

        /// <summary>
        /// Top-five shares for the given entity and price-provider identifiers, which are passed
        /// through as plain strings; any splitting or matching of them happens in
        /// Get_Top_Five_Shares_by_PriceProvider.
        /// </summary>
        public DataTable DB_Get_Top_Five_Shares_by_PriceProvider(string strEntityId, string strPPID)
        {
            IFINIQDBAccess dbAcc = null;
            DataTable dtTopProds = null;
            IDbDataParameter[] dbParams = null;
            try
            {
                dbAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                dbParams = new IDbDataParameter[5];
                dbParams[0] = dbAcc.GetINParameter("@csvEntity_ID", strEntityId, DbType.String);
                dbParams[1] = dbAcc.GetINParameter("@csvPP_ID", strPPID, DbType.String);

                dtTopProds = dbAcc.GetDataTableFromStProc("Get_Top_Five_Shares_by_PriceProvider", dbParams);

                if (dtTopProds.Rows.Count > 0)
                {
                    return dtTopProds;
                }
                return dtTopProds;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                dbAcc = null;
                dbParams = null;
                if (dtTopProds != null) dtTopProds.Dispose();
            }
        }


        /// <summary>
        /// Unfiltered variant of the top-five-shares lookup; the procedure is called with no
        /// parameters at all.
        /// </summary>
        public DataTable DB_Get_Top_Five_Shares()
        {
            IFINIQDBAccess dbAcc = null;
            DataTable dtTopProds = null;
            try
            {
                dbAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // The cast gives the null literal a type, so the call binds to the overload that
                // takes an IDbDataParameter array.
                dtTopProds = dbAcc.GetDataTableFromStProc("Get_Top_Five_Shares", (IDbDataParameter[])null);

                if (dtTopProds.Rows.Count > 0)
                {
                    return dtTopProds;
                }
                return dtTopProds;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                dbAcc = null;
                if (dtTopProds != null) dtTopProds.Dispose();
            }
        }

        /// <summary>
        /// Order placement without margin, client price, yield, branch or user type, through
        /// usp_Update_Order_Request_Details_YN. The quantity string is passed as received, without
        /// the numeric normalisation used by the margin variant.
        /// </summary>
        public bool DB_Get_orderPlaced(string orderQuantity, string strOrderType, string strLimitPrice1, string strLimitPrice2, string strLimitPrice3, string ER_QuoteRequestId)
        {
            IFINIQDBAccess dbAcc = null;
            IDbDataParameter[] dbParams = null;
            try
            {
                dbAcc =PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                dbParams = new IDbDataParameter[6];

                dbParams[0] = dbAcc.GetINParameter("@OrderQty",orderQuantity, DbType.String);
                dbParams[1] = dbAcc.GetINParameter("@ER_QuoteRequestId", ER_QuoteRequestId, DbType.String);
                dbParams[2] = dbAcc.GetINParameter("@OrderType", strOrderType, DbType.String);
                dbParams[3] = dbAcc.GetINParameter("@ER_LimitPrice1", strLimitPrice1, DbType.String);
                dbParams[4] = dbAcc.GetINParameter("@ER_LimitPrice2", strLimitPrice2, DbType.String);
                dbParams[5] = dbAcc.GetINParameter("@ER_LimitPrice3", strLimitPrice3, DbType.String);

                // As with the margin variant, the procedure runs outside any explicit transaction
                // and its boolean result is returned directly.
                if (dbAcc.ExecuteStoredProc("usp_Update_Order_Request_Details_YN", dbParams))
                {
                    return true;
                }
                return false;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                dbAcc = null;
                dbParams = null;
            }
        }

        /// <summary>
        /// Records an order on a CFA quote from only the quantity and quote request id, through
        /// usp_Update_CFAOrder_Request_Details_YN, passing the quantity string as received.
        /// </summary>
        public bool DB_Get_CFAorderPlaced(string orderQuantity,  string ER_QuoteRequestId)
        {
            IFINIQDBAccess dbAcc = null;
            IDataParameter[] dbParams;
            try
            {
                dbAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                dbParams = new IDataParameter[6];

                dbParams[0] = dbAcc.GetINParameter("@OrderQty", orderQuantity, DbType.String);
                dbParams[1] = dbAcc.GetINParameter("@ER_QuoteRequestId", ER_QuoteRequestId, DbType.String);
              
                if (dbAcc.ExecuteStoredProc("usp_Update_CFAOrder_Request_Details_YN", dbParams))
                {
                    return true;
                }
                return false;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                dbAcc = null;
                dbParams = null;
            }
        }
        /// <summary>
        /// Runs usp_Check_Price_Response_Multiple_New for one RFQ with a timeout string and returns
        /// the procedure's table unchanged. Any waiting or timeout behaviour lives in the
        /// procedure, and the null-or-empty cases are left to the caller.
        /// </summary>
        public DataTable DB_CheckForAsyncPriceResponsewithMailForSolo(string strRFQID, string strTimeout)
        {
            DataTable dtPriceResp = null;
            IDbDataParameter[] dbParams = null;
            IFINIQDBAccess dbAccess = null;
            try
            {
                dbParams = new IDbDataParameter[3];
                dbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                dbParams[0] = dbAccess.GetINParameter("@RFQ_Request_ID", strRFQID, DbType.String);
                dbParams[1] = dbAccess.GetINParameter("@timeout", strTimeout, DbType.String);
                dtPriceResp = dbAccess.GetDataTableFromStProc("usp_Check_Price_Response_Multiple_New", dbParams);
                return dtPriceResp;
            }

            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                dbAccess = null;
                dbParams = null;
                if (dtPriceResp != null) dtPriceResp.Dispose();
            }
        }

        /// <summary>
        /// Makes the same procedure call with the same two parameters as
        /// DB_CheckForAsyncPriceResponsewithMailForSolo, so both methods return the same table for
        /// the same quote id and timeout.
        /// </summary>
        public DataTable DB_CheckForAsyncAccStrikeResponsewithMail_Rewrite(string strQuote_ID, string strTimeout)
        {
            DataTable dtPriceResp = null;
            IDbDataParameter[] dbParams = null;
            IFINIQDBAccess dbAccess = null;
            try
            {
                dbParams = new IDbDataParameter[3];
                dbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                dbParams[0] = dbAccess.GetINParameter("@RFQ_Request_ID", strQuote_ID, DbType.String);
                dbParams[1] = dbAccess.GetINParameter("@timeout", strTimeout, DbType.String);
                dtPriceResp = dbAccess.GetDataTableFromStProc("usp_Check_Price_Response_Multiple_New", dbParams);
                return dtPriceResp;
            }

            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                dbAccess = null;
                dbParams = null;
                if (dtPriceResp != null) dtPriceResp.Dispose();
            }
        }


    }
}
