/*
 * Two pricers value a currency-pair accumulator position and return the value as text, and a third
 * method passes publish-matrix input on to a builder. Both pricers first turn a soft tenor code
 * into a day count and get a maturity date. They then build schedule tables and load a volatility
 * table and per-pillar domestic and foreign rates for the pair. The vanna-volga pricer
 * interpolates vols and rates at each fixing and adds a vanna-volga adjustment to two barrier
 * premiums. The Dupire pricer hands the whole vol table to a Dupire routine for each fixing. Each
 * pricer adds accumulatedAmount to its sum of fixing values, returns an empty string when the
 * accumulator schedule has no rows, and rethrows any failure as a plain Exception that keeps only
 * the message.
 */
using System;
using System.Text.RegularExpressions;
using System.Data;
using System.Text;
using PelroRio.Services.ScheduleGeneration;
using PelroRio.DataContract.ScheduleGeneration;
using PelroRio.NDLib.Core.Com;
using PelroRio.Service.PremiumCalculations.ServiceFunctions;
using PelroRio.NDLib.Core.ExtendedMethods;

namespace PelroRio.Service.PremiumCalculations
{
    /// <summary>
    /// Implements the <see cref="PelroRio.Service.PremiumCalculations.IPremiumCalculations" />
    /// </summary>
    /// <seealso cref="PelroRio.Service.PremiumCalculations.IPremiumCalculations" />
    public partial class PremiumCalculations : IPremiumCalculations
    {
        #region Vanna Volga Pricer

