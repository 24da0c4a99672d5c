using PelroRio.DataContract.PremiumCalculations;
using PelroRio.Services.VolQuery;
using PelroRio.Services.VolSurf;
using System;
using System.Linq;

namespace PelroRio.Service.PremiumCalculations
{
    /// <summary>
    /// Prices paths under a two-factor Heston model, where each factor has its own variance process
    /// and its own correlation with the log price.
    /// </summary>
    public partial class DoubleHestonCalculation
    {
        //global variables     
        /// <summary>
        /// The full simulated horizon in years. Each row of the path matrix is one step of Mat / T,
        /// so T = 252 gives dt = 2.0 / 252, about 0.00794.
        /// </summary>
        public static double Mat = 2.0;

        /// <summary>
        /// Loads the parameters and rates for the asset, then simulates TenorInDays rows by N
        /// paths. It returns true whenever no exception is thrown.
        /// </summary>
        public bool Calculation(ref ADoubleHestonCalibrationRequest ObjDoubleHestonCalibrationRequest)
        {
            string ParamList = "";
            DatabaseFunctions DBLib = new DatabaseFunctions();
            double[] param = new double[parasize];
            int TenorInDays = ObjDoubleHestonCalibrationRequest.TenorInDays;
            double Spot = ObjDoubleHestonCalibrationRequest.Spot;
            string strAssetList = ObjDoubleHestonCalibrationRequest.assetList;
            double CurrencyDiscRate = 0.0;
            double AssetCarriesRate = 0.0;
            // no of simulations
            int N = ObjDoubleHestonCalibrationRequest.NumbersOfGeneration;

            ParamList = DBLib.RetrieveDoubleHestonParams("DH", ObjDoubleHestonCalibrationRequest.assetList);

            for (int i = 0; i < parasize; i++)
            {
                // The parameter string is split again for each index. If there are fewer than
                // parasize values, this throws IndexOutOfRangeException.
                param[i] = Convert.ToDouble(ParamList.Split(',')[i]);
            }


            // Both rates are filled through ref. They stay 0.0 if the call leaves them unchanged.
            DBLib.IRDataFetchInDouble(strAssetList, TenorInDays, ref CurrencyDiscRate, ref AssetCarriesRate);
            double[,] SimPaths;
            //simulation;

            SimPaths = new double[TenorInDays, N];
            SimPaths = DHQuadExpSim(param, Spot, AssetCarriesRate, CurrencyDiscRate, TenorInDays, N, DoubleHestonCalculation.optionType);

            return true;
        }//calculation

