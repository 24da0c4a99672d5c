/*
 * Prices FX collars and back-solves one collar strike from a target upfront premium. Each result
 * is a semicolon-separated string holding the premium or strike plus two finite-difference
 * sensitivities. Both public methods follow the same path: they turn the tenor code into days,
 * build a fixing schedule through the schedule and DB helpers, and read the entity's vol settings.
 * They then query the vol service per strike leg and price every fixing with Black-Scholes puts
 * and calls, averaging over total notional. The back-solve also steps a candidate strike in 0.1
 * increments on a scale where spot is 100, re-querying vol at each step and keeping the candidate
 * whose premium lies closest to the upfront. The static pricing helpers keep no state; the
 * instance methods share the logger, schedule generator and helpers created in the constructor.
 */
using System.Data;
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Data.SqlClient;
using PelroRio.NDLib.Core.Com;
using PelroRio.DataContract.ScheduleGeneration;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Services.Maths.Class;
using PelroRio.DataContracts.Maths;
using PelroRio.DataContracts.VolQuery;
using ProcessStatus = PelroRio.DataContracts.Maths.ProcessStatus;

namespace PelroRio.Services.Maths
{
    /// <summary>
    /// Keeps no pricing results between calls, only helper objects. Each public method recomputes
    /// schedule, vols and premiums from its string arguments and returns them as text.
    /// </summary>
    class FXCollar
    {

        /// <summary>
        /// Logger supplied by the caller and handed to the DB, market-data and additional-function
        /// helpers in the constructor. Vol-configuration failures in both public methods are logged
        /// through it.
        /// </summary>
        PelroRio.NDLib.Core.Com.Logger objLog;
        /// <summary>
        /// Single schedule generator, also passed to oScheduleFunctions so both work through one
        /// instance. It supplies start and end dates, T+3 dates and schedule rows parsed from CSV
        /// strings.
        /// </summary>
        PelroRio.Services.ScheduleGeneration.ScheduleGeneration oScheduleGeneration;
        /// <summary>
        /// Produces the ';'-separated schedule CSV strings from start and end dates, frequencies
        /// and calendar codes.
        /// </summary>
        DBProvider oDBProvider;
        ScheduleFunctions oScheduleFunctions;
        MarketDataFunctions oMarketDataFunctions;
        AdditionalFunctions objAdditionalFunctions;
        /// <summary>
        /// Public mutable static, so any assignment changes the value for every FXCollar in the
        /// process.
        /// </summary>
        public static double BacksolveError = 0.000001;
        public static int MaxIterations = 100;
        /// <summary>
        /// Re-created from the logger by each public method just before the entity vol
        /// configuration is read.
        /// </summary>
        BarrierAdditionalFunction objBarrierAddition;
        /// <summary>
        /// Builds the helpers once per instance, so one FXCollar can serve repeated pricing calls.
        /// The logger must be set first because the DB, market-data and additional-function helpers
        /// take it in their constructors.
        /// </summary>
        public FXCollar(PelroRio.NDLib.Core.Com.Logger ologger)
        {
            objLog = ologger;
            PelroRioMath pelroRioMath = new PelroRioMath();
            oScheduleGeneration = new ScheduleGeneration.ScheduleGeneration();
            oDBProvider = new DBProvider(objLog);
            oMarketDataFunctions = new MarketDataFunctions(objLog);
            objAdditionalFunctions = new AdditionalFunctions(objLog);
            oScheduleFunctions = new ScheduleFunctions(oScheduleGeneration);
        }

