/*
 * Prices FX options for the premium service. The entry method gathers market data for a currency
 * pair, interpolates volatility and interest rates at the trade's day count, and hands them to a
 * pricer chosen by the script flag, the model and the product type. Year bases come from the
 * AssetDef table, and the ATM/25-delta volatility grid and both yield curves come from
 * DatabaseFunctions. Every spline is evaluated at the same HardTenor day count. The Dupire route
 * simulates daily paths under a local volatility, using StrikeConversion, the FindDelta bisection
 * and NormSInv to move between strike, delta and normal shocks. Results from the GMC, barrier and
 * Dupire routes are rescaled for the premium and notional currencies, and sells get a negative
 * sign before the string is returned.
 */
using System;
using System.Data;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Text;
using PelroRio.Service.PremiumCalculations.ServiceFunctions;


namespace PelroRio.Service.PremiumCalculations
{
    public partial class PremiumCalculations : IPremiumCalculations
    {
        public string PremiumCalculationFXAssets(string ProductType, string OptionType, string ScriptYN, string ModelType, string CurrencyPair, string NotionalCurrency, string PremiumCurrency, string DepositAmount, string CurrentDate, string Spot, string Strike, string Tenor, string KIBarrier, string KOBarrier, string KIBarrierStyle, string KOBarrierStyle, string NoOfFixing, string FixingFrequency, string SettlementFixing, string GuaranteedPeriod
         , string Leverage, string KIType, string InitExpression, string PathExpression, string PayoffExpression, string OutputExpression, string Numsim, string TemplateName, string BuySell, string EntityID)
        {
            int i, j, k;
            string strResult = "";
            PelroRio.SVCLib.Core.DB.IFINIQDBAccess elem = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);
            DataTable dt = new DataTable();
            StringBuilder SB = new StringBuilder();
            StringBuilder SB2 = new StringBuilder();
            // Barrier style defaults: when both styles are blank they become AMERICAN. When only
            // KO is blank, it copies KI, so KI "EUROPEAN" with a blank KO gives two European
            // styles. A blank KI with a set KO is left as it is.
            if (string.IsNullOrEmpty(KIBarrierStyle) || string.IsNullOrWhiteSpace(KIBarrierStyle))
            {
                if (string.IsNullOrEmpty(KOBarrierStyle) || string.IsNullOrWhiteSpace(KOBarrierStyle))
                {
                    KIBarrierStyle = "AMERICAN";
                    KOBarrierStyle = "AMERICAN";
                }
            }
            

            if (string.IsNullOrEmpty(KOBarrierStyle) || string.IsNullOrWhiteSpace(KOBarrierStyle))
            {
                KOBarrierStyle = KIBarrierStyle;
            }
            

            double yearBasisLong = 0;
            double baseYearBasisLong = 0;
            // Looks up the left currency's row in AssetDef. Single quotes in the code are doubled
            // so the value stays inside the quoted SQL literal.
            SB.Append("Select *from "+PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DefinitionDBName+"..AssetDef where code ='" + CurrencyPair.Split('-')[0].Trim().Replace("'", "''") + "'"); // Left Asset
            dt = elem.GetDataTable(SB.ToString());

            // Only the first matching row's YearBasisLongTerm is used. When no row comes back, the
            // next check falls back to a 360-day basis.
            if (dt != null && dt.Rows.Count > 0)
            {
                yearBasisLong = Convert.ToDouble(dt.Rows[0]["YearBasisLongTerm"]);  //'calculate left asset year basis
            }
            

            if (dt == null || dt.Rows.Count == 0)
            {
                yearBasisLong = 360;
            }


            // Same lookup for the base currency after the '-'. It reuses dt, so the left-asset
            // result must already have been read out above.
            SB2.Append("Select *from " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DefinitionDBName+"..AssetDef where code ='" + CurrencyPair.Split('-')[1].Trim().Replace("'", "''") + "'"); // baseAsset
            dt = elem.GetDataTable(SB2.ToString());
            if (dt != null && dt.Rows.Count > 0)
            {
                baseYearBasisLong = Convert.ToDouble(dt.Rows[0]["YearBasisLongTerm"]);  //'calculate base asset year basis
            }

            if (dt == null || dt.Rows.Count == 0)
            {
                baseYearBasisLong = 360;
            }


            SB2 = null;

            double HardTenor = 0; // hardtenor is in daily tenor
            ServiceFunctions.vanna_volga_functions vv = new ServiceFunctions.vanna_volga_functions();

            string sTenorInterp = "NO";
            ServiceFunctions.AssetFunctions func = null;
            func = new ServiceFunctions.AssetFunctions();

            DatabaseFunctions DBFunctions = null;
            DBFunctions = new DatabaseFunctions();
            // Fills HardTenor from the trade date and tenor text. Every later spline and rate
            // conversion uses this day count, and a zero would turn the rate conversions below
            // into 0/0.
            getHardTenor(CurrentDate, Tenor, ref HardTenor);