        /// <summary>
        /// FXFPs the vanna volga pricer.
        /// </summary>
        /// <param name="SoftTenorCode">The soft tenor code.</param>
        /// <param name="currentDate">The current date.</param>
        /// <param name="assetPair">The asset pair.</param>
        /// <param name="buySell">The buy sell.</param>
        /// <param name="conversionRate">The conversion rate.</param>
        /// <param name="referenceRate">The reference rate.</param>
        /// <param name="returnRate">The return rate.</param>
        /// <param name="barrierRate">The barrier rate.</param>
        /// <param name="fixingAmountA">The fixing amount a.</param>
        /// <param name="fixingAmountB">The fixing amount b.</param>
        /// <param name="settlementFrequency">The settlement frequency.</param>
        /// <param name="fixingFrequency">The fixing frequency.</param>
        /// <param name="investmentCurrency">The investment currency.</param>
        /// <param name="yearBasis">The year basis.</param>
        /// <param name="ParValue">The par value.</param>
        /// <param name="outstandingNotional">The outstanding notional.</param>
        /// <param name="EntityID">The entity identifier.</param>
        /// <param name="accumulatedAmount">The accumulated amount.</param>
        /// <returns>System.String.</returns>
        /// <exception cref="System.Exception">
        /// Tenor value cannot be zero.
        /// </exception>
        public string FXFPVannaVolgaPricer(string SoftTenorCode, string currentDate, string assetPair, string buySell, string conversionRate,
            string referenceRate, string returnRate, string barrierRate, string fixingAmountA, string fixingAmountB, string settlementFrequency, string fixingFrequency,
            string investmentCurrency, string yearBasis, string ParValue, string outstandingNotional, string EntityID, string accumulatedAmount)
        {
            // tenor is the integer count written before the unit letter. dTenor is the
            // calendar-day span that this count covers from currentDate, and it stays 0 when the
            // code holds no unit letter.
            int tenor = 0;
            double temp_tenor = 0;
            double dTenor = 0; //In days
            // A purely numeric code is read as days, so "30" becomes "30D". A code such as "1.5"
            // also passes this check, but Convert.ToInt32 below then fails on "1.5" with a
            // FormatException.
            if (double.TryParse(SoftTenorCode, out temp_tenor))
            {
                SoftTenorCode = SoftTenorCode + "D";
            }
            // Each character class matches one unit letter in either case. Split's element 0 is
            // the text before the first such letter, so "3M" gives a count of 3 and "12w" gives
            // 12.
            if (Regex.IsMatch(SoftTenorCode, @"[w]|[W]|[d]|[D]|[m]|[M]|[y]|[Y]"))
            {
                tenor = Convert.ToInt32(System.Text.RegularExpressions.Regex.Split(SoftTenorCode, @"[w]|[W]|[d]|[D]|[m]|[M]|[y]|[Y]")[0]);

                // Match returns the first unit letter found, and ToUpper in the switch makes the
                // case branches case-insensitive.
                string sPeriod = Regex.Match(SoftTenorCode, @"[w]|[W]|[d]|[D]|[m]|[M]|[y]|[Y]").ToString();

                // The check rejects negative counts as well as zero, even though the message names
                // only zero.
                if (tenor <= 0)
                {
                    throw new Exception("Tenor value cannot be zero.");
                }
                // Each branch takes the real date difference from currentDate, so month and year
                // tenors follow calendar lengths. AddMonths clamps to the last day of a shorter
                // month, so "1M" counted from a 31st can be fewer than 31 days.
                switch (sPeriod.ToUpper())
                {
                    case "D":
                        dTenor = (Convert.ToDateTime(currentDate).AddDays(tenor) - Convert.ToDateTime(currentDate)).Days;
                        break;
                    case "W":
                        // Weeks are seven days each, so "2W" gives 14.
                        dTenor = (Convert.ToDateTime(currentDate).AddDays(tenor * 7) - Convert.ToDateTime(currentDate)).Days;
                        break;
                    case "M":
                        dTenor = (Convert.ToDateTime(currentDate).AddMonths(tenor) - Convert.ToDateTime(currentDate)).Days;
                        break;
                    case "Y":
                        // Years are counted as 12 months each, so "1Y" gives 365 or 366 depending
                        // on whether a 29 February falls inside the span.
                        dTenor = (Convert.ToDateTime(currentDate).AddMonths(tenor * 12) - Convert.ToDateTime(currentDate)).Days;
                        break;
                }
            }

            DateTime currnt_dt = Convert.ToDateTime(currentDate);
            // The day count goes to the schedule helper as text along with the investment
            // currency, and the result must parse as a DateTime.
            var maturityDate = Convert.ToDateTime(oScheduleGeneration.GetMaturityForGivenTenor(currentDate, dTenor.ToString(), investmentCurrency));

            // The returned CSV is split on ';' below. Field 0 is used as the start date and field
            // 2 as the end date.
            var sSchedule = oDBFunctions.GenerateScheduleCSV(currentDate, maturityDate.ToString(), settlementFrequency, fixingFrequency, investmentCurrency, investmentCurrency, investmentCurrency);
            var dtSchedule = new DataTable();
            var Vanna_Volga_Obj = new vanna_volga_functions();
            double dYearBasic = 0;
            bool B_Valid = false;
            // This label is passed to the accumulator schedule builder to select the instrument
            // type.
            string Instrument = "ACCUMULATOR";

            double m = 0;
            double res = 0;
            string strFinalData = null;
            var dtActiveDaysSch = new DataTable();
            int j = 0;
            double dblAmt = 0;
            double dblNumDays = 0;
            var dtSchOutstand = new DataTable();
            double dblouts = 0, dblouts_amt = 0;

            try
            {
                // dYearBasic turns fixing day counts into year fractions. When yearBasis is empty
                // it defaults to 245, so 49 fixing days become 0.2 years.
                if (!string.IsNullOrEmpty(yearBasis))
                {
                    dYearBasic = Convert.ToDouble(yearBasis);
                }
                else
                {
                    dYearBasic = 245;
                    
                }
                // T+3 dates are derived from fields 0 and 2 of the schedule CSV, and each result
                // must parse as a DateTime or the catch below rethrows.
                var tPlus3_SettleDate = Convert.ToDateTime(oScheduleGeneration.GetTPlus3Date(sSchedule.Split(Convert.ToChar(";"))[0], investmentCurrency));
                var tPlus3_MaturityDate = Convert.ToDateTime(oScheduleGeneration.GetTPlus3Date(sSchedule.Split(Convert.ToChar(";"))[2], investmentCurrency));
                // A second schedule spans the same start and end dates but uses
                // settlementFrequency for both frequency arguments, so its rows follow settlement
                // periods.
                string strSchedule = oDBFunctions.GenerateScheduleCSV(sSchedule.Split(Convert.ToChar(";"))[0],
                    sSchedule.Split(Convert.ToChar(";"))[2], settlementFrequency, settlementFrequency, investmentCurrency, investmentCurrency, investmentCurrency);

                DataTable Dt_Act_schedule = (oScheduleGeneration.GenerateScheduleFromCSV(strSchedule)).ToDataTable<ScheduleText>();
                // The settlement-period schedule is passed through GetAccumulatorMTMSchedule with
                // currentDate. Its FixingDate, StartDate and EndDate columns are walked in step
                // with the fixings below.
                Dt_Act_schedule = oScheduleFunctions.GetAccumulatorMTMSchedule(Dt_Act_schedule, Convert.ToDateTime(Core_Date.PelroRioDate(currentDate)));
                // dtSchedule is the fixing table that drives pricing, and each row must carry
                // FixingDays, FixingDate and SettlementDate.
                dtSchedule = oScheduleFunctions.GetFXFPAccumulatorSchedule(sSchedule, Convert.ToDateTime(Core_Date.PelroRioDate(currentDate)), Instrument, buySell, 1, 0, "N", 0);
                // dtSch is the raw schedule from the first CSV and is used only to count rows that
                // share a settlement date.
                var dtSch = (oScheduleGeneration.GenerateScheduleFromCSV(sSchedule)).ToDataTable<ScheduleText>();
                // The outstandingNotional parameter is overwritten with fixingAmountB times the
                // fixing count, for example 1,000,000 × 20 = 20,000,000.
                outstandingNotional = (Convert.ToDouble(fixingAmountB) * dtSchedule.Rows.Count).ToString();
                // dblouts starts at ParValue and is reduced at each matched fixing below.
                dblouts = Convert.ToDouble(ParValue);
              
                // With no fixings the method skips all pricing and returns an empty string instead
                // of a number.
                if (dtSchedule.Rows.Count > 0)
                {
                    B_Valid = true;


                    // Each vol row is one pillar, with Maturity in days and ATM, 25-delta put and
                    // 25-delta call vols in percent, since the interpolated values are divided by
                    // 100 below.
                    DataTable Dt_Act_vols = oDBFunctions.GetFXVolFromDB(assetPair);
                    var atm_vol = new double[Dt_Act_vols.Rows.Count];
                    var _25_deltaPut = new double[Dt_Act_vols.Rows.Count];
                    var _25_deltaCall = new double[Dt_Act_vols.Rows.Count];
                    var days_Tenor = new int[Dt_Act_vols.Rows.Count];

                    // These arrays are parallel and indexed by pillar in database row order. The
                    // pillar order is the x-grid that spline receives.
                    for (int i = 0; i < Dt_Act_vols.Rows.Count; i++)
                    {
                        atm_vol[i] = Convert.ToDouble(Dt_Act_vols.Rows[i]["ATM Vol"]);
                        _25_deltaPut[i] = Convert.ToDouble(Dt_Act_vols.Rows[i]["25 Delta Put"]);
                        _25_deltaCall[i] = Convert.ToDouble(Dt_Act_vols.Rows[i]["25 Delta Call"]);
                        days_Tenor[i] = Convert.ToInt32(Dt_Act_vols.Rows[i]["Maturity"]);
                    }
                   

                    var rate_domestic = new double[Dt_Act_vols.Rows.Count];
                    var rate_foreign = new double[Dt_Act_vols.Rows.Count];

                    // The foreign rate comes from the left asset of the pair and the domestic rate
                    // from the right asset, each taken at the pillar's maturity so the rates share
                    // the vol x-grid.
                    for (int n = 0; n < days_Tenor.Length; n++)
                    {
                        rate_foreign[n] = oMarketDataFunctions.GetFXInterestRate(days_Tenor[n], oAssetFunctions.GetLeftAsset(assetPair));
                        rate_domestic[n] = oMarketDataFunctions.GetFXInterestRate(days_Tenor[n], oAssetFunctions.GetRightAsset(assetPair));
                    }

                    var dfs = new double[dtSchedule.Rows.Count];
                    var strike_atm = new double[dtSchedule.Rows.Count];
                    var strike_put25 = new double[dtSchedule.Rows.Count];
                    var strike_call25 = new double[dtSchedule.Rows.Count];
                    var domestic_rate = new double[dtSchedule.Rows.Count];
                    var foreign_rate = new double[dtSchedule.Rows.Count];

                    int count = days_Tenor.Length;

                    // For each fixing, dfs holds the year fraction FixingDays / dYearBasic, for
                    // example 90 / 245 ≈ 0.367. Each curve is interpolated at FixingDays and
                    // divided by 100, so an ATM value of 10.5 becomes 0.105.
                    for (int i = 0; i < dtSchedule.Rows.Count; i++)
                    {
                        dfs[i] = Convert.ToDouble(dtSchedule.Rows[i]["FixingDays"]) / Convert.ToDouble(dYearBasic);
                        strike_atm[i] = Vanna_Volga_Obj.spline(days_Tenor, atm_vol, count, Convert.ToDouble(dtSchedule.Rows[i]["FixingDays"]), dtSchedule.Rows.Count) / 100;
                        strike_put25[i] = Vanna_Volga_Obj.spline(days_Tenor, _25_deltaPut, count, Convert.ToDouble(dtSchedule.Rows[i]["FixingDays"]), dtSchedule.Rows.Count) / 100;
                        strike_call25[i] = Vanna_Volga_Obj.spline(days_Tenor, _25_deltaCall, count, Convert.ToDouble(dtSchedule.Rows[i]["FixingDays"]), dtSchedule.Rows.Count) / 100;
                        domestic_rate[i] = Vanna_Volga_Obj.spline(days_Tenor, rate_domestic, count, Convert.ToDouble(dtSchedule.Rows[i]["FixingDays"]), dtSchedule.Rows.Count) / 100;
                        foreign_rate[i] = Vanna_Volga_Obj.spline(days_Tenor, rate_foreign, count, Convert.ToDouble(dtSchedule.Rows[i]["FixingDays"]), dtSchedule.Rows.Count) / 100;
                    }

                    // B_Valid was set true above and is never changed, so this block runs whenever
                    // there is at least one fixing.
                    if (B_Valid)
                    {
                        for (int l = 0; l < dtSchedule.Rows.Count; l++)
                        {
                            // The forward is the spot multiplied by exp((rd − rf) · T). For
                            // example, S = 1.10, rd = 0.03, rf = 0.02 and T = 0.5 give 1.10 ·
                            // e^0.005 ≈ 1.1055.
                            var forward = (Convert.ToDouble(referenceRate) * Math.Exp(((domestic_rate[l]) - (foreign_rate[l])) * dfs[l]));
                            double strike_prem25_put = 0;
                            // The put-side strike is the spot multiplied by exp((rd − rf + σ²/2) ·
                            // T + normsinv(0.25 · e^(rf·T)) · σ · √T), where σ is the interpolated
                            // 25-delta put vol.
                            strike_prem25_put = Convert.ToDouble(referenceRate) * Math.Exp((domestic_rate[l] - foreign_rate[l] + (Math.Pow(strike_put25[l], 2) / 2)) * dfs[l]
                            + Vanna_Volga_Obj.normsinv(0.25 * Math.Exp(foreign_rate[l] * dfs[l])) * strike_put25[l] * Math.Pow(dfs[l], 0.5));
                            double strike_prem25_call = 0;
                            // The call-side strike uses the same formula with the 25-delta call
                            // vol but subtracts the normsinv term instead of adding it.
                            strike_prem25_call = Convert.ToDouble(referenceRate) * Math.Exp((domestic_rate[l] - foreign_rate[l] + (Math.Pow(strike_call25[l], 2) / 2)) * dfs[l]
                            - Vanna_Volga_Obj.normsinv(0.25 * Math.Exp(foreign_rate[l] * dfs[l])) * strike_call25[l] * Math.Pow(dfs[l], 0.5));

                            var fwd = Convert.ToDouble(referenceRate) * Math.Exp(((domestic_rate[l]) - (foreign_rate[l])) * dfs[l]);
                            double atmCall = 0, atmPut = 0, Put_25_option = 0, Call_25_option = 0;
                            // premium takes the type, spot, rd, rf, strike, year fraction,
                            // volatility, barrier, rebate and a flag, in that order. The first two
                            // calls use the put-side strike with the ATM vol and then the 25-put
                            // vol. The last two use the call-side strike with the ATM vol and then
                            // the 25-call vol.
                            atmPut = Vanna_Volga_Obj.premium("Vanilla Put", Convert.ToDouble(referenceRate), domestic_rate[l], foreign_rate[l], strike_prem25_put, dfs[l], strike_atm[l], Convert.ToDouble(barrierRate), 0, "");
                            atmCall = Vanna_Volga_Obj.premium("Vanilla Put", Convert.ToDouble(referenceRate), domestic_rate[l], foreign_rate[l], strike_prem25_put, dfs[l], strike_put25[l], Convert.ToDouble(barrierRate), 0, "");
                            Put_25_option = Vanna_Volga_Obj.premium("Vanilla Call", Convert.ToDouble(referenceRate), domestic_rate[l], foreign_rate[l], strike_prem25_call, dfs[l], strike_atm[l], Convert.ToDouble(barrierRate), 0, "");
                            Call_25_option = Vanna_Volga_Obj.premium("Vanilla Call", Convert.ToDouble(referenceRate), domestic_rate[l], foreign_rate[l], strike_prem25_call, dfs[l], strike_call25[l], Convert.ToDouble(barrierRate), 0, "");

                            var yan_25p = 0.0;
                            var yan_25c = 0.0;
                            double volga_25p = 0, volga_atm = 0, volga_25c = 0;
                            // Vanna values are multiplied by 100 and volga values by 10,000 here
                            // and in the barrier sensitivities below, so the ratios taken later
                            // use the same units on both sides.
                            yan_25p = 100 * (Vanna_Volga_Obj.vanna("Vanilla Put", Convert.ToDouble(referenceRate), domestic_rate[l], foreign_rate[l], strike_prem25_put, dfs[l], strike_put25[l], Convert.ToDouble(barrierRate), 0, ""));
                            volga_25p = 10000 * (Vanna_Volga_Obj.volga("Vanilla Put", Convert.ToDouble(referenceRate), domestic_rate[l], foreign_rate[l], strike_prem25_put, dfs[l], strike_put25[l], Convert.ToDouble(barrierRate), 0, ""));
                            var vega_25p = Vanna_Volga_Obj.vanna("Vanilla Put", Convert.ToDouble(referenceRate), domestic_rate[l], foreign_rate[l], strike_prem25_put, dfs[l], strike_atm[l], Convert.ToDouble(barrierRate), 0, "");
                            var volga_atm2 = Vanna_Volga_Obj.volga("Vanilla Put", Convert.ToDouble(referenceRate), domestic_rate[l], foreign_rate[l], strike_prem25_put, dfs[l], strike_atm[l], Convert.ToDouble(barrierRate), 0, "");
                            var vega_25c = Vanna_Volga_Obj.vanna("Vanilla Call", Convert.ToDouble(referenceRate), domestic_rate[l], foreign_rate[l], strike_prem25_call, dfs[l], strike_atm[l], Convert.ToDouble(barrierRate), 0, "");
                            var volga_atm3 = Vanna_Volga_Obj.volga("Vanilla Call", Convert.ToDouble(referenceRate), domestic_rate[l], foreign_rate[l], strike_prem25_call, dfs[l], strike_atm[l], Convert.ToDouble(barrierRate), 0, "");
                            yan_25c = 100 * (Vanna_Volga_Obj.vanna("Vanilla Call", Convert.ToDouble(referenceRate), domestic_rate[l], foreign_rate[l], strike_prem25_call, dfs[l], strike_call25[l], Convert.ToDouble(barrierRate), 0, ""));
                            volga_25c = 10000 * (Vanna_Volga_Obj.volga("Vanilla Call", Convert.ToDouble(referenceRate), domestic_rate[l], foreign_rate[l], strike_prem25_call, dfs[l], strike_call25[l], Convert.ToDouble(barrierRate), 0, ""));
                            var markups1 = 0.0;
                            var markups2 = 0.0;
                            var markups3 = 0.0;
                            var markups4 = 0.0;
                            // markups1 is (Call_25_option − atmCall) − (Put_25_option − atmPut).
                            // markups2 is the half-sum of the call pair minus the half-sum of the
                            // put pair. markups3 and markups4 are later used as divisors. Because
                            // this is double arithmetic, a zero value yields infinity or NaN
                            // rather than an exception.
                            markups1 = Call_25_option - atmCall - ((Put_25_option - atmPut));
                            markups2 = 0.5 * (Call_25_option + atmCall) - ((Put_25_option + atmPut) * 0.5);
                            markups3 = yan_25c - yan_25p;
                            markups4 = 0.5 * (volga_25c + volga_25p);
                            var weight_RUAOC = 0.0;
                            var weight_SUAOP = 0.0;
                            // Barrier weights for the two legs. Both use a rebate argument of 25%
                            // of the reference rate.
                            weight_RUAOC = Vanna_Volga_Obj.weight("Reverse UAOC", Convert.ToDouble(referenceRate), Convert.ToDouble(barrierRate), 1,
                                dfs[l], domestic_rate[l], foreign_rate[l], strike_atm[l], Convert.ToDouble(referenceRate) * 0.25, "RHC");

                            // This call passes the same arguments as the Reverse UAOC weight and
                            // differs only in the type string.
                            weight_SUAOP = Vanna_Volga_Obj.weight("Standard UAOP", Convert.ToDouble(referenceRate), Convert.ToDouble(barrierRate), 1,
                                dfs[l], domestic_rate[l], foreign_rate[l], strike_atm[l], Convert.ToDouble(referenceRate) * 0.25, "RHC");
                            var vanna_RUAOC = 0.0;
                            var volga_RUAOC = 0.0;
                            var vanna_SUAOP = 0.0;
                            var volga_SUAOP = 0.0;
                            // Each leg's vanna and volga use conversionRate as the strike, the ATM
                            // vol, the barrier, and a rebate of 25% of the reference rate. They
                            // use the same 100 and 10,000 scaling as the vanilla figures they are
                            // divided by.
                            vanna_RUAOC = 100 * Vanna_Volga_Obj.vanna("Reverse UAOC", Convert.ToDouble(referenceRate), domestic_rate[l], foreign_rate[l],
                                Convert.ToDouble(conversionRate), dfs[l], strike_atm[l], Convert.ToDouble(barrierRate), Convert.ToDouble(referenceRate) * 0.25, "");
                            volga_RUAOC = 10000 * Vanna_Volga_Obj.volga("Reverse UAOC", Convert.ToDouble(referenceRate), domestic_rate[l], foreign_rate[l],
                                Convert.ToDouble(conversionRate), dfs[l], strike_atm[l], Convert.ToDouble(barrierRate), Convert.ToDouble(referenceRate) * 0.25, "");
                            vanna_SUAOP = 100 * Vanna_Volga_Obj.vanna("Standard UAOP", Convert.ToDouble(referenceRate), domestic_rate[l], foreign_rate[l],
                                Convert.ToDouble(conversionRate), dfs[l], strike_atm[l], Convert.ToDouble(barrierRate), Convert.ToDouble(referenceRate) * 0.25, "");
                            volga_SUAOP = 10000 * Vanna_Volga_Obj.volga("Standard UAOP", Convert.ToDouble(referenceRate), domestic_rate[l], foreign_rate[l],
                                Convert.ToDouble(conversionRate), dfs[l], strike_atm[l], Convert.ToDouble(barrierRate), Convert.ToDouble(referenceRate) * 0.25, "");
                            // The single bump size 0.01 is applied both to the spot and to the ATM
                            // vol in the finite differences below.
                            var dReferenceRatevech = 0.01;
                            // This is a four-point cross difference of SBinaryBarrier with
                            // selector 2, bumped in both spot and vol: [f(S+h,σ+h) − f(S+h,σ−h) −
                            // f(S−h,σ+h) + f(S−h,σ−h)] / 0.04. The rate arguments are rd and the
                            // carry rd − rf, and the time is FixingDays / dYearBasic.
                            var delS1_Qua_RUAOC = (oPricingFunctions.SBinaryBarrier(2, Convert.ToDouble(referenceRate) + dReferenceRatevech, Convert.ToDouble(conversionRate),
                                Convert.ToDouble(barrierRate), 1, Convert.ToDouble(dtSchedule.Rows[l]["FixingDays"]) / Convert.ToDouble(dYearBasic), domestic_rate[l], domestic_rate[l] - foreign_rate[l], strike_atm[l] + dReferenceRatevech, -1, 0) - oPricingFunctions.SBinaryBarrier(2, Convert.ToDouble(referenceRate) +
                                dReferenceRatevech, Convert.ToDouble(conversionRate), Convert.ToDouble(barrierRate), 1, Convert.ToDouble(dtSchedule.Rows[l]["FixingDays"]) / Convert.ToDouble(dYearBasic), domestic_rate[l], domestic_rate[l] - foreign_rate[l], strike_atm[l] - dReferenceRatevech, -1, 0) - oPricingFunctions.SBinaryBarrier(2, Convert.ToDouble(referenceRate) -
                                dReferenceRatevech, Convert.ToDouble(conversionRate), Convert.ToDouble(barrierRate), 1, Convert.ToDouble(dtSchedule.Rows[l]["FixingDays"]) / Convert.ToDouble(dYearBasic), domestic_rate[l], domestic_rate[l] - foreign_rate[l], strike_atm[l] + dReferenceRatevech, -1, 0) + oPricingFunctions.SBinaryBarrier(2, Convert.ToDouble(referenceRate) -
                                dReferenceRatevech, Convert.ToDouble(conversionRate), Convert.ToDouble(barrierRate), 1, Convert.ToDouble(dtSchedule.Rows[l]["FixingDays"]) / Convert.ToDouble(dYearBasic), domestic_rate[l], domestic_rate[l] - foreign_rate[l], strike_atm[l] - dReferenceRatevech, -1, 0)) / (0.02 * 2);

                            // The stencil is the same as above with selector 10. One term writes
                            // the literal 0.01, which equals dReferenceRatevech.
                            var delS1S2_Vega_RUAOC = (oPricingFunctions.SBinaryBarrier(10, Convert.ToDouble(referenceRate) + dReferenceRatevech, Convert.ToDouble(conversionRate),
                                Convert.ToDouble(barrierRate), 1, Convert.ToDouble(dtSchedule.Rows[l]["FixingDays"]) / Convert.ToDouble(dYearBasic), domestic_rate[l], domestic_rate[l] - foreign_rate[l], strike_atm[l] + 0.01, -1, 0) - oPricingFunctions.SBinaryBarrier(10, Convert.ToDouble(referenceRate) +
                                dReferenceRatevech, Convert.ToDouble(conversionRate), Convert.ToDouble(barrierRate), 1, Convert.ToDouble(dtSchedule.Rows[l]["FixingDays"]) / Convert.ToDouble(dYearBasic), domestic_rate[l], domestic_rate[l] - foreign_rate[l], strike_atm[l] - dReferenceRatevech, -1, 0) - oPricingFunctions.SBinaryBarrier(10, Convert.ToDouble(referenceRate) -
                                dReferenceRatevech, Convert.ToDouble(conversionRate), Convert.ToDouble(barrierRate), 1, Convert.ToDouble(dtSchedule.Rows[l]["FixingDays"]) / Convert.ToDouble(dYearBasic), domestic_rate[l], domestic_rate[l] - foreign_rate[l], strike_atm[l] + dReferenceRatevech, -1, 0) + oPricingFunctions.SBinaryBarrier(10, Convert.ToDouble(referenceRate) -
                                dReferenceRatevech, Convert.ToDouble(conversionRate), Convert.ToDouble(barrierRate), 1, Convert.ToDouble(dtSchedule.Rows[l]["FixingDays"]) / Convert.ToDouble(dYearBasic), domestic_rate[l], domestic_rate[l] - foreign_rate[l], strike_atm[l] - dReferenceRatevech, -1, 0)) / (0.02 * 2);

                            // This is a second difference in vol alone at the unbumped spot:
                            // [f(σ+h) − 2f(σ) + f(σ−h)] / 4 with selector 2.
                            var delS1_double_RUAOC = (oPricingFunctions.SBinaryBarrier(2, Convert.ToDouble(referenceRate), Convert.ToDouble(conversionRate), Convert.ToDouble(barrierRate), 1,
                                Convert.ToDouble(dtSchedule.Rows[l]["FixingDays"]) / Convert.ToDouble(dYearBasic), domestic_rate[l], domestic_rate[l] - foreign_rate[l], strike_atm[l] + dReferenceRatevech, -1, 0) - (2 * oPricingFunctions.SBinaryBarrier(2, Convert.ToDouble(referenceRate), Convert.ToDouble(conversionRate), Convert.ToDouble(barrierRate),
                                1, Convert.ToDouble(dtSchedule.Rows[l]["FixingDays"]) / Convert.ToDouble(dYearBasic), domestic_rate[l], domestic_rate[l] - foreign_rate[l], strike_atm[l], -1, 0)) + (oPricingFunctions.SBinaryBarrier(2, Convert.ToDouble(referenceRate), Convert.ToDouble(conversionRate), Convert.ToDouble(barrierRate), 1,
                                Convert.ToDouble(dtSchedule.Rows[l]["FixingDays"]) / Convert.ToDouble(dYearBasic), domestic_rate[l], domestic_rate[l] - foreign_rate[l], strike_atm[l] - dReferenceRatevech, -1, 0))) / 4;

                            // This is the same vol-only second difference with selector 10.
                            var delS1delS2_Vega2_RUAOC = (oPricingFunctions.SBinaryBarrier(10, Convert.ToDouble(referenceRate), Convert.ToDouble(conversionRate), Convert.ToDouble(barrierRate), 1,
                                Convert.ToDouble(dtSchedule.Rows[l]["FixingDays"]) / Convert.ToDouble(dYearBasic), domestic_rate[l], domestic_rate[l] - foreign_rate[l], strike_atm[l] + dReferenceRatevech, -1, 0) - (2 * oPricingFunctions.SBinaryBarrier(10, Convert.ToDouble(referenceRate), Convert.ToDouble(conversionRate), Convert.ToDouble(barrierRate),
                                1, Convert.ToDouble(dtSchedule.Rows[l]["FixingDays"]) / Convert.ToDouble(dYearBasic), domestic_rate[l], domestic_rate[l] - foreign_rate[l], strike_atm[l], -1, 0)) + (oPricingFunctions.SBinaryBarrier(10, Convert.ToDouble(referenceRate), Convert.ToDouble(conversionRate), Convert.ToDouble(barrierRate), 1,
                                Convert.ToDouble(dtSchedule.Rows[l]["FixingDays"]) / Convert.ToDouble(dYearBasic), domestic_rate[l], domestic_rate[l] - foreign_rate[l], strike_atm[l] - dReferenceRatevech, -1, 0)))
                                                                / 4;


                            // The adjustment for the Reverse UAOC leg is weight · (vanna /
                            // markups3 · markups1 + volga / markups4 · markups2). For example,
                            // vanna 2 / 4 · 0.01 = 0.005 and volga 3 / 6 · 0.02 = 0.01 give a
                            // total of 0.015, and a weight of 0.8 makes it 0.012.
                            var plusRUAOC = vanna_RUAOC / markups3;
                            var plusSUAOP = volga_RUAOC / markups4;
                            var plusRUAOC_Vega = plusRUAOC * markups1;
                            var plusSUAOP_Vega = plusSUAOP * markups2;
                            var plusRUAOC_Total = plusRUAOC_Vega + plusSUAOP_Vega;
                            var RR_Short_RUAOC = weight_RUAOC * plusRUAOC_Total;

                            // The Standard UAOP adjustment follows the same pattern, using that
                            // leg's own vanna and volga and its own weight.
                            var plusRUAOC_Vega2 = vanna_SUAOP / markups3;
                            var plusSUAOP_Vega2 = volga_SUAOP / markups4;
                            var plusRUAOC_Vega_Vol = plusRUAOC_Vega2 * markups1;
                            var plusSUAOP_Vega_Vol = plusSUAOP_Vega2 * markups2;
                            var plusRUAOC_Total_Vol2 = plusRUAOC_Vega_Vol + plusSUAOP_Vega_Vol;
                            var RR_Short_SUAOP = weight_SUAOP * plusRUAOC_Total_Vol2;

                            // The finite-difference sensitivities above are combined with the
                            // markups in the same ratio-and-multiply pattern.
                            var deltaS = delS1_Qua_RUAOC / markups3;
                            var deltaVol = delS1_double_RUAOC / markups4;
                            var delta_Vega = deltaS * markups1;
                            var vega_vol = deltaVol * markups2;
                            var delta_Vega_vol = delta_Vega + vega_vol;

                            var delta_S = delS1S2_Vega_RUAOC / markups3;
                            var delta_Vol = delS1delS2_Vega2_RUAOC / markups4;
                            var delta_Vega_S = delta_S * markups1;
                            var delta_Vega_V = delta_Vol * markups2;
                            var delta_Vega_Tot_Vol = delta_Vega_S + delta_Vega_V;

                            // Each fixing adds (Reverse UAOC premium + its adjustment) ×
                            // fixingAmountB − (Standard UAOP premium + its adjustment) ×
                            // fixingAmountA. For example, 0.032 × 1,000,000 − 0.018 × 2,000,000 =
                            // −4,000.
                            m = m + (Vanna_Volga_Obj.premium("Reverse UAOC", Convert.ToDouble(referenceRate), domestic_rate[l], foreign_rate[l], Convert.ToDouble(conversionRate), Convert.ToDouble(dtSchedule.Rows[l]["FixingDays"]) / Convert.ToDouble(dYearBasic), strike_atm[l], Convert.ToDouble(barrierRate), 0.25 * Convert.ToDouble(referenceRate), "") + RR_Short_RUAOC) * Convert.ToDouble(fixingAmountB) -
                                 (Vanna_Volga_Obj.premium("Standard UAOP", Convert.ToDouble(referenceRate), domestic_rate[l], foreign_rate[l], Convert.ToDouble(conversionRate), Convert.ToDouble(dtSchedule.Rows[l]["FixingDays"]) / Convert.ToDouble(dYearBasic), strike_atm[l], Convert.ToDouble(barrierRate), 0.25 * Convert.ToDouble(referenceRate), "") + RR_Short_SUAOP) * Convert.ToDouble(fixingAmountA);

                            // j walks Dt_Act_schedule in step with the fixings and advances only
                            // on an equal fixing date, so both tables must list dates in the same
                            // ascending order. Once j passes the last row, the Rows[j] lookup
                            // throws, and the catch below rethrows that error.
                            if (Convert.ToDateTime(dtSchedule.Rows[l]["FixingDate"]) == Convert.ToDateTime(Dt_Act_schedule.Rows[j]["FixingDate"]))
                            {

                                TimeSpan ts = Convert.ToDateTime(Dt_Act_schedule.Rows[j]["EndDate"]) - Convert.ToDateTime(Dt_Act_schedule.Rows[j]["StartDate"]);
                                dblNumDays = ts.Days;
                                // Interest on the outstanding amount uses Actual/365 whatever
                                // dYearBasic is. For example, 10,000,000 × 0.03 × 91/365 ≈
                                // 74,794.52.
                                dblouts_amt += dblouts * domestic_rate[l] * (dblNumDays / 365);
                                // The outstanding amount drops by fixingAmountB for each dtSch row
                                // with this settlement date, so three matching rows at 1,000,000
                                // reduce it by 3,000,000. The filter text is built from the date
                                // value's string form.
                                dblouts -= Convert.ToDouble(fixingAmountB) * dtSch.Select("SettlementDate = '" + dtSchedule.Rows[l]["SettlementDate"] + "'").Length;
                                j++;
                            }
                        }

                        // accumulatedAmount must parse as a number. It is added to the summed
                        // fixing values to give the result.
                        res = m + Convert.ToDouble(accumulatedAmount) + 0;

                    }

                    // The double is appended with default formatting, so the text follows the
                    // current culture's number format.
                    StringBuilder sb = new StringBuilder();
                    sb.Append(res);
                    strFinalData = sb.ToString();

                    return strFinalData;
                }
                return "";
            }
            catch(Exception ex)
            {
                // Only the message survives: the original exception type and stack trace are
                // replaced by a plain Exception.
                throw new Exception(ex.Message);
            }
        }
        #endregion