        //Double Heston quadratic-exponential Monte Carlo Simulation method
        public static double[,] DHQuadExpSim(double[] param, double S0, double r, double q, int T, int N, string optionType)
        {
            //Model parameters provided as input to function
            double kappa1 = param[0];
            double theta1 = param[1];
            double sigma1 = param[2];
            double v01 = param[3];
            double rho1 = param[4];
            double kappa2 = param[5];
            double theta2 = param[6];
            double sigma2 = param[7];
            double v02 = param[8];
            double rho2 = param[9];

            //Calculate increment of time step dt
            double dt = DoubleHestonCalculation.Mat / T;

            #region simulationOfBritishEngineering
            ////Constant parameters K0 = -rho.kappa.theta.dt/sigma 
            ////K1 = 0.5.dt.(kappa.rho/sigma-0.5)-rho/sigma
            ////K2 = 0.5.dt.(kappa.rho/sigma-0.5)+rho/sigma, K3 = 0.5(1-rho^2).dt

            double K0_1 = -rho1 * kappa1 * theta1 * dt / sigma1;
            // K1 weights the previous variance and K2 weights the new one. This splits the
            // integrated variance over the step into two equal halves.
            double K1_1 = dt / 2 * ((kappa1 * rho1 / sigma1) - (0.5)) - (rho1 / sigma1);
            double K2_1 = dt / 2 * ((kappa1 * rho1 / sigma1) - (0.5)) + (rho1 / sigma1);
            // This is the variance share not explained by the correlation. For example, rho = -0.7
            // and dt = 0.01 give 0.005 * 0.51 = 0.00255.
            double K3_1 = dt / 2 * (1 - Math.Pow(rho1, 2.0));

            double K0_2 = -rho2 * kappa2 * theta2 * dt / sigma2;
            double K1_2 = dt / 2 * ((kappa2 * rho2 / sigma2) - (0.5)) - (rho2 / sigma2);
            double K2_2 = dt / 2 * ((kappa2 * rho2 / sigma2) - (0.5)) + (rho2 / sigma2);
            double K3_2 = dt / 2 * (1 - Math.Pow(rho2, 2.0));

            ///// Matrix V1Uniform & V2Uniform store the value of V based on Quadratic-Exponential approach (Uniform[0,1] only)
            double[,] V1Uniform = new double[T, N];
            double[,] V2Uniform = new double[T, N];

            //Simulated dollar value of the stock, one column for each path stored in matrix S_sim;
            double[,] S_sim = new double[T, N];

            // Row 0 holds the starting state for every path, so the time loop starts at i = 1.
            // With T = 1, only this row is returned.
            for (int j = 0; j <= N - 1; j++)
            {
                S_sim[0, j] = S0;
                V1Uniform[0, j] = v01;
                V2Uniform[0, j] = v02;
            }

            double m1, s_s1, Psy1, p1, e1, D1;
            double m2, s_s2, Psy2, p2, e2, D2;

            for (int j = 0; j <= N - 1; j++)
            {
                // Each path is stepped through time on its own. Row i depends only on row i - 1 of
                // the same column.
                for (int i = 1; i <= T - 1; i++)
                {
                    //For first group parameters
                    //Calculate mean m1
                    m1 = theta1 + (V1Uniform[i - 1, j] - theta1) * Math.Exp(-kappa1 * dt);
                    //Calculate standard diviation
                    s_s1 = ((V1Uniform[i - 1, j] * Math.Pow(sigma1, 2.0) * Math.Exp(-kappa1 * dt) / kappa1 * (1 - Math.Exp(-kappa1 * dt))) + (theta1 * Math.Pow(sigma1, 2.0) / 2 / kappa1 * Math.Pow(1 - Math.Exp(-kappa1 * dt), 2.0))) / (m1 * m1);

                    //Calculate Psy1
                    Psy1 = (s_s1 - 1) / (s_s1 + 1);

                    //Generate uniform random number(0,1)-for calculating V by uniform
                    do
                    {
                        p1 = DoubleHestonCalculation.RandomNum(0, 1);
                    } while (p1 <= 0);

                    //Calculate Constant e, D
                    if (s_s1 < 1.50)
                    {
                        // When s_s is below 1.5, the next variance is drawn from a scaled, shifted
                        // squared normal. The cutoff 1.5 keeps 2 / s_s - 1 positive, so e1 is
                        // real.
                        e1 = Math.Sqrt(2 / s_s1 - 1 + Math.Sqrt((2 / s_s1) * ((2 / s_s1) - 1)));
                        D1 = m1 / (1 + Math.Pow(e1, 2.0));

                        //Calculate V1 using uniform number
                        V1Uniform[i, j] = D1 * Math.Pow((e1 + NormalCDFInverse(p1)), 2.0);
                    }
                    else
                    {
                        // When s_s is 1.5 or more, variance has a point mass at zero with
                        // probability Psy. For example, s_s = 2 gives Psy = 1/3, so about a third
                        // of draws land exactly on 0.
                        if (p1 <= Psy1)
                        {
                            //Calculate V1 using uniform number
                            V1Uniform[i, j] = 0;
                        }
                        else if (p1 > Psy1)
                        { // Calculation of beta based on Psy1 and m1
                            // This is the rate of the exponential tail. Inverting its CDF at p1
                            // gives the variance draw.
                            D1 = (1 - Psy1) / m1;

                            //Calculate V1 using uniform number
                            V1Uniform[i, j] = Math.Log((1 - Psy1) / (1 - p1)) / D1;
                        }
                    }

                    //For 2nd group of parameters
                    //Calculate mean m2
                    m2 = theta2 + (V2Uniform[i - 1, j] - theta2) * Math.Exp(-kappa2 * dt);

                    //Calculate standard diviation 
                    s_s2 = ((V2Uniform[i - 1, j] * Math.Pow(sigma2, 2.0) * Math.Exp(-kappa2 * dt) / kappa2 * (1 - Math.Exp(-kappa2 * dt))) + (theta2 * Math.Pow(sigma2, 2.0) / 2 / kappa2 * Math.Pow(1 - Math.Exp(-kappa2 * dt), 2.0))) / (m2 * m2);

                    //Calculate Psy2
                    Psy2 = (s_s2 - 1) / (s_s2 + 1);

                    //Generate uniform random number(0,1)-for calculating V by uniform
                    do
                    {
                        p2 = DoubleHestonCalculation.RandomNum(0, 1);
                    } while (p2 <= 0);

                    //Calculate Constant e, D
                    if (s_s2 < 1.50)
                    {
                        e2 = Math.Sqrt(2 / s_s2 - 1 + Math.Sqrt((2 / s_s2) * ((2 / s_s2) - 1)));
                        D2 = m2 / (1 + Math.Pow(e2, 2.0));

                        //Calculate V2 using uniform number
                        V2Uniform[i, j] = D2 * Math.Pow((e2 + NormalCDFInverse(p2)), 2.0);
                    }
                    else
                    {
                        if (p2 <= Psy2)
                        {
                            //Calculate V2 using uniform number
                            V2Uniform[i, j] = 0;
                        }
                        else if (p2 > Psy2)
                        {
                            // Calculation of beta based on Psy2 and m2
                            D2 = (1 - Psy2) / m2;

                            //Calculate V2 using uniform number
                            V2Uniform[i, j] = Math.Log((1 - Psy2) / (1 - p2)) / D2;
                        }
                    }

                    //Calculate Normal Distribution Random Variable Z_S
                    double Z_S = DoubleHestonCalculation.RandomNorm();

                    //Calculate Normal Distribution Random Variable Z_M
                    double Z_M = DoubleHestonCalculation.RandomNorm();

                    //Calulate of stock price process: S(t)
                    double LnSt = Math.Log(Math.Exp(-(r - q) * Convert.ToDouble(i) * dt) * S_sim[i - 1, j]) + K0_1
                    + K1_1 * V1Uniform[i - 1, j] + K2_1 * V1Uniform[i, j] + Math.Sqrt(K3_1 * (V1Uniform[i, j] + V1Uniform[i - 1, j])) * Z_S
                    + K0_2 + K1_2 * V2Uniform[i - 1, j] + K2_2 * V2Uniform[i, j] + Math.Sqrt(K3_2 * (V2Uniform[i, j] + V2Uniform[i - 1, j])) * Z_M;

                    // The log price was formed after discounting the previous price by
                    // exp(-(r-q)*i*dt). Here the price is grown back by exp((r-q)*(i+1)*dt), so
                    // the net drift over the step comes from these two factors.
                    S_sim[i, j] = Math.Exp(LnSt) * Math.Exp((r - q) * Convert.ToDouble(i + 1) * dt);
                }
            }
            return S_sim;
            #endregion
        }//double heston

