/*
 * Fetches RFQ grid rows, order-history rows, exchange and share lists, quote-response checks, EQO
 * date calculations and document-generation email details from the common database, returning
 * DataTables or, for the date calculation, a result array. Every method gets a fresh accessor from
 * PELRORIO_DB_FACTORY for DBN.CommonDBName, builds an IDbDataParameter array, and then either runs
 * a named stored procedure or runs SQL text built in a StringBuilder. The SQL text names its
 * tables and functions with the database name from PELRORIO_DBN, and caller values always go in as
 * parameters. No state is shared between methods, so they can be called in any order, and any
 * exception is rethrown to the caller.
 */
using PelroRio.SVCLib.Core.DB;
using System;
using System.Data;
using System.Text;
namespace PelroRio.Services.ELNRFQ
{

    internal partial class DB_ELNRFQ
    {
        /// <summary>
        /// Loads the accumulator/decumulator RFQ grid through usp_Get_AccumDecum_RFQGrid_Details.
        /// All ten inputs, including the row count and expand-all flag, go to the procedure as
        /// strings, so the procedure does any conversion and filtering.
        /// </summary>
        public DataTable DB_Get_ProductBased_Accum_Decum_RFQ(string branch_entity,string strTemplateName, string sreUserName, string strTradeDate, string strRowCount, 
            string strMode, string strPrdCode, string strExpandAll, string strLoginHostName,string strRFQID)
        {
            DataTable dtTbl = null;
            IFINIQDBAccess dbTask = null;
           

            IDbDataParameter[] idbPrms = null;

            try
            {
                // Each call gets its own accessor from the factory, and nothing is cached between
                // calls.
                dbTask = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // The array holds exactly ten slots, one for each GetINParameter call below, so
                // adding a procedure argument means growing this size too.
                idbPrms =new  IDbDataParameter[10];
                
                idbPrms[0] = dbTask.GetINParameter("@TradeDate", strTradeDate, DbType.String);
                idbPrms[1] = dbTask.GetINParameter("@CreatedBy", sreUserName, DbType.String);
                idbPrms[2] = dbTask.GetINParameter("@TemplateCode", strTemplateName, DbType.String);
                idbPrms[3] = dbTask.GetINParameter("@FilterMode", strMode, DbType.String);
                idbPrms[4] = dbTask.GetINParameter("@Count", strRowCount, DbType.String);
                idbPrms[5] = dbTask.GetINParameter("@PrdCode", strPrdCode, DbType.String);
                idbPrms[6] = dbTask.GetINParameter("@LoadAllRFQS", strExpandAll, DbType.String);
                idbPrms[7] = dbTask.GetINParameter("@LoginHostName", strLoginHostName, DbType.String);
                idbPrms[8] = dbTask.GetINParameter("@RFQID", strRFQID, DbType.String);
                idbPrms[9] = dbTask.GetINParameter("@branch_entity", branch_entity, DbType.String);

                // The returned table carries whatever columns the procedure produces; this method
                // does not reshape them.
                dtTbl = dbTask.GetDataTableFromStProc("usp_Get_AccumDecum_RFQGrid_Details", idbPrms);
                return dtTbl;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                dbTask = null;
                idbPrms = null;
                if (dtTbl != null)
                    dtTbl.Dispose();
            }
        }

