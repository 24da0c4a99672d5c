/*
 * Solves for accumulator price levels at which a schedule-based option premium comes to zero, and
 * adds related strike, premium and delta helpers. Both optimizedBacksolve methods follow the same
 * path. getScheduleCSV turns a tenor code into a ';'-separated schedule string. The fixing
 * schedule built from that string sets the size of the per-fixing arrays, and getMarketData fills
 * those arrays with interpolated rates and volatilities. The methods then bisect over one pricer
 * input, calling BSPricer at each midpoint until the premium is within 0.00001 of zero.
 * optimizedBacksolveBS first uses grad_descent_new to locate where the premium stops changing with
 * the barrier level, then bisects on one or both sides of that point. The remaining methods
 * convert their string inputs to numbers, pass them to the class's pricing helpers or the maths
 * service, and return results as strings.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using PelroRio.Service.PremiumCalculations;
using PelroRio.Service.PremiumCalculations.ServiceFunctions;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
namespace PelroRio.Service.PremiumCalculations
{
    public partial class PremiumCalculations : IPremiumCalculations
    {
        /// <summary>
        /// Bisects the level passed to BSPricer as conversionRate, searching between 0.75 times
        /// referenceRate and barrierRate, until the schedule premium is within 0.00001 of zero. It
        /// returns that level rounded to 4 decimals, or null when backsolving is switched off.
        /// </summary>
        public string optimizedBacksolveBSStrike(string SoftTenorCode, string currentDate, string assetPair, string buySell,
            string referenceRate, string returnRate, string barrierRate, string fixingAmountA, string fixingAmountB,
            string settlementFrequency, string fixingFrequency, string investmentCurrency, string yearBasis,
            string ParValue, string outstandingNotional, string EntityID, string accumulatedAmount, string show_backsolve)
        {
            // Only the exact string "N" skips the work. Any other value, including null or "n",
            // runs the full backsolve.
            if (show_backsolve == "N")
            {
                return null;
            }


            string productType = "ACCUMULATOR";
            double dyearbasis = 0.0;
            if (!string.IsNullOrEmpty(yearBasis))
            { dyearbasis = Convert.ToDouble(yearBasis); }
            else
            { dyearbasis = 245; }

            // Get Schedule CSV String for the given deal structure which contains the Trade and Settlement Dates
            string scheduleCSV = getScheduleCSV(SoftTenorCode, currentDate, settlementFrequency, fixingFrequency, investmentCurrency);

            // Generate a CSV Schedule from the above CSVSschedule String of Trade and Settlement Dates 
            DataTable FXFPSchedule = new DataTable();
            // This table is used here only for its row count. getMarketData rebuilds it with the
            // same arguments, so index j of every market-data array lines up with fixing row j,
            // which is the row BSPricer reads at that index.
            FXFPSchedule = oScheduleFunctions.GetFXFPAccumulatorSchedule(scheduleCSV, Convert.ToDateTime(Core_Date.PelroRioDate(currentDate)), productType, buySell, 1, 0, "N", 0);

            // create arrays for IR and vol market data 
            double[] rd = new double[FXFPSchedule.Rows.Count];
            double[] rf = new double[FXFPSchedule.Rows.Count];
            double[] vol_ATM_mid = new double[FXFPSchedule.Rows.Count];

            double[] vol_25c_mid = new double[FXFPSchedule.Rows.Count];
            double[] vol_25p_mid = new double[FXFPSchedule.Rows.Count];


            // Passes the arrays by ref. getMarketData writes entry i from spline interpolation at
            // the i-th fixing's FixingDays and leaves the array lengths unchanged.
            getMarketData(scheduleCSV, assetPair, currentDate, productType, buySell, dyearbasis, ref rd, ref rf, ref vol_ATM_mid, ref vol_25c_mid, ref vol_25p_mid);

            // Takes the first interpolated ATM volatility. The shown code in this method does not
            // use it again.
            double fxSpot = vol_ATM_mid[0];

            double dStrike = 0;
            double dHighGuess = 0;
            double dLowGuess = 0;
            double dPremiumBacksolveValue = 0;
            double dTargetValue = 0;
            double dTolerance = 0.00001;

            try
            {
                // Builds the bracket. For example, with barrierRate 1.20 and referenceRate 1.10,
                // the high guess is 1.20, the low guess is 0.825, and the first trial is 1.0125.
                dHighGuess = 1 * Convert.ToDouble(barrierRate);
                dLowGuess = 0.75 * Convert.ToDouble(referenceRate);

                dStrike = (0.5 * (dHighGuess + dLowGuess));
                // The trial level goes into BSPricer's conversionRate position, while barrierRate
                // is passed through unchanged. This pre-loop price decides whether the loop runs
                // at all.
                dPremiumBacksolveValue = Convert.ToDouble(BSPricer(scheduleCSV, currentDate, assetPair, buySell, dStrike.ToString(), referenceRate, returnRate, barrierRate, rd, rf, vol_ATM_mid, fixingAmountA, fixingAmountB,
                                                settlementFrequency, fixingFrequency, investmentCurrency, yearBasis, ParValue, outstandingNotional, EntityID, accumulatedAmount));
                // Target zero with a tolerance of 0.00001. The first pass re-prices the same
                // midpoint before either bound moves.
                while (System.Math.Abs(dPremiumBacksolveValue - dTargetValue) > dTolerance)
                {
                    dStrike = (0.5 * (dHighGuess + dLowGuess));
                    dPremiumBacksolveValue = Convert.ToDouble(BSPricer(scheduleCSV, currentDate, assetPair, buySell, dStrike.ToString(), referenceRate, returnRate, barrierRate, rd, rf, vol_ATM_mid, fixingAmountA, fixingAmountB,
                                                settlementFrequency, fixingFrequency, investmentCurrency, yearBasis, ParValue, outstandingNotional, EntityID, accumulatedAmount));

                    // A positive premium raises the low bound and a negative one lowers the high
                    // bound, so the search expects the premium to fall as the trial level rises. A
                    // premium exactly equal to the target leaves both bounds as they are, but the
                    // loop exits in that case anyway.
                    if (dPremiumBacksolveValue > dTargetValue)
                    {
                        dLowGuess = dStrike;
                    }
                    else if (dPremiumBacksolveValue < dTargetValue)
                    {
                        dHighGuess = dStrike;
                    }
                }

                // For example, a converged level of 1.012378 is returned as "1.0124".
                // double.ToString uses the current culture for the decimal separator.
                double roundoffstrike = System.Math.Round(dStrike, 4);

                return roundoffstrike.ToString();

            }


            catch (Exception)
            {
                // A bare throw passes the exception on with its original stack trace.
                throw;
            }


        }

            //conversionRate is the Spot FX used in the Deal being priced (approx)
        public string optimizedBacksolveBS(string SoftTenorCode, string currentDate, string assetPair, string buySell, string referenceRate,
            string returnRate, string conversionRate, string fixingAmountA, string fixingAmountB,
            string settlementFrequency, string fixingFrequency, string investmentCurrency, string yearBasis,
            string ParValue, string outstandingNotional, string EntityID, string accumulatedAmount, string show_backsolve)
        {
            // Only the exact string "N" returns null. Every other value proceeds to the backsolve.
            if (show_backsolve == "N")
            {
                return null;
            }

            double strike = 0.0;
            string productType = "ACCUMULATOR";
            double dStrike = 0;
            double dHighGuess = 0;
            double dLowGuess = 0;
            double dPremiumBacksolveValue = 0;
            double dTargetValue = 0;
            double dTolerance = 0.00001;
            double lowerLimit = 0;
            double upperLimit = 0;

            double dyearbasis = 0.0;
            // Same default as in the other backsolve: a null or empty yearBasis becomes 245, and
            // other text must parse.
            if (!string.IsNullOrEmpty(yearBasis))
            { dyearbasis = Convert.ToDouble(yearBasis); }
            else
            { dyearbasis = 245; }

            // Get Schedule CSV String for the given deal structure which contains the Trade and Settlement Dates
            string scheduleCSV = getScheduleCSV(SoftTenorCode, currentDate, settlementFrequency, fixingFrequency, investmentCurrency);

            // Generate a CSV Schedule from the above CSVSschedule String of Trade and Settlement Dates 
            DataTable FXFPSchedule = new DataTable();
            // As in the strike backsolve, this table only sizes the per-fixing arrays, which
            // getMarketData fills row for row from an identical schedule.
            FXFPSchedule = oScheduleFunctions.GetFXFPAccumulatorSchedule(scheduleCSV, Convert.ToDateTime(Core_Date.PelroRioDate(currentDate)), productType, buySell, 1, 0, "N", 0);

            // create arrays for IR and vol market data 
            double[] rd = new double[FXFPSchedule.Rows.Count];
            double[] rf = new double[FXFPSchedule.Rows.Count];
            double[] vol_ATM_mid = new double[FXFPSchedule.Rows.Count];

            double[] vol_25c_mid = new double[FXFPSchedule.Rows.Count];
            double[] vol_25p_mid = new double[FXFPSchedule.Rows.Count];

            
             getMarketData(scheduleCSV, assetPair, currentDate, productType, buySell, dyearbasis, ref rd, ref rf, ref vol_ATM_mid, ref vol_25c_mid, ref vol_25p_mid);




            // Holds the first interpolated ATM volatility. It scales the first-pass high guess
            // below.
            double fxSpot = vol_ATM_mid[0];

            try
            {

                // When conversionRate is below referenceRate, the method searches on both sides of
                // the turning point and returns two levels. Otherwise it searches below the
                // turning point only and returns one level.
                if (Convert.ToDouble(conversionRate) < Convert.ToDouble(referenceRate))
                {

                    // grad_descent_new walks the barrier level from conversionRate toward the
                    // point where the premium's slope in the barrier is near zero. That point
                    // becomes the floor of the first search and the ceiling of the second.
                    dLowGuess = grad_descent_new(scheduleCSV, currentDate, assetPair, buySell, referenceRate, returnRate, conversionRate,
                        rd, rf, vol_ATM_mid, fixingAmountA, fixingAmountB,
                        settlementFrequency, fixingFrequency, investmentCurrency, yearBasis,
            ParValue, outstandingNotional, EntityID, accumulatedAmount, "BlackScholes");

                    lowerLimit = dLowGuess;
                    // For example, with a first ATM volatility of 0.10 and conversionRate 1.05,
                    // the ceiling is 1.2 × 1.05 = 1.26. If the turning point is 1.08, the first
                    // trial is 1.17.
                    dHighGuess = (1 + 2 * fxSpot) * Convert.ToDouble(conversionRate);
                    //1st pass -grad descent method
                    dStrike = (0.5 * (dHighGuess + dLowGuess));
                    dTargetValue = 0;

                    // In this method the trial level is fed into BSPricer's barrierRate position.
                    // conversionRate and referenceRate stay fixed throughout.
                    dPremiumBacksolveValue = Convert.ToDouble(BSPricer(scheduleCSV, currentDate, assetPair, buySell, conversionRate, referenceRate, returnRate, dStrike.ToString(), rd, rf, vol_ATM_mid, fixingAmountA, fixingAmountB,
                                                    settlementFrequency, fixingFrequency, investmentCurrency, yearBasis, ParValue, outstandingNotional, EntityID, accumulatedAmount));

                    while (System.Math.Abs(dPremiumBacksolveValue - dTargetValue) > dTolerance)
                    {
                        dStrike = (0.5 * (dHighGuess + dLowGuess));

                        dPremiumBacksolveValue = Convert.ToDouble(BSPricer(scheduleCSV, currentDate, assetPair, buySell, conversionRate, referenceRate, returnRate, dStrike.ToString(), rd, rf, vol_ATM_mid, fixingAmountA, fixingAmountB,
                                                       settlementFrequency, fixingFrequency, investmentCurrency, yearBasis, ParValue, outstandingNotional, EntityID, accumulatedAmount));

                        // Above the turning point, a positive premium pulls the ceiling down and a
                        // negative one pushes the floor up. The search expects the premium to rise
                        // with the barrier on this side.
                        if (dPremiumBacksolveValue > dTargetValue)
                        {
                            dHighGuess = dStrike;
                        }
                        else
                            if (dPremiumBacksolveValue < dTargetValue)
                        {
                            dLowGuess = dStrike;
                        }
                    }

                    // Keeps the zero found above the turning point before the bounds are reused
                    // for the search below it.
                    strike = dStrike;


                    // The second bracket runs from 1% of referenceRate up to the turning point.
                    // With referenceRate 1.10 and a turning point of 1.08, it spans 0.011 to 1.08,
                    // and the first trial is 0.5455.
                    dHighGuess = lowerLimit;
                    dLowGuess = 0.01 * Convert.ToDouble(referenceRate);
                    //final

                    dStrike = (0.5 * (dHighGuess + dLowGuess));
                    dTargetValue = 0;

                    dPremiumBacksolveValue = Convert.ToDouble(BSPricer(scheduleCSV, currentDate, assetPair, buySell, conversionRate, referenceRate, returnRate, dStrike.ToString(), rd, rf, vol_ATM_mid, fixingAmountA, fixingAmountB,
                                                    settlementFrequency, fixingFrequency, investmentCurrency, yearBasis, ParValue, outstandingNotional, EntityID, accumulatedAmount));

                    while (System.Math.Abs(dPremiumBacksolveValue - dTargetValue) > dTolerance)
                    {
                        dStrike = (0.5 * (dHighGuess + dLowGuess));

                        dPremiumBacksolveValue = Convert.ToDouble(BSPricer(scheduleCSV, currentDate, assetPair, buySell, conversionRate, referenceRate, returnRate, dStrike.ToString(), rd, rf, vol_ATM_mid, fixingAmountA, fixingAmountB,
                                                       settlementFrequency, fixingFrequency, investmentCurrency, yearBasis, ParValue, outstandingNotional, EntityID, accumulatedAmount));

                        // The comparisons are mirrored from the first pass, because below the
                        // turning point the premium is expected to fall as the barrier rises.
                        if (dPremiumBacksolveValue < dTargetValue)
                        {
                            dHighGuess = dStrike;
                        }
                        else
                            if (dPremiumBacksolveValue > dTargetValue)
                        {
                            dLowGuess = dStrike;
                        }
                    }



                    upperLimit = dStrike;



                    StringBuilder sbStrike = new StringBuilder();
                    // Produces "above;below", for example "1.1734;0.6121". Callers must split on
                    // ';' to read both levels. The numbers use the current culture's number
                    // format.
                    sbStrike.Append(strike).Append(";").Append(upperLimit);

                    return sbStrike.ToString();

                }
                else
                {
                    // Here the turning point is the ceiling of the only search. The floor is again
                    // 1% of referenceRate, and the bisection uses the same direction rule as the
                    // second pass above.
                    dHighGuess = grad_descent_new(scheduleCSV, currentDate, assetPair, buySell, referenceRate, returnRate, conversionRate,
                        rd, rf, vol_ATM_mid, fixingAmountA, fixingAmountB,
                        settlementFrequency, fixingFrequency, investmentCurrency, yearBasis,
            ParValue, outstandingNotional, EntityID, accumulatedAmount, "BlackScholes");

                    //final
                    dLowGuess = 0.01 * Convert.ToDouble(referenceRate);
                    dStrike = (0.5 * (dHighGuess + dLowGuess));
                    dTargetValue = 0;

                    dPremiumBacksolveValue = Convert.ToDouble(BSPricer(scheduleCSV, currentDate, assetPair, buySell, conversionRate, referenceRate, returnRate, dStrike.ToString(), rd, rf, vol_ATM_mid, fixingAmountA, fixingAmountB,
                                                    settlementFrequency, fixingFrequency, investmentCurrency, yearBasis, ParValue, outstandingNotional, EntityID, accumulatedAmount));

                    while (System.Math.Abs(dPremiumBacksolveValue - dTargetValue) > dTolerance)
                    {
                        dStrike = (0.5 * (dHighGuess + dLowGuess));

                        dPremiumBacksolveValue = Convert.ToDouble(BSPricer(scheduleCSV, currentDate, assetPair, buySell, conversionRate, referenceRate, returnRate, dStrike.ToString(), rd, rf, vol_ATM_mid, fixingAmountA, fixingAmountB,
                                                       settlementFrequency, fixingFrequency, investmentCurrency, yearBasis, ParValue, outstandingNotional, EntityID, accumulatedAmount));

                        if (dPremiumBacksolveValue < dTargetValue)
                        {
                            dHighGuess = dStrike;
                        }
                        else
                            if (dPremiumBacksolveValue > dTargetValue)
                        {
                            dLowGuess = dStrike;
                        }
                    }



                    upperLimit = dStrike;




                    StringBuilder sbStrike = new StringBuilder();
                    // Only one number is returned in this branch, with no ';'. A caller can
                    // therefore tell the two cases apart by whether a separator is present.
                    sbStrike.Append(upperLimit);

                    return sbStrike.ToString();
                }

            }


            catch (Exception)
            {
                throw;
            }



        }
        /// <summary>
        /// Prices the accumulator over its fixing schedule. For each fixing it adds a weighted
        /// difference of two barrier-option premiums, then adds accumulatedAmount and an interest
        /// accrual on a balance that starts at ParValue and steps down at matching fixings. The
        /// market-data arrays must have at least as many entries as the fixing schedule built here
        /// has rows.
        /// </summary>
        public string BSPricer(string scheduleCSV, string currentDate, string assetPair, string buySell, string conversionRate, string referenceRate,
           string returnRate, string barrierRate, double[] rd, double[] rf, double[]
           vol_ATM_mid, string fixingAmountA, string fixingAmountB,
        string settlementFrequency, string fixingFrequency, string investmentCurrency, string yearBasis,
            string ParValue, string outstandingNotional, string EntityID, string accumulatedAmount)
        {

            DataTable FXFPSchedule = new DataTable();
            vanna_volga_functions Blackscholes = new vanna_volga_functions();
            Dupire_functions Dupire = new Dupire_functions();

            double dyearbasis = 0.0;
            string productType = "ACCUMULATOR";
            double dPremium = 0;
            DataTable MTMSchedule = new DataTable();

            int i = 0;
            double dAccMTM = 0;
            double dTradeDaysCount = 0;
            DataTable SettlTotNotional = new DataTable();

            double dblBlackscholesPremium = 0;
            double dblPremium = 0;
            double dblRmSpreadAmount = 0.0;

            try
            {
                // The year basis divides FixingDays into the time-to-fixing for every premium
                // call. An empty value falls back to 245, as in the callers.
                if (!string.IsNullOrEmpty(yearBasis))
                { dyearbasis = Convert.ToDouble(yearBasis); }
                else
                { dyearbasis = 245; }

                Convert.ToDateTime(oScheduleGeneration.GetTPlus3Date(scheduleCSV.Split(Convert.ToChar(";"))[0], investmentCurrency));
                Convert.ToDateTime(oScheduleGeneration.GetTPlus3Date(scheduleCSV.Split(Convert.ToChar(";"))[2], investmentCurrency));
                // Fields 0 and 2 of the ';'-separated schedule string are used as the start and
                // end of a second schedule. That schedule uses settlementFrequency for both
                // frequencies, and from it the MTM rows are derived.
                string FullscheduleCSV = oDBFunctions.GenerateScheduleCSV(scheduleCSV.Split(Convert.ToChar(";"))[0], scheduleCSV.Split(Convert.ToChar(";"))[2], settlementFrequency, settlementFrequency, investmentCurrency, investmentCurrency, investmentCurrency);
                MTMSchedule = oScheduleGeneration.GenerateScheduleFromCSV(FullscheduleCSV).ToDataTable<PelroRio.DataContract.ScheduleGeneration.ScheduleText>();
                // Narrows the full schedule to the MTM rows that are relevant on currentDate.
                // Their FixingDate, StartDate and EndDate drive the accrual below.
                MTMSchedule = oScheduleFunctions.GetAccumulatorMTMSchedule(MTMSchedule, Convert.ToDateTime(Core_Date.PelroRioDate(currentDate)));

                FXFPSchedule = oScheduleFunctions.GetFXFPAccumulatorSchedule(scheduleCSV, Convert.ToDateTime(Core_Date.PelroRioDate(currentDate)), productType, buySell, 1, 0, "N", 0);
                // Raw schedule rows, used only to count how many rows share a settlement date when
                // the balance is reduced.
                SettlTotNotional = oScheduleGeneration.GenerateScheduleFromCSV(scheduleCSV).ToDataTable<PelroRio.DataContract.ScheduleGeneration.ScheduleText>();


                outstandingNotional = (Convert.ToDouble(fixingAmountB) * FXFPSchedule.Rows.Count).ToString();
                // The accrual balance starts at ParValue and shrinks at each matched fixing.
                dTradeDaysCount = Convert.ToDouble(ParValue);
                if (FXFPSchedule.Rows.Count > 0)
                {

                    for (int j = 0; j < FXFPSchedule.Rows.Count; j++)
                    {
                        // The time for each fixing is FixingDays divided by the year basis. Both
                        // premiums get referenceRate, conversionRate, barrierRate and 0.25 ×
                        // referenceRate. The "Reverse UAOC" premium is weighted by fixingAmountB,
                        // and the "Standard UAOP" premium is subtracted after weighting by
                        // fixingAmountA.
                        dblBlackscholesPremium = Blackscholes.premium("Reverse UAOC", Convert.ToDouble(referenceRate), rd[j], rf[j], Convert.ToDouble(conversionRate), Convert.ToDouble(FXFPSchedule.Rows[j]["FixingDays"]) / dyearbasis, vol_ATM_mid[j], Convert.ToDouble(barrierRate), 0.25 * Convert.ToDouble(referenceRate), "")
                                 * Convert.ToDouble(fixingAmountB) - Blackscholes.premium("Standard UAOP", Convert.ToDouble(referenceRate), rd[j], rf[j], Convert.ToDouble(conversionRate), Convert.ToDouble(FXFPSchedule.Rows[j]["FixingDays"]) / dyearbasis, vol_ATM_mid[j], Convert.ToDouble(barrierRate), 0.25 * Convert.ToDouble(referenceRate), "") * Convert.ToDouble(fixingAmountA);
                        
                        dPremium = dPremium + dblBlackscholesPremium;
                        // Index i advances only on a match, so the MTM rows must follow the same
                        // date order as the fixing rows they pair with. Once i passes the last MTM
                        // row, the next Rows[i] access throws, and the catch below rethrows it.
                        if (Convert.ToDateTime(FXFPSchedule.Rows[j]["FixingDate"]) == Convert.ToDateTime(MTMSchedule.Rows[i]["FixingDate"]))
                        {
                            TimeSpan diff = Convert.ToDateTime(MTMSchedule.Rows[i]["EndDate"]) - Convert.ToDateTime(MTMSchedule.Rows[i]["StartDate"]);
                            dblRmSpreadAmount = Convert.ToInt32(diff.Days);
                            // Accrues simple interest at the domestic rate over the MTM period on
                            // a 365-day basis. For example, a balance of 1,000,000 at rd 0.02 over
                            // 30 days adds 1,000,000 × 0.02 × 30 / 365 ≈ 1643.84.
                            dAccMTM = dAccMTM + (dTradeDaysCount * rd[j] * (dblRmSpreadAmount / 365));
                            // After accruing, the balance drops by fixingAmountB for each raw
                            // schedule row sharing this fixing's settlement date. Later periods
                            // therefore accrue on a smaller amount.
                            dTradeDaysCount = dTradeDaysCount - (Convert.ToDouble(fixingAmountB) * SettlTotNotional.Select("SettlementDate = '"+ FXFPSchedule.Rows[j]["SettlementDate"] +"'").Count());
                            i = i + 1;
                        }

                    }

                    // Adds the option premiums, the carried-in accumulatedAmount and the accrued
                    // interest. This sum is the value the backsolves drive to zero.
                    dblPremium = dPremium + Convert.ToDouble(accumulatedAmount) + dAccMTM;

                    StringBuilder sbOptionPremium = new StringBuilder();
                    sbOptionPremium.Append(dblPremium);
                    return sbOptionPremium.ToString();

                }
                else
                {
                    return "";
                }

            }
            catch (Exception ex)
            {

                // Callers receive a plain Exception that carries only the message. The original
                // exception type and stack trace are not kept.
                throw new System.Exception(ex.Message);
            }
           
        }

        /// <summary>
        /// Loads the volatility surface for assetPair, along with interest rates at each of its
        /// maturities. It spline-interpolates volatilities and rates at every fixing's FixingDays
        /// and writes them into the caller's arrays, converting them from percent to decimals.
        /// </summary>
        public bool getMarketData(string scheduleCSV, string assetPair, string currentDate, string productType, string buySell, double basis, ref double[] rd, ref double[] rf, ref double[]
          vol_ATM_mid, ref double[] vol_25c_mid, ref double[] vol_25p_mid)
        {


            vanna_volga_functions Blackscholes = new vanna_volga_functions();

            try
            {
                DataTable FXFPSchedule = new DataTable();

                FXFPSchedule = oScheduleFunctions.GetFXFPAccumulatorSchedule(scheduleCSV, Convert.ToDateTime(Core_Date.PelroRioDate(currentDate)), productType, buySell, 1, 0, "N", 0);

                // Each row must provide "ATM Vol", "25 Delta Put", "25 Delta Call" and "Maturity".
                // Maturity is read as an integer and serves as the spline's x-axis.
                DataTable dtVolPoints = oDBFunctions.GetFXVolFromDB(assetPair);//e.g.- EURUSD
                double[] vol_ATM = new double[dtVolPoints.Rows.Count];
                double[] vol_25p = new double[dtVolPoints.Rows.Count];
                double[] vol_25c = new double[dtVolPoints.Rows.Count];
                int[] tenor_period = new int[dtVolPoints.Rows.Count];

                for (int index = 0; index < dtVolPoints.Rows.Count; index++)//driver array
                {
                    vol_ATM[index] = Convert.ToDouble(dtVolPoints.Rows[index]["ATM Vol"]);
                    vol_25p[index] = Convert.ToDouble(dtVolPoints.Rows[index]["25 Delta Put"]);
                    vol_25c[index] = Convert.ToDouble(dtVolPoints.Rows[index]["25 Delta Call"]);
                    // These maturities are compared directly against FixingDays in the splines
                    // below, so both must use the same day units.
                    tenor_period[index] = Convert.ToInt32(dtVolPoints.Rows[index]["Maturity"]);
                }

                double[] IR_rd = new double[dtVolPoints.Rows.Count];
                double[] IR_rf = new double[dtVolPoints.Rows.Count];

                for (int i = 0; i < tenor_period.Length; i++)
                {
                    // The left asset of the pair fills rf and the right asset fills rd. The rates
                    // share the volatility maturities, so one x-axis serves every spline.
                    IR_rf[i] = oMarketDataFunctions.GetFXInterestRate(tenor_period[i], oAssetFunctions.GetLeftAsset(assetPair));
                    IR_rd[i] = oMarketDataFunctions.GetFXInterestRate(tenor_period[i], oAssetFunctions.GetRightAsset(assetPair));
                }

                double[] scheduletenor_period = new double[FXFPSchedule.Rows.Count];

                int nVolDriverSize = tenor_period.Length;
                
                for (int i = 0; i < FXFPSchedule.Rows.Count; i++)//target array
                {
                    scheduletenor_period[i] = Convert.ToDouble(FXFPSchedule.Rows[i]["FixingDays"]) / Convert.ToDouble(basis);
                    // Each spline evaluates the curve at the fixing's day count. The result is
                    // divided by 100, so a quoted 10.5 becomes 0.105. The caller's arrays must
                    // hold at least one entry per fixing row, or the indexed write throws.
                    vol_ATM_mid[i] = Blackscholes.spline(tenor_period, vol_ATM, nVolDriverSize, Convert.ToDouble(FXFPSchedule.Rows[i]["FixingDays"]), FXFPSchedule.Rows.Count) / 100;
                    vol_25p_mid[i] = Blackscholes.spline(tenor_period, vol_25p, nVolDriverSize, Convert.ToDouble(FXFPSchedule.Rows[i]["FixingDays"]), FXFPSchedule.Rows.Count) / 100;
                    vol_25c_mid[i] = Blackscholes.spline(tenor_period, vol_25c, nVolDriverSize, Convert.ToDouble(FXFPSchedule.Rows[i]["FixingDays"]), FXFPSchedule.Rows.Count) / 100;
                }

                for (int i = 0; i < FXFPSchedule.Rows.Count; i++)
                {
                    rd[i] = Blackscholes.spline(tenor_period, IR_rd, nVolDriverSize, Convert.ToDouble(FXFPSchedule.Rows[i]["FixingDays"]), FXFPSchedule.Rows.Count) / 100;
                    rf[i] = Blackscholes.spline(tenor_period, IR_rf, nVolDriverSize, Convert.ToDouble(FXFPSchedule.Rows[i]["FixingDays"]), FXFPSchedule.Rows.Count) / 100;
                }
                // The method either returns true or throws; no false result exists in the code.
                return true;

            }
            catch (Exception ex)
            {
                // Rewraps as a plain Exception, keeping only the message.
                throw new System.Exception(ex.Message);
               
            }
           
        }

       /// <summary>
       /// Converts a tenor code into a day count from currentDate and gets a maturity for that
       /// count. It then builds the ';'-separated schedule string between currentDate and the
       /// maturity, which the backsolves and BSPricer consume.
       /// </summary>
       public string getScheduleCSV(string SoftTenorCode, string currentDate, string settlementFrequency, string fixingFrequency, string investmentCurrency)
       {
           
           int i;
           double j;
           double dTenor;
           DateTime dtMaturityDate;
           string strScheduleCSV;
           try
           {
               i = 0;
               j = 0;
               dTenor = 0;
               // A bare number is treated as days, so "45" becomes "45D".
               if (double.TryParse(SoftTenorCode, out j))
               {
                    SoftTenorCode = SoftTenorCode + "D";
               }

               // The regex finds the first unit letter. A code with no unit letter skips this
               // block and leaves the tenor at 0 days.
               if (Regex.IsMatch(SoftTenorCode, @"[w]|[W]|[d]|[D]|[m]|[M]|[y]|[Y]"))
               {
                   // The text before the first unit letter must be an integer. "1.5" passes the
                   // numeric check and becomes "1.5D", but Convert.ToInt32("1.5") then throws a
                   // FormatException.
                   i = Convert.ToInt32(Regex.Split(SoftTenorCode, @"[w]|[W]|[d]|[D]|[m]|[M]|[y]|[Y]")[0]);
                   string strTenor = Regex.Match(SoftTenorCode, @"[w]|[W]|[d]|[D]|[m]|[M]|[y]|[Y]").ToString();
                   // Zero or a negative count is rejected before any schedule is built.
                   if (i <= 0)
                   {
                       throw new Exception("Tenor value cannot be zero.");
                   }

                   // Calendar days from currentDate. "2W" gives 14 days. "M" and "Y" count the
                   // actual days to the date i months or 12·i months later, so "1M" depends on the
                   // month length.
                   switch (strTenor.ToUpper())
                   {
                       case "D":
                           dTenor = (Convert.ToDateTime(currentDate).AddDays(i) - Convert.ToDateTime(currentDate)).Days;
                           break;

                       case "W":
                           dTenor = (Convert.ToDateTime(currentDate).AddDays(i * 7) - Convert.ToDateTime(currentDate)).Days;
                           break;

                       case "M":
                           dTenor = (Convert.ToDateTime(currentDate).AddMonths(i) - Convert.ToDateTime(currentDate)).Days;
                           break;

                       case "Y":
                           dTenor = (Convert.ToDateTime(currentDate).AddMonths(i * 12) - Convert.ToDateTime(currentDate)).Days;
                           break;
                   }
                   
               }

               Convert.ToDateTime(currentDate);
               dtMaturityDate = default(DateTime);

               // The day count is passed as text, and a maturity is derived for the investment
               // currency.
               dtMaturityDate = Convert.ToDateTime(oScheduleGeneration.GetMaturityForGivenTenor(currentDate, dTenor.ToString(), investmentCurrency));

               // The same currency is supplied for all three currency arguments. Fixing and
               // settlement frequencies are passed separately.
               strScheduleCSV = oDBFunctions.GenerateScheduleCSV(currentDate, dtMaturityDate.ToString(), settlementFrequency, fixingFrequency, investmentCurrency, investmentCurrency, investmentCurrency);

           }
          
           catch (Exception)
           {
               throw;
           }

           return strScheduleCSV;

       }
        /// <summary>
        /// Runs gradient descent on the barrier level, starting at conversionRate. The slope of
        /// BSPricer's premium is estimated by a central difference at ±1% of the current level, and
        /// the level steps against that slope until the slope's size is at most 0.0001. Any
        /// pricingModel other than "BlackScholes" returns conversionRate unchanged.
        /// </summary>
        public double grad_descent_new(string scheduleCSV, string currentDate, string assetPair, string buySell, string referenceRate,
            string returnRate, string conversionRate, double[] rd, double[] rf, double[] vol_ATM_mid, string fixingAmountA, string fixingAmountB,
        string settlementFrequency, string fixingFrequency, string investmentCurrency, string yearBasis,
            string ParValue, string outstandingNotional, string EntityID, string accumulatedAmount, string pricingModel)
        {

            double noiseThreshold = 0.0001;
            double epsilon;

            double learningRate = 0.01;

            double fxSpot = Convert.ToDouble(conversionRate);
            double step = 1;

            if (pricingModel == "BlackScholes")
            {
                // The central-difference slope puts the barrier argument at 1.01 and 0.99 times
                // the level and divides by the 0.02 × level gap. At 1.05, it prices at 1.0605 and
                // 1.0395 and divides by 0.021.
                epsilon = (Convert.ToDouble(BSPricer(scheduleCSV, currentDate, assetPair, buySell,
                conversionRate, referenceRate,
                returnRate, (fxSpot * 1.01).ToString(), rd, rf, vol_ATM_mid, fixingAmountA, fixingAmountB,
            settlementFrequency, fixingFrequency, investmentCurrency, yearBasis, ParValue,
                        outstandingNotional, EntityID, accumulatedAmount))
                    - Convert.ToDouble(BSPricer(scheduleCSV, currentDate, assetPair, buySell,
                conversionRate, referenceRate,
                returnRate, (fxSpot * 0.99).ToString(), rd, rf, vol_ATM_mid, fixingAmountA, fixingAmountB,
            settlementFrequency, fixingFrequency, investmentCurrency, yearBasis, ParValue,
                         outstandingNotional, EntityID, accumulatedAmount)))
                    / (0.02 * fxSpot * step);

                // The loop stops once the slope is within 0.0001 of zero.
                while (System.Math.Abs(epsilon) > noiseThreshold)
                {

                    // Steps against the slope with rate 0.01. At a level of 1.05 and a slope of
                    // 0.5, the next level is 1.045. The divisor in the next slope uses this
                    // updated level.
                    fxSpot = fxSpot - learningRate * epsilon;
                    epsilon = (Convert.ToDouble(BSPricer(scheduleCSV, currentDate, assetPair, buySell,
                        conversionRate, referenceRate,
                        returnRate, (fxSpot * 1.01).ToString(), rd, rf, vol_ATM_mid, fixingAmountA, fixingAmountB,
                        settlementFrequency, fixingFrequency, investmentCurrency, yearBasis, ParValue,
                         outstandingNotional, EntityID, accumulatedAmount))
                -
                Convert.ToDouble(BSPricer(scheduleCSV, currentDate, assetPair, buySell,
                    conversionRate, referenceRate,
                    returnRate, (fxSpot * 0.99).ToString(), rd, rf, vol_ATM_mid, fixingAmountA, fixingAmountB,
                settlementFrequency, fixingFrequency, investmentCurrency, yearBasis, ParValue,
                outstandingNotional, EntityID, accumulatedAmount)))/ (0.02 * fxSpot * step);

                }

            }
            return fxSpot;

        }

        /// <summary>
        /// Bisects a strike between lowerStrikeLimit and upperStrikeLimit until
        /// FXFPBlackScholesPricer's result is within errorFactor of referencePremium, then returns
        /// the last midpoint tried.
        /// </summary>
        public string FXFPStrikeBacksolve(string upperStrikeLimit, string lowerStrikeLimit,
           string referencePremium, string errorFactor, string scheduleCSV, string currentDate,
           string assetPair, string buySell, string referenceRate, string returnRate, string barrierRate,
           string fixingAmountA, string fixingAmountB, string settlementFrequency, string fixingFrequency,
           string investmentCurrency, string yearBasis, string ParValue,
            string outstandingNotional, string EntityID, string accumulatedAmount )
        {

            double strike = 0;
            double ul = 0, ll = 0;
            // Starting at double.MaxValue makes the first loop test fail for any ordinary
            // reference premium, so at least one midpoint is priced.
            double lastPricerValue = double.MaxValue;
            double refPremium = 0;
            double err = 0;

            err = Convert.ToDouble(errorFactor);

            try
            {
                ul = Convert.ToDouble(upperStrikeLimit);
                ll = Convert.ToDouble(lowerStrikeLimit);
                refPremium = Convert.ToDouble(referencePremium);

                // errorFactor is an absolute tolerance on the premium, not on the strike.
                while (System.Math.Abs(lastPricerValue - refPremium) > err)
                {
                    // The midpoint is passed to the pricer in the fifth position, after buySell.
                    strike = (0.5 * (ul + ll));

                    lastPricerValue = Convert.ToDouble(FXFPBlackScholesPricer(scheduleCSV, currentDate, assetPair, buySell, strike.ToString(), referenceRate, returnRate, barrierRate, fixingAmountA, fixingAmountB,
                        settlementFrequency, fixingFrequency, investmentCurrency, yearBasis, ParValue,
                       outstandingNotional, EntityID, accumulatedAmount));

                    Convert.ToDouble(FXFPBlackScholesPricer(scheduleCSV, currentDate, assetPair, buySell, ul.ToString(), referenceRate, returnRate, barrierRate, fixingAmountA, fixingAmountB,
                        settlementFrequency, fixingFrequency, investmentCurrency, yearBasis, ParValue,
                        outstandingNotional, EntityID, accumulatedAmount));
                   
                    Convert.ToDouble(FXFPBlackScholesPricer(scheduleCSV, currentDate, assetPair, buySell, ll.ToString(), referenceRate, returnRate, barrierRate, fixingAmountA, fixingAmountB,
                        settlementFrequency, fixingFrequency, investmentCurrency, yearBasis, ParValue,
                        outstandingNotional, EntityID, accumulatedAmount));

                    // A price above the reference moves the upper limit down, so the search
                    // expects the price to rise with the strike.
                    if (lastPricerValue > refPremium)
                    {
                        ul = strike;
                    }
                    else
                        if (lastPricerValue < refPremium)
                    {
                        ll = strike;
                    }

                }

                // The result is the unrounded midpoint, formatted in the current culture.
                return strike.ToString();

            }


            catch (Exception)
            {
                throw;
            }

        }

        /// <summary>
        /// Computes delta by a central difference. It prices with referenceRate bumped 1% up and 1%
        /// down, then divides the price difference by twice the bump times ParValue. Exceptions
        /// from the pricer propagate unchanged.
        /// </summary>
        public string FXFPDelta(string SoftTenorCode, string currentDate, string assetPair,
            string buySell,string conversionRate,
            string referenceRate, string returnRate, string barrierRate,
            string fixingAmountA, string fixingAmountB, string settlementFrequency,
            string fixingFrequency, string investmentCurrency, string yearBasis, string ParValue, string outstandingNotional, string EntityID, string accumulatedAmount)
        {

            double strDelta = 0;
            string strOutput2 = string.Empty;

            // For example, referenceRate 1.10 gives a bump of 0.011, so the prices are taken at
            // 1.111 and 1.089.
            double refSpotIncrease = 0.01 * Convert.ToDouble(referenceRate);

            // SoftTenorCode is passed in the pricer's first position. Every argument except
            // referenceRate is identical in the two calls.
            string inputPremium = FXFPBlackScholesPricer(SoftTenorCode, currentDate, assetPair,
                buySell, conversionRate, (Convert.ToDouble(referenceRate)
                + refSpotIncrease).ToString(), returnRate, barrierRate,
                fixingAmountA, fixingAmountB, settlementFrequency, fixingFrequency,
                investmentCurrency, yearBasis, ParValue, outstandingNotional, EntityID, accumulatedAmount);
            strOutput2 = FXFPBlackScholesPricer(SoftTenorCode, currentDate, assetPair,
                buySell, conversionRate, (Convert.ToDouble(referenceRate)
                - refSpotIncrease).ToString(), returnRate, barrierRate,
                fixingAmountA, fixingAmountB, settlementFrequency, fixingFrequency,
                investmentCurrency, yearBasis, ParValue, outstandingNotional, EntityID, accumulatedAmount);

            // With prices of 5200 and 4800, a bump of 0.011 and ParValue 1,000,000, delta is 400 /
            // 22,000 ≈ 0.01818. A ParValue of 0 divides by zero and yields infinity or NaN rather
            // than an exception.
            strDelta = (Convert.ToDouble(inputPremium) - Convert.ToDouble(strOutput2)) / (2
                * refSpotIncrease * Convert.ToDouble(ParValue));


            return strDelta.ToString();

        }

        /// <summary>
        /// Price Backsolve Strike Using Iterations Method
        /// </summary>
        public string StrikeBacksolveUsingInterations(string spot, string optionType, string volatility,
            string interestRate1, string interestRate2, string maturityDays, string fixingDays, string rmspreadannualised,
            string optionPremiumBasedOn, string mmspreadannualised, string boardRate, string customerYield, string assetPair,
            string volInterpolationMethod, string IRInterpolationMethod, string loginName, string entityID)
        {
            // Fills a strike-backsolve request from the string inputs, passes it to the maths
            // service, and returns its Strike as a string. Any failure is wrapped in
            // PelroRioServiceException.
            double backsolveStrike = 0;
            try
            {
                PelroRio.Services.Maths.PelroRioMath oPelrorioMath = new Services.Maths.PelroRioMath();
                PelroRio.DataContracts.Maths.Backsolve_Strike_Using_Iterations_Request Backsolve_Strike_Using_Iterations_Request = new PelroRio.DataContracts.Maths.Backsolve_Strike_Using_Iterations_Request();
                PelroRio.DataContracts.Maths.Backsolve_Strike_Using_Iterations_Response Backsolve_Strike_Using_Iterations_Response = new PelroRio.DataContracts.Maths.Backsolve_Strike_Using_Iterations_Response();

                // Fixed three-element arrays, with the spot placed in the middle slot of Adjspot.
                Double[] Todtospot = new double[] { 2, 0, 0 };
                Double[] Adjspot = new double[] { 0, Convert.ToDouble(spot), 0 };

                Double[] Date_Fixing = new double[1];
                Double[] Date_Delivery = new double[1];

                // Single-element fixing and delivery arrays, so the request describes one fixing
                // date and one delivery date.
                Date_Fixing[0] = Convert.ToDouble(fixingDays);
                Date_Delivery[0] = Convert.ToDouble(maturityDays);

                Backsolve_Strike_Using_Iterations_Request.S0 = Convert.ToDouble(spot);
                Backsolve_Strike_Using_Iterations_Request.CPFlag = optionType;
                Backsolve_Strike_Using_Iterations_Request.Vol = Convert.ToDouble(volatility);
                // interestRate1 goes to R and interestRate2 to Q.
                Backsolve_Strike_Using_Iterations_Request.Q = Convert.ToDouble(interestRate2);
                Backsolve_Strike_Using_Iterations_Request.R = Convert.ToDouble(interestRate1);
                Backsolve_Strike_Using_Iterations_Request.FixingDays = Date_Fixing;
                Backsolve_Strike_Using_Iterations_Request.ForwardDays = Date_Delivery;
                Backsolve_Strike_Using_Iterations_Request.Expiry = Convert.ToDouble(maturityDays);
                Backsolve_Strike_Using_Iterations_Request.Expiry = Convert.ToDouble(maturityDays);
                Backsolve_Strike_Using_Iterations_Request.PremSpread = 0d;
                Backsolve_Strike_Using_Iterations_Request.PremSpreadBasedOn = "";
                Backsolve_Strike_Using_Iterations_Request.OptionPremBasedOn = optionPremiumBasedOn;
                Backsolve_Strike_Using_Iterations_Request.FD = Convert.ToDouble(boardRate);
                Backsolve_Strike_Using_Iterations_Request.EntityID = entityID;
                Backsolve_Strike_Using_Iterations_Request.CustomerYield = Convert.ToDouble(customerYield);
                Backsolve_Strike_Using_Iterations_Request.CcyPair = assetPair;
                Backsolve_Strike_Using_Iterations_Request.volMultiplier = 1d;
                Backsolve_Strike_Using_Iterations_Request.volType_Bid_Mid_Ask = "MID";
                Backsolve_Strike_Using_Iterations_Request.VIM = volInterpolationMethod;
                Backsolve_Strike_Using_Iterations_Request.IRIM = IRInterpolationMethod;
                Backsolve_Strike_Using_Iterations_Request.Todtospot = Todtospot;
                Backsolve_Strike_Using_Iterations_Request.Adjspot = Adjspot;

                Backsolve_Strike_Using_Iterations_Request.AP_User = loginName;

                // assetPair must take the form "AAA-BBB". Without a '-', index 1 throws, and the
                // exception is wrapped below. Each side gets its own long year basis from the
                // database.
                Backsolve_Strike_Using_Iterations_Request.CcyBasis1 = Convert.ToDouble(oDBFunctions.GetLongYearBasisForAsset(assetPair.Split('-')[0].Trim()).ToString());
                Backsolve_Strike_Using_Iterations_Request.CcyBasis2 = Convert.ToDouble(oDBFunctions.GetLongYearBasisForAsset(assetPair.Split('-')[1].Trim()).ToString());

                // A "CALL" in any letter case divides the day counts by the first currency's
                // basis, and anything else uses the second's. For example, 90 maturity days on a
                // 365 basis give T_fwd = T_mat ≈ 0.2466.
                if (optionType.ToUpper() == "CALL")
                {
                    Backsolve_Strike_Using_Iterations_Request.T_fwd = Convert.ToDouble(maturityDays) / Backsolve_Strike_Using_Iterations_Request.CcyBasis1;
                    Backsolve_Strike_Using_Iterations_Request.T_mat = Convert.ToDouble(maturityDays) / Backsolve_Strike_Using_Iterations_Request.CcyBasis1;
                    Backsolve_Strike_Using_Iterations_Request.T_set = Convert.ToDouble(fixingDays) / Backsolve_Strike_Using_Iterations_Request.CcyBasis1;
                }
                else
                {
                    Backsolve_Strike_Using_Iterations_Request.T_fwd = Convert.ToDouble(maturityDays) / Backsolve_Strike_Using_Iterations_Request.CcyBasis2;
                    Backsolve_Strike_Using_Iterations_Request.T_mat = Convert.ToDouble(maturityDays) / Backsolve_Strike_Using_Iterations_Request.CcyBasis2;
                    Backsolve_Strike_Using_Iterations_Request.T_set = Convert.ToDouble(fixingDays) / Backsolve_Strike_Using_Iterations_Request.CcyBasis2;
                }

                // Fixed product flag and version for every request built here.
                Backsolve_Strike_Using_Iterations_Request.TSDFlag = "DCD";
                Backsolve_Strike_Using_Iterations_Request.Version = 3;

                backsolveStrike = oPelrorioMath.Backsolve_Strike_Using_Iterations(Backsolve_Strike_Using_Iterations_Request).Strike;
                return backsolveStrike.ToString();
            }
            catch (Exception ex)
            {
                    // Wraps the exception in the service exception type, with the original passed
                    // in.
                    throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
              

            }
            finally
            {
                oPelrorioMath = null;
            }
        }

        /// <summary>
        /// Get DCD Premium And Yield
        /// </summary>
        public string GetDCDPremiumAndYield(string BuySell, string CurrencyPairCode, string CallPut, string OptionType,
            string spot, string strike, string fixingDays, string maturityDays, string RMMargin,
            string BoardRate, string sOptionPremiumBasedOn, string IR1, string IR2, string volatlity, string EntityID)
        {
            // Returns "0" without pricing when strike, maturity or fixing days are empty or "0".
            // Otherwise it returns the premium, yield and greeks string from the pricing helper,
            // with position size and remaining delta notional fixed at 0.
            string strPremiumYieldAndGreeks = string.Empty;
            double dPositionSize=0;
            double dNotionalAbsoluteRemainingDeltaAmounts = 0;

            try
            {
                // Empty strings become "0", so they are caught by the early return below.
                strike = strike == "" ? "0" : strike;
                maturityDays = maturityDays == "" ? "0" : maturityDays;
                fixingDays = fixingDays == "" ? "0" : fixingDays;

                // Only the exact text "0" triggers the early return. "0.0" goes on to pricing. The
                // non-short-circuit | evaluates all three tests, which is harmless here.
                if (strike == "0" | maturityDays == "0" | fixingDays == "0")
                    return "0";

                strPremiumYieldAndGreeks = oPricingFunctions.GetDCDPremiumYieldAndGreeks(BuySell, CurrencyPairCode, CallPut, OptionType, Convert.ToDouble(spot), Convert.ToDouble(strike),
                    Convert.ToDouble(dPositionSize), Convert.ToDouble(dNotionalAbsoluteRemainingDeltaAmounts), Convert.ToDouble(fixingDays), Convert.ToDouble(maturityDays), Convert.ToDouble(RMMargin),
                    Convert.ToDouble(BoardRate), sOptionPremiumBasedOn, Convert.ToDouble(IR1), Convert.ToDouble(IR2), Convert.ToDouble(volatlity), EntityID);

                return strPremiumYieldAndGreeks;
            }
            catch (Exception ex)
            {
                // Wraps any failure, including parse errors, in the service exception type.
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
              }
        }



    }
}