        /// <summary>
        /// Finds the strike named by solveFor (lower or upper) whose collar premium lies closest to
        /// Upfront, keeping the other strike fixed at LowerOrUpperStrike. It returns
        /// "strike;gamaPart1;vegaPart1". The search covers a fixed grid of 100 candidates 0.1 apart
        /// on a scale where spot is 100, so the result lies within 10% of spot with a resolution of
        /// 0.1 scaled units. Any parse failure, missing schedule field or vol-service error is
        /// rethrown to the caller.
        /// </summary>
        public string GetFXCollar_BackSolve(string SoftTenorCode, string LowerOrUpperStrike, string ProductType, string currentDate, string assetPair, string buySell,
           string settlementFrequency, string fixingFrequency, string notionalCurrency, string premiumCurrency, string yearBasis,
           string NotionalPerFix, string EntityID, string solveFor, string no_of_Fixings,string spot,string Upfront, double TodToSpotDays = 0)
        {
            BarrierAdditionalFunction objBarrier = null;
            try
            {
                objBarrier = new BarrierAdditionalFunction(objLog);
                // Scale factor that maps spot to 100: a spot of 1.25 gives 80. Strikes are
                // multiplied by it for pricing and divided by it for vol queries and the returned
                // strike. A non-numeric spot throws FormatException here; a zero spot makes the
                // factor infinite.
                double dblFwdToSpotRatio = 100 / Convert.ToDouble(spot);
                double ReadSpot = Convert.ToDouble(spot);
                // assetPair must have the form "CCY1-CCY2". Without a '-', reading index 1 throws
                // IndexOutOfRangeException. Both sides are trimmed, so "EUR - USD" also works.
                string[] CurrencyPairSplit = assetPair.Split("-".ToCharArray());
                string ccyPairCcy1 = CurrencyPairSplit[0].ToString().Trim();
                string ccyPairCcy2 = CurrencyPairSplit[1].ToString().Trim();

                double Hardtenor = 0;
                // Converts the soft tenor (for example "3M") into calendar days from currentDate.
                // The value stays 0 when the code carries no recognised unit letter.
                getHardTenor(currentDate, SoftTenorCode, ref Hardtenor);

                DateTime dtTodayDate = new DateTime();
                dtTodayDate = Convert.ToDateTime(currentDate);

                DateTime dtMaturityDate = new DateTime();
                string strStartDate = "";

                // The start date comes from GetMaturityDateUsingBusinessDays with "1" and the
                // comma-joined calendar codes of both pair currencies and USD. It is re-formatted
                // as dd-MMM-yyyy for the schedule CSV.
                strStartDate = Convert.ToDateTime(oScheduleGeneration.GetMaturityDateUsingBusinessDays(Core_Date.PelroRioDate(dtTodayDate), "1", ccyPairCcy1 + "," + ccyPairCcy2 + ",USD")).ToString("dd-MMM-yyyy");
                // The end date is derived from the hard tenor in days on the notional currency's
                // calendar, then formatted the same way as the start date.
                dtMaturityDate = Convert.ToDateTime(oScheduleGeneration.GetMaturityForGivenTenor(currentDate, Hardtenor.ToString(), notionalCurrency));
                string strEndDate = dtMaturityDate.ToString("dd-MMM-yyyy");

                string scheduleString = string.Empty;
                // The same pipe-joined code list is passed for all three calendar arguments. The
                // result is a ';'-separated string whose fields 0 and 2 are reused below as dates.
                scheduleString = oDBProvider.GenerateScheduleCSV(strStartDate, strEndDate, settlementFrequency, fixingFrequency, ccyPairCcy1 + "|" + ccyPairCcy2 + "|USD", ccyPairCcy1 + "|" + ccyPairCcy2 + "|USD", ccyPairCcy1 + "|" + ccyPairCcy2 + "|USD");

                double yearbasis = 0.0;
                bool MTMFlag = false;

                string strCalendarCode = null;
                DataTable dtMTM = new DataTable();
                DateTime TPLUS3 = new DateTime();
                DateTime TPLUS3EndDate = new DateTime();
                DataTable dtMTMSchedule = new DataTable();
                // A null or empty yearBasis falls back to 365. Any other text must parse as a
                // double or Convert throws.
                if (!(string.IsNullOrEmpty(yearBasis))) {
                    yearbasis = Convert.ToDouble(yearBasis);
                }
                else {
                    yearbasis = 365;
                }

                //----FOR MTM
                TPLUS3 = Convert.ToDateTime(oScheduleGeneration.GetTPlus3Date(scheduleString.Split(Convert.ToChar(";"))[0], notionalCurrency));
                // T+3 dates come from fields 0 and 2 of the schedule string on the notional
                // currency. The string must therefore have at least three ';'-separated fields, or
                // the index throws.
                TPLUS3EndDate = Convert.ToDateTime(oScheduleGeneration.GetTPlus3Date(scheduleString.Split(Convert.ToChar(";"))[2], notionalCurrency));

                // A second CSV spans the same fields 0 to 2. It uses the settlement frequency for
                // both frequency arguments and the notional currency for every calendar.
                strCalendarCode = oDBProvider.GenerateScheduleCSV(scheduleString.Split(Convert.ToChar(";"))[0], scheduleString.Split(Convert.ToChar(";"))[2], settlementFrequency, settlementFrequency, notionalCurrency, notionalCurrency, notionalCurrency);

                // The MTM table is built from that CSV through GenerateScheduleFromCSV and then
                // passed through GetAccumulatorMTMSchedule against currentDate.
                dtMTM = PelroRio.NDLib.Core.ExtendedMethods.DataExtendedMethods.ToDataTable<ScheduleText>(oScheduleGeneration.GenerateScheduleFromCSV(strCalendarCode));
                dtMTM = oScheduleFunctions.GetAccumulatorMTMSchedule(dtMTM, Convert.ToDateTime(Core_Date.PelroRioDate(currentDate)));

                DataTable dtFixings = new DataTable();
                // Fixing rows come from GetFXFPAccumulatorSchedule using the product type and
                // buy/sell side. Each row must carry a FixingDate column, which the day-count loop
                // below reads.
                dtFixings = oScheduleFunctions.GetFXFPAccumulatorSchedule(scheduleString, Convert.ToDateTime(Core_Date.PelroRioDate(currentDate)), ProductType, buySell, 1, 0, "N", 0);
                DataTable dtOutPut = PelroRio.NDLib.Core.ExtendedMethods.DataExtendedMethods.ToDataTable<ScheduleText>(oScheduleGeneration.GenerateScheduleFromCSV(scheduleString));
                int fixingCount = Convert.ToInt32(no_of_Fixings);
                // dtFixings is replaced with the copy made by SelectTopDataRow. Every per-fixing
                // array below is sized from this table's row count, and the vol responses are
                // indexed by the same positions.
                dtFixings = SelectTopDataRow(dtFixings, fixingCount);

                // With no fixing rows, everything below is skipped and the method returns an empty
                // string.
                if (dtFixings.Rows.Count > 0)
                {
                    objBarrierAddition = new BarrierAdditionalFunction(objLog);
                    ProcessStatus blnvolconfigoutput = ProcessStatus.PS_UNSUCCESSFUL;
                    string outputactivateflag = "";
                    string voltypeflag = "";
                    string volqueryopflag = "";
                    string TSDflag = "";
                    string interpolationmethod = "";
                    string IR_Interpolation_method = "";
                    string SDflag = "";
                    string Rate_Interpolation_Basis = "";
                    string quote_delta_config = "";
                    string Call_PointA = "";
                    string Call_PointB = "";
                    string Put_PointA = "";
                    string Put_PointB = "";
                    string ditvol_1DOTM_Gamma = "";
                    string BA = "";
                    string additionalConfig = "";

                    // Entity config value, defaulting to DEFAULT when null or empty. After
                    // upper-casing, anything other than DEFAULT or TWOWAY is also replaced by
                    // DEFAULT: "twoway" becomes TWOWAY, while "ONEWAY" becomes DEFAULT. The result
                    // is sent as inputBidAsk_ATMVol_Spread.
                    string VolTypeToUseForInterpolation = PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("VolTypeToUseForInterpolation", Convert.ToInt32(EntityID), "");
                    if (VolTypeToUseForInterpolation == null || VolTypeToUseForInterpolation == "")
                    {
                        VolTypeToUseForInterpolation = "DEFAULT";
                    }
                    VolTypeToUseForInterpolation = VolTypeToUseForInterpolation.ToUpper();
                    if (String.Compare(VolTypeToUseForInterpolation, "", true) != 0 && String.Compare(VolTypeToUseForInterpolation, "DEFAULT", true) != 0
                        && String.Compare(VolTypeToUseForInterpolation, "TWOWAY", true) != 0)
                    {
                        VolTypeToUseForInterpolation = "DEFAULT";
                    }

                    // Fills the 16 ref strings from the entity's vol configuration. The vol type,
                    // TSD and SD flags, the two interpolation methods, the activate flag and the
                    // query method type are copied into the vol request below.
                    blnvolconfigoutput = objBarrierAddition.volconfiguration(Convert.ToInt32(EntityID), ref outputactivateflag, ref voltypeflag, ref volqueryopflag, ref Rate_Interpolation_Basis, ref TSDflag,
                                                                              ref IR_Interpolation_method, ref quote_delta_config, ref SDflag, ref interpolationmethod, ref Call_PointA, ref Call_PointB,
                                                                              ref Put_PointA, ref Put_PointB, ref ditvol_1DOTM_Gamma, ref BA, ref additionalConfig);

                    // A failed read is only logged. Pricing continues with whatever the ref
                    // strings hold, which are the empty initial values unless volconfiguration
                    // assigned them.
                    if (blnvolconfigoutput == ProcessStatus.PS_UNSUCCESSFUL)
                    {
                        objLog.LogInformationMessage("Fail to get the Configs - volconfiguration ");
                    }
                    string callflag = "";
                    string bankbudayflag = "";
                    // Flags for the first vol query, which prices the strike the caller fixed. For
                    // COLLAR (LONG): solving the upper strike queries the given lower strike as
                    // PUT/BUY; solving the lower strike queries the given upper strike as
                    // CALL/SELL. Every other product type gets PUT/SELL or CALL/BUY. Both
                    // comparisons upper-case each side, so case does not matter, but spacing does.
                    if (ProductType.ToUpper() == ("COLLAR (LONG)").ToUpper())
                    {
                        if (((solveFor).ToUpper()) == ("Upper Strike").ToUpper())
                        {
                            callflag = "PUT";
                            bankbudayflag = "BUY";
                        }
                        else
                        {
                            callflag = "CALL";
                            bankbudayflag = "SELL";
                        }
                    }
                    else
                    {
                        if (((solveFor).ToUpper()) == ("Upper Strike").ToUpper())
                        {
                            callflag = "PUT";
                            bankbudayflag = "SELL";
                        }
                        else
                        {
                            callflag = "CALL";
                            bankbudayflag = "BUY";
                        }
                    }

                    // One slot per fixing. spreadrdRates carries TodToSpotDays in every slot and
                    // is sent as inputTodtoSpot.
                    double[] spreadrdRates = new double[dtFixings.Rows.Count];
                    double[] days = new double[dtFixings.Rows.Count];
                    // Single-element strike array. The request holds this same array, so later
                    // assignments to dblStrikes[0] change the strike of every following query.
                    double[] dblStrikes = new double[1];
                    dblStrikes[0] = Convert.ToDouble(LowerOrUpperStrike);
                    for (int didx = 0; didx < dtFixings.Rows.Count; didx++)
                    {
                        // Calendar days from currentDate to each FixingDate, for example 30 for a
                        // fixing 30 days ahead. The value is later divided by 365 into a year
                        // fraction (about 0.0822). Fractional days appear if either date string
                        // carries a time of day.
                        days[didx] = (Convert.ToDateTime(dtFixings.Rows[didx]["FixingDate"]) - Convert.ToDateTime(currentDate)).TotalDays;
                        spreadrdRates[didx] = TodToSpotDays;
                    }


                    bool start = true;

                    // Set to true on the line above, so the vol-query block runs whenever fixings
                    // exist.
                    bool blncheckvolexistornot = true;
                    if (blncheckvolexistornot == true)
                    {
                        PelroRio_VolQuery_PublishWrapperResponse CheckVolVolquerydata = new PelroRio_VolQuery_PublishWrapperResponse();
                        PelroRio_VolQuery_PublishWrapperRequest objlicVqDataRequest = new PelroRio_VolQuery_PublishWrapperRequest();
                        PelroRio.Services.VolQuery.VolQuery objlicVqDataComponent = new PelroRio.Services.VolQuery.VolQuery();
                        // Zero-filled rate arrays sent as inputIR1 and inputIR2. The rates used
                        // for pricing are read from the response's inputIR1 and inputIR2 after the
                        // call.
                        double[] rdRates = new double[1000];
                        double[] rfRates = new double[1000];
                        double basis1 = 365.0;
                        double basis2 = 365.0;

                        // The request is filled once here. Later queries change only the call/put
                        // flag, bank side, strike, spot and day arrays on the same object.
                        objlicVqDataRequest.inputVolType = voltypeflag;
                        objlicVqDataRequest.inputTSDFlag = TSDflag;
                        objlicVqDataRequest.inputCcyPair = assetPair;
                        objlicVqDataRequest.inputCPFlag = callflag;
                        objlicVqDataRequest.bankBuySellFlag = bankbudayflag;
                        objlicVqDataRequest.inputSDFlag = SDflag;
                        // FixingDays and ForwardDays both refer to the days array itself. Any
                        // later change to days therefore alters what the next query sends.
                        objlicVqDataRequest.FixingDays = days;
                        objlicVqDataRequest.ForwardDays = days;
                        objlicVqDataRequest.Strikes = dblStrikes;
                        objlicVqDataRequest.inputSpot = Convert.ToDouble(spot);
                        objlicVqDataRequest.inputIR1 = rdRates;
                        objlicVqDataRequest.inputIR2 = rfRates;
                        objlicVqDataRequest.inputCcy1Basis = basis1;
                        objlicVqDataRequest.inputCcy2Basis = basis2;
                        objlicVqDataRequest.inputInterpolationMethod = interpolationmethod;
                        objlicVqDataRequest.inputIR_Interpolation_Method = IR_Interpolation_method;
                        objlicVqDataRequest.inputActivateFlag = outputactivateflag;
                        objlicVqDataRequest.inputBidAsk_ATMVol_Spread = VolTypeToUseForInterpolation;
                        objlicVqDataRequest.AP_User = "NOUSER";
                        objlicVqDataRequest.AP_Password = "";
                        objlicVqDataRequest.AP_Mode = "";
                        objlicVqDataRequest.AP_Path = "";
                        objlicVqDataRequest.SS_Time = "";
                        objlicVqDataRequest.SS_IP = "";
                        objlicVqDataRequest.SS_OS = "";
                        objlicVqDataRequest.ID_1 = "";
                        // The entity ID travels in ID_2 as the original string, while the config
                        // lookups above use its integer form.
                        objlicVqDataRequest.ID_2 = EntityID;
                        objlicVqDataRequest.ID_3 = "NO";                        
                        objlicVqDataRequest.Rate_Interpolation_Basis = 0;
                        objlicVqDataRequest.LogFile = "";                        
                        objlicVqDataRequest.VolqueryMethodType = volqueryopflag;
                        objlicVqDataRequest.inputTodtoSpot = spreadrdRates;

                        // First query: vols at the fixed strike (LowerOrUpperStrike in market
                        // units) for every fixing date.
                        CheckVolVolquerydata = objlicVqDataComponent.PelroRio_VolQuery_Publish(objlicVqDataRequest);


                        double[][] CheckinputIR1;
                        double[][] CheckinputIR2;
                        double[][] Putoutput_mid_vol_pc_1;
                        double[][] Calloutput_mid_vol_pc_1;
                        CheckinputIR1 = new double[1000][];
                        CheckinputIR2 = new double[1000][];
                        Putoutput_mid_vol_pc_1 = new double[1000][];
                        Calloutput_mid_vol_pc_1 = new double[1000][];

                        // The response's rate arrays are indexed [fixing][0] and divided by 100
                        // below. They become the rd and rf arrays handed to the premium functions.
                        CheckinputIR1 = CheckVolVolquerydata.inputIR1;
                        CheckinputIR2 = CheckVolVolquerydata.inputIR2;
                        // For LOWER STRIKE the first response goes into Calloutput_mid_vol_pc_1,
                        // and the assignment after the if/else also puts it into
                        // Putoutput_mid_vol_pc_1. After the second query, Put holds the
                        // spot-strike vols and Call the given-strike vols for LOWER STRIKE. For
                        // UPPER STRIKE the reverse holds.
                        if (((solveFor).ToUpper()) == ("LOWER STRIKE").ToUpper())
                            Calloutput_mid_vol_pc_1 = CheckVolVolquerydata.Output_Mid_Vol_PC;
                        else
                            Putoutput_mid_vol_pc_1 = CheckVolVolquerydata.Output_Mid_Vol_PC;
                        Putoutput_mid_vol_pc_1 = CheckVolVolquerydata.Output_Mid_Vol_PC;

                        // Flags are flipped for the second query, which prices the leg being
                        // solved. For COLLAR (LONG): solving the upper strike asks for CALL/SELL,
                        // otherwise PUT/BUY. Other products get CALL/BUY or PUT/SELL. These flags
                        // stay on the request for every grid query later.
                        if (ProductType.ToUpper() == ("COLLAR (LONG)").ToUpper())
                        {
                            if (((solveFor).ToUpper()) == ("Upper Strike").ToUpper())
                            {
                                callflag = "CALL";
                                bankbudayflag = "SELL";
                            }
                            else
                            {
                                callflag = "PUT";
                                bankbudayflag = "BUY";
                            }
                        }
                        else
                        {
                            if (((solveFor).ToUpper()) == ("Upper Strike").ToUpper())
                            {
                                callflag = "CALL";
                                bankbudayflag = "BUY";
                            }
                            else
                            {
                                callflag = "PUT";
                                bankbudayflag = "SELL";
                            }
                        }

                        // The leg being solved is first queried at the spot, still in market units
                        // here because spot is rescaled only further down.
                        double dblStrikePut = Convert.ToDouble(spot);
                        objlicVqDataRequest.inputCPFlag = callflag;
                        objlicVqDataRequest.bankBuySellFlag = bankbudayflag;
                        dblStrikes[0] = Convert.ToDouble(dblStrikePut);
                        // Second query. Its response fills whichever output array the first
                        // response did not end up owning.
                        CheckVolVolquerydata = objlicVqDataComponent.PelroRio_VolQuery_Publish(objlicVqDataRequest);
                        if (((solveFor).ToUpper()) == ("LOWER STRIKE").ToUpper()) Putoutput_mid_vol_pc_1 = CheckVolVolquerydata.Output_Mid_Vol_PC;
                        else Calloutput_mid_vol_pc_1 = CheckVolVolquerydata.Output_Mid_Vol_PC;
                        double[] ebandvolStrike1 = new double[dtFixings.Rows.Count];
                        double[] volStrike1 = new double[dtFixings.Rows.Count];
                        double[] volStrike2 = new double[dtFixings.Rows.Count];
                        double[] ebandvolStrike2 = new double[dtFixings.Rows.Count];
                        // Per fixing, converts percentages to decimals (10.5 becomes 0.105) and
                        // days to year fractions on a 365 basis. From here days holds years, and
                        // the grid loops rely on this when they multiply back by 365.
                        for (int j = 0; j < dtFixings.Rows.Count; j++)
                        {
                            // The response rates are indexed [fixing][0]. Their first dimension
                            // must hold at least one row per fixing, or the read throws.
                            ebandvolStrike1[j] = CheckinputIR1[j][0] / 100;
                            ebandvolStrike2[j] = CheckinputIR2[j][0] / 100;
                            // volStrike1 always feeds the lower-strike put and volStrike2 the
                            // upper-strike call in CollarLong and CollarShort.
                            volStrike1[j] = Putoutput_mid_vol_pc_1[j][0] / 100;
                            volStrike2[j] = Calloutput_mid_vol_pc_1[j][0] / 100;
                            days[j] = days[j] / 365;
                        }
                        // Total notional across all fixings: 12 fixings × 1,000,000 gives
                        // 12,000,000. The premium functions divide the summed fixing values by
                        // this.
                        double NoOfNotionals = Convert.ToDouble(no_of_Fixings) * Convert.ToDouble(NotionalPerFix);
                        int k = 0;
                        double CollarPremiumValue = 0.0;
                        double return1 = 0.0;
                        double CollarPremiumORUStrikeUp = 0.0;
                        double CollarPremiumORUStrikeDown = 0.0;
                        double gamaPart1 = 0.0;
                        double vegaPart1 = 0.0;
                        // Bump size shared by the spot-sensitivity denominator and the ±vol shift,
                        // which is one vol point because vols are decimals here.
                        double dblH = 0.01;
                        double[] volStrike1_H = new double[dtFixings.Rows.Count];
                        double[] volStrike2_H = new double[dtFixings.Rows.Count];
                        // The fixed strike is rescaled so spot maps to 100. With ratio 80, a
                        // strike of 1.30 becomes 104. From here on, the premium functions receive
                        // scaled strikes and spot.
                        LowerOrUpperStrike = Convert.ToString(dblFwdToSpotRatio * Convert.ToDouble(LowerOrUpperStrike));
                        double[] summation = new double[1500];
                        double minsummation = 0.0;
                        double optdiscrete = 0.0;
                        // spot becomes 100, up to floating rounding. Every premium below is
                        // computed on this scale.
                        spot = Convert.ToString(dblFwdToSpotRatio * Convert.ToDouble(spot));
                        int optpos = 0;
                        double[] abcd = new double[1000];
                        double[] abc = new double[1000];
                        // Candidate strike on the scaled grid. It starts at the scaled spot (100)
                        // and is stepped by 0.1 in the grid loops.
                        double dblStrikePut1 = Convert.ToDouble(spot);
                        int i = 0;
                        if (start)
                        {

                            // Long pricing (CollarLong through getPremium) applies to any of the
                            // three long product names, compared without regard to case. Every
                            // other product type takes the short branch.
                            if (ProductType.ToUpper() == ("COLLAR (LONG)").ToUpper() || ProductType.ToUpper() == ("FX OTC COLLAR LONG").ToUpper() || ProductType.ToUpper() == ("FX COLLAR (LONG)").ToUpper())
                            {
                                if (((solveFor).ToUpper()) == ("LOWER STRIKE").ToUpper())
                                {
                                    // Grid of 100 lower-strike candidates: 99.9, 99.8, … down to
                                    // 90.0 on the scaled grid. Each candidate gets a fresh vol
                                    // query and a premium, and the premiums are compared against
                                    // Upfront.
                                    for (i = 1; i <= 100; i++)
                                    {
                                        // The request's day arrays are the days array itself,
                                        // which holds year fractions at this point. Multiplying by
                                        // 365 restores day counts for the query, and the loop
                                        // after the query divides again for pricing. The two loops
                                        // must stay paired, or later iterations drift by a factor
                                        // of 365.
                                        for (int idx = 0; idx < dtFixings.Rows.Count; idx++)
                                        {
                                            days[idx] = days[idx] * 365;
                                        }
                                        
                                        // Steps the candidate 0.1 lower and sends the vol service
                                        // the same strike divided by the ratio, in market units.
                                        // With ratio 80, candidate 99.9 is queried at 1.24875.
                                        dblStrikes[0] = dblStrikePut1 - 0.1;
                                        dblStrikes[0] = dblStrikes[0] / (dblFwdToSpotRatio);
                                        dblStrikePut1 = dblStrikePut1 - 0.1;
                                        objlicVqDataRequest.Strikes = dblStrikes;
                                        // The vol service gets the market spot ReadSpot rather
                                        // than the scaled 100, so the strike and spot it sees are
                                        // both in market units.
                                        objlicVqDataRequest.inputSpot = ReadSpot;
                                        objlicVqDataRequest.FixingDays = days;
                                        objlicVqDataRequest.ForwardDays = days;
                                        CheckVolVolquerydata = objlicVqDataComponent.PelroRio_VolQuery_Publish(objlicVqDataRequest);
                                        // Only volStrike1, the lower-strike leg being solved, is
                                        // refreshed here; volStrike2 keeps the vols loaded before
                                        // the grid.
                                        Putoutput_mid_vol_pc_1 = CheckVolVolquerydata.Output_Mid_Vol_PC;
                                        for (int idx = 0; idx < dtFixings.Rows.Count; idx++)
                                        {
                                            volStrike1[idx] = Putoutput_mid_vol_pc_1[idx][0] / 100;
                                        }
                                        // Back to year fractions before pricing, so days leaves
                                        // each iteration in years again.
                                        for (int idx = 0; idx < dtFixings.Rows.Count; idx++)
                                        {
                                            days[idx] = days[idx] / 365;
                                        }

                                        // Prices the collar with the candidate as the lower strike
                                        // and the fixed strike as the upper, on the scaled spot
                                        // and strikes.
                                        CollarPremiumValue = getPremium(assetPair, notionalCurrency, premiumCurrency, Convert.ToDouble(dblStrikePut1), Convert.ToDouble(LowerOrUpperStrike), Convert.ToDouble(spot), ebandvolStrike1, ebandvolStrike2, volStrike1, volStrike2, days, Convert.ToDouble(NotionalPerFix), NoOfNotionals, dtFixings.Rows.Count);
                                        // abc[i] stores the absolute distance from Upfront for
                                        // candidate i. Slots 1 to 100 are used; slot 0 is not
                                        // written.
                                        abc[i] = Math.Abs(Convert.ToDouble(Upfront) - CollarPremiumValue);

                                    }

                                    // Linear search for the smallest gap. It starts from abc[1]
                                    // with optpos 0 and uses a strict comparison, so ties keep the
                                    // earlier candidate; if abc[1] is itself the minimum, optpos
                                    // stays 0.
                                    minsummation = abc[1];
                                    for (i = 1; i <= 100; i++)
                                    {


                                        if (abc[i] < minsummation)
                                        {
                                            minsummation = abc[i];
                                            optpos = i;
                                        }
                                    }

                                    // Rebuilds the chosen strike from optpos: optpos 25 gives 100
                                    // − 2.5 = 97.5 on the scaled grid, and optpos 0 gives the
                                    // scaled spot itself.
                                    dblStrikePut1 = Convert.ToDouble(spot) - ((optpos) * 1.0 / 10.0);


                                    // Premiums with spot bumped 1% up and down (101 and 99 on the
                                    // scaled grid). Strikes and vols stay fixed.
                                    CollarPremiumORUStrikeUp = getPremium(assetPair, notionalCurrency, premiumCurrency, Convert.ToDouble(dblStrikePut1), Convert.ToDouble(LowerOrUpperStrike), Convert.ToDouble(spot) * (1.01), ebandvolStrike1, ebandvolStrike2, volStrike1, volStrike2, days, Convert.ToDouble(NotionalPerFix), NoOfNotionals, dtFixings.Rows.Count);
                                    CollarPremiumORUStrikeDown = getPremium(assetPair, notionalCurrency, premiumCurrency, Convert.ToDouble(dblStrikePut1), Convert.ToDouble(LowerOrUpperStrike), Convert.ToDouble(spot) * (0.99), ebandvolStrike1, ebandvolStrike2, volStrike1, volStrike2, days, Convert.ToDouble(NotionalPerFix), NoOfNotionals, dtFixings.Rows.Count);
                                    // Central difference over the 2% spot move, times 100. With
                                    // spot 100 and dblH 0.01 the denominator is 2, so a premium
                                    // rise of 0.004 from 99 to 101 gives gamaPart1 = 0.4 / 2 =
                                    // 0.2.
                                    gamaPart1 = ((CollarPremiumORUStrikeUp - CollarPremiumORUStrikeDown) * 100) / (2.00 * dblH * Convert.ToDouble(spot));
                                    // Shifts every fixing's vol on both legs up by dblH. The down
                                    // shift further on reuses the same _H arrays, so the up-bump
                                    // premium must be taken before they are overwritten.
                                    for (int idx = 0; idx < dtFixings.Rows.Count; idx++)
                                    {
                                        volStrike1_H[idx] = volStrike1[idx] + dblH;
                                        volStrike2_H[idx] = volStrike2[idx] + dblH;
                                    }
                                    CollarPremiumORUStrikeUp = getPremium(assetPair, notionalCurrency, premiumCurrency, Convert.ToDouble(dblStrikePut1), Convert.ToDouble(LowerOrUpperStrike), Convert.ToDouble(spot), ebandvolStrike1, ebandvolStrike2, volStrike1_H, volStrike2_H, days, Convert.ToDouble(NotionalPerFix), NoOfNotionals, dtFixings.Rows.Count);
                                    for (int idx = 0; idx < dtFixings.Rows.Count; idx++)
                                    {
                                        volStrike1_H[idx] = volStrike1[idx] - dblH;
                                        volStrike2_H[idx] = volStrike2[idx] - dblH;
                                    }
                                    CollarPremiumORUStrikeDown = getPremium(assetPair, notionalCurrency, premiumCurrency, Convert.ToDouble(dblStrikePut1), Convert.ToDouble(LowerOrUpperStrike), Convert.ToDouble(spot), ebandvolStrike1, ebandvolStrike2, volStrike1_H, volStrike2_H, days, Convert.ToDouble(NotionalPerFix), NoOfNotionals, dtFixings.Rows.Count);
                                    // Central difference over a 0.02 vol range: a premium change
                                    // of 0.001 gives vegaPart1 = 0.05.
                                    vegaPart1 = (CollarPremiumORUStrikeUp - CollarPremiumORUStrikeDown) / (2.00 * dblH);
                                    // Returns "strike;gamaPart1;vegaPart1" with the strike divided
                                    // by the ratio back to market units: 97.5 / 80 = 1.21875 for
                                    // spot 1.25. Convert.ToString formats with the current
                                    // culture, so the decimal separator follows the thread
                                    // culture.
                                    return (Convert.ToString(dblStrikePut1 / dblFwdToSpotRatio)) + ";" + (Convert.ToString(gamaPart1)) + ";" + (Convert.ToString(vegaPart1));

                                }
                                else if (((solveFor).ToUpper()) == ("UPPER STRIKE").ToUpper())
                                {
                                    // Mirrors the lower-strike grid. Candidates rise 0.1 per step
                                    // from 100.1 to 110.0 on the scaled grid, and the refreshed
                                    // vols go to the upper-strike leg.
                                    for (i = 1; i <= 100; i++)
                                    {
                                        for (int idx = 0; idx < dtFixings.Rows.Count; idx++)
                                        {
                                            days[idx] = days[idx] * 365;
                                        }
                                        
                                        // The candidate moves 0.1 higher; the queried strike is
                                        // again the candidate divided by the ratio, so 100.1 with
                                        // ratio 80 is queried at 1.25125.
                                        dblStrikes[0] = dblStrikePut1 + 0.1;
                                        dblStrikes[0] = dblStrikes[0] / (dblFwdToSpotRatio);
                                        dblStrikePut1 = dblStrikePut1 + 0.1;
                                        objlicVqDataRequest.Strikes = dblStrikes;
                                        objlicVqDataRequest.inputSpot = ReadSpot;
                                        objlicVqDataRequest.FixingDays = days;
                                        objlicVqDataRequest.ForwardDays = days;
                                        CheckVolVolquerydata = objlicVqDataComponent.PelroRio_VolQuery_Publish(objlicVqDataRequest);
                                        Putoutput_mid_vol_pc_1 = CheckVolVolquerydata.Output_Mid_Vol_PC;
                                        for (int idx = 0; idx < dtFixings.Rows.Count; idx++)
                                        {
                                            // Refreshes volStrike2, the upper-strike leg;
                                            // volStrike1 keeps the vols loaded before the grid.
                                            volStrike2[idx] = Putoutput_mid_vol_pc_1[idx][0] / 100;
                                        }
                                        for (int idx = 0; idx < dtFixings.Rows.Count; idx++)
                                        {
                                            days[idx] = days[idx] / 365;
                                        }

                                        // Argument order is swapped compared with the lower
                                        // branch: the fixed strike is the lower strike and the
                                        // candidate is the upper.
                                        CollarPremiumValue = getPremium(assetPair, notionalCurrency, premiumCurrency, Convert.ToDouble(LowerOrUpperStrike), Convert.ToDouble(dblStrikePut1), Convert.ToDouble(spot), ebandvolStrike1, ebandvolStrike2, volStrike1, volStrike2, days, Convert.ToDouble(NotionalPerFix), NoOfNotionals, dtFixings.Rows.Count);
                                        abc[i] = Math.Abs(Convert.ToDouble(Upfront) - CollarPremiumValue);

                                    }
                                    // Same strict minimum search as the lower branch, so optpos 0
                                    // again means the scaled spot.
                                    minsummation = abc[1];
                                    for (i = 1; i <= 100; i++)
                                    {


                                        if (abc[i] < minsummation)
                                        {
                                            minsummation = abc[i];
                                            optpos = i;
                                        }
                                    }
                                    // optpos 30 gives 100 + 3.0 = 103 on the scaled grid, returned
                                    // as 103 / 80 = 1.2875 for spot 1.25.
                                    dblStrikePut1 = Convert.ToDouble(spot) + ((optpos) * 1.0 / 10.0);

                                    CollarPremiumORUStrikeUp = getPremium(assetPair, notionalCurrency, premiumCurrency, Convert.ToDouble(LowerOrUpperStrike), Convert.ToDouble(dblStrikePut1), Convert.ToDouble(spot) * (1.01), ebandvolStrike1, ebandvolStrike2, volStrike1, volStrike2, days, Convert.ToDouble(NotionalPerFix), NoOfNotionals, dtFixings.Rows.Count);
                                    CollarPremiumORUStrikeDown = getPremium(assetPair, notionalCurrency, premiumCurrency, Convert.ToDouble(LowerOrUpperStrike), Convert.ToDouble(dblStrikePut1), Convert.ToDouble(spot) * (0.99), ebandvolStrike1, ebandvolStrike2, volStrike1, volStrike2, days, Convert.ToDouble(NotionalPerFix), NoOfNotionals, dtFixings.Rows.Count);
                                    // Same spot-bump formula as the lower branch, with the
                                    // candidate now in the upper-strike position.
                                    gamaPart1 = ((CollarPremiumORUStrikeUp - CollarPremiumORUStrikeDown) * 100) / (2.00 * dblH * Convert.ToDouble(spot));
                                    for (int idx = 0; idx < dtFixings.Rows.Count; idx++)
                                    {
                                        volStrike1_H[idx] = volStrike1[idx] + dblH;
                                        volStrike2_H[idx] = volStrike2[idx] + dblH;
                                    }
                                    CollarPremiumORUStrikeUp = getPremium(assetPair, notionalCurrency, premiumCurrency, Convert.ToDouble(LowerOrUpperStrike), Convert.ToDouble(dblStrikePut1), Convert.ToDouble(spot), ebandvolStrike1, ebandvolStrike2, volStrike1_H, volStrike2_H, days, Convert.ToDouble(NotionalPerFix), NoOfNotionals, dtFixings.Rows.Count);
                                    for (int idx = 0; idx < dtFixings.Rows.Count; idx++)
                                    {
                                        volStrike1_H[idx] = volStrike1[idx] - dblH;
                                        volStrike2_H[idx] = volStrike2[idx] - dblH;
                                    }
                                    CollarPremiumORUStrikeDown = getPremium(assetPair, notionalCurrency, premiumCurrency, Convert.ToDouble(LowerOrUpperStrike), Convert.ToDouble(dblStrikePut1), Convert.ToDouble(spot), ebandvolStrike1, ebandvolStrike2, volStrike1_H, volStrike2_H, days, Convert.ToDouble(NotionalPerFix), NoOfNotionals, dtFixings.Rows.Count);
                                    vegaPart1 = (CollarPremiumORUStrikeUp - CollarPremiumORUStrikeDown) / (2.00 * dblH);
                                    // Returns the upper strike in market units with the two
                                    // sensitivities, in the same format as the lower branch.
                                    return (Convert.ToString(dblStrikePut1 / dblFwdToSpotRatio)) + ";" + (Convert.ToString(gamaPart1)) + ";" + (Convert.ToString(vegaPart1));

                                }


                            }
                            else
                            // FX Collar (Short basis)
                            {
                                // Same grid search as the long branch, but every premium comes
                                // from getPremium1. It prices call minus put, so for the same
                                // inputs its premiums carry the opposite sign to the long case.
                                if (((solveFor).ToUpper()) == ("LOWER STRIKE").ToUpper())
                                {
                                    // Lower-strike candidates 99.9 down to 90.0, with the same
                                    // day-count round trip around each vol query.
                                    for (i = 1; i <= 100; i++)
                                    {
                                        for (int idx = 0; idx < dtFixings.Rows.Count; idx++)
                                        {
                                            days[idx] = days[idx] * 365;
                                        }
                                        
                                        dblStrikes[0] = dblStrikePut1 - 0.1;
                                        dblStrikes[0] = dblStrikes[0] / (dblFwdToSpotRatio);
                                        dblStrikePut1 = dblStrikePut1 - 0.1;
                                        objlicVqDataRequest.Strikes = dblStrikes;
                                        objlicVqDataRequest.inputSpot = ReadSpot;
                                        objlicVqDataRequest.FixingDays = days;
                                        objlicVqDataRequest.ForwardDays = days;
                                        CheckVolVolquerydata = objlicVqDataComponent.PelroRio_VolQuery_Publish(objlicVqDataRequest);
                                        Putoutput_mid_vol_pc_1 = CheckVolVolquerydata.Output_Mid_Vol_PC;
                                        for (int idx = 0; idx < dtFixings.Rows.Count; idx++)
                                        {
                                            volStrike1[idx] = Putoutput_mid_vol_pc_1[idx][0] / 100;
                                        }
                                        for (int idx = 0; idx < dtFixings.Rows.Count; idx++)
                                        {
                                            days[idx] = days[idx] / 365;
                                        }
                                        // Short-collar premium with the candidate as the lower
                                        // strike, compared with Upfront exactly as in the long
                                        // branch.
                                        CollarPremiumValue = getPremium1(assetPair, notionalCurrency, premiumCurrency, Convert.ToDouble(dblStrikePut1), Convert.ToDouble(LowerOrUpperStrike), Convert.ToDouble(spot), ebandvolStrike1, ebandvolStrike2, volStrike1, volStrike2, days, Convert.ToDouble(NotionalPerFix), NoOfNotionals, dtFixings.Rows.Count);
                                        abc[i] = Math.Abs(Convert.ToDouble(Upfront) - CollarPremiumValue);

                                    }
                                    // Strict minimum over slots 1 to 100. optpos 0 again leaves
                                    // the scaled spot as the result.
                                    minsummation = abc[1];
                                    for (i = 1; i <= 100; i++)
                                    {


                                        if (abc[i] < minsummation)
                                        {
                                            minsummation = abc[i];
                                            optpos = i;
                                        }
                                    }

                                    // The chosen lower strike on the scaled grid, converted to
                                    // market units only in the return.
                                    dblStrikePut1 = Convert.ToDouble(spot) - ((optpos) * 1.0 / 10.0);


                                    CollarPremiumORUStrikeUp = getPremium1(assetPair, notionalCurrency, premiumCurrency, Convert.ToDouble(dblStrikePut1), Convert.ToDouble(LowerOrUpperStrike), Convert.ToDouble(spot) * (1.01), ebandvolStrike1, ebandvolStrike2, volStrike1, volStrike2, days, Convert.ToDouble(NotionalPerFix), NoOfNotionals, dtFixings.Rows.Count);
                                    CollarPremiumORUStrikeDown = getPremium1(assetPair, notionalCurrency, premiumCurrency, Convert.ToDouble(dblStrikePut1), Convert.ToDouble(LowerOrUpperStrike), Convert.ToDouble(spot) * (0.99), ebandvolStrike1, ebandvolStrike2, volStrike1, volStrike2, days, Convert.ToDouble(NotionalPerFix), NoOfNotionals, dtFixings.Rows.Count);
                                    // Spot sensitivity of the short premium, using the same 2%
                                    // central difference and denominator of 2 on the scaled grid.
                                    gamaPart1 = ((CollarPremiumORUStrikeUp - CollarPremiumORUStrikeDown) * 100) / (2.00 * dblH * Convert.ToDouble(spot));
                                    for (int idx = 0; idx < dtFixings.Rows.Count; idx++)
                                    {
                                        volStrike1_H[idx] = volStrike1[idx] + dblH;
                                        volStrike2_H[idx] = volStrike2[idx] + dblH;
                                    }
                                    CollarPremiumORUStrikeUp = getPremium1(assetPair, notionalCurrency, premiumCurrency, Convert.ToDouble(dblStrikePut1), Convert.ToDouble(LowerOrUpperStrike), Convert.ToDouble(spot), ebandvolStrike1, ebandvolStrike2, volStrike1_H, volStrike2_H, days, Convert.ToDouble(NotionalPerFix), NoOfNotionals, dtFixings.Rows.Count);
                                    for (int idx = 0; idx < dtFixings.Rows.Count; idx++)
                                    {
                                        volStrike1_H[idx] = volStrike1[idx] - dblH;
                                        volStrike2_H[idx] = volStrike2[idx] - dblH;
                                    }
                                    CollarPremiumORUStrikeDown = getPremium1(assetPair, notionalCurrency, premiumCurrency, Convert.ToDouble(dblStrikePut1), Convert.ToDouble(LowerOrUpperStrike), Convert.ToDouble(spot), ebandvolStrike1, ebandvolStrike2, volStrike1_H, volStrike2_H, days, Convert.ToDouble(NotionalPerFix), NoOfNotionals, dtFixings.Rows.Count);
                                    // Vol sensitivity of the short premium over the same ±0.01
                                    // bump on both legs.
                                    vegaPart1 = (CollarPremiumORUStrikeUp - CollarPremiumORUStrikeDown) / (2.00 * dblH);
                                    return (Convert.ToString(dblStrikePut1 / dblFwdToSpotRatio)) + ";" + (Convert.ToString(gamaPart1)) + ";" + (Convert.ToString(vegaPart1));

                                }
                                else if (((solveFor).ToUpper()) == ("UPPER STRIKE").ToUpper())
                                {
                                    // Upper-strike grid for the short collar: 100.1 to 110.0 on
                                    // the scaled grid, refreshing volStrike2 at each step.
                                    for (i = 1; i <= 100; i++)
                                    {
                                        for (int idx = 0; idx < dtFixings.Rows.Count; idx++)
                                        {
                                            days[idx] = days[idx] * 365;
                                        }
                                       
                                        dblStrikes[0] = dblStrikePut1 + 0.1;
                                        dblStrikes[0] = dblStrikes[0] / (dblFwdToSpotRatio);
                                        dblStrikePut1 = dblStrikePut1 + 0.1;
                                        objlicVqDataRequest.Strikes = dblStrikes;
                                        objlicVqDataRequest.inputSpot = ReadSpot;
                                        objlicVqDataRequest.FixingDays = days;
                                        objlicVqDataRequest.ForwardDays = days;
                                        CheckVolVolquerydata = objlicVqDataComponent.PelroRio_VolQuery_Publish(objlicVqDataRequest);
                                        Putoutput_mid_vol_pc_1 = CheckVolVolquerydata.Output_Mid_Vol_PC;
                                        for (int idx = 0; idx < dtFixings.Rows.Count; idx++)
                                        {
                                            volStrike2[idx] = Putoutput_mid_vol_pc_1[idx][0] / 100;
                                        }
                                        for (int idx = 0; idx < dtFixings.Rows.Count; idx++)
                                        {
                                            days[idx] = days[idx] / 365;
                                        }
                                        // Short-collar premium with the fixed strike as lower and
                                        // the candidate as upper.
                                        CollarPremiumValue = getPremium1(assetPair, notionalCurrency, premiumCurrency, Convert.ToDouble(LowerOrUpperStrike), Convert.ToDouble(dblStrikePut1), Convert.ToDouble(spot), ebandvolStrike1, ebandvolStrike2, volStrike1, volStrike2, days, Convert.ToDouble(NotionalPerFix), NoOfNotionals, dtFixings.Rows.Count);
                                        abc[i] = Math.Abs(Convert.ToDouble(Upfront) - CollarPremiumValue);

                                    }
                                    minsummation = abc[1];
                                    for (i = 1; i <= 100; i++)
                                    {


                                        if (abc[i] < minsummation)
                                        {
                                            minsummation = abc[i];
                                            optpos = i;
                                        }
                                    }
                                    // The chosen upper strike on the scaled grid, from optpos as
                                    // above.
                                    dblStrikePut1 = Convert.ToDouble(spot) + ((optpos) * 1.0 / 10.0);

                                    CollarPremiumORUStrikeUp = getPremium1(assetPair, notionalCurrency, premiumCurrency, Convert.ToDouble(LowerOrUpperStrike), Convert.ToDouble(dblStrikePut1), Convert.ToDouble(spot) * (1.01), ebandvolStrike1, ebandvolStrike2, volStrike1, volStrike2, days, Convert.ToDouble(NotionalPerFix), NoOfNotionals, dtFixings.Rows.Count);
                                    CollarPremiumORUStrikeDown = getPremium1(assetPair, notionalCurrency, premiumCurrency, Convert.ToDouble(LowerOrUpperStrike), Convert.ToDouble(dblStrikePut1), Convert.ToDouble(spot) * (0.99), ebandvolStrike1, ebandvolStrike2, volStrike1, volStrike2, days, Convert.ToDouble(NotionalPerFix), NoOfNotionals, dtFixings.Rows.Count);
                                    gamaPart1 = ((CollarPremiumORUStrikeUp - CollarPremiumORUStrikeDown) * 100) / (2.00 * dblH * Convert.ToDouble(spot));
                                    for (int idx = 0; idx < dtFixings.Rows.Count; idx++)
                                    {
                                        volStrike1_H[idx] = volStrike1[idx] + dblH;
                                        volStrike2_H[idx] = volStrike2[idx] + dblH;
                                    }
                                    CollarPremiumORUStrikeUp = getPremium1(assetPair, notionalCurrency, premiumCurrency, Convert.ToDouble(LowerOrUpperStrike), Convert.ToDouble(dblStrikePut1), Convert.ToDouble(spot), ebandvolStrike1, ebandvolStrike2, volStrike1_H, volStrike2_H, days, Convert.ToDouble(NotionalPerFix), NoOfNotionals, dtFixings.Rows.Count);
                                    for (int idx = 0; idx < dtFixings.Rows.Count; idx++)
                                    {
                                        volStrike1_H[idx] = volStrike1[idx] - dblH;
                                        volStrike2_H[idx] = volStrike2[idx] - dblH;
                                    }
                                    CollarPremiumORUStrikeDown = getPremium1(assetPair, notionalCurrency, premiumCurrency, Convert.ToDouble(LowerOrUpperStrike), Convert.ToDouble(dblStrikePut1), Convert.ToDouble(spot), ebandvolStrike1, ebandvolStrike2, volStrike1_H, volStrike2_H, days, Convert.ToDouble(NotionalPerFix), NoOfNotionals, dtFixings.Rows.Count);
                                    vegaPart1 = (CollarPremiumORUStrikeUp - CollarPremiumORUStrikeDown) / (2.00 * dblH);
                                    // Returns the solved upper strike in market units with its two
                                    // sensitivities.
                                    return (Convert.ToString(dblStrikePut1 / dblFwdToSpotRatio)) + ";" + (Convert.ToString(gamaPart1)) + ";" + (Convert.ToString(vegaPart1));

                                }

                            }
                        }
                    }
                }
                // Reached when no fixings remain, or when solveFor after upper-casing matches
                // neither LOWER STRIKE nor UPPER STRIKE.
                return "";

            }
            catch (Exception ex)
            {
                // Any failure in parsing, scheduling or vol queries reaches the caller from here;
                // nothing is logged in this method.
                throw ex;
            }
            finally
            {
                objBarrier = null;
            }
        }