        /// <summary>
        /// Looks up quanto currency rows for a product code and share RIC through
        /// usp_Get_ProdBased_QuantoCcy.
        /// </summary>
        internal DataTable DB_Get_ProdBased_QuantoCcy(string I_ProductCode, string I_Share)
        {
             IFINIQDBAccess dbaTask; 
            
            IDbDataParameter[] dboPrmsList = null;
            // Running index into dboPrmsList, so each added parameter takes the next free slot.
            Int32 intSCnt = 0;

           
            try
            {
                dbaTask = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                dboPrmsList = new IDbDataParameter[3];
               
                // The post-increment fills slot 0 here and slot 1 on the next line. Adding a third
                // parameter would use slot 2, and any more would need a larger array.
                dboPrmsList[intSCnt++] = dbaTask.GetINParameter("@PrdCode", I_ProductCode, DbType.String);
                dboPrmsList[intSCnt++] = dbaTask.GetINParameter("@ShareRICCode", I_Share, DbType.String);
                
                return dbaTask.GetDataTableFromStProc("usp_Get_ProdBased_QuantoCcy", dboPrmsList); 
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {   
                dbaTask = null;
                dboPrmsList = null;
            }
        }

        /// <summary>
        /// Returns the active exchanges for a combo box: name, currency, settlement days and a
        /// display label.
        /// </summary>
        internal DataTable DB_Fill_Exchange_Combo()
        {
            IFINIQDBAccess dbTask_Util;
            StringBuilder xSBQry;
            try
            {
                dbTask_Util = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                xSBQry = new StringBuilder();
                // The display label joins name and short name with " - ", so Exchange_Name "X" and
                // Short_Name "Y" give "X - Y". In SQL Server under default settings, a NULL
                // Short_Name makes the whole label NULL. WITH(NOLOCK) reads without taking shared
                // locks, so the query does not wait on writers but may see uncommitted rows.
                xSBQry.Append("SELECT Exchange_Name,CCY,SettlementDays,Exchange_Name + ' - ' + Short_Name as [Exchange] FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Note_Exchange With(NOLOCK) ");
                // Only rows flagged 'Y' are listed, and any other value, including NULL, is left
                // out.
                xSBQry.AppendLine(" WHERE IsActiveYN = 'Y' ");
                // Exchanges sort by Display_Priority first, with the name breaking ties.
                xSBQry.AppendLine(" ORDER BY Display_Priority ASC, Exchange_Name ASC");
                return dbTask_Util.GetDataTable(xSBQry.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                dbTask_Util = null;
                xSBQry = null;
            }
        }
        /// <summary>
        /// Reads the DRA/FCN order pool details for one pool ID through
        /// USP_Get_DRAFCN_Order_Pool_Details_From_Pool_ID.
        /// </summary>
        public DataTable DB_GetDRAFCNPoolRecordData(string strPoolId)
        {
            IFINIQDBAccess dbTask_Util = null;
            DataTable dtTbl = null;
            IDbDataParameter[] idbPrms = null;

            try
            {
                dbTask_Util = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                idbPrms = new IDbDataParameter[3];

                // The pool ID is the only value sent.
                idbPrms[0] = dbTask_Util.GetINParameter("@Pool_ID", strPoolId, DbType.String);
                dtTbl = dbTask_Util.GetDataTableFromStProc("USP_Get_DRAFCN_Order_Pool_Details_From_Pool_ID", idbPrms);
                return dtTbl;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                dbTask_Util = null;
                idbPrms = null;
                if (dtTbl != null)
                    dtTbl.Dispose();
            }
        }

        /// <summary>
        /// Reads redirected DRA/FCN order details for one order ID through
        /// USP_Get_DRAFCN_Redirected_Order_Details.
        /// </summary>
        public DataTable DB_Get_DRAFCN_Redirected_Order_Details(string Order_ID)
        {
            DataTable dtTbl = null;
            IDbDataParameter[] idbPrms = null;
            IFINIQDBAccess dbTask = null;
            try
            {
                dbTask = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                idbPrms = new IDbDataParameter[2];
                idbPrms[0] = dbTask.GetINParameter("@Order_ID", Order_ID, DbType.String);
                dtTbl = dbTask.GetDataTableFromStProc("USP_Get_DRAFCN_Redirected_Order_Details", idbPrms);
                return dtTbl;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                dbTask = null;
                idbPrms = null;
                if (dtTbl != null)
                    dtTbl.Dispose();
            }
        }
        /// <summary>
        /// Returns each price provider's strike response for one or more quote requests.
        /// DB_CheckForAllCoupon, DB_CheckForAllUpfront and DB_CheckForAllPrice share the same join
        /// and filter and differ only in the value column they select.
        /// </summary>
        public DataTable DB_CheckForAllStrike(string strQuote_ID)
        {

            IFINIQDBAccess dbTask = null;
            DataTable dtTbl = null;
            IDbDataParameter[] dboPrmsList = null;
            StringBuilder xSBQry = null;
            try
            {
                dbTask = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                xSBQry = new StringBuilder();

                // Besides the strike, it returns the provider code in upper case, both
                // rejection-reason columns and EP_NumberOfDaysAccrual, so the caller can tell
                // quoted rows from rejected ones.
                xSBQry.AppendLine(" select  EP_ER_QuoteRequestId,UPPER (PP.PP_CODE)PP_CODE , EP_ER_PP_ID, EP_StrikePercentage, EP_Quote_Request_Rejection_Reason,ep_quote_rejection_reason,EP_NumberOfDaysAccrual ");
                xSBQry.Append("  from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..ELN_Price_Response_Details With(NOLOCK)");
                xSBQry.Append(" inner join ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Price_provider PP With(NOLOCK) ");
                xSBQry.AppendLine(" on PP.PP_ID = EP_ER_PP_ID  ");
                // Only responses with both a response time and a responder are kept, so providers
                // that have not answered yet are absent. Because this uses Append, the next
                // fragment's leading space is what keeps "null" and "And" apart.
                xSBQry.Append(" where EP_Quote_Response_At Is Not null And EP_Quote_Response_By Is Not null");
                // Several quote IDs go in as one comma-joined string, for example "Q1,Q2". The
                // database function ToList splits it on ',' for the IN list, so the string is
                // never pasted into the SQL text.
                xSBQry.Append(" And EP_ER_QuoteRequestId in( SELECT * FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..ToList(@strQuote_ID, ',') )");
                dboPrmsList = new IDbDataParameter[1];
                dboPrmsList[0] = dbTask.GetINParameter("@strQuote_ID", strQuote_ID, DbType.String);
                dtTbl = dbTask.GetDataTable(xSBQry.ToString(), dboPrmsList);
                return dtTbl;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                dbTask = null;
                dboPrmsList = null;
                xSBQry = null;
                if (dtTbl != null)
                    dtTbl.Dispose();
            }
        }

        /// <summary>
        /// Long overload of DB_Get_RFQ for the ELN RFQ grid. Beyond the five-argument overload, it
        /// adds the expand-all flag, login host name, RFQ ID and branch entity.
        /// </summary>
        public DataTable DB_Get_RFQ(string strTemplateName, string strUserName, string strTradeDate, string strcount, string strMode,
            string strExpandAll, string strLoginName, string strRFQId,string branch_entity)
        {
            DataTable dtTbl = null;

            IFINIQDBAccess dbTask = null;


            IDbDataParameter[] idbPrms = null;

            try
            {
                dbTask = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Nine slots for the nine parameters below. Keep the size and the index list in
                // step when changing them.
                idbPrms = new IDbDataParameter[9];
                
                idbPrms[0] = dbTask.GetINParameter("@TradeDate", strTradeDate, DbType.String);
                idbPrms[1] = dbTask.GetINParameter("@CreatedBy", strUserName, DbType.String);
                idbPrms[2] = dbTask.GetINParameter("@TemplateCode", strTemplateName, DbType.String);
                idbPrms[3] = dbTask.GetINParameter("@FilterMode", strMode, DbType.String);
                idbPrms[4] = dbTask.GetINParameter("@Count", strcount, DbType.String);
                idbPrms[5] = dbTask.GetINParameter("@LoadAllRFQS", strExpandAll, DbType.String);
                idbPrms[6] = dbTask.GetINParameter("@LoginHostName", strLoginName, DbType.String);
                idbPrms[7] = dbTask.GetINParameter("@RFQID", strRFQId, DbType.String);
                idbPrms[8] = dbTask.GetINParameter("@branch_entity", branch_entity, DbType.String);

                dtTbl = dbTask.GetDataTableFromStProc("usp_Get_ELN_RFQGrid_Details", idbPrms);
                return dtTbl;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                dbTask = null;
                idbPrms = null;
                if (dtTbl != null)
                    dtTbl.Dispose();
            }
        }

        /// <summary>
        /// Loads the DRA/FCN RFQ grid through usp_Get_DRAFCN_RFQGrid_Details, using trade date,
        /// creator, template, row count and filter mode.
        /// </summary>
        public DataTable DB_Get_DRA_FCN(string strTemplateName, string strUserName, string strTradeDate, string strRowCount, string strMode)
        {
            DataTable dtTbl = null;

            IFINIQDBAccess dbTask = null;

            IDbDataParameter[] idbPrms = null;


            try
            {
                dbTask = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                idbPrms = new IDbDataParameter[6];
                idbPrms[0] = dbTask.GetINParameter("@TradeDate", strTradeDate, DbType.String);
                idbPrms[1] = dbTask.GetINParameter("@CreatedBy", strUserName, DbType.String);
                idbPrms[2] = dbTask.GetINParameter("@TemplateCode", strTemplateName, DbType.String);
                idbPrms[3] = dbTask.GetINParameter("@Count", strRowCount, DbType.String);
                idbPrms[4] = dbTask.GetINParameter("@FilterMode", strMode, DbType.String);


                dtTbl = dbTask.GetDataTableFromStProc("usp_Get_DRAFCN_RFQGrid_Details", idbPrms);
                return dtTbl;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                dbTask = null;
                idbPrms = null;
                if (dtTbl != null)
                    dtTbl.Dispose();
            }
        }

        /// <summary>
        /// Lists shares for a market type and exchange through usp_Get_Share_List.
        /// </summary>
        public DataTable Db_Get_Share_Details(string I_MarketType, string I_exchange)
        {
            IDbDataParameter[] dboPrmsList = null;
            IFINIQDBAccess dbaTask = null;
            try
            {
                dbaTask = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                dboPrmsList = new IDbDataParameter[3];

                dboPrmsList[0] = dbaTask.GetINParameter("@MarketType", I_MarketType, DbType.String);
                dboPrmsList[1] = dbaTask.GetINParameter("@exchange", I_exchange, DbType.String);
                return dbaTask.GetDataTableFromStProc("usp_Get_Share_List", dboPrmsList);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                dbaTask = null;
                dboPrmsList = null;
            }
        }

        /// <summary>
        /// Short overload of DB_Get_RFQ. It calls the same procedure as the nine-argument version
        /// but sends only trade date, creator, template, filter mode and count.
        /// </summary>
        public DataTable DB_Get_RFQ(string strTemplateName, string strUserName, string strTradeDate, string strcount, string strMode)
        {

            IFINIQDBAccess dbTask = null;

            IDbDataParameter[] idbPrms = null;

            try
            {
                dbTask = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                idbPrms = new IDbDataParameter[6];
                idbPrms[0] = dbTask.GetINParameter("@TradeDate", strTradeDate, DbType.String);
                idbPrms[1] = dbTask.GetINParameter("@CreatedBy", strUserName, DbType.String);
                idbPrms[2] = dbTask.GetINParameter("@TemplateCode", strTemplateName, DbType.String);
                idbPrms[3] = dbTask.GetINParameter("@FilterMode", strMode, DbType.String);
                idbPrms[4] = dbTask.GetINParameter("@Count", strcount, DbType.String);

                return dbTask.GetDataTableFromStProc("usp_Get_ELN_RFQGrid_Details", idbPrms);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {

                dbTask = null;
                idbPrms = null;
            }
        }

        /// <summary>
        /// Like DB_CheckForAllStrike, but returns EP_CouponPercentage for responded quotes and has
        /// no accrual-days column.
        /// </summary>
        public DataTable DB_CheckForAllCoupon(string strQuote_ID)
        {
            IFINIQDBAccess dbTask = null;
            DataTable dtTbl = null;
            IDbDataParameter[] dboPrmsList = null;
            StringBuilder xSBQry = null;
            try
            {
                dbTask = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                xSBQry = new StringBuilder();

                // These columns match the strike query except for the value column; callers
                // reading by column name rely on these names.
                xSBQry.AppendLine(" select  EP_ER_QuoteRequestId,UPPER (PP.PP_CODE)PP_CODE , EP_ER_PP_ID, EP_CouponPercentage, EP_Quote_Request_Rejection_Reason,ep_quote_rejection_reason ");
                xSBQry.Append("  from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..ELN_Price_Response_Details With(NOLOCK)");
                xSBQry.Append(" inner join ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Price_provider PP With(NOLOCK) ");
                xSBQry.AppendLine(" on PP.PP_ID = EP_ER_PP_ID  ");
                xSBQry.AppendLine(" where EP_Quote_Response_At Is Not null And EP_Quote_Response_By Is Not null");
                xSBQry.Append(" And EP_ER_QuoteRequestId in( SELECT * FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..ToList(@strQuote_ID, ',') )");

                dboPrmsList = new IDbDataParameter[1];
                dboPrmsList[0] = dbTask.GetINParameter("@strQuote_ID", strQuote_ID, DbType.String);

                dtTbl = dbTask.GetDataTable(xSBQry.ToString(), dboPrmsList);
                return dtTbl;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                dbTask = null;
                dboPrmsList = null;
                if (dtTbl != null)
                    dtTbl.Dispose();
            }
        }

        /// <summary>
        /// Like DB_CheckForAllStrike, but returns EP_Upfront together with EP_NumberOfDaysAccrual.
        /// </summary>
        public DataTable DB_CheckForAllUpfront(string strQuote_ID)
        {
            IFINIQDBAccess dbTask = null;
            DataTable dtTbl = null;
            IDbDataParameter[] dboPrmsList = null;
            StringBuilder xSBQry = null;
            try
            {
                dbTask = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                xSBQry = new StringBuilder();

                xSBQry.AppendLine(" select  EP_ER_QuoteRequestId,UPPER (PP.PP_CODE)PP_CODE , EP_ER_PP_ID, EP_Upfront, EP_Quote_Request_Rejection_Reason,ep_quote_rejection_reason,EP_NumberOfDaysAccrual ");
                xSBQry.Append("  from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..ELN_Price_Response_Details With(NOLOCK)");
                xSBQry.Append(" inner join ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Price_provider PP With(NOLOCK) ");
                xSBQry.AppendLine(" on PP.PP_ID = EP_ER_PP_ID  ");
                xSBQry.AppendLine(" where EP_Quote_Response_At Is Not null And EP_Quote_Response_By Is Not null");
                xSBQry.Append(" And EP_ER_QuoteRequestId in( SELECT * FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..ToList(@strQuote_ID, ',') )");
                dboPrmsList = new IDbDataParameter[1];
                dboPrmsList[0] = dbTask.GetINParameter("@strQuote_ID", strQuote_ID, DbType.String);

                dtTbl = dbTask.GetDataTable(xSBQry.ToString(), dboPrmsList);
                return dtTbl;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                dbTask = null;
                dboPrmsList = null;
                xSBQry = null;
                if (dtTbl != null)
                    dtTbl.Dispose();
            }
        }
        /// <summary>
        /// Like DB_CheckForAllStrike, but returns EP_OfferPrice and no accrual-days column.
        /// </summary>
        public DataTable DB_CheckForAllPrice(string strQuote_ID)
        {
            IFINIQDBAccess dbTask = null;
            DataTable dtTbl = null;
            IDbDataParameter[] dboPrmsList = null;
            StringBuilder xSBQry;
            try
            {
                dbTask = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                xSBQry = new StringBuilder();

                // The column list spans two lines, and the line break from AppendLine acts as
                // whitespace after the trailing comma.
                xSBQry.AppendLine(" select  EP_ER_QuoteRequestId,UPPER (PP.PP_CODE)PP_CODE , EP_ER_PP_ID, EP_OfferPrice,");
                xSBQry.AppendLine("EP_Quote_Request_Rejection_Reason,ep_quote_rejection_reason");
                xSBQry.Append(" from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..ELN_Price_Response_Details With(NOLOCK)");
                xSBQry.Append(" inner join ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Price_provider PP With(NOLOCK) ");
                xSBQry.AppendLine(" on PP.PP_ID = EP_ER_PP_ID  ");
                xSBQry.AppendLine(" where EP_Quote_Response_At Is Not null And EP_Quote_Response_By Is Not null");
                xSBQry.Append(" And EP_ER_QuoteRequestId in( SELECT * FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..ToList(@strQuote_ID, ',') )");
                dboPrmsList = new IDbDataParameter[1];
                dboPrmsList[0] = dbTask.GetINParameter("@strQuote_ID", strQuote_ID, DbType.String);

                dtTbl = dbTask.GetDataTable(xSBQry.ToString(), dboPrmsList);
                return dtTbl;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                dbTask = null;
                xSBQry = null;
                dboPrmsList = null;
                if (dtTbl != null)
                    dtTbl.Dispose();
            }
        }

        /// <summary>
        /// Loads ELN order history for the grid through usp_Get_ELN_Grid_Order_History_phx. The
        /// product code and the order mode narrow which orders come back.
        /// </summary>
        public DataTable DB_Get_PHX_Order_History(string branch_entity,string strPrdCode, string strSchemeName, string strUserName, string strTradeDate, string strRowCount, string strMode,
             string LoginHostName, string RFQID, string strOrderMode)
        {
            // The accessor and the array are created before the try, so a failure here leaves the
            // method without going through its catch.
            IFINIQDBAccess dbTask = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] idbPrms = new IDbDataParameter[10];
            try
            {
                idbPrms[0] = dbTask.GetINParameter("@UserName", strUserName, DbType.String);
                idbPrms[1] = dbTask.GetINParameter("@TradeDate", strTradeDate, DbType.String);
                idbPrms[2] = dbTask.GetINParameter("@SchemeName", strSchemeName, DbType.String);
                idbPrms[3] = dbTask.GetINParameter("@FilterMode", strMode, DbType.String);
                idbPrms[4] = dbTask.GetINParameter("@Count", strRowCount, DbType.String);
                idbPrms[5] = dbTask.GetINParameter("@PrdCode", strPrdCode, DbType.String);
                // The order mode goes to the procedure under the name @sOrderMode.
                idbPrms[6] = dbTask.GetINParameter("@sOrderMode", strOrderMode, DbType.String);
                idbPrms[7] = dbTask.GetINParameter("@LoginHostName", LoginHostName, DbType.String);
                idbPrms[8] = dbTask.GetINParameter("@RFQID", RFQID, DbType.String);
                idbPrms[9] = dbTask.GetINParameter("@branch_entity", branch_entity, DbType.String);

                return dbTask.GetDataTableFromStProc("usp_Get_ELN_Grid_Order_History_phx", idbPrms);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                idbPrms = null;
                dbTask = null;
            }
        }

        /// <summary>
        /// Loads EQO order history through usp_Get_EQO_Grid_Order_History. Compared with the ELN
        /// history, it sends a user role instead of a product code.
        /// </summary>
        public DataTable DB_Get_EQO_Order_History(string strSchemeName, string strUserName, string strTradeDate, string strRowCount, string strMode,string strOrderMode,string strLoginName,
            string strRFQID,string branch_entity,string UserRole)
        {
            DataTable dtTbl = null;

            IDbDataParameter[] idbPrms = null;
            IFINIQDBAccess dbTask = null;
            try
            {
               
                dbTask = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);


                idbPrms = new IDbDataParameter[10];

                idbPrms[0] = dbTask.GetINParameter("@UserName", strUserName, DbType.String);
                idbPrms[1] = dbTask.GetINParameter("@TradeDate", strTradeDate, DbType.String);
                idbPrms[2] = dbTask.GetINParameter("@SchemeName", strSchemeName, DbType.String);
                idbPrms[3] = dbTask.GetINParameter("@FilterMode", strMode, DbType.String);
                idbPrms[4] = dbTask.GetINParameter("@Count", strRowCount, DbType.String);
                idbPrms[5] = dbTask.GetINParameter("@sOrderMode", strOrderMode, DbType.String);
                idbPrms[6] = dbTask.GetINParameter("@LoginHostName", strLoginName, DbType.String);
                idbPrms[7] = dbTask.GetINParameter("@RFQID", strRFQID, DbType.String);
                idbPrms[8] = dbTask.GetINParameter("@branch_entity", branch_entity, DbType.String);
                // UserRole takes the last slot, so the array is full at ten parameters.
                idbPrms[9] = dbTask.GetINParameter("@UserRole", UserRole, DbType.String);
                dtTbl = dbTask.GetDataTableFromStProc("usp_Get_EQO_Grid_Order_History", idbPrms);
                return dtTbl;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                dbTask = null;
                idbPrms = null;
                if (dtTbl != null)
                    dtTbl.Dispose();
            }
        }


        /// <summary>
        /// Loads the EQO RFQ grid through usp_Get_EQO_RFQGrid_Details, with the same nine parameter
        /// names as the long DB_Get_RFQ overload.
        /// </summary>
        public DataTable DB_Get_EQOData(string strTemplateName, string strUserName, string strTradeDate, string strRowCount, string strMode,
            string strExpandAll, string strLoginName, string strRFQId, string branch_entity)
        {
            DataTable dtTbl = null;

            IDbDataParameter[] idbPrms = null;
            IFINIQDBAccess dbTask = null;
            IFINIQDBAccess dbTask_Util = null;
            dbTask_Util = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                
                // The procedure runs on this accessor.
                dbTask = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                idbPrms = new IDbDataParameter[9];

                idbPrms[0] = dbTask.GetINParameter("@TradeDate", strTradeDate, DbType.String);
                idbPrms[1] = dbTask.GetINParameter("@CreatedBy", strUserName, DbType.String);
                idbPrms[2] = dbTask.GetINParameter("@TemplateCode", strTemplateName, DbType.String);
                idbPrms[3] = dbTask.GetINParameter("@FilterMode", strMode, DbType.String);
                idbPrms[4] = dbTask.GetINParameter("@Count", strRowCount, DbType.String);
                idbPrms[5] = dbTask.GetINParameter("@LoadAllRFQS", strExpandAll, DbType.String);
                idbPrms[6] = dbTask.GetINParameter("@LoginHostName", strLoginName, DbType.String);
                idbPrms[7] = dbTask.GetINParameter("@RFQID", strRFQId, DbType.String);
                idbPrms[8] = dbTask.GetINParameter("@branch_entity", branch_entity, DbType.String);

                dtTbl = dbTask.GetDataTableFromStProc("usp_Get_EQO_RFQGrid_Details", idbPrms);
                return dtTbl;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                dbTask = null;
                idbPrms = null;
                if (dtTbl != null)
                    dtTbl.Dispose();
            }
        }
        /// <summary>
        /// Lists EQO shares or indices for an exchange and option type through usp_Get_EQO_Shares.
        /// </summary>
        public DataTable DB_Get_EQO_Share(string strEQOExchange, string strShareorIndex, string stroptiontype)
        {
            IFINIQDBAccess dbTask = null;
            DataTable dtTbl = null;
            IDbDataParameter[] dboPrmsList = null;

            try
            {
                dbTask = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                dboPrmsList = new IDbDataParameter[3];
                // The slot order differs from the method's argument order, with the exchange code
                // going last. Keep each argument paired with its parameter name when editing.
                dboPrmsList[0] = dbTask.GetINParameter("@EquityOrIndex", strShareorIndex, DbType.String);
                dboPrmsList[1] = dbTask.GetINParameter("@optiontype", stroptiontype, DbType.String);
                dboPrmsList[2] = dbTask.GetINParameter("@ExchangeCode", strEQOExchange, DbType.String);

                dtTbl = dbTask.GetDataTableFromStProc("usp_Get_EQO_Shares", dboPrmsList);

                return dtTbl;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                dbTask = null;
                dboPrmsList = null;
                if (dtTbl != null)
                    dtTbl.Dispose();
            }
        }
        /// <summary>
        /// Calculates EQO trade dates through usp_PelroRio_EQO_Date_Calculation. It sends
        /// currencies, trade date, settlement days, tenor, entity, Friday preference and exchange,
        /// and reads the dates back from OUT parameters.
        /// </summary>
        public USDBasedDatesDC[] DB_GetUSDBasedEQODates(string EntityId, string Deposit_Currency, 
            string Alternate_Currency, string BankLocalCurrency, string SoftTenor, string Trade_Date,
            string Settlement_Days, string Maturity_Days, string Friday_Preferred_YN, string Exchange)
        {
            USDBasedDatesDC[] USDBasedDatesDCResult;

            IDbDataParameter[] idbPrms = null;
            IFINIQDBAccess dbTask = null;

            try
            {
                dbTask = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // The result always has one element, which is filled only when the procedure call
                // reports success.
                USDBasedDatesDCResult = new USDBasedDatesDC[1];

                idbPrms = new IDbDataParameter[18];
                idbPrms[0] = dbTask.GetINParameter("@Base_Ccy", Deposit_Currency, DbType.String);
                idbPrms[1] = dbTask.GetINParameter("@Quanto_ccy", Alternate_Currency, DbType.String);
                    
                idbPrms[2] = dbTask.GetINParameter("@BankLocalCcy", BankLocalCurrency, DbType.String);
                idbPrms[3] = dbTask.GetINParameter("@Trade_Date", Trade_Date, DbType.String);
                idbPrms[4] = dbTask.GetINParameter("@Settlement_Days", Settlement_Days, DbType.String);

                // Deposit_Currency must not be null, because Equals is called on it. The
                // comparison with "USD" is ordinal and case-sensitive.
                if(Deposit_Currency.Equals("USD"))
                    idbPrms[5] = dbTask.GetINParameter("@Fixing_Offset", Maturity_Days, DbType.String);
                else
                    idbPrms[5] = dbTask.GetINParameter("@Fixing_Offset", Maturity_Days, DbType.String);
                idbPrms[6] = dbTask.GetINParameter("@Tenor_Code", SoftTenor, DbType.String);
                idbPrms[7] = dbTask.GetINParameter("@EntityId", EntityId, DbType.String);
                idbPrms[8] = dbTask.GetINParameter("@Friday_Preferred_YN", Friday_Preferred_YN, DbType.String);
                // Slots 9 to 12 are output parameters that the procedure fills. Their values are
                // read from the same array objects after the call returns.
                idbPrms[9] = dbTask.GetOUTParameter("@Spot_Date", 500, DbType.String);
                idbPrms[10] = dbTask.GetOUTParameter("@Settlement_Date", 500, DbType.String);
                idbPrms[11] = dbTask.GetOUTParameter("@Expiry_Date", 500, DbType.String);
                idbPrms[12] = dbTask.GetOUTParameter("@Maturity_Date", 500, DbType.String);
                idbPrms[13] = dbTask.GetINParameter("@Exchange", Exchange, DbType.String);

                // When ExecuteStoredProc returns false, element 0 stays null, and the caller gets
                // a one-element array holding null.
                if (dbTask.ExecuteStoredProc("usp_PelroRio_EQO_Date_Calculation", idbPrms))
                {
                    USDBasedDatesDCResult[0] = new USDBasedDatesDC();
                    // Dates are read by index: slot 10 (@Settlement_Date) becomes Value_Date, slot
                    // 11 (@Expiry_Date) becomes Fixing_Date, and slot 12 (@Maturity_Date) becomes
                    // Maturity_Date. Slot 9 (@Spot_Date) is not read. Convert.ToString turns a
                    // DBNull output into an empty string.
                    USDBasedDatesDCResult[0].Value_Date = Convert.ToString(idbPrms[10].Value);
                    USDBasedDatesDCResult[0].Fixing_Date = Convert.ToString(idbPrms[11].Value);
                    USDBasedDatesDCResult[0].Maturity_Date = Convert.ToString(idbPrms[12].Value);
                }
                return USDBasedDatesDCResult;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                dbTask = null;
                idbPrms = null;
                // The return value is taken before the finally block runs, so clearing this local
                // does not change what the caller receives.
                USDBasedDatesDCResult = null;
            }
        }

