/*
 * Prices barrier, binary-barrier and Asian options and their sensitivities, both in closed form
 * and by finite differences, and derives note yields and deposit rates from schedule and rate
 * data. StandardBarrier and SBinaryBarrier build their values from the same u1–u7 terms.
 * GetEuropeanBarrierPriceAndGreeks and GetTurnbullWakemanAsianPremium reprice StandardBarrier or
 * TurnbullWakemanAsian at bumped inputs to form Greeks, and both fall back on GBlackScholes. The
 * put and call Greek methods return analytic values as strings. GetInternalRateOfReturn,
 * GetCompoundedIRR and GetOtherRates use the injected schedule, database and configuration
 * objects, which are the class's only state, so the calls need no particular order.
 */
using System;
using System.Data;
using System.Linq;
using PelroRio.DataContract.ScheduleGeneration;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Com;
using System.ServiceModel;

using PelroRio.Services.Maths;
using PelroRio.Services.Common;

namespace PelroRio.Service.PremiumCalculations.ServiceFunctions
{
    /// <summary>
    /// Groups pricing and rate routines around four injected helpers. No method writes to the
    /// fields after construction, so a single instance can serve repeated calls with any mix of
    /// inputs.
    /// </summary>
    public class PricingFunctions
    {
        /// <summary>
        /// Supplies CND, NORMSDIST and PHATRACND, which the pricing formulas multiply into their
        /// terms. If this is null, the failure appears only when a pricing method runs, not at
        /// construction.
        /// </summary>
        private MathFunctions oMathFunctions;
        /// <summary>
        /// Turns schedule CSV text into ScheduleText rows, counts fixings and shifts dates through
        /// GetTPlus3Date. GetInternalRateOfReturn uses it.
        /// </summary>
        private PelroRio.Services.ScheduleGeneration.ScheduleGeneration oScheduleGeneration;
        /// <summary>
        /// Builds schedule CSV text for GetInternalRateOfReturn and looks up rates by rate type
        /// code for GetOtherRates.
        /// </summary>
        private DatabaseFunctions oDBFunctions;
        /// <summary>
        /// Per-entity switches and default values read by GetCompoundedIRR and GetOtherRates each
        /// time they are called.
        /// </summary>
        private ConfigurationFunctions oConfigs;

        /// <summary>
        /// Stores the four collaborators as given, with no null checks, so each method depends only
        /// on the helpers it actually calls being set.
        /// </summary>
        public PricingFunctions(MathFunctions _oMathFunctions, PelroRio.Services.ScheduleGeneration.ScheduleGeneration _oScheduleGeneration, DatabaseFunctions _oDBFunctions, ConfigurationFunctions _oConfigs)
        {
            oMathFunctions = _oMathFunctions;
            oScheduleGeneration = _oScheduleGeneration;
            oDBFunctions = _oDBFunctions;
            oConfigs = _oConfigs;
        }