        /// <summary>
        /// Prices a collar with both strikes given and returns "premium;gamaPart1;vegaPart1". It
        /// shares the schedule and vol-query setup of GetFXCollar_BackSolve but makes just two vol
        /// queries, one per strike. It works in market units without the spot=100 rescaling.
        /// </summary>
        public string GetFXCollar_Price(string SoftTenorCode, string lowerStrike, string upperStrike, string ProductType, string currentDate, string assetPair, string buySell,
          string settlementFrequency, string fixingFrequency, string notionalCurrency, string premiumCurrency, string yearBasis,
          string NotionalPerFix, string EntityID, string solveFor, string no_of_Fixings,string spot, double TodToSpotDays = 0)
        {
            BarrierAdditionalFunction objBarrier = null;
            try
            {
                objBarrier = new BarrierAdditionalFunction(objLog);                
                string[] CurrencyPairSplit = assetPair.Split("-".ToCharArray());
                // Unlike the back-solve, the first currency here is the right-hand side of
                // assetPair and the second the left. This changes the order of the codes in the
                // combined calendar strings below.
                string ccyPairCcy1 = CurrencyPairSplit[1].ToString().Trim();
                string ccyPairCcy2 = CurrencyPairSplit[0].ToString().Trim();
                double Hardtenor = 0.0;
                // Same soft-to-hard tenor conversion as the back-solve; a code with no unit letter
                // leaves 0 days.
                getHardTenor(currentDate, SoftTenorCode, ref Hardtenor);

                DateTime dtTodayDate = new DateTime();
                dtTodayDate = Convert.ToDateTime(currentDate);
                       
                DateTime dtMaturityDate = new DateTime();
                string strStartDate = "";
                strStartDate = Convert.ToDateTime(oScheduleGeneration.GetMaturityDateUsingBusinessDays(Core_Date.PelroRioDate(dtTodayDate), "1", ccyPairCcy1 + "," + ccyPairCcy2 + ",USD")).ToString("dd-MMM-yyyy");
                dtMaturityDate = Convert.ToDateTime(oScheduleGeneration.GetMaturityForGivenTenor(currentDate, Hardtenor.ToString(), notionalCurrency));
                string strEndDate = dtMaturityDate.ToString("dd-MMM-yyyy");
                string scheduleString = string.Empty;
                // Schedule CSV built with the same pipe-joined codes for all three calendar
                // arguments. Fields 0 and 2 of the result are read below, so it needs at least
                // three ';'-separated fields.
                scheduleString = oDBProvider.GenerateScheduleCSV(strStartDate, strEndDate, settlementFrequency, fixingFrequency, ccyPairCcy1 + "|" + ccyPairCcy2 + "|USD", ccyPairCcy1 + "|" + ccyPairCcy2 + "|USD", ccyPairCcy1 + "|" + ccyPairCcy2 + "|USD");


                double yearbasis = 0.0;
                bool MTMFlag = false;

                string strCalendarCode = null;
                DataTable dtMTM = new DataTable();
                DateTime TPLUS3 = new DateTime();
                DateTime TPLUS3EndDate = new DateTime();
                DataTable dtMTMSchedule = new DataTable();


                // A null or empty yearBasis falls back to 365.
                if (!(string.IsNullOrEmpty(yearBasis))) {
                    yearbasis = Convert.ToDouble(yearBasis);
                } else {
                    yearbasis = 365;
                }



                //----FOR MTM
                TPLUS3 = Convert.ToDateTime(oScheduleGeneration.GetTPlus3Date(scheduleString.Split(Convert.ToChar(";"))[0], notionalCurrency));
                TPLUS3EndDate = Convert.ToDateTime(oScheduleGeneration.GetTPlus3Date(scheduleString.Split(Convert.ToChar(";"))[2], notionalCurrency));

                // Second CSV over fields 0 to 2, using the settlement frequency twice and the
                // notional currency for every calendar.
                strCalendarCode = oDBProvider.GenerateScheduleCSV(scheduleString.Split(Convert.ToChar(";"))[0], scheduleString.Split(Convert.ToChar(";"))[2], settlementFrequency, settlementFrequency, notionalCurrency, notionalCurrency, notionalCurrency);

                dtMTM = PelroRio.NDLib.Core.ExtendedMethods.DataExtendedMethods.ToDataTable<ScheduleText>(oScheduleGeneration.GenerateScheduleFromCSV(strCalendarCode));
                dtMTM = oScheduleFunctions.GetAccumulatorMTMSchedule(dtMTM, Convert.ToDateTime(Core_Date.PelroRioDate(currentDate)));

                DataTable dtFixings = new DataTable();
                // Fixing rows for the product and side; each row needs a FixingDate column.
                dtFixings = oScheduleFunctions.GetFXFPAccumulatorSchedule(scheduleString, Convert.ToDateTime(Core_Date.PelroRioDate(currentDate)), ProductType, buySell, 1, 0, "N", 0);
                DataTable dtOutPut = PelroRio.NDLib.Core.ExtendedMethods.DataExtendedMethods.ToDataTable<ScheduleText>(oScheduleGeneration.GenerateScheduleFromCSV(scheduleString));
                int fixingCount = Convert.ToInt32(no_of_Fixings);
                // Copy of the fixing table. Its row count sizes every per-fixing array and bounds
                // every loop below.
                dtFixings = SelectTopDataRow(dtFixings, fixingCount);

                if (dtFixings.Rows.Count > 0)
                {
                    objBarrierAddition = new BarrierAdditionalFunction(objLog);
                    ProcessStatus volconfiguration = ProcessStatus.PS_UNSUCCESSFUL;
                    string outputactivateflag = "";
                    string voltypeflag = "";
                    string volqueryopflag = "";
                    string TSDflag = "";
                    string interpolationmethod = "";
                    string IR_Interpolation_method = "";
                    string SDflag = "";
                    string Rate_Interpolation_Basis = "";
                    string quote_delta_config = "";
                    string Call_PointA = "";
                    string Call_PointB = "";
                    string Put_PointA = "";
                    string Put_PointB = "";
                    string ditvol_1DOTM_Gamma = "";
                    string BA = "";
                    string additionalConfig = "";

                    // Same normalisation as the back-solve: null, empty or unknown values become
                    // DEFAULT, and only DEFAULT or TWOWAY go on to the request.
                    string VolTypeToUseForInterpolation = PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("VolTypeToUseForInterpolation", Convert.ToInt32(EntityID), "");
                    if (VolTypeToUseForInterpolation == null || VolTypeToUseForInterpolation == "")
                    {
                        VolTypeToUseForInterpolation = "DEFAULT";
                    }
                    VolTypeToUseForInterpolation = VolTypeToUseForInterpolation.ToUpper();
                    if (String.Compare(VolTypeToUseForInterpolation, "", true) != 0 && String.Compare(VolTypeToUseForInterpolation, "DEFAULT", true) != 0
                        && String.Compare(VolTypeToUseForInterpolation, "TWOWAY", true) != 0)
                    {
                        VolTypeToUseForInterpolation = "DEFAULT";
                    }

                    // Fills the same 16 ref strings as in the back-solve; only some of them are
                    // copied onto the request.
                    volconfiguration = objBarrierAddition.volconfiguration(Convert.ToInt32(EntityID), ref outputactivateflag, ref voltypeflag, ref volqueryopflag, ref Rate_Interpolation_Basis, ref TSDflag,
                                                                              ref IR_Interpolation_method, ref quote_delta_config, ref SDflag, ref interpolationmethod, ref Call_PointA, ref Call_PointB,
                                                                              ref Put_PointA, ref Put_PointB, ref ditvol_1DOTM_Gamma, ref BA, ref additionalConfig);


                    // Failure is logged and pricing continues with the initial empty strings where
                    // nothing was set.
                    if (volconfiguration == ProcessStatus.PS_UNSUCCESSFUL)
                    {
                        objLog.LogInformationMessage("Fail to get the Configs - volconfiguration ");
                    }
                    // The first vol query prices the lower strike with the CALL flag. The bank
                    // side is SELL for COLLAR (LONG) and BUY otherwise; the long branch repeats
                    // the initial values.
                    string callflag = "CALL";
                    string bankbudayflag = "SELL";
                    if (ProductType.ToUpper() == ("COLLAR (LONG)").ToUpper())
                    {
                        callflag = "CALL";
                        bankbudayflag = "SELL";
                    }
                    else
                    {
                        callflag = "CALL";
                        bankbudayflag = "BUY";
                    }

                    double[] spreadrdRates = new double[dtFixings.Rows.Count];
                    double[] days = new double[dtFixings.Rows.Count];
                    double[] dblStrikes = new double[1];
                    // The first query uses lowerStrike in market units. The request holds this
                    // same array, and it is overwritten with upperStrike before the second query.
                    dblStrikes[0] = Convert.ToDouble(lowerStrike);
                    for (int idx = 0; idx < dtFixings.Rows.Count; idx++)
                    {
                        // Calendar days to each FixingDate, later divided by 365 into years.
                        days[idx] = (Convert.ToDateTime(dtFixings.Rows[idx]["FixingDate"]) - Convert.ToDateTime(currentDate)).TotalDays;
                        spreadrdRates[idx] = TodToSpotDays;
                    }

                    bool start = true;
                    bool blncheckvolexistornot = true;
                    // The flag is set to true just above, so the vol queries run whenever fixings
                    // exist.
                    if (blncheckvolexistornot == true)
                    {
                        PelroRio_VolQuery_PublishWrapperResponse CheckVolVolquerydata = new PelroRio_VolQuery_PublishWrapperResponse();
                        PelroRio_VolQuery_PublishWrapperRequest objlicVqDataRequest = new PelroRio_VolQuery_PublishWrapperRequest();
                        PelroRio.Services.VolQuery.VolQuery objlicVqDataComponent = new PelroRio.Services.VolQuery.VolQuery();
                        // Zero-filled rates go out; the rates used for pricing are read from the
                        // response.
                        double[] rdRates = new double[1000];
                        double[] rfRates = new double[1000];
                        double basis1 = 365.0;
                        double basis2 = 365.0;

                        objlicVqDataRequest.inputVolType = voltypeflag;
                        objlicVqDataRequest.inputTSDFlag = TSDflag;
                        objlicVqDataRequest.inputCcyPair = assetPair;
                        objlicVqDataRequest.inputCPFlag = callflag;
                        objlicVqDataRequest.bankBuySellFlag = bankbudayflag;
                        objlicVqDataRequest.inputSDFlag = SDflag;
                        objlicVqDataRequest.FixingDays = days;
                        objlicVqDataRequest.ForwardDays = days;
                        objlicVqDataRequest.Strikes = dblStrikes;
                        objlicVqDataRequest.inputSpot = Convert.ToDouble(spot);
                        objlicVqDataRequest.inputIR1 = rdRates;
                        objlicVqDataRequest.inputIR2 = rfRates;
                        objlicVqDataRequest.inputCcy1Basis = basis1;
                        objlicVqDataRequest.inputCcy2Basis = basis2;
                        objlicVqDataRequest.inputInterpolationMethod = interpolationmethod;
                        objlicVqDataRequest.inputIR_Interpolation_Method = IR_Interpolation_method;
                        objlicVqDataRequest.inputActivateFlag = outputactivateflag;
                        objlicVqDataRequest.inputBidAsk_ATMVol_Spread = VolTypeToUseForInterpolation;
                        objlicVqDataRequest.AP_User = "NOUSER";
                        objlicVqDataRequest.AP_Password = "";
                        objlicVqDataRequest.AP_Mode = "";
                        objlicVqDataRequest.AP_Path = "";
                        objlicVqDataRequest.SS_Time = "";
                        objlicVqDataRequest.SS_IP = "";
                        objlicVqDataRequest.SS_OS = "";
                        objlicVqDataRequest.ID_1 = "";
                        objlicVqDataRequest.ID_2 = EntityID;
                        objlicVqDataRequest.ID_3 = "NO";                        
                        objlicVqDataRequest.Rate_Interpolation_Basis = 0;
                        objlicVqDataRequest.LogFile = "";                        
                        objlicVqDataRequest.VolqueryMethodType = volqueryopflag;
                        objlicVqDataRequest.inputTodtoSpot = spreadrdRates;

                        // First response: vols at the lower strike with the CALL flag.
                        CheckVolVolquerydata = objlicVqDataComponent.PelroRio_VolQuery_Publish(objlicVqDataRequest);

                        double[][] CheckinputIR1;
                        double[][] CheckinputIR2;
                        double[][] Putoutput_mid_vol_pc_1;
                        double[][] Calloutput_mid_vol_pc_1;
                        CheckinputIR1 = new double[1000][];
                        CheckinputIR2 = new double[1000][];
                        Putoutput_mid_vol_pc_1 = new double[1000][];
                        Calloutput_mid_vol_pc_1 = new double[1000][];

                        CheckinputIR1 = CheckVolVolquerydata.inputIR1;
                        CheckinputIR2 = CheckVolVolquerydata.inputIR2;
                        // The first response is kept in Calloutput_mid_vol_pc_1 and becomes
                        // volStrike1. getPremium and getPremium1 use volStrike1 for the
                        // lower-strike put leg.
                        Calloutput_mid_vol_pc_1 = CheckVolVolquerydata.Output_Mid_Vol_PC;

                        // Flags for the second query: PUT with BUY for COLLAR (LONG), PUT with
                        // SELL otherwise.
                        if (ProductType.ToUpper() == ("COLLAR (LONG)").ToUpper())
                        {
                            callflag = "PUT";
                            bankbudayflag = "BUY";
                        }
                        else
                        {
                            callflag = "PUT";
                            bankbudayflag = "SELL";
                        }

                        objlicVqDataRequest.inputCPFlag = callflag;
                        objlicVqDataRequest.bankBuySellFlag = bankbudayflag;
                        // Only the strike changes on the shared request before re-querying; days
                        // still hold day counts here.
                        dblStrikes[0] = Convert.ToDouble(upperStrike);
                        CheckVolVolquerydata = objlicVqDataComponent.PelroRio_VolQuery_Publish(objlicVqDataRequest);
                        // The second response (upper strike, PUT flag) becomes volStrike2, which
                        // the premium functions use for the upper-strike call leg.
                        Putoutput_mid_vol_pc_1 = CheckVolVolquerydata.Output_Mid_Vol_PC;

                        double[] ebandvolStrike1 = new double[dtFixings.Rows.Count];
                        double[] ebandvolStrike2 = new double[dtFixings.Rows.Count];
                        double[] volStrike1 = new double[dtFixings.Rows.Count];
                        double[] volStrike2 = new double[dtFixings.Rows.Count];

                        // Per fixing, converts rates and vols from percent to decimals and days to
                        // year fractions on a 365 basis.
                        for (int j = 0; j < dtFixings.Rows.Count; j++)
                        {
                            ebandvolStrike1[j] = CheckinputIR1[j][0] / 100;
                            ebandvolStrike2[j] = CheckinputIR2[j][0] / 100;
                            volStrike1[j] = Calloutput_mid_vol_pc_1[j][0] / 100;
                            volStrike2[j] = Putoutput_mid_vol_pc_1[j][0] / 100;
                            days[j] = days[j] / 365;
                        }
                        double NoOfNotionals = Convert.ToDouble(no_of_Fixings) * Convert.ToDouble(NotionalPerFix);
                        double CollarPremiumValue = 0.0;
                        double CollarPremiumORUStrikeUp = 0.0;
                        double CollarPremiumORUStrikeDown = 0.0;
                        double gamaPart1 = 0.0;
                        double vegaPart1 = 0.0;
                        double dblH = 0.01;
                        double[] volStrike1_H = new double[dtFixings.Rows.Count];
                        double[] volStrike2_H = new double[dtFixings.Rows.Count];
                        if (start)
                        {
                            // Long pricing for any of the three long product names; every other
                            // product type uses the short functions.
                            if (ProductType.ToUpper() == ("COLLAR (LONG)").ToUpper() || ProductType.ToUpper() == ("FX OTC COLLAR LONG").ToUpper() || ProductType.ToUpper() == ("FX COLLAR (LONG)").ToUpper())
                            {

                                // Premium at the market spot with both given strikes, averaged
                                // over total notional by getPremium.
                                CollarPremiumValue = getPremium(assetPair, notionalCurrency, premiumCurrency, Convert.ToDouble(lowerStrike), Convert.ToDouble(upperStrike), Convert.ToDouble(spot), ebandvolStrike1, ebandvolStrike2, volStrike1, volStrike2, days, Convert.ToDouble(NotionalPerFix), NoOfNotionals, dtFixings.Rows.Count);
                                CollarPremiumORUStrikeUp = getPremium(assetPair, notionalCurrency, premiumCurrency, Convert.ToDouble(lowerStrike), Convert.ToDouble(upperStrike), Convert.ToDouble(spot) * (1.01), ebandvolStrike1, ebandvolStrike2, volStrike1, volStrike2, days, Convert.ToDouble(NotionalPerFix), NoOfNotionals, dtFixings.Rows.Count);
                                CollarPremiumORUStrikeDown = getPremium(assetPair, notionalCurrency, premiumCurrency, Convert.ToDouble(lowerStrike), Convert.ToDouble(upperStrike), Convert.ToDouble(spot) * (0.99), ebandvolStrike1, ebandvolStrike2, volStrike1, volStrike2, days, Convert.ToDouble(NotionalPerFix), NoOfNotionals, dtFixings.Rows.Count);
                                // Central difference over the ±1% spot bump, times 100. With spot
                                // 1.25 the denominator is 2 × 0.01 × 1.25 = 0.025, so gamaPart1 =
                                // 4000 × (up − down). The scale therefore depends on the spot
                                // level, unlike the back-solve's fixed 100.
                                gamaPart1 = ((CollarPremiumORUStrikeUp - CollarPremiumORUStrikeDown) * 100) / (2.00 * dblH * Convert.ToDouble(spot));

                                for (int idx = 0; idx < dtFixings.Rows.Count; idx++)
                                {
                                    volStrike1_H[idx] = volStrike1[idx] + dblH;
                                    volStrike2_H[idx] = volStrike2[idx] + dblH;
                                }



                                // Vega bump: both legs' vols are raised by 0.01 per fixing, with
                                // spot and strikes unchanged.
                                CollarPremiumORUStrikeUp = getPremium(assetPair, notionalCurrency, premiumCurrency, Convert.ToDouble(lowerStrike), Convert.ToDouble(upperStrike), Convert.ToDouble(spot), ebandvolStrike1, ebandvolStrike2, volStrike1_H, volStrike2_H, days, Convert.ToDouble(NotionalPerFix), NoOfNotionals, dtFixings.Rows.Count);

                                for (int idx = 0; idx < dtFixings.Rows.Count; idx++)
                                {
                                    volStrike1_H[idx] = volStrike1[idx] - dblH;
                                    volStrike2_H[idx] = volStrike2[idx] - dblH;
                                }
                                // Down bump with both legs' vols lowered by 0.01; vegaPart1 is the
                                // central difference over the 0.02 range.
                                CollarPremiumORUStrikeDown = getPremium(assetPair, notionalCurrency, premiumCurrency, Convert.ToDouble(lowerStrike), Convert.ToDouble(upperStrike), Convert.ToDouble(spot), ebandvolStrike1, ebandvolStrike2, volStrike1_H, volStrike2_H, days, Convert.ToDouble(NotionalPerFix), NoOfNotionals, dtFixings.Rows.Count);
                                vegaPart1 = (CollarPremiumORUStrikeUp - CollarPremiumORUStrikeDown) / (2.00 * dblH);
                                // Returns "premium;gamaPart1;vegaPart1", formatted with the
                                // current culture.
                                return (Convert.ToString(CollarPremiumValue)) + ";" + (Convert.ToString(gamaPart1)) + ";" + (Convert.ToString(vegaPart1));
                            }
                            else
                            // FX Collar (Short basis)
                            {
                                // Short collar: the same three premium evaluations and bumps,
                                // through getPremium1 (call minus put).
                                CollarPremiumValue = getPremium1(assetPair, notionalCurrency, premiumCurrency, Convert.ToDouble(lowerStrike), Convert.ToDouble(upperStrike), Convert.ToDouble(spot), ebandvolStrike1, ebandvolStrike2, volStrike1, volStrike2, days, Convert.ToDouble(NotionalPerFix), NoOfNotionals, dtFixings.Rows.Count);
                                CollarPremiumORUStrikeUp = getPremium1(assetPair, notionalCurrency, premiumCurrency, Convert.ToDouble(lowerStrike), Convert.ToDouble(upperStrike), Convert.ToDouble(spot) * (1.01), ebandvolStrike1, ebandvolStrike2, volStrike1, volStrike2, days, Convert.ToDouble(NotionalPerFix), NoOfNotionals, dtFixings.Rows.Count);
                                CollarPremiumORUStrikeDown = getPremium1(assetPair, notionalCurrency, premiumCurrency, Convert.ToDouble(lowerStrike), Convert.ToDouble(upperStrike), Convert.ToDouble(spot) * (0.99), ebandvolStrike1, ebandvolStrike2, volStrike1, volStrike2, days, Convert.ToDouble(NotionalPerFix), NoOfNotionals, dtFixings.Rows.Count);
                                gamaPart1 = ((CollarPremiumORUStrikeUp - CollarPremiumORUStrikeDown) * 100) / (2.00 * dblH * Convert.ToDouble(spot));

                                for (int idx = 0; idx < dtFixings.Rows.Count; idx++)
                                {
                                    volStrike1_H[idx] = volStrike1[idx] + dblH;
                                    volStrike2_H[idx] = volStrike2[idx] + dblH;
                                }

                                CollarPremiumORUStrikeUp = getPremium1(assetPair, notionalCurrency, premiumCurrency, Convert.ToDouble(lowerStrike), Convert.ToDouble(upperStrike), Convert.ToDouble(spot), ebandvolStrike1, ebandvolStrike2, volStrike1_H, volStrike2_H, days, Convert.ToDouble(NotionalPerFix), NoOfNotionals, dtFixings.Rows.Count);

                                for (int idx = 0; idx < dtFixings.Rows.Count; idx++)
                                {
                                    volStrike1_H[idx] = volStrike1[idx] - dblH;
                                    volStrike2_H[idx] = volStrike2[idx] - dblH;
                                }
                                CollarPremiumORUStrikeDown = getPremium1(assetPair, notionalCurrency, premiumCurrency, Convert.ToDouble(lowerStrike), Convert.ToDouble(upperStrike), Convert.ToDouble(spot), ebandvolStrike1, ebandvolStrike2, volStrike1_H, volStrike2_H, days, Convert.ToDouble(NotionalPerFix), NoOfNotionals, dtFixings.Rows.Count);
                                vegaPart1 = (CollarPremiumORUStrikeUp - CollarPremiumORUStrikeDown) / (2.00 * dblH);
                                // Same output format as the long branch, with the short-collar
                                // premium first.
                                return (Convert.ToString(CollarPremiumValue)) + ";" + (Convert.ToString(gamaPart1)) + ";" + (Convert.ToString(vegaPart1));
                            }
                        }
                    }
                }
                // Reached only when the fixing table is empty.
                return "";

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objBarrier = null;
            }
        }

