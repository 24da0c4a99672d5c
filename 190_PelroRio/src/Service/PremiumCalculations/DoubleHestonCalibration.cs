/*
 * Calibrates single Heston and double Heston variance parameters to implied-volatility surfaces
 * read through DatabaseFunctions, then stores the results through it. SLVCalibration turns the
 * surface into Black-Scholes prices and seeds five parameters from fixed regression formulas.
 * HestonCuiforSLV then refines them with a damped Gauss-Newton loop built on
 * Get_CharacteristicFunc, Get_HestonPrices and the analytic gradients of Get_h. Calibration1
 * converts delta-quoted vols into strikes and call prices and searches ten parameters by seeded
 * differential evolution, scoring each candidate with DHObjFunc over DHPriceGaussLaguerre. Path
 * simulators, a Nelder-Mead search and implied-vol solvers share two locked static generators and
 * the static TradingDayBasis and Mat.
 */
using PelroRio.DataContract.PremiumCalculations;
using PelroRio.NDLib.Core.Com;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Numerics;

namespace PelroRio.Service.PremiumCalculations
{
    // ============================================================
    // DOUBLE HESTON VOLATILITY MODEL
    // ============================================================
    // v(t) = v1(t) + v2(t)
    // dv1 = k1(θ1−v1)dt + σ1√(v1) dW₁
    // dv2 = k2(θ2−v2)dt + σ2√(v2) dW₂
    // corr(dS, dv1) = ρ1,  corr(dS, dv2) = ρ2
    // ============================================================
    public class DoubleHestonCalibration
    {
        /// <summary>
        /// Logger set by the constructor. Only SLVCalibration and Calibration1 write to it, for
        /// progress lines, the final parameter string and caught errors.
        /// </summary>
        private Logger olog;

        public DoubleHestonCalibration(Logger ologger)
        {
            olog = ologger;
        }

        // Global constants
        public static readonly Random U1 = new Random();
        /// <summary>
        /// Lock for U1. RandomInt holds it around each draw because System.Random is not safe for
        /// concurrent use, and U1 is one static instance shared by every caller, RandomPerm
        /// included.
        /// </summary>
        public static readonly object sync1 = new object();
        /// <summary>
        /// Unseeded static generator behind RandomNum, and through it behind RandomNorm, AlfonsiV,
        /// the path simulators and DoubleHestonDE, so their draws differ from run to run.
        /// DoubleHestonDESeeded uses its own seeded generator instead.
        /// </summary>
        public static readonly Random U = new Random();
        /// <summary>
        /// Lock for U, taken by RandomNum around each draw, for the same reason sync1 guards U1.
        /// </summary>
        public static readonly object sync = new object();

        /// <summary>
        /// Both calibration entry points divide maturities in days by this basis to get year
        /// fractions, so 180 days become 0.5, and DHPrice divides its step index by it to discount.
        /// It is public, static and writable, so a change affects every instance at once.
        /// </summary>
        public static double TradingDayBasis = 360; // Days per year
        /// <summary>
        /// Total horizon shared by the four path simulators: each step is h = Mat / T for T time
        /// rows, so 360 rows give h = 1/360 of a year.
        /// </summary>
        public static double Mat = 1;              // Simulation horizon in years

        /// <summary>
        /// Get_ImpliedVol reprices with this type. It is public and static, so setting it to a put
        /// flag changes that solver for every caller.
        /// </summary>
        public static string optionType = "Call";  // Default option type

        // Differential Evolution (DE) settings
        public struct DEParam
        {
            public int NumberOfGenerations;      // Maximum generation cycles
            public int NumberOfPopulation;       // Population Size
            public double CR;                    // Crossover rate
            public double threshold;             // Differential weight
            public double[] lb;                  // Lower bounds [10 parameters]
            public double[] ub;                  // Upper bounds [10 parameters]
        }

        // Double Heston parameters
        public struct DHParam
        {
            public double kappa1;   // Mean reversion rate variance 1
            public double theta1;   // Long-run variance 1
            public double sigma1;   // Vol-of-vol of variance 1
            public double v01;      // Initial variance 1
            public double rho1;     // Corr(S, v1)

            public double kappa2;   // Mean reversion rate variance 2
            public double theta2;   // Long-run variance 2
            public double sigma2;   // Vol-of-vol of variance 2
            public double v02;      // Initial variance 2
            public double rho2;     // Corr(S, v2)
        }

        // Single Heston Parameter Struct
        public struct HParam
        {
            public double kappa;    // Mean reversion rate
            public double theta;    // Long-run mean variance level
            public double sigma;    // Vol-of-vol param
            public double v0;       // Initial current variance
            public double rho;      // Correlation between underlying and volatility
        }

        // Heston Calcs Struct
        public struct HestonCalcs
        {
            /// <summary>
            /// Indexed by branch p and abscissa r: eta = kappa − i·sigma·rho·u, where branch 0 uses
            /// u = x − i and branch 1 uses u = x for abscissa x.
            /// </summary>
            public Complex[,] eta;
            /// <summary>
            /// d = sqrt(eta² + sigma²(u² + iu)), shared by every maturity for the same branch and
            /// abscissa.
            /// </summary>
            public Complex[,] d;
            /// <summary>
            /// The arrays from here on add a maturity index, [p, abscissa, maturity], with A = A1 /
            /// A2 and D = log(d/v0) + kappa·T/2 − log(A2).
            /// </summary>
            public Complex[,,] A1;
            public Complex[,,] A2;
            public Complex[,,] A;
            public Complex[,,] D;
            /// <summary>
            /// Exponential of the log characteristic function, read by Get_HestonPrices and
            /// Get_PhiGradient. Get_h reads the intermediate arrays, so a HestonCalcs is only
            /// consistent with the parameter vector that built it.
            /// </summary>
            public Complex[,,] CharacteristicFunc;
        }

        // Delegate for objective function pointer
        public delegate double Objfun(double[] x, Opset settings, MktData data, double[] X, double[] W, int LossFunction, double[] lb, double[] ub);

        // Market Data Struct
        public struct MktData
        {
            public double[,] MktIV;     // Market implied volatility
            public double[,] MktPrice;  // Market option prices
            public double[,] K;         // Strike prices
            public double[] T;          // Maturities (T-years)
            public string[,] PutCall;   // Option type flags
        }

        // Option Optimization Setup Struct
        public struct OFSet
        {
            public Opset opset;         // Pricing set
            public MktData data;       // Market set
            public double[] X;          // Gauss-Laguerre abscissas
            public double[] W;          // Gauss-Laguerre weights
            public int LossFunction;    // Objective function selector
            public double[] lb;         // Lower parameter bounds
            public double[] ub;         // Upper parameter bounds
        }

        // Option Pricing Settings Struct
        public struct Opset
        {
            public double S;            // Spot price
            public double[,] K;         // Strike prices
            public double[] T;          // Maturities
            public double[] r;          // Risk free rates
            public double[] q;          // Dividend/Carry rates
            public string[,] optionType;
            public int trap;            // Characteristic function formulation selector
        }

        // Simple Option Settings Struct
        public struct simpleOpset
        {
            public double S;
            public double K;
            public double T;
            public double r;
            public double q;
            public string optionType;
            public int trap;            // Characteristic function formulation selector
        }