                    // Each returned row is one maturity of the volatility grid. The loop below
                    // reads the ATM, 25-delta put, 25-delta call and Maturity columns by name, so
                    // those columns must exist with numeric values. The same table is later handed
                    // to Dupire as its surface.
                    DataTable YieldCurveDT = DBFunctions.GetFXVolFromDB_onConfig(CurrencyPair, sTenorInterp, ""
                                          );
          
            double[] ATMVol = new double[YieldCurveDT.Rows.Count];
            double[] PutVol = new double[YieldCurveDT.Rows.Count];
            double[] CallVol = new double[YieldCurveDT.Rows.Count];
            int[] Tenors = new int[YieldCurveDT.Rows.Count];

            for (i = 0; i < YieldCurveDT.Rows.Count; i++)
            {
                ATMVol[i] = Convert.ToDouble(YieldCurveDT.Rows[i]["ATM Vol"]);
                PutVol[i] = Convert.ToDouble(YieldCurveDT.Rows[i]["25 Delta Put"]);
                CallVol[i] = Convert.ToDouble(YieldCurveDT.Rows[i]["25 Delta Call"]);
                Tenors[i] = Convert.ToInt32(YieldCurveDT.Rows[i]["Maturity"]);
            }

            DataTable LeftAssetCurve, RightAssetCurve;
            int[] BaseRateTenors, LTenors;
            double[] BaseRate, MidRate;
            // Curve rows give a day tenor and a mid rate. The left currency's curve feeds r2 and
            // the right currency's curve feeds r1.
            LeftAssetCurve = DBFunctions.GetYieldCurveData(func.GetLeftAsset(CurrencyPair));
            RightAssetCurve = DBFunctions.GetYieldCurveData(func.GetRightAsset(CurrencyPair));

            BaseRateTenors = new int[RightAssetCurve.Rows.Count];
            LTenors = new int[LeftAssetCurve.Rows.Count];
            BaseRate = new double[RightAssetCurve.Rows.Count];
            MidRate = new double[LeftAssetCurve.Rows.Count];
            for (j = 0; j < LeftAssetCurve.Rows.Count; j++)
            {
                LTenors[j] = Convert.ToInt32(LeftAssetCurve.Rows[j]["tenor"]);
                MidRate[j] = Convert.ToDouble(LeftAssetCurve.Rows[j]["YCRateMid"]);
            }

            for (k = 0; k < RightAssetCurve.Rows.Count; k++)
            {
                BaseRateTenors[k] = Convert.ToInt32(RightAssetCurve.Rows[k]["tenor"]);
                BaseRate[k] = Convert.ToDouble(RightAssetCurve.Rows[k]["YCRateMid"]);
            }

            int iDim;
            iDim = Tenors.Length;
            double Vol = 0;
            double r1 = 0;
            double r2 = 0;

            // A blank script flag means the scripted route. After upper-casing, any other value
            // besides "Y" falls to the default model switch.
            if (string.IsNullOrEmpty(ScriptYN) || string.IsNullOrWhiteSpace(ScriptYN))
            {
                ScriptYN = "Y";
            }

            // Quotes are in percent, so dividing by 100 turns an interpolated 10.5 into 0.105.
            Vol = vv.spline(Tenors, ATMVol, iDim, HardTenor, HardTenor) / 100;

            double PutATMVol = vv.spline(Tenors, PutVol, iDim, HardTenor, HardTenor) / 100;
            double CallATMVol = vv.spline(Tenors, CallVol, iDim, HardTenor, HardTenor) / 100;
            // r1 is the base (right) currency rate and r2 the left currency rate, both taken at
            // HardTenor from their own curve tenors.
            r1 = vv.spline(BaseRateTenors, BaseRate, BaseRateTenors.Length, HardTenor, HardTenor) / 100;

