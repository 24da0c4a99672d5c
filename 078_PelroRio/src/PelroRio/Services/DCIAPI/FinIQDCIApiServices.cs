/*
 * Forwards pricing, deal-save and reference-data requests to back-end ASMX services under the
 * WebServicePath app setting, and maps each reply into a header, body and trailer. Nearly every
 * public method follows the same steps. It builds its proxy and copies the request header to the
 * response. It runs ValidateHeaderRequest, which resolves EntityCode and ProductCode to numeric
 * IDs and writes them back into the header. It makes one back-end call and turns the result into
 * body rows and a trailer. Exceptions become a technical-error trailer carrying the RequestID, and
 * pricing methods may first derive trade and settlement dates.
 */
using PelroRio.Services.DCI.WR_VALIDATOR;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using System.ServiceModel.Activation;
using System.Web.Configuration;

namespace PelroRio.Services.DCIAPI
{
    /// <summary>
    /// Each public method is a self-contained request handler. Calls between them are few.
    /// ForwardRateCalculations(ForwardRatesFromYCRequest) feeds SwapPointsCalculations into the
    /// other ForwardRateCalculations overload. The date, alternate-currency and GetTradesBy* entry
    /// points delegate to private workers. The class declares no fields, so concurrent calls on one
    /// instance share only what the static GlobalInternalMethods keeps and the remote services
    /// themselves.
    /// </summary>
    public class FinIQDCIApiServices : IFinIQDCIApiServices
    {
        #region Constructor

        /// <summary>
        /// Refreshes the entity master data in GlobalInternalMethods every time an instance is
        /// created, before any operation on that instance can run. ValidateHeaderRequest later
        /// resolves EntityCode and ProductCode through the same class. Any failure here surfaces as
        /// a construction failure, not as a trailer, because no operation has started yet.
        /// </summary>
        public FinIQDCIApiServices()
        {
            GlobalInternalMethods.RefreshEntityMasterData();
        }

        #endregion

        #region Method Implementation

        /// <summary>
        /// Returns the tenors configured for the header's entity and product code. The static-data
        /// service fills a DataTable passed by ref, and each row becomes a TenorList built from its
        /// first three columns by position. The column order of that query therefore decides what
        /// each constructor argument receives. Trailer.Count equals the number of rows mapped.
        /// </summary>
        public API.Services.Contracts.TenorResponse GetTenorList(API.Services.Contracts.TenorRequest Request)
        {
            #region Sub-Method Declaration

            // Declared outside the try so the finally block can clear it whichever return path is
            // taken. The Response object is built up front so the catch always has something to
            // attach the error trailer to.
            PelroRio.Services.DCI.WR_STATIC.PELRORIO_WEBSRV_StaticData PelroRio_WEBSRV_StaticData = null;
            API.Services.Contracts.TenorResponse Response = new API.Services.Contracts.TenorResponse();
            #endregion

            try
            {
                PelroRio_WEBSRV_StaticData = new PelroRio.Services.DCI.WR_STATIC.PELRORIO_WEBSRV_StaticData();
                // The base path from GetServerName is joined to the relative path with no
                // separator. The WebServicePath setting therefore has to end with a slash to form
                // a valid address. Every proxy in this class is addressed the same way; only the
                // relative path differs.
                PelroRio_WEBSRV_StaticData.Url = GetServerName() + "DCDDealEntry/PELRORIO_WEBSRV_StaticData.asmx";

                // Copied before validation so that even the early-return paths below send the
                // caller's header back in the response.
                Response.Header = Request.Header;

                API.Services.Contracts.PelroRio_MessageFooter Trailer = new API.Services.Contracts.PelroRio_MessageFooter();
                // Passing the header field by ref lets ValidateHeaderRequest write the resolved
                // EntityID and ProductID into the request itself. The service call below reads
                // Request.Header.EntityID, so it must come after this step. Otherwise it would
                // send whatever EntityID the caller supplied instead of the one resolved from
                // EntityCode.
                API.Services.Contracts.PelroRio_MessageFooter Validate = ValidateHeaderRequest(ref Request.Header);

                // ResponseStatus false means the entity lookup, the product lookup or the
                // validator service rejected the header. The validation footer becomes the trailer
                // as is, and no back-end data call is made.
                if (Validate.ResponseStatus == false)
                {
                    // Reassigned after validation so the response carries the header as validation
                    // left it, including any IDs it resolved before failing.
                    Response.Header = Request.Header;
                    Response.Trailer = Validate;
                    return Response;
                }
                // The table goes to the service by ref, so the service can fill it or hand back a
                // different instance. dt is therefore read only after the call returns.
                DataTable dt = new DataTable("Tenor");

                // Created before the call so the success branch can attach it to the response
                // before filling it.
                List<API.Services.Contracts.TenorList> Body = new List<API.Services.Contracts.TenorList>();

                // EntityID is the number ValidateHeaderRequest just resolved from EntityCode, sent
                // as text. ProductCode is the caller's code, unchanged.
                PelroRio.Services.DCI.WR_STATIC.Database_Transaction_Response Result = PelroRio_WEBSRV_StaticData.PELRORIO_WEBMTD_GetTenorListByProductCode(Request.Header.EntityID.ToString(), Request.Header.ProductCode, ref dt);

                Response.Header = Request.Header;
                // Stamped here so that a result other than success or no data, which reaches
                // neither footer helper, still leaves a generation time on the trailer. Both
                // helpers overwrite this stamp with their own.
                Trailer.ResponseGeneratedAt = GetUTCFormatDate();

                if (Result == PelroRio.Services.DCI.WR_STATIC.Database_Transaction_Response.Db_Successful)
                {
                    // Body is attached before the loop, and the list is filled through the same
                    // reference afterwards. The response therefore sees every row added below.
                    Response.Body = Body;
                    foreach (DataRow row in dt.Rows)
                    {
                        // Columns are read by index 0, 1 and 2 and converted with ToString. A
                        // database NULL becomes an empty string rather than an exception, but a
                        // result with fewer than three columns throws IndexOutOfRangeException
                        // into the catch.
                        Body.Add(new API.Services.Contracts.TenorList(row[0].ToString(), row[1].ToString(), row[2].ToString()));
                    }

                    //Trailer
                    Trailer.Count = dt.Rows.Count;
                    // Count is set first because GetMessageFooterForSuccessful leaves Count
                    // untouched. The helper sets code S000, clears FailedReason, sets type None
                    // and marks the status true.
                    GetMessageFooterForSuccessful(ref Trailer);
                }
                else
                {
                    // Only Db_No_Data gets a footer here. Any other non-success result returns the
                    // trailer with just the timestamp from above, with no code, no reason and
                    // ResponseStatus at its default.
                    if (Result == PelroRio.Services.DCI.WR_STATIC.Database_Transaction_Response.Db_No_Data)
                    {
                        GetMessageFooterForNoData(ref Trailer);
                    }
                }

                Response.Trailer = Trailer;
                return Response;
            }
            catch (Exception ex)
            {
                // Any exception lands here, including a failed proxy call, a validation failure
                // that threw, or a bad row conversion. It is turned into the generic E000 trailer
                // tagged with the caller's RequestID, and the exception text is not returned.
                Response.Trailer = GetMessageFooterForException(ex, Request.Header.RequestID);
                return Response;
            }
            finally { PelroRio_WEBSRV_StaticData = null; }
        }

        /// <summary>
        /// Lists rateset names from the calculation service. The back-end call takes no entity,
        /// product or login; it receives only the table. The header is still validated, so an
        /// unknown EntityCode or ProductCode rejects the request even though neither affects the
        /// data returned.
        /// </summary>
        public API.Services.Contracts.RatesetResponse GetRatesetDetails(API.Services.Contracts.DefaultRequest Request)
        {
            #region Sub-Method Declaration

            PelroRio.Services.DCI.WR_DCDCALC.APIFunction APIFunction = null;
            API.Services.Contracts.RatesetResponse Response = new API.Services.Contracts.RatesetResponse();
            #endregion

            try
            {
                APIFunction = new PelroRio.Services.DCI.WR_DCDCALC.APIFunction();
                // APIFunction.asmx hosts the calculation and lookup methods most operations in
                // this class call. Each operation builds its own short-lived proxy instance rather
                // than sharing one.
                APIFunction.Url = GetServerName() + "APIFunction/APIFunction.asmx";

                //Header
                Response.Header = Request.Header;

                //Trailer
                API.Services.Contracts.PelroRio_MessageFooter Trailer = new API.Services.Contracts.PelroRio_MessageFooter();
                API.Services.Contracts.PelroRio_MessageFooter Validate = ValidateHeaderRequest(ref Request.Header);

                if (Validate.ResponseStatus == false)
                {
                    Response.Header = Request.Header;
                    Response.Trailer = Validate;
                    return Response;
                }

                DataTable dt = new DataTable("Rateset");

                List<API.Services.Contracts.RatesetInfo> Body = new List<API.Services.Contracts.RatesetInfo>();

                // The table is the only argument. Only the RATESET_NAME column is read below; any
                // other columns the service returns are ignored.
                PelroRio.Services.DCI.WR_DCDCALC.Database_Transaction_Response Result = APIFunction.GetRatesetDetails(ref dt);

                Trailer.ResponseGeneratedAt = GetUTCFormatDate();
                if (Result == PelroRio.Services.DCI.WR_DCDCALC.Database_Transaction_Response.Db_Successful)
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        API.Services.Contracts.RatesetInfo oRatesetInfo = new API.Services.Contracts.RatesetInfo();
                        oRatesetInfo.RATESET_NAME = row["RATESET_NAME"].ToString();
                        Body.Add(oRatesetInfo);
                    }
                    // Attached only after the loop. On no data or another failure, Response.Body
                    // keeps whatever value the response constructor gave it.
                    Response.Body = Body;

                    //Trailer
                    Trailer.Count = dt.Rows.Count;
                    GetMessageFooterForSuccessful(ref Trailer);
                }
                else
                {
                    // Non-success results other than Db_No_Data leave the trailer with only the
                    // timestamp set above.
                    if (Result == PelroRio.Services.DCI.WR_DCDCALC.Database_Transaction_Response.Db_No_Data)
                    {
                        GetMessageFooterForNoData(ref Trailer);
                    }
                }