        //random number generator
        public static double RandomNum(Double a, Double b)
        {
            // System.Random is not thread-safe, and U is shared by all callers. Every draw goes
            // through this lock.
            lock (DoubleHestonCalculation.sync)
            {
                int prec = 1000000000;

                // Next(0, prec) returns an integer from 0 to prec - 1. The result therefore lies
                // in [a, b) on a grid of (b - a) / 1e9.
                return a + (b - a) * DoubleHestonCalculation.U.Next(0, prec) / prec;
            }
        }

        //normal distribution
        public static double RandomNorm()
        {
            //generate random number from RandomNum
            double u1 = 1 - RandomNum(0, 1);
            double u2 = RandomNum(0, 1);

            // This is the Box-Muller transform with the sine branch. Each call uses two uniforms
            // and keeps one normal draw.
            return Math.Sqrt(-2 * Math.Log(u1)) * Math.Sin(2 * Math.PI * u2);
        }

        //inverse of the standard normal distribution
        public static double NormalCDFInverse(double p)
        {
            double x;
            // The inverse CDF is unbounded at 0 and 1. Any p outside the open interval is rejected
            // with ArgumentOutOfRangeException.
            if (p <= 0 || p >= 1)
                throw new System.ArgumentOutOfRangeException(string.Format("Invalid input argument: {0}.", p));
            // Below 0.5 the upper-tail result is mirrored by symmetry. This keeps the argument of
            // Log away from values near 1.
            if (p < 0.5)
                x = -RationalApproximation(Math.Sqrt(-2.0 * Math.Log(p)));
            else
                x = RationalApproximation(Math.Sqrt(-2.0 * Math.Log(1 - p)));
            return x;
        }
        public static double RationalApproximation(double t)
        {
            double[] c = new double[] { 2.515517, 0.802853, 0.010328 };
            double[] d = new double[] { 1.432788, 0.189269, 0.001308 };
            // This is a rational approximation in t = sqrt(-2 ln p), which gives the upper-tail
            // normal quantile.
            return t - ((c[2] * t + c[1]) * t + c[0]) / (((d[2] * t + d[1]) * t + d[0]) * t + 1);
        }
    }
}
