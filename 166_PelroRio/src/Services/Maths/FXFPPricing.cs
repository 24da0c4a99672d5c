/*
 * Prices a foreign-exchange product made of one pair of barrier options per fixing date, and
 * back-solves the barrier level at which that price meets a target. GetFXFP_Price parses its
 * string inputs under the en-US culture and turns the tenor code into days. It then builds fixing
 * schedules, interpolates smile vols and rates to each fixing, and sums the leg prices under a
 * Black-Scholes or a Vanna-Volga model. GetFXFP_BackSolve loads market data once, then for up to
 * three strikes runs a particle swarm search that minimises the gap between the Vanna-Volga price
 * at a trial barrier and ReferencePrice. The search's random generator keeps its state in static
 * fields that every instance shares, and those fields are reset before each search.
 */
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading;
using PelroRio.SVCLib.Core.LSS;

namespace PelroRio.Services.Maths
{
    /// <summary>
    /// Each instance owns its own collaborators, built in the constructor. The static fields
    /// further down (random seeds, swarm settings, fgbest) are shared by every instance. Either
    /// public entry point can replace objLog with a debug file logger, and the replacement stays in
    /// place for later calls on the same instance.
    /// </summary>
    internal class FXFPPricing
    {
        /// <summary>
        /// Logger that the pricing paths write to. GetFXFP_Price and GetFXFP_BackSolve overwrite it
        /// with a DEBUG file logger when debug output is requested, and that logger is kept for
        /// later calls. The collaborators built in the constructor keep the logger they received at
        /// that time.
        /// </summary>
        private PelroRio.NDLib.Core.Com.Logger objLog;
        /// <summary>
        /// Builds maturity dates, business-day offsets and schedule rows from CSV text. The
        /// constructor hands this same instance to oScheduleFunctions, so both work from one
        /// schedule generator.
        /// </summary>
        private PelroRio.Services.ScheduleGeneration.ScheduleGeneration oScheduleGeneration;
        /// <summary>
        /// Database gateway used for schedule CSV text, vol smiles, yield curves, swap points and
        /// the three vega charge tables.
        /// </summary>
        private DBProvider oDBProvider;
        private ScheduleFunctions oScheduleFunctions;
        /// <summary>
        /// Supplies a pair of rates for each smile maturity through GetFXInterestRate. Only the
        /// Black-Scholes path reads it.
        /// </summary>
        private MarketDataFunctions oMarketDataFunctions;
        /// <summary>
        /// Supplies LinerInterpolationForIntegers and Spline, which place smile and curve values
        /// onto each fixing's time.
        /// </summary>
        private AdditionalFunctions objAdditionalFunctions;
        /// <summary>
        /// Barrier option pricer whose CalculateBSPremium returns a per-unit premium that the
        /// Black-Scholes path scales by the per-fixing notional.
        /// </summary>
        private BlackScholesWithBarrier oBSB;
        /// <summary>
        /// Best barrier found by the last particle swarm search. Because it is static, every
        /// instance reads and overwrites the same value. calculate_individual_barrier sets it and
        /// pso puts it back to 0.0 after storing each strike's result.
        /// </summary>
        public static double fgbest;
        /// <summary>
        /// Every collaborator except ScheduleFunctions receives the logger passed in here.
        /// ScheduleFunctions wraps this instance's ScheduleGeneration. If objLog is reassigned
        /// later, the collaborators keep the original logger object, because they hold their own
        /// reference to it.
        /// </summary>
        public FXFPPricing(PelroRio.NDLib.Core.Com.Logger oLogger)
        {
            this.objLog = oLogger;
            this.oScheduleGeneration = new PelroRio.Services.ScheduleGeneration.ScheduleGeneration();
            this.oDBProvider = new DBProvider(this.objLog);
            this.oMarketDataFunctions = new MarketDataFunctions(this.objLog);
            this.objAdditionalFunctions = new AdditionalFunctions(this.objLog);
            this.oScheduleFunctions = new ScheduleFunctions(this.oScheduleGeneration);
            this.oBSB = new BlackScholesWithBarrier(this.objLog);
        }