                Response.Trailer = Trailer;
                return Response;
            }
            catch (Exception ex)
            {
                Response.Trailer = GetMessageFooterForException(ex, Request.Header.RequestID);
                return Response;
            }
            finally { APIFunction = null; }
        }

        /// <summary>
        /// Lists the entities available to the header's LoginID, read through the RM_Log service
        /// rather than APIFunction. The lookup key is the login alone; the validated EntityID is
        /// not sent. The list is therefore not narrowed to the entity named in the header, although
        /// that entity must still exist for validation to pass.
        /// </summary>
        public API.Services.Contracts.EntityResponse GetEntityDetails(API.Services.Contracts.DefaultRequest Request)
        {
            #region Sub-Method Declaration

            PelroRio.Services.DCI.WR_RMLOG.RM_Log oRM_Log = null;

            API.Services.Contracts.EntityResponse Response = new API.Services.Contracts.EntityResponse();
            #endregion

            try
            {
                oRM_Log = new PelroRio.Services.DCI.WR_RMLOG.RM_Log();
                // RM_Log lives under its own relative path, and the same WebServicePath base
                // address is reused for it.
                oRM_Log.Url = GetServerName() + "RM_Log/RM_Log.asmx";

                //Trailer
                API.Services.Contracts.PelroRio_MessageFooter Trailer = new API.Services.Contracts.PelroRio_MessageFooter();

                Response.Header = Request.Header;
                API.Services.Contracts.PelroRio_MessageFooter Validate = ValidateHeaderRequest(ref Request.Header);

                if (Validate.ResponseStatus == false)
                {
                    Response.Header = Request.Header;
                    Response.Trailer = Validate;
                    return Response;
                }

                DataTable dt = new DataTable("Entity");

                List<API.Services.Contracts.EntityInfo> Body = new List<API.Services.Contracts.EntityInfo>();

                // The rows come back through the ref table and the status through the return
                // value, and both are needed. A Db_Successful status with an empty table still
                // produces Count 0 and a success footer, not the no-data footer.
                PelroRio.Services.DCI.WR_RMLOG.Database_Transaction_Response Result = oRM_Log.DB_Get_Entity_Details(Request.Header.LoginID, ref dt);

                Trailer.ResponseGeneratedAt = GetUTCFormatDate();

                if (Result == PelroRio.Services.DCI.WR_RMLOG.Database_Transaction_Response.Db_Successful)
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        API.Services.Contracts.EntityInfo oEntityInfo = new API.Services.Contracts.EntityInfo();
                        // Convert.ToInt32 throws on a NULL or non-numeric ENTITY_ID. That
                        // exception reaches the catch, and rows already mapped are discarded in
                        // favour of the E000 trailer.
                        oEntityInfo.ENTITY_ID = Convert.ToInt32(row["ENTITY_ID"]);
                        oEntityInfo.ENTITY_NAME = row["ENTITY_NAME"].ToString();
                        Body.Add(oEntityInfo);
                    }
                    // The list is attached only on success; failure paths leave Body as
                    // constructed.
                    Response.Body = Body;

                    //Trailer
                    Trailer.Count = dt.Rows.Count;
                    GetMessageFooterForSuccessful(ref Trailer);
                }
                else
                {
                    if (Result == PelroRio.Services.DCI.WR_RMLOG.Database_Transaction_Response.Db_No_Data)
                    {
                        GetMessageFooterForNoData(ref Trailer);
                    }
                }

                Response.Trailer = Trailer;
                return Response;
            }
            catch (Exception ex)
            {
                Response.Trailer = GetMessageFooterForException(ex, Request.Header.RequestID);
                return Response;
            }
            finally { oRM_Log = null; }
        }

        /// <summary>
        /// Public entry for date calculation. It delegates to
        /// GetCalculatedDates_DefaultParentMatDateAsValDate_Based_V2 with the IsRollOver argument
        /// fixed to the string "0", so callers of this operation cannot choose that flag.
        /// </summary>
        public API.Services.Contracts.DateCalculationResponse GetCalculatedDates_MetaData_Based_V2(API.Services.Contracts.DateCalculationRequest Request)
        {
            try
            {
                #region Variables
                // The worker performs its own validation and exception handling and always returns
                // a complete response, including an E000 trailer when something throws. This
                // method simply passes that response back.
                API.Services.Contracts.DateCalculationResponse Response = GetCalculatedDates_DefaultParentMatDateAsValDate_Based_V2(Request, "0");
                System.Web.Script.Serialization.JavaScriptSerializer Serializer = new System.Web.Script.Serialization.JavaScriptSerializer();
                #endregion

                return Response;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Prices a barrier DCI quote through APIFunction.BarrierYieldCalculations. With no
        /// TradeDate in the request, it first fills TradeDate from the business-date service and
        /// the spot, value, fixing and maturity dates from the date calculator, writing them into
        /// the request body. It then prices with those dates, reformats the returned dates and
        /// echoes the barriers. The trailer is built from the boolean result, and amounts go into
        /// CalAmt only on success.
        /// </summary>
        public API.Services.Contracts.DCXPricingResponse DCXPricing(API.Services.Contracts.DCXPricingRequest Request)
        {
            #region Variables
            API.Services.Contracts.DCXPricingResponse Response = new API.Services.Contracts.DCXPricingResponse();
            // Assigned inside the try; the finally of this method clears Response, not this proxy.
            PelroRio.Services.DCI.WR_DCDCALC.APIFunction APIFunction;
            // Receives the amount outputs of the pricer by ref. It is attached to the response
            // only when pricing succeeds, so a failed quote returns no amounts even if some were
            // written.
            API.Services.Contracts.CalculateAmountsResponse oAmtCalcResp = new API.Services.Contracts.CalculateAmountsResponse();
            #endregion

            #region Method Implementation
            API.Services.Contracts.PelroRio_MessageHeader MsgHeader = new API.Services.Contracts.PelroRio_MessageHeader();
            API.Services.Contracts.PelroRio_MessageFooter MsgFooter = new API.Services.Contracts.PelroRio_MessageFooter();

            // MsgBody aliases Request.Body. The date-derivation step writes TradeDate and the four
            // settlement dates into it by ref, and the pricing call then reads those same fields.
            API.Services.Contracts.DCXPricingRequestBody MsgBody = Request.Body;
            // CalcObj aliases Response.Body, so every ref output of the pricer lands directly in
            // the response body. No copy step is needed afterwards.
            API.Services.Contracts.DCXPricingResponseBody CalcObj = Response.Body;

            // Shared by the date-derivation call and the pricing call. The date step returns early
            // whenever it leaves errorMsg non-empty, so pricing always starts with an empty
            // message and the pricer's own error, if any, is what ends up in the trailer.
            string errorCode = "";
            string errorMsg = "";
            try
            {
                // From here on, MsgHeader is the header that validation updates and that every
                // response branch returns. RequestID for the catch is read from it as well.
                MsgHeader = Request.Header;
                APIFunction = new PelroRio.Services.DCI.WR_DCDCALC.APIFunction();
                APIFunction.Url = GetServerName() + "APIFunction/APIFunction.asmx";

                //Trailer
                API.Services.Contracts.PelroRio_MessageFooter Trailer = new API.Services.Contracts.PelroRio_MessageFooter();

                Response.Header = Request.Header;
                // Validated through MsgHeader rather than Request.Header. The resolved EntityID
                // and ProductID are written into MsgHeader, which supplies EntityID, ProductCode
                // and RequestID below.
                API.Services.Contracts.PelroRio_MessageFooter Validate = ValidateHeaderRequest(ref MsgHeader);

                if (Validate.ResponseStatus == false)
                {
                    Response.Header = MsgHeader;
                    Response.Trailer = Validate;
                    return Response;
                }

                Response.Header = MsgHeader;

                // An empty or null TradeDate switches on date derivation. A caller who supplies
                // TradeDate must also supply the spot, value, fixing and maturity dates, because
                // none of them is computed on that path. A missing date would reach the pricer as
                // described below.
                if (MsgBody.TradeDate == null || MsgBody.TradeDate == "")
                {
                    #region prepoulate required fields from api
                    string DateLookUpUsed = "";             //out
                    string ExpiryDays = "";                 //out
                    string FwdDays = "";                    //out
                    long HardMaturity = 0;                  //out
                    string DepositDays = "";                //out

                    string BusinessDate = "";               //out

                    // The third ref argument receives the value GetBusinessDate exposes to its
                    // callers as LocalDateTime. TradeDate therefore becomes the entity's local
                    // date-time from that service, and BusinessDate is discarded. The status this
                    // call returns is not examined, so a failed lookup leaves TradeDate as it was.
                    APIFunction.PELRORIO_WEBMTD_GetBusinessDate_Wrapper(MsgHeader.EntityID, ref BusinessDate, ref MsgBody.TradeDate);

                    // Same date calculator as
                    // GetCalculatedDates_DefaultParentMatDateAsValDate_Based_V2, with fixed
                    // arguments: IsRollOver "0", an empty seventh argument, the literal "QEN"
                    // where that method passes Header.Mode, and premium settlement days "2".
                    // ValueDays goes through Convert.ToInt64 as the settlement-day count, so
                    // non-numeric text throws into the catch. The four dates are written into the
                    // body by ref; the other outputs stay local and are dropped.
                    APIFunction.PELRORIO_WEBMTD_GetCalculatedDates_MetaData_Based_Wrapper(
                        MsgBody.DepoCcy,
                        MsgBody.AltCcy,
                        MsgBody.TradeDate,
                        Convert.ToInt64(MsgBody.ValueDays),
                        MsgBody.BookName,
                        "0",
                        "",
                        "QEN",
                        MsgHeader.EntityID.ToString(),
                        MsgBody.InputTenor,
                        "2",                        //PremSettlementDays
                        ref DateLookUpUsed,
                        ref MsgBody.SpotDate,
                        ref MsgBody.ValueDate,
                        ref MsgBody.FixingDate,
                        ref MsgBody.MaturityDate,
                        ref ExpiryDays,
                        ref FwdDays,
                        ref HardMaturity,
                        ref DepositDays,
                        ref errorCode,
                        ref errorMsg);

                    // Failure here is judged by errorMsg alone, not by the wrapper's return
                    // status. A non-empty message returns an Error trailer with ResponseStatus
                    // false and the calculator's code before any pricing is attempted.
                    if (errorMsg != "")
                    {
                        Response.Header = MsgHeader;
                        MsgFooter.ResponseCode = errorCode;
                        MsgFooter.FailedReason = errorMsg;
                        MsgFooter.FailedReasonType = API.Services.Contracts.FailedReasonType.Error.ToString();
                        MsgFooter.ResponseStatus = false;
                        MsgFooter.ResponseGeneratedAt = GetUTCFormatDate();
                        Response.Trailer = MsgFooter;
                        return Response;
                    }
                    #endregion
                }

                // Null optional strings become empty strings, and a null or empty StrikePoints
                // becomes "0". Each date string is parsed with Convert.ToDateTime and cut to its
                // date part; a null string gives DateTime.MinValue, and unparseable text throws
                // FormatException into the catch. Outputs fill CalcObj and oAmtCalcResp by ref,
                // including the returned dates, RFQID and quote validity. The boolean result
                // decides the trailer.
                bool executed = APIFunction.BarrierYieldCalculations(
                                                            MsgBody.SEN_Spot,
                                                            MsgBody.SEN_Vol,
                                                            MsgBody.SEN_BoardRate,
                                                            MsgBody.SEN_MMSpread,
                                                            MsgBody.SEN_DateOverrideFlag,
                                                            MsgBody.DepoCcy,
                                                            MsgBody.AltCcy,
                                                            MsgBody.CallPut,
                                                            MsgBody.PremiumBasedOn == null ? "" : MsgBody.PremiumBasedOn,
                                                            Request.Header.EntityID,
                                                            MsgBody.Strike,
                                                            MsgBody.StrikePoints == null || MsgBody.StrikePoints == "" ? "0" : MsgBody.StrikePoints,
                                                            "",
                                                            Request.Header.LoginID,
                                                            1,
                                                            MsgBody.NotionalDepo,
                                                            MsgBody.CustPAN == null ? "" : MsgBody.CustPAN,
                                                            MsgBody.RMMargin,
                                                            MsgBody.BarrierType,
                                                            MsgBody.LowerBarrier,
                                                            MsgBody.UpperBarrier,
                                                            MsgBody.TaxOn == null || MsgBody.TaxOn == "" ? "" : MsgBody.TaxOn,
                                                            MsgBody.TaxRates,
                                                            MsgBody.SolveFor,
                                                            MsgBody.InputYield,
                                                            MsgBody.RMName,
                                                            MsgBody.BookName,
                                                            MsgBody.CustomerKey == null ? "" : MsgBody.CustomerKey,
                                                            MsgBody.InputTenor,
                                                            Convert.ToDateTime(MsgBody.TradeDate).Date,
                                                            Convert.ToDateTime(MsgBody.ValueDate).Date,
                                                            Convert.ToDateTime(MsgBody.SpotDate).Date,
                                                            Convert.ToDateTime(MsgBody.FixingDate).Date,
                                                            Convert.ToDateTime(MsgBody.MaturityDate).Date,
                                                            MsgBody.ValueDays,
                                                            "DCDQEN",
                                                            MsgHeader.ProductCode,
                                                            MsgHeader.RequestID,

                                                            ref CalcObj.Spot,
                                                            ref CalcObj.Strike,
                                                            ref CalcObj.StrikePoints,
                                                            ref CalcObj.Vol,
                                                            ref CalcObj.IR1,
                                                            ref CalcObj.IR2,
                                                            ref CalcObj.IR1_Compunded,
                                                            ref CalcObj.IR2_Compunded,
                                                            ref CalcObj.RawDelta,
                                                            ref CalcObj.Premium,
                                                            ref CalcObj.PremiumAnnualised,
                                                            ref CalcObj.TotalYieldPerecent,
                                                            ref CalcObj.CustomerYieldPerecent,
                                                            ref CalcObj.Premium_NonRounded,
                                                            ref CalcObj.PremiumAnnualised_NonRounded,
                                                            ref CalcObj.TotalYieldPerecent_NonRounded,
                                                            ref CalcObj.Boardrate,
                                                            ref CalcObj.MMSpread,
                                                            ref CalcObj.PremiumSpread,
                                                            ref oAmtCalcResp.NotionalInAltCcy,
                                                            ref errorCode,
                                                            ref errorMsg,
                                                            ref oAmtCalcResp.InvCcyInterestAmt_NonRounded,
                                                            ref oAmtCalcResp.InvCcyInterestAmt_Rounded,
                                                            ref oAmtCalcResp.AltCcyInterestAmt_NonRounded,
                                                            ref oAmtCalcResp.AltCcyInterestAmt_Rounded,
                                                            ref oAmtCalcResp.RepaymentInInvCcy,
                                                            ref oAmtCalcResp.RepaymentInInvCcy_NonRounded,
                                                            ref oAmtCalcResp.RepaymentInAltCcy,
                                                            ref oAmtCalcResp.OrdInterestAmount_NonRounded,
                                                            ref oAmtCalcResp.OrdInterestAmount_Rounded,
                                                            ref oAmtCalcResp.TaxAmount,
                                                            ref oAmtCalcResp.InvCcyInterestAmt_Rounded_AfterTax,
                                                            ref oAmtCalcResp.InvCcyInterestAmt_NonRounded_AfterTax,
                                                            ref oAmtCalcResp.AltCcyInterestAmt_Rounded_AfterTax,
                                                            ref oAmtCalcResp.PremiumPayable,
                                                            ref oAmtCalcResp.PremiumReceivable,
                                                            ref oAmtCalcResp.MarginInInvCcy_NonRounded,
                                                            ref oAmtCalcResp.MarginInInvCcy_Rounded,
                                                            ref oAmtCalcResp.MarginInBaseCcy_Rounded,
                                                            ref oAmtCalcResp.DeltaAmount_NonRounded,
                                                            ref oAmtCalcResp.DeltaAmount_Rounded,
                                                            ref oAmtCalcResp.PremiumSpreadDepo_NonRounded,
                                                            ref oAmtCalcResp.PremiumSpreadDepo_Rounded,
                                                            ref CalcObj.BreakEvenRate,
                                                            ref CalcObj.SwapPoints,
                                                            ref CalcObj.SwapPoints_NR,
                                                            ref CalcObj.ForwardRate,
                                                            ref CalcObj.ForwardRate_NR,
                                                            ref CalcObj.RMMarginPerecent,
                                                            ref CalcObj.ExceptionType,
                                                            ref CalcObj.RFQID,
                                                            ref oAmtCalcResp.PremiumPayable,
                                                            ref oAmtCalcResp.PremiumReceivable,
                                                            ref CalcObj.TradeDate,
                                                            ref CalcObj.ValueDate,
                                                            ref CalcObj.SpotDate,
                                                            ref CalcObj.FixingDate,
                                                            ref CalcObj.MaturityDate,
                                                            ref CalcObj.OptionCut,
                                                            ref CalcObj.MarginBaseCcy,
                                                            ref CalcObj.QuoteValidityDateTime,
                                                            ref CalcObj.RFQSavedAt);

                // Each returned date is rewritten as dd-MMM-yyyy, with the month abbreviation
                // taken from the thread's current culture. An empty string is skipped because
                // Convert.ToDateTime throws FormatException on empty text.
                if (CalcObj.TradeDate != "")
                {
                    CalcObj.TradeDate = Convert.ToDateTime(CalcObj.TradeDate).ToString("dd-MMM-yyyy");
                }

                if (CalcObj.ValueDate != "")
                {
                    CalcObj.ValueDate = Convert.ToDateTime(CalcObj.ValueDate).ToString("dd-MMM-yyyy");
                }

                if (CalcObj.SpotDate != "")
                {
                    CalcObj.SpotDate = Convert.ToDateTime(CalcObj.SpotDate).ToString("dd-MMM-yyyy");
                }

                if (CalcObj.FixingDate != "")
                {
                    CalcObj.FixingDate = Convert.ToDateTime(CalcObj.FixingDate).ToString("dd-MMM-yyyy");
                }

                if (CalcObj.MaturityDate != "")
                {
                    CalcObj.MaturityDate = Convert.ToDateTime(CalcObj.MaturityDate).ToString("dd-MMM-yyyy");
                }

                // The barriers are echoed from the request, not read back from the pricer, so the
                // response always repeats exactly what was sent.
                CalcObj.UpperBarrier = MsgBody.UpperBarrier;
                CalcObj.LowerBarrier = MsgBody.LowerBarrier;

                // On success the header, the S000 footer and the amounts in CalAmt are attached.
                // On failure the pricer's errorCode and errorMsg go into an Error trailer with
                // ResponseStatus false. CalAmt stays unset, while whatever the pricer wrote into
                // CalcObj is still returned in Body.
                if (executed)
                {
                    Response.Header = MsgHeader;
                    GetMessageFooterForSuccessful(ref MsgFooter);

                    Response.Trailer = MsgFooter;
                    Response.CalAmt = oAmtCalcResp;
                }
                else
                {
                    Response.Header = MsgHeader;
                    MsgFooter.ResponseCode = errorCode;
                    MsgFooter.FailedReason = errorMsg;
                    MsgFooter.FailedReasonType = API.Services.Contracts.FailedReasonType.Error.ToString();
                    MsgFooter.ResponseStatus = false;
                    MsgFooter.ResponseGeneratedAt = GetUTCFormatDate();
                    Response.Trailer = MsgFooter;
                }

                // The return value is evaluated before the finally block runs, so clearing the
                // Response local there does not change what the caller receives.
                return Response;
            }
            catch (Exception ex)
            {
                // Uses MsgHeader.RequestID. MsgHeader was taken from Request.Header as the first
                // step in the try, so the caller's RequestID is quoted.
                Response.Trailer = GetMessageFooterForException(ex, MsgHeader.RequestID);
                return Response;
            }
            finally { Response = null; }
            #endregion
        }

        /// <summary>
        /// Same flow as DCXPricing but priced by BarrierYieldCalculations_ExternalProvider, with
        /// three differences. There is no date-derivation step, so TradeDate and all settlement
        /// dates must come in the request. The header's EntityCode, the BuySellDirection and the
        /// OptionStyle are sent in addition. SEN_BoardRate and SEN_MMSpread are not passed.
        /// </summary>
        public API.Services.Contracts.DCXPricingResponse DCXPricing_ExternalProvider(API.Services.Contracts.DCXPricingRequest Request)
        {
            #region Variables
            API.Services.Contracts.DCXPricingResponse Response = new API.Services.Contracts.DCXPricingResponse();
            PelroRio.Services.DCI.WR_DCDCALC.APIFunction APIFunction;
            API.Services.Contracts.CalculateAmountsResponse oAmtCalcResp = new API.Services.Contracts.CalculateAmountsResponse();
            #endregion

            #region Method Implementation
            API.Services.Contracts.PelroRio_MessageHeader MsgHeader = new API.Services.Contracts.PelroRio_MessageHeader();
            API.Services.Contracts.PelroRio_MessageFooter MsgFooter = new API.Services.Contracts.PelroRio_MessageFooter();

            API.Services.Contracts.DCXPricingRequestBody MsgBody = Request.Body;
            API.Services.Contracts.DCXPricingResponseBody CalcObj = Response.Body;

            string errorCode = "";
            string errorMsg = "";
            try
            {
                // From here MsgHeader is the header that validation updates and that all result
                // branches return.
                MsgHeader = Request.Header;
                APIFunction = new PelroRio.Services.DCI.WR_DCDCALC.APIFunction();
                APIFunction.Url = GetServerName() + "APIFunction/APIFunction.asmx";

                //Trailer
                API.Services.Contracts.PelroRio_MessageFooter Trailer = new API.Services.Contracts.PelroRio_MessageFooter();

                Response.Header = Request.Header;
                // Resolves EntityID and ProductID into MsgHeader. EntityCode, sent to the external
                // pricer below, is the caller's code as received.
                API.Services.Contracts.PelroRio_MessageFooter Validate = ValidateHeaderRequest(ref MsgHeader);

                if (Validate.ResponseStatus == false)
                {
                    Response.Header = MsgHeader;
                    Response.Trailer = Validate;
                    return Response;
                }

                Response.Header = MsgHeader;
                // Missing dates are not filled on this path. A null date string becomes
                // DateTime.MinValue through Convert.ToDateTime and is sent to the pricer as that
                // date, while an empty string throws FormatException and ends in the catch.
                bool executed = APIFunction.BarrierYieldCalculations_ExternalProvider(
                                                            MsgBody.SEN_Spot,
                                                            MsgBody.SEN_Vol,
                                                            MsgBody.SEN_DateOverrideFlag,
                                                            Request.Header.EntityCode,
                                                            MsgBody.DepoCcy,
                                                            MsgBody.AltCcy,
                                                            MsgBody.CallPut,
                                                            MsgBody.BuySellDirection,
                                                            MsgBody.PremiumBasedOn == null ? "" : MsgBody.PremiumBasedOn,
                                                            Request.Header.EntityID,
                                                            MsgBody.Strike,
                                                            MsgBody.StrikePoints == null || MsgBody.StrikePoints == "" ? "0" : MsgBody.StrikePoints,
                                                            "",
                                                            Request.Header.LoginID,
                                                            1,
                                                            MsgBody.NotionalDepo,
                                                            MsgBody.CustPAN == null ? "" : MsgBody.CustPAN,
                                                            MsgBody.RMMargin,
                                                            MsgBody.OptionStyle,
                                                            MsgBody.BarrierType,
                                                            MsgBody.LowerBarrier,
                                                            MsgBody.UpperBarrier,
                                                            MsgBody.TaxOn == null || MsgBody.TaxOn == "" ? "" : MsgBody.TaxOn,
                                                            MsgBody.TaxRates,
                                                            MsgBody.SolveFor,
                                                            MsgBody.InputYield,
                                                            MsgBody.RMName,
                                                            MsgBody.BookName,
                                                            MsgBody.CustomerKey == null ? "" : MsgBody.CustomerKey,
                                                            MsgBody.InputTenor,
                                                            Convert.ToDateTime(MsgBody.TradeDate).Date,
                                                            Convert.ToDateTime(MsgBody.ValueDate).Date,
                                                            Convert.ToDateTime(MsgBody.SpotDate).Date,
                                                            Convert.ToDateTime(MsgBody.FixingDate).Date,
                                                            Convert.ToDateTime(MsgBody.MaturityDate).Date,
                                                            MsgBody.ValueDays,
                                                            "DCDQEN",
                                                            MsgHeader.ProductCode,
                                                            MsgHeader.RequestID,

                                                            ref CalcObj.Spot,
                                                            ref CalcObj.Strike,
                                                            ref CalcObj.StrikePoints,
                                                            ref CalcObj.Vol,
                                                            ref CalcObj.IR1, //RateCcy1
                                                            ref CalcObj.IR2,
                                                            ref CalcObj.IR1_Compunded,
                                                            ref CalcObj.IR2_Compunded,
                                                            ref CalcObj.RawDelta,
                                                            ref CalcObj.Premium,//OptionPremium
                                                            ref CalcObj.PremiumAnnualised,
                                                            ref CalcObj.TotalYieldPerecent,
                                                            ref CalcObj.CustomerYieldPerecent,
                                                            ref CalcObj.Premium_NonRounded,
                                                            ref CalcObj.PremiumAnnualised_NonRounded,
                                                            ref CalcObj.TotalYieldPerecent_NonRounded,
                                                            ref CalcObj.Boardrate,
                                                            ref CalcObj.MMSpread,
                                                            ref CalcObj.PremiumSpread,
                                                            ref oAmtCalcResp.NotionalInAltCcy,
                                                            ref errorCode,
                                                            ref errorMsg,
                                                            ref oAmtCalcResp.InvCcyInterestAmt_NonRounded,
                                                            ref oAmtCalcResp.InvCcyInterestAmt_Rounded,
                                                            ref oAmtCalcResp.AltCcyInterestAmt_NonRounded,
                                                            ref oAmtCalcResp.AltCcyInterestAmt_Rounded,
                                                            ref oAmtCalcResp.RepaymentInInvCcy,
                                                            ref oAmtCalcResp.RepaymentInInvCcy_NonRounded,
                                                            ref oAmtCalcResp.RepaymentInAltCcy,
                                                            ref oAmtCalcResp.OrdInterestAmount_NonRounded,
                                                            ref oAmtCalcResp.OrdInterestAmount_Rounded,
                                                            ref oAmtCalcResp.TaxAmount,
                                                            ref oAmtCalcResp.InvCcyInterestAmt_Rounded_AfterTax,
                                                            ref oAmtCalcResp.InvCcyInterestAmt_NonRounded_AfterTax,
                                                            ref oAmtCalcResp.AltCcyInterestAmt_Rounded_AfterTax,
                                                            ref oAmtCalcResp.PremiumPayable,
                                                            ref oAmtCalcResp.PremiumReceivable,
                                                            ref oAmtCalcResp.MarginInInvCcy_NonRounded,
                                                            ref oAmtCalcResp.MarginInInvCcy_Rounded,
                                                            ref oAmtCalcResp.MarginInBaseCcy_Rounded,
                                                            ref oAmtCalcResp.DeltaAmount_NonRounded,
                                                            ref oAmtCalcResp.DeltaAmount_Rounded,
                                                            ref oAmtCalcResp.PremiumSpreadDepo_NonRounded,
                                                            ref oAmtCalcResp.PremiumSpreadDepo_Rounded,
                                                            ref CalcObj.BreakEvenRate,
                                                            ref CalcObj.SwapPoints,
                                                            ref CalcObj.SwapPoints_NR,
                                                            ref CalcObj.ForwardRate,
                                                            ref CalcObj.ForwardRate_NR,
                                                            ref CalcObj.RMMarginPerecent,
                                                            ref CalcObj.ExceptionType,
                                                            ref CalcObj.RFQID,
                                                            ref oAmtCalcResp.PremiumPayable,
                                                            ref oAmtCalcResp.PremiumReceivable,
                                                            ref CalcObj.TradeDate,
                                                            ref CalcObj.ValueDate,
                                                            ref CalcObj.SpotDate,
                                                            ref CalcObj.FixingDate,
                                                            ref CalcObj.MaturityDate,
                                                            ref CalcObj.OptionCut,
                                                            ref CalcObj.MarginBaseCcy,
                                                            ref CalcObj.QuoteValidityDateTime,
                                                            ref CalcObj.RFQSavedAt);

                // Returned dates are normalised to dd-MMM-yyyy in the current culture only when
                // non-empty, as in DCXPricing.
                if (CalcObj.TradeDate != "")
                {
                    CalcObj.TradeDate = Convert.ToDateTime(CalcObj.TradeDate).ToString("dd-MMM-yyyy");
                }

                if (CalcObj.ValueDate != "")
                {
                    CalcObj.ValueDate = Convert.ToDateTime(CalcObj.ValueDate).ToString("dd-MMM-yyyy");
                }

                if (CalcObj.SpotDate != "")
                {
                    CalcObj.SpotDate = Convert.ToDateTime(CalcObj.SpotDate).ToString("dd-MMM-yyyy");
                }

                if (CalcObj.FixingDate != "")
                {
                    CalcObj.FixingDate = Convert.ToDateTime(CalcObj.FixingDate).ToString("dd-MMM-yyyy");
                }

                if (CalcObj.MaturityDate != "")
                {
                    CalcObj.MaturityDate = Convert.ToDateTime(CalcObj.MaturityDate).ToString("dd-MMM-yyyy");
                }

                CalcObj.UpperBarrier = MsgBody.UpperBarrier;
                CalcObj.LowerBarrier = MsgBody.LowerBarrier;

                // The trailer rule matches DCXPricing. Success gives S000 with CalAmt attached;
                // failure gives an Error trailer with ResponseStatus false built from the pricer's
                // error outputs, and no CalAmt.
                if (executed)
                {
                    Response.Header = MsgHeader;
                    GetMessageFooterForSuccessful(ref MsgFooter);

                    Response.Trailer = MsgFooter;
                    Response.CalAmt = oAmtCalcResp;
                }
                else
                {
                    Response.Header = MsgHeader;
                    MsgFooter.ResponseCode = errorCode;
                    MsgFooter.FailedReason = errorMsg;
                    MsgFooter.FailedReasonType = API.Services.Contracts.FailedReasonType.Error.ToString();
                    MsgFooter.ResponseStatus = false;
                    MsgFooter.ResponseGeneratedAt = GetUTCFormatDate();
                    Response.Trailer = MsgFooter;
                }

                return Response;
            }
            catch (Exception ex)
            {
                Response.Trailer = GetMessageFooterForException(ex, MsgHeader.RequestID);
                return Response;
            }
            finally { Response = null; }
            #endregion
        }

        /// <summary>
        /// Passes the request body field by field to the external-pricing service, which answers
        /// with a JSON string, and deserializes that string into the response object. No header
        /// validation runs, so EntityCode is sent as supplied and this method sets no header or
        /// trailer. When the service returns false, the empty response object is returned and
        /// errorReason is not copied anywhere.
        /// </summary>
        public API.Services.Contracts.BarrierResponse_FinicsAPI_obj GetDCXPricing_FenicsAPI(API.Services.Contracts.BarrierRequest_FenicsAPI Request)
        {
            // Created before the try so the catch can attach its error list to the same object the
            // method would otherwise return.
            API.Services.Contracts.BarrierResponse_FinicsAPI_obj oResponseObj = new API.Services.Contracts.BarrierResponse_FinicsAPI_obj();

            try
            {
                PelroRio.Services.DCI.WR_ExternalPricingAPI.PELRORIO_WEBSRV_ExternalPricingAPI oPELRORIO_WEBSRV_ExternalPricingAPI = new PelroRio.Services.DCI.WR_ExternalPricingAPI.PELRORIO_WEBSRV_ExternalPricingAPI();
                oPELRORIO_WEBSRV_ExternalPricingAPI.Url = GetServerName() + "API_ExternalPricing/PELRORIO_WEBSRV_ExternalPricingAPI.asmx";

                string responseJSON = "";
                string errorReason = "";

                // Only a true return leads to deserialization. responseJSON and errorReason are
                // filled by ref, and only responseJSON is ever read.
                if (oPELRORIO_WEBSRV_ExternalPricingAPI.GetDCXPricing_FenicsAPI_ResponseJSON(Request.Body.PricingRequestSource,
                                                                                            Request.Body.userId,
                                                                                            Request.Header.EntityCode,
                                                                                            Request.Body.customerId,
                                                                                            Request.Body.customerTier,
                                                                                            Request.Body.rmName,
                                                                                            Request.Body.customerType,
                                                                                            Request.Body.solveFor,
                                                                                            Request.Body.cutoff,
                                                                                            Request.Body.faceCurrency,
                                                                                            Request.Body.optionType,
                                                                                            Request.Body.optionClass,
                                                                                            Request.Body.counterParty,
                                                                                            Request.Body.direction,
                                                                                            Request.Body.currency,
                                                                                            Request.Body.counterCurrency,
                                                                                            Request.Body.legStrategy,
                                                                                            Request.Body.maturity,
                                                                                            Request.Body.expiryDate,
                                                                                            Request.Body.deliveryDate,
                                                                                            Request.Body.premiumDate,
                                                                                            Request.Body.horizonDate,
                                                                                            Request.Body.strike,
                                                                                            Request.Body.hiTrigger,
                                                                                            Request.Body.loTrigger,
                                                                                            Request.Body.amount,
                                                                                            Request.Body.counterAmount,
                                                                                            Request.Body.premiumCurrency,
                                                                                            Request.Body.marginAmount,
                                                                                            Request.Body.optionStyle,
                                                                                            Request.Body.optionIndex,
                                                                                            Request.Body.product,
                                                                                            Request.Body.interfacedWithAvaloq,
                                                                                            ref responseJSON,
                                                                                            ref errorReason
                                                                                            ))
                {
                    // JavaScriptSerializer maps JSON members onto the response type by name. Text
                    // that does not fit the type, or is not JSON, throws and is reported through
                    // the catch.
                    System.Web.Script.Serialization.JavaScriptSerializer Serializer = new System.Web.Script.Serialization.JavaScriptSerializer();
                    oResponseObj = Serializer.Deserialize<API.Services.Contracts.BarrierResponse_FinicsAPI_obj>(responseJSON);
                }

                // On a false service result this is the freshly constructed object with no data.
                return oResponseObj;
            }
            catch (Exception ex)
            {
                // Errors are reported in fxoMessage.errors rather than a trailer. The entry is the
                // method label followed by ex.ToString(), which includes the exception type,
                // message and stack trace.
                API.Services.Contracts.FxoMessage fxoMessage = new API.Services.Contracts.FxoMessage();
                fxoMessage.errors = new List<string>();
                fxoMessage.errors.Add("Error for API [GetDCXPricing_FenicsAPI] :" + ex.ToString());
                oResponseObj.fxoMessage = fxoMessage;
                return oResponseObj;
            }
        }

        #region Support for GetCalculatedDates_MetaData_Based
        /// <summary>
        /// Worker for the public date calculation. It sends the body's currencies, trade date,
        /// settlement days, book, tenor and premium settlement days to the date calculator,
        /// together with the caller's IsRollOver flag and header Mode. It returns the spot, value,
        /// fixing and maturity dates, the day counts and hard maturity as strings in one
        /// CalculatedDates body with Count 1.
        /// </summary>
        private API.Services.Contracts.DateCalculationResponse GetCalculatedDates_DefaultParentMatDateAsValDate_Based_V2(API.Services.Contracts.DateCalculationRequest Request, string IsRollOver)
        {
            #region Sub-Method Declaration

            PelroRio.Services.DCI.WR_DCDCALC.APIFunction APIFunction = null;
            API.Services.Contracts.DateCalculationResponse Response = new API.Services.Contracts.DateCalculationResponse();
            #endregion

            try
            {
                // Copied before the proxy is built so that even an exception response carries the
                // caller's header.
                Response.Header = Request.Header;

                //PelroRio_MessageFooter
                API.Services.Contracts.PelroRio_MessageFooter Trailer = new API.Services.Contracts.PelroRio_MessageFooter();

                APIFunction = new PelroRio.Services.DCI.WR_DCDCALC.APIFunction();
                APIFunction.Url = GetServerName() + "APIFunction/APIFunction.asmx";

                API.Services.Contracts.PelroRio_MessageFooter Validate = ValidateHeaderRequest(ref Request.Header);

                if (Validate.ResponseStatus == false)
                {
                    Response.Header = Request.Header;
                    Response.Trailer = Validate;
                    return Response;
                }

                //String variables
                string DateLookUpUsed = "";
                string SpotDate = "";
                string ValueDate = "";
                string FixingDate = "";
                string MaturityDate = "";
                string ExpiryDays = "";
                string FwdDays = "";
                string DepositDays = "";
                string ErrorCode = "";
                string ErrorMsg = "";

                //Long
                long HardMaturity = 0;

                // A null TradeDate is sent as an empty string, and the seventh argument is always
                // empty here. DR_Settlement_Days goes through Convert.ToInt64, which throws on
                // non-numeric text and ends in the catch. All eleven outputs come back by ref into
                // the locals declared above.
                PelroRio.Services.DCI.WR_DCDCALC.Database_Transaction_Response Result = APIFunction.PELRORIO_WEBMTD_GetCalculatedDates_MetaData_Based_Wrapper(
                Request.Body.DepoCcy,
                Request.Body.AltCcy,
                (Request.Body.TradeDate == null ? "" : Request.Body.TradeDate),
                Convert.ToInt64(Request.Body.DR_Settlement_Days),
                Request.Body.BookName,
                IsRollOver,
                "",
                Request.Header.Mode,
                Request.Header.EntityID.ToString(),
                Request.Body.Tenor_Code,
                Request.Body.Prem_Settlement_Days,

                ref DateLookUpUsed,
                ref SpotDate,
                ref ValueDate,
                ref FixingDate,
                ref MaturityDate,
                ref ExpiryDays,
                ref FwdDays,
                ref HardMaturity,

                ref DepositDays,
                ref ErrorCode,
                ref ErrorMsg);

                Trailer.ResponseGeneratedAt = GetUTCFormatDate();
                // Only Db_Successful builds a body; the other statuses leave Body unset.
                if (Result == PelroRio.Services.DCI.WR_DCDCALC.Database_Transaction_Response.Db_Successful)
                {
                    API.Services.Contracts.CalculatedDates Body = new API.Services.Contracts.CalculatedDates();
                    Body.DateLookUpUsedYN = DateLookUpUsed;
                    Body.DepositDays = DepositDays;
                    Body.ExpiryDays = ExpiryDays;
                    Body.FixingDate = FixingDate;
                    Body.FwdDays = FwdDays;
                    Body.MaturityDate = MaturityDate;
                    Body.SpotDate = SpotDate;
                    Body.ValueDate = ValueDate;
                    // HardMaturity is a long turned into text, so a value the service leaves
                    // untouched reads "0". Every other field is copied exactly as returned, with
                    // no date reformatting in this method.
                    Body.HardMaturity = HardMaturity.ToString();

                    Response.Body = Body;

                    //Trailer
                    Trailer.Count = 1;
                    GetMessageFooterForSuccessful(ref Trailer);
                }
                else
                {
                    // DB_Unsuccessful carries the service's ErrorCode and ErrorMsg into an Error
                    // trailer with ResponseStatus false. Db_No_Data gets the no-data footer, whose
                    // status is true. Any other value leaves only the timestamp.
                    if (Result == PelroRio.Services.DCI.WR_DCDCALC.Database_Transaction_Response.DB_Unsuccessful)
                    {
                        Trailer.Count = 0;
                        Trailer.ResponseCode = ErrorCode;
                        Trailer.FailedReason = ErrorMsg;
                        Trailer.ResponseStatus = false;
                        Trailer.FailedReasonType = API.Services.Contracts.FailedReasonType.Error.ToString();
                    }
                    else if (Result == PelroRio.Services.DCI.WR_DCDCALC.Database_Transaction_Response.Db_No_Data)
                    {
                        GetMessageFooterForNoData(ref Trailer);
                    }
                }

                Response.Trailer = Trailer;
                return Response;
            }
            catch (Exception ex)
            {
                Response.Trailer = GetMessageFooterForException(ex, Request.Header.RequestID);
                return Response;
            }
            finally { APIFunction = null; }
        }
        #endregion

        /// <summary>
        /// Lists deposit currencies for the header's product and entity. The asset lookup is asked
        /// for Deposit_Asset with an empty fourth argument. GetAlternateDetailsDetails, by
        /// contrast, asks for Alternate_Asset filtered by a currency. Each row becomes a currency
        /// code with its amount decimals as a double.
        /// </summary>
        public API.Services.Contracts.CurrencyResponse GetDepoCurrencyDetails(API.Services.Contracts.DefaultRequest Request)
        {
            #region Sub-Method Declaration
            PelroRio.Services.DCI.WR_DCDCALC.APIFunction APIFunction = null;
            API.Services.Contracts.CurrencyResponse Response = new API.Services.Contracts.CurrencyResponse();
            #endregion

            try
            {
                Response.Header = Request.Header;
                APIFunction = new PelroRio.Services.DCI.WR_DCDCALC.APIFunction();
                APIFunction.Url = GetServerName() + "APIFunction/APIFunction.asmx";

                //PelroRio_MessageFooter
                API.Services.Contracts.PelroRio_MessageFooter Trailer = new API.Services.Contracts.PelroRio_MessageFooter();
                API.Services.Contracts.PelroRio_MessageFooter Validate = ValidateHeaderRequest(ref Request.Header);

                if (Validate.ResponseStatus == false)
                {
                    Response.Header = Request.Header;
                    Response.Trailer = Validate;
                    return Response;
                }

                DataTable dt = new DataTable("DepoInfo");
                string ErrorCode = "";
                string ErrorMsg = "";

                // The product code is the caller's code and the entity id the resolved one. The
                // empty fourth argument means no currency filter value is supplied in this mode.
                PelroRio.Services.DCI.WR_DCDCALC.Database_Transaction_Response Result = APIFunction.PELRORIO_WEBMTD_GetAssetDetails_Wrapper(
                                                                                                    Request.Header.ProductCode,
                                                                                                    Request.Header.EntityID.ToString(),
                                                                                                    PelroRio.Services.DCI.WR_DCDCALC.Asset_Identifier.Deposit_Asset,
                                                                                                    "",
                                                                                                    ref dt,
                                                                                                    ref ErrorCode,
                                                                                                    ref ErrorMsg);

                //Trailer
                Trailer.ResponseGeneratedAt = GetUTCFormatDate();
                if (Result == PelroRio.Services.DCI.WR_DCDCALC.Database_Transaction_Response.Db_Successful)
                {
                    List<API.Services.Contracts.CurrencyInfo> Body = new List<API.Services.Contracts.CurrencyInfo>();
                    foreach (DataRow row in dt.Rows)
                    {
                        Body.Add(new API.Services.Contracts.CurrencyInfo(row["Pair_Asset1"].ToString(), Convert.ToDouble(row["DecimalAmount"])));
                    }
                    Response.Body = Body;

                    //Trailer
                    Trailer.Count = dt.Rows.Count;
                    GetMessageFooterForSuccessful(ref Trailer);
                }
                else
                {
                    // Three-way result handling. DB_Unsuccessful carries the service's error code
                    // and message with ResponseStatus false, while Db_No_Data is reported with
                    // status true as an empty result.
                    if (Result == PelroRio.Services.DCI.WR_DCDCALC.Database_Transaction_Response.DB_Unsuccessful)
                    {
                        Trailer.Count = 0;
                        Trailer.ResponseCode = ErrorCode;
                        Trailer.FailedReason = ErrorMsg;
                        Trailer.ResponseStatus = false;
                        Trailer.FailedReasonType = API.Services.Contracts.FailedReasonType.Error.ToString();
                    }
                    else
                    {
                        if (Result == PelroRio.Services.DCI.WR_DCDCALC.Database_Transaction_Response.Db_No_Data)
                        {
                            GetMessageFooterForNoData(ref Trailer);
                        }
                    }
                }

                Response.Trailer = Trailer;
                return Response;
            }
            catch (Exception ex)
            {
                Response.Trailer = GetMessageFooterForException(ex, Request.Header.RequestID);
                return Response;
            }
            finally { APIFunction = null; }
        }

        /// <summary>
        /// Forwards the request unchanged to GetAlternateDetailsDetails; all work happens there.
        /// </summary>
        public API.Services.Contracts.CurrencyPairResponse GetAlternateCurrencyDetails(API.Services.Contracts.CurrencyRequest Request)
        {
            return this.GetAlternateDetailsDetails(Request);
        }

        /// <summary>
        /// Lists the currency pairs for Request.Asset1, for the header's product and entity, using
        /// the Alternate_Asset mode of the same asset lookup GetDepoCurrencyDetails calls. Each row
        /// becomes a CurrencyPairInfo with both assets and their amount decimals, the option cut,
        /// the pair id and the standard convention.
        /// </summary>
        private API.Services.Contracts.CurrencyPairResponse GetAlternateDetailsDetails(API.Services.Contracts.CurrencyRequest Request)
        {
            #region Sub-Method Declaration

            PelroRio.Services.DCI.WR_DCDCALC.APIFunction APIFunction = null;
            API.Services.Contracts.CurrencyPairResponse Response = new API.Services.Contracts.CurrencyPairResponse();

            #endregion

            try
            {
                Response.Header = Request.Header;

                APIFunction = new PelroRio.Services.DCI.WR_DCDCALC.APIFunction();
                APIFunction.Url = GetServerName() + "APIFunction/APIFunction.asmx";

                //PelroRio_MessageFooter
                API.Services.Contracts.PelroRio_MessageFooter Trailer = new API.Services.Contracts.PelroRio_MessageFooter();
                API.Services.Contracts.PelroRio_MessageFooter Validate = ValidateHeaderRequest(ref Request.Header);

                if (Validate.ResponseStatus == false)
                {
                    Response.Header = Request.Header;
                    Response.Trailer = Validate;
                    return Response;
                }

                DataTable dt = new DataTable("DepoInfo");
                string ErrorCode = "";
                string ErrorMsg = "";

                // Request.Asset1 is the filter value, passed as received; a null or unknown code
                // reaches the service as it is.
                PelroRio.Services.DCI.WR_DCDCALC.Database_Transaction_Response Result = APIFunction.PELRORIO_WEBMTD_GetAssetDetails_Wrapper(
                                                                                                    Request.Header.ProductCode,
                                                                                                    Request.Header.EntityID.ToString(),
                                                                                                    PelroRio.Services.DCI.WR_DCDCALC.Asset_Identifier.Alternate_Asset,
                                                                                                    Request.Asset1,
                                                                                                    ref dt,
                                                                                                    ref ErrorCode,
                                                                                                    ref ErrorMsg);

                Trailer.ResponseGeneratedAt = GetUTCFormatDate();
                if (Result == PelroRio.Services.DCI.WR_DCDCALC.Database_Transaction_Response.Db_Successful)
                {
                    List<API.Services.Contracts.CurrencyPairInfo> Body = new List<API.Services.Contracts.CurrencyPairInfo>();
                    foreach (DataRow row in dt.Rows)
                    {
                        API.Services.Contracts.CurrencyPairInfo printPair = new API.Services.Contracts.CurrencyPairInfo();
                        printPair.Asset_Pair = row["Asset_Pair"].ToString();
                        printPair.Asset1 = row["Asset1"].ToString();
                        // The decimal counts use Convert.ToDecimal and Pair_Id uses
                        // Convert.ToInt32. A NULL in any of them throws, and the catch returns the
                        // technical-error trailer instead of partial rows.
                        printPair.Asset1_DecimalAmount = Convert.ToDecimal(row["Asset1_DecimalAmount"]);
                        printPair.Asset2 = row["Asset2"].ToString();
                        printPair.Asset2_DecimalAmount = Convert.ToDecimal(row["Asset2_DecimalAmount"]);
                        // The response's Option_cut comes from the ETSD_Option_cut column; the
                        // other text fields map to columns of the same name.
                        printPair.Option_cut = row["ETSD_Option_cut"].ToString();
                        printPair.Pair_Id = Convert.ToInt32(row["Pair_Id"]);
                        printPair.StandardConvention = row["StandardConvention"].ToString();

                        Body.Add(printPair);

                    }
                    Response.Body = Body;

                    //Trailer
                    Trailer.Count = dt.Rows.Count;
                    GetMessageFooterForSuccessful(ref Trailer);
                }
                else
                {
                    if (Result == PelroRio.Services.DCI.WR_DCDCALC.Database_Transaction_Response.DB_Unsuccessful)
                    {
                        Trailer.Count = 0;
                        Trailer.ResponseCode = ErrorCode;
                        Trailer.FailedReason = ErrorMsg;
                        Trailer.ResponseStatus = false;
                        Trailer.FailedReasonType = API.Services.Contracts.FailedReasonType.Error.ToString();
                    }
                    else
                    {
                        if (Result == PelroRio.Services.DCI.WR_DCDCALC.Database_Transaction_Response.Db_No_Data)
                        {
                            GetMessageFooterForNoData(ref Trailer);
                        }
                    }
                }

                Response.Trailer = Trailer;
                return Response;
            }
            catch (Exception ex)
            {
                Response.Trailer = GetMessageFooterForException(ex, Request.Header.RequestID);
                return Response;
            }
            finally { APIFunction = null; }
        }

        /// <summary>
        /// Prices a plain DCI quote through APIFunction.DCIPricing, with the same date handling as
        /// DCXPricing: a missing TradeDate triggers the business-date and date-calculator lookups
        /// that fill the body's dates. When the pricer returns false, ResponseStatus stays true and
        /// FailedReasonType says whether the block is soft or hard. A false status from this method
        /// therefore means only that validation, date derivation or an exception stopped the
        /// request.
        /// </summary>
        public API.Services.Contracts.DCIPricingResponse DCIPricing(API.Services.Contracts.DCIPricingRequest Request)
        {
            #region Variables
            API.Services.Contracts.DCIPricingResponse Response = new API.Services.Contracts.DCIPricingResponse();
            PelroRio.Services.DCI.WR_DCDCALC.APIFunction APIFunction;
            API.Services.Contracts.CalculateAmountsResponse oAmtCalcResp = new API.Services.Contracts.CalculateAmountsResponse();
            #endregion

            #region Method Implementation
            API.Services.Contracts.PelroRio_MessageHeader MsgHeader = new API.Services.Contracts.PelroRio_MessageHeader();
            API.Services.Contracts.PelroRio_MessageFooter MsgFooter = new API.Services.Contracts.PelroRio_MessageFooter();

            // MsgBody aliases Request.Body, so the date derivation below writes TradeDate and the
            // four settlement dates into the caller's request object. The later pricing call reads
            // them from there.
            API.Services.Contracts.DCIPricingRequestBody MsgBody = Request.Body;
            API.Services.Contracts.DCIPricingResponseBody CalcObj = Response.Body;

            string errorCode = "";
            string errorMsg = "";
            try
            {
                MsgHeader = Request.Header;
                APIFunction = new PelroRio.Services.DCI.WR_DCDCALC.APIFunction();
                APIFunction.Url = GetServerName() + "APIFunction/APIFunction.asmx";

                //Trailer
                API.Services.Contracts.PelroRio_MessageFooter Trailer = new API.Services.Contracts.PelroRio_MessageFooter();

                Response.Header = Request.Header;
                API.Services.Contracts.PelroRio_MessageFooter Validate = ValidateHeaderRequest(ref MsgHeader);

                if (Validate.ResponseStatus == false)
                {
                    Response.Header = MsgHeader;
                    Response.Trailer = Validate;
                    return Response;
                }
                Response.Header = MsgHeader;

                // Same derivation as in DCXPricing, with the same literals for roll-over, mode and
                // premium settlement days.
                if (MsgBody.TradeDate == null || MsgBody.TradeDate == "")
                {
                    #region prepoulate required fields from api
                    string DateLookUpUsed = "";             //out
                    string ExpiryDays = "";                 //out
                    string FwdDays = "";                    //out
                    long HardMaturity = 0;                  //out
                    string DepositDays = "";                //out

                    string BusinessDate = "";               //out

                    // TradeDate receives the third output of the business-date call, the value
                    // GetBusinessDate exposes as LocalDateTime. The status of this call is not
                    // checked.
                    APIFunction.PELRORIO_WEBMTD_GetBusinessDate_Wrapper(MsgHeader.EntityID, ref BusinessDate, ref MsgBody.TradeDate);


                    APIFunction.PELRORIO_WEBMTD_GetCalculatedDates_MetaData_Based_Wrapper(
                        MsgBody.DepoCcy,
                        MsgBody.AltCcy,
                        MsgBody.TradeDate,
                        Convert.ToInt64(MsgBody.ValueDays),
                        MsgBody.BookName,
                        "0",
                        "",
                        "QEN",
                        MsgHeader.EntityID.ToString(),
                        MsgBody.InputTenor,
                        "2",                        //PremSettlementDays
                        ref DateLookUpUsed,
                        ref MsgBody.SpotDate,
                        ref MsgBody.ValueDate,
                        ref MsgBody.FixingDate,
                        ref MsgBody.MaturityDate,
                        ref ExpiryDays,
                        ref FwdDays,
                        ref HardMaturity,
                        ref DepositDays,
                        ref errorCode,
                        ref errorMsg);

                    // As in DCXPricing, only a non-empty errorMsg stops the method here; the
                    // wrapper's own status is ignored.
                    if (errorMsg != "")
                    {
                        Response.Header = MsgHeader;
                        MsgFooter.ResponseCode = errorCode;
                        MsgFooter.FailedReason = errorMsg;
                        MsgFooter.FailedReasonType = API.Services.Contracts.FailedReasonType.Error.ToString();
                        MsgFooter.ResponseStatus = false;
                        MsgFooter.ResponseGeneratedAt = GetUTCFormatDate();
                        Response.Trailer = MsgFooter;
                        return Response;
                    }
                    #endregion
                }

                // Holds the pricer's error classification. It is read only when pricing returns
                // false, to choose between SoftBlock and HardBlock.
                string errorType = "";

                // Defaults differ from the barrier pricer. Null CallPut is sent as empty, null or
                // empty LegType as empty, null SolveFor as "YIELD", and null BookName, RMName or
                // CustomerKey as empty; CustPAN passes through even when null. ValueDays is not
                // forwarded as a number: any non-null value becomes the text "T + 2", and null
                // becomes an empty string. Header.Mode is sent where DCXPricing sends "DCDQEN".
                bool executed = APIFunction.DCIPricing(
                                                            MsgBody.SEN_Spot,
                                                            MsgBody.SEN_Vol,
                                                            MsgBody.SEN_BoardRate,
                                                            MsgBody.SEN_MMSpread,
                                                            MsgBody.SEN_DateOverrideFlag,
                                                            MsgBody.DepoCcy,
                                                            MsgBody.AltCcy,
                                                            MsgBody.CallPut == null ? "" : MsgBody.CallPut,
                                                            MsgBody.PremiumBasedOn == null ? "" : MsgBody.PremiumBasedOn,
                                                            Request.Header.EntityID,
                                                            MsgBody.Strike,
                                                            MsgBody.StrikePoints == null || MsgBody.StrikePoints == "" ? "0" : MsgBody.StrikePoints,
                                                            MsgBody.LegType == null || MsgBody.LegType == "" ? "" : MsgBody.LegType,
                                                            Request.Header.LoginID,
                                                            1,
                                                            MsgBody.NotionalDepo,
                                                            MsgBody.CustPAN,
                                                            MsgBody.RMMargin,
                                                            MsgBody.TaxOn == null || MsgBody.TaxOn == "" ? "" : MsgBody.TaxOn,
                                                            MsgBody.TaxRates,
                                                            0,
                                                            MsgBody.PPPercentage,
                                                            MsgBody.PPMinPremPercentage,
                                                            MsgBody.ISPPProtected,
                                                            MsgBody.SolveFor == null ? "YIELD" : MsgBody.SolveFor,
                                                            MsgBody.InputYield,
                                                            MsgBody.BookName == null ? "" : MsgBody.BookName,
                                                            MsgBody.RMName == null ? "" : MsgBody.RMName,
                                                            MsgBody.CustomerKey == null ? "" : MsgBody.CustomerKey,
                                                            MsgBody.InputTenor,
                                                            Convert.ToDateTime(MsgBody.TradeDate).Date,
                                                            Convert.ToDateTime(MsgBody.ValueDate).Date,
                                                            Convert.ToDateTime(MsgBody.SpotDate).Date,
                                                            Convert.ToDateTime(MsgBody.FixingDate).Date,
                                                            Convert.ToDateTime(MsgBody.MaturityDate).Date,
                                                            MsgBody.ValueDays == null ? "" : "T + 2" ,
                                                            Request.Header.Mode,
                                                            MsgHeader.ProductCode,
                                                            MsgHeader.RequestID,

                                                            ref CalcObj.Vol,
                                                            ref CalcObj.IR1, //RateCcy1
                                                            ref CalcObj.IR2,
                                                            ref CalcObj.IR1_Compunded,
                                                            ref CalcObj.IR2_Compunded,
                                                            ref CalcObj.Premium,//OptionPremium
                                                            ref CalcObj.PremiumAnnualised,
                                                            ref CalcObj.TotalYieldPerecent,
                                                            ref CalcObj.CustomerYieldPerecent,
                                                            ref CalcObj.Premium_NonRounded,
                                                            ref CalcObj.PremiumAnnualised_NonRounded,
                                                            ref CalcObj.TotalYieldPerecent_NonRounded,
                                                            ref CalcObj.Spot,
                                                            ref CalcObj.Strike,
                                                            ref CalcObj.StrikePoints,
                                                            ref CalcObj.RawDelta,
                                                            ref CalcObj.Boardrate,
                                                            ref CalcObj.MMSpread,
                                                            ref CalcObj.PremiumSpread,
                                                            ref oAmtCalcResp.NotionalInAltCcy,
                                                            ref errorCode,
                                                            ref errorMsg,
                                                            ref oAmtCalcResp.InvCcyInterestAmt_NonRounded,
                                                            ref oAmtCalcResp.InvCcyInterestAmt_Rounded,
                                                            ref oAmtCalcResp.AltCcyInterestAmt_NonRounded,
                                                            ref oAmtCalcResp.AltCcyInterestAmt_Rounded,
                                                            ref oAmtCalcResp.RepaymentInInvCcy,
                                                            ref oAmtCalcResp.RepaymentInInvCcy_NonRounded,
                                                            ref oAmtCalcResp.RepaymentInAltCcy,
                                                            ref oAmtCalcResp.OrdInterestAmount_NonRounded,
                                                            ref oAmtCalcResp.OrdInterestAmount_Rounded,
                                                            ref oAmtCalcResp.TaxAmount,
                                                            ref oAmtCalcResp.InvCcyInterestAmt_Rounded_AfterTax,
                                                            ref oAmtCalcResp.InvCcyInterestAmt_NonRounded_AfterTax,
                                                            ref oAmtCalcResp.AltCcyInterestAmt_Rounded_AfterTax,
                                                            ref oAmtCalcResp.PremiumPayable_NonRounded,
                                                            ref oAmtCalcResp.PremiumReceivable_NonRounded,
                                                            ref oAmtCalcResp.MarginInInvCcy_NonRounded,
                                                            ref oAmtCalcResp.MarginInInvCcy_Rounded,
                                                            ref oAmtCalcResp.MarginInBaseCcy_Rounded,
                                                            ref oAmtCalcResp.DeltaAmount_NonRounded,
                                                            ref oAmtCalcResp.DeltaAmount_Rounded,
                                                            ref oAmtCalcResp.PremiumSpreadDepo_NonRounded,
                                                            ref oAmtCalcResp.PremiumSpreadDepo_Rounded,
                                                            ref CalcObj.BreakEvenRate,
                                                            ref CalcObj.PremStrike,
                                                            ref CalcObj.PremStrike_FS,
                                                            ref CalcObj.Yield_without_Protection,
                                                            ref CalcObj.SwapPoints,
                                                            ref CalcObj.SwapPoints_NR,
                                                            ref CalcObj.ForwardRate,
                                                            ref CalcObj.ForwardRate_NR,
                                                            ref CalcObj.RMMarginPerecent,
                                                            ref errorType,
                                                            ref CalcObj.RFQID,
                                                            ref oAmtCalcResp.PremiumPayable,
                                                            ref oAmtCalcResp.PremiumReceivable,
                                                            ref CalcObj.TradeDate,
                                                            ref CalcObj.ValueDate,
                                                            ref CalcObj.SpotDate,
                                                            ref CalcObj.FixingDate,
                                                            ref CalcObj.MaturityDate,
                                                            ref CalcObj.OptionCut,
                                                            ref CalcObj.MarginBaseCcy,
                                                            ref CalcObj.QuoteValidityDateTime,
                                                            ref CalcObj.RFQSavedAt);




                // Returned dates are normalised to dd-MMM-yyyy only when non-empty, because
                // Convert.ToDateTime throws FormatException on an empty string.
                if (CalcObj.TradeDate != "")
                {
                    CalcObj.TradeDate = Convert.ToDateTime(CalcObj.TradeDate).ToString("dd-MMM-yyyy");
                }

                if (CalcObj.ValueDate != "")
                {
                    CalcObj.ValueDate = Convert.ToDateTime(CalcObj.ValueDate).ToString("dd-MMM-yyyy");
                }

                if (CalcObj.SpotDate != "")
                {
                    CalcObj.SpotDate = Convert.ToDateTime(CalcObj.SpotDate).ToString("dd-MMM-yyyy");
                }

                if (CalcObj.FixingDate != "")
                {
                    CalcObj.FixingDate = Convert.ToDateTime(CalcObj.FixingDate).ToString("dd-MMM-yyyy");
                }

                if (CalcObj.MaturityDate != "")
                {
                    CalcObj.MaturityDate = Convert.ToDateTime(CalcObj.MaturityDate).ToString("dd-MMM-yyyy");
                }

                if (executed)
                {
                    // S000 is set here and set again by GetMessageFooterForSuccessful; the
                    // helper's assignment is the one that stands.
                    MsgFooter.ResponseCode = "S000";
                    Response.Header = MsgHeader;
                    GetMessageFooterForSuccessful(ref MsgFooter);

                    Response.Trailer = MsgFooter;
                    // CalAmt carries the interest, repayment, tax, premium, margin and delta
                    // amounts, rounded and non-rounded, that the pricer wrote into oAmtCalcResp by
                    // ref.
                    Response.CalAmt = oAmtCalcResp;
                }
                else
                {
                    Response.Header = MsgHeader;
                    // The code and message come from the pricer's ref outputs.
                    MsgFooter.ResponseCode = errorCode;
                    MsgFooter.FailedReason = errorMsg;

                    // errorType "W" maps to SoftBlock, and anything else maps to HardBlock,
                    // including an empty string left by the pricer. For example, "W" yields
                    // SoftBlock while "E" or "" yields HardBlock; both keep ResponseStatus true.
                    if (errorType == "W")
                    {
                        MsgFooter.FailedReasonType = API.Services.Contracts.FailedReasonType.SoftBlock.ToString();
                    }
                    else
                    {
                        MsgFooter.FailedReasonType = API.Services.Contracts.FailedReasonType.HardBlock.ToString();
                    }
                    // Set to true even though pricing returned false. Callers of this operation
                    // must read FailedReasonType and FailedReason, not ResponseStatus, to detect a
                    // blocked quote. DCXPricing sets false in the same situation.
                    MsgFooter.ResponseStatus = true;
                    MsgFooter.ResponseGeneratedAt = GetUTCFormatDate();
                    Response.Trailer = MsgFooter;
                }

                return Response;
            }
            catch (Exception ex)
            {
                Response.Trailer = GetMessageFooterForException(ex, MsgHeader.RequestID);
                return Response;
            }
            finally { Response = null; }
            #endregion
        }

        /// <summary>
        /// Lists the product types of the header's entity through Get_ProductType_Wrapper, one
        /// ProductTypeInfo per row with its numeric id, code and name. The this. qualifiers change
        /// nothing; the method follows the common validate, call and map sequence.
        /// </summary>
        public API.Services.Contracts.ProductTypeResponse GetProductTypeDetails(API.Services.Contracts.DefaultRequest Request)
        {
            PelroRio.Services.DCI.WR_DCDCALC.APIFunction APIFunction = null;
            API.Services.Contracts.ProductTypeResponse Response = new API.Services.Contracts.ProductTypeResponse();
            try
            {
                APIFunction = new PelroRio.Services.DCI.WR_DCDCALC.APIFunction();
                APIFunction.Url = this.GetServerName() + "APIFunction/APIFunction.asmx";
                Response.Header = Request.Header;
                API.Services.Contracts.PelroRio_MessageFooter Trailer = new API.Services.Contracts.PelroRio_MessageFooter();
                API.Services.Contracts.PelroRio_MessageFooter Validate = this.ValidateHeaderRequest(ref Request.Header);
                if (Validate.ResponseStatus == false)
                {
                    Response.Header = Request.Header;
                    Response.Trailer = Validate;
                    return Response;
                }
                DataTable dt = new DataTable("ProductType");
                List<API.Services.Contracts.ProductTypeInfo> Body = new List<API.Services.Contracts.ProductTypeInfo>();

                // var here is the WR_DCDCALC Database_Transaction_Response enum, the same type
                // compared below. Only the entity id selects the rows; the product code does not.
                var Result = APIFunction.Get_ProductType_Wrapper(Request.Header.EntityID.ToString(), ref dt);
                Trailer.ResponseGeneratedAt = this.GetUTCFormatDate();
                if (Result == PelroRio.Services.DCI.WR_DCDCALC.Database_Transaction_Response.Db_Successful)
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        API.Services.Contracts.ProductTypeInfo oProductTypeInfo = new API.Services.Contracts.ProductTypeInfo();
                        oProductTypeInfo.Product_ID = Convert.ToInt32(row["Product_ID"]);
                        oProductTypeInfo.Product_Code = row["Product_Code"].ToString();
                        oProductTypeInfo.Product_Name = row["Product_Name"].ToString();
                        Body.Add(oProductTypeInfo);
                    }
                    Response.Body = Body;
                    Trailer.Count = dt.Rows.Count;
                    this.GetMessageFooterForSuccessful(ref Trailer);
                }
                else
                {
                    if (Result == PelroRio.Services.DCI.WR_DCDCALC.Database_Transaction_Response.Db_No_Data)
                    {
                        this.GetMessageFooterForNoData(ref Trailer);
                    }
                }
                Response.Trailer = Trailer;
                return Response;
            }
            catch (Exception e)
            {
                Response.Trailer = GetMessageFooterForException(e, Request.Header.RequestID);
                return Response;
            }
            finally { APIFunction = null; }
        }

        /// <summary>
        /// Returns the books linked to Request.CustomerKey, each with its id, name and option cut.
        /// On DB_Unsuccessful or Db_No_Data the body is set to null explicitly, so callers can test
        /// Body for null rather than for an empty list.
        /// </summary>
        public API.Services.Contracts.RMSelectedBookInfoResponse RMSelectedBookInfo(API.Services.Contracts.RMSelectedBookInfoRequest Request)
        {
            var Response = new API.Services.Contracts.RMSelectedBookInfoResponse();
            DataTable dtBook = new DataTable("dtBook");
            List<API.Services.Contracts.RMBookInfo> oBook = new List<API.Services.Contracts.RMBookInfo>();

            API.Services.Contracts.PelroRio_MessageHeader MsgHeader = new API.Services.Contracts.PelroRio_MessageHeader();
            PelroRio.Services.DCI.WR_DCDCALC.APIFunction APIFunction;

            try
            {
                APIFunction = new PelroRio.Services.DCI.WR_DCDCALC.APIFunction();
                APIFunction.Url = GetServerName() + "APIFunction/APIFunction.asmx";

                Response.Header = Request.Header;
                API.Services.Contracts.PelroRio_MessageFooter Trailer = new API.Services.Contracts.PelroRio_MessageFooter();
                API.Services.Contracts.PelroRio_MessageFooter Validate = ValidateHeaderRequest(ref Request.Header);

                if (Validate.ResponseStatus == false)
                {
                    Response.Header = Request.Header;
                    Response.Trailer = Validate;
                    return Response;
                }

                string ErrorCode = "";
                string ErrorMsg = "";

                // The lookup key is the customer key from the request root, not a header field.
                // ErrorCode and ErrorMsg are read only on DB_Unsuccessful.
                var Result = APIFunction.Get_Book_Details_Of_RM_Wrapper(Request.CustomerKey, ref dtBook, ref ErrorCode, ref ErrorMsg);

                Trailer.ResponseGeneratedAt = GetUTCFormatDate();

                if (Result == PelroRio.Services.DCI.WR_DCDCALC.Database_Transaction_Response.Db_Successful)
                {
                    foreach (DataRow rw in dtBook.Rows)
                    {
                        oBook.Add(
                                  new API.Services.Contracts.RMBookInfo(
                                                                          Convert.ToInt32(rw["BookId"].ToString()),
                                                                          rw["BookName"].ToString(),
                                                                          rw["Option_Cut"].ToString()
                                                                        )
                                  );
                    }

                    //Trailer
                    Trailer.Count = dtBook.Rows.Count;
                    GetMessageFooterForSuccessful(ref Trailer);

                    // Attached after the footer. The order is irrelevant because neither step
                    // reads the other.
                    Response.Body = oBook;
                }
                else
                {
                    if (Result == PelroRio.Services.DCI.WR_DCDCALC.Database_Transaction_Response.DB_Unsuccessful)
                    {
                        Trailer.Count = 0;
                        Trailer.FailedReason = ErrorMsg;
                        Trailer.ResponseCode = ErrorCode;
                        Trailer.ResponseStatus = false;
                        Trailer.FailedReasonType = API.Services.Contracts.FailedReasonType.Error.ToString();
                        // Cleared explicitly on failure so no partial list from a previous state
                        // is returned.
                        Response.Body = null;
                    }
                    else
                    {
                        if (Result == PelroRio.Services.DCI.WR_DCDCALC.Database_Transaction_Response.Db_No_Data)
                        {
                            GetMessageFooterForNoData(ref Trailer);
                            Response.Body = null;
                        }
                    }
                }



                Response.Trailer = Trailer;
                return Response;
            }
            catch (Exception ex)
            {
                Response.Trailer = GetMessageFooterForException(ex, Request.Header.RequestID);
                return Response;
            }
            finally
            {
                APIFunction = null;
            }
        }

        /// <summary>
        /// Asks the deal-entry service whether the customer named in the request is mapped to the
        /// given RM. The answer is carried by the service status alone: Db_Successful means mapped,
        /// and every other status leaves IsCustomerMapped false.
        /// </summary>
        public API.Services.Contracts.RMSelected_CheckIsCustomerMappedResponse CheckIsCustomerMapped(API.Services.Contracts.RMSelected_CheckIsCustomerMappedRequest Request)
        {
            API.Services.Contracts.RMSelected_CheckIsCustomerMappedResponse Response = new API.Services.Contracts.RMSelected_CheckIsCustomerMappedResponse();
            bool IsCustomerMapped = false;

            API.Services.Contracts.PelroRio_MessageHeader MsgHeader = new API.Services.Contracts.PelroRio_MessageHeader();
            PelroRio.Services.DCI.WR_DEALENTRY.Web_DCD_Deal_Entry oWeb_DCD_Deal_Entry = null;

            try
            {
                oWeb_DCD_Deal_Entry = new PelroRio.Services.DCI.WR_DEALENTRY.Web_DCD_Deal_Entry();
                oWeb_DCD_Deal_Entry.Url = GetServerName() + "Web_DCDDealEntry/Web_DCD_Deal_Entry.asmx";

                Response.Header = Request.Header;

                API.Services.Contracts.PelroRio_MessageFooter Trailer = new API.Services.Contracts.PelroRio_MessageFooter();
                API.Services.Contracts.PelroRio_MessageFooter Validate = ValidateHeaderRequest(ref Request.Header);

                if (Validate.ResponseStatus == false)
                {
                    Response.Header = Request.Header;
                    Response.Trailer = Validate;
                    return Response;
                }

                // Names are sent as received; the call returns only a status and no mapping data.
                PelroRio.Services.DCI.WR_DEALENTRY.Database_Transaction_Response Result = oWeb_DCD_Deal_Entry.DB_CheckISCustomerMapped(
                                                                                                        Request.RMName,
                                                                                                        Request.CustomerName);

                Trailer.ResponseGeneratedAt = GetUTCFormatDate();

                // Set to false before the branch so a no-data or error status still returns a
                // definite answer.
                Response.IsCustomerMapped = IsCustomerMapped;
                if (Result == PelroRio.Services.DCI.WR_DEALENTRY.Database_Transaction_Response.Db_Successful)
                {
                    Response.IsCustomerMapped = true;
                    GetMessageFooterForSuccessful(ref Trailer);
                    // Count is set after the helper. GetMessageFooterForSuccessful does not touch
                    // Count, so either order gives the same trailer.
                    Trailer.Count = 1;
                }
                else
                {
                    if (Result == PelroRio.Services.DCI.WR_DEALENTRY.Database_Transaction_Response.Db_No_Data)
                    {
                        GetMessageFooterForNoData(ref Trailer);
                    }
                }

                Response.Trailer = Trailer;
                return Response;
            }
            catch (Exception ex)
            {
                Response.Trailer = GetMessageFooterForException(ex, Request.Header.RequestID);
                return Response;
            }
            finally
            {
                oWeb_DCD_Deal_Entry = null;
            }
        }

        /// <summary>
        /// Reports whether the DepoCcy/AltCcy pair is online, based on the PartnerBank_OnlineYN
        /// flag the deal-entry service returns. PairStatus starts false and becomes true only on a
        /// successful lookup whose flag is exactly "Y".
        /// </summary>
        public API.Services.Contracts.ValidatePairOnlineOfflineResponse ValidatePairOnlineOffline(API.Services.Contracts.ValidatePairOnlineOfflineRequest Request)
        {
            API.Services.Contracts.PelroRio_MessageHeader MsgHeader = new API.Services.Contracts.PelroRio_MessageHeader();
            API.Services.Contracts.ValidatePairOnlineOfflineResponse oResponse = new API.Services.Contracts.ValidatePairOnlineOfflineResponse();
            PelroRio.Services.DCI.WR_DEALENTRY.Web_DCD_Deal_Entry oWeb_DCD_Deal_Entry = null;
            string PartnerBank_OnlineYN = string.Empty;

            try
            {
                oWeb_DCD_Deal_Entry = new PelroRio.Services.DCI.WR_DEALENTRY.Web_DCD_Deal_Entry();
                oWeb_DCD_Deal_Entry.Url = GetServerName() + "Web_DCDDealEntry/Web_DCD_Deal_Entry.asmx";

                oResponse.Header = Request.Header;

                API.Services.Contracts.PelroRio_MessageFooter Trailer = new API.Services.Contracts.PelroRio_MessageFooter();
                API.Services.Contracts.PelroRio_MessageFooter Validate = ValidateHeaderRequest(ref Request.Header);

                if (Validate.ResponseStatus == false)
                {
                    oResponse.Header = Request.Header;
                    oResponse.Trailer = Validate;
                    return oResponse;
                }

                // PartnerBank_OnlineYN is filled by ref and keeps string.Empty if the service does
                // not set it.
                PelroRio.Services.DCI.WR_DEALENTRY.Database_Transaction_Response Result = oWeb_DCD_Deal_Entry.DB_GET_ValidatePairOnlineOffline(
                                                                                                        Request.DepoCcy,
                                                                                                        Request.AltCcy,
                                                                                                        ref PartnerBank_OnlineYN);

                Trailer.ResponseGeneratedAt = GetUTCFormatDate();

                // Defaults to false, so every path other than a successful "Y" reports the pair as
                // not online.
                oResponse.PairStatus = false;
                if (Result == PelroRio.Services.DCI.WR_DEALENTRY.Database_Transaction_Response.Db_Successful)
                {
                    GetMessageFooterForSuccessful(ref Trailer);
                    Trailer.Count = 1;
                    // The comparison is exact and case-sensitive: "Y" gives true, while "y", "YES"
                    // or an empty flag give false. The empty-string test adds nothing beyond the
                    // equality check.
                    oResponse.PairStatus = PartnerBank_OnlineYN != string.Empty && PartnerBank_OnlineYN == "Y" ? true : false;
                }
                else if (Result == PelroRio.Services.DCI.WR_DEALENTRY.Database_Transaction_Response.Db_No_Data)
                {
                    GetMessageFooterForNoData(ref Trailer);
                }
                else if (Result == PelroRio.Services.DCI.WR_DEALENTRY.Database_Transaction_Response.DB_Unsuccessful)
                {
                    // DB_Unsuccessful yields ResponseStatus false with the fixed reason
                    // "Unsuccessful" and no response code, since this service call returns none.
                    Trailer.Count = 0;
                    Trailer.FailedReason = "Unsuccessful";
                    Trailer.ResponseStatus = false;
                }

                oResponse.Trailer = Trailer;
                return oResponse;
            }
            catch (Exception ex)
            {
                oResponse.Trailer = GetMessageFooterForException(ex, Request.Header.RequestID);
                return oResponse;
            }
            finally
            {
                oWeb_DCD_Deal_Entry = null;
            }
        }

        /// <summary>
        /// Asks the deal-entry service what action applies to the given currency pair, price mode
        /// and app mode. It returns an action type, a prompt and a current value the service may
        /// have changed. The body is attached on every non-exception path after validation, so a
        /// caller always gets back at least the CurrentValue it sent.
        /// </summary>
        public API.Services.Contracts.ValidateSystemStateResponse ValidateSystemState(API.Services.Contracts.ValidateSystemStateRequest Request)
        {
            API.Services.Contracts.ValidateSystemStateResponse Response = new API.Services.Contracts.ValidateSystemStateResponse();
            API.Services.Contracts.ValidateSystemStateInfo oValidateSystemStateInfo = new API.Services.Contracts.ValidateSystemStateInfo();
            oValidateSystemStateInfo.CurrentValue = Request.CurrentValue;
            API.Services.Contracts.PelroRio_MessageHeader MsgHeader = new API.Services.Contracts.PelroRio_MessageHeader();
            PelroRio.Services.DCI.WR_DEALENTRY.Web_DCD_Deal_Entry oWeb_DCD_Deal_Entry = null;
            //out param
            string ActionType = "";
            string ActionPrompt = "";
            string fieldCurrentValue = "";
            // Seeded with the caller's value and passed by ref, so the service can keep or replace
            // it. Both result branches copy whatever it holds into the body.
            fieldCurrentValue = Request.CurrentValue;

            try
            {
                oWeb_DCD_Deal_Entry = new PelroRio.Services.DCI.WR_DEALENTRY.Web_DCD_Deal_Entry();
                oWeb_DCD_Deal_Entry.Url = GetServerName() + "Web_DCDDealEntry/Web_DCD_Deal_Entry.asmx";

                Response.Header = Request.Header;

                API.Services.Contracts.PelroRio_MessageFooter Trailer = new API.Services.Contracts.PelroRio_MessageFooter();
                API.Services.Contracts.PelroRio_MessageFooter Validate = ValidateHeaderRequest(ref Request.Header);

                if (Validate.ResponseStatus == false)
                {
                    Response.Header = Request.Header;
                    Response.Trailer = Validate;
                    return Response;
                }

                // EntityID is the resolved id as text; CurrencyPair, PriceMode and AppMode go as
                // the caller sent them.
                PelroRio.Services.DCI.WR_DEALENTRY.Database_Transaction_Response Result = oWeb_DCD_Deal_Entry.DB_GET_ValidateSystemState(
                                                                                                        Request.Header.EntityID.ToString(),
                                                                                                        Request.CurrencyPair,
                                                                                                        Request.PriceMode,
                                                                                                        Request.AppMode,
                                                                                                        ref ActionType,
                                                                                                        ref ActionPrompt,
                                                                                                        ref fieldCurrentValue);

                if (Result == PelroRio.Services.DCI.WR_DEALENTRY.Database_Transaction_Response.Db_Successful)
                {
                    // Success copies all three outputs, so the returned CurrentValue may differ
                    // from the one sent.
                    oValidateSystemStateInfo.CurrentValue = fieldCurrentValue;
                    oValidateSystemStateInfo.ActionType = ActionType;
                    oValidateSystemStateInfo.ActionPrompt = ActionPrompt;
                    GetMessageFooterForSuccessful(ref Trailer);
                    Trailer.Count = 1;
                }
                else
                {
                    if (Result == PelroRio.Services.DCI.WR_DEALENTRY.Database_Transaction_Response.Db_No_Data)
                    {
                        oValidateSystemStateInfo.CurrentValue = fieldCurrentValue;
                        // No data means no action: type and prompt are emptied while the current
                        // value is still echoed.
                        oValidateSystemStateInfo.ActionType = "";
                        oValidateSystemStateInfo.ActionPrompt = "";
                        GetMessageFooterForNoData(ref Trailer);
                    }
                }

                Response.Trailer = Trailer;
                // Attached on every status, including ones neither branch handles, which leave the
                // body holding just the request's CurrentValue.
                Response.Body = oValidateSystemStateInfo;
                return Response;
            }
            catch (Exception ex)
            {
                Response.Trailer = GetMessageFooterForException(ex, Request.Header.RequestID);
                return Response;
            }
            finally
            {
                oWeb_DCD_Deal_Entry = null;
            }
        }

        #region Added for Option Info (Option Info's Button)

        /// <summary>
        /// Computes rounded and non-rounded swap points through APIFunction from forward days, both
        /// year bases, call/put, both interest rates, point shift and spot. Whatever the boolean
        /// result, ResponseStatus ends true; a failed calculation is marked only by Count 0 and
        /// FailedReason "Unsuccessful". ForwardRateCalculations(ForwardRatesFromYCRequest) calls
        /// this method and branches on that status.
        /// </summary>
        public API.Services.Contracts.SwapPointsCalculationsResponse SwapPointsCalculations(API.Services.Contracts.SwapPointsCalculationsRequest Request)
        {
            #region Sub-Method Declaration

            PelroRio.Services.DCI.WR_DCDCALC.APIFunction APIFunction = null;
            API.Services.Contracts.SwapPointsCalculationsResponse Response = new API.Services.Contracts.SwapPointsCalculationsResponse();
            // Start at zero and are copied to the response only on success, so a failed
            // calculation leaves the response fields at their own defaults.
            double SwapPoints = 0;
            double SwapPoints_NR = 0;
            #endregion

            try
            {
                APIFunction = new PelroRio.Services.DCI.WR_DCDCALC.APIFunction();
                APIFunction.Url = GetServerName() + "APIFunction/APIFunction.asmx";

                //Header
                Response.Header = Request.Header;

                //Trailer
                API.Services.Contracts.PelroRio_MessageFooter Trailer = new API.Services.Contracts.PelroRio_MessageFooter();
                API.Services.Contracts.PelroRio_MessageFooter Validate = ValidateHeaderRequest(ref Request.Header);

                if (Validate.ResponseStatus == false)
                {
                    Response.Header = Request.Header;
                    Response.Trailer = Validate;
                    return Response;
                }


                if (APIFunction.SwapPointsCalculations(
                                                                        Request.Body.FwdDays,		//value;
                                                                        Request.Body.DepoYearBasis,	//value; 
                                                                        Request.Body.AltYearBasis, 	//value; 
                                                                        Request.Body.CallPut,		//value; 
                                                                        Request.Body.IRDepo_NR, 	//value; in decimal ; 
                                                                        Request.Body.IRAlt_NR, 	    //value; in decimal ; 
                                                                        Request.Body.PointShift, 	//value; in integer;
                                                                        Request.Body.Spot,		    //value; 
                                                                        ref SwapPoints, 	//final result;
                                                                        ref SwapPoints_NR) == true)
                {
                    // Both values are copied together. A caller can trust them only when
                    // FailedReason is not "Unsuccessful", since the status alone does not tell.
                    Response.SwapPoints = SwapPoints;
                    Response.SwapPoints_NR = SwapPoints_NR;
                    Trailer.Count = 1;
                    GetMessageFooterForSuccessful(ref Trailer);
                }
                else
                {
                    // Failure sets no code and no FailedReasonType, only Count 0 and the reason
                    // text.
                    Trailer.Count = 0;
                    Trailer.FailedReason = "Unsuccessful";
                }

                // Applies to both branches. On success it repeats what the helper set; on failure
                // it marks the response as processed, so ResponseStatus true does not mean swap
                // points were produced.
                Trailer.ResponseStatus = true;
                Trailer.ResponseGeneratedAt = GetUTCFormatDate();
                Response.Trailer = Trailer;
                return Response;
            }
            catch (Exception ex)
            {
                Response.Trailer = GetMessageFooterForException(ex, Request.Header.RequestID);
                return Response;
            }
            finally { APIFunction = null; }
        }

        /// <summary>
        /// Computes the forward rate from spot, swap points and point shift. A true result with NaN
        /// in either output is treated as a calculation failure: both rates are zeroed and an Error
        /// reason is set. As in SwapPointsCalculations, ResponseStatus is forced to true on every
        /// path that does not throw.
        /// </summary>
        public API.Services.Contracts.ForwardRateCalculationsResponse ForwardRateCalculations(API.Services.Contracts.ForwardRateCalculationsRequest Request)
        {
            #region Sub-Method Declaration

            PelroRio.Services.DCI.WR_DCDCALC.APIFunction APIFunction = null;
            API.Services.Contracts.ForwardRateCalculationsResponse Response = new API.Services.Contracts.ForwardRateCalculationsResponse();
            double ForwardRate = 0;
            double ForwardRate_NR = 0;
            #endregion

            try
            {
                APIFunction = new PelroRio.Services.DCI.WR_DCDCALC.APIFunction();
                APIFunction.Url = GetServerName() + "APIFunction/APIFunction.asmx";

                //Header
                Response.Header = Request.Header;

                //Trailer
                API.Services.Contracts.PelroRio_MessageFooter Trailer = new API.Services.Contracts.PelroRio_MessageFooter();
                API.Services.Contracts.PelroRio_MessageFooter Validate = ValidateHeaderRequest(ref Request.Header);

                if (Validate.ResponseStatus == false)
                {
                    Response.Header = Request.Header;
                    Response.Trailer = Validate;
                    return Response;
                }

                if (APIFunction.ForwardRateCalculations(
                                                    Request.Spot,       //value; 
                                                    Request.SwapPoints, //value; 
                                                    Request.PointShift, //value; in integer; 
                                                    ref ForwardRate,    //final result;
                                                    ref ForwardRate_NR) == true)
                {
                    // double.IsNaN is used because NaN compares unequal to every value, including
                    // itself, so an equality test could never detect it.
                    if (double.IsNaN(ForwardRate) || double.IsNaN(ForwardRate_NR))
                    {
                        Response.ForwardRate = 0;
                        Response.ForwardRate_NR = 0;
                        Trailer.Count = 0;
                        Trailer.FailedReason = "Calculated Forward Rate values are Not-a-Number.";
                        Trailer.FailedReasonType = API.Services.Contracts.FailedReasonType.Error.ToString();
                    }
                    else
                    {
                        // Both rates passed the NaN check, so they are copied together with Count
                        // 1 and the success footer.
                        Response.ForwardRate = ForwardRate;
                        Response.ForwardRate_NR = ForwardRate_NR;
                        Trailer.Count = 1;
                        GetMessageFooterForSuccessful(ref Trailer);
                    }
                }
                else
                {
                    Trailer.Count = 0;
                    Trailer.FailedReason = "Unsuccessful";
                }

                // Overrides any earlier status. This includes the NaN branch, which set
                // FailedReasonType Error and relies on this line for ResponseStatus and the
                // timestamp.
                Trailer.ResponseStatus = true;
                Trailer.ResponseGeneratedAt = GetUTCFormatDate();
                Response.Trailer = Trailer;
                return Response;
            }
            catch (Exception ex)
            {
                Response.Trailer = GetMessageFooterForException(ex, Request.Header.RequestID);
                return Response;
            }
            finally { APIFunction = null; }
        }

        /// <summary>
        /// Derives strike points as a string from spot, strike, call/put, the pair's decimal rates
        /// and point shift. Unlike SwapPointsCalculations, the timestamp and ResponseStatus true
        /// are set inside the failure branch, while success relies on GetMessageFooterForSuccessful
        /// for both.
        /// </summary>
        public API.Services.Contracts.CalculateStrikePointsResponse CalculateStrikePoints(API.Services.Contracts.CalculateStrikePointsRequest Request)
        {
            #region Sub-Method Declaration

            PelroRio.Services.DCI.WR_DCDCALC.APIFunction APIFunction = null;
            API.Services.Contracts.CalculateStrikePointsResponse Response = new API.Services.Contracts.CalculateStrikePointsResponse();
            // Starts empty and is copied to the response only on success.
            string StrikePoints = string.Empty;
            #endregion

            try
            {
                APIFunction = new PelroRio.Services.DCI.WR_DCDCALC.APIFunction();
                APIFunction.Url = GetServerName() + "APIFunction/APIFunction.asmx";

                //Header
                Response.Header = Request.Header;

                //Trailer
                API.Services.Contracts.PelroRio_MessageFooter Trailer = new API.Services.Contracts.PelroRio_MessageFooter();
                API.Services.Contracts.PelroRio_MessageFooter Validate = ValidateHeaderRequest(ref Request.Header);

                if (Validate.ResponseStatus == false)
                {
                    Response.Header = Request.Header;
                    Response.Trailer = Validate;
                    return Response;
                }

                if (APIFunction.CalculateStrikePoints(
                                                               Request.Body.Spot,
                                                               Request.Body.Strike,
                                                               Request.Body.CallPut,
                                                               Request.Body.PairDecimalRates,
                                                               Request.Body.PointShift,
                                                               ref StrikePoints) == true)
                {
                    Response.StrikePoints = StrikePoints;
                    Trailer.Count = 1;
                    GetMessageFooterForSuccessful(ref Trailer);
                }
                else
                {
                    Trailer.Count = 0;
                    Trailer.FailedReason = "Unsuccessful";
                    // Failure stamps the time itself because the success helper, which normally
                    // stamps it, is not called on this path.
                    Trailer.ResponseGeneratedAt = GetUTCFormatDate();
                    Trailer.ResponseStatus = true;
                }

                Response.Trailer = Trailer;
                return Response;
            }
            catch (Exception ex)
            {
                Response.Trailer = GetMessageFooterForException(ex, Request.Header.RequestID);
                return Response;
            }
            finally { APIFunction = null; }
        }

        /// <summary>
        /// Computes PPFarStrike, rounded and non-rounded, from PPPercentage, strike, call/put, the
        /// pair's decimal rates and point shift. Failure returns Count 0, FailedReason
        /// "Unsuccessful" and ResponseStatus true, with both PPFarStrike fields left at the
        /// response defaults.
        /// </summary>
        public API.Services.Contracts.Calculate_ProtectionStrikeResponse Calculate_ProtectionStrike(API.Services.Contracts.Calculate_ProtectionStrikeRequest Request)
        {
            #region Sub-Method Declaration

            PelroRio.Services.DCI.WR_DCDCALC.APIFunction APIFunction = null;
            API.Services.Contracts.Calculate_ProtectionStrikeResponse Response = new API.Services.Contracts.Calculate_ProtectionStrikeResponse();
            double PPFarStrike = 0;
            double PPFarStrike_NR = 0;
            #endregion

            try
            {
                APIFunction = new PelroRio.Services.DCI.WR_DCDCALC.APIFunction();
                APIFunction.Url = GetServerName() + "APIFunction/APIFunction.asmx";

                //Header
                Response.Header = Request.Header;

                //Trailer
                API.Services.Contracts.PelroRio_MessageFooter Trailer = new API.Services.Contracts.PelroRio_MessageFooter();
                API.Services.Contracts.PelroRio_MessageFooter Validate = ValidateHeaderRequest(ref Request.Header);

                if (Validate.ResponseStatus == false)
                {
                    Response.Header = Request.Header;
                    Response.Trailer = Validate;
                    return Response;
                }

                if (APIFunction.Calculate_ProtectionStrike(
                                                             Request.Body.PPPercentage,			//value; 
                                                             Request.Body.Strike,				//value; 
                                                             Request.Body.CallPut,				//value; 
                                                             Request.Body.PairDecimalRates,		//value; in double; 
                                                             Request.Body.PointShift,			//value; in integer; 
                                                             ref PPFarStrike,		//final result;
                                                             ref PPFarStrike_NR) == true)
                {
                    Response.PPFarStrike = PPFarStrike;
                    Response.PPFarStrike_NR = PPFarStrike_NR;
                    Trailer.Count = 1;
                    GetMessageFooterForSuccessful(ref Trailer);
                }
                else
                {
                    Trailer.Count = 0;
                    Trailer.FailedReason = "Unsuccessful";
                    Trailer.ResponseGeneratedAt = GetUTCFormatDate();
                    Trailer.ResponseStatus = true;
                }

                Response.Trailer = Trailer;
                return Response;
            }
            catch (Exception ex)
            {
                Response.Trailer = GetMessageFooterForException(ex, Request.Header.RequestID);
                return Response;
            }
            finally { APIFunction = null; }
        }

        /// <summary>
        /// Takes spot and strike points and returns the strike as a string, whereas
        /// CalculateStrikePoints takes spot and strike and returns strike points. Call/put, pair
        /// decimal rates and point shift are passed the same way in both. Failure follows the same
        /// trailer pattern as CalculateStrikePoints.
        /// </summary>
        public API.Services.Contracts.CalculateStrikeResponse CalculateStrike(API.Services.Contracts.CalculateStrikeRequest Request)
        {
            #region Sub-Method Declaration

            PelroRio.Services.DCI.WR_DCDCALC.APIFunction APIFunction = null;
            API.Services.Contracts.CalculateStrikeResponse Response = new API.Services.Contracts.CalculateStrikeResponse();
            string Strike = string.Empty;
            #endregion

            try
            {
                APIFunction = new PelroRio.Services.DCI.WR_DCDCALC.APIFunction();
                APIFunction.Url = GetServerName() + "APIFunction/APIFunction.asmx";

                //Header
                Response.Header = Request.Header;

                //Trailer
                API.Services.Contracts.PelroRio_MessageFooter Trailer = new API.Services.Contracts.PelroRio_MessageFooter();
                API.Services.Contracts.PelroRio_MessageFooter Validate = ValidateHeaderRequest(ref Request.Header);

                if (Validate.ResponseStatus == false)
                {
                    Response.Header = Request.Header;
                    Response.Trailer = Validate;
                    return Response;
                }

                if (APIFunction.CalculateStrike(
                                              Request.Body.Spot,
                                              Request.Body.StrikePoints,
                                              Request.Body.CallPut,
                                              Request.Body.PairDecimalRates,
                                              Request.Body.PointShift,
                                              ref Strike) == true)
                {
                    Response.Strike = Strike;
                    Trailer.Count = 1;
                    GetMessageFooterForSuccessful(ref Trailer);
                }
                else
                {
                    Trailer.Count = 0;
                    Trailer.FailedReason = "Unsuccessful";
                    Trailer.ResponseGeneratedAt = GetUTCFormatDate();
                    Trailer.ResponseStatus = true;
                }

                Response.Trailer = Trailer;
                return Response;
            }
            catch (Exception ex)
            {
                Response.Trailer = GetMessageFooterForException(ex, Request.Header.RequestID);
                return Response;
            }
            finally { APIFunction = null; }
        }

        /// <summary>
        /// Turns a margin amount in the deposit currency into a margin percentage, using notional,
        /// deposit days and the deposit currency's year basis. The calculation runs in the service;
        /// this method maps only the boolean result, and MarginPct keeps the response default on
        /// failure.
        /// </summary>
        public API.Services.Contracts.CalculateMarginPctFromMarginDepoResponse CalculateMarginPctFromMarginDepo(API.Services.Contracts.CalculateMarginPctFromMarginDepoRequest Request)
        {
            #region Sub-Method Declaration

            PelroRio.Services.DCI.WR_DCDCALC.APIFunction APIFunction = null;
            API.Services.Contracts.CalculateMarginPctFromMarginDepoResponse Response = new API.Services.Contracts.CalculateMarginPctFromMarginDepoResponse();
            double MarginPct = 0;
            #endregion

            try
            {
                APIFunction = new PelroRio.Services.DCI.WR_DCDCALC.APIFunction();
                APIFunction.Url = GetServerName() + "APIFunction/APIFunction.asmx";

                //Header
                Response.Header = Request.Header;

                //Trailer
                API.Services.Contracts.PelroRio_MessageFooter Trailer = new API.Services.Contracts.PelroRio_MessageFooter();
                API.Services.Contracts.PelroRio_MessageFooter Validate = ValidateHeaderRequest(ref Request.Header);

                if (Validate.ResponseStatus == false)
                {
                    Response.Header = Request.Header;
                    Response.Trailer = Validate;
                    return Response;
                }

                if (APIFunction.CalculateMarginPctFromMarginDepo(
                                              Request.Body.Notional,
                                              Request.Body.DepositDays,
                                              Request.Body.DepoYearBasis,
                                              Request.Body.DepoMarginAmount,
                                              ref MarginPct) == true)
                {
                    Response.MarginPct = MarginPct;
                    Trailer.Count = 1;
                    GetMessageFooterForSuccessful(ref Trailer);
                }
                else
                {
                    Trailer.Count = 0;
                    Trailer.FailedReason = "Unsuccessful";
                    Trailer.ResponseGeneratedAt = GetUTCFormatDate();
                    Trailer.ResponseStatus = true;
                }

                Response.Trailer = Trailer;
                return Response;

            }
            catch (Exception ex)
            {
                Response.Trailer = GetMessageFooterForException(ex, Request.Header.RequestID);
                return Response;
            }
            finally { APIFunction = null; }
        }

        /// <summary>
        /// Checks a strike against the entity's in-the-money rule through APIFunction, given the
        /// good-order flag, the strike points and whether in-the-money strikes are allowed. The
        /// check's message is copied to sErrorMessage only when the call returns true. On false the
        /// message is dropped and the trailer reads "Unsuccessful" with ResponseStatus true.
        /// </summary>
        public API.Services.Contracts.Validate_In_The_Money_Strike_RateResponse Validate_In_The_Money_Strike_Rate(API.Services.Contracts.Validate_In_The_Money_Strike_RateRequest Request)
        {
            #region Sub-Method Declaration

            PelroRio.Services.DCI.WR_DCDCALC.APIFunction APIFunction = null;
            API.Services.Contracts.Validate_In_The_Money_Strike_RateResponse Response = new API.Services.Contracts.Validate_In_The_Money_Strike_RateResponse();
            string errorMsg = string.Empty;
            #endregion

            try
            {
                APIFunction = new PelroRio.Services.DCI.WR_DCDCALC.APIFunction();
                APIFunction.Url = GetServerName() + "APIFunction/APIFunction.asmx";

                //Header
                Response.Header = Request.Header;

                //Trailer
                API.Services.Contracts.PelroRio_MessageFooter Trailer = new API.Services.Contracts.PelroRio_MessageFooter();
                API.Services.Contracts.PelroRio_MessageFooter Validate = ValidateHeaderRequest(ref Request.Header);

                if (Validate.ResponseStatus == false)
                {
                    Response.Header = Request.Header;
                    Response.Trailer = Validate;
                    return Response;
                }

                // The check receives the resolved EntityID as text alongside the flags and strike
                // points from the body.
                if (APIFunction.Validate_In_The_Money_Strike_Rate(
                                          Request.Body.bGoodOrderYN,
                                          Request.Body.dStrikePoints,
                                          Request.Header.EntityID.ToString(),
                                          Request.Body.AllowInTheMoneyStrikeRate,
                                          ref errorMsg) == true)
                {
                    Response.sErrorMessage = errorMsg;
                    Trailer.Count = 1;
                    GetMessageFooterForSuccessful(ref Trailer);
                }
                else
                {
                    Trailer.Count = 0;
                    Trailer.FailedReason = "Unsuccessful";
                    Trailer.ResponseGeneratedAt = GetUTCFormatDate();
                    Trailer.ResponseStatus = true;
                }

                Response.Trailer = Trailer;
                return Response;
            }
            catch (Exception ex)
            {
                Response.Trailer = GetMessageFooterForException(ex, Request.Header.RequestID);
                return Response;
            }
            finally { APIFunction = null; }
        }

        /// <summary>
        /// Converts a market premium into a percentage using the request's S and OptionSprd values.
        /// Failure yields Count 0, "Unsuccessful" and ResponseStatus true, and PremiumPct keeps its
        /// default.
        /// </summary>
        public API.Services.Contracts.CalcPremiumPctResponse CalcPremiumPct(API.Services.Contracts.CalcPremiumPctRequest Request)
        {
            #region Sub-Method Declaration

            PelroRio.Services.DCI.WR_DCDCALC.APIFunction APIFunction = null;
            API.Services.Contracts.CalcPremiumPctResponse Response = new API.Services.Contracts.CalcPremiumPctResponse();
            double PremiumPct = 0;
            #endregion

            try
            {
                APIFunction = new PelroRio.Services.DCI.WR_DCDCALC.APIFunction();
                APIFunction.Url = GetServerName() + "APIFunction/APIFunction.asmx";

                //Header
                Response.Header = Request.Header;

                //Trailer
                API.Services.Contracts.PelroRio_MessageFooter Trailer = new API.Services.Contracts.PelroRio_MessageFooter();
                API.Services.Contracts.PelroRio_MessageFooter Validate = ValidateHeaderRequest(ref Request.Header);

                if (Validate.ResponseStatus == false)
                {
                    Response.Header = Request.Header;
                    Response.Trailer = Validate;
                    return Response;
                }

                // PremiumPct is the third argument and OptionSprd the fourth, so here the ref
                // output is not last as it is in the other calculation calls. Reordering these
                // arguments would silently swap an input and the output position.
                if (APIFunction.CalcPremiumPct(
                                       Request.Body.MktPrem,
                                       Request.Body.S,
                                       ref PremiumPct,
                                       Request.Body.OptionSprd) == true)
                {
                    Response.PremiumPct = PremiumPct;
                    Trailer.Count = 1;
                    GetMessageFooterForSuccessful(ref Trailer);
                }
                else
                {
                    Trailer.Count = 0;
                    Trailer.FailedReason = "Unsuccessful";
                    Trailer.ResponseGeneratedAt = GetUTCFormatDate();
                    Trailer.ResponseStatus = true;
                }

                Response.Trailer = Trailer;
                return Response;
            }
            catch (Exception ex)
            {
                Response.Trailer = GetMessageFooterForException(ex, Request.Header.RequestID);
                return Response;
            }
            finally { APIFunction = null; }
        }

        /// <summary>
        /// Runs the exception checks for a prospective deal through APIFunction.ValidateExceptions,
        /// covering currencies, amount, tenor, customer yield, delta, customer and product. The
        /// branch runs on a false result, returning MessageReason and ErrorType with a success
        /// footer. A true result returns the trailer exactly as constructed, with no status, code
        /// or timestamp set in this method.
        /// </summary>
        public API.Services.Contracts.ValidateExceptionResponse GETValidateException(API.Services.Contracts.ValidateExceptionRequest Request)
        {
            #region Sub-Method Declaration

            PelroRio.Services.DCI.WR_DCDCALC.APIFunction APIFunction = null;
            API.Services.Contracts.ValidateExceptionResponse Response = new API.Services.Contracts.ValidateExceptionResponse();
            string MessageReason = string.Empty;
            string ErrorType = string.Empty;
            #endregion

            try
            {
                APIFunction = new PelroRio.Services.DCI.WR_DCDCALC.APIFunction();
                APIFunction.Url = GetServerName() + "APIFunction/APIFunction.asmx";

                //Header
                Response.Header = Request.Header;

                //Trailer
                API.Services.Contracts.PelroRio_MessageFooter Trailer = new API.Services.Contracts.PelroRio_MessageFooter();
                API.Services.Contracts.PelroRio_MessageFooter Validate = ValidateHeaderRequest(ref Request.Header);

                if (Validate.ResponseStatus == false)
                {
                    Response.Header = Request.Header;
                    Response.Trailer = Validate;
                    return Response;
                }

                // The resolved EntityID and the ProductCode are appended to the body's deal
                // fields, and MessageReason and ErrorType come back by ref. The check is negated,
                // so the success footer is built on a false return.
                if (APIFunction.ValidateExceptions(
                                                   Request.Body.DepoCcy,
                                                   Request.Body.AltCcy,
                                                   Request.Body.DepoAmount,
                                                   Request.Body.Tenor,
                                                   Request.Body.CustomerYield,
                                                   Request.Body.Delta,
                                                   Request.Body.CustomerID,
                                                   Request.Body.CustomerKey,
                                                   Request.Header.EntityID.ToString(),
                                                   Request.Header.ProductCode,
                                                   ref MessageReason,
                                                   ref ErrorType) == false)
                {
                    Response.MessageReason = MessageReason;
                    Response.ErrorType = ErrorType;
                    Trailer.Count = 1;
                    GetMessageFooterForSuccessful(ref Trailer);
                }


                Response.Trailer = Trailer;
                return Response;
            }
            catch (Exception ex)
            {
                Response.Trailer = GetMessageFooterForException(ex, Request.Header.RequestID);
                return Response;
            }
            finally { APIFunction = null; }
        }

        /// <summary>
        /// Returns the published matrix for the entity, product, currency pair and soft tenor, one
        /// PublishMatrixInfo per row with the value, fixing and maturity dates formatted as text.
        /// The two result checks are separate ifs rather than an else chain. Result holds a single
        /// value, so at most one of them runs.
        /// </summary>
        public API.Services.Contracts.PublishMatrixResponse PublishMatrixData(API.Services.Contracts.PublishMatrixRequest Request)
        {
            API.Services.Contracts.PublishMatrixResponse Response = new API.Services.Contracts.PublishMatrixResponse();

            API.Services.Contracts.PelroRio_MessageHeader MsgHeader = new API.Services.Contracts.PelroRio_MessageHeader();
            PelroRio.Services.DCI.WR_PUBLISHMATRIX.PublishMatrix oPublishMatrix;
            DataTable dtPublish = new DataTable("dtPublish");

            List<API.Services.Contracts.PublishMatrixInfo> oPublishInfo = new List<API.Services.Contracts.PublishMatrixInfo>();

            try
            {
                oPublishMatrix = new PelroRio.Services.DCI.WR_PUBLISHMATRIX.PublishMatrix();
                // PublishMatrix has its own service path and its own status enum,
                // WR_PUBLISHMATRIX.Database_Transaction_Response.
                oPublishMatrix.Url = GetServerName() + "PublishMatrix/PublishMatrix.asmx";

                Response.Header = Request.Header;
                API.Services.Contracts.PelroRio_MessageFooter Trailer = new API.Services.Contracts.PelroRio_MessageFooter();
                API.Services.Contracts.PelroRio_MessageFooter Validate = ValidateHeaderRequest(ref Request.Header);

                if (Validate.ResponseStatus == false)
                {
                    Response.Header = Request.Header;
                    Response.Trailer = Validate;
                    return Response;
                }

                // ProductID here is the numeric id that validation resolved from ProductCode, not
                // the code itself.
                var Result = oPublishMatrix.GetPublishMatrixData(Request.Header.EntityID,
                                                                  Request.Header.ProductID,
                                                                  Request.CurrencyPair,
                                                                  Request.SoftTenor,
                                                                  ref dtPublish);

                Trailer.ResponseGeneratedAt = GetUTCFormatDate();
                if (Result == PelroRio.Services.DCI.WR_PUBLISHMATRIX.Database_Transaction_Response.Db_Successful)
                {
                    foreach (DataRow rw in dtPublish.Rows)
                    {
                        // Deposit_Days and GO_Spot go through ToString before conversion, so
                        // parsing follows the current culture's number format. Dates use
                        // "dd-MMM-yyyy hh:mm:ss tt", a 12-hour clock with an AM/PM designator.
                        // GO_Points, GO_Strike and the spread, tier and yield columns stay as
                        // text.
                        oPublishInfo.Add(
                                         new API.Services.Contracts.PublishMatrixInfo(
                                                                                       rw["BS_Pair"].ToString(),
                                                                                       rw["Soft_Tenor"].ToString(),
                                                                                       Convert.ToInt32(rw["Deposit_Days"].ToString()),
                                                                                       Convert.ToDateTime(rw["Value_Date"]).ToString("dd-MMM-yyyy hh:mm:ss tt"),
                                                                                       Convert.ToDateTime(rw["Fixing_Date"]).ToString("dd-MMM-yyyy hh:mm:ss tt"),
                                                                                       Convert.ToDateTime(rw["Maturity_Date"]).ToString("dd-MMM-yyyy hh:mm:ss tt"),
                                                                                       Convert.ToDecimal(rw["GO_Spot"].ToString()),
                                                                                       rw["GO_Points"].ToString(),
                                                                                       rw["GO_Strike"].ToString(),
                                                                                       rw["Published_Spread"].ToString(),
                                                                                       rw["Strike_Type"].ToString(),
                                                                                       rw["Publish_Notional_Tier"].ToString(),
                                                                                       rw["Rounded_Yield"].ToString(),
                                                                                       rw["Published_at"].ToString()
                                                                                     )
                                        );


                    }

                    //Trailer
                    Trailer.Count = dtPublish.Rows.Count;
                    GetMessageFooterForSuccessful(ref Trailer);

                    Response.Body = oPublishInfo;

                }


                // Db_No_Data sets Body to null explicitly. Any status other than success and no
                // data passes both checks and returns only the timestamp.
                if (Result == PelroRio.Services.DCI.WR_PUBLISHMATRIX.Database_Transaction_Response.Db_No_Data)
                {
                    GetMessageFooterForNoData(ref Trailer);
                    Response.Body = null;
                }

                Response.Trailer = Trailer;
                return Response;
            }
            catch (Exception ex)
            {
                Response.Trailer = GetMessageFooterForException(ex, Request.Header.RequestID);
                return Response;
            }
            finally
            {
                oPublishMatrix = null;
            }
        }

        /// <summary>
        /// Asks the calculation service how long a quote stays valid for the given deal parameters,
        /// counterparty, customer and product, returning the period and a message. The body fields
        /// are written before the status is examined, so they appear in every response that does
        /// not throw, holding 0 and empty when the call fails. Both non-success branches build the
        /// same Error trailer from the service's ErrorCode and ErrorMsg.
        /// </summary>
        public API.Services.Contracts.QuoteValidityPeriodResponse GetQuoteValidityPeriod(API.Services.Contracts.QuoteValidityPeriodRequest Request)
        {
            PelroRio.Services.DCI.WR_DCDCALC.APIFunction APIFunction = null;
            API.Services.Contracts.QuoteValidityPeriodResponse Response = new API.Services.Contracts.QuoteValidityPeriodResponse();

            try
            {
                APIFunction = new PelroRio.Services.DCI.WR_DCDCALC.APIFunction();
                APIFunction.Url = GetServerName() + "APIFunction/APIFunction.asmx";

                Response.Header = Request.Header;
                API.Services.Contracts.PelroRio_MessageFooter Trailer = new API.Services.Contracts.PelroRio_MessageFooter();
                API.Services.Contracts.PelroRio_MessageFooter Validate = ValidateHeaderRequest(ref Request.Header);

                if (Validate.ResponseStatus == false)
                {
                    Response.Header = Request.Header;
                    Response.Trailer = Validate;
                    return Response;
                }

                double QuoteValidityPeriod = 0;
                string ReturnMessage = "";
                string ErrorCode = "";
                string ErrorMsg = "";

                // Entity, login and product code come from the validated header; the deal fields,
                // counterparty and customer identifiers come from the body. Four values return by
                // ref.
                var Result = APIFunction.GetQuoteValidityPeriodDCD_Wrapper(Request.Header.EntityID.ToString(),
                                                                        Request.Header.LoginID,
                                                                        Request.Body.DepoCcy,
                                                                        Request.Body.AltCcy,
                                                                        Request.Body.Notional,
                                                                        Request.Body.Tenor,
                                                                        Request.Body.CalculatedYield,
                                                                        Request.Body.EnteredDelta,
                                                                        Request.Body.CounterpartyCode,
                                                                        Request.Body.CustomerID,
                                                                        Request.Body.CustomerKey,
                                                                        Request.Header.ProductCode,
                                                                        ref QuoteValidityPeriod,
                                                                        ref ReturnMessage,
                                                                        ref ErrorCode,
                                                                        ref ErrorMsg);
                // Writes into the Body the response object was constructed with. This method never
                // assigns Body itself, so a null Body would throw into the catch.
                Response.Body.Return_Message = ReturnMessage;
                Response.Body.ValidityPeriod = QuoteValidityPeriod;

                Trailer.ResponseGeneratedAt = GetUTCFormatDate();

                if (Result == PelroRio.Services.DCI.WR_DCDCALC.Database_Transaction_Response.Db_Successful)
                {
                    Trailer.Count = 1;
                    GetMessageFooterForSuccessful(ref Trailer);
                }
                else if (Result == PelroRio.Services.DCI.WR_DCDCALC.Database_Transaction_Response.DB_Unsuccessful)
                {
                    // DB_Unsuccessful and every other non-success status build the same Error
                    // trailer, so Db_No_Data is reported here as a failure with ResponseStatus
                    // false, unlike most methods in this class.
                    Trailer.Count = 0;
                    Trailer.FailedReasonType = API.Services.Contracts.FailedReasonType.Error.ToString();
                    Trailer.ResponseCode = ErrorCode;
                    Trailer.FailedReason = ErrorMsg;
                    Trailer.ResponseStatus = false;
                }
                else
                {
                    Trailer.Count = 0;
                    Trailer.FailedReasonType = API.Services.Contracts.FailedReasonType.Error.ToString();
                    Trailer.ResponseCode = ErrorCode;
                    Trailer.FailedReason = ErrorMsg;
                    Trailer.ResponseStatus = false;
                }

                Response.Trailer = Trailer;
                return Response;

            }
            catch (Exception ex)
            {
                Response.Trailer = GetMessageFooterForException(ex, Request.Header.RequestID);
                return Response;
            }
            finally { APIFunction = null; }
        }

        /// <summary>
        /// Fetches the spot bid and ask rates, decimal rate, point shift and pair unit for
        /// DepoCurrency/AlternateCurrency, with the rate type fixed to "SPOT". Only the ask is
        /// returned, as SpotRate; Bidrate is read but not placed in the response. Any status other
        /// than success or DB_Unsuccessful falls into the else branch and is reported as no data.
        /// </summary>
        public API.Services.Contracts.PairBidAskRateResponse GetPairBidAskRate(API.Services.Contracts.PairBidAskRateRequest Request)
        {
            PelroRio.Services.DCI.WR_DCDCALC.APIFunction APIFunction = null;
            API.Services.Contracts.PairBidAskRateResponse Response = new API.Services.Contracts.PairBidAskRateResponse();
            try
            {
                APIFunction = new PelroRio.Services.DCI.WR_DCDCALC.APIFunction();
                APIFunction.Url = GetServerName() + "APIFunction/APIFunction.asmx";


                Response.Header = Request.Header;
                API.Services.Contracts.PelroRio_MessageFooter Trailer = new API.Services.Contracts.PelroRio_MessageFooter();
                API.Services.Contracts.PelroRio_MessageFooter Validate = ValidateHeaderRequest(ref Request.Header);

                if (Validate.ResponseStatus == false)
                {
                    Response.Header = Request.Header;
                    Response.Trailer = Validate;
                    return Response;
                }

                Double Bidrate = 0;
                Double AskRate = 0;
                Double DecimalRate = 0;
                int PointShift = 0;
                string PairUnit = "";
                string ErrorCode = "";
                string ErrorMsg = "";

                // The rate type is the fixed text "SPOT", and the resolved entity id is sent as
                // text. Seven values come back by ref.
                var Result = APIFunction.PELRORIO_WEBMTD_GetPairBidAskRate_Wrapper(Request.DepoCurrency,
                                                            Request.AlternateCurrency,
                                                            Request.Header.EntityID.ToString(),
                                                            "SPOT",
                                                            ref Bidrate,
                                                            ref AskRate,
                                                            ref DecimalRate,
                                                            ref PointShift,
                                                            ref PairUnit,
                                                            ref ErrorCode,
                                                            ref ErrorMsg);

                Trailer.ResponseGeneratedAt = GetUTCFormatDate();
                // Success sets no Count, so Trailer.Count keeps the value the footer was
                // constructed with.
                if (Result == PelroRio.Services.DCI.WR_DCDCALC.Database_Transaction_Response.Db_Successful)
                {
                    Response.SpotRate = AskRate;
                    Response.DecimatRate = DecimalRate;
                    Response.PointShift = PointShift;
                    Response.Pair_Unit = PairUnit;

                    GetMessageFooterForSuccessful(ref Trailer);
                }
                else
                {
                    if (Result == PelroRio.Services.DCI.WR_DCDCALC.Database_Transaction_Response.DB_Unsuccessful)
                    {
                        // Only the two rates are zeroed on failure. PointShift and Pair_Unit keep
                        // their defaults because neither failure branch assigns them.
                        Response.SpotRate = 0;
                        Response.DecimatRate = 0;
                        Trailer.Count = 0;
                        Trailer.ResponseStatus = false;
                        Trailer.ResponseCode = ErrorCode;
                        Trailer.FailedReason = ErrorMsg;
                        Trailer.FailedReasonType = API.Services.Contracts.FailedReasonType.Error.ToString();
                    }
                    else
                    {
                        Response.SpotRate = 0;
                        Response.DecimatRate = 0;
                        GetMessageFooterForNoData(ref Trailer);
                    }
                }

                Response.Trailer = Trailer;
                return Response;
            }
            catch (Exception ex)
            {
                Response.Trailer = GetMessageFooterForException(ex, Request.Header.RequestID);
                return Response;
            }
            finally { APIFunction = null; }
        }

        #endregion

        #region Fetch Trade Without Internal Master-ID Mapping

        /// <summary>
        /// Lists customer groups of the header's entity from the RM_Log service. That call returns
        /// a double rather than a Database_Transaction_Response value. The code treats 1 as success
        /// and 3 as no data; any other number returns the trailer with only its timestamp.
        /// </summary>
        public API.Services.Contracts.CustomerGroupResponse GetCustomerGroupDetails(API.Services.Contracts.CustomerGroupRequest Request)
        {
            #region Sub-Method Declaration

            PelroRio.Services.DCI.WR_RMLOG.RM_Log oRM_Log = null;

            API.Services.Contracts.CustomerGroupResponse Response = new API.Services.Contracts.CustomerGroupResponse();
            #endregion

            try
            {
                oRM_Log = new PelroRio.Services.DCI.WR_RMLOG.RM_Log();
                oRM_Log.Url = GetServerName() + "RM_Log/RM_Log.asmx";

                //Trailer
                API.Services.Contracts.PelroRio_MessageFooter Trailer = new API.Services.Contracts.PelroRio_MessageFooter();

                Response.Header = Request.Header;
                API.Services.Contracts.PelroRio_MessageFooter Validate = ValidateHeaderRequest(ref Request.Header);

                if (Validate.ResponseStatus == false)
                {
                    Response.Header = Request.Header;
                    Response.Trailer = Validate;
                    return Response;
                }

                DataTable dt = new DataTable("CustomerGroup");

                List<API.Services.Contracts.CustomerGroupInfo> Body = new List<API.Services.Contracts.CustomerGroupInfo>();

                double Result = oRM_Log.DB_Get_CustomerDetails(Request.Header.EntityID.ToString(), ref dt);

                Trailer.ResponseGeneratedAt = GetUTCFormatDate();

                // The double is compared with 1 and 3 directly. Both are small integers that a
                // double represents exactly, so equality holds whenever the service returns those
                // whole numbers.
                if (Result == 1)
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        API.Services.Contracts.CustomerGroupInfo oCustomerInfo = new API.Services.Contracts.CustomerGroupInfo();
                        // Group_ID and CS_Entity_ID use Convert.ToInt32 on the cell, so NULL
                        // throws into the catch. The Misc columns become empty strings when NULL.
                        oCustomerInfo.Group_ID = Convert.ToInt32(row["Group_ID"]);
                        oCustomerInfo.Group_Code = row["Group_Code"].ToString();
                        oCustomerInfo.Group_Name = row["Group_Name"].ToString();
                        oCustomerInfo.CS_Entity_ID = Convert.ToInt32(row["CS_Entity_ID"]);
                        oCustomerInfo.Misc2 = row["Misc2"].ToString();
                        oCustomerInfo.Misc3 = row["Misc3"].ToString();
                        oCustomerInfo.Misc4 = row["Misc4"].ToString();
                        Body.Add(oCustomerInfo);
                    }
                    Response.Body = Body;

                    //Trailer
                    Trailer.Count = dt.Rows.Count;
                    GetMessageFooterForSuccessful(ref Trailer);
                }
                else
                {
                    if (Result == 3)
                    {
                        GetMessageFooterForNoData(ref Trailer);
                    }
                }

                Response.Trailer = Trailer;
                return Response;
            }
            catch (Exception ex)
            {
                Response.Trailer = GetMessageFooterForException(ex, Request.Header.RequestID);
                return Response;
            }
            finally { oRM_Log = null; }
        }
        #endregion

        #region TradesByDateFiltering

        /// <summary>
        /// This method and the nine after it differ only in the two arguments they pass to
        /// GetTradesByDateFilters: a date-column label and a group-mapping flag. This one sends
        /// "TRX. DATE" with "NO", and GetTradesByTradeDateGroupBased sends the same label with
        /// "YES". The worker handles all validation and errors.
        /// </summary>
        public API.Services.Contracts.TradesByDateResponse GetTradesByTradeDate(API.Services.Contracts.TradesByDateRequest Request)
        {
            try
            {
                return GetTradesByDateFilters(Request, "TRX. DATE", "NO");

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public API.Services.Contracts.TradesByDateResponse GetTradesByActionDate(API.Services.Contracts.TradesByDateRequest Request)
        {
            try
            {
                return GetTradesByDateFilters(Request, "ACTION DATE", "NO");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The expiry variant sends the label "FIXING DATE", so here expiry selects on fixing date.
        /// </summary>
        public API.Services.Contracts.TradesByDateResponse GetTradesByExpiryDate(API.Services.Contracts.TradesByDateRequest Request)
        {

            try
            {
                return GetTradesByDateFilters(Request, "FIXING DATE", "NO");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public API.Services.Contracts.TradesByDateResponse GetTradesByMaturityDate(API.Services.Contracts.TradesByDateRequest Request)
        {
            try
            {
                return GetTradesByDateFilters(Request, "MATURITY DATE", "NO");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The start-date variant sends the label "VALUE DATE".
        /// </summary>
        public API.Services.Contracts.TradesByDateResponse GetTradesByStartDate(API.Services.Contracts.TradesByDateRequest Request)
        {
            try
            {
                return GetTradesByDateFilters(Request, "VALUE DATE", "NO");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public API.Services.Contracts.TradesByDateResponse GetTradesByTradeDateGroupBased(API.Services.Contracts.TradesByDateRequest Request)
        {
            try
            {
                return GetTradesByDateFilters(Request, "TRX. DATE", "YES");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public API.Services.Contracts.TradesByDateResponse GetTradesByActionDateGroupBased(API.Services.Contracts.TradesByDateRequest Request)
        {
            try
            {
                return GetTradesByDateFilters(Request, "ACTION DATE", "YES");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public API.Services.Contracts.TradesByDateResponse GetTradesByExpiryDateGroupBased(API.Services.Contracts.TradesByDateRequest Request)
        {
            try
            {
                return GetTradesByDateFilters(Request, "FIXING DATE", "YES");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public API.Services.Contracts.TradesByDateResponse GetTradesByMaturityDateGroupBased(API.Services.Contracts.TradesByDateRequest Request)
        {
            try
            {
                return GetTradesByDateFilters(Request, "MATURITY DATE", "YES");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public API.Services.Contracts.TradesByDateResponse GetTradesByStartDateGroupBased(API.Services.Contracts.TradesByDateRequest Request)
        {
            try
            {
                return this.GetTradesByDateFilters(Request, "VALUE DATE", "YES");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Shared worker for the ten GetTradesBy* methods. It validates the header, then calls
        /// DB_Get_RMLog_Data_For_API with source "LRC" and the deal type, date-filter label,
        /// deleted and matured flags, customer group, entity id, login, entity code, date range,
        /// business date, group-mapping flag and product type. Every returned row becomes a
        /// TradeInfo, with every field kept as text.
        /// </summary>
        private API.Services.Contracts.TradesByDateResponse GetTradesByDateFilters(API.Services.Contracts.TradesByDateRequest Request, string DateFilter, string GroupBasedMapping)
        {
            #region Sub-Method Declaration

            PelroRio.Services.DCI.WR_DCDCALC.APIFunction APIFunction = null;
            API.Services.Contracts.TradesByDateResponse Response = new API.Services.Contracts.TradesByDateResponse();
            #endregion

            try
            {
                APIFunction = new PelroRio.Services.DCI.WR_DCDCALC.APIFunction();
                APIFunction.Url = GetServerName() + "APIFunction/APIFunction.asmx";

                //Trailer
                API.Services.Contracts.PelroRio_MessageFooter Trailer = new API.Services.Contracts.PelroRio_MessageFooter();

                Response.Header = Request.Header;
                API.Services.Contracts.PelroRio_MessageFooter Validate = ValidateHeaderRequest(ref Request.Header);

                if (Validate.ResponseStatus == false)
                {
                    Response.Header = Request.Header;
                    Response.Trailer = Validate;
                    return Response;
                }

                DataTable dt = new DataTable("TradeData");

                List<API.Services.Contracts.TradeInfo> Body = new List<API.Services.Contracts.TradeInfo>();

                // The deleted and matured filters and the three dates are sent as ToString of the
                // request values. Their text form depends on those values' types and, for DateTime
                // values, on the current culture.
                PelroRio.Services.DCI.WR_DCDCALC.Database_Transaction_Response Result = APIFunction.DB_Get_RMLog_Data_For_API("LRC",  //Source type
                                                                                                                           Request.Body.DealType,
                                                                                                                           DateFilter,
                                                                                                                           Request.Body.DeletedDealFilter.ToString(),
                                                                                                                           Request.Body.MaturedDealFilter.ToString(),
                                                                                                                           Request.Body.CustomerGroup,
                                                                                                                           Request.Header.EntityID.ToString(),
                                                                                                                           Request.Header.LoginID,
                                                                                                                           Request.Header.EntityCode,
                                                                                                                           Request.Body.FromDate.ToString(),
                                                                                                                           Request.Body.ToDate.ToString(),
                                                                                                                           Request.Body.BusinessDate.ToString(),
                                                                                                                           GroupBasedMapping,
                                                                                                                           Request.Body.ProductType,
                                                                                                                           ref dt);

                Trailer.ResponseGeneratedAt = GetUTCFormatDate();

                if (Result == PelroRio.Services.DCI.WR_DCDCALC.Database_Transaction_Response.Db_Successful)
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        API.Services.Contracts.TradeInfo oTradeInfo = new API.Services.Contracts.TradeInfo();

                        // Every column is converted with ToString, so NULLs become empty strings
                        // and no row fails on type. A column missing from the result set, however,
                        // throws ArgumentException and the whole list is replaced by the E000
                        // trailer.
                        oTradeInfo.OptionID = row["OptionID"].ToString();
                        oTradeInfo.OptionDate = row["OptionDate"].ToString();
                        oTradeInfo.DepositCurrency = row["DepositCurrency"].ToString();
                        oTradeInfo.AlternateCurrency = row["AlternateCurrency"].ToString();
                        oTradeInfo.OptionNotional = row["OptionNotional"].ToString();
                        oTradeInfo.OptionSpotRate = row["OptionSpotRate"].ToString();
                        oTradeInfo.OptionStrikeRate = row["OptionStrikeRate"].ToString();
                        oTradeInfo.OptionValueDate = row["OptionValueDate"].ToString();
                        oTradeInfo.OptionMaturity = row["OptionMaturity"].ToString();
                        oTradeInfo.MaturityDays = row["MaturityDays"].ToString();
                        oTradeInfo.DealerName = row["DealerName"].ToString();
                        oTradeInfo.BookName = row["BookName"].ToString();
                        oTradeInfo.MktPremium = row["MktPremium"].ToString();
                        oTradeInfo.MktYield = row["MktYield"].ToString();
                        oTradeInfo.MMSpread = row["MMSpread"].ToString();
                        oTradeInfo.TotalPremium = row["TotalPremium"].ToString();
                        oTradeInfo.AnnualPremium = row["AnnualPremium"].ToString();
                        oTradeInfo.RoundingFactor = row["RoundingFactor"].ToString();
                        oTradeInfo.TotalYield = row["TotalYield"].ToString();
                        oTradeInfo.OptionEnhancedYield = row["OptionEnhancedYield"].ToString();
                        oTradeInfo.OptionUpperBarrier = row["OptionUpperBarrier"].ToString();
                        oTradeInfo.OptionLowerBarrier = row["OptionLowerBarrier"].ToString();
                        oTradeInfo.OptionActivationFlag = row["OptionActivationFlag"].ToString();
                        oTradeInfo.OptionFixingDate = row["OptionFixingDate"].ToString();
                        oTradeInfo.InterestAtMat = row["InterestAtMat"].ToString();
                        oTradeInfo.Profit_Centre = row["Profit_Centre"].ToString();

                        oTradeInfo.Repayment1 = row["Repayment1"].ToString();
                        oTradeInfo.Repayment2 = row["Repayment2"].ToString();

                        oTradeInfo.goodOrderStrikeRate = row["goodOrderStrikeRate"].ToString();
                        oTradeInfo.goodOrderSpotRate = row["goodOrderSpotRate"].ToString();

                        oTradeInfo.OptionType = row["OptionType"].ToString();

                        oTradeInfo.Deal_Type = row["Deal_Type"].ToString();
                        oTradeInfo.CustomerName = row["CustomerName"].ToString();
                        oTradeInfo.Product_Type = row["Product_Type"].ToString();
                        oTradeInfo.DRM_BookName = row["DRM_BookName"].ToString();
                        oTradeInfo.Local_Equivalent_Deposit_Amount = row["Local_Equivalent_Deposit_Amount"].ToString();
                        oTradeInfo.InterestAmountBeforeTax = row["InterestAmountBeforeTax"].ToString();
                        oTradeInfo.TaxAmount = row["TaxAmount"].ToString();
                        oTradeInfo.Actual_RM_Margin_Pct = row["Actual_RM_Margin_Pct"].ToString();
                        oTradeInfo.DC_Actual_RM_Margin_Amt = row["DC_Actual_RM_Margin_Amt"].ToString();
                        oTradeInfo.BC_Actual_RM_Margin_Amt = row["BC_Actual_RM_Margin_Amt"].ToString();

                        Body.Add(oTradeInfo);
                    }
                    Response.Body = Body;

                    //Trailer
                    Trailer.Count = dt.Rows.Count;
                    GetMessageFooterForSuccessful(ref Trailer);
                }
                else
                {
                    // DB_Unsuccessful reports the fixed reason "Unsuccessful" with ResponseStatus
                    // false; this call returns no error text of its own.
                    if (Result == PelroRio.Services.DCI.WR_DCDCALC.Database_Transaction_Response.DB_Unsuccessful)
                    {
                        Trailer.Count = 0;
                        Trailer.ResponseStatus = false;
                        Trailer.FailedReasonType = API.Services.Contracts.FailedReasonType.Error.ToString();
                        Trailer.FailedReason = "Unsuccessful";
                    }
                    else
                    {
                        if (Result == PelroRio.Services.DCI.WR_DCDCALC.Database_Transaction_Response.Db_No_Data)
                        {
                            GetMessageFooterForNoData(ref Trailer);
                        }
                    }

                }

                Response.Trailer = Trailer;
                return Response;
            }
            catch (Exception ex)
            {
                Response.Trailer = GetMessageFooterForException(ex, Request.Header.RequestID);
                return Response;
            }
            finally { APIFunction = null; }
        }
        #endregion

        /// <summary>
        /// Returns the entity's business date and local date-time from APIFunction. The pricing
        /// methods call the same wrapper and take its third output, the LocalDateTime returned
        /// here, as their TradeDate.
        /// </summary>
        public API.Services.Contracts.BusinessDateResponse GetBusinessDate(API.Services.Contracts.BusinessDateRequest Request)
        {
            #region Sub-Method Declaration

            PelroRio.Services.DCI.WR_DCDCALC.APIFunction APIFunction = null;
            API.Services.Contracts.BusinessDateResponse Response = new API.Services.Contracts.BusinessDateResponse();

            #endregion

            try
            {
                APIFunction = new PelroRio.Services.DCI.WR_DCDCALC.APIFunction();
                APIFunction.Url = GetServerName() + "APIFunction/APIFunction.asmx";

                //Trailer
                API.Services.Contracts.PelroRio_MessageFooter Trailer = new API.Services.Contracts.PelroRio_MessageFooter();

                Response.Header = Request.Header;
                API.Services.Contracts.PelroRio_MessageFooter Validate = ValidateHeaderRequest(ref Request.Header);

                if (Validate.ResponseStatus == false)
                {
                    Response.Header = Request.Header;
                    Response.Trailer = Validate;
                    return Response;
                }

                string BusinessDate = "";
                string LocalDateTime = "";

                // BusinessDate and LocalDateTime are separate outputs filled by ref, in that
                // order.
                PelroRio.Services.DCI.WR_DCDCALC.Database_Transaction_Response Result = APIFunction.PELRORIO_WEBMTD_GetBusinessDate_Wrapper(Request.Header.EntityID,
                    ref BusinessDate, ref LocalDateTime);

                Trailer.ResponseGeneratedAt = GetUTCFormatDate();
                if (Result == PelroRio.Services.DCI.WR_DCDCALC.Database_Transaction_Response.Db_Successful)
                {
                    // Both values are returned exactly as the service formats them; this method
                    // does no date reformatting.
                    Response.BusinessDate = BusinessDate;
                    Response.LocalDateTime = LocalDateTime;

                    //Trailer
                    Trailer.Count = 1;
                    GetMessageFooterForSuccessful(ref Trailer);
                }
                else
                {
                    // The unsuccessful branch sets status and type but no reason or code, since
                    // the wrapper returns neither.
                    if (Result == PelroRio.Services.DCI.WR_DCDCALC.Database_Transaction_Response.DB_Unsuccessful)
                    {
                        Trailer.Count = 0;
                        Trailer.ResponseStatus = false;
                        Trailer.FailedReasonType = API.Services.Contracts.FailedReasonType.Error.ToString();
                    }
                    else
                    {
                        if (Result == PelroRio.Services.DCI.WR_DCDCALC.Database_Transaction_Response.Db_No_Data)
                        {
                            GetMessageFooterForNoData(ref Trailer);
                        }
                    }

                }

                Response.Trailer = Trailer;
                return Response;
            }
            catch (Exception ex)
            {
                Response.Trailer = GetMessageFooterForException(ex, Request.Header.RequestID);
                return Response;
            }
            finally { APIFunction = null; }
        }

        /// <summary>
        /// Asks the calculation service for the USDCADHandling status of the entity, the currency
        /// pair and its parent pair. The outcome is read from the returned USDCADHandling text, not
        /// from a return value. "TRUE" in any letter case gives a success footer, and "FALSE" gives
        /// an Error trailer carrying errorMessage. Any other text returns the trailer with only the
        /// timestamp.
        /// </summary>
        public API.Services.Contracts.USDCADHandlingResponse GetStatusUSDCADHandling(API.Services.Contracts.USDCADHandlingRequest Request)
        {
            #region Variables
            PelroRio.Services.DCI.WR_DCDCALC.APIFunction APIFunction = null;
            string errorCode = string.Empty;
            string USDCADHandling = string.Empty;
            string errorMessage = string.Empty;
            #endregion

            #region Method Implementation
            API.Services.Contracts.USDCADHandlingResponse oResponse = new API.Services.Contracts.USDCADHandlingResponse();

            try
            {
                APIFunction = new PelroRio.Services.DCI.WR_DCDCALC.APIFunction();
                APIFunction.Url = GetServerName() + "APIFunction/APIFunction.asmx";


                oResponse.Header = Request.Header;

                //PelroRio_MessageFooter
                API.Services.Contracts.PelroRio_MessageFooter oTrailer = new API.Services.Contracts.PelroRio_MessageFooter();
                API.Services.Contracts.PelroRio_MessageFooter Validate = ValidateHeaderRequest(ref Request.Header);

                if (Validate.ResponseStatus == false)
                {
                    oResponse.Header = Request.Header;
                    oResponse.Trailer = Validate;
                    return oResponse;
                }

                // ToString is called on DepoCurrency and AlterCurrency, which throws if either is
                // a null reference; that exception ends in the catch. The call's own return value
                // is discarded.
                APIFunction.USDCADHandlingStatus(Request.Header.EntityID.ToString(),
                    Request.DepoCurrency.ToString(),
                    Request.AlterCurrency.ToString(),
                    Request.ParentCurrencyPair,
                    ref errorMessage,
                    ref USDCADHandling);
                // Copied before the checks so the raw text is returned whatever it says.
                oResponse.USDCADHandling = USDCADHandling;

                oTrailer.ResponseGeneratedAt = GetUTCFormatDate();

                if (oResponse.USDCADHandling.ToUpper() == "TRUE")
                {
                    oTrailer.Count = 1;
                    GetMessageFooterForSuccessful(ref oTrailer);
                }
                else if (oResponse.USDCADHandling.ToUpper() == "FALSE")
                {
                    // errorMessage from the service becomes the reason only in the FALSE case.
                    oTrailer.FailedReason = errorMessage;
                    oTrailer.Count = 0;
                    oTrailer.ResponseStatus = false;
                    oTrailer.FailedReasonType = API.Services.Contracts.FailedReasonType.Error.ToString();
                }


                oResponse.Trailer = oTrailer;
                return oResponse;
            }
            catch (Exception ex)
            {
                oResponse.Trailer = GetMessageFooterForException(ex, Request.Header.RequestID);
                return oResponse;
            }
            finally { APIFunction = null; }
            #endregion
        }

        #region | Get Barrier Types

        /// <summary>
        /// Lists barrier option types for the request's CPFlag as OptionTypeCode and DisplayName
        /// pairs. It asks the market-barrier service first. It falls back to a fixed list of eight
        /// call or eight put types whenever that service returns no data or an error, which is what
        /// UseGeniusCore true selects.
        /// </summary>
        public API.Services.Contracts.BarrierTypesResponse GetBarriersTypes(API.Services.Contracts.BarrierTypesRequest oRequest)
        {
            // Declared outside the try so the finally can clear it; it is the proxy every lookup
            // below goes through.
            PelroRio.Services.DCI.WR_MARKETBARRIER.PELRORIO_WEBSRV_MarketDataBarrier oPELRORIO_WEBSRV_MarketDataBarrier = null;

            API.Services.Contracts.BarrierTypesResponse Response = new API.Services.Contracts.BarrierTypesResponse();

            try
            {
                PelroRio.Services.DCI.WR_DCDCALC.APIFunction APIFunction = new PelroRio.Services.DCI.WR_DCDCALC.APIFunction();
                APIFunction.Url = GetServerName() + "APIFunction/APIFunction.asmx";

                oPELRORIO_WEBSRV_MarketDataBarrier = new PelroRio.Services.DCI.WR_MARKETBARRIER.PELRORIO_WEBSRV_MarketDataBarrier();
                // The market-barrier service has its own path under the same WebServicePath base.
                oPELRORIO_WEBSRV_MarketDataBarrier.Url = GetServerName() + "DCDBarrierEntry/PELRORIO_WEBSRV_MarketDataBarrier.asmx";

                Response.Header = oRequest.Header;

                //PelroRio_MessageFooter
                API.Services.Contracts.PelroRio_MessageFooter Trailer = new API.Services.Contracts.PelroRio_MessageFooter();
                API.Services.Contracts.PelroRio_MessageFooter Validate = ValidateHeaderRequest(ref oRequest.Header);
                if (Validate.ResponseStatus == false)
                {
                    Response.Header = oRequest.Header;
                    Response.Trailer = Validate;
                    return Response;
                }

                DataTable dt = new DataTable("BarrierTypes");
                // Starts at Db_Error so that, if no service branch assigns it, the final else path
                // sees a non-success value.
                PelroRio.Services.DCI.WR_MARKETBARRIER.Database_Transaction_Response Result = PelroRio.Services.DCI.WR_MARKETBARRIER.Database_Transaction_Response.Db_Error;


                // True selects the built-in list. It becomes false only after a successful service
                // read.
                bool UseGeniusCore = true;
                string UserSubProduct = "";
                // The condition compares two literals and is always true, and UserSubProduct is
                // always empty. Execution therefore always reaches the Get_Exotic_Types call in
                // the else branch below.
                if ("YES".StartsWith("Y"))
                {
                    if (UserSubProduct != "")
                    {
                        switch (oPELRORIO_WEBSRV_MarketDataBarrier.Get_Exotic_Types_UserSubProductMapping(oRequest.Header.EntityID.ToString(),
                                oRequest.Header.LoginID.ToString(),
                                oRequest.Header.LoginGroup.ToString(),
                                UserSubProduct,
                                oRequest.CPFlag,
                                oRequest.Header.ProductID.ToString(),
                                ref dt))
                        {
                            case PelroRio.Services.DCI.WR_MARKETBARRIER.Database_Transaction_Response.Db_Successful:
                                Result = oPELRORIO_WEBSRV_MarketDataBarrier.Get_Exotic_Types_UserSubProductMapping(oRequest.Header.EntityID.ToString(),
                                                                oRequest.Header.LoginID.ToString(),
                                                                oRequest.Header.LoginGroup.ToString(),
                                                                UserSubProduct,
                                                                oRequest.CPFlag,
                                                                oRequest.Header.ProductID.ToString(),
                                                                ref dt);
                                UseGeniusCore = false;
                                break;

                            case PelroRio.Services.DCI.WR_MARKETBARRIER.Database_Transaction_Response.Db_No_Data:
                                UseGeniusCore = true;
                                break;

                            case PelroRio.Services.DCI.WR_MARKETBARRIER.Database_Transaction_Response.Db_Error:
                                UseGeniusCore = true;
                                break;

                        }
                    }
                    else
                    {
                        // On Db_Successful the service is called a second time with the same
                        // arguments, that second status is stored in Result, and dt is refilled.
                        // Db_No_Data and Db_Error keep the built-in list, and so does a status
                        // matching none of the cases, because UseGeniusCore is still true.
                        switch (oPELRORIO_WEBSRV_MarketDataBarrier.Get_Exotic_Types(oRequest.Header.EntityID.ToString(),
                        oRequest.CPFlag,
                        ref dt))
                        {
                            case PelroRio.Services.DCI.WR_MARKETBARRIER.Database_Transaction_Response.Db_Successful:
                                Result = oPELRORIO_WEBSRV_MarketDataBarrier.Get_Exotic_Types(oRequest.Header.EntityID.ToString(),
                            oRequest.CPFlag,
                            ref dt);
                                UseGeniusCore = false;
                                break;

                            case PelroRio.Services.DCI.WR_MARKETBARRIER.Database_Transaction_Response.Db_No_Data:
                                UseGeniusCore = true;
                                break;

                            case PelroRio.Services.DCI.WR_MARKETBARRIER.Database_Transaction_Response.Db_Error:
                                UseGeniusCore = true;
                                break;
                        }
                    }
                }

                Trailer.ResponseGeneratedAt = GetUTCFormatDate();
                if (UseGeniusCore)
                {
                    //DataTable
                    dt = new DataTable("dtBarrierTypes");
                    DataColumn dcDisplayName = new DataColumn("DisplayName");
                    dt.Columns.Add(dcDisplayName);
                    DataColumn dcOptionTypeCode = new DataColumn("OptionTypeCode");
                    dt.Columns.Add(dcOptionTypeCode);

                    DataRow row = null;
                    // CPFlag is compared in upper case, so "call" and "Call" select the call list.
                    // Every other value, including "PUT" or an empty string, selects the put list,
                    // and a null CPFlag throws into the catch.
                    if (oRequest.CPFlag.ToString().ToUpper() == "CALL")
                    {
                        // Eight rows are added in a fixed order and clients receive them in that
                        // order. The codes are literals paired with their display names, not
                        // looked up anywhere.
                        row = dt.NewRow();
                        row["DisplayName"] = "KI CALL";
                        row["OptionTypeCode"] = "DAIC";
                        dt.Rows.Add(row);
                        row = dt.NewRow();
                        row["DisplayName"] = "RKI CALL";
                        row["OptionTypeCode"] = "UAIC";
                        dt.Rows.Add(row);
                        row = dt.NewRow();
                        row["DisplayName"] = "DKI CALL";
                        row["OptionTypeCode"] = "DKIC";
                        dt.Rows.Add(row);
                        row = dt.NewRow();
                        row["DisplayName"] = "KO CALL";
                        row["OptionTypeCode"] = "DAOC";
                        dt.Rows.Add(row);
                        row = dt.NewRow();
                        row["DisplayName"] = "RKO CALL";
                        row["OptionTypeCode"] = "UAOC";
                        dt.Rows.Add(row);
                        row = dt.NewRow();
                        row["DisplayName"] = "DKO CALL";
                        row["OptionTypeCode"] = "DKOC";
                        dt.Rows.Add(row);
                        row = dt.NewRow();
                        row["DisplayName"] = "KIKO CALL";
                        row["OptionTypeCode"] = "KIOC";
                        dt.Rows.Add(row);
                        row = dt.NewRow();
                        row["DisplayName"] = "RKIKO CALL";
                        row["OptionTypeCode"] = "RKIOC";
                        dt.Rows.Add(row);
                    }
                    else
                    {
                        row = dt.NewRow();
                        row["DisplayName"] = "KI PUT";
                        row["OptionTypeCode"] = "UAIP";
                        dt.Rows.Add(row);
                        row = dt.NewRow();
                        row["DisplayName"] = "RKI PUT";
                        row["OptionTypeCode"] = "DAIP";
                        dt.Rows.Add(row);
                        row = dt.NewRow();
                        row["DisplayName"] = "DKI PUT";
                        row["OptionTypeCode"] = "DKIP";
                        dt.Rows.Add(row);
                        row = dt.NewRow();
                        row["DisplayName"] = "KO PUT";
                        row["OptionTypeCode"] = "UAOP";
                        dt.Rows.Add(row);
                        row = dt.NewRow();
                        row["DisplayName"] = "RKO PUT";
                        row["OptionTypeCode"] = "DAOP";
                        dt.Rows.Add(row);
                        row = dt.NewRow();
                        row["DisplayName"] = "DKO PUT";
                        row["OptionTypeCode"] = "DKOP";
                        dt.Rows.Add(row);
                        row = dt.NewRow();
                        row["DisplayName"] = "KIKO PUT";
                        row["OptionTypeCode"] = "KIOP";
                        dt.Rows.Add(row);
                        row = dt.NewRow();
                        row["DisplayName"] = "RKIKO PUT";
                        row["OptionTypeCode"] = "RKIOP";
                        dt.Rows.Add(row);

                    }

                    // The built-in table is mapped into BarrierTypeList the same way as the
                    // service rows in the other branch.
                    List<API.Services.Contracts.BarrierTypeList> BarrierTypeList = new List<API.Services.Contracts.BarrierTypeList>();
                    foreach (DataRow rw in dt.Rows)
                    {
                        API.Services.Contracts.BarrierTypeList oType = new API.Services.Contracts.BarrierTypeList();

                        oType.OptionTypeCode = rw["OptionTypeCode"].ToString();
                        oType.DisplayName = rw["DisplayName"].ToString();

                        BarrierTypeList.Add(oType);


                    }
                    Response.Body = BarrierTypeList;

                    //Trailer

                    Trailer.Count = dt.Rows.Count;
                    // Count is 8 for either list, the number of rows added above.
                    GetMessageFooterForSuccessful(ref Trailer);

                    // This branch returns here with its own trailer, so the shared assignment
                    // after the if never runs for the built-in list.
                    Response.Trailer = Trailer;

                    return Response;

                }
                else
                {
                    // Reached only with Result from the second service call; its rows are mapped
                    // exactly like the built-in list.
                    if (Result == PelroRio.Services.DCI.WR_MARKETBARRIER.Database_Transaction_Response.Db_Successful)
                    {
                        List<API.Services.Contracts.BarrierTypeList> BarrierTypeList = new List<API.Services.Contracts.BarrierTypeList>();
                        foreach (DataRow rw in dt.Rows)
                        {
                            API.Services.Contracts.BarrierTypeList oType = new API.Services.Contracts.BarrierTypeList();

                            oType.OptionTypeCode = rw["OptionTypeCode"].ToString();
                            oType.DisplayName = rw["DisplayName"].ToString();

                            BarrierTypeList.Add(oType);


                        }
                        Response.Body = BarrierTypeList;

                        //Trailer
                        Trailer.Count = dt.Rows.Count;
                        GetMessageFooterForSuccessful(ref Trailer);
                    }
                    else
                    {
                        if (Result == PelroRio.Services.DCI.WR_MARKETBARRIER.Database_Transaction_Response.Db_No_Data)
                        {
                            GetMessageFooterForNoData(ref Trailer);
                        }
                    }
                }

                Response.Trailer = Trailer;
                return Response;
            }
            catch (Exception ex)
            {
                Response.Trailer = GetMessageFooterForException(ex, oRequest.Header.RequestID);
                return Response;
            }
            finally { oPELRORIO_WEBSRV_MarketDataBarrier = null; }
        }

        #endregion

        #region | Validate Ratio Limit

        /// <summary>
        /// Checks customer yield and spreads against the entity's ratio limits through
        /// DB_GET_Validate_SpreadYield_RatioLimit, including the PP flag and cost. The service's
        /// OutputMessage is returned on both outcomes. A false result gets the no-data footer,
        /// which keeps ResponseStatus true and sets FailedReason "No data found".
        /// </summary>
        public API.Services.Contracts.SpreadYieldRatioLimitResponse GETValidateSpreadYieldRatioLimit(API.Services.Contracts.SpreadYieldRatioLimitRequest Request)
        {
            #region Sub-Method Declaration

            PelroRio.Services.DCI.WR_DCDCALC.APIFunction APIFunction = null;
            API.Services.Contracts.SpreadYieldRatioLimitResponse Response = new API.Services.Contracts.SpreadYieldRatioLimitResponse();
            string OutputMessage = null;
            #endregion

            try
            {
                APIFunction = new PelroRio.Services.DCI.WR_DCDCALC.APIFunction();
                APIFunction.Url = GetServerName() + "APIFunction/APIFunction.asmx";

                //Header
                Response.Header = Request.Header;

                //Trailer
                API.Services.Contracts.PelroRio_MessageFooter Trailer = new API.Services.Contracts.PelroRio_MessageFooter();
                API.Services.Contracts.PelroRio_MessageFooter Validate = ValidateHeaderRequest(ref Request.Header);

                if (Validate.ResponseStatus == false)
                {
                    Response.Header = Request.Header;
                    Response.Trailer = Validate;
                    return Response;
                }


                // All inputs come from the request root rather than a Body, together with the
                // resolved EntityID as text. OutputMessage starts null and is filled by ref.
                if (APIFunction.DB_GET_Validate_SpreadYield_RatioLimit(
                                          Request.CustomerYield_Percentage,
                                          Request.Currency_FDRate,
                                          Request.CustomerYield_InternalCost,
                                          Request.Spread_FD_Min_Percentage,
                                          Request.Spread_Max_Percentage,
                                          Request.MMSpread_Percentage,
                                          Request.IsPPDeal,
                                          Request.Principal_Protection_Cost,
                                          Request.Header.EntityID.ToString(),
                                          ref OutputMessage) == true)
                {
                    Response.OutputMessage = OutputMessage;
                    Trailer.Count = 1;
                    GetMessageFooterForSuccessful(ref Trailer);
                }
                else
                {
                    // A false result reuses the no-data footer, so the caller sees status true and
                    // must read OutputMessage and FailedReason to learn the outcome.
                    Response.OutputMessage = OutputMessage;
                    GetMessageFooterForNoData(ref Trailer);
                }


                Response.Trailer = Trailer;
                return Response;
            }
            catch (Exception ex)
            {
                Response.Trailer = GetMessageFooterForException(ex, Request.Header.RequestID);
                return Response;
            }
            finally { APIFunction = null; }
        }
        #endregion

        #region | Checks Whether Deal Time Is The Same As Value Date And Compares With Cut-Off Time

        /// <summary>
        /// Checks a same-day deal against its cut-off time in the calculation service. The boolean
        /// result of that call is ignored and the outcome is carried only in sErrorMessage. The
        /// trailer is always the success footer, so callers decide by inspecting sErrorMessage.
        /// </summary>
        public API.Services.Contracts.SameDayDealCutOffTimeResponse Validate_SameDay_DealTime_WithCutOffTime(API.Services.Contracts.SameDayDealCutOffTimeRequest Request)
        {
            #region Sub-Method Declaration

            PelroRio.Services.DCI.WR_DCDCALC.APIFunction APIFunction = null;
            API.Services.Contracts.SameDayDealCutOffTimeResponse Response = new API.Services.Contracts.SameDayDealCutOffTimeResponse();
            string errMessage = null;
            #endregion

            try
            {
                APIFunction = new PelroRio.Services.DCI.WR_DCDCALC.APIFunction();
                APIFunction.Url = GetServerName() + "APIFunction/APIFunction.asmx";

                //Header
                Response.Header = Request.Header;

                //Trailer
                API.Services.Contracts.PelroRio_MessageFooter Trailer = new API.Services.Contracts.PelroRio_MessageFooter();
                API.Services.Contracts.PelroRio_MessageFooter Validate = ValidateHeaderRequest(ref Request.Header);

                if (Validate.ResponseStatus == false)
                {
                    Response.Header = Request.Header;
                    Response.Trailer = Validate;
                    return Response;
                }

                // TradeDate and ValueDate are converted with Convert.ToDateTime before the call.
                // An unparseable value throws and returns the technical-error trailer instead of a
                // message.
                APIFunction.Validate_SameDay_DealTime_WithCutOffTime(
                                            Convert.ToDateTime(Request.TradeDate),
                                            Convert.ToDateTime(Request.ValueDate),
                                            Request.CutOffDateTime,
                                            ref errMessage);
                // Copied whatever the check found; an empty message and a populated one both come
                // with the success footer.
                Response.sErrorMessage = errMessage;
                GetMessageFooterForSuccessful(ref Trailer);


                Response.Trailer = Trailer;
                return Response;
            }
            catch (Exception ex)
            {
                Response.Trailer = GetMessageFooterForException(ex, Request.Header.RequestID);
                return Response;
            }
            finally { APIFunction = null; }
        }
        #endregion

        #region | To Check If Spot Rate is Crossed or Hit Barrier

        /// <summary>
        /// Passes the spot rate, both barriers and the exotic type to
        /// APIFunction.Check_Spot_vs_Barrier. As with the cut-off check, the call's return value is
        /// ignored, the trailer is always the success footer, and the finding is returned only as
        /// O_Error_Message.
        /// </summary>
        public API.Services.Contracts.CheckSpotBarrierResponse Check_Spot_vs_Barrier(API.Services.Contracts.CheckSpotBarrierRequest Request)
        {
            #region Sub-Method Declaration

            PelroRio.Services.DCI.WR_DCDCALC.APIFunction APIFunction = null;
            API.Services.Contracts.CheckSpotBarrierResponse Response = new API.Services.Contracts.CheckSpotBarrierResponse();
            string errorMessage = "";
            #endregion

            try
            {
                APIFunction = new PelroRio.Services.DCI.WR_DCDCALC.APIFunction();
                APIFunction.Url = GetServerName() + "APIFunction/APIFunction.asmx";

                //Header
                Response.Header = Request.Header;

                //Trailer
                API.Services.Contracts.PelroRio_MessageFooter Trailer = new API.Services.Contracts.PelroRio_MessageFooter();
                API.Services.Contracts.PelroRio_MessageFooter Validate = ValidateHeaderRequest(ref Request.Header);

                if (Validate.ResponseStatus == false)
                {
                    Response.Header = Request.Header;
                    Response.Trailer = Validate;
                    return Response;
                }

                APIFunction.Check_Spot_vs_Barrier(
                                              Request.dbl_spotRate,
                                              Request.dbl_LowerBarrier,
                                              Request.dbl_UpperBarrier,
                                              Request.Exotic_Type,
                                              ref errorMessage);
                Response.O_Error_Message = errorMessage;
                GetMessageFooterForSuccessful(ref Trailer);


                Response.Trailer = Trailer;
                return Response;
            }
            catch (Exception ex)
            {
                Response.Trailer = GetMessageFooterForException(ex, Request.Header.RequestID);
                return Response;
            }
            finally { APIFunction = null; }
        }
        #endregion

        #region | To Check If Strike Rate is Crossed or Hit Barrier

        /// <summary>
        /// Same shape as Check_Spot_vs_Barrier. It passes the same dbl_spotRate, barrier and
        /// exotic-type fields plus the resolved EntityID as text, and returns the finding only
        /// through O_Error_Message under an always-successful trailer.
        /// </summary>
        public API.Services.Contracts.CheckStrikeBarrierResponse Check_Strike_vs_Barrier(API.Services.Contracts.CheckStrikeBarrierRequest Request)
        {
            #region Sub-Method Declaration

            PelroRio.Services.DCI.WR_DCDCALC.APIFunction APIFunction = null;
            API.Services.Contracts.CheckStrikeBarrierResponse Response = new API.Services.Contracts.CheckStrikeBarrierResponse();
            string errorMessage = "";
            #endregion

            try
            {
                APIFunction = new PelroRio.Services.DCI.WR_DCDCALC.APIFunction();
                APIFunction.Url = GetServerName() + "APIFunction/APIFunction.asmx";

                //Header
                Response.Header = Request.Header;

                //Trailer
                API.Services.Contracts.PelroRio_MessageFooter Trailer = new API.Services.Contracts.PelroRio_MessageFooter();
                API.Services.Contracts.PelroRio_MessageFooter Validate = ValidateHeaderRequest(ref Request.Header);

                if (Validate.ResponseStatus == false)
                {
                    Response.Header = Request.Header;
                    Response.Trailer = Validate;
                    return Response;
                }

                APIFunction.Check_Strike_vs_Barrier(
                                              Request.dbl_spotRate,
                                              Request.dbl_LowerBarrier,
                                              Request.dbl_UpperBarrier,
                                              Request.Exotic_Type,
                                              Request.Header.EntityID.ToString(),
                                              ref errorMessage);
                Response.O_Error_Message = errorMessage;
                GetMessageFooterForSuccessful(ref Trailer);


                Response.Trailer = Trailer;
                return Response;
            }
            catch (Exception ex)
            {
                Response.Trailer = GetMessageFooterForException(ex, Request.Header.RequestID);
                return Response;
            }
            finally { APIFunction = null; }
        }
        #endregion

        #region | Fetch Personal Settings By Object Name

        /// <summary>
        /// Reads the login's default personal settings for Request.ObjectName from the deal-entry
        /// service. It appends one PersonalDefaultSettings per row to the list Response.Body
        /// already holds. BookID, DealerId and PAN use Convert.ToInt32 directly, so a NULL in any
        /// of them throws and the whole call returns the technical-error trailer.
        /// </summary>
        public API.Services.Contracts.PersonalSettingResponse GetDefaultPersonalSettings(API.Services.Contracts.PersonalSettingRequest Request)
        {
            PelroRio.Services.DCI.WR_DEALENTRY.Web_DCD_Deal_Entry oWeb_DCD_Deal_Entry = null;

            API.Services.Contracts.PersonalSettingResponse Response = new API.Services.Contracts.PersonalSettingResponse();

            try
            {
                oWeb_DCD_Deal_Entry = new PelroRio.Services.DCI.WR_DEALENTRY.Web_DCD_Deal_Entry();
                oWeb_DCD_Deal_Entry.Url = GetServerName() + "Web_DCDDealEntry/Web_DCD_Deal_Entry.asmx";

                // Header
                Response.Header = Request.Header;

                // Footer
                API.Services.Contracts.PelroRio_MessageFooter Trailer = new API.Services.Contracts.PelroRio_MessageFooter();
                API.Services.Contracts.PelroRio_MessageFooter Validate = ValidateHeaderRequest(ref Request.Header);

                if (Validate.ResponseStatus == false)
                {
                    Response.Header = Request.Header;
                    Response.Trailer = Validate;
                    return Response;
                }

                DataTable PersonalSetting = new DataTable("PersonalSetting");

                // Entity id as text, login and object name select the settings row set, which
                // fills the table by ref.
                PelroRio.Services.DCI.WR_DEALENTRY.Database_Transaction_Response Result = oWeb_DCD_Deal_Entry.DB_Get_DefaultPersonalSettingsInfo(
                                                                                                    Request.Header.EntityID.ToString(),
                                                                                                    Request.Header.LoginID,
                                                                                                    Request.ObjectName,
                                                                                                    ref PersonalSetting);


                Trailer.ResponseGeneratedAt = GetUTCFormatDate();

                // Process Body
                if (Result == PelroRio.Services.DCI.WR_DEALENTRY.Database_Transaction_Response.Db_Successful)
                {
                    foreach (DataRow row in PersonalSetting.Rows)
                    {
                        API.Services.Contracts.PersonalDefaultSettings Setting = new API.Services.Contracts.PersonalDefaultSettings();

                        Setting.AltCcy = row["AltCcy"].ToString();
                        Setting.BANK_STAFF_YN = row["BANK_STAFF_YN"].ToString();
                        Setting.Book = row["Book"].ToString();
                        Setting.BookID = Convert.ToInt32(row["BookID"]);
                        Setting.CustomerName = row["CustomerName"].ToString();
                        Setting.DealerId = Convert.ToInt32(row["DealerId"]);
                        // Column labels containing spaces, such as "Dealing RM", are looked up by
                        // name and must exist in the result set, or the indexer throws
                        // ArgumentException into the catch.
                        Setting.Dealing_RM = row["Dealing RM"].ToString();
                        Setting.DepoCcy = row["DepoCcy"].ToString();
                        Setting.DocId = row["DocId"].ToString();
                        Setting.Notional = row["Notional"].ToString();
                        Setting.PAN = Convert.ToInt32(row["PAN"]);
                        Setting.ProductSubDate = row["ProductSubDate"].ToString();
                        Setting.RMBookName = row["RMBookName"].ToString();
                        Setting.StaffID = row["StaffID"].ToString();
                        Setting.Tenor = row["Tenor"].ToString();
                        Setting.Type = row["Type"].ToString();

                        // Appends to the list already on the response; this method never assigns
                        // Body itself.
                        Response.Body.Add(Setting);
                    }


                    // Get Footer
                    Trailer.Count = PersonalSetting.Rows.Count;
                    GetMessageFooterForSuccessful(ref Trailer);
                }
                else
                {
                    if (Result == PelroRio.Services.DCI.WR_DEALENTRY.Database_Transaction_Response.Db_No_Data)
                    {
                        GetMessageFooterForNoData(ref Trailer);
                    }
                }

                Response.Trailer = Trailer;
                return Response;
            }
            catch (Exception ex)
            {
                Response.Trailer = GetMessageFooterForException(ex, Request.Header.RequestID);
                return Response;
            }
            finally { oWeb_DCD_Deal_Entry = null; }
        }
        #endregion

        #region | Get Holiday Check

        /// <summary>
        /// Returns the holiday-check rows for Request.DateMode and the entity from the market-data
        /// service, copying every column as text. DB_Unsuccessful gets an Error trailer with reason
        /// "Unsuccessful", an empty response code and status false.
        /// </summary>
        public API.Services.Contracts.HolidayCheckResponse GetHolidayCheckDetails(API.Services.Contracts.HolidayCheckRequest Request)
        {
            PelroRio.Services.DCI.WR_MARKET.PELRORIO_WEBSRV_MarketData oPELRORIO_WEBSRV_MarketData = null;

            API.Services.Contracts.HolidayCheckResponse Response = new API.Services.Contracts.HolidayCheckResponse();

            try
            {
                oPELRORIO_WEBSRV_MarketData = new PelroRio.Services.DCI.WR_MARKET.PELRORIO_WEBSRV_MarketData();
                oPELRORIO_WEBSRV_MarketData.Url = GetServerName() + "DCDDealEntry/PELRORIO_WEBSRV_MarketData.asmx";

                Response.Header = Request.Header;

                // PelroRio_MessageFooter
                API.Services.Contracts.PelroRio_MessageFooter Trailer = new API.Services.Contracts.PelroRio_MessageFooter();
                API.Services.Contracts.PelroRio_MessageFooter Validate = ValidateHeaderRequest(ref Request.Header);

                if (Validate.ResponseStatus == false)
                {
                    Response.Header = Request.Header;
                    Response.Trailer = Validate;
                    return Response;
                }

                DataTable dt = new DataTable("Holiday");

                // DateMode goes first and the resolved entity id second; the table is filled by
                // ref.
                PelroRio.Services.DCI.WR_MARKET.Database_Transaction_Response Result = oPELRORIO_WEBSRV_MarketData.PELRORIO_WEBMTD_Get_Holiday_Check_Details(
                                                                                                                                                Request.DateMode,
                                                                                                                                                Request.Header.EntityID.ToString(),
                                                                                                                                                ref dt);

                Trailer.ResponseGeneratedAt = GetUTCFormatDate();

                List<API.Services.Contracts.HolidayCheckInfo> Body = new List<API.Services.Contracts.HolidayCheckInfo>();

                if (Result == PelroRio.Services.DCI.WR_MARKET.Database_Transaction_Response.Db_Successful)
                {
                    // Process Body
                    foreach (DataRow row in dt.Rows)
                    {
                        API.Services.Contracts.HolidayCheckInfo HolidayCheck = new API.Services.Contracts.HolidayCheckInfo();

                        HolidayCheck.ACY_HOL = row["ACY_HOL"].ToString();
                        HolidayCheck.DateMode = row["DateMode"].ToString();
                        HolidayCheck.DCY_HOL = row["DCY_HOL"].ToString();
                        HolidayCheck.Direction = row["Direction"].ToString();
                        HolidayCheck.LCY_HOL = row["LCY_HOL"].ToString();
                        HolidayCheck.LCY_WeekEnd_HOL = row["LCY_WeekEnd_HOL"].ToString();
                        HolidayCheck.WeekEnd_Direction = row["WeekEnd_Direction"].ToString();

                        Body.Add(HolidayCheck);
                    }
                    Response.Body = Body;

                    // Get Footer
                    Trailer.Count = dt.Rows.Count;
                    GetMessageFooterForSuccessful(ref Trailer);
                }
                else
                {
                    if (Result == PelroRio.Services.DCI.WR_MARKET.Database_Transaction_Response.Db_No_Data)
                    {
                        GetMessageFooterForNoData(ref Trailer);
                    }
                    else
                    {
                        // Only reached for DB_Unsuccessful; other unexpected statuses leave the
                        // trailer with its timestamp alone.
                        if (Result == PelroRio.Services.DCI.WR_MARKET.Database_Transaction_Response.DB_Unsuccessful)
                        {
                            Trailer.Count = 0;
                            Trailer.ResponseCode = "";
                            Trailer.ResponseStatus = false;
                            Trailer.FailedReason = "Unsuccessful";
                            Trailer.FailedReasonType = API.Services.Contracts.FailedReasonType.Error.ToString();
                        }
                    }
                }

                Response.Trailer = Trailer;
                return Response;
            }
            catch (Exception ex)
            {
                Response.Trailer = GetMessageFooterForException(ex, Request.Header.RequestID);
                return Response;
            }
            finally { oPELRORIO_WEBSRV_MarketData = null; }
        }
        #endregion

        #region | Get Exception Details

        /// <summary>
        /// Runs the deal-entry exception check for a prospective deal and returns three strings
        /// from it: Return_MessageReason, Return_msg and Return_Password. They are copied only on
        /// Db_Successful; on other statuses the response fields keep their defaults.
        /// </summary>
        public API.Services.Contracts.ExceptionResponse GetExceptionDetails(API.Services.Contracts.ExceptionRequest Request)
        {
            PelroRio.Services.DCI.WR_DEALENTRY.Web_DCD_Deal_Entry oWeb_DCD_Deal_Entry = null;

            API.Services.Contracts.ExceptionResponse Response = new API.Services.Contracts.ExceptionResponse();
            string Return_MessageReason = null;
            string Return_Password = null;
            string Return_msg = null;
            try
            {
                oWeb_DCD_Deal_Entry = new PelroRio.Services.DCI.WR_DEALENTRY.Web_DCD_Deal_Entry();
                oWeb_DCD_Deal_Entry.Url = GetServerName() + "Web_DCDDealEntry/Web_DCD_Deal_Entry.asmx";

                Response.Header = Request.Header;

                // PelroRio_MessageFooter
                API.Services.Contracts.PelroRio_MessageFooter Trailer = new API.Services.Contracts.PelroRio_MessageFooter();
                API.Services.Contracts.PelroRio_MessageFooter Validate = ValidateHeaderRequest(ref Request.Header);

                if (Validate.ResponseStatus == false)
                {
                    Response.Header = Request.Header;
                    Response.Trailer = Validate;
                    return Response;
                }

                // The deal fields and customer details come from the body, with the resolved
                // entity id, the literal false, the capture-by-product flag and the product code
                // after them. The three return strings come back by ref.
                PelroRio.Services.DCI.WR_DEALENTRY.Database_Transaction_Response Result = oWeb_DCD_Deal_Entry.DB_GET_Exceptions(
                                                                                                                Request.Body.DepoCcy,
                                                                                                                Request.Body.AltCcy,
                                                                                                                Request.Body.Notional,
                                                                                                                Request.Body.Tenor,
                                                                                                                Request.Body.CalculatedYield,
                                                                                                                Request.Body.EnteredDelta,
                                                                                                                Request.Body.BookName,
                                                                                                                Request.Body.DealerName,
                                                                                                                Request.Body.CustomerName,
                                                                                                                Request.Body.CustomerGroup,
                                                                                                                Request.Body.CustomerType,
                                                                                                                Request.Header.EntityID.ToString(),
                                                                                                                Request.Body.Accredited_Investor_YN,
                                                                                                                false,
                                                                                                                Request.Body.DCDDEN_CaptureExceptionsByProduct,
                                                                                                                Request.Header.ProductCode,
                                                                                                                ref Return_MessageReason,
                                                                                                                ref Return_Password,
                                                                                                                ref Return_msg);

                Trailer.ResponseGeneratedAt = GetUTCFormatDate();

                if (Result == PelroRio.Services.DCI.WR_DEALENTRY.Database_Transaction_Response.Db_Successful)
                {
                    List<API.Services.Contracts.HolidayCheckInfo> Body = new List<API.Services.Contracts.HolidayCheckInfo>();

                    // The three outputs are copied together on success only.
                    Response.Return_MessageReason = Return_MessageReason;
                    Response.Return_msg = Return_msg;
                    Response.Return_Password = Return_Password;

                    // Get Footer
                    Trailer.Count = 1;
                    GetMessageFooterForSuccessful(ref Trailer);
                }
                else
                {
                    if (Result == PelroRio.Services.DCI.WR_DEALENTRY.Database_Transaction_Response.Db_No_Data)
                    {
                        GetMessageFooterForNoData(ref Trailer);
                    }
                    else
                    {
                        if (Result == PelroRio.Services.DCI.WR_DEALENTRY.Database_Transaction_Response.DB_Unsuccessful)
                        {
                            Trailer.Count = 0;
                            Trailer.ResponseCode = "";
                            Trailer.ResponseStatus = false;
                            Trailer.FailedReason = "Unsuccessful";
                            Trailer.FailedReasonType = API.Services.Contracts.FailedReasonType.Error.ToString();
                        }
                    }
                }

                Response.Trailer = Trailer;
                return Response;
            }
            catch (Exception ex)
            {
                Response.Trailer = GetMessageFooterForException(ex, Request.Header.RequestID);
                return Response;
            }
            finally { oWeb_DCD_Deal_Entry = null; }
        }
        #endregion

        #region | Fetch Ecah Entity Product Value Days

        /// <summary>
        /// Lists the tradable value days for Request.CurrencyPair and the entity from the
        /// static-data service, one EntityMemberMapInfo per Member_ID. GetDRTradableValueDaysList
        /// returns comparable rows from APIFunction together with a default value day.
        /// </summary>
        public API.Services.Contracts.EntityMemberMapResponse GetTradableValueDaysList(API.Services.Contracts.DRTradableValueDaysRequest Request)
        {
            PelroRio.Services.DCI.WR_STATIC.PELRORIO_WEBSRV_StaticData oPELRORIO_WEBSRV_StaticData = null;

            API.Services.Contracts.EntityMemberMapResponse Response = new API.Services.Contracts.EntityMemberMapResponse();

            try
            {
                oPELRORIO_WEBSRV_StaticData = new PelroRio.Services.DCI.WR_STATIC.PELRORIO_WEBSRV_StaticData();
                oPELRORIO_WEBSRV_StaticData.Url = GetServerName() + "DCDDealEntry/PELRORIO_WEBSRV_StaticData.asmx";

                Response.Header = Request.Header;

                // Footer
                API.Services.Contracts.PelroRio_MessageFooter Trailer = new API.Services.Contracts.PelroRio_MessageFooter();
                API.Services.Contracts.PelroRio_MessageFooter Validate = ValidateHeaderRequest(ref Request.Header);

                if (Validate.ResponseStatus == false)
                {
                    Response.Header = Request.Header;
                    Response.Trailer = Validate;
                    return Response;
                }

                DataTable dt = new DataTable("TRADE");

                List<API.Services.Contracts.EntityMemberMapInfo> Body = new List<API.Services.Contracts.EntityMemberMapInfo>();

                PelroRio.Services.DCI.WR_STATIC.Database_Transaction_Response Result = oPELRORIO_WEBSRV_StaticData.PELRORIO_WEBMTD_GetTradableValueDaysList(
                                                                                                                                                Request.Header.EntityID.ToString(),
                                                                                                                                                Request.CurrencyPair,
                                                                                                                                                ref dt);

                Trailer.ResponseGeneratedAt = GetUTCFormatDate();

                // Process Body
                if (Result == PelroRio.Services.DCI.WR_STATIC.Database_Transaction_Response.Db_Successful)
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        // Only Member_ID is read from each row, as text.
                        Body.Add(new API.Services.Contracts.EntityMemberMapInfo(
                                                                                    row["Member_ID"].ToString()
                                                                                )
                                );
                    }
                    Response.Body = Body;

                    // Get Footer
                    Trailer.Count = dt.Rows.Count;
                    GetMessageFooterForSuccessful(ref Trailer);
                }
                else
                {
                    if (Result == PelroRio.Services.DCI.WR_STATIC.Database_Transaction_Response.Db_No_Data)
                    {
                        GetMessageFooterForNoData(ref Trailer);
                    }
                }

                Response.Trailer = Trailer;
                return Response;
            }
            catch (Exception ex)
            {
                Response.Trailer = GetMessageFooterForException(ex, Request.Header.RequestID);
                return Response;
            }
            finally { oPELRORIO_WEBSRV_StaticData = null; }
        }
        #endregion

        #region | Get LRC Based RM Mappings

        /// <summary>
        /// Lists dealer ids and RM names from PELRORIO_WEBMTD_Fill_LRC_Base_Main_RM, appending them
        /// to the list Response.Body already holds. The resolved entity id is sent twice, in the
        /// second and fourth positions, next to the multi-entity flag, login and entity code.
        /// </summary>
        public API.Services.Contracts.LRCBasedRelManagerResponse GetLRCRMDetails(API.Services.Contracts.RelManagerRequest Request)
        {
            PelroRio.Services.DCI.WR_STATIC.PELRORIO_WEBSRV_StaticData oPELRORIO_WEBSRV_StaticData = null;

            API.Services.Contracts.LRCBasedRelManagerResponse Response = new API.Services.Contracts.LRCBasedRelManagerResponse();

            try
            {
                oPELRORIO_WEBSRV_StaticData = new PelroRio.Services.DCI.WR_STATIC.PELRORIO_WEBSRV_StaticData();
                oPELRORIO_WEBSRV_StaticData.Url = GetServerName() + "DCDDealEntry/PELRORIO_WEBSRV_StaticData.asmx";

                Response.Header = Request.Header;

                // Footer
                API.Services.Contracts.PelroRio_MessageFooter Trailer = new API.Services.Contracts.PelroRio_MessageFooter();
                API.Services.Contracts.PelroRio_MessageFooter Validate = ValidateHeaderRequest(ref Request.Header);

                if (Validate.ResponseStatus == false)
                {
                    Response.Header = Request.Header;
                    Response.Trailer = Validate;
                    return Response;
                }

                DataTable dt = new DataTable("RM");

                PelroRio.Services.DCI.WR_STATIC.Database_Transaction_Response Result = oPELRORIO_WEBSRV_StaticData.PELRORIO_WEBMTD_Fill_LRC_Base_Main_RM(
                                                                                                    Request.CFG_EnableMultiEntity,
                                                                                                    Request.Header.EntityID.ToString(),
                                                                                                    Request.Header.LoginID,
                                                                                                    Request.Header.EntityID.ToString(),
                                                                                                    Request.Header.EntityCode,
                                                                                                    ref dt);

                Trailer.ResponseGeneratedAt = GetUTCFormatDate();

                // Process Body
                if (Result == PelroRio.Services.DCI.WR_STATIC.Database_Transaction_Response.Db_Successful)
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        API.Services.Contracts.LRC_RM dtRel = new API.Services.Contracts.LRC_RM();

                        // DealerId uses Convert.ToInt32 on the cell, so a NULL throws into the
                        // catch; the name maps from Rel_Manager_Name.
                        dtRel.DealerID = Convert.ToInt32(row["DealerId"]);
                        dtRel.DealerName = row["Rel_Manager_Name"].ToString();

                        // Appends to the existing Body list; Body is never assigned here.
                        Response.Body.Add(dtRel);
                    }

                    // Get Footer
                    Trailer.Count = dt.Rows.Count;
                    GetMessageFooterForSuccessful(ref Trailer);
                }
                else
                {
                    if (Result == PelroRio.Services.DCI.WR_STATIC.Database_Transaction_Response.Db_No_Data)
                    {
                        GetMessageFooterForNoData(ref Trailer);
                    }
                }

                Response.Trailer = Trailer;
                return Response;
            }
            catch (Exception ex)
            {
                Response.Trailer = GetMessageFooterForException(ex, Request.Header.RequestID);
                return Response;
            }
            finally { oPELRORIO_WEBSRV_StaticData = null; }
        }

        #endregion

        #region | Get NLRC Based RM Mappings

        /// <summary>
        /// Lists the RMs of the entity from PELRORIO_WEBMTD_Get_NLRC_RMDetails, adding phone
        /// number, book and staff id to id and name. The two arguments after the entity id are sent
        /// empty.
        /// </summary>
        public API.Services.Contracts.NLRCBasedRelManagerResponse GetNLRCRMDetails(API.Services.Contracts.RelManagerRequest Request)
        {
            PelroRio.Services.DCI.WR_STATIC.PELRORIO_WEBSRV_StaticData oPELRORIO_WEBSRV_StaticData = null;

            API.Services.Contracts.NLRCBasedRelManagerResponse Response = new API.Services.Contracts.NLRCBasedRelManagerResponse();

            try
            {
                oPELRORIO_WEBSRV_StaticData = new PelroRio.Services.DCI.WR_STATIC.PELRORIO_WEBSRV_StaticData();
                oPELRORIO_WEBSRV_StaticData.Url = GetServerName() + "DCDDealEntry/PELRORIO_WEBSRV_StaticData.asmx";

                Response.Header = Request.Header;

                // Footer
                API.Services.Contracts.PelroRio_MessageFooter Trailer = new API.Services.Contracts.PelroRio_MessageFooter();
                API.Services.Contracts.PelroRio_MessageFooter Validate = ValidateHeaderRequest(ref Request.Header);

                if (Validate.ResponseStatus == false)
                {
                    Response.Header = Request.Header;
                    Response.Trailer = Validate;
                    return Response;
                }

                DataTable dt = new DataTable("RM");

                PelroRio.Services.DCI.WR_STATIC.Database_Transaction_Response Result = oPELRORIO_WEBSRV_StaticData.PELRORIO_WEBMTD_Get_NLRC_RMDetails(
                                                                                                                        Request.Header.EntityID.ToString(),
                                                                                                                        "",
                                                                                                                        "",
                                                                                                                        ref dt);

                Trailer.ResponseGeneratedAt = GetUTCFormatDate();

                // Process Body
                if (Result == PelroRio.Services.DCI.WR_STATIC.Database_Transaction_Response.Db_Successful)
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        API.Services.Contracts.NLRC_RM dtRel = new API.Services.Contracts.NLRC_RM();

                        // The columns carry display-style labels with spaces, such as "Phone No"
                        // and "Staff Id", which must exist in the result or the indexer throws.
                        dtRel.DealerID = Convert.ToInt32(row["ID"]);
                        dtRel.DealerName = row["Name"].ToString();
                        dtRel.PhoneNumber = row["Phone No"].ToString();
                        dtRel.BookName = row["Book"].ToString();
                        dtRel.StaffID = row["Staff Id"].ToString();

                        Response.Body.Add(dtRel);
                    }

                    // Get Footer
                    Trailer.Count = dt.Rows.Count;
                    GetMessageFooterForSuccessful(ref Trailer);
                }
                else
                {
                    if (Result == PelroRio.Services.DCI.WR_STATIC.Database_Transaction_Response.Db_No_Data)
                    {
                        GetMessageFooterForNoData(ref Trailer);
                    }
                }

                Response.Trailer = Trailer;
                return Response;
            }
            catch (Exception ex)
            {
                Response.Trailer = GetMessageFooterForException(ex, Request.Header.RequestID);
                return Response;
            }
            finally { oPELRORIO_WEBSRV_StaticData = null; }
        }

        #endregion

        #region | Get Data From First Row of DataTable From Several Stored Procedures

        /// <summary>
        /// Calls the same deal-entry method as GetDefaultPersonalSettings but returns a single
        /// AllDefaultPersonalSetting with fewer fields. Response.Body is overwritten on each row,
        /// so with several rows the body holds the last one while Count reports them all.
        /// </summary>
        public API.Services.Contracts.AllDefaultPersonalSettingResponse GetAllDefaultPersonalSettingsInfo(API.Services.Contracts.PersonalSettingRequest Request)
        {
            PelroRio.Services.DCI.WR_DEALENTRY.Web_DCD_Deal_Entry oWeb_DCD_Deal_Entry = null;

            API.Services.Contracts.AllDefaultPersonalSettingResponse Response = new API.Services.Contracts.AllDefaultPersonalSettingResponse();

            try
            {
                oWeb_DCD_Deal_Entry = new PelroRio.Services.DCI.WR_DEALENTRY.Web_DCD_Deal_Entry();
                oWeb_DCD_Deal_Entry.Url = GetServerName() + "Web_DCDDealEntry/Web_DCD_Deal_Entry.asmx";

                // Header
                Response.Header = Request.Header;

                // Footer
                API.Services.Contracts.PelroRio_MessageFooter Trailer = new API.Services.Contracts.PelroRio_MessageFooter();
                API.Services.Contracts.PelroRio_MessageFooter Validate = ValidateHeaderRequest(ref Request.Header);

                if (Validate.ResponseStatus == false)
                {
                    Response.Header = Request.Header;
                    Response.Trailer = Validate;
                    return Response;
                }

                DataTable PersonalSetting = new DataTable("PersonalSetting");

                PelroRio.Services.DCI.WR_DEALENTRY.Database_Transaction_Response Result = oWeb_DCD_Deal_Entry.DB_Get_DefaultPersonalSettingsInfo(
                                                                                                    Request.Header.EntityID.ToString(),
                                                                                                    Request.Header.LoginID,
                                                                                                    Request.ObjectName,
                                                                                                    ref PersonalSetting);


                Trailer.ResponseGeneratedAt = GetUTCFormatDate();

                // Process Body
                if (Result == PelroRio.Services.DCI.WR_DEALENTRY.Database_Transaction_Response.Db_Successful)
                {
                    foreach (DataRow row in PersonalSetting.Rows)
                    {
                        API.Services.Contracts.AllDefaultPersonalSetting Setting = new API.Services.Contracts.AllDefaultPersonalSetting();

                        Setting.AltCcy = row["AltCcy"].ToString();
                        Setting.Book = row["Book"].ToString();
                        Setting.BookID = Convert.ToInt32(row["BookID"]);
                        Setting.CustomerName = row["CustomerName"].ToString();
                        Setting.DealerId = Convert.ToInt32(row["DealerId"]);
                        Setting.DealingRM = row["Dealing RM"].ToString();
                        Setting.DepoCcy = row["DepoCcy"].ToString();
                        Setting.Notional = row["Notional"].ToString();
                        Setting.PAN = Convert.ToInt32(row["PAN"]);
                        Setting.Tenor = row["Tenor"].ToString();

                        // Each iteration replaces the previous assignment; with no rows under a
                        // success status, Body keeps its constructed value.
                        Response.Body = Setting;
                    }


                    // Get Footer
                    Trailer.Count = PersonalSetting.Rows.Count;
                    GetMessageFooterForSuccessful(ref Trailer);
                }
                else
                {
                    if (Result == PelroRio.Services.DCI.WR_DEALENTRY.Database_Transaction_Response.Db_No_Data)
                    {
                        GetMessageFooterForNoData(ref Trailer);
                    }
                }

                Response.Trailer = Trailer;
                return Response;
            }
            catch (Exception ex)
            {
                Response.Trailer = GetMessageFooterForException(ex, Request.Header.RequestID);
                return Response;
            }
            finally { oWeb_DCD_Deal_Entry = null; }
        }
        #endregion

        #region | Get Book Details

        /// <summary>
        /// Lists book ids and names for the entity, with the two middle arguments sent empty. Here
        /// the timestamp is set before the service call; the success and no-data helpers re-stamp
        /// it, so only other statuses keep this earlier time.
        /// </summary>
        public API.Services.Contracts.BookResponse GetBookDetails(API.Services.Contracts.BookRequest Request)
        {
            PelroRio.Services.DCI.WR_STATIC.PELRORIO_WEBSRV_StaticData oPELRORIO_WEBSRV_StaticData = null;

            API.Services.Contracts.BookResponse Response = new API.Services.Contracts.BookResponse();

            try
            {
                oPELRORIO_WEBSRV_StaticData = new PelroRio.Services.DCI.WR_STATIC.PELRORIO_WEBSRV_StaticData();
                oPELRORIO_WEBSRV_StaticData.Url = GetServerName() + "DCDDealEntry/PELRORIO_WEBSRV_StaticData.asmx";

                // Header
                Response.Header = Request.Header;

                // Footer
                API.Services.Contracts.PelroRio_MessageFooter Trailer = new API.Services.Contracts.PelroRio_MessageFooter();
                API.Services.Contracts.PelroRio_MessageFooter Validate = ValidateHeaderRequest(ref Request.Header);

                if (Validate.ResponseStatus == false)
                {
                    Response.Header = Request.Header;
                    Response.Trailer = Validate;
                    return Response;
                }

                // Stamped before the back-end call, unlike most methods, which stamp after it
                // returns.
                Trailer.ResponseGeneratedAt = GetUTCFormatDate();

                DataTable BookDetails = new DataTable("BookDetails");

                PelroRio.Services.DCI.WR_STATIC.Database_Transaction_Response Result = oPELRORIO_WEBSRV_StaticData.PELRORIO_WEBMTD_GetBookDetails(
                                                                                                                            Request.Header.EntityID.ToString(),
                                                                                                                            "",
                                                                                                                            "",
                                                                                                                            ref BookDetails);

                if (Result == PelroRio.Services.DCI.WR_STATIC.Database_Transaction_Response.Db_Successful)
                {
                    List<API.Services.Contracts.BookInfo> BookInfo = new List<API.Services.Contracts.BookInfo>(); ;

                    foreach (DataRow row in BookDetails.Rows)
                    {
                        API.Services.Contracts.BookInfo BData = new API.Services.Contracts.BookInfo();

                        BData.BookID = Convert.ToInt32(row["BookID"]);
                        BData.BookName = row["BookName"].ToString();

                        BookInfo.Add(BData);
                    }

                    Response.Body = BookInfo;

                    //Trailer
                    Trailer.Count = BookDetails.Rows.Count;
                    GetMessageFooterForSuccessful(ref Trailer);
                }
                else
                {
                    if (Result == PelroRio.Services.DCI.WR_STATIC.Database_Transaction_Response.Db_No_Data)
                    {
                        GetMessageFooterForNoData(ref Trailer);
                    }
                }

                Response.Trailer = Trailer;
                return Response;
            }
            catch (Exception ex)
            {
                Response.Trailer = GetMessageFooterForException(ex, Request.Header.RequestID);
                return Response;
            }
            finally { oPELRORIO_WEBSRV_StaticData = null; }
        }
        #endregion

        #region | Get Rel Manager (Staff added)

        /// <summary>
        /// Lists dealing RMs of the entity as id and name pairs from PELRORIO_WEBMTD_GetDealingRM.
        /// The table variable is named BookDetails but holds RM rows.
        /// </summary>
        public API.Services.Contracts.RMResponse GetDealingRM(API.Services.Contracts.RMRequest Request)
        {
            PelroRio.Services.DCI.WR_STATIC.PELRORIO_WEBSRV_StaticData oPELRORIO_WEBSRV_StaticData = null;

            API.Services.Contracts.RMResponse Response = new API.Services.Contracts.RMResponse();

            try
            {
                oPELRORIO_WEBSRV_StaticData = new PelroRio.Services.DCI.WR_STATIC.PELRORIO_WEBSRV_StaticData();
                oPELRORIO_WEBSRV_StaticData.Url = GetServerName() + "DCDDealEntry/PELRORIO_WEBSRV_StaticData.asmx";

                // Header
                Response.Header = Request.Header;

                // Footer
                API.Services.Contracts.PelroRio_MessageFooter Trailer = new API.Services.Contracts.PelroRio_MessageFooter();
                API.Services.Contracts.PelroRio_MessageFooter Validate = ValidateHeaderRequest(ref Request.Header);

                if (Validate.ResponseStatus == false)
                {
                    Response.Header = Request.Header;
                    Response.Trailer = Validate;
                    return Response;
                }

                DataTable BookDetails = new DataTable("RMDetails");

                PelroRio.Services.DCI.WR_STATIC.Database_Transaction_Response Result = oPELRORIO_WEBSRV_StaticData.PELRORIO_WEBMTD_GetDealingRM(
                                                                                                                            Request.Header.EntityID.ToString(),
                                                                                                                            "",
                                                                                                                            "",
                                                                                                                            ref BookDetails);

                Trailer.ResponseGeneratedAt = GetUTCFormatDate();

                if (Result == PelroRio.Services.DCI.WR_STATIC.Database_Transaction_Response.Db_Successful)
                {
                    List<API.Services.Contracts.RelManager> BookInfo = new List<API.Services.Contracts.RelManager>(); ;

                    foreach (DataRow row in BookDetails.Rows)
                    {
                        API.Services.Contracts.RelManager BData = new API.Services.Contracts.RelManager();

                        BData.DealerID = Convert.ToInt32(row["DealerID"]);
                        BData.DealerName = row["DealerName"].ToString();

                        BookInfo.Add(BData);
                    }

                    Response.Body = BookInfo;

                    //Trailer
                    Trailer.Count = BookDetails.Rows.Count;
                    GetMessageFooterForSuccessful(ref Trailer);
                }
                else
                {
                    if (Result == PelroRio.Services.DCI.WR_STATIC.Database_Transaction_Response.Db_No_Data)
                    {
                        GetMessageFooterForNoData(ref Trailer);
                    }
                }

                Response.Trailer = Trailer;
                return Response;
            }
            catch (Exception ex)
            {
                Response.Trailer = GetMessageFooterForException(ex, Request.Header.RequestID);
                return Response;
            }
            finally { oPELRORIO_WEBSRV_StaticData = null; }
        }
        #endregion

        #region | Get Rel Manager Details (Staff Name added)

        /// <summary>
        /// Extends GetDealingRM with phone, book and staff id, passing the group-mapping flag,
        /// login and store id from the request. It returns the same RMResponse type, so both fill
        /// RelManager items; GetDealingRM leaves the extra fields unset.
        /// </summary>
        public API.Services.Contracts.RMResponse GetDealingRMDetails(API.Services.Contracts.RMDetailsRequest Request)
        {
            PelroRio.Services.DCI.WR_STATIC.PELRORIO_WEBSRV_StaticData oPELRORIO_WEBSRV_StaticData = null;

            API.Services.Contracts.RMResponse Response = new API.Services.Contracts.RMResponse();

            try
            {
                oPELRORIO_WEBSRV_StaticData = new PelroRio.Services.DCI.WR_STATIC.PELRORIO_WEBSRV_StaticData();
                oPELRORIO_WEBSRV_StaticData.Url = GetServerName() + "DCDDealEntry/PELRORIO_WEBSRV_StaticData.asmx";

                // Header
                Response.Header = Request.Header;

                // Footer
                API.Services.Contracts.PelroRio_MessageFooter Trailer = new API.Services.Contracts.PelroRio_MessageFooter();
                API.Services.Contracts.PelroRio_MessageFooter Validate = ValidateHeaderRequest(ref Request.Header);

                if (Validate.ResponseStatus == false)
                {
                    Response.Header = Request.Header;
                    Response.Trailer = Validate;
                    return Response;
                }

                DataTable BookDetails = new DataTable("RMDetails");

                // CFG_EnableGroupBasedMapping and CFG_StoreID come from the request, not from
                // configuration, and the two empty arguments sit between the login and the store
                // id.
                PelroRio.Services.DCI.WR_STATIC.Database_Transaction_Response Result = oPELRORIO_WEBSRV_StaticData.PELRORIO_WEBMTD_GetDealingRMDetails(
                                                                                                                            Request.Header.EntityID.ToString(),
                                                                                                                            Request.CFG_EnableGroupBasedMapping,
                                                                                                                            Request.Header.LoginID,
                                                                                                                            "",
                                                                                                                            "",
                                                                                                                            Request.CFG_StoreID,
                                                                                                                            ref BookDetails);

                Trailer.ResponseGeneratedAt = GetUTCFormatDate();

                if (Result == PelroRio.Services.DCI.WR_STATIC.Database_Transaction_Response.Db_Successful)
                {
                    List<API.Services.Contracts.RelManager> BookInfo = new List<API.Services.Contracts.RelManager>(); ;

                    foreach (DataRow row in BookDetails.Rows)
                    {
                        API.Services.Contracts.RelManager BData = new API.Services.Contracts.RelManager();

                        // Columns here are "ID", "Name", "Phone No", "Book" and "Staff ID", not
                        // the DealerID/DealerName labels GetDealingRM reads.
                        BData.DealerID = Convert.ToInt32(row["ID"]);
                        BData.DealerName = row["Name"].ToString();
                        BData.PhoneNumber = row["Phone No"].ToString();
                        BData.BookName = row["Book"].ToString();
                        BData.StaffID = row["Staff ID"].ToString();

                        BookInfo.Add(BData);
                    }

                    Response.Body = BookInfo;

                    //Trailer
                    Trailer.Count = BookDetails.Rows.Count;
                    GetMessageFooterForSuccessful(ref Trailer);
                }
                else
                {
                    if (Result == PelroRio.Services.DCI.WR_STATIC.Database_Transaction_Response.Db_No_Data)
                    {
                        GetMessageFooterForNoData(ref Trailer);
                    }
                }

                Response.Trailer = Trailer;
                return Response;
            }
            catch (Exception ex)
            {
                Response.Trailer = GetMessageFooterForException(ex, Request.Header.RequestID);
                return Response;
            }
            finally { oPELRORIO_WEBSRV_StaticData = null; }
        }
        #endregion

        #region | Get Default Book And UserName

        /// <summary>
        /// Looks up the default book and RM for Request.CustomerID and returns them as RelManager
        /// items carrying dealer and book ids and names.
        /// </summary>
        public API.Services.Contracts.RMResponse GetDefaultBookAndRMByCustomerID(API.Services.Contracts.CustomerIDRequest Request)
        {
            PelroRio.Services.DCI.WR_STATIC.PELRORIO_WEBSRV_StaticData oPELRORIO_WEBSRV_StaticData = null;

            API.Services.Contracts.RMResponse Response = new API.Services.Contracts.RMResponse();

            try
            {
                oPELRORIO_WEBSRV_StaticData = new PelroRio.Services.DCI.WR_STATIC.PELRORIO_WEBSRV_StaticData();
                oPELRORIO_WEBSRV_StaticData.Url = GetServerName() + "DCDDealEntry/PELRORIO_WEBSRV_StaticData.asmx";

                // Header
                Response.Header = Request.Header;

                // Footer
                API.Services.Contracts.PelroRio_MessageFooter Trailer = new API.Services.Contracts.PelroRio_MessageFooter();
                API.Services.Contracts.PelroRio_MessageFooter Validate = ValidateHeaderRequest(ref Request.Header);

                if (Validate.ResponseStatus == false)
                {
                    Response.Header = Request.Header;
                    Response.Trailer = Validate;
                    return Response;
                }

                DataTable BookDetails = new DataTable("RMDetails");

                PelroRio.Services.DCI.WR_STATIC.Database_Transaction_Response Result = oPELRORIO_WEBSRV_StaticData.PELRORIO_WEBMTD_GetDefault_Book_and_RM(
                                                                                                                            Request.CustomerID.ToString(),
                                                                                                                            ref BookDetails);

                Trailer.ResponseGeneratedAt = GetUTCFormatDate();

                if (Result == PelroRio.Services.DCI.WR_STATIC.Database_Transaction_Response.Db_Successful)
                {
                    List<API.Services.Contracts.RelManager> BookInfo = new List<API.Services.Contracts.RelManager>(); ;

                    foreach (DataRow row in BookDetails.Rows)
                    {
                        API.Services.Contracts.RelManager BData = new API.Services.Contracts.RelManager();

                        BData.DealerID = Convert.ToInt32(row["DealerID"]);
                        BData.DealerName = row["DealerName"].ToString();
                        BData.BookName = row["BookName"].ToString();
                        // BookId is converted through ToString, so a NULL gives an empty string
                        // and Convert.ToInt32 throws FormatException. DealerID is converted from
                        // the cell directly and throws InvalidCastException for NULL. Either way
                        // the catch takes over.
                        BData.BookID = Convert.ToInt32(row["BookId"].ToString());

                        BookInfo.Add(BData);
                    }

                    Response.Body = BookInfo;

                    //Trailer
                    Trailer.Count = BookDetails.Rows.Count;
                    GetMessageFooterForSuccessful(ref Trailer);
                }
                else
                {
                    if (Result == PelroRio.Services.DCI.WR_STATIC.Database_Transaction_Response.Db_No_Data)
                    {
                        GetMessageFooterForNoData(ref Trailer);
                    }
                }

                Response.Trailer = Trailer;
                return Response;
            }
            catch (Exception ex)
            {
                Response.Trailer = GetMessageFooterForException(ex, Request.Header.RequestID);
                return Response;
            }
            finally { oPELRORIO_WEBSRV_StaticData = null; }
        }
        #endregion

        #region | Get Customer Product Subscription

        /// <summary>
        /// Lists the product subscriptions of Request.CustomerID, with agreement date, product,
        /// subscribing staff id, subscription time and the Y/N flag, all as text.
        /// </summary>
        public API.Services.Contracts.CustomerProductSubscriptionResponse GetCustomerProductSubscription(API.Services.Contracts.CustomerIDRequest Request)
        {
            PelroRio.Services.DCI.WR_STATIC.PELRORIO_WEBSRV_StaticData oPELRORIO_WEBSRV_StaticData = null;

            API.Services.Contracts.CustomerProductSubscriptionResponse Response = new API.Services.Contracts.CustomerProductSubscriptionResponse();

            try
            {
                oPELRORIO_WEBSRV_StaticData = new PelroRio.Services.DCI.WR_STATIC.PELRORIO_WEBSRV_StaticData();
                oPELRORIO_WEBSRV_StaticData.Url = GetServerName() + "DCDDealEntry/PELRORIO_WEBSRV_StaticData.asmx";

                // Header
                Response.Header = Request.Header;

                // Footer
                API.Services.Contracts.PelroRio_MessageFooter Trailer = new API.Services.Contracts.PelroRio_MessageFooter();
                API.Services.Contracts.PelroRio_MessageFooter Validate = ValidateHeaderRequest(ref Request.Header);

                if (Validate.ResponseStatus == false)
                {
                    Response.Header = Request.Header;
                    Response.Trailer = Validate;
                    return Response;
                }

                DataTable BookDetails = new DataTable("CP");

                PelroRio.Services.DCI.WR_STATIC.Database_Transaction_Response Result = oPELRORIO_WEBSRV_StaticData.PELRORIO_WEBMTD_GetCustomerProductSubscription(
                                                                                                                            Request.CustomerID.ToString(),
                                                                                                                            ref BookDetails);

                Trailer.ResponseGeneratedAt = GetUTCFormatDate();

                if (Result == PelroRio.Services.DCI.WR_STATIC.Database_Transaction_Response.Db_Successful)
                {
                    List<API.Services.Contracts.CustomerProductSubscription> BookInfo = new List<API.Services.Contracts.CustomerProductSubscription>();

                    foreach (DataRow row in BookDetails.Rows)
                    {
                        API.Services.Contracts.CustomerProductSubscription BData = new API.Services.Contracts.CustomerProductSubscription();

                        // The column labels contain spaces, slashes and parentheses and are
                        // matched by name. The spelling Subcribed appears both in the label and in
                        // the property name.
                        BData.AgreementDate = row["Agreement Date"].ToString();
                        BData.Product = row["Product"].ToString();
                        BData.SubcribedByStaffID = row["Subcribed By (Bank Staff)"].ToString();
                        BData.SubscribedOn = row["Subscribed On"].ToString();
                        BData.SubscribedYN = row["Subscribed Y/N"].ToString();

                        BookInfo.Add(BData);
                    }

                    Response.Body = BookInfo;

                    //Trailer
                    Trailer.Count = BookDetails.Rows.Count;
                    GetMessageFooterForSuccessful(ref Trailer);
                }
                else
                {
                    if (Result == PelroRio.Services.DCI.WR_STATIC.Database_Transaction_Response.Db_No_Data)
                    {
                        GetMessageFooterForNoData(ref Trailer);
                    }
                }

                Response.Trailer = Trailer;
                return Response;
            }
            catch (Exception ex)
            {
                Response.Trailer = GetMessageFooterForException(ex, Request.Header.RequestID);
                return Response;
            }
            finally { oPELRORIO_WEBSRV_StaticData = null; }
        }
        #endregion

        #region | Get Option Cut DropDown

        /// <summary>
        /// Lists every option cut. The service call sends no entity or product, so the header only
        /// has to pass validation to receive the list.
        /// </summary>
        public API.Services.Contracts.OptionCutResponse GetOptionCutDetails(API.Services.Contracts.DefaultRequest Request)
        {
            PelroRio.Services.DCI.WR_STATIC.PELRORIO_WEBSRV_StaticData oPELRORIO_WEBSRV_StaticData = null;

            API.Services.Contracts.OptionCutResponse Response = new API.Services.Contracts.OptionCutResponse();

            try
            {
                oPELRORIO_WEBSRV_StaticData = new PelroRio.Services.DCI.WR_STATIC.PELRORIO_WEBSRV_StaticData();
                oPELRORIO_WEBSRV_StaticData.Url = GetServerName() + "DCDDealEntry/PELRORIO_WEBSRV_StaticData.asmx";

                // Header
                Response.Header = Request.Header;

                // Footer
                API.Services.Contracts.PelroRio_MessageFooter Trailer = new API.Services.Contracts.PelroRio_MessageFooter();
                API.Services.Contracts.PelroRio_MessageFooter Validate = ValidateHeaderRequest(ref Request.Header);

                if (Validate.ResponseStatus == false)
                {
                    Response.Header = Request.Header;
                    Response.Trailer = Validate;
                    return Response;
                }

                DataTable BookDetails = new DataTable("CP");

                PelroRio.Services.DCI.WR_STATIC.Database_Transaction_Response Result = oPELRORIO_WEBSRV_StaticData.PELRORIO_WEBMTD_GetOptionCut(ref BookDetails);

                Trailer.ResponseGeneratedAt = GetUTCFormatDate();

                if (Result == PelroRio.Services.DCI.WR_STATIC.Database_Transaction_Response.Db_Successful)
                {
                    List<API.Services.Contracts.OptionCut> BookInfo = new List<API.Services.Contracts.OptionCut>();

                    foreach (DataRow row in BookDetails.Rows)
                    {
                        API.Services.Contracts.OptionCut BData = new API.Services.Contracts.OptionCut();

                        BData.Option_Cut = row["Option_Cut"].ToString();

                        BookInfo.Add(BData);
                    }

                    Response.Body = BookInfo;

                    //Trailer
                    Trailer.Count = BookDetails.Rows.Count;
                    GetMessageFooterForSuccessful(ref Trailer);
                }
                else
                {
                    if (Result == PelroRio.Services.DCI.WR_STATIC.Database_Transaction_Response.Db_No_Data)
                    {
                        GetMessageFooterForNoData(ref Trailer);
                    }
                }

                Response.Trailer = Trailer;
                return Response;
            }
            catch (Exception ex)
            {
                Response.Trailer = GetMessageFooterForException(ex, Request.Header.RequestID);
                return Response;
            }
            finally { oPELRORIO_WEBSRV_StaticData = null; }
        }
        #endregion

        #region | Get Book From Login of Personal Settings

        /// <summary>
        /// Returns login, book and book id rows from the static-data personal settings query. The
        /// argument order here is ObjectName, LoginID, EntityID, whereas the deal-entry
        /// DB_Get_DefaultPersonalSettingsInfo takes EntityID, LoginID, ObjectName. Only Login, Book
        /// and BookID are set on each PersonalDefaultSettings.
        /// </summary>
        public API.Services.Contracts.PersonalSettingResponse GetBookLoginOfPersonalSettings(API.Services.Contracts.PersonalSettingRequest Request)
        {
            PelroRio.Services.DCI.WR_STATIC.PELRORIO_WEBSRV_StaticData oPELRORIO_WEBSRV_StaticData = null;

            API.Services.Contracts.PersonalSettingResponse Response = new API.Services.Contracts.PersonalSettingResponse();

            try
            {
                oPELRORIO_WEBSRV_StaticData = new PelroRio.Services.DCI.WR_STATIC.PELRORIO_WEBSRV_StaticData();
                oPELRORIO_WEBSRV_StaticData.Url = GetServerName() + "DCDDealEntry/PELRORIO_WEBSRV_StaticData.asmx";

                // Header
                Response.Header = Request.Header;

                // Footer
                API.Services.Contracts.PelroRio_MessageFooter Trailer = new API.Services.Contracts.PelroRio_MessageFooter();
                API.Services.Contracts.PelroRio_MessageFooter Validate = ValidateHeaderRequest(ref Request.Header);

                if (Validate.ResponseStatus == false)
                {
                    Response.Header = Request.Header;
                    Response.Trailer = Validate;
                    return Response;
                }

                DataTable BookDetails = new DataTable("CP");

                PelroRio.Services.DCI.WR_STATIC.Database_Transaction_Response Result = oPELRORIO_WEBSRV_StaticData.PELRORIO_WEBMTD_GetPersonalSettings(
                                                                                                                            Request.ObjectName,
                                                                                                                            Request.Header.LoginID,
                                                                                                                            Request.Header.EntityID.ToString(),
                                                                                                                            ref BookDetails);

                Trailer.ResponseGeneratedAt = GetUTCFormatDate();

                if (Result == PelroRio.Services.DCI.WR_STATIC.Database_Transaction_Response.Db_Successful)
                {
                    List<API.Services.Contracts.PersonalDefaultSettings> BookInfo = new List<API.Services.Contracts.PersonalDefaultSettings>();

                    foreach (DataRow row in BookDetails.Rows)
                    {
                        API.Services.Contracts.PersonalDefaultSettings BData = new API.Services.Contracts.PersonalDefaultSettings();

                        BData.Login = row["Login"].ToString();
                        BData.Book = row["Book"].ToString();
                        BData.BookID = Convert.ToInt32(row["BookID"]);

                        BookInfo.Add(BData);
                    }

                    Response.Body = BookInfo;

                    //Trailer
                    Trailer.Count = BookDetails.Rows.Count;
                    GetMessageFooterForSuccessful(ref Trailer);
                }
                else
                {
                    if (Result == PelroRio.Services.DCI.WR_STATIC.Database_Transaction_Response.Db_No_Data)
                    {
                        GetMessageFooterForNoData(ref Trailer);
                    }
                }

                Response.Trailer = Trailer;
                return Response;
            }
            catch (Exception ex)
            {
                Response.Trailer = GetMessageFooterForException(ex, Request.Header.RequestID);
                return Response;
            }
            finally { oPELRORIO_WEBSRV_StaticData = null; }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Every proxy URL is this value followed by a relative path, read from the WebServicePath
        /// app setting on each call. A missing key yields null, and string concatenation then gives
        /// just the relative path.
        /// </summary>
        private string GetServerName()
        {
            return WebConfigurationManager.AppSettings["WebServicePath"];
        }

        /// <summary>
        /// Checks a request header in three stages and returns a footer whose ResponseStatus says
        /// whether the caller may continue. EntityCode must resolve to a non-zero entity id, or
        /// code "201" is returned. ProductCode must resolve to a non-zero product id, or "202". The
        /// validator service must then accept the ids, login, product code, machine IP, request id
        /// and source system, or its own code and message are returned.
        /// </summary>
        private API.Services.Contracts.PelroRio_MessageFooter ValidateHeaderRequest(ref API.Services.Contracts.PelroRio_MessageHeader Header)
        {
            string ErrorCode = "";
            string ErrorMsg = "";
            API.Services.Contracts.PelroRio_MessageFooter oTrailer = new API.Services.Contracts.PelroRio_MessageFooter();
            PelroRio.Services.DCI.WR_VALIDATOR.PelroRio_Validator oValidator = null;

            try
            {
                oValidator = new PelroRio.Services.DCI.WR_VALIDATOR.PelroRio_Validator();

                #region Entity Initialization

                // An id of 0 is the code's signal for an inactive or unknown entity, and EntityID
                // is left untouched in that case.
                int iEntityID = PelroRio.Services.DCIAPI.GlobalInternalMethods.GetEntityID(Header.EntityCode);

                if (iEntityID == 0)
                {
                    oTrailer.Count = 0;
                    oTrailer.ResponseCode = "201";
                    oTrailer.FailedReason = "Entity is inactive or not present in PelroRio.";
                    oTrailer.ResponseGeneratedAt = GetUTCFormatDate();
                    oTrailer.FailedReasonType = API.Services.Contracts.FailedReasonType.Error.ToString();
                    oTrailer.ResponseStatus = false;
                    return oTrailer;
                }
                else
                {
                    // Overwrites any EntityID the caller sent, so the entity id always follows
                    // EntityCode.
                    Header.EntityID = iEntityID;
                }
                #endregion

                #region ProductID

                // Product codes resolve the same way; a zero id stops validation with code "202".
                int iProductID = PelroRio.Services.DCIAPI.GlobalInternalMethods.GetProductID(Header.ProductCode);
                if (iProductID == 0)
                {
                    oTrailer.Count = 0;
                    oTrailer.ResponseCode = "202";
                    oTrailer.FailedReason = "Product is inactive or not present in PelroRio.";
                    oTrailer.ResponseGeneratedAt = GetUTCFormatDate();
                    oTrailer.FailedReasonType = API.Services.Contracts.FailedReasonType.Error.ToString();
                    oTrailer.ResponseStatus = false;
                    return oTrailer;
                }
                else
                {
                    // ProductID likewise always follows ProductCode once resolved.
                    Header.ProductID = iProductID;
                }
                #endregion

                // Runs only after both ids are set, because the validator receives Header.EntityID
                // and Header.ProductID.
                if (oValidator.IsValidRequestHeader(Header.EntityID, Header.LoginID, Header.ProductID, Header.ProductCode, Header.MachineIP, Header.RequestID, Header.SourceSystem, ref ErrorCode, ref ErrorMsg))
                {
                    // A passing footer sets only ResponseStatus. Callers read nothing else from it
                    // and build their own trailer afterwards.
                    oTrailer.ResponseStatus = true;
                    return oTrailer;
                }
                else
                {
                    // Validator failures carry the validator's ErrorCode and ErrorMsg with type
                    // Error and status false.
                    oTrailer.Count = 0;
                    oTrailer.FailedReason = ErrorMsg;
                    oTrailer.ResponseCode = ErrorCode;
                    oTrailer.ResponseGeneratedAt = GetUTCFormatDate();
                    oTrailer.FailedReasonType = API.Services.Contracts.FailedReasonType.Error.ToString();
                    oTrailer.ResponseStatus = false;

                    return oTrailer;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally { oValidator = null; }
        }

        /// <summary>
        /// Saves a priced quote as a deal through APIFunction.Save_Deal and returns the saved
        /// deal's number, amounts, rates, dates and barriers. The pricing methods return an RFQID
        /// in their body, and this method takes such an id. It sends only that id, remarks, parent
        /// deal number, source identifiers and header values, not the pricing inputs.
        /// </summary>
        public API.Services.Contracts.DCIDealSaveResponse DCISaveDeal(API.Services.Contracts.DCIDealSaveRequest Request)
        {
            API.Services.Contracts.DCIDealSaveResponse Response = new API.Services.Contracts.DCIDealSaveResponse();

            #region Variables
            // Both proxies are created before validation. APIFunction gets its Url only after
            // validation passes, just before it is used.
            PelroRio.Services.DCI.WR_DCDCALC.APIFunction APIFunction = new PelroRio.Services.DCI.WR_DCDCALC.APIFunction();
            API.Services.Contracts.PelroRio_MessageHeader MsgHeader = new API.Services.Contracts.PelroRio_MessageHeader();
            API.Services.Contracts.PelroRio_MessageFooter MsgFooter = new API.Services.Contracts.PelroRio_MessageFooter();
            PelroRio.Services.DCI.WR_DEALENTRY.Web_DCD_Deal_Entry WEB_DCD_Deal_Entry = new PelroRio.Services.DCI.WR_DEALENTRY.Web_DCD_Deal_Entry();
            API.Services.Contracts.DCIDealSaveRequestBody MsgBody = Request.Body;
            API.Services.Contracts.DCIDealSaveResponseBody CalcObj = Response.Body;
            string ErrorCode = "";
            string ErrorMsg = "";
            #endregion

            #region Method Implementation
            try
            {
                MsgHeader = Request.Header;

                API.Services.Contracts.PelroRio_MessageFooter Validate = ValidateHeaderRequest(ref MsgHeader);

                if (Validate.ResponseStatus == false)
                {
                    Response.Header = MsgHeader;
                    Response.Trailer = Validate;
                    return Response;
                }

                // Set to the request header here and replaced with MsgHeader in both result
                // branches.
                Response.Header = Request.Header;

                APIFunction.Url = GetServerName() + "APIFunction/APIFunction.asmx";

                // Null Remarks and ParentDealNumber are sent as empty strings. SourceSystem,
                // ProductCode, ProductID and EntityID come from the validated header, and the
                // saved deal's fields are written into CalcObj by ref.
                if (APIFunction.Save_Deal(
                                       Request.Body.RFQID,
                                       Request.Body.Remarks == null ? "" : Request.Body.Remarks,
                                       MsgHeader.SourceSystem,
                                       Request.Body.ParentDealNumber == null ? "" : Request.Body.ParentDealNumber,
                                       Request.Header.LoginID,
                                       MsgHeader.ProductCode,
                                       MsgHeader.ProductID,
                                       MsgHeader.EntityID,
                                       Request.Body.AvaloqID,
                                       Request.Body.SourceSystemID,

                                       ref CalcObj.DealNumber,
                                       ref CalcObj.NotionalAmount,
                                       ref CalcObj.DealingPair,
                                       ref CalcObj.ValueDate,
                                       ref CalcObj.FixingDate,
                                       ref CalcObj.MaturityDate,
                                       ref CalcObj.CustomerName,
                                       ref CalcObj.RFQNumber,
                                       ref CalcObj.BarrierType,
                                       ref CalcObj.LowerBarrier,

                                       ref CalcObj.ObservationStartDate,
                                       ref CalcObj.BoardRate,
                                       ref CalcObj.InvestmentBoardRateYieldAmount,
                                       ref CalcObj.BreakEvenRate,
                                       ref CalcObj.CustomerYieldPercent,
                                       ref CalcObj.DeltaAmount_Rounded,

                                       ref CalcObj.RawDelta,
                                       ref CalcObj.ForwardRate,
                                       ref CalcObj.ForwardRate_NR,
                                       ref CalcObj.IR2,
                                       ref CalcObj.IR1,
                                       ref CalcObj.TotalYieldPerecent_NonRounded,

                                       ref CalcObj.MarginInBaseCcy_Rounded,
                                       ref CalcObj.MarginBaseCcy,
                                       ref CalcObj.MarginInInvCcy_Rounded,
                                       ref CalcObj.RMMarginPerecent,
                                       ref CalcObj.OptionCut,
                                       ref CalcObj.PremiumReceivable,

                                       ref CalcObj.PremiumPayable,
                                       ref CalcObj.PremiumAnnualised,
                                       ref CalcObj.Premium,
                                       ref CalcObj.RepaymentInAltCcy,
                                       ref CalcObj.RepaymentInInvCcy,
                                       ref CalcObj.RepaymentInInvCcy_NonRounded,

                                       ref CalcObj.SpotDate,
                                       ref CalcObj.Spot,
                                       ref CalcObj.Strike,
                                       ref CalcObj.TradeDate,
                                       ref CalcObj.UpperBarrier,
                                       ref CalcObj.Vol,
                                       ref CalcObj.AltCcyInterestAmt_Rounded,
                                       ref CalcObj.InvCcyInterestAmt_Rounded,

                                       ref CalcObj.DealSavedAt,
                                       ref ErrorCode,
                                       ref ErrorMsg) == true)
                {
                    Response.Header = MsgHeader;
                    // RFQNumber is overwritten with the caller's RFQID after the call, so the
                    // response echoes the id sent whatever the service wrote there.
                    CalcObj.RFQNumber = Request.Body.RFQID;

                    // Six dates, including ObservationStartDate, are normalised to dd-MMM-yyyy
                    // when non-empty, in the current culture.
                    if (CalcObj.TradeDate != "")
                    {
                        CalcObj.TradeDate = Convert.ToDateTime(CalcObj.TradeDate).ToString("dd-MMM-yyyy");
                    }

                    if (CalcObj.ValueDate != "")
                    {
                        CalcObj.ValueDate = Convert.ToDateTime(CalcObj.ValueDate).ToString("dd-MMM-yyyy");
                    }

                    if (CalcObj.FixingDate != "")
                    {
                        CalcObj.FixingDate = Convert.ToDateTime(CalcObj.FixingDate).ToString("dd-MMM-yyyy");
                    }

                    if (CalcObj.MaturityDate != "")
                    {
                        CalcObj.MaturityDate = Convert.ToDateTime(CalcObj.MaturityDate).ToString("dd-MMM-yyyy");
                    }

                    if (CalcObj.SpotDate != "")
                    {
                        CalcObj.SpotDate = Convert.ToDateTime(CalcObj.SpotDate).ToString("dd-MMM-yyyy");
                    }

                    if (CalcObj.ObservationStartDate != "")
                    {
                        CalcObj.ObservationStartDate = Convert.ToDateTime(CalcObj.ObservationStartDate).ToString("dd-MMM-yyyy");
                    }


                    GetMessageFooterForSuccessful(ref MsgFooter);
                }
                else
                {
                    // Failure carries the save service's ErrorCode and ErrorMsg with
                    // ResponseStatus false. The body still holds whatever the service wrote before
                    // failing.
                    Response.Header = MsgHeader;
                    MsgFooter.ResponseCode = ErrorCode;
                    MsgFooter.FailedReason = ErrorMsg;
                    MsgFooter.FailedReasonType = API.Services.Contracts.FailedReasonType.Error.ToString();
                    MsgFooter.ResponseStatus = false;
                    MsgFooter.ResponseGeneratedAt = GetUTCFormatDate();
                }

                Response.Trailer = MsgFooter;
                return Response;
            }
            catch (Exception ex)
            {
                Response.Trailer = GetMessageFooterForException(ex, Request.Header.RequestID);
                return Response;
            }
            finally { APIFunction = null; }
            #endregion
        }

        #region Fetch Downloaded Entity Tradeable Pair

        public API.Services.Contracts.EntityTradablePairResponse GetEntityTradablePair(API.Services.Contracts.DefaultRequest Request)
        {
            PelroRio.Services.DCI.WR_DCDCALC.APIFunction APIFunction =null;

            API.Services.Contracts.EntityTradablePairResponse Response = new API.Services.Contracts.EntityTradablePairResponse();

            try
            {
                Response.Header = Request.Header;

                API.Services.Contracts.PelroRio_MessageFooter Trailer = new API.Services.Contracts.PelroRio_MessageFooter();

                APIFunction = new PelroRio.Services.DCI.WR_DCDCALC.APIFunction();
                APIFunction.Url = GetServerName() + "APIFunction/APIFunction.asmx";

                API.Services.Contracts.PelroRio_MessageFooter Validate = ValidateHeaderRequest(ref Request.Header);

                if (Validate.ResponseStatus == false)
                {
                    Response.Header = Request.Header;
                    Response.Trailer = Validate;
                    return Response;
                }

                DataTable dt = new DataTable("TradeCcy");

                // Entity id and product code, not product id, select the pairs.
                PelroRio.Services.DCI.WR_DCDCALC.Database_Transaction_Response Result = APIFunction.PELRORIO_EntityTradablePairDetails(
                                                                                                        Request.Header.EntityID.ToString(),
                                                                                                        Request.Header.ProductCode,
                                                                                                        ref dt);

                Trailer.ResponseGeneratedAt = GetUTCFormatDate();

                // Process Body
                if (Result == PelroRio.Services.DCI.WR_DCDCALC.Database_Transaction_Response.Db_Successful)
                {
                    List<API.Services.Contracts.EntityTradablePair> Body = new List<API.Services.Contracts.EntityTradablePair>();

                    foreach (DataRow row in dt.Rows)
                    {
                        API.Services.Contracts.EntityTradablePair oCustomerInfo = new API.Services.Contracts.EntityTradablePair();

                        oCustomerInfo.Asset_Pair = row["Asset_Pair"].ToString();
                        // Decimal amounts and rates are held as doubles here, while
                        // GetAlternateDetailsDetails maps similar columns to decimals.
                        oCustomerInfo.Asset1_DecimalAmount = Convert.ToDouble(row["Asset1_DecimalAmount"]);
                        oCustomerInfo.Asset1_DecimalRate = Convert.ToDouble(row["Asset1_DecimalRate"]);
                        oCustomerInfo.Asset2_DecimalAmount = Convert.ToDouble(row["Asset2_DecimalAmount"]);
                        oCustomerInfo.Asset2_DecimalRate = Convert.ToDouble(row["Asset2_DecimalRate"]);
                        oCustomerInfo.DecimalRate = Convert.ToDouble(row["DecimalRate"]);
                        oCustomerInfo.OptionCut = row["OptionCut"].ToString();
                        oCustomerInfo.Pair_Unit = Convert.ToDouble(row["Pair_Unit"]);
                        oCustomerInfo.PointShift = Convert.ToDouble(row["PointShift"]);

                        Body.Add(oCustomerInfo);
                    }

                    Response.Body = Body;

                    // Get Footer
                    Trailer.Count = dt.Rows.Count;
                    GetMessageFooterForSuccessful(ref Trailer);
                }
                else
                {
                    if (Result == PelroRio.Services.DCI.WR_DCDCALC.Database_Transaction_Response.Db_No_Data)
                    {
                        GetMessageFooterForNoData(ref Trailer);
                    }
                }

                Response.Trailer = Trailer;
                return Response;
            }
            catch (Exception ex)
            {
                Response.Trailer = GetMessageFooterForException(ex, Request.Header.RequestID);
                return Response;
            }
            finally { APIFunction = null; }
        }
        #endregion

        /// <summary>
        /// Formats DateTime.Now, the local clock, not UTC. The K specifier appends the local
        /// offset, such as +05:30, so the text still fixes one instant. The fraction has two digits
        /// (ff). The quoted separators stay literal '-', 'T' and ':' instead of culture-specific
        /// separators.
        /// </summary>
        private string GetUTCFormatDate()
        {
            return DateTime.Now.ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss.ffK");
        }

        /// <summary>
        /// Lists tradable value days for the currency pair, entity and product from APIFunction.
        /// Response.DefaultValueDay is passed by ref, so the service writes the default value day
        /// straight into the response on every status.
        /// </summary>
        public API.Services.Contracts.TradableValueDaysResponse GetDRTradableValueDaysList(API.Services.Contracts.DRTradableValueDaysRequest Request)
        {
            #region Variables
            PelroRio.Services.DCI.WR_DCDCALC.APIFunction APIFunction = null;
            #endregion
            API.Services.Contracts.TradableValueDaysResponse Response = new API.Services.Contracts.TradableValueDaysResponse();

            try
            {
                APIFunction = new PelroRio.Services.DCI.WR_DCDCALC.APIFunction();
                APIFunction.Url = GetServerName() + "APIFunction/APIFunction.asmx";

                Response.Header = Request.Header;

                API.Services.Contracts.PelroRio_MessageFooter Trailer = new API.Services.Contracts.PelroRio_MessageFooter();
                API.Services.Contracts.PelroRio_MessageFooter Validate = ValidateHeaderRequest(ref Request.Header);

                if (Validate.ResponseStatus == false)
                {
                    Response.Header = Request.Header;
                    Response.Trailer = Validate;
                    return Response;
                }

                DataTable dt = new DataTable("TradeValueDays");

                // DefaultValueDay is a field of the response, which is what allows passing it by
                // ref.
                PelroRio.Services.DCI.WR_DCDCALC.Database_Transaction_Response Result = APIFunction.GetDRTradableValueDaysList_Wrapper(Request.CurrencyPair, Request.Header.EntityID.ToString(), Request.Header.ProductID, ref dt, ref Response.DefaultValueDay);

                Trailer.ResponseGeneratedAt = GetUTCFormatDate();

                List<API.Services.Contracts.TradableValueDays> Body = new List<API.Services.Contracts.TradableValueDays>();

                if (Result == PelroRio.Services.DCI.WR_DCDCALC.Database_Transaction_Response.Db_Successful)
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        Body.Add(
                            new API.Services.Contracts.TradableValueDays(row["Member_ID"].ToString())
                            );
                    }
                    Response.Body = Body;

                    // Get Footer
                    Trailer.Count = dt.Rows.Count;
                    GetMessageFooterForSuccessful(ref Trailer);
                }
                else
                {
                    if (Result == PelroRio.Services.DCI.WR_DCDCALC.Database_Transaction_Response.Db_No_Data)
                    {
                        GetMessageFooterForNoData(ref Trailer);
                    }
                }

                Response.Trailer = Trailer;
                return Response;
            }
            catch (Exception ex)
            {
                Response.Trailer = GetMessageFooterForException(ex, Request.Header.RequestID);
                return Response;
            }
            finally { APIFunction = null; }
        }

        /// <summary>
        /// Counterpart of GetDRTradableValueDaysList keyed by currency pair, book name and entity.
        /// The default value day comes back as an int and is stored as text before the status is
        /// checked.
        /// </summary>
        public API.Services.Contracts.TradableValueDaysResponse GetCRTradableValueDaysList(API.Services.Contracts.CRTradableValueDaysRequest Request)
        {
            #region Variables
            PelroRio.Services.DCI.WR_DCDCALC.APIFunction APIFunction = null;
            #endregion
            API.Services.Contracts.TradableValueDaysResponse Response = new API.Services.Contracts.TradableValueDaysResponse();

            try
            {
                APIFunction = new PelroRio.Services.DCI.WR_DCDCALC.APIFunction();
                APIFunction.Url = GetServerName() + "APIFunction/APIFunction.asmx";
                Response.Header = Request.Header;

                API.Services.Contracts.PelroRio_MessageFooter Trailer = new API.Services.Contracts.PelroRio_MessageFooter();

                API.Services.Contracts.PelroRio_MessageFooter Validate = ValidateHeaderRequest(ref Request.Header);

                if (Validate.ResponseStatus == false)
                {
                    Response.Header = Request.Header;
                    Response.Trailer = Validate;
                    return Response;
                }

                DataTable dt = new DataTable("TradeValueDays");
                int defaultValueDay = 0;

                PelroRio.Services.DCI.WR_DCDCALC.Database_Transaction_Response Result = APIFunction.GetCRTradableValueDaysList_Wrapper(Request.CurrencyPair, Request.BookName, Request.Header.EntityID.ToString(), ref dt, ref defaultValueDay);
                // Converted before the status check, so "0" is returned whenever the service
                // leaves the int at its initial value.
                Response.DefaultValueDay = defaultValueDay.ToString();
                Trailer.ResponseGeneratedAt = GetUTCFormatDate();

                List<API.Services.Contracts.TradableValueDays> Body = new List<API.Services.Contracts.TradableValueDays>();

                if (Result == PelroRio.Services.DCI.WR_DCDCALC.Database_Transaction_Response.Db_Successful)
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        Body.Add(
                            new API.Services.Contracts.TradableValueDays(row["Member_ID"].ToString())
                            );
                    }
                    Response.Body = Body;

                    // Get Footer
                    Trailer.Count = dt.Rows.Count;
                    GetMessageFooterForSuccessful(ref Trailer);
                }
                else
                {
                    if (Result == PelroRio.Services.DCI.WR_DCDCALC.Database_Transaction_Response.Db_No_Data)
                    {
                        GetMessageFooterForNoData(ref Trailer);
                    }
                }

                Response.Trailer = Trailer;
                return Response;
            }
            catch (Exception ex)
            {
                Response.Trailer = GetMessageFooterForException(ex, Request.Header.RequestID);
                return Response;
            }
            finally { APIFunction = null; }
        }


        #endregion

        #region Support Methods

        /// <summary>
        /// Builds the trailer for any caught exception: code E000, type Error, ResponseStatus false
        /// and a fixed reason quoting the RequestID. The exception itself is not used. For
        /// RequestID "R1" the reason ends "(Request ID R1)", and a null id leaves the parentheses
        /// holding just "Request ID ".
        /// </summary>
        private API.Services.Contracts.PelroRio_MessageFooter GetMessageFooterForException(Exception ex, string RequestID)
        {
            API.Services.Contracts.PelroRio_MessageFooter oTrailer = new API.Services.Contracts.PelroRio_MessageFooter();
            oTrailer.ResponseGeneratedAt = GetUTCFormatDate();
            oTrailer.ResponseCode = "E000";
            // The exception message is not included, so the RequestID is the only link between
            // this reply and the failure.
            oTrailer.FailedReason = "Technical error occurred while processing request, please contact support team. (Request ID " + RequestID + ")";
            oTrailer.FailedReasonType = API.Services.Contracts.FailedReasonType.Error.ToString();
            oTrailer.ResponseStatus = false;
            return oTrailer;
        }

        /// <summary>
        /// Marks an empty but valid result with Count 0, ResponseStatus true, FailedReasonType
        /// None, reason "No data found" and no response code. Callers tell it apart from success by
        /// the null code and the reason text, not by ResponseStatus.
        /// </summary>
        private void GetMessageFooterForNoData(ref API.Services.Contracts.PelroRio_MessageFooter oTrailer)
        {
            oTrailer.Count = 0;
            oTrailer.ResponseGeneratedAt = GetUTCFormatDate();
            // Null rather than a code, unlike the success footer's S000.
            oTrailer.ResponseCode = null;// optional, supply if available.
            oTrailer.FailedReason = "No data found";
            oTrailer.FailedReasonType = API.Services.Contracts.FailedReasonType.None.ToString();
            oTrailer.ResponseStatus = true;
        }

        /// <summary>
        /// Marks success with S000, no reason and type None. It neither sets nor resets Count, so
        /// each caller assigns Count itself, before or after this call.
        /// </summary>
        private void GetMessageFooterForSuccessful(ref API.Services.Contracts.PelroRio_MessageFooter oTrailer)
        {
            oTrailer.ResponseGeneratedAt = GetUTCFormatDate();
            oTrailer.ResponseCode = "S000";
            oTrailer.FailedReason = null; // optional, supply if available.
            oTrailer.FailedReasonType = API.Services.Contracts.FailedReasonType.None.ToString();
            oTrailer.ResponseStatus = true;
        }

        #endregion

        /// <summary>
        /// Computes a forward rate for a tenor from yield-curve data. It interpolates short rates
        /// for both currencies and looks up the pair's year bases, point shift and good-order side.
        /// It feeds those into SwapPointsCalculations, then passes the non-rounded swap points to
        /// the other ForwardRateCalculations overload and returns that overload's response
        /// unchanged. Each nested call validates the same header again.
        /// </summary>
        public API.Services.Contracts.ForwardRateCalculationsResponse ForwardRateCalculations(API.Services.Contracts.ForwardRatesFromYCRequest Request)
        {
            #region Sub-Method Declaration

            PelroRio.Services.DCI.WR_DCDCALC.APIFunction APIFunction = null;
            API.Services.Contracts.ForwardRateCalculationsResponse Response = new API.Services.Contracts.ForwardRateCalculationsResponse();
            API.Services.Contracts.SwapPointsCalculationsResponse swapPointResponse = new API.Services.Contracts.SwapPointsCalculationsResponse();
            #endregion

            try
            {
                APIFunction = new PelroRio.Services.DCI.WR_DCDCALC.APIFunction();
                APIFunction.Url = GetServerName() + "APIFunction/APIFunction.asmx";

                //Header
                Response.Header = Request.Header;

                //Trailer
                API.Services.Contracts.PelroRio_MessageFooter Trailer = new API.Services.Contracts.PelroRio_MessageFooter();
                API.Services.Contracts.PelroRio_MessageFooter Validate = ValidateHeaderRequest(ref Request.Header);

                if (Validate.ResponseStatus == false)
                {
                    Response.Header = Request.Header;
                    Response.Trailer = Validate;
                    return Response;
                }

                string floatingDefShortRate = "0";
                string floatingAltShortRate = "0";

                // A failed interpolation falls back to a rate of "0" instead of stopping, so the
                // swap points are then computed with a zero rate for that currency.
                if (APIFunction.GetYCInterpolationValues(Request.Body.DepositCurrency, Request.Body.TenorDays, ref floatingDefShortRate) !=
                        PelroRio.Services.DCI.WR_DCDCALC.Database_Transaction_Response.Db_Successful)
                {
                    floatingDefShortRate = "0";
                }

                if (APIFunction.GetYCInterpolationValues(Request.Body.AlternateCurrency, Request.Body.TenorDays, ref floatingAltShortRate) !=
                        PelroRio.Services.DCI.WR_DCDCALC.Database_Transaction_Response.Db_Successful)
                {
                    floatingAltShortRate = "0";
                }

                DataTable dtAsset = new DataTable("dtAsset");
                string ErrorCode = "";
                string ErrorMsg = "";
                double depoYearBasis = 0;
                double altYearBasis = 0;
                int pointShift = 0;
                string callPut = "CALL";


                #region Populate Year-Basis and PointShift

                // Reuses the Alternate_Asset lookup with product "ALL" and the deposit currency as
                // the asset filter. The matching pair row supplies year bases, point shift and the
                // good-order flag.
                PelroRio.Services.DCI.WR_DCDCALC.Database_Transaction_Response Result = APIFunction.PELRORIO_WEBMTD_GetAssetDetails_Wrapper(
                                                                                                    "ALL",
                                                                                                    Request.Header.EntityID.ToString(),
                                                                                                     PelroRio.Services.DCI.WR_DCDCALC.Asset_Identifier.Alternate_Asset,
                                                                                                     Request.Body.DepositCurrency,
                                                                                                     ref dtAsset,
                                                                                                     ref ErrorCode,
                                                                                                     ref ErrorMsg);
                if (Result == PelroRio.Services.DCI.WR_DCDCALC.Database_Transaction_Response.Db_Successful)
                {
                    // Single quotes are doubled because the value is embedded in a
                    // DataTable.Select string literal, where '' stands for one quote.
                    string depositCurrencyFilter = Request.Body.DepositCurrency == null ? null : Request.Body.DepositCurrency.Replace("'", "''");
                    string alternateCurrencyFilter = Request.Body.AlternateCurrency == null ? null : Request.Body.AlternateCurrency.Replace("'", "''");
                    // The filter pairs the two codes with " - ". For USD and SGD it becomes "
                    // Asset_Pair = 'USD - SGD' ", so pairs must be stored in that spaced form to
                    // match.
                    DataRow[] rowInfo = dtAsset.Select(" Asset_Pair = '" + depositCurrencyFilter + " - " + alternateCurrencyFilter + "' ");

                    // No matching pair is not an error. Year bases and point shift stay 0, callPut
                    // stays "CALL", and the calculation continues with those values.
                    if (rowInfo.Length > 0)
                    {
                        depoYearBasis = Convert.ToDouble(rowInfo[0]["Asset1_Year_Basis"]);
                        altYearBasis = Convert.ToDouble(rowInfo[0]["Asset2_Year_Basis"]);
                        pointShift = Convert.ToInt32(rowInfo[0]["PointShift"]);

                        // A Pair_GoodorderYN value starting with "Y" picks CALL. Anything else
                        // picks PUT, including NULL, which ToString turns into an empty string.
                        if (rowInfo[0]["Pair_GoodorderYN"].ToString().StartsWith("Y"))
                        {
                            callPut = "CALL";
                        }
                        else
                        {
                            callPut = "PUT";
                        }
                    }
                }
                else
                {
                    // Only an unsuccessful or empty asset lookup stops the method; any other
                    // status continues with the zero defaults.
                    if (Result == PelroRio.Services.DCI.WR_DCDCALC.Database_Transaction_Response.DB_Unsuccessful)
                    {
                        Trailer.Count = 0;
                        Trailer.ResponseCode = ErrorCode;
                        Trailer.FailedReason = ErrorMsg;
                        Trailer.ResponseStatus = false;
                        Trailer.FailedReasonType = API.Services.Contracts.FailedReasonType.Error.ToString();
                        Response.Trailer = Trailer;
                        return Response;
                    }
                    else
                    {
                        if (Result == PelroRio.Services.DCI.WR_DCDCALC.Database_Transaction_Response.Db_No_Data)
                        {
                            GetMessageFooterForNoData(ref Trailer);
                            Response.Trailer = Trailer;
                            return Response;
                        }
                    }
                }

                #endregion

                // The swap-point request reuses the caller's header, so the nested call validates
                // and resolves it again.
                API.Services.Contracts.SwapPointsCalculationsRequest SwapPointsCalculationsRequestObj = new API.Services.Contracts.SwapPointsCalculationsRequest();
                SwapPointsCalculationsRequestObj.Header = Request.Header; // PelroRio_MessageHeader;
                API.Services.Contracts.SwapPointsCalculations Body = new API.Services.Contracts.SwapPointsCalculations();
                Body.AltYearBasis = Convert.ToDouble(altYearBasis);
                Body.CallPut = callPut;
                Body.DepoYearBasis = depoYearBasis;
                // TenorDays serves as the forward days of the swap-point calculation.
                Body.FwdDays = Request.Body.TenorDays;
                // The interpolated short rates, or 0 after a failed lookup, become the non-rounded
                // depo and alt interest rates.
                Body.IRAlt_NR = Convert.ToDouble(floatingAltShortRate);
                Body.IRDepo_NR = Convert.ToDouble(floatingDefShortRate);
                Body.PointShift = pointShift;
                Body.Spot = Request.Body.Spot;
                SwapPointsCalculationsRequestObj.Body = Body;
                swapPointResponse = SwapPointsCalculations(SwapPointsCalculationsRequestObj);

                // SwapPointsCalculations sets ResponseStatus true even when its calculation fails.
                // This branch is therefore skipped only when that call's validation rejects the
                // header or it throws, and failed swap points flow on as the response's unset
                // default.
                if (swapPointResponse.Trailer.ResponseStatus)
                {
                    API.Services.Contracts.ForwardRateCalculationsRequest ForwardRateCalculationsRequestObj = new API.Services.Contracts.ForwardRateCalculationsRequest();

                    ForwardRateCalculationsRequestObj.Header = Request.Header;

                    ForwardRateCalculationsRequestObj.PointShift = pointShift;
                    ForwardRateCalculationsRequestObj.Spot = Request.Body.Spot;
                    // The non-rounded swap points are passed on, not the rounded ones.
                    ForwardRateCalculationsRequestObj.SwapPoints = swapPointResponse.SwapPoints_NR;
                    // The nested response is returned directly, so its header, trailer and NaN
                    // handling all come from that overload.
                    return ForwardRateCalculations(ForwardRateCalculationsRequestObj);
                }
                else
                {
                    // Reached only when the swap-point response reports false. The no-data footer
                    // stamps the time, and the next line stamps it again.
                    GetMessageFooterForNoData(ref Trailer);
                    Trailer.ResponseGeneratedAt = GetUTCFormatDate();
                }

                Response.Trailer = Trailer;
                return Response;
            }
            catch (Exception ex)
            {
                Response.Trailer = GetMessageFooterForException(ex, Request.Header.RequestID);
                return Response;
            }
            finally { APIFunction = null; }
        }



        /// <summary>
        /// Looks up the alias for Request.CurrencyCode in the resolved entity and product. Any
        /// non-success status yields an empty alias rather than a failure, and the response always
        /// gets the success footer.
        /// </summary>
        public API.Services.Contracts.CurrencyAliasResponse GetCurrencyAlias(API.Services.Contracts.CurrencyAliasRequest Request)
        {
            PelroRio.Services.DCI.WR_DCDCALC.APIFunction APIFunction = null;
            API.Services.Contracts.CurrencyAliasResponse Response = new API.Services.Contracts.CurrencyAliasResponse();

            try
            {
                APIFunction = new PelroRio.Services.DCI.WR_DCDCALC.APIFunction();
                APIFunction.Url = GetServerName() + "APIFunction/APIFunction.asmx";

                //Header
                Response.Header = Request.Header;

                //Trailer
                API.Services.Contracts.PelroRio_MessageFooter Trailer = new API.Services.Contracts.PelroRio_MessageFooter();
                API.Services.Contracts.PelroRio_MessageFooter Validate = ValidateHeaderRequest(ref Request.Header);

                if (Validate.ResponseStatus == false)
                {
                    Response.Header = Request.Header;
                    Response.Trailer = Validate;
                    return Response;
                }


                string CurrencyAlias = "";

                // EntityID and ProductID are the ids resolved during validation, and the alias is
                // returned by ref.
                PelroRio.Services.DCI.WR_DCDCALC.Database_Transaction_Response Result = APIFunction.GetCurrencyAlias(Request.CurrencyCode, Request.Header.EntityID, Request.Header.ProductID, ref CurrencyAlias);

                // Every status except Db_Successful collapses to an empty alias, so callers cannot
                // tell no data from an error here.
                if (Result != PelroRio.Services.DCI.WR_DCDCALC.Database_Transaction_Response.Db_Successful)
                {
                    Response.CurrencyAlias = "";
                }
                else
                {
                    Response.CurrencyAlias = CurrencyAlias;
                }

                Trailer.ResponseGeneratedAt = GetUTCFormatDate();

                // The footer filled is Response.Trailer itself, passed by ref, not the local
                // Trailer stamped just above; that local is never attached to the response.
                GetMessageFooterForSuccessful(ref Response.Trailer);

                return Response;
            }
            catch (Exception ex)
            {
                Response.Trailer = GetMessageFooterForException(ex, Request.Header.RequestID);
                return Response;
            }
            finally { APIFunction = null;}
        }

        /// <summary>
        /// Runs the same flow as DCIPricing, with the same defaults, date derivation and SoftBlock
        /// or HardBlock handling, but calls APIFunction.Get_ModelPricing. It also sends
        /// StandardCCYPair and takes EntityID and LoginID from the validated MsgHeader. The body
        /// returns model outputs such as vGamma, vVega and the bid, mid and ask premium fields
        /// instead of amounts.
        /// </summary>
        public API.Services.Contracts.ModelPricingResponse Get_ModelPricing(API.Services.Contracts.DCIPricingRequest Request)
        {
            #region Variables
            API.Services.Contracts.ModelPricingResponse Response = new API.Services.Contracts.ModelPricingResponse();
            PelroRio.Services.DCI.WR_DCDCALC.APIFunction APIFunction;
            // Receives the amount outputs of the model pricer by ref, but this response type has
            // no CalAmt, so they are filled and then dropped.
            API.Services.Contracts.CalculateAmountsResponse oAmtCalcResp = new API.Services.Contracts.CalculateAmountsResponse();
            #endregion

            #region Method Implementation
            API.Services.Contracts.PelroRio_MessageHeader MsgHeader = new API.Services.Contracts.PelroRio_MessageHeader();
            API.Services.Contracts.PelroRio_MessageFooter MsgFooter = new API.Services.Contracts.PelroRio_MessageFooter();

            API.Services.Contracts.DCIPricingRequestBody MsgBody = Request.Body;
            API.Services.Contracts.ModelPricingResponseBody CalcObj = Response.Body;

            string errorCode = "";
            string errorMsg = "";
            try
            {
                MsgHeader = Request.Header;
                APIFunction = new PelroRio.Services.DCI.WR_DCDCALC.APIFunction();
                APIFunction.Url = GetServerName() + "APIFunction/APIFunction.asmx";

                //Trailer
                API.Services.Contracts.PelroRio_MessageFooter Trailer = new API.Services.Contracts.PelroRio_MessageFooter();

                Response.Header = Request.Header;
                API.Services.Contracts.PelroRio_MessageFooter Validate = ValidateHeaderRequest(ref MsgHeader);

                if (Validate.ResponseStatus == false)
                {
                    Response.Header = MsgHeader;
                    Response.Trailer = Validate;
                    return Response;
                }
                Response.Header = MsgHeader;

                // Same derivation as DCIPricing, with the same fixed arguments and the same early
                // return on a non-empty errorMsg.
                if (MsgBody.TradeDate == null || MsgBody.TradeDate == "")
                {
                    #region prepoulate required fields from api
                    string DateLookUpUsed = "";             //out
                    string ExpiryDays = "";                 //out
                    string FwdDays = "";                    //out
                    long HardMaturity = 0;                  //out
                    string DepositDays = "";                //out

                    string BusinessDate = "";               //out

                    APIFunction.PELRORIO_WEBMTD_GetBusinessDate_Wrapper(MsgHeader.EntityID, ref BusinessDate, ref MsgBody.TradeDate);


                    APIFunction.PELRORIO_WEBMTD_GetCalculatedDates_MetaData_Based_Wrapper(
                        MsgBody.DepoCcy,
                        MsgBody.AltCcy,
                        MsgBody.TradeDate,
                        Convert.ToInt64(MsgBody.ValueDays),
                        MsgBody.BookName,
                        "0",
                        "",
                        "QEN",
                        MsgHeader.EntityID.ToString(),
                        MsgBody.InputTenor,
                        "2",                        //PremSettlementDays
                        ref DateLookUpUsed,
                        ref MsgBody.SpotDate,
                        ref MsgBody.ValueDate,
                        ref MsgBody.FixingDate,
                        ref MsgBody.MaturityDate,
                        ref ExpiryDays,
                        ref FwdDays,
                        ref HardMaturity,
                        ref DepositDays,
                        ref errorCode,
                        ref errorMsg);

                    if (errorMsg != "")
                    {
                        Response.Header = MsgHeader;
                        MsgFooter.ResponseCode = errorCode;
                        MsgFooter.FailedReason = errorMsg;
                        MsgFooter.FailedReasonType = API.Services.Contracts.FailedReasonType.Error.ToString();
                        MsgFooter.ResponseStatus = false;
                        MsgFooter.ResponseGeneratedAt = GetUTCFormatDate();
                        Response.Trailer = MsgFooter;
                        return Response;
                    }
                    #endregion
                }

                string errorType = "";

                // The argument order differs from DCIPricing: the model outputs vTdCall through
                // vVega sit between the compounded rates and Premium. Adding or moving an output
                // means matching the service signature position by position.
                bool executed = APIFunction.Get_ModelPricing(
                                        MsgBody.SEN_Spot,
                                        MsgBody.SEN_Vol,
                                        MsgBody.SEN_BoardRate,
                                        MsgBody.SEN_MMSpread,
                                        MsgBody.SEN_DateOverrideFlag,
                                        MsgBody.StandardCCYPair,
                                        MsgBody.DepoCcy,
                                        MsgBody.AltCcy,
                                        MsgBody.CallPut == null ? "" : MsgBody.CallPut,
                                        MsgBody.PremiumBasedOn == null ? "" : MsgBody.PremiumBasedOn,
                                        MsgHeader.EntityID,
                                        MsgBody.Strike,
                                        MsgBody.StrikePoints == null || MsgBody.StrikePoints == "" ? "0" : MsgBody.StrikePoints,
                                        MsgBody.LegType == null || MsgBody.LegType == "" ? "" : MsgBody.LegType,
                                        MsgHeader.LoginID,
                                        1,
                                        MsgBody.NotionalDepo,
                                        MsgBody.CustPAN,
                                        MsgBody.RMMargin,
                                        MsgBody.TaxOn == null || MsgBody.TaxOn == "" ? "" : MsgBody.TaxOn,
                                        MsgBody.TaxRates,
                                        0,
                                        MsgBody.PPPercentage,
                                        MsgBody.PPMinPremPercentage,
                                        MsgBody.ISPPProtected,
                                        MsgBody.SolveFor == null ? "YIELD" : MsgBody.SolveFor,
                                        MsgBody.InputYield,
                                        MsgBody.BookName == null ? "" : MsgBody.BookName,
                                        MsgBody.RMName == null ? "" : MsgBody.RMName,
                                        MsgBody.CustomerKey == null ? "" : MsgBody.CustomerKey,
                                        MsgBody.InputTenor,
                                        Convert.ToDateTime(MsgBody.TradeDate).Date,
                                        Convert.ToDateTime(MsgBody.ValueDate).Date,
                                        Convert.ToDateTime(MsgBody.SpotDate).Date,
                                        Convert.ToDateTime(MsgBody.FixingDate).Date,
                                        Convert.ToDateTime(MsgBody.MaturityDate).Date,
                                        MsgBody.ValueDays == null ? "" : "T + 2" ,
                                        MsgHeader.Mode,
                                        MsgHeader.ProductCode,
                                        MsgHeader.RequestID,

                                        ref CalcObj.Vol,
                                        ref CalcObj.IR1, //RateCcy1
                                        ref CalcObj.IR2,
                                        ref CalcObj.IR1_Compunded,
                                        ref CalcObj.IR2_Compunded,
                                        ref CalcObj.vTdCall,
                                        ref CalcObj.vTFdCall,
                                        ref CalcObj.vATM,
                                        ref CalcObj.vTFdPut,
                                        ref CalcObj.vTdPut,
                                        ref CalcObj.vMidVol,
                                        ref CalcObj.vBidVol,
                                        ref CalcObj.vAskVol,
                                        ref CalcObj.vDailyVol,
                                        ref CalcObj.vPeriodVol,
                                        ref CalcObj.vMidPrem,
                                        ref CalcObj.vBidPrem,
                                        ref CalcObj.vAskPrem,
                                        ref CalcObj.vRaw_Delta,
                                        ref CalcObj.vMarket_Delta,
                                        ref CalcObj.vGamma,
                                        ref CalcObj.vVega,
                                        ref CalcObj.Premium,//OptionPremium
                                        ref CalcObj.PremiumAnnualised,
                                        ref CalcObj.TotalYieldPerecent,
                                        ref CalcObj.CustomerYieldPerecent,
                                        ref CalcObj.Premium_NonRounded,
                                        ref CalcObj.PremiumAnnualised_NonRounded,
                                        ref CalcObj.TotalYieldPerecent_NonRounded,
                                        ref CalcObj.Spot,
                                        ref CalcObj.Strike,
                                        ref CalcObj.StrikePoints,
                                        ref CalcObj.RawDelta,
                                        ref CalcObj.Boardrate,
                                        ref CalcObj.MMSpread,
                                        ref CalcObj.PremiumSpread,
                                        ref oAmtCalcResp.NotionalInAltCcy,
                                        ref errorCode,
                                        ref errorMsg,
                                        ref oAmtCalcResp.InvCcyInterestAmt_NonRounded,
                                        ref oAmtCalcResp.InvCcyInterestAmt_Rounded,
                                        ref oAmtCalcResp.AltCcyInterestAmt_NonRounded,
                                        ref oAmtCalcResp.AltCcyInterestAmt_Rounded,
                                        ref oAmtCalcResp.RepaymentInInvCcy,
                                        ref oAmtCalcResp.RepaymentInInvCcy_NonRounded,
                                        ref oAmtCalcResp.RepaymentInAltCcy,
                                        ref oAmtCalcResp.OrdInterestAmount_NonRounded,
                                        ref oAmtCalcResp.OrdInterestAmount_Rounded,
                                        ref oAmtCalcResp.TaxAmount,
                                        ref oAmtCalcResp.InvCcyInterestAmt_Rounded_AfterTax,
                                        ref oAmtCalcResp.InvCcyInterestAmt_NonRounded_AfterTax,
                                        ref oAmtCalcResp.AltCcyInterestAmt_Rounded_AfterTax,
                                        ref oAmtCalcResp.PremiumPayable_NonRounded,
                                        ref oAmtCalcResp.PremiumReceivable_NonRounded,
                                        ref oAmtCalcResp.MarginInInvCcy_NonRounded,
                                        ref oAmtCalcResp.MarginInInvCcy_Rounded,
                                        ref oAmtCalcResp.MarginInBaseCcy_Rounded,
                                        ref oAmtCalcResp.DeltaAmount_NonRounded,
                                        ref oAmtCalcResp.DeltaAmount_Rounded,
                                        ref oAmtCalcResp.PremiumSpreadDepo_NonRounded,
                                        ref oAmtCalcResp.PremiumSpreadDepo_Rounded,
                                        ref CalcObj.BreakEvenRate,
                                        ref CalcObj.PremStrike,
                                        ref CalcObj.PremStrike_FS,
                                        ref CalcObj.Yield_without_Protection,
                                        ref CalcObj.SwapPoints,
                                        ref CalcObj.SwapPoints_NR,
                                        ref CalcObj.ForwardRate,
                                        ref CalcObj.ForwardRate_NR,
                                        ref CalcObj.RMMarginPerecent,
                                        ref errorType,
                                        ref CalcObj.RFQID,
                                        ref oAmtCalcResp.PremiumPayable,
                                        ref oAmtCalcResp.PremiumReceivable,
                                        ref CalcObj.TradeDate,
                                        ref CalcObj.ValueDate,
                                        ref CalcObj.SpotDate,
                                        ref CalcObj.FixingDate,
                                        ref CalcObj.MaturityDate,
                                        ref CalcObj.OptionCut,
                                        ref CalcObj.MarginBaseCcy,
                                        ref CalcObj.QuoteValidityDateTime,
                                        ref CalcObj.RFQSavedAt);




                if (CalcObj.TradeDate != "")
                {
                    CalcObj.TradeDate = Convert.ToDateTime(CalcObj.TradeDate).ToString("dd-MMM-yyyy");
                }

                if (CalcObj.ValueDate != "")
                {
                    CalcObj.ValueDate = Convert.ToDateTime(CalcObj.ValueDate).ToString("dd-MMM-yyyy");
                }

                if (CalcObj.SpotDate != "")
                {
                    CalcObj.SpotDate = Convert.ToDateTime(CalcObj.SpotDate).ToString("dd-MMM-yyyy");
                }

                if (CalcObj.FixingDate != "")
                {
                    CalcObj.FixingDate = Convert.ToDateTime(CalcObj.FixingDate).ToString("dd-MMM-yyyy");
                }

                if (CalcObj.MaturityDate != "")
                {
                    CalcObj.MaturityDate = Convert.ToDateTime(CalcObj.MaturityDate).ToString("dd-MMM-yyyy");
                }

                // With no CalAmt on this response type, success sets only the header and the S000
                // footer.
                if (executed)
                {
                    MsgFooter.ResponseCode = "S000";
                    Response.Header = MsgHeader;
                    GetMessageFooterForSuccessful(ref MsgFooter);

                    Response.Trailer = MsgFooter;
                }
                else
                {
                    Response.Header = MsgHeader;
                    MsgFooter.ResponseCode = errorCode;
                    MsgFooter.FailedReason = errorMsg;

                    // Same rule as DCIPricing: "W" is a SoftBlock, anything else a HardBlock, and
                    // ResponseStatus stays true.
                    if (errorType == "W")
                    {
                        MsgFooter.FailedReasonType = API.Services.Contracts.FailedReasonType.SoftBlock.ToString();
                    }
                    else
                    {
                        MsgFooter.FailedReasonType = API.Services.Contracts.FailedReasonType.HardBlock.ToString();
                    }

                    MsgFooter.ResponseStatus = true;
                    MsgFooter.ResponseGeneratedAt = GetUTCFormatDate();
                    Response.Trailer = MsgFooter;
                }

                // Clearing Response in the finally does not affect this already-evaluated return
                // value.
                return Response;
            }
            catch (Exception ex)
            {
                Response.Trailer = GetMessageFooterForException(ex, MsgHeader.RequestID);
                return Response;
            }
            finally { Response = null; }
            #endregion
        }

        #endregion
    }
}