        /// <summary>
        /// Returns the document-generation email details for one RFQ by selecting everything from
        /// the table-valued function getDocgenEmailDetails.
        /// </summary>
        public DataTable getDocgenEmailDetails(string rfqID)
        {
            IFINIQDBAccess dbTask = null;
            IDbDataParameter[] idbPrms = null;
            StringBuilder xSBQry = null;
            try
            {
                dbTask = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                xSBQry = new StringBuilder();
                idbPrms = new IDbDataParameter[2];
                idbPrms[0] = dbTask.GetINParameter("@rfqID", rfqID, DbType.String);
                // The RFQ ID reaches the function as the @rfqID parameter, and the function name
                // is qualified with the common database name.
                xSBQry.Append("select * from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..getDocgenEmailDetails(@rfqID)");
                return dbTask.GetDataTable(xSBQry.ToString(), idbPrms);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                idbPrms = null;
                xSBQry = null;
                dbTask = null;
            }
        }

        /// <summary>
        /// Same pattern as getDocgenEmailDetails, but it reads from the function
        /// getTRDSDocgenEmailDetails2.
        /// </summary>
        public DataTable getTRDSDocGenEmailDetails2(string rfqID)
        {
            IFINIQDBAccess dbTask = null;
            IDbDataParameter[] idbPrms = null;
            DataTable dtTbl = null;
            StringBuilder xSBQry = null;
            try
            {
                dbTask = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                xSBQry = new StringBuilder();
                idbPrms = new IDbDataParameter[2];
                idbPrms[0] = dbTask.GetINParameter("@rfqID", rfqID, DbType.String);
                // The columns returned are whatever the function defines, because the query
                // selects everything.
                xSBQry.Append("select * from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..getTRDSDocgenEmailDetails2(@rfqID)");
               
                dtTbl = dbTask.GetDataTable(xSBQry.ToString(), idbPrms);

                return dtTbl;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                dbTask = null;
                idbPrms = null;
                xSBQry = null;
                if (dtTbl != null)
                {
                    dtTbl.Dispose();
                }
            }
        }
    }
}
