/*
 * Builds and sends TSOX order requests and reads related data. It forwards requests to stored
 * procedures or SQL text in the common database, and maps the returned tables to data-contract
 * arrays or to a CommonReportResponse. Each public method first builds a new logger into oLogger
 * and then puts a database accessor in the shared oDBAccess field; the methods with a finally
 * block clear that field, so the next call starts with none. Methods that test the field for null
 * reuse an accessor a caller has left there. AmendTSOXorderWrapper relies on this to run its
 * replace and initialize steps in one transaction, and InsertTSOXDetailsFromMultiBlotter relies on
 * it to hand its accessor to InsertTSOXDetails. Order entry goes from
 * InsertTSOXDetailsFromMultiBlotter, which reads the parent order row and builds an escaped XML
 * request, into InsertTSOXDetails, which posts that XML and reads back the new IDs.
 */
using PelroRio.DataContract.TSOX;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.Util;
using System;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Security;
using System.ServiceModel;

namespace PelroRio.Service.TSOX
{
    /// <summary>
    /// Implements ITSOXService. An instance holds two mutable fields that the public methods
    /// overwrite, so the accessor and logger a method sees depend on the calls made just before it
    /// on the same instance.
    /// </summary>
    public class TSOXService : PelroRio.Service.TSOX.ITSOXService
    {
        /// <summary>
        /// Accessor for the common database. Some methods fetch one only when this field is null
        /// and others fetch one every time, and finally blocks reset it. A value therefore survives
        /// only while an outer method is still running and calls another method of this class.
        /// </summary>
        IFINIQDBAccess oDBAccess = null;
        /// <summary>
        /// Replaced at the start of every public method by InitializeLogger("TSOX_V45"); catch
        /// blocks write to whichever logger the latest call created.
        /// </summary>
        Logger oLogger;