        /// <summary>
        /// Service entry for premium pricing. Only solveFor "Premium" prices; any other value
        /// returns "0". Black-Scholes returns one number, while Vanna-Volga returns
        /// "premium;delta". Every failure is rethrown as PelroRioServiceException.
        /// </summary>
        public string GetFXFP_Price(string SoftTenorCode,
                                     string currentDate,
                                     string assetPair,
                                     string buySell,
                                     string conversionRate,
                                     string referenceRate,
                                     string barrierRate,
                                     string settlementFrequency,
                                     string fixingFrequency,
                                     string investmentCurrency,
                                     string yearBasis,
                                     string TotalInvAmount,
                                     string EntityID,
                                     string solveFor,
                                     string PricingModel,
                                     string TemplateCode_VegaRangeByCcyPair,
                                     string TemplateCode_VegaRangeByTenor,
                                     string TemplateCode_VegaRangeByNotional,
                                     string TemplateCode_VegaRangeByOption,
                                     string showDebugMsgYN,
                                     string debugLogPath,
                                     string ReferencePrice,
                                     string no_of_Fixings)
        {
            try
            {
                // Sets the thread culture to en-US before any Convert call, so strings such as
                // "1.2345" and the date texts parse the same way on every server, and the Append
                // and ToString calls later produce '.' as the decimal point. The setting is not
                // restored, so it stays on the calling thread after return.
                Thread.CurrentThread.CurrentCulture = CultureInfo.GetCultureInfo("en-US");

                // BEGIN: Fetching config value for debug log info
                if (showDebugMsgYN == "YES" || showDebugMsgYN == "Y" || showDebugMsgYN == "y" || showDebugMsgYN == "yes" || showDebugMsgYN == "Yes")
                {
                    // Collapses five spellings of yes into "YES", so every later check compares
                    // against one literal. Any other value, including null or "TRUE", leaves debug
                    // logging off for the whole call.
                    showDebugMsgYN = "YES";
                }
                // END: Fetching config value for debug log info

                if (showDebugMsgYN == "YES")
                {
                    // A null or empty path falls back to a fixed log folder on the local drive, so
                    // a debug request never goes without a target directory.
                    if ((debugLogPath == null) || debugLogPath == "")
                    {
                        debugLogPath = "C:\\PelroRio_SOA\\Logs\\";
                    }

                    // Replaces the instance logger with a DEBUG file logger named for this entry
                    // point and the EntityID. The pricers receive this.objLog as an argument, so
                    // their log lines go to the new file as well.
                    this.objLog = new PelroRio.NDLib.Core.Com.Logger("",
                                             "FXFP_Pricer",
                                             EntityID,
                                             debugLogPath,
                                             false,
                                              "DEBUG", "INTERNAL", true);

                    // Writes every request field as received, before any parsing, so the log still
                    // records the input when a later Convert call throws. The template codes and
                    // ReferencePrice are not included in this line.
                    objLog.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "**** FXFP Price .... "
                                    + "~SoftTenorCode: " + SoftTenorCode
                                    + " ~currentDate: " + currentDate
                                    + " ~assetPair: " + assetPair
                                    + " ~buySell: " + buySell
                                    + " ~conversionRate: " + conversionRate
                                    + " ~referenceRate: " + referenceRate
                                    + " ~barrierRate: " + barrierRate
                                    + " ~settlementFrequency: " + settlementFrequency
                                    + " ~fixingFrequency: " + fixingFrequency
                                    + " ~investmentCurrency: " + investmentCurrency
                                    + " ~yearBasis: " + yearBasis
                                    + " ~TotalInvAmount: " + TotalInvAmount
                                    + " ~EntityID: " + EntityID
                                    + " ~solveFor: " + solveFor
                                    + " ~PricingModel: " + PricingModel
                                    + "  ~no_of_Fixings" + no_of_Fixings
                                    + " ");
                }

                // When the selected pricer finds no fixings it returns the empty string, and that
                // empty string passes straight through to the caller.
                string PremiumVal = string.Empty;
                // This value is passed as accumulatedAmount. The Black-Scholes path adds it to the
                // summed premium, so "0" leaves that sum unchanged. The Vanna-Volga path accepts
                // it without adding it.
                string delta_Hedge_Percent = "0";
                // The match is case-sensitive: "premium" or "PREMIUM" falls through to the else
                // branch and returns "0" without touching any market data.
                if (solveFor == "Premium")
                {
                    if (showDebugMsgYN == "YES")
                        objLog.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Debug_Log, "-----------------FXFP Premium Started-----------------");
                    // PricingModel is matched case-sensitively. Any other text, including null,
                    // lands in the default branch, which runs exactly the same Black-Scholes call
                    // as the first case.
                    switch (PricingModel)
                    {
                        case "BlackScholes":
                            PremiumVal = BlackScholesPricer_withFixingCount(SoftTenorCode, currentDate, assetPair,
        buySell, conversionRate, referenceRate, barrierRate, settlementFrequency,
        fixingFrequency, investmentCurrency, yearBasis, TotalInvAmount, EntityID, delta_Hedge_Percent, showDebugMsgYN, debugLogPath, this.objLog, no_of_Fixings);
                            break;
                        // Unlike the Black-Scholes call, this one also forwards the four vega
                        // charge template codes. The pricer uses the ccy-pair, tenor and notional
                        // codes to choose rows of the charge tables.
                        case "VannaVolga":
                            PremiumVal = VannaVolgaPricer_withFixingCount(SoftTenorCode, currentDate, assetPair,
                                buySell, conversionRate, referenceRate, barrierRate, settlementFrequency, fixingFrequency, investmentCurrency, yearBasis,
                                TotalInvAmount, EntityID, delta_Hedge_Percent, TemplateCode_VegaRangeByCcyPair, TemplateCode_VegaRangeByTenor, TemplateCode_VegaRangeByNotional, TemplateCode_VegaRangeByOption, showDebugMsgYN, debugLogPath, this.objLog, no_of_Fixings);
                            break;
                        default:
                            PremiumVal = BlackScholesPricer_withFixingCount(SoftTenorCode, currentDate, assetPair,
        buySell, conversionRate, referenceRate, barrierRate, settlementFrequency,
        fixingFrequency, investmentCurrency, yearBasis, TotalInvAmount, EntityID, delta_Hedge_Percent, showDebugMsgYN, debugLogPath, this.objLog, no_of_Fixings);
                            break;
                    }
                    if (showDebugMsgYN == "YES")
                    {
                        // The debug line echoes the raw result string. For Vanna-Volga that string
                        // is "premium;delta", not a single number.
                        objLog.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Debug_Log, "in " + PricingModel + "  FXFP Premium is " + PremiumVal + " ");
                        objLog.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Debug_Log, "-----------------FXFP Premium Finished-----------------*****");
                    }
                }
                else
                {
                    PremiumVal = "0";
                }

                return PremiumVal;



            }
            catch (Exception ex)
            {
                // The failure is written through this.objLog, which is the debug file logger only
                // if the flag was normalised and the logger replaced before the exception
                // occurred.
                if (showDebugMsgYN == "YES")
                {
                    this.objLog.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Error_log, " in GetFXFP_Price " + ex.Message);
                }
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Prices each fixing with Black-Scholes barrier legs. The tenor becomes a maturity on
        /// investmentCurrency's calendar, and GenerateScheduleCSV yields the fixing schedule. For
        /// each fixing, the ATM vol and two rates are interpolated at its FixingDays and passed to
        /// oBSB. Each fixing adds its first leg minus its second leg, both sized at TotalInvAmount
        /// over the fixing count. The sum gains accumulatedAmount, is converted for a left-currency
        /// investment, is signed for a sell, and is returned as text. An empty schedule returns "".
        /// </summary>
        private string BlackScholesPricer_withFixingCount(string SoftTenorCode,
                                     string currentDate,
                                     string assetPair,
                                     string buySell,
                                     string conversionRate,
                                     string referenceRate,
                                     string barrierRate,
                                     string settlementFrequency,
                                     string fixingFrequency,
                                     string investmentCurrency,
                                     string yearBasis,
                                     string TotalInvAmount,
                                     string EntityID,
                                     string accumulatedAmount,
                                     string showDebugMsgYN,
                                     string debugLogPath,
                                     PelroRio.NDLib.Core.Com.Logger objLog,
                                    string no_of_Fixings)
        {
            // assetPair must hold two codes joined by '-'; for example "EUR-USD" gives "EUR" and
            // "USD" after trimming. Text without a '-' makes the [1] index throw, and the catch
            // turns that into an Exception.
            string[] asset_pair = assetPair.Split(("-").ToCharArray());
            string leftCurrency = asset_pair[0].ToString().Trim();
            string rightCurrency = asset_pair[1].ToString().Trim();
            Double HardTenor = 0.0;

            // getHardTenor writes a calendar day count into HardTenor. For example "2W" gives 14
            // and "3M" gives the days from currentDate to the same day three months later. A code
            // with no unit letter leaves HardTenor at 0.0.
            getHardTenor(currentDate, SoftTenorCode, ref HardTenor);

            DateTime dtCurrent = new DateTime();
            // dtCurrent is parsed here, so a malformed currentDate fails before any database call.
            dtCurrent = Convert.ToDateTime(currentDate);

            DateTime dtMaturity = new DateTime();
            // ScheduleGeneration derives the maturity from the day count on investmentCurrency's
            // calendar and returns it as text. The text is parsed back under the en-US culture set
            // at entry.
            dtMaturity = Convert.ToDateTime(
                this.oScheduleGeneration.GetMaturityForGivenTenor(currentDate, HardTenor.ToString(),
                                                          investmentCurrency));
            // The schedule comes back as ';'-separated text. Later code uses element 0 as a start
            // date and element 2 as an end date, and feeds the whole string to
            // GetFXFPAccumulatorSchedule and GenerateScheduleFromCSV. All three calendar slots
            // carry investmentCurrency.
            string scheduleCSV = this.oDBProvider.GenerateScheduleCSV(currentDate, dtMaturity.ToString(),
                                                             settlementFrequency,
                                                             fixingFrequency,
                                                             investmentCurrency, investmentCurrency, investmentCurrency);
            Double FXFP_Premium = 0;
            double dblYearBasis = 0;
            bool isPricingRequired = false;
            // Tag passed to GetFXFPAccumulatorSchedule together with buySell. The back-solve path
            // passes a single space in this slot instead.
            string strBuySell = "ACCUMULATOR";
            string FXFPTemplateCode = null;
            DataTable FXFPTemplateSettleScheduleAsRows = new DataTable();
            // Row index into FXFPTemplateSettleScheduleAsRows. It advances only when a fixing date
            // equals the template row it currently points at, so the template is walked in step
            // with the fixings.
            int counter = 0;
            double dblValuationAmt = 0;
            double dblValuationDays = 0;
            DateTime PelroRioStartDate = new DateTime();
            DateTime PelroRioEndDate = new DateTime();
            DataTable accuSchedule = new DataTable();
            double originalNotional = 0;
            double vanillaPremium = 0;
            try
            {
                if (!string.IsNullOrEmpty(yearBasis))
                {
                    dblYearBasis = Convert.ToDouble(yearBasis);
                }
                else
                {
                    dblYearBasis = 245;
                }

                // Element 0 and element 2 of the schedule text are passed through GetTPlus3Date on
                // investmentCurrency's calendar. If the text has fewer than three ';' parts, the
                // [2] index throws.
                PelroRioStartDate = Convert.ToDateTime(this.oScheduleGeneration.GetTPlus3Date(scheduleCSV.Split(
                                                        Convert.ToChar(";"))[0],
                                                        investmentCurrency));
                PelroRioEndDate = Convert.ToDateTime(this.oScheduleGeneration.GetTPlus3Date(scheduleCSV.Split(
                                                        Convert.ToChar(";"))[2],
                                                        investmentCurrency));
                // Builds a second schedule over the same first and third elements of scheduleCSV,
                // passing settlementFrequency in both frequency slots.
                FXFPTemplateCode = this.oDBProvider.GenerateScheduleCSV(scheduleCSV.Split(
                                                              Convert.ToChar(";"))[0],
                                                          scheduleCSV.Split(
                                                              Convert.ToChar(";"))[2],
                                                          settlementFrequency, settlementFrequency,
                                                          investmentCurrency, investmentCurrency,investmentCurrency);
                FXFPTemplateSettleScheduleAsRows = PelroRio.NDLib.Core.ExtendedMethods.DataExtendedMethods.ToDataTable<PelroRio.DataContract.ScheduleGeneration.ScheduleText>(this.oScheduleGeneration.GenerateScheduleFromCSV(FXFPTemplateCode));
                // GetAccumulatorMTMSchedule re-derives the template rows relative to currentDate,
                // which Core_Date.PelroRioDate normalises before parsing. The pricing loop reads
                // these rows through counter.
                FXFPTemplateSettleScheduleAsRows = this.oScheduleFunctions.GetAccumulatorMTMSchedule(FXFPTemplateSettleScheduleAsRows, Convert.ToDateTime(PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(currentDate)));

                DataTable dtTemp = new DataTable();
                // Main fixing table. Each row supplies the FixingDays, FixingDate and
                // SettlementDate used in the pricing loop. The fixed arguments 1, 0, "N" and 0 are
                // passed as given.
                dtTemp = this.oScheduleFunctions.GetFXFPAccumulatorSchedule(scheduleCSV,
                    Convert.ToDateTime(PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(currentDate)),
                    strBuySell, buySell, 1,
                    0, "N", 0);
                // Raw rows of the main schedule. Their only use is to count how many rows share a
                // settlement date when originalNotional is stepped down inside the loop.
                accuSchedule = PelroRio.NDLib.Core.ExtendedMethods.DataExtendedMethods.ToDataTable<PelroRio.DataContract.ScheduleGeneration.ScheduleText>(oScheduleGeneration.GenerateScheduleFromCSV(scheduleCSV));
                originalNotional = Convert.ToDouble(TotalInvAmount);

                // no_of_Fixings must be an integer string, otherwise Convert.ToInt32 throws before
                // any pricing starts.
                int nofix = Convert.ToInt32(no_of_Fixings);

                // SelectTopDataRow returns a new table with dtTemp's columns and all of its rows,
                // in the same order.
                dtTemp = SelectTopDataRow(dtTemp, nofix);
                // Per-fixing notional is TotalInvAmount divided by the row count; for example
                // 1,000,000 over 50 fixings is 20,000 for each leg. notional sizes the first leg
                // and notionalNonZero the second. With zero rows both become non-finite, but the
                // row-count check that follows skips pricing and returns "".
                double notional = (Convert.ToDouble(TotalInvAmount) / dtTemp.Rows.Count);
                double notionalNonZero = (Convert.ToDouble(TotalInvAmount) / dtTemp.Rows.Count);
                if (dtTemp.Rows.Count > 0)
                {
                    isPricingRequired = true;
                    /*-------Begin generate vol table----------*/

                    string strUseMidVolYNisYes =
                        PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue
                            ("Mid_Vol_YN", Convert.ToInt32(EntityID), "NO");

                    /*-------End generate vol table----------*/

                    DataTable volDataTable = this.oDBProvider.GetFXVolFromDB_onConfig(assetPair,
                            strUseMidVolYNisYes);

                    // Columns are read by name. Each vol row carries a maturity in days and ATM,
                    // 25-delta put and 25-delta call vols that are divided by 100 after
                    // interpolation. Mid_Vol_YN, default "NO", decides which vol set
                    // GetFXVolFromDB_onConfig returns.
                    double[] volATMRead = new double[volDataTable.Rows.Count];
                    double[] vol25DPutRead = new double[volDataTable.Rows.Count];
                    double[] vol25DCallRead = new double[volDataTable.Rows.Count];
                    int[] smileMaturityDays = new int[volDataTable.Rows.Count];

                    for (int i = 0; i < volDataTable.Rows.Count; i++)
                    {
                        volATMRead[i] = Convert.ToDouble(volDataTable.Rows[i]["ATM Vol"]);
                        vol25DPutRead[i] = Convert.ToDouble(volDataTable.Rows[i]["25 Delta Put"]);
                        vol25DCallRead[i] = Convert.ToDouble(volDataTable.Rows[i]["25 Delta Call"]);
                        smileMaturityDays[i] = Convert.ToInt32(volDataTable.Rows[i]["Maturity"]);
                    }


                    // Two rates per smile maturity, from GetFXInterestRate: result fills
                    // forwardPoints and secondResult fills forwardDates. A status other than 1
                    // leaves both at zero for that maturity, and that zero is still used as a
                    // point in the interpolation.
                    double[] forwardDates = new double[volDataTable.Rows.Count];
                    double[] forwardPoints = new double[volDataTable.Rows.Count];
                    int noOfSmilePoints = volDataTable.Rows.Count;
                    int lastpoint = volDataTable.Rows.Count - 1;
                    double result = 0;
                    double secondResult = 0;
                    double status = 0;
                    for (int i = 0; i < smileMaturityDays.Length; i++)
                    {
                        result = 0;
                        secondResult = 0;
                        status = oMarketDataFunctions.GetFXInterestRate(smileMaturityDays[i], assetPair, ref result, ref secondResult);
                        if (status == 1)
                        {
                            forwardPoints[i] = result;
                            forwardDates[i] = secondResult;
                        }

                    }


                    // Per-fixing market inputs, one slot per dtTemp row. The Black-Scholes legs
                    // take vol_ATM_mid, rdRate and rf. rd holds FixingDays over dblYearBasis.
                    double[] rd = new double[dtTemp.Rows.Count];
                    double[] vol_ATM_mid = new double[dtTemp.Rows.Count];
                    double[] vol_25p_mid = new double[dtTemp.Rows.Count];
                    double[] vol_25c_mid = new double[dtTemp.Rows.Count];
                    double[] rdRate = new double[dtTemp.Rows.Count];
                    double[] rf = new double[dtTemp.Rows.Count];


                    int numMatSmileArry = smileMaturityDays.Length;
                    // FXFP_InterpolationMethod defaults to "LINEAR". Any other value, including
                    // lower-case "linear", selects the spline branch.
                    string interpolationMethod = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue
                            ("FXFP_InterpolationMethod", Convert.ToInt32(EntityID), "LINEAR");
                    if (interpolationMethod == "LINEAR")
                    {
                        for (int i = 0; i < dtTemp.Rows.Count; i++)
                        {
                            // Every curve is interpolated at the fixing's FixingDays against smile
                            // maturities in days, and each result is divided by 100, so a stored
                            // 10.5 becomes 0.105. rdRate comes from forwardDates and rf from
                            // forwardPoints, both on the smile maturity grid.
                            rd[i] = Convert.ToDouble(dtTemp.Rows[i]["FixingDays"]) / Convert.ToDouble(dblYearBasis);
                            vol_ATM_mid[i] = objAdditionalFunctions.LinerInterpolationForIntegers(smileMaturityDays,
                                volATMRead,
                                numMatSmileArry, Convert.ToDouble(dtTemp.Rows[i]["FixingDays"]),
                                Convert.ToDouble(dtTemp.Rows.Count)) / 100;
                            vol_25p_mid[i] = objAdditionalFunctions.LinerInterpolationForIntegers(smileMaturityDays,
                                vol25DPutRead,
                                numMatSmileArry, Convert.ToDouble(dtTemp.Rows[i]["FixingDays"]),
                                Convert.ToDouble(dtTemp.Rows.Count)) / 100;
                            vol_25c_mid[i] = objAdditionalFunctions.LinerInterpolationForIntegers(smileMaturityDays,
                                vol25DCallRead,
                                numMatSmileArry, Convert.ToDouble(dtTemp.Rows[i]["FixingDays"]),
                                Convert.ToDouble(dtTemp.Rows.Count)) / 100;
                            rdRate[i] = objAdditionalFunctions.LinerInterpolationForIntegers(smileMaturityDays,
                                forwardDates,
                                numMatSmileArry, Convert.ToDouble(dtTemp.Rows[i]["FixingDays"]),
                                Convert.ToDouble(dtTemp.Rows.Count)) / 100;
                            rf[i] = objAdditionalFunctions.LinerInterpolationForIntegers(smileMaturityDays,
                                forwardPoints,
                                numMatSmileArry, Convert.ToDouble(dtTemp.Rows[i]["FixingDays"]),
                                Convert.ToDouble(dtTemp.Rows.Count)) / 100;
                        }
                    }
                    else
                    {
                        // Same five interpolations as the linear branch, on the same grid and
                        // inputs, with Spline in place of LinerInterpolationForIntegers.
                        for (int i = 0; i < dtTemp.Rows.Count; i++)
                        {
                            rd[i] = Convert.ToDouble(dtTemp.Rows[i]["FixingDays"]) / Convert.ToDouble(dblYearBasis);
                            vol_ATM_mid[i] = objAdditionalFunctions.Spline(smileMaturityDays,
                                volATMRead,
                                numMatSmileArry, Convert.ToDouble(dtTemp.Rows[i]["FixingDays"]),
                                Convert.ToDouble(dtTemp.Rows.Count)) / 100;
                            vol_25p_mid[i] = objAdditionalFunctions.Spline(smileMaturityDays,
                                vol25DPutRead,
                                numMatSmileArry, Convert.ToDouble(dtTemp.Rows[i]["FixingDays"]),
                                Convert.ToDouble(dtTemp.Rows.Count)) / 100;
                            vol_25c_mid[i] = objAdditionalFunctions.Spline(smileMaturityDays,
                                vol25DCallRead,
                                numMatSmileArry, Convert.ToDouble(dtTemp.Rows[i]["FixingDays"]),
                                Convert.ToDouble(dtTemp.Rows.Count)) / 100;
                            rdRate[i] = objAdditionalFunctions.Spline(smileMaturityDays,
                                forwardDates,
                                numMatSmileArry, Convert.ToDouble(dtTemp.Rows[i]["FixingDays"]),
                                Convert.ToDouble(dtTemp.Rows.Count)) / 100;
                            rf[i] = objAdditionalFunctions.Spline(smileMaturityDays,
                                forwardPoints,
                                numMatSmileArry, Convert.ToDouble(dtTemp.Rows[i]["FixingDays"]),
                                Convert.ToDouble(dtTemp.Rows.Count)) / 100;
                        }
                    }
                    if (isPricingRequired)
                    {
                        for (int i = 0; i < dtTemp.Rows.Count; i++)
                        {
                            // Leg prices for one fixing, reset on every pass. Each is
                            // CalculateBSPremium's per-unit result multiplied by the per-fixing
                            // notional.
                            double bsBarrierPremium = 0;
                            double bsBarrierPremiumSecond = 0;
                            double bsBarrierPremiumDiff = 0;
                            // A barrier below the reference rate prices Standard DAOC minus
                            // Reverse DAOP. A barrier equal to or above it prices Reverse UAOC
                            // minus Standard UAOP. Example: reference 1.10 with barrier 1.05 takes
                            // the down pair, and barrier 1.10 takes the up pair.
                            if (Convert.ToDouble(barrierRate) < Convert.ToDouble(referenceRate))
                            {
                                // Arguments as passed: leg type, reference rate, rdRate, rf,
                                // strike, the time twice, ATM vol, the barrier twice, a quarter of
                                // the reference rate, "" and 1. The time is FixingDays over
                                // dblYearBasis.
                                bsBarrierPremium = this.oBSB.CalculateBSPremium("Standard DAOC",
                                                                   Convert.ToDouble(referenceRate),
                                                                   rdRate[i],
                                                                   rf[i],
                                                                   Convert.ToDouble(conversionRate),
                                                                   Convert.ToDouble(dtTemp.Rows[i]["FixingDays"]) / Convert.ToDouble(dblYearBasis),
                                                                   Convert.ToDouble(dtTemp.Rows[i]["FixingDays"]) / Convert.ToDouble(dblYearBasis),
                                                                   vol_ATM_mid[i],
                                                                   Convert.ToDouble(barrierRate),
                                                                   Convert.ToDouble(barrierRate),
                                                                   0.25 * Convert.ToDouble(referenceRate),
                                                                   "", 1) * notional;

                                // Second leg of the down pair, with the same inputs and sized by
                                // notionalNonZero.
                                bsBarrierPremiumSecond = this.oBSB.CalculateBSPremium("Reverse DAOP",
                                                                   Convert.ToDouble(referenceRate),
                                                                   rdRate[i],
                                                                   rf[i],
                                                                   Convert.ToDouble(conversionRate),
                                                                   Convert.ToDouble(dtTemp.Rows[i]["FixingDays"]) / Convert.ToDouble(dblYearBasis),
                                                                    Convert.ToDouble(dtTemp.Rows[i]["FixingDays"]) / Convert.ToDouble(dblYearBasis),
                                                                   vol_ATM_mid[i],
                                                                   Convert.ToDouble(barrierRate),
                                                                   Convert.ToDouble(barrierRate),
                                                                   0.25 * Convert.ToDouble(referenceRate),
                                                                   "", 1) * notionalNonZero;

                                // The fixing's contribution is first leg minus second leg.
                                // FXFP_Premium accumulates these contributions over every fixing.
                                bsBarrierPremiumDiff = bsBarrierPremium - bsBarrierPremiumSecond;
                                FXFP_Premium = FXFP_Premium + bsBarrierPremiumDiff;

                            }
                            else
                            {
                                // Up-barrier counterpart of the branch above, with the same
                                // argument layout and leg sizing.
                                bsBarrierPremium = this.oBSB.CalculateBSPremium("Reverse UAOC",
                                                                   Convert.ToDouble(referenceRate),
                                                                   rdRate[i],
                                                                   rf[i],
                                                                   Convert.ToDouble(conversionRate),
                                                                   Convert.ToDouble(dtTemp.Rows[i]["FixingDays"]) / Convert.ToDouble(dblYearBasis),
                                                                   Convert.ToDouble(dtTemp.Rows[i]["FixingDays"]) / Convert.ToDouble(dblYearBasis),
                                                                vol_ATM_mid[i],
                                                                Convert.ToDouble(barrierRate),
                                                                Convert.ToDouble(barrierRate),
                                                                   0.25 * Convert.ToDouble(referenceRate),
                                                                   "", 1) *notional;

                                bsBarrierPremiumSecond = this.oBSB.CalculateBSPremium("Standard UAOP",
                                                 Convert.ToDouble(referenceRate),
                                                 rdRate[i],
                                                 rf[i],
                                                 Convert.ToDouble(conversionRate),
                                                 Convert.ToDouble(dtTemp.Rows[i]["FixingDays"]) / Convert.ToDouble(dblYearBasis),
                                                 Convert.ToDouble(dtTemp.Rows[i]["FixingDays"]) / Convert.ToDouble(dblYearBasis),
                                                 vol_ATM_mid[i],
                                                 Convert.ToDouble(barrierRate),
                                                 Convert.ToDouble(barrierRate),
                                                 0.25 * Convert.ToDouble(referenceRate),
                                                 "", 1) * notionalNonZero;

                                bsBarrierPremiumDiff = bsBarrierPremium - bsBarrierPremiumSecond;
                                FXFP_Premium = FXFP_Premium + bsBarrierPremiumDiff;
                            }

                            // The accrual below runs only when this fixing's date equals the
                            // template row at counter. Every fixing that reaches the comparison
                            // needs a template row at that index.
                            if (Convert.ToDateTime(dtTemp.Rows[i]["FixingDate"]) ==
                                Convert.ToDateTime(FXFPTemplateSettleScheduleAsRows.Rows[counter]["FixingDate"]))
                            {
                                TimeSpan timeDiff;
                                // Accrues originalNotional × rdRate × template period days / 365.
                                // For example 900,000 × 0.02 × 30/365 ≈ 1,479.45 is added to
                                // dblValuationAmt.
                                timeDiff = Convert.ToDateTime(FXFPTemplateSettleScheduleAsRows.Rows[counter]["EndDate"]) - 
                                    Convert.ToDateTime(FXFPTemplateSettleScheduleAsRows.Rows[counter]["StartDate"]);
                                dblValuationDays = timeDiff.Days;
                                dblValuationAmt = dblValuationAmt +
                                                  (originalNotional * rdRate[i]
                                                   * (dblValuationDays / 365));
                                // Lowers originalNotional by notional for each raw schedule row on
                                // this SettlementDate. Two rows sharing that date remove 2 ×
                                // 20,000 when the per-fixing notional is 20,000.
                                originalNotional = (originalNotional - ((notional) * accuSchedule.Select("SettlementDate = '" + dtTemp.Rows[i]["SettlementDate"]?.ToString() + "'").Length));
                                counter = counter + 1;
                            }
                        }

                        vanillaPremium = FXFP_Premium;

                        // accumulatedAmount is added in price units before any currency
                        // conversion. GetFXFP_Price passes "0" here.
                        FXFP_Premium = FXFP_Premium + Convert.ToDouble(accumulatedAmount);

                        // When the investment currency is the left code of the pair, the total is
                        // divided by the reference rate. Example: 1,200 over 1.20 gives 1,000 for
                        // an "EUR-USD" trade invested in EUR. The comparison is case-sensitive and
                        // made against the trimmed left code.
                        if (investmentCurrency == leftCurrency)
                        {
                            FXFP_Premium = FXFP_Premium / Convert.ToDouble(referenceRate);
                        }
                        // Only "Sell" and "SELL" flip the sign. "sell" or any other text keeps the
                        // positive buy sign.
                        if (buySell == "Sell" || buySell == "SELL")
                        {
                            FXFP_Premium = FXFP_Premium * -1;
                        }
                    }
                    // Append(double) formats with the current culture, which is en-US here, so the
                    // caller always gets a '.' decimal point.
                    StringBuilder sbFXFPPremium = new StringBuilder();
                    sbFXFPPremium.Append(FXFP_Premium);

                    if (showDebugMsgYN == "YES")
                        objLog.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "in BlackScholes for assetPair: "
                                                                                     + assetPair + "  FXFP Premium " + FXFP_Premium.ToString()
                                                                                     + ": Spot " + referenceRate + " :strike " + conversionRate + ": notional " + TotalInvAmount + " :Barrier " + barrierRate
                                                                                     + " :No. of fixings " + dtTemp.Rows.Count.ToString()
                                                                                     + " ");

                    return sbFXFPPremium.ToString();

                }
                // Reached when the fixing table is empty, so the caller receives "" rather than
                // "0".
                return "";
            }
            catch (Exception ex)
            {
                if (showDebugMsgYN == "YES")
                {
                    objLog.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Error_log, " in BlackScholes Pricer  " + ex.Message);
                }
                // Rethrows a plain Exception carrying only the message. GetFXFP_Price then wraps
                // it in PelroRioServiceException.
                throw new Exception(ex.Message);
            }
        }
        /// <summary>
        /// Prices each fixing with Vanna-Volga. The schedule starts at a spot date one step after
        /// today on the left, right and USD calendars. Smile vols and both currencies' mid yield
        /// curves are interpolated at each fixing's calendar time, the strike is shifted by swap
        /// points, and VannVolga prices the barrier pair. Vega and delta are finite-differenced per
        /// fixing. A vega charge from three template tables is applied, and the result is
        /// "premium;delta" with the premium divided by the reference rate. An empty schedule
        /// returns "".
        /// </summary>
        private string VannaVolgaPricer_withFixingCount(string SoftTenorCode,
                                            string currentDate,
                                            string assetPair,
                                            string buySell,
                                            string conversionRate,
                                            string referenceRate,
                                            string barrierRate,
                                            string settlementFrequency,
                                            string fixingFrequency,
                                            string investmentCurrency,
                                            string yearBasis,
                                            string TotalInvAmount,
                                            string EntityID,
                                            string accumulatedAmount,
                                            string TemplateCode_VegaRangeByCcyPair,
                                            string TemplateCode_VegaRangeByTenor,
                                            string TemplateCode_VegaRangeByNotional,
                                            string TemplateCode_VegaRangeByOption,
                                            string showDebugMsgYN,
                                            string debugLogPath,
                                            PelroRio.NDLib.Core.Com.Logger objLog,
                                            string no_of_Fixings)
        {
            // A new VannVolga is created for each call and shares the logger passed in. It
            // supplies normsinv, weight and VannaVolgaPrice for every fixing.
            VannVolga vannVolga = new VannVolga(objLog);

            // Same pair split as the Black-Scholes path: two codes around '-', trimmed, used for
            // calendars, yield curves and swap points.
            string[] asset_pair = assetPair.Split(("-").ToCharArray());
            string leftCurrency = asset_pair[0].ToString().Trim();
            string rightCurrency = asset_pair[1].ToString().Trim();
            Double HardTenor = 0.0;

            getHardTenor(currentDate, SoftTenorCode, ref HardTenor);
            DateTime dtCurrent = new DateTime();
            dtCurrent = Convert.ToDateTime(currentDate);

            DateTime dtMaturity = new DateTime();

            string tSpotdate = "";
            // The spot date is today moved by "1" through GetMaturityDateUsingBusinessDays on the
            // left, right and USD calendars. It is kept as text because the next call takes a
            // formatted date.
            tSpotdate = Convert.ToDateTime(oScheduleGeneration.GetMaturityDateUsingBusinessDays(PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(dtCurrent), "1", leftCurrency + "," + rightCurrency + "," + "USD")).ToString();
            // The maturity starts at the spot date moved by HardTenor, then is moved again by "20"
            // on the same three calendars, so the schedule end lies beyond the first result.
            dtMaturity = Convert.ToDateTime(oScheduleGeneration.GetMaturityDateUsingBusinessDays(PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(tSpotdate), HardTenor.ToString(), rightCurrency + "," + leftCurrency + "," + "USD"));
            dtMaturity = Convert.ToDateTime(oScheduleGeneration.GetMaturityDateUsingBusinessDays(PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(dtMaturity), "20", rightCurrency + "," + leftCurrency + "," + "USD"));

            string scheduleCSV = string.Empty;
            // Unlike the Black-Scholes path, the schedule starts at the spot date and receives the
            // pipe-joined left, right and USD list in all three calendar slots.
            scheduleCSV = this.oDBProvider.GenerateScheduleCSV(tSpotdate, dtMaturity.ToString(),                                                                                                      
                                                               settlementFrequency,
                                                               fixingFrequency
                                                               , leftCurrency + "|" + rightCurrency + "|USD", leftCurrency + "|" + rightCurrency + "|USD", leftCurrency + "|" + rightCurrency + "|USD");

            Double FXFP_Premium = 0;
            double dblYearBasis = 0;
            bool isPricingRequired = false;
            string strBuySell = "ACCUMULATOR";
            string FXFPTemplateCode = null;
            DataTable FXFPTemplateSettleScheduleAsRows = new DataTable();
            int counter = 0;
            double dblValuationAmt = 0;
            double dblValuationDays = 0;
            DateTime PelroRioStartDate = new DateTime();
            DateTime PelroRioEndDate = new DateTime();
            DataTable accuSchedule = new DataTable();
            double originalNotional = 0;
            // Vega charge rate, built after the loop from the ccy-pair base, the tenor band factor
            // and the notional band addition.
            double charge_on_vega_ccy = 0;
            // Premium after the vega charge and division by the reference rate. It becomes the
            // first field of the returned string.
            double premium_before_charge = 0;
            double firstDayTemp = 0;

            try
            {
                if (!string.IsNullOrEmpty(yearBasis))
                {
                    dblYearBasis = Convert.ToDouble(yearBasis);
                }
                else
                {
                    dblYearBasis = 245;
                }

                // Start and end are derived as in the Black-Scholes path, still on
                // investmentCurrency's calendar even though the schedule used three calendars.
                PelroRioStartDate = Convert.ToDateTime(this.oScheduleGeneration.GetTPlus3Date(scheduleCSV.Split(
                                                        Convert.ToChar(";"))[0],
                                                        investmentCurrency));
                PelroRioEndDate = Convert.ToDateTime(this.oScheduleGeneration.GetTPlus3Date(scheduleCSV.Split(
                                                        Convert.ToChar(";"))[2],
                                                        investmentCurrency));

                // Template schedule with settlementFrequency in both frequency slots, on
                // investmentCurrency's calendar. The loop walks it with counter.
                FXFPTemplateCode = this.oDBProvider.GenerateScheduleCSV(scheduleCSV.Split(
                                                              Convert.ToChar(";"))[0],
                                                          scheduleCSV.Split(
                                                              Convert.ToChar(";"))[2],
                                                          settlementFrequency, settlementFrequency,
                                                          investmentCurrency, investmentCurrency,investmentCurrency);
                FXFPTemplateSettleScheduleAsRows = PelroRio.NDLib.Core.ExtendedMethods.DataExtendedMethods.ToDataTable<PelroRio.DataContract.ScheduleGeneration.ScheduleText>(this.oScheduleGeneration.GenerateScheduleFromCSV(FXFPTemplateCode));
                FXFPTemplateSettleScheduleAsRows = this.oScheduleFunctions.GetAccumulatorMTMSchedule(FXFPTemplateSettleScheduleAsRows, Convert.ToDateTime(PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(currentDate)));
                DataTable tempSchedule = new DataTable();
                // Fixing rows whose FixingDate gives each leg's time and whose SettlementDate,
                // together with a derived settle date, selects the swap adjustment.
                tempSchedule = this.oScheduleFunctions.GetFXFPAccumulatorSchedule(scheduleCSV,
                    Convert.ToDateTime(PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(currentDate)), strBuySell, buySell, 1, 0, "N", 0);

                accuSchedule = PelroRio.NDLib.Core.ExtendedMethods.DataExtendedMethods.ToDataTable<PelroRio.DataContract.ScheduleGeneration.ScheduleText>(oScheduleGeneration.GenerateScheduleFromCSV(scheduleCSV));
                originalNotional = Convert.ToDouble(TotalInvAmount);

                // A non-integer no_of_Fixings throws here, before any market data is read.
                int nofix = Convert.ToInt32(no_of_Fixings);

                tempSchedule = SelectTopDataRow(tempSchedule, nofix);
                // Per-fixing leg size. For example 600,000 over 12 fixings gives 50,000 for each
                // of the two legs.
                double notional = (Convert.ToDouble(TotalInvAmount) / tempSchedule.Rows.Count);
                double notionalNonZero = (Convert.ToDouble(TotalInvAmount) / tempSchedule.Rows.Count);

                if (showDebugMsgYN == "YES")
                {
                    objLog.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log,
                                               " In VannaVolgaPricer :: Fixing amount is : " + notionalNonZero.ToString());
                }
                // With no rows the method returns "" and does no database reads for vols, curves
                // or charges.
                if (tempSchedule.Rows.Count > 0)
                {
                    isPricingRequired = true;
                    /*-------Begin generate vol table----------*/
                    string strUseMidVolYNisYes =
                        PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue
                            ("Mid_Vol_YN", Convert.ToInt32(EntityID), "NO");
                    if (showDebugMsgYN == "YES")
                    {
                        objLog.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log,
                                                   "  Mid vols are used (Y/N) : " + strUseMidVolYNisYes);
                    }

                    DataTable volDataTable = this.oDBProvider.GetFXVolFromDB_onConfig(assetPair,
                            strUseMidVolYNisYes);

                    // Same column layout as the Black-Scholes path: maturities in days and vols
                    // divided by 100 after interpolation.
                    double[] volATMRead = new double[volDataTable.Rows.Count];
                    double[] vol25DPutRead = new double[volDataTable.Rows.Count];
                    double[] vol25DCallRead = new double[volDataTable.Rows.Count];
                    int[] smileMaturityDays = new int[volDataTable.Rows.Count];
                    for (int i = 0; i < volDataTable.Rows.Count; i++)
                    {
                        volATMRead[i] = Convert.ToDouble(volDataTable.Rows[i]["ATM Vol"]);
                        vol25DPutRead[i] = Convert.ToDouble(volDataTable.Rows[i]["25 Delta Put"]);
                        vol25DCallRead[i] = Convert.ToDouble(volDataTable.Rows[i]["25 Delta Call"]);
                        smileMaturityDays[i] = Convert.ToInt32(volDataTable.Rows[i]["Maturity"]);
                    }
                    if (showDebugMsgYN == "YES")
                    {
                        objLog.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, " Vols fetched successfully...");
                    }

                    // Both curves are read by row index, so the right curve needs at least as many
                    // rows as the left, in the same tenor order. rf_mid is filled from the left
                    // currency's YCRateMid and rd_mid from the right's, and tenor_array comes from
                    // the left curve's tenor column.
                    DataTable leftCcyYieldCurveData = this.oDBProvider.GetYieldCurveData(leftCurrency);
                    DataTable rightCcyYieldCurveData = this.oDBProvider.GetYieldCurveData(rightCurrency);
                    int[] tenor_array = new int[leftCcyYieldCurveData.Rows.Count];
                    double[] rd_mid = new double[leftCcyYieldCurveData.Rows.Count];
                    double[] rf_mid = new double[leftCcyYieldCurveData.Rows.Count];
                    if (showDebugMsgYN == "YES")
                    {
                        objLog.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, " Fetching rf_mid and rd_mid interest rates for pricing...");
                    }
                    for (int i = 0; i < leftCcyYieldCurveData.Rows.Count; i++)
                    {

                        tenor_array[i] = Convert.ToInt32(leftCcyYieldCurveData.Rows[i]["tenor"]);
                        rf_mid[i] = Convert.ToDouble(leftCcyYieldCurveData.Rows[i]["YCRateMid"]);
                        rd_mid[i] = Convert.ToDouble(rightCcyYieldCurveData.Rows[i]["YCRateMid"]);
                    }

                    // Swap points per curve tenor: bid rates for "Sell"/"SELL", ask rates for
                    // "Buy"/"BUY". Any other side text leaves b_point all zero, so every fixing's
                    // strike shift is drawn from zeros.
                    double[] rd_bid = new double[leftCcyYieldCurveData.Rows.Count];
                    double[] rd_ask = new double[leftCcyYieldCurveData.Rows.Count];
                    double[] rf_bid = new double[leftCcyYieldCurveData.Rows.Count];
                    double[] rf_ask = new double[leftCcyYieldCurveData.Rows.Count];
                    double[] b_point = new double[leftCcyYieldCurveData.Rows.Count];
                    if (buySell == "Sell" || buySell == "SELL")
                    {
                        if (showDebugMsgYN == "YES")
                        {
                            objLog.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, " Fetching rf_bid and rd_bid interest rates for swap point calculation...");
                        }
                        for (int i = 0; i < tenor_array.Length; i++)
                        {
                            // rd_bid is filled from the left curve and rf_bid from the right.
                            // GetSwapPoints receives the right-currency rate first, then the left,
                            // followed by the tenor, reference rate, side and both codes.
                            rd_bid[i] = Convert.ToDouble(leftCcyYieldCurveData.Rows[i]["YCRateBid"]);
                            rf_bid[i] = Convert.ToDouble(rightCcyYieldCurveData.Rows[i]["YCRateBid"]);
                            b_point[i] = oDBProvider.GetSwapPoints(rf_bid[i], rd_bid[i], assetPair, tenor_array[i], Convert.ToDouble(referenceRate), buySell,leftCurrency,rightCurrency);
                        }
                    }
                    else if (buySell == "Buy" || buySell == "BUY")
                    {
                        if (showDebugMsgYN == "YES")
                        {
                            objLog.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, " Fetching rf_ask and rd_ask interest rates for swap point calculation...");
                        }
                        for (int i = 0; i < tenor_array.Length; i++)
                        {
                            // Ask-side counterpart, using the same argument order and the same
                            // curve-to-array mapping as the bid loop.
                            rd_ask[i] = Convert.ToDouble(leftCcyYieldCurveData.Rows[i]["YCRateAsk"]);
                            rf_ask[i] = Convert.ToDouble(rightCcyYieldCurveData.Rows[i]["YCRateAsk"]);
                            b_point[i] = oDBProvider.GetSwapPoints(rf_ask[i], rd_ask[i], assetPair, tenor_array[i], Convert.ToDouble(referenceRate), buySell, leftCurrency, rightCurrency);
                        }
                    }

                    if (showDebugMsgYN == "YES")
                    {
                        objLog.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, " Interest Rates fetched successfully...");
                    }


                    // Per-fixing inputs, one slot per schedule row. days holds time to fixing in
                    // years on a 365-day count, not on dblYearBasis.
                    double[] days = new double[tempSchedule.Rows.Count];
                    double[] vol_ATM_mid = new double[tempSchedule.Rows.Count];
                    double[] vol_25p_mid = new double[tempSchedule.Rows.Count];
                    double[] vol_25c_mid = new double[tempSchedule.Rows.Count];
                    double[] rd = new double[tempSchedule.Rows.Count];
                    double[] rf = new double[tempSchedule.Rows.Count];

                    int numTenorArry = smileMaturityDays.Length;
                    string interpolationMethod = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue
                            ("FXFP_InterpolationMethod", Convert.ToInt32(EntityID), "LINEAR");
                    if (interpolationMethod == "LINEAR")
                    {
                        for (int i = 0; i < tempSchedule.Rows.Count; i++)
                        {
                            // Time is calendar days from currentDate to the fixing over 365.
                            // Multiplying back by 365 gives the day count at which the smiles and
                            // curves are interpolated. Example: a fixing 73 days out gives days
                            // 0.2 and a lookup at day 73. Every result is divided by 100.
                            days[i] = (Convert.ToDateTime(tempSchedule.Rows[i]["FixingDate"]) - Convert.ToDateTime(currentDate)).TotalDays / 365;
                            vol_ATM_mid[i] = objAdditionalFunctions.LinerInterpolationForIntegers(smileMaturityDays, volATMRead, numTenorArry, days[i] * 365, Convert.ToDouble(tempSchedule.Rows.Count)) / 100;
                            vol_25p_mid[i] = objAdditionalFunctions.LinerInterpolationForIntegers(smileMaturityDays, vol25DPutRead, numTenorArry, days[i] * 365, Convert.ToDouble(tempSchedule.Rows.Count)) / 100;
                            vol_25c_mid[i] = objAdditionalFunctions.LinerInterpolationForIntegers(smileMaturityDays, vol25DCallRead, numTenorArry, days[i] * 365, Convert.ToDouble(tempSchedule.Rows.Count)) / 100;
                            // Rates are interpolated on the yield-curve tenor grid, while vols use
                            // the smile maturity grid. Both calls receive numTenorArry, which is
                            // the smile row count.
                            rd[i] = objAdditionalFunctions.LinerInterpolationForIntegers(tenor_array, rd_mid, numTenorArry, days[i] * 365, Convert.ToDouble(tempSchedule.Rows.Count)) / 100;
                            rf[i] = objAdditionalFunctions.LinerInterpolationForIntegers(tenor_array, rf_mid, numTenorArry, days[i] * 365, Convert.ToDouble(tempSchedule.Rows.Count)) / 100;
                        }
                    }
                    else
                    {
                        for (int i = 0; i < tempSchedule.Rows.Count; i++)
                        {
                            // Spline variant of the same five interpolations, at the same day
                            // counts and with the same division by 100.
                            days[i] = (Convert.ToDateTime(tempSchedule.Rows[i]["FixingDate"]) - Convert.ToDateTime(currentDate)).TotalDays / 365;
                            vol_ATM_mid[i] = objAdditionalFunctions.Spline(smileMaturityDays, volATMRead, numTenorArry, days[i] * 365, Convert.ToDouble(tempSchedule.Rows.Count)) / 100;
                            vol_25p_mid[i] = objAdditionalFunctions.Spline(smileMaturityDays, vol25DPutRead, numTenorArry, days[i] * 365, Convert.ToDouble(tempSchedule.Rows.Count)) / 100;
                            vol_25c_mid[i] = objAdditionalFunctions.Spline(smileMaturityDays, vol25DCallRead, numTenorArry, days[i] * 365, Convert.ToDouble(tempSchedule.Rows.Count)) / 100;
                            rd[i] = objAdditionalFunctions.Spline(tenor_array, rd_mid, numTenorArry, days[i] * 365, Convert.ToDouble(tempSchedule.Rows.Count)) / 100;
                            rf[i] = objAdditionalFunctions.Spline(tenor_array, rf_mid, numTenorArry, days[i] * 365, Convert.ToDouble(tempSchedule.Rows.Count)) / 100;
                        }
                    }
                    if (showDebugMsgYN == "YES")
                    {
                        objLog.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, " Vols and Interest Rates interpolated successfully by " + interpolationMethod + " method");
                    }

                    // Per-fixing premium and running totals. vega_hedge and delta_hedge sum over
                    // fixings, while the hedge variables hold the latest fixing's values.
                    double FXFP_Premium_1 = 0;
                    double vega_hedge_buy = 0;
                    double vega_hedge_sell = 0;
                    double vega_hedge = 0;
                    // Vol bump of 0.0001 in decimal vol, applied to the ATM, call and put vols
                    // together for the vega difference.
                    double bump_up_down = 0.0001;
                    // Spot bump used for the central delta difference. Only the reference-rate
                    // argument moves.
                    double bump_delta = 0.00001;
                    double delta_hedge = 0;
                    double delta_hedge_buy_up = 0;
                    double delta_hedge_buy_down = 0;
                    double delta_hedge_sell_up = 0;
                    double delta_hedge_sell_down = 0;
                    double swap_adj = 0;
                    // Keeps the quoted strike so each fixing is shifted from the original value,
                    // not from the previous fixing's shifted value.
                    string conversionRateTemp = conversionRate;
                    if (isPricingRequired)
                    {
                        for (int i = 0; i < tempSchedule.Rows.Count; i++)
                        {
                            
                            conversionRate = conversionRateTemp;
                            // The settle date is two steps after the fixing on the pair's
                            // calendars. With the schedule's own SettlementDate, it lets
                            // SwapPointsForTenor pick an adjustment from b_point over tenor_array.
                            DateTime SettDate = Convert.ToDateTime(oScheduleGeneration.GetMaturityDateUsingBusinessDays(tempSchedule.Rows[i]["FixingDate"].ToString(), "2", leftCurrency + ","+rightCurrency));
                            swap_adj = oDBProvider.SwapPointsForTenor(b_point,SettDate,
                                Convert.ToDateTime(tempSchedule.Rows[i]["SettlementDate"]),tenor_array, assetPair);
                            conversionRate = (Convert.ToDouble(conversionRate) - swap_adj).ToString();
                            double price_RR = 0;
                            double price_FR = 0;
                            double F = 0;
                            // F, F_A and K_ATM are levels built from the reference rate, the rate
                            // gap, the matching vol and time. normsinv is applied to 0.25·e^(rf·t)
                            // for the put and call wings and to 0.5·e^(rf·t) for ATM. That term is
                            // added for F and subtracted for F_A and K_ATM. All three keep these
                            // values in every bumped price below.
                            F = Convert.ToDouble(referenceRate) * Math.Exp(((rd[i] - rf[i] + Math.Pow(vol_25p_mid[i], 2) / 2) * days[i]) + vannVolga.normsinv(0.25 * Math.Exp(rf[i] * days[i])) * vol_25p_mid[i] * Math.Pow(days[i], 0.5));
                            double F_A = 0;
                            F_A = Convert.ToDouble(referenceRate) * Math.Exp(((rd[i] - rf[i] + Math.Pow(vol_25c_mid[i], 2) / 2) * days[i]) - vannVolga.normsinv(0.25 * Math.Exp(rf[i] * days[i])) * vol_25c_mid[i] * Math.Pow(days[i], 0.5));
                            double K_ATM = 0;
                            K_ATM = Convert.ToDouble(referenceRate) * Math.Exp(((rd[i] - rf[i] + Math.Pow(vol_ATM_mid[i], 2) / 2) * days[i]) - vannVolga.normsinv(0.5 * Math.Exp(rf[i] * days[i])) * vol_ATM_mid[i] * Math.Pow(days[i], 0.5));

                            // Weights come from VannVolga.weight for each leg type, with unit
                            // notional and the "RHC" tag. They are computed once per fixing and
                            // reused in the base, vol-bumped and spot-bumped prices.
                            double weight_With_RHCVanilla = 0;
                            double weight_AgainstRHCVanilla = 0;
                            // Down pair when the barrier is below the reference rate, up pair
                            // otherwise, matching the split in the Black-Scholes path.
                            if (Convert.ToDouble(barrierRate) < Convert.ToDouble(referenceRate))
                            {
                                weight_With_RHCVanilla = vannVolga.weight("Standard DAOC", Convert.ToDouble(referenceRate), Convert.ToDouble(barrierRate),
                                            1, days[i], days[i], rd[i], rf[i], vol_ATM_mid[i], 0.25 * Convert.ToDouble(referenceRate), "RHC");
                                weight_AgainstRHCVanilla = vannVolga.weight("Reverse DAOP", Convert.ToDouble(referenceRate), Convert.ToDouble(barrierRate),
                                            1, days[i], days[i], rd[i], rf[i], vol_ATM_mid[i], 0.25 * Convert.ToDouble(referenceRate), "RHC");
                                // Base prices: price_RR is the first leg on notional and price_FR
                                // the second on notionalNonZero. Their difference is this fixing's
                                // premium before any charge.
                                price_RR = vannVolga.VannaVolgaPrice("Standard DAOC",
                                                                    Convert.ToDouble(referenceRate),
                                                                     Convert.ToDouble(conversionRate),
                                                                     rd[i],
                                                                     rf[i],
                                                                     vol_ATM_mid[i],
                                                                     vol_25c_mid[i],
                                                                     vol_25p_mid[i],
                                                                    days[i],
                                                                    days[i],
                                                                     Convert.ToDouble(barrierRate),
                                                                     0.25 * Convert.ToDouble(referenceRate),
                                                                    notional, F, F_A, K_ATM, weight_With_RHCVanilla);

                                // Second leg of the down pair, priced with the opposite weight and
                                // notionalNonZero.
                                price_FR = vannVolga.VannaVolgaPrice("Reverse DAOP",
                                                                      Convert.ToDouble(referenceRate),
                                                                      Convert.ToDouble(conversionRate),
                                                                      rd[i],
                                                                      rf[i],
                                                                      vol_ATM_mid[i],
                                                                      vol_25c_mid[i],
                                                                      vol_25p_mid[i],
                                                                     days[i],
                                                                     days[i],
                                                                      Convert.ToDouble(barrierRate),
                                                                      0.25 * Convert.ToDouble(referenceRate),
                                                                     notionalNonZero, F, F_A, K_ATM, weight_AgainstRHCVanilla);

                                // Both legs repriced with every vol lowered by bump_up_down.
                                // vega_hedge_buy and vega_hedge_sell hold these down-bumped prices
                                // for the difference below.
                                vega_hedge_buy = vannVolga.VannaVolgaPrice("Standard DAOC",
                                                                      Convert.ToDouble(referenceRate),
                                                                      Convert.ToDouble(conversionRate),
                                                                      rd[i],
                                                                      rf[i],
                                                                      vol_ATM_mid[i] - bump_up_down,
                                                                      vol_25c_mid[i] - bump_up_down,
                                                                      vol_25p_mid[i] - bump_up_down,
                                                                     days[i],
                                                                     days[i],
                                                                      Convert.ToDouble(barrierRate),
                                                                      0.25 * Convert.ToDouble(referenceRate),
                                                                     notional, F, F_A, K_ATM, weight_With_RHCVanilla);

                                vega_hedge_sell = vannVolga.VannaVolgaPrice("Reverse DAOP",
                                                                     Convert.ToDouble(referenceRate),
                                                                     Convert.ToDouble(conversionRate),
                                                                     rd[i],
                                                                     rf[i],
                                                                     vol_ATM_mid[i] - bump_up_down,
                                                                     vol_25c_mid[i] - bump_up_down,
                                                                     vol_25p_mid[i] - bump_up_down,
                                                                    days[i],
                                                                    days[i],
                                                                     Convert.ToDouble(barrierRate),
                                                                     0.25 * Convert.ToDouble(referenceRate),
                                                                    notionalNonZero, F, F_A, K_ATM, weight_AgainstRHCVanilla);

                                // The same two legs with every vol raised by bump_up_down. These
                                // are the up side of each leg's vega difference.
                                var price_plus_up = vannVolga.VannaVolgaPrice("Standard DAOC",
                                                                      Convert.ToDouble(referenceRate),
                                                                      Convert.ToDouble(conversionRate),
                                                                      rd[i],
                                                                      rf[i],
                                                                      vol_ATM_mid[i] + bump_up_down,
                                                                      vol_25c_mid[i] + bump_up_down,
                                                                      vol_25p_mid[i] + bump_up_down,
                                                                     days[i],
                                                                     days[i],
                                                                      Convert.ToDouble(barrierRate),
                                                                      0.25 * Convert.ToDouble(referenceRate),
                                                                     notional, F, F_A, K_ATM, weight_With_RHCVanilla);

                                var price_minus_up = vannVolga.VannaVolgaPrice("Reverse DAOP",
                                                                     Convert.ToDouble(referenceRate),
                                                                     Convert.ToDouble(conversionRate),
                                                                     rd[i],
                                                                     rf[i],
                                                                     vol_ATM_mid[i] + bump_up_down,
                                                                     vol_25c_mid[i] + bump_up_down,
                                                                     vol_25p_mid[i] + bump_up_down,
                                                                    days[i],
                                                                    days[i],
                                                                     Convert.ToDouble(barrierRate),
                                                                     0.25 * Convert.ToDouble(referenceRate),
                                                                    notionalNonZero, F, F_A, K_ATM, weight_AgainstRHCVanilla);

                                // Central difference over a 0.0002 vol move, scaled by 1/100,
                                // which is (up − down)/0.02, giving each leg's vega per vol point.
                                // Example: up 5,020 and down 4,980 give 40/0.02 = 2,000.
                                delta_hedge_buy_up = (price_plus_up - vega_hedge_buy) / (200 * bump_up_down);
                                delta_hedge_buy_down = (price_minus_up - vega_hedge_sell) / (200 * bump_up_down);

                                // This fixing's premium before any charge: first leg minus second
                                // leg at the base vols.
                                FXFP_Premium_1 = price_RR - price_FR;

                                // Spot lowered by bump_delta. Strike, vols, rates, F, F_A, K_ATM
                                // and the quarter-reference argument keep their unbumped values.
                                var price_S_up = vannVolga.VannaVolgaPrice("Standard DAOC",
                                                                     Convert.ToDouble(referenceRate) - bump_delta,
                                                                     Convert.ToDouble(conversionRate),
                                                                     rd[i],
                                                                     rf[i],
                                                                     vol_ATM_mid[i],
                                                                     vol_25c_mid[i],
                                                                     vol_25p_mid[i],
                                                                    days[i],
                                                                    days[i],
                                                                     Convert.ToDouble(barrierRate),
                                                                     0.25 * Convert.ToDouble(referenceRate),
                                                                    notional, F, F_A, K_ATM, weight_With_RHCVanilla);

                                var price_S_down = vannVolga.VannaVolgaPrice("Reverse DAOP",
                                                                     Convert.ToDouble(referenceRate) - bump_delta,
                                                                     Convert.ToDouble(conversionRate),
                                                                     rd[i],
                                                                     rf[i],
                                                                     vol_ATM_mid[i],
                                                                     vol_25c_mid[i],
                                                                     vol_25p_mid[i],
                                                                    days[i],
                                                                    days[i],
                                                                     Convert.ToDouble(barrierRate),
                                                                     0.25 * Convert.ToDouble(referenceRate),
                                                                    notionalNonZero, F, F_A, K_ATM, weight_AgainstRHCVanilla);

                                // Spot raised by bump_delta, giving the up side of each leg's
                                // delta difference.
                                var price_S_up_plus = vannVolga.VannaVolgaPrice("Standard DAOC",
                                                                     Convert.ToDouble(referenceRate) + bump_delta,
                                                                     Convert.ToDouble(conversionRate),
                                                                     rd[i],
                                                                     rf[i],
                                                                     vol_ATM_mid[i],
                                                                     vol_25c_mid[i],
                                                                     vol_25p_mid[i],
                                                                    days[i],
                                                                    days[i],
                                                                     Convert.ToDouble(barrierRate),
                                                                     0.25 * Convert.ToDouble(referenceRate),
                                                                    notional, F, F_A, K_ATM, weight_With_RHCVanilla);

                                var price_S_down_plus = vannVolga.VannaVolgaPrice("Reverse DAOP",
                                                                     Convert.ToDouble(referenceRate) + bump_delta,
                                                                     Convert.ToDouble(conversionRate),
                                                                     rd[i],
                                                                     rf[i],
                                                                     vol_ATM_mid[i],
                                                                     vol_25c_mid[i],
                                                                     vol_25p_mid[i],
                                                                    days[i],
                                                                    days[i],
                                                                     Convert.ToDouble(barrierRate),
                                                                     0.25 * Convert.ToDouble(referenceRate),
                                                                    notionalNonZero, F, F_A, K_ATM, weight_AgainstRHCVanilla);

                                // Delta per leg is (up − down)/(2 × 0.00001). The fixing adds
                                // first-leg delta minus second-leg delta to the total.
                                delta_hedge_sell_up = (price_S_up_plus - price_S_up) / (2 * bump_delta);
                                delta_hedge_sell_down = (price_S_down_plus - price_S_down) / (2 * bump_delta);

                            }
                            else
                            {
                                // Up-barrier branch: the same sequence of weights, base prices,
                                // vol bumps and spot bumps, with Reverse UAOC as the first leg and
                                // Standard UAOP as the second.
                                weight_With_RHCVanilla = vannVolga.weight("Reverse UAOC", Convert.ToDouble(referenceRate), Convert.ToDouble(barrierRate),
                                            1, days[i], days[i], rd[i], rf[i], vol_ATM_mid[i], 0.25 * Convert.ToDouble(referenceRate), "RHC");
                                weight_AgainstRHCVanilla = vannVolga.weight("Standard UAOP", Convert.ToDouble(referenceRate), Convert.ToDouble(barrierRate),
                                            1, days[i], days[i], rd[i], rf[i], vol_ATM_mid[i], 0.25 * Convert.ToDouble(referenceRate), "RHC");
                                price_RR = vannVolga.VannaVolgaPrice("Reverse UAOC",
                                                                    Convert.ToDouble(referenceRate),
                                                                     Convert.ToDouble(conversionRate),
                                                                     rd[i],
                                                                     rf[i],
                                                                     vol_ATM_mid[i],
                                                                     vol_25c_mid[i],
                                                                     vol_25p_mid[i],
                                                                    days[i],
                                                                    days[i],
                                                                     Convert.ToDouble(barrierRate),
                                                                     0.25 * Convert.ToDouble(referenceRate),
                                                                    notional, F, F_A, K_ATM, weight_With_RHCVanilla);

                                price_FR = vannVolga.VannaVolgaPrice("Standard UAOP",
                                                                      Convert.ToDouble(referenceRate),
                                                                      Convert.ToDouble(conversionRate),
                                                                      rd[i],
                                                                      rf[i],
                                                                      vol_ATM_mid[i],
                                                                      vol_25c_mid[i],
                                                                      vol_25p_mid[i],
                                                                     days[i],
                                                                     days[i],
                                                                      Convert.ToDouble(barrierRate),
                                                                      0.25 * Convert.ToDouble(referenceRate),
                                                                     notionalNonZero, F, F_A, K_ATM, weight_AgainstRHCVanilla);

                                vega_hedge_buy = vannVolga.VannaVolgaPrice("Reverse UAOC",
                                                                      Convert.ToDouble(referenceRate),
                                                                      Convert.ToDouble(conversionRate),
                                                                      rd[i],
                                                                      rf[i],
                                                                      vol_ATM_mid[i] - bump_up_down,
                                                                      vol_25c_mid[i] - bump_up_down,
                                                                      vol_25p_mid[i] - bump_up_down,
                                                                     days[i],
                                                                     days[i],
                                                                      Convert.ToDouble(barrierRate),
                                                                      0.25 * Convert.ToDouble(referenceRate),
                                                                     notional, F, F_A, K_ATM, weight_With_RHCVanilla);

                                vega_hedge_sell = vannVolga.VannaVolgaPrice("Standard UAOP",
                                                                     Convert.ToDouble(referenceRate),
                                                                     Convert.ToDouble(conversionRate),
                                                                     rd[i],
                                                                     rf[i],
                                                                     vol_ATM_mid[i] - bump_up_down,
                                                                     vol_25c_mid[i] - bump_up_down,
                                                                     vol_25p_mid[i] - bump_up_down,
                                                                    days[i],
                                                                    days[i],
                                                                     Convert.ToDouble(barrierRate),
                                                                     0.25 * Convert.ToDouble(referenceRate),
                                                                    notionalNonZero, F, F_A, K_ATM, weight_AgainstRHCVanilla);

                                var price_plus_up = vannVolga.VannaVolgaPrice("Reverse UAOC",
                                                                      Convert.ToDouble(referenceRate),
                                                                      Convert.ToDouble(conversionRate),
                                                                      rd[i],
                                                                      rf[i],
                                                                      vol_ATM_mid[i] + bump_up_down,
                                                                      vol_25c_mid[i] + bump_up_down,
                                                                      vol_25p_mid[i] + bump_up_down,
                                                                     days[i],
                                                                     days[i],
                                                                      Convert.ToDouble(barrierRate),
                                                                      0.25 * Convert.ToDouble(referenceRate),
                                                                     notional, F, F_A, K_ATM, weight_With_RHCVanilla);

                                var price_minus_up = vannVolga.VannaVolgaPrice("Standard UAOP",
                                                                     Convert.ToDouble(referenceRate),
                                                                     Convert.ToDouble(conversionRate),
                                                                     rd[i],
                                                                     rf[i],
                                                                     vol_ATM_mid[i] + bump_up_down,
                                                                     vol_25c_mid[i] + bump_up_down,
                                                                     vol_25p_mid[i] + bump_up_down,
                                                                    days[i],
                                                                    days[i],
                                                                     Convert.ToDouble(barrierRate),
                                                                     0.25 * Convert.ToDouble(referenceRate),
                                                                    notionalNonZero, F, F_A, K_ATM, weight_AgainstRHCVanilla);

                                // Vega per vol point for the up pair, computed the same way as in
                                // the down branch.
                                delta_hedge_buy_up = (price_plus_up - vega_hedge_buy) / (200 * bump_up_down);
                                delta_hedge_buy_down = (price_minus_up - vega_hedge_sell) / (200 * bump_up_down);

                                FXFP_Premium_1 = price_RR - price_FR;

                                var price_S_up = vannVolga.VannaVolgaPrice("Reverse UAOC",
                                                                     Convert.ToDouble(referenceRate) - bump_delta,
                                                                     Convert.ToDouble(conversionRate),
                                                                     rd[i],
                                                                     rf[i],
                                                                     vol_ATM_mid[i],
                                                                     vol_25c_mid[i],
                                                                     vol_25p_mid[i],
                                                                    days[i],
                                                                    days[i],
                                                                     Convert.ToDouble(barrierRate),
                                                                     0.25 * Convert.ToDouble(referenceRate),
                                                                    notional, F, F_A, K_ATM, weight_With_RHCVanilla);

                                var price_S_down = vannVolga.VannaVolgaPrice("Standard UAOP",
                                                                     Convert.ToDouble(referenceRate) - bump_delta,
                                                                     Convert.ToDouble(conversionRate),
                                                                     rd[i],
                                                                     rf[i],
                                                                     vol_ATM_mid[i],
                                                                     vol_25c_mid[i],
                                                                     vol_25p_mid[i],
                                                                    days[i],
                                                                    days[i],
                                                                     Convert.ToDouble(barrierRate),
                                                                     0.25 * Convert.ToDouble(referenceRate),
                                                                    notionalNonZero, F, F_A, K_ATM, weight_AgainstRHCVanilla);

                                var price_S_up_plus = vannVolga.VannaVolgaPrice("Reverse UAOC",
                                                                     Convert.ToDouble(referenceRate) + bump_delta,
                                                                     Convert.ToDouble(conversionRate),
                                                                     rd[i],
                                                                     rf[i],
                                                                     vol_ATM_mid[i],
                                                                     vol_25c_mid[i],
                                                                     vol_25p_mid[i],
                                                                    days[i],
                                                                    days[i],
                                                                     Convert.ToDouble(barrierRate),
                                                                     0.25 * Convert.ToDouble(referenceRate),
                                                                    notional, F, F_A, K_ATM, weight_With_RHCVanilla);

                                var price_S_down_plus = vannVolga.VannaVolgaPrice("Standard UAOP",
                                                                     Convert.ToDouble(referenceRate) + bump_delta,
                                                                     Convert.ToDouble(conversionRate),
                                                                     rd[i],
                                                                     rf[i],
                                                                     vol_ATM_mid[i],
                                                                     vol_25c_mid[i],
                                                                     vol_25p_mid[i],
                                                                    days[i],
                                                                    days[i],
                                                                     Convert.ToDouble(barrierRate),
                                                                     0.25 * Convert.ToDouble(referenceRate),
                                                                    notionalNonZero, F, F_A, K_ATM, weight_AgainstRHCVanilla);

                                // Delta per leg for the up pair, using the same spot step.
                                delta_hedge_sell_up = (price_S_up_plus - price_S_up) / (2 * bump_delta);
                                delta_hedge_sell_down = (price_S_down_plus - price_S_down) / (2 * bump_delta);

                            }
                            // Totals over fixings: vega and delta as first leg minus second leg,
                            // and premium as price_RR minus price_FR. firstDayTemp ends holding
                            // the last fixing's time.
                            vega_hedge = vega_hedge + delta_hedge_buy_up - delta_hedge_buy_down;
                            delta_hedge = delta_hedge + delta_hedge_sell_up - delta_hedge_sell_down;
                            FXFP_Premium = FXFP_Premium + FXFP_Premium_1;
                            firstDayTemp = days[i];

                            if (showDebugMsgYN == "YES")
                            {
                                // The per-fixing trace shows the unshifted strike, the swap points
                                // times 10,000, and vols and rates times 100.
                                objLog.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, " Fixing " + Convert.ToString(i + 1) + " : Fixingdate " + tempSchedule.Rows[i]["FixingDate"] + " :Tenor " + Convert.ToString(Convert.ToDouble(days[i]) * 365) + ": Settlementdate " + tempSchedule.Rows[i]["Settlementdate"] + " :strike " + conversionRateTemp + " :Swap points " + Convert.ToString(swap_adj * 10000) + " :Vol_ATM " + Convert.ToString(vol_ATM_mid[i] * 100) + "%  :25PVol " + Convert.ToString(vol_25p_mid[i] * 100) + "%  :25CVol " + Convert.ToString(vol_25c_mid[i] * 100) + "% :rd " + Convert.ToString(rd[i] * 100) + "%  :rf " + Convert.ToString(rf[i] * 100) + "%  :VVCallPrem " + price_RR.ToString() + " :VVPutPrem " + price_FR.ToString() +" ");
                            }
                            // Same template walk as in the Black-Scholes path, accruing with the
                            // interpolated rd instead of rdRate.
                            if (Convert.ToDateTime(tempSchedule.Rows[i]["FixingDate"]) ==
                                Convert.ToDateTime(FXFPTemplateSettleScheduleAsRows.Rows[counter]["FixingDate"]))
                            {
                                TimeSpan timeDiff;
                                timeDiff = Convert.ToDateTime(FXFPTemplateSettleScheduleAsRows.Rows[counter]["EndDate"])
                                           - Convert.ToDateTime(FXFPTemplateSettleScheduleAsRows.Rows[counter]["StartDate"]);
                                dblValuationDays = timeDiff.Days;
                                dblValuationAmt = dblValuationAmt +
                                                  (originalNotional * rd[i]
                                                   * (dblValuationDays / 365));
                                originalNotional = (originalNotional - ((notional) * accuSchedule.Select("SettlementDate = '" + tempSchedule.Rows[i]["SettlementDate"]?.ToString() + "'").Length));
                                counter = counter + 1;
                            }
                        }

                        // The base charge is the Charge column of the first row returned for this
                        // pair and template code, or 0 when no row is returned.
                        var charge_on_vega = oDBProvider.ChargeOnCCYpair(assetPair, TemplateCode_VegaRangeByCcyPair);

                        if (charge_on_vega.Rows.Count != 0)
                        {
                            charge_on_vega_ccy = Convert.ToDouble(charge_on_vega.Rows[0]["Charge"]);
                        }
                        else
                        {
                            charge_on_vega_ccy = 0;
                        }

                        // The tenor band test uses the last fixing's time in years and needs it
                        // strictly between Lower_Limit and Upper_Limit. The first band that fits
                        // multiplies the charge. A time equal to a limit matches that band nowhere
                        // and leaves the charge unchanged.
                        double firstDay = days[tempSchedule.Rows.Count - 1];
                        var charge_on_vega_tenor = oDBProvider.ChargeOnTenor(TemplateCode_VegaRangeByTenor);

                        for(int i=0; i < charge_on_vega_tenor.Rows.Count; i++)
                        {
                            if (firstDay < Convert.ToDouble(charge_on_vega_tenor.Rows[i]["Upper_Limit"])
                                    && firstDay > Convert.ToDouble(charge_on_vega_tenor.Rows[i]["Lower_Limit"]))
                            {
                                charge_on_vega_ccy = charge_on_vega_ccy * Convert.ToDouble(charge_on_vega_tenor.Rows[i]["Charge"]);
                                break;
                            }
                        
                        }

                        // notionalFactor is 1, so the bands are tested against TotalInvAmount
                        // itself, again with strict bounds. The first band that fits adds its
                        // Charge. Example: base 0.5 × tenor factor 1.2 + notional add 0.1 = 0.7.
                        double origNotional = Convert.ToDouble(TotalInvAmount);
                        double notionalFactor = 1;
                        var charge_on_notional = oDBProvider.ChargeOnNotional(TemplateCode_VegaRangeByNotional);
                        for (int i = 0; i < charge_on_notional.Rows.Count; i++)
                        {
                            if(origNotional * notionalFactor > Convert.ToDouble(charge_on_notional.Rows[i]["Lower_Limit"])
                                    && origNotional * notionalFactor < Convert.ToDouble(charge_on_notional.Rows[i]["Upper_Limit"]) )
                            {
                                charge_on_vega_ccy = charge_on_vega_ccy + Convert.ToDouble(charge_on_notional.Rows[i]["Charge"]);
                                break;
                            }
                        } 
                        // Subtracts charge times total vega from the summed premium, then divides
                        // by the reference rate whatever the investment currency is. Example:
                        // 6,000 − 0.7 × 2,000 = 4,600, and 4,600 / 1.15 = 4,000.
                        premium_before_charge = FXFP_Premium - charge_on_vega_ccy * vega_hedge;
                        premium_before_charge = premium_before_charge / Convert.ToDouble(referenceRate);
                    }
                    // Returns the premium and the summed delta joined by ';'. The delta stays in
                    // price units and is not divided by the reference rate. pso reads it as field
                    // [1].
                    StringBuilder sbFXPFP_Price = new StringBuilder();
                    sbFXPFP_Price.Append(premium_before_charge.ToString() + ";" + delta_hedge.ToString());

                    if (showDebugMsgYN == "YES")
                        objLog.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "in VannaVolga for assetPair: "
                                                                                    + assetPair + ": Spot " + referenceRate + " :strike " + conversionRateTemp + ": notional " + TotalInvAmount + " :Barrier " + barrierRate
                                                                                    + " :No. of fixings " + tempSchedule.Rows.Count.ToString()
                                                                                    + " :FXFP Premium " + premium_before_charge.ToString()
                                                                                    + " :Delta Hedge " + delta_hedge.ToString()
                                                                                     + " :Total Vega " + (vega_hedge / Convert.ToDouble(referenceRate)).ToString()
                                                                                     + " :Charge " + charge_on_vega_ccy.ToString() + " :UnAdjusted Premium "+ FXFP_Premium.ToString() +" ");

                    return sbFXPFP_Price.ToString();
                }
                return "";
            }
            catch (Exception ex)
            {
                // Failures are logged only when debug is on, then wrapped, so pso and
                // GetFXFP_Price receive PelroRioServiceException.
                if (showDebugMsgYN == "YES")
                {
                    objLog.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Error_log, " in VannaVolga Pricer " + ex.Message);
                }
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Turns a soft tenor such as "3M" into a calendar day count written to hardTenor. A bare
        /// number gains a "D", so "30" means 30 days. The first letter among w, d, m and y, in
        /// either case, picks the unit, and the text before it gives the count. Counts of zero or
        /// below throw. A decimal such as "1.5", or text with no leading digits, fails in
        /// Convert.ToInt32. A code with none of those letters leaves hardTenor unchanged.
        /// </summary>
        private void getHardTenor(String currentDate, String SoftTenorCode, ref double hardTenor)
        {
            DateTime tenorDate = new DateTime();
            int tenorValue = 0;
            string tenorCode = "";
            double pureInt = 0;
            if (double.TryParse(SoftTenorCode, out pureInt))
            {
                SoftTenorCode += "D";
            }

            if (System.Text.RegularExpressions.Regex.IsMatch(SoftTenorCode, "[w]|[W]|[d]|[D]|[m]|[M]|[y]|[Y]"))
            {
                // Regex.Split takes the text before the first unit letter, so "12m" gives 12.
                // Regex.Match returns that first letter.
                tenorValue = Convert.ToInt32(System.Text.RegularExpressions.Regex.Split(SoftTenorCode, "[w]|[W]|[d]|[D]|[m]|[M]|[y]|[Y]")[0]);
                tenorCode = System.Text.RegularExpressions.Regex.Match(SoftTenorCode, "[w]|[W]|[d]|[D]|[m]|[M]|[y]|[Y]").ToString();
                if (tenorValue <= 0)
                {
                    throw new Exception("Tenor value cannot be zero.");
                }
                switch (tenorCode.ToUpper())
                {
                    case "D":
                        tenorDate = Convert.ToDateTime(currentDate).AddDays(tenorValue);
                        hardTenor = (tenorDate - Convert.ToDateTime(currentDate)).Days;
                        break;
                    case "W":
                        tenorDate = Convert.ToDateTime(currentDate).AddDays(tenorValue * 7);
                        hardTenor = (tenorDate - Convert.ToDateTime(currentDate)).Days;
                        break;
                    // Months and years go through AddMonths, so the day count follows calendar
                    // month lengths and the end-of-month clamping of DateTime.AddMonths. "1Y" is
                    // exactly AddMonths(12).
                    case "M":
                        tenorDate = Convert.ToDateTime(currentDate).AddMonths(tenorValue);
                        hardTenor = (tenorDate - Convert.ToDateTime(currentDate)).Days;
                        break;
                    case "Y":
                        tenorDate = Convert.ToDateTime(currentDate).AddMonths(tenorValue * 12);
                        hardTenor = (tenorDate - Convert.ToDateTime(currentDate)).Days;
                        break;

                }
            }
        }

        /// <summary>
        /// Copies dt into a new table with the same columns, importing every row in its original
        /// order. ImportRow keeps each row's values and row state.
        /// </summary>
        private DataTable SelectTopDataRow(DataTable dt, int count)
        {
            DataTable newTable = dt.Clone();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                newTable.ImportRow(dt.Rows[i]);
            }
            return newTable;
        }


        /// <summary>
        /// Back-solves the barrier for up to three strikes. With solveFor "Barrier" it returns
        /// pso's "b1;b2;b3;d1;d2;d3", where each b is a barrier and each d the Vanna-Volga delta at
        /// that barrier. Any other solveFor returns "". An empty tenor, pair, investment currency,
        /// amount or ReferencePrice returns "0;0;0" before any work. Failures reach the caller as
        /// PelroRioServiceException.
        /// </summary>
        public string GetFXFP_BackSolve(string SoftTenorCode,
                string currentDate,
                string assetPair,
                string buySell,
                string conversionRate1,
                string conversionRate2,
                string conversionRate3,
                string referenceRate,
                string barrierRate,
                string settlementFrequency,
                string fixingFrequency,
                string investmentCurrency,
                string yearBasis,
                string TotalInvAmount,
                string EntityID,
                string solveFor,
                string PricingModel,
                string TemplateCode_VegaRangeByCcyPair,
                string TemplateCode_VegaRangeByTenor,
                string TemplateCode_VegaRangeByNotional,
                string TemplateCode_VegaRangeByOption,
                string showDebugMsgYN,
                string debugLogPath,
                string ReferencePrice,
                string no_of_Fixings)
        {
            // The side is fixed to "Buy" whatever the caller sent, so swap points use ask rates,
            // the swarm uses the buy bounds, and no sell sign flip happens downstream.
            buySell = "Buy";
            try
            {
                Thread.CurrentThread.CurrentCulture = CultureInfo.GetCultureInfo("en-US");
                // Only empty strings short-circuit here; null values pass this check and continue.
                if ((SoftTenorCode == "") || (assetPair == "") || (investmentCurrency == "")
                    || (TotalInvAmount == "") || ReferencePrice == "")
                {
                    return "0;0;0";
                }

                // BEGIN: Fetching config value for debug log info
                if (showDebugMsgYN == "YES" || showDebugMsgYN == "Y" || showDebugMsgYN == "y" || showDebugMsgYN == "yes" || showDebugMsgYN == "Yes")
                {
                    showDebugMsgYN = "YES";
                }
                // END: Fetching config value for debug log info

                if (showDebugMsgYN == "YES")
                {
                    if ((debugLogPath == null) || debugLogPath == "")
                    {
                        debugLogPath = "C:\\PelroRio_SOA\\Logs\\";
                    }

                    // Debug logger as in GetFXFP_Price, under the back-solve name, stored on the
                    // instance for later calls.
                    this.objLog = new PelroRio.NDLib.Core.Com.Logger("",
                                             "FXFP_BackSolve",
                                             EntityID,
                                             debugLogPath,
                                             false,
                                             "DEBUG", "INTERNAL", true);

                    objLog.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "***** FXFP BackSolve .... "
                                    + "~SoftTenorCode: " + SoftTenorCode
                                    + " ~currentDate: " + currentDate
                                    + " ~assetPair: " + assetPair
                                    + " ~buySell: " + buySell
                                    + " ~conversionRate1: " + conversionRate1
                                    + " ~conversionRate2: " + conversionRate2
                                    + " ~conversionRate3: " + conversionRate3
                                    + " ~referenceRate: " + referenceRate
                                    + " ~barrierRate: " + barrierRate
                                    + " ~settlementFrequency: " + settlementFrequency
                                    + " ~fixingFrequency: " + fixingFrequency
                                    + " ~investmentCurrency: " + investmentCurrency
                                    + " ~yearBasis: " + yearBasis
                                    + " ~TotalInvAmount: " + TotalInvAmount
                                    + " ~EntityID: " + EntityID
                                    + " ~solveFor: " + solveFor
                                    + " ~PricingModel: " + PricingModel
                                    + "  ~no_of_Fixings" + no_of_Fixings
                                    + " ~ReferencePrice " + ReferencePrice
                                    + " ");
                }

                string PremiumVal = string.Empty;
                string delta_Hedge_Percent = "0";
                string PremiumDecompose = string.Empty;
                string BarrierVal = string.Empty;

                    // Restores the starting seeds of both random recurrences, so each call draws
                    // the same sequence for the same inputs, as long as no other call changes the
                    // shared fields in between.
                    s10 = 23;
                    s11 = 789;
                    s12 = 1989;
                    s13 = 433;
                    s14 = 679;
                    s20 = 937;
                    s21 = 88876;
                    s22 = 6523;
                    s23 = 7651;
                    s24 = 77433;
               
                // Case-sensitive match: only "Barrier" runs the swarm search.
                if (solveFor == "Barrier")
                {
                    if (showDebugMsgYN == "YES")
                        objLog.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Debug_Log, "----------------BackSolve Started-----------------");
                    // pso already returns the full six-field string, so ToString passes it through
                    // unchanged.
                    BarrierVal=pso(SoftTenorCode, currentDate, assetPair, buySell, conversionRate1, conversionRate2, conversionRate3,referenceRate, barrierRate, settlementFrequency, fixingFrequency, investmentCurrency, yearBasis, TotalInvAmount, EntityID, delta_Hedge_Percent, TemplateCode_VegaRangeByCcyPair, TemplateCode_VegaRangeByTenor, TemplateCode_VegaRangeByNotional, TemplateCode_VegaRangeByOption, showDebugMsgYN, debugLogPath, this.objLog, no_of_Fixings, ReferencePrice).ToString(); 
                    if (showDebugMsgYN == "YES")
                    {
                        objLog.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Debug_Log, "Backsolved Barrier : " + BarrierVal);
                    }
                    if (showDebugMsgYN == "YES")
                        objLog.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Debug_Log, "----------------------BackSolve Finished-----------------*****");
                }
                else
                {
                    PremiumVal = "0";
                    PremiumDecompose = "0";
                }

                // For any solveFor other than "Barrier" this is still the empty string.
                return BarrierVal;



            }
            catch (Exception ex)
            {
                if (showDebugMsgYN == "YES")
                {
                    this.objLog.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Error_log, " in GetFXFP_BackSolve " + ex.Message);
                }
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Builds the same three-calendar schedule as VannaVolgaPricer_withFixingCount and loads
        /// vols, rates, swap adjustments and the vega charge once through getAllDataOneTime. Then,
        /// for each non-empty strike, it runs calculate_individual_barrier and reprices at the
        /// barrier found to read its delta. The swarm reuses the loaded arrays, so only the pricing
        /// loop repeats during the search. The result joins three barriers and three deltas with
        /// ';', and an empty strike contributes 0 and "0".
        /// </summary>
        private string pso(string SoftTenorCode,
                            string currentDate,
                            string assetPair,
                            string buySell,
                            string conversionRate1,
                            string conversionRate2,
                            string conversionRate3,
                            string referenceRate,
                            string barrierRate,
                            string settlementFrequency,
                            string fixingFrequency,
                            string investmentCurrency,
                            string yearBasis,
                            string TotalInvAmount,
                            string EntityID,
                            string accumulatedAmount,
                            string TemplateCode_VegaRangeByCcyPair,
                            string TemplateCode_VegaRangeByTenor,
                            string TemplateCode_VegaRangeByNotional,
                            string TemplateCode_VegaRangeByOption,
                            string showDebugMsgYN,
                            string debugLogPath,
                            PelroRio.NDLib.Core.Com.Logger objLog,
                            string no_of_Fixings,
                            string ReferencePrice)
        {

            try
            {
                string[] asset_pair = assetPair.Split(("-").ToCharArray());
                string leftCurrency = asset_pair[0].ToString().Trim();
                string rightCurrency = asset_pair[1].ToString().Trim();
                Double HardTenor = 0.0;
                getHardTenor(currentDate, SoftTenorCode, ref HardTenor);
               
                double charge = 0.0;
                DateTime dtCurrent = new DateTime();
                dtCurrent = Convert.ToDateTime(currentDate);
                // Mid_Vol_YN, default "NO", chooses the vol set. That set is loaded once here and
                // used for all three strikes.
                string mid_vol_yn_val = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("Mid_Vol_YN", Convert.ToInt32(EntityID), "NO");
                if (showDebugMsgYN == "YES")
                {
                    objLog.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, " Mid vols are used (Y/N) : " + mid_vol_yn_val);
                }
                DataTable volDataTable = this.oDBProvider.GetFXVolFromDB_onConfig(assetPair,
                                                 mid_vol_yn_val);
                DateTime dtMaturity = new DateTime();

                string tSpotdate = "";
                // The spot date and maturity are derived with the same calls as
                // VannaVolgaPricer_withFixingCount, so the search and the final reprice work on
                // the same fixing schedule.
                tSpotdate = Convert.ToDateTime(oScheduleGeneration.GetMaturityDateUsingBusinessDays(PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(dtCurrent), "1", leftCurrency + "," + rightCurrency + "," + "USD")).ToString();
                dtMaturity = Convert.ToDateTime(oScheduleGeneration.GetMaturityDateUsingBusinessDays(PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(tSpotdate), HardTenor.ToString(), rightCurrency + "," + leftCurrency + "," + "USD"));
                dtMaturity = Convert.ToDateTime(oScheduleGeneration.GetMaturityDateUsingBusinessDays(PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(dtMaturity), "20", rightCurrency + "," + leftCurrency + "," + "USD"));
                string scheduleCSV = string.Empty;
                scheduleCSV = this.oDBProvider.GenerateScheduleCSV(tSpotdate, dtMaturity.ToString(),
                                                                                                  settlementFrequency,
                                                                                                  fixingFrequency
                                                                                                  , leftCurrency + "|" + rightCurrency + "|USD", leftCurrency + "|" + rightCurrency + "|USD", leftCurrency + "|" + rightCurrency + "|USD");
                double dblYearBasis = 0;
                // A single space in the schedule tag slot, where the pricers pass "ACCUMULATOR".
                string strBuySell = " ";
                string FXFPTemplateCode = null;
                DataTable FXFPTemplateSettleScheduleAsRows = new DataTable();
                DateTime PelroRioStartDate = new DateTime();
                DateTime PelroRioEndDate = new DateTime();
                DataTable accuSchedule = new DataTable();
                double originalNotional = 0;

                #region Date Calculation
                // Same 245-day default as the pricers. The swarm's times come from days on a
                // 365-day count, so this value does not reach its prices.
                if (!string.IsNullOrEmpty(yearBasis))
                {
                    dblYearBasis = Convert.ToDouble(yearBasis);
                }
                else
                {
                    dblYearBasis = 245;
                }

                PelroRioStartDate = Convert.ToDateTime(this.oScheduleGeneration.GetTPlus3Date(scheduleCSV.Split(
                                                        Convert.ToChar(";"))[0],
                                                        investmentCurrency));
                PelroRioEndDate = Convert.ToDateTime(this.oScheduleGeneration.GetTPlus3Date(scheduleCSV.Split(
                                                        Convert.ToChar(";"))[2],
                                                        investmentCurrency));

                FXFPTemplateCode = this.oDBProvider.GenerateScheduleCSV(scheduleCSV.Split(Convert.ToChar(";"))[0], scheduleCSV.Split(Convert.ToChar(";"))[2], settlementFrequency,
                    settlementFrequency, investmentCurrency, investmentCurrency, investmentCurrency);
                FXFPTemplateSettleScheduleAsRows = PelroRio.NDLib.Core.ExtendedMethods.DataExtendedMethods.ToDataTable<PelroRio.DataContract.ScheduleGeneration.ScheduleText>(this.oScheduleGeneration.GenerateScheduleFromCSV(FXFPTemplateCode));
                FXFPTemplateSettleScheduleAsRows = this.oScheduleFunctions.GetAccumulatorMTMSchedule(FXFPTemplateSettleScheduleAsRows, Convert.ToDateTime(PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(currentDate)));
                DataTable tempSchedule = new DataTable();
                tempSchedule = this.oScheduleFunctions.GetFXFPAccumulatorSchedule(scheduleCSV,
                    Convert.ToDateTime(PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(currentDate)), strBuySell, buySell, 1, 0, "N", 0);

                accuSchedule = PelroRio.NDLib.Core.ExtendedMethods.DataExtendedMethods.ToDataTable<PelroRio.DataContract.ScheduleGeneration.ScheduleText>(oScheduleGeneration.GenerateScheduleFromCSV(scheduleCSV));
                originalNotional = Convert.ToDouble(TotalInvAmount);

                int nofix = Convert.ToInt32(no_of_Fixings);

                tempSchedule = SelectTopDataRow(tempSchedule, nofix);
                // Per-fixing sizes, passed on as fixingAmountB for the first leg and fixingAmountA
                // for the second.
                double notional = (Convert.ToDouble(TotalInvAmount) / tempSchedule.Rows.Count);
                double notionalNonZero = (Convert.ToDouble(TotalInvAmount) / tempSchedule.Rows.Count);
                #endregion




                // Buffers sized to the fixing count and filled in place by getAllDataOneTime.
                // Tenor_array is sized to the smile rows and receives the smile maturities in
                // days.
                double[] days = new double[tempSchedule.Rows.Count];
                double[] Vol_ATM_Mid = new double[tempSchedule.Rows.Count];
                double[] Vol_25D_Put_BO = new double[tempSchedule.Rows.Count];
                double[] Vol_25D_Call_RR = new double[tempSchedule.Rows.Count];
                double[] rd = new double[tempSchedule.Rows.Count];
                double[] rf = new double[tempSchedule.Rows.Count];

                int[] Tenor_array = new int[volDataTable.Rows.Count];


                DataTable leftCurrencyYieldCurveDataTable = this.oDBProvider.GetYieldCurveData(leftCurrency);
                DataTable rightCurrencyYieldCurveDataTable = this.oDBProvider.GetYieldCurveData(rightCurrency);
                // swap_points holds one value per yield-curve tenor. b_point receives one
                // adjustment per fixing, picked from those values.
                double[] swap_points = new double[leftCurrencyYieldCurveDataTable.Rows.Count];
                double[] b_point = new double[tempSchedule.Rows.Count];
                bool retValue = false;
                // The call returns true whenever it completes, and failures arrive as exceptions.
                // charge comes back as the full vega charge rate.
                retValue = getAllDataOneTime(currentDate, assetPair, buySell, referenceRate,
                                                                yearBasis, TotalInvAmount,
                                                                investmentCurrency, EntityID, tempSchedule, volDataTable,
                                                                leftCurrencyYieldCurveDataTable, rightCurrencyYieldCurveDataTable,
                                                                ref days, ref Tenor_array, ref rd, ref rf,
                                                                ref swap_points, ref b_point, TemplateCode_VegaRangeByCcyPair, TemplateCode_VegaRangeByTenor,
                                                                TemplateCode_VegaRangeByNotional, TemplateCode_VegaRangeByOption, ref Vol_ATM_Mid,
                                                                ref Vol_25D_Put_BO, ref Vol_25D_Call_RR, ref charge, showDebugMsgYN, debugLogPath, objLog);

                double Barrier1 = 0;
                double Barrier2 = 0;
                double Barrier3 = 0;
                string Delta_Hedge_Amount1 = string.Empty;
                string Delta_Hedge_Amount2 = string.Empty;
                string Delta_Hedge_Amount3 = string.Empty;
                string res = string.Empty;
                // An empty strike skips both the search and the reprice. Its barrier slot gets 0
                // and its delta slot "0".
                if (conversionRate1 == ""){
                    Barrier1 = 0;
                    Delta_Hedge_Amount1 = "0";
                }
                else
                {
                    // Searches for the barrier whose back-solve price at this strike is nearest to
                    // ReferencePrice. The result is 0 when the best gap exceeds 1.
                    Barrier1 = calculate_individual_barrier(assetPair, buySell, conversionRate1, referenceRate,
                               barrierRate, investmentCurrency, TotalInvAmount, EntityID,
                               Vol_ATM_Mid, Vol_25D_Put_BO, Vol_25D_Call_RR, days, Tenor_array,
                               no_of_Fixings, tempSchedule, b_point, rd, rf,
                               volDataTable,
                               charge, notional, notionalNonZero, showDebugMsgYN, debugLogPath, objLog,
                               ReferencePrice);
                    // Reprices at the barrier found, with logging off ("N"), and reads the delta
                    // from field [1] of "premium;delta". This call rebuilds its own schedule and
                    // market data rather than using the arrays loaded above.
                    res = VannaVolgaPricer_withFixingCount(SoftTenorCode, currentDate, assetPair,
                        buySell, conversionRate1, referenceRate, Barrier1.ToString(), settlementFrequency, fixingFrequency, investmentCurrency, yearBasis,
                        TotalInvAmount, EntityID, accumulatedAmount, TemplateCode_VegaRangeByCcyPair, TemplateCode_VegaRangeByTenor,
                        TemplateCode_VegaRangeByNotional, TemplateCode_VegaRangeByOption, "N", debugLogPath, objLog, no_of_Fixings);
                    String[] res_arr = res.Split(';');
                    Delta_Hedge_Amount1 = res_arr[1];
                    // Puts the seeds back so the next strike's search starts the random sequence
                    // from the same state this one did.
                    s10 = 23;
                    s11 = 789;
                    s12 = 1989;
                    s13 = 433;
                    s14 = 679;
                    s20 = 937;
                    s21 = 88876;
                    s22 = 6523;
                    s23 = 7651;
                    s24 = 77433;
                    // fgbest is cleared to 0.0 once Barrier1 holds the result.
                    fgbest = 0.0;
                }

                if (conversionRate2 == "")
                {
                    Barrier2 = 0;
                    Delta_Hedge_Amount2 = "0";
                }
                else
                {
                    Barrier2 = calculate_individual_barrier(assetPair, buySell, conversionRate2, referenceRate,
                               barrierRate, investmentCurrency, TotalInvAmount, EntityID,
                               Vol_ATM_Mid, Vol_25D_Put_BO, Vol_25D_Call_RR, days, Tenor_array, no_of_Fixings,
                               tempSchedule, b_point, rd, rf, volDataTable,
                               charge, notional, notionalNonZero, showDebugMsgYN, debugLogPath, objLog,ReferencePrice);
                    // Same reprice for the second strike, again with logging off.
                    res = VannaVolgaPricer_withFixingCount(SoftTenorCode, currentDate, assetPair,
                            buySell, conversionRate2, referenceRate, Barrier2.ToString(), settlementFrequency, fixingFrequency, investmentCurrency, yearBasis,
                            TotalInvAmount, EntityID, accumulatedAmount, TemplateCode_VegaRangeByCcyPair, TemplateCode_VegaRangeByTenor,
                            TemplateCode_VegaRangeByNotional, TemplateCode_VegaRangeByOption, "N", debugLogPath, objLog, no_of_Fixings);
                    String[] res_arr = res.Split(';');
                    Delta_Hedge_Amount2 = res_arr[1];
                    // Seeds are reset before the third strike's search, as after the first.
                    s10 = 23;
                    s11 = 789;
                    s12 = 1989;
                    s13 = 433;
                    s14 = 679;
                    s20 = 937;
                    s21 = 88876;
                    s22 = 6523;
                    s23 = 7651;
                    s24 = 77433;
                    fgbest = 0.0;

                }

                if (conversionRate3 == "")
                {
                    Barrier3 = 0;
                    Delta_Hedge_Amount3 = "0";
                }
                else
                {
                    Barrier3 = calculate_individual_barrier(assetPair, buySell, conversionRate3, referenceRate,
                               barrierRate, investmentCurrency, TotalInvAmount, EntityID,
                               Vol_ATM_Mid, Vol_25D_Put_BO, Vol_25D_Call_RR, days, Tenor_array, no_of_Fixings,
                              tempSchedule, b_point, rd, rf, volDataTable,
                               charge, notional, notionalNonZero, showDebugMsgYN, debugLogPath, objLog, ReferencePrice);
                    res = VannaVolgaPricer_withFixingCount(SoftTenorCode, currentDate, assetPair,
                            buySell, conversionRate3, referenceRate, Barrier3.ToString(), settlementFrequency, fixingFrequency, investmentCurrency, yearBasis,
                            TotalInvAmount, EntityID, accumulatedAmount, TemplateCode_VegaRangeByCcyPair, TemplateCode_VegaRangeByTenor,
                            TemplateCode_VegaRangeByNotional, TemplateCode_VegaRangeByOption, "N", debugLogPath, objLog, no_of_Fixings);
                    String[] res_arr = res.Split(';');
                    Delta_Hedge_Amount3 = res_arr[1];
                    // The third branch clears fgbest but leaves the seeds where its search ended.
                    // GetFXFP_BackSolve resets them at the start of its next call.
                    fgbest = 0.0;
                }

                if (showDebugMsgYN == "YES")
                {
                     objLog.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log,
                       " Barrier1 " + Barrier1 + " for strike " + conversionRate1 + " and delta "+Delta_Hedge_Amount1);
                        objLog.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log,
                        " Barrier2 " + Barrier2 + " for strike " + conversionRate2 + " and delta " + Delta_Hedge_Amount2);
                        objLog.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log,
                        " Barrier3 " + Barrier3 + " for strike " + conversionRate3 + " and delta " + Delta_Hedge_Amount3 );
                }

                // Example: barriers 1.2150, 0 and 1.2300 with deltas d1, "0" and d3 give
                // "1.215;0;1.23;d1;0;d3", because doubles print without trailing zeros.
                return Barrier1.ToString() + ";" + Barrier2.ToString() + ";" + Barrier3.ToString() + ";" + Delta_Hedge_Amount1 + ";" + Delta_Hedge_Amount2 + ";" + Delta_Hedge_Amount3;


            }
            catch (Exception ex)
            {
                if (showDebugMsgYN == "YES")
                {
                    objLog.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Error_log, " in GetFXFP_BackSolve_pso " + ex.Message);
                }
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Fills the caller's arrays in place with what the swarm needs per fixing: time in years,
        /// smile maturities, interpolated ATM and wing vols, rd and rf, swap points per curve
        /// tenor, and each fixing's swap adjustment. It also sets the total vega charge in charge.
        /// The ref arrays must already have the right sizes: days, vols, rd, rf and SwapPoints for
        /// the fixing count, smileMaturityDays for the smile rows, and swap_points for the curve
        /// rows. An empty schedule leaves them untouched and returns true.
        /// </summary>
        private bool getAllDataOneTime(
                                    string currentDate, string assetPair, string buySell, string referenceRate,
                                    string yearBasis, string TotalInvAmount, string investmentCurrency,
                                    string EntityID, DataTable scheduleData, DataTable volData,
                                    DataTable leftCcyYieldCurveData, DataTable rightCcyYieldCurveData,
                                    ref double[] days, ref int[] smileMaturityDays, ref double[] rd, ref double[] rf,
                                    ref double[] swap_points, ref double[] SwapPoints,
                                    string TemplateCode_VegaRangeByCcyPair,
                                    string TemplateCode_VegaRangeByTenor,
                                    string TemplateCode_VegaRangeByNotional,
                                    string TemplateCode_VegaRangeByOption,
                                    ref double[] vol_ATM_mid, ref double[] vol_25p_mid, ref double[] vol_25c_mid, ref double charge,
                                    string showDebugMsgYN, string debugLogPath, PelroRio.NDLib.Core.Com.Logger objLog)
        {
            try
            {
                string[] asset_pair = assetPair.Split(("-").ToCharArray());
                string leftCurrency = asset_pair[0].ToString().Trim();
                string rightCurrency = asset_pair[1].ToString().Trim();
                VannVolga vannVolga = new VannVolga(objLog);
                if (scheduleData.Rows.Count > 0)
                {


                    double[] volATMRead = new double[volData.Rows.Count];
                    double[] vol25DPutRead = new double[volData.Rows.Count];
                    double[] vol25DCallRead = new double[volData.Rows.Count];
               
                    for (int i = 0; i < volData.Rows.Count; i++)
                    {
                        volATMRead[i] = Convert.ToDouble(volData.Rows[i]["ATM Vol"]);
                        vol25DPutRead[i] = Convert.ToDouble(volData.Rows[i]["25 Delta Put"]);
                        vol25DCallRead[i] = Convert.ToDouble(volData.Rows[i]["25 Delta Call"]);
                        // Smile maturities are written straight into the caller's array, which pso
                        // passes as Tenor_array.
                        smileMaturityDays[i] = Convert.ToInt32(volData.Rows[i]["Maturity"]);
                    }
                    if (showDebugMsgYN == "YES")
                    {
                        objLog.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, " Vols fetched successfully...");
                    }

                    int[] tenor_array = new int[leftCcyYieldCurveData.Rows.Count];
                    double[] rd_mid = new double[leftCcyYieldCurveData.Rows.Count];
                    double[] rf_mid = new double[leftCcyYieldCurveData.Rows.Count];
                    if (showDebugMsgYN == "YES")
                    {
                        objLog.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, " Fetching rf_mid and rd_mid interest rates for pricing...");
                    }
                    for (int i = 0; i < leftCcyYieldCurveData.Rows.Count; i++)
                    {

                        // Mid rates are taken as in the Vanna-Volga pricer: rf_mid from the left
                        // curve and rd_mid from the right, matched by row index.
                        tenor_array[i] = Convert.ToInt32(leftCcyYieldCurveData.Rows[i]["tenor"]);
                        rf_mid[i] = Convert.ToDouble(leftCcyYieldCurveData.Rows[i]["YCRateMid"]);
                        rd_mid[i] = Convert.ToDouble(rightCcyYieldCurveData.Rows[i]["YCRateMid"]);
                    }

                    double[] rd_bid = new double[leftCcyYieldCurveData.Rows.Count];
                    double[] rd_ask = new double[leftCcyYieldCurveData.Rows.Count];
                    double[] rf_bid = new double[leftCcyYieldCurveData.Rows.Count];
                    double[] rf_ask = new double[leftCcyYieldCurveData.Rows.Count];
                    // Bid rates for a sell and ask rates for a buy, with the same argument order
                    // into GetSwapPoints. Back-solve always arrives here with "Buy".
                    if (buySell == "Sell" || buySell == "SELL")
                    {
                        if (showDebugMsgYN == "YES")
                        {
                            objLog.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, " Fetching rf_bid and rd_bid interest rates for swap point calculations...");
                        }
                        for (int i = 0; i < tenor_array.Length; i++)
                        {
                            rd_bid[i] = Convert.ToDouble(leftCcyYieldCurveData.Rows[i]["YCRateBid"]);
                            rf_bid[i] = Convert.ToDouble(rightCcyYieldCurveData.Rows[i]["YCRateBid"]);
                            swap_points[i] = oDBProvider.GetSwapPoints(rf_bid[i], rd_bid[i], assetPair, tenor_array[i], Convert.ToDouble(referenceRate), buySell,leftCurrency, rightCurrency);
                        }
                    }
                    else if (buySell == "Buy" || buySell == "BUY")
                    {
                        if (showDebugMsgYN == "YES")
                        {
                            objLog.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, " Fetching rf_ask and rd_ask interest rates for swap point calculations...");
                        }
                        for (int i = 0; i < tenor_array.Length; i++)
                        {
                            rd_ask[i] = Convert.ToDouble(leftCcyYieldCurveData.Rows[i]["YCRateAsk"]);
                            rf_ask[i] = Convert.ToDouble(rightCcyYieldCurveData.Rows[i]["YCRateAsk"]);
                            swap_points[i] = oDBProvider.GetSwapPoints(rf_ask[i], rd_ask[i], assetPair, tenor_array[i], Convert.ToDouble(referenceRate), buySell, leftCurrency, rightCurrency);
                        }
                    }
                    if (showDebugMsgYN == "YES")
                    {
                        objLog.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, " Interest Rates fetched successfully...");
                    }

                    int numTenorArry = smileMaturityDays.Length;
                    string interpolationMethod = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue
                            ("FXFP_InterpolationMethod", Convert.ToInt32(EntityID), "LINEAR");
                    if (interpolationMethod == "LINEAR")
                    {
                        // Interpolation mirrors VannaVolgaPricer_withFixingCount: time in years on
                        // a 365-day count, looked up at the day count, every result divided by
                        // 100.
                        for (int i = 0; i < scheduleData.Rows.Count; i++)
                        {

                            days[i] = (Convert.ToDateTime(scheduleData.Rows[i]["FixingDate"]) -
                                        Convert.ToDateTime(currentDate)).TotalDays / 365;
                            vol_ATM_mid[i] = objAdditionalFunctions.LinerInterpolationForIntegers(smileMaturityDays,
                                volATMRead,
                                numTenorArry, days[i] * 365,
                                Convert.ToDouble(scheduleData.Rows.Count)) / 100;
                            vol_25p_mid[i] = objAdditionalFunctions.LinerInterpolationForIntegers(smileMaturityDays,
                                vol25DPutRead,
                                numTenorArry, days[i] * 365,
                                Convert.ToDouble(scheduleData.Rows.Count)) / 100;
                            vol_25c_mid[i] = objAdditionalFunctions.LinerInterpolationForIntegers(smileMaturityDays,
                                vol25DCallRead,
                                numTenorArry, days[i] * 365,
                                Convert.ToDouble(scheduleData.Rows.Count)) / 100;
                            rd[i] = objAdditionalFunctions.LinerInterpolationForIntegers(tenor_array,
                                rd_mid,
                                numTenorArry, days[i] * 365,
                                Convert.ToDouble(scheduleData.Rows.Count)) / 100;
                            rf[i] = objAdditionalFunctions.LinerInterpolationForIntegers(tenor_array,
                                rf_mid,
                                numTenorArry, days[i] * 365,
                                Convert.ToDouble(scheduleData.Rows.Count)) / 100;
                        }
                    }
                    else
                    {
                        for (int i = 0; i < scheduleData.Rows.Count; i++)
                        {
                            // Spline variant of the same lookups, at the same day counts.
                            days[i] = (Convert.ToDateTime(scheduleData.Rows[i]["FixingDate"]) -
                                      Convert.ToDateTime(currentDate)).TotalDays / 365;
                            vol_ATM_mid[i] = objAdditionalFunctions.Spline(smileMaturityDays,
                                volATMRead,
                                numTenorArry, days[i] * 365,
                                Convert.ToDouble(scheduleData.Rows.Count)) / 100;
                            vol_25p_mid[i] = objAdditionalFunctions.Spline(smileMaturityDays,
                                vol25DPutRead,
                                numTenorArry, days[i] * 365,
                                Convert.ToDouble(scheduleData.Rows.Count)) / 100;
                            vol_25c_mid[i] = objAdditionalFunctions.Spline(smileMaturityDays,
                                vol25DCallRead,
                                numTenorArry, days[i] * 365,
                                Convert.ToDouble(scheduleData.Rows.Count)) / 100;
                            rd[i] = objAdditionalFunctions.Spline(tenor_array, rd_mid,
                                numTenorArry, days[i] * 365,
                                Convert.ToDouble(scheduleData.Rows.Count)) / 100;
                            rf[i] = objAdditionalFunctions.Spline(tenor_array, rf_mid,
                                numTenorArry, days[i] * 365,
                                Convert.ToDouble(scheduleData.Rows.Count)) / 100;



                        }
                    }
                    if (showDebugMsgYN == "YES")
                    {
                        objLog.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "Vols and Interest Rates interpolated successfully using " + interpolationMethod + " method");
                    }


                    // Each fixing's swap adjustment, with settlement two steps after the fixing.
                    // It is stored in SwapPoints, which VannaVolgaPricer_forBackSolve subtracts
                    // from the strike.
                    for (int i = 0; i < scheduleData.Rows.Count; i++)
                    {
                        DateTime SettDate = Convert.ToDateTime(oScheduleGeneration.GetMaturityDateUsingBusinessDays(scheduleData.Rows[i]["FixingDate"].ToString(), "2", leftCurrency + "," + rightCurrency));
                        SwapPoints[i] = oDBProvider.SwapPointsForTenor(swap_points, SettDate,
                                 Convert.ToDateTime(scheduleData.Rows[i]["SettlementDate"]), tenor_array,assetPair);
                    }

                    // The charge is built as in the Vanna-Volga pricer: the ccy-pair base,
                    // multiplied by the first tenor band that strictly contains the last fixing's
                    // time, plus the first notional band that strictly contains TotalInvAmount.
                    var charge_on_vega = oDBProvider.ChargeOnCCYpair(assetPair, TemplateCode_VegaRangeByCcyPair);

                    if (charge_on_vega.Rows.Count != 0)
                    {
                        charge = Convert.ToDouble(charge_on_vega.Rows[0]["Charge"]);
                    }
                    else
                    {
                        charge = 0;
                    }

                    double firstDay = days[scheduleData.Rows.Count - 1];
                    var charge_on_vega_tenor = oDBProvider.ChargeOnTenor(TemplateCode_VegaRangeByTenor);

                    for (int i = 0; i < charge_on_vega_tenor.Rows.Count; i++)
                    {
                        if (firstDay < Convert.ToDouble(charge_on_vega_tenor.Rows[i]["Upper_Limit"])
                                && firstDay > Convert.ToDouble(charge_on_vega_tenor.Rows[i]["Lower_Limit"]))
                        {
                            charge = charge * Convert.ToDouble(charge_on_vega_tenor.Rows[i]["Charge"]);
                            break;
                        }

                    }
                    double origNotional = Convert.ToDouble(TotalInvAmount);
                    double notionalFactor = 1;
                    var charge_on_notional = oDBProvider.ChargeOnNotional(TemplateCode_VegaRangeByNotional);
                    for (int i = 0; i < charge_on_notional.Rows.Count; i++)
                    {
                        if (origNotional * notionalFactor > Convert.ToDouble(charge_on_notional.Rows[i]["Lower_Limit"])
                                && origNotional * notionalFactor < Convert.ToDouble(charge_on_notional.Rows[i]["Upper_Limit"]))
                        {
                            charge = charge + Convert.ToDouble(charge_on_notional.Rows[i]["Charge"]);
                            break;
                        }
                    }

                    if (showDebugMsgYN == "YES")
                    {
                        objLog.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "Charge Applied " + charge.ToString() + " ");
                    }
                }
                return true;
            }

            catch (Exception ex)
            {
                if (showDebugMsgYN == "YES")
                {
                    objLog.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Error_log, " in getAllDataOneTime " + ex.Message);
                }
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Runs a one-dimensional particle swarm over the barrier level. Ten particles start inside
        /// a range set by side, charge and the largest ATM vol. They move for twenty rounds under
        /// inertia and personal-best and global-best pulls, and are clamped back into the range
        /// after each move. fevalPSO's gap to ReferencePrice is the objective, so the static
        /// settings give 10 × (1 + 20) = 210 pricings. Returns the best barrier, or 0 when the best
        /// gap exceeds 1.
        /// </summary>
        private Double calculate_individual_barrier(string assetPair, string buySell, string conversionRate,
                        string referenceRate, string barrierRate, string investmentCurrency, string TotalInvAmount,
                        string EntityID, double[] vol_ATM_mid, double[] vol_25p_mid, double[] vol_25c_mid, double[] days, int[] smileMaturityDays,
                        string no_of_Fixings, DataTable scheduleData, double[] SwapPoints, double[] rd, double[] rf,
                        DataTable volData, double charge,
                        double fixingAmountB, double fixingAmountA,
                        string showDebugMsgYN, string debugLogPath, PelroRio.NDLib.Core.Com.Logger objLog,
                        string ReferencePrice)
        {
            Double strBarrier;


            try
            {


                double w = 0.5;  // inertia coefficient.
                double refPrice = Convert.ToDouble(referenceRate);  // reference price.
                double c1 = 0.5; // cognitive constant.
                double c2 = 0.5; // social constant.
                // Default range of one to two times the reference rate. Both side branches below
                // replace both bounds.
                double[] LOWER_BOUND = { refPrice };

                double[] UPPER_BOUND = { 2 * (refPrice) };
                // Best gap found so far. Starting at infinity means any finite personal best
                // becomes the global best.
                double fitness_calculated = Double.PositiveInfinity;
                double[,] particle_position_current = new double[swarmSize, noOfDims];
                double[,] particle_velocity = new double[swarmSize, noOfDims];
                double[,] particle_position_pbest = new double[swarmSize, noOfDims];
                double[] mins = new double[noOfDims];
                double[] maxs = new double[noOfDims];
                double[] fitness_cr = new double[swarmSize];
                double[] fitness_pbest = Enumerable.Repeat(Double.PositiveInfinity, swarmSize).ToArray();
                // Holds the global-best position for each dimension, while fitness_calculated
                // holds that position's gap.
                double[] fitness_gbest = new double[noOfDims];
                bool[] feasible_cr = new bool[swarmSize];
                bool[,] greater = new bool[swarmSize, noOfDims];
                bool[,] lower = new bool[swarmSize, noOfDims];


                int index = 0;

                // The largest interpolated ATM vol across the fixings sets how far the search
                // range extends from its anchor.
                double maxVol = Enumerable.Max(vol_ATM_mid);
                int noOfSmilePoints = days.Length;
                double lastday = days[noOfSmilePoints - 1];
                // The strike parsed as a number. It anchors the buy-side range when charge is 1 or
                // less.
                double spotRate = Convert.ToDouble(conversionRate);
               
                // Only exact "Sell" takes the sell ranges: [(1 − maxVol)·ref, ref] if charge > 1,
                // else [(1 − 2·maxVol)·ref, ref]. Any other side uses [ref, (1 + maxVol)·ref] if
                // charge > 1, else [strike, (1 + 2·maxVol)·strike]. Example: strike 1.10, maxVol
                // 0.12 and charge 0.7 give [1.10, 1.364].
                if (buySell == "Sell")
                {
                    if (charge > 1)
                    {
                        LOWER_BOUND[0] = (1 - maxVol) * refPrice;
                        UPPER_BOUND[0] = refPrice;
                    }
                    else
                    {
                        LOWER_BOUND[0] = (1 - 2 * maxVol) * refPrice;
                        UPPER_BOUND[0] = refPrice;
                    }

                }
                else
                {
                    if (charge > 1)
                    {
                        LOWER_BOUND[0] = refPrice;
                        UPPER_BOUND[0] = (1 + maxVol) * refPrice;
                    }
                    else
                    {
                        LOWER_BOUND[0] = spotRate;
                        UPPER_BOUND[0] = (1 + 2 * maxVol) * spotRate;
                    }

                }


                // maxs is the range width and mins its negative. Starting velocities are drawn
                // uniformly between them.
                for (int i = 0; i < noOfDims; i++)
                {

                    maxs[i] = Math.Abs((UPPER_BOUND[i] - LOWER_BOUND[i]));
                    mins[i] = -maxs[i];

                }
                for (int i = 0; i < swarmSize; i++)
                {
                    for (int j = 0; j < noOfDims; j++)
                    {
                        // The starting position is uniform in [lower, lower + width) and the
                        // velocity uniform in [−width, width). Generate_LeEcu supplies both draws.
                        particle_position_current[i, j] = LOWER_BOUND[j] + (Generate_LeEcu() * maxs[j]);
                        particle_velocity[i, j] = mins[j] + Generate_LeEcu() * (maxs[j] - mins[j]);

                    }
                    // Each particle is priced once at its starting point, so personal bests exist
                    // before the first move.
                    fitness_cr[i] = fevalPSO(assetPair, buySell, conversionRate, referenceRate, barrierRate,
                        investmentCurrency, TotalInvAmount, EntityID, vol_ATM_mid, vol_25p_mid, vol_25c_mid, days, smileMaturityDays,
                        no_of_Fixings, scheduleData, SwapPoints, rd, rf, volData, charge, fixingAmountB, fixingAmountA,
                        showDebugMsgYN, debugLogPath, objLog, ReferencePrice,
                        particle_position_current, i);
                    feasible_cr[i] = constraintsPSO(assetPair, conversionRate, referenceRate, barrierRate,
                        investmentCurrency, TotalInvAmount, EntityID, vol_ATM_mid, vol_25p_mid, vol_25c_mid, days, smileMaturityDays,
                        no_of_Fixings, scheduleData, SwapPoints, rd, rf, volData, charge, fixingAmountB, fixingAmountA,
                        showDebugMsgYN, debugLogPath, objLog, ReferencePrice,
                       particle_position_current, i);


                    // A feasible start becomes the particle's personal best. An infeasible one is
                    // moved to a fresh raw draw and keeps an infinite personal best.
                    if (feasible_cr[i] == true)
                    {
                        for (int j = 0; j < noOfDims; j++)
                        {
                            particle_position_pbest[i, j] = particle_position_current[i, j];
                        }
                        fitness_pbest[i] = fitness_cr[i];
                    }
                    else
                    {

                        for (int j = 0; j < noOfDims; j++)
                        {
                            particle_position_current[i, j] = Generate_LeEcu();
                        }

                    }

                }

                // The global best is the lowest personal-best gap. Array.IndexOf returns the first
                // particle on a tie.
                index = Array.IndexOf(fitness_pbest, Enumerable.Min(fitness_pbest));
                if (fitness_pbest[index] < fitness_calculated)
                {
                    fitness_calculated = fitness_pbest[index];
                    for (int i = 0; i < noOfDims; i++)
                    {
                        fitness_gbest[i] = particle_position_pbest[index, i];
                    }
                }

                int hi = 0;

                int counter = hi;
                for (; hi < maxIterationPSO; hi++)
                {

                    for (int i = 0; i < swarmSize; i++)
                    {
                        for (int j = 0; j < noOfDims; j++)
                        {
                            // Velocity update with w = 0.5 and c1 = c2 = 0.5, each pull scaled by
                            // its own fresh draw. The global pull aims at fitness_gbest, the best
                            // position. Velocity is never clamped; only position is.
                            particle_velocity[i, j] = w * particle_velocity[i, j] + c1 * Generate_LeEcu()
                                    * (particle_position_pbest[i, j] - particle_position_current[i, j])
                                    + c2 * Generate_LeEcu() * (fitness_gbest[j] - particle_position_current[i, j]);
                            particle_position_current[i, j] = particle_position_current[i, j] + particle_velocity[i, j];


                            // Branch-free clamp: an in-range position is multiplied by 1 and kept,
                            // while an out-of-range one is multiplied by 0 and replaced by the
                            // bound it crossed. Example: range [1.10, 1.364] and position 1.40 set
                            // greater, giving 0 + 0 + 1.364.
                            lower[i, j] = ((particle_position_current[i, j] < LOWER_BOUND[j]) ? true : false);
                            greater[i, j] = ((particle_position_current[i, j] > UPPER_BOUND[j]) ? true : false);
                            particle_position_current[i, j] = particle_position_current[i, j] * Convert.ToDouble(!lower[i, j]
                                    && !greater[i, j]) + LOWER_BOUND[j] * Convert.ToDouble(lower[i, j]) + UPPER_BOUND[j] * Convert.ToDouble(greater[i, j]);
                        }

                        // Each moved particle is repriced at its clamped position, which is one
                        // full back-solve price over all fixings.
                        fitness_cr[i] = fevalPSO(assetPair, buySell, conversionRate, referenceRate, barrierRate,
                        investmentCurrency, TotalInvAmount, EntityID, vol_ATM_mid, vol_25p_mid, vol_25c_mid, days, smileMaturityDays,
                        no_of_Fixings, scheduleData, SwapPoints, rd, rf, volData, charge, fixingAmountB, fixingAmountA,
                        showDebugMsgYN, debugLogPath, objLog,ReferencePrice,
                        particle_position_current, i);
                        feasible_cr[i] = constraintsPSO(assetPair, conversionRate, referenceRate, barrierRate,
                        investmentCurrency, TotalInvAmount, EntityID, vol_ATM_mid, vol_25p_mid, vol_25c_mid, days, smileMaturityDays,
                        no_of_Fixings, scheduleData, SwapPoints, rd, rf, volData, charge, fixingAmountB, fixingAmountA,
                        showDebugMsgYN, debugLogPath, objLog, ReferencePrice,
                        particle_position_current, i);
                        // A personal best moves only on a strictly smaller gap at a feasible
                        // position, so ties keep the earlier point.
                        if (fitness_cr[i] < fitness_pbest[i] && feasible_cr[i])
                        {
                            for (int j = 0; j < noOfDims; j++)
                            {
                                particle_position_pbest[i, j] = particle_position_current[i, j];
                            }
                            fitness_pbest[i] = fitness_cr[i];
                        }
                    }


                    // The global best updates only on strict improvement, so earlier bests survive
                    // ties between rounds.
                    index = Array.IndexOf(fitness_pbest, Enumerable.Min(fitness_pbest));

                    if (fitness_pbest[index] < fitness_calculated)
                    {
                        for (int j = 0; j < noOfDims; j++)
                            fitness_gbest[j] = particle_position_pbest[index, j];

                        fitness_calculated = fitness_pbest[index];
                    }


                }

                // Stored in the static field, so the barrier is visible to every instance until
                // pso clears it.
                fgbest = fitness_gbest[0];

                if (showDebugMsgYN == "YES")
                {
                    // Logs ReferencePrice minus and plus the best gap, the band the matched price
                    // lies in, alongside the barrier and the strike.
                    objLog.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log,
                        "FXFP Calculated Barrier " + fgbest.ToString() + " for Premium (" + (Convert.ToDouble(ReferencePrice) - fitness_calculated).ToString()
                        + " , " + (Convert.ToDouble(ReferencePrice) + fitness_calculated).ToString() + ") for strike "+conversionRate);

                }

                // Both differences reduce to the best gap, so a gap above 1 in price units
                // discards the result and returns barrier 0. Example: ReferencePrice 500 with gap
                // 0.4 keeps the barrier, while gap 1.5 gives 0. An infinite gap also gives 0.
                if (Math.Abs(Convert.ToDouble(ReferencePrice) - (Convert.ToDouble(ReferencePrice) - fitness_calculated)) > 1 ||
                        Math.Abs(Convert.ToDouble(ReferencePrice) - (Convert.ToDouble(ReferencePrice) + fitness_calculated)) > 1)
                {

                    fgbest = 0;
                }
                strBarrier = fgbest;
            }

            catch (Exception ex)
            {
                if (showDebugMsgYN == "YES")
                {
                    objLog.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Error_log, " in calculate_individual_barrier " + ex.Message);
                }
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }

            return strBarrier;

        }

        /// <summary>
        /// Draws the next pseudo-random value from two interleaved recurrences, each keeping five
        /// values in static fields, s10–s14 and s20–s24. Each recurrence combines three of its
        /// stored values with fixed multipliers, reduces the result with Math.Ceiling, shifts its
        /// state by one place and stores the new value last. The two results are combined by
        /// difference and scaled by a fixed factor into a non-negative value. Because the state is
        /// static, all callers share one sequence, which is rewound by resetting the fields.
        /// </summary>
        public Double Generate_LeEcu()
        {
            try
            {
                Double k, s, t;
                s = (1154721 * s13) - (1108499 * s10);

                if (s > 0)
                    s = s - 7473172652438757;
                s = s + (1739991 * s11);
                k = Math.Ceiling(s / 4294949027);

                // After this step s lies in [0, 4294949027): the Math.Ceiling quotient leaves a
                // remainder of zero or below, and one divisor is added back when it is negative.
                s = s - (k * 4294949027);
                if (s < 0)
                    s = s + 4294949027;
                // Shifts the first state left by one place, so the value just made becomes the
                // newest entry and the oldest one is dropped.
                s10 = s11;
                s11 = s12;
                s12 = s13;
                s13 = s14;
                s14 = s;
                t = (1776413 * s24) - (1641052 * s20);
                if (t > 0)
                    t = t - 3715990064523381;
                t = t + (865203 * s22);
                k = Math.Ceiling(t / 4294934327);
                // Same reduction for the second recurrence, leaving t in [0, 4294934327).
                t = t - (k * 4294934327);
                if (t < 0)
                    t = t + 4294934327;
                s20 = s21;
                s21 = s22;
                s22 = s23;
                s23 = s24;
                s24 = t;
                // When s ≤ t, the first divisor is added so the difference stays non-negative. The
                // fixed factor then scales it.
                if (s <= t)
                {
                    return ((s - t) + 4294949027) * 0.000000000232831633968346;
                }
                else
                {
                    return ((s - t)) * 0.000000000232831633968346;
                }
            }
            catch
            {
                // Any exception yields 0, which callers use as an ordinary draw.
                return 0;
            }

        }

        /// <summary>
        /// Objective for the swarm. It copies particle l's coordinates, prices at barrier x[0] with
        /// VannaVolgaPricer_forBackSolve, and returns the absolute gap to ReferencePrice. Example:
        /// a price of 498.6 against ReferencePrice 500 gives 1.4.
        /// </summary>
        private double fevalPSO(string assetPair, string buySell, string conversionRate,
                        string referenceRate, string barrierRate, string investmentCurrency, string TotalInvAmount,
                        string EntityID, double[] vol_ATM_mid, double[] vol_25p_mid, double[] vol_25c_mid, double[] days, int[] smileMaturityDays,
                        string no_of_Fixings, DataTable scheduleData, double[] SwapPoints, double[] rd, double[] rf,
                        DataTable volData, double charge,
                        double fixingAmountB, double fixingAmountA,
                        string showDebugMsgYN, string debugLogPath, PelroRio.NDLib.Core.Com.Logger objLog,
                        string ReferencePrice,
                        double[,] x1, int l)
        {
            double re = 0.0;
            double result = 0.0;
            double[] x = new double[noOfDims];
            for (int i = 0; i < noOfDims; i++)
            {
                x[i] = x1[l, i];
            }

            // The price comes back as text and is parsed with the current culture, which the entry
            // point set to en-US.
            result = Convert.ToDouble(VannaVolgaPricer_forBackSolve(assetPair, buySell, conversionRate, referenceRate, Convert.ToString(x[0]),
                                                        investmentCurrency,
                                                        TotalInvAmount,
                                                        EntityID, vol_ATM_mid, vol_25p_mid, vol_25c_mid, days, smileMaturityDays,
                                                        no_of_Fixings, scheduleData, SwapPoints, rd, rf, volData, charge, fixingAmountB, fixingAmountA,
                                                        showDebugMsgYN, debugLogPath, objLog));

            re = Math.Abs(result - Convert.ToDouble(ReferencePrice));

            return re;

        }

        /// <summary>
        /// Sorts the first noOfDims + 1 rows of a two-column array by column 0, then by column 1 on
        /// ties, using Tuple ordering, and writes them back in place. With noOfDims = 1 it orders
        /// two rows. The array needs at least that many rows and two columns.
        /// </summary>
        public void sort_by_marks(ref double[,] data)
        {
            Tuple<double, double>[] tuples = new Tuple<double, double>[noOfDims + 1];

            for (int i = 0; i < noOfDims + 1; i++)
            {
                tuples[i] = Tuple.Create(data[i, 0], data[i, 1]);
            }

            Array.Sort(tuples);

            for (int i = 0; i < noOfDims + 1; i++)
            {
                data[i, 0] = tuples[i].Item1;
                data[i, 1] = tuples[i].Item2;
            }
        }
        /// <summary>
        /// Starting seeds of the first recurrence in Generate_LeEcu. GetFXFP_BackSolve and pso
        /// write these same values back to restart the sequence.
        /// </summary>
        public static double s10 = 23;
        public static double s11 = 789;
        public static double s12 = 1989;
        public static double s13 = 433;
        public static double s14 = 679;
        /// <summary>
        /// Starting seeds of the second recurrence. They are restored together with the first set.
        /// </summary>
        public static double s20 = 937;
        public static double s21 = 88876;
        public static double s22 = 6523;
        public static double s23 = 7651;
        public static double s24 = 77433;

        /// <summary>
        /// Vanna-Volga pricer for the swarm. It takes the arrays preloaded by getAllDataOneTime, so
        /// a call does no database or schedule work. For each fixing it shifts the strike by
        /// SwapPoints[i], prices the barrier pair at barrierRate, and forms the pair's vega from
        /// vol bumps. After the loop it subtracts charge times the total vega, divides by the
        /// reference rate and flips the sign for a sell. fixingAmountB sizes the first leg and
        /// fixingAmountA the second.
        /// </summary>
        public string VannaVolgaPricer_forBackSolve(string assetPair,
                                       string buySell,
                                       string conversionRate,
                                       string referenceRate,
                                       string barrierRate,
                                       string investmentCurrency,
                                       string TotalInvAmount,
                                       string EntityID,
                                       double[] vol_ATM_mid, double[] vol_25p_mid, double[] vol_25c_mid, double[] days, int[] smileMaturityDays,
                                       string no_of_Fixings,DataTable scheduleData, double[] SwapPoints, double[] rd,  double[] rf,
                                        DataTable volData, double charge,
                                        double fixingAmountB, double fixingAmountA,string showDebugMsgYN,
                                       string debugLogPath, PelroRio.NDLib.Core.Com.Logger objLog)
        {

            try
            {
                VannVolga vannVolga = new VannVolga(objLog);
                double totalopt = 0;
                double VVPrice = 0;
                double diff_price = 0;
                double VegaHedgeBuy = 0;
                double VegaHedgeSell = 0;
                double vega_diff = 0;
                // Vol bump, equal to bump_up_down in VannaVolgaPricer_withFixingCount, so both
                // paths produce vegas on the same scale.
                double increment = 0.0001;
                double delta_hedge_buylow = 0;
                double delta_hedge_buyhigh = 0;
                string conversionRateTemp = conversionRate;
                double t = 0;
                for (int i = 0; i < scheduleData.Rows.Count; i++)
                {
                    // Restores the quoted strike before subtracting this fixing's adjustment, so
                    // the shifts do not build up across fixings.
                    conversionRate = conversionRateTemp;
                    conversionRate = (Convert.ToDouble(conversionRate) - SwapPoints[i]).ToString();
                    double optprice1 = 0;
                    double F = 0;
                    // Reference levels and weights are built as in the main Vanna-Volga pricer.
                    // The spot is never bumped in this method, so only vega is differenced.
                    F = Convert.ToDouble(referenceRate) * Math.Exp(((rd[i] - rf[i] + Math.Pow(vol_25p_mid[i], 2) / 2) * days[i]) + vannVolga.normsinv(0.25 * Math.Exp(rf[i] * days[i])) * vol_25p_mid[i] * Math.Pow(days[i], 0.5));
                    double F_A = 0;
                    F_A = Convert.ToDouble(referenceRate) * Math.Exp(((rd[i] - rf[i] + Math.Pow(vol_25c_mid[i], 2) / 2) * days[i]) - vannVolga.normsinv(0.25 * Math.Exp(rf[i] * days[i])) * vol_25c_mid[i] * Math.Pow(days[i], 0.5));
                    double K_ATM = 0;
                    K_ATM = Convert.ToDouble(referenceRate) * Math.Exp(((rd[i] - rf[i] + Math.Pow(vol_ATM_mid[i], 2) / 2) * days[i]) - vannVolga.normsinv(0.5 * Math.Exp(rf[i] * days[i])) * vol_ATM_mid[i] * Math.Pow(days[i], 0.5));

                    double weight_With_RHCVanilla = 0;
                    double weight_AgainstRHCVanilla = 0;
                    // Down pair below the reference rate, up pair otherwise. The barrier is the
                    // trial value the swarm is testing.
                    if (Convert.ToDouble(barrierRate) < Convert.ToDouble(referenceRate))
                    {
                        weight_With_RHCVanilla = vannVolga.weight("Standard DAOC", Convert.ToDouble(referenceRate), Convert.ToDouble(barrierRate), 1,
                            days[i], days[i],
                                   rd[i], rf[i], vol_ATM_mid[i], 0.25 * Convert.ToDouble(referenceRate), "RHC");
                        weight_AgainstRHCVanilla = vannVolga.weight("Reverse DAOP", Convert.ToDouble(referenceRate), Convert.ToDouble(barrierRate), 1,
                            days[i], days[i],
                                   rd[i], rf[i], vol_ATM_mid[i], 0.25 * Convert.ToDouble(referenceRate), "RHC");
                        VVPrice = vannVolga.VannaVolgaPrice("Standard DAOC",
                                                            Convert.ToDouble(referenceRate),
                                                             Convert.ToDouble(conversionRate),
                                                             rd[i],
                                                             rf[i],
                                                             vol_ATM_mid[i],
                                                             vol_25c_mid[i],
                                                             vol_25p_mid[i],
                                                            days[i],
                                                            days[i],
                                                             Convert.ToDouble(barrierRate),
                                                             0.25 * Convert.ToDouble(referenceRate),
                                                            fixingAmountB, F, F_A, K_ATM, weight_With_RHCVanilla);

                        optprice1 = vannVolga.VannaVolgaPrice("Reverse DAOP",
                                                             Convert.ToDouble(referenceRate),
                                                              Convert.ToDouble(conversionRate),
                                                              rd[i],
                                                              rf[i],
                                                              vol_ATM_mid[i],
                                                              vol_25c_mid[i],
                                                              vol_25p_mid[i],
                                                             days[i],
                                                             days[i],
                                                              Convert.ToDouble(barrierRate),
                                                              0.25 * Convert.ToDouble(referenceRate),
                                                             fixingAmountA, F, F_A, K_ATM, weight_AgainstRHCVanilla);

                        VegaHedgeBuy = vannVolga.VannaVolgaPrice("Standard DAOC",
                                                              Convert.ToDouble(referenceRate),
                                                              Convert.ToDouble(conversionRate),
                                                              rd[i],
                                                              rf[i],
                                                              vol_ATM_mid[i] - increment,
                                                              vol_25c_mid[i] - increment,
                                                              vol_25p_mid[i] - increment,
                                                             days[i],
                                                             days[i],
                                                              Convert.ToDouble(barrierRate),
                                                              0.25 * Convert.ToDouble(referenceRate),
                                                             fixingAmountB, F, F_A, K_ATM, weight_With_RHCVanilla);

                        VegaHedgeSell = vannVolga.VannaVolgaPrice("Reverse DAOP",
                                                             Convert.ToDouble(referenceRate),
                                                             Convert.ToDouble(conversionRate),
                                                             rd[i],
                                                             rf[i],
                                                             vol_ATM_mid[i] - increment,
                                                             vol_25c_mid[i] - increment,
                                                             vol_25p_mid[i] - increment,
                                                            days[i],
                                                            days[i],
                                                             Convert.ToDouble(barrierRate),
                                                             0.25 * Convert.ToDouble(referenceRate),
                                                            fixingAmountA, F, F_A, K_ATM, weight_AgainstRHCVanilla);

                        var PriceHigh = vannVolga.VannaVolgaPrice("Standard DAOC",
                                                              Convert.ToDouble(referenceRate),
                                                              Convert.ToDouble(conversionRate),
                                                              rd[i],
                                                              rf[i],
                                                              vol_ATM_mid[i] + increment,
                                                              vol_25c_mid[i] + increment,
                                                              vol_25p_mid[i] + increment,
                                                             days[i],
                                                             days[i],
                                                              Convert.ToDouble(barrierRate),
                                                              0.25 * Convert.ToDouble(referenceRate),
                                                             fixingAmountB, F, F_A, K_ATM, weight_With_RHCVanilla);

                        var PriceLow = vannVolga.VannaVolgaPrice("Reverse DAOP",
                                                             Convert.ToDouble(referenceRate),
                                                             Convert.ToDouble(conversionRate),
                                                             rd[i],
                                                             rf[i],
                                                             vol_ATM_mid[i] + increment,
                                                             vol_25c_mid[i] + increment,
                                                             vol_25p_mid[i] + increment,
                                                            days[i],
                                                            days[i],
                                                             Convert.ToDouble(barrierRate),
                                                             0.25 * Convert.ToDouble(referenceRate),
                                                            fixingAmountA, F, F_A, K_ATM, weight_AgainstRHCVanilla);

                        // Each leg's vega per vol point, (up − down)/0.02, as in the main pricer.
                        delta_hedge_buylow = (PriceHigh - VegaHedgeBuy) / (200 * increment);
                        delta_hedge_buyhigh = (PriceLow - VegaHedgeSell) / (200 * increment);

                        diff_price = VVPrice - optprice1;

                    }
                    else
                    {
                        // Up-pair branch, with the same weights, base prices and vol bumps.
                        weight_With_RHCVanilla = vannVolga.weight("Reverse UAOC", Convert.ToDouble(referenceRate), Convert.ToDouble(barrierRate),
                            1, days[i], days[i],
                                   rd[i], rf[i], vol_ATM_mid[i], 0.25 * Convert.ToDouble(referenceRate), "RHC");
                        weight_AgainstRHCVanilla = vannVolga.weight("Standard UAOP", Convert.ToDouble(referenceRate), Convert.ToDouble(barrierRate),
                            1, days[i], days[i],
                                   rd[i], rf[i], vol_ATM_mid[i], 0.25 * Convert.ToDouble(referenceRate), "RHC");
                        VVPrice = vannVolga.VannaVolgaPrice("Reverse UAOC",
                                                            Convert.ToDouble(referenceRate),
                                                             Convert.ToDouble(conversionRate),
                                                             rd[i],
                                                             rf[i],
                                                             vol_ATM_mid[i],
                                                             vol_25c_mid[i],
                                                             vol_25p_mid[i],
                                                            days[i],
                                                            days[i],
                                                             Convert.ToDouble(barrierRate),
                                                             0.25 * Convert.ToDouble(referenceRate),
                                                            fixingAmountB, F, F_A, K_ATM, weight_With_RHCVanilla);

                        optprice1 = vannVolga.VannaVolgaPrice("Standard UAOP",
                                                             Convert.ToDouble(referenceRate),
                                                              Convert.ToDouble(conversionRate),
                                                              rd[i],
                                                              rf[i],
                                                              vol_ATM_mid[i],
                                                              vol_25c_mid[i],
                                                              vol_25p_mid[i],
                                                             days[i],
                                                             days[i],
                                                              Convert.ToDouble(barrierRate),
                                                              0.25 * Convert.ToDouble(referenceRate),
                                                             fixingAmountA, F, F_A, K_ATM, weight_AgainstRHCVanilla);

                        VegaHedgeBuy = vannVolga.VannaVolgaPrice("Reverse UAOC",
                                                              Convert.ToDouble(referenceRate),
                                                              Convert.ToDouble(conversionRate),
                                                              rd[i],
                                                              rf[i],
                                                              vol_ATM_mid[i] - increment,
                                                              vol_25c_mid[i] - increment,
                                                              vol_25p_mid[i] - increment,
                                                             days[i],
                                                             days[i],
                                                              Convert.ToDouble(barrierRate),
                                                              0.25 * Convert.ToDouble(referenceRate),
                                                             fixingAmountB, F, F_A, K_ATM, weight_With_RHCVanilla);

                        VegaHedgeSell = vannVolga.VannaVolgaPrice("Standard UAOP",
                                                             Convert.ToDouble(referenceRate),
                                                             Convert.ToDouble(conversionRate),
                                                             rd[i],
                                                             rf[i],
                                                             vol_ATM_mid[i] - increment,
                                                             vol_25c_mid[i] - increment,
                                                             vol_25p_mid[i] - increment,
                                                            days[i],
                                                            days[i],
                                                             Convert.ToDouble(barrierRate),
                                                             0.25 * Convert.ToDouble(referenceRate),
                                                            fixingAmountA, F, F_A, K_ATM, weight_AgainstRHCVanilla);

                        var PriceHigh = vannVolga.VannaVolgaPrice("Reverse UAOC",
                                                              Convert.ToDouble(referenceRate),
                                                              Convert.ToDouble(conversionRate),
                                                              rd[i],
                                                              rf[i],
                                                              vol_ATM_mid[i] + increment,
                                                              vol_25c_mid[i] + increment,
                                                              vol_25p_mid[i] + increment,
                                                             days[i],
                                                             days[i],
                                                              Convert.ToDouble(barrierRate),
                                                              0.25 * Convert.ToDouble(referenceRate),
                                                             fixingAmountB, F, F_A, K_ATM, weight_With_RHCVanilla);

                        var PriceLow = vannVolga.VannaVolgaPrice("Standard UAOP",
                                                             Convert.ToDouble(referenceRate),
                                                             Convert.ToDouble(conversionRate),
                                                             rd[i],
                                                             rf[i],
                                                             vol_ATM_mid[i] + increment,
                                                             vol_25c_mid[i] + increment,
                                                             vol_25p_mid[i] + increment,
                                                            days[i],
                                                            days[i],
                                                             Convert.ToDouble(barrierRate),
                                                             0.25 * Convert.ToDouble(referenceRate),
                                                            fixingAmountA, F, F_A, K_ATM, weight_AgainstRHCVanilla);

                        delta_hedge_buylow = (PriceHigh - VegaHedgeBuy) / (200 * increment);
                        delta_hedge_buyhigh = (PriceLow - VegaHedgeSell) / (200 * increment);

                        diff_price = VVPrice - optprice1;

                    }
                    // vega_diff accumulates first-leg minus second-leg vega, and totalopt
                    // accumulates each fixing's premium.
                    vega_diff = vega_diff + delta_hedge_buylow - delta_hedge_buyhigh;
                    totalopt = totalopt + diff_price;
                    t = days[i];
                }

                // Example: a summed premium of 6,000, charge 0.7 and vega 2,000 give 6,000 − 1,400
                // = 4,600, and 4,600 / 1.15 ≈ 4,000 at reference 1.15.
                totalopt = totalopt - charge * vega_diff;
                totalopt = totalopt / Convert.ToDouble(referenceRate);
                // The sign flips only for "Sell" or "SELL". The back-solve chain always passes
                // "Buy".
                if (buySell == "Sell" || buySell == "SELL")
                {
                    totalopt = totalopt * -1;
                }
                StringBuilder sbFXPFP_Price = new StringBuilder();

                sbFXPFP_Price.Append(totalopt);
                return sbFXPFP_Price.ToString();

            }

            catch (Exception ex)
            {
                if (showDebugMsgYN == "YES")
                {
                    objLog.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Error_log, " in VannaVolgaPricer_forBackSolve " + ex.Message);
                }
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Evaluation cap, which sizes constrPar and constrParticles below at 1,000 × 9 = 9,000
        /// entries. Static initializers run in textual order, so maxfev and noOfDims already hold
        /// their values when those arrays are allocated.
        /// </summary>
        public static int maxfev = 1000;
        /// <summary>
        /// Particle count for each barrier search.
        /// </summary>
        public static int swarmSize = 10;
        /// <summary>
        /// Search dimension. The barrier is the only coordinate.
        /// </summary>
        public static int noOfDims = 1;
        /// <summary>
        /// Move-and-evaluate rounds after the initial placement.
        /// </summary>
        public static int maxIterationPSO = 20;
        public static int mltStart = 100;

        public static double[] constrPar = new double[maxfev * (9)];

        public static double[,] constrParticles = new double[maxfev * 9, (noOfDims)];

        public static int counterNM = 0;
        public static int counterConstraint = 0;
        public static int counterpar = 0;
        public static int breachcount = 0;

        /// <summary>
        /// Feasibility test for particle l. It copies the particle's coordinates into xTemp and
        /// returns true. An exception inside is logged when debug is on and wrapped.
        /// </summary>
        private bool constraintsPSO(string assetPair,                        
                        string conversionRate,
                        string referenceRate,
                        string barrierRate,
                        string investmentCurrency,
                        string TotalInvAmount,
                        string EntityID,
                        double[] vol_ATM_mid, double[] vol_25p_mid, double[] vol_25c_mid, double[] days, int[] smileMaturityDays,
                        string no_of_Fixings, DataTable scheduleData, double[] SwapPoints, double[] rd, double[] rf,
                        DataTable volData, double charge,
                        double fixingAmountB, double fixingAmountA,
                        string showDebugMsgYN, string debugLogPath, PelroRio.NDLib.Core.Com.Logger objLog,
                        string ReferencePrice,
                        double[,] x, int l)
        {
            try
            {
                bool feasible = true;
                double[] xTemp = new double[noOfDims];



                for (int i = 0; i < noOfDims; i++)
                {
                    xTemp[i] = x[l, i];
                }

                return feasible;
            }

            catch (Exception ex)
            {
                if (showDebugMsgYN == "YES")
                {
                    objLog.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Error_log, " in constraintsPSO " + ex.Message);
                }
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }
    }
}