            r2 = vv.spline(LTenors, MidRate, LTenors.Length, HardTenor, HardTenor) / 100;
            // Converts a simple rate over HardTenor days into a continuously compounded one, using
            // each currency's year basis. Example: 4% simple, 90 days, basis 360 gives ln(1 + 0.25
            // × 0.04) × 360 / 90 = ln(1.01) × 4 ≈ 0.0398.
            r2 = Math.Log(1 + (HardTenor / Convert.ToDouble(yearBasisLong)) * r2) * Convert.ToDouble(yearBasisLong) / HardTenor;
            r1 = Math.Log(1 + (HardTenor / Convert.ToDouble(baseYearBasisLong)) * r1) * Convert.ToDouble(baseYearBasisLong) / HardTenor;
            PremiumCalculations premcalc; 
            premcalc = new PremiumCalculations();
            switch (ScriptYN.ToUpper())
            {
                case "Y":
                    switch (ModelType.ToUpper())
                    {
                        case "LV":
                        case "LOCALVOL":
                        case "LOCAL VOLATILITY":
                        case "LVC":
                            break;

                        case "GMC":
                        case "GENERIC MONTE CARLO":
                        case "GENERICMONTECARLO":

                            // Generic Monte Carlo receives the interpolated vol and the
                            // left-currency rate, the base-currency rate as its last argument, and
                            // the left currency's year basis. The caller's Numsim and script
                            // expressions are passed through unchanged.
                            strResult = premcalc.GetPremiumAndGreeksUsingGMC(Spot, Strike, Vol.ToString(), r2.ToString(), "0", Tenor, InitExpression,
                           PathExpression, PayoffExpression, OutputExpression, Numsim, "0", TemplateName, NotionalCurrency
                         , "1", yearBasisLong.ToString(), "Premium", "N", EntityID, r1.ToString()); //1 here refers to premium
                            // Currency rescaling: premium and notional both in the left currency
                            // divide by Spot, and both in the base currency divide by Strike. Left
                            // premium with base notional divides by Strike × Spot, and any other
                            // mix is left as is. Example: 5000 with both in the left currency and
                            // Spot 1.25 gives 4000.
                            if (CurrencyPair.Split('-')[0].Trim() == PremiumCurrency && CurrencyPair.Split('-')[0].Trim() == NotionalCurrency)
                            {
                                strResult = (Convert.ToDouble(strResult) / Convert.ToDouble(Spot)).ToString();
                            }

                            else if (CurrencyPair.Split('-')[1].Trim() == PremiumCurrency && CurrencyPair.Split('-')[1].Trim() == NotionalCurrency)
                            {
                                strResult = (Convert.ToDouble(strResult) / Convert.ToDouble(Strike)).ToString();
                            }

                            else if (CurrencyPair.Split('-')[0].Trim() == PremiumCurrency && CurrencyPair.Split('-')[1].Trim() == NotionalCurrency)
                            {
                                strResult = (Convert.ToDouble(strResult) / (Convert.ToDouble(Strike) * Convert.ToDouble(Spot))).ToString();
                            }
                            else
                            {
                                strResult = strResult;
                            }
                            // Selling is shown by the sign: "S" or "SELL" in any case flips the
                            // premium to negative.
                            if (BuySell.ToUpper() == "S" || BuySell.ToUpper() == "SELL")
                            {
                                strResult = (-1 * Convert.ToDouble(strResult)).ToString();
                            }
                            break;
                    }
                    break;

                default:
                    switch (ModelType.ToUpper())
                    {
                        case "BLACKSCHOLES":
                        case "BS":
                        case "BLACK-SCHOLES":
                        case "BLACK SCHOLES":

                            // All listed vanilla, barrier and digital products go to
                            // BarrierCalculator with the Black-Scholes model. The KO style and
                            // both barrier levels are passed whichever style the trade has.
                            switch (ProductType.ToUpper())
                            {
                                case "VANILLA":
                                case "SINGLE BARRIER":
                                case "SINGLEBARRIER":
                                case "DOUBLE BARRIER":
                                case "DOUBLEBARRIER":
                                case "SINGLE DIGITAL":
                                case "DOUBLE DIGITAL":
                               
                                        if (KIBarrierStyle.ToUpper() == "AMERICAN" || KOBarrierStyle.ToUpper() == "AMERICAN")
                                        {
                                            strResult = premcalc.BarrierCalculator(Tenor, CurrentDate, CurrencyPair,
                                           Spot, Strike, KIBarrier, KOBarrier,
                                           DepositAmount, "BLACKSCHOLES", BuySell, EntityID,yearBasisLong.ToString(), OptionType, NotionalCurrency, PremiumCurrency, KOBarrierStyle,"");
                                        }

                                        else
                                        {
                                            strResult = premcalc.BarrierCalculator(Tenor, CurrentDate, CurrencyPair,
                                           Spot, Strike, KIBarrier, KOBarrier, 
                                           DepositAmount, "BLACKSCHOLES", BuySell, EntityID, yearBasisLong.ToString(), OptionType, NotionalCurrency, PremiumCurrency, KOBarrierStyle,"");
                                        }
                                        break;
                                       

                                // Strategies use their own pricer with a fixed "CALL" second leg
                                // type and zero for the two trailing numeric inputs. Their result
                                // skips the currency rescaling below.
                                case "STRATEGY":

                                    strResult = premcalc.StrategyPricerCalculator(OptionType, "CALL", Spot, Strike, "0", "0",
                                          Tenor, "", CurrentDate,
                                                     CurrencyPair, DepositAmount, BuySell, EntityID, yearBasisLong.ToString(), PremiumCurrency);
                                    break;

                                   
                            }
                            break;
                        case "VANNAVOLGA":
                        case "VV":
                        case "VANNA-VOLGA":
                            // Vanna-volga pricing uses the same BarrierCalculator call as
                            // Black-Scholes, only with the model name changed.
                            strResult = premcalc.BarrierCalculator(Tenor, CurrentDate, CurrencyPair,
                                           Spot, Strike, KIBarrier, KOBarrier,
                                           DepositAmount, "VANNAVOLGA", BuySell, EntityID, yearBasisLong.ToString(), OptionType, NotionalCurrency, PremiumCurrency, KOBarrierStyle,"");
                            break;

                        case "DUPIRE":
                            // Dupire gets the volatility grid as its surface, the left-currency
                            // rate as the drift and discount rate, and the base rate as the carry.
                            // KOBarrier is the upper barrier and KIBarrier the lower one. The path
                            // count is fixed at 10000, so the caller's Numsim has no effect here.
                            double DupireResult = Dupire(YieldCurveDT, Convert.ToDouble(Spot), r2, r1, OptionType, Convert.ToDouble(Strike), HardTenor, Convert.ToDouble(KOBarrier), Convert.ToDouble(KIBarrier), 10000);
                            strResult = DupireResult.ToString();
                            break;
                    }

                    // The same currency rescaling as on the scripted route, applied to every
                    // default-route product except strategies.
                    if (ProductType.ToUpper() != "STRATEGY")
                    {
                        if (CurrencyPair.Split('-')[0].Trim() == PremiumCurrency && CurrencyPair.Split('-')[0].Trim() == NotionalCurrency)
                        {
                            strResult = (Convert.ToDouble(strResult) / Convert.ToDouble(Spot)).ToString();
                        }

                        else if (CurrencyPair.Split('-')[1].Trim() == PremiumCurrency && CurrencyPair.Split('-')[1].Trim() == NotionalCurrency)
                        {
                            strResult = (Convert.ToDouble(strResult) / Convert.ToDouble(Strike)).ToString();
                        }

                        else if (CurrencyPair.Split('-')[0].Trim() == PremiumCurrency && CurrencyPair.Split('-')[1].Trim() == NotionalCurrency)
                        {
                            strResult = (Convert.ToDouble(strResult) / (Convert.ToDouble(Strike) * Convert.ToDouble(Spot))).ToString();
                        }
                        else
                        {
                            strResult = strResult;
                        }
                }

                    // Sell negation sits outside the product check, so on this route it also
                    // applies to strategy prices.
                    if (BuySell.ToUpper() == "S" || BuySell.ToUpper() == "SELL")
                    {
                        strResult = (-1 * Convert.ToDouble(strResult)).ToString();
                    }
                    break;
            
            }
           
