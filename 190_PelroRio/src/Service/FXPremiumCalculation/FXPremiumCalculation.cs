/*
 * Prices FX options for a service entry point. PremiumCalculationFXAssets reads each currency's
 * year basis, the volatility table and both yield curves from the database. It turns the tenor
 * code into a day count with getHardTenor and converts the spline rates to continuous ones.
 * BLACKSCHOLES and VANNAVOLGA requests go to PremiumCalculations.BarrierCalculator, and DUPIRE
 * requests go to Dupire. Dupire runs a daily Monte Carlo simulation whose step volatility comes
 * from FindDelta, StrikeConversion and BicubicInterpolation, with uniforms from Generate mapped to
 * normals by NormSInv. Generate keeps its state only in the ten values the caller passes by ref,
 * so the caller owns the random sequence.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Text;
using System.Data.OleDb;
using System.Data.SqlTypes;
using System.Data;
using System.Data.SqlClient;
using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.DB;
using PelroRio.Service.PremiumCalculations.ServiceFunctions;
using System.Text.RegularExpressions;
using Microsoft.VisualBasic;
using System.Numerics;

namespace PelroRio.Service.FXPremiumCalculation
{
    /// <summary>
    /// Has no fields, so calls share no state; each call builds its own database accessor, tables
    /// and helper objects.
    /// </summary>
    public class FXPremiumCalculation : IFXPremiumCalculation
    {
        /// <summary>
        /// Returns the premium as a string, or an empty string when ModelType matches none of the
        /// switch cases.
        /// </summary>
        public string PremiumCalculationFXAssets(string ProductType, string OptionType, string ScriptYN, string ModelType, string CurrencyPair, string NotionalCurrency, string PremiumCurrency, string DepositAmount, string CurrentDate, string Spot, string Strike, string Tenor, string KIBarrier, string KOBarrier, string KIBarrierStyle, string KOBarrierStyle, string NoOfFixing, string FixingFrequency, string SettlementFixing, string GuaranteedPeriod, string Leverage, string KIType, string BuySell, string EntityID)
        {
            string TradePremium = "";
            IFINIQDBAccess objDBSiteConnectionDataBase = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
            System.Data.DataTable dt = new System.Data.DataTable();
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            double BaseCurr = 0;
            double FrnCurr = 0;

            // The left code of CurrencyPair, as in "EUR-USD", selects the AssetDef row for
            // BaseCurr. Single quotes are doubled so that a code containing one stays inside the
            // SQL string literal.
            sb.Append("Select * from " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef where code ='" + CurrencyPair.Split('-')[0].Trim().Replace("'", "''") + "'");

            dt = objDBSiteConnectionDataBase.GetDataTable(sb.ToString());
            // A found row supplies YearBasisLongTerm. A null table falls back to 360, while an
            // empty table leaves BaseCurr at 0.
            if (dt != null && dt.Rows.Count > 0)
            {
                BaseCurr = Convert.ToDouble(dt.Rows[0]["YearBasisLongTerm"]);
            }
            if (dt == null)
            {
                BaseCurr = 360;
            }

            sb = new System.Text.StringBuilder();
            // The right code fills FrnCurr the same way. If the pair has no hyphen, Split returns
            // one element and index 1 throws IndexOutOfRangeException.
            sb.Append("Select * from " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef where code ='" + CurrencyPair.Split('-')[1].Trim().Replace("'", "''") + "'");


            // This lookup uses the same fallbacks as above: 360 for a null table, 0 for an empty
            // one.
            dt = objDBSiteConnectionDataBase.GetDataTable(sb.ToString());
            if (dt != null && dt.Rows.Count > 0)
            {
                FrnCurr = Convert.ToDouble(dt.Rows[0]["YearBasisLongTerm"]);
            }
            if (dt == null)
            {
                FrnCurr = 360;
            }

            sb = null;


            double HardTenor=0;
            vanna_volga_functions clsMath = new vanna_volga_functions();
            string CheckForView = "NO";
            AssetFunctions objAssetFunction = null;
            objAssetFunction = new AssetFunctions();
            PelroRio.Service.PremiumCalculations.DatabaseFunctions objDatabaseFunction = null;
            objDatabaseFunction = new PelroRio.Service.PremiumCalculations.DatabaseFunctions();




            // HardTenor stays 0 when Tenor is neither a number nor contains a unit letter.
            getHardTenor(CurrentDate, Tenor, ref HardTenor); // To convert soft tenor code to hard tenor code
            // The volatility rows are used in two ways: split by column name into arrays here, and
            // passed whole to Dupire, which parses every cell by position as a double.
            System.Data.DataTable dt1 = objDatabaseFunction.GetFXVolFromDB_onConfig(CurrencyPair, CheckForView,"");

            // Converting Vol Query into arryas

            double[] ATMVol = new double[dt1.Rows.Count];
            double[] DelPutVol = new double[dt1.Rows.Count];
            double[] DelCallVol = new double[dt1.Rows.Count];
            int[] Maturity = new int[dt1.Rows.Count];
            // --------- TO STORE THE VALUE OF INPUT VOLATILITY -----------
            for (int p = 0; p < dt1.Rows.Count; p++)
            {
                // The column names must match exactly, or the DataRow indexer throws
                // ArgumentException.
                ATMVol[p] = Convert.ToDouble(dt1.Rows[p]["ATM Vol"]);
                DelPutVol[p] = Convert.ToDouble(dt1.Rows[p]["25 Delta Put"]);
                DelCallVol[p] = Convert.ToDouble(dt1.Rows[p]["25 Delta Call"]);
                Maturity[p] = Convert.ToInt32(dt1.Rows[p]["Maturity"]);
            }


            // Getting yield curve from DataBase view for left and right asset specified
            System.Data.DataTable yc1 = objDatabaseFunction.GetYieldCurveData(objAssetFunction.GetLeftAsset(CurrencyPair));
            // The left asset's curve fills the Frn arrays and ICR1; the right asset's curve fills
            // the Dom arrays and ICR2.
            System.Data.DataTable yc2 = objDatabaseFunction.GetYieldCurveData(objAssetFunction.GetRightAsset(CurrencyPair));


            int[] FrntRateDays = new int[yc1.Rows.Count];
            int[] DomRateDays = new int[yc2.Rows.Count];
            double[] FrnRateTable = new double[yc1.Rows.Count];
            double[] DomRateTable = new double[yc2.Rows.Count];

            for (int m = 0; m < yc1.Rows.Count; m++)
            {
                // Each curve row gives a day count in tenor and a rate in YCRateMid, which is
                // divided by 100 after spline.
                FrntRateDays[m] = Convert.ToInt32(yc1.Rows[m]["tenor"]);
                FrnRateTable[m] = Convert.ToDouble(yc1.Rows[m]["YCRateMid"]);


            }

            for (int k = 0; k < yc2.Rows.Count; k++)
            {
                DomRateDays[k] = Convert.ToInt32(yc2.Rows[k]["tenor"]);
                DomRateTable[k] = Convert.ToDouble(yc2.Rows[k]["YCRateMid"]);

            }

            int P = Maturity.Length;




            double ICR1 = 0;
            double ICR2 = 0;

            double ATM = clsMath.spline(Maturity, ATMVol, P, HardTenor, HardTenor) / 100;
            double DelP = clsMath.spline(Maturity, DelPutVol, P, HardTenor, HardTenor) / 100;
            double DelC = clsMath.spline(Maturity, DelCallVol, P, HardTenor, HardTenor) / 100;
            // Both rates are read off their curves at HardTenor and divided by 100 to turn percent
            // into a decimal.
            ICR2 = clsMath.spline(DomRateDays, DomRateTable, DomRateDays.Length, HardTenor, HardTenor) / 100;
            ICR1 = clsMath.spline(FrntRateDays, FrnRateTable, FrntRateDays.Length, HardTenor, HardTenor) / 100;

            // Converts each simple rate over HardTenor days into the equivalent continuous rate,
            // ln(1 + r*T/B)*B/T. ICR1 uses the left currency's basis and ICR2 the right's. For
            // example, r = 0.05, T = 90 and B = 360 give ln(1.0125)*4 ≈ 0.04969.
            ICR1 = Math.Log(1 + (HardTenor / Convert.ToDouble(BaseCurr)) * ICR1) * Convert.ToDouble(BaseCurr) / HardTenor;
            ICR2 = Math.Log(1 + (HardTenor / Convert.ToDouble(FrnCurr)) * ICR2) * Convert.ToDouble(FrnCurr) / HardTenor;

            PelroRio.Service.PremiumCalculations.PremiumCalculations objPremium = new PelroRio.Service.PremiumCalculations.PremiumCalculations();


            // The model name is upper-cased, so each alias matches in any casing.
            switch (ModelType.ToUpper())
            {
                case "BLACKSCHOLES":
                case "BS":
                case "BLACK-SCHOLES":
                case "BLACK SCHOLES":
                    {
                        // BarrierCalculator receives the raw string inputs, the model name in one
                        // fixed spelling, and the left currency's year basis as text.
                        TradePremium = objPremium.BarrierCalculator(Tenor, CurrentDate, CurrencyPair, Spot, Strike, KIBarrier, KOBarrier, DepositAmount, "BLACKSCHOLES", BuySell, EntityID, BaseCurr.ToString(), OptionType, NotionalCurrency, PremiumCurrency, KOBarrierStyle, "");
                        break;
                    }
                case "VANNAVOLGA":
                case "VV":
                case "VANNA-VOLGA":
                    {
                        TradePremium = objPremium.BarrierCalculator(Tenor, CurrentDate, CurrencyPair, Spot, Strike, KIBarrier, KOBarrier, DepositAmount, "VANNAVOLGA", BuySell, EntityID, BaseCurr.ToString(), OptionType, NotionalCurrency, PremiumCurrency, KOBarrierStyle, "");
                        break;
                    }
                case "DUPIRE":
                    TradePremium = Dupire(dt1, Convert.ToDouble(Spot), ICR1, ICR2, OptionType, Convert.ToDouble(Strike), HardTenor, Convert.ToDouble(KOBarrier), Convert.ToDouble(KIBarrier), 1000000).ToString();
                    break;
            }
            return TradePremium;
        }

        /// <summary>
        /// Writes into hardTenor the calendar days from currentDate to currentDate plus the tenor.
        /// A bare number is read as days, so "30" acts like "30D". The count is the text before the
        /// first unit letter, and the unit is that letter. "2W" gives 14, "1Y" gives 365 or 366
        /// depending on a leap day, and month tenors follow AddMonths, which clamps to the last day
        /// of a shorter month. Text with no unit letter returns with hardTenor unchanged.
        /// </summary>
        public void getHardTenor(string currentDate, string SoftTenorCode, ref double hardTenor)
        {
            DateTime addedDate = new DateTime();
            int tenor = 0;
            double check = 0.0;
            if (double.TryParse(SoftTenorCode, out check))
                SoftTenorCode = SoftTenorCode + "D";
            if (Regex.IsMatch(SoftTenorCode, @"[w]|[W]|[d]|[D]|[m]|[M]|[y]|[Y]"))
            {
                tenor = Convert.ToInt32(Regex.Split(SoftTenorCode, @"[w]|[W]|[d]|[D]|[m]|[M]|[y]|[Y]")[0]);
                string unit = Regex.Match(SoftTenorCode, @"[w]|[W]|[d]|[D]|[m]|[M]|[y]|[Y]").ToString();
                // Zero or negative counts throw. A leading letter, as in "W2", leaves the split
                // part empty, so Convert.ToInt32 throws first.
                if (tenor <= 0)
                {
                    throw new Exception("Tenor value cannot be zero.");
                }
                switch (unit.ToUpper())
                {
                    case "D":
                        addedDate = Convert.ToDateTime(currentDate).AddDays(tenor);
                        hardTenor = (addedDate - Convert.ToDateTime(currentDate)).Days;
                        break;
                    case "W":
                        addedDate = Convert.ToDateTime(currentDate).AddDays(tenor * 7);
                        hardTenor = (addedDate - Convert.ToDateTime(currentDate)).Days;
                        break;
                    case "M":
                        addedDate = Convert.ToDateTime(currentDate).AddMonths(tenor);
                        hardTenor = (addedDate - Convert.ToDateTime(currentDate)).Days;
                        break;
                    case "Y":
                        addedDate = Convert.ToDateTime(currentDate).AddMonths(tenor * 12);
                        hardTenor = (addedDate - Convert.ToDateTime(currentDate)).Days;
                        break;
                    default:
                        return;
                }
            }
        } // To convert soft tenor code to hard tenor code






        /// <summary>
        /// Turns a delta in percent into a strike: K = Spot*exp((IR1-IR2)*T/365)*exp(-NormSInv(1 -
        /// Delta/100)*σ*sqrt(T/365) + 0.5*σ²*T/365), where Tenor is in days and Vol in percent. The
        /// NormSInv argument reduces to 1 - Delta/100 for any phi. At Delta = 50 the inverse is 0,
        /// so the strike is the forward times exp(0.5σ²T/365). For a fixed Vol, larger deltas give
        /// larger strikes, which FindDelta's bisection relies on.
        /// </summary>
        public double StrikeConversion(double Spot, double IR1, double IR2, double phi, double Delta, double Tenor, double Vol)
        {


            return Spot * (System.Math.Exp((IR1 - IR2) * (Tenor / 365)) * System.Math.Exp(NormSInv(phi - Delta / 100 + (1 - phi)) * (Vol / 100 * System.Math.Sqrt(Tenor / 365)) * -1 + 0.5 * System.Math.Pow(Vol / 100, 2) * (Tenor / 365)));




        }



        //This function compuates the premium for the Dupire function.

        public double Dupire(DataTable Matrix, double Spot, double IR1, double IR2, string optype, double Strike, double Tenor, double UB, double LB, double numsim)
        {
            // Returns the discounted mean payoff over numsim simulated paths. Two loops each run
            // numsim/2 paths and restart Generate from the same seeds, the second negating each
            // normal, so every path has a mirrored partner. Each path steps once per day for Tenor
            // days and adds its payoff to runCount.
            int phi;
            double a, c, k, l, m, n, o, p, q, r, s, t, v, x;
            Double[,] V;
            // V copies Matrix into rows 1 and up by column position, so every cell must parse as a
            // double. It has at least ten columns, and any past Matrix's own stay 0.
            V = new double[Matrix.Rows.Count + 1, Math.Max(10, Matrix.Columns.Count)];
            double delta, u1, u2, Numsim, factor, g1, g2, dd, val1, val2, var1, var2, LU, LC;
            double[] delVol, BSCall, BSPut, g1Values, g2Values, gammablack, thetablack, S_T, ddValues;
            bool up, down;
            double sum;
            // Row 0 of V holds the delta axis, with column 0 as the corner. Rows 1 and up hold the
            // surface, one row per maturity.
            V[0, 0] = 0;
            V[0, 1] = 10;
            V[0, 2] = 25;
            V[0, 3] = 50;
            V[0, 4] = 75;
            V[0, 5] = 90;
            for (int i = 1; i <= Matrix.Rows.Count; i++)
            {
                for (int j = 0; j <= Matrix.Columns.Count - 1; j++)
                {
                    V[i, j] = double.Parse(Matrix.Rows[i - 1][j].ToString());
                }
            }

            delVol = new double[Convert.ToInt32(Tenor - V[1, 0])];
            BSCall = new double[Convert.ToInt32(Tenor - V[1, 0])];
            BSPut = new double[Convert.ToInt32(Tenor - V[1, 0])];
            g1Values = new double[Convert.ToInt32(Tenor - V[1, 0])];
            g2Values = new double[Convert.ToInt32(Tenor - V[1, 0])];
            gammablack = new double[Convert.ToInt32(Tenor - V[1, 0])];
            thetablack = new double[Convert.ToInt32(Tenor - V[1, 0])];
            S_T = new double[Convert.ToInt32(Tenor - V[1, 0])];
            ddValues = new double[Convert.ToInt32(Tenor - V[1, 0])];
            double runCount = new double();
            double[] LBhitValues = new double[Convert.ToInt32(Tenor - V[1, 0])];
            double[] LEhitValues = new double[Convert.ToInt32(Tenor - V[1, 0])];
            double[] UEhitValues = new double[Convert.ToInt32(Tenor - V[1, 0])];
            double UEhit;
            double LEhit;
            double LBhit;

            if (optype == "CALL")
            { phi = 1; }
            else if (optype == "UAOC")
            { phi = 1; }
            else if (optype == "DAOC")
            { phi = 1; }
            else if (optype == "UAIC")
            { phi = 1; }
            else if (optype == "DAIC")
            { phi = 1; }
            else if (optype == "DBOC")
            { phi = 1; }
            else if (optype == "DBIC")
            { phi = 1; }
            else if (optype == "PUT")
            { phi = -1; }
            else if (optype == "UAOP")
            { phi = -1; }
            else if (optype == "DAOP")
            { phi = -1; }
            else if (optype == "UAIP")
            { phi = -1; }
            else if (optype == "DAIP")
            { phi = -1; }
            else if (optype == "DBOP")
            { phi = -1; }
            else if (optype == "DBIP")
            { phi = -1; }


            // u1 through number4 are the ten state values of Generate, passed by ref in this
            // order. Fixed starting values make every run with the same inputs draw the same
            // numbers.
            u1 = 23;
            u2 = 789;
            Numsim = 1989;
            factor = 433;
            g1 = 679;
            g2 = 937;
            double number1 = 88876;
            double number2 = 6523;
            double number3 = 7651;
            double number4 = 77433;
            // LC is one day as a fraction of a 365-day year.
            LC = 1.0 / 365;
            LU = 0;


            double initialS = Spot;


            runCount = 0;
            // With numsim = 1,000,000, this loop and the second each run 500,000 paths, and Spot
            // restarts from initialS for each one.
            for (int X = 0; X <= (numsim / 2 - 1); X++)
            {
                Spot = initialS;
                up = false;
                down = false;

                for (int i = 1; i <= Convert.ToInt32(Tenor); i++)
                {
                    // k is the number of days left to expiry. FindDelta returns the delta whose
                    // strike over that horizon equals Strike.
                    k = Convert.ToInt32(Tenor - i + 1);
                    delta = FindDelta(Matrix, Spot, IR1, IR2, 1, Strike, k);
                    a = BicubicInterpolation(V, delta, i);
                    // c is the strike for that delta at day i with volatility a. t, v, x and k
                    // (reused) then take deltas for c bumped by ±0.00001, and for day i bumped by
                    // ±0.00001. l, m, t and n read the matching volatilities.
                    c = StrikeConversion(Spot, IR1, IR2, 1, delta, i, a);
                    t = FindDelta(Matrix, Spot, IR1, IR2, 1, c + 0.00001, i);
                    v = FindDelta(Matrix, Spot, IR1, IR2, 1, c - 0.00001, i);
                    x = FindDelta(Matrix, Spot, IR1, IR2, 1, c, i + 0.00001);
                    k = FindDelta(Matrix, Spot, IR1, IR2, 1, c, i - 0.00001);
                    l = BicubicInterpolation(V, x, i + 0.00001);
                    m = BicubicInterpolation(V, x, i - 0.00001);

                    t = BicubicInterpolation(V, t, i);
                    n = BicubicInterpolation(V, v, i);
                    o = (l - a) / 27397.2602739726;
                    p = (t - a) / 1e7;
                    // q is a central second difference of volatility in strike with step 0.00001,
                    // divided by 100 to go from percent to decimal.
                    q = (t - 2 * a + n) / 100 / (Math.Pow(0.00001, 2));
                    // r is the Black-Scholes d1 for strike c over i days, using the forward
                    // Spot*exp((IR1-IR2)*i/365) and a as a decimal.
                    r = (Math.Log(Spot * (Math.Exp((IR1 - IR2) * i / 365)) / c) + 0.5 * Math.Pow(a / 100, 2) * i / 365) / ((a / 100) * Math.Sqrt(i / 365.0));
                    // s turns the implied volatility a and its strike and time differences into a
                    // local volatility in percent. Math.Abs keeps the square root real when the
                    // expression inside goes negative.
                    s = 100 * Math.Sqrt(Math.Abs(Math.Pow(a / 100, 2) + 2 * (a / 100) * i / 365 * (o + (IR1 - IR2) * c * p) / (1 + 2 * r * c * Math.Sqrt(i / 365.0) * p + Math.Pow(c, 2) * (i / 365.0) * (r * (r - (a / 100) * Math.Sqrt(i / 365.0)) * Math.Pow(p, 2) + (a / 100) * q))));
                    // dd is the volatility of the single day from i-1 to i, built from the total
                    // variances at days i and i-1.
                    dd = Math.Sqrt(Math.Pow(BicubicInterpolation(V, delta, i), 2) * i - Math.Pow(BicubicInterpolation(V, delta, i - 1), 2) * (i - 1));

                    if (Math.Abs(s - a) < Math.Abs(dd - a))
                    {
                        LU = s / 100;
                    }
                    else
                    {
                        LU = dd / 100;
                    }
                    // The step below uses LU = s/100, the local volatility as a decimal.
                    LU = s / 100;
                    // The uniform is rounded to nine decimals and mapped to a standard normal.
                    // val1 is kept because the barrier tests below compare against it.
                    val1 = Math.Round(Generate(ref u1, ref u2, ref Numsim, ref factor, ref g1, ref g2, ref number1, ref number2, ref number3, ref number4), 9);
                    val2 = NormSInv(val1);
                    LBhit = Spot;
                    // LC is the one-day time step and never changes in the loop.
                    var1 = (IR1 - IR2 - 0.5 * Math.Pow(LU, 2)) * LC;
                    var2 = LU * Math.Pow(LC, 0.5) * val2;
                    // This is a one-day log-normal step. With LU = 0.1, zero rates and a draw of
                    // 1, var1 ≈ -0.0000137 and var2 ≈ 0.00523, so Spot grows by about 0.52%.
                    Spot = Spot * Math.Exp(var1 + var2);

                    // This is a bridge hit test between the previous and new spot. A positive
                    // exponent is capped at 1.
                    if ((-2 * (UB - Spot) * (UB - LBhit) / Math.Pow(LU, 2) / Math.Pow(LBhit, 2) / LC) > 0) { UEhit = 1; }
                    else { UEhit = Math.Exp(-2 * (UB - Spot) * (UB - LBhit) / Math.Pow(LU, 2) / Math.Pow(LBhit, 2) / LC); }


                    // This is the same test against the lower barrier LB.
                    if ((-2 * (LB - Spot) * (LB - LBhit) / Math.Pow(LU, 2) / Math.Pow(LBhit, 2) / LC) > 0) { LEhit = 1; }
                    else { LEhit = Math.Exp(-2 * (LB - Spot) * (LB - LBhit) / Math.Pow(LU, 2) / Math.Pow(LBhit, 2) / LC); }


                    // up and down only ever turn true. Once a barrier is reached at a day's end,
                    // or judged crossed within the day, the flag holds for the rest of the path.
                    if ((Spot >= UB) || (UEhit >= val1))
                    {
                        up = true;
                    }

                    if ((Spot <= LB) || (LEhit >= val1))
                    {
                        down = true;
                    }
                }
                sum = 0;
                // The payoff uses the final Spot. UA types pay only if up stayed false, and DA
                // types only if down stayed false.
                switch (optype)
                {
                    case "CALL":
                        sum = sum + Math.Max(Spot - Strike, 0);
                        break;
                    case "PUT":
                        sum = sum + Math.Max(Strike - Spot, 0);
                        break;
                    case "UAOC":
                        if (up == false)
                        {
                            sum = sum + Math.Max(Spot - Strike, 0);
                        }
                        else
                        {
                            sum = sum + 0;
                        }
                        break;
                    case "UAOP":
                        if (up == false)
                        {
                            sum = sum + Math.Max(Strike - Spot, 0);
                        }
                        else
                        {
                            sum = sum + 0;
                        }
                        break;
                    case "DAOC":
                        if (down == false)
                        {
                            sum = sum + Math.Max(Spot - Strike, 0);
                        }
                        else
                        {
                            sum = sum + 0;
                        }
                        break;
                    case "DAOP":
                        if (down == false)
                        {
                            sum = sum + Math.Max(Strike - Spot, 0);
                        }
                        else
                        {
                            sum = sum + 0;
                        }
                        break;
                }


                runCount = runCount + sum;
            }

            // Resetting to the starting seeds replays the first loop's uniforms, so each path
            // below mirrors one above.
            u1 = 23;
            u2 = 789;
            Numsim = 1989;
            factor = 433;
            g1 = 679;
            g2 = 937;
            number1 = 88876;
            number2 = 6523;
            number3 = 7651;
            number4 = 77433;

            for (int Y = 0; Y <= (numsim / 2 - 1); Y++)
            {
                Spot = initialS;
                up = false;
                down = false;

                for (int i = 1; i <= Convert.ToInt32(Tenor); i++)
                {
                    k = Convert.ToInt32(Tenor - i + 1);
                    delta = FindDelta(Matrix, Spot, IR1, IR2, 1, Strike, k);
                    a = BicubicInterpolation(V, delta, i);
                    c = StrikeConversion(Spot, IR1, IR2, 1, delta, i, a);
                    t = FindDelta(Matrix, Spot, IR1, IR2, 1, c + 0.00001, i);
                    v = FindDelta(Matrix, Spot, IR1, IR2, 1, c - 0.00001, i);
                    x = FindDelta(Matrix, Spot, IR1, IR2, 1, c, i + 0.00001);
                    k = FindDelta(Matrix, Spot, IR1, IR2, 1, c, i - 0.00001);
                    l = BicubicInterpolation(V, x, i + 0.00001);
                    m = BicubicInterpolation(V, x, i - 0.00001);
                    t = BicubicInterpolation(V, t, i);
                    n = BicubicInterpolation(V, v, i);
                    o = (l - a) / 27397.2602739726;
                    p = (t - a) / 1e7;
                    q = (t - 2 * a + n) / 100 / (Math.Pow(0.00001, 2));
                    r = (Math.Log(Spot * (Math.Exp((IR1 - IR2) * i / 365)) / c) + 0.5 * Math.Pow(a / 100, 2) * i / 365) / ((a / 100) * Math.Sqrt(i / 365.0));
                    s = 100 * Math.Sqrt(Math.Abs(Math.Pow(a / 100, 2) + 2 * (a / 100) * i / 365 * (o + (IR1 - IR2) * c * p) / (1 + 2 * r * c * Math.Sqrt(i / 365.0) * p + Math.Pow(c, 2) * (i / 365.0) * (r * (r - (a / 100) * Math.Sqrt(i / 365.0)) * Math.Pow(p, 2) + (a / 100) * q))));
                    dd = Math.Sqrt(Math.Pow(BicubicInterpolation(V, delta, i), 2) * i - Math.Pow(BicubicInterpolation(V, delta, i - 1), 2) * (i - 1));

                    if (Math.Abs(s - a) < Math.Abs(dd - a))
                    {
                        LU = s;
                    }
                    else
                    {
                        LU = dd;
                    }
                    LU = s / 100;

                    val1 = Math.Round(Generate(ref u1, ref u2, ref Numsim, ref factor, ref g1, ref g2, ref number1, ref number2, ref number3, ref number4), 9);
                    // Negating the normal makes this path the mirror of the matching first-loop
                    // path. val1 is the same uniform as there, so the barrier tests compare
                    // against the same value.
                    val2 = NormSInv(val1) * (-1);

                    LBhit = Spot;
                    var1 = (IR1 - IR2 - 0.5 * Math.Pow(LU, 2)) * LC;
                    var2 = LU * Math.Pow(LC, 0.5) * val2;
                    Spot = Spot * Math.Exp(var1 + var2);

                    if (-2 * (UB - Spot) * (UB - LBhit) / Math.Pow(LU, 2) / (Math.Pow(LBhit, 2) / LC) > 0) { UEhit = 1; }
                    else { UEhit = Math.Exp(-2 * (UB - Spot) * (UB - LBhit) / Math.Pow(LU, 2) / Math.Pow(LBhit, 2) / LC); }


                    if (-2 * (LB - Spot) * (LB - LBhit) / Math.Pow(LU, 2) / Math.Pow(LBhit, 2) / LC > 0) { LEhit = 1; }
                    else { LEhit = Math.Exp(-2 * (LB - Spot) * (LB - LBhit) / Math.Pow(LU, 2) / Math.Pow(LBhit, 2) / LC); }

                    if ((Spot >= UB) || (UEhit >= val1))
                    {
                        up = true;
                    }

                    if ((Spot <= LB) || (LEhit >= val1))
                    {
                        down = true;
                    }
                }
                sum = 0;
                switch (optype)
                {
                    case "CALL":
                        sum = sum + Math.Max(Spot - Strike, 0);
                        break;
                    case "PUT":
                        sum = sum + Math.Max(Strike - Spot, 0);
                        break;
                    case "UAOC":
                        if (up == false)
                        {
                            sum = sum + Math.Max(Spot - Strike, 0);
                        }
                        else
                        {
                            sum = sum + 0;
                        }
                        break;
                    case "UAOP":
                        if (up == false)
                        {
                            sum = sum + Math.Max(Strike - Spot, 0);
                        }
                        else
                        {
                            sum = sum + 0;
                        }
                        break;
                    case "DAOC":

                        if (down == false)
                        {
                            sum = sum + Math.Max(Spot - Strike, 0);
                        }
                        else
                        {
                            sum = sum + 0;
                        }
                        break;
                    case "DAOP":
                        if (down == false)
                        {
                            sum = sum + Math.Max(Strike - Spot, 0);
                        }
                        else
                        {
                            sum = sum + 0;
                        }
                        break;
                }


                runCount = runCount + sum;
            }


            // Discounts the average payoff at IR1 over Tenor days on a 365 basis. runCount is
            // divided by numsim, the total path count across both loops.
            return (Math.Exp(IR1 * (Tenor / 365) * -1) * (runCount / numsim));
        }

        /// <summary>
        /// Combines two recursive generators, each keeping its last five values in the ref
        /// arguments: s10 to s14 for the first and s20 to s24 for the second. Each call builds a
        /// new value from three of the five, reduces it by that generator's modulus, and shifts the
        /// window so the new value is last. The result is the difference of the two new values
        /// times a fixed factor, and it is always positive.
        /// </summary>
        public double Generate(ref double s10, ref double s11, ref double s12, ref double s13, ref double s14, ref double s20, ref double s21, ref double s22, ref double s23, ref double s24)
        {
            try
            {
                double G;
                double k;
                double z;
                // The first generator mixes s13 and s10, then adds s11 after the conditional
                // subtraction. The second generator mixes s24 and s20, then adds s22.
                k = 1154721 * s13 - 1108499 * s10;
                if (k > 0)
                {
                    k = k - 7473172652438757;
                }
                k = k + 1739991 * s11;
                // G is the floored quotient, so k - G*m is the remainder modulo m.
                G = System.Convert.ToDouble(Math.Floor(k / 4294949027));
                k = k - G * 4294949027;
                // Adding the modulus once keeps k non-negative.
                if (k < 0)
                {
                    k = k + 4294949027;
                }
                // The window shifts by one: the oldest value drops out and k becomes the newest.
                s10 = s11;
                s11 = s12;
                s12 = s13;
                s13 = s14;
                s14 = k;
                z = 1776413 * s24 - 1641052 * s20;
                if (z > 0)
                {
                    z = z - 3715990064523381;
                }
                z = z + 865203 * s22;
                G = System.Convert.ToDouble(Math.Floor(z / 4294934327));
                z = z - G * 4294934327;
                if (z < 0)
                {
                    z = z + 4294934327;
                }
                s20 = s21;
                s21 = s22;
                s22 = s23;
                s23 = s24;
                s24 = z;
                // When k <= z, the difference is shifted up by the first modulus. Since z is below
                // the smaller second modulus, the value stays positive.
                if (k <= z)
                {
                    return (System.Convert.ToDouble((k - z + 4294949027) * 0.00000000023283163396834599750321829650826));
                }
                else
                {
                    return (Convert.ToDouble((k - z) * 0.00000000023283163396834599750321829650826));
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }





        /// <summary>
        /// Bisects delta, in percent, over [0, 100] to find the delta whose StrikeConversion strike
        /// over T days equals K. The volatility used is BicubicInterpolation's value at that delta.
        /// It halves the interval 47 times, to a width below 1e-12, and returns the last midpoint.
        /// A K below or above every converted strike drives the result toward 0 or 100. V is
        /// rebuilt from Matrix on each call, with the same layout as in Dupire.
        /// </summary>
        public double FindDelta(DataTable Matrix, double Spot, double IR1, double IR2, double phi, double K, double T)
        {
            double[,] V;
            V = new double[Matrix.Rows.Count + 1, Math.Max(10, Matrix.Columns.Count)];
            V[0, 0] = 0;
            V[0, 1] = 10;
            V[0, 2] = 25;
            V[0, 3] = 50;
            V[0, 4] = 75;
            V[0, 5] = 90;
            for (int i = 1; i <= Matrix.Rows.Count; i++)
            {
                for (int j = 0; j <= Matrix.Columns.Count - 1; j++)
                {
                    V[i, j] = double.Parse(Matrix.Rows[i - 1][j].ToString());
                }
            }

            double x;
            double xu;
            double x1;
            double result;
            x = 0;
            xu = 100;
            result = 0;
            while ((xu - x) >= 0.000000000001)
            {
                x1 = (x + xu) / 2;

                if (StrikeConversion(Spot, IR1, IR2, phi, x1, T, BicubicInterpolation(V, x1, T)) > K)
                {
                    xu = x1;
                }
                else
                {
                    x = x1;
                }
                result = x1;
            }

            return (result);
        }






        public double BicubicInterpolation(double[,] Table, double TopPoint, double LeftPoint)
        {
            double[] Fx;
            double[] a;
            Fx = new double[4];
            a = new double[4];

            return (1);
        }






        /// <summary>
        /// Approximates the inverse standard normal CDF with rational functions: a central one for
        /// p from 0.02425 to 0.97575, and a tail one for each end. The upper tail mirrors the lower
        /// through 1 - p. For example, p = 0.5 gives 0 and p = 0.975 gives about 1.96. Inputs
        /// outside [0, 1] return -1.
        /// </summary>
        public double NormSInv(double p)
        {
            double a1 = -39.6968302866538;
            double a2 = 220.946098424521;
            double a3 = -275.928510446969;
            double a4 = 138.357751867269;
            double a5 = -30.6647980661472;
            double a6 = 2.50662827745924;
            double b1 = -54.4760987982241;
            double b2 = 161.585836858041;
            double b3 = -155.698979859887;
            double b4 = 66.8013118877197;
            double b5 = -13.2806815528857;
            double c1 = -0.00778489400243029;
            double c2 = -0.322396458041136;
            double c3 = -2.40075827716184;
            double c4 = -2.54973253934373;
            double c5 = 4.37466414146497;
            double c6 = 2.93816398269878;
            double d1 = 0.00778469570904146;
            double d2 = 0.32246712907004;
            double d3 = 2.445134137143;
            double d4 = 3.75440866190742;
            double pp_low = 0.02425;
            double pp_high = 1 - pp_low;
            double q;

            if (p < 0 || p > 1)
            {
                return (-1);
            }
            else if (p < pp_low)
            {
                q = Math.Pow(-2 * Math.Log(p), 0.5);
                return (((((c1 * q + c2) * q + c3) * q + c4) * q + c5) * q + c6) / ((((d1 * q + d2) * q + d3) * q + d4) * q + 1);
            }
            else if (p <= pp_high)
            {
                q = p - 0.5;
                double r = q * q;
                return (((((a1 * r + a2) * r + a3) * r + a4) * r + a5) * r + a6) * q / (((((b1 * r + b2) * r + b3) * r + b4) * r + b5) * r + 1);
            }
            else
            {
                q = Math.Pow((-2 * Math.Log(1 - p)), 0.5);
                return (-(((((c1 * q + c2) * q + c3) * q + c4) * q + c5) * q + c6) / ((((d1 * q + d2) * q + d3) * q + d4) * q + 1));
            }
        }



        public double FindIndexBelow(double[] a, double Value)
        {
            int i;
            i = 1;
            return (i);
        }






    }
}