        /// <summary>
        /// Returns a barrier value for one of eight lower-case flags built from c/p, d/u and i/o by
        /// adding and subtracting six partial terms, A2 to F2. The flag sets phi (+1 for the c
        /// pairs, -1 for the p pairs) and eta (+1 for the d pairs, -1 for the u pairs), and these
        /// flip the signs of the CND arguments. Comparing x with h then picks which sum of terms is
        /// returned.
        /// </summary>
        public double StandardBarrier(string TypeFlag, double S, double x, double h, double k, double T, double r, double b, double v)
        {
            // Stays 0 when x equals h, because neither branch below runs, and when the flag
            // matches no case in either switch.
            double StandardBarrier = 0;

            double u1;
            double u2;
            double u3;
            double u4;
            double u5;
            double u6;
            double u7;
            // Both stay 0 if the flag matches none of the lower-case pairs. phi = 0 then zeroes A2
            // to D2, while E2 and F2 are still computed, with CND(0) terms.
            int eta = 0;
            int phi = 0;
            double A2;
            double B2;
            double C2;
            double D2;
            double E2;
            double F2;

            try
            {
                // u1 and u2 depend only on b, r and v. u3 to u7 each add the log of S against x,
                // h, h squared over S·x, or h to a drift term, all over v√T. A T or v of 0 makes
                // these divisions give infinity or NaN, because double arithmetic does not throw.
                u1 = (b - Math.Pow(v, 2) / 2) / Math.Pow(v, 2);
                u2 = Math.Sqrt(Math.Pow(u1, 2) + 2 * r / Math.Pow(v, 2));
                u3 = Math.Log(S / x) / (v * Math.Sqrt(T)) + (1 + u1) * v * Math.Sqrt(T);
                u4 = Math.Log(S / h) / (v * Math.Sqrt(T)) + (1 + u1) * v * Math.Sqrt(T);
                u5 = Math.Log(Math.Pow(h, 2) / (S * x)) / (v * Math.Sqrt(T)) + (1 + u1) * v * Math.Sqrt(T);
                u6 = Math.Log(h / S) / (v * Math.Sqrt(T)) + (1 + u1) * v * Math.Sqrt(T);
                u7 = Math.Log(h / S) / (v * Math.Sqrt(T)) + u2 * v * Math.Sqrt(T);


                // The single | between two bools is still a logical or here; both sides are
                // evaluated. The comparison is case-sensitive, so an upper-case flag leaves eta
                // and phi at 0 even though the switches below upper-case the flag before matching.
                if (TypeFlag == "cdi" | TypeFlag == "cdo")
                {
                    eta = 1;
                    phi = 1;
                }
                else if (TypeFlag == "cui" | TypeFlag == "cuo")
                {
                    eta = -1;
                    phi = 1;
                }
                else if (TypeFlag == "pdi" | TypeFlag == "pdo")
                {
                    eta = 1;
                    phi = -1;
                }
                else if (TypeFlag == "pui" | TypeFlag == "puo")
                {
                    eta = -1;
                    phi = -1;
                }

                // A2 and B2 share one shape, built on u3 (which uses x) and on u4 (which uses h).
                // C2 and D2 repeat that shape with u5 and u6 and add (h/S) power factors, and
                // their CND arguments carry eta instead of phi.
                A2 = phi * S * Math.Exp((b - r) * T) * (oMathFunctions.CND(phi * u3)) - phi * x * Math.Exp(-r * T) * (oMathFunctions.CND(phi * u3 - phi * v * Math.Sqrt(T)));
                B2 = phi * S * Math.Exp((b - r) * T) * (oMathFunctions.CND(phi * u4)) - phi * x * Math.Exp(-r * T) * (oMathFunctions.CND(phi * u4 - phi * v * Math.Sqrt(T)));
                C2 = phi * S * Math.Exp((b - r) * T) * Math.Pow((h / S), (2 * (u1 + 1))) * (oMathFunctions.CND(eta * u5)) - phi * x * Math.Exp(-r * (T)) * Math.Pow((h / S), 2 * u1) * (oMathFunctions.CND(eta * u5 - eta * v * Math.Sqrt(T)));
                D2 = phi * S * Math.Exp((b - r) * T) * Math.Pow((h / S), (2 * (u1 + 1))) * (oMathFunctions.CND(eta * u6)) - phi * x * Math.Exp(-r * T) * Math.Pow((h / S), (2 * u1)) * (oMathFunctions.CND(eta * u6 - eta * v * Math.Sqrt(T)));
                // E2 and F2 are the terms scaled by k. E2 is discounted by e^(-rT) and uses u4 and
                // u6. F2 uses the (h/S)^(u1+u2) and (h/S)^(u1-u2) powers with u7 and carries no
                // discount factor.
                E2 = k * Math.Exp(-r * T) * ((oMathFunctions.CND(eta * u4 - eta * v * Math.Sqrt(T))) - Math.Pow((h / S), 2 * u1) * (oMathFunctions.CND(eta * u6 - eta * v * Math.Sqrt(T))));
                F2 = k * ((Math.Pow((h / S), (u1 + u2))) * (oMathFunctions.CND(eta * u7)) + Math.Pow((h / S), (u1 - u2)) * (oMathFunctions.CND(eta * u7 - 2 * eta * u2 * v * Math.Sqrt(T))));


                // With x above h, the flag picks the sum. For example, "cdi" gives C2 + E2 and
                // "cuo" gives F2 alone.
                if (x > h)
                {
                    // ToUpper makes this match case-insensitive, unlike the eta and phi selection
                    // above.
                    switch (TypeFlag.ToUpper())
                    {
                        case "CDI":
                            StandardBarrier = C2 + E2;
                            break;
                        case "CUI":
                            StandardBarrier = A2 + E2;
                            break;
                        case "PDI":
                            StandardBarrier = B2 - C2 + D2 + E2;
                            break;
                        case "PUI":
                            StandardBarrier = A2 - B2 + D2 + E2;
                            break;
                        case "CDO":
                            StandardBarrier = A2 - C2 + F2;
                            break;
                        case "CUO":
                            StandardBarrier = F2;
                            break;
                        case "PDO":
                            StandardBarrier = A2 - B2 + C2 - D2 + F2;
                            break;
                        case "PUO":
                            StandardBarrier = B2 - D2 + F2;
                            break;
                    }
                }

                // With x below h, the same flags map to different sums. For example, "cdi" now
                // returns A2 - B2 + D2 + E2 instead of C2 + E2, and "pdo" returns F2 alone.
                if (x < h)
                {
                    switch (TypeFlag.ToUpper())
                    {
                        case "CDI":
                            StandardBarrier = A2 - B2 + D2 + E2;
                            break;
                        case "CUI":
                            StandardBarrier = B2 - C2 + D2 + E2;
                            break;
                        case "PDI":
                            StandardBarrier = A2 + E2;
                            break;
                        case "PUI":
                            StandardBarrier = C2 + E2;
                            break;
                        case "CDO":
                            StandardBarrier = B2 + F2 - D2;
                            break;
                        case "CUO":
                            StandardBarrier = A2 - B2 + C2 - D2 + F2;
                            break;
                        case "PDO":
                            StandardBarrier = F2;
                            break;
                        case "PUO":
                            StandardBarrier = A2 - C2 + F2;
                            break;
                    }

                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return StandardBarrier;
        }

        /// <summary>
        /// This function calculates the IRR
        /// </summary>
        /// <param name="dailyShares"></param>
        /// <param name="strike"></param>
        /// <param name="noteInterestRate"></param>
        /// <param name="tradeDate"></param>
        /// <param name="fixingDate"></param>
        /// <param name="fixingFrequency"></param>
        /// <param name="settlementFrequency"></param>
        /// <param name="investmentCurrency"></param>
        /// <param name="marginFee"></param>
        /// <returns></returns>
        public double GetInternalRateOfReturn(string dailyShares, string strike, string noteInterestRate, string tradeDate, string fixingDate, string fixingFrequency, string settlementFrequency, string investmentCurrency, string marginFee)
        {
            //Output
            double returnInternalRateOfReturn = 0;

            //Variables
            double notionalAmount = 0;
            // usersMargin starts as the gap between notionalAmount and notionalAmount discounted
            // at noteInterestRate, as simple interest over noOfDays, and then loses the marginFee
            // percentage. duration adds up each period's outstanding amount times its days over
            // 365. The method returns margin over duration times 100.
            double usersMargin = 0;
            double duration = 0;

            //Arrays
            double[] settlementAmount = null;

            //Variables
            int noOfFixings = 0;
            // Calendar days between the two shifted dates, taken from TimeSpan.Days, so any
            // time-of-day part is dropped.
            int noOfDays = 0;

            //Strings
            string settlementScheduleCSV = string.Empty;

            //DataTables
            DataTable settlementScheduleDataTable = new DataTable();

            //Variables
            int noOfSettlements = 0;

            //Arrays
            int[] settlementShares = null;
            // Holds one day count per period, each taken as EndDate minus StartDate from the
            // matching fixing-schedule row.
            int[] settlementInterestDays = null;

            string fixingScheduleCSV = string.Empty;

            //DataTables
            DataTable fixingScheduleDataTable = new DataTable();

            DateTime settlementDate = new DateTime();

            try
            {
                // Both CSVs come from the same dates and currency. This one passes fixingFrequency
                // as the fourth argument, and the next one passes settlementFrequency for both
                // frequency arguments. Rows of this schedule are later counted per SettlementDate
                // to get the shares settled in each period.
                settlementScheduleCSV = oDBFunctions.GenerateScheduleCSV(tradeDate, fixingDate, settlementFrequency, fixingFrequency, investmentCurrency, investmentCurrency, investmentCurrency);
                fixingScheduleCSV = oDBFunctions.GenerateScheduleCSV(tradeDate, fixingDate, settlementFrequency, settlementFrequency, investmentCurrency, investmentCurrency, investmentCurrency);
                // Both dates go through GetTPlus3Date for investmentCurrency, so the day count
                // below runs between the shifted dates rather than the raw trade and fixing dates.
                // Convert.ToDateTime throws if either result does not parse.
                settlementDate = Convert.ToDateTime(oScheduleGeneration.GetTPlus3Date(tradeDate, investmentCurrency));
                DateTime redemptionDate = Convert.ToDateTime(oScheduleGeneration.GetTPlus3Date(fixingDate, investmentCurrency));
                // The fixing count comes from settlementScheduleCSV and multiplies the notional
                // below.
                noOfFixings = Convert.ToInt32(oScheduleGeneration.GetNoOfFixing(settlementScheduleCSV));
                noOfDays = (redemptionDate - settlementDate).Days;
                // This is computed in int arithmetic. dailyShares and strike must parse as whole
                // numbers, because Convert.ToInt32 throws FormatException on text such as "100.5",
                // and the product is formed before it is widened to double. Example: 10 shares,
                // strike 100 and 20 fixings give 20000.
                notionalAmount = Convert.ToInt32(dailyShares) * Convert.ToInt32(strike) * noOfFixings;
                // Uses 365.0 so the day fraction is not cut off by integer division. Example:
                // 20000 at 5% over 73 days gives 73/365 = 0.2, then 20000 / 1.01 ≈ 19801.98,
                // leaving a margin of ≈ 198.02.
                usersMargin = notionalAmount - notionalAmount / (1 + Convert.ToDouble(noteInterestRate) / 100 * (noOfDays / 365.0));
                // marginFee is a percentage of notional. A fee of 0.5 takes 100 off the 198.02
                // above, leaving ≈ 98.02.
                usersMargin = usersMargin - notionalAmount * Convert.ToDouble(marginFee) / 100;
                // The schedules are turned into DataTables so that settlement rows can be matched
                // to fixing rows with DataTable.Select on SettlementDate.
                settlementScheduleDataTable = DataExtendedMethods.ToDataTable<ScheduleText>(oScheduleGeneration.GenerateScheduleFromCSV(settlementScheduleCSV));
                fixingScheduleDataTable = DataExtendedMethods.ToDataTable<ScheduleText>(oScheduleGeneration.GenerateScheduleFromCSV(fixingScheduleCSV));
                // The fixing schedule sets the number of periods. The three arrays hold one
                // outstanding amount, one share count and one day count per period.
                noOfSettlements = fixingScheduleDataTable.Rows.Count;
                settlementAmount = new double[noOfSettlements];
                settlementShares = new int[noOfSettlements];
                settlementInterestDays = new int[noOfSettlements];
                TimeSpan timeSpan;
                for (int i = 0; i <= noOfSettlements - 1; i++)
                {
                    // Counts settlement-schedule rows whose SettlementDate equals this fixing
                    // row's SettlementDate text. The filter is built from ToString output, so both
                    // tables must format the date the same way for rows to match.
                    settlementShares[i] = settlementScheduleDataTable.Select("SettlementDate = '" + fixingScheduleDataTable.Rows[i]["SettlementDate"].ToString() + "'").Length;
                    timeSpan = Convert.ToDateTime(fixingScheduleDataTable.Rows[i]["EndDate"]) - Convert.ToDateTime(fixingScheduleDataTable.Rows[i]["StartDate"]);
                    settlementInterestDays[i] = timeSpan.Days;

                    // The first period carries the full notional. Each later period is reduced by
                    // the shares settled in the period before it.
                    if (i == 0)
                    {
                        settlementAmount[i] = notionalAmount;
                        // settlementAmount is a double, so the division by 365 here is
                        // floating-point, not integer.
                        duration += settlementAmount[i] * settlementInterestDays[i] / 365;
                    }
                    else
                    {
                        // Each later period's amount drops by dailyShares times strike times the
                        // previous period's share count. Example: 20000 with 10 shares, strike 100
                        // and 5 shares settled before gives 15000 for this period.
                        settlementAmount[i] = settlementAmount[i - 1] - Convert.ToInt32(dailyShares) * Convert.ToDouble(strike) * settlementShares[i - 1];
                        duration = duration + settlementAmount[i] * settlementInterestDays[i] / 365;
                    }
                }
                // Margin divided by the amount-weighted year fraction, expressed as a percentage.
                // With an empty fixing schedule, duration stays 0 and the double division gives
                // infinity or NaN rather than an exception.
                returnInternalRateOfReturn = usersMargin / duration * 100;
                return returnInternalRateOfReturn;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// This function calculates Binary Barrier
        /// </summary>
        /// <param name="TypeFlag"></param>
        /// <param name="S"></param>
        /// <param name="x"></param>
        /// <param name="h"></param>
        /// <param name="k"></param>
        /// <param name="T"></param>
        /// <param name="r"></param>
        /// <param name="b"></param>
        /// <param name="v"></param>
        /// <param name="eta"></param>
        /// <param name="phi"></param>
        /// <returns></returns>
        public double SBinaryBarrier(int TypeFlag, double S, double x, double h, double k, double T, double r, double b, double v, int eta, int phi)
        {
            // Returns 0 when x equals h, when TypeFlag is above 28, and for the flags that assign
            // 0 explicitly in either branch.
            double SBinaryBarrier = 0;

            double u1;
            double u2;
            double u3;
            double u4;
            double u5;
            double u6;
            double u7;
            double A1;
            double A11;
            double A2;
            double B2;
            double C1;
            double C11;
            double D1;
            double D11;
            double E1;

            try
            {
                // u1 to u7 repeat StandardBarrier's terms exactly. Here eta and phi come from the
                // caller instead of being derived from a flag, so any integer values are passed
                // straight into the CND arguments.
                u1 = (b - Math.Pow(v, 2) / 2) / Math.Pow(v, 2);
                u2 = Math.Sqrt(Math.Pow(u1, 2) + 2 * r / Math.Pow(v, 2));
                u3 = Math.Log(S / x) / (v * Math.Sqrt(T)) + (u1 + 1) * v * Math.Sqrt(T);
                u4 = Math.Log(S / h) / (v * Math.Sqrt(T)) + (u1 + 1) * v * Math.Sqrt(T);
                u5 = Math.Log(Math.Pow(h, 2) / (S * x)) / (v * Math.Sqrt(T)) + (u1 + 1) * v * Math.Sqrt(T);
                u6 = Math.Log(h / S) / (v * Math.Sqrt(T)) + (u1 + 1) * v * Math.Sqrt(T);
                u7 = Math.Log(h / S) / (v * Math.Sqrt(T)) + u2 * v * Math.Sqrt(T);
                // The partial values are split into terms scaled by S·e^((b-r)T) (A1, A2, C1, D1)
                // and terms scaled by k·e^(-rT) (A11, B2, C11, D11). A1 and A11 use u3, A2 and B2
                // use u4, C1 and C11 use u5, and D1 and D11 use u6.
                A1 = S * Math.Exp((b - r) * T) * (oMathFunctions.CND(phi * u3));
                A11 = k * Math.Exp(-r * T) * (oMathFunctions.CND(phi * u3 - phi * v * Math.Sqrt(T)));
                A2 = S * Math.Exp((b - r) * T) * (oMathFunctions.CND(phi * u4));
                B2 = k * Math.Exp(-r * T) * (oMathFunctions.CND(phi * u4 - phi * v * Math.Sqrt(T)));
                C1 = S * Math.Exp((b - r) * T) * Math.Pow((h / S), (2 * (u1 + 1))) * (oMathFunctions.CND(eta * u5));
                C11 = k * Math.Exp(-r * T) * Math.Pow((h / S), 2 * u1) * (oMathFunctions.CND(eta * u5 - eta * v * Math.Sqrt(T)));
                D1 = S * Math.Exp((b - r) * T) * Math.Pow((h / S), 2 * (u1 + 1)) * (oMathFunctions.CND(eta * u6));
                D11 = k * Math.Exp(-r * T) * Math.Pow((h / S), 2 * u1) * (oMathFunctions.CND(eta * u6 - eta * v * Math.Sqrt(T)));
                // E1 uses the (h/S)^(u1±u2) powers with u7 and is scaled by k with no discount
                // factor, the same shape as StandardBarrier's F2.
                E1 = k * (Math.Pow((h / S), (u1 + u2)) * oMathFunctions.CND(eta * u7) + Math.Pow((h / S), (u1 - u2)) * (oMathFunctions.CND(eta * u7 - 2 * eta * u2 * v * Math.Sqrt(T))));
                // For x above h, flags 1 to 4 give E1 and the pairs 5 to 12 give sums or
                // differences of B2 and D11 or of A2 and D1. Flags 13 to 28 each have their own
                // combination, with 22 and 24 fixed at 0. Example: TypeFlag 17 returns B2 - C11 +
                // D11.
                if (x > h)
                {
                    switch (TypeFlag)
                    {
                        case 1:
                        case 2:
                        case 3:
                        case 4:
                            SBinaryBarrier = E1;
                            break;
                        case 5:
                        case 6:
                            SBinaryBarrier = B2 + D11;
                            break;
                        case 7:
                        case 8:
                            SBinaryBarrier = A2 + D1;
                            break;
                        case 9:
                        case 10:
                            SBinaryBarrier = B2 - D11;
                            break;
                        case 11:
                        case 12:
                            SBinaryBarrier = A2 - D1;
                            break;
                        case 13:
                            SBinaryBarrier = C11;
                            break;
                        case 14:
                            SBinaryBarrier = C11;
                            break;
                        case 15:
                            SBinaryBarrier = C1;
                            break;
                        case 16:
                            SBinaryBarrier = A1;
                            break;
                        case 17:
                            SBinaryBarrier = B2 - C11 + D11;
                            break;
                        case 18:
                            SBinaryBarrier = A11 - B2 + D11;
                            break;
                        case 19:
                            SBinaryBarrier = A2 - C1 + D1;
                            break;
                        case 20:
                            SBinaryBarrier = A1 - A2 + C1;
                            break;
                        case 21:
                            SBinaryBarrier = A11 - C11;
                            break;
                        case 22:
                            SBinaryBarrier = 0;
                            break;
                        case 23:
                            SBinaryBarrier = A1 - C1;
                            break;
                        case 24:
                            SBinaryBarrier = 0;
                            break;
                        case 25:
                            SBinaryBarrier = A11 - B2 + C11 - D11;
                            break;
                        case 26:
                            SBinaryBarrier = B2 - D11;
                            break;
                        case 27:
                            SBinaryBarrier = A1 - A2 + C1 - D1;
                            break;
                        case 28:
                            SBinaryBarrier = A2 - D1;
                            break;
                        // Reached only for flags outside 1 to 28. A TypeFlag of 0 or below still
                        // returns E1, while one above 28 leaves the result at 0.
                        default:
                            if (TypeFlag < 5)
                            {
                                SBinaryBarrier = E1;
                            }
                            break;
                    }
                }
                // For x below h, flags 1 to 12 give the same values as above. Flags 13 to 28 are
                // rearranged: for example, 17 now returns A11 alone, and the zero cases move to 25
                // and 27.
                if (x < h)
                {
                    switch (TypeFlag)
                    {
                        case 1:
                        case 2:
                        case 3:
                        case 4:
                            SBinaryBarrier = E1;
                            break;
                        case 5:
                        case 6:
                            SBinaryBarrier = B2 + D11;
                            break;
                        case 7:
                        case 8:
                            SBinaryBarrier = A2 + D1;
                            break;
                        case 9:
                        case 10:
                            SBinaryBarrier = B2 - D11;
                            break;
                        case 11:
                        case 12:
                            SBinaryBarrier = A2 - D1;
                            break;
                        case 13:
                            SBinaryBarrier = A11 - B2 + D11;
                            break;
                        case 14:
                            SBinaryBarrier = B2 - C11 + D11;
                            break;
                        case 15:
                            SBinaryBarrier = A1 - A2 + D1;
                            break;
                        case 16:
                            SBinaryBarrier = A2 - C1 + D1;
                            break;
                        case 17:
                            SBinaryBarrier = A11;
                            break;
                        case 18:
                            SBinaryBarrier = C11;
                            break;
                        case 19:
                            SBinaryBarrier = A1;
                            break;
                        case 20:
                            SBinaryBarrier = C1;
                            break;
                        case 21:
                            SBinaryBarrier = B2 - D11;
                            break;
                        case 22:
                            SBinaryBarrier = A11 - B2 + C11 - D11;
                            break;
                        case 23:
                            SBinaryBarrier = A2 - D1;
                            break;
                        case 24:
                            SBinaryBarrier = A1 - A2 + C1 - D1;
                            break;
                        case 25:
                            SBinaryBarrier = 0;
                            break;
                        case 26:
                            SBinaryBarrier = A11 - C11;
                            break;
                        case 27:
                            SBinaryBarrier = 0;
                            break;
                        case 28:
                            SBinaryBarrier = A1 - C1;
                            break;
                        // Same rule as the other default: flags of 0 or below get E1, and flags
                        // above 28 stay 0.
                        default:
                            if (TypeFlag < 5)
                            {
                                SBinaryBarrier = E1;
                            }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return SBinaryBarrier;
        }

        /// <summary>
        /// This function calculates Barrier Greeks
        /// </summary>
        /// <param name="OutPutFlag"></param>
        /// <param name="TypeFlag"></param>
        /// <param name="S"></param>
        /// <param name="x"></param>
        /// <param name="H"></param>
        /// <param name="k"></param>
        /// <param name="T"></param>
        /// <param name="r"></param>
        /// <param name="b"></param>
        /// <param name="v"></param>
        /// <param name="dS"></param>
        /// <returns></returns>
        public double GetEuropeanBarrierPriceAndGreeks(string OutPutFlag, string TypeFlag, double S, double x, double H, double k, double T, double r, double b, double v, double dS = 0)
        {
            // Any OutPutFlag not handled below leaves this at 0 and returns it.
            double EuropeanBarrier = 0;

            try
            {
                // A dS of 0, which is the default, becomes 0.0001. That same bump is used for
                // moves in S and in x.
                if (dS == 0)
                {
                    dS = 0.0001;
                }

                string BarrierOptionType;
                string CallPut;

                // TypeFlag needs at least three characters, or Substring throws
                // ArgumentOutOfRangeException. Example: "cdo" splits into "do" and "c".
                BarrierOptionType = TypeFlag.Substring(1, 2);
                CallPut = TypeFlag.Substring(0, 1);

                // For "do" with S <= H, or "uo" with S >= H, the method returns k for "p" and 0
                // for every other flag, without calling StandardBarrier.
                if ((BarrierOptionType == "do" & S <= H) | (BarrierOptionType == "uo" & S >= H))
                {
                    if (OutPutFlag == "p")
                    {
                        EuropeanBarrier = k;
                    }
                    else
                    {
                        EuropeanBarrier = 0;
                    }
                    return EuropeanBarrier;
                }

                // For "di" with S <= H, or "ui" with S >= H, the method returns GBlackScholes on
                // the first flag character whatever OutPutFlag asks for. GBlackScholes returns 0
                // for a character other than "c" or "p".
                if ((BarrierOptionType == "di" & S <= H) | (BarrierOptionType == "ui" & S >= H))
                {
                    EuropeanBarrier = GBlackScholes(CallPut, S, x, T, r, b, v);
                    return EuropeanBarrier;
                }

                ////////////////////////Premium//////////////////
                if (OutPutFlag == "p")
                {
                    // The price is one StandardBarrier call with the full TypeFlag.
                    EuropeanBarrier = StandardBarrier(TypeFlag, S, x, H, k, T, r, b, v);
                }
                else if (OutPutFlag == "d")
                {
                    // Central first difference in S: the prices dS above and dS below, divided by
                    // 2·dS, which is 0.0002 with the default bump.
                    EuropeanBarrier = (StandardBarrier(TypeFlag, S + dS, x, H, k, T, r, b, v) - StandardBarrier(TypeFlag, S - dS, x, H, k, T, r, b, v)) / (2 * dS);
                }
                else if (OutPutFlag == "dddv")
                {
                    // Mixed difference in S and v: four prices at S±dS and v±0.01, divided by
                    // 4·dS·0.01 and then by 100.
                    EuropeanBarrier = 1 / (4 * dS * 0.01) * (StandardBarrier(TypeFlag, S + dS, x, H, k, T, r, b, v + 0.01) - StandardBarrier(TypeFlag, S + dS, x, H, k, T, r, b, v - 0.01) - StandardBarrier(TypeFlag, S - dS, x, H, k, T, r, b, v + 0.01) + StandardBarrier(TypeFlag, S - dS, x, H, k, T, r, b, v - 0.01)) / 100;
                }
                else if (OutPutFlag == "g")
                {
                    // Second central difference in S, over dS squared.
                    EuropeanBarrier = (StandardBarrier(TypeFlag, S + dS, x, H, k, T, r, b, v) - 2 * StandardBarrier(TypeFlag, S, x, H, k, T, r, b, v) + StandardBarrier(TypeFlag, S - dS, x, H, k, T, r, b, v)) / (Math.Pow(dS, 2));
                }
                else if (OutPutFlag == "gp")
                {
                    // Recurses with "g" at S + dS. The recursive call does not pass dS, so it uses
                    // the 0.0001 default even if the caller gave a different bump. The result is
                    // scaled by S/100.
                    EuropeanBarrier = S / 100 * GetEuropeanBarrierPriceAndGreeks("g", TypeFlag, S + dS, x, H, k, T, r, b, v);
                }
                else if (OutPutFlag == "gv")
                {
                    // The second S-difference at v + 0.01 minus the one at v - 0.01, over
                    // 0.02·dS², then divided by 100.
                    EuropeanBarrier = (StandardBarrier(TypeFlag, S + dS, x, H, k, T, r, b, v + 0.01) - 2 * StandardBarrier(TypeFlag, S, x, H, k, T, r, b, v + 0.01) + StandardBarrier(TypeFlag, S - dS, x, H, k, T, r, b, v + 0.01) - StandardBarrier(TypeFlag, S + dS, x, H, k, T, r, b, v - 0.01) + 2 * StandardBarrier(TypeFlag, S, x, H, k, T, r, b, v - 0.01) - StandardBarrier(TypeFlag, S - dS, x, H, k, T, r, b, v - 0.01)) / (0.02 * (Math.Pow(dS, 2))) / 100;
                }
                else if (OutPutFlag == "v")
                {
                    // Half the price change over a 0.02 move in v, giving the change per 0.01 of
                    // v.
                    EuropeanBarrier = (StandardBarrier(TypeFlag, S, x, H, k, T, r, b, v + 0.01) - StandardBarrier(TypeFlag, S, x, H, k, T, r, b, v - 0.01)) / 2;
                }
                else if (OutPutFlag == "vp")
                {
                    // Recursive "v" at S + dS, again with the default dS, scaled by v/0.1.
                    EuropeanBarrier = v / 0.1 * (GetEuropeanBarrierPriceAndGreeks("v", TypeFlag, S + dS, x, H, k, T, r, b, v));
                }
                else if (OutPutFlag == "dvdv")
                {
                    // Dividing by 0.01 squared and then by 10000 cancels out, so this is the raw
                    // second difference of the price in v.
                    EuropeanBarrier = (StandardBarrier(TypeFlag, S, x, H, k, T, r, b, v + 0.01) - 2 * StandardBarrier(TypeFlag, S, x, H, k, T, r, b, v) + StandardBarrier(TypeFlag, S, x, H, k, T, r, b, v - 0.01)) / Math.Pow(0.01, 2) / 10000;
                }
                else if (OutPutFlag == "r")
                {
                    // Bumps r and b together by ±0.01 and halves the change.
                    EuropeanBarrier = (StandardBarrier(TypeFlag, S, x, H, k, T, r + 0.01, b + 0.01, v) - StandardBarrier(TypeFlag, S, x, H, k, T, r - 0.01, b - 0.01, v)) / 2;
                }
                else if (OutPutFlag == "fr")
                {
                    // Bumps r only, with b forced to 0 in both calls, whatever b was passed.
                    EuropeanBarrier = (StandardBarrier(TypeFlag, S, x, H, k, T, r + 0.01, 0, v) - StandardBarrier(TypeFlag, S, x, H, k, T, r - 0.01, 0, v)) / 2;
                }
                else if (OutPutFlag == "f")
                {
                    // Bumps b only, taking the down-bumped price minus the up-bumped one, so its
                    // sign is opposite to "b" below.
                    EuropeanBarrier = (StandardBarrier(TypeFlag, S, x, H, k, T, r, b - 0.01, v) - StandardBarrier(TypeFlag, S, x, H, k, T, r, b + 0.01, v)) / 2;
                }
                else if (OutPutFlag == "b")
                {
                    // The up-bumped b price minus the down-bumped one, halved.
                    EuropeanBarrier = (StandardBarrier(TypeFlag, S, x, H, k, T, r, b + 0.01, v) - StandardBarrier(TypeFlag, S, x, H, k, T, r, b - 0.01, v)) / 2;
                }
                else if (OutPutFlag == "t")
                {
                    // When T is 0 or below, the difference is taken against a price computed at T
                    // = 0.00001.
                    if (T <= 0)
                    {
                        EuropeanBarrier = StandardBarrier(TypeFlag, S, x, H, k, 0.00001, r, b, v) - StandardBarrier(TypeFlag, S, x, H, k, T, r, b, v);
                    }
                    else
                    {
                        EuropeanBarrier = StandardBarrier(TypeFlag, S, x, H, k, T - 0, r, b, v) - StandardBarrier(TypeFlag, S, x, H, k, T, r, b, v);
                    }
                }
                else if (OutPutFlag == "dx")
                {
                    // Same central difference as "d", but in x, still using dS as the bump.
                    EuropeanBarrier = (StandardBarrier(TypeFlag, S, x + dS, H, k, T, r, b, v) - StandardBarrier(TypeFlag, S, x - dS, H, k, T, r, b, v)) / (2 * dS);
                }
                else if (OutPutFlag == "dxdx")
                {
                    // Second central difference in x, over dS squared.
                    EuropeanBarrier = (StandardBarrier(TypeFlag, S, x + dS, H, k, T, r, b, v) - 2 * StandardBarrier(TypeFlag, S, x, H, k, T, r, b, v) + StandardBarrier(TypeFlag, S, x - dS, H, k, T, r, b, v)) / Math.Pow(dS, 2);
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return EuropeanBarrier;
        }

        /// <summary>
        /// This function executes Turnbull Wakeman Function for Asian Premium
        /// </summary>
        /// <param name="OutPutFlag"></param>
        /// <param name="CallPutFlag"></param>
        /// <param name="S"></param>
        /// <param name="SA"></param>
        /// <param name="X"></param>
        /// <param name="t"></param>
        /// <param name="T2"></param>
        /// <param name="r"></param>
        /// <param name="b"></param>
        /// <param name="v"></param>
        /// <param name="dS"></param>
        /// <returns></returns>
        public double GetTurnbullWakemanAsianPremium(string OutPutFlag, string CallPutFlag, double S, double SA, double X, double t, double T2, double r, double b, double v, double dS = 0)
        {
            // An OutPutFlag not handled below returns 0.
            double TurnbullWakemanAsianPremium = 0;

            try
            {
                // The default bump here is 0.01, a hundred times the barrier routine's 0.0001.
                if (dS == 0)
                {
                    dS = 0.01;
                }

                if (OutPutFlag == "p")
                {
                    // Each branch reprices TurnbullWakemanAsian at shifted inputs. Nothing is
                    // cached between calls, so for example "gv" costs six full pricings.
                    TurnbullWakemanAsianPremium = TurnbullWakemanAsian(CallPutFlag, S, SA, X, t, T2, r, b, v);
                }

                else if (OutPutFlag == "d")
                {
                    TurnbullWakemanAsianPremium = (TurnbullWakemanAsian(CallPutFlag, S + dS, SA, X, t, T2, r, b, v) - TurnbullWakemanAsian(CallPutFlag, S - dS, SA, X, t, T2, r, b, v)) / (2 * dS);
                }
                else if (OutPutFlag == "e")
                {
                    // Delta scaled by S over the price. A zero price makes this division give
                    // infinity or NaN.
                    TurnbullWakemanAsianPremium = (TurnbullWakemanAsian(CallPutFlag, S + dS, SA, X, t, T2, r, b, v) - TurnbullWakemanAsian(CallPutFlag, S - dS, SA, X, t, T2, r, b, v)) / (2 * dS) * S / TurnbullWakemanAsian(CallPutFlag, S, SA, X, t, T2, r, b, v);
                }
                else if (OutPutFlag == "g")
                {
                    // Second central difference in S, over dS squared.
                    TurnbullWakemanAsianPremium = (TurnbullWakemanAsian(CallPutFlag, S + dS, SA, X, t, T2, r, b, v) - 2 * TurnbullWakemanAsian(CallPutFlag, S, SA, X, t, T2, r, b, v) + TurnbullWakemanAsian(CallPutFlag, S - dS, SA, X, t, T2, r, b, v)) / (Math.Pow(dS, 2));
                }
                else if (OutPutFlag == "gv")
                {
                    // The second S-difference at v + 0.01 minus the one at v - 0.01, over
                    // 0.02·dS², then divided by 100, matching the barrier "gv".
                    TurnbullWakemanAsianPremium = (TurnbullWakemanAsian(CallPutFlag, S + dS, SA, X, t, T2, r, b, v + 0.01) - 2 * TurnbullWakemanAsian(CallPutFlag, S, SA, X, t, T2, r, b, v + 0.01) + TurnbullWakemanAsian(CallPutFlag, S - dS, SA, X, t, T2, r, b, v + 0.01) - TurnbullWakemanAsian(CallPutFlag, S + dS, SA, X, t, T2, r, b, v - 0.01) + 2 * TurnbullWakemanAsian(CallPutFlag, S, SA, X, t, T2, r, b, v - 0.01) - TurnbullWakemanAsian(CallPutFlag, S - dS, SA, X, t, T2, r, b, v - 0.01)) / (0.02 * (Math.Pow(dS, 2))) / 100;
                }
                else if (OutPutFlag == "gp")
                {
                    // Gamma taken at S itself and scaled by S/100, unlike the barrier "gp", which
                    // evaluates gamma at S + dS through recursion.
                    TurnbullWakemanAsianPremium = S / 100 * ((TurnbullWakemanAsian(CallPutFlag, S + dS, SA, X, t, T2, r, b, v) - 2 * TurnbullWakemanAsian(CallPutFlag, S, SA, X, t, T2, r, b, v) + TurnbullWakemanAsian(CallPutFlag, S - dS, SA, X, t, T2, r, b, v)) / (Math.Pow(dS, 2)));
                }
                else if (OutPutFlag == "dddv")
                {
                    // Mixed S and v difference over 4·dS·0.01, then divided by 100.
                    TurnbullWakemanAsianPremium = 1 / (4 * dS * 0.01) * (TurnbullWakemanAsian(CallPutFlag, S + dS, SA, X, t, T2, r, b, v + 0.01) - TurnbullWakemanAsian(CallPutFlag, S + dS, SA, X, t, T2, r, b, v - 0.01) - TurnbullWakemanAsian(CallPutFlag, S - dS, SA, X, t, T2, r, b, v + 0.01) + TurnbullWakemanAsian(CallPutFlag, S - dS, SA, X, t, T2, r, b, v - 0.01)) / 100;
                }
                else if (OutPutFlag == "v")
                {
                    // Half the price change over a 0.02 move in v.
                    TurnbullWakemanAsianPremium = (TurnbullWakemanAsian(CallPutFlag, S, SA, X, t, T2, r, b, v + 0.01) - TurnbullWakemanAsian(CallPutFlag, S, SA, X, t, T2, r, b, v - 0.01)) / 2;
                }
                else if (OutPutFlag == "vv")
                {
                    // As in the barrier "dvdv", dividing by 0.0001 and then by 10000 cancels, so
                    // "vv" and "dvdv" below return the same number.
                    TurnbullWakemanAsianPremium = (TurnbullWakemanAsian(CallPutFlag, S, SA, X, t, T2, r, b, v + 0.01) - 2 * TurnbullWakemanAsian(CallPutFlag, S, SA, X, t, T2, r, b, v) + TurnbullWakemanAsian(CallPutFlag, S, SA, X, t, T2, r, b, v - 0.01)) / Math.Pow(0.01, 2) / 10000;
                }
                else if (OutPutFlag == "vp")
                {
                    // The "v" value inline at S, scaled by v/0.1; the barrier "vp" shifts S by dS
                    // instead.
                    TurnbullWakemanAsianPremium = v / 0.1 * ((TurnbullWakemanAsian(CallPutFlag, S, SA, X, t, T2, r, b, v + 0.01) - TurnbullWakemanAsian(CallPutFlag, S, SA, X, t, T2, r, b, v - 0.01)) / 2);
                }
                else if (OutPutFlag == "dvdv")
                {
                    // Unscaled second difference of the price in v.
                    TurnbullWakemanAsianPremium = TurnbullWakemanAsian(CallPutFlag, S, SA, X, t, T2, r, b, v + 0.01) - 2 * TurnbullWakemanAsian(CallPutFlag, S, SA, X, t, T2, r, b, v) + TurnbullWakemanAsian(CallPutFlag, S, SA, X, t, T2, r, b, v - 0.01);
                }
                else if (OutPutFlag == "t")
                {
                    // When t is 0 or below, the difference is taken against a price at t =
                    // 0.00001.
                    if (t <= 0)
                    {
                        TurnbullWakemanAsianPremium = TurnbullWakemanAsian(CallPutFlag, S, SA, X, 0.00001, T2, r, b, v) - TurnbullWakemanAsian(CallPutFlag, S, SA, X, t, T2, r, b, v);
                    }
                    else
                    {
                        TurnbullWakemanAsianPremium = TurnbullWakemanAsian(CallPutFlag, S, SA, X, t - 0, T2, r, b, v) - TurnbullWakemanAsian(CallPutFlag, S, SA, X, t, T2, r, b, v);
                    }
                }
                else if (OutPutFlag == "r")
                {
                    // Bumps r and b together by ±0.01 and halves the change.
                    TurnbullWakemanAsianPremium = (TurnbullWakemanAsian(CallPutFlag, S, SA, X, t, T2, r + 0.01, b + 0.01, v) - TurnbullWakemanAsian(CallPutFlag, S, SA, X, t, T2, r - 0.01, b - 0.01, v)) / 2;
                }
                else if (OutPutFlag == "fr")
                {
                    // Unlike the barrier routine's "fr", b keeps its passed value here; only r
                    // moves.
                    TurnbullWakemanAsianPremium = (TurnbullWakemanAsian(CallPutFlag, S, SA, X, t, T2, r + 0.01, b, v) - TurnbullWakemanAsian(CallPutFlag, S, SA, X, t, T2, r - 0.01, b, v)) / 2;
                }
                else if (OutPutFlag == "f")
                {
                    // The down-bumped b price minus the up-bumped one, halved, so its sign is
                    // opposite to "b".
                    TurnbullWakemanAsianPremium = (TurnbullWakemanAsian(CallPutFlag, S, SA, X, t, T2, r, b - 0.01, v) - TurnbullWakemanAsian(CallPutFlag, S, SA, X, t, T2, r, b + 0.01, v)) / 2;
                }
                else if (OutPutFlag == "b")
                {
                    TurnbullWakemanAsianPremium = (TurnbullWakemanAsian(CallPutFlag, S, SA, X, t, T2, r, b + 0.01, v) - TurnbullWakemanAsian(CallPutFlag, S, SA, X, t, T2, r, b - 0.01, v)) / 2;
                }
                else if (OutPutFlag == "s")
                {
                    // Third difference over S - dS, S, S + dS and S + 2dS with weights -1, 3, -3
                    // and 1, divided by dS cubed. With the default dS of 0.01 that divisor is
                    // 0.000001.
                    TurnbullWakemanAsianPremium = (1 / Math.Pow(dS, 3) * (TurnbullWakemanAsian(CallPutFlag, S + 2 * dS, SA, X, t, T2, r, b, v) - 3 * TurnbullWakemanAsian(CallPutFlag, S + dS, SA, X, t, T2, r, b, v) + 3 * TurnbullWakemanAsian(CallPutFlag, S, SA, X, t, T2, r, b, v) - TurnbullWakemanAsian(CallPutFlag, S - dS, SA, X, t, T2, r, b, v)));
                }
                else if (OutPutFlag == "dx")
                {
                    // Central difference in X, using dS as the bump.
                    TurnbullWakemanAsianPremium = (TurnbullWakemanAsian(CallPutFlag, S, SA, X + dS, t, T2, r, b, v) - TurnbullWakemanAsian(CallPutFlag, S, SA, X - dS, t, T2, r, b, v)) / (2 * dS);
                }
                else if (OutPutFlag == "dxdx")
                {
                    // Second central difference in X, over dS squared.
                    TurnbullWakemanAsianPremium = (TurnbullWakemanAsian(CallPutFlag, S, SA, X + dS, t, T2, r, b, v) - 2 * TurnbullWakemanAsian(CallPutFlag, S, SA, X, t, T2, r, b, v) + TurnbullWakemanAsian(CallPutFlag, S, SA, X - dS, t, T2, r, b, v)) / (Math.Pow(dS, 2));
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return TurnbullWakemanAsianPremium;
        }

        /// <summary>
        /// This function executes Turnbull Wakeman Function for Asian
        /// </summary>
        /// <param name="CallPutFlag"></param>
        /// <param name="S"></param>
        /// <param name="SA"></param>
        /// <param name="X"></param>
        /// <param name="t"></param>
        /// <param name="T2"></param>
        /// <param name="r"></param>
        /// <param name="b"></param>
        /// <param name="v"></param>
        /// <returns></returns>
        public double TurnbullWakemanAsian(string CallPutFlag, double S, double SA, double X, double t, double T2, double r, double b, double v)
        {
            double TurnbullWakemanAsian = 0;
            double m1;
            double m2;
            double tDash;
            double Asum;
            double mm;
            double vv;
            double X_star;
            double SA_star;

            // tDash is how far t exceeds T2, floored at 0, so t - tDash equals the smaller of t
            // and T2. Asum = T2 - t is positive exactly when T2 exceeds t. Example: t = 1 and T2 =
            // 2 give tDash = 0 and Asum = 1.
            tDash = Math.Max(0, t - T2);
            Asum = T2 - t;

            // b = 0 is handled on its own because the general m1 formula would divide by zero. The
            // value 1 used here is that formula's limit as b goes to 0.
            if (b == 0)
            {
                m1 = 1;
            }
            else
            {
                // Example: b = 0.05, t = 1 and T2 = 2 give (e^0.05 - 1)/0.05 ≈ 1.0254. A t - tDash
                // of 0, when t or T2 is 0, gives NaN or infinity.
                m1 = (Math.Exp(b * t) - Math.Exp(b * tDash)) / (b * (t - tDash));
            }

            // When Asum is positive and the adjusted level T2/t·X - Asum/t·SA is negative, a "c"
            // flag gets the discounted positive part of SA_star - X and any other flag gets 0.
            // Example: X = 40, SA = 98, t = 1 and T2 = 2 give 80 - 98 = -18, so this branch is
            // taken.
            if ((Asum > 0 && (T2 / t * X - Asum / t * SA < 0)))
            {
                if (CallPutFlag == "c")
                {
                    // SA_star weights SA by (T2 - t)/T2 and S·m1 by t/T2. Continuing the example,
                    // it is 49 + S·m1/2.
                    SA_star = SA * (T2 - t) / T2 + S * m1 * t / T2;
                    TurnbullWakemanAsian = Math.Max(0, SA_star - X) * Math.Exp(-r * t);
                }
                else
                {
                    TurnbullWakemanAsian = 0;
                }
                return TurnbullWakemanAsian;
            }

            // m2 also has its own b = 0 form. The general form divides by b, b + v² and 2b + v²,
            // so each of these must be nonzero for a finite result.
            if (b == 0)
            {
                m2 = 2 * Math.Exp((v * v) * t) / (Math.Pow(v, 4) * Math.Pow((t - tDash), 2)) - 2 * Math.Exp(v * v * tDash) * (1 + v * v * (t - tDash)) / (Math.Pow(v, 4) * Math.Pow((t - tDash), 2));
            }
            else
            {
                m2 = 2 * Math.Exp((2 * b + v * v) * t) / ((b + v * v) * (2 * b + v * v) * Math.Pow((t - tDash), 2)) + 2 * Math.Exp((2 * b + v * v) * tDash) / (b * Math.Pow((t - tDash), 2)) * (1 / (2 * b + v * v) - Math.Exp(b * (t - tDash)) / (b + v * v));
            }

            // mm and vv take the place of b and v in the GBlackScholes calls below. vv is a square
            // root, so a negative argument makes it NaN, and that NaN flows into the price.
            mm = Math.Log(m1) / t;
            vv = Math.Sqrt(Math.Log(m2) / t - 2 * mm);

            // Example: X = 100, SA = 98, t = 1 and T2 = 2 give X_star = 200 - 98 = 102, and the
            // GBlackScholes value at 102 is halved by t/T2.
            if (Asum > 0)
            {
                X_star = T2 / t * X - Asum / t * SA;
                TurnbullWakemanAsian = this.GBlackScholes(CallPutFlag, S, X_star, t, r, mm, vv) * t / T2;
            }
            else
            {
                // With Asum of 0 or below, X is used unchanged and there is no t/T2 scaling.
                TurnbullWakemanAsian = this.GBlackScholes(CallPutFlag, S, X, t, r, mm, vv);
            }
            return TurnbullWakemanAsian;
        }

        /// <summary>
        /// This function executes GBlack Scholes Function
        /// </summary>
        /// <param name="CallPutFlag"></param>
        /// <param name="S"></param>
        /// <param name="x"></param>
        /// <param name="T"></param>
        /// <param name="r"></param>
        /// <param name="b"></param>
        /// <param name="v"></param>
        /// <returns></returns>
        private double GBlackScholes(string CallPutFlag, double S, double x, double T, double r, double b, double v)
        {
            // Returns 0 for any CallPutFlag other than "c" or "p". The match is case-sensitive.
            double GBlackScholes = 0;
            double TimeToExpiry;
            double x2;

            try
            {
                // TimeToExpiry holds the log of S/x plus (b + v²/2)·T, all over v√T, and x2
                // subtracts v√T from it. A T or v of 0 divides by zero and gives infinity or NaN,
                // not an exception.
                TimeToExpiry = (Math.Log(S / x) + (b + (Math.Pow(v, 2) / 2)) * T) / (v * Math.Sqrt(T));
                x2 = TimeToExpiry - v * Math.Sqrt(T);

                if (CallPutFlag == "c")
                {
                    // "c" branch: S discounted at e^((b-r)T) times CND of TimeToExpiry, minus x
                    // discounted at e^(-rT) times CND of x2.
                    GBlackScholes = (S) * Math.Exp((b - r) * T) * oMathFunctions.CND(TimeToExpiry) - (x) * Math.Exp(-r * T) * oMathFunctions.CND(x2);
                }
                else if (CallPutFlag == "p")
                {
                    // "p" branch: the same two discounted amounts with their roles swapped and
                    // with negated CND arguments.
                    GBlackScholes = (x) * Math.Exp(-r * T) * oMathFunctions.CND(-x2) - S * Math.Exp((b - r) * T) * oMathFunctions.CND(-TimeToExpiry);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return GBlackScholes;
        }

        /// <summary>
        /// This function calculates BlackScholes Greeks for Eln
        /// </summary>
        /// <param name="ELN_Spot"></param>
        /// <param name="ELN_Strike"></param>
        /// <param name="ELN_Rf"></param>
        /// <param name="ELN_Volatility"></param>
        /// <param name="ELN_DividendAmt"></param>
        /// <param name="ELN_Tenor"></param>
        /// <returns></returns>
        public string BlackScholesELN(string ELN_Spot, string ELN_Strike, string ELN_Rf, string ELN_Volatility, string ELN_DividendAmt, string ELN_Tenor)
        {
            string TheoPremiumPut;

            double d1;
            double d2;
            double dblTheoPremiumPut = 0;

            double dblSpotRate;
            double dblStrikeRate;
            double dblRiskFreeRate;
            double dblVolatility;
            double dblDividendAmount;
            double dblTenorInDays;
            double ContDividendYield;

            TheoPremiumPut = string.Empty;

            try
            {
                // Inputs arrive as strings. Commas are stripped before parsing, and the rate and
                // volatility are read as percentages, so "5" becomes 0.05. A null argument fails
                // at Replace.
                dblSpotRate = Convert.ToDouble(ELN_Spot.Replace(",", ""));
                dblStrikeRate = Convert.ToDouble(ELN_Strike.Replace(",", ""));
                dblRiskFreeRate = Convert.ToDouble(ELN_Rf.Replace(",", "")) / 100;
                dblVolatility = Convert.ToDouble(ELN_Volatility.Replace(",", "")) / 100;
                dblDividendAmount = Convert.ToDouble(ELN_DividendAmt.Replace(",", ""));
                dblTenorInDays = Convert.ToDouble(ELN_Tenor.Replace(",", ""));

                // A zero tenor or spot skips the formula and leaves the value at 0. Both
                // comparisons are evaluated because of the single &.
                if (dblTenorInDays != 0 & dblSpotRate != 0)
                {
                    // The dividend amount becomes a continuous yield, log(1 + amount/spot). For
                    // example, 2 on a spot of 100 gives ln 1.02 ≈ 0.0198.
                    ContDividendYield = Math.Log(1 + dblDividendAmount / (dblSpotRate));
                    // The tenor is divided by 245 before use, so 49 becomes 0.2. The Greek methods
                    // below use their tenor as given.
                    dblTenorInDays = dblTenorInDays / 245;
                    d1 = (Math.Log(dblSpotRate / dblStrikeRate) + (dblRiskFreeRate - ContDividendYield + Math.Pow(dblVolatility, 2) / 2) * dblTenorInDays) / (dblVolatility * Math.Sqrt(dblTenorInDays));
                    d2 = d1 - dblVolatility * Math.Sqrt(dblTenorInDays);
                    // Strike discounted at the risk-free rate times NORMSDIST(-d2), minus spot
                    // discounted at the dividend yield times NORMSDIST(-d1).
                    dblTheoPremiumPut = -dblSpotRate * Math.Exp(-ContDividendYield * dblTenorInDays) * oMathFunctions.NORMSDIST(-d1) + dblStrikeRate * Math.Exp(-1 * dblRiskFreeRate * dblTenorInDays) * oMathFunctions.NORMSDIST(-d2);
                }
                else
                {
                    dblTheoPremiumPut = 0;
                }
                // Rounded to 6 decimal places, with midpoints rounded away from zero, before
                // formatting as a string.
                TheoPremiumPut = Decimal.Round(Convert.ToDecimal(dblTheoPremiumPut), 6, MidpointRounding.AwayFromZero).ToString();
                return TheoPremiumPut;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// This function calculates Vega for the EOV
        /// </summary>
        /// <param name="ELN_Spot"></param>
        /// <param name="ELN_Strike"></param>
        /// <param name="ELN_Tenor"></param>
        /// <param name="ELN_Volatility"></param>
        /// <param name="ELN_Rf"></param>
        /// <param name="ELN_DividendAmt"></param>
        /// <returns></returns>
        public string VegaPut(string ELN_Spot, string ELN_Strike, string ELN_Tenor, string ELN_Volatility, string ELN_Rf, string ELN_DividendAmt)
        {
            string Vega;

            double d1;
            double dblFirstTerm;
            double dblVega = 0;

            double dblSpotRate;
            double dblStrikeRate;
            double dblTenorInDays;
            double dblVolatility;
            double dblRiskFreeRate;
            double dblDividendAmount;
            double ContDividendYield;

            Vega = string.Empty;

            try
            {
                dblSpotRate = Convert.ToDouble(ELN_Spot.Replace(",", ""));
                dblStrikeRate = Convert.ToDouble(ELN_Strike.Replace(",", ""));
                dblRiskFreeRate = Convert.ToDouble(ELN_Rf.Replace(",", "")) / 100;
                dblVolatility = Convert.ToDouble(ELN_Volatility.Replace(",", "")) / 100;
                dblDividendAmount = Convert.ToDouble(ELN_DividendAmt.Replace(",", ""));
                dblTenorInDays = Convert.ToDouble(ELN_Tenor.Replace(",", ""));

                // Same guard as BlackScholesELN: a zero tenor or spot returns 0.
                if (dblTenorInDays != 0 & dblSpotRate != 0)
                {
                    ContDividendYield = Math.Log(1 + dblDividendAmount / dblSpotRate);
                    // Unlike BlackScholesELN, the tenor goes into d1 and into the vega unchanged,
                    // with no division by 245.
                    d1 = (Math.Log(dblSpotRate / dblStrikeRate) + (dblRiskFreeRate - ContDividendYield + Math.Pow(dblVolatility, 2) / 2) * dblTenorInDays) / (dblVolatility * Math.Sqrt(dblTenorInDays));
                    // The standard normal density at d1, computed inline rather than through
                    // oMathFunctions.
                    dblFirstTerm = Math.Exp(-Math.Pow(d1, 2) / 2) / Math.Sqrt(2 * Math.PI);
                    dblVega = dblSpotRate * Math.Exp(-ContDividendYield * dblTenorInDays) * Math.Sqrt(dblTenorInDays) * dblFirstTerm;
                    // Divided by 100 so the figure refers to one percentage point of volatility,
                    // matching how the volatility input was read.
                    dblVega = dblVega / 100;
                }
                else
                {
                    dblVega = 0;
                }
                // Formatted with the default double ToString, without the 6-place rounding
                // BlackScholesELN applies.
                return dblVega.ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// This function calculates Rho for the EOV
        /// </summary>
        /// <param name="ELN_Spot"></param>
        /// <param name="ELN_Strike"></param>
        /// <param name="ELN_Tenor"></param>
        /// <param name="ELN_Volatility"></param>
        /// <param name="ELN_Rf"></param>
        /// <param name="ELN_DividendAmt"></param>
        /// <returns></returns>
        public string RhoPut(string ELN_Spot, string ELN_Strike, string ELN_Tenor, string ELN_Volatility, string ELN_Rf, string ELN_DividendAmt)
        {
            string Rho;

            double dblRho = 0;
            double d1;

            double dblSpotRate;
            double dblStrikeRate;
            double dblTenorInDays;
            double dblVolatility;
            double dblRiskFreeRate;
            double dblDividendAmount;
            double ContDividendYield;

            Rho = string.Empty;

            try
            {
                dblSpotRate = Convert.ToDouble(ELN_Spot.Replace(",", ""));
                dblStrikeRate = Convert.ToDouble(ELN_Strike.Replace(",", ""));
                dblRiskFreeRate = Convert.ToDouble(ELN_Rf.Replace(",", "")) / 100;
                dblVolatility = Convert.ToDouble(ELN_Volatility.Replace(",", "")) / 100;
                dblDividendAmount = Convert.ToDouble(ELN_DividendAmt.Replace(",", ""));
                dblTenorInDays = Convert.ToDouble(ELN_Tenor.Replace(",", ""));

                // A zero tenor or spot returns 0.
                if (dblTenorInDays != 0 & dblSpotRate != 0)
                {
                    ContDividendYield = Math.Log(1 + dblDividendAmount / dblSpotRate);
                    // The value named d1 here already has v√T subtracted, so it plays the part
                    // that d2 plays in BlackScholesELN, apart from the tenor scaling.
                    d1 = (Math.Log(dblSpotRate / dblStrikeRate) + (dblRiskFreeRate - ContDividendYield + Math.Pow(dblVolatility, 2) / 2) * dblTenorInDays) / (dblVolatility * Math.Sqrt(dblTenorInDays)) - dblVolatility * Math.Sqrt(dblTenorInDays);
                    // Minus strike times tenor times e^(-rT) times NORMSDIST of minus that term,
                    // then divided by 100 to refer to one percentage point of rate.
                    dblRho = -(dblStrikeRate) * (dblTenorInDays) * Math.Exp(-dblRiskFreeRate * dblTenorInDays) * oMathFunctions.NORMSDIST(-d1);
                    dblRho = dblRho / 100;
                }
                else
                {
                    dblRho = 0;
                }
                return dblRho.ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// This function calculates Delta for the Eln
        /// </summary>
        /// <param name="ELN_Spot"></param>
        /// <param name="ELN_Strike"></param>
        /// <param name="ELN_Tenor"></param>
        /// <param name="ELN_Volatility"></param>
        /// <param name="ELN_Rf"></param>
        /// <param name="ELN_DividendYield"></param>
        /// <returns></returns>
        public string DeltaPut(string ELN_Spot, string ELN_Strike, string ELN_Tenor, string ELN_Volatility, string ELN_Rf, string ELN_DividendYield)
        {
            string Delta;

            double d1;
            double dblDelta = 0;
            double div;

            double dblSpotRate;
            double dblStrikeRate;
            double dblTenorInDays;
            double dblVolatility;
            double dblRiskFreeRate;

            Delta = string.Empty;

            try
            {
                dblSpotRate = Convert.ToDouble(ELN_Spot.Replace(",", ""));
                dblStrikeRate = Convert.ToDouble(ELN_Strike.Replace(",", ""));
                dblRiskFreeRate = Convert.ToDouble(ELN_Rf.Replace(",", "")) / 100;
                dblVolatility = Convert.ToDouble(ELN_Volatility.Replace(",", "")) / 100;
                // No dividend amount is read here. ELN_DividendYield is parsed inside the guard as
                // a plain number, without comma stripping or division by 100, and is used directly
                // as the yield.
                dblTenorInDays = Convert.ToDouble(ELN_Tenor.Replace(",", ""));

                if (dblTenorInDays != 0 & dblSpotRate != 0)
                {
                    div = Convert.ToDouble(ELN_DividendYield);
                    d1 = (Math.Log(dblSpotRate / dblStrikeRate) + (dblRiskFreeRate - div + Math.Pow(dblVolatility, 2) / 2) * dblTenorInDays) / (dblVolatility * Math.Sqrt(dblTenorInDays));
                    // -e^(-div·T)·NORMSDIST(-d1), with no /100 scaling. Its value lies between -1
                    // and 0 if NORMSDIST returns a probability.
                    dblDelta = -Math.Exp(-div * dblTenorInDays) * oMathFunctions.NORMSDIST(-d1);
                }
                else
                {
                    dblDelta = 0;
                }
                return dblDelta.ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// This function calculates Gamma for the Eln
        /// </summary>
        /// <param name="ELN_Spot"></param>
        /// <param name="ELN_Strike"></param>
        /// <param name="ELN_Tenor"></param>
        /// <param name="ELN_Volatility"></param>
        /// <param name="ELN_Rf"></param>
        /// <param name="ELN_DividendAmt"></param>
        /// <returns></returns>
        public string GammaPut(string ELN_Spot, string ELN_Strike, string ELN_Tenor, string ELN_Volatility, string ELN_Rf, string ELN_DividendAmt)
        {
            string Gamma;
            double d1;
            double dblGamma = 0;
            double div;

            double dblSpotRate;
            double dblStrikeRate;
            double dblTenorInDays;
            double dblVolatility;
            double dblRiskFreeRate;
            double dblDividendAmount;
            double ContDividendYield;

            Gamma = string.Empty;

            try
            {
                dblSpotRate = Convert.ToDouble(ELN_Spot.Replace(",", ""));
                dblStrikeRate = Convert.ToDouble(ELN_Strike.Replace(",", ""));
                dblRiskFreeRate = Convert.ToDouble(ELN_Rf.Replace(",", "")) / 100;
                dblVolatility = Convert.ToDouble(ELN_Volatility.Replace(",", "")) / 100;
                dblDividendAmount = Convert.ToDouble(ELN_DividendAmt.Replace(",", ""));
                dblTenorInDays = Convert.ToDouble(ELN_Tenor.Replace(",", ""));

                // A zero tenor or spot returns 0.
                if (dblTenorInDays != 0 & dblSpotRate != 0)
                {
                    ContDividendYield = Math.Log(1 + dblDividendAmount / (dblSpotRate));
                    d1 = (Math.Log(dblSpotRate / dblStrikeRate) + (dblRiskFreeRate - ContDividendYield + Math.Pow(dblVolatility, 2) / 2) * dblTenorInDays) / (dblVolatility * Math.Sqrt(dblTenorInDays));
                    // div holds the discount factor e^(-qT) built from the continuous yield, not
                    // the yield itself.
                    div = Math.Exp(-ContDividendYield * dblTenorInDays);
                    // Density at d1 times that factor, over spot·vol·√T. The tenor is unscaled, as
                    // in VegaPut.
                    dblGamma = Math.Exp(-Math.Pow(d1, 2) / 2) / Math.Sqrt(2 * Math.PI) * div / (dblSpotRate * dblVolatility * Math.Sqrt(dblTenorInDays));
                }
                else
                {
                    dblGamma = 0;
                }
                return dblGamma.ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// This function calculates Theta for the Eln
        /// </summary>
        /// <param name="ELN_Spot"></param>
        /// <param name="ELN_Strike"></param>
        /// <param name="ELN_Tenor"></param>
        /// <param name="ELN_Volatility"></param>
        /// <param name="ELN_Rf"></param>
        /// <param name="ELN_DividendAmt"></param>
        /// <returns></returns>
        public string ThetaPut(string ELN_Spot, string ELN_Strike, string ELN_Tenor, string ELN_Volatility, string ELN_Rf, string ELN_DividendAmt)
        {
            string Theta;

            double d1;
            double d2;
            double d;
            double dblTheta = 0;

            double dblSpotRate;
            double dblStrikeRate;
            double dblTenorInDays;
            double dblVolatility;
            double dblRiskFreeRate;
            double dblDividendAmount;
            double ContDividendYield;

            Theta = string.Empty;

            try
            {
                dblSpotRate = Convert.ToDouble(ELN_Spot.Replace(",", ""));
                dblStrikeRate = Convert.ToDouble(ELN_Strike.Replace(",", ""));
                dblRiskFreeRate = Convert.ToDouble(ELN_Rf.Replace(",", "")) / 100;
                dblVolatility = Convert.ToDouble(ELN_Volatility.Replace(",", "")) / 100;
                dblDividendAmount = Convert.ToDouble(ELN_DividendAmt.Replace(",", ""));
                dblTenorInDays = Convert.ToDouble(ELN_Tenor.Replace(",", ""));

                // A zero tenor or spot returns 0.
                if (dblTenorInDays != 0 & dblSpotRate != 0)
                {
                    ContDividendYield = Math.Log(1 + dblDividendAmount / (dblSpotRate));
                    d1 = (Math.Log(dblSpotRate / dblStrikeRate) + (dblRiskFreeRate - ContDividendYield + Math.Pow(dblVolatility, 2) / 2) * dblTenorInDays) / (dblVolatility * Math.Sqrt(dblTenorInDays));
                    d2 = d1 - dblVolatility * Math.Sqrt(dblTenorInDays);
                    // d is the normal density at d1, used in the volatility term.
                    d = Math.Exp(-Math.Pow(d1, 2) / 2) / Math.Sqrt(2 * Math.PI);
                    // Three terms: minus the volatility term, plus the strike term weighted by
                    // NORMSDIST(-d2), minus the dividend term weighted by NORMSDIST(-d1).
                    dblTheta = -dblSpotRate * Math.Exp(-ContDividendYield * dblTenorInDays) * dblVolatility * d / (2 * Math.Sqrt(dblTenorInDays)) + dblRiskFreeRate * dblStrikeRate * Math.Exp(-dblRiskFreeRate * dblTenorInDays) * oMathFunctions.NORMSDIST(-d2) - ContDividendYield * dblSpotRate * Math.Exp(-ContDividendYield * dblTenorInDays) * oMathFunctions.NORMSDIST(-d1);
                    // Scaled by 1/365 before formatting.
                    dblTheta = dblTheta / 365;
                }
                else
                {
                    dblTheta = 0;
                }
                return dblTheta.ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// This function calculates Delta for the DCD
        /// </summary>
        /// <param name="Spot"></param>
        /// <param name="Strike"></param>
        /// <param name="TimeToExpire"></param>
        /// <param name="Volatility"></param>
        /// <param name="InterestRate"></param>
        /// <param name="DividendYield"></param>
        /// <returns></returns>
        public string DeltaCall(double Spot, double Strike, double TimeToExpire, double Volatility, double InterestRate, double DividendYield)
        {
            double d1;
            string Delta;
            double dblDelta = 0;

            Delta = string.Empty;

            try
            {
                // Unlike the put methods, inputs are doubles used as given, with no /100 and no
                // zero guard. A TimeToExpire or Volatility of 0 makes this division give infinity
                // or NaN, which then goes into PHATRACND.
                d1 = (Math.Log(Spot / Strike) + (InterestRate - DividendYield + (0.5 * (Math.Pow(Volatility, 2)))) * TimeToExpire) / (Volatility * Math.Sqrt(TimeToExpire));
                // e^(-DividendYield·T) times PHATRACND(d1), formatted with the default ToString.
                dblDelta = Math.Exp(-DividendYield * TimeToExpire) * oMathFunctions.PHATRACND(d1);
                return dblDelta.ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// This function calculates Gamma for the DCD
        /// </summary>
        /// <param name="Spot"></param>
        /// <param name="Strike"></param>
        /// <param name="TimeToExpire"></param>
        /// <param name="Volatility"></param>
        /// <param name="InterestRate"></param>
        /// <param name="DividendYield"></param>
        /// <returns></returns>
        public string GammaCall(double Spot, double Strike, double TimeToExpire, double Volatility, double InterestRate, double DividendYield)
        {
            double d1;
            double d2;
            double dblGamma;
            double dblDiv;

            string Gamma;

            Gamma = string.Empty;

            try
            {
                d1 = (Math.Log(Spot / Strike) + (InterestRate - DividendYield + (0.5 * (Math.Pow(Volatility, 2)))) * TimeToExpire) / (Volatility * Math.Sqrt(TimeToExpire));
                // The variable named d2 holds the density at d1 already multiplied by
                // e^(-DividendYield·T), not the usual d2 term.
                d2 = Math.Exp(-(Math.Pow(d1, 2)) / 2) / (Math.Sqrt(2 * Math.PI)) * Math.Exp(-DividendYield * TimeToExpire);
                dblDiv = (Spot * Volatility * Math.Sqrt(TimeToExpire));
                // Gamma is that product over Spot·Volatility·√T. A zero Spot or Volatility gives
                // infinity or NaN.
                dblGamma = d2 / dblDiv;
                return dblGamma.ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// This function calculates Theta for the DCD
        /// </summary>
        /// <param name="Spot"></param>
        /// <param name="Strike"></param>
        /// <param name="TimeToExpire"></param>
        /// <param name="Volatility"></param>
        /// <param name="InterestRate"></param>
        /// <param name="DividendYield"></param>
        /// <returns></returns>
        public string ThetaCall(double Spot, double Strike, double TimeToExpire, double Volatility, double InterestRate, double DividendYield)
        {
            double z1;
            double z2;
            double Theta_Numerator;
            string Theta;
            double dblTheta;

            Theta = string.Empty;

            try
            {
                z1 = (Math.Log(Spot / Strike) + (InterestRate - DividendYield + (0.5 * (Math.Pow(Volatility, 2)))) * TimeToExpire) / (Volatility * Math.Sqrt(TimeToExpire));
                z2 = z1 - Volatility * Math.Sqrt(TimeToExpire);
                // Theta_Numerator is the normal density at z1.
                Theta_Numerator = Math.Exp(-(Math.Pow(z1, 2)) / 2) / (Math.Sqrt(2 * Math.PI));
                // The signs differ from ThetaPut. The strike term is subtracted with
                // PHATRACND(z2), and the dividend term is added with PHATRACND(z1).
                dblTheta = -((Spot * Math.Exp(-DividendYield * TimeToExpire)) * (Volatility * Theta_Numerator / (2 * (Math.Sqrt(TimeToExpire))))) - ((InterestRate * Strike * Math.Exp(-InterestRate * TimeToExpire)) * oMathFunctions.PHATRACND(z2)) + ((DividendYield * Spot * Math.Exp(-DividendYield * TimeToExpire)) * oMathFunctions.PHATRACND(z1));
                // Scaled by 1/365 before formatting.
                dblTheta = (dblTheta) / 365;
                return dblTheta.ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// This function calculates Vega for the DCD
        /// </summary>
        /// <param name="Spot"></param>
        /// <param name="Strike"></param>
        /// <param name="TimeToExpire"></param>
        /// <param name="Volatility"></param>
        /// <param name="InterestRate"></param>
        /// <param name="DividendYield"></param>
        /// <returns></returns>
        public string VegaCall(double Spot, double Strike, double TimeToExpire, double Volatility, double InterestRate, double DividendYield)
        {
            double d1;
            double NumPrimeD1;
            double dblVega;
            string Vega;

            Vega = string.Empty;

            try
            {
                d1 = (Math.Log(Spot / Strike) + (InterestRate - DividendYield + (0.5 * (Math.Pow(Volatility, 2)))) * TimeToExpire) / (Volatility * Math.Sqrt(TimeToExpire));
                NumPrimeD1 = Math.Exp(-(Math.Pow(d1, 2)) / 2) / (Math.Sqrt(2 * Math.PI));
                // Same vega formula as VegaPut, on double inputs and without the zero guard, then
                // divided by 100.
                dblVega = Spot * Math.Exp(-DividendYield * TimeToExpire) * Math.Sqrt(TimeToExpire) * NumPrimeD1;
                dblVega = (dblVega) / 100;
                return dblVega.ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// This function calculates Rho for the DCD
        /// </summary>
        /// <param name="Spot"></param>
        /// <param name="Strike"></param>
        /// <param name="TimeToExpire"></param>
        /// <param name="Volatility"></param>
        /// <param name="InterestRate"></param>
        /// <param name="DividendYield"></param>
        /// <returns></returns>
        public string RhoCall(double Spot, double Strike, double TimeToExpire, double Volatility, double InterestRate, double DividendYield)
        {
            double z1;
            double z2;
            string Vega;
            double dblVega;

            Vega = string.Empty;

            try
            {
                z1 = (Math.Log(Spot / Strike) + (InterestRate - DividendYield + (0.5 * (Math.Pow(Volatility, 2)))) * TimeToExpire) / (Volatility * Math.Sqrt(TimeToExpire));
                z2 = z1 - Volatility * Math.Sqrt(TimeToExpire);
                // The local named dblVega holds rho: Strike·T·e^(-rT)·PHATRACND(z2), with positive
                // sign, then divided by 100.
                dblVega = Strike * TimeToExpire * Math.Exp(-InterestRate * TimeToExpire) * oMathFunctions.PHATRACND(z2);
                dblVega = (dblVega) / 100;
                return dblVega.ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// This function calculates the Premium, Greeks and Yield
        /// </summary>
        /// <param name="BuySell"></param>
        /// <param name="CurrencyPairCode"></param>
        /// <param name="CallPut"></param>
        /// <param name="OptionType"></param>
        /// <param name="spot"></param>
        /// <param name="strike"></param>
        /// <param name="lowerBarrier"></param>
        /// <param name="upperBarrier"></param>
        /// <param name="fixingDays"></param>
        /// <param name="maturityDays"></param>
        /// <param name="RMMargin"></param>
        /// <param name="BoardRate"></param>
        /// <param name="sOptionPremiumBasedOn"></param>
        /// <param name="interestRateLeft"></param>
        /// <param name="interestRateRight"></param>
        /// <param name="volatility"></param>
        /// <param name="EntityID"></param>
        /// <returns></returns>
        public string GetDCDPremiumYieldAndGreeks(string BuySell,
            string CurrencyPairCode,
            string CallPut,
            string OptionType,
            double spot,
            double strike,
            double lowerBarrier,
            double upperBarrier,
            double fixingDays,
            double maturityDays,
            double RMMargin,
            double BoardRate,
            string sOptionPremiumBasedOn,
            double interestRateLeft,
            double interestRateRight,
            double volatility,
            string EntityID
            )
        {
            string DCDPremiumYield = string.Empty;
            string nAnnualFdrt = string.Empty;
            string nAnnualPn = string.Empty;
            string nIrr = string.Empty;

            PelroRioMath oFinIQxMath = new PelroRioMath();

            try
            {
                return DCDPremiumYield;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// This function calculates compounded IRR
        /// </summary>
        /// <param name="timeDays"></param>
        /// <param name="yearBasis"></param>
        /// <param name="IRAnnualized"></param>
        /// <param name="EntityID"></param>
        /// <returns></returns>
        public double GetCompoundedIRR(double timeDays, double yearBasis, double IRAnnualized, int EntityID)
        {
            double resultIR = 0;
            PelroRioMath oFinIQxMath = new PelroRioMath();

            try
            {
                // Both switches are read per EntityID from oConfigs on every call.
                bool dcd365Basis = oConfigs.GetDCD365Basis(EntityID);

                // Backwards-compatibility mode rescales the day count from a 365 base to
                // yearBasis. For example, 73 days with a yearBasis of 360 becomes 72.
                if (oConfigs.GetDCDBackwardsCompatibility(EntityID))
                {
                    timeDays = timeDays / 365 * yearBasis;
                }

                // The 365-basis flag selects the variant that annualizes with 365 instead of
                // yearBasis. Both variants share the same simple-rate growth term.
                if (dcd365Basis)
                    resultIR = IR_Annualized2Compounding_v2(timeDays, yearBasis, IRAnnualized);
                else
                    resultIR = IR_Annualized2Compounding(timeDays, yearBasis, IRAnnualized);

                return resultIR;
            }
            catch (Exception ex)
            {
                // Any failure, including one from oConfigs, is wrapped in
                // PelroRioServiceException.
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// This function calculates compounded IR
        /// </summary>
        /// <param name="T_day"></param>
        /// <param name="YearBasis"></param>
        /// <param name="IR_Annualized"></param>
        /// <returns></returns>
        public double IR_Annualized2Compounding(double T_day, double YearBasis, double IR_Annualized)
        {
            double dblir = IR_Annualized / 100;
            // Turns a simple rate over T_day into ln(1 + T/Y·r)·Y/T, as a percentage. Example: 4%
            // over 90 days on a 360 basis gives ln 1.01 × 4 ≈ 3.98%. A T_day of 0 yields NaN.
            return Math.Log(1 + (T_day / YearBasis) * dblir) * YearBasis / T_day * 100;
        }

        /// <summary>
        /// This function calculates compounded IR
        /// </summary>
        /// <param name="T_day"></param>
        /// <param name="YearBasis"></param>
        /// <param name="IR_Annualized"></param>
        /// <returns></returns>
        public double IR_Annualized2Compounding_v2(double T_day, double YearBasis, double IR_Annualized)
        {
            double dblir = IR_Annualized / 100;
            // Same growth term, but annualized by 365/T_day. The example above gives ln 1.01 ×
            // 365/90 ≈ 4.035%.
            return Math.Log(1 + (T_day / YearBasis) * dblir) * 365 / T_day * 100;
        }

        /// <summary>
        /// This function gets the other rates
        /// </summary>
        /// <param name="depoCurrency"></param>
        /// <param name="alternateCurrency"></param>
        /// <param name="depositDays"></param>
        /// <param name="expiryDays"></param>
        /// <param name="rateSetName"></param>
        /// <param name="boardRate"></param>
        /// <param name="MMSpread"></param>
        /// <param name="optionSpread"></param>
        /// <param name="MMSpreadType"></param>
        /// <param name="premiumSpreadType"></param>
        /// <param name="depositAmount"></param>
        /// <param name="customerID"></param>
        public void GetOtherRates(string depoCurrency, string alternateCurrency,
             string depositDays, string expiryDays, string rateSetName, ref string boardRate, ref string MMSpread, ref string optionSpread, ref string MMSpreadType, ref string premiumSpreadType, string entityID, double depositAmount = 0, double customerID = 0
             )
        {
            bool bNotionalTierBasedBoardRate = true;
            bool bValue = true;
            string sValue = string.Empty;
            string sValue1 = string.Empty;
            string sDepoCurrency = string.Empty;

            try
            {
                // The ref arguments are written in place, so if a later step throws, the caller
                // still sees "0" here and any other assignments already made.
                boardRate = "0";
                // Currency pair key made of both trimmed codes joined by " - ", for example "USD -
                // SGD".
                sDepoCurrency = depoCurrency.Trim() + " - " + alternateCurrency.Trim();
                depositDays = depositDays == "" ? "0" : depositDays;
                expiryDays = expiryDays == "" ? "0" : expiryDays;

                // entityID is parsed to int for each config read. A non-numeric entityID throws
                // here, and the error is wrapped below.
                bool bOtherRates = oConfigs.GetTierBasedBoardRate(Convert.ToInt32(entityID));
                bNotionalTierBasedBoardRate = oConfigs.GetNotionalTierBasedBoardRateConfig(Convert.ToInt32(entityID));
                sValue = oConfigs.GetAllCurrencyDefaultFDRateLessThanZeroConfig(Convert.ToInt32(entityID));
                sValue1 = oConfigs.GetJPYDefaultFDRateLessThanZeroConfig(Convert.ToInt32(entityID));
                bValue = oConfigs.GetMaxOfActualDefaultBoardRateConfig(Convert.ToInt32(entityID));

                // Uses rate type code "TRBR" when the tier-based config is on and "FDRT"
                // otherwise. Both lookups use depositDays.
                if (bOtherRates)
                {
                    boardRate = oDBFunctions.GetInterestRatesFromDB(sDepoCurrency, Convert.ToDouble(depositDays), "TRBR", rateSetName, depositAmount, customerID, entityID).ToString();
                }
                else
                {
                    boardRate = oDBFunctions.GetInterestRatesFromDB(sDepoCurrency, Convert.ToDouble(depositDays), "FDRT", rateSetName, depositAmount, customerID, entityID).ToString();
                }


                // The MMSP spread is looked up with depositDays, while the OPSP spread uses
                // expiryDays.
                MMSpread = oDBFunctions.GetInterestRatesFromDB(sDepoCurrency, Convert.ToDouble(depositDays), "MMSP", rateSetName, depositAmount, customerID, entityID).ToString();
                optionSpread = oDBFunctions.GetInterestRatesFromDB(sDepoCurrency, Convert.ToDouble(expiryDays), "OPSP", rateSetName, depositAmount, customerID, entityID).ToString();

                // Lookups whose text is exactly "NAN" are replaced with "0". The comparison is
                // case-sensitive.
                boardRate = boardRate == "NAN" ? "0" : boardRate;
                optionSpread = optionSpread == "NAN" ? "0" : optionSpread;
                MMSpread = MMSpread == "NAN" ? "0" : MMSpread;
                // Both type outputs are cleared here. MMSpreadType becomes "DEFAULT" below only
                // when a configured default replaces the board rate.
                MMSpreadType = "";
                premiumSpreadType = "";


                // This switch enables the default-rate floor below. With it off, the looked-up
                // rates are returned as they stand.
                if (bNotionalTierBasedBoardRate)
                {
                    double dblBoardRate = 0;
                    double dblOriginalBoardRateMMSpread = 0;

                    // With a PERCENT spread type, the adjustment is minus boardRate × (1 -
                    // |MMSpread|/100), so 2 and 25 give -1.5. Otherwise it is minus |MMSpread|, so
                    // 0.5 gives -0.5.
                    if (MMSpreadType.ToUpper().Contains("PERCENT"))
                    {
                        dblOriginalBoardRateMMSpread = -1 * Convert.ToDouble(boardRate.Replace(",", "")) * (1 - Math.Abs(Convert.ToDouble(MMSpread) / 100));
                    }
                    else
                    {
                        dblOriginalBoardRateMMSpread = -1 * Math.Abs(Convert.ToDouble(MMSpread));
                    }

                    // Non-JPY currencies use the all-currency default in sValue. JPY, or any
                    // currency when sValue is empty, falls to the JPY default in sValue1, provided
                    // that one is not empty.
                    if ((depoCurrency != "JPY") & (sValue != ""))
                    {
                        // The adjusted rate is the board rate plus the negative adjustment. For
                        // example, 1.5 with an absolute spread of 0.5 gives 1.0.
                        dblBoardRate = Convert.ToDouble(boardRate.Replace(",", "")) + dblOriginalBoardRateMMSpread;

                        // With the max-of-actual-and-default switch on, the default replaces the
                        // rate whenever the adjusted rate is at or below it. For example, 1.0
                        // against a default of "1.2" sets boardRate to "1.2", MMSpread to "0" and
                        // MMSpreadType to "DEFAULT".
                        if (bValue)
                        {
                            if (dblBoardRate <= Convert.ToDouble(sValue))
                            {
                                boardRate = sValue;
                                MMSpread = "0";
                                MMSpreadType = "DEFAULT";
                            }
                        }
                        else if (dblBoardRate <= 0)
                        {
                            // With that switch off, the default applies only when the adjusted
                            // rate is 0 or below.
                            boardRate = sValue;
                            MMSpread = "0";
                            MMSpreadType = "DEFAULT";
                        }
                    }
                    else if (sValue1 != "")
                    {
                        dblBoardRate = Convert.ToDouble(boardRate.Replace(",", "")) + dblOriginalBoardRateMMSpread;
                        if (bValue)
                        {
                            if (dblBoardRate <= Convert.ToDouble(sValue1))
                            {
                                boardRate = sValue1;
                                MMSpread = "0";
                                MMSpreadType = "DEFAULT";
                            }
                        }
                        else if (dblBoardRate <= 0)
                        {
                            boardRate = sValue1;
                            MMSpread = "0";
                            MMSpreadType = "DEFAULT";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Every failure in the lookups or parsing is wrapped in PelroRioServiceException,
                // after any ref assignments already made.
                throw new PelroRioServiceException(ex);
            }
        }
    }
}
