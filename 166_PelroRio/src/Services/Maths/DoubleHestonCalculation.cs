/*
 * Prices payoffs by Monte Carlo under a model in which each spot is driven by two mean-reverting
 * variance factors, with ten stored parameters per asset. DHQuadExpSim simulates spot paths from a
 * static, lock-guarded random source, and Calculation feeds it. getDoubleHestonPricingForGMC wraps
 * the caller's init, path and payoff C# text in fixed source and compiles it in memory via
 * generateDoubleHestonGMCdll. It runs the result on pool threads once for the given spots and, for
 * deltas, twice more per underlying with that spot moved by ±1%. Each HestonThreads run signals
 * its own event, and the caller waits for all of them before joining price and deltas with "~".
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.IO;
using System.Data.SqlClient;
using Microsoft.CSharp;
using PelroRio.NDLib.Core.Com;
using System.Text.RegularExpressions;
using PelroRio.DataContracts.Maths;


namespace PelroRio.Services.Maths
{
   /// <summary>
   /// Instances hold the logger, the log directory and _finalResult, the text that error paths
   /// append to, so one instance used for several calls carries earlier error text forward; the
   /// static members below are shared by every instance and every thread.
   /// </summary>
   internal class DoubleHestonCalculation
    {
        /// <summary>
        /// Logger passed to each DBProvider created by Calculation and
        /// getDoubleHestonPricingForGMC.
        /// </summary>
        private Logger olog;
        /// <summary>
        /// Result text: the blank-input path and the success path overwrite it, while compile
        /// errors, flagged expressions and the no-assembly path append to it before it is returned.
        /// </summary>
        private string _finalResult;
        /// <summary>
        /// When true, the pricing method logs its inputs and the compiler step writes the complete
        /// generated source to the debug log on every call.
        /// </summary>
        private bool compilerLog = true;
        /// <summary>
        /// Directory for both the debug log and the compiler error log; writeDebugLog creates it if
        /// it is missing.
        /// </summary>
        private string _logfilePath = "C:/PELRORIO_SOA/PelroRioServiceLogs";
       
       /// <summary>
       /// Only stores the logger; database access, compiling and file writes happen when a pricing
       /// method runs.
       /// </summary>
       public DoubleHestonCalculation(Logger ologger)
        {
            olog = ologger;
        }
               
        /// <summary>
        /// Lock taken by RandomNum around every use of U, since one System.Random instance must not
        /// be drawn from by several threads at once.
        /// </summary>
        public static readonly object sync = new object();
        /// <summary>
        /// Count of comma-separated values Calculation parses; DHQuadExpSim reads indices 0 to 9,
        /// so the array it builds needs at least ten entries.
        /// </summary>
        public static int parasize = 10;
        public static string optionType = "Call";
        /// <summary>
        /// Single generator for every caller, created without a seed, so DHQuadExpSim paths differ
        /// from run to run and cannot be replayed by seed.
        /// </summary>
        public static readonly Random U = new Random();
        /// <summary>
        /// Horizon that DHQuadExpSim divides into T steps: with Mat = 1 and T = 252, dt = 1/252 ≈
        /// 0.00397.
        /// </summary>
        public static double Mat = 1;


        /// <summary>
        /// Field order matches the param indices DHQuadExpSim reads: 0 to 4 are kappa, theta,
        /// sigma, initial variance and rho of the first variance factor, and 5 to 9 are the same
        /// for the second.
        /// </summary>
        public struct DHParam
        {
            public double kappa1;
            public double theta1;
            public double sigma1;
            public double v01;
            public double rho1;
            public double kappa2;
            public double theta2;
            public double sigma2;
            public double v02;
            public double rho2;

        }

        //------------------------------------------------------------------------ double heston calibration ------------------------------------------------------------------
        public bool Calculation(ref DoubleHestonCalibrationRequest ObjDoubleHestonCalibrationRequest)
        {
            // Loads the stored parameters for the pair, fetches r and q, then simulates
            // NumbersOfGeneration paths over TenorInDays steps; the request is only read here,
            // even though it is passed by ref.
            string hestonParams = "";
            DBProvider objDBProvider = new DBProvider(olog);
            double[] param = new double[parasize];
            double[,] HestonSims;
            // T sets both the number of rows in every simulated array and the step size Mat / T,
            // so it must be at least 1; with T = 0 and a positive N, the first write to row 0
            // throws IndexOutOfRangeException.
            int T = ObjDoubleHestonCalibrationRequest.TenorInDays;
            double S0 = ObjDoubleHestonCalibrationRequest.Spot;
            string ccypair = ObjDoubleHestonCalibrationRequest.CcyPair;
            // r and q start at zero and are overwritten through the ref arguments of
            // IRDataFetchInDouble below.
            double r = 0;
            double q = 0;
            // N is the number of independent paths and the second index of every simulated array.
            int N = ObjDoubleHestonCalibrationRequest.NumbersOfGeneration;  //number of Generation


            // The fixed DH argument together with the pair selects what is read; the result is
            // used only as comma-separated text.
            hestonParams = objDBProvider.RetrieveDoubleHestonParams("DH", ObjDoubleHestonCalibrationRequest.CcyPair);      
            // Each pass re-splits the whole string and converts entry k with the current culture;
            // fewer than ten entries throws IndexOutOfRangeException and non-numeric text throws
            // FormatException, and neither is caught here.
            for (int k = 0; k < parasize; ++k)
            {
                param[k] = Convert.ToDouble(hestonParams.Split(',')[k]);
            }


            // Fills r and q by reference for this pair and tenor in days.
            objDBProvider.IRDataFetchInDouble(ccypair, T, ref r, ref q);
            HestonSims = new double[T, N];


            // Row 0 of the returned array is S0 for every path, and row t is the spot after t
            // steps.
            HestonSims =DHQuadExpSim(param, S0, q, r, T, N,optionType);


            // Any failure above surfaces as an exception rather than as false.
            return true;
        }





        /// <summary>
        /// Simulates N independent paths of T rows each. At every step it samples both variances
        /// from their previous values, then moves the log spot using both old and new variances,
        /// and it returns only the spot grid S[t, n]. Each step makes six RandomNum draws (two
        /// uniforms plus two per RandomNorm call), all under the shared lock, so parallel callers
        /// queue on it.
        /// </summary>
        public static double[,] DHQuadExpSim( double[] param, double S0, double r, double q, int T, int N, string optionType)
    {
        // Parameters are read positionally: indices 0 to 4 belong to the first variance factor and
        // 5 to 9 to the second, the same per-asset layout the generated code reads from its args8
        // text.
        var kappa1 = param[0];
        var theta1 = param[1];
        var sigma1 = param[2];
        var v01 = param[3];
        var rho1 = param[4];
        var kappa2 = param[5];
        var theta2 = param[6];
        var sigma2 = param[7];
        var v02 = param[8];
        var rho2 = param[9];

        // Mat is a double, so Mat / T is floating-point division even though T is an int; T = 252
        // gives about 0.003968.
        var dt = Mat / T;
        
        
        // K01 to K31 depend only on the first factor's parameters and dt, so they are computed
        // once per run; a zero sigma1 makes them infinite or NaN, since double division by zero
        // does not throw.
        var K01 = -rho1 * kappa1 * theta1 * dt / sigma1;
         var K11 = dt / 2 * (kappa1 * rho1 / sigma1-0.5) - rho1 / sigma1;
        var K21 = dt / 2 * (kappa1 * rho1 / sigma1 - 0.5) + rho1 / sigma1;
        // K31 scales the Gaussian term of the log-spot step: rho1 = -0.7 and dt = 1/252 give
        // 0.0019841 × 0.51 ≈ 0.0010119; with |rho1| above 1 it turns negative, and the Math.Sqrt
        // below yields NaN.
        var K31 = dt / 2 * (1.0 - rho1 * rho1);

        
        // Same coefficients for the second variance factor, built from indices 5 to 9.
        var K02 = -rho2 * kappa2 * theta2 * dt / sigma2;
        var K12 = dt / 2 * (kappa2 * rho2 / sigma2 - 0.5) - rho2 / sigma2;
        var K22 = dt / 2 * (kappa2 * rho2 / sigma2 - 0.5) + rho2 / sigma2;
        var K32 = dt / 2 * (1.0 - rho2 * rho2);

   
        // Full histories are kept, indexed [time, path]: three T × N arrays, so T = 252 and N =
        // 100000 need 75.6 million doubles, about 605 MB.
        var V1 = new double[T, N];
        var V2 = new double[T, N];
        var S = new double[T, N];

        
		
        double m1, s1, phi1, p1, U1, b1, a1, Zv1;
        double m2, s2, phi2, p2, U2, b2, a2, Zv2;
        double beta1, beta2, B1, B2, logS;

        // Row 0 of every path gets the spot and the two initial variances; the time loop below
        // starts at 1 and reads row t - 1.
        for (var m = 0; m <= N - 1; m++)
        {
            S[0, m] = S0;
            V1[0, m] = v01;        
           V2[0, m] = v02;
        }

        // Paths are the outer loop, and each step reads only its own path's previous row, so paths
        // interact only through the shared generator.
        for (var n = 0; n <= N - 1; n++)
        {
            for (var t = 1; t <= T - 1; t++)
            {


                // m1 is the mean of the next variance given the current one, pulled toward theta1
                // at rate kappa1: theta1 = 0.04, V = 0.09, kappa1 = 2 and dt = 1/252 give 0.04 +
                // 0.05 × 0.99210 ≈ 0.08961.
                m1 = theta1 + (V1[t - 1, n] - theta1) * Math.Exp(-kappa1 * dt);
                // s1 is the matching conditional variance, linear in the previous variance; kappa1
                // = 0 divides by zero and carries NaN or infinity into the rest of the path.
                s1 = V1[t - 1, n] * sigma1 * sigma1 * Math.Exp(-kappa1 * dt) / kappa1 * (1 - Math.Exp(-kappa1 * dt)) +
                     theta1 * sigma1 * sigma1 / 2.0 / kappa1 * Math.Pow((1 - Math.Exp(-kappa1 * dt)), 2);
                // phi1 = s1 / m1² chooses the sampling rule below; m1 = 0 makes it infinite or
                // NaN.
                phi1 = s1 / (m1 * m1);
                // p1 is the probability that the next variance is exactly zero in the exponential
                // branch; phi1 = 2 gives p1 = 1/3.
                p1 = (phi1 - 1) / (phi1 + 1);
                // RandomNum can return exactly 0, which NormalCDFInverse rejects with an
                // exception, so zero draws are discarded and redrawn.
                do
                {
                    U1 = RandomNum(0, 1);
                } while (U1 <= 0);
                

                // For phi1 below 1.5 the next variance is a(b + Z)², with b and a chosen so its
                // mean is m1 and its variance s1: phi1 = 0.5 gives b² = 3 + √12 ≈ 6.464, b ≈ 2.542
                // and a ≈ m1 / 7.464, so a(b² + 1) = m1.
                if (phi1 < 1.5)
                {
                    b1 = Math.Sqrt(2 / phi1 - 1 + Math.Sqrt(2 / phi1 * (2 / phi1 - 1)));
                    a1 = m1 / (1 + b1*b1);
                    // The uniform U1 is turned into a standard normal by inverting the normal CDF,
                    // so a single uniform per factor drives this branch.
                    Zv1 = NormalCDFInverse(U1);
                    V1[t, n] = (a1*(b1 + Zv1)*(b1 + Zv1));

               
                }
                else if (phi1 >= 1.5)
                {
                    // At or above 1.5, the next variance is zero with probability p1 and otherwise
                    // comes from an exponential tail, found by inverting its distribution at U1;
                    // the two sub-branches together cover every U1 in (0, 1).
                    if (U1 <= p1)
                    {
                        V1[t, n] = (0);
                    }
                    else if (U1 > p1)
                    {
                        // Example: phi1 = 2 gives p1 = 1/3 and beta1 = (2/3) / m1; U1 = 0.8 gives
                        // ln((2/3) / 0.2) / beta1 = 1.5 × ln 3.333 × m1 ≈ 1.806 m1, while U1 = 0.2
                        // falls at or below p1 and gives 0.
                        beta1 = (1 - p1) / m1;
                        V1[t, n] = (Math.Log((1 - p1) / (1 - U1)) / beta1);
                        
                    }
                }

                // The second factor repeats the same steps with its own parameters and its own
                // uniform U2, drawn separately from U1.
                m2 = theta2 + (V2[t - 1, n] - theta2) * Math.Exp(-kappa2 * dt);
                s2 = V2[t - 1, n] * sigma2 * sigma2 * Math.Exp(-kappa2 * dt) / kappa2 * (1 - Math.Exp(-kappa2 * dt)) +
                     theta2 * sigma2 * sigma2 / 2.0 / kappa2 * Math.Pow((1 - Math.Exp(-kappa2 * dt))  ,2);
		
                phi2 = s2 / (m2 * m2);
                p2 = (phi2 - 1) / (phi2 + 1);
                do
                {
                    U2 = RandomNum(0, 1);
                } while (U2 <= 0);

             
                if (phi2 < 1.5)
                {
                    b2 = Math.Sqrt(2 / phi2 - 1 + Math.Sqrt(2 / phi2 * (2 / phi2 - 1)));
                    a2 = m2 / (1 + b2*b2);
                    Zv2 = NormalCDFInverse(U2);
                    V2[t, n] = (a2*(b2 + Zv2)*(b2 + Zv2));
               
                }
                else if (phi2 >= 1.5)
                {
                    if (U2 <= p2)
                    {
                        V2[t, n] = (0);
                    }
                    else if (U2 > p2)
                    {
                        beta2 = (1 - p2) / m2;
                        V2[t, n] = (Math.Log((1 - p2) / (1 - U2)) / beta2);
                        
                    }
                }

                // One standard normal per factor for the log-spot noise, drawn separately from U1
                // and U2.
                B1 = RandomNorm();
                B2 = RandomNorm();


                // The log spot discounts the previous spot by exp(-(r - q) t dt) and adds each
                // factor's drift and noise, using the K coefficients with the old and new
                // variances; both sampled variances are non-negative when m1 and m2 are positive,
                // so the square roots are real whenever K31 and K32 are.
                logS = Math.Log(Math.Exp(-(r - q) * Convert.ToDouble(t) * dt) * S[t - 1, n]) + K01 +
                          K11 * V1[t - 1, n] + K21 * V1[t, n] +
                          Math.Sqrt(K31 * (V1[t, n] + V1[t - 1, n])) * B1 + K02 +
                          K12 * V2[t - 1, n] + K22 * V2[t, n] +
                          Math.Sqrt(K32 * (V2[t, n] + V2[t - 1, n])) * B2;

                // Multiplying back by exp((r - q)(t + 1) dt) leaves a net growth of exp((r - q)
                // dt) per step from the rate terms: r - q = 0.02 and dt = 1/252 give about
                // 1.0000794.
                S[t, n] = (Math.Exp(logS) * Math.Exp((r - q) * Convert.ToDouble(t + 1) * dt));

            }
        }


        // Only the spots are returned; V1 and V2 go out of scope when the method ends.
        return S;
    }

        /// <summary>
        /// Returns a + (b - a)k / 10^9 for an integer k in [0, 10^9), so the result can equal a but
        /// never b; (b - a) * k is computed as a double before dividing, so no integer division
        /// happens.
        /// </summary>
        public static double RandomNum(double a, double b)
        {
            const int m = 1000000000;
            lock (sync)
            {
                return a + (b - a) * U.Next(0, m) / m;
            }
        }

        /// <summary>
        /// Box-Muller transform on two draws from RandomNum, keeping only the sine variate; unif1 =
        /// 1 - RandomNum(0, 1) lies in (0, 1], so the logarithm never sees 0, and unif1 = 1 yields
        /// exactly 0.
        /// </summary>
        public static double RandomNorm()
        {
            var unif1 = 1 - RandomNum(0, 1);
            var unif2 = RandomNum(0, 1);
            return Math.Sqrt(-2 * Math.Log(unif1)) * Math.Sin(2 * Math.PI * unif2);
        }

        /// <summary>
        /// Inverts the standard normal CDF for p strictly between 0 and 1 and throws
        /// ArgumentOutOfRangeException otherwise: p = 0.975 gives t = √(-2 ln 0.025) ≈ 2.716 and a
        /// result of about 1.960, and p = 0.5 gives about 0.
        /// </summary>
        public static double NormalCDFInverse(double p)
        {
            if (p <= 0.0 || p >= 1.0)
            {
                string msg = String.Format("Invalid input argument: {0}.", p);

                throw new ArgumentOutOfRangeException(msg);
            }

            // Reducing to the smaller tail keeps the argument passed to RationalApproximation at
            // or above √(2 ln 2) ≈ 1.177.
            if (p < 0.5)
            {
                // F^-1(p) = - G^-1(p)
                return -RationalApproximation(Math.Sqrt(-2.0 * Math.Log(p)));
            }
            else
            {
                // F^-1(p) = G^-1(1-p)
                return RationalApproximation(Math.Sqrt(-2.0 * Math.Log(1.0 - p)));
            }
        }

        /// <summary>
        /// Evaluates t minus a ratio of two polynomials in t, both in nested (Horner) form with
        /// coefficients c and d; for t ≈ 2.716 the numerator is about 4.772, the denominator about
        /// 6.314, and the result about 1.960.
        /// </summary>
        public static double RationalApproximation(double t)
        {
            // Abramowitz and Stegun formula 26.2.23.
            // The absolute value of the error should be less than 4.5 e-4.
            double[] c = { 2.515517, 0.802853, 0.010328 };
            double[] d = { 1.432788, 0.189269, 0.001308 };
            return t - ((c[2] * t + c[1]) * t + c[0]) /
                       (((d[2] * t + d[1]) * t + d[0]) * t + 1.0);
        }

        /// <summary>
        /// Same nine string fields as threadArgsDoubleHeston, with _HestonParams where that struct
        /// has _DoubleHestonParams.
        /// </summary>
        private struct threadArgs
        {
            public string _hashStr;
            public string _initialSpot;
            public string _rate;
            public string _dividendYield;
            public string _volatility;
            public string _correlation;
            public string _totalTenor;
            public string _startDay;
            public string _HestonParams;
                                              
        }

        /// <summary>
        /// Argument bundle queued with each run; as a struct it is boxed when handed to the thread
        /// pool, so each queued run gets its own copy of the values set at queue time.
        /// </summary>
        private struct threadArgsDoubleHeston
        {
            /// <summary>
            /// Seed text for the generated method: startDay when the caller asks for seeding,
            /// otherwise 0, which the generated code replaces with a fresh seed.
            /// </summary>
            public string _hashStr;
            /// <summary>
            /// Comma-separated spot per underlying; delta runs receive the list with one entry
            /// bumped.
            /// </summary>
            public string _initialSpot;
            public string _rate;
            public string _dividendYield;
            /// <summary>
            /// Passed as the fifth argument, args4, which the fixed generated text does not read.
            /// </summary>
            public string _volatility;
            /// <summary>
            /// Correlations between underlyings as the upper triangle row by row, parsed by the
            /// generated code from args5.
            /// </summary>
            public string _correlation;
            public string _totalTenor;
            public string _startDay;
            /// <summary>
            /// Ten parameters per underlying in AssetList order, joined with commas; the generated
            /// code reads entry 10 × i + j for underlying i.
            /// </summary>
            public string _DoubleHestonParams;

        }

//###################################################################### GMC DOUBLE HSETON FUNCTIONS#####################################################################


        public  string GMCFunctions = @"
                    
        //####################################################################################################################################################################################            
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
       public double[,] getHestonCorrelationMatrix(double[] correlation_list, int Underlying, double[,] DoubleHestonParameters)
        {

         int noOfUnderlying = Underlying;
            double[,] correlationMatrix = new double[3 * noOfUnderlying, 3 * noOfUnderlying];
            double[,] correlationMatrixStock = new double[noOfUnderlying, noOfUnderlying];
            int l = 0;
            for (int i = 0; i < noOfUnderlying; i++)
            {
                for (int j = 0; j < noOfUnderlying; j++)
                {
                    if (i == j)
                    {
                        correlationMatrixStock[i, j] = 1;                          // diagonal elementss
                    }
                    if (j > i)
                    {
                        correlationMatrixStock[i, j] = correlation_list[l];
                        l++;
                    }
                    if (j < i)
                    {
                        correlationMatrixStock[i, j] = correlationMatrixStock[j, i];
                    }
                }
            }
            noOfUnderlying = 2 * noOfUnderlying;
            for (int i = 0; i < noOfUnderlying; i++)
            {
                for (int j = 0; j < noOfUnderlying; j++)
                {
                    if (i == j)
                    {
                        correlationMatrix[i, j] = 1;                          // diagonal elementss
                    }
                    if (i < noOfUnderlying / 2.0 && j >= noOfUnderlying / 2.0)
                    {
                        //    correlationMatrix[i, j] = correlationMatrixStock[i, j - noOfUnderlying / 2] * DoubleHestonParameters[i, 4];
                        if (j == i + noOfUnderlying/2)
                        {
                            correlationMatrix[i, j] = 0;
                        }
                        else
                        {
                            correlationMatrix[i, j] = correlationMatrixStock[i, j - noOfUnderlying / 2] * DoubleHestonParameters[i, 4] * DoubleHestonParameters[j - noOfUnderlying / 2, 9];
                        }
                    }
                    else if (i >= noOfUnderlying / 2.0 && j >= noOfUnderlying / 2.0 && i < j)
                    {
                        correlationMatrix[i, j] = correlationMatrixStock[i - noOfUnderlying / 2, j - noOfUnderlying / 2] * DoubleHestonParameters[j - noOfUnderlying / 2, 9] * DoubleHestonParameters[i - noOfUnderlying / 2, 9];

                    }
                    else if (i <= noOfUnderlying / 2.0 && j < noOfUnderlying / 2.0 && i < j)
                    {
                        correlationMatrix[i, j] = DoubleHestonParameters[j, 4] * DoubleHestonParameters[i, 4] * correlationMatrixStock[i, j];
                    }
                    else if (j < i)
                    {
                        correlationMatrix[i, j] = correlationMatrix[j, i];    // lower triangle                          
                    }
                }
            }

            for ( int j = 2 * Underlying; j < 3 * Underlying; j++)
            {
                for (int i = 0; i < 3 * Underlying; i++)
                {
                    if (i < Underlying)
                    {
                        if (i == j - 2 * Underlying)
                        {
                            correlationMatrix[i, j] = DoubleHestonParameters[i, 4];

                        }
                        else
                            correlationMatrix[i, j] = DoubleHestonParameters[i, 4] * correlationMatrixStock[i, j - 2 * Underlying];
                    }

                    else if (i >= Underlying && i < 2* Underlying)
                    {

                        if (i - Underlying == j - 2 * Underlying)
                        {
                            correlationMatrix[i, j] = DoubleHestonParameters[i - Underlying, 9];

                        }
                        else
                            correlationMatrix[i, j] = DoubleHestonParameters[i - Underlying, 9] * correlationMatrixStock[i - Underlying, j - 2 * Underlying];
                    }

                    else
                    {

                        if (i - 2*Underlying == j - 2 * Underlying)
                        {
                            correlationMatrix[i, j] = 1;

                        }
                        else
                            correlationMatrix[i, j] =  correlationMatrixStock[i - 2 * Underlying, j - 2 * Underlying];
                    }

                }

            }

            for (int i = 2 * Underlying; i< 3 * Underlying; i++)
            {
                for (int j = 0; j < 2 * Underlying; j++)
                {
                  
                        correlationMatrix[i, j] = correlationMatrix[j, i];

                }
            
            }

                return correlationMatrix;
        }

        //####################################################################################################################################################################################
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void CholeskyDecomp(double[,] correlationMatrix, ref double[,] LowerMat, int noOfUnderlying)
        {
            double temp = 0;
            for (int i = 0; i < 2 * noOfUnderlying; i++)
            {
                for (int k = 0; k <= i; k++)
                {
                    temp = 0;
                    for (int j = 0; j < k; j++)
                    {
                        temp = temp + (LowerMat[i, j] * LowerMat[k, j]);
                    }
                    if (i == k)
                    {
                        LowerMat[i, k] = Math.Sqrt(correlationMatrix[i, i] - temp);
                    }
                    else
                    {
                        LowerMat[i, k] = (1 / LowerMat[k, k]) * (correlationMatrix[i, k] - temp);
                    }
                }
            }
        }


                    //####################################################################################################################################################################################
                        [MethodImpl(MethodImplOptions.AggressiveInlining)]
                         public double NormalCDFInverse(double p)
                           {
                              
                                   

                                   // See article above for explanation of this section.
                                   if (p < 0.5)
                                   {
                                       // F^-1(p) = - G^-1(p)
                                       return -RationalApproximation(Math.Sqrt(-2.0 * Math.Log(p)));
                                   }
                                   else
                                   {
                                       // F^-1(p) = G^-1(1-p)
                                       return RationalApproximation(Math.Sqrt(-2.0 * Math.Log(1.0 - p)));
                                   }
                               
                           }
                //####################################################################################################################################################################################
                            [MethodImpl(MethodImplOptions.AggressiveInlining)]
                            public double RationalApproximation(double t)
                           {
                               // Abramowitz and Stegun formula 26.2.23.
                               // The absolute value of the error should be less than 4.5 e-4.
                               double[] c = { 2.515517, 0.802853, 0.010328 };
                               double[] d = { 1.432788, 0.189269, 0.001308 };
                               return t - ((c[2] * t + c[1]) * t + c[0]) /
                                           (((d[2] * t + d[1]) * t + d[0]) * t + 1.0);
                           }
                        
                        //####################################################################################################################################################################################
                        [MethodImpl(MethodImplOptions.AggressiveInlining)]
       public void StockAndVarianceEachTimeStep(double[,] Param, ref double[] spot_sim, ref double[] spot_variance1, ref double[] spot_variance2, double dt, double r, double q, double GaussRandomVol, double GaussRandom, double GaussRandomUniform, int iSpot,int tenor, ref double[,,] spot_simTree,int ithSim)
        //{
        //    double price = spot_sim[iSpot];             // current spot
        //    double variance = spot_variance[iSpot];     // current Variance
        //    double kappa = hestonParams[iSpot, 0];      // mean reversion rate
        //    double theta = hestonParams[iSpot, 1];      // long term Variance
        //    double sigma = hestonParams[iSpot, 2];      // vol of vol
        //    double V0 = hestonParams[iSpot, 3];         // intial Vol not used
        //    double rho = hestonParams[iSpot, 4];        // spot and vol correlation
        //    //double lambda = hestonParams[5];          // vol risk premium
        //    double gamma1 = 0.5, gamma2 = 0.5;
        //    double ZV, Zs, m, psy, b, a, p, u, beta;

        //    double outVariance, outStockPrice;

        {
            double v01 = spot_variance1[iSpot];
            double kappa1 = Param[iSpot, 0];
            double theta1 = Param[iSpot, 1];
            double sigma1 = Param[iSpot, 2];
            //double v01 = Param[iSpot, 3];
            double rho1 = Param[iSpot, 4];
            double kappa2 = Param[iSpot, 5];
            double theta2 = Param[iSpot, 6];
            double sigma2 = Param[iSpot, 7];
            double v02 = spot_variance2[iSpot];
            double rho2 = Param[iSpot, 9];
            //double dt = 1 / T;
            double price = spot_sim[iSpot];

            double K01 = -rho1 * kappa1 * theta1 * dt / sigma1;
            double K11 = dt / 2 * (kappa1 * rho1 / sigma1 - 0.5) - rho1 / sigma1;
            double K21 = dt / 2 * (kappa1 * rho1 / sigma1 - 0.5) + rho1 / sigma1;
            double K31 = dt / 2 * (1 - rho1 * rho1);

            double K02 = -rho2 * kappa2 * theta2 * dt / sigma2;
            double K12 = dt / 2 * (kappa2 * rho2 / sigma2 - 0.5) - rho2 / sigma2;
            double K22 = dt / 2 * (kappa2 * rho2 / sigma2 - 0.5) + rho2 / sigma2;
            double K32 = dt / 2 * (1 - rho2 * rho2);

            //double[,] V1 = new double[T, N];
            //double[,] V2 = new double[T, N];
            //double[,] S = new double[T, N];

            double outVariancev01=0;
            double outVariancev02=0;



            double m1, s1, phi1, p1, U1, b1, a1, Zv1;
            double m2, s2, phi2, p2, U2, b2, a2, Zv2;
            double beta1, beta2, B1, B2, logS;


            m1 = theta1 + (v01 - theta1) * Math.Exp(-kappa1 * dt);
            s1 = v01 * sigma1 * sigma1 * Math.Exp(-kappa1 * dt) / kappa1 * (1 - Math.Exp(-kappa1 * dt)) + theta1 * sigma1 * sigma1 / 2 / kappa1 * Math.Pow(1 - Math.Exp(-kappa1 * dt), 2);
            phi1 = s1 / (m1 * m1);
            p1 = (phi1 - 1) / (phi1 + 1);
            // U1 = RandomNum(0, 1);
            U1 = GaussRandomUniform;

            if (phi1 < 1.5)
            {
                b1 = Math.Sqrt(2 / phi1 - 1 + Math.Sqrt(2 / phi1 * (2 / phi1 - 1)));
                a1 = m1 / (1 + b1 * b1);
                Zv1 = NormalCDFInverse(U1);
                outVariancev01 = a1 * (b1 + Zv1) * (b1 + Zv1);
            }
            else if (phi1 >= 1.5)
            {
                if (U1 <= p1)
                {
                    outVariancev01 = 0;
                }
                else if (U1 > p1)
                {
                    beta1 = (1 - p1) / m1;
                    outVariancev01 = Math.Log((1 - p1) / (1 - U1)) / beta1;
                }
            }
            m2 = theta2 + (v02 - theta2) * Math.Exp(-kappa2 * dt);
            s2 = v02 * sigma2 * sigma2 * Math.Exp(-kappa2 * dt) / kappa2 * (1 - Math.Exp(-kappa2 * dt)) + theta2 * sigma2 * sigma2 / 2 / kappa2 * Math.Pow(1 - Math.Exp(-kappa2 * dt), 2);
            phi2 = s2 / (m2 * m2);
            p2 = (phi2 - 1) / (phi2 + 1);
            U2 = GaussRandomUniform;
            if (phi2 < 1.5)
            {
                b2 = Math.Sqrt(2 / phi2 - 1 + Math.Sqrt(2 / phi2 * (2 / phi2 - 1)));
                a2 = m2 / (1 + b2 * b2);
                Zv2 = NormalCDFInverse(U2);
                outVariancev02 = a2 * (b2 + Zv2) * (b2 + Zv2);
            }
            else if (phi2 >= 1.5)
            {
                if (U2 <= p2)
                {
                    outVariancev02 = 0;
                }
                else if (U2 > p2)
                {
                    beta2 = (1 - p2) / m2;
                    outVariancev02 = Math.Log((1 - p2) / (1 - U2)) / beta2;
                }
            }
            //B1 = RandomNorm();
            //B2 = RandomNorm();

            double ZS = GaussRandom;
            double outStockPrice = 0;
            //logS = Math.Log(Math.Exp(-(r - q) * Convert.ToDouble(tenor) * dt) * price) + K01 + K11 * v01 + K21 * outVariancev01 + Math.Sqrt(K31 * (outVariancev01 + v01)) * B1 + K02 + K12 * v02 + K22 * outVariancev02 + Math.Sqrt(K32 * (outVariancev02 + v02)) * B2;
            logS = Math.Log(Math.Exp(-(r - q) * Convert.ToDouble(tenor) * dt) * price) + K01 + K11 * v01 + K21 * outVariancev01 + Math.Sqrt(K31 * (outVariancev01 + v01)) * ZS + K02 + K12 * v02 + K22 * outVariancev02 + Math.Sqrt(K32 * (outVariancev02 + v02)) * ZS;

             outStockPrice = Math.Exp(logS) * Math.Exp((r - q) * Convert.ToDouble(tenor + 1) * dt);

            spot_sim[iSpot] = outStockPrice;
            spot_variance1[iSpot] = outVariancev01;
            spot_variance2[iSpot] = outVariancev02;
            spot_simTree[iSpot,ithSim,tenor]= outStockPrice;
            //ZV = GaussRandomVol;        // Normally Distributed Random Number for Vol Generation
            //    Zs = GaussRandom;           // Normally Distributed Random Number for Spot Generation                                    
            //    u = GaussRandomUniform;     // Uniform distributed random number 0 to 1


            //    double E = Math.Exp(-kappa * dt);
            //    m = theta + (variance - theta) * Math.Exp(-kappa * dt);         // Variance from long term variance and rate of mean reversion            
            //    psy = (variance * sigma * sigma * E / kappa * (1 - E) + theta * sigma * sigma / (2 * kappa) * (1 - E) * (1 - E)) / (m * m);
            //    b = Math.Sqrt((2 / psy) - 1 + (Math.Sqrt((2 / psy) * ((2 / psy) - 1))));

            //    a = m / (1 + Math.Pow(b, 2));
            //    p = (psy - 1) / (psy + 1);
            //    beta = (1 - p) / m;


            //    double K0 = -kappa * rho * theta * dt / sigma;
            //    double K1 = (kappa * rho / sigma - 0.5) * gamma1 * dt - rho / sigma;
            //    double K2 = (kappa * rho / sigma - 0.5) * gamma2 * dt + rho / sigma;
            //    double K3 = gamma1 * dt * (1 - rho * rho);
            //    double K4 = gamma2 * dt * (1 - rho * rho);


            //    double bigA = K2 + K4 / 2;

            //    //PSY is coefficient of variation of Chi Square Dist
            //    if (psy < 1.5)
            //    {
            //        //Discretize variance
            //        //ZV = RandomNorm(); //Phi(u);
            //        ZV = NormalCDFInverse(u);
            //        outVariance = a * (b + ZV) * (b + ZV);
            //        if (bigA < (1 / (2 * a)))
            //        {
            //            double bigM = Math.Exp(bigA * b * b * a / (1 - 2 * a * bigA)) / Math.Sqrt(1 - 2.0 * bigA * a);
            //            K0 = -Math.Log(bigM) - (K1 + K3 / 2.0) * variance;
            //        }
            //    }
            //    else
            //    {
            //        if (u <= p)
            //        {
            //            outVariance = 0;
            //        }
            //        else
            //        {
            //            outVariance = Math.Log((1 - p) / (1 - u)) * (m / (1 - p));
            //        }

            //        if (bigA < beta)
            //        {
            //            double bigM = p + beta * (1 - p) / (beta - bigA);
            //            K0 = -Math.Log(bigM) - (K1 + K3 / 2.0) * variance;
            //            // Console.WriteLine(psy);
            //        }

            //    }
            //    //Discretize the log stock price
            //    //outStockPrice =price + (r - q - ((1 / 4) * (variance + outVariance)) * (Math.Pow(leverage, 2))) * dt + (rho / sigma) * leverage * (outVariance - variance + (K0 * (sigma / rho)) + (1 / 2) * (outVariance + variance) * kappa * dt) + Math.Sqrt((1 / 2) * (1 - Math.Pow(rho, 2)) * (variance + outVariance) * dt) * ZV;
            //    double tessum = (outVariance - variance) + (-(kappa * theta * dt) + (0.5) * (outVariance + variance) * kappa * dt);
            //    double tes = (rho / sigma) * tessum;

            //    outStockPrice = price * Math.Exp((r - q - (0.25 * (variance + outVariance))) * dt + tes + Math.Sqrt(0.5 * (1 - Math.Pow(rho, 2)) * (variance + outVariance) * dt) * Zs);

            //    spot_sim[iSpot] = outStockPrice;
            //    spot_variance[iSpot] = outVariance;
            //}
            //####################################################################################################################################################################################

        }
        //####################################################################################################################################################################################
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public double discounted(double amount, int tenor, double rate, double dayBasis)
        {
            return (amount * Math.Exp((-1 * rate) * ((tenor - startDay + 1) / dayBasis)));
        }
        //####################################################################################################################################################################################
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public int getWorstPerforming(double[] initSpot_list, double[] spot_sim)
        {
            double performance = double.PositiveInfinity;
            int index = 0;
            for (int i = 0; i < initSpot_list.Length; i++)
            {
                if (spot_sim[i] / initSpot_list[i] < performance)
                {
                    performance = spot_sim[i] / initSpot_list[i];
                    index = i;
                }
            }
            return index;
        }
        //####################################################################################################################################################################################
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public int getBestPerforming(double[] initSpot_list, double[] spot_sim)
        {
            double performance = double.NegativeInfinity;
            int index = 0;
            for (int i = 0; i < initSpot_list.Length; i++)
            {
                if (spot_sim[i] / initSpot_list[i] > performance)
                {
                    performance = spot_sim[i] / initSpot_list[i];
                    index = i;
                }
            }
            return index;
        }
        //####################################################################################################################################################################################
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void divideList(double[] numerator, double[] denominator, double[] div)
        {
            if (numerator.Length == denominator.Length && numerator.Length == div.Length)
            {
                for (int i = 0; i < numerator.Length; i++)
                {
                    if (denominator[i] != 0)
                    {
                        div[i] = numerator[i] / denominator[i];
                    }
                }
            }
            return;
        }
        //####################################################################################################################################################################################
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void addList(double[] numerator, double[] denominator, double[] div)
        {
            if (numerator.Length == denominator.Length && numerator.Length == div.Length)
            {
                for (int i = 0; i < numerator.Length; i++)
                {
                    div[i] = numerator[i] + denominator[i];
                }
            }
            return;
        }
        //####################################################################################################################################################################################
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
         public void subtractList(double[] numerator, double[] denominator, double[] div)
            {
                if (numerator.Length == denominator.Length && numerator.Length == div.Length)
                {
                    for (int i = 0; i < numerator.Length; i++)
                    {
                        div[i] = numerator[i] - denominator[i];
                    }
                }
                return;
            }
        //####################################################################################################################################################################################
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
         public void multiplyList(double[] numerator, double[] denominator, double[] div)
        {
            if (numerator.Length == denominator.Length && numerator.Length == div.Length)
            {
                for (int i = 0; i < numerator.Length; i++)
                {
                    div[i] = numerator[i] * denominator[i];
                }
            }
            return;
        }
        //####################################################################################################################################################################################
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
         public static int Min(params int[] list)
        {
            try
            {
                double minVal = double.PositiveInfinity;
                int flag = 0;
                int retVal = 0;
                double tempVal = 0;

                foreach (object o in list)
                {
                    if (o != null)
                    {
                        tempVal = Convert.ToDouble(o);

                        if (minVal > tempVal)
                        {
                            minVal = tempVal;
                            retVal = flag;
                        }
                    }
                    flag++;
                }
                return retVal;
            }
            catch (Exception)
            {
                throw;
            }
        }
        //####################################################################################################################################################################################
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
         public static double Min(params double[] list)
        {
            try
            {
                double minVal = double.PositiveInfinity;
                int flag = 0;
                int retVal = 0;
                double tempVal = 0;

                foreach (object o in list)
                {
                    if (o != null)
                    {
                        tempVal = Convert.ToDouble(o);

                        if (minVal > tempVal)
                        {
                            minVal = tempVal;
                            retVal = flag;
                        }
                    }
                    flag++;
                }
                return retVal;
            }
            catch (Exception)
            {
                throw;
            }
        }
        //####################################################################################################################################################################################                              
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static int Max(params int[] list)
        {
            try
            {
                double maxVal = double.NegativeInfinity;
                int flag = 0;
                int retVal = 0;
                double tempVal = 0;

                foreach (object o in list)
                {
                    if (o != null)
                    {
                        tempVal = Convert.ToDouble(o);

                        if (maxVal < tempVal)
                        {
                            maxVal = tempVal;
                            retVal = flag;
                        }
                    }
                    flag++;
                }
                return retVal;
            }
            catch (Exception)
            {
                throw;
            }
        }
        //####################################################################################################################################################################################
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static double Max(params double[] list)
        {
            try
            {
                double maxVal = double.NegativeInfinity;
                int flag = 0;
                double retVal = 0;
                double tempVal = 0;

                foreach (object o in list)
                {
                    if (o != null)
                    {
                        tempVal = Convert.ToDouble(o);

                        if (maxVal < tempVal)
                        {
                            maxVal = tempVal;
                            retVal = flag;
                        }
                    }
                    flag++;
                }
                return retVal;
            }
            catch (Exception)
            {
                throw;
            }
        }
        //####################################################################################################################################################################################                              
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static double Average(params int[] list)
        {
            try
            {
                int count = 0;
                double tempVal = 0;

                foreach (object o in list)
                {
                    if (o != null)
                    {
                        tempVal += Convert.ToDouble(o);
                        count++;
                    }

                }
                return tempVal / count;
            }
            catch (Exception)
            {
                throw;
            }
        }
        //####################################################################################################################################################################################                             
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static double Average(params double[] list)
        {
            try
            {
                int count = 0;
                double tempVal = 0;

                foreach (object o in list)
                {
                    if (o != null)
                    {
                        tempVal += Convert.ToDouble(o);
                        count++;
                    }

                }
                return tempVal / count;
            }
            catch (Exception)
            {
                throw;
            }
        }
       //####################################################################################################################################################################################
        //###########################################################Funtion to calcualte memory effect for a basket of shares###############################################################                    
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public int[] checkMemoryEffect(int[] memArray,int basketSize,double[] spot_sim,double[] InitialSpotList,double KOBarrierPerc)
           {
               try
               {
                   int tempIndex = 0;
                   double shareFinalPrice = 0;
                   double shareInitialPrice = 0;
       
                   while(tempIndex < basketSize)
                   {
                     shareFinalPrice = spot_sim[tempIndex];
        	         shareInitialPrice = InitialSpotList[tempIndex];
        	         if((shareFinalPrice / shareInitialPrice) >= (KOBarrierPerc / 100))
        	          memArray[tempIndex] = 1;
        	         tempIndex = tempIndex + 1;
                   }                   
                   return memArray;
               }
               catch (Exception)
               {
                   throw;
               }
           }
        //####################################################################################################################################################################################
        //####################################################################################################################################################################################    
        //####################################################################################################################################################################################    
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
         public static double MinVal(params double[] list)
            {
                try
                {
                    double minVal = double.PositiveInfinity;
                    double tempVal = 0;
                    
                    foreach (object o in list)
                    {
                        if (o != null)
                        {
                            tempVal = Convert.ToDouble(o);

                            if (minVal > tempVal)
                            {
                                minVal = tempVal;
                            }
                        }
                    }
                    return minVal;
                }
                catch (Exception)
                {
                    throw;
                }
            }
        //####################################################################################################################################################################################    
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static int MinVal(params int[] list)
            {
                try
                {
                    int minVal = Int32.MaxValue;
                    int tempVal = 0;


                    foreach (object o in list)
                    {
                        if (o != null)
                        {
                            tempVal = Convert.ToInt32(o);

                            if (minVal > tempVal)
                            {
                                minVal = tempVal;
                            }
                        }
                    }
                    return minVal;
                }
                catch (Exception)
                {
                    throw;
                }
            }
        //####################################################################################################################################################################################      
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
         public static double MaxVal(params double[] list)
            {
                try
                {
                    double maxVal = double.NegativeInfinity;
                    double tempVal = 0;


                    foreach (object o in list)
                    {
                        if (o != null)
                        {
                            tempVal = Convert.ToDouble(o);

                            if (maxVal < tempVal)
                            {
                                maxVal = tempVal;
                            }
                        }
                    }
                    return maxVal;
                }
                catch (Exception)
                {
                    throw;
                }
            }
        //####################################################################################################################################################################################    
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
         public static int MaxVal(params int[] list)
            {
                try
                {
                    int maxVal = Int32.MinValue;
                    int tempVal = 0;
                    
                    foreach (object o in list)
                    {
                        if (o != null)
                        {
                            tempVal = Convert.ToInt32(o);

                            if (maxVal < tempVal)
                            {
                                maxVal = tempVal;
                            }
                        }
                    }
                    return maxVal;
                }
                catch (Exception)
                {
                    throw;
                }
            }
        //####################################################################################################################################################################################    
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SetVal(int[] list,int value)
           {
               try
               {
                   for(int i =0;i<list.Length;i++)
                   {
                       if (list[i]!= null)
                       {
                           list[i]=value;
                       }
                   }
               }
               catch (Exception)
               {
                   throw;
               }
           }

        //####################################################################################################################################################################################    
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
          public static void SetVal(double[] list, double value)
        {
            try
            {
                for (int i = 0; i < list.Length; i++)
                {
                    if (list[i] != null)
                    {
                        list[i] = value;
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }


        //####################################################################################################################################################################################    
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool Contains(double[] list, double value)
        {
            try
            {
                for (int i = 0; i < list.Length; i++)
                {
                    if (list[i] != null)
                    {
                        if ( list[i] == value)
                            return true;
                    }
                }
                return false;
            }
            catch (Exception)
            {
                throw;
            }
        }

        //####################################################################################################################################################################################    
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool Contains(int[] list, int value)
        {
            try
            {
                for (int i = 0; i < list.Length; i++)
                {
                    if (list[i] != null)
                    {
                        if ( list[i] == value)
                            return true;
                    }
                }
                return false;
            }
            catch (Exception)
            {
                throw;
            }
        }

        //####################################################################################################################################################################################    
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static int GetIndex(double[] list, double value)
        {
            try
            {
                for (int i = 0; i < list.Length; i++)
                {
                    if (list[i] != null)
                    {
                        if (list[i] == value)
                        return i;
                    }
                }
                return 0;
            }
            catch (Exception)
            {
                throw;
            }
        }
        //####################################################################################################################################################################################    
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static int GetIndex(int[] list, int value)
        {
            try
            {
                for (int i = 0; i < list.Length; i++)
                {
                    if (list[i] != null)
                    {
                       if( list[i] == value)
                        return i;
                    }
                }
                return 0;
            }
            catch (Exception)
            {
                throw;
            }
        }

        //####################################################################################################################################################################################    
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static int GetValAt(int[] list, int position)
        {
            try
            {
                if (list!= null)
                {
                    if (position < list.Length)
                        {
                            return list[position];
                        }
                }
                return 0;
            }
            catch (Exception)
            {
                throw;
            }
        }

        //####################################################################################################################################################################################    
      [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static double GetValAt(double[] list, int position)
        {
            try
            {
                if (list!= null)
                {
                    if (position < list.Length)
                        {
                            return list[position];
                        }
                }
                return 0;
            }
            catch (Exception)
            {
                throw;
            }
        }
        //####################################################################################################################################################################################    
      
";
        
        /// <summary>
        /// Prices the caller's payoff and, if asked, per-underlying deltas by running one compiled
        /// Monte Carlo method several times in parallel. Returns pv or pv~d1,d2,... on success,
        /// error text when inputs are blank or no assembly is produced, and an empty string when
        /// any exception is raised, including an unparseable run result. All numeric inputs arrive
        /// as strings and are parsed here or inside the generated code.
        /// </summary>
        public string getDoubleHestonPricingForGMC(string seeded, string initialSpot, string startDay, string rate, string dividendYield, string totalTenor,
        string noOfUnderlyings, string correlation, string simulations, string init_Expression, string path_Expression, string payoff_Expression, string greekListcsv, string AssetList, string Method)
        {
            try
            {
                DBProvider objDBProvider = new DBProvider(olog);
                // Non-integer text throws FormatException, which the catch at the end turns into
                // an empty result.
                int noOfUnderlyingsInt = Convert.ToInt32(noOfUnderlyings);
                string hashStr = string.Empty;
                int index = 0;

                int nDeltaEntries = 0, nextPositionIndexInArray = 0;

                // Seeding accepts TRUE, YES or Y in any case. When seeded, every run gets the same
                // startDay-derived seed, so the base and bumped runs see the same random numbers
                // and their prices differ only through the spot change; a null seeded throws here
                // and ends in the empty-string catch before the blank check runs.
                if (seeded.ToUpper() == "TRUE" || seeded.ToUpper() == "YES" || seeded.ToUpper() == "Y")
                {
                    hashStr = startDay.ToString();
                }
                else
                {
                    hashStr = "0";
                }

                // pv holds the base price; premiumUp and premiumDown hold one underlying's bumped
                // prices while its delta is formed.
                double premiumUp = 0.0, premiumDown = 0.0, pv = 0;
                // Number of "~"-separated sections in the result: one for the price, plus one when
                // deltas are requested.
                int numOfIterations = 1;
                // Two extra runs per underlying, one with its spot moved up and one with it moved
                // down.
                int  multiThreadingCount = noOfUnderlyingsInt * 2;
                double[] initSpotArr = new double[noOfUnderlyingsInt];
                // Split now, but converted to numbers only when deltas are requested.
                string[] linitSpotArr = initialSpot.Split(',');

                string vup = string.Empty;
                string vdn = string.Empty;
                string[] deltaStr = new string[noOfUnderlyingsInt];
                // Total runs: 1 for the base price, becoming 1 + 2N below when deltas are
                // requested, so N = 3 gives 7.
                int multiThreadCounter = 1;
                // Uppercasing makes the DELTA and ALL checks case-insensitive; a null list throws
                // here and yields an empty result.
                greekListcsv = greekListcsv.ToUpper();  //Sanity Check
                
                // Inputs are logged before any validation, so blank or malformed values still
                // appear in the debug log.
                if (compilerLog)
                {
                    writeDebugLog("Greeks Called for " + greekListcsv);
                    writeDebugLog(" Params : ");
                    writeDebugLog("Spot List " + initialSpot);
                    writeDebugLog("Rate List " + rate);
                    writeDebugLog("Div List " + dividendYield);
                    writeDebugLog("Correlation " + correlation);
                    writeDebugLog("Start Day" + startDay);
                    writeDebugLog("Tenor " + totalTenor);
                    writeDebugLog("simulations " + simulations);
                }

                // A substring test, so any list text containing DELTA or ALL adds the bumped runs.
                if (greekListcsv.Contains("DELTA")|| greekListcsv.Contains("ALL"))
                {
                    numOfIterations += 1;
                    multiThreadCounter += multiThreadingCount;
                }

                // With N = 2 and deltas: two result sections, four bumped spot lists, and five
                // entries in Premium, doneEvents, hestonSimulations and argObjs, where entry 0 is
                // the base run.
                string[] resultStringArr = new string[numOfIterations];
                string[] strDeltaUpDn = new string[multiThreadCounter - 1];
                double[] Premium = new double[multiThreadCounter];
                ManualResetEvent[] doneEvents = new ManualResetEvent[multiThreadCounter];
                HestonThreads[] hestonSimulations = new HestonThreads[multiThreadCounter];
                threadArgsDoubleHeston[] argObjs = new threadArgsDoubleHeston[multiThreadCounter];
                
                writeDebugLog("---------------------------------- GREEKS COMPUTATION INITIATED ------------------------------------");
                var parsedDoubleHestonParamsStr = "";
                // Parameters for each underlying are fetched in AssetList order and joined with
                // commas. The generated code reads ten values per underlying by position, so each
                // stored string must hold exactly ten or later assets read shifted values, and an
                // AssetList shorter than N throws.
                for (int j = 0; j < noOfUnderlyingsInt; ++j)
                {
                    if (j == 0)
                    {
                        parsedDoubleHestonParamsStr = objDBProvider.RetrieveDoubleHestonParams(Method, AssetList.Split(',')[j]);
                    }
                    else
                    {
                        parsedDoubleHestonParamsStr = parsedDoubleHestonParamsStr + "," + objDBProvider.RetrieveDoubleHestonParams(Method, AssetList.Split(',')[j]);
                    }
                }


                // Runs after the database reads above, so a blank input is only caught once the
                // parameters have been fetched.
                if (checkIsBlank(seeded, initialSpot,
                    startDay, rate, dividendYield,
                    totalTenor, noOfUnderlyings,
                    correlation, 
                    simulations))
                {
                    writeDebugLog("Blank Values Passed Please check inputs :  ");
                    writeDebugLog("seeded : " + seeded );
                    writeDebugLog("initialSpot : " + initialSpot);
                    writeDebugLog("startDay : " + startDay);
                    writeDebugLog("rate : " + rate );
                    writeDebugLog("dividendYield : " + dividendYield );
                    writeDebugLog("totalTenor : " + totalTenor );
                    writeDebugLog("noOfUnderlyings : " + noOfUnderlyings );
                    writeDebugLog("correlation : " + correlation );
                    writeDebugLog("simulations : " + simulations );
                  
                    // Assigned rather than appended, so this path replaces any earlier error text.
                    _finalResult = "\n\n ERROR " + Environment.NewLine + "\t---------------------------------- MONTE CARLO FAILED No DLL Generated------------------------------------  ";

                    return _finalResult;
                }
                // Null means compile errors or a flagged expression; in both cases the compiler
                // step has already appended its reason to _finalResult.
                CompilerResults res = generateDoubleHestonGMCdll(noOfUnderlyings,simulations, init_Expression, path_Expression, payoff_Expression);
                if (res != null)
                {
                    
                    // Slot 0 is always the base run with the caller's own spots.
                    doneEvents[index] = new ManualResetEvent(false);
                    // Every run shares the one compiled assembly, and each callback creates its
                    // own instance of the generated class.
                    hestonSimulations[index] = new HestonThreads(res, doneEvents[index]);
                    argObjs[index] = new threadArgsDoubleHeston();
                    argObjs[index]._initialSpot = initialSpot;
                    argObjs[index]._hashStr = hashStr;
                    argObjs[index]._rate = rate;
                    argObjs[index]._dividendYield = dividendYield;
                    argObjs[index]._correlation = correlation;
                    argObjs[index]._startDay = startDay;
                    argObjs[index]._totalTenor = totalTenor;
                    argObjs[index]._DoubleHestonParams = parsedDoubleHestonParamsStr;
                    // index is now 1, and the bumped runs fill slots 1 to 2N.
                    index++;
                    
                    if (greekListcsv.Contains("DELTA") || greekListcsv.Contains("ALL"))
                    {
                        // Fewer than N spot entries throws IndexOutOfRangeException here.
                        for (int i = 0; i <initSpotArr.Length; i++)
                        {
                            initSpotArr[i] = Convert.ToDouble(linitSpotArr[i]);
                            writeDebugLog("initSpotarr is " + i.ToString() + " " + initSpotArr[i].ToString());
                        }
                        writeDebugLog("Generic Delta called");

                        // For underlying i, both lists copy all spots but scale entry i by 1.01
                        // and 0.99: spots 100,50 and i = 0 give up 101,50 and down 99,50.
                        for (int i = 0; i < noOfUnderlyingsInt; i++)
                        {
                            vup = string.Empty;
                            vdn = string.Empty;

                            for (int j = 0; j < noOfUnderlyingsInt; j++)
                            {
                                if (i == j)
                                {
                                    vup = vup + (initSpotArr[j] * 1.01).ToString() + ",";
                                    vdn = vdn + (initSpotArr[j] * 0.99).ToString() + ",";
                                }
                                else
                                {
                                    vdn = vdn + initSpotArr[j].ToString() + ",";
                                    vup = vup + initSpotArr[j].ToString() + ",";
                                }
                            }

                            // Removing the trailing comma keeps the generated code's Split from
                            // producing an extra empty entry.
                            vdn = vdn.TrimEnd(',');
                            vup = vup.TrimEnd(',');
                            // Stored in pairs, up then down, so strDeltaUpDn reads up0, down0,
                            // up1, down1 and so on.
                            strDeltaUpDn[nDeltaEntries] = vup;
                            strDeltaUpDn[nDeltaEntries+1] = vdn;
                            nDeltaEntries = nDeltaEntries + 2;
                              }

                        // index starts at 1 here, so strDeltaUpDn[index - 1] walks that list in
                        // order: slot 1 gets up0, slot 2 gets down0, and so on, which the parsing
                        // loop below relies on.
                        for (int i = 0; i < multiThreadingCount; i++)
                        {
                            doneEvents[index] = new ManualResetEvent(false);
                            hestonSimulations[index] = new HestonThreads(res, doneEvents[index]);
                            argObjs[index] = new threadArgsDoubleHeston();
                            writeDebugLog("Delta Call " + i.ToString() + " init spot " + strDeltaUpDn[index - 1]);
                            argObjs[index]._initialSpot =  strDeltaUpDn[index - 1];
                            argObjs[index]._hashStr = hashStr;
                            argObjs[index]._rate = rate;
                            argObjs[index]._dividendYield = dividendYield;
                            argObjs[index]._correlation = correlation;
                            argObjs[index]._startDay = startDay;
                            argObjs[index]._totalTenor = totalTenor;
                            argObjs[index]._DoubleHestonParams = parsedDoubleHestonParamsStr;
                            index++;
                        }
                    }

                    // All runs are queued at once and execute concurrently; each writes only to
                    // its own HestonThreads object.
                    for (int i = 0; i < multiThreadCounter; i++)
                    {
                        System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(hestonSimulations[i].ThreadPoolCallback), argObjs[i]);
                    }
                    // Results are read only after every run has signalled its event.
                    foreach (var doneEvent in doneEvents)
                    {
                        doneEvent.WaitOne();
                    }

                    //Parse the prices of PV and delta

                    for (int i = 0; i < multiThreadCounter; i++)
                    {
                        // Each run returns text, and the part before the first "~" is parsed. A
                        // run that returns ERROR text fails to parse, and the catch turns the
                        // whole call into an empty string.
                        Premium[i] = Convert.ToDouble((hestonSimulations[i]._premium).Split("~".ToCharArray())[0]);
                    }

                    nextPositionIndexInArray = 0;
                    // The base price is rounded to four decimals, and the read position moves on
                    // to the first bumped price.
                    pv = Premium[nextPositionIndexInArray]; pv = Math.Round(pv,4); nextPositionIndexInArray++;
        
                    int resultArrayIndex = 0;
                    resultStringArr[resultArrayIndex++] = pv.ToString().Split("~".ToCharArray())[0];

                    if (greekListcsv.Contains("DELTA") || greekListcsv.Contains("ALL"))
                    {
                        writeDebugLog("DELTA CALCULATION");
                        // Premium entries are consumed in the same up/down pairs the runs were
                        // queued in.
                        for (int i = 0; i < noOfUnderlyingsInt; i++)
                        {
                            premiumUp = Premium[nextPositionIndexInArray++];
                            
                            premiumDown = Premium[nextPositionIndexInArray++];
                   
                            // Half the difference between the up and down prices, rounded to four
                            // decimals: 10.50 up and 9.90 down give 0.3.
                            deltaStr[i] = Math.Round((premiumUp-premiumDown)/ 2,4).ToString();
                        }
                        // Deltas are joined with commas in underlying order to form the second
                        // section.
                        resultStringArr[resultArrayIndex++] = string.Join(",", deltaStr); 
                    }

                    writeDebugLog(greekListcsv + _finalResult);
                    // With two underlyings the result looks like 10.2031~0.3,-0.125.
                    _finalResult = string.Join("~", resultStringArr);
                    
                    return _finalResult;
                }
                // Reached when compilation produced nothing; this text is appended after whatever
                // the compiler step already added.
                writeDebugLog("\t---------------------------------- MONTE CARLO FAILED No DLL Generated ------------------------------------ ");
                _finalResult = _finalResult + " ERROR " + DateTime.Now.ToShortDateString() + DateTime.Now.ToString() + Environment.NewLine + "---------------------------------- MONTE CARLO FAILED No DLL Generated ------------------------------------ ";
                
                return _finalResult;
            }
            catch (Exception)
            {
                // Any exception, whether from parsing, the database, the compiler step or a run's
                // result, becomes an empty string, and nothing is logged here.
                return string.Empty;
            }
        }

        //################################################################################ GMC Funcs #################################################################################

        private void writeDebugLog(string text)
        {
            // Checked on every call, so the directory is recreated if it disappears between calls.
            if (!Directory.Exists(_logfilePath))
            {
                Directory.CreateDirectory(_logfilePath);
            }
            // Each entry is framed by newlines and stamped with the date and a 12-hour clock time
            // (hh) with six fractional-second digits.
            string timeline = Environment.NewLine + DateTime.Now.ToShortDateString() + "\t" + DateTime.Now.ToString("hh:mm:ss.ffffff") + " " + text + Environment.NewLine;
            string strLogFilePath = (this._logfilePath + "\\\\" + "CsharpMonteCarlo_DebugLogUsreID.txt");
            // File.AppendAllText opens, appends to and closes the file on each call, creating it
            // on first use.
            File.AppendAllText(strLogFilePath, timeline);
        }

        /// <summary>
        /// Assembles C# source from fixed text and the three expressions, compiles it in memory,
        /// and returns the results, or null on compile errors or when checkUnsafeCode flags an
        /// expression. The order is: header with the init expression, declarations that open the
        /// simulation and tenor loops, the path expression, a footer closing the tenor loop, the
        /// payoff expression, a footer closing the simulation loop, and the GMCFunctions helpers.
        /// </summary>
        private CompilerResults generateDoubleHestonGMCdll(string noOfUnderlyings, string simulations, string init_Expression, string path_Expression, string payoff_Expression)
        {
            try
            {
                // Uses the CodeDom C# compiler of the running framework.
                CSharpCodeProvider cscp = new CSharpCodeProvider();
                ICodeCompiler ccr = cscp.CreateCompiler();
                CompilerParameters cp = new CompilerParameters();
                cp.GenerateExecutable = false;
                // The assembly is built in memory and loaded into the current process, where
                // HestonThreads reaches it through CompiledAssembly; each call builds a new one.
                cp.GenerateInMemory = true;
                // Assemblies the generated text needs; System.Runtime.CompilerServices, used for
                // the inlining attributes, lives in mscorlib.
                cp.ReferencedAssemblies.Add("System.dll");
                cp.ReferencedAssemblies.Add("System.Linq.dll");
                cp.ReferencedAssemblies.Add("mscorlib.dll");
                cp.ReferencedAssemblies.Add("System.Core.dll");
                cp.ReferencedAssemblies.Add("System.Collections.dll");


                cp.CompilerOptions = "/optimize";
                System.Text.StringBuilder s = new System.Text.StringBuilder();

                // Checked on the caller's raw expressions before the prepend below; compilation
                // still runs when an expression is flagged, but its result is discarded further
                // down.
                bool boolUnsafeCodePresent = checkUnsafeCode(init_Expression, path_Expression, payoff_Expression);

                // Prepends the two sizes as locals: N = 2 and 10000 simulations give int
                // noOfUnderlying=2; and int Nsims =10000; on their own lines, which the
                // declarations text uses to size its arrays and loops.
                string HesufrtonParamInitExpression = "int noOfUnderlying=" + Convert.ToInt32(noOfUnderlyings) + ";" + Environment.NewLine;
                HesufrtonParamInitExpression += "int Nsims =" + Convert.ToInt32(simulations) + ";" + Environment.NewLine;
                init_Expression = HesufrtonParamInitExpression + init_Expression;

                // The header opens the namespace and class whose names ThreadPoolCallback later
                // looks up. It declares per-instance state (the Box-Muller caches, startDay, tenor
                // and loopArr {1, -1}) and begins the nine-string entry point, parsing the seed
                // from args0, startDay from args6 and totalTenor from args7.
                string 
                    functionDeclarations1 = @" 
            using System;     
            using System.Runtime.CompilerServices;
            namespace DoubleHestonMonteCarloNamespace
            {
                class DoubleHestonMonteCarloClassQE
                      {
             //############################################################################# Global Variables ###################################################################################
                           public double boxMullerN2cached = 0;                                                // used to cache the BoxMuller's random numbers    
                           public double boxMullerN2cachedVol = 0;                                             // used to cache the BoxMuller's random Vols
                           public readonly double twoPi =   2 * System.Math.PI;                                // set value of PI
                           public int startDay = 1;                                                            // set start day for simulations   
                           public int tenor = 1;
                           public bool oneJump=false;
                           readonly int[] loopArr = { 1, -1 };
                           public string DoubleHestonMonteCarlo(string args0,string args1,string args2,string args3,string args4,string args5,string args6, string args7, string args8)
                               {
                                    try
                                        {
                                        
                                          int seed = Convert.ToInt32(args0);
                                          startDay = Convert.ToInt32(args6);
                                          int totalTenor = Convert.ToInt32(args7);

";

                //  Create MonteCarlo Function
                s.AppendLine(functionDeclarations1);
                // The init expression runs once per call inside the try, before the declarations;
                // since the declarations divide by dayBasis and the fixed text never declares it,
                // the init expression has to.
                s.AppendLine(init_Expression);
                // The declarations parse spots, rates and yields per underlying, ten model values
                // per underlying from args8, and the correlation list, read as the upper triangle
                // row by row (three underlyings: c01,c02,c12). They fill spot_simTree[i, sim, 0]
                // with the starting spots. They build a 3N × 3N matrix from the correlations and
                // parameter columns 4 and 9, then Cholesky-factor its leading 2N × 2N block into
                // LowerMat, where a non-positive pivot gives NaN. A seed of 0 is replaced by a
                // fresh random one; otherwise its absolute value is used.
                string declarations = @"
                                         //  DECLARATIONS

                string[] spots = args1.Split(',');
                double[] initSpot_list = new double[noOfUnderlying];
                //string[] vols = args4.Split(',');
                //double[] vol_list = new double[noOfUnderlying];
                double[] vol_list_mulSqrtDtenor = new double[noOfUnderlying];
                string[] rates = args2.Split(',');
                double[] rateList = new double[noOfUnderlying];
                string[] dividendYields = args3.Split(',');
                double[] dividendYield_list = new double[noOfUnderlying];
                //  double[,] HestonParameters = new double[noOfUnderlying, 5];
                double[,] DoubleHestonParameters = new double[noOfUnderlying, 10];
                double[,,] spot_simTree = new double[noOfUnderlying, Nsims, totalTenor + 1];


                for (int i = 0; i < noOfUnderlying; i++)
                {
                    initSpot_list[i] = Convert.ToDouble(spots[i]);
                    //vol_list[i] = Convert.ToDouble(vols[i]);
                    for (int j = 0; j < 10; j++)
                    {
                        DoubleHestonParameters[i, j] = Convert.ToDouble(args8.Split(',')[10 * i + j]);
                    }
                    rateList[i] = Convert.ToDouble(rates[i]);
                    dividendYield_list[i] = Convert.ToDouble(dividendYields[i]);
                }

                    for (int i = 0; i < noOfUnderlying; i++)
                         {
                             for (int j = 0; j < Nsims; j++)
                          { 
                          spot_simTree[i, j, 0] = Convert.ToDouble(spots[i]);

                         }

                    }
                string[] correlations = args5.Split(',');
                double[] correlation_list = new double[correlations.Length];
                for (int i = 0; i < correlation_list.Length; i++)
                {
                    correlation_list[i] = Convert.ToDouble(correlations[i]);
                }

                double dTenor = 1.0 / dayBasis;                                                             // calculate dTenor 
                double[] Drift = new double[noOfUnderlying];                                              // values of DRFIT                                                      
                Random rnd = new Random();
                Random rndVol = new Random();
                Random rndUniform = new Random();
                if (seed == 0)
                {
                    seed = rnd.Next();
                }
                else
                {
                    seed = Math.Abs(seed);                                                                // random object  with seed to generate random numbers 
                }

                double[,] correlationMatrix = new double[2 * noOfUnderlying, 2 * noOfUnderlying];                 // create a correlation matrix
                double[,] LowerMat = new double[3 * noOfUnderlying, 3 * noOfUnderlying];                          // create a Cholesky matrix  
                double premium = 0;
                double totalPayoff = 0;                                                                   // antithetic with original randoms                                               
                double[] epsilon_arr = new double[3 * noOfUnderlying];//changed by devuser                                        // to hold values of epsilon for randomnumbers
                double[] spot_sim = new double[noOfUnderlying];                                           // create and array to hold spots                                                 
                double[] spot_variance2 = new double[noOfUnderlying];
                double[] spot_variance1 = new double[noOfUnderlying];// create and array to hold variance
                //double[][] SpotNVariance = new double[noOfUnderlying][];

                correlationMatrix = getHestonCorrelationMatrix(correlation_list, noOfUnderlying, DoubleHestonParameters);
                CholeskyDecomp(correlationMatrix, ref LowerMat, noOfUnderlying);
                //double[,] GaussRandom;
                //double[,] GaussRandomVol;
                double[,] GaussRandomUniform;
                double[,] GaussRandom;
                //GaussRandom = new double[2 * noOfUnderlying, totalTenor + 1];
                GaussRandom = new double[3 * noOfUnderlying, totalTenor + 1];
                double sqrtDtenor = Math.Sqrt(dTenor);
                double z = 0;
                //double uniform = 0;
                double factor = 0;
                double sqrtTenor = Math.Sqrt((totalTenor - startDay + 1) * dTenor);
                //              double totalSquaredPayoff = 0;                                                            // SE

                //    //##################################################################### GaussRandom Array to store the epsilon  ######################################################################

                //GaussRandom = new double[2 * noOfUnderlying, totalTenor + 1];                                                  // final value of epsilon in equation
                //GaussRandomVol = new double[ noOfUnderlying, totalTenor + 1];
                GaussRandomUniform = new double[noOfUnderlying, totalTenor + 1];


                //####################################################################################################################################################################################
                rnd = new Random(seed);
                rndUniform = new Random(seed + 2);
                int loop = 1;


                for (int ithSim = 0; ithSim < Nsims; ++ithSim)                                                     // start of simulation loop
                {
                    initSpot_list.CopyTo(spot_sim, 0);                                                              // inititalize the spot_sim
                    loop = loopArr[ithSim % 2];
                    for (int varianceCount = 0; varianceCount < noOfUnderlying; varianceCount++)
                    {
                        spot_variance1[varianceCount] = DoubleHestonParameters[varianceCount, 3];
                        spot_variance2[varianceCount] = DoubleHestonParameters[varianceCount, 8];
                    }


                    for (tenor = startDay; tenor <= totalTenor; ++tenor)                                     // start of tenor loop             
                    {
                        for (int i = 0; i < 3 * noOfUnderlying; ++i)                                  // A path function i.e. sample stock price for each share in the basket
                        {
                            if (loop > 0)
                            {
                                if (boxMullerN2cached == 0)
                                {
                                    z = twoPi * rnd.NextDouble();
                                    factor = Math.Sqrt(Math.Log(rnd.NextDouble()) * -2);
                                    epsilon_arr[i] = factor * Math.Cos(z);
                                    boxMullerN2cached = factor * Math.Sin(z);
                                }
                                else
                                {
                                    epsilon_arr[i] = boxMullerN2cached;
                                    boxMullerN2cached = 0;
                                }
                                GaussRandom[i, tenor] = 0;              // set GAUSSRANDOM AS 0 for each share
                                for (int j = 0; j <= i; ++j)
                                {
                                    GaussRandom[i, tenor] += LowerMat[i, j] * epsilon_arr[j];       // we find dot product of CHOLESKY MATRIX AND RANDOM NUMBER array TO GET CORRELATED RANDOM NUMBERS 
                                }
                            }
                        }

                        for (int iSpot = 0; iSpot < noOfUnderlying; iSpot++)
                        {
                            if (loop > 0)
                            {
                                GaussRandomUniform[iSpot, tenor] = rndUniform.NextDouble();
                            }
                          StockAndVarianceEachTimeStep(DoubleHestonParameters, ref spot_sim, ref spot_variance1, ref spot_variance2, dTenor, rateList[iSpot], dividendYield_list[iSpot], GaussRandom[iSpot, tenor] * loop, GaussRandom[noOfUnderlying + iSpot, tenor] * loop, (GaussRandomUniform[iSpot, tenor] - 0.5) * loop + 0.5, iSpot, tenor, ref spot_simTree, ithSim);


                        }
                        // End iSpot Loop
                        

                                                                                                                                              // PATH EXP";

                // In the loops these declarations open, even-numbered simulations draw fresh
                // normals (Box-Muller pairs, with the second cached in a field for the next index)
                // and correlate them as GaussRandom[i, tenor] = Σ LowerMat[i, j] ε[j].
                // Odd-numbered ones draw nothing and reuse the previous simulation's numbers
                // negated, with the uniform reflected to 1 - u (0.3 becomes 0.7). Spots and both
                // variances restart from the inputs each simulation, and each underlying steps via
                // StockAndVarianceEachTimeStep, which writes spot_sim and spot_simTree[iSpot, sim,
                // tenor].
                s.AppendLine(declarations);
                //Path Expression
                s.AppendLine(path_Expression);

                //Footer
                string footer = @"                     
                       
                 
                        //System.IO.File.AppendAllText(""C:/PelroRio_SOA/PelroRioServiceLogs/HestonMicrosoft2.txt"", tenor.ToString() +""*"" + spot_sim[0].ToString() + "","");
                                    
                                                               
                                //PAYOFF Expression  
}
";
                // The footer closes the tenor loop, so the path expression runs once per tenor per
                // simulation, after every underlying has stepped, and can read spot_sim,
                // spot_simTree and tenor.
                s.AppendLine(footer);
                // The payoff expression runs once per simulation after the last tenor and must set
                // premium, which footer2 adds to totalPayoff; premium is not reset between
                // simulations, so a path that leaves it untouched adds the previous value again.
                s.AppendLine(payoff_Expression);
                //Footer
                string footer2 = @"      
                                                    //System.IO.File.AppendAllText( ""C:/PelroRio_SOA/PelroRioServiceLogs/HestonMicrosoft2.txt"", ""~"");
                                                    totalPayoff += premium;

                                                    
                                                   // System.IO.File.AppendAllText( ""C:/PelroRio_SOA/PelroRioServiceLogs/HestonMicrosoft2.txt"", ""Start Day ~"" + startDay.ToString());
                                                }                                                                                             //  End tenor loop  
                                         return (totalPayoff/Nsims).ToString();
                                        
                                    }                                                                                                // average of all payoffs
                                        catch(Exception e)
                                        {  
                                           return ""ERROR : "" +System.Environment.NewLine + e.ToString();
                                        }
                     }                                                                                                                  // end of MonteCarloFunction

";
                // footer2 closes the simulation loop and returns totalPayoff / Nsims as text, or
                // ERROR plus the exception text from the catch. The GMCFunctions text appended
                // next supplies the helpers called by the declarations and available to
                // expressions, then closes the class and namespace.
                s.AppendLine(footer2);
                //Custom Pay off Functions
                s.AppendLine(GMCFunctions + @"
                        } // end of class
           } // end of namespace");

                // Compile errors do not throw; they come back in res.Errors.
                CompilerResults res = ccr.CompileAssemblyFromSource(cp, s.ToString());

                // The full source goes to the debug log, which is the reference for matching
                // compiler line numbers to sections.
                if (compilerLog)
                {
                    writeDebugLog("#################################################################");
                    writeDebugLog("####################### COMPILER LOG ###########################");
                    writeDebugLog(s.ToString());
                    writeDebugLog("#################################################################");
                }
                // A flagged expression returns null even when compilation succeeded.
                if (!boolUnsafeCodePresent)
                {
                    if (res.Errors.HasErrors)
                    {
                        // Every error is attributed to a section, appended to _finalResult and
                        // written to a separate error log file.
                        foreach (CompilerError err in res.Errors)
                        {
                            // Sections are chosen by comparing err.Line with running line counts,
                            // where the init count includes the two prepended size lines. Lines
                            // just past the header up to the end of the init text go to the init
                            // expression; lines after that, up to the end of declarations plus
                            // path, go to the path expression; anything else goes to the payoff
                            // expression. The reported number subtracts the counts before that
                            // section plus a fixed offset.
                            string strdate = string.Empty;

                            // Get error in init Expression
                            if (err.Line > CountLinesInString(functionDeclarations1) && err.Line <= CountLinesInString(functionDeclarations1) + CountLinesInString(init_Expression))
                            {
                                writeDebugLog("\t----------------------------------ERROR in Init Expression at line number " + (err.Line - (CountLinesInString(functionDeclarations1)) - 4).ToString() + " ------------------------------------ \n\n");
                                strdate = DateTime.Now.ToString() + "\t" + "Init Expression" + "\t" + "Line number " + (err.Line - (CountLinesInString(functionDeclarations1)) - 4).ToString() + ", Error Number: " + err.ErrorNumber + ", '" + err.ErrorText + ";" + Environment.NewLine + Environment.NewLine;

                            }
                            // Get error in Path Expression
                            else if (err.Line > (CountLinesInString(functionDeclarations1) + CountLinesInString(init_Expression)) && err.Line <= CountLinesInString(functionDeclarations1) + CountLinesInString(init_Expression) + CountLinesInString(declarations) + CountLinesInString(path_Expression))
                            {
                                writeDebugLog("\t----------------------------------ERROR in Path Expression at line number " + (err.Line - (CountLinesInString(functionDeclarations1) + CountLinesInString(init_Expression) + CountLinesInString(declarations))).ToString() + " ------------------------------------- \n\n");
                                strdate = DateTime.Now.ToString() + "\t" + "Path Expression" + "\t" + "Line number " + (err.Line - (CountLinesInString(functionDeclarations1) + CountLinesInString(init_Expression) + CountLinesInString(declarations))).ToString() + ", Error Number: " + err.ErrorNumber + ", '" + err.ErrorText + ";" + Environment.NewLine + Environment.NewLine;

                            }
                            // Get error in Payoff Expression
                            else
                            {
                                writeDebugLog("\t---------------------------------ERROR in Payoff Expression at line number " + (err.Line - (CountLinesInString(functionDeclarations1) + CountLinesInString(init_Expression) + CountLinesInString(declarations) + CountLinesInString(path_Expression) + CountLinesInString(footer2) + 1)).ToString() + " ------------------------------------- \n\n");
                                strdate = DateTime.Now.ToString() + "\t" + "Payoff Expression" + "\t" + "Line number " + (err.Line - (CountLinesInString(functionDeclarations1) + CountLinesInString(init_Expression) + CountLinesInString(declarations) + CountLinesInString(path_Expression) + CountLinesInString(footer2) + 1)).ToString() + ", Error Number: " + err.ErrorNumber + ", '" + err.ErrorText + ";" + Environment.NewLine + Environment.NewLine;
                            }
                            // Appended, so several errors build up in one message.
                            _finalResult = _finalResult + "\n\n ERROR " + strdate;
                            string strPath = _logfilePath + "\\\\" + "CsharpMonteCarlo_ErrorLogUser12.txt";

                            File.AppendAllText(strPath, strdate);
                        }
                        // Null tells the caller to report failure, since the error text is already
                        // in _finalResult.
                        return null;
                    }
                    else
                    {
                        writeDebugLog("\t----------------------------------MONTE CARLO COMPILED SUCCESS------------------------------------ \n\n");
                        return res;
                    }
                }
                else
                {
                    // The flag message is appended to _finalResult, which the caller returns after
                    // adding its own text.
                    _finalResult = _finalResult + "\n\n  ERROR " + DateTime.Now.ToString() + "\t" + "----------------------------------UNSAFE CODE FOUND------------------------------------" + "\n\n";
                    writeDebugLog(DateTime.Now.ToString() + "\t" + "----------------------------------UNSAFE CODE FOUND------------------------------------" + "\n\n");
                    return null;
                }

               
                }
            catch (Exception ex)
            {
                // Logs the trace and message, then rethrows; the caller's catch turns it into an
                // empty string.
                writeDebugLog(ex.StackTrace);
                writeDebugLog(ex.Message);

                throw ex;
            }
        }     

        /// <summary>
        /// True when any argument is null or only whitespace: ("1", " ") gives true, and with no
        /// arguments it returns false.
        /// </summary>
        private bool checkIsBlank(params string[] list)
        {
            try
            {
                foreach (object o in list)
                {
                    if (o != null)
                    {
                        if (o.ToString().Trim().Equals(string.Empty))
                        {
                            return true;
                        }
                    }
                    else
                    {
                        return true;
                    }
                }
                return false;
            }
            catch (Exception e)
            {
                writeDebugLog("checkIsBlank " + e.Message);
                writeDebugLog(e.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Returns true when any of the three texts contains System.IO, File or Console. as plain
        /// substrings, or while, goto or foreach as whole words. The substring tests also match
        /// inside longer names, so Profile counts, while word boundaries keep whileCount from
        /// matching. A null expression throws NullReferenceException.
        /// </summary>
        internal bool checkUnsafeCode(string init_Expression, string path_Expression, string payoff_Expression)
        {

            if (init_Expression.Contains("System.IO") || path_Expression.Contains("System.IO") || payoff_Expression.Contains("System.IO"))
            {
                return true;
            }
            else if (init_Expression.Contains("File") || path_Expression.Contains("File") || payoff_Expression.Contains("File"))
            {
                return true;
            }
            else if (init_Expression.Contains("Console.") || path_Expression.Contains("Console.") || payoff_Expression.Contains("Console."))
            {
                return true;
            }
            else if (Regex.IsMatch(init_Expression, (@"\bwhile\b")) || Regex.IsMatch(path_Expression, (@"\bwhile\b")) || Regex.IsMatch(payoff_Expression, (@"\bwhile\b")))
            {
                return true;
            }
            else if (Regex.IsMatch(init_Expression, (@"\bgoto\b")) || Regex.IsMatch(path_Expression, (@"\bgoto\b")) || Regex.IsMatch(payoff_Expression, (@"\bgoto\b")))
            {
                return true;
            }
            else if (Regex.IsMatch(init_Expression, (@"\bforeach\b")) || Regex.IsMatch(path_Expression, (@"\bforeach\b")) || Regex.IsMatch(payoff_Expression, (@"\bforeach\b")))
            {
                return true;
            }

            return false;

        }

        /// <summary>
        /// Counts newline characters plus one: a\nb gives 2, a\n gives 2, and an empty string gives
        /// 1.
        /// </summary>
        private int CountLinesInString(string s)
        {
            int count = 1;
            int start = 0;
            while ((start = s.IndexOf('\n', start)) != -1)
            {
                count++; start++;
            }

            return count;
        }
        
      #region Multi Thread Handler
        /// <summary>
        /// One per run: holds the shared compiled results, its own event, and the text its run
        /// returned, which stays "0" until the run finishes.
        /// </summary>
        private class HestonThreads
        {
            public CompilerResults _res;
            public ManualResetEvent _doneEvent;
            public string _premium;
            public HestonThreads(CompilerResults res, ManualResetEvent doneEvent)
            {
                _res = res;
                _doneEvent = doneEvent;
                _premium = "0";
            }

            // Wrapper method for use with thread pool.
            public void ThreadPoolCallback(Object tha)
            {
                // Raises the priority of the pool thread executing this run.
                Thread.CurrentThread.Priority = ThreadPriority.Highest;
                threadArgsDoubleHeston t = (threadArgsDoubleHeston)tha;
                // A new instance per run keeps the generated class's fields, such as the
                // Box-Muller cache, startDay and tenor, from being shared between concurrent runs.
                Object o = _res.CompiledAssembly.CreateInstance("DoubleHestonMonteCarloNamespace.DoubleHestonMonteCarloClassQE");
                System.Reflection.MethodInfo mi = o.GetType().GetMethod("DoubleHestonMonteCarlo");
                // Order matches the generated method's args0 to args8: seed, spots, rates, yields,
                // volatility, correlations, startDay, totalTenor and parameters.
                object[] options = new object[] { t._hashStr , t._initialSpot, t._rate, t._dividendYield, t._volatility, t._correlation, t._startDay, t._totalTenor, t._DoubleHestonParams };
               // The generated method catches its own exceptions and returns them as text, so
               // errors inside the simulation arrive here as an ERROR string.
               _premium = mi.Invoke(o, options).ToString();
                // Signalled after _premium is written, so the waiting caller sees the final text.
                _doneEvent.Set();
            }


              
           
        }
        #endregion MULTITHREADS
    }
}