        #region Dupire Pricer

        /// <summary>
        /// FXFPs the dupire pricer.
        /// </summary>
        /// <param name="SoftTenorCode">The soft tenor code.</param>
        /// <param name="currentDate">The current date.</param>
        /// <param name="assetPair">The asset pair.</param>
        /// <param name="buySell">The buy sell.</param>
        /// <param name="conversionRate">The conversion rate.</param>
        /// <param name="referenceRate">The reference rate.</param>
        /// <param name="returnRate">The return rate.</param>
        /// <param name="barrierRate">The barrier rate.</param>
        /// <param name="fixingAmountA">The fixing amount a.</param>
        /// <param name="fixingAmountB">The fixing amount b.</param>
        /// <param name="settlementFrequency">The settlement frequency.</param>
        /// <param name="fixingFrequency">The fixing frequency.</param>
        /// <param name="investmentCurrency">The investment currency.</param>
        /// <param name="yearBasis">The year basis.</param>
        /// <param name="ParValue">The par value.</param>
        /// <param name="outstandingNotional">The outstanding notional.</param>
        /// <param name="EntityID">The entity identifier.</param>
        /// <param name="accumulatedAmount">The accumulated amount.</param>
        /// <returns>System.String.</returns>
        /// <exception cref="System.Exception">
        /// Tenor value cannot be zero.
        /// </exception>
        public string FXFPDupirePricer(string SoftTenorCode, string currentDate, string assetPair, string buySell, string conversionRate,
            string referenceRate, string returnRate, string barrierRate, string fixingAmountA, string fixingAmountB, string settlementFrequency, string fixingFrequency,
            string investmentCurrency, string yearBasis, string ParValue, string outstandingNotional, string EntityID, string accumulatedAmount)
        {
            // Tenor parsing matches the vanna-volga pricer: a bare number means days, a count must
            // be positive, and a code with no unit letter leaves dTenor at 0.
            int tenor = 0;
            double temp_tenor = 0;
            double dTenor = 0; //In days
            if (double.TryParse(SoftTenorCode, out temp_tenor))
            {
                SoftTenorCode = SoftTenorCode + "D";
            }
            if (Regex.IsMatch(SoftTenorCode, @"[w]|[W]|[d]|[D]|[m]|[M]|[y]|[Y]"))
            {
                tenor = Convert.ToInt32(System.Text.RegularExpressions.Regex.Split(SoftTenorCode, @"[w]|[W]|[d]|[D]|[m]|[M]|[y]|[Y]")[0]);

                string sPeriod = Regex.Match(SoftTenorCode, @"[w]|[W]|[d]|[D]|[m]|[M]|[y]|[Y]").ToString();

                if (tenor <= 0)
                {
                    throw new Exception("Tenor value cannot be zero.");
                }
                switch (sPeriod.ToUpper())
                {
                    case "D":
                        dTenor = (Convert.ToDateTime(currentDate).AddDays(tenor) - Convert.ToDateTime(currentDate)).Days;
                        break;
                    case "W":
                        dTenor = (Convert.ToDateTime(currentDate).AddDays(tenor * 7) - Convert.ToDateTime(currentDate)).Days;
                        break;
                    case "M":
                        dTenor = (Convert.ToDateTime(currentDate).AddMonths(tenor) - Convert.ToDateTime(currentDate)).Days;
                        break;
                    case "Y":
                        dTenor = (Convert.ToDateTime(currentDate).AddMonths(tenor * 12) - Convert.ToDateTime(currentDate)).Days;
                        break;
                }
            }

            DateTime currnt_dt = Convert.ToDateTime(currentDate);
            var maturityDate = Convert.ToDateTime(oScheduleGeneration.GetMaturityForGivenTenor(currentDate, dTenor.ToString(), investmentCurrency));

            // The schedule CSV is built from the same inputs as in the vanna-volga pricer, and
            // fields 0 and 2 of it are read below.
            var sSchedule = oDBFunctions.GenerateScheduleCSV(currentDate, maturityDate.ToString(), settlementFrequency, fixingFrequency, investmentCurrency, investmentCurrency, investmentCurrency);
            var dtSchedule = new DataTable();
            var Vanna_Volga_Obj = new vanna_volga_functions();
            var Dupire_Obj = new Dupire_functions();
            bool B_Valid = false;
            string Instrument = "ACCUMULATOR";

            double res = 0;
            string strFinalData = null;
            var dtActiveDaysSch = new DataTable();
            int i = 0, j = 0, l;
            double dblAmt = 0;
            double dblNumDays = 0;
            var dtSchOutstand = new DataTable();
            double dblouts = 0, dblouts_amt = 0, lossOcc = 0;

            try
            {
                // yearBasis is converted only to check its format, and the result is discarded. A
                // non-numeric value throws FormatException, and FixingDays reaches the Dupire
                // routine as a raw day count.
                if (!string.IsNullOrEmpty(yearBasis))
                {
                    Convert.ToDouble(yearBasis);
                }
 
                var tPlus3_SettleDate = Convert.ToDateTime(oScheduleGeneration.GetTPlus3Date(sSchedule.Split(Convert.ToChar(";"))[0], investmentCurrency));
                var tPlus3_MaturityDate = Convert.ToDateTime(oScheduleGeneration.GetTPlus3Date(sSchedule.Split(Convert.ToChar(";"))[2], investmentCurrency));
                string strSchedule = oDBFunctions.GenerateScheduleCSV(sSchedule.Split(Convert.ToChar(";"))[0],
                    sSchedule.Split(Convert.ToChar(";"))[2], settlementFrequency, settlementFrequency, investmentCurrency, investmentCurrency, investmentCurrency);

                DataTable Dt_Act_schedule = (oScheduleGeneration.GenerateScheduleFromCSV(strSchedule)).ToDataTable<ScheduleText>();
                Dt_Act_schedule = oScheduleFunctions.GetAccumulatorMTMSchedule(Dt_Act_schedule, Convert.ToDateTime(Core_Date.PelroRioDate(currentDate)));
                // The fixing table, the settlement-period table and the raw schedule are built as
                // in the vanna-volga pricer.
                dtSchedule = oScheduleFunctions.GetFXFPAccumulatorSchedule(sSchedule, Convert.ToDateTime(Core_Date.PelroRioDate(currentDate)), Instrument, buySell, 1, 0, "N", 0);
                var dtSch = (oScheduleGeneration.GenerateScheduleFromCSV(sSchedule)).ToDataTable<ScheduleText>();
                outstandingNotional = (Convert.ToDouble(fixingAmountB) * dtSchedule.Rows.Count).ToString();
                dblouts = Convert.ToDouble(ParValue);
                
                if (dtSchedule.Rows.Count > 0)
                {
                    B_Valid = true;


                    // Vol pillars and per-pillar rates are loaded the same way, with the foreign
                    // rate from the left asset and the domestic rate from the right asset.
                    DataTable Dt_Act_vols = oDBFunctions.GetFXVolFromDB(assetPair);
                    var atm_vol = new double[Dt_Act_vols.Rows.Count];
                    var _25_deltaPut = new double[Dt_Act_vols.Rows.Count];
                    var _25_deltaCall = new double[Dt_Act_vols.Rows.Count];
                    var days_Tenor = new int[Dt_Act_vols.Rows.Count];

                    for (i = 0; i < Dt_Act_vols.Rows.Count; i++)
                    {
                        atm_vol[i] = Convert.ToDouble(Dt_Act_vols.Rows[i]["ATM Vol"]);
                        _25_deltaPut[i] = Convert.ToDouble(Dt_Act_vols.Rows[i]["25 Delta Put"]);
                        _25_deltaCall[i] = Convert.ToDouble(Dt_Act_vols.Rows[i]["25 Delta Call"]);
                        days_Tenor[i] = Convert.ToInt32(Dt_Act_vols.Rows[i]["Maturity"]);
                    }


                    var rate_domestic = new double[Dt_Act_vols.Rows.Count];
                    var rate_foreign = new double[Dt_Act_vols.Rows.Count];

                    for (i = 0; i < days_Tenor.Length; i++)
                    {
                        rate_foreign[i] = oMarketDataFunctions.GetFXInterestRate(days_Tenor[i], oAssetFunctions.GetLeftAsset(assetPair));
                        rate_domestic[i] = oMarketDataFunctions.GetFXInterestRate(days_Tenor[i], oAssetFunctions.GetRightAsset(assetPair));
                    }

                    // sheet and nt are taken before the extra row is inserted, so they count only
                    // the database pillars.
                    int sheet = Dt_Act_vols.Rows.Count;
                    int nt = Dt_Act_vols.Rows.Count;
                    // A row is placed at index 0 with Maturity 0 and fixed values under each delta
                    // column. The table must therefore contain the 10-delta put and call columns,
                    // or the column indexer throws.
                    DataRow row = Dt_Act_vols.NewRow();
                    row["Maturity"] = 0;
                    row["10 Delta Put"] = 10;
                    row["25 Delta Put"] = 25;
                    row["ATM Vol"] = 50;
                    row["25 Delta Call"] = 75;
                    row["10 Delta Call"] = 90;
                    // After the insert, vol row i + 1 matches rate index i, because the rate
                    // arrays still start at the first database pillar.
                    Dt_Act_vols.Rows.InsertAt(row, 0);
                   
                    int count = days_Tenor.Length;
                    if (B_Valid)
                    {
                        for (l = 0; l < dtSchedule.Rows.Count; l++)
                        {
                            // Each fixing adds the Dupire value of the Reverse UAOC leg ×
                            // fixingAmountB minus the Standard UAOP leg × fixingAmountA. Both legs
                            // use referenceRate as spot, conversionRate in the strike slot,
                            // FixingDays, the barrier, a rebate of 25% of the reference rate, and
                            // 1000 as passed.
                            lossOcc = lossOcc + Dupire_Obj.dupire(Dt_Act_vols, rate_domestic, rate_foreign, "Reverse UAOC", Convert.ToDouble(referenceRate),
                                Convert.ToDouble(conversionRate), Convert.ToDouble(dtSchedule.Rows[l]["FixingDays"]), Convert.ToDouble(barrierRate),
                                0.25 * Convert.ToDouble(referenceRate), 1000, sheet, nt) * Convert.ToDouble(fixingAmountB)
                                - Dupire_Obj.dupire(Dt_Act_vols, rate_domestic, rate_foreign, "Standard UAOP", Convert.ToDouble(referenceRate),
                                Convert.ToDouble(conversionRate), Convert.ToDouble(dtSchedule.Rows[l]["FixingDays"]), Convert.ToDouble(barrierRate),
                                0.25 * Convert.ToDouble(referenceRate), 1000, sheet, nt) * Convert.ToDouble(fixingAmountA);

                            // Date matching with j works as in the vanna-volga pricer. The
                            // returnRate parameter is overwritten with the spline-interpolated
                            // domestic rate at this fixing, kept as text and divided by 100 when
                            // used, so 3.0 becomes 0.03.
                            if (Convert.ToDateTime(dtSchedule.Rows[l]["FixingDate"]) == Convert.ToDateTime(Dt_Act_schedule.Rows[j]["FixingDate"]))
                            {
                                returnRate = Vanna_Volga_Obj.spline(days_Tenor, rate_domestic, count, Convert.ToDouble(dtSchedule.Rows[l]["FixingDays"]), dtSchedule.Rows.Count).ToString();
                                TimeSpan ts = Convert.ToDateTime(Dt_Act_schedule.Rows[j]["EndDate"]) - Convert.ToDateTime(Dt_Act_schedule.Rows[j]["StartDate"]);
                                dblNumDays = ts.Days;
                                dblouts_amt += dblouts * (Convert.ToDouble(returnRate) / 100) * (dblNumDays / 365);
                                // The outstanding amount is reduced by fixingAmountB for each raw
                                // schedule row that settles on this fixing's settlement date.
                                dblouts -= Convert.ToDouble(fixingAmountB) * dtSch.Select("SettlementDate = '" + dtSchedule.Rows[l]["SettlementDate"] + "'").Length;
                                j++;
                            }
                        }

                        // The result is the summed Dupire fixing values plus accumulatedAmount,
                        // which must parse as a number.
                        res = lossOcc + Convert.ToDouble(accumulatedAmount) + 0;

                    }

                    StringBuilder sb = new StringBuilder();
                    sb.Append(res);
                    strFinalData = sb.ToString();

                    return strFinalData;
                }
                return "";
            }
            catch (Exception ex)
            {
                // The rethrow keeps only the message, dropping the original exception type and
                // stack trace.
                throw new Exception(ex.Message);
            }
        }

