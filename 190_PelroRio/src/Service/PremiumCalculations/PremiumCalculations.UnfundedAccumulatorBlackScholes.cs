/*
 * Prices an accumulator-style FX structure by building a fixing schedule from the trade date and
 * tenor, then summing discounted option premiums across the fixings. ATM volatilities and two
 * yield curves are read from the database and interpolated at each fixing's day count. Each fixing
 * is priced as a pair of options through vanna_volga_functions.premium. The pair depends on the
 * buy/sell side, the KI_Type code and whether the fixing falls inside GauranteedPeriod. The sum is
 * scaled by the total amount and a rate, signed, and returned with the last fixing's market inputs
 * as a semicolon-joined string.
 */
using System;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Text;
using PelroRio.NDLib.Core.ExtendedMethods;

namespace PelroRio.Service.PremiumCalculations
{
    public partial class PremiumCalculations : IPremiumCalculations
    {
        /// <summary>
        /// Every input arrives as a string and is parsed where it is used, so a malformed number or
        /// date surfaces as an exception inside the try block, or before it for the date steps.
        /// Success returns "price;vol;foreign rate;domestic rate", and an empty schedule returns an
        /// empty string.
        /// </summary>
        public string UnfundedAccumulatorBlackScholesPrice(string SoftTenorCode, string currentDate,
            string assetPair, string buySell, string conversionRate, string referenceRate, string KI_barrierRate,
            string KO_barrier, string settlementFrequency, string fixingFrequency, string investmentCurrency, string yearBasis,
            string TotalInvAmount, string EntityID, string no_of_Fixings, string KI_Type, string GauranteedPeriod, string yearbasis)
        {
            // One instance supplies both spline for curve interpolation and premium for per-option
            // pricing, and it is reused for every fixing.
            ServiceFunctions.vanna_volga_functions calcVB = new ServiceFunctions.vanna_volga_functions();
            string Debug;
            Debug = SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("PremiumService", 4);

            if (string.Compare("YES", "YES", true) == 0)
            {
                // These log labels show the roles used in pricing: referenceRate is passed as the
                // spot argument and conversionRate as the strike argument of every premium call.
                oLogger.LogInformationMessage("INPUT PARAMETERS ARE");
                oLogger.LogInformationMessage("CURRENCY PAIR" + assetPair);
                oLogger.LogInformationMessage("SPOT RATE" + referenceRate);
                oLogger.LogInformationMessage("STRIKE RATE" + conversionRate);

            }
            string leftAsset = "";
            string rightAsset = "";
            
            // The two currencies drive the date lists, the curve lookups (left for the foreign
            // rate, right for the domestic rate) and the final conversion by investment currency.
            leftAsset = this.oAssetFunctions.GetLeftAsset(assetPair);
            rightAsset = this.oAssetFunctions.GetRightAsset(assetPair);            
            double tenorValue = 0;
            // getHardTenor writes the numeric tenor into tenorValue by reference. It stays 0 if
            // nothing is written, in which case the end date below is rolled only by the later
            // step.
            getHardTenor(currentDate, SoftTenorCode, ref tenorValue);
            DateTime Stdt = new DateTime();
            Stdt = Convert.ToDateTime(currentDate);
            DateTime Eddt = new DateTime();
            string Startdate = "";
            // The start date is currentDate rolled by "1" through
            // GetMaturityDateUsingBusinessDays, using the comma-joined left, right and USD
            // currency list. It is then turned back into a string for the schedule calls.
            Startdate = Convert.ToDateTime(this.oScheduleGeneration.GetMaturityDateUsingBusinessDays(NDLib.Core.Com.Core_Date.PelroRioDate(Stdt), "1", leftAsset + "," + rightAsset + ",USD")).ToString();
            // The end date is rolled from the start date by tenorValue and then rolled again by
            // "20" from that result. The schedule below therefore runs past the plain tenor date.
            Eddt = Convert.ToDateTime(this.oScheduleGeneration.GetMaturityDateUsingBusinessDays(NDLib.Core.Com.Core_Date.PelroRioDate(Startdate), tenorValue.ToString(), rightAsset + "," + leftAsset + ",USD"));
            Eddt = Convert.ToDateTime(this.oScheduleGeneration.GetMaturityDateUsingBusinessDays(NDLib.Core.Com.Core_Date.PelroRioDate(Eddt), "20", rightAsset + "," + leftAsset + ",USD"));

            string Schedule_CSV = string.Empty;

            // The schedule CSV covers Startdate to Eddt with the given settlement and fixing
            // frequencies. The same pipe-joined currency list is passed for all three currency
            // arguments.
            Schedule_CSV = oDBFunctions.GenerateScheduleCSV(Startdate, Eddt.ToString(), settlementFrequency, fixingFrequency, leftAsset + "|" + rightAsset + "|USD", leftAsset + "|" + rightAsset + "|USD", leftAsset + "|" + rightAsset + "|USD");

            bool HasFixed;
            // The payoff label is passed on to GetFXFPAccumulatorSchedule when the fixing table is
            // built.
            string payoff = "ACCUMULATOR";
           
            HasFixed = false;
            // Running total of the discounted per-fixing premium differences. It is divided by
            // TotalInvAmount once the loop ends.
            double premium = 0;
            string Settleme_CSV = null;
            System.Data.DataTable FXFPEmptyBlocks = new DataTable();
            System.Data.DataTable dttbl = new DataTable();
            double totOption = 0;

            string String_FXFP_Unfunded_Fwd = string.Empty;
            string String_FXFP_Unfunded_Fwd_AmtCcy = string.Empty;
            try
            {
                double leg1_fixedRate = Convert.ToDouble(GauranteedPeriod);
                if (!string.IsNullOrEmpty(yearBasis))
                {
                    double LEG1_year = Convert.ToDouble(yearBasis);
                }
                DateTime Settledate = Convert.ToDateTime(oScheduleGeneration.GetTPlus3Date(Schedule_CSV.Split(Convert.ToChar(";"))[0], investmentCurrency));
                DateTime Expirydate = Convert.ToDateTime(oScheduleGeneration.GetTPlus3Date(Schedule_CSV.Split(Convert.ToChar(";"))[2], investmentCurrency));
                Settleme_CSV = oDBFunctions.GenerateScheduleCSV(Schedule_CSV.Split(Convert.ToChar(";"))[0], Schedule_CSV.Split(Convert.ToChar(";"))[2],
                    settlementFrequency, settlementFrequency, investmentCurrency, investmentCurrency, investmentCurrency);
                Settleme_CSV = "2018-11-20;2018-12-24;2018-12-24;2018-12-31;2018-12-31;AtMaturity;0;AtMaturity;0;USD;USD|JPY;USD;0;2;NYYNNYNNYYN;ACT/360";

                DateTime tempDt = Convert.ToDateTime("2018-12-24");
                System.TimeSpan timeSpan = Convert.ToDateTime("2018-12-31").Subtract(tempDt);
                int numberOfDaysDiff = Convert.ToInt16(timeSpan.TotalDays);
                FXFPEmptyBlocks = oScheduleGeneration.GenerateScheduleFromCSV(Settleme_CSV).ToDataTable<PelroRio.DataContract.ScheduleGeneration.ScheduleText>();

                FXFPEmptyBlocks = oScheduleFunctions.GetAccumulatorMTMSchedule(FXFPEmptyBlocks, Convert.ToDateTime(NDLib.Core.Com.Core_Date.PelroRioDate(currentDate)));

                // This call builds the fixing table used for pricing from Schedule_CSV, the
                // current date, the payoff label and the side. Its FixingDate column feeds every
                // time to maturity below.
                FXFPEmptyBlocks = oScheduleFunctions.GetFXFPAccumulatorSchedule(Schedule_CSV, System.Convert.ToDateTime(NDLib.Core.Com.Core_Date.PelroRioDate(currentDate)), payoff, buySell, 1, 0, "N", 0);
                dttbl = oScheduleGeneration.GenerateScheduleFromCSV(Schedule_CSV).ToDataTable<PelroRio.DataContract.ScheduleGeneration.ScheduleText>(); ;


                double WeightedOptionality = Convert.ToDouble(TotalInvAmount);
                // A non-integer fixing count throws here and goes to the catch block, so nothing
                // is priced.
                int no_Fix_Days = Convert.ToInt32(no_of_Fixings);

                // SelectTopDataRow trims the table using the fixing count. Every later array and
                // the per-fixing amounts are sized by the row count that remains.
                FXFPEmptyBlocks = SelectTopDataRow(FXFPEmptyBlocks, no_Fix_Days);
                // Each fixing carries an equal share of the total. For example, 1,000,000 over 10
                // rows gives 100,000 per fixing, and both shares are the same value. With zero
                // rows the double division yields infinity, but the check below then skips
                // pricing.
                double TotalInvAmount_Vanilla = Convert.ToDouble(TotalInvAmount) / FXFPEmptyBlocks.Rows.Count;
                double TotalInvAmount_RExoticExcess = Convert.ToDouble(TotalInvAmount) / FXFPEmptyBlocks.Rows.Count;
                if (FXFPEmptyBlocks.Rows.Count > 0)
                {
                    HasFixed = true;
                    string withoutFX = "NO";
                    DataTable dtVolData = new DataTable();
                    // The volatility table must have "ATM Vol" and "Maturity" columns. Their rows
                    // become the parallel arrays that the volatility spline interpolates.
                    dtVolData = oDBFunctions.GetFXVolFromDB_onConfig(assetPair, withoutFX, "");

                    // atmVol[i] and intMaturity[i] come from the same row, so the two arrays stay
                    // aligned by index as spline expects.
                    double[] atmVol = new double[dtVolData.Rows.Count];
                    int[] intMaturity = new int[dtVolData.Rows.Count];
                    for (int i = 0; i < dtVolData.Rows.Count; i++)
                    {

                        atmVol[i] = Convert.ToDouble(dtVolData.Rows[i]["ATM Vol"]);
                        intMaturity[i] = Convert.ToInt32(dtVolData.Rows[i]["Maturity"]);
                    }

                    // The left-currency curve becomes forRate and the right-currency curve becomes
                    // domRate in the loop below. Each table needs "tenor" and "YCRateMid" columns.
                    DataTable dtLeftInterestRates = oDBFunctions.GetYieldCurveData(oAssetFunctions.GetLeftAsset(assetPair));
                    DataTable dtRightInterestRates = oDBFunctions.GetYieldCurveData(oAssetFunctions.GetRightAsset(assetPair));
                    int[] rr = new int[dtRightInterestRates.Rows.Count];
                    int[] rl = new int[dtLeftInterestRates.Rows.Count];

                    double[] dr = new double[dtRightInterestRates.Rows.Count];
                    double[] dl = new double[dtLeftInterestRates.Rows.Count];


                    // rl/dl and rr/dr are filled row by row so each tenor stays paired with its
                    // mid rate.
                    for (int i = 0; i < dtLeftInterestRates.Rows.Count; i++)
                    {
                        rl[i] = Convert.ToInt32(dtLeftInterestRates.Rows[i]["tenor"]);
                        dl[i] = Convert.ToDouble(dtLeftInterestRates.Rows[i]["YCRateMid"]);

                    }
                    for (int i = 0; i < dtRightInterestRates.Rows.Count; i++)
                    {
                        rr[i] = Convert.ToInt32(dtRightInterestRates.Rows[i]["tenor"]);
                        dr[i] = Convert.ToDouble(dtRightInterestRates.Rows[i]["YCRateMid"]);

                    }

                    // These four arrays hold one market input per fixing, all indexed the same as
                    // the FXFPEmptyBlocks rows.
                    double[] timeToMaturities = new double[FXFPEmptyBlocks.Rows.Count];
                    double[] sigma = new double[FXFPEmptyBlocks.Rows.Count];
                    double[] domRate = new double[FXFPEmptyBlocks.Rows.Count];
                    double[] forRate = new double[FXFPEmptyBlocks.Rows.Count];
                    int intMaturitylength = intMaturity.Length;

                    for (int i = 0; i < FXFPEmptyBlocks.Rows.Count; i++)
                    {
                        // The time to maturity is calendar days from currentDate to the fixing,
                        // divided by yearBasis. For example, 90 days on a 360 basis gives 0.25. A
                        // fixing on currentDate gives 0, and the rate conversion below then
                        // divides by zero.
                        timeToMaturities[i] =
                                    Convert.ToDateTime(FXFPEmptyBlocks.Rows[i]["FixingDate"]).Subtract(
                                        Convert.ToDateTime(currentDate)).TotalDays /
                                    Convert.ToDouble(yearBasis);
                        // The spline lookup point is timeToMaturities[i] * yearBasis, which is the
                        // day count again (0.25 * 360 = 90). Maturity and tenor columns are read
                        // on that axis. The curves hold percent values, so a 10 volatility becomes
                        // 0.10 after dividing by 100.
                        sigma[i] = calcVB.spline(intMaturity, atmVol, intMaturitylength,
                                     timeToMaturities[i] * Convert.ToDouble(yearBasis), FXFPEmptyBlocks.Rows.Count) / 100;
                        // Foreign and domestic rates are interpolated at the same day count from
                        // their own curves and scaled from percent the same way.
                        forRate[i] = calcVB.spline(rl, dl, rl.Length,
                                    timeToMaturities[i] * Convert.ToDouble(yearBasis), FXFPEmptyBlocks.Rows.Count) / 100;
                        domRate[i] = calcVB.spline(rr, dr, rr.Length,
                                    timeToMaturities[i] * Convert.ToDouble(yearBasis), FXFPEmptyBlocks.Rows.Count) / 100;
                        // Each simple annual rate r becomes the continuous ln(1 + t*r) / t before pricing and
                        // discounting. For example, r = 0.05 and t = 0.5 gives ln(1.025) / 0.5 ≈
                        // 0.0494, which is the value passed to calcVB.premium and used in the
                        // discount factor.
                        domRate[i] = Math.Log(1 + timeToMaturities[i] * domRate[i]) / timeToMaturities[i];
                        forRate[i] = Math.Log(1 + timeToMaturities[i] * forRate[i]) / timeToMaturities[i];


                    }
                    // These hold the market inputs reported in the result, and each loop pass
                    // overwrites them. Only the last fixing's values are returned.
                    double finalSellImpliedVol = 0.0;
                    double finalSellForwardRate = 0.0;
                    double finalSellDomesticRate = 0.0;

                    if (HasFixed == true)
                    {
                        // Each fixing is priced on its own and added, discounted, to premium. The
                        // order of rows matters only for the GauranteedPeriod split and for which
                        // values end up reported.
                        for (int iidx = 0; iidx < FXFPEmptyBlocks.Rows.Count; iidx++)
                        {
                            double sell_premium = 0;
                            double buy_premium = 0;
                            double buySell_premium = 0;

                            // The side is matched case-insensitively against "BUY". Any other
                            // value, including an empty side, takes the else branch and is priced
                            // with the put-side option set.
                            if (buySell.ToUpper() == "BUY")
                            {
                                // KI_Type selects how the bought leg is built. "E-101" uses the
                                // exotic once, "E-102" doubles it, "E-112" adds a vanilla plus
                                // twice the exotic, and any other code uses plain vanilla or
                                // standard barrier legs. A null KI_Type throws here.
                                switch ((KI_Type.ToUpper()))
                                {
                                    case "E-101":
                                        // Fixings whose zero-based index is below GauranteedPeriod
                                        // use the first option pair, and the rest use the barrier
                                        // pair. For example, "3" sends indices 0, 1 and 2 to this
                                        // branch.
                                        if (iidx < Convert.ToInt32(GauranteedPeriod))
                                        {
                                            // The sold leg is a vanilla call on the per-fixing
                                            // share. Spot, rates, strike, time and volatility all
                                            // come from this fixing's index.
                                            sell_premium = calcVB.premium("Vanilla Call", Convert.ToDouble(referenceRate),
                                                domRate[iidx], forRate[iidx], Convert.ToDouble(conversionRate), timeToMaturities[iidx],
                                                sigma[iidx], Convert.ToDouble(KI_barrierRate), Convert.ToDouble(KO_barrier)) * TotalInvAmount_Vanilla;
                                            buy_premium = calcVB.premium("Reverse DAIP", Convert.ToDouble(referenceRate),
                                                domRate[iidx], forRate[iidx], Convert.ToDouble(conversionRate), timeToMaturities[iidx],
                                                sigma[iidx], Convert.ToDouble(KI_barrierRate), Convert.ToDouble(KO_barrier)) * TotalInvAmount_RExoticExcess;
                                        }
                                        else
                                        {
                                            // Outside the guaranteed fixings, the Reverse UAOC
                                            // calls pass KO_barrier before KI_barrierRate in the
                                            // barrier argument positions.
                                            sell_premium = calcVB.premium("Reverse UAOC", Convert.ToDouble(referenceRate),
                                                domRate[iidx], forRate[iidx], Convert.ToDouble(conversionRate), timeToMaturities[iidx],
                                                sigma[iidx], Convert.ToDouble(KO_barrier), Convert.ToDouble(KI_barrierRate)) * TotalInvAmount_Vanilla;
                                            buy_premium = calcVB.premium("RKIKOP", Convert.ToDouble(referenceRate),
                                                domRate[iidx], forRate[iidx], Convert.ToDouble(conversionRate), timeToMaturities[iidx],
                                                sigma[iidx], Convert.ToDouble(KI_barrierRate), Convert.ToDouble(KO_barrier)) * TotalInvAmount_RExoticExcess;
                                        }
                                        break;

                                    case "E-102":
                                        if (iidx < Convert.ToInt32(GauranteedPeriod))
                                        {
                                            sell_premium = calcVB.premium("Vanilla Call", Convert.ToDouble(referenceRate),
                                                domRate[iidx], forRate[iidx], Convert.ToDouble(conversionRate), timeToMaturities[iidx],
                                                sigma[iidx], Convert.ToDouble(KI_barrierRate), Convert.ToDouble(KO_barrier)) * TotalInvAmount_Vanilla;
                                            // For "E-102" the Reverse DAIP value is multiplied by
                                            // the per-fixing share and then doubled, so the bought
                                            // leg counts twice the exotic notional.
                                            buy_premium = 2* ( calcVB.premium("Reverse DAIP", Convert.ToDouble(referenceRate),
                                                domRate[iidx], forRate[iidx], Convert.ToDouble(conversionRate), timeToMaturities[iidx],
                                                sigma[iidx], Convert.ToDouble(KI_barrierRate), Convert.ToDouble(KO_barrier)) * TotalInvAmount_RExoticExcess);
                                        }
                                        else
                                        {
                                            sell_premium = calcVB.premium("Reverse UAOC", Convert.ToDouble(referenceRate),
                                                domRate[iidx], forRate[iidx], Convert.ToDouble(conversionRate), timeToMaturities[iidx],
                                                sigma[iidx], Convert.ToDouble(KO_barrier), Convert.ToDouble(KI_barrierRate)) * TotalInvAmount_Vanilla;
                                            buy_premium =2 *( calcVB.premium("RKIKOP", Convert.ToDouble(referenceRate),
                                                domRate[iidx], forRate[iidx], Convert.ToDouble(conversionRate), timeToMaturities[iidx],
                                                sigma[iidx], Convert.ToDouble(KI_barrierRate), Convert.ToDouble(KO_barrier)) * TotalInvAmount_RExoticExcess);
                                        }
                                        break;
                                    case "E-112":
                                        if (iidx < Convert.ToInt32(GauranteedPeriod))
                                        {
                                            sell_premium = calcVB.premium("Vanilla Call", Convert.ToDouble(referenceRate),
                                                domRate[iidx], forRate[iidx], Convert.ToDouble(conversionRate), timeToMaturities[iidx],
                                                sigma[iidx], Convert.ToDouble(KI_barrierRate), Convert.ToDouble(KO_barrier)) * TotalInvAmount_Vanilla;
                                            // For "E-112" a vanilla put and twice the Reverse DAIP
                                            // value are summed first, and only then scaled by the
                                            // per-fixing share.
                                            buy_premium =(calcVB.premium("Vanilla Put", Convert.ToDouble(referenceRate),
                                                domRate[iidx], forRate[iidx], Convert.ToDouble(conversionRate), timeToMaturities[iidx],
                                                sigma[iidx], Convert.ToDouble(KI_barrierRate), Convert.ToDouble(KO_barrier)) + 2 *( calcVB.premium("Reverse DAIP", Convert.ToDouble(referenceRate),
                                                domRate[iidx], forRate[iidx], Convert.ToDouble(conversionRate), timeToMaturities[iidx],
                                                sigma[iidx], Convert.ToDouble(KI_barrierRate), Convert.ToDouble(KO_barrier)))) * TotalInvAmount_RExoticExcess;
                                        }
                                        else
                                        {
                                            sell_premium = calcVB.premium("Reverse UAOC", Convert.ToDouble(referenceRate),
                                                domRate[iidx], forRate[iidx], Convert.ToDouble(conversionRate), timeToMaturities[iidx],
                                                sigma[iidx], Convert.ToDouble(KO_barrier), Convert.ToDouble(KI_barrierRate)) * TotalInvAmount_Vanilla;
                                            // This combines a Standard UAOP, with KO_barrier
                                            // passed first, and twice the RKIKOP value before
                                            // scaling.
                                            buy_premium = (calcVB.premium("Standard UAOP", Convert.ToDouble(referenceRate),
                                                domRate[iidx], forRate[iidx], Convert.ToDouble(conversionRate), timeToMaturities[iidx],
                                                sigma[iidx], Convert.ToDouble(KO_barrier), Convert.ToDouble(KI_barrierRate))+2* ( calcVB.premium("RKIKOP", Convert.ToDouble(referenceRate),
                                                domRate[iidx], forRate[iidx], Convert.ToDouble(conversionRate), timeToMaturities[iidx],
                                                sigma[iidx], Convert.ToDouble(KI_barrierRate), Convert.ToDouble(KO_barrier)))) * TotalInvAmount_RExoticExcess;
                                        }
                                        break;
                                    default:
                                        if (iidx < Convert.ToInt32(GauranteedPeriod))
                                        {
                                            sell_premium = calcVB.premium("Vanilla Call", Convert.ToDouble(referenceRate),
                                                domRate[iidx], forRate[iidx], Convert.ToDouble(conversionRate), timeToMaturities[iidx],
                                                sigma[iidx], Convert.ToDouble(KI_barrierRate), Convert.ToDouble(KO_barrier)) * TotalInvAmount_Vanilla;
                                            // The default code on the buy side pairs a sold
                                            // vanilla call with a bought vanilla put inside the
                                            // guaranteed period.
                                            buy_premium = calcVB.premium("Vanilla Put", Convert.ToDouble(referenceRate),
                                                domRate[iidx], forRate[iidx], Convert.ToDouble(conversionRate), timeToMaturities[iidx],
                                                sigma[iidx], Convert.ToDouble(KI_barrierRate), Convert.ToDouble(KO_barrier)) * TotalInvAmount_RExoticExcess;
                                        }
                                        else
                                        {
                                            sell_premium = calcVB.premium("Reverse UAOC", Convert.ToDouble(referenceRate),
                                                domRate[iidx], forRate[iidx], Convert.ToDouble(conversionRate), timeToMaturities[iidx],
                                                sigma[iidx], Convert.ToDouble(KO_barrier), Convert.ToDouble(KI_barrierRate)) * TotalInvAmount_Vanilla;
                                            buy_premium = calcVB.premium("Standard UAOP", Convert.ToDouble(referenceRate),
                                                domRate[iidx], forRate[iidx], Convert.ToDouble(conversionRate), timeToMaturities[iidx],
                                                sigma[iidx], Convert.ToDouble(KO_barrier), Convert.ToDouble(KI_barrierRate)) * TotalInvAmount_RExoticExcess;
                                        }
                                        break;

                                }
                                // The net value of the pair is discounted at this fixing's
                                // continuous domestic rate. For example, a net 1,000 with r =
                                // 0.0494 and t = 0.5 gives about 1,000 * e^-0.0247 ≈ 975.6.
                                buySell_premium = (sell_premium - buy_premium) * Math.Exp(-domRate[iidx] * timeToMaturities[iidx]);
                                premium = premium + buySell_premium;

                            }
                            else
                            {
                                // This mirrors the buy side with puts and calls swapped: vanilla
                                // puts are sold, and the Reverse UAIC, RKIKOC or Standard DAOC
                                // legs are bought.
                                switch ((KI_Type.ToUpper()))
                                {
                                    case "E-101":
                                        if (iidx < Convert.ToInt32(GauranteedPeriod))
                                        {
                                            // Inside the guaranteed period the sold leg is a
                                            // vanilla put on the per-fixing share.
                                            sell_premium = calcVB.premium("Vanilla Put", Convert.ToDouble(referenceRate),
                                                domRate[iidx], forRate[iidx], Convert.ToDouble(conversionRate), timeToMaturities[iidx],
                                                sigma[iidx], Convert.ToDouble(KI_barrierRate), Convert.ToDouble(KO_barrier)) * TotalInvAmount_Vanilla;
                                            buy_premium = calcVB.premium("Reverse UAIC", Convert.ToDouble(referenceRate),
                                                domRate[iidx], forRate[iidx], Convert.ToDouble(conversionRate), timeToMaturities[iidx],
                                                sigma[iidx], Convert.ToDouble(KI_barrierRate), Convert.ToDouble(KO_barrier)) * TotalInvAmount_RExoticExcess;
                                        }
                                        else
                                        {
                                            // Outside the guaranteed period, Reverse DAOP is sold,
                                            // and here KO_barrier is passed before KI_barrierRate.
                                            sell_premium = calcVB.premium("Reverse DAOP", Convert.ToDouble(referenceRate),
                                                domRate[iidx], forRate[iidx], Convert.ToDouble(conversionRate), timeToMaturities[iidx],
                                                sigma[iidx], Convert.ToDouble(KO_barrier), Convert.ToDouble(KI_barrierRate)) * TotalInvAmount_Vanilla;
                                            buy_premium = calcVB.premium("RKIKOC", Convert.ToDouble(referenceRate),
                                                domRate[iidx], forRate[iidx], Convert.ToDouble(conversionRate), timeToMaturities[iidx],
                                                sigma[iidx], Convert.ToDouble(KI_barrierRate), Convert.ToDouble(KO_barrier)) * TotalInvAmount_RExoticExcess;
                                        }
                                        break;

                                    case "E-102":
                                        if (iidx < Convert.ToInt32(GauranteedPeriod))
                                        {
                                            sell_premium = calcVB.premium("Vanilla Put", Convert.ToDouble(referenceRate),
                                                domRate[iidx], forRate[iidx], Convert.ToDouble(conversionRate), timeToMaturities[iidx],
                                                sigma[iidx], Convert.ToDouble(KI_barrierRate), Convert.ToDouble(KO_barrier)) * TotalInvAmount_Vanilla;
                                            // For "E-102" the bought Reverse UAIC leg is doubled
                                            // after scaling by the per-fixing share.
                                            buy_premium = 2 * (calcVB.premium("Reverse UAIC", Convert.ToDouble(referenceRate),
                                                domRate[iidx], forRate[iidx], Convert.ToDouble(conversionRate), timeToMaturities[iidx],
                                                sigma[iidx], Convert.ToDouble(KI_barrierRate), Convert.ToDouble(KO_barrier)) * TotalInvAmount_RExoticExcess);
                                        }
                                        else
                                        {
                                            sell_premium = calcVB.premium("Reverse DAOP", Convert.ToDouble(referenceRate),
                                                domRate[iidx], forRate[iidx], Convert.ToDouble(conversionRate), timeToMaturities[iidx],
                                                sigma[iidx], Convert.ToDouble(KO_barrier), Convert.ToDouble(KI_barrierRate)) * TotalInvAmount_Vanilla;
                                            buy_premium =2 *( calcVB.premium("RKIKOC", Convert.ToDouble(referenceRate),
                                                domRate[iidx], forRate[iidx], Convert.ToDouble(conversionRate), timeToMaturities[iidx],
                                                sigma[iidx], Convert.ToDouble(KI_barrierRate), Convert.ToDouble(KO_barrier))) * TotalInvAmount_RExoticExcess;
                                        }
                                        break;
                                    case "E-112":
                                        if (iidx < Convert.ToInt32(GauranteedPeriod))
                                        {
                                            sell_premium = calcVB.premium("Vanilla Put", Convert.ToDouble(referenceRate),
                                                domRate[iidx], forRate[iidx], Convert.ToDouble(conversionRate), timeToMaturities[iidx],
                                                sigma[iidx], Convert.ToDouble(KI_barrierRate), Convert.ToDouble(KO_barrier)) * TotalInvAmount_Vanilla;
                                            // For "E-112" a vanilla call and twice the Reverse
                                            // UAIC value are summed, then scaled by the per-fixing
                                            // share.
                                            buy_premium = (calcVB.premium("Vanilla Call", Convert.ToDouble(referenceRate),
                                                domRate[iidx], forRate[iidx], Convert.ToDouble(conversionRate), timeToMaturities[iidx],
                                                sigma[iidx], Convert.ToDouble(KI_barrierRate), Convert.ToDouble(KO_barrier))+2 * (calcVB.premium("Reverse UAIC", Convert.ToDouble(referenceRate),
                                                domRate[iidx], forRate[iidx], Convert.ToDouble(conversionRate), timeToMaturities[iidx],
                                                sigma[iidx], Convert.ToDouble(KI_barrierRate), Convert.ToDouble(KO_barrier)))) * TotalInvAmount_RExoticExcess;
                                        }
                                        else
                                        {
                                            sell_premium = calcVB.premium("Reverse DAOP", Convert.ToDouble(referenceRate),
                                                domRate[iidx], forRate[iidx], Convert.ToDouble(conversionRate), timeToMaturities[iidx],
                                                sigma[iidx], Convert.ToDouble(KI_barrierRate), Convert.ToDouble(KO_barrier)) * TotalInvAmount_Vanilla;
                                            // This combines a Standard DAOC, with KO_barrier
                                            // passed first, and twice the RKIKOC value before
                                            // scaling.
                                            buy_premium =( calcVB.premium("Standard DAOC", Convert.ToDouble(referenceRate),
                                                domRate[iidx], forRate[iidx], Convert.ToDouble(conversionRate), timeToMaturities[iidx],
                                                sigma[iidx], Convert.ToDouble(KO_barrier), Convert.ToDouble(KI_barrierRate))+2 * (calcVB.premium("RKIKOC", Convert.ToDouble(referenceRate),
                                                domRate[iidx], forRate[iidx], Convert.ToDouble(conversionRate), timeToMaturities[iidx],
                                                sigma[iidx], Convert.ToDouble(KI_barrierRate), Convert.ToDouble(KO_barrier)))) * TotalInvAmount_RExoticExcess;
                                        }
                                        break;
                                    default:
                                        if (iidx < Convert.ToInt32(GauranteedPeriod))
                                        {
                                            sell_premium = calcVB.premium("Vanilla Put", Convert.ToDouble(referenceRate),
                                                domRate[iidx], forRate[iidx], Convert.ToDouble(conversionRate), timeToMaturities[iidx],
                                                sigma[iidx], Convert.ToDouble(KI_barrierRate), Convert.ToDouble(KO_barrier)) * TotalInvAmount_Vanilla;
                                            buy_premium = calcVB.premium("Vanilla Call", Convert.ToDouble(referenceRate),
                                                domRate[iidx], forRate[iidx], Convert.ToDouble(conversionRate), timeToMaturities[iidx],
                                                sigma[iidx], Convert.ToDouble(KI_barrierRate), Convert.ToDouble(KO_barrier)) * TotalInvAmount_RExoticExcess;
                                        }
                                        else
                                        {
                                            sell_premium = calcVB.premium("Reverse DAOP", Convert.ToDouble(referenceRate),
                                                domRate[iidx], forRate[iidx], Convert.ToDouble(conversionRate), timeToMaturities[iidx],
                                                sigma[iidx], Convert.ToDouble(KO_barrier), Convert.ToDouble(KI_barrierRate)) * TotalInvAmount_Vanilla;
                                            buy_premium = calcVB.premium("Standard DAOC", Convert.ToDouble(referenceRate),
                                                domRate[iidx], forRate[iidx], Convert.ToDouble(conversionRate), timeToMaturities[iidx],
                                                sigma[iidx], Convert.ToDouble(KO_barrier), Convert.ToDouble(KI_barrierRate)) * TotalInvAmount_RExoticExcess;
                                        }
                                        break;

                                }
                                // Sell-side pairs are netted and discounted the same way as
                                // buy-side pairs, so both sides accumulate into the same premium
                                // total.
                                buySell_premium = (sell_premium - buy_premium) * Math.Exp(-domRate[iidx] * timeToMaturities[iidx]);
                                premium = premium + buySell_premium;
                            }
                            // These are converted back to percent for reporting. For example,
                            // sigma 0.10 is stored as 10.
                            finalSellImpliedVol = sigma[iidx] * 100;
                            finalSellForwardRate = forRate[iidx] * 100;
                            finalSellDomesticRate = domRate[iidx] * 100;
                        }

                        // Dividing by the total amount turns the summed premium into a value per
                        // unit of notional. For example, 25,000 over 1,000,000 gives 0.025.
                        totOption = (premium / Convert.ToDouble(TotalInvAmount));
                        // When the investment currency is the left asset, the value is divided by
                        // the spot argument. When it is the right asset, it is divided by the
                        // strike argument. Any other currency is left unconverted.
                        if (investmentCurrency == oAssetFunctions.GetLeftAsset(assetPair))
                        {
                            totOption = totOption / Convert.ToDouble(referenceRate);
                        }
                        else if (investmentCurrency == oAssetFunctions.GetRightAsset(assetPair))
                        {
                            totOption = totOption / Convert.ToDouble(conversionRate);
                        }
                        // Only the exact spellings "Sell" and "SELL" flip the sign of the result.
                        if (buySell == "Sell" || buySell == "SELL")
                        {
                            totOption = totOption * -1;
                        }
                    }
                    StringBuilder sbReturn = new StringBuilder();
                    // Every field is multiplied by 100 again when written out. A totOption of
                    // 0.025 prints as 2.5, and a stored volatility of 10 prints as 1000. Numbers
                    // use the current culture's ToString format.
                    sbReturn.Append((totOption * 100).ToString() + ";" + (finalSellImpliedVol*100).ToString() + ";" + (finalSellForwardRate*100).ToString() + ";" + (finalSellDomesticRate*100).ToString());
                    return sbReturn.ToString();
                }
                // This is reached only when the trimmed fixing table has no rows.
                return "";
            }
            catch (Exception ex)
            {
                // Any exception thrown in the try block, such as parse, conversion, lookup or
                // index errors, is logged with its message.
                objLog.WriteLog(NDLib.Core.Com.Core_Log.LogType.Error_log, " in GetUnfundedAccumulatorPrice_BS " + ex.Message);
                // The original exception is wrapped in PelroRioServiceException, so callers
                // receive the service exception type rather than the raw error.
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }
    }
}