        /// <summary>
        /// Sums CollarLong over the first Count fixings and divides by TotalNotional. Each leg is
        /// already multiplied by NotionalPerFix, so with 12 fixings and NotionalPerFix 1,000,000
        /// the sum is divided by 12,000,000, giving the mean per-unit premium. Every array must
        /// hold at least Count entries. A TotalNotional of zero yields an infinite or NaN double
        /// rather than an exception.
        /// </summary>
        public static double getPremium(string assetPair, string notionalCurrency, string premiumCurrency, double lowerStrike, double upperStrike, double spot, double[] rd, double[] rf, double[] volStrike1, double[] volStrike2, double[] days, double NotionalPerFix, double TotalNotional, int Count)
        {
            double price = 0.0;

            for (int k = 0; k < Count; k++)
            {
                price = price + CollarLong(assetPair, notionalCurrency, premiumCurrency, Convert.ToDouble(lowerStrike), Convert.ToDouble(upperStrike), Convert.ToDouble(spot), rd[k], rf[k], volStrike1[k], volStrike2[k], days[k], Convert.ToDouble(NotionalPerFix), TotalNotional);
            }
            // Division by the total notional turns the notional-weighted sum back into a per-unit
            // figure.
            price = (price) / TotalNotional;
            return price;
        }
        /// <summary>
        /// Counterpart of getPremium built on CollarShort. For identical inputs it returns exactly
        /// the negative of getPremium.
        /// </summary>
        public static double getPremium1(string assetPair, string notionalCurrency, string premiumCurrency, double lowerStrike, double upperStrike, double spot, double[] rd, double[] rf, double[] volStrike1, double[] volStrike2, double[] days, double NotionalPerFix, double TotalNotional, int Count)
        {
            double price = 0.0;

            for (int k = 0; k < Count; k++)
            {
                price = price + CollarShort(assetPair, notionalCurrency, premiumCurrency, Convert.ToDouble(lowerStrike), Convert.ToDouble(upperStrike), Convert.ToDouble(spot), rd[k], rf[k], volStrike1[k], volStrike2[k], days[k], Convert.ToDouble(NotionalPerFix), TotalNotional);
            }
            price = (price) / TotalNotional;
            return price;
        }
        /// <summary>
        /// Values one vanilla option with BlackscholesFunctions, passing tenor as both time
        /// arguments. It then converts the raw value according to which side of the pair the
        /// premium and notional currencies are on, and scales by NotionalPerFix. The pair is split
        /// on '-' and each side trimmed, so it needs a '-' for index 1.
        /// </summary>
        public static double getVanillaOption(string CallPut, double spot, double strike, double ir1, double ir2, double vol, double tenor, string currencypair, string notionalccy, string premiumccy, double NotionalPerFix)
        {
            double price = 0;
            double price_local = 0;
            BlackscholesFunctions BS = null;
            try
            {
                BS = new BlackscholesFunctions();
                // The match is exact and case-sensitive: only "Call" selects the call, and any
                // other text, including "call", prices a put.
                if (CallPut == "Call")
                {
                    price_local = BS.BSCall_2T(spot, ir1, ir2, vol, tenor, strike, tenor);
                }
                else
                {
                    price_local = BS.BSPut_2T(spot, ir1, ir2, vol, tenor, strike, tenor);
                }
                // Both currencies equal the left side of the pair: the raw value is divided by
                // spot. A raw 0.02 at spot 1.25 becomes 0.016.
                if (currencypair.Split('-')[0].Trim() == premiumccy && currencypair.Split('-')[0].Trim() == notionalccy)
                {
                    price = price_local / spot;
                }
                else if (currencypair.Split('-')[1].Trim() == premiumccy && currencypair.Split('-')[1].Trim() == notionalccy)
                {
                    // Both currencies equal the right side: the raw value is divided by the
                    // strike.
                    price = price_local / strike;
                }
                else if (currencypair.Split('-')[0].Trim() == premiumccy && currencypair.Split('-')[1].Trim() == notionalccy)
                {
                    // Premium on the left and notional on the right: the raw value is divided by
                    // spot × strike.
                    price = price_local / (spot * strike);
                }
                else
                {
                    // Any other combination, including premium on the right and notional on the
                    // left, keeps the raw model value.
                    price = price_local;
                }

                // Scales to one fixing's notional: 0.016 × 1,000,000 = 16,000.
                price = price * NotionalPerFix;
                return price;
            }
            catch (Exception ex)
            {
                // Errors from the Black-Scholes helper go straight to the caller.
                throw ex;
            }
            finally
            {
                BS = null;
            }
        }
        /// <summary>
        /// Value of one fixing for the long collar: the lower-strike put at vol1 minus the
        /// upper-strike call at vol2. Both come from getVanillaOption with the same rates, tenor
        /// and NotionalPerFix.
        /// </summary>
        public static double CollarLong(string CcyPair, string notionalccy, string premiumccy, double LowerStrike, double UpperStrike, double spot, double ir1, double ir2, double vol1, double vol2, double tenor, double NotionalPerFix, double TotalNotional)
        {
            double price = 0;
            price = (getVanillaOption("Put", spot, LowerStrike, ir1, ir2, vol1, tenor, CcyPair, notionalccy, premiumccy, NotionalPerFix) - getVanillaOption("Call", spot, UpperStrike, ir1, ir2, vol2, tenor, CcyPair, notionalccy, premiumccy, NotionalPerFix));
            return price;
        }
        /// <summary>
        /// Value of one fixing for the short collar: the upper-strike call at vol2 minus the
        /// lower-strike put at vol1, the exact negative of CollarLong for identical inputs.
        /// </summary>
        public static double CollarShort(string CcyPair, string notionalccy, string premiumccy, double LowerStrike, double UpperStrike, double spot, double ir1, double ir2, double vol1, double vol2, double tenor, double NotionalPerFix, double TotalNotional)
        {
            double price = 0;
            price = (getVanillaOption("Call", spot, UpperStrike, ir1, ir2, vol2, tenor, CcyPair, notionalccy, premiumccy, NotionalPerFix) - getVanillaOption("Put", spot, LowerStrike, ir1, ir2, vol1, tenor, CcyPair, notionalccy, premiumccy, NotionalPerFix));
            return price;
        }
        /// <summary>
        /// Computes a value from |x| alone and then reflects it for negative x, so CND_original(−x)
        /// = 1 − CND_original(x). For x = 0, t is 1, the five-term polynomial sums to about 1.2533,
        /// and 1 / Math.Sqrt(6.2831853) is about 0.3989, so the result is about 1 − 0.5 = 0.5.
        /// </summary>
        public static double CND_original(double x)
        {
            double absX, Restult32;
            double t, D;

            double oneBysqrtwoZpi = 0.31938153, AA1 = -0.356563782, AA2 = 1.781477937, AA3 = -1.821255978, AA4 = 1.330274429;

            absX = Math.Abs(x);
            // t falls from 1 at x = 0 towards 0 as |x| grows, so the polynomial term shrinks and
            // the result tends to 1 for large positive x.
            t = 1.0 / (1.0 + 0.2316419 * absX);
            // 1 minus exp(−x²/2) / Math.Sqrt(6.2831853) times a fifth-degree polynomial in t,
            // using the coefficients declared above.
            Restult32 = 1.0 - 1.0 / (Math.Sqrt(6.2831853)) * Math.Exp(-1.0 * Math.Pow(absX, 2) / 2.0)
                        * (oneBysqrtwoZpi * t + AA1 * Math.Pow(t, 2) + AA2 * Math.Pow(t, 3) + AA3 * Math.Pow(t, 4) +
                           AA4 * Math.Pow(t, 5));
            // Reflection for negative inputs: x = −1 returns 1 minus the value computed for +1.
            if (x < 0)
            {
                Restult32 = 1.0 - Restult32;
            }

            return Restult32;
        }
        /// <summary>
        /// Converts a tenor code such as "2W" or "3M" into calendar days from currentDate, written
        /// to hardTenor. A code without a recognised letter leaves hardTenor unchanged, so both
        /// callers see 0.
        /// </summary>
        private void getHardTenor(string currentDate, string SoftTenorCode, ref double hardTenor)
        {
            DateTime dtToday = new DateTime();
            int n = 0;
            string interval = "";
            double id;
            // Bare numbers are read as days: "30" becomes "30D". A decimal such as "1.5" also
            // passes here but then fails the integer conversion below with FormatException.
            if (double.TryParse(SoftTenorCode, out id))
            {
                SoftTenorCode += "D";
            }

            // The pattern matches a single D, W, M or Y in either case anywhere in the code.
            if (Regex.IsMatch(SoftTenorCode, @"[w]|[W]|[d]|[D]|[m]|[M]|[y]|[Y]"))
            {
                // Takes the text before the first letter as n and the first letter found as the
                // unit. "2W3D" gives n = 2 and unit W, that is 14 days; the part after the first
                // letter does not count.
                n = Convert.ToInt32(Regex.Split(SoftTenorCode, @"[w]|[W]|[d]|[D]|[m]|[M]|[y]|[Y]")[0]);
                interval = Regex.Match(SoftTenorCode, @"[w]|[W]|[d]|[D]|[m]|[M]|[y]|[Y]").ToString();

                // Zero or negative counts throw. A leading minus such as "-3M" survives the
                // integer conversion and is caught here.
                if (n <= 0)
                    throw new Exception("Tenor value cannot be zero."); ;
                switch (interval.ToUpper())
                {
                    case ("D"):
                        {
                            // Day counts come straight back as n, since the difference is exactly
                            // n days.
                            dtToday = Convert.ToDateTime(currentDate).AddDays(n);
                            hardTenor = (dtToday - Convert.ToDateTime(currentDate)).Days;
                            break;
                        }
                    case ("W"):
                        {
                            // Weeks are 7n days: "2W" gives 14.
                            dtToday = Convert.ToDateTime(currentDate).AddDays(n * 7);
                            hardTenor = (dtToday - Convert.ToDateTime(currentDate)).Days;
                            break;
                        }
                    case ("M"):
                        {
                            // Months use AddMonths, so the count depends on the month lengths
                            // crossed, and AddMonths clamps to the last valid day of the target
                            // month.
                            dtToday = Convert.ToDateTime(currentDate).AddMonths(n);
                            hardTenor = (dtToday - Convert.ToDateTime(currentDate)).Days;
                            break;
                        }
                    case ("Y"):
                        {
                            // Years are 12n months, so a crossed leap day is counted: one year
                            // gives 365 or 366 days.
                            dtToday = Convert.ToDateTime(currentDate).AddMonths(n * 12);
                            hardTenor = (dtToday - Convert.ToDateTime(currentDate)).Days; ;
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Returns a new table with dt's schema, since Clone copies columns and constraints but no
        /// rows. It then imports a copy of each of dt's rows in order, so the result matches dt row
        /// for row and later changes to it leave dt untouched.
        /// </summary>
        private DataTable SelectTopDataRow(DataTable dt, int count)
        {
            DataTable newtable = dt.Clone();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                newtable.ImportRow(dt.Rows[i]);
            }
            return newtable;
        }

        
    }

    
}