        /// <summary>
        /// Posts an order request, given as XML text, to
        /// usp_TSOX_Insert_Bond_Order_Request_Details_DORVIMEX, together with trade figures passed
        /// as strings. On success it returns the new internal order ID, link transaction ID and
        /// ladder ID. Success is decided by the procedure's result set, not by a return code: an
        /// empty ErrorMessage in the first returned row counts as inserted.
        /// </summary>
        public CommonReportResponse InsertTSOXDetails(string OrderDetailsInXMLFormat, string Ro_ID, string UserID, string Link_Transaction_ID, string ExecutionMode, string AccIntrst, string SettleAMt, string ExectutionTime, string Units)
        {
            oLogger = InitializeLogger("TSOX_V45");

            CommonReportResponse commonReportResponse = null;
            commonReportResponse = new CommonReportResponse(false, string.Empty);

            DataTable dtTSOXDetails = new DataTable();

            try
            {
                // Reusing a non-null accessor lets InsertTSOXDetailsFromMultiBlotter pass in the
                // accessor it already fetched; a direct call gets a new accessor here.
                if (null == oDBAccess)
                {
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

              
                // Each parameter's slot index is fixed by position, so the order of the
                // assignments below does not matter. Slot 11 is filled only when Units is not the
                // empty string.
                IDbDataParameter[] iParams = new IDbDataParameter[13];
                iParams[0] = oDBAccess.GetINParameter("@xmlReqOrderDetails", OrderDetailsInXMLFormat, DbType.String);
                iParams[1] = oDBAccess.GetOUTParameter("@O_errOut", 500, DbType.String);
                iParams[2] = oDBAccess.GetINParameter("@RO_ID", Ro_ID, DbType.String);
                iParams[5] = oDBAccess.GetINParameter("@Link_Transaction_ID", Link_Transaction_ID, DbType.String);
                iParams[3] = oDBAccess.GetINParameter("@UserID", UserID, DbType.String);
                // ExecutionMode is upper-cased before sending, so "tsox" and "TSOX" reach the
                // procedure the same way. A null ExecutionMode throws NullReferenceException here,
                // and the catch block logs and rethrows it.
                iParams[4] = oDBAccess.GetINParameter("@ExecMode", ExecutionMode.ToUpper(), DbType.String);
                iParams[6] = oDBAccess.GetOUTParameter("@InternalOrderID", 500, DbType.String);
                iParams[7] = oDBAccess.GetOUTParameter("@Link_Transaction_Out", 500, DbType.String);
                iParams[8] = oDBAccess.GetINParameter("@AccIntrst", AccIntrst, DbType.String);
                iParams[9] = oDBAccess.GetINParameter("@SettlementAmt", SettleAMt, DbType.String);
                iParams[10] = oDBAccess.GetINParameter("@ExecutionTime", ExectutionTime, DbType.String);
                // Units is compared only with string.Empty. A null Units therefore still creates
                // the parameter with a null value, while an empty Units leaves slot 11 unassigned.
                if (Units != string.Empty) {
                    iParams[11] = oDBAccess.GetINParameter("@Units", Units, DbType.String);
                }
                // @Ladder_ID_Out is an output parameter of size 20, smaller than the 500 used for
                // the other outputs; its value is read after the call returns.
                iParams[12] = oDBAccess.GetOUTParameter("@Ladder_ID_Out", 20, DbType.String);
                oLogger.LogDebugMessage("Before SP usp_TSOX_Insert_Bond_Order_Request_Details_DORVIMEX");
                // The procedure fills output parameters and also returns a table. The code reads
                // InternalOrderID and Link_Transaction_Out from the table's first row, not from
                // the matching output parameters.
                dtTSOXDetails = oDBAccess.GetDataTableFromStProc("usp_TSOX_Insert_Bond_Order_Request_Details_DORVIMEX", iParams);

                // If the procedure returns no rows, Rows[0] throws IndexOutOfRangeException and
                // control goes to the catch block. A non-empty ErrorMessage leaves StatusFlag
                // false and takes the failure branch.
                if (dtTSOXDetails.Rows[0]["ErrorMessage"].ToString() == "")
                {
                    oLogger.LogDebugMessage("After SP usp_TSOX_Insert_Bond_Order_Request_Details_DORVIMEX");
                    commonReportResponse.StatusFlag = true;
                }

                if (commonReportResponse.StatusFlag == true)
                {
                    // A new response replaces the working one, so only the fields set after
                    // construction carry IDs back to the caller.
                    commonReportResponse = new CommonReportResponse(true, "Record(s) Inserted Successfully.");
                    commonReportResponse.InternalOrderID = dtTSOXDetails.Rows[0]["InternalOrderID"].ToString();
                    commonReportResponse.Link_Transaction_ID = dtTSOXDetails.Rows[0]["Link_Transaction_Out"].ToString();
                    // The ladder ID comes from the output parameter, which is read only after the
                    // procedure call has completed.
                    commonReportResponse.Ladder_ID = iParams[12].Value.ToString();
                }
                else
                {

                    commonReportResponse = new CommonReportResponse(false, "Record(s) cannot be Inserted. " + commonReportResponse.FailureMessage);
                    // On a reported failure, the procedure's @O_errOut text goes to the log, while
                    // the caller receives the fixed failure message.
                    oLogger.LogErrorMessage("Error in InsertTSOXDetails:" + iParams[1].Value.ToString());
                }

                return commonReportResponse;
            }
            catch (System.Exception ex)
            {
                commonReportResponse = new CommonReportResponse(false, "Record(s) cannot be Inserted. " + ex.ToString());
                oLogger.LogErrorMessage("Error in InsertTSOXDetails:" + ex.ToString());
                // "throw ex" resets the stack trace. This method also rethrows the raw exception
                // instead of wrapping it in PelroRioServiceException as the other methods do.
                throw ex;
            }
            finally
            {

                // Clearing the field makes the next call on this instance fetch its own accessor.
                // When this method is called from InsertTSOXDetailsFromMultiBlotter, it also
                // clears the accessor that method set.
                oDBAccess = null;
            }
        }

        /// <summary>
        /// Builds a full order request from a blotter row plus the stored parent order in
        /// Note_Order_RM, then hands the XML to InsertTSOXDetails. Direction, currency, price and
        /// quantity types, time in force, staging flag, settlement type and expiry come from the
        /// database row. Identifiers, amounts, FX data and dates come from the caller, and
        /// ExecutionMode decides which counterparty, settlement date and requested flag are sent.
        /// </summary>
        public CommonReportResponse InsertTSOXDetailsFromMultiBlotter(string ISIN, string RO_ID, string Amount, string UserID, string Link_Transaction_ID, string ExecutionMode, string BondPrice, string Counterparty, string AccIntrst, string SettleAMt, string ExectutionTime, string YTM, string FXRate, string FXOps, string SettlementAmtInAlternateCcy, string ExOrderID, string SettlDate, string DealerBloombergID, string TradeDate, string Units)
        {
            // Fetched every time, then left in the field so that InsertTSOXDetails, which checks
            // for null first, reuses it at the end of this method.
            oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            try
            {
                oLogger = InitializeLogger("TSOX_V45");

                string strParentOrderID = "";

                // RO_ID may hold several order IDs separated by commas. Only the first is used to
                // look up the parent row, e.g. "R1,R2" gives "R1", while the full list is still
                // passed on to InsertTSOXDetails.
                if (RO_ID.IndexOf(",") != -1)
                {
                    strParentOrderID = RO_ID.Split(',')[0];
                }
                else
                {
                    strParentOrderID = RO_ID;
                }

                // Reads the stored attributes of one parent order, with FBM_ID returned as the
                // constant '0'. TSOX_Dealer is a scalar subquery on Dealer_ExecVenueId_Mapping for
                // the user, which SQL Server rejects at run time if the user has more than one
                // mapping row. Only the database name is concatenated into the text; user and
                // order IDs are bound as parameters.
                string strGetNORM = "SELECT '0' As FBM_ID,NORM_Limit_Price As Dealer_Price," +
                    "BS_Direction,Currency,TSOX_settlement_type,(Select Execution_Venue_Id From " +
                    PELRORIO_DBN.Instance().CommonDBName + "..Dealer_ExecVenueId_Mapping Where User_Id = " +
                    "@User_Id)" + " As TSOX_Dealer,TSOX_Price_type,Exotic_Type," +
                    "TSOX_Order_QTY_type,TSOX_Time_in_Force,TSOX_Stage_order,TSOX_contract_qty,TSOX_Expiry_date " +
                    " FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Order_RM WITH(NOLOCK) where RO_Id = " +
                    "@RO_Id";

                IDbDataParameter[] oNORMParams = new IDbDataParameter[2];
                oNORMParams[0] = oDBAccess.GetINParameter("@User_Id", UserID, DbType.String);
                oNORMParams[1] = oDBAccess.GetINParameter("@RO_Id", strParentOrderID, DbType.String);

                // Every later read uses dtNORM.Rows[0], so a parent order that is not found throws
                // IndexOutOfRangeException, which the catch block wraps. Any extra rows are
                // ignored.
                DataTable dtNORM = oDBAccess.GetDataTable(strGetNORM, oNORMParams);

                oLogger.LogDebugMessage("After getting details from NORM");
                string strCounterParty;
                // In TSOX mode the party ID sent is the value passed in DealerBloombergID; any
                // other mode uses the Counterparty argument. ExecutionMode is upper-cased first,
                // so letter case does not matter.
                if (ExecutionMode.ToUpper() == "TSOX")
                {
                    strCounterParty = DealerBloombergID;
                }
                else
                {
                    strCounterParty = Counterparty;
                }
                // Only strCurrency gets a value in this declaration. Every other variable is
                // assigned on each path below before the XML is built, which the compiler requires
                // for definite assignment.
                string strFBM_ID, strUnderlyingCode, strBS_Direction, strExot_Type, strPrice_Avail, strPrice_Type, strQty_Type,
               strTime_Force, strFBO_Status, strFBO_StgFlag, strQty_Value, strSettlement, strFBO_ID, strTime, strSettlement_Date, strTransation_Date, strSettlementDate,
                    strCurrency = dtNORM.Rows[0]["Currency"].ToString();

                string strLoginID = UserID;

                string[] strOrderQty_arr;
                DateTime dt = DateTime.Now;
                // The transaction and request time use the server's local clock with the pattern
                // dd-MMM-yyyy HH:mm:ss, and the month abbreviation follows the current thread
                // culture.
                strTime = dt.ToString("dd-MMM-yyyy HH:mm:ss");
                strTransation_Date = TradeDate;
                strFBM_ID = dtNORM.Rows[0]["FBM_ID"].ToString();
                strUnderlyingCode = ISIN;
                // Commas are removed, the text is split at the decimal point, and index 0 becomes
                // the cash quantity. For example, "1,500,000.75" becomes "1500000": the fraction
                // is dropped, not rounded.
                strOrderQty_arr = Amount.Replace(",", "").Split('.'); // Getting only integer part
                strBS_Direction = dtNORM.Rows[0]["BS_Direction"].ToString();
                strExot_Type = dtNORM.Rows[0]["Exotic_Type"].ToString();
                // Exotic_Type is compared after ToUpper, so "market order" also maps to "1". Any
                // other value, including an empty one, is sent as order type "2".
                if (strExot_Type.ToUpper() == "MARKET ORDER")
                {
                    strExot_Type = "1";
                }
                else
                {
                    strExot_Type = "2";
                }

                // A price of "-" or an empty string is sent as "0"; any other text, including
                // whitespace, is passed through unchanged. strFBO_Status carries this price into
                // FBOReq_Price.
                if (BondPrice == "-" || BondPrice == "")
                {
                    strFBO_Status = "0";
                }
                else
                {
                    strFBO_Status = BondPrice;
                }

                strPrice_Type = dtNORM.Rows[0]["TSOX_Price_type"].ToString();
                strQty_Type = dtNORM.Rows[0]["TSOX_Order_QTY_type"].ToString();
                strTime_Force = dtNORM.Rows[0]["TSOX_Time_in_Force"].ToString();
                bool blnGTD = false;
                // A quantity type of "1" sends the stored TSOX_contract_qty as the contract
                // multiplier; every other type sends "0".
                if (strQty_Type == "1")
                {
                    strQty_Value = dtNORM.Rows[0]["TSOX_contract_qty"].ToString();
                }
                else
                {
                    strQty_Value = "0";
                }
                strSettlement_Date = "";
                // The expiry date is read here and again in the GTD branch. It reaches the XML
                // only when time in force is GTD, because the other template writes no expiry.
                strSettlement_Date = dtNORM.Rows[0]["TSOX_Expiry_date"].ToString();


                // The comparison with "GTD" is exact and case-sensitive. blnGTD selects which of
                // the two XML templates below is built.
                if (strTime_Force == "GTD")
                {
                    strSettlement_Date = dtNORM.Rows[0]["TSOX_Expiry_date"].ToString();
                    blnGTD = true;
                }
                else
                {
                    blnGTD = false;
                }
                // The stored TSOX_Stage_order value is sent as FBOReq_StagedOrderIsInquiry.
                strFBO_StgFlag = dtNORM.Rows[0]["TSOX_Stage_order"].ToString();
                strFBO_ID = "";

                // strPrice_Avail first holds the requested flag: "Y" in TSOX mode and empty
                // otherwise. The same variable is later overwritten with the whole XML document.
                if (ExecutionMode.ToUpper() == "TSOX")
                {
                    strPrice_Avail = "Y";
                }
                else
                {
                    strPrice_Avail = "";
                }

                strTime.ToString();
                // The stored settlement type code picks an offset from today's date below, and the
                // same code is also sent as FBOReq_SettlementType.
                strSettlement = dtNORM.Rows[0]["TSOX_settlement_type"].ToString();

                // Codes "1" to "5" add 0 to 4 calendar days to the current local date. For
                // example, code "3" run on a Friday gives the Sunday after, because AddDays does
                // not skip weekends. Any other code, including empty, uses today.
                if (strSettlement == "1")
                {
                    dt = DateTime.Now;
                    strSettlementDate = dt.ToString("dd-MMM-yyyy");
                }
                else if (strSettlement == "2")
                {
                    dt = DateTime.Now;
                    dt = dt.AddDays(1);
                    strSettlementDate = dt.ToString("dd-MMM-yyyy");
                }
                else if (strSettlement == "3")
                {
                    dt = DateTime.Now;
                    dt = dt.AddDays(2);
                    strSettlementDate = dt.ToString("dd-MMM-yyyy");
                }
                else if (strSettlement == "4")
                {
                    dt = DateTime.Now;
                    dt = dt.AddDays(3);
                    strSettlementDate = dt.ToString("dd-MMM-yyyy");
                }
                else if (strSettlement == "5")
                {
                    dt = DateTime.Now;
                    dt = dt.AddDays(4);
                    strSettlementDate = dt.ToString("dd-MMM-yyyy");
                }
                else
                {
                    dt = DateTime.Now;
                    strSettlementDate = dt.ToString("dd-MMM-yyyy");
                }
                // Outside TSOX mode the caller's SettlDate replaces the computed date, so the
                // code-based calculation above only takes effect in TSOX mode.
                if (ExecutionMode.ToUpper() != "TSOX") {
                    strSettlementDate = SettlDate;
                }

                oLogger.LogDebugMessage("Before xml creation");
                // The two templates differ only in FBOReq_ExpiryDate: the GTD template carries the
                // stored expiry date, and the other leaves the element without content.
                if (blnGTD == true)
                {
                    // Every caller-supplied or stored value goes through EscapeXml, so characters
                    // such as & or < are turned into entities; a null value adds nothing to the
                    // string. The right-hand side is evaluated before the assignment, so
                    // FBOReq_Order_Requested_YN still receives the flag that strPrice_Avail holds
                    // at that moment.
                    strPrice_Avail = "<ROOT><Order_Request_Details><FBM_ID>" + EscapeXml(strFBM_ID) + "</FBM_ID>" +
                        "<FBOReq_UnderlyingCode>" + EscapeXml(strUnderlyingCode) + "</FBOReq_UnderlyingCode>" +
                        "<FBOReq_UnderlyingCode_Type>4</FBOReq_UnderlyingCode_Type>" +
                        "<FBOReq_OrderType>" + EscapeXml(strExot_Type) + "</FBOReq_OrderType>" +
                        "<FBOReq_CashOrderQuantity>" + EscapeXml(strOrderQty_arr[0]) + "</FBOReq_CashOrderQuantity>" +
                        "<FBOReq_Price>" + EscapeXml(strFBO_Status) + "</FBOReq_Price>" +
                        "<FBOReq_BuySell>" + EscapeXml(strBS_Direction) + "</FBOReq_BuySell>" +
                        "<FBOReq_Symbol>[N/A]</FBOReq_Symbol>" +
                        "<FBOReq_TransactionTime>" + EscapeXml(strTime) + "</FBOReq_TransactionTime>" +
                        "<FBOReq_SettlementType>" + EscapeXml(strSettlement) + "</FBOReq_SettlementType> <FBOReq_SettlmentDate>" + EscapeXml(strSettlementDate) + "</FBOReq_SettlmentDate>" +
                        "<FBOReq_TradeDate>" + EscapeXml(strTransation_Date) + "</FBOReq_TradeDate>" +
                        "<FBOReq_Price_Type>" + EscapeXml(strPrice_Type) + "</FBOReq_Price_Type>" +
                        "<FBOReq_QtyType>" + EscapeXml(strQty_Type) + "</FBOReq_QtyType>" +
                        "<FBOReq_CashCurrency>" + EscapeXml(strCurrency) + "</FBOReq_CashCurrency>" +
                        "<FBOReq_PartyID>" + EscapeXml(strCounterParty) + "</FBOReq_PartyID>" +
                        "<FBOReq_Contract_Multiplier>" + EscapeXml(strQty_Value) + "</FBOReq_Contract_Multiplier>" +
                        "<FBOReq_Order_Requested_YN>" + EscapeXml(strPrice_Avail) + "</FBOReq_Order_Requested_YN>" +
                        "<FBOReq_Order_Requested_At>" + EscapeXml(strTime) + "</FBOReq_Order_Requested_At>" +
                        "<FBOReq_Order_Requested_By>" + EscapeXml(strLoginID) + " </FBOReq_Order_Requested_By>" +
                        "<FBOReq_ExpiryDate>" + EscapeXml(strSettlement_Date) + "</FBOReq_ExpiryDate>" +
                        "<FBOReq_FXRate>" + EscapeXml(FXRate) + "</FBOReq_FXRate>" +
                        "<FBOReq_FXOps>" + EscapeXml(FXOps) + "</FBOReq_FXOps>" +
                        "<FBOReq_SettlInAltCcy>" + EscapeXml(SettlementAmtInAlternateCcy) + "</FBOReq_SettlInAltCcy>" +
                        "<FBOReq_YTM>" + EscapeXml(YTM) + "</FBOReq_YTM>" +
                        "<FBOReq_ExOrderID>" + EscapeXml(ExOrderID) + "</FBOReq_ExOrderID>" +
                         "<FBOReq_TimeInForce>" + EscapeXml(strTime_Force) + "</FBOReq_TimeInForce>" +
                          "<FBOReq_StagedOrderIsInquiry>" + EscapeXml(strFBO_StgFlag) + "</FBOReq_StagedOrderIsInquiry>" +
                        "</Order_Request_Details></ROOT>";
                }
                else
                {
                    // Concatenating System.DBNull.Value adds its string form, which is empty, so
                    // FBOReq_ExpiryDate is written as an empty element.
                    strPrice_Avail = "<ROOT><Order_Request_Details><FBM_ID>" + EscapeXml(strFBM_ID) + "</FBM_ID>" +
                        "<FBOReq_UnderlyingCode>" + EscapeXml(strUnderlyingCode) + "</FBOReq_UnderlyingCode>" +
                        "<FBOReq_UnderlyingCode_Type>4</FBOReq_UnderlyingCode_Type>" +
                        "<FBOReq_OrderType>" + EscapeXml(strExot_Type) + "</FBOReq_OrderType>" +
                        "<FBOReq_CashOrderQuantity>" + EscapeXml(strOrderQty_arr[0]) + "</FBOReq_CashOrderQuantity>" +
                        "<FBOReq_Price>" + EscapeXml(strFBO_Status) + "</FBOReq_Price>" +
                        "<FBOReq_BuySell>" + EscapeXml(strBS_Direction) + "</FBOReq_BuySell>" +
                        "<FBOReq_Symbol>[N/A]</FBOReq_Symbol>" +
                        "<FBOReq_TransactionTime>" + EscapeXml(strTime) + "</FBOReq_TransactionTime>" +
                        "<FBOReq_SettlementType>" + EscapeXml(strSettlement) + "</FBOReq_SettlementType> <FBOReq_SettlmentDate>" + EscapeXml(strSettlementDate) + "</FBOReq_SettlmentDate>" +
                        "<FBOReq_TradeDate>" + EscapeXml(strTransation_Date) + "</FBOReq_TradeDate>" +
                        "<FBOReq_Price_Type>" + EscapeXml(strPrice_Type) + "</FBOReq_Price_Type>" +
                        "<FBOReq_QtyType>" + EscapeXml(strQty_Type) + "</FBOReq_QtyType>" +
                        "<FBOReq_CashCurrency>" + EscapeXml(strCurrency) + "</FBOReq_CashCurrency>" +
                        "<FBOReq_PartyID>" + EscapeXml(strCounterParty) + "</FBOReq_PartyID>" +
                        "<FBOReq_Contract_Multiplier>" + EscapeXml(strQty_Value) + "</FBOReq_Contract_Multiplier>" +
                        "<FBOReq_Order_Requested_YN>" + EscapeXml(strPrice_Avail) + "</FBOReq_Order_Requested_YN>" +
                        "<FBOReq_Order_Requested_At>" + EscapeXml(strTime) + "</FBOReq_Order_Requested_At>" +
                        "<FBOReq_Order_Requested_By>" + EscapeXml(strLoginID) + " </FBOReq_Order_Requested_By>" +
                        "<FBOReq_ExpiryDate>" + System.DBNull.Value + "</FBOReq_ExpiryDate>" +
                        "<FBOReq_FXRate>" + EscapeXml(FXRate) + "</FBOReq_FXRate>" +
                        "<FBOReq_FXOps>" + EscapeXml(FXOps) + "</FBOReq_FXOps>" +
                        "<FBOReq_SettlInAltCcy>" + EscapeXml(SettlementAmtInAlternateCcy) + "</FBOReq_SettlInAltCcy>" +
                        "<FBOReq_YTM>" + EscapeXml(YTM) + "</FBOReq_YTM>" +
                        "<FBOReq_ExOrderID>" + EscapeXml(ExOrderID) + "</FBOReq_ExOrderID>" +
                         "<FBOReq_TimeInForce>" + EscapeXml(strTime_Force) + "</FBOReq_TimeInForce>" +
                          "<FBOReq_StagedOrderIsInquiry>" + EscapeXml(strFBO_StgFlag) + "</FBOReq_StagedOrderIsInquiry>" +
                        "</Order_Request_Details></ROOT>";
                }
                oLogger.LogDebugMessage("After xml creation");
                
                // RO_ID is passed whole, commas included, not just the parent ID. oDBAccess is
                // still set here, so InsertTSOXDetails reuses it. A failure there is rethrown
                // unwrapped, then logged again and wrapped by the catch block below.
                return InsertTSOXDetails(strPrice_Avail, RO_ID, UserID, Link_Transaction_ID, ExecutionMode.ToUpper(), AccIntrst, SettleAMt, ExectutionTime, Units);

            }
            catch (System.Exception ex)
            {
                // Exceptions from the lookup, the value handling or the insert are logged under
                // this method's name and surfaced as PelroRioServiceException.
                oLogger.LogErrorMessage("Error in InsertTSOXDetailsFromMultiBlotter:" + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oDBAccess = null;
            }
        }

        /// <summary>
        /// Returns the ISIN codes from USP_TSOX_Get_ISIN_Code. Like the other list getters, it
        /// reuses an accessor left in the field, converts the procedure's table with ToList and
        /// ToArray into contract objects, and logs and wraps any failure.
        /// </summary>
        public PelroRioGetTSOXISINCodes[] GetTSOXISINCode()
        {
            oLogger = InitializeLogger("TSOX_V45");

            try
            {
                if (null == oDBAccess)
                {
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                // A null parameter array is passed, and the procedure is called without arguments.
                return oDBAccess.GetDataTableFromStProc("USP_TSOX_Get_ISIN_Code", null).ToList<PelroRioGetTSOXISINCodes>().ToArray();
            }
            catch (System.Exception ex)
            {
                oLogger.LogErrorMessage("Error in GetTSOXISINCode:" + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {

                oDBAccess = null;
            }
        }

        public PelroRioGetTSOXISINDetails[] GetTSOXISINDetails(string ISINCode)
        {
            oLogger = InitializeLogger("TSOX_V45");

            try
            {
                if (null == oDBAccess)
                {
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                IDbDataParameter[] oParams = new IDbDataParameter[1];
                oParams[0] = oDBAccess.GetINParameter("@ISINCode", ISINCode, DbType.String);

                return oDBAccess.GetDataTableFromStProc("USP_TSOX_Get_ISINCode_Details", oParams).ToList<PelroRioGetTSOXISINDetails>().ToArray();
            }
            catch (System.Exception ex)
            {
                oLogger.LogErrorMessage("Error in GetTSOXISINDetails:" + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oDBAccess = null;
            }
        }

        /// <summary>
        /// Returns the rows of usp_TSOX_Get_BOND_Order_Details_Grid as bond order contracts; no
        /// filter is sent.
        /// </summary>
        public PelroRioGetTSOXBondOrderDetails[] GetTSOXBondOrderDetails()
        {
            oLogger = InitializeLogger("TSOX_V45");

            try
            {
                if (null == oDBAccess)
                {
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                return oDBAccess.GetDataTableFromStProc("usp_TSOX_Get_BOND_Order_Details_Grid", null).ToList<PelroRioGetTSOXBondOrderDetails>().ToArray();
            }
            catch (System.Exception ex)
            {
                oLogger.LogErrorMessage("Error in GetTSOXBondOrderDetails:" + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oDBAccess = null;

            }
        }

        /// <summary>
        /// Returns the rows of usp_TSOX_Get_BOND_CancelOrder_Details_Grid as cancel-order
        /// contracts; no filter is sent.
        /// </summary>
        public PelroRioGetTSOXBondCancelOrderDetails[] GetTSOXBondCancelOrderDetails()
        {
            oLogger = InitializeLogger("TSOX_V45");

            try
            {
                if (null == oDBAccess)
                {
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                return oDBAccess.GetDataTableFromStProc("usp_TSOX_Get_BOND_CancelOrder_Details_Grid", null).ToList<PelroRioGetTSOXBondCancelOrderDetails>().ToArray();
            }
            catch (System.Exception ex)
            {
                oLogger.LogErrorMessage("Error in GetTSOXBondCancelOrderDetails:" + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oDBAccess = null;
            }
        }

        /// <summary>
        /// Returns the settlement type list from USP_TSOX_Get_SettlementType.
        /// </summary>
        public PelroRioGetTSOXSettlementType[] GetTSOXSettlementType()
        {

            oLogger = InitializeLogger("TSOX_V45");

            try
            {
                if (null == oDBAccess)
                {
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                return oDBAccess.GetDataTableFromStProc("USP_TSOX_Get_SettlementType", null).ToList<PelroRioGetTSOXSettlementType>().ToArray();
            }
            catch (System.Exception ex)
            {
                oLogger.LogErrorMessage("Error in GetTSOXSettlementType:" + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {

                oDBAccess = null;
            }
        }

        /// <summary>
        /// Returns the price type list from USP_TSOX_Price_Type.
        /// </summary>
        public PelroRioGetTSOXPriceType[] GetTSOXPriceType()
        {

            oLogger = InitializeLogger("TSOX_V45");

            try
            {
                if (null == oDBAccess)
                {
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                return oDBAccess.GetDataTableFromStProc("USP_TSOX_Price_Type", null).ToList<PelroRioGetTSOXPriceType>().ToArray();
            }
            catch (System.Exception ex)
            {
                oLogger.LogErrorMessage("Error in GetTSOXPriceType:" + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oDBAccess = null;
            }
        }

        /// <summary>
        /// Returns the order type list from USP_TSOX_Order_Type.
        /// </summary>
        public PelroRioGetTSOXOrderType[] GetTSOXOrderType()
        {

            oLogger = InitializeLogger("TSOX_V45");

            try
            {
                if (null == oDBAccess)
                {
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                return oDBAccess.GetDataTableFromStProc("USP_TSOX_Order_Type", null).ToList<PelroRioGetTSOXOrderType>().ToArray();
            }
            catch (System.Exception ex)
            {
                oLogger.LogErrorMessage("Error in GetTSOXOrderType:" + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {

                oDBAccess = null;

            }
        }

        /// <summary>
        /// Returns the quantity type list from USP_TSOX_Quantity_Type.
        /// </summary>
        public PelroRioGetTSOXQuantityType[] GetTSOXQuantityType()
        {
            oLogger = InitializeLogger("TSOX_V45");

            try
            {
                if (null == oDBAccess)
                {
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                return oDBAccess.GetDataTableFromStProc("USP_TSOX_Quantity_Type", null).ToList<PelroRioGetTSOXQuantityType>().ToArray();
            }
            catch (System.Exception ex)
            {
                oLogger.LogErrorMessage("Error in GetTSOXQuantityType:" + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {

                oDBAccess = null;
            }
        }

        /// <summary>
        /// Returns the time-in-force list from USP_TSOX_Time_In_Force.
        /// </summary>
        public PelroRioGetTSOXTimeInForce[] GetTSOXTimeInForce()
        {
            oLogger = InitializeLogger("TSOX_V45");

            try
            {
                if (null == oDBAccess)
                {
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                return oDBAccess.GetDataTableFromStProc("USP_TSOX_Time_In_Force", null).ToList<PelroRioGetTSOXTimeInForce>().ToArray();
            }
            catch (System.Exception ex)
            {
                oLogger.LogErrorMessage("Error in GetTSOXTimeInForce:" + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oDBAccess = null;
            }
        }

        /// <summary>
        /// Returns the rows of USP_TSOX_Get_MaxOrderID without arguments.
        /// </summary>
        public PelroRioGetTSOXMaxOrderID[] GetTSOXMaxOrderID()
        {
            oLogger = InitializeLogger("TSOX_V45");
            try
            {
                if (null == oDBAccess)
                {
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                return oDBAccess.GetDataTableFromStProc("USP_TSOX_Get_MaxOrderID", null).ToList<PelroRioGetTSOXMaxOrderID>().ToArray();
            }
            catch (System.Exception ex)
            {
                oLogger.LogErrorMessage("Error in GetTSOXMaxOrderID:" + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oDBAccess = null;
            }
        }

        /// <summary>
        /// Returns the rows of USP_TSOX_Get_CommonData without arguments.
        /// </summary>
        public PelroRioGetTSOXCommonData[] GetTSOXCommonData()
        {
            oLogger = InitializeLogger("TSOX_V45");
            try
            {
                if (null == oDBAccess)
                {
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                return oDBAccess.GetDataTableFromStProc("USP_TSOX_Get_CommonData", null).ToList<PelroRioGetTSOXCommonData>().ToArray();
            }
            catch (System.Exception ex)
            {
                oLogger.LogErrorMessage("Error in GetTSOXCommonData:" + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oDBAccess = null;
            }
        }

        public PelroRioGetTSOXResponse[] GetTSOXResponse(string OrderCancelID)
        {
            oLogger = InitializeLogger("TSOX_V45");
            try
            {
                if (null == oDBAccess)
                {
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                IDbDataParameter[] oParams = new IDbDataParameter[1];
                oParams[0] = oDBAccess.GetINParameter("@OrderCancelID", OrderCancelID, DbType.String);

                return oDBAccess.GetDataTableFromStProc("USP_TSOX_Get_Response", oParams).ToList<PelroRioGetTSOXResponse>().ToArray();
            }
            catch (System.Exception ex)
            {
                oLogger.LogErrorMessage("Error in GetTSOXResponse:" + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oDBAccess = null;
            }
        }

        public PelroRioGetTSOXExtOrderID[] GetTSOXExtOrderID(string OrderCancelID)
        {
            oLogger = InitializeLogger("TSOX_V45");
            try
            {
                if (null == oDBAccess)
                {
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                IDbDataParameter[] oParams = new IDbDataParameter[1];
                oParams[0] = oDBAccess.GetINParameter("@OrderCancelID", OrderCancelID, DbType.String);

                return oDBAccess.GetDataTableFromStProc("USP_TSOX_Get_ExtOrderID", oParams).ToList<PelroRioGetTSOXExtOrderID>().ToArray();
            }
            catch (System.Exception ex)
            {
                oLogger.LogErrorMessage("Error in GetTSOXExtOrderID:" + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oDBAccess = null;
            }
        }

        

        /// <summary>
        /// Runs USP_TSOX_Update_CancelOrder for one order and turns the procedure's boolean outcome
        /// into a response with a matching message. An error that is thrown is logged and wrapped
        /// instead of being returned as a failed response.
        /// </summary>
        public CommonReportResponse UpdateTSOXCancelOrder(string OrderCancelID)
        {
            oLogger = InitializeLogger("TSOX_V45");

            CommonReportResponse commonReportResponse = null;
            commonReportResponse = new CommonReportResponse(false, string.Empty);


            try
            {
                if (null == oDBAccess)
                {
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                IDbDataParameter[] oParams = new IDbDataParameter[1];
                oParams[0] = oDBAccess.GetINParameter("@OrderCancelID", OrderCancelID, DbType.String);

                // StatusFlag is set on the working response, which is then replaced by a response
                // carrying the message for that outcome.
                commonReportResponse.StatusFlag = oDBAccess.ExecuteStoredProc("USP_TSOX_Update_CancelOrder", oParams);
                if (commonReportResponse.StatusFlag == true)
                {
                    commonReportResponse = new CommonReportResponse(true, "Record(s) Updated Successfully.");
                }
                else
                {
                    commonReportResponse = new CommonReportResponse(false, "Record(s) cannot be updated.");
                }

                return commonReportResponse;
            }
            catch (System.Exception ex)
            {
                commonReportResponse = new CommonReportResponse(false, "Error occurred while updating record(s).");
                oLogger.LogErrorMessage("Error in UpdateTSOXCancelOrder:" + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oDBAccess = null;
            }
        }

        /// <summary>
        /// Marks an order as replaced through USP_TSOX_Update_ReplaceOrder and records the user.
        /// AmendTSOXorderWrapper calls it as the first step of an amend, with the transaction's
        /// accessor already in oDBAccess.
        /// </summary>
        public CommonReportResponse UpdateTSOXReplaceOrder(string OrderCancelID, string UserId)
        {
            // Updates the Status to "Replaced"
            oLogger = InitializeLogger("TSOX_V45");

            CommonReportResponse commonReportResponse = null;
            commonReportResponse = new CommonReportResponse(false, string.Empty);


            try
            {
                if (null == oDBAccess)
                {
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                IDbDataParameter[] oParams = new IDbDataParameter[2];
                // The argument named OrderCancelID is sent as @OrderReplaceID.
                oParams[0] = oDBAccess.GetINParameter("@OrderReplaceID", OrderCancelID, DbType.String);
                oParams[1] = oDBAccess.GetINParameter("@UserId", UserId, DbType.String);

                commonReportResponse.StatusFlag = oDBAccess.ExecuteStoredProc("USP_TSOX_Update_ReplaceOrder", oParams);
                if (commonReportResponse.StatusFlag == true)
                {
                    commonReportResponse = new CommonReportResponse(true, "Record(s) Updated Successfully.");
                }
                else
                {
                    commonReportResponse = new CommonReportResponse(false, "Record(s) cannot be updated.");
                }

                return commonReportResponse;
            }
            catch (System.Exception ex)
            {
                commonReportResponse = new CommonReportResponse(false, "Error occurred while updating record(s).");
                oLogger.LogErrorMessage("Error in UpdateTSOXReplaceOrder:" + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oDBAccess = null;
            }
        }

        /// <summary>
        /// The amend is two steps in this order. First the old order is marked as replaced, then
        /// the replacement is initialized under a new ID. Both steps run in one transaction, so
        /// if the second fails, the old order's status change is rolled back.
        /// </summary>
        public CommonReportResponse AmendTSOXorderWrapper(string RO_ID, string OrderQty, string UserId, string Units)
        {
            oLogger = InitializeLogger("TSOX_V45");

            CommonReportResponse commonReportResponse = null;
            commonReportResponse = new CommonReportResponse(false, string.Empty);
            string OrderCancelID = "";
            // Holds the transaction's accessor separately from oDBAccess. It is set to null as
            // soon as the transaction is committed or rolled back.
            IFINIQDBAccess oTxnAccess = null;


            try
            {
                if (null == oDBAccess)
                {
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                // This nested call nulls oDBAccess in its finally block. The accessor is restored
                // before the second step so that both steps share one transaction.
                oDBAccess.BeginTransaction(OnErrorAction.RollBack);
                oTxnAccess = oDBAccess;
                // oDBAccess is non-null at this point, so UpdateTSOXReplaceOrder reuses it and its
                // update runs inside the open transaction. Its response decides whether the second
                // step runs.
                commonReportResponse = UpdateTSOXReplaceOrder(RO_ID, UserId); // Updates the Old order's status as REPLACED in order status table

                if (commonReportResponse.StatusFlag == true)
                {
                    // If the text after the first 'A' of RO_ID is not a number, GetNewOrderID
                    // throws. The catch block below then rolls back the replace update.
                    OrderCancelID = GetNewOrderID(RO_ID); // Returns the "RO_Id"+ "A1"(if A is not available)/"A" + Number(if A is available)
                    // GetNewOrderID may have stored a new accessor in the cleared field.
                    // Overwriting it with oTxnAccess makes InitializeReplaceOrder reuse the
                    // transaction's accessor.
                    oDBAccess = oTxnAccess;
                    commonReportResponse = InitializeReplaceOrder(OrderCancelID, RO_ID, OrderQty, UserId, Units);
                }
                // This test covers both steps. If the replace update failed, the second step was
                // skipped and the flag is still false, so the transaction is rolled back.
                if (commonReportResponse.StatusFlag == true)
                {
                    oTxnAccess.CommitTransaction(OnErrorAction.RollBack, true);
                    oTxnAccess = null;
                    commonReportResponse = new CommonReportResponse(true, "Record(s) Updated Successfully.");
                }
                else
                {
                    oTxnAccess.RollBackTransaction(true);
                    oTxnAccess = null;
                    commonReportResponse = new CommonReportResponse(false, "Record(s) cannot be updated.");
                }

                return commonReportResponse;
            }
            catch (System.Exception ex)
            {
                commonReportResponse = new CommonReportResponse(false, "Error occurred while updating record(s).");
                oLogger.LogErrorMessage("Error in AmendTSOXorderWrapper:" + ex.ToString());
                // oTxnAccess is non-null only while the transaction is still open, so a failure
                // after a commit or rollback does not trigger a second rollback.
                if (oTxnAccess != null)
                {
                    oTxnAccess.RollBackTransaction(true);
                }
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oDBAccess = null;
            }
        }

        /// <summary>
        /// Creates the replacement order under the new ID through USP_TSOX_Initialize_ReplaceOrder.
        /// It passes the parent RO_ID, the new cash quantity, the user and, if given, the units.
        /// </summary>
        public CommonReportResponse InitializeReplaceOrder(string OrderCancelID, string RO_ID, string OrderQty, string UserID, 
            string Units)
        {
            oLogger = InitializeLogger("TSOX_V45");

            CommonReportResponse commonReportResponse = null;
            commonReportResponse = new CommonReportResponse(false, string.Empty);


            try
            {
                if (null == oDBAccess)
                {
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                IDbDataParameter[] oParams = new IDbDataParameter[5];
                oParams[0] = oDBAccess.GetINParameter("@OrderID", OrderCancelID, DbType.String);
                oParams[1] = oDBAccess.GetINParameter("@ParentOrderID", RO_ID, DbType.String);
                // OrderQty is parsed as a double in the current culture and written back as text,
                // so "1000.50" is sent as "1000.5" and "1000.00" as "1000". Text that does not
                // parse throws FormatException, which is wrapped below.
                oParams[2] = oDBAccess.GetINParameter("@CashQty", Convert.ToDouble(OrderQty).ToString(), DbType.String);
                oParams[3] = oDBAccess.GetINParameter("@UserId", UserID, DbType.String);
                // As in InsertTSOXDetails, @Units is created only when Units is not the empty
                // string.
                if (Units != string.Empty) {
                    oParams[4] = oDBAccess.GetINParameter("@Units", Units, DbType.String);
                }

                commonReportResponse.StatusFlag = oDBAccess.ExecuteStoredProc("USP_TSOX_Initialize_ReplaceOrder", oParams);
                if (commonReportResponse.StatusFlag == true)
                {
                    commonReportResponse = new CommonReportResponse(true, "Record(s) Updated Successfully.");
                }
                else
                {
                    commonReportResponse = new CommonReportResponse(false, "Record(s) cannot be updated.");
                }

                return commonReportResponse;
            }
            catch (System.Exception ex)
            {
                commonReportResponse = new CommonReportResponse(false, "Error occurred while updating record(s).");
                oLogger.LogErrorMessage("Error in InitializeReplaceOrder:" + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oDBAccess = null;
            }
        }

        /// <summary>
        /// Derives the ID for a replacement order from the current order number, using string
        /// operations only. It has no catch block, so parse errors reach the caller unwrapped.
        /// </summary>
        public string GetNewOrderID(string OrderNo)
        {
            oLogger = InitializeLogger("TSOX_V45");

            int i = 1;
            if (null == oDBAccess)
            {
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            }

            // For getting new Order ID for Replace
            if (OrderNo.IndexOf("A") != -1)
            {
                // The text before the first 'A' is kept, and the text after it is read as a 16-bit
                // integer and incremented, so "R100A1" gives "R100A2". An empty or non-numeric
                // suffix throws FormatException, a suffix above 32767 throws OverflowException,
                // and anything after a second 'A' is dropped.
                OrderNo = OrderNo.Split('A')[0] + "A" + (Convert.ToInt16(OrderNo.Split('A')[1]) + 1).ToString();
                return OrderNo;
            }
            // With no 'A' present the first replacement gets the suffix A1, e.g. "R100" becomes
            // "R100A1".
            return OrderNo + "A" + i;
        }

        /// <summary>
        /// Sends the new and old replace IDs plus the external order ID to
        /// USP_TSOX_Update_NewReplaceOrderID; the procedure's boolean outcome selects the response
        /// message.
        /// </summary>
        public CommonReportResponse UpdateTSOXNewReplaceOrderID(string NewOrderCancelID, string OldOrderCancelID, string ExtOrderID)
        {
            oLogger = InitializeLogger("TSOX_V45");

            CommonReportResponse commonReportResponse = null;
            commonReportResponse = new CommonReportResponse(false, string.Empty);


            try
            {
                if (null == oDBAccess)
                {
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                IDbDataParameter[] oParams = new IDbDataParameter[3];
                oParams[0] = oDBAccess.GetINParameter("@NewOrderReplaceID", NewOrderCancelID, DbType.String);
                oParams[1] = oDBAccess.GetINParameter("@OldOrderReplaceID", OldOrderCancelID, DbType.String);
                oParams[2] = oDBAccess.GetINParameter("@ExternalOrdID", ExtOrderID, DbType.String);

                if (oDBAccess.ExecuteStoredProc("USP_TSOX_Update_NewReplaceOrderID", oParams))
                {
                    commonReportResponse = new CommonReportResponse(true, "Record(s) Updated Successfully.");
                }
                else
                {
                    commonReportResponse = new CommonReportResponse(false, "Record(s) cannot be updated.");
                }

                return commonReportResponse;
            }
            catch (System.Exception ex)
            {
                commonReportResponse = new CommonReportResponse(false, "Error occurred while updating record(s).");
                oLogger.LogErrorMessage("Error in UpdateTSOXNewReplaceOrderID:" + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oDBAccess = null;
            }
        }

        /// <summary>
        /// Returns products from USP_TSOX_Get_ProductFilter for a server date and search text. Both
        /// values are sent as strings without parsing here.
        /// </summary>
        public PelroRioGetTSOXProductFilter[] GetTSOXProductFilter(string ServerDate, string Search)
        {
            oLogger = InitializeLogger("TSOX_V45");
            try
            {
                if (null == oDBAccess)
                {
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                IDbDataParameter[] ParamArr = new IDbDataParameter[2];
                ParamArr[0] = oDBAccess.GetINParameter("@ServerDate", ServerDate, DbType.String);
                ParamArr[1] = oDBAccess.GetINParameter("@Search", Search, DbType.String);

                return oDBAccess.GetDataTableFromStProc("USP_TSOX_Get_ProductFilter", ParamArr).ToList<PelroRioGetTSOXProductFilter>().ToArray();

            }
            catch (System.Exception ex)
            {
                oLogger.LogErrorMessage("Error in GetTSOXProductFilter:" + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oDBAccess = null;
            }
        }

        /// <summary>
        /// Returns bond details from USP_TSOX_Get_BondDetails for a server date and FBM ID, both
        /// sent as strings.
        /// </summary>
        public PelroRioGetTSOXBondDetails[] GetTSOXBondDetails(string ServerDate, string FBMId)
        {
            oLogger = InitializeLogger("TSOX_V45");
            try
            {
                if (null == oDBAccess)
                {
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                IDbDataParameter[] ParamArr = new IDbDataParameter[2];
                ParamArr[0] = oDBAccess.GetINParameter("@ServerDate", ServerDate, DbType.String);
                ParamArr[1] = oDBAccess.GetINParameter("@FBMID", FBMId, DbType.String);


                return oDBAccess.GetDataTableFromStProc("USP_TSOX_Get_BondDetails", ParamArr).ToList<PelroRioGetTSOXBondDetails>().ToArray();
            }
            catch (System.Exception ex)
            {
                oLogger.LogErrorMessage("Error in GetTSOXBondDetails:" + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oDBAccess = null;
            }
        }

        /// <summary>
        /// Returns responded orders for an FBM ID between FromDate and ToDate. The dates go to the
        /// procedure as strings without being parsed here.
        /// </summary>
        public PelroRioGetTSOXRespondedOrderDetails[] GetTSOXRespondedOrderDetails(string FBMId, string FromDate, string ToDate)
        {
            oLogger = InitializeLogger("TSOX_V45");
            try
            {
                if (null == oDBAccess)
                {
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                IDbDataParameter[] ParamArr = new IDbDataParameter[3];
                ParamArr[0] = oDBAccess.GetINParameter("@FBMID", FBMId, DbType.String);
                ParamArr[1] = oDBAccess.GetINParameter("@Fromdt", FromDate, DbType.String);
                ParamArr[2] = oDBAccess.GetINParameter("@Todt", ToDate, DbType.String);

                return oDBAccess.GetDataTableFromStProc("USP_TSOX_Get_Responded_OrderDetails", ParamArr).ToList<PelroRioGetTSOXRespondedOrderDetails>().ToArray();
            }
            catch (System.Exception ex)
            {
                oLogger.LogErrorMessage("Error in GetTSOXRespondedOrderDetails:" + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oDBAccess = null;
            }
        }

        /// <summary>
        /// Returns cancelled blotter orders for an FBM ID and date range, with the same parameters
        /// as GetTSOXRespondedOrderDetails.
        /// </summary>
        public PelroRioGetTSOXCancelledBlotterOrderDetails[] GetTSOXCancelledBlotterOrderDetails(string FBMId, string FromDate, string ToDate)
        {
            oLogger = InitializeLogger("TSOX_V45");
            try
            {
                if (null == oDBAccess)
                {
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                IDbDataParameter[] ParamArr = new IDbDataParameter[3];
                ParamArr[0] = oDBAccess.GetINParameter("@FBMID", FBMId, DbType.String);
                ParamArr[1] = oDBAccess.GetINParameter("@Fromdt", FromDate, DbType.String);
                ParamArr[2] = oDBAccess.GetINParameter("@Todt", ToDate, DbType.String);

                return oDBAccess.GetDataTableFromStProc("USP_TSOX_Get_Cancelled_OrderDetails", ParamArr).ToList<PelroRioGetTSOXCancelledBlotterOrderDetails>().ToArray();
            }
            catch (System.Exception ex)
            {
                oLogger.LogErrorMessage("Error in GetTSOXCancelledBlotterOrderDetails:" + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oDBAccess = null;
            }
        }

        public PelroRioGetTSOXRequestedOrderDetails[] GetTSOXRequestedOrderDetails(string FBMId, string FromDate, string ToDate, string ISINCode)
        {
            oLogger = InitializeLogger("TSOX_V45");

            try
            {
                if (null == oDBAccess)
                {
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                IDbDataParameter[] ParamArr = new IDbDataParameter[4];
                ParamArr[0] = oDBAccess.GetINParameter("@FBMID", FBMId, DbType.String);
                ParamArr[1] = oDBAccess.GetINParameter("@Fromdt", FromDate, DbType.String);
                ParamArr[2] = oDBAccess.GetINParameter("@Todt", ToDate, DbType.String);
                ParamArr[3] = oDBAccess.GetINParameter("@ISINCode", ISINCode, DbType.String);

                return oDBAccess.GetDataTableFromStProc("USP_TSOX_Get_Requested_OrderDetails", ParamArr).ToList<PelroRioGetTSOXRequestedOrderDetails>().ToArray();
            }
            catch (System.Exception ex)
            {
                oLogger.LogErrorMessage("Error in GetTSOXRequestedOrderDetails:" + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oDBAccess = null;
            }
        }

        /// <summary>
        /// Returns replaced orders for an FBM ID and date range from
        /// USP_TSOX_Get_Replaced_OrderDetails.
        /// </summary>
        public PelroRioGetTSOXReplacedOrderDetails[] GetTSOXReplacedOrderDetails(string FBMId, string FromDate, string ToDate)
        {
            oLogger = InitializeLogger("TSOX_V45");

            try
            {
                if (null == oDBAccess)
                {
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                IDbDataParameter[] ParamArr = new IDbDataParameter[3];
                ParamArr[0] = oDBAccess.GetINParameter("@FBMID", FBMId, DbType.String);
                ParamArr[1] = oDBAccess.GetINParameter("@Fromdt", FromDate, DbType.String);
                ParamArr[2] = oDBAccess.GetINParameter("@Todt", ToDate, DbType.String);

                return oDBAccess.GetDataTableFromStProc("USP_TSOX_Get_Replaced_OrderDetails", ParamArr).ToList<PelroRioGetTSOXReplacedOrderDetails>().ToArray();
            }
            catch (System.Exception ex)
            {
                oLogger.LogErrorMessage("Error in GetTSOXReplacedOrderDetails:" + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oDBAccess = null;
            }
        }

        /// <summary>
        /// Returns the counterparty ID rows for a deal number from USP_TSOX_Get_CounterPartyID.
        /// </summary>
        public PelroRioGetTSOXCounterPartyID[] GetTSOXCounterPartyID(string DealNO)
        {
            oLogger = InitializeLogger("TSOX_V45");
            try
            {
                if (null == oDBAccess)
                {
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                IDbDataParameter[] oParams = new IDbDataParameter[1];
                oParams[0] = oDBAccess.GetINParameter("@DealNO", DealNO, DbType.String);

                return oDBAccess.GetDataTableFromStProc("USP_TSOX_Get_CounterPartyID", oParams).ToList<PelroRioGetTSOXCounterPartyID>().ToArray();
            }
            catch (System.Exception ex)
            {
                oLogger.LogErrorMessage("Error in GetTSOXCounterPartyID:" + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oDBAccess = null;
            }
        }

        /// <summary>
        /// Sets the active flag on a fill, identified by FillRefNo, through
        /// USP_TSOX_Update_ActiveYN, and turns the procedure's boolean outcome into a response
        /// message.
        /// </summary>
        public CommonReportResponse UpdateTSOXActiveYN(string ActiveYN, string FillRefNo)
        {
            oLogger = InitializeLogger("TSOX_V45");

            try
            {
                CommonReportResponse commonReportResponse = null;
                commonReportResponse = new CommonReportResponse(false, string.Empty);

                if (null == oDBAccess)
                {
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                IDbDataParameter[] ParamArr = new IDbDataParameter[2];
                ParamArr[0] = oDBAccess.GetINParameter("@ActiveYN", ActiveYN, DbType.String);
                ParamArr[1] = oDBAccess.GetINParameter("@FillRefNo", FillRefNo, DbType.String);

                if (oDBAccess.ExecuteStoredProc("USP_TSOX_Update_ActiveYN", ParamArr))
                {
                    commonReportResponse = new CommonReportResponse(true, "Record(s) Updated Successfully.");
                }
                else
                {
                    commonReportResponse = new CommonReportResponse(false, "Record(s) cannot be updated.");
                }

                return commonReportResponse;
            }
            catch (System.Exception ex)
            {
                CommonReportResponse commonReportResponse = null;
                commonReportResponse = new CommonReportResponse(false, "Error occurred while updating record(s).");
                oLogger.LogErrorMessage("Error in UpdateTSOXActiveYN:" + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oDBAccess = null;
            }
        }

        /// <summary>
        /// Returns settlement type rows for one note from USP_TSOX_Get_SettlementTypeOnDate.
        /// </summary>
        public PelroRioGetTSOXSettleTypeOnDate[] GetSettleTypeOnDate(string NoteMasterId)
        {
            oLogger = InitializeLogger("TSOX_V45");

            try
            {
                // This method and several after it fetch an accessor every time, replacing any
                // accessor left in the field, so they never run on a caller's accessor.
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] oParams = new IDbDataParameter[1];
                oParams[0] = oDBAccess.GetINParameter("@NoteMasterID", NoteMasterId, DbType.String);

                return oDBAccess.GetDataTableFromStProc("USP_TSOX_Get_SettlementTypeOnDate", oParams).ToList<PelroRioGetTSOXSettleTypeOnDate>().ToArray();
            }
            catch (System.Exception ex)
            {
                oLogger.LogErrorMessage("Error in GetSettleTypeOnDate:" + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oDBAccess = null;
            }
        }

        /// <summary>
        /// Returns the execution report status rows for one order from
        /// USP_TSOX_Get_ExecutionReportStatus.
        /// </summary>
        public PelroRioGetTSOXExecutionTypeStatus[] GetTSOXExecutionTypeStatus(string OrderId)
        {
            oLogger = InitializeLogger("TSOX_V45");

            try
            {
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] oParams = new IDbDataParameter[1];
                oParams[0] = oDBAccess.GetINParameter("@OrderID", OrderId, DbType.String);

                return oDBAccess.GetDataTableFromStProc("USP_TSOX_Get_ExecutionReportStatus", oParams).ToList<PelroRioGetTSOXExecutionTypeStatus>().ToArray();
            }
            catch (System.Exception ex)
            {
                oLogger.LogErrorMessage("Error in GetTSOXExecutionTypeStatus:" + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oDBAccess = null;
            }
        }

        /// <summary>
        /// Returns the next link transaction ID as a string: one more than the largest stored
        /// Link_Transaction_Id, or 1 when TSOX_Order_Mapping is empty.
        /// </summary>
        public string GetMaxTransactionID()
        {
            oLogger = InitializeLogger("TSOX_V45");

            try
            {

                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // COALESCE turns the NULL that MAX returns over no rows into 0 before 1 is added,
                // so no rows gives 1 and a maximum of 41 gives 42. The WITH(NOLOCK) read also
                // counts rows that are not yet committed. The number is only read; this method
                // stores nothing.
                string strsql = "SELECT COALESCE(MAX(Link_Transaction_Id), 0) + 1 As Link_Transaction_Id" +
                  " FROM " + PELRORIO_DBN.Instance().CommonDBName + "..TSOX_Order_Mapping WITH(NOLOCK)";

                // An aggregate without GROUP BY always yields exactly one row, so Rows[0][0]
                // exists.
                return oDBAccess.GetDataTable(strsql).Rows[0][0].ToString();

            }
            catch (System.Exception ex)
            {
                oLogger.LogErrorMessage("Error in GetMaxTransactionID:" + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oDBAccess = null;
            }
        }

        /// <summary>
        /// Inserts one row into TSOX_Order_Mapping that ties a customer order (RO_ID) to a TSOX
        /// order ID and a link transaction ID. The SQL is built as literal text, so each string
        /// value goes through EscapeSql.
        /// </summary>
        public bool InsertTrasactionMapping(string RO_ID, string TransactionID, string TsoxID, string UserID)
        {
            oLogger = InitializeLogger("TSOX_V45");


            try
            {

                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                StringBuilder strSql = new StringBuilder();

                strSql.Append("INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..TSOX_Order_Mapping");
                strSql.Append("([RO_Id]");
                strSql.Append(",[TSOX_Id]");
                strSql.Append(",[Fill_Reference_No]");
                strSql.Append(",[Created_At]");
                strSql.Append(",[Created_by]");
                strSql.Append(",[Link_Transaction_Id]");
                strSql.Append(",[Order_Status],[Exec_Report_Received_YN])");
                strSql.Append(" VALUES("); // Values for the columns
                // EscapeSql doubles each single quote so the value stays inside its literal, e.g.
                // a'b is written as 'a''b'. A null value yields '' because concatenating null adds
                // nothing.
                strSql.Append("'" + EscapeSql(RO_ID) + "'");
                strSql.Append(",'" + EscapeSql(TsoxID) + "'");
                // Fill_Reference_No starts as NULL, and every new row gets the fixed values 'Sent'
                // for Order_Status and 'N' for Exec_Report_Received_YN.
                strSql.Append(",NULL");
                // DateTime.Now is written in ISO 8601 form, which SQL Server parses the same way
                // whatever the server culture or language setting.
                strSql.Append(",'" + DateTime.Now.ToString("yyyy-MM-dd'T'HH:mm:ss.fff", System.Globalization.CultureInfo.InvariantCulture) + "'");
                strSql.Append(",'" + EscapeSql(UserID) + "'");
                // TransactionID is inserted as a quoted literal, so converting it to the column's
                // type is left to SQL Server.
                strSql.Append(",'" + EscapeSql(TransactionID) + "'");
                strSql.Append(",'Sent','N')");

                // The accessor's boolean result is returned directly to the caller.
                return oDBAccess.ExecuteSQL(strSql.ToString());
            }
            catch (System.Exception ex)
            {
                oLogger.LogErrorMessage("Error in InsertTrasactionMapping:" + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oDBAccess = null;
            }
        }

        /// <summary>
        /// Passes XML order details to USP_TSOX_InsertNoteOrder and reports the procedure's boolean
        /// outcome. The returned response carries only the fixed message for that outcome.
        /// </summary>
        public CommonReportResponse InsertTSOXSplitOrderDetails(string OrderDetailsInXMLFormat)
        {
            oLogger = InitializeLogger("TSOX_V45");
            CommonReportResponse commonReportResponse = null;
            commonReportResponse = new CommonReportResponse(false, string.Empty);
            try
            {
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] iParams = new IDbDataParameter[2];
                iParams[0] = oDBAccess.GetINParameter("@xmlReqOrderDetails", OrderDetailsInXMLFormat, DbType.String);
                iParams[1] = oDBAccess.GetOUTParameter("@O_errOut", 500, DbType.String);

                commonReportResponse.StatusFlag = oDBAccess.ExecuteStoredProc("USP_TSOX_InsertNoteOrder", iParams);
                commonReportResponse.FailureMessage = iParams[1].ToString();

                if (commonReportResponse.StatusFlag == true)
                {
                    commonReportResponse = new CommonReportResponse(true, "Record(s) Inserted Successfully");
                }
                else
                {
                    commonReportResponse = new CommonReportResponse(false, "Record(s) can not be inserted.");
                }

                return commonReportResponse;
            }
            catch (System.Exception ex)
            {
                oLogger.LogErrorMessage("Error in InsertTSOXSplitOrderDetails:" + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {

                oDBAccess = null;
            }
        }

        /// <summary>
        /// Inserts an RFQ given as XML through usp_InsertRFQ_Details_For_Bonds. On success it
        /// returns the new internal order ID with an empty link transaction ID. As in
        /// InsertTSOXDetails, success means an empty ErrorMessage in the first returned row.
        /// </summary>
        public CommonReportResponse InsertRFQDetails(string RFQDetailsInXMLFormat)
        {
            oLogger = InitializeLogger("TSOX_V45");

            CommonReportResponse commonReportResponse = null;
            commonReportResponse = new CommonReportResponse(false, string.Empty);

            DataTable dtInserRFQDetails = new DataTable();

            try
            {
                if (null == oDBAccess)
                {
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                // The array has 11 slots; only slots 0, 1 and 6 are filled, with
                // @xmlReqOrderDetails, @O_errOut and @InternalOrderID.
                IDbDataParameter[] iParams = new IDbDataParameter[11];
                iParams[0] = oDBAccess.GetINParameter("@xmlReqOrderDetails", RFQDetailsInXMLFormat, DbType.String);
                iParams[1] = oDBAccess.GetOUTParameter("@O_errOut", 500, DbType.String);
                iParams[6] = oDBAccess.GetOUTParameter("@InternalOrderID", 500, DbType.String);

                dtInserRFQDetails = oDBAccess.GetDataTableFromStProc("usp_InsertRFQ_Details_For_Bonds", iParams);

                // If no rows come back, Rows[0] throws and control ends in the catch block.
                if (dtInserRFQDetails.Rows[0]["ErrorMessage"].ToString() == "")
                {
                    commonReportResponse.StatusFlag = true;
                }

                if (commonReportResponse.StatusFlag == true)
                {
                    commonReportResponse = new CommonReportResponse(true, "Record(s) Inserted Successfully.");
                    // The ID is read from the result row, not from the @InternalOrderID output
                    // parameter.
                    commonReportResponse.InternalOrderID = dtInserRFQDetails.Rows[0]["InternalOrderID"].ToString();
                    commonReportResponse.Link_Transaction_ID = "";
                }
                else
                {
                    commonReportResponse = new CommonReportResponse(false, "Record(s) cannot be Inserted. " + commonReportResponse.FailureMessage);
                }

                return commonReportResponse;
            }
            catch (System.Exception ex)
            {
                commonReportResponse = new CommonReportResponse(false, "Record(s) cannot be Inserted. " + ex.ToString());
                oLogger.LogErrorMessage("Error in InsertRFQDetails:" + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {

                oDBAccess = null;
            }

        }

        /// <summary>
        /// Returns the stored counterparty order for RO_Id, with product data from Note_Master and
        /// workflow data from TokenInstance. Both are LEFT JOINs, so a missing product or token
        /// still returns the order with NULLs in those columns. More than one matching
        /// TokenInstance row repeats the order.
        /// </summary>
        public RFQ_Details[] GetROIDDetails(string RO_Id)
        {
            oLogger = InitializeLogger("TSOX_V45");

            try
            {
                StringBuilder strSql = new StringBuilder();
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // The aliases fix the column names of the table that is converted to RFQ_Details,
                // e.g. TSOX_Leaves_Amount is returned as CPTYRoutedToTSOX.
                strSql.Append("SELECT cpty.No_of_Shares,TI.TS_Remark As TI_Remark,cpty.Note_Product_Name As ProductName,TI.QI_ID_Current As CurrentQueueNo,");
                strSql.Append("Prod.Currency As IssueCurr,Prod.ISIN As ISIN,Prod.Minimum_Investment_Amount,Prod.Denomination, ");
                strSql.Append("cpty.Nominal_Amount, cpty.TSOX_Leaves_Amount As CPTYRoutedToTSOX,cpty.TSOX_Filled_Amount As CPTYFilledAmount,cpty.RO_Id,cpty.TSOX_Market_Order_Type AS OrderType, ");
                strSql.Append("cpty.TSOX_ISIN AS Code,'ISIN' AS CodeType, ");
                strSql.Append("cpty.TSOX_settlement_type AS settlement_type, ");
                strSql.Append("cpty.BS_Direction AS BS_Direction,   ");
                strSql.Append("cpty.FBOReq_SettlmentDate as Settlement_Date, cpty.NORM_Limit_Price as Price, ");
                strSql.Append("cpty.TSOX_Price_type as Price_Type, cpty.TSOX_Order_QTY_type as Order_QTY_type, ");
                strSql.Append("cpty.TSOX_Contract_Qty as contract_multiplier, cpty.Currency , ");
                strSql.Append("cpty.TSOX_Time_in_Force as Time_in_Force , cpty.TSOX_Expiry_date as Expiry_date, Prod.BBID ");

                strSql.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..note_order_rm cpty WITH(NOLOCK)");
                strSql.Append(" LEFT JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Note_Master Prod on Prod.Note_Master_Id = cpty.Note_Master_ID");
                strSql.Append(" LEFT JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..TokenInstance TI on TI.TI_DealNo = cpty.RO_Id");
                // RO_Id is bound as a parameter; only the database name is concatenated into the
                // text.
                strSql.Append(" where cpty.RO_Id=@RO_Id");

                IDbDataParameter[] oParams = new IDbDataParameter[1];
                oParams[0] = oDBAccess.GetINParameter("@RO_Id", RO_Id, DbType.String);

                return oDBAccess.GetDataTable(strSql.ToString(), oParams).ToList<RFQ_Details>().ToArray();
            }
            catch (System.Exception ex)
            {
                oLogger.LogErrorMessage("Error in GetROIDDetails:" + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oDBAccess = null;
            }
        }
        /// <summary>
        /// Summarises all customer orders mapped to one TSOX order; the RO_Id argument is used as
        /// the TSOX_Id in TSOX_Order_Mapping. It returns one RFQ_Details row with summed shares,
        /// nominal, pending, routed and filled amounts, plus a comma-separated list of the customer
        /// order numbers.
        /// </summary>
        public RFQ_Details[] GetCustDetails(string RO_Id)
        {
            oLogger = InitializeLogger("TSOX_V45");
            DataTable dtOutputCustData = new DataTable();

            string strOrderNo = "";
            try
            {

                StringBuilder strSql = new StringBuilder();
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // SUM without GROUP BY always yields exactly one row, even when no customer order
                // matches; the sums are then NULL. Rows[0] below therefore exists in every case.
                strSql.Append("select sum(Cus.No_of_Shares) As CusNo_of_Shares,sum(Cus.Nominal_Amount) As CustomerAmount,  sum(Cus.NominalAmt_Pending) As PendingAmt, sum(Cus.TSOX_Leaves_Amount) As RoutedToTSOX,sum(Cus.TSOX_Filled_Amount) As FilledAmount");
                strSql.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..note_order_rm cus WITH(NOLOCK)");
                strSql.Append(" where cus.RO_Id in (select RO_Id from TSOX_Order_Mapping where TSOX_Id = @TSOX_Id)");

                IDbDataParameter[] oSumParams = new IDbDataParameter[1];
                // The same argument is bound again for the second query, because each query gets
                // its own parameter array.
                oSumParams[0] = oDBAccess.GetINParameter("@TSOX_Id", RO_Id, DbType.String);

                dtOutputCustData = oDBAccess.GetDataTable(strSql.ToString(), oSumParams);

                StringBuilder strCustQuery = new StringBuilder();
                //Gets the customer Order No from tsoxordermapping table: Starts
                strCustQuery.Append("DECLARE @listStr VARCHAR(MAX)");
                strCustQuery.Append("SET @listStr = ''");
                // Each mapping row appends its RO_Id and a comma to @listStr, so rows R1 and R2
                // give "R1,R2,". The query does not fix the order in which rows are appended.
                strCustQuery.Append("SELECT @listStr = @listStr + RO_Id + ','");
                strCustQuery.Append("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..tsox_order_mapping where TSOX_Id = @TSOX_Id ");
                strCustQuery.Append("select @listStr as CustomerOrderNo");

                IDbDataParameter[] oListParams = new IDbDataParameter[1];
                oListParams[0] = oDBAccess.GetINParameter("@TSOX_Id", RO_Id, DbType.String);

                // The batch's final SELECT returns one row, so Rows[0] exists even when no mapping
                // row matched.
                strOrderNo = oDBAccess.GetDataTable(strCustQuery.ToString(), oListParams).Rows[0]["CustomerOrderNo"].ToString();

                // The list is added as a new column on the summed row, so both results come back
                // in a single RFQ_Details.
                dtOutputCustData.Columns.Add("CustomerOrderNo");
                // TrimEnd removes the trailing comma, e.g. "R1,R2," becomes "R1,R2".
                dtOutputCustData.Rows[0]["CustomerOrderNo"] = strOrderNo.TrimEnd(',');
                //Gets the customer Order No from tsoxordermapping table: Ends

                return dtOutputCustData.ToList<RFQ_Details>().ToArray();
            }
            catch (System.Exception ex)
            {
                oLogger.LogErrorMessage("Error in GetCustDetails:" + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oDBAccess = null;
            }
        }

        /// <summary>
        /// Returns the latest counterparty order row for RO_Id, together with the customer order
        /// mapped to it, that customer's product and the workflow token.
        /// </summary>
        public RFQ_Details[] GetMarketOrderDetails(string RO_Id)
        {
            oLogger = InitializeLogger("TSOX_V45");
            try
            {
                StringBuilder strSql = new StringBuilder();
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // Columns from the counterparty row (cpty) and the customer row (Cus) come back
                // under distinct aliases, e.g. No_of_Shares and CusNo_of_Shares, and routed
                // amounts as CPTYRoutedToTSOX and RoutedToTSOX.
                strSql.Append("SELECT TOP 1 cpty.No_of_Shares,Cus.No_of_Shares As CusNo_of_Shares,TI.TS_Remark As TI_Remark,TI.QI_ID_Current As CurrentQueueNo,Cus.Note_Product_Name As ProductName,Prod.Currency As IssueCurr,Prod.ISIN As ISIN,Cus.RO_Id As CustomerOrderNo,Prod.Minimum_Investment_Amount,Prod.Denomination, Cus.Nominal_Amount As CustomerAmount, Cus.NominalAmt_Pending As PendingAmt, Cus.TSOX_Leaves_Amount As RoutedToTSOX,Cus.TSOX_Filled_Amount As FilledAmount,cpty.Nominal_Amount As Nominal_Amount, cpty.TSOX_Leaves_Amount As CPTYRoutedToTSOX,cpty.TSOX_Filled_Amount As CPTYFilledAmount,cpty.RO_Id As RO_Id,cpty.TSOX_Market_Order_Type AS OrderType,");
                strSql.Append("cpty.TSOX_ISIN AS Code,'ISIN' AS CodeType, ");
                strSql.Append("cpty.TSOX_settlement_type AS settlement_type,   ");
                strSql.Append("cpty.BS_Direction AS BS_Direction,   ");
                strSql.Append("cpty.FBOReq_SettlmentDate as Settlement_Date, cpty.NORM_Limit_price as Price,   ");
                strSql.Append("cpty.TSOX_Price_type as Price_Type, cpty.TSOX_Order_QTY_type as Order_QTY_type,   ");
                strSql.Append("cpty.TSOX_Contract_Qty as contract_multiplier, cpty.Currency As Currency,  ");
                strSql.Append("cpty.TSOX_Time_in_Force as Time_in_Force , cpty.TSOX_Expiry_date as Expiry_date   ");

                strSql.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..note_order_rm cpty WITH(NOLOCK)");
                // The customer row is found through a scalar subquery on TSOX_Order_Mapping. If
                // the TSOX ID maps to more than one customer order, SQL Server raises an error
                // instead of picking one; if it maps to none, the Cus columns are NULL.
                strSql.Append(" LEFT JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..note_order_rm Cus On Cus.RO_Id = (Select RO_Id from TSOX_Order_Mapping where TSOX_Id = cpty.RO_Id)");
                strSql.Append(" LEFT JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Note_Master Prod on Prod.Note_Master_Id = Cus.Note_Master_ID");
                strSql.Append(" LEFT JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..TokenInstance TI on TI.TI_DealNo = cpty.RO_Id");
                // TOP 1 with this ordering keeps the most recently created row when several rows
                // share the RO_Id or the joins multiply rows.
                strSql.Append(" where cpty.RO_Id=@RO_Id Order by cpty.RO_Id Desc,cpty.Created_At Desc");

                IDbDataParameter[] oParams = new IDbDataParameter[1];
                oParams[0] = oDBAccess.GetINParameter("@RO_Id", RO_Id, DbType.String);

                return oDBAccess.GetDataTable(strSql.ToString(), oParams).ToList<RFQ_Details>().ToArray();
            }
            catch (System.Exception ex)
            {
                oLogger.LogErrorMessage("Error in GetMarketOrderDetails:" + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oDBAccess = null;
            }
        }

        /// <summary>
        /// Returns the latest row in TSOX_Order_Request_Details whose FBOReq_OrigClOrdID equals
        /// RO_Id. Its routed and filled amounts come from the Note_Order_RM row named in
        /// RootOrderNo_LastAck.
        /// </summary>
        public RFQ_Details[] GetAmendDetails(string RO_Id)
        {
            oLogger = InitializeLogger("TSOX_V45");
            try
            {
                StringBuilder strSql = new StringBuilder();
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                strSql.Append("SELECT TOP 1 cpty.No_of_Shares,cpty.Note_Product_Name As ProductName,Prod.Currency As IssueCurr,Prod.ISIN As ISIN,Prod.Minimum_Investment_Amount,Prod.Denomination, cpty.Nominal_Amount As Nominal_Amount, CPNORM.TSOX_Leaves_Amount As CPTYRoutedToTSOX,CPNORM.TSOX_Filled_Amount As CPTYFilledAmount,cpty.RO_Id As RO_Id,cpty.TSOX_Market_Order_Type AS OrderType,");
                strSql.Append("cpty.TSOX_ISIN AS Code,'ISIN' AS CodeType, ");
                strSql.Append("cpty.TSOX_settlement_type AS settlement_type,   ");
                // Unlike GetROIDDetails and GetMarketOrderDetails, Price here comes from
                // Dealer_Price on the request row.
                strSql.Append("cpty.FBOReq_SettlmentDate as Settlement_Date, cpty.Dealer_Price as Price,   ");
                strSql.Append("cpty.TSOX_Price_type as Price_Type, cpty.TSOX_Order_QTY_type as Order_QTY_type,   ");
                strSql.Append("cpty.TSOX_Contract_Qty as contract_multiplier, cpty.Currency As Currency,  ");
                strSql.Append("cpty.TSOX_Time_in_Force as Time_in_Force , cpty.TSOX_Expiry_date as Expiry_date   ");

                strSql.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..TSOX_Order_Request_Details cpty WITH(NOLOCK)");
                strSql.Append(" LEFT JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Note_Master Prod on Prod.Note_Master_Id = cpty.Note_Master_ID");
                strSql.Append(" LEFT JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..note_order_rm CPNORM on CPNORM.RO_Id = cpty.RootOrderNo_LastAck");
                // Rows are matched on FBOReq_OrigClOrdID, not on RO_Id, and TOP 1 keeps the
                // highest RO_Id, then the latest Created_At.
                strSql.Append(" where cpty.FBOReq_OrigClOrdID=@RO_Id Order by cpty.RO_Id Desc,cpty.Created_At Desc");

                IDbDataParameter[] oParams = new IDbDataParameter[1];
                oParams[0] = oDBAccess.GetINParameter("@RO_Id", RO_Id, DbType.String);

                return oDBAccess.GetDataTable(strSql.ToString(), oParams).ToList<RFQ_Details>().ToArray();
            }
            catch (System.Exception ex)
            {
                oLogger.LogErrorMessage("Error in GetAmendDetails:" + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oDBAccess = null;
            }
        }

        /// <summary>
        /// Returns the ISIN and currency of one bond RFQ, under the column names ISIN and Ccy.
        /// </summary>
        public Manual_RFQ_Details[] GetManualRFQDetails(string RFQ_Id)
        {
            oLogger = InitializeLogger("TSOX_V45");
            try
            {
                StringBuilder strSql = new StringBuilder();
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // The RFQ ID is bound as @RFQ_ID; only the database name is concatenated into the
                // text.
                strSql.Append("SELECT RFQ_UnderlyingCode [ISIN],RFQ_CashCurrency [Ccy] FROM " + PELRORIO_DBN.Instance().CommonDBName + "..RFQ_FOR_BOND WITH(NOLOCK) WHERE RFQ_ID = @RFQ_ID");

                IDbDataParameter[] oParams = new IDbDataParameter[1];
                oParams[0] = oDBAccess.GetINParameter("@RFQ_ID", RFQ_Id, DbType.String);

                return oDBAccess.GetDataTable(strSql.ToString(), oParams).ToList<Manual_RFQ_Details>().ToArray();
            }
            catch (System.Exception ex)
            {
                oLogger.LogErrorMessage("Error in GetManualRFQDetails:" + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oDBAccess = null;
            }
        }

        /// <summary>
        /// Records a manual bid and offer response for an RFQ inside a transaction. It commits and
        /// returns true when usp_Insert_Manual_RFQ_Response_Details reports success, and otherwise
        /// rolls back and returns false.
        /// </summary>
        public bool InsertManualRFQResponseDetails(string UserId, string BidPrice, string OfferPrice, string Rfq_Id, string Ccy)
        {
            oLogger = InitializeLogger("TSOX_V45");
            IDbDataParameter[] parameterStatus = new IDbDataParameter[5];

            try
            {
                if (null == oDBAccess)
                {
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                parameterStatus[0] = oDBAccess.GetINParameter("@User_Id", UserId, DbType.String);
                parameterStatus[1] = oDBAccess.GetINParameter("@Bid_Price", BidPrice, DbType.String);
                parameterStatus[2] = oDBAccess.GetINParameter("@Offer_Price", OfferPrice, DbType.String);
                parameterStatus[3] = oDBAccess.GetINParameter("@RFQ_ID", Rfq_Id, DbType.String);
                parameterStatus[4] = oDBAccess.GetINParameter("@Ccy", Ccy, DbType.String);

                // The transaction begins after the parameters are built, so it spans only the
                // procedure call.
                oDBAccess.BeginTransaction(OnErrorAction.RollBack);

                if (oDBAccess.ExecuteStoredProc("usp_Insert_Manual_RFQ_Response_Details", parameterStatus))
                {
                    oDBAccess.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }
                else
                {
                    oDBAccess.RollBackTransaction(true);
                    return false;
                }
            }
            catch (System.Exception ex)
            {
                oLogger.LogErrorMessage("Error in InsertManualRFQResponseDetails:" + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oDBAccess = null;
            }
        }

        /// <summary>
        /// Returns a user's execution venue mappings; only rows with Active_YN = 'Y' are included.
        /// </summary>
        public DealerExecVenueId_Details[] CheckDealerBloombergIDMapping(string UserId)
        {
            oLogger = InitializeLogger("TSOX_V45");

            IDbDataParameter[] parameter = new IDbDataParameter[1];

            try
            {
                if (null == oDBAccess)
                {
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                parameter[0] = oDBAccess.GetINParameter("@User_Id", UserId, DbType.String);

                StringBuilder strSql = new StringBuilder();
                // AppendLine adds a line break after the table name, which keeps it apart from the
                // where clause that follows.
                strSql.Append("Select [User_Id], [Execution_Venue], [Execution_Venue_Id], [Created_By], [Created_At], [Updated_By],[Updated_At],[Active_YN] from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Dealer_ExecVenueId_Mapping WITH(NOLOCK)");
                strSql.AppendLine("where User_Id = @User_Id AND Active_YN = 'Y'");


                return oDBAccess.GetDataTable(strSql.ToString(), parameter).ToList<DealerExecVenueId_Details>().ToArray();

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in CheckDealerBloombergIDMapping:" + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oDBAccess = null;
            }
        }

        /// <summary>
        /// Returns TI_Created_By from the TokenInstance row whose TI_DealNo equals RO_ID. No
        /// matching row makes Rows[0] throw, which is logged and wrapped; with several rows, the
        /// first one returned is used.
        /// </summary>
        public string GetOrderPlacedBy(string RO_ID)
        {
            oLogger = InitializeLogger("TSOX_V45");

            try
            {

                StringBuilder strSql = new StringBuilder();
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                strSql.Append("Select TI_Created_By From ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..TokenInstance  where TI_DealNo = @TI_DealNo");

                IDbDataParameter[] oParams = new IDbDataParameter[1];
                oParams[0] = oDBAccess.GetINParameter("@TI_DealNo", RO_ID, DbType.String);

                return oDBAccess.GetDataTable(strSql.ToString(), oParams).Rows[0]["TI_Created_By"].ToString();
            }
            catch (System.Exception ex)
            {
                oLogger.LogErrorMessage("Error in GetOrderPlacedBy:" + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oDBAccess = null;
            }
        }


        /// <summary>
        /// Lists dealer execution venue mappings, filtering on each argument that is not the empty
        /// string. With all three empty, it returns every row ordered by User_Id.
        /// </summary>
        public DealerExecVenueId_Details[] GetDealerExecVenueIdDetails(string User_Id, string Execution_Venue, string Execution_Venue_Id)
        {
            oLogger = InitializeLogger("TSOX_V45");
            try
            {
                StringBuilder strSql = new StringBuilder();
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> lstParams = new List<IDbDataParameter>();

                // AppendLine ends the FROM clause with a line break, so the first condition can
                // start directly with "where".
                strSql.Append("SELECT *  FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Dealer_ExecVenueId_Mapping WITH(NOLOCK)");
                if (User_Id != "")
                {
                    strSql.Append("where User_Id=@User_Id");
                    lstParams.Add(oDBAccess.GetINParameter("@User_Id", User_Id, DbType.String));
                }
                // The first non-empty filter opens the clause with where, and each later one adds
                // and. For example, an empty User_Id, Execution_Venue "V" and Execution_Venue_Id
                // "7" give where Execution_Venue=@Execution_Venue and
                // Execution_Venue_Id=@Execution_Venue_Id.
                if (Execution_Venue != "")
                {
                    if (User_Id == "")
                    {
                        strSql.Append("where Execution_Venue=@Execution_Venue");
                    }
                    else
                    {
                        strSql.Append(" and  Execution_Venue=@Execution_Venue");
                    }
                    lstParams.Add(oDBAccess.GetINParameter("@Execution_Venue", Execution_Venue, DbType.String));
                }
                // Only the empty string means no filter; a null argument passes the != "" test and
                // is bound as a filter value.
                if (Execution_Venue_Id != "")
                {
                    if (User_Id == "" && Execution_Venue == "")
                    {
                        strSql.Append("where Execution_Venue_Id=@Execution_Venue_Id");
                    }
                    else
                    {
                        strSql.Append(" and  Execution_Venue_Id=@Execution_Venue_Id");
                    }
                    lstParams.Add(oDBAccess.GetINParameter("@Execution_Venue_Id", Execution_Venue_Id, DbType.String));
                }

                strSql.Append(" order by User_Id asc");

                // The parameter list holds exactly the placeholders that were appended, in the
                // same order.
                return oDBAccess.GetDataTable(strSql.ToString(), lstParams.ToArray()).ToList<DealerExecVenueId_Details>().ToArray();
 
            }
            catch (System.Exception ex)
            {
                oLogger.LogErrorMessage("Error in GetDealerExecVenueIdDetails:" + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oDBAccess = null;
            }
        }

        /// <summary>
        /// Adds or updates a user's execution venue mapping through usp_InsertDealerExecVenIdmap.
        /// It first checks whether the user already has a mapping row and passes "I" or "U" to
        /// match, then runs the procedure inside a transaction.
        /// </summary>
        public bool Insert_DealerExecVenIdmap(string UserId, string Execution_Venue, string Execution_Venue_Id, string Active_YN, string Created_By)
        {
            oLogger = InitializeLogger("TSOX_V45");
            string strInsertUpdate = "I";

            IDbDataParameter[] iParams = new IDbDataParameter[7];

            DataTable dtOutputMarketOrderData = new DataTable();

            try
            {
                if (null == oDBAccess)
                {
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                StringBuilder strSql = new StringBuilder();
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                strSql.Append("SELECT * FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Dealer_ExecVenueId_Mapping WITH(NOLOCK) WHERE User_Id = @User_Id");

                IDbDataParameter[] oSelectParams = new IDbDataParameter[1];
                oSelectParams[0] = oDBAccess.GetINParameter("@User_Id", UserId, DbType.String);

                dtOutputMarketOrderData = oDBAccess.GetDataTable(strSql.ToString(), oSelectParams);

                // Any existing row for the user, whatever its venue or active flag, switches the
                // mode to "U"; with no row the mode stays "I".
                if (dtOutputMarketOrderData.Rows.Count > 0)
                {
                    strInsertUpdate = "U";
                }


                iParams[0] = oDBAccess.GetINParameter("@User_Id", UserId, DbType.String);
                iParams[1] = oDBAccess.GetINParameter("@Execution_Venue", Execution_Venue, DbType.String);
                iParams[2] = oDBAccess.GetINParameter("@Execution_Venue_Id", Execution_Venue_Id, DbType.String);
                iParams[3] = oDBAccess.GetINParameter("@Created_By", Created_By, DbType.String);
                iParams[4] = oDBAccess.GetINParameter("@InsertUpdate", strInsertUpdate, DbType.String);
                iParams[5] = oDBAccess.GetINParameter("@Active_YN", Active_YN, DbType.String);
                iParams[6] = oDBAccess.GetOUTParameter("@O_errOut", 500, DbType.String);

                // Only the procedure call is inside the transaction; the existence check runs
                // before it begins.
                oDBAccess.BeginTransaction(OnErrorAction.RollBack);

                // Commits and returns true on success; otherwise rolls back and returns false.
                if (oDBAccess.ExecuteStoredProc("usp_InsertDealerExecVenIdmap", iParams))
                {
                    oDBAccess.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }
                else
                {
                    oDBAccess.RollBackTransaction(true);
                    return false;
                }
            }
            catch (System.Exception ex)
            {
                oLogger.LogErrorMessage("Error in Insert_DealerExecVenIdmap:" + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oDBAccess = null;
            }
        }

        /// <summary>
        /// Deletes every mapping row for the user, whatever the venue, using literal SQL with the
        /// user ID quoted through EscapeSql. Returns the accessor's boolean result.
        /// </summary>
        public bool Delete_DealerExecVenIdmap(string UserId)
        {
            oLogger = InitializeLogger("TSOX_V45");

            try
            {
                StringBuilder strSql = new StringBuilder();
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);


                strSql.Append("DELETE  FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Dealer_ExecVenueId_Mapping  WHERE User_Id = '").Append(EscapeSql(UserId)).AppendLine("'");

                return oDBAccess.ExecuteSQL(strSql.ToString());

            }
            catch (System.Exception ex)
            {
                oLogger.LogErrorMessage("Error in Delete_DealerExecVenIdmap:" + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oDBAccess = null;
            }
        }

        /// <summary>
        /// Sets Active_YN to the given value on every mapping row of the user. Both values are
        /// embedded as quoted literals after passing through EscapeSql.
        /// </summary>
        public bool ActivateDeactivate_DealerExecVenIdmap(string StrActiveDeactivate, string UserId)
        {
            oLogger = InitializeLogger("TSOX_V45");


            try
            {

                StringBuilder strSql = new StringBuilder();
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                strSql.Append("Update ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Dealer_ExecVenueId_Mapping  set ");
                // The quote that closes the Active_YN literal is followed directly by WHERE, which
                // T-SQL accepts without a space.
                strSql.Append("Active_YN = '").Append(EscapeSql(StrActiveDeactivate)).Append("'").Append("WHERE User_Id = '").Append(EscapeSql(UserId)).AppendLine("'");

                return oDBAccess.ExecuteSQL(strSql.ToString());

            }

            catch (System.Exception ex)
            {
                oLogger.LogErrorMessage("Error in ActivateDeactivate_DealerExecVenIdmap:" + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {

                oDBAccess = null;

            }
        }

        /// <summary>
        /// Runs USP_TSOX_Get_EndOfDayTSOXOrderDetails for one entity code and returns nothing;
        /// callers learn of a failure only through an exception.
        /// </summary>
        public void CancelOutStandingOrders(string Entity_Code)
        {
            oLogger = InitializeLogger("TSOX_V45");

            IDbDataParameter[] oParams = new IDbDataParameter[1];

            try
            {
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                oParams[0] = oDBAccess.GetINParameter("@Entity_Code", Entity_Code, DbType.String);

                try
                {
                    oDBAccess.ExecuteStoredProc("USP_TSOX_Get_EndOfDayTSOXOrderDetails", oParams);
                }
                catch (Exception ex)
                {
                    // A failure is wrapped here, then caught by the outer handler, logged and
                    // wrapped a second time, so the exception callers receive wraps the one thrown
                    // here.
                    throw new PelroRioServiceException(ex);
                }

                return;

            }
            catch (System.Exception ex)
            {
                oLogger.LogErrorMessage("Error in CancelOutStandingOrders:" + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oDBAccess = null;
            }
        }

        /// <summary>
        /// Returns true when counterparty_master has at least one row whose L_Id equals brokerCode,
        /// and false otherwise.
        /// </summary>
        public bool ValidateBrokerCode(String brokerCode)
        {
            oLogger = InitializeLogger("TSOX_V45");

            try
            {
                StringBuilder strSql = new StringBuilder();
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                strSql.Append("SELECT L_Id FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..counterparty_master WITH(NOLOCK) where L_Id = @L_Id");

                IDbDataParameter[] oParams = new IDbDataParameter[1];
                oParams[0] = oDBAccess.GetINParameter("@L_Id", brokerCode, DbType.String);

                if (oDBAccess.GetDataTable(strSql.ToString(), oParams).Rows.Count > 0)
                {
                    return true;
                }

                return false;

            }
            catch (System.Exception ex)
            {
                oLogger.LogErrorMessage("Error in ValidateBrokerCode:" + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {

                oDBAccess = null;
            }
        }

        /// <summary>
        /// Returns true when no note_deals row has this External_Exec_Id yet. True means the ID is
        /// not in use, and false means it already exists.
        /// </summary>
        public bool ValidateExecutionID(String ExecutionID)
        {
            oLogger = InitializeLogger("TSOX_V45");

            try
            {
                StringBuilder strSql = new StringBuilder();
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                strSql.Append("SELECT External_Exec_Id  FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..note_deals WITH(NOLOCK) where External_Exec_Id = @External_Exec_Id");

                IDbDataParameter[] oParams = new IDbDataParameter[1];
                oParams[0] = oDBAccess.GetINParameter("@External_Exec_Id", ExecutionID, DbType.String);

                if (oDBAccess.GetDataTable(strSql.ToString(), oParams).Rows.Count > 0)
                {
                    return false;
                }

                return true;
            }
            catch (System.Exception ex)
            {
                oLogger.LogErrorMessage("Error in ValidateExecutionID:" + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oDBAccess = null;
            }
        }

        /// <summary>
        /// Returns false when FIX_Link_Status has a row for provider 'BBTSOX' whose status is DOWN
        /// in any letter case. Otherwise it returns true, including when the provider has no row at
        /// all.
        /// </summary>
        public bool CheckTSOXLinkStatus()
        {
            try
            {

                oLogger = InitializeLogger("TSOX_V45");

                StringBuilder strSql = new StringBuilder();
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // UPPER makes the DOWN test ignore case, e.g. 'Down' and 'down' both count; the
                // provider name is matched as written.
                strSql.Append("SELECT FIX_Link_Status FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..FIX_Link_Status WITH(NOLOCK) where Link_Provider_Name = 'BBTSOX' And UPPER(FIX_Link_Status) = 'DOWN'");
                if (oDBAccess.GetDataTable(strSql.ToString()).Rows.Count > 0)
                {
                    return false;
                }

                return true;
            }
            catch (System.Exception ex)
            {
                oLogger.LogErrorMessage("Error occured in CheckTSOXLinkStatus:" + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oDBAccess = null;
            }
        }

        /// <summary>
        /// Moves a workflow token to its next queue through USP_PUSH_NEXT_Wrapper, passing the
        /// button, remark and user, and returns the procedure's boolean result.
        /// </summary>
        public bool SendOrderForReview(String tokenId, String remark, String UserId, String ButtonID)
        {
            oLogger = InitializeLogger("TSOX_V45");
            IDbDataParameter[] parameterStatus = new IDbDataParameter[5];

            try
            {
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                parameterStatus[0] = oDBAccess.GetINParameter("@tokenid", tokenId, DbType.String);
                parameterStatus[1] = oDBAccess.GetINParameter("@button_id", ButtonID, DbType.String);
                parameterStatus[2] = oDBAccess.GetINParameter("@Remark", remark, DbType.String);
                parameterStatus[3] = oDBAccess.GetINParameter("@login_ID", UserId, DbType.String);
                // The queue name comes back through an output parameter; the method returns only
                // the boolean result.
                parameterStatus[4] = oDBAccess.GetOUTParameter("@return_queue_name ", 500, DbType.String);

                return oDBAccess.ExecuteStoredProc("USP_PUSH_NEXT_Wrapper", parameterStatus);

            }
            catch (System.Exception ex)
            {
                oLogger.LogErrorMessage("Error in SendOrderForReview:" + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {

                oDBAccess = null;
            }
        }
        public bool RejectReviewRequest(String tokenId, String remark, String UserId, String ButtonID)
        {
            oLogger = InitializeLogger("TSOX_V45");
            IDbDataParameter[] parameterStatus = new IDbDataParameter[6];

            try
            {
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                parameterStatus[0] = oDBAccess.GetINParameter("@tokenid", tokenId, DbType.String);
                parameterStatus[1] = oDBAccess.GetINParameter("@button_id", ButtonID, DbType.String);
                parameterStatus[2] = oDBAccess.GetINParameter("@Remark", remark, DbType.String);
                parameterStatus[3] = oDBAccess.GetINParameter("@login_ID", UserId, DbType.String);
                // Slots are filled out of order, with @button_name in slot 5 assigned before the
                // output in slot 4. Positions, not assignment order, fix the array, and
                // @button_name is always sent as an empty string.
                parameterStatus[5] = oDBAccess.GetINParameter("@button_name", "", DbType.String);
                parameterStatus[4] = oDBAccess.GetOUTParameter("@return_queue_name ", 500, DbType.String);

                return oDBAccess.ExecuteStoredProc("USP_PUSH_BACK_TO_PREVIOUS_QUEUE", parameterStatus);

            }
            catch (System.Exception ex)
            {
                oLogger.LogErrorMessage("Error in RejectReviewRequest:" + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {

                oDBAccess = null;
            }
        }

        /// <summary>
        /// Returns repair details for one MO_ID from USP_TSOX_Get_TSOXRepairDetails; only slot 0 of
        /// the two-slot array is filled.
        /// </summary>
        public TSOXRepairDealDetails[] GetTSOXRepairDealDetails(string MO_ID)
        {
            oLogger = InitializeLogger("TSOX_V45");
            IDbDataParameter[] parameterStatus = new IDbDataParameter[2];

            try
            {
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                parameterStatus[0] = oDBAccess.GetINParameter("@MO_ID", MO_ID, DbType.String);

                return oDBAccess.GetDataTableFromStProc("USP_TSOX_Get_TSOXRepairDetails", parameterStatus).ToList<TSOXRepairDealDetails>().ToArray();
            }
            catch (System.Exception ex)
            {
                oLogger.LogErrorMessage("Error in GetTSOXRepairDealDetails:" + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {

                oDBAccess = null;
            }
        }

        /// <summary>
        /// Doubles every single quote so a value can sit inside a T-SQL string literal, e.g. a'b
        /// becomes a''b; null is returned as null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Replaces the characters &amp;, &lt;, &gt;, " and ' with XML entity references through
        /// SecurityElement.Escape, e.g. A&amp;B becomes A&amp;amp;B; null is returned as null.
        /// </summary>
        private static string EscapeXml(string value)
        {
            return value == null ? null : SecurityElement.Escape(value);
        }

        #region LOGGER_MECHANISM
        /// <summary>
        /// Builds a logger from the LOG section of the service configuration: the level, the file
        /// format and the directory of ServiceLogPath, with optional size control. If any read or
        /// conversion throws, it falls back to a logger with DEBUG level and INTERNAL format in the
        /// same directory.
        /// </summary>
        internal Logger InitializeLogger(string SystemName, string LoginID = "Auto")
        {
            Logger oNewLogger = null;
            try
            {
                string strLogLevel = PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", "");
                string strLogFileFormat = PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", "");
                // Only the directory part of ServiceLogPath is kept, e.g. logs/service.log gives
                // logs.
                string strLogFilePath = Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", ""));

                oNewLogger = new Logger(LoginID, SystemName, string.Empty,
                                        strLogFilePath, false, strLogLevel, strLogFileFormat, false);

                // Size control is on only when ControlLogFileGrowth reads exactly YES or Y,
                // case-sensitive; the default NO leaves it off.
                if (PELRORIO_INI_READER.Instance().Read("LOG",
                        "ControlLogFileGrowth", "NO") == "YES" || PELRORIO_INI_READER.Instance().Read("LOG",
                        "ControlLogFileGrowth", "NO") == "Y") {
                    // Convert.ToInt32 throws on a non-numeric size, which sends control to the
                    // catch block. For example, a setting of abc ends with the fallback logger
                    // capped at 1024 KB.
                    oNewLogger.SetLogSizeControlParams(true, Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("LOG",
                        "MaximumSizeAllowedForLogFileInKiloBytes", "1024")));
                }

                return oNewLogger;
            }
            catch (Exception)
            {

                // The fallback keeps LoginID, SystemName and the log directory, but fixes the
                // level and format instead of reading them from the configuration.
                oNewLogger = new Logger(LoginID, SystemName, string.Empty,
                                         Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG",
                                         "ServiceLogPath", "")),
                                         false, "DEBUG", "INTERNAL", false);

                if (PELRORIO_INI_READER.Instance().Read("LOG",
                       "ControlLogFileGrowth", "NO") == "YES" || PELRORIO_INI_READER.Instance().Read("LOG",
                       "ControlLogFileGrowth", "NO") == "Y") {
                    int maxSizeKb;
                    // TryParse falls back to 1024 KB when the configured size is not an integer,
                    // so this path does not throw on that setting.
                    oNewLogger.SetLogSizeControlParams(true, int.TryParse(PELRORIO_INI_READER.Instance().Read("LOG",
                        "MaximumSizeAllowedForLogFileInKiloBytes", "1024"), out maxSizeKb) ? maxSizeKb : 1024);
                }
                return oNewLogger;
            }
        }
        #endregion
    }//end of class

}
