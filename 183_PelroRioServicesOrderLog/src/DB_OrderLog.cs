/*
 * Reads and updates FX order data for the order log: orders, order legs, the FX order log,
 * currency pairs, dealers, workflow buttons and tokens. Each method builds SQL text in the shared
 * SQL builder, binds values as string IN parameters through an IFINIQDBAccess accessor held in
 * oConn, and returns a DataTable, the first cell as a string, or a bool from an update or stored
 * procedure. Every method with a finally block clears oConn and SQL on exit, so the next call's
 * null check opens a fresh accessor. Several reads and one update pick the same Order_Details row
 * by order, direction, block type, leg number, watch pair and entity.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.OrderLog
{
    /// <summary>
    /// Keeps no data between calls. The fields hold per-call working state, and the finally blocks
    /// reset them.
    /// </summary>
    class DB_OrderLog
    {
        /// <summary>
        /// Rebuilt at the start of each method and set to null in each finally. A method's text
        /// never carries into the next call.
        /// </summary>
        private StringBuilder SQL;
        private StringBuilder strSQL;
        /// <summary>
        /// Accessor for the current call only. Most methods create it when null, and every finally
        /// sets it back to null.
        /// </summary>
        private IFINIQDBAccess oConn;

        /// <summary>
        /// Gets table of <see cref="DataTable"/>.
        /// </summary>
        /// <param name="EntityID">Entity Id representing country code</param>
        /// <param name="FromDate">FromDate </param>
        /// <param name="ToDate">ToDate </param>
        /// <param name="ccy">ccy </param>
        /// <returns></returns>
        /** Method to bind Grid Data*/
        internal DataTable DB_DisplayGridData(String EntityID, String FromDate, String ToDate, String ccy)
        {
            // Returns one row per Order_Master record for the entity, created within the date
            // range, with the customer's name joined in. Passing "All" as ccy drops the pair
            // filter.
            DataTable objDataTable = null;
            IDbDataParameter[] objDbParameters = null;

            try
            {
                SQL = new StringBuilder();
                // Because every finally clears oConn, this check is normally true, and each call
                // gets an accessor for the common database.
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // Slots follow the order of the binding below. Slot 3 is filled only when a
                // specific pair is requested.
                objDbParameters = new IDbDataParameter[4];
                 


                // The leading commas and spaces in each fragment keep the concatenated column list
                // valid SQL. Removing one would fuse two column names.
                SQL.Append("SELECT OM.OM_ID ");
                SQL.Append(",OM.OrderID ");
                SQL.Append(",OM.Customer_ID ");
                SQL.Append(",OM.RM_ID ");
                SQL.Append(",OM.Expiry");
                SQL.Append(", OM.Order_Expiry_At");
                SQL.Append(", OM.OM_Status ");
                SQL.Append(",OM.Active_YN ");
                SQL.Append(",OM.Main_OCO_Defined_YN ");
                SQL.Append(" , OM.Main_OCO_Tripped_YN ");
                SQL.Append(",OM.IfThen_Defined_YN ");
                SQL.Append(", OM.IfThen_Tripped_YN ");
                SQL.Append(",OM.Then_Triggered_YN ");
                SQL.Append(" ,OM.IfThen_OCO_Defined_YN ");
                SQL.Append(",OM.IfThen_OCO_Tripped_YN ");
                SQL.Append(",OM.comm_Medium ");
                SQL.Append(",OM.Call_Email ");
                SQL.Append(",OM.Client_Type ");
                SQL.Append(",OM.DRM_ID ");
                SQL.Append(",OM.Remark ");                
                SQL.Append(", OM.Order_Created_By ");
                SQL.Append(",OM.Order_Created_At ");
                SQL.Append(" ,OM.Order_Confirmed_By ");
                SQL.Append(",OM.Order_Confirmed_At ");
                SQL.Append(",OM.Order_Amended_By ");
                SQL.Append(",OM.Order_Amended_At ");
                SQL.Append(" ,OM.Order_Deleted_By ");
                SQL.Append(",OM.Order_Deleted_At ");
                SQL.Append(", OM.Order_Verified_By ");
                SQL.Append(",OM.Order_Verified_At ");
                SQL.Append(" ,OM.InternalOrder_Confirmed_By ");
                SQL.Append(",OM.InternalOrder_Confirmed_At ");
                SQL.Append(" ,OM.ExternalOrder_Confirmed_By ");
                SQL.Append(", OM.ExternalOrder_Confirmed_At ");
                SQL.Append(" ,OM.Misc1");
                SQL.Append(",OM.Misc2");
                SQL.Append(",OM.Misc3");
                SQL.Append(",OM.Misc4");
                SQL.Append(",OM.Misc5 ");
                SQL.Append(" ,CD.CustomerName ");
                // Catalog names come from PELRORIO_DBN, so the same text runs against whichever
                // databases are configured. The WNLC hint goes after every table read in this
                // file.
                SQL.Append(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..[Order_Master] OM " + DB_Com_Methods.WNLC());
                SQL.Append("," + PELRORIO_DBN.Instance().CustomerDbName + "..[CustomerDetails] CD " + DB_Com_Methods.WNLC());

                // This comma join plus the equality makes an inner join, so an order with no
                // CustomerDetails row is left out of the result.
                SQL.Append(" Where OM.Customer_ID=CD.CustomerID  ");
                // The test is case-sensitive: "All" skips the filter, but "all" is bound as a pair
                // value. EXISTS keeps one row per order even when several legs carry the pair.
                if (ccy != "All")
                    SQL.Append("AND EXISTS (SELECT 1 FROM " + PELRORIO_DBN.Instance().CommonDBName + "..[Order_Details] OD " + DB_Com_Methods.WNLC() + " WHERE OD.OM_ID = OM.OM_ID AND OD.Watch_Pair =@ccy) ");
                // Style 101 formats the timestamp as text holding only the date, and the outer
                // CONVERT turns it back into a DATE. The time of day is dropped, so an order
                // created late on the ToDate still falls inside the inclusive BETWEEN. The string
                // parameters must be in a form SQL Server can convert to DATE.
                SQL.Append(" AND CONVERT(DATE, CONVERT(varchar(11), OM.Order_Created_At, 101)) BETWEEN CONVERT(DATE, @FromDate) AND CONVERT(DATE, @ToDate) ");
                // Restricts results to one entity. Orders that share an OrderID under other
                // entities are not returned.
                SQL.Append(" AND OM.OM_Entity_Id = @EntityID ");
                // Newest OrderID first.
                SQL.Append("  Order by OM.OrderID desc ");

               
                // Parameter names must match the @ placeholders in the text above. All values go
                // in as strings, and SQL Server converts them where they are compared.
                objDbParameters[0] = oConn.GetINParameter("@FromDate", FromDate, DbType.String);
                objDbParameters[1] = oConn.GetINParameter("@ToDate", ToDate, DbType.String);
                objDbParameters[2] = oConn.GetINParameter("@EntityID", EntityID, DbType.String);
                // Mirrors the condition that added @ccy to the text, so the placeholder and its
                // parameter are present together or absent together.
                if (ccy != "All")
                    objDbParameters[3] = oConn.GetINParameter("@ccy", ccy.ToString(), DbType.String);

                // The SQL text and parameter array are handed to the accessor together, and the
                // resulting table is what the caller receives.
                objDataTable = oConn.GetDataTable(SQL.ToString(), objDbParameters);
                
                return objDataTable;
            }
            catch (Exception Exce)
            {
                // A bare rethrow keeps the original exception and its stack trace.
                throw;
            }
            finally
            {
                // Clearing the fields here runs on success and on failure alike, so no accessor or
                // builder outlives the call.
                SQL = null;
                oConn = null;
                objDbParameters = null;
                if (objDataTable != null)
                    ((IDisposable)objDataTable).Dispose();
            }
        }
        /// <summary>
        /// gets Expanded  of <see cref="DataTable"/>.
        /// </summary>
        /// <param name="EntityID">entity ID</param>
        /// <param name="OM_ID">entity ID</param>
        /// <param name="fromDate">fromDate</param>
        /// <param name="ToDate">ToDate</param>
        /// <param name="ccy">ccy</param>
        /// <returns></returns>
        /** Method to bind Expanded Details*/
        internal DataTable DBOrderLog_expandedDetails(string EntityID, string OM_ID, string fromDate, string ToDate, string ccy)
        {
            // Returns the legs of one order (OM_ID) that fall within the entity and date range,
            // with decimal settings looked up for the pair and both currencies.
            DataTable dt = new DataTable("DtFillGridDetail");
            // Assigned without a null check, so this method always opens its own accessor on the
            // common database.
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] objDbParameters = null;
            // Five slots. Slot 4 is set only when a specific pair is requested.
            objDbParameters = new IDbDataParameter[5];
            SQL = new StringBuilder();
            try
            {


                SQL.AppendLine("SELECT ");
                // Any Order_Dir other than 'B' is shown as 'Sell'.
                SQL.AppendLine(" Case when OD.Order_Dir='B' then 'Buy' else 'Sell' end as Direction ,");
                // The first true branch wins. An order with both IfThen flags 'Y' shows as
                // 'IfThenOCO'. With neither flag, direction 'B' and Order_Type 'Limit', the result
                // is 'Buy Limit', because the trailing space in 'Buy ' separates the words.
                SQL.AppendLine(" CASE WHEN OM.IfThen_OCO_Defined_YN='Y' THEN 'IfThenOCO' ");
                SQL.AppendLine(" WHEN OM.IfThen_Defined_YN='Y' THEN 'IfThen' ");
                SQL.AppendLine(" ELSE Case when OD.Order_Dir='B' then 'Buy ' else 'Sell ' END + OD.Order_Type END AS Order_Type , ");
                // The raw leg type stays available under Order_Leg, because the Order_Type column
                // above may hold the combined label instead.
                SQL.AppendLine(" OD.Order_Type as Order_Leg ,");
                SQL.AppendLine(" OD.OD_ID ,");
                SQL.AppendLine(" OD.OrderID ,");
                SQL.AppendLine(" OD.Order_Dir ,");
                SQL.AppendLine(" OD.Block_No ,");
                SQL.AppendLine(" OD.Leg_No,");
                SQL.AppendLine(" OD.Block_Type,");
                SQL.AppendLine(" OD.Deal_Pair,");
                SQL.AppendLine(" OD.Watch_Pair ,");
                SQL.AppendLine(" OD.Watch_Type  ,");
                SQL.AppendLine(" OD.Deal_Watch_Mismatch_YN  ,");
                SQL.AppendLine(" OD.Order_Type  ,");
                SQL.AppendLine(" OD.Timezone  ,");
                SQL.AppendLine(" OD.Spot_Ref  ,");
                SQL.AppendLine(" OD.Fill_Rate   ,");
                SQL.AppendLine(" OD.Watch_Level1  ,");
                SQL.AppendLine(" OD.Watch_Level2 ,");
                SQL.AppendLine(" OD.Amount1 ,");
                SQL.AppendLine(" OD.Amount2 ,");
                SQL.AppendLine(" OD.Trade_ID ,");
                SQL.AppendLine(" OD.AutoExecute_YN ,");
                SQL.AppendLine(" OD.Order_Status , ");
                SQL.AppendLine(" OD.Ready_YN , ");
                SQL.AppendLine(" OD.Trigger_Status  ,");
                SQL.AppendLine(" OD.Order_Created_By , ");
                SQL.AppendLine(" OD.Order_Created_At , ");
                SQL.AppendLine(" OD.Order_Triggered_By , ");
                SQL.AppendLine(" OD.Order_Triggered_At , ");
                SQL.AppendLine(" OD.Order_Filled_By , ");
                SQL.AppendLine(" OD.Order_Filled_At , ");
                SQL.AppendLine(" OD.Order_Cancelled_By , ");
                SQL.AppendLine(" OD.Order_Cancelled_At , ");
                SQL.AppendLine(" OD.Order_Updated_By , ");
                SQL.AppendLine(" OD.Order_Updated_At , ");
                SQL.AppendLine(" OD.Misc1, ");
                SQL.AppendLine(" OD.Misc2, ");
                SQL.AppendLine(" OD.Misc3, ");
                SQL.AppendLine(" OD.Misc4, ");
                SQL.AppendLine(" OD.Misc5, ");
                // AD1 and AD2 are two aliases of the same AssetDef table, one for each currency of
                // the pair.
                SQL.AppendLine(" AD1.DecimalAmount as [DecimalAmount1], ");
                SQL.AppendLine(" AD2.DecimalAmount as [DecimalAmount2], ");
                SQL.AppendLine(" CDef.DecimalRate as [DecimalRate] ");
                // All five sources are comma-joined. The WHERE conditions below act as inner
                // joins, so a leg whose pair or currencies have no definition row is left out.
                SQL.AppendLine("From " + PELRORIO_DBN.Instance().CommonDBName + "..[Order_Details] OD" + DB_Com_Methods.WNLC());
                SQL.AppendLine("," + PELRORIO_DBN.Instance().CommonDBName + "..[Order_Master] OM" + DB_Com_Methods.WNLC());
                SQL.AppendLine("," + PELRORIO_DBN.Instance().DefinitionDBName + "..[CrossDef] CDef" + DB_Com_Methods.WNLC());
                SQL.AppendLine("," + PELRORIO_DBN.Instance().DefinitionDBName + "..[AssetDef] AD1" + DB_Com_Methods.WNLC());
                SQL.AppendLine("," + PELRORIO_DBN.Instance().DefinitionDBName + "..[AssetDef] AD2" + DB_Com_Methods.WNLC());

                SQL.AppendLine(" WHERE");
                // Picks the single order by master id and ties its legs to it.
                SQL.AppendLine("OM.OM_ID =@OM_ID ");
                SQL.AppendLine("AND OM.OM_ID = OD.OM_ID ");
                SQL.AppendLine("AND CDef.Code = OD.Watch_Pair ");
                // LEFT and RIGHT take three characters each. For a six-character pair such as
                // EURUSD, AD1 matches EUR and AD2 matches USD.
                SQL.AppendLine("AND AD1.Code=Left(OD.Watch_Pair,3) ");
                SQL.AppendLine("AND AD2.Code=Right(OD.Watch_Pair,3) ");
                // Same "All" rule as the grid query: any other value, including a differently
                // cased "all", filters on the watch pair.
                if (ccy != "All")
                    SQL.AppendLine("AND OD.Watch_Pair =@ccy ");
                SQL.AppendLine(" AND OD.OD_Entity_Id = @EntityID  ");
                // Uses the leg's own creation date, not the master's, with the same style-101
                // truncation. Rows come back in OD_ID order.
                SQL.AppendLine(" AND CONVERT(DATE, CONVERT(varchar(11), OD.Order_Created_At, 101)) BETWEEN CONVERT(DATE, @FromDate) AND CONVERT(DATE, @ToDate) ORDER BY OD.OD_ID ");
                
                        
                // The placeholder in the text is @FromDate, while the name given here is
                // @fromDate.
                objDbParameters[0] = oConn.GetINParameter("@OM_ID", OM_ID, DbType.String);
                objDbParameters[1] = oConn.GetINParameter("@fromDate", fromDate, DbType.String);
                objDbParameters[2] = oConn.GetINParameter("@ToDate", ToDate, DbType.String);
                objDbParameters[3] = oConn.GetINParameter("@EntityID", EntityID, DbType.String);
                if (ccy != "All")
                    objDbParameters[4] = oConn.GetINParameter("@ccy", ccy.ToString(), DbType.String);

                return oConn.GetDataTable(SQL.ToString(), objDbParameters);
            }
            catch (Exception Exce)
            {
                // Callers receive the innermost exception rather than the outer one.
                throw Exce.GetBaseException();
            }
            finally
            {
                SQL = null;
                objDbParameters = null;
                oConn = null;
                dt.Dispose();
            }
        }

        /// <summary>
        /// gets table of <see cref="DataTable"/> with currency pair
        /// </summary>
        /// <returns></returns>
        /** Method to bind DB_OrderLog_currencyPair*/
        internal DataTable DBOrderLog_currencyPair()
        {
            // Lists the active standard FX currency pairs from CrossDef, sorted by Code.
            DataTable dt = new DataTable("dtCurrencyPair");
            try
            {
                SQL = new StringBuilder();
                // This method targets the definition database. The cross-database name in the
                // query picks the catalog either way.
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                SQL.AppendLine(" SELECT ID ,Code ,AssetOrder ,TypeMarket ,ActivationFlag ,Asset2,Asset1 FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..[CrossDef] ");
                // AppendLine has already ended the table line, so this suffix starts the next line
                // of the statement.
                SQL.Append(DB_Com_Methods.WNLC());
                // All three filters are fixed literals. Only pairs with AssetOrder 'Standard',
                // TypeMarket 'FX' and ActivationFlag 1 appear.
                SQL.AppendLine(" WHERE AssetOrder = 'Standard'");
                SQL.AppendLine(" AND TypeMarket = 'FX' AND ActivationFlag=1");
                SQL.AppendLine("Order By Code");
                // No parameters are needed, because nothing in the text comes from the caller.
                dt = oConn.GetDataTable(SQL.ToString());
                return dt;
            }
            catch (Exception ex)
            {
                throw ex.GetBaseException();
            }
            finally
            {
                oConn = null;
                SQL = null;
                if (dt != null)
                    dt.Dispose();
            }
        }

        /// <summary>
        /// Gets table of <see cref="DataTable"/> with FX Order Log Data
        /// </summary>
        /// <param name="FromDate">From Date</param>
        /// <param name="ToDate">To Date</param>
        /// <param name="ccy">Currency Pair</param>
        /// /// <param name="EntityID">EntityID</param>
        /// <returns></returns>
        /** Method to bind data from table FX_Order_Log*/
        internal DataTable DBFxOrderLogData(String FromDate, String ToDate, String ccy, String EntityID)
        {
            // Returns every column of FX_Order_Log for the entity and creation-date range,
            // optionally limited to one pair, newest OrderID first.
            DataTable dt = new DataTable("DtFillGridDetail");
            IDbDataParameter[] objDbParameters = null;
            try
            {
                SQL = new StringBuilder();
                objDbParameters = new IDbDataParameter[4];
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // SELECT * passes through whatever columns FX_Order_Log holds, so callers depend
                // on the table's current shape.
                SQL.AppendLine(" Select *  from " + PELRORIO_DBN.Instance().CommonDBName + "..[FX_Order_Log] ");
                SQL.Append(DB_Com_Methods.WNLC());
				// Same date truncation as the other range queries. The bounds are inclusive, and
				// each arrives as a string converted to DATE.
				SQL.AppendLine(" Where CONVERT(DATE, CONVERT(varchar(11), Order_Created_At, 101)) BETWEEN CONVERT(DATE, @FromDate) AND CONVERT(DATE, @ToDate)  ");
                // Here the pair column is Pair, not Watch_Pair. "All" skips the filter.
                if (ccy != "All")
                    SQL.AppendLine("AND Pair =@ccy ");
                // The entity filter and the ordering come after the optional pair clause, so the
                // AND chain stays valid with or without it.
                SQL.AppendLine("AND EntityID =@EntityID Order by OrderID desc ");

                objDbParameters[0] = oConn.GetINParameter("@FromDate", FromDate, DbType.String);
                objDbParameters[1] = oConn.GetINParameter("@ToDate", ToDate, DbType.String);
                // Slot 2 stays empty when "All" is passed, matching the text, which then has no
                // @ccy.
                if (ccy != "All")
                    objDbParameters[2] = oConn.GetINParameter("@ccy", ccy.ToString(), DbType.String);
                objDbParameters[3] = oConn.GetINParameter("@EntityID", EntityID, DbType.String);

                dt = oConn.GetDataTable(SQL.ToString(), objDbParameters);
                return dt;
            }
            catch (Exception ex)
            {
                throw ex.GetBaseException();
            }
            finally
            {
                oConn = null;
                SQL = null;
                if (dt != null)
                    dt.Dispose();
            }
        }

        /// <summary>
        /// Updates FX OrderLog
        /// </summary>
        /// <returns></returns>
        /** Method to update the rate when order is triggered */
        internal bool DB_UpdateFxOrderLog(DC_FxOrderLogDetails strAddQueue)
        {
            // Updates order and deal status for one triggered leg through a stored procedure,
            // without an explicit transaction in this method.
            bool status = false;
            IDbDataParameter[] objDbParameters = null;
            try
            {
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                
                // Seven values, in the order the stored procedure receives them here by name.
                objDbParameters = new IDbDataParameter[7];

               

                // Each member of the details object is turned into a string before binding,
                // whatever its declared type.
                objDbParameters[0] = oConn.GetINParameter("@OrderID", strAddQueue.OrderID.ToString(), DbType.String);
                objDbParameters[1] = oConn.GetINParameter("@Fill_Rate", strAddQueue.Fill_Rate.ToString(), DbType.String);
                objDbParameters[2] = oConn.GetINParameter("@OrderStatus", strAddQueue.Order_Status.ToString(), DbType.String);
                objDbParameters[3] = oConn.GetINParameter("@OrderRemaining", strAddQueue.OrderRemaining.ToString(), DbType.String);
                objDbParameters[4] = oConn.GetINParameter("@LoginID", strAddQueue.LoginID.ToString(), DbType.String);
                objDbParameters[5] = oConn.GetINParameter("@BlockType", strAddQueue.Block_Type.ToString(), DbType.String);
                objDbParameters[6] = oConn.GetINParameter("@Leg_No", strAddQueue.Leg_No.ToString(), DbType.String);

                // The method returns true only when the accessor reports success for
                // usp_UpdateOrderAndDealStatus.
                if (oConn.ExecuteStoredProc("usp_UpdateOrderAndDealStatus", objDbParameters))
                    status = true;
                else
                    status = false;
                

                // Equivalent to returning status directly.
                if (status == true)
                {                 
                    return true;
                }
                else
                    return false;
            }
            catch (Exception Exe)
            {
                throw Exe.GetBaseException();
            }
            finally
            {
                objDbParameters = null;
                oConn = null;
            }
        }

        /// <summary>
        /// Update order details
        /// </summary>
        /// <returns></returns>
        /** This function updates trade id for an execuetd trade */
        internal bool DB_UpdateTradeExecutedYN(DC_FxOrderLogDetails strAddQueue)
        {

            // Marks one leg as executed with its trade id, inside a transaction that is committed
            // on success and rolled back when the update reports failure.
            bool status = false;
            IDbDataParameter[] objDbParameters = null;
            SQL = new StringBuilder();
            strSQL = new StringBuilder();
            try
            {
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // The transaction starts before the UPDATE, so the commit or rollback below covers
                // exactly this one statement.
                oConn.BeginTransaction(OnErrorAction.RollBack);
                objDbParameters = new IDbDataParameter[7];
               
                // The DB_Com_Methods.WRLC() suffix follows the updated table here, where the read
                // queries use WNLC.
                SQL.AppendLine("Update " + PELRORIO_DBN.Instance().CommonDBName + "..[Order_Details]" + DB_Com_Methods.WRLC());
                SQL.AppendLine("Set ");
                SQL.AppendLine("Trade_ID = @TradeID ,");
                // Besides storing the trade id, the UPDATE sets AutoExecute_YN to 'Y' and
                // Order_Status to 'EXECUTED'. DB_DealExecutedStatus and DB_OrderStatus read these
                // columns back.
                SQL.AppendLine("AutoExecute_YN = 'Y' , ");
                SQL.AppendLine("Order_Status = 'EXECUTED' ");
                SQL.AppendLine(" WHERE");
                // Six conditions identify the leg: order, direction, block type, leg number, pair
                // and entity. Every row matching all six is updated.
                SQL.AppendLine("OrderID =@OrderID ");
                SQL.AppendLine(" AND Order_Dir = @OrderDir  ");
                SQL.AppendLine(" AND Block_Type = @BlockType  ");
                SQL.AppendLine(" AND Leg_No = @LegNo  ");
                SQL.AppendLine(" AND Watch_Pair = @Pair ");
                SQL.AppendLine(" AND OD_Entity_Id = @ODEntityId  ");

                // Parameter names here must match the placeholders above. The details object
                // supplies every key as a string.
                objDbParameters[0] = oConn.GetINParameter("@TradeID", strAddQueue.Trade_ID.ToString(), DbType.String);
                objDbParameters[1] = oConn.GetINParameter("@OrderID", strAddQueue.OrderID.ToString(), DbType.String);
                objDbParameters[2] = oConn.GetINParameter("@OrderDir", strAddQueue.Direction.ToString(), DbType.String);
                objDbParameters[3] = oConn.GetINParameter("@BlockType", strAddQueue.Block_Type.ToString(), DbType.String);
                objDbParameters[4] = oConn.GetINParameter("@LegNo", strAddQueue.Leg_No.ToString(), DbType.String);
                objDbParameters[5] = oConn.GetINParameter("@Pair", strAddQueue.Pair.ToString(), DbType.String);
                objDbParameters[6] = oConn.GetINParameter("@ODEntityId", strAddQueue.OD_Entity_Id.ToString(), DbType.String);




                // A false return from ExecuteSQL leads to rollback below, not to an exception.
                if (oConn.ExecuteSQL(SQL.ToString(), objDbParameters))
                    status = true;
                else
                    status = false;

                if (status == true)
                {
                    // Commits only the single UPDATE issued after BeginTransaction.
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }
                else
                {
                    // Undoes the UPDATE when the accessor reports failure, and the caller gets
                    // false.
                    oConn.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception Exe)
            {

                throw Exe.GetBaseException();
            }
            finally
            {
                SQL = null;
                objDbParameters = null;
                oConn = null;
            }

        }


        /// <summary>
        /// Gets  of <see cref="DataTable"/> with Relation Manager Name
        /// </summary>
        /// <param name="EntityID">EntityID</param>
        /// <param name="DealerID">DealerID</param>
        /// <returns></returns>
        /** Method to get the relation manager name from the Order Id*/
        internal DataTable DB_DisplayRmName(String EntityID, string DealerID)
        {
            // Looks up a dealer's id and name for one entity. DISTINCT collapses duplicate dealer
            // rows.
            DataTable objDataTable = null;
            IDbDataParameter[] objDbParameters = null;

            try
            {
                SQL = new StringBuilder();
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);

                objDbParameters = new IDbDataParameter[2];



                SQL.AppendLine(" SELECT DISTINCT  DealerId,DealerName  FROM " + PELRORIO_DBN.Instance().DCDDBName + "..[DealerDetails] ");
                SQL.Append(DB_Com_Methods.WNLC());
                // The placeholder is named @OrderID, but it carries the DealerID argument and
                // matches against DealerId.
                SQL.AppendLine(" WHERE DealerId = @OrderID  ");
                SQL.AppendLine(" AND Dealer_Entity_Id = @EntityID  ");


                // Calling ToString on a string argument returns the same value. A null DealerID
                // throws here before the query runs.
                objDbParameters[0] = oConn.GetINParameter("@OrderID", DealerID.ToString(), DbType.String);
                objDbParameters[1] = oConn.GetINParameter("@EntityID", EntityID.ToString(), DbType.String);


                objDataTable = oConn.GetDataTable(SQL.ToString(), objDbParameters);

                return objDataTable;
            }
            catch (Exception Exce)
            {
                throw Exce.GetBaseException();
            }
            finally
            {
                SQL = null;
                oConn = null;
                objDbParameters = null;
                if (objDataTable != null)
                    ((IDisposable)objDataTable).Dispose();
            }
        }

        /// <summary>
        /// Gets  of <see cref="DataTable"/> with Workflow Button Information
        /// </summary>
        /// <param name="ButtonType">ButtonType</param>
        /// <param name="ButtonSubType">ButtonSubType</param>
        /// <returns></returns>
        /** Method to get the workflow button id */
        internal DataTable DB_WFButtonInfo(String ButtonType, string ButtonSubType)
        {
            // Finds workflow button ids for an execution object type and subtype. DISTINCT returns
            // each id once.
            DataTable objDataTable = null;
            IDbDataParameter[] objDbParameters = null;

            try
            {
                SQL = new StringBuilder();
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                objDbParameters = new IDbDataParameter[2];



                // Reads only WB_ID. Callers take the id from the returned table.
                SQL.AppendLine(" SELECT DISTINCT  WB_ID  FROM " + PELRORIO_DBN.Instance().CommonDBName + "..[Workflow_Buttons] ");
                SQL.Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(" WHERE WB_execution_object_type = @WBexecutionobjecttype  ");
                SQL.AppendLine(" AND WB_execution_object_subtype = @WBexecutionobjectsubtype  ");
                // Both values are required. There is no "All" shortcut here, unlike the pair
                // filters.
                objDbParameters[0] = oConn.GetINParameter("@WBexecutionobjecttype", ButtonType.ToString(), DbType.String);
                objDbParameters[1] = oConn.GetINParameter("@WBexecutionobjectsubtype", ButtonSubType.ToString(), DbType.String);


                objDataTable = oConn.GetDataTable(SQL.ToString(), objDbParameters);

                return objDataTable;
            }
            catch (Exception Exce)
            {
                throw Exce.GetBaseException();
            }
            finally
            {
                SQL = null;
                oConn = null;
                objDbParameters = null;
                if (objDataTable != null)
                    ((IDisposable)objDataTable).Dispose();
            }
        }

        /// <summary>
        /// Gets  of <see cref="DataTable"/> with TokenID
        /// </summary>
        /// <param name="OrderID">OrderID</param>
        /// <returns></returns>
        /** Method to get the token */
        internal DataTable DB_WFTokenID(string OrderID)
        {
            // Returns the token instance ids tied to an order in the 'FXOrder' workflow.
            DataTable objDataTable = null;
            IDbDataParameter[] objDbParameters = null;

            try
            {
                SQL = new StringBuilder();
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                objDbParameters = new IDbDataParameter[1];



                // TI_ID is the only column returned, so callers read it by position or name from a
                // one-column table.
                SQL.AppendLine(" SELECT TI_ID  FROM " + PELRORIO_DBN.Instance().CommonDBName + "..[TokenInstance] ");      
                SQL.Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(" WHERE TI_DealNo = @TIDealNo  ");
                // The workflow type is fixed, so tokens of other workflows carrying the same deal
                // number are excluded.
                SQL.AppendLine(" AND TI_Workflow_type = 'FXOrder' ");
                // The order id is matched against TI_DealNo.
                objDbParameters[0] = oConn.GetINParameter("@TIDealNo", OrderID.ToString(), DbType.String);


                objDataTable = oConn.GetDataTable(SQL.ToString(), objDbParameters);

                return objDataTable;
            }
            catch (Exception Exce)
            {
                throw Exce.GetBaseException();
            }
            finally
            {
                SQL = null;
                oConn = null;
                objDbParameters = null;
                if (objDataTable != null)
                    ((IDisposable)objDataTable).Dispose();
            }
        }
        /// <summary>
        /// Updates Dealqueue
        /// </summary>
        /// <param name="loginid">loginid</param>
        /// <param name="tokenid">tokenid</param>
        /// <param name="buttonid">buttonid</param>
        /// <returns></returns>
        /** Method to update the Deal Queue */
        internal bool DB_UpdateDealQueue(string loginid, string tokenid, string buttonid)
        {

            // Pushes a workflow token forward by calling USP_PUSH_NEXT_Wrapper with the token,
            // button and login.
            try
            {
            
                // The accessor must exist before the parameter builder runs, because
                // InitializeTokenInstancePushSpParameters creates its parameters through oConn.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // The parameter array is built in the same expression that runs the stored
                // procedure. The bool result comes straight from the accessor.
                return oConn.ExecuteStoredProc("USP_PUSH_NEXT_Wrapper", InitializeTokenInstancePushSpParameters(loginid, tokenid, buttonid));
              
            }
            catch (Exception Exe)
            {
                throw Exe;
            }
            finally
            {

                oConn = null;
            }
        }
        /// <summary>
        /// Initializes workflow parameters
        /// </summary>
        /// <param name="loginid">loginid</param>
        /// <param name="tokenid">tokenid</param>
        /// <param name="buttonid">buttonid</param>
        /// <returns></returns>
        /// /** Method to Initialize the workflow parameters */
        internal IDbDataParameter[] InitializeTokenInstancePushSpParameters(String loginid, String tokenid, String buttonid)
        {
            // Relies on oConn having been assigned by the caller, as DB_UpdateDealQueue does.
            // Called with oConn null, it throws on the first GetINParameter call.
            IDbDataParameter[] objDbParams = new IDbDataParameter[6];

            try
            {
                // The name string here includes a trailing space inside the quotes.
                objDbParams[0] = oConn.GetINParameter("@tokenid ", tokenid, DbType.String);
                objDbParams[1] = oConn.GetINParameter("@button_id", buttonid, DbType.String);
                // Remark and return queue name are always passed as empty strings. Only token,
                // button and login come from the caller.
                objDbParams[2] = oConn.GetINParameter("@Remark", "", DbType.String);
                objDbParams[3] = oConn.GetINParameter("@login_ID", loginid, DbType.String);
                objDbParams[4] = oConn.GetINParameter("@return_queue_name", "", DbType.String);
               
                return objDbParams;
            }

            catch (Exception ex)
            {
                throw ex;
            }

        }
        /// <summary>
        /// Gets Deal Executed Status of <see cref="DataTable"/> 
        /// </summary>
        /// <param name="strAddQueue">strAddQueue</param>
        /// <returns>Deal Executed Status</returns>
        /// /** Method to Check order status is EXECUTED or not */
        internal String DB_DealExecutedStatus(DC_FxOrderLogDetails strAddQueue)
        {


            // Returns AutoExecute_YN for the leg matching the six keys, or "" when no row matches.
            DataTable objDataTable = null;
            IDbDataParameter[] objDbParameters = null;


            try
            {
                SQL = new StringBuilder();
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                objDbParameters = new IDbDataParameter[6];



                // Reads the flag that DB_UpdateTradeExecutedYN sets to 'Y'. Calling this after a
                // successful update of the same keys returns "Y".
                SQL.AppendLine(" SELECT AutoExecute_YN  FROM " + PELRORIO_DBN.Instance().CommonDBName + "..[Order_Details] ");
                SQL.Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(" WHERE");
                SQL.AppendLine("OrderID =@OrderID ");
                SQL.AppendLine(" AND Order_Dir = @OrderDir  ");
                SQL.AppendLine(" AND Block_Type = @BlockType  ");
                SQL.AppendLine(" AND Leg_No = @LegNo  ");
                SQL.AppendLine(" AND Watch_Pair = @Pair ");
                SQL.AppendLine(" AND OD_Entity_Id = @ODEntityId  ");


                // Same six keys and parameter names as DB_UpdateTradeExecutedYN, so both address
                // the same Order_Details row.
                objDbParameters[0] = oConn.GetINParameter("@OrderID", strAddQueue.OrderID.ToString(), DbType.String);
                objDbParameters[1] = oConn.GetINParameter("@OrderDir", strAddQueue.Direction.ToString(), DbType.String);
                objDbParameters[2] = oConn.GetINParameter("@BlockType", strAddQueue.Block_Type.ToString(), DbType.String);
                objDbParameters[3] = oConn.GetINParameter("@LegNo", strAddQueue.Leg_No.ToString(), DbType.String);
                objDbParameters[4] = oConn.GetINParameter("@Pair", strAddQueue.Pair.ToString(), DbType.String);
                objDbParameters[5] = oConn.GetINParameter("@ODEntityId", strAddQueue.OD_Entity_Id.ToString(), DbType.String);


                objDataTable = oConn.GetDataTable(SQL.ToString(), objDbParameters);

                // Only the first row is read if several match. A NULL cell also yields "", because
                // DBNull.ToString returns an empty string.
                if (objDataTable.Rows.Count > 0)
                    return objDataTable.Rows[0][0].ToString();
                else
                    return "";
            }
            catch (Exception Exce)
            {
                throw Exce.GetBaseException();
            }
            finally
            {
                SQL = null;
                oConn = null;
                objDbParameters = null;
                if (objDataTable != null)
                    ((IDisposable)objDataTable).Dispose();
            }




        }

        /// <summary>
        /// Gets Filled Status of order of <see cref="DataTable"/> 
        /// </summary>
        /// <param name="OrderID">OrderID</param>
        /// <param name="Direction">Direction</param>
        /// <param name="OrderType">OrderType</param>
        /// <param name="BlockType">BlockType</param>
        /// <param name="LegNo">LegNo</param>
        /// <param name="OrderStatus">OrderStatus</param>
        /// <param name="Pair">Pair</param>
        /// <param name="EntityId">EntityId</param>
        /// <returns>Filled Status</returns>
        /// /** Method to Check order filled status */
        internal String DB_OrderFilledStatus(String OrderID, String Direction, String OrderType, String BlockType, String LegNo, String OrderStatus, String Pair, String EntityId)
        {


            // Returns Trigger_Status for the leg matching order, direction, block type, leg
            // number, pair and entity, or "" when none matches.
            DataTable objDataTable = null;
            IDbDataParameter[] objDbParameters = null;


            try
            {
                SQL = new StringBuilder();
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                objDbParameters = new IDbDataParameter[7];
            
                // The builder, accessor and finally steps follow the same pattern as
                // DB_DealExecutedStatus. Only the selected column differs.
                SQL.AppendLine(" SELECT Trigger_Status  FROM " + PELRORIO_DBN.Instance().CommonDBName + "..[Order_Details] ");
                SQL.Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(" WHERE");
                SQL.AppendLine("OrderID =@OrderID ");
                SQL.AppendLine(" AND Order_Dir = @OrderDir  ");
                SQL.AppendLine(" AND Block_Type = @BlockType  ");
                SQL.AppendLine(" AND Leg_No = @LegNo  ");
                SQL.AppendLine(" AND Watch_Pair = @Pair ");
                SQL.AppendLine(" AND OD_Entity_Id = @ODEntityId  ");

                // The array has seven slots. Values fill 0 to 3, 5 and 6.
                objDbParameters[0] = oConn.GetINParameter("@OrderID", OrderID.ToString(), DbType.String);
                objDbParameters[1] = oConn.GetINParameter("@OrderDir", Direction.ToString(), DbType.String);
                objDbParameters[2] = oConn.GetINParameter("@BlockType", BlockType.ToString(), DbType.String);
                objDbParameters[3] = oConn.GetINParameter("@LegNo", LegNo.ToString(), DbType.String);
                objDbParameters[5] = oConn.GetINParameter("@Pair", Pair.ToString(), DbType.String);
                objDbParameters[6] = oConn.GetINParameter("@ODEntityId", EntityId.ToString(), DbType.String);


                objDataTable = oConn.GetDataTable(SQL.ToString(), objDbParameters);

                // First row, first column. A missing row or a NULL status both come back as "".
                if (objDataTable.Rows.Count > 0)
                    return objDataTable.Rows[0][0].ToString();
                else
                    return "";
            }
            catch (Exception Exce)
            {
                throw Exce.GetBaseException();
            }
            finally
            {
                SQL = null;
                oConn = null;
                objDbParameters = null;
                if (objDataTable != null)
                    ((IDisposable)objDataTable).Dispose();
            }




        }


        /// <summary>
        /// Gets Final Status of Trades of <see cref="DataTable"/> 
        /// </summary>
        /// <param name="OrderType">OrderType</param>
        /// <param name="OrderId">OrderId</param>
        /// <param name="BlockType">BlockType</param>
        /// <param name="LegNo">LegNo</param>
        /// <param name="EntityId">EntityId</param>
        /// <returns>Final Status of Trades</returns>
        /// /** Method to execute the sql function to return the executed status of an order */
        internal String DB_FinalTradeExecutedStatus(String OrderType, String OrderId, String BlockType, String LegNo, String EntityId)
        {


            // Calls the scalar SQL function Order_Execution_Status for one order leg and returns
            // its value as text.
            DataTable objDataTable = null;
            IDbDataParameter[] objDbParameters = null;


            try
            {
                SQL = new StringBuilder();
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                objDbParameters = new IDbDataParameter[5];



                // A SELECT of a scalar function with no FROM clause yields exactly one row, named
                // ExecutedStatus.
                SQL.AppendLine("select " + PELRORIO_DBN.Instance().CommonDBName + ".dbo.Order_Execution_Status (@OrderType,@OrderId,@BlockType,@LegNo,@EntityId) as ExecutedStatus");

                objDbParameters[0] = oConn.GetINParameter("@OrderType", OrderType.ToString(), DbType.String);
                objDbParameters[1] = oConn.GetINParameter("@OrderId", OrderId.ToString(), DbType.String);
                objDbParameters[2] = oConn.GetINParameter("@BlockType", BlockType.ToString(), DbType.String);
                objDbParameters[3] = oConn.GetINParameter("@LegNo", LegNo.ToString(), DbType.String);
                objDbParameters[4] = oConn.GetINParameter("@EntityId", EntityId.ToString(), DbType.String);




                objDataTable = oConn.GetDataTable(SQL.ToString(), objDbParameters);

                // Since one row always comes back, "" here in practice comes from a NULL function
                // result turned into text by DBNull.ToString.
                if (objDataTable.Rows.Count > 0)
                    return objDataTable.Rows[0][0].ToString();
                else
                    return "";
            }
            catch (Exception Exce)
            {
                throw Exce.GetBaseException();
            }
            finally
            {
                SQL = null;
                oConn = null;
                objDbParameters = null;
                if (objDataTable != null)
                    ((IDisposable)objDataTable).Dispose();
            }




        }


        /// <summary>
        /// Updates Master Executed Status 
        /// </summary>
        /// <param name="OrderId">OrderId</param>
        /// <returns></returns>
        /** Method to Check whether the main order is executed */
        internal bool DB_UpdateMasterExecutedStatus(string OrderId)
        {

            // Marks an order master as 'EXECUTED' and clears its amendment audit fields, with no
            // transaction.
            bool status = false;
            IDbDataParameter[] objDbParameters = null;
            SQL = new StringBuilder();
            try
            {
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                objDbParameters = new IDbDataParameter[1];
           
                // The target table is Order_Master, followed by the same WRLC suffix used for the
                // other updates.
                SQL.AppendLine("Update " + PELRORIO_DBN.Instance().CommonDBName + "..[Order_Master]" + DB_Com_Methods.WRLC());
                SQL.AppendLine("Set ");
                // The status value is fixed, so this method can only move an order to 'EXECUTED'.
                SQL.AppendLine("OM_Status = 'EXECUTED' ");

                // Added for null update
                SQL.AppendLine(", Order_Amended_By = null ");
                // Both amendment columns become NULL, so after execution the order no longer shows
                // who amended it or when.
                SQL.AppendLine(", Order_Amended_At = null ");

                SQL.AppendLine(" WHERE ");
                // Matches on OrderID alone, so every Order_Master row with that OrderID is
                // updated, whatever its entity.
                SQL.AppendLine("OrderID =@OrderID ");


                objDbParameters[0] = oConn.GetINParameter("@OrderID", OrderId.ToString(), DbType.String);

                // Returns the accessor's success flag unchanged.
                if (oConn.ExecuteSQL(SQL.ToString(), objDbParameters))
                    status = true;
                else
                    status = false;

                if (status == true)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception Exe)
            {

                throw Exe.GetBaseException();
            }
            finally
            {
                SQL = null;
                objDbParameters = null;
                oConn = null;
            }

        }

        /// <summary>
        /// Update Order Master
        /// </summary>
        /// <param name="OrderID">OrderID</param>
        /// <param name="EntityID">EntityID</param>
        /// <returns></returns>
        /** Method to update the Order Master */
        internal bool DB_DBUpdateOrderMaster(String OrderID,String EntityID)
        {

            // Moves an order master to a given entity by rewriting OM_Entity_Id for that OrderID.
            bool status = false;
            IDbDataParameter[] objDbParameters = null;
            SQL = new StringBuilder();
            try
            {
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                objDbParameters = new IDbDataParameter[2];
                
                SQL.AppendLine("Update " + PELRORIO_DBN.Instance().CommonDBName + "..[Order_Master]" + DB_Com_Methods.WRLC());
                SQL.AppendLine("Set ");
                // After this change, DB_DisplayGridData lists the order under the new entity only.
                SQL.AppendLine(" OM_Entity_Id = @EntityID  ");
                SQL.AppendLine(" WHERE");
                // As with the executed-status update, every row with the OrderID is changed.
                SQL.AppendLine("OrderID =@OrderID ");
              


                objDbParameters[0] = oConn.GetINParameter("@OrderID", OrderID.ToString(), DbType.String);

                objDbParameters[1] = oConn.GetINParameter("@EntityID", EntityID.ToString(), DbType.String);



                if (oConn.ExecuteSQL(SQL.ToString(), objDbParameters))
                    status = true;
                else
                    status = false;

                if (status == true)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception Exe)
            {

                throw Exe.GetBaseException();
            }
            finally
            {
                SQL = null;
                objDbParameters = null;
                oConn = null;
            }

        }

        /// <summary>
        /// Gets order status for the specific order
        /// </summary>
        /// <param name="OrderID">OrderID</param>
        /// <param name="Direction">Direction</param>
        /// <param name="BlockType">BlockType</param>
        /// <param name="LegNo">LegNo</param>
        /// <param name="Pair">Pair</param>
        /// <param name="EntityId">EntityId</param>
        /// <returns></returns>
        /** Method to Check order status is EXECUTED or CANCELLED */
        internal String DB_OrderStatus(String OrderID, String Direction, String BlockType, String LegNo, String Pair, String EntityId)
        {


            // Returns Order_Status for the leg matching the six keys, or "" when nothing matches.
            DataTable objDataTable = null;
            IDbDataParameter[] objDbParameters = null;


            try
            {
                SQL = new StringBuilder();
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                objDbParameters = new IDbDataParameter[7];


                                  
                // Reads the column that DB_UpdateTradeExecutedYN sets to 'EXECUTED'.
                SQL.AppendLine(" SELECT Order_Status  FROM " + PELRORIO_DBN.Instance().CommonDBName + "..[Order_Details] ");
                SQL.Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(" WHERE");
                SQL.AppendLine("OrderID =@OrderID ");
                SQL.AppendLine(" AND Order_Dir = @OrderDir  ");
                SQL.AppendLine(" AND Block_Type = @BlockType  ");
                SQL.AppendLine(" AND Leg_No = @LegNo  ");
                SQL.AppendLine(" AND Watch_Pair = @Pair ");
                SQL.AppendLine(" AND OD_Entity_Id = @ODEntityId  ");

                // Bound like DB_OrderFilledStatus: slots 0 to 3, 5 and 6 of seven.
                objDbParameters[0] = oConn.GetINParameter("@OrderID", OrderID.ToString(), DbType.String);
                objDbParameters[1] = oConn.GetINParameter("@OrderDir", Direction.ToString(), DbType.String);
                objDbParameters[2] = oConn.GetINParameter("@BlockType", BlockType.ToString(), DbType.String);
                objDbParameters[3] = oConn.GetINParameter("@LegNo", LegNo.ToString(), DbType.String);
                objDbParameters[5] = oConn.GetINParameter("@Pair", Pair.ToString(), DbType.String);
                objDbParameters[6] = oConn.GetINParameter("@ODEntityId", EntityId.ToString(), DbType.String);


                objDataTable = oConn.GetDataTable(SQL.ToString(), objDbParameters);

                // Only the first matching row counts. A NULL status comes back as "".
                if (objDataTable.Rows.Count > 0)
                    return objDataTable.Rows[0][0].ToString();
                else
                    return "";
            }
            catch (Exception Exce)
            {
                throw Exce.GetBaseException();
            }
            finally
            {
                SQL = null;
                oConn = null;
                objDbParameters = null;
                if (objDataTable != null)
                    ((IDisposable)objDataTable).Dispose();
            }




        }

        /// <summary>
        /// Updates OrderAmount
        /// </summary>
        /// <param name="OrderID">OrderID</param>
        /// <param name="BlockType">BlockType</param>
        /// <param name="LegNo">LegNo</param>
        /// <param name="Amount1">Amount1</param>
        /// <param name="Amount2">Amount2</param>
        /// <param name="EntityId">EntityId</param>
        /// <returns></returns>
        /** Method to Update OrderAmount */
        internal bool DB_UpdateOrderAmount(String OrderID, String BlockType, String LegNo, String Amount1, String Amount2, String EntityId)
        {

            // Overwrites both amounts of a leg inside a transaction. The change is committed when
            // the update reports success and rolled back when it does not.
            bool status = false;
            IDbDataParameter[] objDbParameters = null;
            SQL = new StringBuilder();
            strSQL = new StringBuilder();
            try
            {
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // Opened before the UPDATE, so exactly this statement is committed or rolled back
                // below.
                oConn.BeginTransaction(OnErrorAction.RollBack);
                objDbParameters = new IDbDataParameter[6];
                
                // Amount1 and Amount2 are updated together in one statement, so they cannot end up
                // with one new value and one old.
                SQL.AppendLine("Update " + PELRORIO_DBN.Instance().CommonDBName + "..[Order_Details]" + DB_Com_Methods.WRLC());
                SQL.AppendLine("Set ");
                SQL.AppendLine("Amount1 = @Amount1 ,");
                SQL.AppendLine("Amount2 = @Amount2  ");
                SQL.AppendLine(" WHERE");
                // Unlike the six-key lookups, direction and pair are not part of the match. Every
                // leg row with this order, block type, leg number and entity receives the amounts.
                SQL.AppendLine(" OrderID = @OrderID ");
                SQL.AppendLine(" AND Block_Type = @BlockType  ");
                SQL.AppendLine(" AND Leg_No = @LegNo  ");
                SQL.AppendLine(" AND OD_Entity_Id = @ODEntityId  ");
              

                // The amounts arrive as strings and are bound as strings. SQL Server converts them
                // to the column type when it runs the UPDATE.
                objDbParameters[0] = oConn.GetINParameter("@OrderID", OrderID, DbType.String);
                objDbParameters[1] = oConn.GetINParameter("@Amount1", Amount1, DbType.String);
                objDbParameters[2] = oConn.GetINParameter("@Amount2", Amount2, DbType.String);
                objDbParameters[3] = oConn.GetINParameter("@BlockType", BlockType, DbType.String);
                objDbParameters[4] = oConn.GetINParameter("@LegNo", LegNo, DbType.String);
                objDbParameters[5] = oConn.GetINParameter("@ODEntityId", EntityId, DbType.String);



                // On a false return the method rolls back and returns false rather than throwing.
                if (oConn.ExecuteSQL(SQL.ToString(), objDbParameters))
                    status = true;
                else
                    status = false;

                if (status == true)
                {
                    // Ends the transaction begun above, making the new amounts visible.
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }
                else
                {
                    // Undoes the UPDATE on a reported failure.
                    oConn.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception Exe)
            {

                throw Exe.GetBaseException();
            }
            finally
            {
                SQL = null;
                objDbParameters = null;
                oConn = null;
            }

        }

        /// <summary>
        ///Gets FX Order Details SL TP of <see cref="DataTable"/> 
        /// </summary>
        /// <param name="FromDate">intital date</param>
        /// <param name="ToDate">final date</param>
        /// <param name="EntityID"> entity Id</param>
        /// <returns>FX Order Details SL TP</returns>
        /** Method to return Ifthen Ifthen oco */
        internal DataTable DB_getFXOrderDetails_SLTP(String FromDate, String ToDate, String EntityID)
        {
            // Lists IfThenOCO orders from FX_Order_Log with their stop-loss (SL) and take-profit
            // (TP) rates. Orders whose IFTHEN block shows 'OCO CANCELLED' are left out.
            DataTable dt = new DataTable("DtFxOrderDetails");
            IDbDataParameter[] objDbParameters = null;

            try
            {
                SQL = new StringBuilder();
                objDbParameters = new IDbDataParameter[3];
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                 

                // COALESCE returns its first non-NULL argument, so SL takes the leg-2 stop-loss
                // rate when present and otherwise the IFTHEN stop-loss rate. For example, with no
                // leg-2 stop-loss row and an IFTHEN stop-loss at 1.0850, SL is 1.0850.
                SQL.AppendLine(" Select coalesce ( ");
                SQL.AppendLine(" (select Order_Rate from " + PELRORIO_DBN.Instance().CommonDBName + "..[FX_Order_Log] ");
                SQL.AppendLine(DB_Com_Methods.WNLC());
                // The subquery is correlated to the outer row through ol3.OrderID. As a scalar
                // subquery, it fails the whole statement if more than one row matches.
                SQL.AppendLine(" where OrderID = ol3.OrderID and Order_Leg = 'Stop-loss' and Leg_No = 2), ");

                SQL.AppendLine(" (select Order_Rate from " + PELRORIO_DBN.Instance().CommonDBName + "..[FX_Order_Log] ");
                SQL.AppendLine(DB_Com_Methods.WNLC());
                // The fallback filters on Block_Type only, with no leg number. It must also find
                // at most one stop-loss row.
                SQL.AppendLine(" where OrderID = ol3.OrderID and Order_Leg = 'Stop-loss' and Block_Type = 'IFTHEN') ");
                SQL.AppendLine(" ) as SL, ");


                // TP comes only from the IFTHEN block's leg-1 'Limit' row. If that row is missing,
                // TP is NULL.
                SQL.AppendLine(" (select Order_Rate from " + PELRORIO_DBN.Instance().CommonDBName + "..[FX_Order_Log] ");
                SQL.AppendLine(DB_Com_Methods.WNLC());
                SQL.AppendLine(" where OrderID = ol3.OrderID and Order_Leg = 'Limit' and Block_Type = 'IFTHEN' and Leg_No = 1) ");
                SQL.AppendLine(" as TP, ");
                // The extra SL and TP columns come before all of the log row's own columns, from
                // the alias ol3.
                SQL.AppendLine(" * from " + PELRORIO_DBN.Instance().CommonDBName + "..[FX_Order_Log] ol3");
                SQL.AppendLine(DB_Com_Methods.WNLC());
                // Starting from the MAIN leg-1 row gives one output row per IfThenOCO order.
                SQL.AppendLine(" where Block_Type = 'MAIN' and Leg_No = 1 and Order_Type = 'IfThenOCO' ");
                // Drops any order whose IFTHEN block has a row with status 'OCO CANCELLED'.
                SQL.AppendLine(" AND NOT EXISTS ");
                SQL.AppendLine(" (select OrderID from " + PELRORIO_DBN.Instance().CommonDBName + "..[FX_Order_Log] ");
                SQL.AppendLine("  where  Block_Type = 'IFTHEN'  and Order_Type = 'IfThenOCO' and  ");
                SQL.AppendLine(" OrderID =ol3.OrderID ");
                SQL.AppendLine(" and Order_Status = 'OCO CANCELLED' ) ");
				// Converts directly to date, not through style 101 as the other range queries do.
				// The time part is still dropped, and the bounds are inclusive.
				SQL.AppendLine(" AND CONVERT(date,ol3.Order_Created_At) between CONVERT(date,@FromDate) and CONVERT(date,@ToDate) ");
                // The entity filter applies to the outer row. Results are sorted by creation time,
                // newest first.
                SQL.AppendLine(" AND ol3.EntityId=@EntityID order by ol3.Order_Created_At desc ");
                    

                // Three parameters, with none optional, since this query has no pair filter.
                objDbParameters[0] = oConn.GetINParameter("@FromDate", FromDate, DbType.String);
                objDbParameters[1] = oConn.GetINParameter("@ToDate", ToDate, DbType.String);
                objDbParameters[2] = oConn.GetINParameter("@EntityID", EntityID, DbType.String);

                
                dt = oConn.GetDataTable(SQL.ToString(), objDbParameters);
                return dt;
            }
            catch (Exception ex)
            {
                throw ex.GetBaseException();
            }
            finally
            {
                
                oConn = null;
                SQL = null;
                if (dt != null)
                    dt.Dispose();
            }
        }

        /// <summary>
        ///Gets executed IfThenOCO trades of <see cref="DataTable"/> 
        /// </summary>
        /// <param name="FromDate">intital date</param>
        /// <param name="ToDate">final date</param>
        /// <param name="EntityID"> entity Id</param>
        /// <returns>Executed IfThenOCO trades</returns>
        /** Method to Get historical trades */
        internal DataTable DB_getHistoricalTrades(String FromDate, String ToDate, String EntityID)
        {
            // Joins executed IfThenOCO log rows to FX cash deals by trade id, giving deal details
            // alongside the order's fill rate.
            DataTable dt = new DataTable("DtFxOrderDetails");
            IDbDataParameter[] objDbParameters = null;

            try
            {
                SQL = new StringBuilder();
                objDbParameters = new IDbDataParameter[3];
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                
                
                // Columns with the o1 prefix come from the order log. Unprefixed ones, such as
                // Deal_No and Deal_Rate, are taken from the deal table.
                SQL.AppendLine(" select o1.OrderID,Deal_No,o1.Block_Type,Trade_Date,Deal_Type,Deal_Dir,Deal_Pair,Ccy1_Amt,Ccy2_Amt,Deal_Rate,PNL_Amount,o1.Fill_Rate ");
                // The deal table is read from the DCD catalog, though the accessor itself was
                // opened on the common database.
                SQL.AppendLine("  from " + PELRORIO_DBN.Instance().DCDDBName + "..[FXCashDeals] fcd ");
                SQL.AppendLine(DB_Com_Methods.WNLC());
                // An inner join, so only log rows with a matching deal appear.
                SQL.AppendLine(" join ( ");
                SQL.AppendLine(" SELECT * from " + PELRORIO_DBN.Instance().CommonDBName + "..[FX_Order_Log]  ");
                SQL.AppendLine(DB_Com_Methods.WNLC());
                // Only rows with status 'EXECUTED' in IfThenOCO orders enter the join.
                SQL.AppendLine(" where Order_Type = 'IfThenOCO' and Order_Status = 'EXECUTED' ");
				SQL.AppendLine(" AND CONVERT(date,Order_Created_At) between CONVERT(date,@FromDate) and CONVERT(date,@ToDate) ");
              
                SQL.AppendLine(" AND EntityID = @EntityID ");
                SQL.AppendLine(" ) O1  ");
                // Each log row's Trade_ID is matched to a deal's Deal_No.
                SQL.AppendLine(" on O1.Trade_ID = fcd.Deal_No  ");
                // Positional ordering: first by OrderID, then by Deal_No, both descending.
                // Reordering the select list changes the sort.
                SQL.AppendLine(" order by 1 desc,2 desc ");
                

                objDbParameters[0] = oConn.GetINParameter("@FromDate", FromDate, DbType.String);
                objDbParameters[1] = oConn.GetINParameter("@ToDate", ToDate, DbType.String);
                objDbParameters[2] = oConn.GetINParameter("@EntityID", EntityID, DbType.String);

                dt = oConn.GetDataTable(SQL.ToString(), objDbParameters);

                return dt;
            }
            catch (Exception ex)
            {
                throw ex.GetBaseException();
            }
            finally
            {

                oConn = null;
                SQL = null;
                if (dt != null)
                    dt.Dispose();
            }
        }

        /// <summary>
        /// checks order executed or not
        /// </summary>
        /// <param name="OrderID">OrderID</param>
        /// <param name="EntityID"> entity Id</param>
        /// <returns></returns>
        /** Method to check order is execution status true or false */
        internal bool DB_FirstLegExecutedOrNot(String OrderID, string EntityID)
        {
            // Returns true when the order has at least one Order_Details row in the MAIN block,
            // for this entity, with status 'EXECUTED'.
            DataTable dt = new DataTable("DtFxOrderLeg");
            IDbDataParameter[] objDbParameters = null;

            try
            {
                SQL = new StringBuilder();
                objDbParameters = new IDbDataParameter[2];
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);


                // Only the row count is used, so the selected columns do not affect the result.
                SQL.AppendLine(" select * ");
                SQL.AppendLine("  from " + PELRORIO_DBN.Instance().CommonDBName + "..Order_Details  ");
                SQL.AppendLine(DB_Com_Methods.WNLC());
                // No leg number is tested, so any executed MAIN-block leg makes the result true.
                SQL.AppendLine(" where OrderID = @OrderID and Order_Status = 'EXECUTED' and Block_Type = 'MAIN' and OD_Entity_Id = @EntityID ");

                objDbParameters[0] = oConn.GetINParameter("@OrderID", OrderID, DbType.String);
                objDbParameters[1] = oConn.GetINParameter("@EntityID", EntityID, DbType.String);

                dt = oConn.GetDataTable(SQL.ToString(), objDbParameters);
                // Zero matching rows means false.
                if (dt.Rows.Count > 0)
                    return true;
                else
                    return false;

            }
            catch (Exception ex)
            {
                throw ex.GetBaseException();
            }
            finally
            {

                // As in the other methods, the accessor and builder are cleared whether the query
                // succeeded or threw.
                oConn = null;
                SQL = null;
                if (dt != null)
                    dt.Dispose();
            }
        }

        
    }
}
