/*
 * Computes settlement dates for currency pairs and tenors and reports them as day counts or
 * display dates to several grid callers. Entry points normalise requests and call
 * getDatesThroughTenor, which picks a tenor length and date logic for the cross-pair method. That
 * method runs the single-pair engine once when a leg is USD, otherwise once per configured USD leg
 * and again for the cross. The engine builds each date a day at a time through the holiday
 * routine, which reads settings and calendars from oDB. Logger, data layer and debug flag are
 * instance fields shared across calls.
 */
using PelroRio.Service.VolsurfDateCalculation;
using PelroRio.NDLib.Core;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
//TMPusing PelroRio.SVCLib.Core.DAO;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.LSS;
using System;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Resources;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Xml.Serialization;

namespace PelroRio.Service.VolsurfDateCalculation
{
    public class VolsurfDateCalculation : IVolsurfDateCalculation
    {
        #region getProductDetails
        /// <summary>
        /// Срс данные для вычисления 
        /// get product id with name
        /// </summary>
        public DC_ProductDetails[] getProductDetails(string ProductCode, string user, string pageImplemented, string currencyPair)
        {
            // Only ProductCode reaches the data layer; user, pageImplemented and currencyPair are
            // used just to name the log. The lookup result is copied into a fresh array before it
            // is returned.
            try
            {
                // oLogger and oDB are instance fields, so this call replaces whatever logger and
                // data layer an earlier call on the same instance left behind. The data layer is
                // rebuilt with the new logger passed in.
                oLogger = CommonLogger.InitializeClassObject(oLogger, user, currencyPair, pageImplemented);

                oDB = new DP_VolsurfDateCalculation(oLogger);

                return oDB.getProductDetails(ProductCode).ToList<DC_ProductDetails>().ToArray();
            }
            catch (Exception ex)
            {
                // ex.ToString() puts the exception type, message and stack trace into the log
                // before the exception is wrapped.
                oLogger.LogErrorMessage("Error in function 'getProductDetails' " + ex.ToString());
                // Every public entry point wraps failures in PelroRioServiceException, so clients
                // see one fault type whatever went wrong underneath.
                throw new PelroRioServiceException(ex);
            }
        }
        #endregion

        #region getDatesCountForVolatiltySurface
        /// <summary>
        /// Reads parallel arrays from the request. CurrencyPair[j], TenorCode[j] and ID[j] describe
        /// row j, and every other field is shared by all rows, so TenorCode and ID must be at least
        /// as long as CurrencyPair or indexing throws. For each row it computes the full date set
        /// through getDatesThroughTenor and keeps two calendar-day counts from TodayDate:
        /// YCTenorDays to the fixing date and YCTenorStartPoint to the spot date. With today 10
        /// Jan, spot 12 Jan and fixing 10 Feb, a row gets 31 and 2.
        /// </summary>
        public DC_DateCalculationResponseForYieldCurve[] getDatesCountForVolatiltySurface(DC_DateCalculationRequestForYieldCurveDayCount Request, string strDebugOnOff = "YES")
        {
            try
            {
                // Unlike the other batch entry points, this one always overwrites the debug flag
                // from its parameter: null or empty means YES, and anything else is trimmed and
                // upper-cased. gblDebugYesNo is an instance field, so the value chosen here also
                // governs later calls on the same instance that only fill the flag when it is
                // empty. Logging runs only for YES or Y, so NO, N or any other word turns it off.
                gblDebugYesNo = string.IsNullOrEmpty(strDebugOnOff) ? "YES" : strDebugOnOff.Trim().ToUpper();
                // oLogger1 is a request-wide log named by the product id. It receives one line per
                // pair and the short error summaries, while oLogger below gets a separate log per
                // pair with the detailed trace.
                oLogger1 = CommonLogger.InitializeClassObject(oLogger1, Request.Product_Id, "", "VolSurfaceDayCount_CommonLogger");
                string todayDate = Request.TodayDate.Trim().ToString().ToUpper();
                // The result has one slot per pair. i and j advance together, so every slot is
                // filled unless an exception stops the loop, in which case nothing is returned at
                // all.
                DC_DateCalculationResponseForYieldCurve[] objRespArray = new DC_DateCalculationResponseForYieldCurve[Request.CurrencyPair.Length];
                DC_DateCalculationRequest objRequest;
                int j = 0, i = 0;
                for (j = 0; j < Request.CurrencyPair.Length; j++)
                {
                    // A fresh logger and data layer are built for every pair. Each pair's trace
                    // therefore lands in its own log, and getDatesThroughTenor, which reuses
                    // whatever oLogger and oDB hold, writes to that pair's log.
                    oLogger = CommonLogger.InitializeClassObject(oLogger, "", Request.CurrencyPair[j], "VolSurfaceDayCount");
                    oDB = new DP_VolsurfDateCalculation(oLogger);

                    // Remembered so the catch blocks here and in the nested calculation methods
                    // can name the pair that was being processed when something failed.
                    CurrencyPair_in_used = Request.CurrencyPair[j];
                    //Lets Log The Input Parameter values
                    if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                    {
                        // The request-wide log gets only the pair name; entity and tenor go to the
                        // pair's own log.
                        oLogger1.LogDebugMessage("CurrencyPair:- " + Request.CurrencyPair[j]);
                        oLogger.LogDebugMessage("---------------------------------- START ------------------------------");
                        oLogger.LogDebugMessage("Entity Id:- " + Request.EntityId);
                        oLogger.LogDebugMessage("Tenor Code:- " + Request.TenorCode[j]);
                    }

                    DC_PelroRioDateCalculationCrossVOLSURFResponse objResponse;
                    DC_DateCalculationResponseForYieldCurve objInstance = new DC_DateCalculationResponseForYieldCurve();

                    // Every string in the per-row request is trimmed and upper-cased, so a null
                    // field in the incoming request throws NullReferenceException here and the
                    // whole batch fails through the catch below. Upper-casing matters downstream,
                    // where some flags are compared without further folding; for example
                    // DCDDEN_CheckValueDateHolidayForTPlus0Deal is later compared with N exactly.
                    objRequest = new DC_DateCalculationRequest();
                    objRequest.BankLocalCurrency = Request.BankLocalCurrency.Trim().ToString().ToUpper();
                    objRequest.CheckHomeLocalCcyHoliday = Request.CheckHomeLocalCcyHoliday.Trim().ToString().ToUpper();
                    objRequest.CurrencyPair = Request.CurrencyPair[j].Trim().ToString().ToUpper();
                    objRequest.DateCalculationLogic = Request.DateCalculationLogic.Trim().ToString().ToUpper();
                    objRequest.DCDDEN_CheckValueDateHolidayForTPlus0Deal = Request.DCDDEN_CheckValueDateHolidayForTPlus0Deal.Trim().ToString().ToUpper();
                    objRequest.EnableDynamicWeekendCheck = Request.EnableDynamicWeekendCheck.Trim().ToString().ToUpper();
                    objRequest.EnableMonthEndConceptForFixingFirst = Request.EnableMonthEndConceptForFixingFirst.Trim().ToString().ToUpper();
                    objRequest.EntityId = Request.EntityId.Trim().ToString().ToUpper();
                    objRequest.IsRollOverMode = Request.IsRollOverMode.Trim().ToString().ToUpper();
                    objRequest.Product_Id = Request.Product_Id.Trim().ToString().ToUpper();
                    objRequest.RollOver_ValueDate = Request.RollOver_ValueDate.Trim().ToString().ToUpper();
                    objRequest.RollOver_ValueDays = Request.RollOver_ValueDays.Trim().ToString().ToUpper();
                    objRequest.TenorCode = Request.TenorCode[j].Trim().ToString().ToUpper();
                    objRequest.TodayDate = Request.TodayDate.Trim().ToString().ToUpper();
                    objRequest.UseDateLookUp = Request.UseDateLookUp.Trim().ToString().ToUpper();
                    objRequest.UseSoftTenorForCalc = Request.UseSoftTenorForCalc.Trim().ToString().ToUpper();
                    // The returned dates are strings written with Convert.ToString(DateTime), so
                    // the subtractions below parse them back with Convert.ToDateTime under the
                    // same culture. Only the .Date part is used, so any time of day drops out.
                    objResponse = getDatesThroughTenor(objRequest);
                    // ID is copied through so the caller can match each result to its input row; a
                    // non-numeric ID fails the whole batch.
                    objInstance.ID = Convert.ToInt32(Request.ID[j]);
                    // Pair and tenor are echoed back trimmed and upper-cased, matching what was
                    // sent to the calculation.
                    objInstance.YCCurrencyPair = Request.CurrencyPair[j].Trim().ToString().ToUpper();
                    objInstance.YCTenorCode = Request.TenorCode[j].Trim().ToString().ToUpper();
                    // Counted in calendar days, not business days: a fixing date on the Monday
                    // after a Friday TodayDate gives 3.
                    objInstance.YCTenorDays = (Convert.ToDateTime(objResponse.Fixing_Date).Date - Convert.ToDateTime(Request.TodayDate).Date).Days;
                    // Spot minus today is usually the settlement lag, for example 2 for a two-day
                    // pair with no holidays in between.
                    objInstance.YCTenorStartPoint = (Convert.ToDateTime(objResponse.Spot_Date).Date - Convert.ToDateTime(Request.TodayDate).Date).Days;
                    // Stamped with local server time when the row is built, not when the batch
                    // finishes.
                    objInstance.YCDayCount_UpdatedAt = DateTime.Now;

                    objRespArray[i] = objInstance;
                    i++;
                    // After the END marker the per-pair logger is cleared, so the next pair's
                    // InitializeClassObject call receives null instead of this pair's logger.
                    if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                    {
                        oLogger.LogDebugMessage("---------------------------------- END ------------------------------");
                    }
                    //объязательное освобождение
                    oLogger = null;

                }
                // Both loggers are cleared once the batch ends. A later direct call to
                // getDatesThroughTenor on this instance then finds oLogger null and builds its
                // own.
                oLogger1 = null;
                // ToList().ToArray() returns a copy of the filled array.
                return objRespArray.ToList().ToArray();

            }
            catch (Exception ex)
            {
                // The detailed exception goes to the per-pair log; only a one-line summary naming
                // CurrencyPair_in_used goes to the request-wide log.
                oLogger.LogErrorMessage("Error in function 'getDatesCountForVolatiltySurface' " + ex.ToString());
                oLogger1.LogErrorMessage("funct getDatesCountForVolatiltySurface. Error while calculating dates for Pair:-" + CurrencyPair_in_used);
                throw new PelroRioServiceException(ex);
            }

        }
        #endregion

        #region getDatesCountForBoardRate
        /// <summary>
        /// Runs the same per-row pipeline as the volatility-surface count but reports a single
        /// figure, RMY_Tenor_Days, the calendar days from spot to maturity. With spot 12 Jan and
        /// maturity 12 Apr in a non-leap year the row gets 90. Rows are again matched by index
        /// across CurrencyPair, TenorCode and ID, so those arrays must line up.
        /// </summary>
        public DC_DateCalculationResponseForBoardRate[] getDatesCountForBoardRate(DC_DateCalculationRequestForYieldCurveDayCount Request, string strDebugOnOff = "YES")
        {
            try
            {
                // Here the debug flag is taken from the parameter only when it is still empty. A
                // value left by an earlier call on the same instance, including one read from
                // entity configuration, wins over strDebugOnOff.
                if (gblDebugYesNo.Equals(""))
                { gblDebugYesNo = string.IsNullOrEmpty(strDebugOnOff) ? "YES" : strDebugOnOff.Trim().ToUpper(); }

                // Board-rate runs get their own request-wide log name, keyed by product id.
                oLogger1 = CommonLogger.InitializeClassObject(oLogger1, Request.Product_Id, "", "BoardRateDayCount_CommonLogger");

                string todayDate = Request.TodayDate.Trim().ToString().ToUpper();
                DC_DateCalculationResponseForBoardRate[] objRespArray = new DC_DateCalculationResponseForBoardRate[Request.CurrencyPair.Length];
                DC_DateCalculationRequest objRequest;
                int j = 0, i = 0;
                for (j = 0; j < Request.CurrencyPair.Length; j++)
                {
                    // Each pair's trace goes to its own log and the data layer is rebuilt around
                    // it, as in the other batch methods.
                    oLogger = CommonLogger.InitializeClassObject(oLogger, "", Request.CurrencyPair[j], "BoardRateDayCount");
                    oDB = new DP_VolsurfDateCalculation(oLogger);

                    CurrencyPair_in_used = Request.CurrencyPair[j];
                    //Lets Log The Input Parameter values
                    if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                    {
                        oLogger1.LogDebugMessage("CurrencyPair:- " + Request.CurrencyPair[j]);
                        oLogger.LogDebugMessage("--------------------------- START ---------------------------------");
                        oLogger.LogDebugMessage("Entity Id:- " + Request.EntityId);
                        oLogger.LogDebugMessage("Tenor Code:- " + Request.TenorCode[j]);

                    }
                    DC_PelroRioDateCalculationCrossVOLSURFResponse objResponse;
                    DC_DateCalculationResponseForBoardRate objInstance = new DC_DateCalculationResponseForBoardRate();

                    // Same field-by-field copy as the other batch methods: trimmed, upper-cased,
                    // one pair and tenor per row, everything else shared.
                    objRequest = new DC_DateCalculationRequest();
                    objRequest.BankLocalCurrency = Request.BankLocalCurrency.Trim().ToString().ToUpper();
                    objRequest.CheckHomeLocalCcyHoliday = Request.CheckHomeLocalCcyHoliday.Trim().ToString().ToUpper();
                    objRequest.CurrencyPair = Request.CurrencyPair[j].Trim().ToString().ToUpper();
                    objRequest.DateCalculationLogic = Request.DateCalculationLogic.Trim().ToString().ToUpper();
                    objRequest.DCDDEN_CheckValueDateHolidayForTPlus0Deal = Request.DCDDEN_CheckValueDateHolidayForTPlus0Deal.Trim().ToString().ToUpper();
                    objRequest.EnableDynamicWeekendCheck = Request.EnableDynamicWeekendCheck.Trim().ToString().ToUpper();
                    objRequest.EnableMonthEndConceptForFixingFirst = Request.EnableMonthEndConceptForFixingFirst.Trim().ToString().ToUpper();
                    objRequest.EntityId = Request.EntityId.Trim().ToString().ToUpper();
                    objRequest.IsRollOverMode = Request.IsRollOverMode.Trim().ToString().ToUpper();
                    objRequest.Product_Id = Request.Product_Id.Trim().ToString().ToUpper();
                    objRequest.RollOver_ValueDate = Request.RollOver_ValueDate.Trim().ToString().ToUpper();
                    objRequest.RollOver_ValueDays = Request.RollOver_ValueDays.Trim().ToString().ToUpper();
                    objRequest.TenorCode = Request.TenorCode[j].Trim().ToString().ToUpper();
                    objRequest.TodayDate = Request.TodayDate.Trim().ToString().ToUpper();
                    objRequest.UseDateLookUp = Request.UseDateLookUp.Trim().ToString().ToUpper();
                    objRequest.UseSoftTenorForCalc = Request.UseSoftTenorForCalc.Trim().ToString().ToUpper();
                    // Only spot and maturity are used for board rate, so the fixing and value
                    // dates computed here are dropped.
                    objResponse = getDatesThroughTenor(objRequest);
                    // ID echoed back for matching rows; a non-numeric ID fails the whole batch.
                    objInstance.ID = Convert.ToInt32(Request.ID[j]);
                    objInstance.RMY_CurrencyPair = Request.CurrencyPair[j].Trim().ToString().ToUpper();
                    objInstance.RMY_TenorCode = Request.TenorCode[j].Trim().ToString().ToUpper();
                    // Spot to maturity, not today to maturity, so the settlement lag before spot
                    // is left out of the count.
                    objInstance.RMY_Tenor_Days = (Convert.ToDateTime(objResponse.Maturity_Date).Date - Convert.ToDateTime(objResponse.Spot_Date).Date).Days;

                    // Filled in input order, so result k corresponds to input row k.
                    objRespArray[i] = objInstance;
                    i++;
                    if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                    {
                        oLogger.LogDebugMessage("------------------------------------- END ---------------------------------------");
                    }
                    //объязательное освобождение
                    oLogger = null;
                }
                // Request-wide logger cleared; the per-pair one was cleared at the end of each
                // iteration.
                oLogger1 = null;
                return objRespArray.ToList().ToArray();
            }
            catch (Exception ex)
            {
                // Same error split as the other batch methods: full trace in the per-pair log,
                // pair summary in the request-wide log.
                oLogger.LogErrorMessage("Error in function 'getDatesCountForBoardRate' " + ex.ToString());
                oLogger1.LogErrorMessage("funct getDatesCountForBoardRate. Error while calculating dates for Pair:-" + CurrencyPair_in_used);
                throw new PelroRioServiceException(ex);
            }
        }
        #endregion

        #region getDatesCountForYieldCurve
        /// <summary>
        /// Same per-row pipeline again, with two figures per row. YCTenorDays runs from value date
        /// to maturity and YCTenorStartPoint from TodayDate to spot. With today 10 Jan, spot and
        /// value 12 Jan and maturity 12 Feb, a row gets 31 and 2. Unlike the volatility-surface
        /// variant, the tenor length here is measured from value date to maturity rather than from
        /// today to fixing.
        /// </summary>
        public DC_DateCalculationResponseForYieldCurve[] getDatesCountForYieldCurve(DC_DateCalculationRequestForYieldCurveDayCount Request, string strDebugOnOff = "YES")
        {
            try
            {
                // Filled from the parameter only while the instance flag is empty.
                if (gblDebugYesNo.Equals(""))
                { gblDebugYesNo = string.IsNullOrEmpty(strDebugOnOff) ? "YES" : strDebugOnOff.Trim().ToUpper(); }

                // The log name YieldCurveDayCount_CommonLogger keeps these summary lines apart
                // from the surface and board-rate logs.
                oLogger1 = CommonLogger.InitializeClassObject(oLogger1, Request.Product_Id, "", "YieldCurveDayCount_CommonLogger");

                string todayDate = Request.TodayDate.Trim().ToString().ToUpper();
                DC_DateCalculationResponseForYieldCurve[] objRespArray = new DC_DateCalculationResponseForYieldCurve[Request.CurrencyPair.Length];
                DC_DateCalculationRequest objRequest;
                int j = 0, i = 0;
                for (j = 0; j < Request.CurrencyPair.Length; j++)
                {
                    oLogger = CommonLogger.InitializeClassObject(oLogger, "", Request.CurrencyPair[j], "YieldCurveDayCount");
                    oDB = new DP_VolsurfDateCalculation(oLogger);

                    CurrencyPair_in_used = Request.CurrencyPair[j];
                    //Lets Log The Input Parameter values
                    if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                    {
                        oLogger1.LogDebugMessage("CurrencyPair:- " + Request.CurrencyPair[j]);
                        oLogger.LogDebugMessage("------------------------------ START -----------------------------------");
                        oLogger.LogDebugMessage("Entity Id:- " + Request.EntityId);
                        oLogger.LogDebugMessage("Tenor Code:- " + Request.TenorCode[j]);
                    }
                    DC_PelroRioDateCalculationCrossVOLSURFResponse objResponse;
                    DC_DateCalculationResponseForYieldCurve objInstance = new DC_DateCalculationResponseForYieldCurve();

                    objRequest = new DC_DateCalculationRequest();
                    objRequest.BankLocalCurrency = Request.BankLocalCurrency.Trim().ToString().ToUpper();
                    objRequest.CheckHomeLocalCcyHoliday = Request.CheckHomeLocalCcyHoliday.Trim().ToString().ToUpper();
                    objRequest.CurrencyPair = Request.CurrencyPair[j].Trim().ToString().ToUpper();
                    objRequest.DateCalculationLogic = Request.DateCalculationLogic.Trim().ToString().ToUpper();
                    objRequest.DCDDEN_CheckValueDateHolidayForTPlus0Deal = Request.DCDDEN_CheckValueDateHolidayForTPlus0Deal.Trim().ToString().ToUpper();
                    objRequest.EnableDynamicWeekendCheck = Request.EnableDynamicWeekendCheck.Trim().ToString().ToUpper();
                    objRequest.EnableMonthEndConceptForFixingFirst = Request.EnableMonthEndConceptForFixingFirst.Trim().ToString().ToUpper();
                    objRequest.EntityId = Request.EntityId.Trim().ToString().ToUpper();
                    objRequest.IsRollOverMode = Request.IsRollOverMode.Trim().ToString().ToUpper();
                    objRequest.Product_Id = Request.Product_Id.Trim().ToString().ToUpper();
                    objRequest.RollOver_ValueDate = Request.RollOver_ValueDate.Trim().ToString().ToUpper();
                    objRequest.RollOver_ValueDays = Request.RollOver_ValueDays.Trim().ToString().ToUpper();
                    objRequest.TenorCode = Request.TenorCode[j].Trim().ToString().ToUpper();
                    objRequest.TodayDate = Request.TodayDate.Trim().ToString().ToUpper();
                    objRequest.UseDateLookUp = Request.UseDateLookUp.Trim().ToString().ToUpper();
                    objRequest.UseSoftTenorForCalc = Request.UseSoftTenorForCalc.Trim().ToString().ToUpper();
                    // The tenor count below starts at the value date, which the engine computes in
                    // its own step after spot, so value date and spot date can differ.
                    objResponse = getDatesThroughTenor(objRequest);
                    objInstance.ID = Convert.ToInt32(Request.ID[j]);
                    objInstance.YCCurrencyPair = Request.CurrencyPair[j].Trim().ToString().ToUpper();
                    objInstance.YCTenorCode = Request.TenorCode[j].Trim().ToString().ToUpper();
                    // Example: value 12 Jan and maturity 12 Feb give 31.
                    objInstance.YCTenorDays = (Convert.ToDateTime(objResponse.Maturity_Date).Date - Convert.ToDateTime(objResponse.Value_Date).Date).Days;
                    // Start point from today to spot, as in the volatility-surface method.
                    objInstance.YCTenorStartPoint = (Convert.ToDateTime(objResponse.Spot_Date).Date - Convert.ToDateTime(Request.TodayDate).Date).Days;
                    objInstance.YCDayCount_UpdatedAt = DateTime.Now;

                    // i is incremented after the END log line rather than straight after the
                    // store; the index used is the same either way.
                    objRespArray[i] = objInstance;
                    if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                    {
                        oLogger.LogDebugMessage("------------------------------ End -----------------------------------");
                    }

                    i++;
                    oLogger = null;
                }
                oLogger1 = null;
                return objRespArray.ToList().ToArray();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'getDatesCountForYieldCurve' " + ex.ToString());
                oLogger1.LogErrorMessage("funct getDatesCountForYieldCurve. Error while calculating dates for Pair:-" + CurrencyPair_in_used);
                throw new PelroRioServiceException(ex);
            }
        }
        #endregion