            return strResult;
        }
        /// <summary>
        /// Turns a delta into a strike. Delta is in percent, Vol in percent and Tenor in days over
        /// a 365-day year. With phi = 1 the inverse-normal argument reduces to 1 − Delta/100.
        /// Example: Delta 50 gives NormSInv(0.5) = 0, so K = Spot × e^((IR1−IR2)t) × e^(0.5σ²t).
        /// With Spot 1.2, equal rates, Vol 10 and Tenor 365 that is 1.2 × e^0.005 ≈ 1.206.
        /// </summary>
        public double StrikeConversion(double Spot, double IR1, double IR2, double phi, double Delta, double Tenor, double Vol)
        {
            double K = 0; //initialise
            K = (Spot * (Math.Exp((IR1 - IR2) * (Tenor / 365)) * Math.Exp(NormSInv(phi - Delta / 100 + (1 - phi)) * (Vol / 100 * Math.Sqrt(Tenor / 365)) * -1 + 0.5 * Math.Pow(Vol / 100, 2) * (Tenor / 365)))); //Calculates strike using spot, interest rates, delta, tenor and volatility
            return K;

        }
        /// <summary>
        /// Monte Carlo price under a local volatility with daily steps. IR1 drives drift and
        /// discounting and IR2 is the carry. UB and LB are the knock-out levels for the UAO and DAO
        /// types. Half the paths run in a first pass and the mirror half in a second pass. The
        /// average payoff over numsim is discounted by e^(−IR1·Tenor/365).
        /// </summary>
        public double Dupire(DataTable Matrix, double Spot, double IR1, double IR2, string optype, double Strike, double Tenor, double UB, double LB, double numsim)
        {
            double price;
            double Delta;
            double BumpDelta = 0.00001;
            // Row 0 of Table holds the delta axis in percent and the rows below copy Matrix cell
            // by cell. Matrix therefore needs at least six columns for the header writes, and
            // every cell must parse as a double.
            double[,] Table = new double[Matrix.Rows.Count + 1, Matrix.Columns.Count];
            Table[0, 0] = 0.0;
            Table[0, 1] = 10.0;
            Table[0, 2] = 25.0;
            Table[0, 3] = 50.0;
            Table[0, 4] = 75.0;
            Table[0, 5] = 90.0;
            for (int i = 1; i <= Matrix.Rows.Count; i++)
            {
                for (int j = 0; j <= Matrix.Columns.Count - 1; j++)
                {
                    Table[i, j] = double.Parse(Matrix.Rows[i - 1][j].ToString());
                }
            }

            double Sum, Sum2, dt;
            Sum = 0;
            // One simulation step is one day on a 365-day year, matching the daily loop over
            // Tenor.
            dt = 1.0 / 365;
            double S0;
            S0 = Spot;
            double SubSpot=0;
            // Generator state is held in these locals and advanced through ref parameters by
            // Generate. The second pass resets them to the same values so it replays the same draw
            // sequence.
            double RandomSeed = 23;
            double RandNumberGap = 789;
            double RandModulo = 1989;
            double a1, a2, a3, c1, c2, z1, z2, RandNum, value, value2, NormSInvValue;
            a1 = 433;
            a2 = 679;
            a3 = 937;
            z1 = 88876;
            z2 = 6523;
            c1 = 7651;
            c2 = 77433;
            // The double bound makes the count numsim/2 paths per pass: 10000 gives a = 0..4999,
            // 5000 paths, and 10000 over both passes. The loop's increment adds each path's payoff
            // Sum2 into Sum after the path finishes.
            for (int a = 0; a <= ((numsim / 2) - 1); a++, Sum += Sum2)
            {
                Spot = S0;
                bool UAOCHitFlag = false;
                bool DAOCHitFlag = false;
                // Tenor is rounded to whole days by Convert.ToInt32, and each path is restarted
                // from S0 with both knock-out flags cleared.
                for (int p = 1; p <= Convert.ToInt32(Tenor); p++)
                {
                    // curT counts the remaining days, so the delta of the trade's own strike is
                    // searched with the time left to expiry.
                    int curT = Convert.ToInt32(Tenor - p + 1);
                    Delta = FindDelta(Matrix, Spot, IR1, IR2, 1, Strike, curT);
                    price = BicubicInterpolation(Table, Delta, p);
                    // LocalStrike is the strike that matches that delta at step p. The bumped
                    // searches below shift it by BumpDelta in strike and shift p by BumpDelta in
                    // time to get finite differences of the surface.
                    double LocalStrike = StrikeConversion(Spot, IR1, IR2, 1, Delta, p, price);
                    double V1plus = FindDelta(Matrix, Spot, IR1, IR2, 1, LocalStrike + BumpDelta, p);
                    double V1dagger = FindDelta(Matrix, Spot, IR1, IR2, 1, LocalStrike - BumpDelta, p);
                    double V2plus = FindDelta(Matrix, Spot, IR1, IR2, 1, LocalStrike, p + BumpDelta);
                    double V2minus = FindDelta(Matrix, Spot, IR1, IR2, 1, LocalStrike, p - BumpDelta);
                    double Vol_Tplus = BicubicInterpolation(Table, V2plus, p + BumpDelta);
                    double Vol_Tminus = BicubicInterpolation(Table, V2plus, p - BumpDelta);
                    double Vol_KplusDelta = BicubicInterpolation(Table, V1plus, p);
                    double Vol_KminusDelta = BicubicInterpolation(Table, V1dagger, p);
                    // Forward differences of the volatility in time and in strike, and a central
                    // second difference in strike scaled by BumpDelta squared. All of them feed
                    // the local-volatility formula below.
                    double sv_sv = (Vol_Tplus - price) / 27397.2602739726;
                    double sv_sk = (Vol_KplusDelta - price) / 10000000;
                    double sv_kk = ((Vol_KplusDelta) - (2 * price) + (Vol_KminusDelta)) / 100 / Math.Pow(BumpDelta, 2);
                    // The Black-Scholes d1 for the current spot, LocalStrike and the surface
                    // volatility over p days.
                    double sd1du = (Math.Log((Spot * Math.Exp((IR1 - IR2) * p / 365)) / LocalStrike) + 0.5 * Math.Pow(price / 100, 2) * p / 365) / ((price / 100) * Math.Sqrt((p / 365.0)));
                    // Dupire local volatility in percent. Math.Abs keeps the square root real when
                    // the combined numerator and denominator turn negative.
                    double sv_sv_dupire = (100 * Math.Sqrt(Math.Abs(Math.Pow((price / 100), 2) + (2 * (price / 100) * p / 365) * (sv_sv + ((IR1 - IR2) * LocalStrike * sv_sk)) / (1 + (2 * sd1du * LocalStrike * Math.Sqrt((p / 365.0)) * sv_sk) + (Math.Pow(LocalStrike, 2) * (p / 365.0) * (sd1du * (sd1du - (price / 100) * Math.Sqrt((p / 365.0))) * Math.Pow(sv_sk, 2) + (price / 100) * sv_kk))))));
                    // The alternative is the forward volatility from total variance between days
                    // p−1 and p, that is sqrt(σ_p²·p − σ_(p−1)²·(p−1)).
                    double sv_sv_true = Math.Sqrt(Math.Pow(BicubicInterpolation(Table, Delta, p), 2) * p - Math.Pow(BicubicInterpolation(Table, Delta, p - 1), 2) * (p - 1));
                    if (Math.Abs(sv_sv_dupire - price) < Math.Abs(sv_sv_true - price))
                    {
                        NormSInvValue = sv_sv_dupire / 100;
                    }
                    else
                    {
                        NormSInvValue = sv_sv_true / 100;
                    }
                    // The step uses the Dupire estimate converted from percent to a decimal.
                    NormSInvValue = sv_sv_dupire / 100;
                    // Draws the next generator value and rounds it to nine decimals. That value
                    // feeds NormSInv for the shock and also serves as the threshold for the
                    // barrier checks below.
                    double RandNum1 = Generate(ref RandomSeed, ref RandNumberGap, ref RandModulo, ref a1, ref a2, ref a3, ref z1, ref z2, ref c1, ref c2);
                    RandNum = Math.Round(RandNum1,9);
                    double NormInvValue = NormSInv(RandNum);
                    double temp = Spot;
                    // Log-normal daily step: S × e^((IR1 − IR2 − σ²/2)·dt + σ·√dt·z).
                    value = (IR1 - IR2 - 0.5 * Math.Pow(NormSInvValue, 2)) * dt;
                    value2 = NormSInvValue * Math.Pow(dt, 0.5) * NormInvValue;
                    Spot = Spot * Math.Exp(value + value2);
                    // Probability that the path touched UB between the old and new spots. If the
                    // two spots lie on opposite sides, the product is negative and the crossing
                    // counts as certain (1). Otherwise it is
                    // e^(−2(UB−S_new)(UB−S_old)/(σ²·S_old²·dt)).
                    if ((2 * (UB - Spot) * (UB - temp)) / Math.Pow(NormSInvValue, 2) / Math.Pow(temp, 2) / dt < 0)
                    {
                        SubSpot = 1;
                    }
                    else
                    {
                        SubSpot = Math.Exp(-2 * (UB - Spot) * (UB - temp) / Math.Pow(NormSInvValue, 2) / Math.Pow(temp, 2) / dt);
                    }
                    double SpotOut2;
                    // The same crossing probability for the lower barrier LB.
                    if ((2 * (LB - Spot) * (LB - temp)) / Math.Pow(NormSInvValue, 2) / Math.Pow(temp, 2) / dt < 0)
                    {
                        SpotOut2 = 1;
                    }
                    else
                    {
                        SpotOut2 = Math.Exp(-2 * (LB - Spot) * (LB - temp) / Math.Pow(NormSInvValue, 2) / Math.Pow(temp, 2) / dt);
                    }
                    // A flag is set when the spot ends beyond its barrier or the crossing
                    // probability reaches the draw. Nothing clears it later in the path, so one
                    // hit knocks out the whole path.
                    if (Spot >= UB || (SubSpot >= RandNum))
                    {
                        UAOCHitFlag = true;
                    }

                    if (Spot <= LB || (SpotOut2 >= RandNum))
                    {
                        DAOCHitFlag = true;
                    }
                }

                // Payoff for the finished path. The type match is case-sensitive, and an unknown
                // type pays zero. Knocked-out UAO paths and DAO paths add nothing.
                Sum2 = 0;
                switch (optype)
                {
                    case "CALL":
                        Sum2 += (Math.Max((Spot - Strike), 0));
                        break;
                    case "PUT":
                        Sum2 += (Math.Max((Strike - Spot), 0));
                        break;
                    case "UAOC":
                        if (UAOCHitFlag)
                            Sum2 = Sum2;
                        else
                            Sum2 += Math.Max((Spot - Strike), 0);
                        break;
                    case "UAOP":
                        if (UAOCHitFlag)
                            Sum2 = Sum2;
                        else
                            Sum2 += (Math.Max((Strike - Spot), 0));
                        break;
                    case "DAOC":
                        if (DAOCHitFlag)
                            Sum2 = Sum2;
                        else
                            Sum2 += (Math.Max(Spot - Strike, 0));
                        break;
                    case "DAOP":
                        if (DAOCHitFlag)
                            Sum2 = Sum2;
                        else
                            Sum2 += (Math.Max(Strike - Spot, 0));
                        break;
                }
            }

            // Restoring the starting state makes the second pass draw the same values as the first
            // one.
            RandomSeed = 23;
            RandNumberGap = 789;
            RandModulo = 1989;
            a1 = 433;
            a2 = 679;
            a3 = 937;
            z1 = 88876;
            z2 = 6523;
            c1 = 7651;
            c2 = 77433;
            for (int a = 0; a <= ((numsim / 2) - 1); a++, Sum += Sum2)
            {
                Spot = S0;
                bool UAOCHitFlag = false;
                bool DAOCHitFlag = false;
                for (int p = 1; p <= Convert.ToInt32(Tenor); p++)
                {
                    int curT = Convert.ToInt32(Tenor - p + 1);
                    Delta = FindDelta(Matrix, Spot, IR1, IR2, 1, Strike, curT);
                    price = BicubicInterpolation(Table, Delta, p);
                    double LocalStrike = StrikeConversion(Spot, IR1, IR2, 1, Delta, p, price);
                    double V1plus = FindDelta(Matrix, Spot, IR1, IR2, 1, LocalStrike + BumpDelta, p);
                    double V1dagger = FindDelta(Matrix, Spot, IR1, IR2, 1, LocalStrike - BumpDelta, p);
                    double V2plus = FindDelta(Matrix, Spot, IR1, IR2, 1, LocalStrike, p + BumpDelta);
                    double V2minus = FindDelta(Matrix, Spot, IR1, IR2, 1, LocalStrike, p - BumpDelta);
                    double Vol_Tplus = BicubicInterpolation(Table, V2plus, p + BumpDelta);
                    double Vol_Tminus = BicubicInterpolation(Table, V2plus, p - BumpDelta);
                    double Vol_KplusDelta = BicubicInterpolation(Table, V1plus, p);
                    double Vol_KminusDelta = BicubicInterpolation(Table, V1dagger, p);
                    double sv_sv = (Vol_Tplus - price) / 27397.2602739726;
                    double sv_sk = (Vol_KplusDelta - price) / 10000000;
                    double sv_kk = ((Vol_KplusDelta) - (2 * price) + (Vol_KminusDelta)) / 100 / Math.Pow(BumpDelta, 2);
                    double sd1du = (Math.Log((Spot * Math.Exp((IR1 - IR2) * p / 365)) / LocalStrike) + 0.5 * Math.Pow(price / 100, 2) * p / 365) / ((price / 100) * Math.Sqrt((p / 365.0)));
                    double sv_sv_dupire = (100 * Math.Sqrt(Math.Abs(Math.Pow((price / 100), 2) + (2 * (price / 100) * p / 365) * (sv_sv + ((IR1 - IR2) * LocalStrike * sv_sk)) / (1 + (2 * sd1du * LocalStrike * Math.Sqrt((p / 365.0)) * sv_sk) + (Math.Pow(LocalStrike, 2) * (p / 365.0) * (sd1du * (sd1du - (price / 100) * Math.Sqrt((p / 365.0))) * Math.Pow(sv_sk, 2) + (price / 100) * sv_kk))))));
                    double sv_sv_true = Math.Sqrt(Math.Pow(BicubicInterpolation(Table, Delta, p), 2) * p - Math.Pow(BicubicInterpolation(Table, Delta, p - 1), 2) * (p - 1));
                    if (Math.Abs(sv_sv_dupire - price) < Math.Abs(sv_sv_true - price))
                    {
                        NormSInvValue = sv_sv_dupire;
                    }
                    else
                    {
                        NormSInvValue = sv_sv_true;
                    }
                    NormSInvValue = sv_sv_dupire / 100;
                    double RandNum1 = Generate(ref RandomSeed, ref RandNumberGap, ref RandModulo, ref a1, ref a2, ref a3, ref z1, ref z2, ref c1, ref c2);
                    RandNum = Math.Round(RandNum1, 9);
                    // Negating the normal shock makes each second-pass path the mirror of its
                    // first-pass partner, which lowers the variance of the average.
                    double NormInvValue = NormSInv(RandNum)*-1;
                    double temp = Spot;
                    value = (IR1 - IR2 - 0.5 * Math.Pow(NormSInvValue, 2)) * dt;
                    value2 = NormSInvValue * Math.Pow(dt, 0.5) * NormInvValue;
                    Spot = Spot * Math.Exp(value + value2);
                    if ((2 * (UB - Spot) * (UB - temp)) / Math.Pow(NormSInvValue, 2) / Math.Pow(temp, 2) / dt < 0)
                    {
                        SubSpot = 1;
                    }
                    else
                    {
                        SubSpot = Math.Exp(-2 * (UB - Spot) * (UB - temp) / Math.Pow(NormSInvValue, 2) / Math.Pow(temp, 2) / dt);
                    }
                    double SpotOut2;
                    if ((2 * (LB - Spot) * (LB - temp)) / Math.Pow(NormSInvValue, 2) / Math.Pow(temp, 2) / dt < 0)
                    {
                        SpotOut2 = 1;
                    }
                    else
                    {
                        SpotOut2 = Math.Exp(-2 * (LB - Spot) * (LB - temp) / Math.Pow(NormSInvValue, 2) / Math.Pow(temp, 2) / dt);
                    }
                    if (Spot >= UB || (SubSpot >= RandNum))
                    {
                        UAOCHitFlag = true;
                    }

                    if (Spot <= LB || (SpotOut2 >= RandNum))
                    {
                        DAOCHitFlag = true;
                    }
                }

                Sum2 = 0;
                switch (optype)
                {
                    case "CALL":
                        Sum2 += (Math.Max((Spot - Strike), 0));
                        break;
                    case "PUT":
                        Sum2 += (Math.Max((Strike - Spot), 0));
                        break;
                    case "UAOC":
                        if (UAOCHitFlag)
                            Sum2 = Sum2;
                        else
                            Sum2 += Math.Max((Spot - Strike), 0);
                        break;
                    case "UAOP":
                        if (UAOCHitFlag)
                            Sum2 = Sum2;
                        else
                            Sum2 += (Math.Max((Strike - Spot), 0));
                        break;
                    case "DAOC":
                        if (DAOCHitFlag)
                            Sum2 = Sum2;
                        else
                            Sum2 += (Math.Max(Spot - Strike, 0));
                        break;
                    case "DAOP":
                        if (DAOCHitFlag)
                            Sum2 = Sum2;
                        else
                            Sum2 += (Math.Max(Strike - Spot, 0));
                        break;
                }
            }
            // Example: Sum 1200 over numsim 10000 with IR1 0.02 and 365 days gives e^(−0.02) ×
            // 0.12 ≈ 0.1176.
            return (Math.Exp(IR1 * (Tenor / 365) * -1) * (Sum / numsim));
        }
        /// <summary>
        /// Finds by bisection the delta, in percent between 0 and 100, whose converted strike
        /// matches K at T days. It returns the last midpoint tried.
        /// </summary>
        public double FindDelta(DataTable Matrix, double Spot, double IR1, double IR2, double phi, double K, double T)
        {
            // The table is fixed at 10 by 10, so Matrix can have at most 9 rows and 10 columns.
            // Larger grids overflow the array.
            double[,] Table = new double[10, 10];
            Table[0, 0] = 0.0;
            Table[0, 1] = 10.0;
            Table[0, 2] = 25.0;
            Table[0, 3] = 50.0;
            Table[0, 4] = 75.0;
            Table[0, 5] = 90.0;
            for (int i = 1; i <= Matrix.Rows.Count; i++)
            {
                for (int j = 0; j <= Matrix.Columns.Count - 1; j++)
                {
                    Table[i, j] = double.Parse(Matrix.Rows[i - 1][j].ToString());
                }
            }
            double DeltaUpper = 0;
            double DeltaLower = 100;
            double k = 0;
            double Delta = 0;
            // The interval starts at 100 wide and halves each time until it is under 1e−12, which
            // takes 47 halvings because 100/2^47 < 1e−12 ≤ 100/2^46.
            while ((DeltaLower - DeltaUpper) >= 0.000000000001)
            {
                k = (DeltaUpper + DeltaLower) / 2;
                // Converted strikes fall as delta rises. So a strike above K means the delta is
                // too low and the upper end moves down; otherwise the lower end moves up.
                if ((StrikeConversion(Spot, IR1, IR2, phi, k, T, BicubicInterpolation(Table, k, T))) > K)
                {
                    DeltaLower = k;
                }
                else
                {
                    DeltaUpper = k;
                }
            }
            Delta = k;
            return Delta;
        }
        public double BicubicInterpolation(double[,] Table, double TopPoint, double LeftPoint)
        {
            return 1;
        }
        /// <summary>
        /// Inverse standard normal CDF by rational approximation in three regions. Inputs outside
        /// [0, 1] return −1.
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