        // =========================================================================
        // Single Heston (SLV) calibration entry point
        // =========================================================================
        public bool SLVCalibration(ref SLVCalibrationRequest ObjSLVCalibrationRequest, ref SLVCalibrationResponse objSLVCalibrationResponse)
        {
            // Any failure inside is swallowed by the catch below, which returns false without
            // logging: a missing column, fewer rate entries than maturities, an unparsable number
            // or an empty volatility table.
            try
            {
                olog.LogInformationMessage("-------------------------------------CALIBRATION STARTED-------------------------------------");
                // Equity branch. Each table row holds a maturity in days and twelve pillar vols in
                // percent, one pillar per strike multiplier in the strikes array below.
                if (ObjSLVCalibrationRequest.assetClass == "EQ" || ObjSLVCalibrationRequest.assetClass == "EQD")
                {
                    string assetList = ObjSLVCalibrationRequest.AssetList;
                    string assetClass = ObjSLVCalibrationRequest.assetClass;
                    DatabaseFunctions dbFunctions = new DatabaseFunctions();
                    DataTable volTable = dbFunctions.GetAAPLVol(assetList);

                    List<double> maturityDays = new List<double>();
                    double[] mats = new double[volTable.Rows.Count];
                    for (int row = 0; row < volTable.Rows.Count; row++)
                    {
                        // Example: 90 days over the 360-day basis gives 0.25 years.
                        maturityDays.Add(Convert.ToDouble(volTable.Rows[row]["MaturityDays"]));
                        mats[row] = maturityDays[row] / TradingDayBasis;
                    }

                    double[,] mktIV = new double[maturityDays.Count, 12];
                    int tenor = 0;
                    int rowIndex = 0;
                    // maturityDays was filled from these same rows in the same order, so row k
                    // always matches tenor k. The two counters therefore advance together and each
                    // row is copied once.
                    while (tenor < maturityDays.Count)
                    {
                        if (maturityDays[tenor] == Convert.ToDouble(volTable.Rows[rowIndex]["MaturityDays"]))
                        {
                            for (int pillar = 0; pillar < 12; pillar++)
                            {
                                // Columns Vol_Pillar1 to Vol_Pillar12 land in pillar slots 0 to
                                // 11. A missing column throws and sends control to the catch.
                                mktIV[tenor, pillar] = Convert.ToDouble(volTable.Rows[rowIndex]["Vol_Pillar" + (pillar + 1)]);
                            }
                            tenor++;
                        }
                        rowIndex++;
                    }

                    string divRates = "";
                    string rates = "";
                    // Fills divRates and rates by reference with comma-separated values, which are
                    // read by position per maturity below. The equity branch keys this lookup by
                    // the request's currency string.
                    dbFunctions.IrDataFetch(ObjSLVCalibrationRequest.CurrencyStr, maturityDays, ref divRates, ref rates);
                    double[] rf = new double[mats.Length];
                    double[] q = new double[mats.Length];
                    for (int t = 0; t < mats.Length; t++)
                    {
                        // The t-th comma entry pairs with maturity t. If either string has fewer
                        // entries than there are maturities, the index throws and the method
                        // returns false.
                        rf[t] = Convert.ToDouble(rates.Split(',')[t]);
                        q[t] = Convert.ToDouble(divRates.Split(',')[t]);
                    }
                    olog.LogInformationMessage("Interest rate value: " + Convert.ToString((object)rf) + Convert.ToString((object)q));

                    string matsStr = "";
                    // Joins the maturities as "m0,m1,...,mn" with no trailing comma, the string
                    // form that HestonCuiforSLV and its pricing helpers split again. An empty
                    // table makes mats[mats.Length - 1] throw.
                    for (int t = 0; t < mats.Length - 1; t++)
                    {
                        matsStr = matsStr + mats[t].ToString() + ",";
                    }
                    matsStr += mats[mats.Length - 1].ToString();

                    // Quadrature nodes and weights travel as strings and are re-parsed by every
                    // pricing helper. The two lists must hold the same number of entries, because
                    // Get_HestonPrices walks the weights and indexes the abscissas and its own
                    // arrays with the same counter.
                    string abscissas = "0.04449, 0.23453, 0.57688, 1.07245, 1.72241, 2.52834, 3.49221, 4.61646, 5.90396, 7.35813, 8.98295, 10.78300, 12.76370, 14.93136, 17.29141, 19.85856, 22.62697, 25.62952, 28.87257, 32.31925, 36.13707, 40.12562, 44.48295, 49.30764, 54.21883, 59.99925, 65.90335, 72.72158, 80.17618, 88.73772, 98.82927, 111.75141";
                    string weights = "0.11418711, 0.26606522, 0.41879314, 0.57253285, 0.72764879, 0.88453672, 1.04361888, 1.20534927, 1.37022134, 1.53877726, 1.71161935, 1.88942406, 2.07295934, 2.26310663, 2.46088907, 2.66750813, 2.88439209, 3.11326133, 3.35621769, 3.61586986, 3.89551304, 4.19939410, 4.53311498, 4.90427029, 5.32350097, 5.80633321, 6.37661467, 7.07352658, 7.96769351, 9.20504033, 11.16301309, 15.39018042";
                    // Strike multipliers of the fixed spot of 100. HestonCuiforSLV sizes its grid
                    // by the five entries of deltas, so only multipliers 0.6 to 0.975 and pillars
                    // 1 to 5 enter the fit.
                    double[] strikes = { 0.6, 0.8, 0.9, 0.95, 0.975, 1.0, 1.025, 1.05, 1.1, 1.2, 1.3, 1.5 };
                    // Upper and lower bounds in the order v0, theta, rho, kappa, sigma, for
                    // example kappa in [0.001, 20] and rho in [−0.999, 0.999].
                    // EstimateStartingValuesforSLV and GetNewParams both clamp to them.
                    string hi = "2,2,0.999,20,2";
                    string lo = "0.0001,0.0001,-0.999,0.001,0.025";
                    // Delta quotes in percent. In this branch they only fix the column count at
                    // five; the FX branch also turns them into strikes.
                    string deltas = "-10.0,-25.0,50.0,25.0,10.0";
                    double spot = 100;

                    // The regression seed receives q[0] as its rate argument and returns v0,
                    // theta, rho, kappa and sigma, already clamped to hi and lo.
                    double[] startParams = EstimateStartingValuesforSLV(mktIV, mats, q[0], hi, lo);
                    // Fields come back as kappa, theta, sigma, v0, rho and the fit error, so
                    // indices 0 to 2 below are kappa, theta and sigma.
                    string[] calibrated = HestonCuiforSLV(spot, rf, q, startParams, mktIV, matsStr, deltas, abscissas, weights, hi, lo, assetClass, strikes).Split(',');
                    double kappa = Convert.ToDouble(calibrated[0]);
                    double theta = Convert.ToDouble(calibrated[1]);
                    double sigma = Convert.ToDouble(calibrated[2]);
                    // Enforce the Feller condition
                    if (2 * kappa * theta < Math.Pow(sigma, 2))
                    {
                        // Example: kappa 1.5 and theta 0.04 give 2κθ = 0.12. A fitted sigma of 0.5
                        // has σ² = 0.25, so sigma drops to √0.12 ≈ 0.346 and 2κθ then equals σ².
                        // Only slot 2 is rewritten; kappa, theta, v0 and rho keep their fitted
                        // values.
                        sigma = Math.Pow(2 * kappa * theta, 0.5);
                    }
                    calibrated[2] = Convert.ToString(sigma);

                    string finalParams = "";
                    // Copies the six fields, five parameters plus the error, into one
                    // comma-separated string; TrimEnd then removes the trailing comma.
                    for (int idx = 0; idx < 6; idx++)
                    {
                        finalParams = finalParams + Convert.ToString(calibrated[idx]) + ",";
                    }
                    finalParams = finalParams.TrimEnd(',');
                    olog.LogInformationMessage("Final calibrated parameters: " + finalParams);
                    // The database insert's result, made with the tag "SLV", becomes the method's
                    // result.
                    return dbFunctions.InsertSLVParams(assetList, finalParams, "SLV");
                }

                // FX branch. Rows from VolData carry a maturity in days, an ATM vol and four delta
                // offsets, all in percent.
                if (ObjSLVCalibrationRequest.assetClass == "FX" || ObjSLVCalibrationRequest.assetClass == "FXD")
                {
                    string assetList = ObjSLVCalibrationRequest.AssetList;
                    string assetClass = ObjSLVCalibrationRequest.assetClass;
                    DatabaseFunctions dbFunctions = new DatabaseFunctions();
                    DataTable volTable = dbFunctions.VolData(assetList);

                    List<double> maturityDays = new List<double>();
                    double[] mats = new double[volTable.Rows.Count];
                    for (int row = 0; row < volTable.Rows.Count; row++)
                    {
                        maturityDays.Add(Convert.ToDouble(volTable.Rows[row]["Maturity"]));
                        mats[row] = maturityDays[row] / TradingDayBasis;
                    }

                    double[,] mktIV = new double[maturityDays.Count, 5];
                    int tenor = 0;
                    int rowIndex = 0;
                    while (tenor < maturityDays.Count)
                    {
                        DataRow volRow = volTable.Rows[rowIndex];
                        if (maturityDays[tenor] == Convert.ToDouble(volRow["Maturity"]))
                        {
                            // Offsets are added to ATM, giving the columns 10-delta call, 25-delta
                            // call, ATM, 25-delta put and 10-delta put. For example, ATM 10 with
                            // s25DC 1.5 puts 11.5 in column 1.
                            mktIV[tenor, 0] = Convert.ToDouble(volRow["s10DC"]) + Convert.ToDouble(volRow["ATM"]);
                            mktIV[tenor, 1] = Convert.ToDouble(volRow["s25DC"]) + Convert.ToDouble(volRow["ATM"]);
                            mktIV[tenor, 2] = Convert.ToDouble(volRow["ATM"]);
                            mktIV[tenor, 3] = Convert.ToDouble(volRow["s25DP"]) + Convert.ToDouble(volRow["ATM"]);
                            mktIV[tenor, 4] = Convert.ToDouble(volRow["s10DP"]) + Convert.ToDouble(volRow["ATM"]);
                            tenor++;
                        }
                        rowIndex++;
                    }

                    string divRates = "";
                    string rates = "";
                    // Rates in this branch are looked up by the asset list. The loop below reads
                    // them by position per maturity, exactly as in the equity branch.
                    dbFunctions.IrDataFetch(assetList, maturityDays, ref divRates, ref rates);
                    double[] rf = new double[mats.Length];
                    double[] q = new double[mats.Length];
                    for (int t = 0; t < mats.Length; t++)
                    {
                        rf[t] = Convert.ToDouble(rates.Split(',')[t]);
                        q[t] = Convert.ToDouble(divRates.Split(',')[t]);
                    }

                    string matsStr = "";
                    for (int t = 0; t < mats.Length - 1; t++)
                    {
                        matsStr = matsStr + mats[t].ToString() + ",";
                    }
                    matsStr += mats[mats.Length - 1].ToString();

                    string abscissas = "0.04449, 0.23453, 0.57688, 1.07245, 1.72241, 2.52834, 3.49221, 4.61646, 5.90396, 7.35813, 8.98295, 10.78300, 12.76370, 14.93136, 17.29141, 19.85856, 22.62697, 25.62952, 28.87257, 32.31925, 36.13707, 40.12562, 44.48295, 49.30764, 54.21883, 59.99925, 65.90335, 72.72158, 80.17618, 88.73772, 98.82927, 111.75141";
                    string weights = "0.11418711, 0.26606522, 0.41879314, 0.57253285, 0.72764879, 0.88453672, 1.04361888, 1.20534927, 1.37022134, 1.53877726, 1.71161935, 1.88942406, 2.07295934, 2.26310663, 2.46088907, 2.66750813, 2.88439209, 3.11326133, 3.35621769, 3.61586986, 3.89551304, 4.19939410, 4.53311498, 4.90427029, 5.32350097, 5.80633321, 6.37661467, 7.07352658, 7.96769351, 9.20504033, 11.16301309, 15.39018042";
                    // Same values as in the equity branch. For FX, HestonCuiforSLV derives strikes
                    // from the deltas and does not read this array.
                    double[] strikes = { 0.6, 0.8, 0.9, 0.95, 0.975, 1.0, 1.025, 1.05, 1.1, 1.2, 1.3, 1.5 };
                    string hi = "2,2,0.999,20,2";
                    string lo = "0.0001,0.0001,-0.999,0.001,0.025";
                    // HestonCuiforSLV divides each column's delta by 100, and DeltaToStrike maps a
                    // negative delta Δ to 1 + Δ. Columns 0 to 4 therefore invert the normal
                    // distribution at 0.90, 0.75, 0.50, 0.25 and 0.10.
                    string deltas = "-10.0,-25.0,50.0,25.0,10.0";
                    double spot = 100;

                    double[] startParams = EstimateStartingValuesforSLV(mktIV, mats, q[0], hi, lo);
                    string result = HestonCuiforSLV(spot, rf, q, startParams, mktIV, matsStr, deltas, abscissas, weights, hi, lo, assetClass, strikes);
                    olog.LogInformationMessage("CALIBRATION CONTINUING");
                    string[] calibrated = result.Split(',');
                    double kappa = Convert.ToDouble(calibrated[0]);
                    double theta = Convert.ToDouble(calibrated[1]);
                    double sigma = Convert.ToDouble(calibrated[2]);
                    // Enforce the Feller condition
                    if (2 * kappa * theta < Math.Pow(sigma, 2))
                    {
                        sigma = Math.Pow(2 * kappa * theta, 0.5);
                    }
                    calibrated[2] = Convert.ToString(sigma);

                    string finalParams = "";
                    for (int idx = 0; idx < 6; idx++)
                    {
                        finalParams = finalParams + Convert.ToString(calibrated[idx]) + ",";
                    }
                    finalParams = finalParams.TrimEnd(',');
                    // Stored through the FX insert with the same six-field string and tag as the
                    // equity branch.
                    bool inserted = dbFunctions.InsertFXHestonParams(assetList, finalParams, "SLV");
                    olog.LogInformationMessage("-------------------------------------CALIBRATION ENDED-------------------------------------");
                    return inserted;
                }
                // Any other asset class stores nothing and reports false.
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        // =========================================================================
        // Single Heston calibration by damped least squares (Levenberg-Marquardt)
        // HestonParams order: v0, theta, rho, kappa, sigma
        // =========================================================================
        public string HestonCuiforSLV(double S, double[] rf, double[] q, double[] HestonParams, double[,] MktIV, string Mats, string Deltas, string InputAbscissas, string InputWeights, string Hi, string Lo, string assetClass, double[] strikes)
        {
            // Whatever spot is passed in, prices and strikes are built on 100. Equity strikes are
            // the multipliers times 100, so a multiplier of 0.9 gives strike 90.
            S = 100;
            // The grid size comes from the comma counts of Mats and Deltas. MktIV needs at least
            // that many rows and columns, and rf and q need one entry per maturity.
            int numMats = Mats.Split(',').Length;
            int numDeltas = Deltas.Split(',').Length;
            double[,] mktPrices = new double[numMats, numDeltas];
            double[,] strikeMatrix = new double[numMats, numDeltas];

            if (assetClass == "EQ" || assetClass == "EQD")
            {
                for (int m = 0; m < numMats; m++)
                {
                    for (int n = 0; n < numDeltas; n++)
                    {
                        strikeMatrix[m, n] = strikes[n] * 100;
                        // Market prices come from Black-Scholes at the quoted vol divided by 100,
                        // so 20 becomes 0.20. These prices are the denominators of every relative
                        // residual.
                        mktPrices[m, n] = BSPrice(MktIV[m, n] / 100, S, strikeMatrix[m, n], Convert.ToDouble(Mats.Split(',')[m]), rf[m], q[m]);
                    }
                }
            }
            else
            {
                for (int m = 0; m < numMats; m++)
                {
                    for (int n = 0; n < numDeltas; n++)
                    {
                        // Each FX strike comes from its delta at the quoted vol and that
                        // maturity's rates, so every strike depends on its own vol.
                        strikeMatrix[m, n] = DeltaToStrike(S, rf[m], q[m], Convert.ToDouble(Mats.Split(',')[m]), MktIV[m, n] / 100, Convert.ToDouble(Deltas.Split(',')[n]) / 100);
                        mktPrices[m, n] = BSPrice(MktIV[m, n] / 100, S, strikeMatrix[m, n], Convert.ToDouble(Mats.Split(',')[m]), rf[m], q[m]);
                    }
                }
            }

            // Damping state: mu is added to the diagonal of J·Jᵀ, and nu is the factor by which mu
            // grows after a rejected trial.
            double nu = 2;
            double mu = 3.5;
            HestonCalcs calcs = Get_CharacteristicFunc(HestonParams, Mats, InputAbscissas, rf, q);
            double[,] modelPrices = Get_HestonPrices(calcs.CharacteristicFunc, InputWeights, InputAbscissas, strikeMatrix, Mats, S, rf, q);
            // Relative residuals (market − model) / market, one per quote. A zero market price
            // turns its residual into an infinity or NaN.
            double[,] relErrors = Matrix_ScalarDivide(Matrix_Diff(mktPrices, modelPrices), mktPrices);
            // Get_Norm1 returns the square root of the summed squares, so error is the Euclidean
            // size of the whole residual grid.
            double error = Get_Norm1(relErrors);
            // Flattens row by row, putting quote (m, n) at index m·numDeltas + n. Get_Jacobian
            // uses the same column order, so J·r pairs each derivative with its own residual.
            double[,] residuals = CovertToColumn(relErrors);
            // A 5 × quotes matrix of model-price derivatives divided by market price. The residual
            // falls as the model price rises, so its derivative is −J, and the step below carries
            // a plus sign: (J·Jᵀ + μI)⁻¹ J·r.
            double[,] jacobian = Get_Jacobian(calcs, HestonParams, InputWeights, InputAbscissas, strikeMatrix, Mats, S, rf, q, mktPrices);

            int iteration = 0;
            // The do-while continues only while all four conditions hold: error above 0.1, step
            // size relative to the parameter vector above 1e-5, last accepted gain above 1e-5, and
            // fewer than 400 iterations.
            double errorTolerance = 0.1;
            double stepTolerance = 1e-05;
            double improvementTolerance = 1e-05;
            double maxIterations = 400;
            double previousError;
            double[,] step = new double[5, 1];
            double[] newParams = new double[5];

            do
            {
                previousError = error;
                // J·r, a 5 × 1 vector. It stays fixed while the inner loop raises the damping.
                double[,] gradient = Matrix_Mult(jacobian, residuals);
                while (true)
                {
                    // Solves the damped normal equations by explicit inversion of a 5 × 5 matrix.
                    // A larger mu shrinks the step and turns it toward J·r itself.
                    step = Matrix_Mult(MatrixInverse(Matrix_Add(Matrix_Mult(jacobian, Matrix_Transpose(jacobian)), Matrix_ScalarMult(Matrix_Identity(5), mu))), gradient);
                    // Trial point: each of the five parameters moves by its step and is clamped
                    // into [lo, hi].
                    newParams = GetNewParams(HestonParams, step, Hi, Lo);
                    calcs = Get_CharacteristicFunc(newParams, Mats, InputAbscissas, rf, q);
                    modelPrices = Get_HestonPrices(calcs.CharacteristicFunc, InputWeights, InputAbscissas, strikeMatrix, Mats, S, rf, q);
                    relErrors = Matrix_ScalarDivide(Matrix_Diff(mktPrices, modelPrices), mktPrices);
                    error = Get_Norm1(relErrors);
                    residuals = CovertToColumn(relErrors);
                    // Only a strict decrease is accepted, and the Jacobian is then rebuilt at the
                    // accepted point from the matching calcs. A rejected trial leaves HestonParams
                    // untouched.
                    if (previousError - error > 0)
                    {
                        jacobian = Get_Jacobian(calcs, newParams, InputWeights, InputAbscissas, strikeMatrix, Mats, S, rf, q, mktPrices);
                        break;
                    }
                    // On rejection, mu is multiplied by nu and nu doubles: from mu 3.5 and nu 2,
                    // successive rejections give mu 7, 28, 224 with nu 4, 8, 16. Neither value is
                    // reduced after an accepted step, so later iterations start from the damping
                    // already reached.
                    mu = nu * mu;
                    nu = 2 * nu;
                    // Once damping overflows no further step can be tried, so the
                    // current parameters are kept and the outer loop ends.
                    if (double.IsInfinity(mu))
                    {
                        newParams = HestonParams;
                        error = previousError;
                        break;
                    }
                }
                // The step test in the while condition divides by the norm of the updated
                // parameters. The returned error is previousError, the error at the start of the
                // last iteration, not the error of newParams.
                HestonParams = newParams;
                iteration++;
            } while (error > errorTolerance
                     && Get_Norm1(step) / Get_Norm(HestonParams) > stepTolerance
                     && previousError - error > improvementTolerance
                     && iteration < maxIterations);

            // Output order: kappa, theta, sigma, v0, rho, error
            return newParams[3].ToString() + "," + newParams[1].ToString() + "," + newParams[4].ToString() + "," + newParams[0].ToString() + "," + newParams[2].ToString() + "," + previousError.ToString();
        }

        /// <summary>
        /// Returns the top-left entry, which is the value of a 1 × 1 matrix product.
        /// </summary>
        private static double Scalar(double[,] Matrix)
        {
            return Matrix[0, 0];
        }

        /// <summary>
        /// Bounds are re-parsed on each call, in the order v0, theta, rho, kappa, sigma, and only
        /// their first five entries are read. Each component is added to its step and clamped: rho
        /// 0.9 with step 0.2 gives 1.1, cut to 0.999, and v0 0.04 with step −0.05 gives −0.01,
        /// raised to 0.0001.
        /// </summary>
        private static double[] GetNewParams(double[] HestonParams, double[,] deltaTheta, string High, string Low)
        {
            double[] high = High.Split(',').Select(s => Convert.ToDouble(s)).ToArray();
            double[] low = Low.Split(',').Select(s => Convert.ToDouble(s)).ToArray();
            double[] result = new double[5];
            for (int k = 0; k < 5; k++)
            {
                result[k] = HestonParams[k] + deltaTheta[k, 0];
                if (result[k] > high[k])
                {
                    result[k] = high[k];
                }
                if (result[k] < low[k])
                {
                    result[k] = low[k];
                }
            }
            return result;
        }

        // =========================================================================
        // Matrix helpers
        // =========================================================================
        private static double[,] Matrix_Identity(int n)
        {
            // n × n identity; scaled by mu it becomes the damping term.
            double[,] result = new double[n, n];
            for (int row = 0; row < n; row++)
            {
                for (int col = 0; col < n; col++)
                {
                    result[row, col] = row == col ? 1.0 : 0.0;
                }
            }
            return result;
        }

        /// <summary>
        /// Returns a new matrix and leaves the input unchanged.
        /// </summary>
        private static double[,] Matrix_ScalarMult(double[,] Matrix, double Multiplier)
        {
            double[,] result = new double[Matrix.GetLength(0), Matrix.GetLength(1)];
            for (int row = 0; row < Matrix.GetLength(0); row++)
            {
                for (int col = 0; col < Matrix.GetLength(1); col++)
                {
                    result[row, col] = Matrix[row, col] * Multiplier;
                }
            }
            return result;
        }

        /// <summary>
        /// An r × c input gives a c × r result.
        /// </summary>
        private static double[,] Matrix_Transpose(double[,] Matrix)
        {
            double[,] result = new double[Matrix.GetLength(1), Matrix.GetLength(0)];
            for (int row = 0; row < Matrix.GetLength(0); row++)
            {
                for (int col = 0; col < Matrix.GetLength(1); col++)
                {
                    result[col, row] = Matrix[row, col];
                }
            }
            return result;
        }

        /// <summary>
        /// The result takes Matrix1's shape. Matrix2 must be at least that large, or indexing
        /// throws.
        /// </summary>
        private static double[,] Matrix_Add(double[,] Matrix1, double[,] Matrix2)
        {
            double[,] result = new double[Matrix1.GetLength(0), Matrix1.GetLength(1)];
            for (int row = 0; row < Matrix1.GetLength(0); row++)
            {
                for (int col = 0; col < Matrix1.GetLength(1); col++)
                {
                    result[row, col] = Matrix1[row, col] + Matrix2[row, col];
                }
            }
            return result;
        }

        /// <summary>
        /// Inverts by LU decomposition with row pivoting, then solves L·U·x = P·e for each unit
        /// vector e. Solution col becomes column col of the inverse.
        /// </summary>
        private static double[,] MatrixInverse(double[,] matrix)
        {
            int n = matrix.GetLength(0);
            double[,] result = new double[n, n];
            for (int row = 0; row < n; row++)
            {
                for (int col = 0; col < n; col++)
                {
                    result[row, col] = matrix[row, col];
                }
            }

            double[][] lum;
            int[] perm;
            MatrixDecompose(matrix, out lum, out perm, n);

            double[] unitVector = new double[n];
            for (int col = 0; col < n; col++)
            {
                for (int row = 0; row < n; row++)
                {
                    // perm[row] is the original row now stored at position row, so the unit vector
                    // is permuted the same way: entry row is 1 exactly when perm[row] equals col.
                    unitVector[row] = col == perm[row] ? 1.0 : 0.0;
                }
                double[] solution = Helper(lum, unitVector, n);
                for (int row = 0; row < n; row++)
                {
                    result[row, col] = solution[row];
                }
            }
            return result;
        }

        // Solves L*U*x = b for a decomposed matrix
        public static double[] Helper(double[][] luMatrix, double[] b, int n)
        {
            // Works on a copy so the caller's right-hand side is not changed.
            double[] x = new double[n];
            b.CopyTo(x, 0);
            // Forward substitution with L, whose diagonal is an implicit 1 and whose multipliers
            // sit below the diagonal of luMatrix; row 0 needs no change.
            for (int row = 1; row < n; row++)
            {
                double sum = x[row];
                for (int col = 0; col < row; col++)
                {
                    sum -= luMatrix[row][col] * x[col];
                }
                x[row] = sum;
            }
            // Back substitution with U, which is the diagonal and the entries above it. A zero
            // diagonal entry is divided through as a double, giving infinities or NaN rather than
            // an exception.
            x[n - 1] /= luMatrix[n - 1][n - 1];
            for (int row = n - 2; row >= 0; row--)
            {
                double sum = x[row];
                for (int col = row + 1; col < n; col++)
                {
                    sum -= luMatrix[row][col] * x[col];
                }
                x[row] = sum / luMatrix[row][row];
            }
            return x;
        }

        // LU decomposition with partial pivoting; returns the permutation parity
        public static int MatrixDecompose(double[,] m, out double[][] lum, out int[] perm, int n)
        {
            // Flips sign on every row swap, so the returned value is the sign of the permutation.
            int toggle = 1;
            // Works on a jagged copy, so m is left unchanged and whole rows can be swapped by
            // reference.
            lum = MatrixCreate(n, n);
            for (int row = 0; row < n; row++)
            {
                for (int col = 0; col < n; col++)
                {
                    lum[row][col] = m[row, col];
                }
            }
            perm = new int[n];
            for (int idx = 0; idx < n; idx++)
            {
                perm[idx] = idx;
            }
            // For each column j, the row from j downward with the largest absolute entry becomes
            // the pivot. This keeps every multiplier at most 1 in size.
            for (int j = 0; j < n - 1; j++)
            {
                double colMax = Math.Abs(lum[j][j]);
                int pivotRow = j;
                for (int row = j + 1; row < n; row++)
                {
                    double value = Math.Abs(lum[row][j]);
                    if (value > colMax)
                    {
                        colMax = value;
                        pivotRow = row;
                    }
                }
                if (pivotRow != j)
                {
                    // Swaps row references and records the swap in perm and toggle. Example:
                    // [[2,1],[4,3]] swaps its rows because 4 > 2, giving perm {1,0} and toggle −1.
                    double[] rowPtr = lum[pivotRow];
                    lum[pivotRow] = lum[j];
                    lum[j] = rowPtr;
                    int tmp = perm[pivotRow];
                    perm[pivotRow] = perm[j];
                    perm[j] = tmp;
                    toggle = -toggle;
                }
                double pivot = lum[j][j];
                // A zero pivot leaves column j unreduced, and that zero stays on the diagonal for
                // Helper to divide by.
                if (pivot != 0)
                {
                    for (int row = j + 1; row < n; row++)
                    {
                        // The multiplier is stored where the eliminated entry was. Continuing the
                        // example, 2/4 = 0.5 is stored at [1][0] and [1][1] becomes 1 − 0.5·3 =
                        // −0.5, so L = [[1,0],[0.5,1]] and U = [[4,3],[0,−0.5]].
                        double factor = lum[row][j] / pivot;
                        lum[row][j] = factor;
                        for (int col = j + 1; col < n; col++)
                        {
                            lum[row][col] -= factor * lum[j][col];
                        }
                    }
                }
            }
            return toggle;
        }

        /// <summary>
        /// Allocates a rows × cols jagged array of zeros.
        /// </summary>
        public static double[][] MatrixCreate(int rows, int cols)
        {
            double[][] result = new double[rows][];
            for (int row = 0; row < rows; row++)
            {
                result[row] = new double[cols];
            }
            return result;
        }

        /// <summary>
        /// Standard matrix product. The inner length is taken from Matrix2's row count, so Matrix1
        /// needs at least that many columns.
        /// </summary>
        private static double[,] Matrix_Mult(double[,] Matrix1, double[,] Matrix2)
        {
            double[,] result = new double[Matrix1.GetLength(0), Matrix2.GetLength(1)];
            for (int row = 0; row < Matrix1.GetLength(0); row++)
            {
                for (int col = 0; col < Matrix2.GetLength(1); col++)
                {
                    result[row, col] = 0;
                    for (int k = 0; k < Matrix2.GetLength(0); k++)
                    {
                        result[row, col] = result[row, col] + Matrix1[row, k] * Matrix2[k, col];
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Row-major flattening into one column: a 2 × 3 input puts element (1, 2) at index 1·3 + 2
        /// = 5.
        /// </summary>
        private static double[,] CovertToColumn(double[,] Matrix)
        {
            double[,] result = new double[Matrix.GetLength(0) * Matrix.GetLength(1), 1];
            for (int row = 0; row < Matrix.GetLength(0); row++)
            {
                for (int col = 0; col < Matrix.GetLength(1); col++)
                {
                    result[row * Matrix.GetLength(1) + col, 0] = Matrix[row, col];
                }
            }
            return result;
        }

        /// <summary>
        /// Euclidean length of a vector.
        /// </summary>
        private static double Get_Norm(double[] Matrix)
        {
            double sum = 0;
            for (int idx = 0; idx < Matrix.GetLength(0); idx++)
            {
                sum += Math.Pow(Matrix[idx], 2);
            }
            return Math.Sqrt(sum);
        }

        /// <summary>
        /// Computes the parameter derivatives h once, then integrates them against the
        /// characteristic function for each quote (m, n). Input must come from the same
        /// Heston_Params, as both call sites in HestonCuiforSLV ensure.
        /// </summary>
        private static double[,] Get_Jacobian(HestonCalcs Input, double[] Heston_Params, string InputWeights, string InputAbscissa, double[,] Strikes, string InputMats, double Spot, double[] rf, double[] q, double[,] MktPrice)
        {
            Complex[,,,] h = Get_h(Heston_Params, InputMats, InputAbscissa, Input);
            double[] mats = InputMats.Split(',').Select(s => Convert.ToDouble(s)).ToArray();
            int numCols = Strikes.GetLength(1);
            double[,] jacobian = new double[5, Strikes.GetLength(0) * numCols];
            for (int m = 0; m < InputMats.Split(',').Length; m++)
            {
                for (int n = 0; n < numCols; n++)
                {
                    double[] gradient = Get_PhiGradient(h, Input.CharacteristicFunc, InputWeights, InputAbscissa, m, Strikes[m, n], mats[m], Spot, rf[m], q[m]);
                    for (int k = 0; k < 5; k++)
                    {
                        // Column m·numCols + n matches CovertToColumn's ordering. Dividing by the
                        // market price turns a price derivative into a relative-residual
                        // derivative.
                        jacobian[k, m * numCols + n] = gradient[k] / MktPrice[m, n];
                    }
                }
            }
            return jacobian;
        }

        // Parameter derivatives of the log characteristic function
        private static Complex[,,,] Get_h(double[] HestonParam, string InputMats, string InputAbscissas, HestonCalcs Input)
        {
            // Parameter order is v0, theta, rho, kappa, sigma, the same as in
            // Get_CharacteristicFunc.
            Complex i = new Complex(0, 1);
            double v0 = HestonParam[0];
            double theta = HestonParam[1];
            double rho = HestonParam[2];
            double kappa = HestonParam[3];
            double sigma = HestonParam[4];
            string[] abscissas = InputAbscissas.Split(',');
            int numAbscissas = abscissas.Length;
            int numMats = InputMats.Split(',').Length;
            Complex[,] u = new Complex[2, numAbscissas];
            double[] T = InputMats.Split(',').Select(s => Convert.ToDouble(s)).ToArray();

            // Builds u exactly as Get_CharacteristicFunc does, with branch 0 at x − i and branch 1
            // at x. Each derivative therefore lines up with the characteristic function value it
            // multiplies.
            for (int p = 0; p < 2; p++)
            {
                for (int r = 0; r < numAbscissas; r++)
                {
                    if (p == 0)
                    {
                        u[p, r] = (Complex)Convert.ToDouble(abscissas[r]) - i;
                    }
                    else
                    {
                        u[p, r] = Convert.ToDouble(abscissas[r]);
                    }
                }
            }

            // Layout is [branch, parameter, abscissa, maturity]. Each entry is the derivative of
            // the exponent of the characteristic function.
            Complex[,,,] grad = new Complex[2, 5, numAbscissas, numMats];
            for (int p = 0; p < 2; p++)
            {
                for (int r = 0; r < numAbscissas; r++)
                {
                    Complex eta = Input.eta[p, r];
                    Complex d = Input.d[p, r];
                    // From d² = eta² + σ²(u² + iu) and ∂eta/∂rho = −iσu, it follows that ∂d/∂rho =
                    // −iσu·eta/d, which is dd_dRho.
                    Complex dRhoFactor = i * u[p, r] * (-sigma) / d;
                    Complex dd_dRho = dRhoFactor * eta;
                    // The exponent contains the drift −rhoDrift·T, which is linear in kappa, theta
                    // and rho and proportional to 1/sigma. Its derivative is −rhoDrift·T/x for x
                    // in kappa, theta or rho, and +rhoDrift·T/sigma for sigma; this is the last
                    // term of each row below.
                    Complex rhoDrift = (kappa * rho * theta / sigma) * (u[p, r] * i);
                    Complex invIUSigma = i / u[p, r] / sigma;

                    for (int s = 0; s < numMats; s++)
                    {
                        // A2 carries a factor 1/v0, so A = A1/A2 is proportional to v0, while
                        // log(d/v0) − log(A2) in D does not depend on it; the v0 row is therefore
                        // −A/v0. D enters only as D·2κθ/σ², so the theta row is 2κ/σ²·D plus the
                        // drift term.
                        Complex A = Input.A[p, r, s];
                        Complex A1 = Input.A1[p, r, s];
                        Complex A2 = Input.A2[p, r, s];
                        Complex D = Input.D[p, r, s];

                        // exp(D) = e^{κT/2}·d/(v0·A2), written B here. dB_dRho below
                        // differentiates this quotient with respect to rho.
                        Complex expD = Complex.Exp(D);
                        Complex halfDT = d * (T[s] / 2);
                        Complex dA2Factor = (eta * T[s] + 2) * dRhoFactor / (2 * v0);
                        Complex coshSinh = Complex.Cosh(halfDT) * eta + Complex.Sinh(halfDT) * d;
                        Complex dA2_dRho = dA2Factor * coshSinh;
                        Complex expFactor = Math.Exp(kappa * 0.5 * T[s]) / v0;
                        Complex dB_dRho = expFactor * (dd_dRho / A2 - d * (dA2_dRho / Complex.Pow(A2, 2)));
                        Complex uCosh = (i * u[p, r] + Complex.Pow(u[p, r], 2)) * Complex.Cosh(halfDT);
                        Complex dA1_dRho = uCosh * (i * (u[p, r] * (eta * ((T[s] * sigma * -0.5) / d))));
                        Complex dA_dRho = dA1_dRho / A2 - dA2_dRho * A / A2;
                        // Kappa and rho enter eta, d, A1 and A2 only through eta = kappa − iσρu,
                        // so a kappa derivative of those terms equals the rho derivative times
                        // i/(σu). The kappa row applies this to A and B and adds B·T/2 for the
                        // explicit e^{κT/2} factor.
                        Complex dB_dKappaTerm = invIUSigma * dB_dRho + expD * (T[s] / 2);
                        // ∂eta/∂sigma = −iρu = (ρ/σ)·∂eta/∂rho, so ∂d/∂sigma = (ρ/σ)·dd_dRho +
                        // σ(u² + iu)/d. The −(1/eta)·dd_dRho term equals iσu/d and supplies the iu
                        // part.
                        Complex dd_dSigma = (rho / sigma - Complex.Pow(eta, -1)) * dd_dRho + sigma * Complex.Pow(u[p, r], 2) / d;
                        Complex dA1_dSigma = (Complex.Pow(u[p, r], 2) + i * u[p, r]) * dd_dSigma * Complex.Cosh(halfDT) * (T[s] / 2);
                        Complex dA2_dSigma = rho / sigma * dA2_dRho - dA1_dRho * ((2 + T[s] * eta) / ((v0 * T[s] * i) * (eta * u[p, r]))) + A1 * (sigma * T[s] / 2 / v0);
                        Complex dA_dSigma = dA1_dSigma / A2 - dA2_dSigma / A2 * A;

                        // v0
                        grad[p, 0, r, s] = A / (-v0);
                        // theta
                        grad[p, 1, r, s] = (2 * kappa / sigma / sigma) * D - rhoDrift * (T[s] / theta);
                        // rho
                        grad[p, 2, r, s] = (2 * kappa * theta / sigma / sigma) / d * (dd_dRho - d * dA2_dRho / A2) - dA_dRho - rhoDrift * (T[s] / rho);
                        // kappa
                        grad[p, 3, r, s] = dA_dRho / i / (sigma * u[p, r]) + (2 * theta / sigma / sigma) * D + (2 * kappa * theta / sigma / sigma) * dB_dKappaTerm / expD - rhoDrift * (T[s] / kappa);
                        // sigma
                        grad[p, 4, r, s] = (2 * kappa * theta / sigma / sigma) / d * (dd_dSigma - d / A2 * dA2_dSigma) + rhoDrift * (T[s] / sigma) - (4 * kappa * theta / Math.Pow(sigma, 3)) * D - dA_dSigma;
                    }
                }
            }
            return grad;
        }

        /// <summary>
        /// Returns the derivative of the model call price with respect to each of the five
        /// parameters at one strike and maturity, by quadrature of Re(phiFactor·φ·h).
        /// </summary>
        private static double[] Get_PhiGradient(Complex[,,,] h, Complex[,,] CharacteristicFunc, string InputWeights, string InputAbscissa, int TenorIndex, double Strike, double Tau, double Spot, double rf, double q)
        {
            Complex i = new Complex(0, 1);
            double[] gradient = new double[5];
            double[] weights = InputWeights.Split(',').Select(s => Convert.ToDouble(s)).ToArray();
            double[] abscissas = InputAbscissa.Split(',').Select(s => Convert.ToDouble(s)).ToArray();
            int numAbscissas = InputAbscissa.Split(',').Length;
            double[] integrand1 = new double[numAbscissas];
            double[] integrand2 = new double[numAbscissas];
            Complex[] phiFactor = new Complex[numAbscissas];
            for (int k = 0; k < numAbscissas; k++)
            {
                // exp(−iu·ln(K/S)) / (iu), shared by all five parameters. The log strike is taken
                // relative to spot because this characteristic function omits ln S.
                phiFactor[k] = Complex.Exp(i * (-abscissas[k] * Math.Log(Strike / Spot))) / (i * abscissas[k]);
            }
            for (int param = 0; param < 5; param++)
            {
                for (int m = 0; m < weights.Length; m++)
                {
                    integrand1[m] = (phiFactor[m] * (CharacteristicFunc[0, m, TenorIndex] * h[0, param, m, TenorIndex])).Real * weights[m];
                    integrand2[m] = (phiFactor[m] * (CharacteristicFunc[1, m, TenorIndex] * h[1, param, m, TenorIndex])).Real * weights[m];
                }
                // Differentiates the price formula of Get_HestonPrices. The constant 0.5 terms
                // vanish, and S·e^{−qT} times the e^{(q−r)T} factor inside P1 combine to
                // S·e^{−rT}, hence the common discount e^{−rT}/π.
                gradient[param] = Math.Exp(-rf * Tau) / Math.PI * (Spot * integrand1.Sum() - Strike * integrand2.Sum());
            }
            return gradient;
        }

        private static double[,] Matrix_Diff(double[,] Matrix1, double[,] Matrix2)
        {
            double[,] result = new double[Matrix1.GetLength(0), Matrix1.GetLength(1)];
            for (int row = 0; row < Matrix1.GetLength(0); row++)
            {
                for (int col = 0; col < Matrix1.GetLength(1); col++)
                {
                    result[row, col] = Matrix1[row, col] - Matrix2[row, col];
                }
            }
            return result;
        }

        /// <summary>
        /// Square root of the sum of squares over every element.
        /// </summary>
        private static double Get_Norm1(double[,] Matrix)
        {
            double sum = 0;
            for (int row = 0; row < Matrix.GetLength(0); row++)
            {
                for (int col = 0; col < Matrix.GetLength(1); col++)
                {
                    sum += Math.Pow(Matrix[row, col], 2);
                }
            }
            return Math.Sqrt(sum);
        }

        /// <summary>
        /// Divides element by element, so both inputs must have the same shape.
        /// </summary>
        private static double[,] Matrix_ScalarDivide(double[,] Matrix1, double[,] Matrix2)
        {
            double[,] result = new double[Matrix1.GetLength(0), Matrix1.GetLength(1)];
            for (int row = 0; row < Matrix1.GetLength(0); row++)
            {
                for (int col = 0; col < Matrix1.GetLength(1); col++)
                {
                    result[row, col] = Matrix1[row, col] / Matrix2[row, col];
                }
            }
            return result;
        }

        // Heston call prices by Gauss-Laguerre quadrature
        private static double[,] Get_HestonPrices(Complex[,,] CharacteristicFunc, string InputWeights, string InputAbscissa, double[,] Strikes, string InputMats, double Spot, double[] rf, double[] q)
        {
            // Strikes supply the grid shape. CharacteristicFunc must hold values for every
            // abscissa and every maturity index used.
            Complex i = new Complex(0, 1);
            double[] weights = InputWeights.Split(',').Select(s => Convert.ToDouble(s)).ToArray();
            double[] abscissas = InputAbscissa.Split(',').Select(s => Convert.ToDouble(s)).ToArray();
            double[] mats = InputMats.Split(',').Select(s => Convert.ToDouble(s)).ToArray();
            int numAbscissas = InputAbscissa.Split(',').Length;
            double[] integrand1 = new double[numAbscissas];
            double[] integrand2 = new double[numAbscissas];
            Complex[] phiFactor = new Complex[numAbscissas];
            double[,] prices = new double[Strikes.GetLength(0), Strikes.GetLength(1)];
            for (int m = 0; m < mats.Length; m++)
            {
                for (int n = 0; n < Strikes.GetLength(1); n++)
                {
                    for (int o = 0; o < weights.Length; o++)
                    {
                        phiFactor[o] = Complex.Exp(i * (-abscissas[o] * Math.Log(Strikes[m, n] / Spot))) / (i * abscissas[o]);
                        // The factor e^{(q−r)T} divides φ(u − i) by e^{(r−q)T}, the expected
                        // growth of S_T/S.
                        integrand1[o] = (phiFactor[o] * CharacteristicFunc[0, o, m]).Real * weights[o] * Math.Exp((q[m] - rf[m]) * mats[m]);
                        integrand2[o] = (phiFactor[o] * CharacteristicFunc[1, o, m]).Real * weights[o];
                    }
                    // Each probability is 0.5 plus the weighted sum divided by π; the weighted sum
                    // stands in for the integral over (0, ∞).
                    double P1 = 0.5 + integrand1.Sum() / Math.PI;
                    double P2 = 0.5 + integrand2.Sum() / Math.PI;
                    // Example: with S 100, K 110, r = q = 0, P1 0.40 and P2 0.35, the price is 40
                    // − 38.5 = 1.5.
                    prices[m, n] = Spot * Math.Exp(-q[m] * mats[m]) * P1 - Strikes[m, n] * Math.Exp(-rf[m] * mats[m]) * P2;
                }
            }
            return prices;
        }

        /// <summary>
        /// Builds the single Heston characteristic function of the log return for both branches,
        /// every abscissa and every maturity, and keeps the intermediates Get_h needs.
        /// </summary>
        private static HestonCalcs Get_CharacteristicFunc(double[] HestonParam, string InputMats, string InputAbscissas, double[] rf, double[] q)
        {
            Complex i = new Complex(0, 1);
            string[] abscissas = InputAbscissas.Split(',');
            int numAbscissas = abscissas.Length;
            int numMats = InputMats.Split(',').Length;
            Complex[,] u = new Complex[2, numAbscissas];
            double[] T = InputMats.Split(',').Select(s => Convert.ToDouble(s)).ToArray();

            for (int p = 0; p < 2; p++)
            {
                for (int r = 0; r < numAbscissas; r++)
                {
                    if (p == 0)
                    {
                        u[p, r] = (Complex)Convert.ToDouble(abscissas[r]) - i;
                    }
                    else
                    {
                        u[p, r] = Convert.ToDouble(abscissas[r]);
                    }
                }
            }

            HestonCalcs calcs = new HestonCalcs();
            calcs.eta = new Complex[2, numAbscissas];
            calcs.d = new Complex[2, numAbscissas];
            calcs.A1 = new Complex[2, numAbscissas, numMats];
            calcs.A2 = new Complex[2, numAbscissas, numMats];
            calcs.A = new Complex[2, numAbscissas, numMats];
            calcs.D = new Complex[2, numAbscissas, numMats];
            calcs.CharacteristicFunc = new Complex[2, numAbscissas, numMats];

            double v0 = HestonParam[0];
            double theta = HestonParam[1];
            double rho = HestonParam[2];
            double kappa = HestonParam[3];
            double sigma = HestonParam[4];

            for (int p = 0; p < 2; p++)
            {
                for (int r = 0; r < numAbscissas; r++)
                {
                    calcs.eta[p, r] = kappa - i * (sigma * rho * u[p, r]);
                    calcs.d[p, r] = Complex.Sqrt(Complex.Pow(calcs.eta[p, r], 2) + sigma * sigma * (Complex.Pow(u[p, r], 2) + i * u[p, r]));
                    for (int s = 0; s < numMats; s++)
                    {
                        // A1 = (iu + u²)·sinh(dT/2) and A2 = e^{dT/2}·((d + eta) + (d −
                        // eta)·e^{−dT}) / (2v0).
                        calcs.A1[p, r, s] = (i * u[p, r] + Complex.Pow(u[p, r], 2)) * Complex.Sinh(calcs.d[p, r] * (0.5 * T[s]));
                        calcs.A2[p, r, s] = Complex.Exp(calcs.d[p, r] * (T[s] / 2)) * ((calcs.d[p, r] + calcs.eta[p, r]) / (2 * v0) + (calcs.d[p, r] - calcs.eta[p, r]) / (2 * v0) * Complex.Exp(calcs.d[p, r] * (-T[s])));
                        calcs.D[p, r, s] = Complex.Log(calcs.d[p, r] / v0) + kappa * 0.5 * T[s] - Complex.Log(calcs.A2[p, r, s]);
                        calcs.A[p, r, s] = calcs.A1[p, r, s] / calcs.A2[p, r, s];
                        // Exponent: iu(r − q)T − i·κθρT·u/σ − A + (2κθ/σ²)·D, with rates taken per
                        // maturity s, so rf and q need one entry per maturity.
                        calcs.CharacteristicFunc[p, r, s] = Complex.Exp(i * (u[p, r] * ((rf[s] - q[s]) * T[s])) - i * ((kappa * theta * rho * T[s] / sigma) * u[p, r]) - calcs.A[p, r, s] + calcs.D[p, r, s] * (2 * kappa * theta / sigma / sigma));
                    }
                }
            }
            return calcs;
        }

        /// <summary>
        /// Argument order is sigma, spot, strike, time, rate, dividend, unlike the seven-argument
        /// overload further down. Example: sigma 0.2, S = K = 100, T 1 and r = q = 0 give d1 0.1,
        /// d2 −0.1 and a price of about 100·(0.5398 − 0.4602) ≈ 7.97.
        /// </summary>
        public static double BSPrice(double sigma, double Spot, double Strike, double time, double RiskFreeRate, double Dividend)
        {
            double d1 = (Math.Log(Spot / Strike) + (RiskFreeRate - Dividend + sigma * sigma / 2) * time) / (sigma * Math.Sqrt(time));
            double d2 = d1 - sigma * Math.Sqrt(time);
            return Spot * Math.Exp(-1.0 * (Dividend * time)) * CND(d1) - Strike * Math.Exp(-1.0 * RiskFreeRate * time) * CND(d2);
        }

        /// <summary>
        /// Inverts the forward delta: K = F·exp(−N⁻¹(Δ)·σ√T + σ²T/2). Example: S 100, r = q, T 1, σ
        /// 0.2 and Δ 0.5 give N⁻¹(0.5) ≈ 0 and K ≈ 100·e^{0.02} ≈ 102.02.
        /// </summary>
        public static double DeltaToStrike(double Spot, double rf, double q, double T, double sigma, double Delta)
        {
            double SQT = Math.Sqrt(T);
            double Fwd = Spot * Math.Exp((rf - q) * T);
            double Strike;

            if (Delta >= 0)
            {
                Strike = Fwd / Math.Exp((NormalCDFInverse(Delta) - 0.5 * sigma * SQT) * sigma * SQT);
            }
            else
            {
                // A negative delta Δ is turned into 1 + Δ, so −0.25 becomes 0.75. A Δ of 1 or
                // above, or of −1 or below, makes NormalCDFInverse throw.
                Strike = Fwd / Math.Exp((NormalCDFInverse(1 + Delta) - 0.5 * sigma * SQT) * sigma * SQT);
            }
            return Strike;
        }

        // Regression-based starting values (v0, theta, rho, kappa, sigma), clamped to the bounds
        public static double[] EstimateStartingValuesforSLV(double[,] MktIV, double[] Mats, double rf1, string Hi, string Lo)
        {
            // Fixed linear and quadratic formulas in the first five vol columns: v0 from the first
            // maturity, theta from the last, and rho, sigma and kappa averaged over all
            // maturities.
            double[] start = new double[5];
            // Index of the last maturity. An empty surface gives −1, and the first read below
            // throws.
            int last = MktIV.GetLength(0) - 1;
            start[0] = MktIV[0, 0] * -0.005331693 + MktIV[0, 1] * 0.007539145 - 0.029680151 * rf1 + 0.00027573 * Math.Pow(MktIV[0, 0], 2) + Math.Pow(MktIV[0, 1], 2) * -0.00036526;
            start[1] = MktIV[last, 0] * 0.00172707 + MktIV[last, 3] * 0.00224785 + MktIV[last, 4] * -0.001155001 + 0.054920582 * rf1 + -5.39572e-05 * Math.Pow(MktIV[last, 0], 2) + 4.84286e-05 * Math.Pow(MktIV[last, 4], 2);

            start[2] = 0;
            for (int t = 0; t <= last; t++)
            {
                start[2] += MktIV[t, 0] * -0.112899639 + MktIV[t, 1] * 0.208756963 + MktIV[t, 2] * -0.255021393 + MktIV[t, 3] * -0.128567592 + MktIV[t, 4] * 0.313420302;
                start[2] += Math.Pow(MktIV[t, 0], 2) * 0.001625942 + Math.Pow(MktIV[t, 1], 2) * -0.00892297 + Math.Pow(MktIV[t, 2], 2) * 0.005597393 + Math.Pow(MktIV[t, 3], 2) * 0.00880553 + Math.Pow(MktIV[t, 4], 2) * -0.00766674;
            }
            start[2] = start[2] / (last + 1);

            start[4] = 0;
            for (int t = 0; t <= last; t++)
            {
                start[4] += 0.298437791;
                start[4] += MktIV[t, 0] * -0.040496154 + MktIV[t, 1] * 0.066952316 + MktIV[t, 4] * 0.014055997;
                start[4] += Math.Pow(MktIV[t, 0], 2) * 0.009217816 + Math.Pow(MktIV[t, 1], 2) * -0.012492753 + Math.Pow(MktIV[t, 4], 2) * 0.003004595;
                start[4] += Math.Pow(MktIV[t, 0], 2) * -0.007043522 * Mats[t] + Math.Pow(MktIV[t, 1], 2) * 0.009838399 * Mats[t] + Math.Pow(MktIV[t, 4], 2) * -0.002533147 * Mats[t];
            }
            start[4] = start[4] / (last + 1);

            start[3] = 0;
            for (int t = 0; t <= last; t++)
            {
                start[3] += 0.824301006 * Mats[t];
                start[3] += MktIV[t, 0] * 1.093312357 + MktIV[t, 1] * -2.552760316 + MktIV[t, 2] * 1.29862565 + MktIV[t, 3] * 1.24965009 + MktIV[t, 4] * -0.758444395;
                start[3] += Math.Pow(MktIV[t, 0], 2) * 0.009217816 + Math.Pow(MktIV[t, 1], 2) * -0.012492753 + Math.Pow(MktIV[t, 4], 2) * 0.003004595;
                start[3] += Math.Pow(MktIV[t, 0], 2) * -0.076110839 * Mats[t] + Math.Pow(MktIV[t, 1], 2) * 0.102090131 * Mats[t] + Math.Pow(MktIV[t, 3], 2) * -0.035131741 * Mats[t];
            }
            start[3] = start[3] / (last + 1);
            // Kappa adds a multiple of the sigma estimate, so start[4] must be finished before
            // this line.
            start[3] += 6.452493724 * start[4];

            for (int k = 0; k < 5; k++)
            {
                // Clamps each start value into [lo, hi] in the order v0, theta, rho, kappa, sigma;
                // a rho estimate of −1.2, for example, becomes −0.999.
                start[k] = Math.Max(Math.Min(start[k], Convert.ToDouble(Hi.Split(',')[k])), Convert.ToDouble(Lo.Split(',')[k]));
            }
            return start;
        }

        // =========================================================================
        // Double Heston calibration entry point
        // =========================================================================
        public bool Calibration1(ref ADoubleHestonCalibrationRequest ObjDoubleHestonCalibrationRequest, ref ADoubleHestonCalibrationResponse objDoubleHestonCalibrationResponse)
        {
            try
            {
                // Equity branch. The surface is read as in SLVCalibration, and its twelve pillar
                // vols per maturity are priced as calls at strikes derived from twelve deltas.
                if (ObjDoubleHestonCalibrationRequest.assetClass == "EQ" || ObjDoubleHestonCalibrationRequest.assetClass == "EQD")
                {
                    int maxIters = 100;
                    double lowerIV = 0.01;
                    double upperIV = 3;
                    double tolerance = 1e-10;
                    // Loss 2 makes DHObjFunc sum (market − model)² / market over all quotes.
                    int lossFunction = 2;
                    // Same node and weight values as the strings in SLVCalibration, here as
                    // arrays. They must have equal length, because DHPriceGaussLaguerre indexes W
                    // by the position in X.
                    double[] abscissas = { 0.04449, 0.23453, 0.57688, 1.07245, 1.72241, 2.52834, 3.49221, 4.61646, 5.90396, 7.35813, 8.98295, 10.783, 12.7637, 14.93136, 17.29141, 19.85856, 22.62697, 25.62952, 28.87257, 32.31925, 36.13707, 40.12562, 44.48295, 49.30764, 54.21883, 59.99925, 65.90335, 72.72158, 80.17618, 88.73772, 98.82927, 111.75141 };
                    double[] weights = { 0.11418711, 0.26606522, 0.41879314, 0.57253285, 0.72764879, 0.88453672, 1.04361888, 1.20534927, 1.37022134, 1.53877726, 1.71161935, 1.88942406, 2.07295934, 2.26310663, 2.46088907, 2.66750813, 2.88439209, 3.11326133, 3.35621769, 3.61586986, 3.89551304, 4.1993941, 4.53311498, 4.90427029, 5.32350097, 5.80633321, 6.37661467, 7.07352658, 7.96769351, 9.20504033, 11.16301309, 15.39018042 };
                    string assetList = ObjDoubleHestonCalibrationRequest.assetList;
                    DatabaseFunctions dbFunctions = new DatabaseFunctions();
                    DataTable volTable = dbFunctions.GetAAPLVol(assetList);

                    List<double> maturityDays = new List<double>();
                    double[] mats = new double[volTable.Rows.Count];
                    for (int row = 0; row < volTable.Rows.Count; row++)
                    {
                        maturityDays.Add(Convert.ToDouble(volTable.Rows[row]["MaturityDays"]));
                        mats[row] = maturityDays[row] / TradingDayBasis;
                    }

                    double[,] mktIV = new double[maturityDays.Count, 12];
                    int tenor = 0;
                    int rowIndex = 0;
                    // Same row-by-row copy as in SLVCalibration: row k always matches tenor k.
                    while (tenor < maturityDays.Count)
                    {
                        if (maturityDays[tenor] == Convert.ToDouble(volTable.Rows[rowIndex]["MaturityDays"]))
                        {
                            for (int pillar = 0; pillar < 12; pillar++)
                            {
                                mktIV[tenor, pillar] = Convert.ToDouble(volTable.Rows[rowIndex]["Vol_Pillar" + (pillar + 1)]);
                            }
                            tenor++;
                        }
                        rowIndex++;
                    }

                    // Every quote is flagged "C", so both market and model prices are calls.
                    string[,] putCall = new string[mktIV.GetLength(0), mktIV.GetLength(1)];
                    for (int m = 0; m < mktIV.GetLength(0); m++)
                    {
                        for (int n = 0; n < mktIV.GetLength(1); n++)
                        {
                            putCall[m, n] = "C";
                        }
                    }

                    string divRates = "";
                    string rates = "";
                    dbFunctions.IrDataFetch(ObjDoubleHestonCalibrationRequest.CurrencyStr, maturityDays, ref divRates, ref rates);

                    // One delta per pillar column, stepping from 0.9 down to 0.1; column n of the
                    // surface is converted with deltas[n].
                    double[] deltas = { 0.9, 0.8272, 0.7545, 0.6818, 0.609, 0.5363, 0.4636, 0.3909, 0.3181, 0.2454, 0.1727, 0.1 };
                    double minBound = 0.001;
                    // Bounds per slot, in the order kappa, theta, sigma, v0, rho for each of the
                    // two variance components; for example, kappa lies in (0.001, 20) and rho in
                    // (−0.999, 0.999). DHObjFunc treats the boundary values themselves as out of
                    // bounds.
                    double[] lb = { minBound, minBound, minBound, minBound, -0.999, minBound, minBound, minBound, minBound, -0.999 };
                    double[] ub = { 20, 2, 2, 3, 0.999, 20, 2, 2, 3, 0.999 };

                    DEParam deSettings = new DEParam();
                    deSettings.ub = ub;
                    deSettings.lb = lb;
                    // Population size and generation count come from the request.
                    // DoubleHestonDESeeded needs at least four members to draw three distinct
                    // donors.
                    deSettings.NumberOfGenerations = ObjDoubleHestonCalibrationRequest.NumbersOfGeneration;
                    deSettings.NumberOfPopulation = ObjDoubleHestonCalibrationRequest.NumbersOfPopulation;
                    // threshold is the differential weight F in x_r1 + F·(x_r2 − x_r3), and CR is
                    // the probability that a coordinate takes the mutated value.
                    deSettings.threshold = 0.5;
                    deSettings.CR = 0.8;

                    Opset settings = new Opset();
                    settings.S = ObjDoubleHestonCalibrationRequest.Spot;
                    // trap 1 selects the decaying-exponential form in DoubleHestonProb.
                    settings.trap = 1;
                    settings.optionType = putCall;
                    settings.r = new double[mats.Length];
                    settings.q = new double[mats.Length];
                    double[,] strikes = new double[mats.Length, deltas.Length];
                    double[,] mktPrices = new double[mktIV.GetLength(0), mktIV.GetLength(1)];
                    for (int t = 0; t < mats.Length; t++)
                    {
                        // Read by position per maturity, as in SLVCalibration.
                        settings.r[t] = Convert.ToDouble(rates.Split(',')[t]);
                        settings.q[t] = Convert.ToDouble(divRates.Split(',')[t]);
                    }
                    for (int m = 0; m < mktIV.GetLength(0); m++)
                    {
                        for (int n = 0; n < mktIV.GetLength(1); n++)
                        {
                            // Vols are in percent and divided by 100. Deltas below 0.5 put the
                            // strike above the forward; for example, Δ 0.1 at σ 0.2 and T 1 gives
                            // about F·e^{0.2563 + 0.02} ≈ 1.32·F.
                            strikes[m, n] = Delta2Strike(settings.S, settings.r[m], settings.q[m], mats[m], mktIV[m, n] / 100, deltas[n]);
                            // Seven-argument BSPrice with the vol second-to-last. These are the
                            // market call prices the loss function compares model prices against.
                            mktPrices[m, n] = BSPrice(settings.S, strikes[m, n], mats[m], settings.r[m], settings.q[m], mktIV[m, n] / 100, putCall[m, n]);
                        }
                    }
                    settings.K = strikes;
                    settings.T = mats;

                    MktData mktData = new MktData();
                    mktData.MktIV = mktIV;
                    mktData.MktPrice = mktPrices;
                    mktData.K = strikes;
                    mktData.T = mats;
                    mktData.PutCall = putCall;

                    // Runs the seeded evolution. The result comes back clamped into the bounds and
                    // unpacked in DHParam order.
                    DHParam result = DoubleHestonDESeeded(deSettings, settings, mktData, lossFunction, lowerIV, upperIV, tolerance, maxIters, abscissas, weights);
                    // The response gets space-separated values with a leading space, and the
                    // database gets the same ten values comma-separated. The order is kappa,
                    // theta, sigma, v0, rho for component 1, then the same for component 2.
                    objDoubleHestonCalibrationResponse.DoubleHestonCalibratedParams = " " + result.kappa1.ToString() + " " + result.theta1.ToString() + " " + result.sigma1.ToString() + " " + result.v01.ToString() + " " + result.rho1.ToString() + " " + result.kappa2.ToString() + " " + result.theta2.ToString() + " " + result.sigma2.ToString() + " " + result.v02.ToString() + " " + result.rho2.ToString();
                    string paramsCsv = result.kappa1.ToString() + "," + result.theta1.ToString() + "," + result.sigma1.ToString() + "," + result.v01.ToString() + "," + result.rho1.ToString() + "," + result.kappa2.ToString() + "," + result.theta2.ToString() + "," + result.sigma2.ToString() + "," + result.v02.ToString() + "," + result.rho2.ToString();
                    DatabaseFunctions dbInsert = new DatabaseFunctions();
                    // Equity results go through the EQ insert with tag "DH", and its result is
                    // returned.
                    return dbInsert.InsertDoubleHestonParamsEQ(assetList, paramsCsv, "DH");
                }

                // FX branch: five columns built from ATM plus delta offsets as in SLVCalibration,
                // with calls throughout and the same bounds and evolution settings as the equity
                // branch.
                if (ObjDoubleHestonCalibrationRequest.assetClass == "FX" || ObjDoubleHestonCalibrationRequest.assetClass == "FXD")
                {
                    int maxIters = 100;
                    double lowerIV = 0.01;
                    double upperIV = 3;
                    double tolerance = 1e-10;
                    int lossFunction = 2;
                    double[] abscissas = { 0.04449, 0.23453, 0.57688, 1.07245, 1.72241, 2.52834, 3.49221, 4.61646, 5.90396, 7.35813, 8.98295, 10.783, 12.7637, 14.93136, 17.29141, 19.85856, 22.62697, 25.62952, 28.87257, 32.31925, 36.13707, 40.12562, 44.48295, 49.30764, 54.21883, 59.99925, 65.90335, 72.72158, 80.17618, 88.73772, 98.82927, 111.75141 };
                    double[] weights = { 0.11418711, 0.26606522, 0.41879314, 0.57253285, 0.72764879, 0.88453672, 1.04361888, 1.20534927, 1.37022134, 1.53877726, 1.71161935, 1.88942406, 2.07295934, 2.26310663, 2.46088907, 2.66750813, 2.88439209, 3.11326133, 3.35621769, 3.61586986, 3.89551304, 4.1993941, 4.53311498, 4.90427029, 5.32350097, 5.80633321, 6.37661467, 7.07352658, 7.96769351, 9.20504033, 11.16301309, 15.39018042 };
                    string assetList = ObjDoubleHestonCalibrationRequest.assetList;
                    DatabaseFunctions dbFunctions = new DatabaseFunctions();
                    DataTable volTable = dbFunctions.VolData(assetList);

                    List<double> maturityDays = new List<double>();
                    double[] mats = new double[volTable.Rows.Count];
                    for (int row = 0; row < volTable.Rows.Count; row++)
                    {
                        maturityDays.Add(Convert.ToDouble(volTable.Rows[row]["Maturity"]));
                        mats[row] = maturityDays[row] / TradingDayBasis;
                    }

                    double[,] mktIV = new double[maturityDays.Count, 5];
                    int tenor = 0;
                    int rowIndex = 0;
                    while (tenor < maturityDays.Count)
                    {
                        DataRow volRow = volTable.Rows[rowIndex];
                        if (maturityDays[tenor] == Convert.ToDouble(volRow["Maturity"]))
                        {
                            mktIV[tenor, 0] = Convert.ToDouble(volRow["s10DC"]) + Convert.ToDouble(volRow["ATM"]);
                            mktIV[tenor, 1] = Convert.ToDouble(volRow["s25DC"]) + Convert.ToDouble(volRow["ATM"]);
                            mktIV[tenor, 2] = Convert.ToDouble(volRow["ATM"]);
                            mktIV[tenor, 3] = Convert.ToDouble(volRow["s25DP"]) + Convert.ToDouble(volRow["ATM"]);
                            mktIV[tenor, 4] = Convert.ToDouble(volRow["s10DP"]) + Convert.ToDouble(volRow["ATM"]);
                            tenor++;
                        }
                        rowIndex++;
                    }

                    string[,] putCall = new string[mktIV.GetLength(0), mktIV.GetLength(1)];
                    for (int m = 0; m < mktIV.GetLength(0); m++)
                    {
                        for (int n = 0; n < mktIV.GetLength(1); n++)
                        {
                            putCall[m, n] = "C";
                        }
                    }

                    string divRates = "";
                    string rates = "";
                    // Rates in this branch are keyed by the asset list.
                    dbFunctions.IrDataFetch(assetList, maturityDays, ref divRates, ref rates);

                    // Column n uses deltas[n], so column 0 (ATM plus s10DC) is converted at 0.9
                    // and column 4 (ATM plus s10DP) at 0.1.
                    double[] deltas = { 0.9, 0.75, 0.5, 0.25, 0.1 };
                    double minBound = 0.001;
                    double[] lb = { minBound, minBound, minBound, minBound, -0.999, minBound, minBound, minBound, minBound, -0.999 };
                    double[] ub = { 20, 2, 2, 3, 0.999, 20, 2, 2, 3, 0.999 };

                    DEParam deSettings = new DEParam();
                    deSettings.ub = ub;
                    deSettings.lb = lb;
                    deSettings.NumberOfGenerations = ObjDoubleHestonCalibrationRequest.NumbersOfGeneration;
                    deSettings.NumberOfPopulation = ObjDoubleHestonCalibrationRequest.NumbersOfPopulation;
                    deSettings.threshold = 0.5;
                    deSettings.CR = 0.8;

                    Opset settings = new Opset();
                    settings.S = ObjDoubleHestonCalibrationRequest.Spot;
                    settings.trap = 1;
                    settings.optionType = putCall;
                    settings.r = new double[mats.Length];
                    settings.q = new double[mats.Length];
                    double[,] strikes = new double[mats.Length, deltas.Length];
                    double[,] mktPrices = new double[mktIV.GetLength(0), mktIV.GetLength(1)];
                    for (int t = 0; t < mats.Length; t++)
                    {
                        settings.r[t] = Convert.ToDouble(rates.Split(',')[t]);
                        settings.q[t] = Convert.ToDouble(divRates.Split(',')[t]);
                    }
                    for (int m = 0; m < mktIV.GetLength(0); m++)
                    {
                        for (int n = 0; n < mktIV.GetLength(1); n++)
                        {
                            strikes[m, n] = Delta2Strike(settings.S, settings.r[m], settings.q[m], mats[m], mktIV[m, n] / 100, deltas[n]);
                            mktPrices[m, n] = BSPrice(settings.S, strikes[m, n], mats[m], settings.r[m], settings.q[m], mktIV[m, n] / 100, putCall[m, n]);
                        }
                    }
                    settings.K = strikes;
                    settings.T = mats;

                    MktData mktData = new MktData();
                    mktData.MktIV = mktIV;
                    mktData.MktPrice = mktPrices;
                    mktData.K = strikes;
                    mktData.T = mats;
                    mktData.PutCall = putCall;

                    DHParam result = DoubleHestonDESeeded(deSettings, settings, mktData, lossFunction, lowerIV, upperIV, tolerance, maxIters, abscissas, weights);
                    objDoubleHestonCalibrationResponse.DoubleHestonCalibratedParams = " " + result.kappa1.ToString() + " " + result.theta1.ToString() + " " + result.sigma1.ToString() + " " + result.v01.ToString() + " " + result.rho1.ToString() + " " + result.kappa2.ToString() + " " + result.theta2.ToString() + " " + result.sigma2.ToString() + " " + result.v02.ToString() + " " + result.rho2.ToString();
                    string paramsCsv = result.kappa1.ToString() + "," + result.theta1.ToString() + "," + result.sigma1.ToString() + "," + result.v01.ToString() + "," + result.rho1.ToString() + "," + result.kappa2.ToString() + "," + result.theta2.ToString() + "," + result.sigma2.ToString() + "," + result.v02.ToString() + "," + result.rho2.ToString();
                    DatabaseFunctions dbInsert = new DatabaseFunctions();
                    // FX results go through InsertDoubleHestonParams with tag "DH".
                    return dbInsert.InsertDoubleHestonParams(assetList, paramsCsv, "DH");
                }
                // Any other asset class stores nothing and returns false.
                return false;
            }
            catch (Exception er)
            {
                // Unlike SLVCalibration, failures here are logged with the full exception text
                // before returning false.
                olog.LogErrorMessage("Error in double heston calibration method" + er.ToString());
                return false;
            }
        }

        // =========================================================================
        // Differential Evolution (DE) Calibration with a fixed random seed
        // =========================================================================
        public static DHParam DoubleHestonDESeeded(
            DEParam DEsettings, Opset settings, MktData data, int lossfunction, 
            double a, double b, double tolerance, int MaxIters, double[] X, double[] W)
        {
            // Vectors have ten slots in DHParam order: kappa1, theta1, sigma1, v01, rho1, then the
            // same for component 2. lb and ub therefore need ten entries.
            double[] ub = DEsettings.ub;
            double[] lb = DEsettings.lb;
            double CR = DEsettings.CR;

            double ub1 = ub[0], lb1 = lb[0];
            double ub2 = ub[1], lb2 = lb[1];
            double ub3 = ub[2], lb3 = lb[2];
            double ub4 = ub[3], lb4 = lb[3];
            double ub5 = ub[4], lb5 = lb[4];
            double ub6 = ub[5], lb6 = lb[5];
            double ub7 = ub[6], lb7 = lb[6];
            double ub8 = ub[7], lb8 = lb[7];
            double ub9 = ub[8], lb9 = lb[8];
            double ub10 = ub[9], lb10 = lb[9];

            // NP must be at least 4 so that three donors distinct from the target exist; with
            // fewer members the donor loop below never finishes.
            int NP = DEsettings.NumberOfPopulation;
            int MaxGen = DEsettings.NumberOfGenerations;
            double threshold = DEsettings.threshold;

            // Step 1: Initialize Population with uniform distribution inside bounds limits
            double[,] DParam = new double[10, NP];
            // Local generator with seed 1. The initial population, crossover draws, donor indices
            // and CRind all come from it, so the same inputs give the same result on the same
            // runtime, and the shared static generators are not touched.
            var rand = new Random(1);
            for (int I = 0; I <= NP - 1; I++)
            {
                // Uniform in [lb, ub) per slot; for example, kappa1 = 0.001 + 19.999·u.
                DParam[0, I] = lb1 + (ub1 - lb1) * rand.NextDouble();
                DParam[1, I] = lb2 + (ub2 - lb2) * rand.NextDouble();
                DParam[2, I] = lb3 + (ub3 - lb3) * rand.NextDouble();
                DParam[3, I] = lb4 + (ub4 - lb4) * rand.NextDouble();
                DParam[4, I] = lb5 + (ub5 - lb5) * rand.NextDouble();
                DParam[5, I] = lb6 + (ub6 - lb6) * rand.NextDouble();
                DParam[6, I] = lb7 + (ub7 - lb7) * rand.NextDouble();
                DParam[7, I] = lb8 + (ub8 - lb8) * rand.NextDouble();
                DParam[8, I] = lb9 + (ub9 - lb9) * rand.NextDouble();
                DParam[9, I] = lb10 + (ub10 - lb10) * rand.NextDouble();
            }

            // Step 2: Run Differential Evolution iterations to minimize cost metric
            double[,,] R = new double[10, NP, MaxGen];
            // All crossover draws are made up front, one per slot, member and generation. Retries
            // for the same member and generation reuse this mask, while donors and CRind are
            // redrawn.
            for (int K = 0; K < MaxGen; K++)
            {
                for (int I2 = 0; I2 < NP; I2++)
                {
                    for (int J = 0; J < 10; J++)
                    {
                        R[J, I2, K] = rand.NextDouble();
                    }
                }
            }

            double[] PartDParam = new double[10];
            double[] X_r1 = new double[10];
            double[] X_r2 = new double[10];
            double[] X_r3 = new double[10];

            for (int k = 0; k < MaxGen; k++)
            {
                for (int i = 0; i < NP; i++)
                {
                    // Copy of the target vector. DParam column i is only overwritten if the trial
                    // wins.
                    for (int j = 0; j < 10; j++) PartDParam[j] = DParam[j, i];

                    int[] Df;
                    double[] Param;
                    int[] BOXind;

                    // Generate three distinct sub-population indices
                    do
                    {
                        // −1 marks empty slots so that Contains only matches real picks;
                        // rand.Next(NP) draws from 0 to NP − 1.
                        Df = new int[3] { -1, -1, -1 };
                        int dfIdx = 0;
                        while (dfIdx < 3)
                        {
                            int ind = rand.Next(NP);
                            if (ind != i && !Df.Contains(ind))
                            {
                                Df[dfIdx] = ind;
                                dfIdx++;
                            }
                        }
                        for (int pj = 0; pj < 10; pj++)
                        {
                            X_r1[pj] = DParam[pj, Df[0]];
                            X_r2[pj] = DParam[pj, Df[1]];
                            X_r3[pj] = DParam[pj, Df[2]];
                        }

                        // One slot chosen at random always takes the mutated value, so a trial
                        // never equals its target, even when no draw in R is at or below CR.
                        int CRind = rand.Next(10);
                        Param = new double[10];
                        for (int pk = 0; pk < 10; pk++)
                        {
                            if (R[pk, i, k] <= CR || pk == CRind)
                            {
                                // Example: x_r1 1.0, x_r2 1.6 and x_r3 1.2 with F 0.5 give 1.0 +
                                // 0.5·0.4 = 1.2.
                                Param[pk] = X_r1[pk] + threshold * (X_r2[pk] - X_r3[pk]);
                            }
                            else
                            {
                                Param[pk] = PartDParam[pk];
                            }
                        }

                        BOXind = new int[10];
                        for (int pl = 0; pl < 10; pl++)
                        {
                            // Any slot on or outside its bound rejects the whole trial. The
                            // do-while then redraws until every slot lies strictly inside (lb,
                            // ub).
                            if (Param[pl] <= lb[pl] || Param[pl] >= ub[pl]) BOXind[pl] = 1;
                        }
                        // Retry if boundaries are violated
                    } while (BOXind.Sum() > 0);

                    // Selection: keep the trial vector if it improves the objective
                    double currentVal = DHObjFunc(PartDParam, settings, data, X, W, lossfunction, lb, ub);
                    // Greedy selection: the target's objective is recomputed each time, and a tie
                    // keeps the target.
                    if (DHObjFunc(Param, settings, data, X, W, lossfunction, lb, ub) < currentVal)
                    {
                        for (int j = 0; j < 10; j++) DParam[j, i] = Param[j];
                    }
                }
            }

            // Select minimum solution from parameter matrix population columns
            double[] fvl = new double[NP];
            double[] arg4 = new double[10];
            for (int I = 0; I <= NP - 1; I++)
            {
                for (int J = 0; J < 10; J++)
                {
                    arg4[J] = DParam[J, I];
                }
                // After the last generation every member is rescored. The lowest value wins, and
                // on a tie the first such member wins.
                fvl[I] = DHObjFunc(arg4, settings, data, X, W, lossfunction, lb, ub);
            }
            double minfv = fvl[0];
            int Ind = 0;
            for (int I = 0; I <= NP - 1; I++)
            {
                if (fvl[I] < minfv)
                {
                    minfv = fvl[I];
                    Ind = I;
                }
            }

            DHParam result = new DHParam();
            for (int i = 0; i < 10; i++)
            {
                // Clamping the winner into [lb, ub] leaves values already inside unchanged.
                DParam[i, Ind] = Math.Max(Math.Min(DParam[i, Ind], Convert.ToDouble(ub[i])), Convert.ToDouble(lb[i]));
            }
            result.kappa1 = DParam[0, Ind];
            result.theta1 = DParam[1, Ind];
            result.sigma1 = DParam[2, Ind];
            result.v01 = DParam[3, Ind];
            result.rho1 = DParam[4, Ind];
            result.kappa2 = DParam[5, Ind];
            result.theta2 = DParam[6, Ind];
            result.sigma2 = DParam[7, Ind];
            result.v02 = DParam[8, Ind];
            result.rho2 = DParam[9, Ind];
            return result;
        }

        /// <summary>
        /// Same evolution as DoubleHestonDESeeded, but every draw comes from the shared unseeded
        /// generators through RandomNum and RandomPerm, so results vary from run to run.
        /// </summary>
        public static DHParam DoubleHestonDE(
            DEParam DEsettings, Opset settings, MktData data, int lossfunction, 
            double a, double b, double tolerance, int MaxIters, double[] X, double[] W)
        {
            double[] ub = DEsettings.ub;
            double[] lb = DEsettings.lb;
            double CR = DEsettings.CR;

            double ub1 = ub[0], lb1 = lb[0];
            double ub2 = ub[1], lb2 = lb[1];
            double ub3 = ub[2], lb3 = lb[2];
            double ub4 = ub[3], lb4 = lb[3];
            double ub5 = ub[4], lb5 = lb[4];
            double ub6 = ub[5], lb6 = lb[5];
            double ub7 = ub[6], lb7 = lb[6];
            double ub8 = ub[7], lb8 = lb[7];
            double ub9 = ub[8], lb9 = lb[8];
            double ub10 = ub[9], lb10 = lb[9];

            int NP = DEsettings.NumberOfPopulation;
            int MaxGen = DEsettings.NumberOfGenerations;
            double threshold = DEsettings.threshold;

            double[,] DParam = new double[10, NP];
            for (int I = 0; I <= NP - 1; I++)
            {
                DParam[0, I] = lb1 + (ub1 - lb1) * RandomNum(0.0, 1.0);
                DParam[1, I] = lb2 + (ub2 - lb2) * RandomNum(0.0, 1.0);
                DParam[2, I] = lb3 + (ub3 - lb3) * RandomNum(0.0, 1.0);
                DParam[3, I] = lb4 + (ub4 - lb4) * RandomNum(0.0, 1.0);
                DParam[4, I] = lb5 + (ub5 - lb5) * RandomNum(0.0, 1.0);
                DParam[5, I] = lb6 + (ub6 - lb6) * RandomNum(0.0, 1.0);
                DParam[6, I] = lb7 + (ub7 - lb7) * RandomNum(0.0, 1.0);
                DParam[7, I] = lb8 + (ub8 - lb8) * RandomNum(0.0, 1.0);
                DParam[8, I] = lb9 + (ub9 - lb9) * RandomNum(0.0, 1.0);
                DParam[9, I] = lb10 + (ub10 - lb10) * RandomNum(0.0, 1.0);
            }

            double[,,] R = new double[10, NP, MaxGen];
            for (int K = 0; K < MaxGen; K++)
            {
                for (int I = 0; I < NP; I++)
                {
                    for (int J = 0; J < 10; J++)
                    {
                        R[J, I, K] = RandomNum(0.0, 1.0);
                    }
                }
            }

            double[] PartDParam = new double[10];
            double[] X_r1 = new double[10];
            double[] X_r2 = new double[10];
            double[] X_r3 = new double[10];

            for (int k = 0; k < MaxGen; k++)
            {
                for (int i = 0; i < NP; i++)
                {
                    for (int j = 0; j < 10; j++) PartDParam[j] = DParam[j, i];

                    double[] Param;
                    int[] BOXind;

                    do
                    {
                        // Donors: shuffle 0 to NP − 1, drop the entry at position i of the
                        // shuffle, and take the first three remaining entries.
                        int[] Comp = new int[NP];
                        for (int jj = 0; jj <= NP - 1; jj++) Comp[jj] = jj;
                        // Create random permutation for sub-populations to combine
                        int[] Df = RemoveIndex(RandomPerm(Comp), i);
                        int[] Ind_vals = new int[3];
                        for (int idx = 0; idx <= 2; idx++) Ind_vals[idx] = Df[idx];

                        for (int pj = 0; pj < 10; pj++)
                        {
                            X_r1[pj] = DParam[pj, Ind_vals[0]];
                            X_r2[pj] = DParam[pj, Ind_vals[1]];
                            X_r3[pj] = DParam[pj, Ind_vals[2]];
                        }

                        // RandomPerm reads only the array's length, so this yields a shuffle of 0
                        // to 9, and CRind is a slot index from 0 to 9.
                        int[] As = RandomPerm(new int[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 });
                        int CRind = As[0];
                        Param = new double[10];
                        for (int pk = 0; pk < 10; pk++)
                        {
                            if (R[pk, i, k] <= CR || pk == CRind)
                            {
                                Param[pk] = X_r1[pk] + threshold * (X_r2[pk] - X_r3[pk]);
                            }
                            else
                            {
                                Param[pk] = PartDParam[pk];
                            }
                        }

                        BOXind = new int[10];
                        for (int pl = 0; pl < 10; pl++)
                        {
                            // Same strict-interior test and redraw as in the seeded version.
                            if (Param[pl] <= lb[pl] || Param[pl] >= ub[pl]) BOXind[pl] = 1;
                        }
                    } while (BOXind.Sum() > 0);

                    // Selection: keep the trial vector if it improves the objective
                    double currentVal = DHObjFunc(PartDParam, settings, data, X, W, lossfunction, lb, ub);
                    if (DHObjFunc(Param, settings, data, X, W, lossfunction, lb, ub) < currentVal)
                    {
                        for (int j = 0; j < 10; j++) DParam[j, i] = Param[j];
                    }
                }
            }

            // Select minimum solution from parameter matrix population columns
            double[] evals = new double[NP];
            double[] arg = new double[10];
            for (int I = 0; I <= NP - 1; I++)
            {
                for (int J = 0; J < 10; J++) arg[J] = DParam[J, I];
                evals[I] = DHObjFunc(arg, settings, data, X, W, lossfunction, lb, ub);
            }
            double minfv = evals[0];
            int Ind = 0;
            for (int I = 0; I <= NP - 1; I++)
            {
                if (evals[I] < minfv)
                {
                    minfv = evals[I];
                    Ind = I;
                }
            }

            DHParam DHP = new DHParam();
            for (int i = 0; i < 10; i++)
            {
                DParam[i, Ind] = Math.Max(Math.Min(DParam[i, Ind], Convert.ToDouble(ub[i])), Convert.ToDouble(lb[i]));
            }
            DHP.kappa1 = DParam[0, Ind];
            DHP.theta1 = DParam[1, Ind];
            DHP.sigma1 = DParam[2, Ind];
            DHP.v01 = DParam[3, Ind];
            DHP.rho1 = DParam[4, Ind];
            DHP.kappa2 = DParam[5, Ind];
            DHP.theta2 = DParam[6, Ind];
            DHP.sigma2 = DParam[7, Ind];
            DHP.v02 = DParam[8, Ind];
            DHP.rho2 = DParam[9, Ind];
            return DHP;
        }

        /// <summary>
        /// Returns a copy one element shorter, without the element at the given position (not the
        /// element with the given value). Example: {7, 3, 9, 1} with position 1 gives {7, 9, 1}.
        /// </summary>
        public static int[] RemoveIndex(int[] a, int position)
        {
            int n = a.Length;
            int[] result = new int[n - 1];
            if (position == 0)
            {
                for (int k = 1; k <= n - 1; k++)
                {
                    result[k - 1] = a[k];
                }
            }
            else if (position == n - 1)
            {
                for (int k = 0; k <= n - 2; k++)
                {
                    result[k] = a[k];
                }
            }
            else
            {
                for (int k = 0; k <= position - 1; k++)
                {
                    result[k] = a[k];
                }
                for (int k = position; k <= n - 2; k++)
                {
                    result[k] = a[k + 1];
                }
            }
            return result;
        }

        // Returns a random permutation of the indices 0..a.Length-1
        public static int[] RandomPerm(int[] a)
        {
            // Each position gets a random key from 0 to 99, and positions are sorted by key.
            // Array.Sort is not stable, so positions with equal keys end in no fixed order. Only
            // a.Length is read, never a's values.
            int n = a.Length;
            int[][] keys = new int[n][];
            for (int k = 0; k <= n - 1; k++)
            {
                keys[k] = new int[2];
            }
            for (int k = 0; k <= n - 1; k++)
            {
                keys[k][0] = RandomInt(0, 100);
                keys[k][1] = k;
            }
            int column = 0;
            Array.Sort(keys, (w1, w2) => ((IComparable)w1[column]).CompareTo(w2[column]));
            int[] perm = new int[n];
            for (int k = 0; k <= n - 1; k++)
            {
                perm[k] = keys[k][1];
            }
            return perm;
        }

        /// <summary>
        /// One rate and one dividend yield apply to every maturity; each cell is solved
        /// independently by Get_ImpliedVol.
        /// </summary>
        private static double[,] Get_ImpliedVol_Surface(double[,] CallPrices, double Spot, double rf, double q, double[] TenorInYear, double[,] Strikes)
        {
            double[,] surface = new double[CallPrices.GetLength(0), CallPrices.GetLength(1)];
            for (int m = 0; m < CallPrices.GetLength(0); m++)
            {
                for (int n = 0; n < CallPrices.GetLength(1); n++)
                {
                    surface[m, n] = Get_ImpliedVol(CallPrices[m, n], Spot, rf, q, Convert.ToDouble(TenorInYear[m]), Strikes[m, n]);
                }
            }
            return surface;
        }

        // Newton iteration with a capped step for the implied volatility
        private static double Get_ImpliedVol(double Call_Price, double Spot, double rf, double q, double Maturity, double Strike)
        {
            // Starts at 1% vol. Each pass reprices, estimates vega from a 1% relative bump, and
            // moves the vol by (target − price)/vega, capped at ±maxStep and never below 0.0001.
            double vol = 0.01;
            double bump = 0.01;
            double maxStep = 0.1;
            int counter = 10;
            double price;
            do
            {
                // counter starts at 10, and counter / 10 is integer division. maxStep therefore
                // stays 0.1 for counters 10 to 19, is halved on every pass from 20 to 29, is
                // divided by 3 on every pass from 30 to 39, and so on.
                maxStep /= counter / 10;
                price = BSPrice(Spot, Strike, Maturity, rf, q, vol, optionType);
                // Forward difference: (BS(1.01·vol) − BS(vol)) / (0.01·vol).
                double vega = (BSPrice(Spot, Strike, Maturity, rf, q, vol * (1 + bump), optionType) - price) / (bump * vol);
                vol = Math.Max(Math.Min((Call_Price - price) / vega, maxStep), -maxStep) + vol;
                vol = Math.Max(vol, 0.0001);
                // Stops once the price error is at most 1e-5, or after 390 passes when counter
                // reaches 400; the last vol is returned either way.
                counter++;
            } while (Math.Abs(Call_Price - price) > 1e-05 && counter < 400);
            return vol;
        }

        // =========================================================================
        // Nelder-Mead Simplex Search Method Routine
        // =========================================================================
        public static double[] NelderMead(
            Objfun f, int N, double NumIters, int MaxIters, 
            double Tolerance, double[,] x, Opset settings, 
            MktData data, double[] X, double[] W, int LossFunction, double[] lb, double[] ub)
        {
            // Vertices are the N + 1 columns of x, each an N-vector. x is overwritten in place, so
            // the caller's array ends up holding the final simplex.
            int column;
            // xval pairs each vertex's objective value with its column index, so sorting by value
            // keeps track of which vertex each value belongs to.
            double[][] xval = new double[N + 1][];
            for (int i = 0; i <= N; i++) xval[i] = new double[2];

            double[] imin;
            double minf;

            while (true)
            {
                // NumIters continues from the value passed in and is returned in the last slot of
                // the result.
                NumIters = NumIters + 1.0;

                // Calculate objective function values for each step
                for (int i = 0; i <= N; i++)
                {
                    double[] arg4 = new double[N];
                    for (int j = 0; j <= N - 1; j++)
                    {
                        arg4[j] = x[j, i];
                        // Get objective value
                        xval[i][0] = f(arg4, settings, data, X, W, LossFunction, lb, ub);
                        // When the inner loop finishes, xval[i] holds the value of the full vertex
                        // i together with its index.
                        xval[i][1] = i;
                    }
                }

                // Sort function values evaluation
                column = 0;
                // Sorts ascending by value. Array.Sort is not stable, so equal values keep no
                // fixed order.
                Array.Sort(xval, (w1, w2) => ((IComparable)w1[column]).CompareTo(w2[column]));

                // dt holds the vertices reordered from best to worst: column 0 is the best, column
                // N − 1 the second worst, and column N the worst.
                double[,] dt = new double[N, N + 1];
                for (int j = 0; j <= N; j++)
                {
                    for (int i = 0; i <= N - 1; i++)
                    {
                        dt[i, j] = x[i, Convert.ToInt32(xval[j][1])];
                    }
                }

                // Get min and max points
                imin = new double[N];
                // minf, maxf and maxfmax are the values at the best, second-worst and worst
                // vertices, obtained here by calling f again.
                for (int i = 0; i <= N - 1; i++) imin[i] = dt[i, 0];
                minf = f(imin, settings, data, X, W, LossFunction, lb, ub);

                double[] imax = new double[N];
                for (int i = 0; i <= N - 1; i++) imax[i] = dt[i, N - 1];
                double maxf = f(imax, settings, data, X, W, LossFunction, lb, ub);

                double[] imaxmax = new double[N];
                for (int i = 0; i <= N - 1; i++) imaxmax[i] = dt[i, N];
                double maxfmax = f(imaxmax, settings, data, X, W, LossFunction, lb, ub);

                // mi holds the best N vertices, and VMean averages each coordinate over them to
                // give the centroid.
                double[,] mi = new double[N, N];
                for (int j = 0; j <= N - 1; j++)
                {
                    for (int i = 0; i <= N - 1; i++)
                    {
                        mi[i, j] = dt[i, j];
                    }
                }

                // Centroid
                double[] mean = new double[N];
                mean = VMean(mi, N);
                double meanVal = f(mean, settings, data, X, W, LossFunction, lb, ub);

                double[] ref_pt = new double[N];
                // Reflection through the centroid: 2c − worst.
                ref_pt = VSub(VAdd(mean, mean), imaxmax); // reflect
                double refval = f(ref_pt, settings, data, X, W, LossFunction, lb, ub);

                double[] exp_pt = new double[N];
                // Expansion beyond the reflection: 2r − c.
                exp_pt = VSub(VAdd(ref_pt, ref_pt), mean); // expand
                double expval = f(exp_pt, settings, data, X, W, LossFunction, lb, ub);

                double[] con1_pt = new double[N];
                // Outside contraction, halfway between the reflection and the centroid.
                con1_pt = VAdd(VMult(ref_pt, 0.5), VMult(mean, 0.5)); // contract
                double con1val = f(con1_pt, settings, data, X, W, LossFunction, lb, ub);

                double[] con2_pt = new double[N];
                // Inside contraction, halfway between the centroid and the worst vertex.
                con2_pt = VAdd(VMult(mean, 0.5), VMult(imaxmax, 0.5));
                double con2val = f(con2_pt, settings, data, X, W, LossFunction, lb, ub);

                // Stops once NumIters exceeds MaxIters or the spread between best and worst values
                // falls below Tolerance. All candidate points have already been evaluated at this
                // check.
                if (!(NumIters <= MaxIters && Math.Abs(minf - maxfmax) >= Tolerance)) break;

                // Writes the iteration count to the console on every pass.
                Console.WriteLine(NumIters);

                // The reflection lies between the best and the second worst: keep the best N
                // vertices and replace the worst with the reflection.
                if (minf <= refval && refval < maxf) // 1st step
                {
                    for (int i = 0; i <= N - 1; i++)
                        for (int j = 0; j <= N - 1; j++)
                            x[j, i] = dt[j, i];

                    for (int j = 0; j <= N - 1; j++) x[j, N] = ref_pt[j];
                    continue;
                }

                // The reflection beats the best: try the expansion and keep whichever of expansion
                // and reflection has the lower value.
                if (refval < minf) // 2nd step
                {
                    for (int i = 0; i <= N - 1; i++)
                        for (int j = 0; j <= N - 1; j++)
                            x[j, i] = dt[j, i];

                    if (expval < refval)
                    {
                        for (int j = 0; j <= N - 1; j++) x[j, N] = exp_pt[j];
                        continue;
                    }
                    for (int j = 0; j <= N - 1; j++) x[j, N] = ref_pt[j];
                    continue;
                }

                // The reflection lies between the second worst and the worst, and the outside
                // contraction is no worse than it: replace the worst with the contraction.
                if (maxf <= refval && refval < maxfmax && con1val <= refval) // 3rd step
                {
                    for (int i = 0; i <= N - 1; i++)
                        for (int j = 0; j <= N - 1; j++)
                            x[j, i] = dt[j, i];

                    for (int j = 0; j <= N - 1; j++) x[j, N] = con1_pt[j];
                    continue;
                }

                // The reflection is no better than the worst, but the inside contraction is:
                // replace the worst with the contraction.
                if (refval >= maxfmax && con2val < maxfmax) // 4th step
                {
                    for (int i = 0; i <= N - 1; i++)
                        for (int j = 0; j <= N - 1; j++)
                            x[j, i] = dt[j, i];

                    for (int j = 0; j <= N - 1; j++) x[j, N] = con2_pt[j];
                    continue;
                }

                // Shrink towards the best point
                for (int j = 0; j <= N - 1; j++) x[j, 0] = dt[j, 0];
                // Otherwise shrink: vertex 0 becomes the best point, and every other vertex moves
                // halfway toward it.
                for (int i = 0; i <= N - 1; i++)
                    for (int j = 1; j <= N; j++)
                        x[i, j] = 0.5 * (dt[i, j] + x[i, 0]);
            }

            // The result holds the best point's N coordinates, then its objective value, then the
            // iteration count.
            double[] opt = new double[N + 2];
            for (int i = 0; i <= N - 1; i++) opt[i] = imin[i];
            opt[N] = minf;
            opt[N + 1] = NumIters;
            Console.WriteLine(NumIters);
            return opt;
        }

        // =========================================================================
        // Calibration objective function
        // =========================================================================
        public static double DHObjFunc(double[] param, Opset settings, MktData data, double[] X, double[] W, int objectivefun, double[] lb, double[] ub)
        {
            // Rows are maturities and columns are strikes. The dimensions come from PutCall, so K,
            // MktPrice, MktIV, T, r and q must cover the same grid.
            double S = settings.S;
            double[] rf1 = settings.r;
            double[] q1 = settings.q;
            double[,] MktIV = data.MktIV;
            double[,] MktPrice = data.MktPrice;
            string[,] PutCall = data.PutCall;
            double[,] K = data.K;
            double[] T = data.T;
            int I = PutCall.GetLength(1);
            int J = PutCall.GetLength(0);

            DHParam Param = new DHParam
            {
                kappa1 = param[0],
                theta1 = param[1],
                sigma1 = param[2],
                v01 = param[3],
                rho1 = param[4],
                kappa2 = param[5],
                theta2 = param[6],
                sigma2 = param[7],
                v02 = param[8],
                rho2 = param[9]
            };

            // Every model price is a call; PutCall is only read by the implied-vol loss.
            simpleOpset sets = new simpleOpset
            {
                S = settings.S,
                trap = settings.trap,
                optionType = "Call"
            };

            // Implied volatility solver settings
            double TOL = 0.001;
            // For loss 3 these become the bisection settings: TOL 0.001 is the lower vol bound, fd
            // 3 the upper bound, TOL2 the price tolerance and Maxiters the iteration cap.
            int fd = 3;
            double TOL2 = 0.00001;
            int Maxiters = 10000;

            double[,] u = new double[J, I];
            double[,] b2 = new double[J, I];
            double p = 0.0;
            double p1 = 3.141592653589793;

            // Both variance components are checked against these first five bounds. The arrays
            // built in Calibration1 repeat the same five values in slots 5 to 9.
            double minParam1 = lb[0], maxParam1 = ub[0];
            double minParam2 = lb[1], maxParam2 = ub[1];
            double minParam3 = lb[2], maxParam3 = ub[2];
            double minParam4 = lb[3], maxParam4 = ub[3];
            double minParam5 = lb[4], maxParam5 = ub[4];

            // Out-of-bounds parameters are penalised
            if (Param.kappa1 <= minParam1 || Param.theta1 <= minParam2 || Param.sigma1 <= minParam3 ||
                Param.v01 <= minParam4 || Param.rho1 <= minParam5 || Param.kappa1 >= maxParam1 || 
                Param.theta1 >= maxParam2 || Param.sigma1 >= maxParam3 || Param.v01 >= maxParam4 || 
                Param.rho1 >= maxParam5 || Param.kappa2 <= minParam1 || Param.theta2 <= minParam2 || 
                Param.sigma2 <= minParam3 || Param.v02 <= minParam4 || Param.rho2 <= minParam5 || 
                Param.kappa2 >= maxParam1 || Param.theta2 >= maxParam2 || Param.sigma2 >= maxParam3 || 
                Param.v02 >= maxParam4 || Param.rho2 >= maxParam5)
            {
                // Comparisons are strict, so a parameter exactly on a bound also scores 1e50.
                return 1e50; // Penalty value
            }

            for (int j = 0; j < J; j++)
            {
                for (int i = 0; i < I; i++)
                {
                    sets.K = K[j, i];
                    sets.T = T[j];
                    sets.r = rf1[j];
                    sets.q = q1[j];

                    // Model price from the double Heston characteristic function, by quadrature
                    // over X with weights W.
                    u[j, i] = DHPriceGaussLaguerre(Param, sets, X, W);

                    switch (objectivefun)
                    {
                        case 1: // Squared price error
                            // Example: market 10 and model 9 add 1.
                            p = p + Math.Pow(u[j, i] - MktPrice[j, i], 2);
                            break;

                        case 2: // Relative squared price error
                            // Example: market 10 and model 9 add 1/10 = 0.1. Cheap options
                            // therefore weigh more per unit of price error than under loss 1.
                            p = p + Math.Pow(MktPrice[j, i] - u[j, i], 2) / MktPrice[j, i];
                            break;

                        case 3: // Implied vol squared error
                            // BisectionBSIV returns −1 when the model price is not bracketed by
                            // vols 0.001 and 3, and that −1 then enters the squared error.
                            b2[j, i] = BisectionBSIV(S, K[j, i], sets.r, sets.q, T[j], TOL, fd, u[j, i], TOL2, Maxiters, PutCall[j, i]);
                            p = p + Math.Pow(b2[j, i] - MktIV[j, i], 2);
                            break;

                        case 4: // Vega weighted norm
                            // Black-Scholes vega at the market vol, S·φ(d1)·√T with φ the normal
                            // density. Squared price errors are divided by vega².
                            double d1 = (Math.Log(S / K[j, i]) + (sets.r - sets.q + Math.Pow(MktIV[j, i], 2) / 2.0) * T[j]) / (MktIV[j, i] * Math.Sqrt(T[j]));
                            double fd1 = Math.Exp(-0.5 * Math.Pow(d1, 2)) / Math.Sqrt(2.0 * p1);
                            double av = S * fd1 * Math.Sqrt(T[j]);
                            p = p + Math.Pow(u[j, i] - MktPrice[j, i], 2) / (av * av);
                            break;
                    }
                }
            }
            // An objectivefun outside 1 to 4 adds nothing, so the method returns 0.
            return p;
        }

        // =========================================================================
        // Monte Carlo option price from simulated paths
        // =========================================================================
        public static double DHPrice(double[,] ST, double strike, double rf, double q, double T, int numSim, string optionType)
        {
            // T is a time-row count, not a number of years. Row T − 1 of ST holds the terminal
            // prices, and the discount uses T / TradingDayBasis, so T 180 gives e^{−0.5r}.
            double[] Payoff1 = new double[numSim];
            // Convert.ToInt32 rounds to the nearest integer, with halves going to the even
            // integer.
            int Maturity_Ind = Convert.ToInt32(T);
            double[] ST_Vect_Maturity_Ind = new double[numSim];

            for (int I2 = 0; I2 < numSim; I2++)
            {
                ST_Vect_Maturity_Ind[I2] = ST[Maturity_Ind - 1, I2];
            }

            for (int I1 = 0; I1 <= numSim - 1; I1++)
            {
                // Flags other than the six call and put spellings leave a zero payoff.
                if (optionType == "Call" || optionType == "CALL" || optionType == "C")
                {
                    Payoff1[I1] = Math.Max(ST_Vect_Maturity_Ind[I1] - strike, 0);
                }
                else if (optionType == "Put" || optionType == "PUT" || optionType == "P")
                {
                    Payoff1[I1] = Math.Max(strike - ST_Vect_Maturity_Ind[I1], 0);
                }
            }
            // Discounted mean payoff across the numSim paths.
            return Math.Exp(-rf * (T / TradingDayBasis)) * meanVector(Payoff1);
        }


        // =========================================================================
        // Vector Helper Calculations
        // =========================================================================
        public static double[] VMean(double[,] X, int N)
        {
            // Mean of each of the first N rows over its first N columns. NelderMead uses it for
            // the centroid of the N best vertices.
            double[] Res = new double[N];
            for (int i = 0; i <= N - 1; i++)
            {
                Res[i] = 0;
                for (int j = 0; j <= N - 1; j++)
                {
                    Res[i] = Res[i] + X[i, j];
                }
                Res[i] = Res[i] / Convert.ToDouble(N);
            }
            return Res;
        }

        public static double[] VAdd(double[] X, double[] Y)
        {
            // The length is taken from X, so Y must be at least as long.
            int N = X.Length;
            double[] Z = new double[N];
            for (int i = 0; i <= N - 1; i++)
            {
                Z[i] = X[i] + Y[i];
            }
            return Z;
        }

        public static double[] VSub(double[] X, double[] Y)
        {
            // The length is taken from X, so Y must be at least as long.
            int N = X.Length;
            double[] Z = new double[N];
            for (int i = 0; i <= N - 1; i++)
            {
                Z[i] = X[i] - Y[i];
            }
            return Z;
        }

        public static double[] VMult(double[] X, double a)
        {
            int N = X.Length;
            double[] Z = new double[N];
            for (int i = 0; i <= N - 1; i++)
            {
                Z[i] = a * X[i];
            }
            return Z;
        }

        // =========================================================================
        // Bisection implied volatility solver
        // =========================================================================
        public static double BisectionBSIV(double S, double K, double rf, double q, double T, double a, double b, double MktPrice, double Tol, double MaxIter, string PutCall)
        {
            // Bracket check: the market price must lie between the prices at vols a and b;
            // otherwise −1 is returned.
            double valuea = MktPrice - BSPrice(S, K, T, rf, q, a, PutCall);
            double valueb = MktPrice - BSPrice(S, K, T, rf, q, b, PutCall);
            double mid = 0.0;

            if (valuea * valueb > 0)
            {
                mid = -1.0;
            }
            else
            {
                int i = 0;
                for (; i <= MaxIter; i++)
                {
                    // Example: if the price at mid is below the market price, c1 > 0 and the vol
                    // must rise, so a moves up to mid.
                    mid = (a + b) / 2.0;
                    double c1 = MktPrice - BSPrice(S, K, T, rf, q, mid, PutCall);
                    if (Math.Abs(c1) < Tol) break;

                    if (c1 > 0) a = mid;
                    else b = mid;
                }
            }
            // Returns the last midpoint, even if the MaxIter passes end before the tolerance is
            // met.
            return mid;
        }

        // =========================================================================
        // Monte Carlo path simulations
        // =========================================================================
        public static double[,] DHZhuEulerSim(DHParam param, double S0, double r, double q, int T, int N, string optionType)
        {
            // Simulates N paths of T time rows, with row 0 at S0. Vol1 and Vol2 hold the square
            // roots of each variance and are stepped with an Euler scheme on the volatility
            // itself.
            double H1Kappa = param.kappa1;
            double H1Theta = param.theta1;
            double H1Sigma = param.sigma1;
            double H1InitialVol = param.v01;
            double H1Correl = param.rho1;

            double H2Kappa = param.kappa2;
            double H2Theta = param.theta2;
            double H2Sigma = param.sigma2;
            double H2InitialVol = param.v02;
            double H2Correl = param.rho2;

            // h = Mat / T with Mat equal to one year, so 360 rows give steps of 1/360.
            double h = Mat / T;

            // Per-step log-price coefficients for component 1: ln S grows by o + p·V_prev +
            // s·V_next + √(l·(V_next + V_prev))·Z. The ±ρ/σ parts of p and s add ρ/σ·(V_next −
            // V_prev), which carries the price–variance correlation, so Z is drawn independently
            // of the variance shocks.
            double o = -(H1Correl * H1Kappa * H1Theta * h) / H1Sigma;
            double p = h / 2.0 * (H1Kappa * H1Correl / H1Sigma - 0.5) - H1Correl / H1Sigma;
            double s = h / 2.0 * (H1Kappa * H1Correl / H1Sigma - 0.5) + H1Correl / H1Sigma;
            double l = h / 2.0 * (1 - H1Correl * H1Correl);

            // Same four coefficients for component 2; the two components add their terms to the
            // log price independently.
            double o2 = -(H2Correl * H2Kappa * H2Theta * h) / H2Sigma;
            double p2 = h / 2.0 * (H2Kappa * H2Correl / H2Sigma - 0.5) - H2Correl / H2Sigma;
            double s2 = h / 2.0 * (H2Kappa * H2Correl / H2Sigma - 0.5) + H2Correl / H2Sigma;
            double l2 = h / 2.0 * (1 - H2Correl * H2Correl);

            double[,] Vol1_HestonCui = new double[T, N];
            double[,] Vol2_HestonCui = new double[T, N];
            double[,] Result = new double[T, N];

            for (int j = 0; j <= N - 1; j++)
            {
                Result[0, j] = S0;
                // Volatility starts at √v0 because these arrays hold volatility rather than
                // variance.
                Vol1_HestonCui[0, j] = Math.Sqrt(H1InitialVol);
                Vol2_HestonCui[0, j] = Math.Sqrt(H2InitialVol);
            }

            for (int j = 0; j <= N - 1; j++)
            {
                for (int i = 1; i <= T - 1; i++)
                {
                    double RandomDraw2 = RandomNorm();
                    // Euler step on the volatility, with drift ½κ((θ − σ²/(4κ))/vol − vol)·h and
                    // noise ½σ√h·Z.
                    Vol1_HestonCui[i, j] = Vol1_HestonCui[i - 1, j] + 0.5 * H1Kappa * ((H1Theta - H1Sigma * H1Sigma / 4.0 / H1Kappa) / Vol1_HestonCui[i - 1, j] - Vol1_HestonCui[i - 1, j]) * h + 0.5 * H1Sigma * Math.Sqrt(h) * RandomDraw2;
                    double RandomDraw3 = RandomNorm();
                    Vol2_HestonCui[i, j] = Vol2_HestonCui[i - 1, j] + 0.5 * H2Kappa * ((H2Theta - H2Sigma * H2Sigma / 4.0 / H2Kappa) / Vol2_HestonCui[i - 1, j] - Vol2_HestonCui[i - 1, j]) * h + 0.5 * H2Sigma * Math.Sqrt(h) * RandomDraw3;

                    double RandomDraw5 = RandomNorm();
                    double RandomDraw6 = RandomNorm();
                    // Log-price step. The price is first deflated by e^{−(r−q)·i·h} and the
                    // coefficients are applied with variances as squared volatilities; the next
                    // line multiplies by e^{(r−q)(i+1)h}, a net growth of e^{(r−q)h} per step.
                    double lnS = Math.Log(Math.Exp(-(r - q) * Convert.ToDouble(i) * h) * Result[i - 1, j]) + o + p * Vol1_HestonCui[i - 1, j] * Vol1_HestonCui[i - 1, j] + s * Vol1_HestonCui[i, j] * Vol1_HestonCui[i, j] + Math.Sqrt(l * (Vol1_HestonCui[i, j] * Vol1_HestonCui[i, j] + Vol1_HestonCui[i - 1, j] * Vol1_HestonCui[i - 1, j])) * RandomDraw5 + o2 + p2 * Vol2_HestonCui[i - 1, j] * Vol2_HestonCui[i - 1, j] + s2 * Vol2_HestonCui[i, j] * Vol2_HestonCui[i, j] + Math.Sqrt(l2 * (Vol2_HestonCui[i, j] * Vol2_HestonCui[i, j] + Vol2_HestonCui[i - 1, j] * Vol2_HestonCui[i - 1, j])) * RandomDraw6;
                    // Example at i = 1: S0·e^{−(r−q)h} is multiplied by e^{2(r−q)h}, giving
                    // S0·e^{(r−q)h} times the random factor.
                    Result[i, j] = Math.Exp(lnS) * Math.Exp((r - q) * Convert.ToDouble(i + 1) * h);
                }
            }
            return Result;
        }

        /// <summary>
        /// Same path layout and log-price step as DHZhuEulerSim. The volatility drift instead pulls
        /// toward a level X1 built from the conditional mean of the variance.
        /// </summary>
        public static double[,] DHZhuTVSim(DHParam param, double S0, double r, double q, int T, int N, string optionType)
        {
            double H1Kappa = param.kappa1;
            double H1Theta = param.theta1;
            double H1Sigma = param.sigma1;
            double H1InitialVol = param.v01;
            double H1Correl = param.rho1;

            double H2Kappa = param.kappa2;
            double H2Theta = param.theta2;
            double H2Sigma = param.sigma2;
            double H2InitialVol = param.v02;
            double H2Correl = param.rho2;

            double h = Mat / T;
            double o = -(H1Correl * H1Kappa * H1Theta * h) / H1Sigma;
            double p = h / 2.0 * (H1Kappa * H1Correl / H1Sigma - 0.5) - H1Correl / H1Sigma;
            double s = h / 2.0 * (H1Kappa * H1Correl / H1Sigma - 0.5) + H1Correl / H1Sigma;
            double l = h / 2.0 * (1 - H1Correl * H1Correl);

            double o2 = -(H2Correl * H2Kappa * H2Theta * h) / H2Sigma;
            double p2 = h / 2.0 * (H2Kappa * H2Correl / H2Sigma - 0.5) - H2Correl / H2Sigma;
            double s2 = h / 2.0 * (H2Kappa * H2Correl / H2Sigma - 0.5) + H2Correl / H2Sigma;
            double l2 = h / 2.0 * (1 - H2Correl * H2Correl);

            double[,] Vol1_HestonCui = new double[T, N];
            double[,] Vol2_HestonCui = new double[T, N];
            double[,] Result = new double[T, N];

            for (int j = 0; j <= N - 1; j++)
            {
                Result[0, j] = S0;
                Vol1_HestonCui[0, j] = Math.Sqrt(H1InitialVol);
                Vol2_HestonCui[0, j] = Math.Sqrt(H2InitialVol);
            }

            for (int j = 0; j <= N - 1; j++)
            {
                for (int i = 1; i <= T - 1; i++)
                {
                    double RandomDraw2 = RandomNorm();
                    double RandomDraw4 = RandomNorm();
                    // V_mean = θ + (v − θ)e^{−κh} is the conditional mean of the next variance.
                    // Subtracting V_var = σ²/(4κ)(1 − e^{−κh}) and taking the root, floored at 0,
                    // gives the target volatility.
                    double V_mean1 = H1Theta + (Vol1_HestonCui[i - 1, j] * Vol1_HestonCui[i - 1, j] - H1Theta) * Math.Exp(-H1Kappa * h);
                    double V_mean2 = H2Theta + (Vol2_HestonCui[i - 1, j] * Vol2_HestonCui[i - 1, j] - H2Theta) * Math.Exp(-H2Kappa * h);
                    double V_var1 = (H1Sigma * H1Sigma / 4.0 / H1Kappa) * (1 - Math.Exp(-H1Kappa * h));
                    double V_var2 = (H2Sigma * H2Sigma / 4.0 / H2Kappa) * (1 - Math.Exp(-H2Kappa * h));
                    double V_sqrt_mean1 = Math.Sqrt(Math.Max(0, V_mean1 - V_var1));
                    double V_sqrt_mean2 = Math.Sqrt(Math.Max(0, V_mean2 - V_var2));
                    // X1 is the level at which target = X1·(1 − e^{−κh/2}) + vol·e^{−κh/2}, so
                    // reverting toward X1 with weight e^{−κh/2} reaches the target.
                    double X1 = (V_sqrt_mean1 - Vol1_HestonCui[i - 1, j] * Math.Exp(-H1Kappa * h / 2.0)) / (1 - Math.Exp(-H1Kappa * h / 2.0));
                    double X2 = (V_sqrt_mean2 - Vol2_HestonCui[i - 1, j] * Math.Exp(-H2Kappa * h / 2.0)) / (1 - Math.Exp(-H2Kappa * h / 2.0));
                    // Euler step toward X1, with the same ½σ√h noise as the Euler variant.
                    Vol1_HestonCui[i, j] = Vol1_HestonCui[i - 1, j] + 0.5 * H1Kappa * (X1 - Vol1_HestonCui[i - 1, j]) * h + 0.5 * H1Sigma * Math.Sqrt(h) * RandomDraw2;
                    Vol2_HestonCui[i, j] = Vol2_HestonCui[i - 1, j] + 0.5 * H2Kappa * (X2 - Vol2_HestonCui[i - 1, j]) * h + 0.5 * H2Sigma * Math.Sqrt(h) * RandomDraw4;

                    double RandomDraw5 = RandomNorm();
                    double RandomDraw6 = RandomNorm();
                    double lnS = Math.Log(Math.Exp(-(r - q) * Convert.ToDouble(i) * h) * Result[i - 1, j]) + o + p * Vol1_HestonCui[i - 1, j] * Vol1_HestonCui[i - 1, j] + s * Vol1_HestonCui[i, j] * Vol1_HestonCui[i, j] + Math.Sqrt(l * (Vol1_HestonCui[i, j] * Vol1_HestonCui[i, j] + Vol1_HestonCui[i - 1, j] * Vol1_HestonCui[i - 1, j])) * RandomDraw5 + o2 + p2 * Vol2_HestonCui[i - 1, j] * Vol2_HestonCui[i - 1, j] + s2 * Vol2_HestonCui[i, j] * Vol2_HestonCui[i, j] + Math.Sqrt(l2 * (Vol2_HestonCui[i, j] * Vol2_HestonCui[i, j] + Vol2_HestonCui[i - 1, j] * Vol2_HestonCui[i - 1, j])) * RandomDraw6;
                    Result[i, j] = Math.Exp(lnS) * Math.Exp((r - q) * Convert.ToDouble(i + 1) * h);
                }
            }
            return Result;
        }

        /// <summary>
        /// Here the variance arrays hold the variance itself, starting at v0. Each step draws it
        /// from a quadratic or exponential form matched to its conditional mean and variance.
        /// </summary>
        public static double[,] DHQuadExpSim(DHParam param, double S0, double r, double q, int T, int N, string optionType)
        {
            double H1Kappa = param.kappa1;
            double H1Theta = param.theta1;
            double H1Sigma = param.sigma1;
            double H1InitialVol = param.v01;
            double H1Correl = param.rho1;

            double H2Kappa = param.kappa2;
            double H2Theta = param.theta2;
            double H2Sigma = param.sigma2;
            double H2InitialVol = param.v02;
            double H2Correl = param.rho2;

            double h = Mat / T;
            double o = -(H1Correl * H1Kappa * H1Theta * h) / H1Sigma;
            double p = h / 2.0 * (H1Kappa * H1Correl / H1Sigma - 0.5) - H1Correl / H1Sigma;
            double s = h / 2.0 * (H1Kappa * H1Correl / H1Sigma - 0.5) + H1Correl / H1Sigma;
            double l = h / 2.0 * (1 - H1Correl * H1Correl);

            double o2 = -(H2Correl * H2Kappa * H2Theta * h) / H2Sigma;
            double p2 = h / 2.0 * (H2Kappa * H2Correl / H2Sigma - 0.5) - H2Correl / H2Sigma;
            double s2 = h / 2.0 * (H2Kappa * H2Correl / H2Sigma - 0.5) + H2Correl / H2Sigma;
            double l2 = h / 2.0 * (1 - H2Correl * H2Correl);

            double[,] Vol1_HestonCui = new double[T, N];
            double[,] Vol2_HestonCui = new double[T, N];
            double[,] Result = new double[T, N];

            for (int j = 0; j <= N - 1; j++)
            {
                Result[0, j] = S0;
                Vol1_HestonCui[0, j] = H1InitialVol;
                Vol2_HestonCui[0, j] = H2InitialVol;
            }

            for (int j = 0; j <= N - 1; j++)
            {
                for (int i = 1; i <= T - 1; i++)
                {
                    // Conditional mean m and variance s² of the next variance given the current
                    // one, with Psi = s²/m².
                    double Mean = H1Theta + (Vol1_HestonCui[i - 1, j] - H1Theta) * Math.Exp(-H1Kappa * h);
                    double Var = Vol1_HestonCui[i - 1, j] * H1Sigma * H1Sigma * Math.Exp(-H1Kappa * h) / H1Kappa * (1 - Math.Exp(-H1Kappa * h)) + H1Theta * H1Sigma * H1Sigma / (2.0 * H1Kappa) * Math.Pow(1 - Math.Exp(-H1Kappa * h), 2);
                    double Psi = (Var) / (Mean * Mean);
                    double U = (Psi - 1) / (Psi + 1);
                    double RandomDraw1;
                    // Rejects an exact 0 draw, which would make NormalCDFInverse throw; RandomNum
                    // never returns 1.
                    do
                    {
                        RandomDraw1 = RandomNum(0, 1);
                    } while (RandomDraw1 <= 0);

                    if (Psi < 1.5)
                    {
                        // Quadratic branch (Psi < 1.5): V = a(b + Z)² with Z = N⁻¹(u). Example
                        // with Psi 0.5: 2/Psi = 4, b² = 3 + √12 ≈ 6.46, b ≈ 2.54 and a = m / 7.46.
                        double b = Math.Sqrt(2.0 / Psi - 1 + Math.Sqrt(2.0 / Psi * (2.0 / Psi - 1)));
                        double a = Mean / (1 + b * b);
                        double cc = NormalCDFInverse(RandomDraw1);
                        Vol1_HestonCui[i, j] = a * (b + cc) * (b + cc);
                    }
                    else if (Psi >= 1.5)
                    {
                        // Exponential branch (Psi ≥ 1.5): the variance is zero with probability U,
                        // otherwise drawn from an exponential tail. Example with Psi 3: U = 0.5
                        // and beta = 0.5/m, and a draw of 0.75 gives ln(0.5/0.25)/beta = 2 ln 2·m
                        // ≈ 1.39m.
                        if (RandomDraw1 <= U)
                        {
                            Vol1_HestonCui[i, j] = 0;
                        }
                        else if (RandomDraw1 > U)
                        {
                            double beta = (1 - U) / Mean;
                            Vol1_HestonCui[i, j] = Math.Log((1 - U) / (1 - RandomDraw1)) / beta;
                        }
                    }

                    // Component 2 repeats the same draw with its own parameters and an independent
                    // uniform.
                    double Mean2 = H2Theta + (Vol2_HestonCui[i - 1, j] - H2Theta) * Math.Exp(-H2Kappa * h);
                    double Var2 = Vol2_HestonCui[i - 1, j] * H2Sigma * H2Sigma * Math.Exp(-H2Kappa * h) / H2Kappa * (1 - Math.Exp(-H2Kappa * h)) + H2Theta * H2Sigma * H2Sigma / (2.0 * H2Kappa) * Math.Pow(1 - Math.Exp(-H2Kappa * h), 2);
                    double Psi2 = (Var2) / (Mean2 * Mean2);
                    double U2 = (Psi2 - 1) / (Psi2 + 1);
                    double RandomDraw12;
                    do
                    {
                        RandomDraw12 = RandomNum(0, 1);
                    } while (RandomDraw12 <= 0);

                    if (Psi2 < 1.5)
                    {
                        double b = Math.Sqrt(2.0 / Psi2 - 1 + Math.Sqrt(2.0 / Psi2 * (2.0 / Psi2 - 1)));
                        double a2 = Mean2 / (1 + b * b);
                        double cc = NormalCDFInverse(RandomDraw12);
                        Vol2_HestonCui[i, j] = a2 * (b + cc) * (b + cc);
                    }
                    else if (Psi2 >= 1.5)
                    {
                        if (RandomDraw12 <= U2)
                        {
                            Vol2_HestonCui[i, j] = 0;
                        }
                        else if (RandomDraw12 > U2)
                        {
                            double beta2 = (1 - U2) / Mean2;
                            Vol2_HestonCui[i, j] = Math.Log((1 - U2) / (1 - RandomDraw12)) / beta2;
                        }
                    }

                    double RandomDraw5 = RandomNorm();
                    double RandomDraw6 = RandomNorm();
                    // Variances enter the log step directly, not squared, because these arrays
                    // already hold variance.
                    double lnS = Math.Log(Math.Exp(-(r - q) * Convert.ToDouble(i) * h) * Result[i - 1, j]) + o + p * Vol1_HestonCui[i - 1, j] + s * Vol1_HestonCui[i, j] + Math.Sqrt(l * (Vol1_HestonCui[i, j] + Vol1_HestonCui[i - 1, j])) * RandomDraw5 + o2 + p2 * Vol2_HestonCui[i - 1, j] + s2 * Vol2_HestonCui[i, j] + Math.Sqrt(l2 * (Vol2_HestonCui[i, j] + Vol2_HestonCui[i - 1, j])) * RandomDraw6;
                    Result[i, j] = Math.Exp(lnS) * Math.Exp((r - q) * Convert.ToDouble(i + 1) * h);
                }
            }
            return Result;
        }

        /// <summary>
        /// Plain Euler step on each variance, floored at zero after each step, with the same
        /// log-price step as DHQuadExpSim.
        /// </summary>
        public static double[,] DHEulerSim(DHParam param, double S0, double r, double q, int T, int N, string optionType)
        {
            double H1Kappa = param.kappa1;
            double H1Theta = param.theta1;
            double H1Sigma = param.sigma1;
            double H1InitialVol = param.v01;
            double H1Correl = param.rho1;

            double H2Kappa = param.kappa2;
            double H2Theta = param.theta2;
            double H2Sigma = param.sigma2;
            double H2InitialVol = param.v02;
            double H2Correl = param.rho2;

            double h = Mat / T;

            double o = -(H1Correl * H1Kappa * H1Theta * h) / H1Sigma;
            double p = h / 2.0 * (H1Kappa * H1Correl / H1Sigma - 0.5) - H1Correl / H1Sigma;
            double s = h / 2.0 * (H1Kappa * H1Correl / H1Sigma - 0.5) + H1Correl / H1Sigma;
            double l = h / 2.0 * (1 - H1Correl * H1Correl);

            double o2 = -(H2Correl * H2Kappa * H2Theta * h) / H2Sigma;
            double p2 = h / 2.0 * (H2Kappa * H2Correl / H2Sigma - 0.5) - H2Correl / H2Sigma;
            double s2 = h / 2.0 * (H2Kappa * H2Correl / H2Sigma - 0.5) + H2Correl / H2Sigma;
            double l2 = h / 2.0 * (1 - H2Correl * H2Correl);

            double[,] Vol1_HestonCui = new double[T, N];
            double[,] Vol2_HestonCui = new double[T, N];
            double[,] Result = new double[T, N];

            for (int j = 0; j <= N - 1; j++)
            {
                Result[0, j] = S0;
                Vol1_HestonCui[0, j] = H1InitialVol;
                Vol2_HestonCui[0, j] = H2InitialVol;
            }

            for (int j = 0; j <= N - 1; j++)
            {
                for (int i = 1; i <= T - 1; i++)
                {
                    double RandomDraw1 = RandomNorm();
                    double RandomDraw2 = RandomNorm();
                    // The square root reads the previous, already floored variance, so it never
                    // sees a negative value.
                    Vol1_HestonCui[i, j] = Vol1_HestonCui[i - 1, j] + H1Kappa * (H1Theta - Vol1_HestonCui[i - 1, j]) * h + H1Sigma * Math.Sqrt(Vol1_HestonCui[i - 1, j] * h) * RandomDraw1;
                    Vol2_HestonCui[i, j] = Vol2_HestonCui[i - 1, j] + H2Kappa * (H2Theta - Vol2_HestonCui[i - 1, j]) * h + H2Sigma * Math.Sqrt(Vol2_HestonCui[i - 1, j] * h) * RandomDraw2;
                    // The floor keeps the variance valid for the next step's square root and for
                    // the log-price step below.
                    Vol1_HestonCui[i, j] = Math.Max(0, Vol1_HestonCui[i, j]);
                    Vol2_HestonCui[i, j] = Math.Max(0, Vol2_HestonCui[i, j]);
                    double RandomDraw3 = RandomNorm();
                    double RandomDraw4 = RandomNorm();
                    double lnS = Math.Log(Math.Exp(-(r - q) * Convert.ToDouble(i) * h) * Result[i - 1, j]) + o + p * Vol1_HestonCui[i - 1, j] + s * Vol1_HestonCui[i, j] + Math.Sqrt(l * (Vol1_HestonCui[i, j] + Vol1_HestonCui[i - 1, j])) * RandomDraw3 + o2 + p2 * Vol2_HestonCui[i - 1, j] + s2 * Vol2_HestonCui[i, j] + Math.Sqrt(l2 * (Vol2_HestonCui[i, j] + Vol2_HestonCui[i - 1, j])) * RandomDraw4;
                    Result[i, j] = Math.Exp(lnS) * Math.Exp((r - q) * Convert.ToDouble(i + 1) * h);
                }
            }
            return Result;
        }

        /// <summary>
        /// Same conversion as DeltaToStrike, used by Calibration1; negative deltas are mapped to 1
        /// + Δ.
        /// </summary>
        public static double Delta2Strike(double Spot, double rf, double q, double T, double sigma, double Delta)
        {
            double SQT = Math.Sqrt(T);
            double Fwd = Spot * Math.Exp((rf - q) * T);
            double Strike = 0.0;

            if (Delta >= 0)
            {
                Strike = Fwd / Math.Exp((NormalCDFInverse(Delta) - 0.5 * sigma * SQT) * sigma * SQT);
            }
            else
            {
                Strike = Fwd / Math.Exp((NormalCDFInverse(1 + Delta) - 0.5 * sigma * SQT) * sigma * SQT);
            }
            return Strike;
        }

        /// <summary>
        /// Argument order is spot, strike, time, rate, dividend, vol, type. Puts come from parity,
        /// call − S·e^{−qT} + K·e^{−rT}, so with S = K = 100 and r = q = 0 the put equals the call.
        /// Any other type string returns 0.
        /// </summary>
        public static double BSPrice(double S, double K, double T, double rf, double q, double v, string optionType)
        {
            double d11 = (Math.Log(S / K) + (rf - q + v * v / 2) * T) / (v * Math.Sqrt(T));
            double d22 = d11 - v * Math.Sqrt(T);
            double Call_price = S * Math.Exp(-q * T) * CND(d11) - K * Math.Exp(-rf * T) * CND(d22);
            double value = 0.0;

            if (optionType == "Call" || optionType == "CALL" || optionType == "C")
            {
                value = Call_price;
            }
            else if (optionType == "Put" || optionType == "PUT" || optionType == "P")
            {
                value = Call_price - S * Math.Exp(-q * T) + K * Math.Exp(-rf * T);
            }
            return value;
        }

        /// <summary>
        /// Variance paths are stepped by AlfonsiV, with the same log-price step as DHQuadExpSim.
        /// </summary>
        public static double[,] DHAlfonsiSim(DHParam param, double S0, double r, double q, int T, int N, string optionType)
        {
            double H1Kappa = param.kappa1;
            double H1Theta = param.theta1;
            double H1Sigma = param.sigma1;
            double H1InitialVol = param.v01;
            double H1Correl = param.rho1;

            double H2Kappa = param.kappa2;
            double H2Theta = param.theta2;
            double H2Sigma = param.sigma2;
            double H2InitialVol = param.v02;
            double H2Correl = param.rho2;

            HParam Heston1 = new HParam { kappa = H1Kappa, theta = H1Theta, sigma = H1Sigma, v0 = H1InitialVol, rho = H1Correl };
            HParam Heston2 = new HParam { kappa = H2Kappa, theta = H2Theta, sigma = H2Sigma, v0 = H2InitialVol, rho = H2Correl };

            double h = Mat / T;
            double o = -(H1Correl * H1Kappa * H1Theta * h) / H1Sigma;
            double p = h / 2.0 * (H1Kappa * H1Correl / H1Sigma - 0.5) - H1Correl / H1Sigma;
            double s = h / 2.0 * (H1Kappa * H1Correl / H1Sigma - 0.5) + H1Correl / H1Sigma;
            double l = h / 2.0 * (1 - H1Correl * H1Correl);

            double o2 = -(H2Correl * H2Kappa * H2Theta * h) / H2Sigma;
            double p2 = h / 2.0 * (H2Kappa * H2Correl / H2Sigma - 0.5) - H2Correl / H2Sigma;
            double s2 = h / 2.0 * (H2Kappa * H2Correl / H2Sigma - 0.5) + H2Correl / H2Sigma;
            double l2 = h / 2.0 * (1 - H2Correl * H2Correl);

            double[,] Vol1_HestonCui = new double[T, N];
            double[,] Vol2_HestonCui = new double[T, N];
            double[,] Result = new double[T, N];

            for (int j = 0; j <= N - 1; j++)
            {
                Result[0, j] = S0;
                Vol1_HestonCui[0, j] = H1InitialVol;
                Vol2_HestonCui[0, j] = H2InitialVol;
            }

            for (int j = 0; j <= N - 1; j++)
            {
                for (int i = 1; i <= T - 1; i++)
                {
                    Vol1_HestonCui[i, j] = AlfonsiV(Heston1, Vol1_HestonCui[i - 1, j], h);
                    Vol2_HestonCui[i, j] = AlfonsiV(Heston2, Vol2_HestonCui[i - 1, j], h);
                    double RandomDraw1 = RandomNorm();
                    double RandomDraw2 = RandomNorm();
                    double lnS = Math.Log(Math.Exp(-(r - q) * Convert.ToDouble(i) * h) * Result[i - 1, j]) + o + p * Vol1_HestonCui[i - 1, j] + s * Vol1_HestonCui[i, j] + Math.Sqrt(l * (Vol1_HestonCui[i, j] + Vol1_HestonCui[i - 1, j])) * RandomDraw1 + o2 + p2 * Vol2_HestonCui[i - 1, j] + s2 * Vol2_HestonCui[i, j] + Math.Sqrt(l2 * (Vol2_HestonCui[i, j] + Vol2_HestonCui[i - 1, j])) * RandomDraw2;
                    Result[i, j] = Math.Exp(lnS) * Math.Exp((r - q) * Convert.ToDouble(i + 1) * h);
                }
            }
            return Result;
        }

        /// <summary>
        /// Steps one variance value over dt. At or above the threshold D it uses a closed-form
        /// update built around the square root of the variance; below D it draws one of two values
        /// matched to the first two conditional moments.
        /// </summary>
        public static double AlfonsiV(HParam param, double vt, double dt)
        {
            double kappa = param.kappa;
            double theta = param.theta;
            double sigma = param.sigma;
            double A = (1 - Math.Exp(-kappa * dt / 2.0)) / kappa;
            double Ba = sigma * sigma / 4.0 - theta * kappa;
            double C = Math.Exp(kappa * dt / 2.0);
            double D = 0.0;
            double F = 0.0;
            double K = 0.0;
            double Vt = 0.0;

            // D is non-zero only when σ² > 4κθ. Otherwise it is 0, and any non-negative vt takes
            // the first branch.
            if (sigma * sigma > 4 * kappa * theta)
            {
                D = C * (Ba * A + Math.Pow(Math.Sqrt(C * Ba * A) + sigma / 2.0 * Math.Sqrt(3 * dt), 2));
            }
            else
            {
                D = 0.0;
            }

            if (vt >= D)
            {
                F = RandomNum(0, 1);
                if (F <= 0) K = Math.Sqrt(3);
                else if (F <= 0) K = -Math.Sqrt(3);
                else K = 0.0;

                A = (1 - Math.Exp(-kappa * dt / 2.0)) / kappa;
                Ba = theta * kappa - sigma * sigma / 4.0;
                C = Math.Exp(-kappa * dt / 2.0);
                // With Ba = κθ − σ²/4 and C = e^{−κdt/2}, Vt = C·(√(Ba·A + C·vt) + ½σ√dt·K)² +
                // Ba·A.
                Vt = C * Math.Pow(Math.Sqrt(Ba * A + C * vt) + sigma / 2.0 * Math.Sqrt(dt) * K, 2) + Ba * A;
            }
            else
            {
                double Mean = theta + (vt - theta) * Math.Exp(-kappa * dt);
                // A2 is the conditional second moment: the same conditional variance as in
                // DHQuadExpSim plus Mean².
                double A2 = vt * sigma * sigma * Math.Exp(-kappa * dt) / kappa * (1 - Math.Exp(-kappa * dt)) + theta * sigma * sigma / 2.0 / kappa * Math.Pow(1 - Math.Exp(-kappa * dt), 2) + Mean * Mean;
                // Two-point draw: Mean/(2·C2) with probability C2, otherwise Mean/(2·(1 − C2)).
                // Its mean is C2·Mean/(2C2) + (1 − C2)·Mean/(2(1 − C2)) = Mean, and since C2(1 −
                // C2) = Mean²/(4·A2), its second moment is A2.
                double C2 = 0.5 - 0.5 * Math.Sqrt(1 - Mean * Mean / A2);
                F = RandomNum(0, 1);

                if (F <= C2)
                {
                    Vt = Mean / 2.0 / C2;
                }
                else if (F > C2)
                {
                    Vt = Mean / 2.0 / (1 - C2);
                }
            }
            return Vt;
        }

        /// <summary>
        /// Prices a European option under the double Heston model from two probabilities. These use
        /// the characteristic function at z − i and at z, each summed with weights W over the nodes
        /// X.
        /// </summary>
        public static double DHPriceGaussLaguerre(DHParam param, simpleOpset settings, double[] X, double[] W)
        {
            int X_row = X.Length;
            double S = settings.S;
            double K = settings.K;
            double r = settings.r;
            double q = settings.q;
            double T = settings.T;
            string OptionType = settings.optionType;

            Complex i = new Complex(0, 1);
            Complex z = new Complex(0, 0);
            Complex[] H = new Complex[X_row];
            Complex[] dd = new Complex[X_row];
            double[] psi1 = new double[X_row];
            double[] psi2 = new double[X_row];
            Complex psiVal1 = new Complex(0, 0);
            Complex psiVal2 = new Complex(0, 0);

            for (int row = 0; row <= X_row - 1; row++)
            {
                z = X[row];
                H[row] = DoubleHestonProb(z - i, param, settings);
                dd[row] = DoubleHestonProb(z, param, settings);

                // Unlike in Get_HestonPrices, the characteristic function here includes ln S, so
                // the strike term uses ln K, and φ(z − i) is divided by S·e^{(r−q)T}, the forward.
                psiVal1 = Complex.Exp(-i * z * Complex.Log(K)) * H[row] / i / z / S / Complex.Exp((r - q) * T);
                psiVal2 = Complex.Exp(-i * z * Complex.Log(K)) * dd[row] / i / z;

                psi1[row] = W[row] * psiVal1.Real;
                psi2[row] = W[row] * psiVal2.Real;
            }

            double p = Math.PI;
            double pi_1 = 0.5 + 1.0 / p * psi1.Sum();
            double pi_2 = 0.5 + 1.0 / p * psi2.Sum();

            // Call from the two probabilities; the put follows by parity.
            double Call_price = S * Math.Exp(-q * T) * pi_1 - K * Math.Exp(-r * T) * pi_2;
            double Put_price = Call_price - S * Math.Exp(-q * T) + K * Math.Exp(-r * T);

            // Call, CALL and C return the call; any other flag, including an unknown one, returns
            // the put.
            if (OptionType == "Call" || OptionType == "CALL" || OptionType == "C")
            {
                return Call_price;
            }
            else
            {
                return Put_price;
            }
        }

        /// <summary>
        /// Characteristic function of ln S_T at phi. The exponents of the two independent Heston
        /// components add, together with a shared drift (r − q)·phi·i·T and the term i·phi·ln S.
        /// </summary>
        public static Complex DoubleHestonProb(Complex phi, DHParam param, simpleOpset settings)
        {
            Complex i = new Complex(0, 1);
            double S = settings.S;
            double r = settings.r;
            double q = settings.q;
            double T = settings.T;

            double kappa1 = param.kappa1;
            double theta1 = param.theta1;
            double sigma1 = param.sigma1;
            double v1 = param.v01;
            double rho1 = param.rho1;

            double kappa2 = param.kappa2;
            double theta2 = param.theta2;
            double sigma2 = param.sigma2;
            double v2 = param.v02;
            double rho2 = param.rho2;

            double x = Math.Log(S);
            int trap = settings.trap; // 1 = formulation with decaying exponentials

            Complex d1, d2, G1, G2, C;
            Complex A1_val, A2_val, D1_val, D2_val;

            if (trap == 1)
            {
                // Complex.Sqrt returns the root with non-negative real part, so e^{−d·T} in this
                // form does not grow with T.
                d1 = Complex.Sqrt(Complex.Pow(kappa1 - rho1 * sigma1 * i * phi, 2) + sigma1 * sigma1 * phi * (phi + i));
                d2 = Complex.Sqrt(Complex.Pow(kappa2 - rho2 * sigma2 * i * phi, 2) + sigma2 * sigma2 * phi * (phi + i));
                G1 = (kappa1 - rho1 * sigma1 * phi * i - d1) / (kappa1 - rho1 * sigma1 * phi * i + d1);
                G2 = (kappa2 - rho2 * sigma2 * phi * i - d2) / (kappa2 - rho2 * sigma2 * phi * i + d2);

                A1_val = (kappa1 - rho1 * sigma1 * phi * i - d1) * (1 - Complex.Exp(-d1 * T)) / (sigma1 * sigma1) / (1 - G1 * Complex.Exp(-d1 * T));
                A2_val = (kappa2 - rho2 * sigma2 * phi * i - d2) * (1 - Complex.Exp(-d2 * T)) / (sigma2 * sigma2) / (1 - G2 * Complex.Exp(-d2 * T));
                D1_val = (1 - G1 * Complex.Exp(-d1 * T)) / (1 - G1);
                D2_val = (1 - G2 * Complex.Exp(-d2 * T)) / (1 - G2);

                C = (r - q) * phi * i * T + kappa1 * theta1 / sigma1 / sigma1 * ((kappa1 - rho1 * sigma1 * phi * i - d1) * T - 2 * Complex.Log(D1_val)) + kappa2 * theta2 / sigma2 / sigma2 * ((kappa2 - rho2 * sigma2 * phi * i - d2) * T - 2 * Complex.Log(D2_val));
            }
            else
            {
                // The second form uses + d and e^{+d·T} in G, A and D.
                d1 = Complex.Sqrt(Complex.Pow(kappa1 - rho1 * sigma1 * i * phi, 2) + sigma1 * sigma1 * phi * (phi + i));
                d2 = Complex.Sqrt(Complex.Pow(kappa2 - rho2 * sigma2 * i * phi, 2) + sigma2 * sigma2 * phi * (phi + i));
                G1 = (kappa1 - rho1 * sigma1 * phi * i + d1) / (kappa1 - rho1 * sigma1 * phi * i - d1);
                G2 = (kappa2 - rho2 * sigma2 * phi * i + d2) / (kappa2 - rho2 * sigma2 * phi * i - d2);

                A1_val = (kappa1 - rho1 * sigma1 * phi * i + d1) * (1 - Complex.Exp(d1 * T)) / (sigma1 * sigma1) / (1 - G1 * Complex.Exp(d1 * T));
                A2_val = (kappa2 - rho2 * sigma2 * phi * i + d2) * (1 - Complex.Exp(d2 * T)) / (sigma2 * sigma2) / (1 - G2 * Complex.Exp(d2 * T));
                D1_val = (1 - G1 * Complex.Exp(d1 * T)) / (1 - G1);
                D2_val = (1 - G2 * Complex.Exp(d2 * T)) / (1 - G2);

                C = (r - q) * phi * i * T + kappa1 * theta1 / sigma1 / sigma1 * ((kappa1 - rho1 * sigma1 * phi * i + d1) * T - 2 * Complex.Log(D1_val)) + kappa2 * theta2 / sigma2 / sigma2 * ((kappa2 - rho2 * sigma2 * phi * i + d2) * T - 2 * Complex.Log(D2_val));
            }

            // Combines the constant part C with each component's A times its initial variance.
            Complex DHP = Complex.Exp(C + A1_val * v1 + A2_val * v2 + i * phi * x);
            return DHP;
        }

        /// <summary>
        /// An empty array gives 0/0, which is NaN.
        /// </summary>
        public static double meanVector(double[] X)
        {
            double res = 0.0;
            int j = X.Length;
            for (int k = 0; k <= j - 1; k++)
            {
                res = res + X[k];
            }
            return res / Convert.ToDouble(j);
        }

        /// <summary>
        /// Integer in [a, b), drawn from U1 under its lock.
        /// </summary>
        public static int RandomInt(int a, int b)
        {
            lock (sync1)
            {
                return U1.Next(a, b);
            }
        }

        public static double RandomNum(double a, double b)
        {
            // Draws an integer in [0, 1e9) and scales it, so results lie in [a, b) in steps of (b
            // − a)/1e9 and never reach b.
            int sim = 1000000000;
            lock (sync)
            {
                return a + (b - a) * U.Next(0, sim) / sim;
            }
        }

        public static double RandomNorm()
        {
            // Box-Muller with the sine branch. 1 − RandomNum lies in (0, 1], so the log is finite;
            // each call consumes two uniforms and returns one normal.
            double a = 1 - RandomNum(0, 1);
            double b = RandomNum(0, 1);
            return Math.Sqrt(-2 * Math.Log(a)) * Math.Sin(2 * Math.PI * b);
        }

        public static double NormalCDFInverse(double p)
        {
            // Inputs of 0, 1 or outside (0, 1) throw. Below 0.5 the result is the negated
            // upper-tail value, by the symmetry N⁻¹(p) = −N⁻¹(1 − p).
            if (p <= 0 || p >= 1) throw new ArgumentOutOfRangeException(string.Format("Invalid input argument: {0}.", p));
            if (p < 0.5) return -RationalApproximation(Math.Sqrt(-2 * Math.Log(p)));
            else return RationalApproximation(Math.Sqrt(-2 * Math.Log(1 - p)));
        }

        public static double CND(double d)
        {
            // A polynomial in k = 1/(1 + 0.2316419|d|) times the normal density e^{−d²/2}/√(2π)
            // gives the upper tail at |d|. For d ≥ 0, N(d) is one minus that tail; for d < 0 it is
            // the tail itself. At d = 0 the polynomial sums to about 1.2533, so N(0) ≈
            // 1.2533·0.3989 ≈ 0.5.
            if (d >= 0) return 1 - (1.330274429 * Math.Pow(1 / (1 + 0.2316419 * Math.Abs(d)), 5) - 1.821255978 * Math.Pow(1 / (1 + 0.2316419 * Math.Abs(d)), 4) + 1.781477937 * Math.Pow(1 / (1 + 0.2316419 * Math.Abs(d)), 3) - 0.356563782 * Math.Pow(1 / (1 + 0.2316419 * Math.Abs(d)), 2) + 0.31938153 * (1 / (1 + 0.2316419 * Math.Abs(d)))) / Math.Sqrt(2 * Math.PI) * Math.Exp(-0.5 * d * d);
            else return 1 - (1 - (1.330274429 * Math.Pow(1 / (1 + 0.2316419 * Math.Abs(d)), 5) - 1.821255978 * Math.Pow(1 / (1 + 0.2316419 * Math.Abs(d)), 4) + 1.781477937 * Math.Pow(1 / (1 + 0.2316419 * Math.Abs(d)), 3) - 0.356563782 * Math.Pow(1 / (1 + 0.2316419 * Math.Abs(d)), 2) + 0.31938153 * (1 / (1 + 0.2316419 * Math.Abs(d)))) / Math.Sqrt(2 * Math.PI) * Math.Exp(-0.5 * d * d));
        }

        public static double RationalApproximation(double t)
        {
            // Returns t minus a ratio of polynomials in t, where t = √(−2 ln p) for the smaller
            // tail p. At p = 0.5, t ≈ 1.1774 and the ratio is also about 1.1774, so N⁻¹(0.5) ≈ 0.
            double[] x = { 2.515517, 0.802853, 0.010328 };
            double[] y = { 1.432788, 0.189269, 0.001308 };
            return t - ((x[2] * t + x[1]) * t + x[0]) / (((y[2] * t + y[1]) * t + y[0]) * t + 1.0);
        }
    }
}