        #region getDaysCountForMonthlyVol     
        /// <summary>
        /// Works on one pair and many expiries. Request carries the shared settings and the pair,
        /// and each element of respRequest supplies an ExpiryCode used as the tenor. The method
        /// fills ExpiryDays and ExpiryDate on those same elements and returns them in a new array,
        /// so the caller's objects are changed in place. ExpiryDays comes from the response's
        /// Maturity field, which the cross-pair method fills with calendar days from trade date to
        /// fixing date.
        /// </summary>
        public DC_MonthlyVolResponse[] getDaysCountForMonthlyVol(DC_VolsurfDateCalculationRequest Request, DC_MonthlyVolResponse[] respRequest, string User, string strDebugOnOff = "YES")
        {
            try
            {
                // One logger for the whole call, named after the single pair; the page name is
                // fixed to MonthlyVolViewJS.
                oLogger = CommonLogger.InitializeClassObject(oLogger, User, Request.CurrencyPair, "MonthlyVolViewJS");
                oDB = new DP_VolsurfDateCalculation(oLogger);

                // As in the board-rate and yield-curve methods, the parameter only fills an empty
                // flag.
                if (gblDebugYesNo.Equals(""))
                { gblDebugYesNo = string.IsNullOrEmpty(strDebugOnOff) ? "YES" : strDebugOnOff.Trim().ToUpper(); }
                //Lets Log The Input Parameter values
                if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                {
                    oLogger.LogDebugMessage("CurrencyPair:- " + Request.CurrencyPair);
                    oLogger.LogDebugMessage("Entity Id:- " + Request.EntityId);
                }
                int j = 0;
                DC_DateCalculationRequest objRequest;
                // An empty respRequest skips the loop and returns an empty array; a null one
                // throws and is wrapped.
                for (j = 0; j < respRequest.Length; j++)
                {
                    if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                    {
                        oLogger.LogDebugMessage("------------------------------------------------------------");
                        oLogger.LogDebugMessage("Tenor Code:- " + respRequest[j].ExpiryCode);
                    }

                    objRequest = new DC_DateCalculationRequest();
                    // Every row shares the same pair and settings; only the tenor differs, taken
                    // from the row's ExpiryCode.
                    objRequest.BankLocalCurrency = Request.BankLocalCurrency.Trim().ToString().ToUpper();
                    objRequest.CheckHomeLocalCcyHoliday = Request.CheckHomeLocalCcyHoliday.Trim().ToString().ToUpper();
                    objRequest.CurrencyPair = Request.CurrencyPair.Trim().ToString().ToUpper();
                    objRequest.DateCalculationLogic = Request.DateCalculationLogic.Trim().ToString().ToUpper();
                    objRequest.DCDDEN_CheckValueDateHolidayForTPlus0Deal = Request.DCDDEN_CheckValueDateHolidayForTPlus0Deal.Trim().ToString().ToUpper();
                    objRequest.EnableDynamicWeekendCheck = Request.EnableDynamicWeekendCheck.Trim().ToString().ToUpper();
                    objRequest.EnableMonthEndConceptForFixingFirst = Request.EnableMonthEndConceptForFixingFirst.Trim().ToString().ToUpper();
                    objRequest.EntityId = Request.EntityId.Trim().ToString().ToUpper();
                    objRequest.IsRollOverMode = Request.IsRollOverMode.Trim().ToString().ToUpper();
                    objRequest.Product_Id = Request.Product_Id.Trim().ToString().ToUpper();
                    objRequest.RollOver_ValueDate = Request.RollOver_ValueDate.Trim().ToString().ToUpper();
                    objRequest.RollOver_ValueDays = Request.RollOver_ValueDays.Trim().ToString().ToUpper();
                    // Each element's ExpiryCode becomes the tenor. getDatesThroughTenor appends D
                    // to an all-digit code, so 7 becomes 7D.
                    objRequest.TenorCode = respRequest[j].ExpiryCode.Trim().ToString().ToUpper();
                    objRequest.TodayDate = Request.TodayDate.Trim().ToString().ToUpper();
                    objRequest.UseDateLookUp = Request.UseDateLookUp.Trim().ToString().ToUpper();
                    objRequest.UseSoftTenorForCalc = Request.UseSoftTenorForCalc.Trim().ToString().ToUpper();
                    // oLogger and oDB were set at the top of this call, so the calculation logs to
                    // this page's log.
                    DC_PelroRioDateCalculationCrossVOLSURFResponse objResponse = getDatesThroughTenor(objRequest);
                    // Maturity from the cross-pair method is already a day-count string; here it
                    // is only copied.
                    respRequest[j].ExpiryDays = objResponse.Maturity.ToString();
                    // The custom format dd-MMM-yyyy gives, for example, 05-Feb-2024 under an
                    // English culture; the month abbreviation follows the thread's culture.
                    respRequest[j].ExpiryDate = Convert.ToDateTime(objResponse.Fixing_Date).ToString("dd-MMM-yyyy");

                    if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                    {
                        oLogger.LogDebugMessage("ExpiryDays:- " + objResponse.Maturity.ToString());
                        oLogger.LogDebugMessage("ExpiryDate:- " + objResponse.Fixing_Date.ToString());
                        oLogger.LogDebugMessage("------------------------------------------------------------");
                    }
                }
                // Returns a copy of the array whose elements were updated above.
                return respRequest.ToList().ToArray();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'getDaysCountForMonthlyVol' " + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
        }
        #endregion

        #region getDatesForPublishMatrix
        /// <summary>
        /// Builds a full grid. Every pair in Request.CurrencyPair is combined with every tenor in
        /// Request.TenorCode, and each cell is computed twice: once for the pair as given and once
        /// with its legs swapped. Cells are stored row by row, so pair j and tenor k land at index
        /// j × tenor count + k. With 2 pairs and 3 tenors the array has 6 cells, and pair 1 with
        /// tenor 0 sits at index 3.
        /// </summary>
        public DC_DateCalculationResponseForPublishMatrix[] getDatesForPublishMatrix(DC_DateCalculationRequestForPublishMatrix Request)
        {
            // These lines run before the try, so a null array or TodayDate here surfaces as the
            // raw exception rather than the wrapped service exception.
            DC_DateCalculationResponseForPublishMatrix[] publishArrayResp = new DC_DateCalculationResponseForPublishMatrix[Request.CurrencyPair.Length * Request.TenorCode.Length];
            string[] oppPairValue = new string[Request.CurrencyPair.Length];
            // The trimmed, upper-cased TodayDate, used below as the origin for FixingDays.
            string todayDate = Request.TodayDate.Trim().ToString().ToUpper();
            try
            {
                // Publish runs log pair summaries to a common file named for publish and keyed by
                // product id.
                oLogger1 = CommonLogger.InitializeClassObject(oLogger1, Request.Product_Id, "", "PublishMatrix_CommonLogFile");

                // Publish runs always take their debug flag from entity configuration under
                // PublishshowDebugMsgInLogFile, overwriting any value from an earlier call.
                // EntityId must parse as Int64, and an empty setting falls back to YES.
                gblDebugYesNo = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("PublishshowDebugMsgInLogFile", Convert.ToInt64(Request.EntityId), "");

                if (gblDebugYesNo.Equals(""))
                { gblDebugYesNo = "YES"; }

                // SHORTDATED becomes SOFT on the caller's request object, so getDatesThroughTenor
                // chooses FIXINGFIRST or LONGDATED from each tenor's last letter instead.
                if (Request.DateCalculationLogic.Trim().ToString().ToUpper().Equals("SHORTDATED"))
                {
                    Request.DateCalculationLogic = "SOFT";
                }

                int j = 0, k = 0, i = 0;
                DC_DateCalculationRequest objRequest;
                for (j = 0; j < Request.CurrencyPair.Length; j++)
                {
                    // The reversed pair is cut from fixed positions, so names must be shaped like
                    // EUR - USD with the legs at offsets 0 and 6; that example gives USD - EUR. A
                    // pair shorter than 9 characters throws ArgumentOutOfRangeException.
                    oppPairValue[j] = Request.CurrencyPair[j].Substring(6, 3) + " - " + Request.CurrencyPair[j].Substring(0, 3);
                    // Per-pair logger and data layer, rebuilt for every pair before its tenors are
                    // processed.
                    oLogger = CommonLogger.InitializeClassObject(oLogger, "", Request.CurrencyPair[j], "PublisMatrix");
                    oDB = new DP_VolsurfDateCalculation(oLogger);

                    CurrencyPair_in_used = Request.CurrencyPair[j];
                    //Lets Log The Input Parameter values
                    if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                    {
                        oLogger1.LogDebugMessage("CurrencyPair:- " + Request.CurrencyPair[j]);
                        oLogger.LogDebugMessage("------------------------------ START -----------------------------------");
                    }
                    // For each tenor the same request object serves both directions; only
                    // CurrencyPair changes between the two calls.
                    for (k = 0; k < Request.TenorCode.Length; k++)
                    {

                        DC_PelroRioDateCalculationCrossVOLSURFResponse objResponse;
                        DC_DateCalculationResponseForPublishMatrix objPublishResponse = new DC_DateCalculationResponseForPublishMatrix();

                        // A fresh request per cell. Fields are trimmed and upper-cased, so a null
                        // field fails the whole grid.
                        objRequest = new DC_DateCalculationRequest();
                        objRequest.BankLocalCurrency = Request.BankLocalCurrency.Trim().ToString().ToUpper();
                        objRequest.CheckHomeLocalCcyHoliday = Request.CheckHomeLocalCcyHoliday.Trim().ToString().ToUpper();
                        objRequest.CurrencyPair = Request.CurrencyPair[j].Trim().ToString().ToUpper();
                        objRequest.DateCalculationLogic = Request.DateCalculationLogic.Trim().ToString().ToUpper();
                        objRequest.DCDDEN_CheckValueDateHolidayForTPlus0Deal = Request.DCDDEN_CheckValueDateHolidayForTPlus0Deal.Trim().ToString().ToUpper();
                        objRequest.EnableDynamicWeekendCheck = Request.EnableDynamicWeekendCheck.Trim().ToString().ToUpper();
                        objRequest.EnableMonthEndConceptForFixingFirst = Request.EnableMonthEndConceptForFixingFirst.Trim().ToString().ToUpper();
                        objRequest.EntityId = Request.EntityId.Trim().ToString().ToUpper();
                        objRequest.IsRollOverMode = Request.IsRollOverMode.Trim().ToString().ToUpper();
                        objRequest.Product_Id = Request.Product_Id.Trim().ToString().ToUpper();
                        objRequest.RollOver_ValueDate = Request.RollOver_ValueDate.Trim().ToString().ToUpper();
                        objRequest.RollOver_ValueDays = Request.RollOver_ValueDays.Trim().ToString().ToUpper();
                        objRequest.TenorCode = Request.TenorCode[k].Trim().ToString().ToUpper();
                        objRequest.TodayDate = Request.TodayDate.Trim().ToString().ToUpper();
                        objRequest.UseDateLookUp = Request.UseDateLookUp.Trim().ToString().ToUpper();
                        objRequest.UseSoftTenorForCalc = Request.UseSoftTenorForCalc.Trim().ToString().ToUpper();
                        // First run: the pair as given.
                        objResponse = getDatesThroughTenor(objRequest);
                        // Pair and tenor labels name the forward direction only; the reverse dates
                        // go into the Rev_ fields.
                        objPublishResponse.CurrencyPair = Request.CurrencyPair[j].Trim().ToString().ToUpper();
                        objPublishResponse.TenorCode = Request.TenorCode[k].Trim().ToString().ToUpper();
                        // PelroRioDate converts each string date into the display format this
                        // service returns.
                        objPublishResponse.SpotDate = PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(objResponse.Spot_Date);
                        objPublishResponse.ValueDate = PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(objResponse.Value_Date);
                        objPublishResponse.FixingDate = PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(objResponse.Fixing_Date);
                        objPublishResponse.MaturityDate = PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(objResponse.Maturity_Date);

                        // Second run with the swapped pair. Every other field carries over from
                        // the first run, including the D suffix getDatesThroughTenor may already
                        // have added to TenorCode.
                        objRequest.CurrencyPair = oppPairValue[j].Trim().ToString().ToUpper();
                        objResponse = getDatesThroughTenor(objRequest);
                        objPublishResponse.Rev_SpotDate = PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(objResponse.Spot_Date);
                        objPublishResponse.Rev_ValueDate = PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(objResponse.Value_Date);
                        objPublishResponse.Rev_FixingDate = PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(objResponse.Fixing_Date);
                        objPublishResponse.Rev_MaturityDate = PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(objResponse.Maturity_Date);
                        // All day counts are parsed back from the formatted strings, so whatever
                        // PelroRioDate produces must be readable by Convert.ToDateTime. FixingDays
                        // runs from today to fixing, ForwardDays from spot to maturity and
                        // DepositDays from value date to maturity. With today 10 Jan, spot 12 Jan,
                        // value 13 Jan, fixing 10 Apr and maturity 14 Apr in a non-leap year, they
                        // are 90, 92 and 91.
                        objPublishResponse.FixingDays = Convert.ToString(Convert.ToDateTime(objPublishResponse.FixingDate).Subtract(Convert.ToDateTime(todayDate)).Days);
                        objPublishResponse.ForwardDays = Convert.ToString(Convert.ToDateTime(objPublishResponse.MaturityDate).Subtract(Convert.ToDateTime(objPublishResponse.SpotDate)).Days);
                        objPublishResponse.DepositDays = Convert.ToString(Convert.ToDateTime(objPublishResponse.MaturityDate).Subtract(Convert.ToDateTime(objPublishResponse.ValueDate)).Days);

                        // The reverse counts use the same origins, but take their dates from the
                        // swapped pair's own results.
                        objPublishResponse.Rev_FixingDays = Convert.ToString(Convert.ToDateTime(objPublishResponse.Rev_FixingDate).Subtract(Convert.ToDateTime(todayDate)).Days);
                        objPublishResponse.Rev_ForwardDays = Convert.ToString(Convert.ToDateTime(objPublishResponse.Rev_MaturityDate).Subtract(Convert.ToDateTime(objPublishResponse.Rev_SpotDate)).Days);
                        objPublishResponse.Rev_DepositDays = Convert.ToString(Convert.ToDateTime(objPublishResponse.Rev_MaturityDate).Subtract(Convert.ToDateTime(objPublishResponse.Rev_ValueDate)).Days);


                        // i runs across both loops, so it ends at pairs × tenors and every cell is
                        // filled when no exception occurs.
                        publishArrayResp[i] = objPublishResponse;
                        if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                        {
                            oLogger.LogDebugMessage("------------------------------ END -----------------------------------");
                        }
                        i++;
                    }
                    // Per-pair logger released once all of that pair's tenors are done.
                    oLogger = null;
                }
                oLogger1 = null;
                return publishArrayResp.ToList().ToArray();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'getDatesForPublishMatrix' " + ex.ToString());
                oLogger1.LogErrorMessage("funct getDatesForPublishMatrix. Error while calculating dates for Pair:-" + CurrencyPair_in_used);
                throw new PelroRioServiceException(ex);
            }
        }
        #endregion

        #region calculateSpotDate
        /// <summary>
        /// Расчет даты спота из настроек для пары
        /// </summary>
        public string calculateSpotDate(DC_DateCalculationRequest objRequest, string pageImplemented, string user)
        {
            // Computes only the spot date for one pair and tenor. The request goes to
            // getDatesThroughTenor unchanged, so unlike the batch methods nothing is trimmed or
            // upper-cased here, and the caller's TenorCode may come back with a D suffix added.
            // The other three dates are computed too but dropped.
            DC_PelroRioDateCalculationCrossVOLSURFResponse objResponse;

            try
            {
                // Logger and data layer are replaced before any calculation, so
                // getDatesThroughTenor finds them set.
                oLogger = CommonLogger.InitializeClassObject(oLogger, user, objRequest.CurrencyPair, pageImplemented);
                oDB = new DP_VolsurfDateCalculation(oLogger);

                // The flag comes from entity configuration under DateCalculationDebugLog only if
                // no earlier call on this instance set it; empty configuration falls back to YES.
                if (gblDebugYesNo.Equals(""))
                { gblDebugYesNo = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DateCalculationDebugLog", Convert.ToInt64(objRequest.EntityId), "");
                    if (gblDebugYesNo.Equals("")) { gblDebugYesNo = "YES"; } }

                if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                { oLogger.LogDebugMessage("CaluclateSpotdate Start time :- " + DateTime.Now.TimeOfDay.ToString()); }

                // The stopwatch only feeds the debug line below; timing never affects the result.
                Stopwatch stopWatch = Stopwatch.StartNew();
                objResponse = getDatesThroughTenor(objRequest);
                stopWatch.Stop();

                if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                { oLogger.LogDebugMessage("CalculateSpotDate End time:- " + DateTime.Now.TimeOfDay.ToString()); }

                if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                { oLogger.LogDebugMessage("Time Taken(ms):- " + stopWatch.ElapsedMilliseconds.ToString()); }

                // Spot_Date arrives as a Convert.ToString(DateTime) string and is reformatted here
                // for the caller.
                return PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(objResponse.Spot_Date);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'calculateSpotDate' " + ex.ToString());
                throw new PelroRioServiceException(ex);
            }


        }
        #endregion

        #region getMaturityFixingDate
        /// <summary>
        /// Получение даты погашения по дате фиксинга или даты фиксинга по дате погашения
        /// </summary>
        public string getMaturityFixingDate(DC_DateCalculationRequest Request, string FixingMaturityDate, string OptionCut, bool getMaturity, string pageImplemented, string user)
        {
            try
            {
                // Converts between a fixing date and a maturity date for one pair without a full
                // tenor calculation. With getMaturity true, FixingMaturityDate is treated as a
                // fixing date and moved forward by the pair's Cr settlement days; otherwise it is
                // treated as a maturity date and moved back by the same count. Each one-day step
                // passes through the holiday routine. objResponse only holds the formatted result
                // on its way out.
                DC_PelroRioDateCalculationCrossVOLSURFResponse objResponse = new DC_PelroRioDateCalculationCrossVOLSURFResponse();

                // Replaced per call, so the holiday routine and data layer log to this page's log.
                oLogger = CommonLogger.InitializeClassObject(oLogger, user, Request.CurrencyPair, pageImplemented);
                oDB = new DP_VolsurfDateCalculation(oLogger);

                // Same lazy fill from DateCalculationDebugLog as calculateSpotDate.
                if (gblDebugYesNo.Equals(""))
                { gblDebugYesNo = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DateCalculationDebugLog", Convert.ToInt64(Request.EntityId), "");
                    if (gblDebugYesNo.Equals("")) { gblDebugYesNo = "YES"; } }
                if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                { oLogger.LogDebugMessage("getMaturityDateFromFixingDate Start time :- " + DateTime.Now.TimeOfDay.ToString()); }
                //Lets Log The Input Parameter values
                if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                {
                    // OptionCut and FixingMaturityDate must be non-null when logging is on,
                    // because ToString() is called on them here.
                    oLogger.LogDebugMessage("<Start> Parameters received");
                    oLogger.LogDebugMessage("Currency:- " + Request.CurrencyPair.ToString());
                    oLogger.LogDebugMessage("LocalCurrency:- " + Request.BankLocalCurrency.ToString());
                    oLogger.LogDebugMessage("OptionCut:- " + OptionCut.ToString());
                    oLogger.LogDebugMessage("Trade Date:- " + Request.TodayDate.ToString());
                    oLogger.LogDebugMessage("DateCalculationLogic:- " + Request.DateCalculationLogic.ToString());
                    oLogger.LogDebugMessage("checkHomeLocalCcy:- " + Request.CheckHomeLocalCcyHoliday.ToString());
                    oLogger.LogDebugMessage("DCDDEN_CHeckValueDayHolidayT0:- " + Request.DCDDEN_CheckValueDateHolidayForTPlus0Deal.ToString());
                    oLogger.LogDebugMessage("EnableDynamicWeekendCheck:- " + Request.EnableDynamicWeekendCheck.ToString());
                    oLogger.LogDebugMessage("EntityId:- " + Request.EntityId.ToString());
                    oLogger.LogDebugMessage("ProductId:- " + Request.Product_Id.ToString());
                    oLogger.LogDebugMessage("TenorCode:- " + Request.TenorCode.ToString());
                    oLogger.LogDebugMessage("EnableMonthEndConcept:- " + Request.EnableMonthEndConceptForFixingFirst.ToString());
                    oLogger.LogDebugMessage("useSoftTenorForCalc:- " + Request.UseSoftTenorForCalc.ToString());
                    oLogger.LogDebugMessage("isRollOverMod:- " + Request.IsRollOverMode.ToString());
                    oLogger.LogDebugMessage("FixingDate:- " + FixingMaturityDate.ToString());
                    oLogger.LogDebugMessage("<END> Parameters received");

                }
                //для подсчета времени выполнения
                Stopwatch stopWatch = Stopwatch.StartNew();

                // Built by hand rather than through getDatesThroughTenor, so no tenor-to-day
                // conversion or date-logic choice happens on this path.
                DC_PelroRioDateCalculationMetadataBasedVOLSURFRequest objMetadataRequest = new DC_PelroRioDateCalculationMetadataBasedVOLSURFRequest();

                //вытаскиваем из таблицы Dr, Cr settlement для пары
                DataTable dt = oDB.DB_getDrCrSettlementDays(Request.CurrencyPair, Request.Product_Id.Trim().ToUpper(), Request.EntityId.ToString());
                string DRSettlementDAys, CRSettlementDAys;
                // A missing table, a missing row and an empty column each fall back to 2 days, per
                // side. A non-numeric value is kept as text and fails later in Convert.ToInt32.
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        DRSettlementDAys = dt.Rows[0]["DrSettlementDays"].ToString().IsNullOrEmpty() ? "2" : dt.Rows[0]["DrSettlementDays"].ToString();
                        CRSettlementDAys = dt.Rows[0]["CrSettlementDays"].ToString().IsNullOrEmpty() ? "2" : dt.Rows[0]["CrSettlementDays"].ToString();
                    }
                    else { DRSettlementDAys = "2"; CRSettlementDAys = "2"; }
                }
                else
                { DRSettlementDAys = "2"; CRSettlementDAys = "2"; }
                DateTime dtTrade;
                // Blank TodayDate means today on the server clock; otherwise the date part of the
                // parsed value is kept.
                if (Request.TodayDate.ToString().Equals(""))
                {
                    dtTrade = DateTime.Today.Date;
                }
                else
                {
                    dtTrade = Convert.ToDateTime(Request.TodayDate).Date;
                }
                objMetadataRequest.BankLocalCurrency = Request.BankLocalCurrency;
                objMetadataRequest.Home_BankLocalCurrency = Request.BankLocalCurrency;
                // Stored as text and parsed again on every holiday call, so it round-trips through
                // the current culture.
                objMetadataRequest.Trade_Date = dtTrade.ToString();
                objMetadataRequest.DR_Settlement_Days = DRSettlementDAys.ToString();
                objMetadataRequest.CR_Settlement_Days = CRSettlementDAys.ToString();
                // Premium settlement days mirror Dr days; only Cr days drive the loops below.
                objMetadataRequest.Prem_Settlement_Days = DRSettlementDAys.ToString();
                objMetadataRequest.IsRollOverMode = Request.IsRollOverMode;
                objMetadataRequest.RollOver_ValueDate = Request.RollOver_ValueDate;
                objMetadataRequest.UseDateLookUp = Request.UseDateLookUp;
                // EntityId must parse as Int32 here, while the debug-flag lookups parse it as
                // Int64.
                objMetadataRequest.EntityId = Convert.ToInt32(Request.EntityId);
                objMetadataRequest.EnableDynamicWeekendCheck = Request.EnableDynamicWeekendCheck;
                objMetadataRequest.CheckHomeLocalCcyHoliday = Request.CheckHomeLocalCcyHoliday;
                // Month-end, year month-end and modified-following flags are fixed on for this
                // path whatever the caller sent.
                objMetadataRequest.EnableMonthEndConcept = "YES";
                objMetadataRequest.UseSoftTenorForCalc = Request.UseSoftTenorForCalc;
                objMetadataRequest.EnableMonthEndConceptForYear = "Y";
                objMetadataRequest.EnableMonthEndConceptForFixingFirst = Request.EnableMonthEndConceptForFixingFirst;
                objMetadataRequest.Product_Id = Request.Product_Id.Trim();
                objMetadataRequest.DCDDEN_CheckValueDateHolidayForTPlus0Deal = Request.DCDDEN_CheckValueDateHolidayForTPlus0Deal;
                objMetadataRequest.EnableModifiedFollowingLogic = "Y";
                // The option cut is passed on so the holiday routine can look up its currency and,
                // where its settings ask, honour that currency's holidays.
                objMetadataRequest.OptionCut = OptionCut;
                // The holiday routine, the only consumer of this request here, reads neither
                // CrossPair nor DateCalculationLogic; the DateMode chosen per step below picks its
                // settings row.
                objMetadataRequest.CrossPair = "";
                objMetadataRequest.DateCalculationLogic = "";

                // An all-digit tenor gets a D suffix, so 7 becomes 7D. An empty string also passes
                // All(char.IsDigit) and becomes D. The change is written back to the caller's
                // request.
                if (Request.TenorCode.Trim().All(Char.IsDigit))
                {
                    Request.TenorCode = Request.TenorCode + "D";
                }

                string currencyPair = Request.CurrencyPair.ToString().Trim().ToUpper();
                // Legs are the first and last three characters, so EUR - USD and EURUSD both give
                // EUR and USD.
                string depositCcy = currencyPair.Substring(0, 3);
                string altCcy = currencyPair.Substring(currencyPair.Length - 3);
                objMetadataRequest.Deposit_Currency = depositCcy;
                objMetadataRequest.Alternate_Currency = altCcy;
                objMetadataRequest.Tenor = "";
                // Tenor_Code only sizes the holiday calendar window inside the holiday routine;
                // the tenor never moves the date in this method.
                objMetadataRequest.Tenor_Code = Request.TenorCode.ToString().ToUpper().Trim();

                // DateCalculationLogic here holds a holiday mode string, not a LONGDATED-style
                // logic, and it changes per step.
                int LoopCounter = 0;
                string DateCalculationLogic = "";
                DateTime dtMatDate;
                // Forward direction: from fixing date to maturity date.
                if (getMaturity)
                {
                    // FixingMaturityDate must parse under the current culture; only its date part
                    // survives the first AddDays(1).Date.
                    dtMatDate = Convert.ToDateTime(FixingMaturityDate);
                    DateTime dtReqDate = new DateTime();
                    // Cr days of 0 start the counter at 0 so the loop still runs once; otherwise
                    // it runs from 1 to Cr days. Either way the first candidate is the day after
                    // the input, so even zero settlement days move the candidate one calendar day
                    // before holiday adjustment.
                    if (Convert.ToInt32(objMetadataRequest.CR_Settlement_Days) == 0)
                    {
                        LoopCounter = 0;
                    }
                    else
                    {
                        LoopCounter = 1;
                    }
                    if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                    {
                        oLogger.LogDebugMessage("----------------Loop Start For CR_Settlement_Days for Maturity Date----------------");
                    }
                    // Worked example with Cr days 2 and a Friday 5th fixing: step 1 tries Saturday
                    // 6th in F+1DATE mode, which the holiday routine may roll to Monday 8th, and
                    // step 2 tries the day after that result in MATURITYDATE mode. Intermediate
                    // steps use F+1DATE and only the last uses MATURITYDATE, so the two modes can
                    // carry different holiday settings.
                    while (LoopCounter <= Convert.ToInt32(objMetadataRequest.CR_Settlement_Days))
                    {
                        // From the second step on, counting continues from the previous adjusted
                        // date, not from the original input.
                        if ((LoopCounter) > 1)
                        {
                            dtReqDate = dtReqDate.AddDays(1).Date;
                        }
                        else
                        {
                            dtReqDate = dtMatDate.AddDays(1).Date;
                        }
                        if (LoopCounter < Convert.ToInt32(objMetadataRequest.CR_Settlement_Days))
                        {
                            DateCalculationLogic = "F+1DATE";
                        }
                        else if (LoopCounter == Convert.ToInt32(objMetadataRequest.CR_Settlement_Days))
                        {
                            DateCalculationLogic = "MATURITYDATE";
                        }
                        if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                        {
                            oLogger.LogDebugMessage("Loop Count:- " + LoopCounter.ToString());
                            oLogger.LogDebugMessage("Calling Of func_Holiday_Checking_Enhanced_VOLSURF for Maturity Date");
                            oLogger.LogDebugMessage("Date:- " + dtReqDate.ToString());
                            oLogger.LogDebugMessage("TradeDate:- " + objMetadataRequest.Trade_Date);
                            oLogger.LogDebugMessage("DateMode:- " + DateCalculationLogic);
                        }
                        // isVolsurf true makes the holiday routine size its calendar window with
                        // the volsurf form of GetHardMaturityDays_VOLSURF, which reads a blank
                        // tenor as 0 days.
                        dtReqDate = func_Holiday_Checking_Enhanced_VOLSURF(objMetadataRequest, dtReqDate, Convert.ToDateTime(objMetadataRequest.Trade_Date), DateCalculationLogic, true).AdjustedDate;
                        LoopCounter++;
                    }
                    stopWatch.Stop();
                    if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                    {
                        oLogger.LogDebugMessage("Calculated Date:- " + dtReqDate.ToString());
                        oLogger.LogDebugMessage("getMaturityDateFromFixingDate End time:- " + DateTime.Now.TimeOfDay.ToString());
                        oLogger.LogDebugMessage("Time Taken(ms):- " + stopWatch.ElapsedMilliseconds.ToString());
                    }
                    // The value of the assignment, the formatted date, is what the caller
                    // receives.
                    return objResponse.Spot_Date = PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(dtReqDate);
                }
                else
                {
                    // Backward direction, the mirror of the branch above: from maturity date to
                    // fixing date, with M-1DATE on intermediate steps and EXPIRYDATE on the last.
                    // With Cr days 2 and a Monday 8th maturity, step 1 tries Sunday 7th and step 2
                    // the day before that step's adjusted result.
                    DateTime dtReqDate = Convert.ToDateTime(FixingMaturityDate);
                    DateTime dtDate = new DateTime();
                    if (Convert.ToInt32(objMetadataRequest.CR_Settlement_Days) == 0)
                    {
                        LoopCounter = 0;
                    }
                    else
                    {
                        LoopCounter = 1;
                    }
                    if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                    {
                        oLogger.LogDebugMessage("----------------Loop Start For CR_Settlement_Days for Maturity Date----------------");
                    }
                    while (LoopCounter <= Convert.ToInt32(objMetadataRequest.CR_Settlement_Days))
                    {
                        if ((LoopCounter) > 1)
                        {
                            // Later steps count back from the previous adjusted date.
                            dtDate = dtDate.AddDays(-1).Date;
                        }
                        else
                        {
                            dtDate = dtReqDate.AddDays(-1).Date;
                        }
                        if (LoopCounter < Convert.ToInt32(objMetadataRequest.CR_Settlement_Days))
                        {
                            DateCalculationLogic = "M-1DATE";
                        }
                        else if (LoopCounter == Convert.ToInt32(objMetadataRequest.CR_Settlement_Days))
                        {
                            DateCalculationLogic = "EXPIRYDATE";
                        }
                        if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                        {
                            oLogger.LogDebugMessage("Loop Count:- " + LoopCounter.ToString());
                            oLogger.LogDebugMessage("Calling Of func_Holiday_Checking_Enhanced_VOLSURF for Maturity Date");
                            oLogger.LogDebugMessage("Date:- " + dtDate.ToString());
                            oLogger.LogDebugMessage("TradeDate:- " + objMetadataRequest.Trade_Date);
                            oLogger.LogDebugMessage("DateMode:- " + DateCalculationLogic);
                        }
                        dtDate = func_Holiday_Checking_Enhanced_VOLSURF(objMetadataRequest, dtDate, Convert.ToDateTime(objMetadataRequest.Trade_Date), DateCalculationLogic, true).AdjustedDate;
                        LoopCounter++;
                    }
                    stopWatch.Stop();
                    if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                    {
                        oLogger.LogDebugMessage("Calculated Date:- " + dtDate.ToString());
                        oLogger.LogDebugMessage("getMaturityDateFromFixingDate End time:- " + DateTime.Now.TimeOfDay.ToString());
                        oLogger.LogDebugMessage("Time Taken(ms):- " + stopWatch.ElapsedMilliseconds.ToString());
                    }
                    return objResponse.Spot_Date = PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(dtDate);
                }
            }
            catch (Exception ex)
            {
                // The log text uses the name getMaturityDateFromFixingDate, so search logs under
                // that name for either direction.
                oLogger.LogErrorMessage("Error in function 'getMaturityDateFromFixingDate' " + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
        }
        #endregion

        #region getDatesThroughTenor
        /// <summary>
        /// Central single-tenor calculation used by every public entry point. It turns a tenor code
        /// into a day count and a date logic, fills a metadata request and delegates to the
        /// cross-pair method with no carried-over dates. It changes the caller's request, since
        /// TenorCode may gain a D suffix. It relies on the instance's oLogger, oDB and debug flag,
        /// and creates the first two when they are null. OptionCut defaults to empty and flows into
        /// the holiday routine's option-cut lookup.
        /// </summary>
        public DC_PelroRioDateCalculationCrossVOLSURFResponse getDatesThroughTenor(DC_DateCalculationRequest Request, string OptionCut = "")
        {
            DC_PelroRioDateCalculationCrossVOLSURFResponse objResponse = new DC_PelroRioDateCalculationCrossVOLSURFResponse();
            try
            {
                // Entry points set oLogger before calling; this fallback covers a direct call and
                // names the log only by pair.
                if (oLogger == null)
                {
                    oLogger = CommonLogger.InitializeClassObject(oLogger, "", Request.CurrencyPair, "");

                }

                // oDB is created around whatever logger oLogger now holds.
                if (oDB == null)
                {
                    oDB = new DP_VolsurfDateCalculation(oLogger);
                }

                // Null becomes empty before it is logged and copied into the metadata request.
                if (OptionCut.IsNullOrEmpty())
                { OptionCut = ""; }

                // Debug flag filled from DateCalculationDebugLog on first use; once set on this
                // instance it is not read again.
                if (gblDebugYesNo.Equals(""))
                { gblDebugYesNo = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DateCalculationDebugLog", Convert.ToInt64(Request.EntityId), "");
                    if (gblDebugYesNo.Equals("")) { gblDebugYesNo = "YES"; } }

                if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                {
                    oLogger.LogDebugMessage("Start Parameters received from Deal Entry");
                    oLogger.LogDebugMessage("Currency:- " + Request.CurrencyPair.ToString());
                    oLogger.LogDebugMessage("OptionCut:- " + OptionCut.ToString());
                    oLogger.LogDebugMessage("LocalCurrency:- " + Request.BankLocalCurrency.ToString());
                    oLogger.LogDebugMessage("Trade Date:- " + Request.TodayDate.ToString());
                    oLogger.LogDebugMessage("DateCalculationLogic:- " + Request.DateCalculationLogic.ToString());
                    oLogger.LogDebugMessage("checkHomeLocalCcy:- " + Request.CheckHomeLocalCcyHoliday.ToString());
                    oLogger.LogDebugMessage("DCDDEN_CHeckValueDayHolidayT0:- " + Request.DCDDEN_CheckValueDateHolidayForTPlus0Deal.ToString());
                    oLogger.LogDebugMessage("EnableDynamicWeekendCheck:- " + Request.EnableDynamicWeekendCheck.ToString());
                    oLogger.LogDebugMessage("EntityId:- " + Request.EntityId.ToString());
                    oLogger.LogDebugMessage("ProductId:- " + Request.Product_Id.ToString());
                    oLogger.LogDebugMessage("TenorCode:- " + Request.TenorCode.ToString());
                    oLogger.LogDebugMessage("EnableMonthEndConcept:- " + Request.EnableMonthEndConceptForFixingFirst.ToString());
                    oLogger.LogDebugMessage("useSoftTenorForCalc:- " + Request.UseSoftTenorForCalc.ToString());
                    oLogger.LogDebugMessage("isRollOverMod:- " + Request.IsRollOverMode.ToString());
                    oLogger.LogDebugMessage("End Parameters received from Deal Entry");
                }

                // A fresh metadata request per call; the cross-pair method rewrites it freely.
                DC_PelroRioDateCalculationMetadataBasedVOLSURFRequest objMetadataRequest = new DC_PelroRioDateCalculationMetadataBasedVOLSURFRequest();


                string dateLogic = "";
                // These 2-day values are placeholders: the cross-pair method replaces all three
                // settlement fields from the pair's own configuration before any date is computed.
                int DRSettlementDAys = 2, CRSettlementDAys = 2;

                int TenorDays = 0;
                DateTime tradeDate;
                //вытаскиваем настройки Deposit, Cr и рассчитываем даты
                if (Request.TodayDate.ToString().Equals(""))
                {
                    // Blank TodayDate means the server's current date; a non-blank value must
                    // parse under the current culture.
                    tradeDate = DateTime.Today.Date;
                }
                else
                {
                    tradeDate = Convert.ToDateTime(Request.TodayDate).Date;
                }
                string strProductID = Request.Product_Id.Trim();
                // The product id returned here marks the volsurf product in the engine: when
                // Product_Id equals it, settlement days come from the request, month-end rules are
                // forced on, and a nonzero loop counter reuses a carried spot.
                string strVsProductID = oDB.getProductID();

                // Read once before any change; anything other than SOFT, SHORTDATED included,
                // leads to LONGDATED below.
                string uiDateCalculationLogic = Request.DateCalculationLogic.Trim().ToUpper();

                objMetadataRequest.BankLocalCurrency = Request.BankLocalCurrency;
                // Home local currency starts equal to the bank's local currency.
                objMetadataRequest.Home_BankLocalCurrency = Request.BankLocalCurrency;
                objMetadataRequest.Trade_Date = tradeDate.ToString();
                objMetadataRequest.DR_Settlement_Days = DRSettlementDAys.ToString();
                objMetadataRequest.CR_Settlement_Days = CRSettlementDAys.ToString();
                objMetadataRequest.Prem_Settlement_Days = DRSettlementDAys.ToString();
                objMetadataRequest.IsRollOverMode = Request.IsRollOverMode;
                objMetadataRequest.RollOver_ValueDate = Request.RollOver_ValueDate;
                objMetadataRequest.UseDateLookUp = Request.UseDateLookUp;
                objMetadataRequest.EntityId = Convert.ToInt32(Request.EntityId);
                objMetadataRequest.EnableDynamicWeekendCheck = Request.EnableDynamicWeekendCheck;
                objMetadataRequest.CheckHomeLocalCcyHoliday = Request.CheckHomeLocalCcyHoliday;
                // Month-end, year month-end and modified-following are forced on here whatever the
                // caller sent; only the fixing-first month-end flag comes from the request.
                objMetadataRequest.EnableMonthEndConcept = "YES";
                objMetadataRequest.UseSoftTenorForCalc = Request.UseSoftTenorForCalc;
                objMetadataRequest.EnableMonthEndConceptForYear = "Y";
                objMetadataRequest.EnableMonthEndConceptForFixingFirst = Request.EnableMonthEndConceptForFixingFirst;
                objMetadataRequest.Product_Id = strProductID;
                objMetadataRequest.DCDDEN_CheckValueDateHolidayForTPlus0Deal = Request.DCDDEN_CheckValueDateHolidayForTPlus0Deal;
                objMetadataRequest.EnableModifiedFollowingLogic = "Y";
                objMetadataRequest.OptionCut = OptionCut;
                // Blank CrossPair makes the engine count settlement days itself; the cross-pair
                // method sets Y only for its final run on a non-USD pair.
                objMetadataRequest.CrossPair = "";

                // All-digit tenors gain a D suffix on the caller's request, so 7 becomes 7D and
                // the unit switch below sees a day tenor; an empty tenor also matches and becomes
                // D.
                if (Request.TenorCode.Trim().All(Char.IsDigit))
                {
                    Request.TenorCode = Request.TenorCode + "D";
                }

                if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                { oLogger.LogDebugMessage("Updated Tenor Code:- " + Request.TenorCode); }

                // With SOFT logic the tenor's last letter picks the engine logic: D and W mean
                // FIXINGFIRST, while M, Y and anything else mean LONGDATED, so 1W gives
                // FIXINGFIRST and 3M LONGDATED. TOD ends in D and so also gets FIXINGFIRST, while
                // TOM gets LONGDATED. SPOT and every non-SOFT logic, SHORTDATED included, fall to
                // LONGDATED, so this path never hands SHORTDATED to the engine.
                if (uiDateCalculationLogic.Trim().ToUpper().Equals("SOFT") && !Request.TenorCode.Trim().ToUpper().Equals("SPOT"))
                {

                    switch (Request.TenorCode.ToString().ToUpper().Trim().Substring(Request.TenorCode.ToString().ToString().Trim().Length - 1, 1).Trim().ToUpper())
                    {
                        case "D":
                            dateLogic = "FIXINGFIRST";
                            break;
                        case "W":
                            dateLogic = "FIXINGFIRST";
                            break;
                        case "M":
                            dateLogic = "LONGDATED";
                            break;
                        case "Y":
                            dateLogic = "LONGDATED";
                            break;
                        default:
                            dateLogic = "LONGDATED";
                            break;
                    }
                }
                else
                {
                    dateLogic = "LONGDATED";
                }

                // Tenor length in days: TOD 0, TOM 1 and 0D 2 are fixed. SPOT takes the pair's Dr
                // settlement days from configuration, with 2 as fallback. Anything else goes
                // through GetHardMaturityDays_VOLSURF, where 2W gives 14 and month or year tenors
                // are measured from the server's current date rather than the trade date.
                if (Request.TenorCode.Trim().ToUpper().Equals("TOD"))
                {
                    TenorDays = 0;
                }
                else if (Request.TenorCode.Trim().ToUpper().Equals("TOM"))
                {
                    TenorDays = 1;
                }
                else if (Request.TenorCode.Trim().ToUpper().Equals("0D"))
                {
                    TenorDays = 2;
                }
                else if (Request.TenorCode.Trim().ToUpper().Equals("SPOT"))
                {


                    //вытаскиваем Dr, Cr settlement для пары из конфигурационной таблицы и рассчитываем даты
                    DataTable dt = oDB.DB_getDrCrSettlementDays(Request.CurrencyPair, Request.Product_Id.Trim().ToUpper(), Request.EntityId.ToString());
                    // A missing table or row means 2 days.
                    if (dt != null)
                    {
                        if (dt.Rows.Count > 0)
                        {
                            // An empty column means 2; a non-numeric value throws in
                            // Convert.ToInt32 and fails the call.
                            TenorDays = Convert.ToInt32(string.IsNullOrEmpty(dt.Rows[0]["DrSettlementDays"].ToString()) ? "2" : dt.Rows[0]["DrSettlementDays"].ToString());
                        }
                        else { TenorDays = 2; }
                    }
                    else { TenorDays = 2; }
                }
                else
                {
                    // The result is a whole-number string such as 90, so Convert.ToInt32 succeeds;
                    // an unknown unit or unparseable prefix yields 0.
                    TenorDays = Convert.ToInt32(GetHardMaturityDays_VOLSURF(Request.TenorCode.ToString().ToUpper().Trim(), true));
                }


                if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                { oLogger.LogDebugMessage("DateCalculationLogic:- " + dateLogic.ToString()); }


                string currencyPair = Request.CurrencyPair.ToString().Trim().ToUpper();
                string depositCcy = currencyPair.Substring(0, 3);
                // Legs are split by position, first three and last three characters, so EUR - USD
                // gives EUR and USD.
                string altCcy = currencyPair.Substring(currencyPair.Length - 3);
                objMetadataRequest.Deposit_Currency = depositCcy;
                objMetadataRequest.Alternate_Currency = altCcy;
                // Tenor holds the numeric day count and Tenor_Code keeps the code. The engine adds
                // Tenor days when soft tenors are off or when the code's last letter is not D, W,
                // M or Y.
                objMetadataRequest.Tenor = TenorDays.ToString();
                objMetadataRequest.DateCalculationLogic = dateLogic;
                objMetadataRequest.Tenor_Code = Request.TenorCode.ToString().ToUpper().Trim();

                // LoopCounter 0 and empty carried dates make the cross-pair method compute spot
                // from scratch instead of reusing a previous row's spot.
                objResponse = get_PelroRio_Date_Calculation_Cross_VOLSURF(objMetadataRequest, 0, "", "", "", "", "", "", strVsProductID);
                if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                {
                    oLogger.LogDebugMessage("Final Dates Start");
                    oLogger.LogDebugMessage("Spot_Date:- " + objResponse.Spot_Date.ToString());
                    oLogger.LogDebugMessage("Value_Date:- " + objResponse.Value_Date.ToString());
                    oLogger.LogDebugMessage("Maturity_Date:- " + objResponse.Maturity_Date.ToString());
                    oLogger.LogDebugMessage("Fixing_Date:- " + objResponse.Fixing_Date.ToString());
                    oLogger.LogDebugMessage("Final Dates END");
                }
                return objResponse;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'getDatesThroughTenor' " + ex.ToString());
                if (oLogger1 != null)
                {
                    oLogger1.LogErrorMessage("For CurrencyPair:- " + CurrencyPair_in_used + " Error in function 'getDatesThroughTenor' " + ex.ToString());
                }
                throw new PelroRioServiceException(ex);
            }
        }
        #endregion

        #region VolsurfDateCalculationData
        /// <summary>
        /// Computes dates for a whole volatility-surface grid. Request supplies the shared settings
        /// and Request1 the rows, each with a pair and a SoftMaturity tenor. Rows are sorted by
        /// pair, copied into a table whose columns are all text, and filled one at a time with the
        /// four main dates plus both USD-leg date sets. From the second row on, the previous row's
        /// spot and value dates go into the cross-pair method, which reuses them for the volsurf
        /// product. The filled table is mapped back to response objects.
        /// </summary>
        public DC_VolatilitySurfaceDataResponse[] VolsurfDateCalculationData(DC_VolsurfDateCalculationRequest Request, DC_VolatilitySurfaceDataResponse[] Request1, string user)
        {
            // Placeholders; the cross-pair method fetches real settlement days per pair.
            int DRSettlementDAys = 2, CRSettlementDAys = 2;
            string DepositCcy = "", AltCcy = "";
            int LoopCounter = 0;
            string SpotDate = "", ValueDate = "", LHS_Spot_Date = "", LHS_Value_Date = "", RHS_Spot_Date = "", RHS_Value_Date = "";
            string strProductID;
            string strVsProductID;
            string dateLogic;
            DataTable dtCurrencyPairs;
            DataTable dtDistCurrencyPairs;

            // Read before the try, so a null DateCalculationLogic surfaces unwrapped.
            string uiDateCalculationLogic = Request.DateCalculationLogic.Trim().ToUpper();
            DataTable resultDT = new DataTable();
            int j, i;

            try
            {
                // Logger and data layer are replaced for this call; the page name is fixed to
                // Volsurf.
                oLogger = CommonLogger.InitializeClassObject(oLogger, user, Request.CurrencyPair, "Volsurf");
                oDB = new DP_VolsurfDateCalculation(oLogger);
                if (gblDebugYesNo.Equals(""))
                { gblDebugYesNo = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DateCalculationDebugLog", Convert.ToInt64(Request.EntityId), "");
                    if (gblDebugYesNo.Equals("")) { gblDebugYesNo = "YES"; } }


                if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                {
                    oLogger.LogDebugMessage("---------------------------------------------------------------------------------");
                    oLogger.LogDebugMessage("VolsurfDateCalculationData Start time:- " + DateTime.Now.TimeOfDay.ToString());
                }
                Stopwatch stopWatch = Stopwatch.StartNew();

                // The flag is forced to YES just before it is tested, so the conversion branch
                // below always runs whatever the caller sent.
                Request.UseUDTOnPublishVolEditor = "YES";
                if (Request.UseUDTOnPublishVolEditor.Trim().ToUpper().Equals("YES") || Request.UseUDTOnPublishVolEditor.Trim().ToUpper().Equals("Y"))
                {
                    // ToDataTable turns the response objects into rows with one column per
                    // property. An empty or null result returns null to the caller rather than an
                    // empty array.
                    resultDT = Request1.ToDataTable<DC_VolatilitySurfaceDataResponse>();
                    if (resultDT != null)
                    {
                        if (resultDT.Rows.Count == 0)
                        {
                            if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                            { oLogger.LogDebugMessage("data not found"); }
                            return null;
                        }
                    }
                    else
                    {
                        if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                        { oLogger.LogDebugMessage("data not found"); }
                        return null;
                    }
                }
                // Sorting by pair keeps each pair's rows together, and each row carries the
                // previous row's spot and value dates into its own calculation.
                resultDT.DefaultView.Sort = "pair";
                dtCurrencyPairs = resultDT.DefaultView.ToTable();

                j = 0;
                // Clone copies only the schema, so column types can still be changed. Switching
                // every column to string lets the loop write formatted dates and day counts as
                // text, and ImportRow then copies each sorted row into the text table.
                dtDistCurrencyPairs = dtCurrencyPairs.Clone();
                i = 0;
                for (j = 0; j < dtCurrencyPairs.Columns.Count; j++)
                {
                    dtDistCurrencyPairs.Columns[j].DataType = typeof(string);
                }
                foreach (DataRow dr in dtCurrencyPairs.Rows)
                {
                    dtDistCurrencyPairs.ImportRow(dr);
                }

                // Reset here; inside the row loop LoopCounter holds the tenor length in days, not
                // a loop index.
                DRSettlementDAys = 2;
                CRSettlementDAys = 2;
                DepositCcy = ""; AltCcy = "";
                LoopCounter = 0;
                DateTime TradeDate;
                if (Request.TodayDate.ToString().Equals(""))
                {
                    TradeDate = DateTime.Today.Date;
                }
                else
                {
                    // A non-blank TodayDate must parse under the current culture.
                    TradeDate = Convert.ToDateTime(Request.TodayDate).Date;
                }

                strProductID = "";
                strProductID = Request.Product_Id.Trim();

                // Normalised on the caller's request object.
                Request.DateCalculationLogic = Request.DateCalculationLogic.Trim().ToUpper();

                // Fetched once for the whole grid and passed to every cross-pair call.
                strVsProductID = oDB.getProductID();

                for (j = 0; j < dtDistCurrencyPairs.Rows.Count; j++)
                {

                    // A fresh metadata request per row, because the cross-pair method overwrites
                    // currencies, settlement days and dates on the request it receives.
                    DC_PelroRioDateCalculationMetadataBasedVOLSURFRequest objMetadataRequest = new DC_PelroRioDateCalculationMetadataBasedVOLSURFRequest();

                    objMetadataRequest.BankLocalCurrency = Request.BankLocalCurrency;
                    objMetadataRequest.Home_BankLocalCurrency = Request.BankLocalCurrency;
                    objMetadataRequest.Trade_Date = TradeDate.ToString();
                    // Placeholder settlement days again; the cross-pair method loads the real ones
                    // per pair.
                    objMetadataRequest.DR_Settlement_Days = DRSettlementDAys.ToString();
                    objMetadataRequest.CR_Settlement_Days = CRSettlementDAys.ToString();
                    objMetadataRequest.Prem_Settlement_Days = DRSettlementDAys.ToString();
                    objMetadataRequest.IsRollOverMode = Request.IsRollOverMode;
                    objMetadataRequest.RollOver_ValueDate = Request.RollOver_ValueDate;
                    objMetadataRequest.UseDateLookUp = Request.UseDateLookUp;
                    objMetadataRequest.EntityId = Convert.ToInt32(Request.EntityId);
                    objMetadataRequest.EnableDynamicWeekendCheck = Request.EnableDynamicWeekendCheck;
                    objMetadataRequest.CheckHomeLocalCcyHoliday = Request.CheckHomeLocalCcyHoliday;
                    // Month-end flags are forced on, as in getDatesThroughTenor.
                    objMetadataRequest.EnableMonthEndConcept = "YES";
                    objMetadataRequest.UseSoftTenorForCalc = Request.UseSoftTenorForCalc;
                    objMetadataRequest.EnableMonthEndConceptForYear = "Y";
                    objMetadataRequest.EnableMonthEndConceptForFixingFirst = Request.EnableMonthEndConceptForFixingFirst;
                    objMetadataRequest.Product_Id = strProductID;
                    objMetadataRequest.DCDDEN_CheckValueDateHolidayForTPlus0Deal = Request.DCDDEN_CheckValueDateHolidayForTPlus0Deal;
                    objMetadataRequest.EnableModifiedFollowingLogic = "Y";
                    // No option cut on the grid path, so the option-cut currency lookup receives
                    // an empty string.
                    objMetadataRequest.OptionCut = "";
                    objMetadataRequest.CrossPair = "";

                    // Same unit-letter rule as getDatesThroughTenor, but without the SPOT
                    // exception: D and W mean FIXINGFIRST, everything else LONGDATED. An empty
                    // SoftMaturity makes Substring start at -1 and throws.
                    if (uiDateCalculationLogic.Trim().ToUpper().Equals("SOFT"))
                    {
                        switch (dtDistCurrencyPairs.Rows[j]["SoftMaturity"].ToString().Substring(dtDistCurrencyPairs.Rows[j]["SoftMaturity"].ToString().Length - 1, 1).Trim().ToUpper())
                        {
                            case "D":
                                dateLogic = "FIXINGFIRST";
                                break;
                            case "W":
                                dateLogic = "FIXINGFIRST";
                                break;
                            case "M":
                                dateLogic = "LONGDATED";
                                break;
                            case "Y":
                                dateLogic = "LONGDATED";
                                break;
                            default:
                                dateLogic = "LONGDATED";
                                break;
                        }
                    }
                    else
                    {
                        dateLogic = "LONGDATED";
                    }

                    // LoopCounter here is the tenor length in days, passed on as Tenor: TOD 0, TOM
                    // 1, 0D 2, and everything else through GetHardMaturityDays_VOLSURF, so 1W
                    // gives 7. These comparisons are case-sensitive and untrimmed.
                    if (dtDistCurrencyPairs.Rows[j]["SoftMaturity"].ToString().Equals("TOD"))
                    {
                        LoopCounter = 0;
                    }
                    else if (dtDistCurrencyPairs.Rows[j]["SoftMaturity"].ToString().Equals("TOM"))
                    {
                        LoopCounter = 1;
                    }
                    else if (dtDistCurrencyPairs.Rows[j]["SoftMaturity"].ToString().Equals("0D"))
                    {
                        LoopCounter = 2;
                    }
                    else
                    {
                        LoopCounter = Convert.ToInt32(GetHardMaturityDays_VOLSURF(dtDistCurrencyPairs.Rows[j]["SoftMaturity"].ToString(), true));
                    }



                    // Legs are the first and last three characters of the trimmed pair column.
                    string pairValue = dtDistCurrencyPairs.Rows[j]["pair"].ToString().Trim();
                    DepositCcy = pairValue.Substring(0, 3);
                    AltCcy = pairValue.Substring(pairValue.Length - 3);
                    objMetadataRequest.Deposit_Currency = DepositCcy;
                    objMetadataRequest.Alternate_Currency = AltCcy;
                    objMetadataRequest.Tenor = LoopCounter.ToString();
                    objMetadataRequest.DateCalculationLogic = dateLogic;
                    objMetadataRequest.Tenor_Code = dtDistCurrencyPairs.Rows[j]["SoftMaturity"].ToString();


                    // j goes in as the engine's loop counter. Row 0 computes its own spot, and
                    // from row 1 on the volsurf product reuses SpotDate and the LHS and RHS dates
                    // carried from the previous row, whatever that row's pair was.
                    DC_PelroRioDateCalculationCrossVOLSURFResponse objResponse = get_PelroRio_Date_Calculation_Cross_VOLSURF(objMetadataRequest, j, SpotDate, ValueDate, LHS_Spot_Date, RHS_Spot_Date, LHS_Value_Date, RHS_Value_Date, strVsProductID);

                    // Maturity is the day count from trade date to fixing date; the date columns
                    // receive formatted text.
                    dtDistCurrencyPairs.Rows[j]["Maturity"] = objResponse.Maturity;
                    // Dates are formatted for display in the table, while the raw strings are kept
                    // below for the next row.
                    dtDistCurrencyPairs.Rows[j]["Spot_Date"] = PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(objResponse.Spot_Date);
                    dtDistCurrencyPairs.Rows[j]["Value_Date"] = PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(objResponse.Value_Date);
                    dtDistCurrencyPairs.Rows[j]["Fixing_Date"] = PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(objResponse.Fixing_Date);
                    dtDistCurrencyPairs.Rows[j]["Maturity_Date"] = PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(objResponse.Maturity_Date);

                    dtDistCurrencyPairs.Rows[j]["LHS_Spot_Date"] = PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(objResponse.LHS_Spot_Date);
                    // Leg pair names are empty for a USD pair, since only the non-USD branch of
                    // the cross-pair method fills them.
                    dtDistCurrencyPairs.Rows[j]["LHS_Pair"] = objResponse.LHS_Pair;
                    dtDistCurrencyPairs.Rows[j]["LHS_Value_Date"] = PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(objResponse.LHS_Value_Date);
                    dtDistCurrencyPairs.Rows[j]["LHS_Fixing_Date"] = PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(objResponse.LHS_Fixing_Date);
                    dtDistCurrencyPairs.Rows[j]["LHS_Maturity_Date"] = PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(objResponse.LHS_Maturity_Date);


                    dtDistCurrencyPairs.Rows[j]["RHS_Pair"] = objResponse.RHS_Pair;
                    dtDistCurrencyPairs.Rows[j]["RHS_Spot_Date"] = PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(objResponse.RHS_Spot_Date);
                    dtDistCurrencyPairs.Rows[j]["RHS_Value_Date"] = PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(objResponse.RHS_Value_Date);
                    dtDistCurrencyPairs.Rows[j]["RHS_Fixing_Date"] = PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(objResponse.RHS_Fixing_Date);
                    dtDistCurrencyPairs.Rows[j]["RHS_Maturity_Date"] = PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(objResponse.RHS_Maturity_Date);
                    // Carried into the next row's call. They hold the raw
                    // Convert.ToString(DateTime) strings, not the formatted ones written to the
                    // table.
                    SpotDate = objResponse.Spot_Date;
                    ValueDate = objResponse.Value_Date;

                    String fixingDate = objResponse.Fixing_Date;
                    String maturityDate = objResponse.Maturity_Date;


                    LHS_Spot_Date = objResponse.LHS_Spot_Date;
                    RHS_Spot_Date = objResponse.RHS_Spot_Date;
                    LHS_Value_Date = objResponse.LHS_Value_Date;
                    RHS_Value_Date = objResponse.RHS_Value_Date;

                    // Written back onto the caller's request after every row, so it ends holding
                    // the last row's roll-over count.
                    Request.RollOver_ValueDays = objResponse.RollOver_ValueDays.ToString();
                    string dateLookUpUsedYN = objResponse.DateLookUpUsedYN;
                    string SD_HolidayType = objResponse.SD_HolidayType;
                    string VD_HolidayType = objResponse.VD_HolidayType;
                    string FD_HolidayType = objResponse.VD_HolidayType;
                    string MD_HolidayType = objResponse.MD_HolidayType;
                    if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                    {
                        oLogger.LogDebugMessage("Tenor:- " + dtDistCurrencyPairs.Rows[j]["SoftMaturity"].ToString());
                        oLogger.LogDebugMessage("Spot_Date:- " + objResponse.Spot_Date);
                        oLogger.LogDebugMessage("Value_Date:- " + objResponse.Value_Date);
                        oLogger.LogDebugMessage("Fixing_Date:- " + objResponse.Fixing_Date);
                        oLogger.LogDebugMessage("Maturity_Date:- " + objResponse.Maturity_Date);
                        oLogger.LogDebugMessage("VolsurfDateCalculationData END Loop Count:- " + (j + 1).ToString() + ", Calling get_PelroRio_Date_Calculation_Cross_VOLSURF");
                    }

                }
                stopWatch.Stop();
                if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                {
                    oLogger.LogDebugMessage("VolsurfDateCalculationData End time:- " + DateTime.Now.TimeOfDay.ToString());
                    oLogger.LogDebugMessage("VolsurfDateCalculationData Total time Taken(ms):- " + stopWatch.ElapsedMilliseconds.ToString());
                    oLogger.LogDebugMessage("-----------------------------------------END-----------------------------------");
                }
                // ToList maps the text columns back onto response objects.
                return dtDistCurrencyPairs.ToList<DC_VolatilitySurfaceDataResponse>().ToArray();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'VolsurfDateCalculationData' " + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
        }
        #endregion

        #region get_PelroRio_Date_Calculation_Cross_VOLSURF
        /// <summary>
        /// Computes the final date set for one pair. When either leg is USD, one engine run with
        /// the pair's own settlement days is enough. Otherwise the left and right USD pairs named
        /// in configuration are each run, the later of their spots is holiday-checked under the
        /// cross pair's rules, and a final run with CrossPair Y takes that spot as given. Request
        /// is changed throughout, and gccCrossPair is set here for func_Gcc_SpotDate to read during
        /// the engine runs.
        /// </summary>
        public DC_PelroRioDateCalculationCrossVOLSURFResponse get_PelroRio_Date_Calculation_Cross_VOLSURF(DC_PelroRioDateCalculationMetadataBasedVOLSURFRequest Request, int LoopCounter, String SpotDate, String ValueDateParam, String spot_date_lhs_param, String spot_date_rhs_param, String value_date_lhs_param, String value_date_rhs_param, string volsrfProduct_ID)
        {

            DC_PelroRioDateCalculationCrossVOLSURFResponse objResponse = new DC_PelroRioDateCalculationCrossVOLSURFResponse();
            DC_PelroRioDateCalculationMetadataBasedVOLSURFResponse responseMetadata = new DC_PelroRioDateCalculationMetadataBasedVOLSURFResponse();
            String spot_date;
            String value_date;
            String fixing_date;
            String maturity_date;
            String spot_date_lhs = "";
            String spot_date_rhs = "";
            String value_date_lhs = "";
            String value_date_rhs = "";
            String fixing_date_lhs = "";
            String fixing_date_rhs = "";
            String maturity_date_lhs = "";
            String maturity_date_rhs = "";
            String dsetldays = "";
            String csetldays = "";
            String dsetldaysLHS = "";
            String csetldaysLHS = "";
            String dsetldaysRHS = "";
            String csetldaysRHS = "";
            String LeftpairValue = "";
            String RightpairValue = "";
            String DepositCcy, AltCcy;
            String gccCurrency = "";
            string strGCCAssetDefinitionRight;
            string strGCCAssetDefinitionLeft;
            DataTable dtHolidayCalender = new DataTable();
            bool GCCCurrencyCheck = false;
            int gccCounter = 0;
            // Reset on every call so a Y from an earlier pair does not carry over.
            gccCrossPair = "N";
            try
            {
                if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                {
                    oLogger.LogDebugMessage("-----------------------------------Inside get_PelroRio_Date_Calculation_Cross_VOLSURF----------------------------------------------");
                    oLogger.LogDebugMessage("Loop Counter :- " + LoopCounter.ToString());
                    oLogger.LogDebugMessage("get_PelroRio_Date_Calculation_Cross_VOLSURF Start time :- " + DateTime.Now.TimeOfDay.ToString());
                }
                // Stopwatches here only feed debug lines.
                Stopwatch stopWatch = new Stopwatch();
                stopWatch.Start();

                // The DEP - ALT form is the key the configuration lookups below expect.
                String crossPairCurrency = Request.Deposit_Currency.Trim().ToUpper() + " - " + Request.Alternate_Currency.Trim().ToUpper();
                // Each leg is tagged through the data layer; only GCC1 and GCC2 count below. The
                // results are trimmed, so they must come back non-null.
                strGCCAssetDefinitionLeft = oDB.DB_getGCCAssetDef(Request.Deposit_Currency.Trim().ToUpper());
                strGCCAssetDefinitionRight = oDB.DB_getGCCAssetDef(Request.Alternate_Currency.Trim().ToUpper());


                //Кросс пара содержит валюты GCC1 и GCC2
                if (strGCCAssetDefinitionLeft.Trim().ToUpper().Equals("GCC1") || strGCCAssetDefinitionLeft.Trim().ToUpper().Equals("GCC2"))
                {
                    gccCounter++;

                    string gccCurrencyLeft = Request.Deposit_Currency.Trim().ToUpper();
                    gccCurrency = strGCCAssetDefinitionLeft.Trim().ToUpper();
                    GCCCurrencyCheck = true;
                }
                // When both legs match, the right leg's tag overwrites the left's in gccCurrency
                // before the check below clears it.
                if (strGCCAssetDefinitionRight.Trim().ToUpper().Equals("GCC1") || strGCCAssetDefinitionRight.Trim().ToUpper().Equals("GCC2"))
                {
                    gccCounter++;
                    string gccCurrencyRight = Request.Alternate_Currency.Trim().ToUpper();
                    gccCurrency = strGCCAssetDefinitionRight.Trim().ToUpper();

                    GCCCurrencyCheck = true;

                }
                // Both legs tagged: gccCurrency is cleared and gccCrossPair set to Y, which
                // switches func_Gcc_SpotDate to the branch that checks both legs' weekday
                // holidays. GCCCurrencyCheck stays true whenever at least one leg matched.
                if (gccCounter == 2)
                {
                    gccCurrency = "";
                    gccCrossPair = "Y";
                }
                if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                { oLogger.LogDebugMessage("Getting DR and CR Settlement Calling DB_getDrCrSettlementDays"); }

                // Here a missing row or empty column means 0, not 2. The USD branch turns 0 into
                // 2, while the non-USD branch restores these raw values before its final run.
                DataTable dtDrCrSettlementDays = oDB.DB_getDrCrSettlementDays(crossPairCurrency, Request.Product_Id.Trim().ToUpper(), Request.EntityId.ToString());
                if (dtDrCrSettlementDays != null)
                {
                    if (dtDrCrSettlementDays.Rows.Count > 0)
                    {
                        dsetldays = dtDrCrSettlementDays.Rows[0]["DrSettlementDays"].ToString().IsNullOrEmpty() ? "0" : dtDrCrSettlementDays.Rows[0]["DrSettlementDays"].ToString();
                        csetldays = dtDrCrSettlementDays.Rows[0]["CrSettlementDays"].ToString().IsNullOrEmpty() ? "0" : dtDrCrSettlementDays.Rows[0]["CrSettlementDays"].ToString();
                    }
                    else { dsetldays = "0"; csetldays = "0"; }
                }
                else
                { dsetldays = "0"; csetldays = "0"; }

                if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                {
                    oLogger.LogDebugMessage("DR Settlement Days:- " + dsetldays);
                    oLogger.LogDebugMessage("Cr Settlement Days:- " + csetldays);
                }

                // The cross currencies are saved so they can be restored after the leg runs
                // overwrite Request.
                string currCCY = Request.Deposit_Currency.Trim().ToUpper();
                string altCCY = Request.Alternate_Currency.Trim().ToUpper();
                //вытаскивается из БД (по каким-то правилам)
                dtHolidayCalender = oDB.DB_getLeftRightCurrency(crossPairCurrency);
                // The two USD pairs used to build a cross come from configuration; blank means
                // none is set, and that leg then falls back to the cross pair's own currencies.
                if (dtHolidayCalender != null)
                {
                    if (dtHolidayCalender.Rows.Count > 0)
                    {
                        // Both names are blank when there is no configured row or the column is
                        // empty.
                        LeftpairValue = dtHolidayCalender.Rows[0]["Left_USD_Pair"].ToString().IsNullOrEmpty() ? "" : dtHolidayCalender.Rows[0]["Left_USD_Pair"].ToString();
                        RightpairValue = dtHolidayCalender.Rows[0]["Right_USD_Pair"].ToString().IsNullOrEmpty() ? "" : dtHolidayCalender.Rows[0]["Right_USD_Pair"].ToString();
                    }
                    else { LeftpairValue = ""; RightpairValue = ""; }
                }
                else
                { LeftpairValue = ""; RightpairValue = ""; }
                // USD on either side: one engine run. Settlement days of 0, whether configured or
                // missing, become 2, so a pair configured for zero-day settlement still settles in
                // two steps here.
                if (Request.Deposit_Currency.Trim().ToUpper() == "USD" || Request.Alternate_Currency.Trim().ToUpper() == "USD")
                {
                    Request.DR_Settlement_Days = dsetldays.Equals("0") ? "2" : dsetldays;
                    Request.Prem_Settlement_Days = dsetldays.Equals("0") ? "2" : dsetldays;
                    Request.CR_Settlement_Days = csetldays.Equals("0") ? "2" : csetldays;
                    if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                    {
                        oLogger.LogDebugMessage("---------------------------------------------------------------------------------------------");
                        oLogger.LogDebugMessage("Calling PelroRio_Date_Calculation_Metadata_Based_VOLSURF if DepositCurrency is USD OR Alternate Currency is USD");
                    }
                    Stopwatch stopWatch2 = Stopwatch.StartNew();
                    // SpotDate and ValueDateParam are the dates carried from the previous grid
                    // row; the engine uses them only when LoopCounter is not 0 and the product is
                    // the volsurf product.
                    responseMetadata = PelroRio_Date_Calculation_Metadata_Based_VOLSURF(Request, SpotDate, ValueDateParam, LoopCounter, volsrfProduct_ID, GCCCurrencyCheck, gccCurrency);
                    stopWatch2.Stop();
                    if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                    {
                        oLogger.LogDebugMessage("Calling PelroRio_Date_Calculation_Metadata_Based_VOLSURF if DepositCurrency is USD OR Alternate Currency is USD time Taken(ms):- " + stopWatch2.ElapsedMilliseconds.ToString());
                    }

                    Request.Spot_Date = responseMetadata.Spot_Date;
                    Request.Value_Date = responseMetadata.Value_Date;
                    Request.Maturity_Date = responseMetadata.Maturity_Date;
                    Request.Fixing_Date = responseMetadata.Fixing_Date;
                    spot_date = responseMetadata.Spot_Date;
                    value_date = responseMetadata.Value_Date;
                    fixing_date = responseMetadata.Fixing_Date;
                    maturity_date = responseMetadata.Maturity_Date;
                    Int32 rollOverValueDays = responseMetadata.RollOver_ValueDays;
                    string dateLookUpUsedYN1 = responseMetadata.DateLookUpUsedYN;
                    string SD_HolidayType1 = responseMetadata.SD_HolidayType;
                    string VD_HolidayType1 = responseMetadata.VD_HolidayType;
                    string FD_HolidayType1 = responseMetadata.FD_HolidayType;
                    string MD_HolidayType1 = responseMetadata.MD_HolidayType;
                    if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                    {
                        oLogger.LogDebugMessage("Spot_Date:- " + spot_date);
                        oLogger.LogDebugMessage("Value_Date:- " + value_date);
                        oLogger.LogDebugMessage("Fixing_Date:- " + fixing_date);
                        oLogger.LogDebugMessage("Maturity_Date:- " + maturity_date);
                        oLogger.LogDebugMessage("End of IF Deposit_Currency / Alternate_Currency is (USD)");
                        oLogger.LogDebugMessage("---------------------------------------------------------------------------------------------");
                    }
                }
                else
                {
                    if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                    {
                        oLogger.LogDebugMessage("----------------------------------------Start of Else-----------------------------------------------------");
                        oLogger.LogDebugMessage("Calling DB_getLeftRightCurrency");
                        oLogger.LogDebugMessage("LeftCurrencyPair:- " + LeftpairValue);
                        oLogger.LogDebugMessage("RightCurrencyPair:- " + RightpairValue);
                    }

                    //ищем LHS
                    dtHolidayCalender = oDB.DB_getDrCrSettlementDays(LeftpairValue, Request.Product_Id, Request.EntityId.ToString());
                    // Left-leg settlement days, 2 when the row or column is missing.
                    if (dtHolidayCalender != null)
                    {
                        if (dtHolidayCalender.Rows.Count > 0)
                        {
                            csetldaysLHS = dtHolidayCalender.Rows[0]["CrSettlementDays"].ToString().IsNullOrEmpty() ? "2" : dtHolidayCalender.Rows[0]["CrSettlementDays"].ToString();
                            dsetldaysLHS = dtHolidayCalender.Rows[0]["DrSettlementDays"].ToString().IsNullOrEmpty() ? "2" : dtHolidayCalender.Rows[0]["DrSettlementDays"].ToString();
                        }
                        else
                        {
                            csetldaysLHS = "2"; dsetldaysLHS = "2";
                        }
                    }
                    else
                    { csetldaysLHS = "2"; dsetldaysLHS = "2"; }
                    if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                    {
                        oLogger.LogDebugMessage("LeftDrSettlementDays:- " + dsetldaysLHS);
                        oLogger.LogDebugMessage("LeftCrSettlementDays:- " + csetldaysLHS);
                    }
                    //Если pairValue null 
                    if (LeftpairValue.Trim().Equals(""))
                    {
                        // With no left pair configured, the cross pair's own currencies are used,
                        // so the left-leg run repeats the cross on the left leg's settlement days.
                        DepositCcy = crossPairCurrency.Trim().ToUpper().Substring(0, 3);
                        AltCcy = crossPairCurrency.Trim().ToUpper().Substring(crossPairCurrency.Length - 3);
                    }
                    else
                    {
                        DepositCcy = LeftpairValue.Trim().ToUpper().Substring(0, 3);
                        AltCcy = LeftpairValue.Trim().ToUpper().Substring(LeftpairValue.Length - 3);
                    }

                    // Request is reused for the leg runs: currencies and all three settlement
                    // fields are overwritten here and restored after both legs are done.
                    Request.Deposit_Currency = DepositCcy;
                    Request.Alternate_Currency = AltCcy;
                    Request.CR_Settlement_Days = csetldaysLHS;
                    Request.DR_Settlement_Days = dsetldaysLHS;
                    Request.Prem_Settlement_Days = dsetldaysLHS;
                    //Начинаем расчет для левой пары
                    if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                    {
                        oLogger.LogDebugMessage("--------------------------------------Start LHS_Currency Pair-------------------------------------------------------");
                        oLogger.LogDebugMessage("Calling PelroRio_Date_Calculation_Metadata_Based_VOLSURF For LHS Currency Pair");
                        oLogger.LogDebugMessage("LeftCurrencyPair:- " + LeftpairValue);
                    }
                    Stopwatch stopWatch2 = Stopwatch.StartNew();
                    // The left leg runs with the left-leg spot and value dates carried from the
                    // previous row.
                    responseMetadata = PelroRio_Date_Calculation_Metadata_Based_VOLSURF(Request, spot_date_lhs_param, value_date_lhs_param, LoopCounter, volsrfProduct_ID, GCCCurrencyCheck, gccCurrency);
                    stopWatch2.Stop();
                    if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                    {
                        oLogger.LogDebugMessage("Calling PelroRio_Date_Calculation_Metadata_Based_VOLSURF For LHS Currency Pair time taken to complete:- " + stopWatch2.ElapsedMilliseconds.ToString());
                    }

                    // Left-leg dates are kept for the response and for the spot choice below.
                    spot_date_lhs = responseMetadata.Spot_Date;
                    value_date_lhs = responseMetadata.Value_Date;
                    fixing_date_lhs = responseMetadata.Fixing_Date;
                    maturity_date_lhs = responseMetadata.Maturity_Date;
                    Int32 rollOverValueDays1 = responseMetadata.RollOver_ValueDays;
                    string dateLookUpUsedYN2 = responseMetadata.DateLookUpUsedYN;
                    string SD_HolidayType2 = responseMetadata.SD_HolidayType;
                    string VD_HolidayType2 = responseMetadata.VD_HolidayType;
                    string FD_HolidayType2 = responseMetadata.FD_HolidayType;
                    string MD_HolidayType2 = responseMetadata.MD_HolidayType;
                    if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                    {
                        oLogger.LogDebugMessage("Spot_Date_LHS:- " + spot_date_lhs);
                        oLogger.LogDebugMessage("Value_Date_LHS:- " + value_date_lhs);
                        oLogger.LogDebugMessage("Fixing_Date_LHS:- " + fixing_date_lhs);
                        oLogger.LogDebugMessage("Maturity_Date_LHS:- " + maturity_date_lhs);
                        oLogger.LogDebugMessage("-------------------------------------------END LHS_CurrencyPair--------------------------------------------------");
                        oLogger.LogDebugMessage("--------------------------------------Start RHS_Currency Pair-------------------------------------------------------");
                        oLogger.LogDebugMessage("Calling PelroRio_Date_Calculation_Metadata_Based_VOLSURF For RHS Currency Pair");
                        oLogger.LogDebugMessage("RightCurrencyPair:- " + RightpairValue);
                    }
                    // Right leg: same lookup and fallback of 2 as the left leg, then the same
                    // rewrite of Request.
                    dtHolidayCalender = oDB.DB_getDrCrSettlementDays(RightpairValue, Request.Product_Id, Request.EntityId.ToString());
                    if (dtHolidayCalender != null)
                    {
                        if (dtHolidayCalender.Rows.Count > 0)
                        {
                            dsetldaysRHS = dtHolidayCalender.Rows[0]["DrSettlementDays"].ToString().IsNullOrEmpty() ? "2" : dtHolidayCalender.Rows[0]["DrSettlementDays"].ToString();
                            csetldaysRHS = dtHolidayCalender.Rows[0]["CrSettlementDays"].ToString().IsNullOrEmpty() ? "2" : dtHolidayCalender.Rows[0]["CrSettlementDays"].ToString();
                        }
                        else
                        {
                            dsetldaysRHS = "2"; csetldaysRHS = "2";
                        }
                    }
                    else
                    { dsetldaysRHS = "2"; csetldaysRHS = "2"; }
                    if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                    {
                        oLogger.LogDebugMessage("RightDrSettlementDays:- " + dsetldaysRHS);
                        oLogger.LogDebugMessage("RightDrSettlementDays:- " + dsetldaysRHS);
                    }
                    // A blank right pair falls back to the cross currencies, as for the left.
                    if (RightpairValue.Trim().Equals(""))
                    {
                        DepositCcy = crossPairCurrency.Trim().ToUpper().Substring(0, 3);
                        AltCcy = crossPairCurrency.Trim().ToUpper().Substring(crossPairCurrency.Length - 3);
                    }
                    else
                    {
                        DepositCcy = RightpairValue.Trim().ToUpper().Substring(0, 3);
                        AltCcy = RightpairValue.Trim().ToUpper().Substring(RightpairValue.Length - 3);
                    }
                    Request.Deposit_Currency = DepositCcy;
                    Request.Alternate_Currency = AltCcy;
                    Request.CR_Settlement_Days = csetldaysRHS;
                    Request.DR_Settlement_Days = dsetldaysRHS;
                    Request.Prem_Settlement_Days = dsetldaysRHS;
                    if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                    {
                        oLogger.LogDebugMessage("Calling PelroRio_Date_Calculation_Metadata_Based_VOLSURF For RHS Currency Pair");
                    }
                    stopWatch2 = Stopwatch.StartNew();
                    // Right-leg run. Any TOD, TOM or 0D remap the engine made on Tenor_Code during
                    // the left-leg run is still on Request.
                    responseMetadata = PelroRio_Date_Calculation_Metadata_Based_VOLSURF(Request, spot_date_rhs_param, value_date_rhs_param, LoopCounter, volsrfProduct_ID, GCCCurrencyCheck, gccCurrency);
                    stopWatch2.Stop();
                    if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                    {
                        oLogger.LogDebugMessage("Calling PelroRio_Date_Calculation_Metadata_Based_VOLSURF For RHS Currency Pair time taken(ms) to complete :- " + stopWatch2.ElapsedMilliseconds.ToString());
                    }

                    // Request's date fields briefly hold the right-leg results; spot is replaced
                    // below before the final run.
                    Request.Spot_Date = responseMetadata.Spot_Date;
                    Request.Value_Date = responseMetadata.Value_Date;
                    Request.Maturity_Date = responseMetadata.Maturity_Date;
                    Request.Fixing_Date = responseMetadata.Fixing_Date;

                    // Right-leg dates are kept for the response and the spot choice.
                    spot_date_rhs = responseMetadata.Spot_Date;
                    value_date_rhs = responseMetadata.Value_Date;
                    fixing_date_rhs = responseMetadata.Fixing_Date;
                    maturity_date_rhs = responseMetadata.Maturity_Date;
                    Int32 rollOverValueDays2 = responseMetadata.RollOver_ValueDays;
                    string dateLookUpUsedYN3 = responseMetadata.DateLookUpUsedYN;
                    string SD_HolidayType3 = responseMetadata.SD_HolidayType;
                    string VD_HolidayType3 = responseMetadata.VD_HolidayType;
                    string FD_HolidayType3 = responseMetadata.FD_HolidayType;
                    string MD_HolidayType3 = responseMetadata.MD_HolidayType;
                    if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                    {
                        oLogger.LogDebugMessage("Spot_Date_RHS:- " + spot_date_rhs);
                        oLogger.LogDebugMessage("Value_Date_RHS:- " + value_date_rhs);
                        oLogger.LogDebugMessage("Fixing_Date_RHS:- " + fixing_date_rhs);
                        oLogger.LogDebugMessage("Maturity_Date_RHS:- " + maturity_date_rhs);
                        oLogger.LogDebugMessage("-------------------------------------------END RHS_CurrencyPair--------------------------------------------------");
                    }
                    // Spot for the cross: the carried spot for a later row of the volsurf product,
                    // otherwise the later of the two leg spots. With a left spot of Tuesday 12th
                    // and a right spot of Wednesday 13th, the cross uses the 13th.
                    if (LoopCounter != 0 && Request.Product_Id.Trim().Equals(volsrfProduct_ID))
                    {
                        spot_date = SpotDate;
                    }
                    else
                    {
                        // Compared as parsed dates, so the stored strings must read under the
                        // current culture.
                        if (Convert.ToDateTime(spot_date_rhs).Date > Convert.ToDateTime(spot_date_lhs).Date)
                        {
                            spot_date = spot_date_rhs;
                        }
                        else
                        {
                            spot_date = spot_date_lhs;
                        }
                    }
                    if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                    {
                        oLogger.LogDebugMessage("Spot_Date_Main:- " + spot_date);
                        oLogger.LogDebugMessage("----------------------------------------------------------------------------------------------");
                        oLogger.LogDebugMessage("Calling func_Holiday_Checking_Enhanced_VOLSURF for Spot_Date_Main:- " + spot_date + ", Trade_Date:- " + Request.Trade_Date + ", DateMode:- SPOTDATE");
                    }

                    // Currencies go back to the cross pair before the holiday check, so the cross
                    // pair's own calendars judge the chosen spot.
                    Request.Deposit_Currency = currCCY;
                    Request.Alternate_Currency = altCCY;
                    // Same reuse test as above; a reused spot skips the holiday pass entirely.
                    if (LoopCounter != 0 && Request.Product_Id.Trim().Equals(volsrfProduct_ID))
                    { spot_date = SpotDate; }
                    else
                    {
                        if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                        {
                            oLogger.LogDebugMessage("Calling func_Holiday_Checking_Enhanced_VOLSURF for Spot_Date_Main:- " + spot_date + ", Trade_Date:- " + Request.Trade_Date + ", DateMode:- SPOTDATE");
                        }
                        stopWatch2 = Stopwatch.StartNew();
                        // The later leg spot is checked in SPOTDATE mode against the cross pair's
                        // calendars and may move if the cross has a holiday there.
                        spot_date = func_Holiday_Checking_Enhanced_VOLSURF(Request, Convert.ToDateTime(spot_date).Date, Convert.ToDateTime(Request.Trade_Date).Date, "SPOTDATE", true).AdjustedDate.ToString();
                        stopWatch2.Stop();
                        if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                        {
                            oLogger.LogDebugMessage("Calling func_Holiday_Checking_Enhanced_VOLSURF for Spot_Date_Main time taken(ms):- " + stopWatch2.ElapsedMilliseconds.ToString());
                        }
                    }

                    // Settlement days go back to the cross pair's raw configured values, where a
                    // missing value stays 0 rather than becoming 2.
                    Request.DR_Settlement_Days = dsetldays;
                    Request.Prem_Settlement_Days = dsetldays;
                    Request.CR_Settlement_Days = csetldays;

                    // Spot comes from the step above; value, maturity and fixing take the
                    // right-leg results.
                    Request.Spot_Date = spot_date;
                    Request.Value_Date = responseMetadata.Value_Date;
                    Request.Maturity_Date = responseMetadata.Maturity_Date;
                    Request.Fixing_Date = responseMetadata.Fixing_Date;

                    // CrossPair Y tells the engine to take spot, and in its default value-date
                    // path the value date too, from Request.Spot_Date instead of counting
                    // settlement days.
                    Request.CrossPair = "Y";
                    if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                    {
                        oLogger.LogDebugMessage("Calling PelroRio_Date_Calculation_Metadata_Based_VOLSURF with CrossPair ='Y' and caluclating main spotdate,valuedate,fixingdate,maturitydate");
                    }
                    stopWatch2 = Stopwatch.StartNew();
                    // The final run gets the previous row's cross spot and value dates as its
                    // carried values.
                    responseMetadata = PelroRio_Date_Calculation_Metadata_Based_VOLSURF(Request, SpotDate, ValueDateParam, LoopCounter, volsrfProduct_ID, GCCCurrencyCheck, gccCurrency);
                    stopWatch2.Stop();
                    if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                    {
                        oLogger.LogDebugMessage("Calling PelroRio_Date_Calculation_Metadata_Based_VOLSURF with CrossPair ='Y' timeTaken(ms):- " + stopWatch2.ElapsedMilliseconds.ToString());
                    }

                    // The main results come from the final cross run, not from either leg.
                    spot_date = responseMetadata.Spot_Date;
                    value_date = responseMetadata.Value_Date;
                    fixing_date = responseMetadata.Fixing_Date;
                    maturity_date = responseMetadata.Maturity_Date;
                    Int32 rollOverValueDays3 = responseMetadata.RollOver_ValueDays;
                    string dateLookUpUsedYN4 = responseMetadata.DateLookUpUsedYN;
                    string SD_HolidayType4 = responseMetadata.SD_HolidayType;
                    string VD_HolidayType4 = responseMetadata.VD_HolidayType;
                    string FD_HolidayType4 = responseMetadata.FD_HolidayType;
                    string MD_HolidayType4 = responseMetadata.MD_HolidayType;
                    if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                    {
                        oLogger.LogDebugMessage("Spot_Date:- " + spot_date);
                        oLogger.LogDebugMessage("Value_Date:- " + value_date);
                        oLogger.LogDebugMessage("Fixing_Date:- " + fixing_date);
                        oLogger.LogDebugMessage("Maturity_Date:- " + maturity_date);
                        oLogger.LogDebugMessage("End of Else Deposit_Currency / Alternate_Currency is (USD)");
                        oLogger.LogDebugMessage("---------------------------------------------------------------------------------------------");
                    }
                }
                // Calendar days from trade date to fixing date, reported as Maturity: trade 10 Jan
                // and fixing 10 Apr in a non-leap year give 90.
                Int32 expiryDays = Convert.ToInt32((Convert.ToDateTime(fixing_date).Date - Convert.ToDateTime(Request.Trade_Date).Date).Days);
                if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                { oLogger.LogDebugMessage("ExpiryDays:- " + expiryDays.ToString()); }

                // LHS and RHS date fields stay empty strings for a USD pair, since only the
                // non-USD branch fills them.
                objResponse.Spot_Date = spot_date;
                objResponse.Value_Date = value_date;
                objResponse.LHS_Spot_Date = spot_date_lhs;
                objResponse.LHS_Value_Date = value_date_lhs;
                objResponse.RHS_Spot_Date = spot_date_rhs;
                objResponse.RHS_Value_Date = value_date_rhs;
                objResponse.Maturity_Date = maturity_date;
                objResponse.Fixing_Date = fixing_date;
                objResponse.Maturity = expiryDays.ToString();
                // Leg pair names are empty for a USD pair or when configuration names none.
                objResponse.LHS_Pair = LeftpairValue;
                objResponse.LHS_Maturity_Date = maturity_date_lhs;
                objResponse.LHS_Fixing_Date = fixing_date_lhs;
                objResponse.RHS_Pair = RightpairValue;
                objResponse.RHS_Maturity_Date = maturity_date_rhs;
                objResponse.RHS_Fixing_Date = fixing_date_rhs;
                // SoftMaturity reports Request.Tenor_Code after the engine runs, so TOD, TOM and
                // 0D come back as 0, 1 and 2.
                objResponse.SoftMaturity = Request.Tenor_Code;
                // Roll-over count, lookup flag and holiday-type trails come from the last engine
                // run, which for a non-USD pair is the final cross run.
                objResponse.RollOver_ValueDays = responseMetadata.RollOver_ValueDays;
                objResponse.DateLookUpUsedYN = responseMetadata.DateLookUpUsedYN;
                objResponse.SD_HolidayType = responseMetadata.SD_HolidayType;
                objResponse.VD_HolidayType = responseMetadata.VD_HolidayType;
                objResponse.FD_HolidayType = responseMetadata.FD_HolidayType;
                objResponse.MD_HolidayType = responseMetadata.MD_HolidayType;
                stopWatch.Stop();
                if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                {
                    oLogger.LogDebugMessage("get_PelroRio_Date_Calculation_Cross_VOLSURF End time :- " + DateTime.Now.TimeOfDay.ToString());
                    oLogger.LogDebugMessage("get_PelroRio_Date_Calculation_Cross_VOLSURF time Taken(ms) :- " + stopWatch.ElapsedMilliseconds.ToString());
                    oLogger.LogDebugMessage("End of loop Counter:- " + LoopCounter.ToString());
                    oLogger.LogDebugMessage("-------------------------------------END OF get_PelroRio_Date_Calculation_Cross_VOLSURF--------------------------------------------------------");
                }
                return objResponse;

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'get_PelroRio_Date_Calculation_Cross_VOLSURF' " + ex.ToString());
                if (oLogger1 != null)
                {
                    oLogger1.LogErrorMessage("For CurrencyPair:- " + CurrencyPair_in_used + " Error in function 'get_PelroRio_Date_Calculation_Cross_VOLSURF' " + ex.ToString());
                }
                throw new PelroRioServiceException(ex);
            }
        }
        #endregion

        #region func_CalculateFixingUsingMaturity_VOLSURF
        /// <summary>
        /// Derives a fixing date by stepping back from a maturity date by Cr settlement days, with
        /// M-1DATE on intermediate steps and EXPIRYDATE on the last, each adjusted by the holiday
        /// routine with isVolsurf false. Only LONGDATED requests are handled; any other logic
        /// returns the default DateTime, 1 Jan of year 1. With Cr days 2 and a Tuesday 14th
        /// maturity, step 1 tries Monday 13th and step 2 the day before that result. Cr days of 0
        /// return the maturity date unchanged.
        /// </summary>
        public DateTime func_CalculateFixingUsingMaturity_VOLSURF(DC_PelroRioDateCalculationMetadataBasedVOLSURFRequest Request, String Maturity_Date)
        {
            DateTime F_DATE, M_DATE, T_DATE;
            Int32 LoopCounter;
            String DateMode = "";
            try
            {
                if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                {
                    oLogger.LogDebugMessage("-----------------------------------Inside func_CalculateFixingUsingMaturity_VOLSURF----------------------------------------------");
                }
                // Trade date is parsed only to serve as the holiday routine's window origin.
                T_DATE = Convert.ToDateTime(Request.Trade_Date).Date;
                M_DATE = Convert.ToDateTime(Maturity_Date).Date;
                F_DATE = new DateTime();
                if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                {
                    oLogger.LogDebugMessage("T_Date:- " + T_DATE.ToString());
                    oLogger.LogDebugMessage("M_Date:- " + M_DATE.ToString());
                    oLogger.LogDebugMessage("F_Date:- " + F_DATE.ToString());
                    oLogger.LogDebugMessage("DateCalculationLogic:- " + Request.DateCalculationLogic.Trim().ToUpper());
                    oLogger.LogDebugMessage("CR_Settlement_Days:- " + Request.CR_Settlement_Days);
                }
                if (Request.DateCalculationLogic.Trim().ToUpper().Equals("LONGDATED"))
                {
                    if (Convert.ToInt32(Request.CR_Settlement_Days) == 0)
                    {
                        LoopCounter = 0;
                    }
                    else
                    {
                        LoopCounter = 1;
                    }
                    while (LoopCounter <= Convert.ToInt32(Request.CR_Settlement_Days))
                    {
                        if (Convert.ToInt32(Request.CR_Settlement_Days) == 0)
                        {
                            F_DATE = M_DATE;
                        }
                        else
                        {
                            if ((LoopCounter) > 1)
                            {
                                F_DATE = F_DATE.AddDays(-1).Date;
                            }
                            else
                            {
                                F_DATE = M_DATE.AddDays(-1).Date;
                            }
                            if (LoopCounter < Convert.ToInt32(Request.CR_Settlement_Days))
                            {
                                DateMode = "M-1DATE";
                            }
                            else if (LoopCounter == Convert.ToInt32(Request.CR_Settlement_Days))
                            {
                                DateMode = "EXPIRYDATE";
                            }
                            if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                            {
                                oLogger.LogDebugMessage("Calling Of func_Holiday_Checking_Enhanced_VOLSURF");
                                oLogger.LogDebugMessage("Date:- " + F_DATE.ToString());
                                oLogger.LogDebugMessage("TradeDate:- " + T_DATE.ToString());
                                oLogger.LogDebugMessage("DateMode:- " + DateMode);
                            }
                            // isVolsurf false changes only how the tenor code sizes the holiday
                            // calendar window.
                            F_DATE = func_Holiday_Checking_Enhanced_VOLSURF(Request, F_DATE, T_DATE, DateMode, false).AdjustedDate;
                            if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                            {
                                oLogger.LogDebugMessage("F_Date:- " + F_DATE.ToString() + " (Result returned By func_Holiday_Checking_Enhanced_VOLSURF)");
                                oLogger.LogDebugMessage("End of LOOP:- " + LoopCounter.ToString());
                                oLogger.LogDebugMessage("---------------------------------------------------------------------------------");
                            }
                        }
                        LoopCounter++;
                    }
                }
                if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                {
                    oLogger.LogDebugMessage("F_Date:- " + F_DATE.ToString() + " (Final Result Returned By func_CalculateFixingUsingMaturity_VOLSURF)");
                    oLogger.LogDebugMessage("-------------------------------------END OF func_CalculateFixingUsingMaturity_VOLSURF--------------------------------------------------------");
                }
                return F_DATE;

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'func_CalculateFixingUsingMaturity_VOLSURF' " + ex.ToString());
                if (oLogger1 != null)
                {
                    oLogger1.LogErrorMessage("For CurrencyPair:- " + CurrencyPair_in_used + " Error in function 'func_CalculateFixingUsingMaturity_VOLSURF' " + ex.ToString());
                }
                throw new PelroRioServiceException(ex);
            }
        }
        #endregion

        #region GetHardMaturityDays_VOLSURF
        /// <summary>
        /// Converts a tenor code into a number of calendar days, as a string. 0, 1 and 2 are
        /// returned as they are, and with isVolsurf a blank code means 0 and an all-digit code is
        /// taken as days. Otherwise the last character is the unit and the rest the count: 10D
        /// gives 10 and 2W gives 14, while M and Y add calendar months or years to the server's
        /// current date, so 1M asked on 15 Jan gives 31 and on 31 Jan gives 28 or 29. Unknown units
        /// and non-numeric counts give 0.
        /// </summary>
        public string GetHardMaturityDays_VOLSURF(string SoftMaturity, bool isVolsurf)
        {
            string HardTenor = "";
            string unit;
            string Tenor;
            bool IsTenorNumeric = false;
            try
            {
                if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                {
                    oLogger.LogDebugMessage("-----------------------------------Inside GetHardMaturityDays_VOLSURF----------------------------------------------");
                    oLogger.LogDebugMessage("SoftMaturity:- " + SoftMaturity);
                }
                // Checked first so that the engine's remapped TOD, TOM and 0D codes, which are 0,
                // 1 and 2, pass straight through.
                if (SoftMaturity.Equals("0"))
                {
                    return "0";
                }
                if (SoftMaturity.Equals("1"))
                {
                    return "1";
                }
                if (SoftMaturity.Equals("2"))
                {
                    return "2";
                }
                // isVolsurf widens what counts as numeric: blank and multi-digit codes are settled
                // before the unit logic.
                if (isVolsurf)
                {
                    if (SoftMaturity == "")
                    {
                        HardTenor = "0";
                        IsTenorNumeric = true;
                    }
                    else if (SoftMaturity.All(Char.IsDigit))
                    {
                        HardTenor = SoftMaturity;
                        IsTenorNumeric = true;
                    }
                }
                // Reached for every code not already settled; without isVolsurf a blank code
                // throws here because Substring starts at -1, so such callers must not pass one.
                if (IsTenorNumeric.Equals(false))
                {
                    unit = SoftMaturity.Substring(SoftMaturity.Length - 1, 1);
                    // A code ending in a digit, such as 15 when isVolsurf is false, is returned
                    // whole as the day count.
                    if (char.IsNumber(Convert.ToChar(unit)))
                    {
                        HardTenor = SoftMaturity;
                    }
                    else
                    {
                        int outint;
                        // TOD and SPOT fail this parse because their prefixes are letters, so they
                        // yield 0.
                        if (int.TryParse(SoftMaturity.Substring(0, SoftMaturity.Length - 1), out outint) == true)
                        {
                            Tenor = SoftMaturity.Substring(0, SoftMaturity.Length - 1);
                            // The unit match is case-sensitive, so 3m falls to the default and
                            // gives 0.
                            switch (unit)
                            {
                                case "D":
                                    // Subtracting two dates one period apart turns D and W into
                                    // plain counts, and M and Y into the actual length of those
                                    // months or years counted from today.
                                    TimeSpan dayDiff = DateTime.Today.AddDays(Convert.ToDouble(Tenor)) - DateTime.Today;
                                    HardTenor = dayDiff.TotalDays.ToString();
                                    break;
                                case "W":
                                    TimeSpan weekDif = DateTime.Today.AddDays(Convert.ToDouble(Tenor) * 7) - DateTime.Today;
                                    HardTenor = weekDif.TotalDays.ToString();
                                    break;
                                case "M":
                                    // AddMonths clamps to the month's last day: 31 Jan plus one
                                    // month is 28 or 29 Feb.
                                    TimeSpan monthDiff = DateTime.Today.AddMonths(Convert.ToInt32(Tenor)) - DateTime.Today;
                                    HardTenor = monthDiff.TotalDays.ToString();
                                    break;
                                case "Y":
                                    TimeSpan yearDiff = DateTime.Today.AddYears(Convert.ToInt32(Tenor)) - DateTime.Today;
                                    HardTenor = yearDiff.TotalDays.ToString();
                                    break;
                                default:
                                    HardTenor = "0";
                                    break;
                            }

                        }
                        else { HardTenor = "0"; }
                    }
                }
                if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                {
                    oLogger.LogDebugMessage("HardTenor:- " + HardTenor);
                    oLogger.LogDebugMessage("-----------------------------------END GetHardMaturityDays_VOLSURF----------------------------------------------");
                }
                return HardTenor;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'GetHardMaturityDays_VOLSURF' " + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
        }
        #endregion

        #region PelroRio_Date_Calculation_Metadata_Based_VOLSURF        
        /// <summary>
        /// Вычисление спот даты, даты валютирования, даты фиксинга и даты погашения
        /// </summary>
        public DC_PelroRioDateCalculationMetadataBasedVOLSURFResponse PelroRio_Date_Calculation_Metadata_Based_VOLSURF(DC_PelroRioDateCalculationMetadataBasedVOLSURFRequest Request, String SpotDateParam, String ValueDateParam, int LoopCounter, string volSrfID, bool chkGccCurrency, string gccPairSpot)
        {
            // Core single-pair calculation. It sets spot first, then value date, then maturity and
            // fixing according to DateCalculationLogic, each built a calendar day at a time and
            // passed through the holiday routine, whose mode string picks the holiday settings
            // row. A date-table lookup, when enabled and populated, replaces the whole
            // computation. Request is changed as it goes: Tenor_Code is remapped, settlement days
            // may be rewritten, and the volsurf product gets its month-end flags forced on.
            // Holiday types met along the way are collected per date in the response.
            DC_PelroRioDateCalculationMetadataBasedVOLSURFResponse response = new DC_PelroRioDateCalculationMetadataBasedVOLSURFResponse();

            int Count = 0;
            int chkSatUsd;
            string DataLookUpDR = "";
            string DateMode = "";
            string dateLookUpUsedYN = "";
            DateTime Spot_Date = new DateTime(), Fixing_Date = new DateTime(), Value_Date = new DateTime(), Maturity_Date = new DateTime();
            DataTable QryDBInformation;
            string drSettlementDaysForValueDate = "";
            string prSettlementDaysForValueDate = "";
            string crSettlementDaysForValueDate = "";
            Count = 0;
            response.SD_HolidayType = "";
            response.VD_HolidayType = "";
            response.FD_HolidayType = "";
            response.MD_HolidayType = "";
            chkSatUsd = 0;
            try
            {
                // hardTenor keeps the code as it arrived, before the remap below. The cross-pair
                // method reuses Request across runs, so a later run sees 0, 1 or 2 where the first
                // saw TOD, TOM or 0D.
                String hardTenor = Request.Tenor_Code.Trim().ToUpper();

                // TOD, TOM and 0D become 0, 1 and 2 on the request itself; later checks compare
                // against those digits.
                switch (Request.Tenor_Code.Trim().ToUpper())
                {
                    case "TOD":
                        Request.Tenor_Code = "0";
                        break;
                    case "TOM":
                        Request.Tenor_Code = "1";
                        break;
                    case "0D":
                        Request.Tenor_Code = "2";
                        break;
                    default:
                        break;
                }

                if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                {
                    oLogger.LogDebugMessage("------------------------Inside PelroRio_Date_Calculation_Metadata_Based_VOLSURF---------------------------------");
                }
                //Для продукта volsurf настройки settlement берутся из запроса
                if (Request.Product_Id.Trim().Equals(volSrfID))
                {
                    // For the volsurf product, settlement days come from the request as the
                    // cross-pair method set them, and all month-end and modified-following flags
                    // are switched on. Any other product reads its value-date settlement days from
                    // configuration, with 2 as fallback and premium days equal to Dr days.
                    Request.EnableModifiedFollowingLogic = "Y";
                    Request.EnableMonthEndConcept = "YES";
                    Request.EnableMonthEndConceptForFixingFirst = "Y";
                    Request.EnableMonthEndConceptForYear = "Y";
                    drSettlementDaysForValueDate = Request.DR_Settlement_Days;
                    crSettlementDaysForValueDate = Request.CR_Settlement_Days;
                    prSettlementDaysForValueDate = Request.Prem_Settlement_Days;
                }
                else
                {
                    // The lookup key uses the request's current currencies in DEP - ALT form,
                    // which during a leg run are the leg pair's, not the cross's.
                    QryDBInformation = oDB.DB_getDrCrSettlementDaysForValueDate(Request.Deposit_Currency + " - " + Request.Alternate_Currency, Request.Product_Id, Request.EntityId.ToString());
                    if (QryDBInformation != null)
                    {
                        if (QryDBInformation.Rows.Count > 0)
                        {
                            drSettlementDaysForValueDate = QryDBInformation.Rows[0]["DrSettlementDays"].ToString().IsNullOrEmpty() ? "2" : QryDBInformation.Rows[0]["DrSettlementDays"].ToString();
                            crSettlementDaysForValueDate = QryDBInformation.Rows[0]["CrSettlementDays"].ToString().IsNullOrEmpty() ? "2" : QryDBInformation.Rows[0]["CrSettlementDays"].ToString();
                            prSettlementDaysForValueDate = drSettlementDaysForValueDate;
                        }
                        else
                        {
                            drSettlementDaysForValueDate = "2";
                            crSettlementDaysForValueDate = "2";
                            prSettlementDaysForValueDate = drSettlementDaysForValueDate;
                        }
                    }
                    else
                    {
                        drSettlementDaysForValueDate = "2";
                        crSettlementDaysForValueDate = "2";
                        prSettlementDaysForValueDate = drSettlementDaysForValueDate;
                    }
                }
                if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                {
                    oLogger.LogDebugMessage("DrSettlementDaysForValueDate:- " + drSettlementDaysForValueDate.ToString());
                    oLogger.LogDebugMessage("CrSettlementDaysForValueDate:- " + crSettlementDaysForValueDate.ToString());
                    oLogger.LogDebugMessage("PremSettlementDaysForValueDate:- " + prSettlementDaysForValueDate.ToString());
                }

                // A blank code falls back to the numeric day count.
                if (Request.Tenor_Code == "")
                {
                    Request.Tenor_Code = Request.Tenor;
                }
                // A blank home local currency defaults to the bank's local currency.
                if (Request.Home_BankLocalCurrency == "")
                {
                    Request.Home_BankLocalCurrency = Request.BankLocalCurrency;
                }
                if (Request.DR_Settlement_Days == "0")
                {
                    Count = 0;
                }
                else
                {
                    Count = 1;
                }
                // Date part only; the holiday routine compares dates at midnight.
                DateTime Trade_Date = Convert.ToDateTime(Request.Trade_Date).Date;

                if (DataLookUpDR == "")
                {
                    // DataLookUpDR starts empty on every call, so the entity setting for
                    // date-lookup Dr days is read each time.
                    DataLookUpDR = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DCDDEN_CheckValueDaysForDateLookUP", Convert.ToInt64(Request.EntityId), "");
                }

                // Forced to Y, so the year month-end rule later depends only on whether the value
                // date is the month's last good business day.
                Request.EnableMonthEndConceptForYear = "Y";

                Int32 GetDateLookUpCount = 0;
                //Если используется поиск даты - вытаскиваем даты из БД
                if (Request.UseDateLookUp.ToUpper() == "Y" || Request.UseDateLookUp.ToUpper() == "YES")
                {
                    // With lookup on, a count query asks whether stored dates exist for this pair,
                    // trade date, tenor and settlement setup; a missing table or row leaves the
                    // count at 0. It receives the remapped Tenor_Code, so TOD arrives as 0.
                    DataTable getDL = oDB.GetDateLookUpCount(Request.Deposit_Currency.ToString(), Request.Alternate_Currency.ToString(), Trade_Date, Request.Tenor.ToString(), Request.Tenor_Code.ToString(), DataLookUpDR, Request.DR_Settlement_Days, Request.EntityId.ToString());
                    if (getDL != null && getDL.Rows.Count > 0)
                    {
                        GetDateLookUpCount = Convert.ToInt32(getDL.Rows[0][0].ToString());
                    }
                }
                // Stored dates win outright: all four are read from the first row, no holiday
                // adjustment runs and the holiday-type fields stay empty. Only TOD, TOM, 0 and 1
                // still collapse onto the value date at the end.
                if ((Request.UseDateLookUp.ToUpper() == "Y" || Request.UseDateLookUp.ToUpper() == "YES") && GetDateLookUpCount != 0)
                {
                    DataTable dr2 = oDB.getVSFMDates(Request.Deposit_Currency.ToString(), Request.Alternate_Currency.ToString(), Trade_Date, Request.Tenor.ToString(), Request.Tenor_Code.ToString(), DataLookUpDR, Request.DR_Settlement_Days, Request.EntityId.ToString());
                    // The lookup table must have at least one row holding all four columns, parsed
                    // under the current culture.
                    Value_Date = Convert.ToDateTime(dr2.Rows[0]["Deposit_Date"].ToString()).Date;
                    Spot_Date = Convert.ToDateTime(dr2.Rows[0]["Spot_Date"].ToString()).Date;
                    Fixing_Date = Convert.ToDateTime(dr2.Rows[0]["Fixing_Date"].ToString()).Date;
                    Maturity_Date = Convert.ToDateTime(dr2.Rows[0]["Maturity_Date"].ToString()).Date;
                    dateLookUpUsedYN = "Y";
                }
                else
                {
                    if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                    {
                        oLogger.LogDebugMessage("--------------------------Start Of Else for UseDateLookUp------------------------");
                        oLogger.LogDebugMessage("CrossPair :- " + Request.CrossPair.Trim().ToUpper());
                        oLogger.LogDebugMessage("Prem_Settlement_Days :- " + Request.Prem_Settlement_Days);
                        oLogger.LogDebugMessage("DR_Settlement_Days :- " + Request.DR_Settlement_Days);
                    }

                    dateLookUpUsedYN = "N";
                    // For a later row of the volsurf product the carried spot is used as it is,
                    // without any holiday check.
                    if (LoopCounter != 0 && Request.Product_Id.Trim().Equals(volSrfID))
                    {
                        Spot_Date = Convert.ToDateTime(SpotDateParam);
                        response.Spot_Date = SpotDateParam;
                    }
                    else
                    {
                        // DayOfWeek.ToString() gives the English enum name whatever the culture,
                        // so the WEDNESDAY, THURSDAY and FRIDAY tests do not depend on culture.
                        String gcCcyTradeDate = Convert.ToDateTime(Request.Trade_Date).Date.DayOfWeek.ToString().Trim().ToUpper();
                        // A pair with a GCC1 or GCC2 leg traded Wednesday to Friday gets its spot
                        // from func_Gcc_SpotDate, which counts business days per leg, followed by
                        // one SPOTDATE holiday pass.
                        if (chkGccCurrency && (gcCcyTradeDate.Equals("WEDNESDAY") || gcCcyTradeDate.Equals("THURSDAY") || gcCcyTradeDate.Equals("FRIDAY")))
                        {
                            // Both the remapped code and the code as received are passed;
                            // func_Gcc_SpotDate uses the second to spot TOD and TOM.
                            Spot_Date = func_Gcc_SpotDate(Request.Deposit_Currency.Trim().ToUpper(), Request.Alternate_Currency.Trim().ToUpper(), Request.Trade_Date.ToString(), Request.EntityId.ToString(), Request.Tenor_Code.ToString(), hardTenor.ToString());
                            DC_DateDetails dtDtSpot = new DC_DateDetails();
                            dtDtSpot = func_Holiday_Checking_Enhanced_VOLSURF(Request, Spot_Date, Trade_Date, "SPOTDATE", true);
                            Spot_Date = dtDtSpot.AdjustedDate;
                            if (response.SD_HolidayType != "")
                            {
                                response.SD_HolidayType = response.SD_HolidayType + "," + dtDtSpot.HolidayType;
                            }
                            else
                            {
                                response.SD_HolidayType = response.SD_HolidayType + dtDtSpot.HolidayType;
                            }
                        }
                        else
                        {
                            // A blank premium setting falls back to Dr days.
                            if (Request.Prem_Settlement_Days == "")
                            {
                                Request.Prem_Settlement_Days = Request.DR_Settlement_Days;
                            }
                            if (Convert.ToInt32(Request.Prem_Settlement_Days) == 0)
                            {
                                Count = 0;
                            }
                            else
                            {
                                Count = 1;
                            }
                            // In the final cross run spot is taken from Request.Spot_Date, already
                            // chosen and holiday-checked by the cross-pair method.
                            if (Request.CrossPair.Trim().ToUpper() == "Y")
                            {
                                Spot_Date = Convert.ToDateTime(Request.Spot_Date).Date;
                            }
                            else
                            {
                                // Counts premium settlement days forward from trade date. Each
                                // step adds one day and passes the result through the holiday
                                // routine: intermediate steps in T+1DATE mode, the last in
                                // SPOTDATE mode. With 2 days and a Thursday trade, step 1 tries
                                // Friday and step 2 the next day, which forward weekend settings
                                // roll to Monday. With 0 days the loop runs once on the trade date
                                // itself, in TRADEDATE mode when
                                // DCDDEN_CheckValueDateHolidayForTPlus0Deal is exactly N.
                                while (Count <= Convert.ToInt32(Request.Prem_Settlement_Days))
                                {
                                    if ((Count) > 1)
                                    {
                                        Spot_Date = Spot_Date.AddDays(1).Date;
                                    }
                                    else if (Convert.ToInt32(Request.Prem_Settlement_Days) == 0)
                                    {
                                        // Zero premium days: the single pass checks the trade date
                                        // itself.
                                        Spot_Date = Convert.ToDateTime(Request.Trade_Date).Date;
                                    }
                                    else
                                    {
                                        Spot_Date = Trade_Date.AddDays(1).Date;
                                    }
                                    if (Count < Convert.ToInt32(Request.Prem_Settlement_Days))
                                    {
                                        DateMode = "T+1DATE";
                                    }
                                    else if (Count == Convert.ToInt32(Request.Prem_Settlement_Days))
                                    {
                                        if (Convert.ToInt32(Request.Prem_Settlement_Days) == 0  && Request.DCDDEN_CheckValueDateHolidayForTPlus0Deal == "N")
                                        {
                                            DateMode = "TRADEDATE";
                                        }
                                        else
                                        {
                                            DateMode = "SPOTDATE";
                                        }
                                    }
                                    if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                                    {
                                        oLogger.LogDebugMessage("Calling Of func_Holiday_Checking_Enhanced_VOLSURF for Spot date calculation");
                                        oLogger.LogDebugMessage("Date:- " + Spot_Date.ToString());
                                        oLogger.LogDebugMessage("TradeDate:- " + Trade_Date.ToString());
                                        oLogger.LogDebugMessage("DateMode:- " + DateMode);
                                    }

                                    //Получаем holiday

                                    DC_DateDetails dtDtSpot1 = func_Holiday_Checking_Enhanced_VOLSURF(Request, Spot_Date, Trade_Date, DateMode, true);
                                    Spot_Date = dtDtSpot1.AdjustedDate;
                                    // Holiday types from separate steps are joined with a comma;
                                    // within one step the routine itself joins with comma and
                                    // space.
                                    if (response.SD_HolidayType != "")
                                    {
                                        response.SD_HolidayType = response.SD_HolidayType + "," + dtDtSpot1.HolidayType;
                                    }
                                    else
                                    {
                                        response.SD_HolidayType = response.SD_HolidayType + dtDtSpot1.HolidayType;
                                    }

                                    if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                                    {
                                        oLogger.LogDebugMessage("S_Date:- " + Spot_Date.ToString() + " (Result returned By func_Holiday_Checking_Enhanced_VOLSURF)");
                                        oLogger.LogDebugMessage("End of LOOP:- " + Count.ToString());
                                        oLogger.LogDebugMessage("---------------------------------------------------------------------------------");
                                    }
                                    Count++;
                                }
                                if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                                {
                                    oLogger.LogDebugMessage("--------------------------End Of Loop For Spot date calculation ----------------------------");
                                }
                            }
                        }

                        // A default DateTime spot is reported as an empty string rather than as
                        // year 1.
                        if (Spot_Date.Equals(new DateTime()))
                        {
                            response.Spot_Date = "";
                        }
                        else
                        {
                            // Stored as Convert.ToString text and parsed back by callers.
                            response.Spot_Date = Convert.ToString(Spot_Date);
                        }
                    }

                    // 0D means spot: all four dates equal the spot string and the method returns
                    // before the value and maturity logic. This test reads the code as received,
                    // so it fires only on a run that still sees 0D rather than 2.
                    if (hardTenor.Equals("0D"))
                    {
                        response.Value_Date = response.Spot_Date;
                        response.Maturity_Date = response.Spot_Date;
                        response.Fixing_Date = response.Spot_Date;
                        response.DateLookUpUsedYN = dateLookUpUsedYN;
                        return response;
                    }
                    if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                    {
                        oLogger.LogDebugMessage("IsRollOverMode:- " + Request.IsRollOverMode);
                        oLogger.LogDebugMessage("DateCalculationLogic:- " + Request.DateCalculationLogic.Trim().ToUpper());
                    }
                    // IsRollOverMode must be numeric text: 1 selects roll-over handling and any
                    // other number the normal value-date path. Text such as Y throws.
                    if (Convert.ToInt32(Request.IsRollOverMode) == 1)
                    {
                        string gcCcyValueDate = Convert.ToDateTime(Request.Trade_Date).Date.DayOfWeek.ToString().Trim().ToUpper();
                        // The volsurf product, except for TOD and TOM as received, uses spot as
                        // its value date.
                        if (Request.Product_Id.Trim().Equals(volSrfID) && !hardTenor.Equals("TOD") && !hardTenor.Equals("TOM"))
                        {
                            response.Value_Date = Spot_Date.ToString();
                            Value_Date = Spot_Date;
                        }
                        else if (chkGccCurrency && (gcCcyValueDate.Equals("WEDNESDAY") || gcCcyValueDate.Equals("THURSDAY") || gcCcyValueDate.Equals("FRIDAY")))
                        {
                            response.Value_Date = Convert.ToString(Spot_Date);
                            Value_Date = Spot_Date;
                        }
                        else if (Request.Tenor_Code.Trim().ToUpper().Equals("0") || Request.Tenor_Code.Trim().ToUpper().Equals("1"))
                        {
                            // Tenor 0 or 1 after remap: value date is trade date plus the tenor
                            // days, adjusted in MATURITYDATE mode, so TOM gives the next day or
                            // the next date the settings allow.
                            DateMode = "MATURITYDATE";
                            Value_Date = Convert.ToDateTime(Request.Trade_Date).Date.AddDays(Convert.ToInt32(Request.Tenor));
                            DC_DateDetails vDate = func_Holiday_Checking_Enhanced_VOLSURF(Request, Value_Date, Trade_Date, DateMode, true);
                            Value_Date = vDate.AdjustedDate;
                            if (response.VD_HolidayType != "")
                            {
                                response.VD_HolidayType = response.VD_HolidayType + "," + vDate.HolidayType;
                            }
                            else
                            {
                                response.VD_HolidayType = response.VD_HolidayType + vDate.HolidayType;
                            }

                        }
                        else
                        {
                            // No roll-over date given: the request gets a 1 Jan 1900 placeholder,
                            // which lies before any trade date, so none of the cases below match
                            // and the value date becomes that placeholder.
                            response.Value_Date = Request.RollOver_ValueDate.IsNullOrEmpty() ? "" : Request.RollOver_ValueDate;
                            if ((Request.RollOver_ValueDate.IsNullOrEmpty()))
                            {
                                Request.RollOver_ValueDate = new DateTime(1900, 1, 1).ToString();
                            }
                            Value_Date = !string.IsNullOrEmpty(Request.RollOver_ValueDate) ? Convert.ToDateTime(Request.RollOver_ValueDate).Date : new DateTime(1900, 1, 1);
                            // Roll-over days come from where the roll-over value date sits: equal
                            // to trade date gives 0, strictly between trade and spot gives 1,
                            // equal to spot gives 2.
                            if (Trade_Date == Convert.ToDateTime(Request.RollOver_ValueDate).Date)
                            {
                                response.RollOver_ValueDays = 0;
                            }
                            else if (Trade_Date < Convert.ToDateTime(Request.RollOver_ValueDate).Date && Spot_Date > Convert.ToDateTime(Request.RollOver_ValueDate).Date)
                            {
                                response.RollOver_ValueDays = 1;
                            }
                            else if (Spot_Date == Convert.ToDateTime(Request.RollOver_ValueDate).Date)
                            {
                                response.RollOver_ValueDays = 2;
                            }
                            else if (Convert.ToDateTime(Request.RollOver_ValueDate).Date > Spot_Date)
                            {
                                // After spot, the count is rebuilt by walking from trade date one
                                // adjusted day at a time until the roll-over date is reached or
                                // passed, adding 1 per step. With trade Monday 2nd, spot Wednesday
                                // 4th, roll-over Friday 6th and no holidays, the walk visits the
                                // 3rd, 4th, 5th and 6th, giving 4.
                                response.RollOver_ValueDays = 0;
                                Count = 1;
                                Value_Date = Trade_Date;
                                while (Value_Date != Convert.ToDateTime(Request.RollOver_ValueDate).Date && Value_Date < Convert.ToDateTime(Request.RollOver_ValueDate).Date)
                                {
                                    if ((Count) > 1)
                                    {
                                        Value_Date = Value_Date.AddDays(1).Date;
                                    }
                                    else
                                    {
                                        Value_Date = Trade_Date.AddDays(1).Date;
                                    }
                                    // Steps below the value-date Dr days use T+1DATE and the step
                                    // equal to it uses VALUEDATE; later steps keep the last mode.
                                    if (Count < Convert.ToInt32(drSettlementDaysForValueDate))
                                    {
                                        DateMode = "T+1DATE";
                                    }
                                    else if (Count == Convert.ToInt32(drSettlementDaysForValueDate))
                                    {
                                        DateMode = "VALUEDATE";
                                    }
                                    DC_DateDetails rolDate = func_Holiday_Checking_Enhanced_VOLSURF(Request, Value_Date, Trade_Date, DateMode, true);
                                    Value_Date = rolDate.AdjustedDate;
                                    if (response.VD_HolidayType != "")
                                    {
                                        response.VD_HolidayType = response.VD_HolidayType + "," + rolDate.HolidayType;
                                    }
                                    else
                                    {
                                        response.VD_HolidayType = response.VD_HolidayType + rolDate.HolidayType;
                                    }
                                    Count++;
                                    response.RollOver_ValueDays = response.RollOver_ValueDays + 1;
                                }
                            }
                            // The roll-over count replaces the request's Dr settlement days.
                            Request.DR_Settlement_Days = response.RollOver_ValueDays.ToString();
                            drSettlementDaysForValueDate = response.RollOver_ValueDays.ToString();
                        }
                    }
                    else
                    {
                        string gcCcyValueDate = Convert.ToDateTime(Request.Trade_Date).Date.DayOfWeek.ToString().Trim().ToUpper();
                        // Non-roll-over path; its first three cases mirror the roll-over branch.
                        if (Request.Product_Id.Trim().Equals(volSrfID) && !hardTenor.Equals("TOD") && !hardTenor.Equals("TOM"))
                        {
                            Value_Date = Convert.ToDateTime(Spot_Date);
                            response.Value_Date = Spot_Date.ToString();
                        }
                        else if (chkGccCurrency && (gcCcyValueDate.Equals("WEDNESDAY") || gcCcyValueDate.Equals("THURSDAY") || gcCcyValueDate.Equals("FRIDAY")))
                        {
                            response.Value_Date = Convert.ToString(Spot_Date);
                            Value_Date = Spot_Date;
                        }
                        else if (Request.Tenor_Code.Trim().ToUpper().Equals("0") || Request.Tenor_Code.Trim().ToUpper().Equals("1"))
                        {
                            DateMode = "MATURITYDATE";
                            Value_Date = Convert.ToDateTime(Request.Trade_Date).Date.AddDays(Convert.ToInt32(Request.Tenor));
                            DC_DateDetails nrmDate = func_Holiday_Checking_Enhanced_VOLSURF(Request, Value_Date, Trade_Date, DateMode, true);
                            Value_Date = nrmDate.AdjustedDate;
                            if (response.VD_HolidayType != "")
                            {
                                response.VD_HolidayType = response.VD_HolidayType + "," + nrmDate.HolidayType;
                            }
                            else
                            {
                                response.VD_HolidayType = response.VD_HolidayType + nrmDate.HolidayType;
                            }

                        }
                        else if (Request.CrossPair.Trim().ToUpper() == "Y")
                        {
                            // In the final cross run the value date starts from the cross spot and
                            // gets one VALUEDATE pass instead of a Dr-day count.
                            Value_Date = Convert.ToDateTime(Request.Spot_Date).Date;
                            DateMode = "VALUEDATE";

                            if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                            {
                                oLogger.LogDebugMessage("If Cross Pair is Y");
                                oLogger.LogDebugMessage("Calling Of func_Holiday_Checking_Enhanced_VOLSURF for Value Date");
                                oLogger.LogDebugMessage("Value Date:- " + Value_Date.ToString());
                                oLogger.LogDebugMessage("TradeDate:- " + Trade_Date.ToString());
                                oLogger.LogDebugMessage("DateMode:- " + DateMode);
                            }

                            DC_DateDetails valCrossDate = func_Holiday_Checking_Enhanced_VOLSURF(Request, Value_Date, Trade_Date, DateMode, true);
                            Value_Date = valCrossDate.AdjustedDate;
                            if (response.VD_HolidayType != "")
                            {
                                response.VD_HolidayType = response.VD_HolidayType + "," + valCrossDate.HolidayType;
                            }
                            else
                            {
                                response.VD_HolidayType = response.VD_HolidayType + valCrossDate.HolidayType;
                            }

                            if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                            {
                                oLogger.LogDebugMessage("V_Date:- " + Value_Date.ToString() + " (Result returned By func_Holiday_Checking_Enhanced_VOLSURF)");
                                oLogger.LogDebugMessage("End If for CrossPair");
                                oLogger.LogDebugMessage("-----------------------------------------------------------------");
                            }
                        }
                        else
                        {
                            // Plain pair: Dr settlement days counted forward from trade date
                            // exactly as the spot loop counts premium days, with VALUEDATE on the
                            // last step and TRADEDATE for a zero-day deal when the DCDDEN flag is
                            // N. With Dr days 2 and a Thursday trade, the value date is the
                            // adjusted day after the adjusted Friday.
                            if (Convert.ToInt32(drSettlementDaysForValueDate) == 0)
                            {
                                Count = 0;
                            }
                            else
                            {
                                Count = 1;
                            }
                            if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                            {
                                oLogger.LogDebugMessage("Else If Cross Pair is not Y");
                                oLogger.LogDebugMessage("DR_Settlement Before Loop :- " + Request.DR_Settlement_Days);
                                oLogger.LogDebugMessage("V_Date Before Loop :- " + Value_Date.ToString());
                                oLogger.LogDebugMessage("Count " + Count.ToString());
                            }
                            while (Count <= Convert.ToInt32(drSettlementDaysForValueDate))
                            {
                                if ((Count) > 1)
                                {
                                    Value_Date = Value_Date.AddDays(1).Date;
                                }
                                else if (Convert.ToInt32(drSettlementDaysForValueDate) == 0)
                                {
                                    // Zero Dr days: the single pass checks the trade date.
                                    Value_Date = Convert.ToDateTime(Request.Trade_Date).Date;
                                }
                                else
                                {
                                    Value_Date = Trade_Date.AddDays(1).Date;
                                }
                                if (Count < Convert.ToInt32(drSettlementDaysForValueDate))
                                {
                                    DateMode = "T+1DATE";
                                }
                                else if (Count == Convert.ToInt32(drSettlementDaysForValueDate))
                                {
                                    if (Convert.ToInt32(drSettlementDaysForValueDate) == 0 && Request.DCDDEN_CheckValueDateHolidayForTPlus0Deal == "N")
                                    {
                                        DateMode = "TRADEDATE";
                                    }
                                    else
                                    {
                                        DateMode = "VALUEDATE";
                                    }
                                }
                                if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                                {
                                    oLogger.LogDebugMessage("Loop Count:- " + Count.ToString());
                                    oLogger.LogDebugMessage("Calling Of func_Holiday_Checking_Enhanced_VOLSURF for Value Date");
                                    oLogger.LogDebugMessage("Date:- " + Value_Date.ToString());
                                    oLogger.LogDebugMessage("TradeDate:- " + Trade_Date.ToString());
                                    oLogger.LogDebugMessage("DateMode:- " + DateMode);
                                }

                                DC_DateDetails valDate1 = func_Holiday_Checking_Enhanced_VOLSURF(Request, Value_Date, Trade_Date, DateMode, true);
                                Value_Date = valDate1.AdjustedDate;
                                if (response.VD_HolidayType != "")
                                {
                                    response.VD_HolidayType = response.VD_HolidayType + "," + valDate1.HolidayType;
                                }
                                else
                                {
                                    response.VD_HolidayType = response.VD_HolidayType + valDate1.HolidayType;
                                }

                                if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                                {
                                    oLogger.LogDebugMessage("V_Date:- " + Value_Date.ToString() + " (Result returned By func_Holiday_Checking_Enhanced_VOLSURF)");
                                    oLogger.LogDebugMessage("End Of Loop Count:- " + Count.ToString());
                                }
                                Count++;
                            }
                            if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                            {
                                oLogger.LogDebugMessage("--------------------------End Of Loop For DR_Settlement_Days for Value Date ----------------------------");
                            }
                        }
                    }
                    // LONGDATED: maturity from value date, then fixing by stepping back Cr days
                    // from maturity.
                    if (Request.DateCalculationLogic.Trim().ToUpper() == "LONGDATED")
                    {
                        DateMode = "MATURITYDATE";
                        if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                        {
                            oLogger.LogDebugMessage("Maturity Date Calculation for LONGDATED date caluclation logic.");
                            oLogger.LogDebugMessage("Calling func_CheckForLastGoodBusinessDate_VOLSURF for Maturity date");
                            oLogger.LogDebugMessage("Date:- " + Value_Date.ToString());
                            oLogger.LogDebugMessage("TradeDate:- " + Trade_Date.ToString());
                            oLogger.LogDebugMessage("DateMode:- VALUEDATE");
                        }

                        // The last-good-business-day probe runs with SPOTDATE settings for the
                        // volsurf product and VALUEDATE settings otherwise; it returns 1 when the
                        // value date is the last good business day of its month.
                        if (Request.Product_Id.Trim().Equals(volSrfID))
                        {
                            chkSatUsd = func_CheckForLastGoodBusinessDate_VOLSURF(Request, Value_Date, Trade_Date, "SPOTDATE");
                        }
                        else
                        {
                            chkSatUsd = func_CheckForLastGoodBusinessDate_VOLSURF(Request, Value_Date, Trade_Date, "VALUEDATE");
                        }

                        if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                        {
                            oLogger.LogDebugMessage("isLastGoodBusinessDate :- " + chkSatUsd.ToString() + " (Result returned by  func_CheckForLastGoodBusinessDate_VOLSURF)");
                            oLogger.LogDebugMessage("END func_CheckForLastGoodBusinessDate_VOLSURF");
                        }

                        // Tracks whether a month-end rule already set maturity, so the plain tenor
                        // arithmetic below is skipped.
                        bool monthEndMaturity = false;
                        // Year month-end rule: a value date on the month's last good business day
                        // and a tenor containing Y move maturity to the end of the month n years
                        // on. For value 28 Feb 2023 and 1Y, the interim 28 Feb 2024 becomes 29 Feb
                        // 2024 before a MATURITYDATE_MONTHEND holiday pass.
                        if (Request.EnableMonthEndConceptForYear.Trim().ToUpper() == "Y" && chkSatUsd == 1)
                        {
                            if (Request.EnableMonthEndConcept.Trim().ToUpper() == "Y" || Request.EnableMonthEndConcept.Trim().ToUpper() == "YES")
                            {
                                if (Request.Tenor_Code.Trim().ToUpper().IndexOf("Y") != -1)
                                {
                                    // The count is the code with every Y removed, so 2Y gives 2,
                                    // while a bare Y leaves an empty string and throws.
                                    Maturity_Date = Value_Date.AddYears(Convert.ToInt32(Request.Tenor_Code.Trim().ToUpper().Replace("Y", "")));
                                    // First of the month, plus one month, minus one day gives that
                                    // month's last calendar day.
                                    DateTime dtMaturity = new DateTime(Maturity_Date.Year, Maturity_Date.Month, 1);
                                    Maturity_Date = dtMaturity.AddMonths(1).AddDays(-1).Date;
                                    if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                                    {
                                        oLogger.LogDebugMessage("Calling func_Holiday_Checking_Enhanced_VOLSURF for Maturity Date");
                                        oLogger.LogDebugMessage("Date:- " + Maturity_Date.ToString());
                                        oLogger.LogDebugMessage("TradeDate:- " + Trade_Date.ToString());
                                        oLogger.LogDebugMessage("DateMode:- MATURITYDATE_MONTHEND");
                                    }
                                    DC_DateDetails mtDate = func_Holiday_Checking_Enhanced_VOLSURF(Request, Maturity_Date, Trade_Date, "MATURITYDATE_MONTHEND", true);

                                    Maturity_Date = mtDate.AdjustedDate;
                                    if (response.MD_HolidayType != "")
                                    {
                                        response.MD_HolidayType = response.MD_HolidayType + "," + mtDate.HolidayType;
                                    }
                                    else
                                    {
                                        response.MD_HolidayType = response.MD_HolidayType + mtDate.HolidayType;
                                    }

                                    if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                                    {
                                        oLogger.LogDebugMessage("M_Date:- " + Maturity_Date.ToString() + " (Result returned By func_Holiday_Checking_Enhanced_VOLSURF)");
                                        oLogger.LogDebugMessage("------- END Of func_Holiday_Checking_Enhanced_VOLSURF for MAturity date-------");
                                    }
                                    monthEndMaturity = true;
                                }
                            }
                        }
                        // Month rule, applied when the year rule did not fire: value 30 Apr 2024
                        // with 3M becomes 30 Jul, then the last day of July, 31 Jul, before the
                        // MATURITYDATE_MONTHEND pass. The test is IndexOf of M anywhere in the
                        // code.
                        if (!monthEndMaturity && chkSatUsd == 1)
                        {
                            if (Request.EnableMonthEndConcept.Trim().ToUpper() == "Y" || Request.EnableMonthEndConcept.Trim().ToUpper() == "YES")
                            {
                                if (Request.Tenor_Code.Trim().ToUpper().IndexOf("M") != -1)
                                {
                                    Maturity_Date = Value_Date.AddMonths(Convert.ToInt32(Request.Tenor_Code.Trim().ToUpper().Replace("M", "")));
                                    DateTime dtMaturity = new DateTime(Maturity_Date.Year, Maturity_Date.Month, 1);
                                    Maturity_Date = dtMaturity.AddMonths(1).AddDays(-1).Date;
                                    if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                                    {
                                        oLogger.LogDebugMessage("Calling func_Holiday_Checking_Enhanced_VOLSURFfor Maturity Date");
                                        oLogger.LogDebugMessage("Date:- " + Maturity_Date.ToString());
                                        oLogger.LogDebugMessage("TradeDate:- " + Trade_Date.ToString());
                                        oLogger.LogDebugMessage("DateMode:- MATURITYDATE_MONTHEND");
                                    }
                                    DC_DateDetails matDate = func_Holiday_Checking_Enhanced_VOLSURF(Request, Maturity_Date, Trade_Date, "MATURITYDATE_MONTHEND", true);
                                    Maturity_Date = matDate.AdjustedDate;
                                    if (response.MD_HolidayType != "")
                                    {
                                        response.MD_HolidayType = response.MD_HolidayType + "," + matDate.HolidayType;
                                    }
                                    else
                                    {
                                        response.MD_HolidayType = response.MD_HolidayType + matDate.HolidayType;
                                    }
                                    if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                                    {
                                        oLogger.LogDebugMessage("M_Date:- " + Maturity_Date.ToString() + " (Result returned By func_Holiday_Checking_Enhanced_VOLSURF)");
                                        oLogger.LogDebugMessage("------- END Of func_Holiday_Checking_Enhanced_VOLSURF for MAturity date-------");
                                    }
                                    monthEndMaturity = true;
                                }
                            }
                        }
                        // No month-end rule applied: maturity is value date plus the tenor. With
                        // soft tenors on, the unit letter drives it, so 2W adds 14 days and 3M
                        // three calendar months; 0 keeps the value date, 1 gives trade date plus
                        // one and 2 gives spot.
                        if (!monthEndMaturity)
                        {
                            if (Request.UseSoftTenorForCalc.Trim().ToUpper() == "Y" || Request.UseSoftTenorForCalc.Trim().ToUpper() == "YES")
                            {
                                switch (Request.Tenor_Code.Trim().ToUpper())
                                {
                                    case "0":
                                        // Tenor 0 keeps the value date as maturity.
                                        Maturity_Date = Value_Date.AddDays(0).Date;
                                        break;
                                    case "1":
                                        Maturity_Date = Trade_Date.AddDays(1).Date;
                                        break;
                                    case "2":
                                        Maturity_Date = Spot_Date;
                                        break;
                                    default:
                                        switch (Request.Tenor_Code.Substring(Request.Tenor_Code.Length - 1, 1).Trim().ToUpper())
                                        {
                                            case "D":
                                                // Replace removes every D, so 10D gives 10.
                                                Maturity_Date = Value_Date.AddDays(Convert.ToInt32(Request.Tenor_Code.Replace("D", "").Trim().ToUpper())).Date;
                                                break;
                                            case "W":
                                                Maturity_Date = Value_Date.AddDays(Convert.ToInt32(Request.Tenor_Code.Replace("W", "").Trim().ToUpper()) * 7).Date;
                                                break;
                                            case "M":
                                                Maturity_Date = Value_Date.AddMonths(Convert.ToInt32(Request.Tenor_Code.Replace("M", "").Trim().ToUpper())).Date;
                                                break;
                                            case "Y":
                                                Maturity_Date = Value_Date.AddYears(Convert.ToInt32(Request.Tenor_Code.Replace("Y", "").Trim().ToUpper())).Date;
                                                break;
                                            default:
                                                // An unrecognised unit falls back to the numeric
                                                // Tenor days.
                                                Maturity_Date = Value_Date.AddDays(Convert.ToInt32(Request.Tenor.Trim())).Date;
                                                break;
                                        }
                                        break;
                                }
                            }
                            else
                            {
                                // Soft tenors off: only the numeric day count is used.
                                Maturity_Date = Value_Date.AddDays(Convert.ToInt32(Request.Tenor)).Date;
                            }
                            // The unadjusted maturity is kept for the modified-following check
                            // below.
                            DateTime settMaturityDate = Maturity_Date;
                            if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                            {
                                oLogger.LogDebugMessage("Calling func_Holiday_Checking_Enhanced_VOLSURF for maturity date");
                                oLogger.LogDebugMessage("Date:- " + Maturity_Date.ToString());
                                oLogger.LogDebugMessage("TradeDate:- " + Trade_Date.ToString());
                                oLogger.LogDebugMessage("DateMode:- " + DateMode);
                            }
                            // DateMode is MATURITYDATE here, set at the start of the LONGDATED
                            // block.
                            DC_DateDetails matDate1 = func_Holiday_Checking_Enhanced_VOLSURF(Request, Maturity_Date, Trade_Date, DateMode, true);
                            Maturity_Date = matDate1.AdjustedDate;
                            if (response.MD_HolidayType != "")
                            {
                                response.MD_HolidayType = response.MD_HolidayType + "," + matDate1.HolidayType;
                            }
                            else
                            {
                                response.MD_HolidayType = response.MD_HolidayType + matDate1.HolidayType;
                            }

                            if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                            {
                                oLogger.LogDebugMessage("M_Date:- " + Maturity_Date.ToString());
                                oLogger.LogDebugMessage("End func_Holiday_Checking_Enhanced_VOLSURF for Maturity date");
                                oLogger.LogDebugMessage("---------------------------------------------------------------------------------------");
                                oLogger.LogDebugMessage("Implement Modified Following logic for maturity date when tenor inputted in M & Y");
                            }
                            // Modified following: if the MATURITYDATE pass pushed a month or year
                            // tenor into another month and the flag is on, the unadjusted date is
                            // passed again in MATURITYDATE_MONTHEND mode, whose settings decide
                            // the direction. For example an unadjusted Saturday 31 Aug 2024 that
                            // became Monday 2 Sep is rechecked from 31 Aug.
                            if (Maturity_Date.Month != settMaturityDate.Month)
                            {
                                if (Request.Tenor_Code.Trim().ToUpper().IndexOf("M") != -1 || Request.Tenor_Code.Trim().ToUpper().IndexOf("Y") != -1)
                                {
                                    if (Request.EnableModifiedFollowingLogic.Trim().ToUpper() == "Y" || Request.EnableModifiedFollowingLogic.Trim().ToUpper() == "YES")
                                    {
                                        if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                                        {
                                            oLogger.LogDebugMessage("Calling func_Holiday_Checking_Enhanced_VOLSURF for Maturity date");
                                            oLogger.LogDebugMessage("Date:- " + Maturity_Date.ToString());
                                            oLogger.LogDebugMessage("TradeDate:- " + Trade_Date.ToString());
                                            oLogger.LogDebugMessage("DateMode:- MATURITYDATE_MONTHEND");
                                        }

                                        DC_DateDetails matDate2 = func_Holiday_Checking_Enhanced_VOLSURF(Request, settMaturityDate, Trade_Date, "MATURITYDATE_MONTHEND", true);
                                        Maturity_Date = matDate2.AdjustedDate;
                                        if (response.MD_HolidayType != "")
                                        {
                                            response.MD_HolidayType = response.MD_HolidayType + "," + matDate2.HolidayType;
                                        }
                                        else
                                        {
                                            response.MD_HolidayType = response.MD_HolidayType + matDate2.HolidayType;
                                        }

                                        if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                                        {
                                            oLogger.LogDebugMessage("M_Date:- " + Maturity_Date.ToString());
                                            oLogger.LogDebugMessage("End func_Holiday_Checking_Enhanced_VOLSURF for maturity date");
                                            oLogger.LogDebugMessage("---------------------------------------------------------------------------------------");
                                        }
                                    }
                                }
                            }
                        }
                        if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                        {
                            oLogger.LogDebugMessage("End Maturity Date Calculation for LONGDATED date caluclation logic.");
                        }
                        // Fixing is stepped back from maturity: Cr days of 0 make it equal
                        // maturity, otherwise intermediate steps use M-1DATE and the last
                        // EXPIRYDATE. With Cr days 2 and a Tuesday 14th maturity, the steps try
                        // Monday 13th, then the day before that result.
                        if (Convert.ToInt32(Request.CR_Settlement_Days) == 0)
                        {
                            Count = 0;
                        }
                        else
                        {
                            Count = 1;
                        }

                        if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                        { oLogger.LogDebugMessage("------------------------Loop Start for CR_Settlement_Days for Fixing date--------------------"); }

                        while (Count <= Convert.ToInt32(Request.CR_Settlement_Days))
                        {
                            // Zero Cr days: fixing equals maturity and no holiday pass runs on it.
                            if (Convert.ToInt32(Request.CR_Settlement_Days) == 0)
                            {
                                Fixing_Date = Maturity_Date;
                            }
                            else
                            {
                                if ((Count) > 1)
                                {
                                    Fixing_Date = Fixing_Date.AddDays(-1).Date;
                                }
                                else
                                {
                                    Fixing_Date = Maturity_Date.AddDays(-1).Date;
                                }
                                if (Count < Convert.ToInt32(Request.CR_Settlement_Days))
                                {
                                    DateMode = "M-1DATE";
                                }
                                else if (Count == Convert.ToInt32(Request.CR_Settlement_Days))
                                {
                                    DateMode = "EXPIRYDATE";
                                }
                                if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                                {
                                    oLogger.LogDebugMessage("Loop Count:- " + Count.ToString());
                                    oLogger.LogDebugMessage("Calling Of func_Holiday_Checking_Enhanced_VOLSURF for Fixing date");
                                    oLogger.LogDebugMessage("Date:- " + Fixing_Date.ToString());
                                    oLogger.LogDebugMessage("TradeDate:- " + Trade_Date.ToString());
                                    oLogger.LogDebugMessage("DateMode:- " + DateMode);
                                }
                                DC_DateDetails expDate = func_Holiday_Checking_Enhanced_VOLSURF(Request, Fixing_Date, Trade_Date, DateMode, true);
                                Fixing_Date = expDate.AdjustedDate;
                                if (response.FD_HolidayType != "")
                                {
                                    response.FD_HolidayType = response.FD_HolidayType + "," + expDate.HolidayType;
                                }
                                else
                                {
                                    response.FD_HolidayType = response.FD_HolidayType + expDate.HolidayType;
                                }
                            }
                            if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                            {
                                oLogger.LogDebugMessage("F_DATE:- " + Fixing_Date.ToString());
                                oLogger.LogDebugMessage("End of Loop Count:- " + Count.ToString());
                            }
                            Count++;
                        }
                        if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                        {
                            oLogger.LogDebugMessage("------------------------Loop END for CR_Settlement_Days for Fixing date--------------------");
                            oLogger.LogDebugMessage("End of Longdated if logic");
                        }
                    }
                    else if (Request.DateCalculationLogic.Trim().ToUpper() == "SHORTDATED")
                    {
                        // SHORTDATED: maturity from value date by the same tenor arithmetic,
                        // adjusted in MATURITYDATE_MONTHEND mode, then fixing stepped back Cr
                        // days, then maturity rebuilt forward from that fixing.
                        if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                        { oLogger.LogDebugMessage("-----------------------DateCalculation logic is SHORTDATED-----------------------"); }
                        DateMode = "MATURITYDATE";

                        // Same soft-tenor arithmetic as the LONGDATED block.
                        if (Request.UseSoftTenorForCalc.Trim().ToUpper() == "Y" || Request.UseSoftTenorForCalc.Trim().ToUpper() == "YES")
                        {
                            switch (Request.Tenor_Code.Trim().ToUpper())
                            {
                                case "0":
                                    Maturity_Date = Value_Date.AddDays(0).Date;
                                    break;
                                case "1":
                                    Maturity_Date = Trade_Date.AddDays(1).Date;
                                    break;
                                case "2":
                                    Maturity_Date = Spot_Date;
                                    break;
                                default:
                                    switch (Request.Tenor_Code.Substring(Request.Tenor_Code.Length - 1, 1).Trim().ToUpper())
                                    {
                                        case "D":
                                            Maturity_Date = Value_Date.AddDays(Convert.ToInt32(Request.Tenor_Code.Replace("D", "").Trim().ToUpper())).Date;
                                            break;
                                        case "W":
                                            Maturity_Date = Value_Date.AddDays(Convert.ToInt32(Request.Tenor_Code.Replace("W", "").Trim().ToUpper()) * 7).Date;
                                            break;
                                        case "M":
                                            Maturity_Date = Value_Date.AddMonths(Convert.ToInt32(Request.Tenor_Code.Replace("M", "").Trim().ToUpper())).Date;
                                            break;
                                        case "Y":
                                            Maturity_Date = Value_Date.AddYears(Convert.ToInt32(Request.Tenor_Code.Replace("Y", "").Trim().ToUpper())).Date;
                                            break;
                                        default:
                                            Maturity_Date = Value_Date.AddDays(Convert.ToInt32(Request.Tenor.Trim())).Date;
                                            break;
                                    }
                                    break;
                            }
                        }
                        else
                        {
                            Maturity_Date = Value_Date.AddDays(Convert.ToInt32(Request.Tenor)).Date;
                        }
                        if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                        {
                            oLogger.LogDebugMessage("Calling Of func_Holiday_Checking_Enhanced_VOLSURF for Maturity Date");
                            oLogger.LogDebugMessage("Date:- " + Maturity_Date.ToString());
                            oLogger.LogDebugMessage("TradeDate:- " + Trade_Date.ToString());
                            oLogger.LogDebugMessage("DateMode:- " + DateMode);
                        }

                        DC_DateDetails matDate3 = func_Holiday_Checking_Enhanced_VOLSURF(Request, Maturity_Date, Trade_Date, "MATURITYDATE_MONTHEND", true);
                        Maturity_Date = matDate3.AdjustedDate;
                        if (response.MD_HolidayType != "")
                        {
                            response.MD_HolidayType = response.MD_HolidayType + "," + matDate3.HolidayType;
                        }
                        else
                        {
                            response.MD_HolidayType = response.MD_HolidayType + matDate3.HolidayType;
                        }

                        if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                        {
                            oLogger.LogDebugMessage("M_Date:- " + Maturity_Date.ToString());
                            oLogger.LogDebugMessage("End Of func_Holiday_Checking_Enhanced_VOLSURF for Maturity date");
                        }
                        Count = 0;
                        // Fixing is seeded from maturity; the loop below replaces it.
                        Fixing_Date = Maturity_Date;

                        if (Convert.ToInt32(Request.CR_Settlement_Days) == 0)
                        {
                            Count = 0;
                        }
                        else
                        {
                            Count = 1;
                        }
                        if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                        { oLogger.LogDebugMessage("----------------Loop Start For CR_Settlement_Days for Fixing Date----------------"); }
                        // Backward fixing loop, identical in form to the LONGDATED one.
                        while (Count <= Convert.ToInt32(Request.CR_Settlement_Days))
                        {
                            if (Convert.ToInt32(Request.CR_Settlement_Days) == 0)
                            {
                                Fixing_Date = Maturity_Date;
                            }
                            else
                            {
                                if ((Count) > 1)
                                {
                                    Fixing_Date = Fixing_Date.AddDays(-1).Date;
                                }
                                else
                                {
                                    Fixing_Date = Maturity_Date.AddDays(-1).Date;
                                }
                                if (Count < Convert.ToInt32(Request.CR_Settlement_Days))
                                {
                                    DateMode = "M-1DATE";
                                }
                                else if (Count == Convert.ToInt32(Request.CR_Settlement_Days))
                                {
                                    DateMode = "EXPIRYDATE";
                                }
                                if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                                {
                                    oLogger.LogDebugMessage("Calling Of func_Holiday_Checking_Enhanced_VOLSURF for Fixing Date");
                                    oLogger.LogDebugMessage("Loop Count:- " + Count.ToString());
                                    oLogger.LogDebugMessage("F_Date:- " + Fixing_Date.ToString());
                                    oLogger.LogDebugMessage("TradeDate:- " + Trade_Date.ToString());
                                    oLogger.LogDebugMessage("DateMode:- " + DateMode);
                                }
                                DC_DateDetails expDate2 = func_Holiday_Checking_Enhanced_VOLSURF(Request, Fixing_Date, Trade_Date, DateMode, true);
                                Fixing_Date = expDate2.AdjustedDate;
                                if (response.FD_HolidayType != "")
                                {
                                    response.FD_HolidayType = response.FD_HolidayType + "," + expDate2.HolidayType;
                                }
                                else
                                {
                                    response.FD_HolidayType = response.FD_HolidayType + expDate2.HolidayType;
                                }

                            }
                            if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                            {
                                oLogger.LogDebugMessage("End Of func_Holiday_Checking_Enhanced_VOLSURF for Fixing date");
                                oLogger.LogDebugMessage("F_DATE:- " + Fixing_Date.ToString());
                                oLogger.LogDebugMessage("End of Loop Count:- " + Count.ToString());
                            }
                            Count++;
                        }
                        if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                        {
                            oLogger.LogDebugMessage("----------------Loop END For CR_Settlement_Days for Fixing date----------------");
                        }
                        Count = 0;
                        if (Convert.ToInt32(Request.CR_Settlement_Days) == 0)
                        {
                            Count = 0;
                        }
                        else
                        {
                            Count = 1;
                        }

                        if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                        {
                            oLogger.LogDebugMessage("----------------Loop Start For CR_Settlement_Days for Maturity Date----------------");
                        }

                        // Maturity is rebuilt forward from the fixing, with F+1DATE on
                        // intermediate steps and MATURITYDATE on the last. There is no zero-day
                        // case here, so with Cr days 0 the loop runs once and maturity becomes the
                        // adjusted day after fixing. With Cr days 2 and fixing Friday 10th it
                        // tries Saturday 11th, then the day after that result.
                        while (Count <= Convert.ToInt32(Request.CR_Settlement_Days))
                        {
                            if ((Count) > 1)
                            {
                                Maturity_Date = Maturity_Date.AddDays(1).Date;
                            }
                            else
                            {
                                Maturity_Date = Fixing_Date.AddDays(1).Date;
                            }
                            if (Count < Convert.ToInt32(Request.CR_Settlement_Days))
                            {
                                DateMode = "F+1DATE";
                            }
                            else if (Count == Convert.ToInt32(Request.CR_Settlement_Days))
                            {
                                DateMode = "MATURITYDATE";
                            }
                            if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                            {
                                oLogger.LogDebugMessage("Loop Count:- " + Count.ToString());
                                oLogger.LogDebugMessage("Calling Of func_Holiday_Checking_Enhanced_VOLSURF for Maturity Date");
                                oLogger.LogDebugMessage("Date:- " + Maturity_Date.ToString());
                                oLogger.LogDebugMessage("TradeDate:- " + Trade_Date.ToString());
                                oLogger.LogDebugMessage("DateMode:- " + DateMode);
                            }
                            DC_DateDetails matDate4 = func_Holiday_Checking_Enhanced_VOLSURF(Request, Maturity_Date, Trade_Date, DateMode, true);
                            Maturity_Date = matDate4.AdjustedDate;
                            if (response.MD_HolidayType != "")
                            {
                                response.MD_HolidayType = response.MD_HolidayType + "," + matDate4.HolidayType;
                            }
                            else
                            {
                                response.MD_HolidayType = response.MD_HolidayType + matDate4.HolidayType;
                            }

                            if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                            {
                                oLogger.LogDebugMessage("End Of func_Holiday_Checking_Enhanced_VOLSURF for Maturity Date");
                                oLogger.LogDebugMessage("M_Date:- " + Maturity_Date.ToString());
                                oLogger.LogDebugMessage("End of Loop Count:- " + Count.ToString());
                            }
                            Count++;
                        }
                        if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                        {
                            oLogger.LogDebugMessage("----------------Loop End For CR_Settlement_Days for Maturity Date----------------");
                            oLogger.LogDebugMessage("End of Shortdated logic.");
                        }
                    }
                    else if (Request.DateCalculationLogic.Trim().ToUpper() == "FIXINGFIRST")
                    {
                        // FIXINGFIRST: fixing comes from trade date plus the tenor, then maturity
                        // is stepped forward Cr days, with a month-end correction when the last
                        // step crosses a month or lands too close.
                        if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                        { oLogger.LogDebugMessage("----------------- DateCalculationLogic is FIXINGFIRST ---------------------"); }

                        // The holiday routine falls back to EXPIRYDATE when the entity and product
                        // have no settings for EXPIRYDATE_FF.
                        DateMode = "EXPIRYDATE_FF";

                        // Soft tenors add to trade date: 1W gives trade plus 7 and 3M three
                        // calendar months on, while 0 and 1 give trade date and the next day.
                        // There is no case for 2 here, so a remapped 0D reaches the unit switch,
                        // where 2 is no known letter and the numeric Tenor is added.
                        if (Request.UseSoftTenorForCalc.Trim().ToUpper() == "Y" || Request.UseSoftTenorForCalc.Trim().ToUpper() == "YES")
                        {
                            switch (Request.Tenor_Code.Trim().ToUpper())
                            {
                                case "0":
                                    // Tenor 0 fixes on the trade date.
                                    Fixing_Date = Trade_Date.AddDays(0).Date;
                                    break;
                                case "1":
                                    Fixing_Date = Trade_Date.AddDays(1).Date;
                                    break;
                                default:
                                    switch (Request.Tenor_Code.Substring(Request.Tenor_Code.Length - 1, 1).Trim().ToUpper())
                                    {
                                        case "D":
                                            Fixing_Date = Trade_Date.AddDays(Convert.ToInt32(Request.Tenor_Code.Replace("D", "").Trim().ToUpper())).Date;
                                            break;
                                        case "W":
                                            Fixing_Date = Trade_Date.AddDays(Convert.ToInt32(Request.Tenor_Code.Replace("W", "").Trim().ToUpper()) * 7).Date;
                                            break;
                                        case "M":
                                            Fixing_Date = Trade_Date.AddMonths(Convert.ToInt32(Request.Tenor_Code.Replace("M", "").Trim().ToUpper())).Date;
                                            break;
                                        case "Y":
                                            Fixing_Date = Trade_Date.AddYears(Convert.ToInt32(Request.Tenor_Code.Replace("Y", "").Trim().ToUpper())).Date;
                                            break;
                                        default:
                                            Fixing_Date = Trade_Date.AddDays(Convert.ToInt32(Request.Tenor.Trim())).Date;
                                            break;
                                    }
                                    break;
                            }
                        }
                        else
                        {
                            // Soft tenors off: trade date plus numeric Tenor days.
                            Fixing_Date = Trade_Date.AddDays(Convert.ToInt32(Request.Tenor)).Date;
                        }
                        if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                        {
                            oLogger.LogDebugMessage("Calling Of func_Holiday_Checking_Enhanced_VOLSURF for Fixing Date");
                            oLogger.LogDebugMessage("Date:- " + Fixing_Date.ToString());
                            oLogger.LogDebugMessage("TradeDate:- " + Trade_Date.ToString());
                            oLogger.LogDebugMessage("DateMode:- " + DateMode);
                        }
                        DC_DateDetails expDate3 = func_Holiday_Checking_Enhanced_VOLSURF(Request, Fixing_Date, Trade_Date, DateMode, true);
                        Fixing_Date = expDate3.AdjustedDate;
                        if (response.FD_HolidayType != "")
                        {
                            response.FD_HolidayType = response.FD_HolidayType + "," + expDate3.HolidayType;
                        }
                        else
                        {
                            response.FD_HolidayType = response.FD_HolidayType + expDate3.HolidayType;
                        }
                        if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                        {
                            oLogger.LogDebugMessage("End Of func_Holiday_Checking_Enhanced_VOLSURF for Fixing date");
                            oLogger.LogDebugMessage("F_Date:- " + Fixing_Date.ToString());
                        }
                        if (Convert.ToInt32(Request.CR_Settlement_Days) == 0)
                        {
                            Count = 0;
                        }
                        else
                        {
                            Count = 1;
                        }
                        if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                        {
                            oLogger.LogDebugMessage("----------------Loop Start For CR_Settlement_Days for Maturity Date----------------");
                        }

                        // Forward maturity loop: Cr days of 0 make maturity equal the fixing,
                        // otherwise intermediate steps use F+1DATE and the last MATURITYDATE.
                        while (Count <= Convert.ToInt32(Request.CR_Settlement_Days))
                        {
                            if (Convert.ToInt32(Request.CR_Settlement_Days) == 0)
                            {
                                // Zero Cr days: maturity equals fixing, and the month-end
                                // correction is skipped because it sits in the other branch.
                                Maturity_Date = Fixing_Date;
                            }
                            else
                            {
                                if ((Count) > 1)
                                {
                                    Maturity_Date = Maturity_Date.AddDays(1).Date;
                                }
                                else
                                {
                                    Maturity_Date = Fixing_Date.AddDays(1).Date;
                                }
                                if (Count < Convert.ToInt32(Request.CR_Settlement_Days))
                                {
                                    DateMode = "F+1DATE";
                                }
                                else if (Count == Convert.ToInt32(Request.CR_Settlement_Days))
                                {
                                    DateMode = "MATURITYDATE";
                                }
                                if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                                {
                                    oLogger.LogDebugMessage("Loop Count:- " + Count.ToString());
                                    oLogger.LogDebugMessage("Calling Of func_Holiday_Checking_Enhanced_VOLSURF for Maturity Date");
                                    oLogger.LogDebugMessage("Date:- " + Maturity_Date.ToString());
                                    oLogger.LogDebugMessage("TradeDate:- " + Trade_Date.ToString());
                                    oLogger.LogDebugMessage("DateMode:- " + DateMode);
                                }
                                DC_DateDetails matDate5 = func_Holiday_Checking_Enhanced_VOLSURF(Request, Maturity_Date, Trade_Date, DateMode, true);
                                Maturity_Date = matDate5.AdjustedDate;
                                if (response.MD_HolidayType != "")
                                {
                                    response.MD_HolidayType = response.MD_HolidayType + "," + matDate5.HolidayType;
                                }
                                else
                                {
                                    response.MD_HolidayType = response.MD_HolidayType + matDate5.HolidayType;
                                }

                                if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                                {
                                    oLogger.LogDebugMessage("End Of func_Holiday_Checking_Enhanced_VOLSURF for Maturity date");
                                    oLogger.LogDebugMessage("M_Date:- " + Maturity_Date.ToString());
                                }
                                // After each adjusted step, a maturity whose month number is
                                // higher than the fixing's, or that lies under 2 days after it,
                                // triggers the correction, but only on the final MATURITYDATE step
                                // and with the fixing-first month-end flag on. Month numbers are
                                // compared directly, so a December fixing with a January maturity
                                // enters only when the gap is under 2 days.
                                if (((Maturity_Date.Month - Fixing_Date.Month) > 0 || (Maturity_Date - Fixing_Date).TotalDays < 2))
                                {
                                    if (Request.EnableMonthEndConceptForFixingFirst.Trim().ToUpper() == "Y" || Request.EnableMonthEndConceptForFixingFirst.Trim().ToUpper() == "YES")
                                    {
                                        if (DateMode.Trim().ToUpper() == "MATURITYDATE")
                                        {
                                            // With an M tenor and differing months, maturity is
                                            // walked back a day at a time in EXPIRYDATE_MONTHEND
                                            // mode while the fixing's month number exceeds the
                                            // maturity's.
                                            if (((Maturity_Date.Month - Fixing_Date.Month) != 0) && Request.Tenor_Code.Trim().ToUpper().IndexOf("M") != -1)
                                            {
                                                while ((Fixing_Date.Month - Maturity_Date.Month) > 0)
                                                {
                                                    DateMode = "EXPIRYDATE_MONTHEND";
                                                    Maturity_Date = Maturity_Date.AddDays(-1).Date;
                                                    // Each backward day is adjusted before the months
                                                    // are compared again.
                                                    DC_DateDetails matDate6 = func_Holiday_Checking_Enhanced_VOLSURF(Request, Maturity_Date, Trade_Date, DateMode, true);
                                                    Maturity_Date = matDate6.AdjustedDate;
                                                    if (response.MD_HolidayType != "")
                                                    {
                                                        response.MD_HolidayType = response.MD_HolidayType + "," + matDate6.HolidayType;
                                                    }
                                                    else
                                                    {
                                                        response.MD_HolidayType = response.MD_HolidayType + matDate6.HolidayType;
                                                    }
                                                }
                                            }
                                            // Fixing is then rebuilt backward from the corrected
                                            // maturity. This inner loop shares Count with the
                                            // outer one and leaves it above Cr days, so the outer
                                            // loop ends after its own increment.
                                            if (Convert.ToInt32(Request.CR_Settlement_Days) == 0)
                                            {
                                                Count = 0;
                                            }
                                            else
                                            {
                                                Count = 1;
                                            }
                                            while (Count <= Convert.ToInt32(Request.CR_Settlement_Days))
                                            {
                                                if (Convert.ToInt32(Request.CR_Settlement_Days) == 0)
                                                {
                                                    Fixing_Date = Maturity_Date;
                                                }
                                                else
                                                {
                                                    if ((Count) > 1)
                                                    {
                                                        Fixing_Date = Fixing_Date.AddDays(-1).Date;
                                                    }
                                                    else
                                                    {
                                                        Fixing_Date = Maturity_Date.AddDays(-1).Date;
                                                    }
                                                    if (Count < Convert.ToInt32(Request.CR_Settlement_Days))
                                                    {
                                                        DateMode = "M-1DATE";
                                                    }
                                                    else if (Count == Convert.ToInt32(Request.CR_Settlement_Days))
                                                    {
                                                        DateMode = "EXPIRYDATE";
                                                    }
                                                    DC_DateDetails expDate4 = func_Holiday_Checking_Enhanced_VOLSURF(Request, Fixing_Date, Trade_Date, DateMode, true);
                                                    Fixing_Date = expDate4.AdjustedDate;
                                                    if (response.FD_HolidayType != "")
                                                    {
                                                        response.FD_HolidayType = response.FD_HolidayType + "," + expDate4.HolidayType;
                                                    }
                                                    else
                                                    {
                                                        response.FD_HolidayType = response.FD_HolidayType + expDate4.HolidayType;
                                                    }
                                                }
                                                Count++;
                                            }
                                        }
                                    }
                                }
                            }
                            Count++;
                        }
                    }
                }

                if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                {
                    oLogger.LogDebugMessage("---------------------------------------------Final Result Of PelroRio_Date_Calculation_Metadata_Based_VOLSURF ----------------------");
                }

                // TOD, TOM and their remapped forms 0 and 1 report the value date in all four
                // fields; every other tenor reports each date separately. Dates are written with
                // Convert.ToString(DateTime), so they follow the current culture and carry a
                // midnight time.
                if (hardTenor.Equals("TOD") || hardTenor.Equals("TOM") || hardTenor.Equals("0") || hardTenor.Equals("1"))
                {
                    response.Spot_Date = Convert.ToString(Value_Date);
                    response.Value_Date = Convert.ToString(Value_Date);
                    response.Fixing_Date = Convert.ToString(Value_Date);
                    response.Maturity_Date = Convert.ToString(Value_Date);
                }
                else
                {
                    response.Spot_Date = Convert.ToString(Spot_Date);
                    response.Value_Date = Convert.ToString(Value_Date);
                    response.Fixing_Date = Convert.ToString(Fixing_Date);
                    response.Maturity_Date = Convert.ToString(Maturity_Date);
                }
                // Y when stored lookup dates were used, N when the dates were computed.
                response.DateLookUpUsedYN = dateLookUpUsedYN;

                if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                {
                    oLogger.LogDebugMessage("Spot_Date" + Spot_Date.ToString());
                    oLogger.LogDebugMessage("Value_Date" + Value_Date.ToString());
                    oLogger.LogDebugMessage("Fixing_Date" + Fixing_Date.ToString());
                    oLogger.LogDebugMessage("Maturity_Date" + Maturity_Date.ToString());
                    oLogger.LogDebugMessage("---------------------------------------------End Of PelroRio_Date_Calculation_Metadata_Based_VOLSURF ----------------------");
                }
                return response;

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'PelroRio_Date_Calculation_Metadata_Based_VOLSURF' " + ex.ToString());
                if (oLogger1 != null)
                {
                    oLogger1.LogErrorMessage("For CurrencyPair:- " + CurrencyPair_in_used + " Error in function 'PelroRio_Date_Calculation_Metadata_Based_VOLSURF' " + ex.ToString());
                }
                throw new PelroRioServiceException(ex);
            }
        }
        #endregion

        #region func_CheckDynamicWeekendBasedOnCurrency_VOLSURF
        /// <summary>
        /// Определяет выходные дни - если попался, возвращает правильное
        /// значение
        /// </summary>
        private DateTime func_CheckDynamicWeekendBasedOnCurrency_VOLSURF(DateTime Date, String DepoCcy, String AltCcy, String LocalCcy, String Home_LocalCcy, String GlobalCcy, String OptionCutCcy, String DepoCcy_HOL, String AltCcy_HOL, String LocalCcy_HOL, String Home_LocalCcy_HOL, String GlobalCcy_HOL, String OptionCutCcy_HOL, String WeekEndDirection, String dateMode, String WeekEndHoliday, bool isVolsurf)
        {

            // Moves a date off configured weekend days for each currency involved. Each currency's
            // weekday list comes from the data layer. Whenever a currency whose holiday flag is Y
            // or YES lists the current day name, the date moves one day in WeekEndDirection and
            // every check starts again, and the loop ends on the first day no enabled list names.
            // Expiry modes with WeekEndHoliday set also skip Saturday and Sunday.
            String DepWeekDay;
            try
            {
                DepWeekDay = "";
                // Only for non-volsurf callers, a blank option-cut flag means N and a blank
                // direction means FORWARD.
                if (!isVolsurf)
                {
                    
                    if ((OptionCutCcy_HOL.Equals("")))
                    {

                        OptionCutCcy_HOL = "N";
                    }
                    if ((WeekEndDirection.Equals("")))
                    {
                        WeekEndDirection = "FORWARD";
                    }
                }

                // Each currency code is replaced by its weekday string; the checks below search
                // that string for the day name.
                DepoCcy = oDB.DB_getCcy_WD(DepoCcy);
                AltCcy = oDB.DB_getCcy_WD(AltCcy);
                LocalCcy = oDB.DB_getCcy_WD(LocalCcy);
                Home_LocalCcy = oDB.DB_getCcy_WD(Home_LocalCcy);
                GlobalCcy = oDB.DB_getCcy_WD(GlobalCcy);
                OptionCutCcy = oDB.DB_getCcy_WD(OptionCutCcy);
                do
                {
                    // Unlike DayOfWeek.ToString(), the dddd format uses the current culture's day
                    // names, so matches against SATURDAY, SUNDAY and the stored weekday strings
                    // depend on that culture.
                    DepWeekDay = Date.ToString("dddd").Trim().ToUpper();
                    // For EXPIRYDATE, EXPIRYDATE_FF and EXPIRYDATE_MONTHEND, a Y or YES
                    // WeekEndHoliday flag treats Saturday and Sunday as non-working for every
                    // currency.
                    if ((dateMode.Trim().ToUpper().Equals("EXPIRYDATE") || dateMode.Trim().ToUpper().Equals("EXPIRYDATE_FF") || dateMode.Trim().ToUpper().Equals("EXPIRYDATE_MONTHEND")))
                    {
                        if ((WeekEndHoliday.Trim().ToUpper().Equals("Y") || WeekEndHoliday.Trim().ToUpper().Equals("YES")))
                        {
                            if ((DepWeekDay.Trim().ToUpper() == "SUNDAY" || DepWeekDay.Trim().ToUpper() == "SATURDAY"))
                            {
                                if ((WeekEndDirection.Trim().ToUpper() == "FORWARD"))
                                {
                                    // Directions other than FORWARD and BACKWARD leave the date
                                    // unchanged.
                                    Date = Date.AddDays(1).Date;
                                }
                                else if ((WeekEndDirection.Trim().ToUpper() == "BACKWARD"))
                                {
                                    Date = Date.AddDays(-1).Date;
                                }
                                continue;
                            }
                        }
                    }
                    // Checks run in a fixed order: deposit, alternate, local, home local, global,
                    // option cut. The first hit moves the date and restarts from the top.
                    if ((DepoCcy_HOL.Equals("Y") || DepoCcy_HOL.Equals("YES")))
                    {
                        if (DepoCcy.IndexOf(DepWeekDay, 0) != -1)
                        {
                            if ((WeekEndDirection.Trim().ToUpper() == "FORWARD"))
                            {

                                Date = Date.AddDays(1).Date;
                            }
                            else if ((WeekEndDirection.Trim().ToUpper() == "BACKWARD"))
                            {

                                Date = Date.AddDays(-1).Date;
                            }
                            continue;
                        }
                    }
                    if ((AltCcy_HOL.Equals("Y") || AltCcy_HOL.Equals("YES")))
                    {
                        if (AltCcy.IndexOf(DepWeekDay, 0) != -1)
                        {
                            if ((WeekEndDirection.Trim().ToUpper() == "FORWARD"))
                            {

                                Date = Date.AddDays(1).Date;
                            }
                            else if ((WeekEndDirection.Trim().ToUpper() == "BACKWARD"))
                            {

                                Date = Date.AddDays(-1).Date;
                            }
                            continue;
                        }
                    }
                    if ((LocalCcy_HOL.Equals("Y") || LocalCcy_HOL.Equals("YES")))
                    {
                        if (LocalCcy.IndexOf(DepWeekDay, 0) != -1)
                        {
                            if ((WeekEndDirection.Trim().ToUpper() == "FORWARD"))
                            {

                                Date = Date.AddDays(1).Date;
                            }
                            else if ((WeekEndDirection.Trim().ToUpper() == "BACKWARD"))
                            {

                                Date = Date.AddDays(-1).Date;
                            }
                            continue;
                        }
                    }
                    if ((Home_LocalCcy_HOL.Equals("Y") || Home_LocalCcy_HOL.Equals("YES")))
                    {
                        if (Home_LocalCcy.IndexOf(DepWeekDay, 0) != -1)
                        {
                            if ((WeekEndDirection.Trim().ToUpper() == "FORWARD"))
                            {

                                Date = Date.AddDays(1).Date;
                            }
                            else
                            {
                                if ((WeekEndDirection.Trim().ToUpper() == "BACKWARD"))
                                {

                                    Date = Date.AddDays(-1).Date;
                                }
                            }
                            continue;
                        }
                    }
                    if ((GlobalCcy_HOL.Equals("Y") || GlobalCcy_HOL.Equals("YES")))
                    {
                        if (GlobalCcy.IndexOf(DepWeekDay, 0) != -1)
                        {
                            if ((WeekEndDirection.Trim().ToUpper() == "FORWARD"))
                            {

                                Date = Date.AddDays(1).Date;
                            }
                            else
                            {
                                if ((WeekEndDirection.Trim().ToUpper() == "BACKWARD"))
                                {

                                    Date = Date.AddDays(-1).Date;
                                }
                            }
                            continue;
                        }
                    }
                    if ((OptionCutCcy_HOL.Equals("Y") || OptionCutCcy_HOL.Equals("YES")))
                    {
                        if (OptionCutCcy.IndexOf(DepWeekDay, 0) != -1)
                        {
                            if ((WeekEndDirection.Trim().ToUpper() == "FORWARD"))
                            {

                                Date = Date.AddDays(1).Date;
                            }
                            else
                            {
                                if ((WeekEndDirection.Trim().ToUpper() == "BACKWARD"))
                                {
                                    Date = Date.AddDays(-1).Date;
                                }
                            }
                            continue;
                        }
                    }
                    // No enabled list names this day, so it is final.
                    break;
                }
                while (true);
                return Date;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'func_CheckDynamicWeekendBasedOnCurrency_VOLSURF' " + ex.ToString());
                if (oLogger1 != null)
                {
                    oLogger1.LogErrorMessage("For CurrencyPair:- " + CurrencyPair_in_used + " Error in function 'func_CheckDynamicWeekendBasedOnCurrency_VOLSURF' " + ex.ToString());
                }
                throw new PelroRioServiceException(ex);
            }
        }
        #endregion

        #region func_CheckForLastGoodBusinessDate_VOLSURF
        /// <summary>
        /// Проверка, является ли дата последним рабочим днём месяца
        /// </summary>
        public Int32 func_CheckForLastGoodBusinessDate_VOLSURF(DC_PelroRioDateCalculationMetadataBasedVOLSURFRequest Request, DateTime Date, DateTime TradeDate, String DateMode)
        {
            // Returns 1 when Date is the last good business day of its month, else 0. The next day
            // is holiday-adjusted in DateMode, and if that lands in another month Date is the last
            // one. With AllowedOffsetForValidMonthEndDates above 0, up to that many further days
            // are probed the same way. Example: Friday 29 Apr 2022 probes Saturday 30 Apr, which
            // forward weekend settings roll to Monday 2 May, so the result is 1.
            DateTime dtCrrDate;
            Int32 isLastGoodBusinessDate;
            Int32 AllowedOffsetForValidMonthEndDates = 0;
            Int32 Counter = 0;
            String tmpAllowedOffsetValue;
            try
            {
                // Offset from entity configuration; blank means 0, which allows only the single
                // probe, and a non-numeric value throws.
                tmpAllowedOffsetValue = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("AllowedOffsetForValidMonthEndDates", Convert.ToInt64(Request.EntityId), "");
                if (tmpAllowedOffsetValue.Equals(""))
                {
                    AllowedOffsetForValidMonthEndDates = 0;
                }
                else
                {
                    AllowedOffsetForValidMonthEndDates = Convert.ToInt32(tmpAllowedOffsetValue);
                }
                if (AllowedOffsetForValidMonthEndDates == 0)
                {
                    AllowedOffsetForValidMonthEndDates = 0;
                }
                dtCrrDate = Date.AddDays(1).Date;
                // func_Holiday_Checking runs the holiday routine with isVolsurf false, which
                // affects only how the tenor code sizes its calendar window.
                dtCrrDate = func_Holiday_Checking(Request, dtCrrDate, TradeDate, DateMode);
                if (dtCrrDate.Month != Date.Month)
                {
                    isLastGoodBusinessDate = 1;
                }
                else
                {
                    isLastGoodBusinessDate = 0;
                    // Runs AllowedOffsetForValidMonthEndDates times: with 2, it probes two more
                    // adjusted days after the first and stops early on the first month change.
                    while (Counter <= AllowedOffsetForValidMonthEndDates - 1)
                    {
                        dtCrrDate = dtCrrDate.AddDays(1).Date;
                        dtCrrDate = func_Holiday_Checking(Request, dtCrrDate, TradeDate, DateMode);
                        Counter = Counter + 1;
                        if (dtCrrDate.Month != Date.Month)
                        {
                            isLastGoodBusinessDate = 1;
                            break;
                        }
                    }
                }
                return isLastGoodBusinessDate;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'func_CheckForLastGoodBusinessDate_VOLSURF' " + ex.ToString());
                if (oLogger1 != null)
                {
                    oLogger1.LogErrorMessage("For CurrencyPair:- " + CurrencyPair_in_used + " Error in function 'func_CheckForLastGoodBusinessDate_VOLSURF' " + ex.ToString());
                }
                throw new PelroRioServiceException(ex);
            }
        }
        #endregion

        #region func_Holiday_Checking
        /// <summary>
        /// Расчет holiday по дате
        /// </summary>
        public DateTime func_Holiday_Checking(DC_PelroRioDateCalculationMetadataBasedVOLSURFRequest Request, DateTime Date, DateTime TradeDate, String DateMode)
        {
            try
            {
                // Thin wrapper: the non-volsurf holiday pass, keeping only the adjusted date and
                // dropping the holiday-type text.
                return func_Holiday_Checking_Enhanced_VOLSURF(Request, Date, TradeDate, DateMode, false).AdjustedDate;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'func_Holiday_Checking' " + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
        }
        #endregion

        #region func_Holiday_Checking_Enhanced_VOLSURF
        /// <summary>
        /// Подсчет праздников
        /// </summary>
        private DC_DateDetails func_Holiday_Checking_Enhanced_VOLSURF(DC_PelroRioDateCalculationMetadataBasedVOLSURFRequest Request, DateTime Date, DateTime TradeDate, String DateMode, bool isVolsurf)
        {

            // Moves one candidate date until it is a good day for the pair under the settings row
            // for DateMode, product and entity, and reports why it moved. It loads that row, a
            // holiday calendar from trade date to a computed end, and optional currency weekend
            // rules, then loops: weekend check, then calendar rows, moving one day per hit in the
            // configured direction until a full pass makes no move. The returned HolidayType lists
            // every reason in order, joined with comma and space.
            DC_DateDetails dtDetails = new DC_DateDetails();
            String dbgvHol_Holidaytype, dbgvHol_HolType;
            // Currency flags start blank, meaning off; they are filled from the settings row.
            String DCY_HOL = "";
            String ACY_HOL = "";
            String LCY_HOL = "";
            String HCY_HOL = "";
            String GCY_HOL, USD_HOL, GCY_IN_Deal_Pair_HOL, DCD_HOL, VOL_HOL, DCY_NDF_HOL, ACY_NDF_HOL;
            String LCY_WeekEnd_HOL = "";
            String WeekEndStatement = "";
            String Direction = "";
            GCY_HOL = "";
            USD_HOL = "";
            GCY_IN_Deal_Pair_HOL = "";
            DCD_HOL = "N";
            VOL_HOL = "N";
            // The global currency is fixed to USD; it feeds the global-currency flag, the
            // deal-pair USD rule and the calendar query.
            String LocalCurrency = "USD";
            String holidayCcy;
            String isOptionCut = "";
            String OptionCutCcy_HOL = "";
            String RecordsToFetchFromHolidayCalender = "";
            String resultHolidayType = "";
            String stmtBld = "";
            String dtMonthEnd_direction;
            DCY_NDF_HOL = "";
            ACY_NDF_HOL = "";
            dbgvHol_Holidaytype = "";
            dbgvHol_HolType = "";
            DateTime adjustedDate;
            try
            {
                // RecordsToFetchFromHolidayCalender starts empty on every call, so the entity
                // setting is read each time; blank falls back to 15.
                if (RecordsToFetchFromHolidayCalender == "")
                {
                    RecordsToFetchFromHolidayCalender = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("RecordsToFetchFromHolidayCalender", Convert.ToInt64(Request.EntityId), "");
                    if (RecordsToFetchFromHolidayCalender == "")
                    {
                        RecordsToFetchFromHolidayCalender = "15";
                    }
                }
                adjustedDate = Date;
                DateTime dtHday;
                // The calendar end date comes from the data layer when Tenor_Code is blank;
                // otherwise it is trade date plus the tenor's day count plus the configured
                // margin, so trade 10 Jan, tenor 2W and margin 15 give 8 Feb. That end date is
                // passed to the calendar query below.
                if (Request.Tenor_Code == "")
                {
                    dtHday = oDB.DB_getHOLDate();
                }
                else
                {
                    DateTime nDate;
                    nDate = TradeDate.AddDays(Convert.ToInt32(GetHardMaturityDays_VOLSURF(Request.Tenor_Code, isVolsurf)));
                    nDate = nDate.AddDays(Convert.ToInt32(RecordsToFetchFromHolidayCalender)).Date;
                    dtHday = nDate;
                }
                if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                {
                    oLogger.LogDebugMessage("Calling option cut table to get option cut currency");
                    oLogger.LogDebugMessage("OptionCut Passed:- " + Request.OptionCut.ToString());
                }
                // The option cut named on the request is mapped to a currency code, which the
                // option-cut flag compares with calendar rows.
                isOptionCut = oDB.DB_getOptionCutCcy(Request.OptionCut);
                if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                { oLogger.LogDebugMessage("Option Cut Ccy:-" + isOptionCut.ToString()); }

                // EXPIRYDATE_FF falls back to EXPIRYDATE when the entity and product have no
                // settings for the fixing-first mode.
                if (DateMode.Trim().ToUpper() == "EXPIRYDATE_FF")
                {
                    if (!oDB.DB_isDateModeExist(DateMode, Request.EntityId.ToString(), Request.Product_Id.ToString()))
                    {
                        DateMode = "EXPIRYDATE";
                    }
                }

                DataTable dtHolidaySetting = new DataTable();

                // One settings row per mode, product and entity. Without a row every currency flag
                // stays blank, DCD and VOL stay N and Direction stays blank, so no currency check
                // applies and no move happens.
                dtHolidaySetting = oDB.DB_getHolidaySetting(DateMode.ToString(), Request.Product_Id.ToString(), Request.EntityId.ToString());
                if ((dtHolidaySetting != null) && (dtHolidaySetting.Rows.Count > 0))
                {
                    DCY_HOL = dtHolidaySetting.Rows[0]["DCY_HOL"].ToString().IsNullOrEmpty() ? "" : dtHolidaySetting.Rows[0]["DCY_HOL"].ToString();

                    ACY_HOL = dtHolidaySetting.Rows[0]["ACY_HOL"].ToString().IsNullOrEmpty() ? "" : dtHolidaySetting.Rows[0]["ACY_HOL"].ToString();

                    LCY_HOL = dtHolidaySetting.Rows[0]["LCY_HOL"].ToString().IsNullOrEmpty() ? "" : dtHolidaySetting.Rows[0]["LCY_HOL"].ToString();

                    HCY_HOL = dtHolidaySetting.Rows[0]["HCY_HOL"].ToString().IsNullOrEmpty() ? "" : dtHolidaySetting.Rows[0]["HCY_HOL"].ToString();

                    LCY_WeekEnd_HOL = dtHolidaySetting.Rows[0]["LCY_WeekEnd_HOL"].ToString().IsNullOrEmpty() ? "" : dtHolidaySetting.Rows[0]["LCY_WeekEnd_HOL"].ToString();

                    WeekEndStatement = dtHolidaySetting.Rows[0]["WeekEnd_Direction"].ToString().IsNullOrEmpty() ? "" : dtHolidaySetting.Rows[0]["WeekEnd_Direction"].ToString();

                    Direction = dtHolidaySetting.Rows[0]["Direction"].ToString().IsNullOrEmpty() ? "" : dtHolidaySetting.Rows[0]["Direction"].ToString();

                    GCY_HOL = dtHolidaySetting.Rows[0]["GCY_HOL"].ToString().IsNullOrEmpty() ? "" : dtHolidaySetting.Rows[0]["GCY_HOL"].ToString();

                    USD_HOL = dtHolidaySetting.Rows[0]["USD_HOL"].ToString().IsNullOrEmpty() ? "" : dtHolidaySetting.Rows[0]["USD_HOL"].ToString();

                    dtMonthEnd_direction = dtHolidaySetting.Rows[0]["MonthEnd_direction"].ToString().IsNullOrEmpty() ? "" : dtHolidaySetting.Rows[0]["MonthEnd_direction"].ToString().ToString();

                    GCY_IN_Deal_Pair_HOL = dtHolidaySetting.Rows[0]["GCY_IN_Deal_Pair_HOL"].ToString().IsNullOrEmpty() ? "" : dtHolidaySetting.Rows[0]["GCY_IN_Deal_Pair_HOL"].ToString();

                    DCD_HOL = dtHolidaySetting.Rows[0]["DCD_HOL"].ToString().IsNullOrEmpty() ? "" : dtHolidaySetting.Rows[0]["DCD_HOL"].ToString();

                    VOL_HOL = dtHolidaySetting.Rows[0]["VOL_HOL"].ToString().IsNullOrEmpty() ? "" : dtHolidaySetting.Rows[0]["VOL_HOL"].ToString();

                    DCY_NDF_HOL = dtHolidaySetting.Rows[0]["DCY_NDF_HOL"].ToString().IsNullOrEmpty() ? "" : dtHolidaySetting.Rows[0]["DCY_NDF_HOL"].ToString();

                    ACY_NDF_HOL = dtHolidaySetting.Rows[0]["ACY_NDF_HOL"].ToString().IsNullOrEmpty() ? "" : dtHolidaySetting.Rows[0]["ACY_NDF_HOL"].ToString();

                    OptionCutCcy_HOL = dtHolidaySetting.Rows[0]["OptionCut_Ccy_HOL"].ToString().IsNullOrEmpty() ? "" : dtHolidaySetting.Rows[0]["OptionCut_Ccy_HOL"].ToString();
                }
                if (gblDebugYesNo.Equals("YES") || gblDebugYesNo.Equals("Y"))
                {
                    oLogger.LogDebugMessage("Inside Holiday Enhanced check");
                    oLogger.LogDebugMessage("DateMode:- " + DateMode.ToString());
                    oLogger.LogDebugMessage("OptionCutHoliday config:- " + OptionCutCcy_HOL.ToString());
                }
                // DCD and VOL turn on pseudo-currency codes: calendar rows whose currency column
                // holds DCD or VOL are then treated as holidays.
                if (DCD_HOL.Trim().ToUpper() == "Y" || DCD_HOL.Trim().ToUpper() == "YES")
                {
                    dbgvHol_Holidaytype = "DCD";
                }
                else
                {
                    dbgvHol_Holidaytype = "";
                }
                if (VOL_HOL.Trim().ToUpper() == "Y" || VOL_HOL.Trim().ToUpper() == "YES")
                {
                    dbgvHol_HolType = "VOL";
                }
                else
                {
                    dbgvHol_HolType = "";
                }
                // With GCY_IN_Deal_Pair_HOL set to N or NO, a USD leg's own holiday check is
                // switched off: the deposit leg if USD is deposit, otherwise the alternate leg.
                if (GCY_IN_Deal_Pair_HOL.Trim().ToUpper() == "N" || GCY_IN_Deal_Pair_HOL.Trim().ToUpper() == "NO")
                {
                    if (LocalCurrency == Request.Deposit_Currency)
                    {
                        DCY_HOL = "N";
                    }
                    else if (LocalCurrency == Request.Alternate_Currency)
                    {
                        ACY_HOL = "N";
                    }
                }

                // NDF currencies swap in the NDF-specific flags, and this runs after the USD rule
                // above, so it overrides it.
                String DepoNDF = oDB.DB_getCcyNDF(Request.Deposit_Currency);
                if (DepoNDF.Trim().ToUpper() == "Y" || DepoNDF.Trim().ToUpper() == "YES")
                {
                    DCY_HOL = DCY_NDF_HOL;
                }

                String AltNDF = oDB.DB_getCcyNDF(Request.Alternate_Currency);
                if (AltNDF.Trim().ToUpper() == "Y" || AltNDF.Trim().ToUpper() == "YES")
                {
                    ACY_HOL = ACY_NDF_HOL;
                }

                DateTime dtChkDate;
                dtChkDate = Date;

                // For the BOARDRATE product with USD on both legs, USD holidays are requested from
                // the calendar query.
                if (Request.Product_Id.Trim().ToString().Equals(oDB.DB_GetProductIDForProductName("BOARDRATE")) && Request.Deposit_Currency.ToUpper().Trim().Equals("USD") && Request.Alternate_Currency.ToUpper().Trim().Equals("USD"))
                {
                    USD_HOL = "Y";
                }

                DataTable dtHoliday = new DataTable();
                // Calendar rows cover trade date to the window end; column 0 holds the currency
                // code and column 1 the date.
                dtHoliday = oDB.DB_getHolidayCalender(Request.Deposit_Currency.ToString(), Request.Alternate_Currency.ToString(),
                    Request.BankLocalCurrency.ToString(), LocalCurrency.ToString(), Request.Home_BankLocalCurrency.ToString(), dbgvHol_Holidaytype.ToString(),
                    isOptionCut.ToString(), dbgvHol_HolType.ToString(), TradeDate.ToString(), dtHday.ToString(), USD_HOL.ToString(), true);

                // stmtBld is empty on entry, so the entity's CurrencyBasedWeekendHolidayCheck
                // setting is read each call. Only its first letter is kept, so YES becomes Y and
                // blank becomes N.
                if (stmtBld.Trim().ToUpper() == "")
                {
                    stmtBld = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CurrencyBasedWeekendHolidayCheck", Convert.ToInt64(Request.EntityId), "");
                    if (stmtBld.Trim().ToUpper() == "")
                    {
                        stmtBld = "N";
                    }
                    stmtBld = stmtBld.Trim().ToUpper().Substring(0, 1);
                }

                do
                {
                    // Each pass starts with no shift recorded; a pass that moves the date for a
                    // calendar hit repeats the whole check on the new date.
                    bool dateShifted = false;
                    // Dynamic Weekend
                    if (stmtBld.Trim().ToUpper() == "Y" || stmtBld.Trim().ToUpper() == "YES")
                    {
                        // Currency weekend lists apply when the entity setting is Y. The global
                        // slot gets USD and the option-cut slot the mapped option-cut currency.
                        // The date that comes back is then checked against calendar rows in the
                        // same pass.
                        adjustedDate = func_CheckDynamicWeekendBasedOnCurrency_VOLSURF(adjustedDate, Request.Deposit_Currency.ToString(), Request.Alternate_Currency.ToString(),
                            Request.BankLocalCurrency.ToString(), Request.Home_BankLocalCurrency.ToString(),
                        LocalCurrency.ToString(), isOptionCut.ToString(), DCY_HOL.ToString(), ACY_HOL.ToString(), LCY_HOL.ToString(),
                        HCY_HOL.ToString(), GCY_HOL.ToString(), OptionCutCcy_HOL.ToString(), WeekEndStatement.ToString(), DateMode, LCY_WeekEnd_HOL, isVolsurf);
                    }
                    // Without Dynamic Weekend
                    else if (Request.EnableDynamicWeekendCheck.Trim().ToUpper() == "N" || Request.EnableDynamicWeekendCheck.Trim().ToUpper() == "NO")
                    {
                        // Without currency weekend lists and with EnableDynamicWeekendCheck N or
                        // NO, plain Saturday and Sunday are non-working when LCY_WeekEnd_HOL is Y
                        // or YES; DayOfWeek gives English names here regardless of culture. Either
                        // way the day moves as Direction says, since the second branch runs only
                        // when WeekEnd_Direction matches Direction. Each weekend day adds
                        // WEEKEND_HOLIDAY and restarts the pass. With the check flag Y and the
                        // entity setting not Y, no weekend rule runs at all, only calendar rows.
                        String DepWeekDay = adjustedDate.DayOfWeek.ToString();
                        if (LCY_WeekEnd_HOL.Trim().ToUpper() == "Y" || LCY_WeekEnd_HOL.Trim().ToUpper() == "YES")
                        {
                            if (WeekEndStatement.Trim().ToUpper() != Direction.Trim().ToString())
                            {
                                if (DepWeekDay.Trim().ToUpper() == "SUNDAY" || DepWeekDay.Trim().ToUpper() == "SATURDAY")
                                {
                                    if (resultHolidayType.Trim() == "")
                                    {
                                        resultHolidayType = "WEEKEND_HOLIDAY";
                                    }
                                    else
                                    {
                                        resultHolidayType = resultHolidayType + ", " + "WEEKEND_HOLIDAY";
                                    }
                                    if (Direction.Trim().ToUpper() == "FORWARD")
                                    {
                                        adjustedDate = adjustedDate.AddDays(1).Date;
                                        continue;
                                    }
                                    else if (Direction.Trim().ToUpper() == "BACKWARD")
                                    {
                                        adjustedDate = adjustedDate.AddDays(-1).Date;
                                        continue;
                                    }
                                }
                            }
                            else if ((DepWeekDay.Trim().ToUpper() == "SUNDAY") || (DepWeekDay.Trim().ToUpper() == "SATURDAY"))
                            {
                                if (resultHolidayType.Trim() == "")
                                {
                                    resultHolidayType = "WEEKEND_HOLIDAY";
                                }
                                else
                                {
                                    resultHolidayType = resultHolidayType + ", " + "WEEKEND_HOLIDAY";
                                }
                                if (WeekEndStatement.Trim().ToUpper() == "FORWARD")
                                {
                                    adjustedDate = adjustedDate.AddDays(1).Date;
                                    continue;
                                }
                                else if (WeekEndStatement.Trim().ToUpper() == "BACKWARD")
                                {
                                    adjustedDate = adjustedDate.AddDays(-1).Date;
                                    continue;
                                }
                            }
                        }
                    }

                    for (int i1 = 0; i1 < dtHoliday.Rows.Count; i1++)
                    {
                        holidayCcy = dtHoliday.Rows[i1][0].ToString();
                        dtChkDate = Convert.ToDateTime(dtHoliday.Rows[i1][1].ToString()).Date;
                        if (dtChkDate.Date == adjustedDate.Date)
                        {
                            if ((DCY_HOL.Trim().ToUpper() == "Y") || (DCY_HOL.Trim().ToUpper() == "YES"))
                            {
                                if (holidayCcy.Trim().ToUpper() == Request.Deposit_Currency.Trim().ToUpper())
                                {
                                    if (resultHolidayType.Trim() == "")
                                    {
                                        resultHolidayType = "CURRENCY_HOLIDAY";
                                    }
                                    else
                                    {
                                        resultHolidayType = resultHolidayType + ", " + "CURRENCY_HOLIDAY";
                                    }
                                    if (Direction.Trim().ToUpper() == "FORWARD")
                                    {
                                        adjustedDate = adjustedDate.AddDays(1).Date;
                                        dateShifted = true;
                                        break;
                                    }
                                    else if (Direction.Trim().ToUpper() == "BACKWARD")
                                    {
                                        adjustedDate = adjustedDate.AddDays(-1).Date;
                                        dateShifted = true;
                                        break;
                                    }
                                    continue;
                                }
                            }
                            if ((ACY_HOL.Trim().ToUpper() == "Y") || (ACY_HOL.Trim().ToUpper() == "YES"))
                            {
                                if (holidayCcy.Trim().ToUpper() == Request.Alternate_Currency.Trim().ToUpper())
                                {
                                    if (resultHolidayType.Trim() == "")
                                    {
                                        resultHolidayType = "CURRENCY_HOLIDAY";
                                    }
                                    else
                                    {
                                        resultHolidayType = resultHolidayType + ", " + "CURRENCY_HOLIDAY";
                                    }
                                    if (Direction.Trim().ToUpper() == "FORWARD")
                                    {
                                        adjustedDate = adjustedDate.AddDays(1).Date;
                                        dateShifted = true;
                                        break;
                                    }
                                    else if (Direction.Trim().ToUpper() == "BACKWARD")
                                    {
                                        adjustedDate = adjustedDate.AddDays(-1).Date;
                                        dateShifted = true;
                                        break;
                                    }
                                    continue;
                                }
                            }
                            if ((LCY_HOL.Trim().ToUpper() == "Y") || (LCY_HOL.Trim().ToUpper() == "YES"))
                            {
                                if (holidayCcy.Trim().ToUpper() == Request.BankLocalCurrency.Trim().ToUpper())
                                {
                                    if (resultHolidayType.Trim() == "")
                                    {
                                        resultHolidayType = "CURRENCY_HOLIDAY";
                                    }
                                    else
                                    {
                                        resultHolidayType = resultHolidayType + ", " + "CURRENCY_HOLIDAY";
                                    }
                                    if (Direction.Trim().ToUpper() == "FORWARD")
                                    {
                                        adjustedDate = adjustedDate.AddDays(1).Date;
                                        dateShifted = true;
                                        break;
                                    }
                                    else if (Direction.Trim().ToUpper() == "BACKWARD")
                                    {
                                        adjustedDate = adjustedDate.AddDays(-1).Date;
                                        dateShifted = true;
                                        break;
                                    }
                                    continue;
                                }
                            }
                            if ((HCY_HOL.Trim().ToUpper() == "Y") || (HCY_HOL.Trim().ToUpper() == "YES"))
                            {
                                if (holidayCcy.Trim().ToUpper() == Request.Home_BankLocalCurrency.Trim().ToUpper() && Request.CheckHomeLocalCcyHoliday.Trim().ToUpper() == "Y")
                                {
                                    if (resultHolidayType.Trim() == "")
                                    {
                                        resultHolidayType = "CURRENCY_HOLIDAY";
                                    }
                                    else
                                    {
                                        resultHolidayType = resultHolidayType + ", " + "CURRENCY_HOLIDAY";
                                    }
                                    if (Direction.Trim().ToUpper() == "FORWARD")
                                    {
                                        adjustedDate = adjustedDate.AddDays(1).Date;
                                        dateShifted = true;
                                        break;
                                    }
                                    else if (Direction.Trim().ToUpper() == "BACKWARD")
                                    {
                                        adjustedDate = adjustedDate.AddDays(-1).Date;
                                        dateShifted = true;
                                        break;
                                    }
                                    continue;
                                }
                            }
                            if ((GCY_HOL.Trim().ToUpper() == "Y") || (GCY_HOL.Trim().ToUpper() == "YES"))
                            {
                                if (holidayCcy.Trim().ToUpper() == LocalCurrency.Trim().ToUpper())
                                {
                                    if (resultHolidayType.Trim() == "")
                                    {
                                        resultHolidayType = "CURRENCY_HOLIDAY";
                                    }
                                    else
                                    {
                                        resultHolidayType = resultHolidayType + ", " + "CURRENCY_HOLIDAY";
                                    }
                                    if (Direction.Trim().ToUpper() == "FORWARD")
                                    {
                                        adjustedDate = adjustedDate.AddDays(1).Date;
                                        dateShifted = true;
                                        break;
                                    }
                                    else if (Direction.Trim().ToUpper() == "BACKWARD")
                                    {
                                        adjustedDate = adjustedDate.AddDays(-1).Date;
                                        dateShifted = true;
                                        break;
                                    }
                                    continue;
                                }
                            }
                            if ((DCD_HOL.Trim().ToUpper() == "Y") || (DCD_HOL.Trim().ToUpper() == "YES"))
                            {
                                if (holidayCcy.Trim().ToUpper() == dbgvHol_Holidaytype.Trim().ToUpper())
                                {
                                    if (resultHolidayType.Trim() == "")
                                    {
                                        resultHolidayType = "DCD_HOLIDAY";
                                    }
                                    else
                                    {
                                        resultHolidayType = resultHolidayType + ", " + "DCD_HOLIDAY";
                                    }
                                    if (Direction.Trim().ToUpper() == "FORWARD")
                                    {
                                        adjustedDate = adjustedDate.AddDays(1).Date;
                                        dateShifted = true;
                                        break;
                                    }
                                    else if (Direction.Trim().ToUpper() == "BACKWARD")
                                    {
                                        adjustedDate = adjustedDate.AddDays(-1).Date;
                                        dateShifted = true;
                                        break;
                                    }
                                    continue;
                                }
                            }
                            if ((VOL_HOL.Trim().ToUpper() == "Y") || (VOL_HOL.Trim().ToUpper() == "YES"))
                            {
                                if (holidayCcy.Trim().ToUpper() == dbgvHol_HolType.Trim().ToUpper())
                                {
                                    if (resultHolidayType.Trim() == "")
                                    {
                                        resultHolidayType = "VOL_HOLIDAY";
                                    }
                                    else
                                    {
                                        resultHolidayType = resultHolidayType + ", " + "VOL_HOLIDAY";
                                    }
                                    if (Direction.Trim().ToUpper() == "FORWARD")
                                    {
                                        adjustedDate = adjustedDate.AddDays(1).Date;
                                        dateShifted = true;
                                        break;
                                    }
                                    else if (Direction.Trim().ToUpper() == "BACKWARD")
                                    {
                                        adjustedDate = adjustedDate.AddDays(-1).Date;
                                        dateShifted = true;
                                        break;
                                    }
                                    continue;
                                }
                            }
                            if ((OptionCutCcy_HOL.Trim().ToUpper() == "Y") || (OptionCutCcy_HOL.Trim().ToUpper() == "YES"))
                            {
                                if (holidayCcy.Trim().ToUpper() == isOptionCut.Trim().ToUpper())
                                {
                                    if (resultHolidayType.Trim() == "")
                                    {
                                        resultHolidayType = "OPTIONCUT_HOLIDAY";
                                    }
                                    else
                                    {
                                        resultHolidayType = resultHolidayType + ", " + "OPTIONCUT_HOLIDAY";
                                    }
                                    if (Direction.Trim().ToUpper() == "FORWARD")
                                    {
                                        adjustedDate = adjustedDate.AddDays(1).Date;
                                        dateShifted = true;
                                        break;
                                    }
                                    else if (Direction.Trim().ToUpper() == "BACKWARD")
                                    {
                                        adjustedDate = adjustedDate.AddDays(-1).Date;
                                        dateShifted = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    if (dateShifted)
                    {
                        continue;
                    }
                    break;
                }
                while (true);

                dtDetails.HolidayType = resultHolidayType.ToString();
                dtDetails.AdjustedDate = adjustedDate;

                return dtDetails;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'func_Holiday_Checking_Enhanced_VOLSURF' " + ex.ToString());
                if (oLogger1 != null)
                {
                    oLogger1.LogErrorMessage("For CurrencyPair:- " + CurrencyPair_in_used + " Error in function 'func_Holiday_Checking_Enhanced_VOLSURF' " + ex.ToString());
                }
                throw new PelroRioServiceException(ex);
            }
        }
        #endregion

        #region func_Gcc_SpotDate
        /// <summary>
        /// Сроки спота, с учетом GCC
        /// </summary>
        private DateTime func_Gcc_SpotDate(String leftCurrency, String rightCurreny, String trade_date, String EntityId, String tenorCode, String tenorCodeRequest)
        {
            DateTime LHS, RHS, GCC_Spot_Date;
            int gccCount = 0;
            string rightHolidayAsset, weekDay;
            DataTable dbDataTable;
            DateTime dtGccDate;
            String tempGccDate;
            int gccCounter = 2;
            String original = trade_date;
            try
            {
                if (tenorCodeRequest.Trim().ToUpper().Equals("TOD") || tenorCodeRequest.Trim().ToUpper().Equals("0"))
                {
                    return Convert.ToDateTime(trade_date);
                }
                if (tenorCodeRequest.Trim().ToUpper().Equals("TOM") || tenorCodeRequest.Trim().ToUpper().Equals("1"))
                {
                    LHS = func_Count_TX_Day(trade_date, leftCurrency, 1, EntityId);
                    RHS = func_Count_TX_Day(trade_date, rightCurreny, 1, EntityId);
                    dtGccDate = Convert.ToDateTime(trade_date).AddDays(3);
                    tempGccDate = dtGccDate.ToString();
                    dbDataTable = oDB.DB_getHolidayCalenderForGCC(leftCurrency, rightCurreny, EntityId, tempGccDate);

                    while (true)
                    {
                        if (RHS == LHS)
                        {
                            trade_date = Convert.ToString(RHS);

                            GCC_Spot_Date = RHS;
                            break;
                        }
                        else if (RHS > LHS)
                        {
                            LHS = RHS;
                            gccCount = 0;
                            if (dbDataTable.Rows.Count > 0)
                            {
                                gccCount = dbDataTable.Select("T_HolidayCcy = " + leftCurrency + " and T_HolidayDate = " + LHS.ToString()).Length;
                            }
                            else
                            {
                                gccCount = 0;
                            }
                            if (gccCount == 1)
                            {
                                gccCount = 0;
                                LHS = func_Count_TX_Day(LHS.ToString(), leftCurrency, 1, EntityId);
                            }
                            else
                            {
                                trade_date = Convert.ToString(LHS);
                                GCC_Spot_Date = LHS;
                                break;
                            }
                        }
                        else if (RHS < LHS)
                        {
                            RHS = LHS;
                            gccCount = 0;
                            if (dbDataTable.Rows.Count > 0)
                            {
                                gccCount = dbDataTable.Select("T_HolidayCcy = " + rightCurreny + " and T_HolidayDate = " + RHS.ToString()).Length;
                            }
                            else
                            {
                                gccCount = 0;
                            }
                            if (gccCount == 1)
                            {
                                gccCount = 0;
                                RHS = func_Count_TX_Day(RHS.ToString(), leftCurrency, 1, EntityId);
                            }
                            else
                            {
                                weekDay = RHS.DayOfWeek.ToString().Trim().ToUpper();
                                rightHolidayAsset = oDB.DB_getHolidayAsset(rightCurreny);

                                if (rightHolidayAsset.Trim().ToUpper().IndexOf(weekDay) == -1)
                                {
                                    trade_date = Convert.ToString(RHS);
                                    GCC_Spot_Date = RHS;
                                    break;
                                }
                                else
                                {
                                    RHS = func_Count_TX_Day(RHS.ToString(), leftCurrency, 1, EntityId);
                                }
                            }
                        }
                    }
                }
                else
                {
                    while (true)
                    {
                        LHS = func_Count_TX_Day(trade_date, leftCurrency, gccCounter, EntityId);
                        RHS = func_Count_TX_Day(trade_date, rightCurreny, gccCounter, EntityId);
                        dtGccDate = Convert.ToDateTime(trade_date).AddDays(3);
                        tempGccDate = dtGccDate.ToString();
                        dbDataTable = oDB.DB_getHolidayCalenderForGCC(leftCurrency, rightCurreny, EntityId, tempGccDate);
                        while (true)
                        {
                            if (RHS == LHS)
                            {
                                GCC_Spot_Date = RHS;
                                break;
                            }
                            else if (RHS > LHS)
                            {
                                LHS = RHS;
                                gccCount = 0;
                                if (dbDataTable.Rows.Count > 0)
                                {
                                    gccCount = dbDataTable.Select("T_HolidayCcy = " + leftCurrency + " and T_HolidayDate = " + LHS.ToString()).Length;
                                }
                                else
                                {
                                    gccCount = 0;
                                }
                                if (gccCount == 1)
                                {
                                    gccCount = 0;
                                    LHS = func_Count_TX_Day(LHS.ToString(), leftCurrency, 1, EntityId);
                                }
                                else
                                {
                                    GCC_Spot_Date = LHS;
                                    break;
                                }
                            }
                            else if (RHS < LHS)
                            {
                                RHS = LHS;
                                gccCount = 0;
                                if (dbDataTable.Rows.Count > 0)
                                {
                                    gccCount = dbDataTable.Select("T_HolidayCcy = " + rightCurreny + " and T_HolidayDate = " + RHS.ToString()).Length;
                                }
                                else
                                {
                                    gccCount = 0;
                                }
                                if (gccCount == 1)
                                {
                                    gccCount = 0;
                                    RHS = func_Count_TX_Day(RHS.ToString(), leftCurrency, 1, EntityId);
                                }
                                else
                                {
                                    weekDay = RHS.DayOfWeek.ToString().Trim().ToUpper();
                                    rightHolidayAsset = oDB.DB_getHolidayAsset(rightCurreny);

                                    if (rightHolidayAsset.Trim().ToUpper().IndexOf(weekDay) == -1)
                                    {
                                        GCC_Spot_Date = RHS;
                                        break;
                                    }
                                    else
                                    {
                                        RHS = func_Count_TX_Day(RHS.ToString(), leftCurrency, 1, EntityId);
                                    }
                                }
                            }
                        }
                        String gccRight = oDB.DB_getGCCAssetDef(rightCurreny.Trim().ToUpper());
                        String gccLeft = oDB.DB_getGCCAssetDef(leftCurrency.Trim().ToUpper());
                        DataTable temTable = new DataTable();
                        if (gccCrossPair.Equals("Y"))
                        {
                            if ((Convert.ToDateTime(original).DayOfWeek.ToString().ToUpper().IndexOf("FRIDAY") != -1))
                            {
                                temTable = oDB.DB_getHolidayWeekdayForGCC(leftCurrency, GCC_Spot_Date.AddDays(-1).ToString(), GCC_Spot_Date.ToString());
                                if (temTable.Select("Weekday = 'Sunday'").Length != 0)
                                {
                                    gccCounter = 2;
                                }
                                else
                                {
                                    gccCounter = 1;
                                }
                            }
                            else if ((Convert.ToDateTime(original).DayOfWeek.ToString().ToUpper().IndexOf("THURSDAY") != -1))
                            {
                                temTable = oDB.DB_getHolidayWeekdayForGCC(leftCurrency, GCC_Spot_Date.AddDays(-1).ToString(), GCC_Spot_Date.ToString());
                                if (temTable.Select("Weekday = 'Sunday'").Length != 0)
                                {
                                    gccCounter = 2;
                                }
                                else
                                {
                                    return GCC_Spot_Date;
                                }
                            }
                            else
                            {
                                temTable = oDB.DB_getHolidayWeekdayForGCC(leftCurrency, GCC_Spot_Date.ToString(), GCC_Spot_Date.ToString());
                                gccCounter = 1;
                            }
                            if (temTable != null && temTable.Rows.Count > 0)
                            {
                                trade_date = Convert.ToString(GCC_Spot_Date);
                            }
                            else
                            {
                                if ((Convert.ToDateTime(original).DayOfWeek.ToString().ToUpper().IndexOf("FRIDAY") != -1))
                                {
                                    temTable = oDB.DB_getHolidayWeekdayForGCC(rightCurreny, GCC_Spot_Date.AddDays(-1).ToString(), GCC_Spot_Date.ToString());
                                    if (temTable.Select("Weekday = 'Sunday'").Length != 0)
                                    {
                                        gccCounter = 2;
                                    }
                                    else
                                    {
                                        gccCounter = 1;
                                    }
                                }
                                else if ((Convert.ToDateTime(original).DayOfWeek.ToString().ToUpper().IndexOf("THURSDAY") != -1))
                                {
                                    temTable = oDB.DB_getHolidayWeekdayForGCC(rightCurreny, GCC_Spot_Date.AddDays(-1).ToString(), GCC_Spot_Date.ToString());
                                    if (temTable.Select("Weekday = 'Sunday'").Length != 0)
                                    {
                                        gccCounter = 2;
                                    }
                                    else
                                    {
                                        return GCC_Spot_Date;
                                    }
                                }
                                else
                                {
                                    temTable = oDB.DB_getHolidayWeekdayForGCC(leftCurrency, GCC_Spot_Date.ToString(), GCC_Spot_Date.ToString());
                                    gccCounter = 1;
                                }
                                if (temTable != null && temTable.Rows.Count > 0)
                                {
                                    trade_date = Convert.ToString(GCC_Spot_Date);
                                }
                                else
                                {
                                    break;
                                }
                            }
                        }

                        else
                        {
                            if (gccLeft.Equals("GCC1") || gccLeft.Equals("GCC2"))
                            {
                                if (Convert.ToDateTime(original).DayOfWeek.ToString().ToUpper().IndexOf("FRIDAY") != -1)
                                {
                                    temTable = oDB.DB_getHolidayWeekdayForGCC(leftCurrency, GCC_Spot_Date.AddDays(-1).ToString(), GCC_Spot_Date.ToString());
                                    if (temTable.Select("Weekday = 'Sunday'").Length != 0)
                                    {
                                        gccCounter = 2;
                                    }
                                    else
                                    {
                                        gccCounter = 1;
                                    }
                                }
                                else if (Convert.ToDateTime(original).DayOfWeek.ToString().ToUpper().IndexOf("THURSDAY") != -1)
                                {
                                    temTable = oDB.DB_getHolidayWeekdayForGCC(leftCurrency, GCC_Spot_Date.AddDays(-1).ToString(), GCC_Spot_Date.ToString());
                                    if (temTable.Select("Weekday = 'Sunday'").Length != 0)
                                    {
                                        gccCounter = 2;
                                    }
                                    else
                                    {
                                        return GCC_Spot_Date;
                                    }
                                }
                                else
                                {
                                    temTable = oDB.DB_getHolidayWeekdayForGCC(leftCurrency, GCC_Spot_Date.ToString(), GCC_Spot_Date.ToString());
                                    gccCounter = 1;
                                }
                            }
                            else if (gccRight.Equals("GCC1") || gccRight.Equals("GCC2"))
                            {
                                if (Convert.ToDateTime(original).DayOfWeek.ToString().ToUpper().IndexOf("FRIDAY") != -1)
                                {
                                    temTable = oDB.DB_getHolidayWeekdayForGCC(rightCurreny, GCC_Spot_Date.AddDays(-1).ToString(), GCC_Spot_Date.ToString());
                                    if (temTable.Select("Weekday = 'Sunday'").Length != 0)
                                    {
                                        gccCounter = 2;
                                    }
                                    else
                                    {
                                        gccCounter = 1;
                                    }
                                }
                                else if (Convert.ToDateTime(original).DayOfWeek.ToString().ToUpper().IndexOf("THURSDAY") != -1)
                                {
                                    temTable = oDB.DB_getHolidayWeekdayForGCC(rightCurreny, GCC_Spot_Date.AddDays(-1).ToString(), GCC_Spot_Date.ToString());
                                    if (temTable.Select("Weekday = 'Sunday'").Length != 0)
                                    {
                                        gccCounter = 2;
                                    }
                                    else
                                    {
                                        return GCC_Spot_Date;
                                    }
                                }
                                else
                                {
                                    temTable = oDB.DB_getHolidayWeekdayForGCC(leftCurrency, GCC_Spot_Date.ToString(), GCC_Spot_Date.ToString());
                                    gccCounter = 1;
                                }
                            }
                            if (temTable != null && temTable.Rows.Count > 0)
                            {
                                trade_date = Convert.ToString(GCC_Spot_Date);
                            }
                            else
                            {
                                break;
                            }
                        }
                    }
                }
                return GCC_Spot_Date;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'func_Gcc_SpotDate' " + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
        }
        #endregion

        #region func_Count_TX_Day
        /// <summary>
        /// Отсчитать заданное число рабочих дней вперед от даты для валюты
        /// </summary>
        private DateTime func_Count_TX_Day(String startDate, string CCY, int Count, String EntityId)
        {

            DateTime actualDate;
            int Counter = 0, isHoliday = 0;
            string weekDay;
            DataTable dbDataTable;
            try
            {
                actualDate = Convert.ToDateTime(startDate).AddDays(1);
                dbDataTable = oDB.DB_getHolidayCalenderForGCC(CCY, "", EntityId, startDate);
                if (dbDataTable != null)
                {
                    while (Counter < Count)
                    {
                        if (dbDataTable.Rows.Count > 0)
                        {
                            isHoliday = dbDataTable.Select("T_HolidayCcy = " + CCY + " and T_HolidayDate = " + actualDate.ToString()).Length;
                        }
                        else
                        {
                            isHoliday = 0;
                        }

                        if (isHoliday == 1)
                        {
                            weekDay = actualDate.DayOfWeek.ToString().Trim().ToUpper();
                            isHoliday = 0;
                            if (Counter == 0 && CCY.Trim().ToUpper().Equals("USD"))
                            {
                                if (weekDay.Equals("SUNDAY") || weekDay.Equals("SATURDAY"))
                                {
                                    continue;
                                }
                            }
                            if (Counter == 0 && CCY.Trim().ToUpper().Equals("USD") && (!weekDay.Equals("SUNDAY") && !weekDay.Equals("SATURDAY")))
                            {
                                Counter = Counter + 1;
                            }

                        }
                        else
                        {
                            weekDay = actualDate.DayOfWeek.ToString().Trim().ToUpper();
                            if (oDB.DB_getHolidayAsset(CCY).Trim().ToUpper().IndexOf(weekDay) != -1 || (CCY.Equals("USD") && (weekDay.IndexOf("SATURDAY") != -1 || weekDay.IndexOf("SUNDAY") != -1)))
                            {
                                isHoliday = 0;
                                actualDate = actualDate.AddDays(1);
                            }
                            else
                            {
                                Counter = Counter + 1;
                                if (Counter < Count)
                                {
                                    actualDate = actualDate.AddDays(1);
                                }
                            }
                        }
                    }
                }
                return actualDate;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'func_Count_TX_Day' " + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
        }
        #endregion

        //Variable Section
        private Logger oLogger;
        private Logger oLogger1;
        private DP_VolsurfDateCalculation oDB;
        /// <summary>
        /// Written by get_PelroRio_Date_Calculation_Cross_VOLSURF and read by func_Gcc_SpotDate. It
        /// must be set before a Gulf spot is computed.
        /// </summary>
        private string gccCrossPair = "N";
        private String CurrencyPair_in_used = "";
        private String gblDebugYesNo = "";
    }
}
