/*
 * Reads and writes quote-request data in the common and definition databases: responded price and
 * coupon rows, RFQ grid listings, XML batches of new RFQs, fresh RFQ numbers, a share's settlement
 * mode, provider link status and the entities behind a login. Each method gets its own accessor
 * from the factory and then either builds parameterised SQL, with the database name from
 * PELRORIO_DBN put in front of each table, or fills a parameter array for a stored procedure.
 * Reads return a DataTable or a string. Writes open a transaction, make one call, and commit when
 * that call reports success or roll back when it reports failure. These methods read and write no
 * fields, so calls do not depend on each other or on their order.
 */
namespace PelroRio.Services.ELNRFQ
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Text;
    using PelroRio.SVCLib.Core.DB;

    /// <summary>
    /// Database interaction for RFQ requests and responses.
    /// </summary>
    internal partial class DB_ELNRFQ
    {
        /// <summary>
        /// Links all quote requests of a solve-all to a single quote ID.
        /// </summary>
        /// <param name="strAllQuoteID"></param>
        /// <param name="strSingleQuoteId"></param>
        /// <returns></returns>
        internal Boolean DB_Update_quoteID(String strAllQuoteID, String strSingleQuoteId)
        {
            IFINIQDBAccess objDBAccess = null;
            DataTable dtQuote = null;
            IDbDataParameter[] parms = null;
            StringBuilder strSQLQuery = null;
            try
            {
                // The accessor is chosen by DBN.CommonDBName. The table names in the statement are
                // qualified with PELRORIO_DBN's CommonDBName, so the statement names its database
                // explicitly instead of relying on the connection's default.
                objDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                strSQLQuery = new StringBuilder();
                parms = new IDbDataParameter[2];

                // @strAllQuoteID holds several quote request IDs joined by commas, for example
                // "Q1,Q2,Q3". The SQL passes it with the ',' separator to ParmsToList and matches
                // each request ID against that function's Value column, so one parameter carries
                // any number of IDs.
                parms[0] = objDBAccess.GetINParameter("@strAllQuoteID", strAllQuoteID, DbType.String);
                parms[1] = objDBAccess.GetINParameter("@strSingleQuoteId", strSingleQuoteId, DbType.String);

                // Every response row whose EP_ER_QuoteRequestId is in the list gets the same
                // single quote ID in EP_Remark2. Any value already in that column is overwritten,
                // and an ID with no response rows changes nothing.
                strSQLQuery.Append(" UPDATE ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..ELN_Price_Response_Details WITH(ROWLOCK) ");
                strSQLQuery.AppendLine("SET EP_Remark2 = @strSingleQuoteId");
                strSQLQuery.AppendLine(" WHERE EP_ER_QuoteRequestId IN( select Value from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".[dbo].[ParmsToList](@strAllQuoteID, ','))");

                // The transaction starts only after the statement and parameters are ready, so
                // nothing before the execute can leave a transaction open.
                objDBAccess.BeginTransaction(OnErrorAction.RollBack);

                // The Boolean from ExecuteSQL decides both the transaction outcome and the return
                // value: true commits and returns true, false rolls back and returns false.
                if (objDBAccess.ExecuteSQL(strSQLQuery.ToString(), parms))
                {
                    objDBAccess.CommitTransaction(OnErrorAction.Commit, true);
                    return true;
                }
                else
                {
                    objDBAccess.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are not handled here; they reach the caller, and the finally block
                // still clears the locals.
                throw ex;
            }
            finally
            {
                objDBAccess = null;
                strSQLQuery = null;
                parms = null;
                if (dtQuote != null)
                {
                    dtQuote.Dispose();
                }
            }
        }

        /// <summary>
        /// Gets the coupon responses for a quote request.
        /// </summary>
        /// <param name="strQuote_ID"></param>
        /// <returns></returns>
        internal DataTable DB_CheckForCoupon(String strQuote_ID)
        {
            IFINIQDBAccess objDBAccess = null;
            DataTable dtQuote = null;
            IDbDataParameter[] parms = null;
            StringBuilder strSQLQuery = null;
            try
            {
                objDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQLQuery = new StringBuilder();

                // EP_CouponPercentage and the upper-cased provider code come first, before every
                // column of both tables from *. Callers can therefore read the coupon at ordinal 0
                // and the upper-cased code at ordinal 1, while the raw PP_CODE also appears later
                // through *.
                strSQLQuery.AppendLine("select EP_CouponPercentage, UPPER(PP.PP_CODE)PP_CODE,* ");
                // NOLOCK lets SQL Server read without taking shared locks, so a response that is
                // still being written can be returned before it is committed.
                strSQLQuery.Append(" from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..ELN_Price_Response_Details With(NOLOCK)");
                strSQLQuery.Append(" inner join ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Price_provider PP With(NOLOCK) ");
                // Because this is an inner join, a response whose EP_ER_PP_ID has no matching
                // Price_provider row is left out.
                strSQLQuery.AppendLine(" on PP.PP_ID = EP_ER_PP_ID  ");
                // Only answered responses are returned, meaning rows with both a response time and
                // a responder. A request that no provider has answered yet gives an empty table
                // rather than null.
                strSQLQuery.AppendLine(" where EP_Quote_Response_At Is Not null And EP_Quote_Response_By Is Not null");
                strSQLQuery.AppendLine(" And EP_ER_QuoteRequestId = @strQuote_ID ");

                parms = new IDbDataParameter[1];
                // The quote ID is bound as a parameter, not written into the SQL text, so a value
                // that contains quotes cannot change the statement.
                parms[0] = objDBAccess.GetINParameter("@strQuote_ID", strQuote_ID, DbType.String);

                dtQuote = objDBAccess.GetDataTable(strSQLQuery.ToString(), parms);
                return dtQuote;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objDBAccess = null;
                parms = null;
                strSQLQuery = null;
                if (dtQuote != null)
                {
                    dtQuote.Dispose();
                }
            }
        }

        /// <summary>
        /// Gets the price responses for a quote request.
        /// </summary>
        /// <param name="strQuote_ID"></param>
        /// <returns></returns>
        internal DataTable DB_CheckForPrice(String strQuote_ID)
        {
            IDbDataParameter[] parms = null;
            IFINIQDBAccess objDBAccess = null;
            DataTable dtQuote = null;            
            StringBuilder strSQLQuery = null;
            try
            {
                objDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                parms = new IDbDataParameter[2];
                strSQLQuery = new StringBuilder();
                // This has the same shape as the coupon query, but ordinal 0 is EP_OfferPrice.
                // Callers that read by ordinal get the offer price first and the upper-cased
                // provider code second.
                strSQLQuery.AppendLine("select EP_OfferPrice,UPPER (PP.PP_CODE)PP_CODE ,* ");
                strSQLQuery.Append("  from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..ELN_Price_Response_Details With(NOLOCK)");
                strSQLQuery.Append(" inner join ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Price_provider PP With(NOLOCK) ");
                strSQLQuery.AppendLine(" on PP.PP_ID =EP_ER_PP_ID  ");
                // The same answered-only filter as the coupon query applies: unanswered rows for
                // the request are not returned.
                strSQLQuery.AppendLine(" where EP_Quote_Response_At Is Not null And EP_Quote_Response_By Is Not null");
                strSQLQuery.AppendLine(" And EP_ER_QuoteRequestId = @strQuote_ID ");
                // Only @strQuote_ID is referenced by the SQL, so only the first slot is filled.
                parms[0] = objDBAccess.GetINParameter("@strQuote_ID", strQuote_ID, DbType.String);
                
                dtQuote = objDBAccess.GetDataTable(strSQLQuery.ToString(), parms);
                return dtQuote;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objDBAccess = null;
                parms = null;               
                strSQLQuery = null;
                if (dtQuote != null)
                {
                    dtQuote.Dispose();
                }
            }
        }

        /// <summary>
        /// Returns answered price rows for several quote requests in one round trip, selected by a
        /// comma-separated ID list. This query does not join the provider table, so it carries no
        /// provider code and does not drop rows that lack a provider.
        /// </summary>
        internal DataTable DB_CheckForPrice_MultiColumn_Solveall(String strQuote_ID)
        {
            IDbDataParameter[] parms = null;
            DataTable dtQuote = null;

            IFINIQDBAccess objDBAccess = null;
            StringBuilder strSQLQuery = null;
            try
            {
                objDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                parms = new IDbDataParameter[2];

                strSQLQuery = new StringBuilder();
                // The request ID comes first so callers can group rows per request. The offer
                // price and the strike percentage follow at ordinals 1 and 2, ahead of the full
                // row from *.
                strSQLQuery.AppendLine(" select EP_ER_QuoteRequestId,EP_OfferPrice,EP_StrikePercentage,* ");
                strSQLQuery.Append(" from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..ELN_Price_Response_Details With(NOLOCK)");
                strSQLQuery.AppendLine(" where EP_Quote_Response_At Is Not null And EP_Quote_Response_By Is Not null");
                // An IN subquery must return exactly one column. SELECT * here therefore works
                // only while the ToList function returns a single column. Note that this is a
                // different list function from the ParmsToList used in the update.
                strSQLQuery.Append(" And EP_ER_QuoteRequestId in (SELECT * FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..ToList(@strQuote_ID, ',') )");

                // The whole comma-joined string is one parameter. For example, "101,102" selects
                // the answered rows of both requests, and an ID with no answered rows adds
                // nothing.
                parms[0] = objDBAccess.GetINParameter("@strQuote_ID", strQuote_ID, DbType.String);

                dtQuote = objDBAccess.GetDataTable(strSQLQuery.ToString(), parms);

                return dtQuote;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objDBAccess = null;
                parms = null;
                strSQLQuery = null;
                if (dtQuote != null)
                {
                    dtQuote.Dispose();
                }
            }
        }

        /// <summary>
        /// Getting the RFQ grid details for FXO quote requests.
        /// </summary>
        /// <returns></returns>
        public DataTable DB_Get_FXORFQ(String strTemplateName, String strUserName, String strTradeDate, String strcount)
        {
            DataTable dtresults = null;
            IFINIQDBAccess objDBAccess = null;
            IDbDataParameter[] parms = null;
            try
            {
                objDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                parms = new IDbDataParameter[5];
                // Every value, including the trade date and the row count, is passed as a string.
                // This method does no conversion, so the format callers supply is the format the
                // procedure receives.
                parms[0] = objDBAccess.GetINParameter("@TradeDate", strTradeDate, DbType.String);
                parms[1] = objDBAccess.GetINParameter("@CreatedBy", strUserName, DbType.String);
                parms[2] = objDBAccess.GetINParameter("@TemplateCode", strTemplateName, DbType.String);
                parms[3] = objDBAccess.GetINParameter("@Count", strcount, DbType.String);
                // The parameter names must match the procedure's parameter names, because they are
                // bound by name.
                dtresults = objDBAccess.GetDataTableFromStProc("usp_Get_ELNFXO_RFQGrid_Details", parms);
                return dtresults;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objDBAccess=null;
                parms = null;
                if (dtresults != null)
                {
                    dtresults.Dispose();
                }
            }
        }

        /// <summary>
        /// Getting the Ralvotia RFQ details for a trade date range.
        /// </summary>
        /// <param name="csvProvider_IDs"></param>
        /// <returns></returns>
        public DataTable DB_Get_Ralvotia_RFQ(String From_TradeDate, String To_TradeDate, String csvEntity_IDs, String csvProvider_IDs, String strUserName)
        {
            DataTable dtresults = null;
            IDbDataParameter[] parms = null;
            IFINIQDBAccess objDBAccess = null;
            try
            {
                objDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                parms = new IDbDataParameter[7];
                // The trade date bounds are passed as strings without any parsing here.
                parms[0] = objDBAccess.GetINParameter("@From_TradeDate", From_TradeDate, DbType.String);
                parms[1] = objDBAccess.GetINParameter("@To_TradeDate", To_TradeDate, DbType.String);
                // The entity and provider filters each travel as a single comma-separated string,
                // for example "3,7" for two providers.
                parms[2] = objDBAccess.GetINParameter("@csvEntity_IDs", csvEntity_IDs, DbType.String);
                parms[3] = objDBAccess.GetINParameter("@csvProvider_IDs", csvProvider_IDs, DbType.String);
                // ER_Type is fixed to "RCN", so this method only ever requests that request type.
                // Callers cannot pass another type.
                parms[4] = objDBAccess.GetINParameter("@ER_Type", "RCN", DbType.String);
                parms[5] = objDBAccess.GetINParameter("@CreatedBy", strUserName, DbType.String);
                // The result table is handed back as the procedure returns it; no rows are
                // filtered or reshaped here.
                dtresults = objDBAccess.GetDataTableFromStProc("usp_Get_Ralvotia_RFQ_Details", parms);
                return dtresults;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objDBAccess=null;
                parms = null;
                if (dtresults != null)
                {
                    dtresults.Dispose();
                }
            }
        }

        /// <summary>
        /// Used to Send The All RFQ Details
        /// </summary>
        /// <param name="strXMLNote_RFQ"></param>
        /// <returns></returns>
        public Boolean DB_Insert_IntoAccumDecum_RFQ(String strXMLNote_RFQ)
        {
            IFINIQDBAccess objDBAccess = null;
            IDataParameter[] parms = null;
            Boolean result = false;
            try
            {
                objDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                parms = new IDataParameter[3];
                // Calling ToString on a string returns the same text. A null argument throws
                // NullReferenceException at this point, before any transaction has begun.
                parms[0] = objDBAccess.GetINParameter("@xmlRFQDetails", strXMLNote_RFQ.ToString(), DbType.String);
                // The whole XML batch is written by one procedure call inside one transaction, so
                // a reported failure rolls back every row of the batch together.
                objDBAccess.BeginTransaction(OnErrorAction.RollBack);
                if (objDBAccess.ExecuteStoredProc("usp_Insert_AccumDecum_RFQ_Details", parms))
                {
                    // Commit is issued only after ExecuteStoredProc has returned true.
                    objDBAccess.CommitTransaction(OnErrorAction.RollBack, true);
                    result=true;
                }
                else
                {
                    objDBAccess.RollBackTransaction(true);
                    result=false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objDBAccess=null;
                parms = null;
            }

            // This return is reached only when no exception was thrown. result then holds true
            // after a commit or false after a rollback.
            return result;
        }

        /// <summary>
        /// Function for genearting New Quote_ID
        /// </summary>
        /// <returns></returns>
        public String DB_Get_Quote_ID()
        {
            DataTable dtresults = null;
            StringBuilder sbQuery = null;
            IFINIQDBAccess objDBAccess = null;
            try
            {
                objDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                sbQuery = new StringBuilder();
                 
                // The counter row is set to the current maximum plus one, and the new maximum is
                // returned by the same statement. For example, a stored 1041 becomes 1042, and "1042"
                // is returned.
                sbQuery.Append("\t  update ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..ELN_Latest_Price_RFQ_Number WITH(ROWLOCK) ");
                // UPDLOCK with HOLDLOCK keeps the lock on the rows read for MAX until the
                // statement's transaction ends. Two concurrent callers therefore cannot read the
                // same maximum and both be given the same number. The UPDATE has no WHERE, so
                // every row of the counter table receives the new value.
                sbQuery.Append("\t set RFQNumber=(select MAX(RFQNumber )+1 from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..ELN_Latest_Price_RFQ_Number WITH (UPDLOCK, HOLDLOCK)) ");
                // The OUTPUT clause returns the updated value in the same statement, so no
                // separate read is needed; that read could otherwise see a number already taken by
                // another caller.
                sbQuery.AppendLine("\t OUTPUT inserted.RFQNumber as RFQ_ID ");
                // GetDataTable is used rather than a plain execute because the OUTPUT clause
                // produces a result set that must be read.
                dtresults = objDBAccess.GetDataTable(sbQuery.ToString());

                // If the counter table has no row, nothing is updated and nothing is output. The
                // method then returns "" rather than failing, so callers must treat "" as no
                // number issued.
                if (dtresults.Rows.Count > 0)
                {
                    return dtresults.Rows[0][0].ToString();
                    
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
                sbQuery = null;
                objDBAccess = null;
                if (dtresults != null)
                {
                    dtresults.Dispose();
                }
            }
        }

        /// <summary>
        /// Getting the RFQ grid details for AccumDecum quote requests.
        /// </summary>
        /// <param name="strTemplateName"></param>
        /// <returns></returns>
        public DataTable DB_Get_Accum_Decum(String strTemplateName, String sreUserName, String strTradeDate, String strRowCount, String strMode)
        {
            IDbDataParameter[] parms = null;
            DataTable dtresults = null;
            IFINIQDBAccess objDBAccess = null;
            try
            {
                objDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                parms = new IDbDataParameter[6];
                // The trade date, filter mode and row count are all sent as strings, unchanged.
                parms[0] = objDBAccess.GetINParameter("@TradeDate", strTradeDate, DbType.String);
                parms[1] = objDBAccess.GetINParameter("@CreatedBy", sreUserName, DbType.String);
                parms[2] = objDBAccess.GetINParameter("@TemplateCode", strTemplateName, DbType.String);
                // strMode is the only input here that the FXO grid method lacks; it is sent as
                // @FilterMode.
                parms[3] = objDBAccess.GetINParameter("@FilterMode", strMode, DbType.String);
                parms[4] = objDBAccess.GetINParameter("@Count", strRowCount, DbType.String);
                // The parameter names are bound by name and must match
                // usp_Get_AccumDecum_RFQGrid_Details.
                dtresults = objDBAccess.GetDataTableFromStProc("usp_Get_AccumDecum_RFQGrid_Details", parms);
                return dtresults;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objDBAccess=null;
                parms = null;
                if (dtresults != null)
                {
                    dtresults.Dispose();
                }
            }
        }

        /// <summary>
        /// Used to Send The All RFQ Details
        /// </summary>
        /// <param name="strXMLNote_RFQ"></param>
        /// <returns></returns>
        public Boolean DB_Insert_IntoDRAFCN_RFQ(String strXMLNote_RFQ)
        {
            IFINIQDBAccess objDBAccess = null;
            IDataParameter[] parms = null;
            Boolean result = false;
            try
            {
                objDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                parms = new IDataParameter[3];
                // The XML text is passed unchanged as one string parameter. A null argument throws
                // here, before the transaction starts.
                parms[0] = objDBAccess.GetINParameter("@xmlRFQDetails", strXMLNote_RFQ.ToString(), DbType.String);
                objDBAccess.BeginTransaction(OnErrorAction.RollBack);
                // This follows the same pattern as the AccumDecum insert, with
                // usp_Insert_DRAFCN_RFQ_Details as the target. A true result commits, and a false
                // result rolls back and returns false.
                if (objDBAccess.ExecuteStoredProc("usp_Insert_DRAFCN_RFQ_Details", parms))
                {
                    objDBAccess.CommitTransaction(OnErrorAction.RollBack, true);
                    result=true;
                }
                else
                {
                    objDBAccess.RollBackTransaction(true);
                result = false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objDBAccess=null;
                parms = null;
            }
            return result;
        }

        /// <summary>
        /// Used to Send The All RFQ Details
        /// </summary>
        /// <param name="strXMLNote_RFQ"></param>
        /// <returns></returns>
        public Boolean DB_Insert_IntoELN_RFQ(String strXMLNote_RFQ)
        {
            IDataParameter[] parms = null;            
            Boolean result = false;
            IFINIQDBAccess objDBAccess = null;
            try
            {
                objDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                parms = new IDataParameter[3];
                // The ELN batch arrives as one XML string. A null value throws before any database
                // work starts.
                parms[0] = objDBAccess.GetINParameter("@xmlRFQDetails", strXMLNote_RFQ.ToString(), DbType.String);
                objDBAccess.BeginTransaction(OnErrorAction.RollBack);
                // One procedure call inside one transaction means the batch commits in full or
                // rolls back in full when the procedure reports failure.
                if (objDBAccess.ExecuteStoredProc("usp_Insert_ELN_RFQ_Details", parms))
                {
                    objDBAccess.CommitTransaction(OnErrorAction.RollBack, true);
                    result = true;
                }
                else
                {
                    objDBAccess.RollBackTransaction(true);
                result = false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objDBAccess=null;
                parms = null;
            }
            return result;
        }

        /// <summary>
        /// Used to Send The All RFQ Details
        /// </summary>
        /// <param name="strXMLNote_RFQ"></param>
        /// <returns></returns>
        public Boolean DB_Insert_IntoCFA_RFQ(String strXMLNote_RFQ)
        {
            IDataParameter[] parms = null;
            IFINIQDBAccess objDBAccess = null;
            Boolean result = false;
            try
            {
                objDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                parms = new IDataParameter[3];
                // As in the other inserts, the XML is sent as a single string parameter. A null
                // argument fails here, before BeginTransaction.
                parms[0] = objDBAccess.GetINParameter("@xmlRFQDetails", strXMLNote_RFQ.ToString(), DbType.String);
                objDBAccess.BeginTransaction(OnErrorAction.RollBack);
                // The target procedure is usp_Insert_ELN_CFA_RFQ_Details. Success commits and
                // failure rolls back, mirroring the other insert methods.
                if (objDBAccess.ExecuteStoredProc("usp_Insert_ELN_CFA_RFQ_Details", parms))
                {
                    objDBAccess.CommitTransaction(OnErrorAction.RollBack, true);
                    result = true;
                }
                else
                {
                    objDBAccess.RollBackTransaction(true);
                result = false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objDBAccess=null;
                parms = null;
            }
            return result;
        }

        /// <summary>
        /// Gets the settlement mode of a share.
        /// </summary>
        internal String DB_GetExchange(String strshare)
        {
            DataTable dtExchange = null;
            IDbDataParameter[] parms = null;
            IFINIQDBAccess objDBAccess = null;
            StringBuilder strSQLQuery = null;
            try
            {
                // This is the only method here that reads from the definition database. Both the
                // accessor and the table qualifier use DefinitionDBName.
                objDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                strSQLQuery = new StringBuilder();
                strSQLQuery.Append(" select SettlementMode from ").Append(PELRORIO_DBN.Instance().DefinitionDBName).AppendLine("..AssetDef with(NOLOCK) ");
                // Code is compared with the given share string as a parameter. If several AssetDef
                // rows share the code, only the first row returned is used.
                strSQLQuery.AppendLine(" where Code= @strshare ");

                parms = new IDbDataParameter[1];
                parms[0] = objDBAccess.GetINParameter("@strshare", strshare, DbType.String);
                dtExchange = objDBAccess.GetDataTable(strSQLQuery.ToString(), parms);

                // A null table and a share with no AssetDef row both lead to "". Callers cannot
                // tell an unknown share from an empty settlement mode.
                if (dtExchange != null)
                {
                    if (dtExchange.Rows.Count > 0)
                    {
                        // DBNull.ToString() returns "", so a NULL SettlementMode also comes back
                        // as "".
                        return dtExchange.Rows[0][0].ToString();
                    }
                }
                return "";
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objDBAccess = null;
                parms = null;
                strSQLQuery = null;
                if (dtExchange != null)
                {
                    dtExchange.Dispose();
                }
            }
        }

        public DataTable DB_GetTDSSData(String strShare)
        {
            IFINIQDBAccess objDBAccess = null;
            IDbDataParameter[] parms = null;
            DataTable dtTDS = null;
            try
            {
                objDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                parms = new IDbDataParameter[3];
                // Only the share name is set, so the procedure is called with a single parameter.
                parms[0] = objDBAccess.GetINParameter("@Sharename", strShare, DbType.String);
                dtTDS = objDBAccess.GetDataTableFromStProc("Get_Share_Info", parms);
                return dtTDS;


            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objDBAccess = null;
                parms = null;
                if (dtTDS != null)
                {
                    dtTDS.Dispose();
                }
            }
        }

        /// <summary>
        /// Gets the price providers available to a login for a product.
        /// </summary>
        /// <param name="strLoginName"></param>
        /// <param name="strProductCode"></param>
        /// <param name="bookingCenter"></param>
        /// <param name="CBCheck"></param>
        /// <returns></returns>
        public DataTable Db_Get_Avail_Login_For_PP(String strLoginName, String strProductCode, String bookingCenter, String CBCheck)
        {
            IDbDataParameter[] parms = null;
            IDbDataParameter[] parmsLogin = null;
            IDbDataParameter[] parmEntity = null;
            IDbDataParameter[] parmsUsers = null;
            Int32 entityId = 0;
            IFINIQDBAccess objDBAccess = null;
            DataTable dtSelect = null;
            StringBuilder strBQuery = null;
            try
            {
                objDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                entityId = 0;
                parms = new IDbDataParameter[3];
                parmsLogin = new IDbDataParameter[1];
                parmsUsers = new IDbDataParameter[2];
                strBQuery = new StringBuilder();

                // The login name is bound as a parameter in every query below, both for the U_Id
                // lookup and for the customer-mapping query.
                parmsLogin[0] = objDBAccess.GetINParameter("@strLoginName", strLoginName, DbType.String);

                strBQuery.Append(" select U_Id from  ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Login With(NOLOCK) where l_id= @strLoginName");

                // The U_Id read from Login becomes the user group ID used by both booking-center
                // queries that follow.
                string strUserGroupId = objDBAccess.ExecuteStringScalar(strBQuery.ToString(), parmsLogin, "");

                parmsUsers[0] = objDBAccess.GetINParameter("@usergroupid", strUserGroupId, DbType.String);
                parmsUsers[1] = objDBAccess.GetINParameter("@bookingCenter", bookingCenter, DbType.String);

                // The builder is cleared so the entity query does not start with the text of the
                // U_Id query.
                strBQuery.Clear();
                parmEntity = new IDbDataParameter[2];
                parmEntity[0] = objDBAccess.GetINParameter("@strLoginName", strLoginName, DbType.String);
                parmEntity[1] = objDBAccess.GetINParameter("@bookingCenter", bookingCenter, DbType.String);

                // Whether bookingCenter is "" selects the path. A null booking center is not equal
                // to "", so it takes the booking-center path.
                if (bookingCenter != "")
                {
                    // With a booking center, the entity is found from the login's customer mapping
                    // for "YES"/"Y", or from the user group mapping for "NO"/"N". The comparisons
                    // are case-sensitive. Any other value, such as "yes" or null, runs neither
                    // branch, and the method returns null.
                    if (CBCheck == "YES" || CBCheck == "Y")
                    {
                        strBQuery.AppendLine(" SELECT distinct Entity_id");
                        strBQuery.Append(" FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..LRC_List_Customer_From_Login L With(NOLOCK) JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Login LL WITH (NOLOCK) ON L.Loginid = LL.L_Id ");
                        strBQuery.Append(" join  ").Append(PELRORIO_DBN.Instance().CustomerDbName).AppendLine("..Customerdetails_misc CDM With(NOLOCK) ON L.CUSTOMERID = CDM.CDM_CUSTOMER_ID");
                        // This joins the customer's region (cdm_region) to Common_Data MISC1 for
                        // rows of type EQC_LORVIRA_BookingCenters whose DATA_VALUE is the
                        // requested booking center. Only customers in a region linked to that
                        // booking center therefore contribute entities.
                        strBQuery.Append(" INNER JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Common_Data CD With(NOLOCK) on cdm.cdm_region =  CD.MISC1  AND CD.Data_Type = 'EQC_LORVIRA_BookingCenters'  WHERE LOGINID= @strLoginName  AND CD.DATA_VALUE = @bookingCenter");
                        // Ordering by Entity_id puts the lowest ID first. A scalar read of this
                        // query takes that row when the login reaches several entities.
                        strBQuery.AppendLine("order by Entity_id");
                        try
                        {
                            // Convert.ToInt16 throws on a non-numeric value such as "" and on
                            // values outside -32768 to 32767, such as 40000. The catch below turns
                            // either case into a null return instead of an exception.
                            entityId = Convert.ToInt16(objDBAccess.ExecuteScalar(strBQuery.ToString(), parmEntity, "0"));
                        }
                        catch (Exception)
                        {
                            // dtSelect has not been assigned on this path, so the caller receives
                            // null.
                            return dtSelect;
                        }
                        parms[0] = objDBAccess.GetINParameter("@LoginID", strLoginName, DbType.String);
                        parms[1] = objDBAccess.GetINParameter("@ProductCode", strProductCode, DbType.String);
                        // The entity ID is sent as its decimal text, for example 12 becomes "12",
                        // and is typed Int64 for the procedure.
                        parms[2] = objDBAccess.GetINParameter("@CB_Entity_ID", entityId.ToString(), DbType.Int64);
                        dtSelect = objDBAccess.GetDataTableFromStProc("usp_Get_Login_PriceProvider_Product_Mapping", parms);
                    }
                    else if (CBCheck == "NO" || CBCheck == "N")
                    {
                        strBQuery.AppendLine(" SELECT distinct BCM.Entity_id ");
                        strBQuery.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..User_Group_Booking_Center_Mapping BCM With(NOLOCK)");
                        strBQuery.Append(" JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Common_Data CD With(NOLOCK) ON BCM.Booking_Center = CD.Misc1 ");
                        strBQuery.AppendLine(" and BCM.Entity_ID = CD.entity_id");
                        // ORDER BY 1 sorts on the first selected column, BCM.Entity_id, so the
                        // lowest mapped entity comes first.
                        strBQuery.Append(" WHERE User_group = @usergroupid and CD.Data_Value = @bookingCenter ORDER BY 1 ");
                        try
                        {
                            // This query takes parmsUsers, whose @usergroupid comes from the U_Id
                            // read earlier and whose @bookingCenter is the caller's value.
                            entityId = Convert.ToInt16(objDBAccess.ExecuteScalar(strBQuery.ToString(), parmsUsers, ""));
                        }
                        catch (Exception)
                        {
                            // If the entity lookup fails to convert, the method returns null
                            // without calling the mapping procedure.
                            return dtSelect;
                        }
                        parms[0] = objDBAccess.GetINParameter("@LoginID", strLoginName, DbType.String);
                        parms[1] = objDBAccess.GetINParameter("@ProductCode", strProductCode, DbType.String);
                        parms[2] = objDBAccess.GetINParameter("@CB_Entity_ID", entityId.ToString(), DbType.Int64);
                        // The same mapping procedure is called as on the YES path; only the way
                        // entityId was found differs.
                        dtSelect = objDBAccess.GetDataTableFromStProc("usp_Get_Login_PriceProvider_Product_Mapping", parms);
                    }
                }
                else
                {
                    strBQuery.Append(" SELECT distinct BCM.Entity_id ");
                    strBQuery.Append(" FROM ").AppendLine(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..User_Group_Booking_Center_Mapping BCM With(NOLOCK)");
                    strBQuery.Append(" JOIN ").AppendLine(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Common_Data CD With(NOLOCK) ON BCM.Booking_Center = CD.Misc1 ");
                    strBQuery.Append(" and BCM.Entity_ID = CD.entity_id");
                    // With no booking center, @usergroupid is used twice: once as the group and
                    // once to look up the user's own Users_Entity_Id. Only booking-center mappings
                    // in the user's own entity count, and @bookingCenter in parmsUsers is not
                    // referenced.
                    strBQuery.Append(" WHERE User_group = @usergroupid and CD.entity_id = (select Users_Entity_Id  from ").AppendLine(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..users with(nolock) where u_id = @usergroupid ) ORDER BY 1 ");
                    try
                    {
                        // The same Int16 conversion applies. A non-numeric or out-of-range result
                        // leads to the null return below.
                        entityId = Convert.ToInt16(objDBAccess.ExecuteScalar(strBQuery.ToString(), parmsUsers, ""));
                    }
                    catch (Exception)
                    {
                        return dtSelect;
                    }
                    parms[0] = objDBAccess.GetINParameter("@LoginID", strLoginName, DbType.String);
                    parms[1] = objDBAccess.GetINParameter("@ProductCode", strProductCode, DbType.String);
                    parms[2] = objDBAccess.GetINParameter("@CB_Entity_ID", entityId.ToString(), DbType.Int64);
                    dtSelect = objDBAccess.GetDataTableFromStProc("usp_Get_Login_PriceProvider_Product_Mapping", parms);
                }
                // This returns null when a booking center was given but CBCheck matched neither
                // the YES nor the NO values.
                return dtSelect;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objDBAccess=null;
                parms = null;
                parmsLogin = null;
                parmEntity = null;
                strBQuery = null;
                parmsUsers = null;
                if (dtSelect != null)
                {
                    dtSelect.Dispose();
                }
                
            }

        }

        /// <summary>
        /// Gets the link status of the price providers.
        /// </summary>
        /// <returns></returns>
        public DataTable Db_Chk_Server_Response()
        {
            IFINIQDBAccess objDBAccess = null;
            DataTable dtresponse = null;
            StringBuilder strSQLQuery = null;
            try
            {
                objDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQLQuery = new StringBuilder();

                // The status and provider name are upper-cased in SQL, so callers compare them
                // against upper-case text. Link_id and Link_Provider_Id come back unchanged.
                strSQLQuery.AppendLine(" SELECT Link_id,upper( Link_Provider_Status) as Link_Provider_Status,UPPER( Link_Provider_Name) Link_Provider_Name,Link_Provider_Id ");
                strSQLQuery.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Link_Provider_Status LPS with(NOLOCK)");

                // There is no WHERE clause, so every row of Link_Provider_Status is returned, one
                // per link.
                dtresponse = objDBAccess.GetDataTable(strSQLQuery.ToString());

                return dtresponse;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objDBAccess=null;
                strSQLQuery = null;
                if (dtresponse != null)
                {
                    dtresponse.Dispose();
                }
            }
        }

        /// <summary>
        /// Gets the entities mapped to a login.
        /// </summary>
        /// <param name="strEntiyName"></param>
        /// <returns></returns>
        public DataTable DB_Get_Entity_for_Login(String strEntiyName)
        {
            DataTable dtEntity = null;
            IFINIQDBAccess objDBAccess = null;
            IDbDataParameter[] parms = null;
            StringBuilder strSQLQuery=null;
            try
            {
                objDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                 strSQLQuery = new StringBuilder();
                strSQLQuery.Append(" SELECT * ");
                strSQLQuery.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..VW_Entity_Mapped_To_Login with(NOLOCK)");
                // The argument is matched against Member_Id, not against entity_name.
                strSQLQuery.AppendLine(" WHERE Member_Id = @strEntiyName ");
                // Rows are sorted by entity_name, so callers receive the entities in name order.
                strSQLQuery.AppendLine(" ORDER BY entity_name");
                parms = new IDbDataParameter[1];
                parms[0] = objDBAccess.GetINParameter("@strEntiyName", strEntiyName, DbType.String);
                dtEntity = objDBAccess.GetDataTable(strSQLQuery.ToString(), parms);
                return dtEntity;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objDBAccess=null;
                parms = null;
                strSQLQuery = null;
                if (dtEntity != null)
                {
                    dtEntity.Dispose();
                }
            }
        }
    }
}
