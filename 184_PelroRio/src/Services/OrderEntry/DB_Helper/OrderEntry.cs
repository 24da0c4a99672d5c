/*
 * Runs the order-entry database reads and writes: order booking and amendment, order lists and
 * logs, single orders and their deals, suspend/cancel, queue movement, proximity checks, system
 * status, cancel-and-rebook data, order zones and cancellation reasons. Each method gets an
 * accessor for the common database from the database factory, builds its parameters, and then
 * either calls a stored procedure or builds SQL text in a StringBuilder and runs it. Results come
 * back as a DataTable, a bool, a string or a response object. Most methods keep the accessor and
 * query text in the shared fields oConn and SQL and set both back to null in their finally block,
 * while the zone and cancellation-reason methods use locals instead. Every catch block rethrows
 * after any rollback, so callers see each database failure.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using PelroRio.SVCLib.Core.DB;
using PelroRio.DataContracts.OrderEntry;
using System.Collections.Generic;
using System.Text;
using PelroRio.DataContracts.Common;
using PelroRio.NDLib.Core.Com;

namespace PelroRio.Services.OrderEntry.DB_Helper
{
   /// <summary>
   /// Internal database layer for order entry; one instance can serve many calls because every
   /// method obtains its own accessor when it runs.
   /// </summary>
   internal class OrderEntry
    {
        /// <summary>
        /// Accessor shared by the non-zone methods; each method that uses it sets it back to null
        /// in its finally, so the null checks at method entry normally lead to a fresh accessor.
        /// </summary>
        private IFINIQDBAccess oConn = null;
        /// <summary>
        /// Query text shared by the methods that build SQL; reset to null in the same finally
        /// blocks as oConn.
        /// </summary>
        private System.Text.StringBuilder SQL;
        /// <summary>
        /// Writes one rate for a currency pair, direction and bid/ask rate type through
        /// USP_Update_CounterRates and returns the accessor's success flag.
        /// </summary>
        internal bool DB_UpdateCoverRates(string pair, string direction, string bidaskratetype, float rates)
        {
            try
            {
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // The float rate is bound as is; the array ends with a null entry after the four
                // named parameters.
                IDbDataParameter[] parms = {
                    new SqlParameter("@ccypair", pair),
                    new SqlParameter("@Direction", direction),
                    new SqlParameter("@BidAskRateType", bidaskratetype),
                    new SqlParameter("@Rate",rates),
                    null
                };

                return oConn.ExecuteStoredProc("USP_Update_CounterRates", parms);
            }
            catch (Exception exp)
            {
                throw exp;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Sends a whole DataTable of orders as one table-valued parameter and returns the table
        /// the chosen procedure produces.
        /// </summary>
        internal DataTable DB_InsertUpdateFXOrder(DataTable dtUDT_FXOrder,OrderInsertionModes Mode)
        {

            try
            {
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] parms = {
                    new SqlParameter("@UDT_FXOrderData", dtUDT_FXOrder) 
                };
                // NEWORDER goes to BookFXOrders and AMEND to AmendFXOrders; any other mode returns
                // null without running either procedure, although the accessor has already been
                // obtained.
                if (Mode == OrderInsertionModes.NEWORDER)
                    return oConn.GetDataTableFromStProc("BookFXOrders", parms);
                else if(Mode == OrderInsertionModes.AMEND)
                    return oConn.GetDataTableFromStProc("AmendFXOrders", parms);
                else
                    return null;
            }
            catch (Exception exp)
            {
                throw exp;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        internal DataTable DB_InsertOrderRFQ(DataTable dtUDT_FXOrderRFQ)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] parms = { 
                    new SqlParameter("@UDT_FXOrderData", dtUDT_FXOrderRFQ) 
                };
                return oConn.GetDataTableFromStProc("USP_InsertOrderRFQ", parms);
            }
            catch (Exception exp)
            {
                throw exp;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Returns one page of orders, newest first, optionally limited to one customer, with the
        /// total match count on every row.
        /// </summary>
        internal DataTable DB_GetOrderData(int Pageno, int Rowsperpage, int CustID)
        {
            try
            {
                // All three parameters are created up front and passed even when the filter or
                // paging clauses that use them are left out.
                SQL = new System.Text.StringBuilder();
                IDbDataParameter[] parms = {
                new SqlParameter("@PageNumber", Pageno),
                new SqlParameter("@RowspPage", Rowsperpage),
                new SqlParameter("@CustID", CustID)};

                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // The '+' Expand column and the Target_Spot alias are added ahead of every view
                // column.
                SQL.AppendLine("Select '+' as Expand,[TargetRate] Target_Spot");
                // Style 106 gives day, abbreviated month and year separated by spaces; the replace
                // turns the spaces into hyphens.
                SQL.AppendLine(", replace(convert(NVARCHAR, ExpiryDateTime, 106), ' ', '-') AS ExpiryDateTimeFormatted ");
                // The window count is computed before OFFSET/FETCH, so RowCount holds the number
                // of all matching rows, not just the rows on this page.
                SQL.AppendLine(", COUNT(1) OVER() [RowCount]");
                SQL.AppendLine(",* from ");
                // The double dot leaves the schema to the login's default within the named
                // database.
                SQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName).Append("..VW_FXOrderDetails ");
                // Only the non-zero test matters here, because the text of an int is never empty;
                // CustID 0 lists orders of all customers.
                if (!string.IsNullOrEmpty(CustID.ToString()) && CustID != 0)
                {
                    SQL.AppendLine(" Where Customer_ID=@CustID");
                }
                SQL.AppendLine(" order by  orderid desc");
                // Paging applies only when both page number and page size are non-zero; for
                // example page 3 with 20 rows skips (3 - 1) * 20 = 40 rows and returns the next
                // 20, while 0 for either returns the full list.
                if (!string.IsNullOrEmpty(Pageno.ToString()) && Pageno != 0 && !string.IsNullOrEmpty(Rowsperpage.ToString()) && Rowsperpage != 0)
                {
                    SQL.AppendLine(" OFFSET((@PageNumber - 1) * @RowspPage) ROWS");
                    SQL.AppendLine(" FETCH NEXT @RowspPage ROWS ONLY");
                }

                return oConn.GetDataTable(SQL.ToString(), parms);
            }
            catch (Exception exp)
            {
                throw exp;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Finds live orders watching an exact target level on a pair: status NotTouched or
        /// Touched, active, not expired, not FILLED, and matching the order type and bank
        /// direction, newest first.
        /// </summary>
        internal DataTable DB_GetOrderDetailseForPairAndTarget(string CurrencyPair , double TargetRate, string Direction, string Ready_YN, string OrderType = "LIMIT")
        {
            try 
            {
                SQL = new System.Text.StringBuilder();

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // Parameters come from the accessor; direction, order type and the ready flag pass
                // through Core_String.gFixSQLString before binding, and the target rate is handed
                // over as text with a Double type.
                IDbDataParameter[] parms = {
                    oConn.GetINParameter("@CurrencyPair", CurrencyPair, System.Data.DbType.String),
                    oConn.GetINParameter("@TargetRate", TargetRate.ToString(), System.Data.DbType.Double),
                    oConn.GetINParameter("@Direction", Core_String.gFixSQLString(Direction), System.Data.DbType.String),
                    oConn.GetINParameter("@OrderType", Core_String.gFixSQLString(OrderType), System.Data.DbType.String),
                    oConn.GetINParameter("@Ready_YN", Core_String.gFixSQLString(Ready_YN), System.Data.DbType.String)
                };

                SQL.AppendLine("Select * FROM ");
                SQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName).Append(".dbo.VW_FXOrderDetails ");
                // Watch_Level1 is compared for equality, so only rows whose stored level equals
                // the bound rate exactly are returned.
                SQL.AppendLine("WHERE Watch_Pair = @CurrencyPair AND Watch_Level1 = @TargetRate AND [OrderStatus] IN ('NotTouched','Touched') ");
                SQL.AppendLine("AND ActiveYN = 'Y' AND [ExpiryDateTime] >= GETDATE() AND [OrderFillStatus] <> 'FILLED' ");
                SQL.AppendLine("AND OrderType = @OrderType AND BankDirection = @Direction");
                SQL.AppendLine("ORDER BY  OrderId desc");

                return oConn.GetDataTable(SQL.ToString(), parms);
            }
            catch (Exception exp)
            {
                throw exp;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }


        /// <summary>
        /// Returns the order log from VW_FX_Order_Details with optional filters on customer, order
        /// type, pair, bank direction, order date range and entity, newest first, with the total
        /// match count on every row.
        /// </summary>
        internal DataTable DB_GetOrderLogData(int custId,string ccypair,string Direction, string orderType, string OrderDateFrom, string OrderDateTo, int entityId)
        {
            // Create a DataTable.
            DataTable dt = null;
            int intRows = 0;
            try
            {
                SQL = new System.Text.StringBuilder();

                IDbDataParameter[] parms = {
                new SqlParameter("@Direction", Direction),
                new SqlParameter("@ccypair", ccypair),
                new SqlParameter("@CustID", custId),
                new SqlParameter("@orderType", orderType),
                new SqlParameter("@OrderDateFrom", OrderDateFrom),
                new SqlParameter("@OrderDateTo", OrderDateTo),
                 new SqlParameter("@entityId", entityId)};

                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL.AppendLine(" Select '+' as Expand, [Order Status] Order_Status,[Target Spot] Target_Spot,[FX Type] FXType , [Ccy Pair] CcyPair, Bank ");
                SQL.AppendLine(" , COUNT(1) OVER() [RowCount]");
                SQL.AppendLine(" ,* from ");
                SQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName).Append("..VW_FX_Order_Details ");
                // The constant true condition lets every optional filter below begin with "and"
                // whatever combination is chosen.
                SQL.AppendLine(" where 1=1");
                // Customer 0 means no customer filter.
                if (!string.IsNullOrEmpty(custId.ToString()) && custId != 0)
                {
                    SQL.AppendLine(" and Customer_ID=@CustID");
                }
                // Trim is called before any null test, so orderType, ccypair and Direction must
                // not be null; a blank value or "ALL" in any case, for example "all", skips the
                // filter.
                if (orderType.Trim() != string.Empty && orderType.Trim() != null && orderType.ToUpper() != "ALL")
                {
                    SQL.AppendLine(" and Order_Type = @orderType");
                }
                if (ccypair.Trim() != string.Empty && ccypair.Trim() != null && ccypair.ToUpper() != "ALL")
                {
                    SQL.AppendLine(" and [Ccy Pair] = @ccypair");
                }
                if (Direction.Trim() != string.Empty && Direction.Trim() != null && Direction.ToUpper() != "ALL")
                {
                    SQL.AppendLine(" and Bank = @Direction");
                }
                // The date range is applied only when both ends are given; BETWEEN includes both
                // ends, and the dates are bound as strings for the database to convert.
                if (OrderDateFrom != null && OrderDateTo != null && OrderDateFrom != string.Empty && OrderDateTo != string.Empty)
                {
                    SQL.AppendLine(" and Order_Date between @OrderDateFrom and @OrderDateTo ");
                }
                // Entity 0 means no entity filter.
                if(entityId != 0)
                {
                    SQL.AppendLine(" and OD_Entity_Id = @entityId ");
                }
                SQL.AppendLine(" order by orderid desc");
                dt = oConn.GetDataTable(SQL.ToString(), parms);
                intRows = dt.Rows.Count;
                return dt;
            }
            catch (Exception exp)
            {
                throw exp;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Returns every row of VW_FX_Ready_Orders, newest order first, with no parameters.
        /// </summary>
        internal DataTable DB_GetReadyOrdersData()
        {
            // Create a DataTable.
            DataTable dt = null;
            int intRows = 0;
            try
            {
                SQL = new System.Text.StringBuilder();

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);


                SQL.AppendLine("SELECT * FROM");
                SQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName).Append("..VW_FX_Ready_Orders ");
                SQL.AppendLine("ORDER BY ORDERID DESC");

                dt = oConn.GetDataTable(SQL.ToString());
                intRows = dt.Rows.Count;               
                return dt;
            }
            catch (Exception exp)
            {
                throw exp;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Returns one order from VW_FX_Order_Details by its ID, with the renamed status, target
        /// and FX type columns ahead of all view columns; an unknown ID gives an empty table.
        /// </summary>
        internal DataTable DB_GetOrderDetails(long orderID)
        {
            // Create a DataTable.
            DataTable dt = null;
            int intRows = 0;
            try
            {
                SQL = new System.Text.StringBuilder();

                IDbDataParameter[] parms = {
                new SqlParameter("@OrderID", orderID) };


                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL.AppendLine("Select '+' as Expand, [Order Status] Order_Status,[Target Spot] Target_Spot,[FX Type] FXType");
                SQL.AppendLine(",* from ");
                SQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName).Append("..VW_FX_Order_Details  ");
                SQL.AppendLine(" Where orderID=@OrderID");               

                dt = oConn.GetDataTable(SQL.ToString(), parms);
                intRows = dt.Rows.Count;
                return dt;
            }
            catch (Exception exp)
            {
                throw exp;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        
        /// <summary>
        /// Returns the deals booked against one order, one row per deal, combining order columns
        /// with the deal number and the remaining amount recorded for that deal.
        /// </summary>
        internal DataTable DB_GetChildren(string orderID)
        {
            // Create a DataTable.
            DataTable dt = null;
            int intRows = 0;
            try
            {
                SQL = new System.Text.StringBuilder();

                IDbDataParameter[] parms = {
                new SqlParameter("@orderID", orderID) };

                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // Expand is blank here, whereas the order-level queries return '+'; BCFX_Order_ID
                // is always an empty literal, and each joined table is followed by the text
                // DB_Com_Methods.WNLC() returns.
                SQL.Append("Select '' as Expand,OD.OrderID,OD.CustomerName,OD.Order_Pair,OD.Bank,convert(float,Ccy1_Amt ) as Amount1,OD.[Target Spot] Targert_Spot ")
                    .Append(" ,OD.[Spot_Ref] ,OD.[FX_product_Code],od.Order_rate,OD.SM_SPOTMargin,OD.[Order Status] Order_Status,od.Order_Fill_Status  ")
                    .Append(" ,DFM.Order_Remaining_Amt as Order_Remaining	,DF.Deal_No [Trade_ID],'' as [BCFX_Order_ID] From ")
                    .AppendLine(PELRORIO_DBN.Instance().CommonDBName).Append("..VW_FX_Order_Details OD ").Append(DB_Com_Methods.WNLC()).Append(" INNER JOIN ")
                    .Append(PELRORIO_DBN.Instance().DCDDBName).Append("..Dealsfx DF ").Append(DB_Com_Methods.WNLC()).Append(" ON od.OrderID = df.Order_Ref");
                // Both joins are inner joins into the DCD database, so an order with no deal, or a
                // deal without a Dealsfx_Misc row, gives no rows.
                SQL.AppendLine(" INNER JOIN ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..Dealsfx_Misc DFM ")
                    .Append(DB_Com_Methods.WNLC()).Append(" ON DF.Deal_no = DFM.DFM_Deal_No  ");
                SQL.AppendLine(" Where OD.OrderID=@orderID");

                dt = oConn.GetDataTable(SQL.ToString(), parms);
                intRows = dt.Rows.Count;
                return dt;
            }
            catch (Exception exp)
            {
                throw exp;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }


        /// <summary>
        /// Suspends or cancels one order through USP_Suspend_CancelOrder; Mode is passed straight
        /// through for the procedure to choose the action, and its success flag is returned after
        /// the finally block has run.
        /// </summary>
        internal bool DB_Suspend_CancelOrder(long OrderID, string LoginID, string TraderName,string Mode)
        {
            SQL = new System.Text.StringBuilder();
            bool bReturn = false;
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] parms ={
                    new SqlParameter("@OrderID", OrderID),
                    new SqlParameter("@LoginID", LoginID),
                     new SqlParameter("@TraderName", TraderName),
                    new SqlParameter("@MODE",Mode)};
                bReturn = oConn.ExecuteStoredProc("USP_Suspend_CancelOrder", parms);
            }
            catch (Exception ex)
            {
                // Rolls back any open transaction on the accessor before the exception is
                // rethrown.
                oConn.RollBackTransaction(true);
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
            return bReturn;

        }

        /// <summary>
        /// Moves an order to its next queue through USP_TokenMovement_Order and returns the queue
        /// name the procedure reports, or null when the procedure call reports failure.
        /// </summary>
        internal string DB_PushNextQueue(string OrderNO, string LoginID, string ButtonName, string Remark)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // The output parameter must stay at index 4, because the result is read back by
                // position after execution.
                IDbDataParameter[] parms ={
                oConn.GetINParameter("@OrderNO",OrderNO,System.Data.DbType.String),
                oConn.GetINParameter("@loginid",LoginID,System.Data.DbType.String),
                oConn.GetINParameter("@button_name",ButtonName,System.Data.DbType.String),
                oConn.GetINParameter("@remark",Remark,System.Data.DbType.String),
                oConn.GetOUTParameter("@return_queue_name",500,System.Data.DbType.String)};

                if (oConn.ExecuteStoredProc("USP_TokenMovement_Order", parms))
                {
                    return parms[4].Value.ToString();
                }

                return null;
            }
            catch (Exception exp)
            {
                throw exp;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }


        /// <summary>
        /// Calls the definition database's GetPANCSVForLogin function for a login and returns its
        /// single value as a string.
        /// </summary>
        internal string DB_GetCustomers_from_Login(string strLoginID)
        {
            try
            {
                SQL = new System.Text.StringBuilder();

                IDbDataParameter[] parms ={
                    new SqlParameter("@strLoginID", strLoginID) };


                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL.Append(" Select ");
                SQL.AppendLine(PELRORIO_DBN.Instance().DefinitionDBName).Append(".dbo.GetPANCSVForLogin(@strLoginID)");

                return oConn.ExecuteStringScalar(SQL.ToString(), parms,"");
            }
            catch (Exception exp)
            {
                throw exp;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Asks usp_Check_Order_Proximity how a target rate for a pair, bank direction and rate set
        /// stands, and copies its five outputs into a new response.
        /// </summary>
        internal OrderProximityResp DB_Check_Order_Proximity( OrderProximityReq  Req)
        {
            
            try
            {
                SQL = new System.Text.StringBuilder();
                OrderProximityResp oResp = new OrderProximityResp();
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // Inputs sit at indexes 0 to 3 and the outputs at 4 to 8; the reads below depend
                // on this order.
                IDbDataParameter[] parms ={
                    new SqlParameter("@Bank_Direction", Req.Bank_Dir),
                     new SqlParameter("@Pair", Req.Ccy_Pair),
                    new SqlParameter("@Target_Rate", Req.Target_Rate),
                    new SqlParameter("@Rateset_Name", Req.Rateset_Name),
                    oConn.GetOUTParameter("@Executable",500,System.Data.DbType.String),
                    oConn.GetOUTParameter("@NearThreshold",500,System.Data.DbType.String),
                    oConn.GetOUTParameter("@FarThreshold",500,System.Data.DbType.String),
                    oConn.GetOUTParameter("@SuccessfulYN",500,System.Data.DbType.String),
                    oConn.GetOUTParameter("@FailedReason",500,System.Data.DbType.String)
                 
                };

                // An output left as DBNull becomes an empty string through ToString; a failed call
                // returns null instead of a response.
                if (oConn.ExecuteStoredProc("usp_Check_Order_Proximity", parms))
                {
                    oResp.Executable = parms[4].Value.ToString();
                    oResp.NearThreshold= parms[5].Value.ToString();
                    oResp.FarThreshold = parms[6].Value.ToString();
                    oResp.SuccessfulYN = parms[7].Value.ToString();
                    oResp.FailedReason= parms[8].Value.ToString();
                    return oResp;
                }

                return null;
            }
            catch (Exception exp)
            {
                throw exp;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Returns the active and auto-execute flags of each ORDER-class product mapped to the
        /// entity; an entity with no such mapping gives an empty table.
        /// </summary>
        internal DataTable DB_CheckSystemStatus(long EntityID)
        {
            try
            {
                SQL = new System.Text.StringBuilder();

                IDbDataParameter[] parms ={
                    new SqlParameter("@EntityID", EntityID)};


                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.Append(" Select EPM_ActiveYN,EPM_AutoExecuteYN from ");
                SQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName).Append(".dbo.Product_Class PC ").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(" Inner Join ");
                SQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName).Append(".dbo.Entity_Product_Mapping EPM ").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(" ON EPM.EPM_ProductId = PC.Product_Id ");
                SQL.Append("  WHERE Internal_Product_Class = 'ORDER'");
                SQL.Append("  And EPM.EPM_EntityId = @EntityID");

                return oConn.GetDataTable(SQL.ToString(), parms);

            }
            catch (Exception exp)
            {
                throw exp;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }

        }
        /// <summary>
        /// Loads one live, unfilled order with the fields needed to cancel and rebook it, including
        /// a resolved entry type.
        /// </summary>
        internal DataTable DB_GetOrderDetailsForCancelAndRebook(string OrderId)
        {
            try
            {
                SQL = new System.Text.StringBuilder();
                // The FROM clause below names dbo tables without a database, so they are read from
                // the database the accessor connects to.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] parms ={
                    oConn.GetINParameter("@OrderId", OrderId, System.Data.DbType.String)};

                // The outer CASE refines the inner one: an 'IfDone' order whose if-then leg has
                // tripped becomes 'OCO' when an if-then OCO is defined, otherwise its own
                // Order_Type; an untripped one stays 'IfDone', and other types pass through.
                SQL.AppendLine("SELECT CASE T1.OrderEntryType");
                SQL.AppendLine("WHEN 'IfDone'");
                SQL.AppendLine("THEN CASE ");
                SQL.AppendLine("WHEN IfThen_Tripped_YN = 'Y'");
                SQL.AppendLine("THEN CASE ");
                SQL.AppendLine("WHEN IfThen_OCO_Defined_YN = 'Y'");
                SQL.AppendLine("THEN 'OCO'");
                SQL.AppendLine("ELSE Order_Type");
                SQL.AppendLine("END");
                SQL.AppendLine("ELSE 'IfDone'");
                SQL.AppendLine("END");
                SQL.AppendLine("ELSE T1.OrderEntryType");
                SQL.AppendLine("END [OrderEntryType]");
                SQL.AppendLine(",OrderID");
                SQL.AppendLine(",Customer_ID");
                // The column is spelled OrderValidty_Type at both levels, so readers of this table
                // must use that exact name.
                SQL.AppendLine(",OrderValidty_Type");
                SQL.AppendLine(",ExpirydateTime");
                SQL.AppendLine(",Timezone");
                SQL.AppendLine(",Block_No");
                SQL.AppendLine(",Block_Type");
                SQL.AppendLine(",Leg_No");
                SQL.AppendLine(",Direction");
                SQL.AppendLine(",Order_Pair");
                SQL.AppendLine(",Order_Type");
                SQL.AppendLine(",MarketRate");
                SQL.AppendLine(",TargetRate");
                SQL.AppendLine(",OrderAmount");
                SQL.AppendLine(",Main_OCO_Defined_YN");
                SQL.AppendLine(",Main_OCO_Tripped_YN");
                SQL.AppendLine(",IfThen_Defined_YN");
                SQL.AppendLine(",IfThen_OCO_Defined_YN");
                SQL.AppendLine(",IfThen_Tripped_YN");
                SQL.AppendLine(",IfThen_OCO_Tripped_YN");
                SQL.AppendLine(",Spread");
                SQL.AppendLine(",Amount2");
                SQL.AppendLine(",TargetCover");
                SQL.AppendLine("FROM (");
                // If-then takes priority over OCO; for example IfThen_Defined_YN 'Y' with
                // Main_OCO_Defined_YN 'Y' yields 'IfDone', and the outer CASE then decides from
                // the trip flags.
                SQL.AppendLine("SELECT CASE ");
                SQL.AppendLine("WHEN OM.IfThen_Defined_YN = 'Y'");
                SQL.AppendLine("THEN 'IfDone'");
                SQL.AppendLine("WHEN OM.Main_OCO_Defined_YN = 'Y'");
                SQL.AppendLine("THEN 'OCO'");
                SQL.AppendLine("ELSE OD.Order_Type");
                SQL.AppendLine("END [OrderEntryType]");
                SQL.AppendLine(",OM.OrderID");
                SQL.AppendLine(",OM.Customer_ID");
                SQL.AppendLine(",OD.ordervalidity_type [OrderValidty_Type]");
                SQL.AppendLine(",OD.ExpirydateTime");
                SQL.AppendLine(",Timezone");
                SQL.AppendLine(",OD.Block_No");
                SQL.AppendLine(",OD.Block_Type");
                SQL.AppendLine(",OD.Leg_No");
                // Only 'B' maps to Buy; any other value, including null, becomes Sell.
                SQL.AppendLine(",CASE OD.Order_Dir");
                SQL.AppendLine("WHEN 'B'");
                SQL.AppendLine("THEN 'Buy'");
                SQL.AppendLine("ELSE 'Sell'");
                SQL.AppendLine("END [Direction]");
                SQL.AppendLine(",OD.Order_Pair");
                SQL.AppendLine(",OD.Order_Type");
                SQL.AppendLine(",OD.Spot_Ref [MarketRate]");
                SQL.AppendLine(",OD.Watch_Level1 [TargetRate]");
                SQL.AppendLine(",OD.Amount1 [OrderAmount]");
                SQL.AppendLine(",OM.Main_OCO_Defined_YN");
                SQL.AppendLine(",OM.Main_OCO_Tripped_YN");
                SQL.AppendLine(",OM.IfThen_Defined_YN");
                SQL.AppendLine(",OM.IfThen_OCO_Defined_YN");
                SQL.AppendLine(",OM.IfThen_Tripped_YN");
                SQL.AppendLine(",OM.IfThen_OCO_Tripped_YN");
                SQL.AppendLine(",OD.SM_SPOTMargin [Spread]");
                SQL.AppendLine(",OD.Amount2");
                SQL.AppendLine(",OD.Watch_Level2 [TargetCover]");
                SQL.AppendLine("FROM dbo.Order_Master OM WITH (NOLOCK)");
                SQL.AppendLine("INNER JOIN dbo.Order_Details OD WITH (NOLOCK) ON OM.OrderID = OD.OrderID");
                // Only orders that expire later than now, are active, are OPEN or PASSIVE, and are
                // UNFILLED or have no fill status qualify, so an order outside these yields an
                // empty table.
                SQL.AppendLine("WHERE CONVERT(DATETIME, OM.Expiry) > GETDATE()");
                SQL.AppendLine("AND OM.Active_YN = 'Y'");
                SQL.AppendLine("AND OD.Order_Status IN ('OPEN','PASSIVE')");
                SQL.AppendLine("AND COALESCE(OD.Order_Fill_Status, 'UNFILLED') = 'UNFILLED'");
                SQL.AppendLine("AND OM.OrderID = @OrderId");
                SQL.AppendLine(") T1");

                return oConn.GetDataTable(SQL.ToString(), parms);
            }
            catch (Exception exp)
            {
                throw exp;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }

        }
        /// <summary>
        /// Cancels one order with a reason and login through CancelFXOrders and returns the
        /// procedure's success flag; the order ID string is bound with an Int64 type.
        /// </summary>
        internal bool DB_CancelFXOrders(string OrderId, string CancellationReason, string LoginId)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] parms ={
                oConn.GetINParameter("@OrderId",OrderId,System.Data.DbType.Int64),
                oConn.GetINParameter("@CancellationReason",CancellationReason,System.Data.DbType.String),
                oConn.GetINParameter("@LoginId",LoginId,System.Data.DbType.String)
                };

                return oConn.ExecuteStoredProc("CancelFXOrders", parms);

            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Lists a pair's zones in ascending order of lower limit, which is returned as ZoneLimit.
        /// </summary>
        internal DataTable DB_GetZonesForPair(string PairCode)
        {
            try
            {
                // These locals hide the SQL and oConn fields, so this method leaves the shared
                // fields untouched and needs no finally block.
                System.Text.StringBuilder SQL = new System.Text.StringBuilder();

                SQL.Append(" SELECT OZ_ZoneID [ZoneID], OZ_ZoneName [ZoneName], OZ_PairCode [PairCode], OZ_LowerZoneLimit [ZoneLimit] FROM ");
                SQL.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..OrderZones WITH(NOLOCK)");
                SQL.Append(" WHERE OZ_PairCode = @PairCode ");
                SQL.Append(" ORDER BY OZ_LowerZoneLimit");

                List<IDbDataParameter> Parameterlst = new List<IDbDataParameter>();

                IFINIQDBAccess oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                Parameterlst.Add(oConn.GetINParameter("@PairCode", PairCode, DbType.String));
                return oConn.GetDataTable(SQL.ToString(), Parameterlst.ToArray());
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }


        /// <summary>
        /// Deletes a zone only when ID, name, lower limit and pair all match, and returns the
        /// affected row count, so 0 means nothing matched.
        /// </summary>
        internal int DB_DeleteZone(int ZoneID , string ZoneName, float ZoneLimit, string PairCode)
        {
            try
            {
                System.Text.StringBuilder SQL = new System.Text.StringBuilder();

                SQL.Append(" DELETE FROM ");
                SQL.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..OrderZones WITH(ROWLOCK)");
                SQL.Append(" WHERE OZ_ZoneID = @OZ_ZoneID AND OZ_ZoneName = @OZ_ZoneName AND OZ_LowerZoneLimit = @OZ_LowerZoneLimit AND OZ_PairCode =  @OZ_PairCode");
                List<IDbDataParameter> Parameterlst = new List<IDbDataParameter>();
                IFINIQDBAccess oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                Parameterlst.Add(oConn.GetIntParameter("@OZ_ZoneID", ZoneID));
                Parameterlst.Add(oConn.GetINParameter("@OZ_ZoneName", ZoneName, DbType.String));
                // The float limit is widened to double, so the comparison uses the float's exact
                // value; 1.25f becomes 1.25 and matches a stored 1.25.
                Parameterlst.Add(oConn.GetDoubleParameter("@OZ_LowerZoneLimit", (double)ZoneLimit));
                Parameterlst.Add(oConn.GetINParameter("@OZ_PairCode", PairCode, DbType.String));

                int Result = 0;

                oConn.ExecuteSQL(SQL.ToString(), Parameterlst.ToArray(),ref Result); 
                return Result;
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        /// <summary>
        /// Update text for one zone by ID; only name and lower limit change, and the parameter
        /// names must match those from GetUpdateParams.
        /// </summary>
        private string UpdateZoneSQL() {

            System.Text.StringBuilder MyQuery = new System.Text.StringBuilder();

            MyQuery.Append(" UPDATE ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..OrderZones WITH(ROWLOCK)");
            MyQuery.Append(" SET OZ_ZoneName = @ZoneName, OZ_LowerZoneLimit = @ZoneLimit ");
            MyQuery.Append(" WHERE OZ_ZoneID = @ZoneID ");
           
            return MyQuery.ToString();
            
        }

        /// <summary>
        /// Insert text for one zone; OZ_ZoneID is left out of the column list, so its value comes
        /// from the table's own definition, and the parameter names must match GetInsertParams.
        /// </summary>
        private string InsertZoneSQL()
        {
            System.Text.StringBuilder MyQuery = new System.Text.StringBuilder();

            MyQuery.Append(" INSERT INTO ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..OrderZones ");
            MyQuery.Append(" (OZ_ZoneName , OZ_LowerZoneLimit, OZ_PairCode) ");
            MyQuery.Append(" VALUES ");
            MyQuery.Append(" (@ZoneName , @ZoneLimit, @PairCode) ");

            return MyQuery.ToString();

        }

        /// <summary>
        /// Applies all zone updates and then all inserts inside one transaction and reports counts;
        /// both arrays must be non-null, so pass empty arrays for no work.
        /// </summary>
        internal PelroRioCommonResponse DB_UpdateZones(OrderZoneDef[] ModifiedZones , OrderZoneDef[] AddedZones)
        {
            int iUpdateZoneResult = 0, iInsertZoneResult = 0, iResult = 0;
            IFINIQDBAccess oConn = null;
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oConn.BeginTransaction(OnErrorAction.RollBack);
                for (int i = 0; i < ModifiedZones.Length; i++)
                {
                    // iResult is passed by reference, so it is cleared before each statement to
                    // keep one row count from leaking into the next sum.
                    iResult = 0;
                    oConn.ExecuteSQL(UpdateZoneSQL(), GetUpdateParams(ModifiedZones[i].ZoneID, ModifiedZones[i].ZoneName, ModifiedZones[i].ZoneLimit, oConn), ref iResult);
                    iUpdateZoneResult += iResult;
                }

                for (int i = 0; i < AddedZones.Length; i++)
                {
                    iResult = 0;
                    oConn.ExecuteSQL(InsertZoneSQL(), GetInsertParams(AddedZones[i].PairCode , AddedZones[i].ZoneName, AddedZones[i].ZoneLimit, oConn), ref iResult);
                    iInsertZoneResult += iResult;
                }

                // The commit comes before the message is built, so the counts describe committed
                // changes; for example 2 rows updated out of 3 zones gives "2 of 3 zones updated
                // successfully!".
                oConn.CommitTransaction(OnErrorAction.RollBack, true);

                PelroRioCommonResponse PelroRioResp = new PelroRioCommonResponse() { Status = DataContracts.Enums.Com.PelroRioProcessStatus.Success }; 
                System.Text.StringBuilder CommonRespMsg = new System.Text.StringBuilder();
                // A count of zero adds no line, so when nothing changed the status is still
                // Success with an empty message.
                if (iUpdateZoneResult > 0)
                {
                    CommonRespMsg.AppendLine(iUpdateZoneResult.ToString() + " of " + ModifiedZones.Length.ToString() + " zones updated successfully!");
                }

                if (iInsertZoneResult > 0)
                {
                    CommonRespMsg.AppendLine(iInsertZoneResult.ToString() + " of " + AddedZones.Length.ToString() + " zones added successfully!");
                }

                PelroRioResp.ResponseMessage = CommonRespMsg.ToString();

                return PelroRioResp;
            }
            catch (Exception exp)
            {
                // oConn is null only if the factory failed, in which case no transaction was
                // opened and nothing is rolled back.
                if (oConn != null)
                    oConn.RollBackTransaction(true);
                throw exp;
            }

        }

        /// <summary>
        /// Builds parameters for InsertZoneSQL; the limit is widened from float to double as in
        /// DB_DeleteZone.
        /// </summary>
        private IDbDataParameter[] GetInsertParams(string PairCode, string ZoneName, float ZoneLimit, IFINIQDBAccess oDBAccess)
        {
            List<IDbDataParameter> Parameterlst = new List<IDbDataParameter>();

            Parameterlst.Add(oDBAccess.GetINParameter("@PairCode", PairCode, DbType.String));
            Parameterlst.Add(oDBAccess.GetINParameter("@ZoneName", ZoneName, DbType.String));
            Parameterlst.Add(oDBAccess.GetDoubleParameter("@ZoneLimit", (double)ZoneLimit));


            return Parameterlst.ToArray();
        }

        /// <summary>
        /// Builds parameters for UpdateZoneSQL; the zone is identified by ID alone.
        /// </summary>
        private IDbDataParameter[] GetUpdateParams(int ZoneID, string ZoneName, float ZoneLimit, IFINIQDBAccess oDBAccess)
        {
            List<IDbDataParameter> Parameterlst = new List<IDbDataParameter>();

            Parameterlst.Add(oDBAccess.GetIntParameter("@ZoneID", ZoneID));
            Parameterlst.Add(oDBAccess.GetINParameter("@ZoneName", ZoneName, DbType.String));
            Parameterlst.Add(oDBAccess.GetDoubleParameter("@ZoneLimit", (double)ZoneLimit));

            return Parameterlst.ToArray();
        }
        /// <summary>
        /// Returns the verified, active cancellation reasons marked for CANCEL, using local
        /// variables so the shared fields stay unchanged.
        /// </summary>
        internal DataTable DBGetCancellationReason()
        {
            IFINIQDBAccess oConn = null;
            System.Text.StringBuilder SQL = null;
            try
            {
                SQL = new System.Text.StringBuilder();
                // The local oConn was just set to null, so this branch always obtains a new
                // accessor.
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine("select verified_Cancel_Reason from ");
                SQL.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Cancellation_Reason WITH (NOLOCK)");
                SQL.Append(" where verified_Applicable ='CANCEL' and ActiveYN ='Y' and verifiedYN='Y'"); 

                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception exp)
            {
                throw exp;
            }



        }

    }
}
