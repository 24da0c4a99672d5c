/*
 * Prices an unfunded FX accumulator fixing by fixing under a Vanna-Volga smile, and gives its spot
 * delta by repricing with the reference rate moved up and down. The price method first works out a
 * spot date and an end date from the soft tenor. It then builds a fixing schedule through the DB
 * and schedule helpers and interpolates the ATM, 25-delta put and 25-delta call vols and both
 * yield curves onto each fixing's tenor. For each fixing it prices a main leg and an opposite leg,
 * chosen by side and KI type, discounts their difference and adds it to a running sum, which is
 * then scaled, converted and signed. The delta method calls one of two pricers twice and takes a
 * central difference of field 0 of their results. Both methods share the partial class's helper
 * fields and objLog, and the delta method sets the thread culture that any pricer it calls then
 * uses to parse its numbers.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;

namespace PelroRio.Service.PremiumCalculations
{
    public partial class PremiumCalculations: IPremiumCalculations
    {
        /// <summary>
        /// Prices an unfunded accumulator with the Vanna-Volga model. It prices every fixing in the
        /// schedule, sums the discounted premiums and divides by the total amount. It returns
        /// "premium;ATM vol;right rate;left rate", or an empty string when the schedule has no
        /// fixings. All numbers arrive as strings and are parsed with the current thread culture.
        /// </summary>
        public string UnfundedAccumulatorVannaVolgaPrice(string SoftTenorCode, string currentDate, string assetPair, string buySell, string conversionRate,
           string referenceRate, string KI_barrierRate, string KO_barrier, string settlementFrequency, string fixingFrequency,
           string investmentCurrency, string yearBasis, string TotalInvAmount, string EntityID, string no_of_Fixings,
           string KI_Type,  string GauranteedPeriod, string yearbasis)
        {
            // Created on every call. It supplies the spline interpolation, normsinv and VVprice
            // routines that every fixing below relies on.
            PelroRio.Service.PremiumCalculations.ServiceFunctions.vanna_volga_functions oVannaVolgaFunctions
                = new ServiceFunctions.vanna_volga_functions();

            // The two currencies of the pair feed the holiday calendars for the spot and end
            // dates. The yield curves below fetch them again from assetPair.
            string LeftAsset = oAssetFunctions.GetLeftAsset(assetPair);
            string RightAsset = oAssetFunctions.GetRightAsset(assetPair);

            // Starts at 0, and getHardTenor writes the day count into it through the ref argument
            // from the soft tenor code and the valuation date. That count is added as business
            // days to the spot date below.
            double HardTenorDays = 0;
            getHardTenor(currentDate, SoftTenorCode, ref HardTenorDays);

            DateTime now = DateTime.Now;
            // The value from DateTime.Now is replaced at once. Every schedule date therefore comes
            // from the valuation date passed in, never from the machine clock.
            now = Convert.ToDateTime(currentDate);
            // Overwritten by the hard-tenor end date before it is read.
            DateTime selectedhard = (DateTime)DateTime.Now;
            // Holds the spot date as text once it is computed, not a maturity. It is both the
            // start of the hard-tenor count and the start date passed to the schedule generator.
            string maturitydate = String.Empty;
            string selectedtenor = String.Empty;
            string graph_data1 = String.Empty;
            // One fixing's discounted net premium. It is overwritten on every pass of the pricing
            // loop.
            double VVPremium = 0;
            // ATM_VOL, RR_VOL and Premium are display values only and never enter the premium sum.
            double ATM_VOL = 0;
            double RR_VOL = 0;
            double Premium = 0;

            // Saved copy of the caller's conversion rate, which is written back into
            // conversionRate at the start of every fixing.
            string conversion_rate = conversionRate;

            // Holds the single result line. It stays empty when the trimmed schedule has no rows,
            // which gives the empty-string return.
            var s = new System.Text.StringBuilder();

            // The spot date is one business day after the valuation date, checked against both
            // currencies and USD. The hard tenor is then counted from the spot date, and 20 more
            // business days are added for settlement.
            DateTime SpotDate = Convert.ToDateTime(oScheduleGeneration.GetMaturityDateUsingBusinessDays(PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(now), "1", LeftAsset + "," + RightAsset + ",USD"));
            // Converted back to text because the schedule generator and the next business-day call
            // both take date strings.
            maturitydate = SpotDate.ToString();
            // Here the calendar list starts with the right currency, while the spot-date call
            // starts with the left one.
            selectedhard = Convert.ToDateTime(oScheduleGeneration.GetMaturityDateUsingBusinessDays(PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(maturitydate), HardTenorDays.ToString(), RightAsset + "," + LeftAsset + ",USD"));               

            //Add 20 settlement days
            selectedhard = Convert.ToDateTime(oScheduleGeneration.GetMaturityDateUsingBusinessDays(PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(selectedhard), "20", RightAsset + "," + LeftAsset + ",USD"));

            //Create Schedule as per given dates
            string CurrentSchedule = string.Empty;
            // The three holiday calendars use the pipe-separated form, while the business-day
            // calls above use commas. Fields 0 and 2 of the result are read later as the start and
            // end dates.
            CurrentSchedule = oDBFunctions.GenerateScheduleCSV(maturitydate, selectedhard.ToString(),
                settlementFrequency, fixingFrequency, LeftAsset + "|" + RightAsset + "|USD", LeftAsset + "|" + RightAsset + "|USD", LeftAsset + "|" + RightAsset + "|USD");

            // Set to true only after the trimmed schedule proves to have at least one row. It then
            // gates the pricing loop.
            bool computed = false;
            // Passed to the fixing-schedule builder along with the side and the fixed numeric
            // arguments 1, 0, "N" and 0.
            string strInvestmentMethod = "ACCUMULATOR";
            // Running sum of every fixing's discounted net premium, before it is divided by the
            // total amount.
            double total_temp_premium = 0;
            string settlementCSV = null;
            DataTable MTM_Schedule = new DataTable();
            DataTable mtmSchedule = new DataTable();
            // Final per-unit premium. It stays 0.0 for an empty schedule, but in that case nothing
            // is appended to the result.
            var k_accumulated_premium = 0.0;

            try
            {
                // get grace period from UI
                double GarateedPeriod = Convert.ToDouble(GauranteedPeriod);
                //read day basis from user
                double dayBasis = 365;
                // An empty or null yearBasis keeps 365. A non-numeric one throws and ends in the
                // catch below.
                if (!string.IsNullOrEmpty(yearBasis))
                    dayBasis = Convert.ToDouble(yearBasis);
            
                    
                // Fields 0 and 2 of the semicolon-separated schedule string are shifted with
                // GetTPlus3Date in the investment currency. A schedule string with fewer than
                // three fields makes the indexing throw, and the catch below wraps that error.
                DateTime DisplaySpotDate = Convert.ToDateTime(oScheduleGeneration.GetTPlus3Date(CurrentSchedule.Split(Convert.ToChar(";"))[0], investmentCurrency)); 
                DateTime DisplayMaturityDate = Convert.ToDateTime(oScheduleGeneration.GetTPlus3Date(CurrentSchedule.Split(Convert.ToChar(";"))[2], investmentCurrency));

                // The settlement schedule is generated again over the same start and end dates. It
                // uses the settlement frequency for both frequency arguments and the investment
                // currency alone for all three calendars.
                settlementCSV = oDBFunctions.GenerateScheduleCSV(CurrentSchedule.Split(Convert.ToChar(";"))[0],
                   CurrentSchedule.Split(Convert.ToChar(";"))[2],
                   settlementFrequency, settlementFrequency, investmentCurrency, investmentCurrency,
                   investmentCurrency);

                //Get the settlement schedule
                MTM_Schedule = PelroRio.NDLib.Core.ExtendedMethods.DataExtendedMethods.ToDataTable<PelroRio.DataContract.ScheduleGeneration.ScheduleText>(oScheduleGeneration.GenerateScheduleFromCSV(settlementCSV));
                // Reduces the settlement schedule to the rows relevant to the valuation date.
                MTM_Schedule = oScheduleFunctions.GetAccumulatorMTMSchedule(MTM_Schedule, Convert.ToDateTime(PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(currentDate)));

                // Replaced at once by the builder's result, so this empty table is never read.
                DataTable AccumulatorSchedule = new DataTable();

                //Create Schedule as per fixing dates
                AccumulatorSchedule = oScheduleFunctions.GetFXFPAccumulatorSchedule(CurrentSchedule,
                    Convert.ToDateTime(PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(currentDate)), strInvestmentMethod, buySell,
                    1, 0, "N", 0);

                // Parses the same CurrentSchedule string into ScheduleText rows. Both loops below
                // read AccumulatorSchedule, not this table.
                var schedule = PelroRio.NDLib.Core.ExtendedMethods.DataExtendedMethods.ToDataTable<PelroRio.DataContract.ScheduleGeneration.ScheduleText>(oScheduleGeneration.GenerateScheduleFromCSV(CurrentSchedule));

                // A non-numeric TotalInvAmount throws here, before any market data is loaded.
                var DelK = Convert.ToDouble(TotalInvAmount);

                // Convert.ToInt32 on a string accepts only whole numbers, so a value such as
                // "20.0" throws a FormatException.
                int no_of_Fixing = Convert.ToInt32(no_of_Fixings);
                // Keeps only the first no_of_Fixings rows. The per-fixing amount below is
                // therefore based on the trimmed count.
                AccumulatorSchedule = SelectTopDataRow(AccumulatorSchedule, no_of_Fixing);

                // Even split of the total amount across the fixings. For example, 1,000,000 over
                // 20 fixings gives 50,000 each. With zero rows this is a double divide by zero,
                // which gives Infinity, but the Rows.Count check below stops it from being used.
                var DelK_KI = Convert.ToDouble(TotalInvAmount) / AccumulatorSchedule.Rows.Count;
                // Computed the same way as DelK_KI, so the two are always equal. The separate
                // names only mark which leg each notional is passed to.
                var DelK_KO = Convert.ToDouble(TotalInvAmount) / AccumulatorSchedule.Rows.Count;

                // With no fixings, nothing is priced or appended, and the method returns an empty
                // string.
                if (AccumulatorSchedule.Rows.Count > 0)
                {
                    computed = true;

                    string OnlyForwardPoints = "NO";
                    // Passes "NO" and an empty third argument to the vol query for assetPair. The
                    // rows it returns must carry the four columns read below.
                    DataTable FXVolTable = oDBFunctions.GetFXVolFromDB_onConfig(assetPair, OnlyForwardPoints, "");
                    // Parallel arrays, one slot per vol-table row, kept in the order the table
                    // returns them. spline receives them in that order as its curve points.
                    double[] VolatilityArrATMVol = new double[FXVolTable.Rows.Count];
                    double[] VolatilityArr25DeltaPut = new double[FXVolTable.Rows.Count];
                    double[] VolatilityArr25DeltaCall = new double[FXVolTable.Rows.Count];
                    int[] Volatilityarrmaturity = new int[FXVolTable.Rows.Count];
                    // Column names must match the configured vol table. Maturity must convert to
                    // an integer number of days.
                    for (int i = 0; i < FXVolTable.Rows.Count; i++)
                    {
                        VolatilityArrATMVol[i] = Convert.ToDouble(FXVolTable.Rows[i]["ATM Vol"]);
                        VolatilityArr25DeltaPut[i] = Convert.ToDouble(FXVolTable.Rows[i]["25 Delta Put"]);
                        VolatilityArr25DeltaCall[i] = Convert.ToDouble(FXVolTable.Rows[i]["25 Delta Call"]);
                        Volatilityarrmaturity[i] = Convert.ToInt32(FXVolTable.Rows[i]["Maturity"]);
                    }
                    // get YieldsCurve data
                    DataTable YieldsCurveTableLeftTenor = oDBFunctions.GetYieldCurveData(oAssetFunctions.GetLeftAsset(assetPair));
                    DataTable YieldsCurveTableRightTenor = oDBFunctions.GetYieldCurveData(oAssetFunctions.GetRightAsset(assetPair));
            

                    // Each curve gets its own tenor and rate arrays, sized to that curve's row
                    // count. The left and right curves may have different numbers of points.
                    int[] YieldsCurveTenorRight = new int[YieldsCurveTableRightTenor.Rows.Count];
                    int[] YieldsCurveTenorLeft = new int[YieldsCurveTableLeftTenor.Rows.Count];
                    

                    double[] YieldsCurveRightArr = new double[YieldsCurveTableRightTenor.Rows.Count];
                    double[] YieldsCurveLeftArr = new double[YieldsCurveTableLeftTenor.Rows.Count];


                    // Copies the left curve into its arrays, row by row. A null or non-numeric
                    // cell throws and aborts the whole price.
                    for (int i = 0; i < YieldsCurveTableLeftTenor.Rows.Count; i++)
                    {
                        YieldsCurveTenorLeft[i] = Convert.ToInt32(YieldsCurveTableLeftTenor.Rows[i]["tenor"]);
                        YieldsCurveLeftArr[i] = Convert.ToDouble(YieldsCurveTableLeftTenor.Rows[i]["YCRateMid"]);
                    }
                    // Copies the right curve the same way, into its own arrays.
                    for (int i = 0; i < YieldsCurveTableRightTenor.Rows.Count; i++)
                    {
                        YieldsCurveTenorRight[i] = Convert.ToInt32(YieldsCurveTableRightTenor.Rows[i]["tenor"]);
                        YieldsCurveRightArr[i] = Convert.ToDouble(YieldsCurveTableRightTenor.Rows[i]["YCRateMid"]);
                    }


                    // Per-fixing arrays with one slot per trimmed schedule row. They are filled
                    // before any pricing, so the second loop can read each fixing's market data by
                    // the same index i.
                    var tenor = new double[AccumulatorSchedule.Rows.Count];
                    var vannaVolgaAtmVol = new double[AccumulatorSchedule.Rows.Count];
                    var vannaVolga25Delta = new double[AccumulatorSchedule.Rows.Count];

                    // Filled from the 25-delta call column, and passed to VVprice right after the
                    // ATM vol and before the put vol. A 25-delta call has the same strike as a
                    // 75-delta put.
                    var vannaVolga75Delta = new double[AccumulatorSchedule.Rows.Count];
                    // Each fixing's left and right rates. They first hold interpolated percentages
                    // divided by 100, and the loop then replaces them with their continuous form.
                    var RightIntRateVV = new double[AccumulatorSchedule.Rows.Count];
                    var LeftIntRateVV = new double[AccumulatorSchedule.Rows.Count];

                    // The vol-table row count, passed to spline as the number of vol curve points.
                    // The yield-curve calls pass their own array lengths instead.
                    int days = Volatilityarrmaturity.Length;
                    // Fills every market input for each fixing. The fixing date comes from the
                    // FixingDate column and is compared with the raw currentDate string.
                    for (int i = 0; i < AccumulatorSchedule.Rows.Count; i++)
                    {

                        // Year fraction from the valuation date to the fixing, using yearbasis
                        // (the last parameter), not yearBasis. For example, 91 days on a 365 basis
                        // gives 0.2493. A zero or empty yearbasis makes this infinite or throws.
                        tenor[i] = (Convert.ToDateTime(AccumulatorSchedule.Rows[i]["FixingDate"]) - Convert.ToDateTime(currentDate)).TotalDays / Convert.ToDouble(yearbasis) ;
                        // Multiplying by yearbasis turns the year fraction back into days, because
                        // the vol and yield tables are keyed by integer day maturities. The
                        // division by 100 turns quoted percentages into decimals.
                        vannaVolgaAtmVol[i] = oVannaVolgaFunctions.spline(Volatilityarrmaturity, VolatilityArrATMVol, days, tenor[i] * Convert.ToDouble(yearbasis), AccumulatorSchedule.Rows.Count) / 100d;
                        vannaVolga25Delta[i] = oVannaVolgaFunctions.spline(Volatilityarrmaturity, VolatilityArr25DeltaPut, days, tenor[i] * Convert.ToDouble(yearbasis), AccumulatorSchedule.Rows.Count) / 100d;
                        vannaVolga75Delta[i] = oVannaVolgaFunctions.spline(Volatilityarrmaturity, VolatilityArr25DeltaCall, days, tenor[i] * Convert.ToDouble(yearbasis), AccumulatorSchedule.Rows.Count) / 100d;
                        // Both yield curves are read at the same day count as the vols, but each
                        // uses its own tenor grid and point count.
                        LeftIntRateVV[i] = oVannaVolgaFunctions.spline(YieldsCurveTenorLeft, YieldsCurveLeftArr, YieldsCurveTenorLeft.Length, tenor[i] * Convert.ToDouble(yearbasis), AccumulatorSchedule.Rows.Count) / 100d;
                        RightIntRateVV[i] = oVannaVolgaFunctions.spline(YieldsCurveTenorRight, YieldsCurveRightArr, YieldsCurveTenorRight.Length, tenor[i] * Convert.ToDouble(yearbasis), AccumulatorSchedule.Rows.Count) / 100d;


                        // Replaces the interpolated simple rate with the continuous one, log(1 + t·r)/t. For example,
                        // t = 0.5 and r = 0.04 give log(1.02)/0.5 ≈ 0.0396. Every later exp() and
                        // discount factor takes this value, so changing the form here changes all
                        // prices.
                        RightIntRateVV[i] = Math.Log((1 + tenor[i] * RightIntRateVV[i])) / tenor[i];
                        // A fixing on the valuation date has a tenor of 0, so this line and the
                        // one above give 0/0, which is NaN. That NaN then flows into every price
                        // for that fixing.
                        LeftIntRateVV[i] = Math.Log((1 + tenor[i] * LeftIntRateVV[i])) / tenor[i];

                    }


                    // Always true at this point, because computed was set when the row-count check
                    // passed.
                    if (computed == true)
                    {
                        // Prices each fixing on its own from the per-fixing arrays. Only VVPremium
                        // and the three display values carry over from one fixing to the next.
                        for (int i = 0; i < AccumulatorSchedule.Rows.Count; i++)
                        {


                            // Resets the rate from the saved copy at the start of every fixing.
                            conversionRate = conversion_rate;
                            // prem holds the main leg and VV25Put the opposite leg, whatever
                            // option types the branch picks. Both restart at zero for every
                            // fixing.
                            var prem = 0.0; var VV25Put = 0.0;

                            // The three smile strikes below are recomputed for every fixing from
                            // that fixing's tenor, rates and vols.
                            double VV25PutK1 = 0.0;
                            double VV25CallK1 = 0.0;
                            double premk1 = 0.0;

                            // Moves the reference rate to the 25-delta put strike: F·exp((rR - rL
                            // + σ²/2)·t + N⁻¹(0.25·e^(rL·t))·σ·√t). The call strike below flips
                            // the sign of the N⁻¹ term, and the ATM strike uses 0.5. These three
                            // strikes anchor the Vanna-Volga smile, so each must keep its own
                            // volatility and sign.
                            VV25PutK1 = Convert.ToDouble(referenceRate) * Math.Exp((RightIntRateVV[i] - LeftIntRateVV[i] + (Math.Pow(vannaVolga25Delta[i], 2) / 2)) * tenor[i] + oVannaVolgaFunctions.normsinv(0.25 * Math.Exp(LeftIntRateVV[i] * tenor[i])) * vannaVolga25Delta[i] * Math.Pow(tenor[i], 0.5));//vv25Put-1
                            // Same form as the put strike above, but with the call vol and a minus
                            // sign before the normsinv term. This places the strike above the
                            // forward for positive vols.
                            VV25CallK1 = Convert.ToDouble(referenceRate) * Math.Exp((RightIntRateVV[i] - LeftIntRateVV[i] + (Math.Pow(vannaVolga75Delta[i], 2) / 2)) * tenor[i] - oVannaVolgaFunctions.normsinv(0.25 * Math.Exp(LeftIntRateVV[i] * tenor[i])) * vannaVolga75Delta[i] * Math.Pow(tenor[i], 0.5));//vv25Call-1
                            // With rL = 0, normsinv(0.5) is 0, so the strike reduces to F·exp((rR
                            // − rL + σ²/2)·t). For example, σ = 0.10, t = 0.25 and equal rates
                            // give F·exp(0.00125), about 1.00125·F.
                            premk1 = Convert.ToDouble(referenceRate) * Math.Exp((RightIntRateVV[i] - LeftIntRateVV[i] + (Math.Pow(vannaVolgaAtmVol[i], 2) / 2)) * tenor[i] - oVannaVolgaFunctions.normsinv(0.5 * Math.Exp(LeftIntRateVV[i] * tenor[i])) * vannaVolgaAtmVol[i] * Math.Pow(tenor[i], 0.5));

                            // ToUpper makes "buy", "Buy" and "BUY" all take this branch. Any other
                            // value, including "Sell" in any casing, takes the else branch. A null
                            // buySell throws here.
                            if (buySell.ToUpper() == "BUY")
                            {
                                // KI_Type chooses the leg structure, and any code other than
                                // E-101, E-102 or E-112 falls to default. A null KI_Type throws on
                                // ToUpper.
                                switch (KI_Type.ToUpper())
                                {
                                    // Buy E-101 prices Vanilla Call against Reverse DAIP in the
                                    // guaranteed period, and Reverse UAOC against RKIKOP after it,
                                    // both legs at single weight.
                                    case "E-101":
                                        // i is zero-based, so a guaranteed period of 3 prices
                                        // fixings 0, 1 and 2 as vanillas. Later fixings are priced
                                        // as barrier options.
                                        if (i < Convert.ToInt32(GauranteedPeriod))
                                        {
                                            // Argument order for every VVprice call: option type,
                                            // reference rate, conversion rate, right rate, left
                                            // rate, ATM vol, call vol, put vol, tenor, two barrier
                                            // levels, notional, the three smile strikes, and an
                                            // empty final string.
                                            prem = oVannaVolgaFunctions.VVprice("Vanilla Call", Convert.ToDouble(referenceRate), Convert.ToDouble(conversionRate),
                           RightIntRateVV[i], LeftIntRateVV[i], vannaVolgaAtmVol[i], vannaVolga75Delta[i], vannaVolga25Delta[i], tenor[i],
                           Convert.ToDouble(KI_barrierRate), Convert.ToDouble(KO_barrier), DelK_KI, VV25PutK1, VV25CallK1, premk1, "");

                                            // Opposite leg for the guaranteed fixings. It is sized
                                            // by DelK_KO and keeps the KI-then-KO barrier order.
                                            VV25Put = oVannaVolgaFunctions.VVprice("Reverse DAIP", Convert.ToDouble(referenceRate), Convert.ToDouble(conversionRate),
                             RightIntRateVV[i], LeftIntRateVV[i], vannaVolgaAtmVol[i], vannaVolga75Delta[i], vannaVolga25Delta[i], tenor[i],
                             Convert.ToDouble(KI_barrierRate), Convert.ToDouble(KO_barrier), DelK_KO, VV25PutK1, VV25CallK1, premk1, "");
                                        }
                                        else
                                        {
                                            // The barrier order is reversed here: KO_barrier comes
                                            // before KI_barrierRate. Other calls in the same
                                            // branch pass them the other way round.
                                            prem = oVannaVolgaFunctions.VVprice("Reverse UAOC", Convert.ToDouble(referenceRate), Convert.ToDouble(conversionRate),
                           RightIntRateVV[i], LeftIntRateVV[i], vannaVolgaAtmVol[i], vannaVolga75Delta[i], vannaVolga25Delta[i], tenor[i],
                           Convert.ToDouble(KO_barrier), Convert.ToDouble(KI_barrierRate), DelK_KI, VV25PutK1, VV25CallK1, premk1, "");

                                            // Unlike the Reverse UAOC call just above, RKIKOP
                                            // keeps the KI-then-KO barrier order.
                                            VV25Put = oVannaVolgaFunctions.VVprice("RKIKOP", Convert.ToDouble(referenceRate), Convert.ToDouble(conversionRate),
                             RightIntRateVV[i], LeftIntRateVV[i], vannaVolgaAtmVol[i], vannaVolga75Delta[i], vannaVolga25Delta[i], tenor[i],
                             Convert.ToDouble(KI_barrierRate), Convert.ToDouble(KO_barrier), DelK_KO, VV25PutK1, VV25CallK1, premk1, "");
                                        }
                                        break;
                                    // Buy E-102 uses the same option types as E-101 but doubles
                                    // the opposite leg in both periods.
                                    case "E-102":
                                        if (i < Convert.ToInt32(GauranteedPeriod))
                                        {
                                            prem = oVannaVolgaFunctions.VVprice("Vanilla Call", Convert.ToDouble(referenceRate), Convert.ToDouble(conversionRate),
                        RightIntRateVV[i], LeftIntRateVV[i], vannaVolgaAtmVol[i], vannaVolga75Delta[i], vannaVolga25Delta[i], tenor[i],
                        Convert.ToDouble(KI_barrierRate), Convert.ToDouble(KO_barrier), DelK_KI, VV25PutK1, VV25CallK1, premk1, "");

                                            // E-102 and E-112 weight the second leg by 2, so the
                                            // client's opposite position carries twice the amount
                                            // of the main leg. E-112 also adds a third option to
                                            // that leg.
                                            VV25Put = 2 * oVannaVolgaFunctions.VVprice("Reverse DAIP", Convert.ToDouble(referenceRate), Convert.ToDouble(conversionRate),
                              RightIntRateVV[i], LeftIntRateVV[i], vannaVolgaAtmVol[i], vannaVolga75Delta[i], vannaVolga25Delta[i], tenor[i],
                              Convert.ToDouble(KI_barrierRate), Convert.ToDouble(KO_barrier), DelK_KO, VV25PutK1, VV25CallK1, premk1, "");
                                        }
                                        else
                                        {
                                            // Here VVprice gets a notional of 1, and its result is
                                            // multiplied by DelK_KI afterwards. The RKIKOP leg
                                            // below does the same with DelK_KO. No other branch
                                            // sizes its legs this way.
                                            prem = oVannaVolgaFunctions.VVprice("Reverse UAOC", Convert.ToDouble(referenceRate), Convert.ToDouble(conversionRate),
                         RightIntRateVV[i], LeftIntRateVV[i], vannaVolgaAtmVol[i], vannaVolga75Delta[i], vannaVolga25Delta[i], tenor[i],
                         Convert.ToDouble(KO_barrier), Convert.ToDouble(KI_barrierRate), 1, VV25PutK1, VV25CallK1, premk1, "") * DelK_KI;

                                            // The factor of 2 applies to the unit-notional price,
                                            // before the DelK_KO scaling.
                                            VV25Put = 2 * oVannaVolgaFunctions.VVprice("RKIKOP", Convert.ToDouble(referenceRate), Convert.ToDouble(conversionRate),
                              RightIntRateVV[i], LeftIntRateVV[i], vannaVolgaAtmVol[i], vannaVolga75Delta[i], vannaVolga25Delta[i], tenor[i],
                              Convert.ToDouble(KI_barrierRate), Convert.ToDouble(KO_barrier), 1, VV25PutK1, VV25CallK1, premk1, "") * DelK_KO;
                                        }
                                        break;
                                    // Buy E-112 doubles the E-102-style opposite leg and adds one
                                    // extra single-weight option to it in each period.
                                    case "E-112":
                                        if (i < Convert.ToInt32(GauranteedPeriod))
                                        {
                                            prem = oVannaVolgaFunctions.VVprice("Vanilla Call", Convert.ToDouble(referenceRate), Convert.ToDouble(conversionRate),
                         RightIntRateVV[i], LeftIntRateVV[i], vannaVolgaAtmVol[i], vannaVolga75Delta[i], vannaVolga25Delta[i], tenor[i],
                         Convert.ToDouble(KI_barrierRate), Convert.ToDouble(KO_barrier), DelK_KI, VV25PutK1, VV25CallK1, premk1, "");

                                            // Opposite leg here: twice Reverse DAIP plus one
                                            // Vanilla Put, each with the DelK_KO notional.
                                            VV25Put = 2 * oVannaVolgaFunctions.VVprice("Reverse DAIP", Convert.ToDouble(referenceRate), Convert.ToDouble(conversionRate),
                              RightIntRateVV[i], LeftIntRateVV[i], vannaVolgaAtmVol[i], vannaVolga75Delta[i], vannaVolga25Delta[i], tenor[i],
                              Convert.ToDouble(KI_barrierRate), Convert.ToDouble(KO_barrier), DelK_KO, VV25PutK1, VV25CallK1, premk1, "") +
                              oVannaVolgaFunctions.VVprice("Vanilla Put", Convert.ToDouble(referenceRate), Convert.ToDouble(conversionRate),
                              RightIntRateVV[i], LeftIntRateVV[i], vannaVolgaAtmVol[i], vannaVolga75Delta[i], vannaVolga25Delta[i], tenor[i],
                              Convert.ToDouble(KI_barrierRate), Convert.ToDouble(KO_barrier), DelK_KO, VV25PutK1, VV25CallK1, premk1, "");
                                        }
                                        else
                                        {
                                            // Unlike E-101, E-102 and default, this Reverse UAOC
                                            // call passes KI_barrierRate before KO_barrier.
                                            prem = oVannaVolgaFunctions.VVprice("Reverse UAOC", Convert.ToDouble(referenceRate), Convert.ToDouble(conversionRate),
                         RightIntRateVV[i], LeftIntRateVV[i], vannaVolgaAtmVol[i], vannaVolga75Delta[i], vannaVolga25Delta[i], tenor[i],
                         Convert.ToDouble(KI_barrierRate), Convert.ToDouble(KO_barrier), DelK_KI, VV25PutK1, VV25CallK1, premk1, "");

                                            // Opposite leg: twice RKIKOP, with KI first, plus one
                                            // Standard UAOP, with KO_barrier first.
                                            VV25Put = 2 * oVannaVolgaFunctions.VVprice("RKIKOP", Convert.ToDouble(referenceRate), Convert.ToDouble(conversionRate),
                              RightIntRateVV[i], LeftIntRateVV[i], vannaVolgaAtmVol[i], vannaVolga75Delta[i], vannaVolga25Delta[i], tenor[i],
                              Convert.ToDouble(KI_barrierRate), Convert.ToDouble(KO_barrier), DelK_KO, VV25PutK1, VV25CallK1, premk1, "") +
                              oVannaVolgaFunctions.VVprice("Standard UAOP", Convert.ToDouble(referenceRate), Convert.ToDouble(conversionRate),
                              RightIntRateVV[i], LeftIntRateVV[i], vannaVolgaAtmVol[i], vannaVolga75Delta[i], vannaVolga25Delta[i], tenor[i],
                              Convert.ToDouble(KO_barrier), Convert.ToDouble(KI_barrierRate), DelK_KO, VV25PutK1, VV25CallK1, premk1, "");
                                        }
                                        break;
                                    // Any other code, including an empty string, prices Vanilla
                                    // Call against Vanilla Put in the guaranteed period, and
                                    // Reverse UAOC against Standard UAOP after it, with no factor
                                    // of 2.
                                    default:
                                        if (i < Convert.ToInt32(GauranteedPeriod))
                                        {
                                            prem = oVannaVolgaFunctions.VVprice("Vanilla Call", Convert.ToDouble(referenceRate), Convert.ToDouble(conversionRate),
                               RightIntRateVV[i], LeftIntRateVV[i], vannaVolgaAtmVol[i], vannaVolga75Delta[i], vannaVolga25Delta[i], tenor[i],
                               Convert.ToDouble(KI_barrierRate), Convert.ToDouble(KO_barrier), DelK_KI, VV25PutK1, VV25CallK1, premk1, "");

                                            // Opposite leg uses Vanilla Put at DelK_KO, in the
                                            // same barrier order as the main leg.
                                            VV25Put = oVannaVolgaFunctions.VVprice("Vanilla Put", Convert.ToDouble(referenceRate), Convert.ToDouble(conversionRate),
                             RightIntRateVV[i], LeftIntRateVV[i], vannaVolgaAtmVol[i], vannaVolga75Delta[i], vannaVolga25Delta[i], tenor[i],
                             Convert.ToDouble(KI_barrierRate), Convert.ToDouble(KO_barrier), DelK_KO, VV25PutK1, VV25CallK1, premk1, "");
                                        }
                                        else
                                        {
                                            // KO_barrier comes first here, as in E-101 and E-102.
                                            prem = oVannaVolgaFunctions.VVprice("Reverse UAOC", Convert.ToDouble(referenceRate), Convert.ToDouble(conversionRate),
                         RightIntRateVV[i], LeftIntRateVV[i], vannaVolgaAtmVol[i], vannaVolga75Delta[i], vannaVolga25Delta[i], tenor[i],
                         Convert.ToDouble(KO_barrier), Convert.ToDouble(KI_barrierRate), DelK_KI, VV25PutK1, VV25CallK1, premk1, "");

                                            // Standard UAOP also takes KO_barrier first.
                                            VV25Put = oVannaVolgaFunctions.VVprice("Standard UAOP", Convert.ToDouble(referenceRate), Convert.ToDouble(conversionRate),
                              RightIntRateVV[i], LeftIntRateVV[i], vannaVolgaAtmVol[i], vannaVolga75Delta[i], vannaVolga25Delta[i], tenor[i],
                              Convert.ToDouble(KO_barrier), Convert.ToDouble(KI_barrierRate), DelK_KO, VV25PutK1, VV25CallK1, premk1, "");
                                        }
                                        break;
                                }

                                // Main leg minus opposite leg, discounted with the transformed
                                // right-currency rate over the same tenor.
                                VVPremium = (prem - VV25Put) * Math.Exp(-RightIntRateVV[i] * tenor[i]);
                            }
                            else
                            {
                                // The sell side mirrors the buy side with puts and calls swapped.
                                // KI_Type selects the structure in the same way.
                                switch (KI_Type.ToUpper())
                                {
                                    // Sell E-101 prices Vanilla Put against Reverse UAIC in the
                                    // guaranteed period, and Reverse DAOP against RKIKOC after it,
                                    // both at single weight.
                                    case "E-101":
                                        if (i < Convert.ToInt32(GauranteedPeriod))
                                        {
                                            prem = oVannaVolgaFunctions.VVprice("Vanilla Put", Convert.ToDouble(referenceRate), Convert.ToDouble(conversionRate),
                        RightIntRateVV[i], LeftIntRateVV[i], vannaVolgaAtmVol[i], vannaVolga75Delta[i], vannaVolga25Delta[i], tenor[i],
                        Convert.ToDouble(KI_barrierRate), Convert.ToDouble(KO_barrier), DelK_KI, VV25PutK1, VV25CallK1, premk1, "");

                                            VV25Put = oVannaVolgaFunctions.VVprice("Reverse UAIC", Convert.ToDouble(referenceRate), Convert.ToDouble(conversionRate),
                             RightIntRateVV[i], LeftIntRateVV[i], vannaVolgaAtmVol[i], vannaVolga75Delta[i], vannaVolga25Delta[i], tenor[i],
                             Convert.ToDouble(KI_barrierRate), Convert.ToDouble(KO_barrier), DelK_KO, VV25PutK1, VV25CallK1, premk1, "");
                                        }
                                        else
                                        {
                                            // Reverse DAOP takes KO_barrier first, while RKIKOC
                                            // below keeps KI first.
                                            prem = oVannaVolgaFunctions.VVprice("Reverse DAOP", Convert.ToDouble(referenceRate), Convert.ToDouble(conversionRate),
                          RightIntRateVV[i], LeftIntRateVV[i], vannaVolgaAtmVol[i], vannaVolga75Delta[i], vannaVolga25Delta[i], tenor[i],
                          Convert.ToDouble(KO_barrier), Convert.ToDouble(KI_barrierRate), DelK_KI, VV25PutK1, VV25CallK1, premk1, "");

                                            VV25Put = oVannaVolgaFunctions.VVprice("RKIKOC", Convert.ToDouble(referenceRate), Convert.ToDouble(conversionRate),
                              RightIntRateVV[i], LeftIntRateVV[i], vannaVolgaAtmVol[i], vannaVolga75Delta[i], vannaVolga25Delta[i], tenor[i],
                              Convert.ToDouble(KI_barrierRate), Convert.ToDouble(KO_barrier), DelK_KO, VV25PutK1, VV25CallK1, premk1, "");
                                        }
                                        break;
                                    // Sell E-102 doubles the opposite leg and passes DelK_KI and
                                    // DelK_KO straight into VVprice. It does not price at a
                                    // notional of 1 as buy E-102 does.
                                    case "E-102":
                                        if (i < Convert.ToInt32(GauranteedPeriod))
                                        {
                                            prem = oVannaVolgaFunctions.VVprice("Vanilla Put", Convert.ToDouble(referenceRate), Convert.ToDouble(conversionRate),
                       RightIntRateVV[i], LeftIntRateVV[i], vannaVolgaAtmVol[i], vannaVolga75Delta[i], vannaVolga25Delta[i], tenor[i],
                       Convert.ToDouble(KI_barrierRate), Convert.ToDouble(KO_barrier), DelK_KI, VV25PutK1, VV25CallK1, premk1, "");

                                            VV25Put = 2 * oVannaVolgaFunctions.VVprice("Reverse UAIC", Convert.ToDouble(referenceRate), Convert.ToDouble(conversionRate),
                             RightIntRateVV[i], LeftIntRateVV[i], vannaVolgaAtmVol[i], vannaVolga75Delta[i], vannaVolga25Delta[i], tenor[i],
                             Convert.ToDouble(KI_barrierRate), Convert.ToDouble(KO_barrier), DelK_KO, VV25PutK1, VV25CallK1, premk1, "");
                                        }
                                        else
                                        {
                                            prem = oVannaVolgaFunctions.VVprice("Reverse DAOP", Convert.ToDouble(referenceRate), Convert.ToDouble(conversionRate),
                         RightIntRateVV[i], LeftIntRateVV[i], vannaVolgaAtmVol[i], vannaVolga75Delta[i], vannaVolga25Delta[i], tenor[i],
                         Convert.ToDouble(KO_barrier), Convert.ToDouble(KI_barrierRate), DelK_KI, VV25PutK1, VV25CallK1, premk1, "");

                                            VV25Put = 2 * oVannaVolgaFunctions.VVprice("RKIKOC", Convert.ToDouble(referenceRate), Convert.ToDouble(conversionRate),
                             RightIntRateVV[i], LeftIntRateVV[i], vannaVolgaAtmVol[i], vannaVolga75Delta[i], vannaVolga25Delta[i], tenor[i],
                             Convert.ToDouble(KI_barrierRate), Convert.ToDouble(KO_barrier), DelK_KO, VV25PutK1, VV25CallK1, premk1, "");

                                        }
                                        break;
                                    // Sell E-112 doubles the opposite leg and adds Vanilla Call in
                                    // the guaranteed period, or Standard DAOC after it.
                                    case "E-112":
                                        if (i < Convert.ToInt32(GauranteedPeriod))
                                        {
                                            prem = oVannaVolgaFunctions.VVprice("Vanilla Put", Convert.ToDouble(referenceRate), Convert.ToDouble(conversionRate),
                       RightIntRateVV[i], LeftIntRateVV[i], vannaVolgaAtmVol[i], vannaVolga75Delta[i], vannaVolga25Delta[i], tenor[i],
                       Convert.ToDouble(KI_barrierRate), Convert.ToDouble(KO_barrier), DelK_KI, VV25PutK1, VV25CallK1, premk1, "");

                                            // In this leg, the doubled Reverse UAIC term is sized
                                            // by DelK_KI and the added Vanilla Call by DelK_KO.
                                            // Both notionals hold the same value.
                                            VV25Put = 2 * oVannaVolgaFunctions.VVprice("Reverse UAIC", Convert.ToDouble(referenceRate), Convert.ToDouble(conversionRate),
                                               RightIntRateVV[i], LeftIntRateVV[i], vannaVolgaAtmVol[i], vannaVolga75Delta[i], vannaVolga25Delta[i], tenor[i],
                                               Convert.ToDouble(KI_barrierRate), Convert.ToDouble(KO_barrier), DelK_KI, VV25PutK1, VV25CallK1, premk1, "") +
                            oVannaVolgaFunctions.VVprice("Vanilla Call", Convert.ToDouble(referenceRate), Convert.ToDouble(conversionRate),
                               RightIntRateVV[i], LeftIntRateVV[i], vannaVolgaAtmVol[i], vannaVolga75Delta[i], vannaVolga25Delta[i], tenor[i],
                               Convert.ToDouble(KI_barrierRate), Convert.ToDouble(KO_barrier), DelK_KO, VV25PutK1, VV25CallK1, premk1, "");
                                        }
                                        else
                                        {
                                            // Unlike the other sell-side Reverse DAOP calls, this
                                            // one passes KI_barrierRate before KO_barrier.
                                            prem = oVannaVolgaFunctions.VVprice("Reverse DAOP", Convert.ToDouble(referenceRate), Convert.ToDouble(conversionRate),
                         RightIntRateVV[i], LeftIntRateVV[i], vannaVolgaAtmVol[i], vannaVolga75Delta[i], vannaVolga25Delta[i], tenor[i],
                         Convert.ToDouble(KI_barrierRate), Convert.ToDouble(KO_barrier), DelK_KI, VV25PutK1, VV25CallK1, premk1, "");

                                            // The added Standard DAOC term takes KO_barrier first,
                                            // while RKIKOC keeps KI first.
                                            VV25Put = 2 * oVannaVolgaFunctions.VVprice("RKIKOC", Convert.ToDouble(referenceRate), Convert.ToDouble(conversionRate),
                             RightIntRateVV[i], LeftIntRateVV[i], vannaVolgaAtmVol[i], vannaVolga75Delta[i], vannaVolga25Delta[i], tenor[i],
                             Convert.ToDouble(KI_barrierRate), Convert.ToDouble(KO_barrier), DelK_KO, VV25PutK1, VV25CallK1, premk1, "") +
                             oVannaVolgaFunctions.VVprice("Standard DAOC", Convert.ToDouble(referenceRate), Convert.ToDouble(conversionRate),
                             RightIntRateVV[i], LeftIntRateVV[i], vannaVolgaAtmVol[i], vannaVolga75Delta[i], vannaVolga25Delta[i], tenor[i],
                             Convert.ToDouble(KO_barrier), Convert.ToDouble(KI_barrierRate), DelK_KO, VV25PutK1, VV25CallK1, premk1, "");

                                        }
                                        break;
                                    // Any other sell code prices Vanilla Put against Vanilla Call
                                    // in the guaranteed period, and Reverse DAOP against Standard
                                    // DAOC after it, with no factor of 2.
                                    default:
                                        if (i < Convert.ToInt32(GauranteedPeriod))
                                        {
                                            prem = oVannaVolgaFunctions.VVprice("Vanilla Put", Convert.ToDouble(referenceRate), Convert.ToDouble(conversionRate),
                              RightIntRateVV[i], LeftIntRateVV[i], vannaVolgaAtmVol[i], vannaVolga75Delta[i], vannaVolga25Delta[i], tenor[i],
                              Convert.ToDouble(KI_barrierRate), Convert.ToDouble(KO_barrier), DelK_KI, VV25PutK1, VV25CallK1, premk1, "");

                                            VV25Put = oVannaVolgaFunctions.VVprice("Vanilla Call", Convert.ToDouble(referenceRate), Convert.ToDouble(conversionRate),
                            RightIntRateVV[i], LeftIntRateVV[i], vannaVolgaAtmVol[i], vannaVolga75Delta[i], vannaVolga25Delta[i], tenor[i],
                            Convert.ToDouble(KI_barrierRate), Convert.ToDouble(KO_barrier), DelK_KO, VV25PutK1, VV25CallK1, premk1, "");
                                        }
                                        else
                                        {
                                            prem = oVannaVolgaFunctions.VVprice("Reverse DAOP", Convert.ToDouble(referenceRate), Convert.ToDouble(conversionRate),
                         RightIntRateVV[i], LeftIntRateVV[i], vannaVolgaAtmVol[i], vannaVolga75Delta[i], vannaVolga25Delta[i], tenor[i],
                         Convert.ToDouble(KO_barrier), Convert.ToDouble(KI_barrierRate), DelK_KI, VV25PutK1, VV25CallK1, premk1, "");

                                            // Standard DAOC takes KO_barrier first, in the same
                                            // order as the Reverse DAOP main leg.
                                            VV25Put = oVannaVolgaFunctions.VVprice("Standard DAOC", Convert.ToDouble(referenceRate), Convert.ToDouble(conversionRate),
                             RightIntRateVV[i], LeftIntRateVV[i], vannaVolgaAtmVol[i], vannaVolga75Delta[i], vannaVolga25Delta[i], tenor[i],
                             Convert.ToDouble(KO_barrier), Convert.ToDouble(KI_barrierRate), DelK_KO, VV25PutK1, VV25CallK1, premk1, "");
                                        }
                                        break;
                                }




                                // Discounted the same way as on the buy side. For example, a net
                                // 1,000 at t = 0.5 and a right rate of 0.0396 gives about 980.4.
                                VVPremium = (prem - VV25Put) * Math.Exp(-RightIntRateVV[i] * tenor[i]);
                            }




                            // Only the premium is summed. The three display values that follow
                            // keep whatever the last fixing left in them.
                            total_temp_premium += VVPremium;

                            // Turns the fixing's interpolated ATM vol back into a percentage. Only
                            // the last fixing's value reaches the result.
                            ATM_VOL = vannaVolgaAtmVol[i] * 100;
                            // RR_VOL carries the transformed left-currency rate, and Premium the
                            // right one, both times 100.
                            RR_VOL = LeftIntRateVV[i] * 100;
                            Premium = RightIntRateVV[i] * 100;
                        }
                        // Premium per unit of total amount, then converted to the investment
                        // currency. It is divided by the reference rate for the left currency, or
                        // by the conversion rate for the right one. Any other currency is left
                        // unconverted.
                        k_accumulated_premium = total_temp_premium / Convert.ToDouble(TotalInvAmount);

                        // The currency match is an exact, case-sensitive string comparison. For
                        // example, a sum of 5,000 on an amount of 1,000,000 gives 0.005, and a
                        // left investment currency with a reference rate of 1.25 turns that into
                        // 0.004.
                        if (investmentCurrency == oAssetFunctions.GetLeftAsset(assetPair))
                            k_accumulated_premium = k_accumulated_premium / Convert.ToDouble(referenceRate);
                        else if (investmentCurrency == oAssetFunctions.GetRightAsset(assetPair))
                            k_accumulated_premium = k_accumulated_premium / Convert.ToDouble(conversionRate);

                        // Only the exact spellings "Sell" and "SELL" flip the sign. The pricing
                        // branches above use ToUpper, so they treat any other casing as a sell.
                        if (buySell == "Sell" || buySell == "SELL")
                        {
                            // Applied after the currency conversion, so only the sign of the final
                            // per-unit value changes.
                            k_accumulated_premium = k_accumulated_premium * (-1);
                        }

                        // The field order is premium, ATM vol, right rate, left rate. The delta
                        // method reads only field 0.
                        s.Append(k_accumulated_premium.ToString() + ";" + ATM_VOL.ToString() + ";" + Premium.ToString() + ";" + RR_VOL.ToString());

                    }
                }
                // Reached both when the schedule had no rows and after a full price. Any parse or
                // lookup failure before this point goes to the catch instead.
                return s.ToString();
            }
            catch (Exception ex)
            {
                // Logs the message and rethrows as the service exception type, so WCF callers get
                // one fault type.
                objLog.WriteLog(NDLib.Core.Com.Core_Log.LogType.Error_log, " in GetUnfundedAccumulatorPrice_VV " + ex.Message);
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }


        }

        /// <summary>
        /// Delta by central difference. It reprices with the reference rate moved up and down by
        /// dSpot, always as a buy with a 365-day basis. It returns the difference in premium per
        /// unit of spot move and of total amount.
        /// </summary>
        public string GetUnfundedAccumulator_Delta(string SoftTenorCode, string currentDate, string assetPair,
            string conversionRate, string referenceRate, string barrierRate, string settlementFrequency,
            string fixingFrequency, string investmentCurrency, string TotalInvAmount, string PricingModel, string no_of_Fixings)
        {
            // Any failure in either repricing ends in the catch, which logs through the logger
            // created below.
            try
            {
                // Parsing and formatting rely on the en-US culture. The bumped rates are turned
                // into strings and parsed again by the pricer, so a comma decimal separator would
                // change the values.
                System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.GetCultureInfo("en-US");

                // These fixed values go both to the pricer and to the log. EntityId also sets the
                // entity for the new logger.
                string EntityId = "4";
                string yearBasis = "365";
                string buySell = "Buy";
                string dbConnString = string.Empty;
                // premium1 takes the up-bumped price and premium2 the down-bumped one. Only field
                // 0 of each is parsed later.
                string premium1 = string.Empty;
                string premium2 = string.Empty;
                // A fixed log folder, passed to the logger built next.
                string logFilePath = @"C:\PelroRio_SOA\Logs\";
               
        // Replaces the shared objLog field. Any later use of objLog on this instance, such as the
        // catch in the Vanna-Volga pricer above, writes through this logger.
        objLog = new PelroRio.NDLib.Core.Com.Logger(string.Empty, "UnfundedAccumulator_Delta", EntityId, logFilePath, false, "DEBUG", "INTERNAL");

        // Logs every input before pricing, including the fixed buySell, yearBasis and EntityId
        // values.
        objLog.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log,
           "**** GetUnfundedAccumulator_Delta  .... ~SoftTenorCode: " + SoftTenorCode + " ~currentDate: " + currentDate +
           " ~assetPair: " + assetPair + " ~buySell: " + buySell + " ~conversionRate: " + conversionRate + " ~referenceRate: " + referenceRate +
           " ~barrierRate: " + barrierRate + " ~settlementFrequency: " + settlementFrequency + " ~fixingFrequency: " + fixingFrequency +
           " ~investmentCurrency: " + investmentCurrency + " ~yearBasis: " + yearBasis + " ~TotalInvAmount: " + TotalInvAmount +
           " ~EntityID: " + EntityId + " ~PricingModel: " + PricingModel + "  ~no_of_Fixings" + no_of_Fixings + " ");

                // factor by which spot should be changed to get delta
                double dSpot = 0.001;
                // Any model other than "VannaVolga", including null, is priced with Black-Scholes.
                // The Black-Scholes calls pass "1" and "0" as their last two arguments.
                switch (PricingModel)
                {
                    // The up bump is priced first, then the down bump. With a referenceRate of
                    // 1.2500, the two prices use 1.251 and 1.249, and the conversionRate stays the
                    // same for both.
                    case "BlackScholes":
                        premium1 = UnfundedAccumulatorBlackScholesPrice(SoftTenorCode, currentDate, assetPair,
                            buySell, conversionRate, (Convert.ToDouble(referenceRate) + dSpot).ToString(),
                            barrierRate, settlementFrequency, fixingFrequency, investmentCurrency,
                            yearBasis, TotalInvAmount, EntityId, no_of_Fixings, "1","0");
                        premium2 = UnfundedAccumulatorBlackScholesPrice(SoftTenorCode, currentDate, assetPair,
                            buySell, conversionRate, (Convert.ToDouble(referenceRate) - dSpot).ToString(),
                            barrierRate, settlementFrequency, fixingFrequency, investmentCurrency,
                            yearBasis, TotalInvAmount, EntityId, no_of_Fixings, "1","0");
                        break;
                    case "VannaVolga":
                        // The Vanna-Volga bumps call a shorter overload, with no guaranteed period
                        // or KI type arguments.
                        premium1 = UnfundedAccumulatorVannaVolgaPrice(SoftTenorCode, currentDate, assetPair,
                            buySell, conversionRate, (Convert.ToDouble(referenceRate) + dSpot).ToString(),
                            barrierRate, settlementFrequency, fixingFrequency, investmentCurrency,
                            yearBasis, TotalInvAmount, EntityId, no_of_Fixings);
                        // The down-bump call mirrors the up-bump call above and differs only in
                        // the sign of dSpot.
                        premium2 = UnfundedAccumulatorVannaVolgaPrice(SoftTenorCode, currentDate, assetPair,
                            buySell, conversionRate, (Convert.ToDouble(referenceRate) - dSpot).ToString(),
                            barrierRate, settlementFrequency, fixingFrequency, investmentCurrency,
                            yearBasis, TotalInvAmount, EntityId, no_of_Fixings);
                        break;
                    // Makes the same two calls as the BlackScholes case, so an unknown or
                    // misspelled model name is still priced.
                    default :
                        premium1 = UnfundedAccumulatorBlackScholesPrice(SoftTenorCode, currentDate, assetPair,
                            buySell, conversionRate, (Convert.ToDouble(referenceRate) + dSpot).ToString(),
                            barrierRate, settlementFrequency, fixingFrequency, investmentCurrency,
                            yearBasis, TotalInvAmount, EntityId, no_of_Fixings, "1","0");
                        premium2 = UnfundedAccumulatorBlackScholesPrice(SoftTenorCode, currentDate, assetPair,
                            buySell, conversionRate, (Convert.ToDouble(referenceRate) - dSpot).ToString(),
                            barrierRate, settlementFrequency, fixingFrequency, investmentCurrency,
                            yearBasis, TotalInvAmount, EntityId, no_of_Fixings,  "1","0");
                        break;
                }

                // (P_up - P_down) / (2·dSpot·Total). For example, 0.0152 and 0.0148 with a total
                // of 1,000,000 give 0.0004 / 2000 = 2e-7. dSpot is an absolute move in rate units,
                // not a percentage.
                var deltapercent = (Convert.ToDouble(premium1.Split(';')[0]) - Convert.ToDouble(premium2.Split(';')[0]))
                    / (2 * dSpot * Convert.ToDouble(TotalInvAmount));

                // The logs are written only after both prices and the delta succeed. A failure
                // earlier leaves just the entry line and the error.
                objLog.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log,
                   " in premium1= " + premium1);
                objLog.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log,
                   " in premium2= " + premium2);
                objLog.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log,
                   " in dspot= " + dSpot.ToString());
                objLog.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log,
                   " in GetUnfundedAccumulator_Delta= " + deltapercent.ToString());

                // Formatted in the en-US culture set above, so the decimal separator is a dot.
                return deltapercent.ToString();
            }
            catch (Exception ex)
            {
                // Written through the logger created on entry, unless the failure came before it
                // was replaced.
                objLog.WriteLog(NDLib.Core.Com.Core_Log.LogType.Error_log," in GetUnfundedAccumulator_Delta " + ex.Message);
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        
        /// <summary>
        /// Returns the constant "successful" and reads or changes no state.
        /// </summary>
        public string test()
        {
            return "successful";
        }
    }
}