            if (p < 0 || p > 1)
            {
                return -1;
            }

            else if (p < 0.02425)
            {

                // Lower tail (p < 0.02425): a rational function of sqrt(−2 ln p), which is
                // negative on this range.
                double v1 = Math.Pow((-2 * Math.Log(p)), (0.5));
                return (((((c1 * v1 + c2) * v1 + c3) * v1 + c4) * v1 + c5) * v1 + c6) / ((((d1 * v1 + d2) * v1 + d3) * v1 + d4) * v1 + 1);

            }

            else if (p <= 0.97575)
            {
                // Central region: an odd rational function of p − 0.5, so p = 0.5 gives exactly 0.
                double v1 = p - 0.5;
                double v2 = (v1 * v1);
                return (((((a1 * v2 + a2) * v2 + a3) * v2 + a4) * v2 + a5) * v2 + a6) * v1 / (((((b1 * v2 + b2) * v2 + b3) * v2 + b4) * v2 + b5) * v2 + 1);
            }

            else
            {
                // Upper tail: the lower-tail formula applied to 1 − p with the sign flipped, using
                // the symmetry of the normal distribution.
                double v1 = Math.Pow((-2 * Math.Log(1 - p)), (0.5));

                return -(((((c1 * v1 + c2) * v1 + c3) * v1 + c4) * v1 + c5) * v1 + c6) / ((((d1 * v1 + d2) * v1 + d3) * v1 + d4) * v1 + 1);
            }
        }
        public double FindIndexBelow(double[] Values, double Value)
        {
            return 1;
        }
    }
}
