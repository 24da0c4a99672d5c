/*
 * Data-access helpers for laddered bond orders, counterparty deals, cancellations, and end-of-day
 * expiry and fund block/release of bond, CD and TBill orders. Each method takes a fresh accessor
 * from PELRORIO_DB_FACTORY into the shared ObjCon field, runs a stored procedure or a built SQL
 * string, and sets ObjCon back to null in finally, so ObjCon is only meaningful inside one call.
 * Most failures are rethrown as PelroRioServiceException, while the settlement check and the fund
 * release/block methods turn any exception into false. DB_Update_Customer_Deal_CPTY_Update chains
 * allocation, the customer deal update and, for cancels, DB_CancelTrade in that order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.Com;
using PelroRio.Services.MultiBlotterHedgeEntry.DataContract;
namespace PelroRio.Services.MultiBlotterHedgeEntry.DB_Provider
{
    internal partial class DB_MultiBlotterHedgeEntry
    {
        public DataTable DB_Get_Sorted_RO_ID_To_Update_Market_Order(string strLadderID, ref string strError, string strEntityID)
        {
            IDbDataParameter[] sqlparameter = new IDbDataParameter[6];
            try
            {
                StringBuilder strSQL = new StringBuilder();
                DataTable dt = new DataTable();
                this.ObjCon = SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName);
                // Only @EntityID and @LadderedID carry caller values; the other four filters are
                // sent as empty strings.
                sqlparameter[0] = ObjCon.GetINParameter("@NoteMasterId", "", DbType.String);
                sqlparameter[1] = ObjCon.GetINParameter("@BSDirection", "", DbType.String);
                sqlparameter[2] = ObjCon.GetINParameter("@EntityID", strEntityID, DbType.String);
                sqlparameter[3] = ObjCon.GetINParameter("@LoginID", "", DbType.String);
                sqlparameter[4] = ObjCon.GetINParameter("@ROID", "", DbType.String);
                sqlparameter[5] = ObjCon.GetINParameter("@LadderedID", strLadderID, DbType.String);
                dt = ObjCon.GetDataTableFromStProc("Get_Aggregated_Orders", sqlparameter);
                // A null table and an empty table are treated alike, so the caller gets null,
                // never an empty DataTable, and must null-check.
                if (dt == null || dt.Rows.Count == 0)
                {
                    strError = sqlparameter[1].Value.ToString();
                    return null;
                }
                strError = "";
                return dt;
            }
            catch (Exception ex)
            {
                // strError is filled before the exception is wrapped, so a caller that catches it
                // still has the text.
                strError = sqlparameter[1].Value.ToString();
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                // ObjCon is nulled on every path, including the early null return and the throw.
                ObjCon = null;
            }
        }
        /// <summary>
        /// Sends the counterparty execution figures for market order MO_ID to one stored procedure
        /// and reports its success flag. Customer deal ids to reset and counterparty deal ids to
        /// delete travel as CSV strings. Database errors are rethrown wrapped rather than returned
        /// as false.
        /// </summary>
        public bool DB_Update_Counterparty_Order_And_Rst_Customer_Deal(string MO_ID, string cptyNominalAmount, string cptyNoOfShares,
                                                                        string strExecutionPrice, string strSettlementAmt, string strInterestAmt, string CustDealIDcsv,
                                                                        string strCPTYNominal, string strCPTYNoteDeal_IDDeleteCSV, string SettlDate)
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] p = new IDbDataParameter[5];
            string strResult = "";
            try
            {
                // The deal figures travel as one XML fragment, and each value is placed between
                // its tags as given, without escaping. For example, NominalAmt 1000 and NoOfShares
                // 10 give
                // <ROOT><DealDetails><NominalAmt>1000</NominalAmt><NoOfShares>10</NoOfShares> and
                // so on up to SettlementDate. A value containing < or & would therefore change the
                // XML structure.
                strResult = "<ROOT><DealDetails><NominalAmt>" + cptyNominalAmount + "</NominalAmt>";
                strResult = strResult + "<NoOfShares>" + cptyNoOfShares + "</NoOfShares>";
                strResult = strResult + "<ExecutionPrice>" + strExecutionPrice + "</ExecutionPrice>";
                strResult = strResult + "<SettlementAmt>" + strSettlementAmt + "</SettlementAmt>";
                strResult = strResult + "<InterestAmt>" + strInterestAmt + @"</InterestAmt>";
                strResult = strResult + "<SettlementDate>" + SettlDate + @"</SettlementDate></DealDetails></ROOT>";
                p[0] = ObjCon.GetINParameter("@MO_ID", MO_ID, DbType.String);
                p[1] = ObjCon.GetINParameter("@DealDetails_XML", strResult, DbType.String);
                p[2] = ObjCon.GetINParameter("@Cust_Deal_ID_csv", CustDealIDcsv, DbType.String);
                p[3] = ObjCon.GetINParameter("@CPTYNominal", strCPTYNominal, DbType.String);
                p[4] = ObjCon.GetINParameter("@CPTYNoteDeal_IDDeleteCSV", strCPTYNoteDeal_IDDeleteCSV, DbType.String);
                // The procedure's boolean is returned as is; false means the accessor reported
                // failure without throwing.
                if (ObjCon.ExecuteStoredProc("USP_TSOX_Update_Counterparty_Order_And_Reset_Customer_Deal", p))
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
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                ObjCon = null;
            }
        }
        /// <summary>
        /// Returns the counterparty deals of one ladder from
        /// usp_TSOX_Get_Counterparty_Deals_Details, or null when the procedure yields no table or
        /// no rows.
        /// </summary>
        public DataTable DB_Get_Sorted_Counterparty_DealsDetails(string strLadderID)
        {
            IDbDataParameter[] sqlparameter = new IDbDataParameter[1];
            try
            {
                StringBuilder strSQL = new StringBuilder();
                DataTable dt = new DataTable();
                this.ObjCon = SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName);
                sqlparameter[0] = ObjCon.GetINParameter("@LadderID", strLadderID, DbType.String);
                dt = ObjCon.GetDataTableFromStProc("usp_TSOX_Get_Counterparty_Deals_Details", sqlparameter);
                if (dt == null || dt.Rows.Count == 0)
                {
                    return null;
                }
                return dt;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                ObjCon = null;
            }
        }
        /// <summary>
        /// Runs the counterparty update for a ladder in three dependent steps: allocate the bond
        /// order, update the customer deal, then cancel the trade only when DealCancelYN is exactly
        /// "Y". The two result flags record how far it got. Allocation false means nothing else
        /// ran. Allocation true with deal creation false means the deal update failed after
        /// allocation succeeded.
        /// </summary>
        internal DC_CustomerAllocationResult DB_Update_Customer_Deal_CPTY_Update(string OrderNo, string Counterparty, string ExecutionTime,
            string M_D, string SettlementDate, string TradeDate, Boolean i_floatingVariable,
            string strLadder, string strUserID, string strAllRO_IDinLadder, string strCPTYDealID, string DealCancelYN)
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            DC_CustomerAllocationResult objResult = new DC_CustomerAllocationResult();
            string strError = string.Empty;
            try
            {
                // strLadder is passed by ref, so the allocation step may replace the ladder id
                // held in this method.
                if (DB_Insert_Bond_Order_Allocation_Details(strAllRO_IDinLadder, strCPTYDealID, TradeDate, ref strLadder, strUserID, DealCancelYN))
                {
                    objResult.blnAllocationSuccessfull = true;
                    if (UpdateCustomerDeal(OrderNo, "", "", "", Counterparty, SettlementDate, TradeDate, ExecutionTime,
                        i_floatingVariable, M_D, strAllRO_IDinLadder, strCPTYDealID, DealCancelYN))
                    {
                        objResult.blnDealCreationSuccessfull = true;
                        // The cancel runs only after a successful deal update, and the comparison
                        // is case-sensitive, so "y" does not cancel. DB_CancelTrade's result does
                        // not change objResult. That call also sets ObjCon to null when it
                        // finishes.
                        if (DealCancelYN == "Y")
                            DB_CancelTrade(OrderNo, strCPTYDealID, strUserID);
                    }
                    else
                    {
                        objResult.blnDealCreationSuccessfull = false;
                    }
                }
                else
                {
                    objResult.blnDealCreationSuccessfull = false;
                    objResult.blnAllocationSuccessfull = false;
                }
                return objResult;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                ObjCon = null;
                // strSQL here is the class field, since this method declares no local of that
                // name.
                strSQL = null;
            }
        }
        /// <summary>
        /// Reads the largest counterparty order amount for a ladder and market order as text. It
        /// returns the first column of the first row, or an empty string when there are no rows. A
        /// database null in that cell also comes back as an empty string, because DBNull converts
        /// to "".
        /// </summary>
        public string DB_Get_Max_Counterparty_Order_Amount(string strLadderID, string strMO_ID)
        {
            IDbDataParameter[] sqlparameter = new IDbDataParameter[2];
            try
            {
                StringBuilder strSQL = new StringBuilder();
                DataTable dt = new DataTable();
                this.ObjCon = SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName);
                sqlparameter[0] = ObjCon.GetINParameter("@LadderID", strLadderID, DbType.String);
                sqlparameter[1] = ObjCon.GetINParameter("@MO_ID", strMO_ID, DbType.String);
                dt = ObjCon.GetDataTableFromStProc("usp_TSOX_Get_Max_Counterparty_Order_Amount", sqlparameter);
                if (dt == null || dt.Rows.Count == 0)
                {
                    return "";
                }
                return dt.Rows[0][0].ToString();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                ObjCon = null;
            }
        }
        /// <summary>
        /// Cancels one deal of a market order through usp_Bond_Cancel_trade, recording the login
        /// id, and returns the procedure's success flag. Errors are rethrown wrapped.
        /// </summary>
        public Boolean DB_CancelTrade(string MO_ID, string DealID, string userID)
        {
            IDbDataParameter[] sqlparameter = new IDbDataParameter[3];
            try
            {
                StringBuilder strSQL = new StringBuilder();
                DataTable dt = new DataTable();
                this.ObjCon = SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName);
                sqlparameter[0] = ObjCon.GetINParameter("@MO_ID", MO_ID, DbType.String);
                sqlparameter[1] = ObjCon.GetINParameter("@DealID", DealID, DbType.String);
                sqlparameter[2] = ObjCon.GetINParameter("@login_ID", userID, DbType.String);
                if (ObjCon.ExecuteStoredProc("usp_Bond_Cancel_trade", sqlparameter))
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
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                ObjCon = null;
            }
        }
        /// <summary>
        /// Cancels customer trades for strCSVROID, passed unchanged as a single string parameter to
        /// usp_Bond_Cancel_CustomerTrade, with the login id recorded.
        /// </summary>
        public Boolean DB_Cancel_Customer_Trades(string strCSVROID, string strUserID)
        {
            IDbDataParameter[] sqlparameter = new IDbDataParameter[2];
            try
            {
                StringBuilder strSQL = new StringBuilder();
                DataTable dt = new DataTable();
                this.ObjCon = SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName);
                sqlparameter[0] = ObjCon.GetINParameter("@strCSVROID", strCSVROID, DbType.String);
                sqlparameter[1] = ObjCon.GetINParameter("@login_ID", strUserID, DbType.String);
                if (ObjCon.ExecuteStoredProc("usp_Bond_Cancel_CustomerTrade", sqlparameter))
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
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                ObjCon = null;
            }
        }
        /// <summary>
        /// Checks that a requested settlement date agrees with a deal already booked on the same
        /// trade date. True means no matching deal, a deal with a blank settlement date, or equal
        /// dates. False means different dates or any exception, including an unparsable
        /// SettlementDate. Any mode other than LAUNCH or UPDATE leaves the query text empty.
        /// </summary>
        public Boolean DB_Check_Settlement(string Customer_ID, string SettlementDate, string mode, string tradeDate)
        {
            // The accessor targets the DCD database, but both queries name the common database
            // explicitly with a database..table prefix.
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
            IDbDataParameter[] p = new IDbDataParameter[2];
            DataTable d = new DataTable();
            try
            {
                strSQL = new StringBuilder();
                // LAUNCH finds the ladder of active customer order Customer_ID and takes the first
                // counterparty deal in that ladder. UPDATE takes the first deal whose parent_ro_id
                // is Customer_ID. Both compare the trade date as a date only, ignoring the time
                // part.
                if (mode == "LAUNCH")
                {
                    // Quotes in Customer_ID and tradeDate are doubled by SqlStringLiteralText
                    // before being embedded. The whole value sits inside one literal, so in (...)
                    // here matches a single id, not a list.
                    strSQL.AppendLine("select top 1 Settlement_Date from " + PELRORIO_DBN.Instance().CommonDBName + "..note_Deals with (nolock) where Laddered_ID = (SELECT  top 1 Laddered_ID FROM " +
                        PELRORIO_DBN.Instance().CommonDBName + "..NOTE_Order_RM  with (nolock) where RO_ID in ('" + SqlStringLiteralText(Customer_ID) + "') AND Active_YNFlag = 'Y') and Deal_Customer_Type = 'Counterparty'");
                    strSQL.AppendLine(" And CONVERT(date, Trade_Date) = CONVERT(date,  '" + SqlStringLiteralText(tradeDate) + "') ");
                }
                else if (mode == "UPDATE")
                {
                    strSQL.AppendLine("select top 1 Settlement_Date from " +
                        PELRORIO_DBN.Instance().CommonDBName + "..note_Deals with (nolock) where  parent_ro_id in ('" + SqlStringLiteralText(Customer_ID) + "')");
                    strSQL.AppendLine(" And CONVERT(date, Trade_Date) = CONVERT(date,  '" + SqlStringLiteralText(tradeDate) + "') ");
                }

                d = ObjCon.GetDataTable(strSQL.ToString());
                if (d.Rows.Count > 0)
                {
                    if (!string.IsNullOrEmpty(d.Rows[0]["Settlement_Date"].ToString()))
                    {
                        // Both sides are strings in the current culture's DateTime format. If the
                        // column comes back as a DateTime, a stored value with a time of day only
                        // matches a SettlementDate that parses to that same time.
                        if (d.Rows[0]["Settlement_Date"].ToString() == Convert.ToDateTime(SettlementDate).ToString())
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        // A blank stored settlement date counts as agreement, so the requested
                        // date is accepted.
                        return true;
                    }
                }
                // No deal on that trade date also counts as agreement.
                return true;
            }
            catch (Exception ex)
            {
                // Any exception, such as a date string Convert.ToDateTime cannot parse, is
                // reported as false rather than rethrown.
                return false;
            }
            finally
            {
                ObjCon = null;
            }
        }
        /// <summary>
        /// Runs the end-of-day expiry of indicative price requests for one entity. A procedure
        /// error is wrapped in PelroRioServiceException by the inner catch and then wrapped again
        /// by the outer one.
        /// </summary>
        public void DB_ExpireIndPriceRequest(String Entity_Code)
        {
            StringBuilder strSQL = new StringBuilder();
            try
            {
                IDbDataParameter[] p = new IDbDataParameter[1];
                ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                p[0] = ObjCon.GetINParameter("@Entity_Code", Entity_Code, System.Data.DbType.String);
                try
                {
                    ObjCon.ExecuteStoredProc("USP_EndOfDay_Ind_Price_Expiry", p);
                }
                catch (Exception ex)
                {
                    throw new PelroRioServiceException(ex);
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                ObjCon = null;
            }
        }
        /// <summary>
        /// Re-processes a ladder around one order in two steps. Step one unhooks RO_ID from its
        /// ladder when nothing of it is filled, meaning NominalAmt_Pending still equals
        /// Nominal_Amount. Step two re-saves each partially filled non-market order of that ladder
        /// in ADDON mode. Only if there are none does it update each partially filled market order
        /// instead. It returns false at the first failing statement and true otherwise.
        /// </summary>
        internal bool DB_Add_NORM(string RO_ID, string LoginID)
        {
            DataTable Dt = new DataTable();
            DataTable DtMO_ID_Full_Filled = new System.Data.DataTable();
            try
            {
                ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> parameter = new List<System.Data.IDbDataParameter>();
                List<IDbDataParameter> parameterMarketOrder = new List<System.Data.IDbDataParameter>();
                strSQL = new System.Text.StringBuilder();

                strSQL.AppendLine(" Update " + PELRORIO_DBN.Instance().CommonDBName + "..note_order_rm with (ROWLOCK)");
                // Both columns use the same CASE test in one statement, so laddered_id and
                // laddered_yn are cleared together or kept together; a partly filled order keeps
                // its ladder.
                strSQL.AppendLine(" set laddered_id= CASE WHEN NominalAmt_Pending = Nominal_Amount THEN NULL ELSE laddered_id END");
                strSQL.AppendLine(" ,laddered_yn = CASE WHEN NominalAmt_Pending = Nominal_Amount THEN NULL  ELSE laddered_yn  END");
                strSQL.AppendLine(" where RO_ID in ( '" + SqlStringLiteralText(RO_ID) + "') ");

                if (!ObjCon.ExecuteSQL(strSQL.ToString()))
                {
                    return false;
                }
                strSQL = new System.Text.StringBuilder();
                strSQL.AppendLine(" select RO_Id from " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Order_RM with (NOLOCK) ");
                // The ladder is looked up again from RO_ID after the update. If step one cleared
                // it, the inner select finds no row, Laddered_ID = NULL matches nothing, and both
                // lookups come back empty, so the method returns true with no further calls.
                strSQL.AppendLine(" Where  Laddered_ID = (select  top 1 laddered_id from " + PELRORIO_DBN.Instance().CommonDBName + "..note_order_rm  with (NOLOCK) where RO_Id in( '" + SqlStringLiteralText(RO_ID) + "' ) and Laddered_ID <> '' ) and filled_status = 'Partially Filled' and Exotic_type <> 'Market Order'");
                Dt = ObjCon.GetDataTable(strSQL.ToString());
                if (Dt.Rows.Count > 0)
                {
                    for (int i = 0; i < Dt.Rows.Count; i++)
                    {
                        // The list is cleared on each pass so every call gets exactly these seven
                        // parameters for the current row; the two OUT values are not read
                        // afterwards.
                        parameter.Clear();
                        parameter.Add(ObjCon.GetINParameter("@OrderCreationMode", "ADDON", DbType.String));
                        parameter.Add(ObjCon.GetINParameter("@O_strOrderID_Partially", Dt.Rows[i]["RO_ID"].ToString(), DbType.String));
                        parameter.Add(ObjCon.GetINParameter("@DCDdbName", PELRORIO_DBN.Instance().DCDDBName, DbType.String));
                        parameter.Add(ObjCon.GetINParameter("@RatesDBName", PELRORIO_DBN.Instance().RatesDBName, DbType.String));
                        parameter.Add(ObjCon.GetINParameter("@LoginID", LoginID, DbType.String));
                        parameter.Add(ObjCon.GetOUTParameter("@O_strOrderID", 20, DbType.String));
                        parameter.Add(ObjCon.GetOUTParameter("@O_errOut", 500, DbType.String));
                        // A failure part-way through the loop returns false, but rows handled in
                        // earlier passes remain saved.
                        if (!ObjCon.ExecuteStoredProc("USP_MultiProductOrderEntry_Save_Partially", parameter.ToArray()))
                        {
                            return false;
                        }
                    }
                    return true;
                }
                else
                {
                    // Market orders are reached only when the ladder has no partially filled
                    // non-market order.
                    strSQL = new System.Text.StringBuilder();
                    strSQL.AppendLine(" select RO_Id from " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Order_RM with (NOLOCK) ");
                    strSQL.AppendLine(" Where  Laddered_ID = (select  top 1 laddered_id from " + PELRORIO_DBN.Instance().CommonDBName + "..note_order_rm  with (NOLOCK) where RO_Id in( '" + SqlStringLiteralText(RO_ID) + "' ) and Laddered_ID <> '' ) and filled_status = 'Partially Filled' and Exotic_type = 'Market Order'");
                    DtMO_ID_Full_Filled = ObjCon.GetDataTable(strSQL.ToString());
                    if (DtMO_ID_Full_Filled.Rows.Count > 0)
                    {
                        for (int j = 0; j < DtMO_ID_Full_Filled.Rows.Count; j++)
                        {
                            parameterMarketOrder.Clear();
                            parameterMarketOrder.Add(ObjCon.GetINParameter("@O_strOrderID", DtMO_ID_Full_Filled.Rows[j]["RO_ID"].ToString(), DbType.String));
                            if (!ObjCon.ExecuteStoredProc("USP_Update_Market_Orders_Bonds", parameterMarketOrder.ToArray()))
                            {
                                return false;
                            }
                        }
                        return true;
                    }
                    else
                        return true;

                }

            }
            catch (Exception ex)
            {
                // The error is logged and rethrown as a plain System.Exception whose message holds
                // the full original text, unlike the PelroRioServiceException wrapping used
                // elsewhere in this class.
                oLogger.LogErrorMessage("Error in function 'DB_Add_NORM' " + ex.ToString());
                throw new System.Exception(ex.ToString());
            }
            finally
            {
                this.ObjCon = null;
                strSQL = null;
                Dt = null;
                DtMO_ID_Full_Filled = null;
            }
        }
        /// <summary>
        /// Doubles every single quote so the value can sit inside a T-SQL string literal; for
        /// example, O'Neil becomes O''Neil. Null stays null, which string concatenation then turns
        /// into an empty literal.
        /// </summary>
        private static string SqlStringLiteralText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        /// <summary>
        /// Reads counterparty order details for one market order and maps the rows to
        /// TSOXRepairDealDetails through the ToList extension. Errors are logged before being
        /// rethrown wrapped.
        /// </summary>
        public TSOXRepairDealDetails[] GetUpdateTicketDealDetails(string MO_ID)
        {
            System.Data.DataTable dtbl = new DataTable();
            IDbDataParameter[] p = new IDbDataParameter[2];
            try
            {
                StringBuilder strSQL = new StringBuilder();
                this.ObjCon = SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName);
                p[0] = ObjCon.GetINParameter("@MO_ID", MO_ID, DbType.String);
                return ObjCon.GetDataTableFromStProc("USP_Get_Bonds_Counterparty_Order_Details", p).ToList<TSOXRepairDealDetails>().ToArray();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in GetUpdateTicketDealDetails:" + ex.ToString());
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                ObjCon = null;
            }
        }
        /// <summary>
        /// Wraps DB_UpdateCptyDealAndOrder with logging. It returns true whenever no exception
        /// occurs; a false from the inner update is only logged with MarketOrderID and is not
        /// visible in the result.
        /// </summary>
        internal bool DB_UpdateCpty_OrderAndDeal(Bond_OrderExecutionDetails objExecutionDetails, string Mode, string MarketOrderID, string cptyDealID)
        {
            try
            {
                if (DB_UpdateCptyDealAndOrder(objExecutionDetails, Mode, MarketOrderID, cptyDealID))
                {
                    oLogger.LogInformationMessage("Manual Order and Counterparty Deal Updated successfully ");
                }
                else
                {
                    oLogger.LogErrorMessage("DB_UpdateCptyDealAndOrder failed for Order : " + MarketOrderID);
                }
                return true;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_UpdateCpty_OrderAndDeal' " + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Writes a counterparty fill's execution details to the note deal and market order in one
        /// procedure call. The deal id sent is objExecutionDetails.CPTYDealID, while Mode and
        /// cptyDealID are not passed on. All values, prices and dates included, go as strings.
        /// </summary>
        internal bool DB_UpdateCptyDealAndOrder(Bond_OrderExecutionDetails objExecutionDetails, string Mode, string MarketOrderID, string cptyDealID)
        {

            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            DataTable positionDate = new DataTable();
            StringBuilder strSQL = new StringBuilder();
            try
            {
                ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> parameter = new List<System.Data.IDbDataParameter>();
                parameter.Add(ObjCon.GetINParameter("@noteDealID", objExecutionDetails.CPTYDealID, DbType.String));
                parameter.Add(ObjCon.GetINParameter("@MOID", MarketOrderID, DbType.String));
                parameter.Add(ObjCon.GetINParameter("@execPrice", objExecutionDetails.Price, DbType.String));
                parameter.Add(ObjCon.GetINParameter("@tradedate", objExecutionDetails.TradeDate, DbType.String));
                parameter.Add(ObjCon.GetINParameter("@settlementDate", objExecutionDetails.SettlDate, DbType.String));
                parameter.Add(ObjCon.GetINParameter("@SettlementAmt", objExecutionDetails.SettleAMt, DbType.String));
                parameter.Add(ObjCon.GetINParameter("@ExecID", objExecutionDetails.ExOrderID, DbType.String));
                if (ObjCon.ExecuteStoredProc("updateNORM_NoteDeal_Bonds_Cpty", parameter.ToArray()))
                {
                    return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_UpateCPtyDealAndOrder' " + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                ObjCon = null;
                // this.strSQL clears the class field; the local strSQL declared above is a
                // separate variable.
                this.strSQL = null;
                positionDate = null;
            }
        }
        /// <summary>
        /// Releases funds for a failed expired bond order identified by RefNo. A false from the
        /// procedure and any exception both give false, so callers cannot tell the two apart.
        /// </summary>
        public Boolean DB_ExpiredUnblockFailed_Bonds(string RefNo)
        {
            IDbDataParameter[] p = new IDbDataParameter[1];
            try
            {
                StringBuilder strSQL = new StringBuilder();
                ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                p[0] = ObjCon.GetINParameter("@RefNo", RefNo, System.Data.DbType.String);

                if (ObjCon.ExecuteStoredProc("USP_FundReleaseFailed_Bonds", p))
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
                return false;
            }
            finally
            {
                ObjCon = null;
            }
        }
        /// <summary>
        /// Runs end-of-day expiry of CD customer orders for an entity and returns the procedure's
        /// table as produced. Errors are wrapped twice, as in DB_ExpireIndPriceRequest.
        /// </summary>
        public DataTable DB_FreezeCustomerOrder_CD(String Entity_Code)
        {
            DataTable dtResult = new DataTable("DUMMY");
            try
            {
                StringBuilder strSQL = new StringBuilder();
                IDbDataParameter[] p = new IDbDataParameter[1];
                ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                p[0] = ObjCon.GetINParameter("@Entity_Code", Entity_Code, System.Data.DbType.String);

                try
                {
                    return ObjCon.GetDataTableFromStProc("USP_EndOfDay_Order_Expiry_CD", p);
                }
                catch (Exception ex)
                {
                    throw new PelroRioServiceException(ex);
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                ObjCon = null;
            }
        }
        /// <summary>
        /// Releases funds for a failed expired CD order, passing OrdType through. Both a failing
        /// procedure and an exception return false.
        /// </summary>
        public Boolean DB_ExpiredUnblockFailed_CD(string RefNo, string OrdType)
        {
            IDbDataParameter[] p = new IDbDataParameter[2];
            try
            {
                StringBuilder strSQL = new StringBuilder();
                ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                p[0] = ObjCon.GetINParameter("@RefNo", RefNo, System.Data.DbType.String);
                p[1] = ObjCon.GetINParameter("@OrdType", OrdType, System.Data.DbType.String);
                if (ObjCon.ExecuteStoredProc("USP_FundReleaseFailed_CD", p))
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
                return false;
            }
            finally
            {
                ObjCon = null;
            }
        }
        /// <summary>
        /// Records a successful CD fund block or unblock for RefNo, passing ButtonID through as
        /// given. Any exception returns false.
        /// </summary>
        public Boolean DB_BlockUnblockSuccess_CD(string RefNo, string ButtonID)
        {
            IDbDataParameter[] p = new IDbDataParameter[2];
            try
            {
                StringBuilder strSQL = new StringBuilder();
                ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                p[0] = ObjCon.GetINParameter("@RefNo", RefNo, System.Data.DbType.String);
                p[1] = ObjCon.GetINParameter("@ButtonID", ButtonID, System.Data.DbType.String);
                if (ObjCon.ExecuteStoredProc("USP_FundBlockUnblockSuccess_CD", p))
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
                return false;
            }
            finally
            {
                ObjCon = null;
            }
        }
        /// <summary>
        /// Does the same as DB_BlockUnblockSuccess_CD, but calls the TBill procedure.
        /// </summary>
        public Boolean DB_BlockUnblockSuccess_TBill(string RefNo, string ButtonID)
        {
            IDbDataParameter[] p = new IDbDataParameter[2];
            try
            {
                StringBuilder strSQL = new StringBuilder();
                ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                p[0] = ObjCon.GetINParameter("@RefNo", RefNo, System.Data.DbType.String);
                p[1] = ObjCon.GetINParameter("@ButtonID", ButtonID, System.Data.DbType.String);
                if (ObjCon.ExecuteStoredProc("USP_FundBlockUnblockSuccess_TBill", p))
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
                return false;
            }
            finally
            {
                ObjCon = null;
            }
        }
        /// <summary>
        /// The TBill counterpart of DB_FreezeCustomerOrder_CD: it returns the procedure's table,
        /// with errors wrapped twice.
        /// </summary>
        public DataTable DB_FreezeCustomerOrder_TBill(String Entity_Code)
        {
            DataTable dtResult = new DataTable("DUMMY");
            try
            {
                StringBuilder strSQL = new StringBuilder();
                IDbDataParameter[] p = new IDbDataParameter[1];
                ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                p[0] = ObjCon.GetINParameter("@Entity_Code", Entity_Code, System.Data.DbType.String);

                try
                {
                    return ObjCon.GetDataTableFromStProc("USP_EndOfDay_Order_Expiry_TBill", p);
                }
                catch (Exception ex)
                {
                    throw new PelroRioServiceException(ex);
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                ObjCon = null;
            }
        }
        /// <summary>
        /// The TBill counterpart of DB_ExpiredUnblockFailed_CD: a failing procedure and any
        /// exception both return false.
        /// </summary>
        public Boolean DB_ExpiredUnblockFailed__TBill(string RefNo, string OrdType)
        {
            IDbDataParameter[] p = new IDbDataParameter[2];
            try
            {
                StringBuilder strSQL = new StringBuilder();
                ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                p[0] = ObjCon.GetINParameter("@RefNo", RefNo, System.Data.DbType.String);
                p[1] = ObjCon.GetINParameter("@OrdType", OrdType, System.Data.DbType.String);

                if (ObjCon.ExecuteStoredProc("USP_FundReleaseFailed_TBill", p))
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
                return false;
            }
            finally
            {
                ObjCon = null;
            }
        }


    }
}