        #endregion

        /// <summary>
        /// Updates the publish details.
        /// </summary>
        /// <param name="Product_ID">The product identifier.</param>
        /// <param name="entityID">The entity identifier.</param>
        /// <param name="assetPair">The asset pair.</param>
        /// <param name="softTenor">The soft tenor.</param>
        /// <param name="points">The points.</param>
        /// <param name="barrier">The barrier.</param>
        /// <param name="user">The user.</param>
        /// <returns>System.Boolean.</returns>
        /// <exception cref="System.Exception"></exception>
        public bool UpdatePublishDetails(string Product_ID, string entityID, string[] assetPair, string[] softTenor, string[] points, string[] barrier, string user)
        {
            try
            {
                // The whole job is handed to a new PublishMatrix, and its boolean result is
                // returned unchanged.
                PublishMatrix Obj = new PublishMatrix();
                bool res = Obj.GeneratePublishMatrix(Product_ID, entityID, assetPair, softTenor, points, barrier, user);
                // The success entry is written only after GeneratePublishMatrix returns, whether
                // the result is true or false.
                objLog.WriteLog(Core_Log.LogType.Info_Log, " Publish Matrix executed successfully...");
                return res;
            }
            catch (Exception Exp)
            {
                //Logging - PelroRioError Log
                objLog.WriteLog(Core_Log.LogType.Error_log, "in UpdatePublishDetails Error: " + Exp.Message + "  ");
                // The error is logged with its message first and then rethrown as a plain
                // Exception carrying the same message.
                throw new Exception(Exp.Message);
            }
        }
    }
}
