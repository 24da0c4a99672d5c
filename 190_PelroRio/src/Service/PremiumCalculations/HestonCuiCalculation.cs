/*
 * Calibrates five model parameters to a grid of market implied volatilities with a damped
 * Gauss-Newton (Levenberg–Marquardt) least-squares fit on relative price errors, and returns the
 * fitted values as a comma-separated string. HestonCalibiration turns each maturity and
 * delta-or-strike quote into a strike and a Black-Scholes market price. It then repeatedly prices
 * the grid through Get_CharacteristicFunc and Get_HestonPrices, builds the sensitivity matrix
 * through Get_h, Get_PhiGradient and Get_Jacobian, and solves a damped 5×5 system with
 * MatrixInverse, MatrixDecompose and Helper. Maturities, deltas, quadrature abscissas, weights and
 * bounds travel as comma-separated strings and are re-split inside each method, so every method
 * must see the same counts. Grids are flattened row-major, maturity first, and that shared order
 * links the error column to the Jacobian columns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;

namespace PelroRio.Service.PremiumCalculations
{
    class HestonCuiCalculation
    {

        /// <summary>
        /// Inverts the Black-Scholes delta for a strike: K = exp(ln S + (rf − q)T − N⁻¹(Δ)·σ√T +
        /// σ²T/2). A negative delta is mapped through 1 + Δ, so −0.25 uses N⁻¹(0.75) and gives the
        /// same strike as a delta of 0.75. Example with S = 100, rf = q = 0, T = 1, σ = 0.1 and Δ =
        /// 0.5: N⁻¹ is about 0, so K ≈ exp(ln 100 + 0.005) ≈ 100.5. A Δ of 0, 1 or −1 sends 0 or 1
        /// to NormalCDFInverse, which throws.
        /// </summary>
        public static Double Delta2Strike(Double Spot, Double rf, Double q, Double T, Double sigma, Double Delta)
        {
            Double X = 0.0;
            
            if(Delta >= 0)
            {
                X = Math.Exp((Math.Log(Spot) + (rf - q) * T) - NormalCDFInverse(Delta) * sigma * Math.Sqrt(T) + (0.5 * sigma * sigma * T));
            }
            else
            {
                X = Math.Exp((Math.Log(Spot) + (rf - q) * T) - NormalCDFInverse(1.0+Delta) * sigma * Math.Sqrt(T) + (0.5 * sigma * sigma * T));
            }
            return X;
        }

        /// <summary>
        /// Black-Scholes call price with continuous yield Dividend: S·e^{−qT}·N(y1) −
        /// K·e^{−rT}·N(y2). Example: σ = 0.2, S = K = 100, T = 1 and r = q = 0 give y1 = 0.1, y2 =
        /// −0.1 and a price near 100·(0.5398 − 0.4602) ≈ 7.97. A sigma or time of zero divides by
        /// zero in y1.
        /// </summary>
        public static Double BSPrice(Double sigma, Double Spot, Double Strike, Double time, Double RiskFreeRate, Double Dividend)
        {
            Double y1, y2;
            y1 = ((Math.Log(Spot / Strike)) + (RiskFreeRate - Dividend + (sigma * sigma) / 2) * time) / (sigma * Math.Sqrt(time));
            y2 = y1 - (sigma * Math.Sqrt(time));
            return (Spot * (Math.Exp(-1.0 * (Dividend * time)))) * (CND(y1)) - Strike * (Math.Exp(-1 * RiskFreeRate * time)) * CND(y2);
        }

        //over-all normal cummulative distribution function 
        public static Double CND(Double d)
        {
            // For d ≥ 0 the result is 1 minus a fifth-degree polynomial in k = 1/(1 +
            // 0.2316419·|d|), with no constant term, multiplied by the standard normal density
            // e^{−d²/2}/√(2π).
            if (d >= 0)
            {
                return 1 - ((0.319381530 * (1 / (1 + 0.2316419 * Math.Abs(d))) +
                    (-0.356563782) * (Math.Pow((1 / (1 + 0.2316419 * Math.Abs(d))), 2)) +
                    (1.781477937) * (Math.Pow((1 / (1 + 0.2316419 * Math.Abs(d))), 3)) +
                    (-1.821255978) * (Math.Pow((1 / (1 + 0.2316419 * Math.Abs(d))), 4)) +
                    (1.330274429) * (Math.Pow((1 / (1 + 0.2316419 * Math.Abs(d))), 5))) / Math.Sqrt(2 * Math.PI) * Math.Exp(-0.5 * d * d));
            }
            else
            {
                // Negative d reuses the same tail term through N(d) = 1 − N(−d). The two
                // subtractions cancel, so the result is the tail term itself, and N(−d) equals 1 −
                // N(d) up to rounding.
                return 1 - ((1 - ((0.319381530 * (1 / (1 + 0.2316419 * Math.Abs(d))) +
                    (-0.356563782) * (Math.Pow((1 / (1 + 0.2316419 * Math.Abs(d))), 2)) +
                    (1.781477937) * (Math.Pow((1 / (1 + 0.2316419 * Math.Abs(d))), 3)) +
                    (-1.821255978) * (Math.Pow((1 / (1 + 0.2316419 * Math.Abs(d))), 4)) +
                    (1.330274429) * (Math.Pow((1 / (1 + 0.2316419 * Math.Abs(d))), 5))) / Math.Sqrt(2 * Math.PI) * Math.Exp(-0.5 * d * d))));
            }
        }


        public static Double NormalCDFInverse(Double p)
        {
            // p must lie strictly inside (0, 1) because the logarithms below are undefined at 0
            // and 1, so the range is checked before any logarithm is taken.
            if (p <= 0.0 || p >= 1.0)
            {
                throw new ArgumentOutOfRangeException(String.Format("Invalid input argument: {0}.", p));
            }

            // The approximation works on one tail with t = √(−2 ln p) and is negated for p < 0.5.
            // p ≥ 0.5 uses the mirror 1 − p, so N⁻¹(0.975) ≈ 1.96 and N⁻¹(0.025) ≈ −1.96.
            if (p < 0.5)
            {
                return -RationalApproximation(Math.Sqrt(-2.0 * Math.Log(p)));
            }
            else
            {
                return RationalApproximation(Math.Sqrt(-2.0 * Math.Log(1.0 - p)));
            }
        }

        public static Double RationalApproximation(Double t)
        {
            // Abramowitz and Stegun formula 26.2.23.
            // The absolute value of the error should be less than 4.5e-4.
            Double[] c = new Double[] { 2.515517, 0.802853, 0.010328 };
            Double[] d = new Double[] { 1.432788, 0.189269, 0.001308 };

            // Returns t minus the ratio of a quadratic to a cubic in t, both evaluated by Horner's
            // rule. With t = √(−2 ln p) this approximates the magnitude of the quantile, and
            // NormalCDFInverse applies the sign.
            return t - ((c[2] * t + c[1]) * t + c[0]) /
                       (((d[2] * t + d[1]) * t + d[0]) * t + 1.0);
        }

        /// <summary>
        /// HestonParams holds five starting values, which Get_CharacteristicFunc reads in the order
        /// 0 kappa, 1 theta, 2 epsilon, 3 rho, 4 volatility, and Hi and Lo each hold five
        /// comma-separated bounds. rf[i], q[i] and row i of MktIV (vols in percent) belong to
        /// maturity i of Mats, and column j belongs to entry j of Deltas. The returned string lists
        /// parameters 3, 1, 4, 0 and 2, followed by an error norm.
        /// </summary>
        public String HestonCalibiration(Double S, Double[] rf, Double[] q, Double[] HestonParams, Double[,] MktIV, String Mats, String Deltas, String InputAbscissas,
               String InputWeights, String Hi, String Lo, String FX_Equity)
        {
            // The spot is overwritten with 100, so strikes and prices are built at a spot of 100
            // whatever value is passed in.
            S = 100.0;
            Double[] Abscissas = InputAbscissas.Split(',').Select(Double.Parse).ToArray();
            Double[] weights = InputWeights.Split(',').Select(Double.Parse).ToArray();
            // Every grid is sized maturities × deltas, while the flattened error column and the
            // Jacobian have one entry per grid point. For example, 4 maturities × 5 deltas give a
            // 5×20 Jacobian.
            Double[,] Strikes = new Double[Mats.Split(',').Length , Deltas.Split(',').Length];

            Double[,] MktPrices = new Double[Mats.Split(',').Length, Deltas.Split(',').Length];
            Double[,] Prices = new Double[Mats.Split(',').Length, Deltas.Split(',').Length];
            Double[,] PricingError = new Double[Mats.Split(',').Length, Deltas.Split(',').Length];
            Double[,] PricingError1 = new Double[Mats.Split(',').Length * Deltas.Split(',').Length, 1];
            Double[,] Jacobian = new Double[5, Mats.Split(',').Length * Deltas.Split(',').Length];
            Double[,] Gradient = new Double[5, 1];
            Double[,] DeltaTheta = new Double[5, 1];
            Double[] New_HestonParams = new Double[5];
            HestonCalcs Input;
            Double Norm_Err;
            Double Err0;
            Double Global_Tolerance;
            Double t;
            for (int i = 0; i < Mats.Split(',').Length; i++)
            {
                for (int j = 0; j < Deltas.Split(',').Length; j++)
                {
                    // Only the exact text "FX" takes the delta branch, and any other value reads
                    // the Deltas entries directly as strikes. Vols and deltas arrive in percent,
                    // so 10.5 becomes σ = 0.105 and 25 becomes Δ = 0.25.
                    if(FX_Equity == "FX")
                    {
                        Strikes[i, j] = Delta2Strike(S, rf[i], q[i], Convert.ToDouble(Mats.Split(',')[i]), MktIV[i, j] / 100.0, Convert.ToDouble(Deltas.Split(',')[j]) / 100);
                    }
                    else
                    {
                        Strikes[i, j] = Convert.ToDouble(Deltas.Split(',')[j]);
                    }
                    // Market prices are Black-Scholes call values at the quoted vol, so the fit
                    // compares prices rather than vols.
                    MktPrices[i, j] = BSPrice(MktIV[i, j] / 100.0, S, Strikes[i, j], Convert.ToDouble(Mats.Split(',')[i]), rf[i], q[i]);
                }
            }

            // r is the growth factor of alpha, alpha is the current multiplier of the damping λ,
            // and LmbdaLim is the starting λ. A rejected step multiplies λ by alpha and then alpha
            // by r, so successive rejections give λ = 3.5, 7, 28, 224 and 3584.
            Double r = 2.0;

            Double alpha = 2.0;

            Double LmbdaLim = 3.5;

            // The starting parameters are priced once before the loop, so Err0 has a value to
            // compare against on the first iteration.
            Input = Get_CharacteristicFunc(HestonParams, Mats, InputAbscissas, rf, q);

            //Output from Model
            Prices = Get_HestonPrices(Input.CharacteristicFunc, InputWeights, InputAbscissas, Strikes, Mats, S, rf, q);

            // Errors are relative, (market − model)/market at each point, so a zero market price
            // produces an infinite or NaN entry.
            PricingError = Matrix_ScalarDivide(Matrix_Diff(MktPrices, Prices), MktPrices);
            Norm_Err = Get_Norm(PricingError);
            // Flattening is row-major by maturity, the same order Get_Jacobian uses for its
            // columns, so Jacobian·PricingError1 pairs each sensitivity with its own error.
            PricingError1 = CovertToColumn(PricingError);

            // Jacobian rows are the five parameters, and each column holds the model-price
            // sensitivities at one grid point divided by that point's market price.
            Jacobian = Get_Jacobian(Input, HestonParams, InputWeights, InputAbscissas,
                     Strikes, Mats, S, rf, q, MktPrices);

            // The outer loop stops once any test fails: an error norm of at most 0.1, a step norm
            // relative to the parameter norm of at most 1e-5, an error reduction of at most 1e-5,
            // or 400 iterations.
            Global_Tolerance = 0.1;
            Double Tol1 = 0.00001;
            Double Tol2 = 0.00001;
            Double Max_Iter = 400;
            Int32 Iter_Num = 0;
            do{

                // Err0 keeps the error of the currently accepted parameters, and both the
                // acceptance test and the stopping test measure improvement against it.
                Err0 = Norm_Err;

                // Each error falls as its model price rises, so the derivative of the error vector
                // is −Jacobianᵀ and Jacobian·error points downhill for the squared error norm.
                Gradient = Matrix_Mult(Jacobian, PricingError1);

                //Select descent step deltaTheta such that norm(Jacobian * deltaTheta + Error) < norm(Error)
                do
                {
                        // Solves (J·Jᵀ + λI)·Δθ = J·e. J·Jᵀ is 5×5 and positive semidefinite, so
                        // adding λ > 0 keeps the system invertible. A small λ gives a near
                        // Gauss-Newton step, and a large λ gives a short step along J·e of length
                        // about |J·e|/λ.
                        DeltaTheta = Matrix_Mult(MatrixInverse(Matrix_Add(Matrix_Mult(Jacobian, Matrix_Transpose(Jacobian)), Matrix_ScalarMult(Matrix_Identity(5), LmbdaLim))), Gradient);
                        // The trial point is clamped to the bounds, so the step actually taken can
                        // be shorter than Δθ.
                        New_HestonParams = GetNewParams(HestonParams, DeltaTheta, Hi, Lo);

                        // Input is overwritten with the trial point's terms. On acceptance
                        // Get_Jacobian reuses them, and on rejection the next trial overwrites
                        // them again.
                        Input = Get_CharacteristicFunc(New_HestonParams, Mats, InputAbscissas, rf, q);

                        Prices = Get_HestonPrices(Input.CharacteristicFunc, InputWeights, InputAbscissas, Strikes, Mats, S, rf, q);

                        PricingError = Matrix_ScalarDivide(Matrix_Diff(MktPrices, Prices), MktPrices);
                        Norm_Err = Get_Norm(PricingError);
                        PricingError1 = CovertToColumn(PricingError); 

                        t = Scalar(Matrix_Mult(Matrix_Transpose(DeltaTheta), Matrix_Add(Matrix_ScalarMult(DeltaTheta, LmbdaLim), Gradient)));


                       // A step is accepted as soon as it lowers the error norm at all. The
                       // Jacobian is then rebuilt at the new point, and λ keeps its current value
                       // because nothing in the loop lowers it.
                       if ((Err0 - Norm_Err) > 0)
                       {
                           Jacobian = Get_Jacobian(Input, New_HestonParams, InputWeights, InputAbscissas, Strikes, Mats, S, rf, q, MktPrices);
                           break;
                       }
                       else
                       {
                           LmbdaLim = alpha * LmbdaLim;
                           alpha = r * alpha;
                           // Once damping overflows no further step can be tried, so the
                           // current parameters are kept and the outer loop ends.
                           if (Double.IsInfinity(LmbdaLim))
                           {
                               New_HestonParams = HestonParams;
                               Norm_Err = Err0;
                               break;
                           }
                       }
                } while (true);

                // New_HestonParams now holds either the accepted trial point or, after damping
                // overflow, the unchanged parameters.
                HestonParams = New_HestonParams;

                Iter_Num = Iter_Num + 1;

            } while ((Norm_Err > Global_Tolerance) && ((Get_Norm(DeltaTheta) / Get_Norm(HestonParams)) > Tol1) && ((Err0 - Norm_Err) > Tol2) && (Iter_Num < Max_Iter));

            String Result = "";
            // Output order is parameters 3, 1, 4, 0 and 2, then Err0, which is the error norm at
            // the start of the last iteration; after an accepted final step it is the norm before
            // that step. Numbers are formatted with the current culture.
            Result = Result + New_HestonParams[3].ToString() + "," + New_HestonParams[1].ToString() + "," + New_HestonParams[4].ToString() + ","
                + New_HestonParams[0].ToString() + "," + New_HestonParams[2].ToString() + "," + Err0.ToString();

            return Result;
        }

        /// <summary>
        /// Reads the single entry of a 1×1 product such as Δθᵀ·(λΔθ + J·e).
        /// </summary>
        private static double Scalar(Double[,] Matrix)
        {
            return Matrix[0 , 0];
        }

        /// <summary>
        /// Adds the step column to each of the five parameters and clamps the sum into [Lo, Hi].
        /// The lower bound is applied last, so it wins if a pair is inverted. Example: 0.5 + 0.7 =
        /// 1.2 with a Hi of 1.0 becomes 1.0. Both bound strings need at least five values and are
        /// parsed on every call.
        /// </summary>
        private static Double[] GetNewParams(Double[] HestonParams, Double[,] deltaTheta, String High, String Low)
        {
            Double[] Hi = High.Split(',').Select(Double.Parse).ToArray();
            Double[] Lo = Low.Split(',').Select(Double.Parse).ToArray();
            Double[] Theta = new Double[5];
            for (int i = 0; i < 5; i++)
            {
                Theta[i] = HestonParams[i] + deltaTheta[i, 0];
                if(Theta[i] > Hi[i])
                {
                    Theta[i] = Hi[i];
                }
                if (Theta[i] < Lo[i])
                {
                    Theta[i] = Lo[i];
                }
            }
            return Theta;
        }

        /// <summary>
        /// Flattens row-major: element (i, j) of an r×c matrix goes to row i·c + j, so (1, 2) in a
        /// 4×5 grid lands at row 7.
        /// </summary>
        private static Double[,] CovertToColumn(Double[,] Matrix)
        {
            Double[,] ResMatrix = new Double[Matrix.GetLength(0) * Matrix.GetLength(1), 1];
            for(Int32 i = 0; i < Matrix.GetLength(0); i++)
            {
                 for (Int32 j = 0; j < Matrix.GetLength(1);j++ )
                 {
                     ResMatrix[i * Matrix.GetLength(1) + j, 0] = Matrix[i, j];
                 }
            }
            return ResMatrix;
        }

        /// <summary>
        /// Frobenius norm, the square root of the sum of squared entries; a 2×1 column (3, 4) gives
        /// 5 and an empty matrix gives 0. A NaN entry makes the result NaN, and NaN fails every
        /// &gt; comparison in the loop condition.
        /// </summary>
        private static double Get_Norm(Double[,] Matrix)
        {
            Double Norm = 0.0;
            for (int i = 0; i < Matrix.GetLength(0); i++)
            { 
                for (int j = 0;j < Matrix.GetLength(1);j++)
	            {
                  Norm = Norm + Math.Pow(Matrix[i, j], 2.0);
	            }
            }
            return Math.Sqrt(Norm);
        }

        /// <summary>
        /// Same norm for a flat array, used on the parameter vector to scale the step-size test.
        /// </summary>
        private static double Get_Norm(Double[] Matrix)
        {
            Double Norm = 0.0;
            for (int i = 0; i < Matrix.GetLength(0); i++)
            {
                Norm = Norm + Math.Pow(Matrix[i], 2.0);
            }
            return Math.Sqrt(Norm);
        }

        /// <summary>
        /// The shape comes from Matrix1, so Matrix2 must be at least as large in both dimensions.
        /// </summary>
        private static Double[,] Matrix_Diff(Double[,] Matrix1, Double[,] Matrix2)
        {
            Double[,] ResMatrix = new Double[Matrix1.GetLength(0), Matrix1.GetLength(1)];
            for (int i = 0; i < Matrix1.GetLength(0); i++)
            {
                for (int j = 0; j < Matrix1.GetLength(1); j++)
                {
                    ResMatrix[i, j] = Matrix1[i, j] - Matrix2[i, j];
                }
            }
            return ResMatrix;
        }

        /// <summary>
        /// Divides element by element. A zero divisor gives ±infinity or NaN under IEEE rules
        /// rather than throwing an exception.
        /// </summary>
        private static Double[,] Matrix_ScalarDivide(Double[,] Matrix1, Double[,] Matrix2)
        {
            Double[,] ResMatrix = new Double[Matrix1.GetLength(0), Matrix1.GetLength(1)];
            for (int i = 0; i < Matrix1.GetLength(0); i++)
            {
                for (int j = 0; j < Matrix1.GetLength(1); j++)
                {
                    ResMatrix[i, j] = Matrix1[i, j]/ Matrix2[i, j];
                }
            }
            return ResMatrix;
        }



        private static Double[,] Matrix_Add(Double[,] Matrix1, Double[,] Matrix2)
        {
            Double[,] ResMatrix = new Double[Matrix1.GetLength(0), Matrix1.GetLength(1)];
            for (int i = 0; i < Matrix1.GetLength(0); i++)
            {
                for (int j = 0; j < Matrix1.GetLength(1); j++)
                {
                    ResMatrix[i, j] = Matrix1[i, j] + Matrix2[i, j];
                }
            }
            return ResMatrix;
        }

        /// <summary>
        /// The inner length is taken from Matrix2's rows, so Matrix1 needs at least that many
        /// columns. The result is rows(Matrix1) × columns(Matrix2); for example, 5×20 times 20×1
        /// gives 5×1.
        /// </summary>
        private static Double[,] Matrix_Mult(Double[,] Matrix1, Double[,] Matrix2)
        {
            Double[,] ResMatrix = new Double[Matrix1.GetLength(0), Matrix2.GetLength(1)];
            for(Int32 i = 0; i < Matrix1.GetLength(0); i++)
            {
                for(Int32 j = 0; j < Matrix2.GetLength(1); j++)
                {
                    ResMatrix[i, j] = 0; 
                    for(Int32 n = 0; n < Matrix2.GetLength(0); n++)
                    {
                        ResMatrix[i, j] += Matrix1[i, n] * Matrix2[n, j];
                    }
                }
            }
            return ResMatrix;
        }


        private static Double[,] Matrix_ScalarMult(Double[,] Matrix, Double Multiplier)
        {
            Double[,] ResMatrix = new Double[Matrix.GetLength(0), Matrix.GetLength(1)];
            for (Int32 i = 0; i < Matrix.GetLength(0); i++)
            {
                for (Int32 j = 0; j < Matrix.GetLength(1); j++)
                {
                    ResMatrix[i, j] = Matrix[i, j] * Multiplier;
                }
            }
            return ResMatrix;
        }

        private static Double[,] Matrix_Transpose(Double[,] Matrix)
        {
            Double[,] ResMatrix = new Double[Matrix.GetLength(1), Matrix.GetLength(0)];
            for (Int32 i = 0; i < Matrix.GetLength(0); i++)
            {
                for (int j = 0; j < Matrix.GetLength(1); j++)
                {
                    ResMatrix[j, i] = Matrix[i, j];
                }
            }
            return ResMatrix;
        }

        private static Double[,] Matrix_Identity(Int32 n)
        {
            Double[,] Matrix = new Double[n,n];
            for (int i = 0; i < n;i++ )
            {
                for(int j = 0; j < n; j++)
                {
                    if(i == j)
                    {
                        Matrix[j, i] = 1.0;
                    }
                    else
                    {
                        Matrix[i, j] = 0.0;
                    }
                }
            }
            return Matrix;
        }

        /// <summary>
        /// Inverts through one LU factorisation and n triangular solves, where column i of the
        /// result solves A·x = eᵢ. The initial copy into result is overwritten column by column. A
        /// zero pivot is not reported: Helper divides by zero and the entries become infinite or
        /// NaN.
        /// </summary>
        private static Double[,] MatrixInverse(Double[,] matrix)
        {
            int n = matrix.GetLength(0);
            Double[,] result = new Double[n, n];
            for (int i = 0; i < n; i++)
            {
                for (int j = 0; j < n; j++)
                    result[i, j] = matrix[i, j];
            }

            double[][] lum;
            int[] perm;
            int toggle = MatrixDecompose(matrix, out lum, out perm, n);

            double[] b = new double[n];
            for (int i = 0; i < n; i++)
            {
                for (int j = 0; j < n; j++)
                {
                    // b is the unit vector eᵢ with its rows reordered by perm, so b[j] = 1 where
                    // factor row j came from original row i. This matches the row swaps done
                    // during decomposition.
                    if (i == perm[j])
                        b[j] = 1.0;
                    else
                        b[j] = 0.0;
                }
                double[] x = Helper(lum, b, n);
                for (int j = 0; j < n; ++j)
                    result[j, i] = x[j];
            }
            return result;
        }

        public static int MatrixDecompose(Double[,] m, out double[][] lum, out int[] perm, int n)
        {
            // Crout's LU decomposition for matrix determinant and inverse.
            // Stores combined lower & upper in lum[][]
            // Stores row permuations implied by partial pivoting in perm[]
            // Returns +1 or -1 according to even or odd number of row permutations.
            // Lower gets dummy 1.0s on diagonal (0.0s above), upper gets lum values on diagonal (0.0s below).
            // Partial pivoting reduces numerical errors in LU algorithm.
            int toggle = +1; // even (+1) or odd (-1) row permutatuions


            lum = MatrixCreate(n, n);
            for (int i = 0; i < n; i++)
            {
                for (int j = 0; j < n; j++)
                {
                    lum[i][j] = m[i, j];
                }
            }
            // set up row permutation result
            perm = new int[n];
            for (int i = 0; i < n; ++i)
            {
                perm[i] = i;
            }

            // loop due to Crout
            for (int j = 0; j < n - 1; ++j)  // note n-1
            {
                // Picks the row at or below j with the largest absolute entry in column j.
                double max = Math.Abs(lum[j][j]);
                int piv = j;

                for (int i = j + 1; i < n; ++i) // pivot index
                {
                    double xij = Math.Abs(lum[i][j]);
                    if (xij > max)
                    {
                        max = xij;
                        piv = i;
                    }
                } // i

                if (piv != j)
                {
                    // Rows are swapped by exchanging references in the jagged array, and perm is
                    // swapped with them. For n = 3, swapping rows 0 and 2 turns perm into [2, 1,
                    // 0] and toggle into −1.
                    double[] tmp = lum[piv]; // swap rows j, piv
                    lum[piv] = lum[j];
                    lum[j] = tmp;

                    int t = perm[piv]; // swap perm elements
                    perm[piv] = perm[j];
                    perm[j] = t;

                    toggle = -toggle;
                }

                double xjj = lum[j][j];
                // A zero pivot skips elimination for this column instead of dividing, which leaves
                // a zero on U's diagonal for Helper or MatrixDeterminant to meet.
                if (xjj != 0.0)
                {
                    for (int i = j + 1; i < n; ++i)
                    {
                        // Each multiplier is stored where the eliminated entry was, and the rest
                        // of row i is reduced. lum therefore ends up holding L below the diagonal
                        // and U on and above it.
                        double xij = lum[i][j] / xjj;
                        lum[i][j] = xij;
                        for (int k = j + 1; k < n; ++k)
                            lum[i][k] -= xij * lum[j][k];
                    }
                }
            } // j

            return toggle;
        } // LUDecomposition

        /// <summary>
        /// Solves L·U·x = b using lum as MatrixDecompose packs it. Forward substitution relies on
        /// L's implicit unit diagonal and never divides; back substitution divides by U's diagonal.
        /// Example: lum = [[2, 1], [0.5, 3]] and b = (1, 0) give x = (1, −0.5) after the forward
        /// pass, then x₁ ≈ −0.167 and x₀ ≈ 0.583. b must already be in pivoted order.
        /// </summary>
        public static Double[] Helper(Double[][] luMatrix, Double[] b, int n)
        {
            // solve luMatrix * x = b
            double[] x = new double[n];
            // b is copied, so the caller's vector is left unchanged.
            b.CopyTo(x, 0);

            for (int i = 1; i < n; ++i)
            {
                double sum = x[i];
                for (int j = 0; j < i; ++j)
                    sum -= luMatrix[i][j] * x[j];
                x[i] = sum;
            }

            x[n - 1] /= luMatrix[n - 1][n - 1];
            for (int i = n - 2; i >= 0; --i)
            {
                double sum = x[i];
                for (int j = i + 1; j < n; ++j)
                    sum -= luMatrix[i][j] * x[j];
                x[i] = sum / luMatrix[i][i];
            }

            return x;
        } // Helper

        /// <summary>
        /// Computes the determinant as the permutation sign times the product of U's diagonal.
        /// Example: [[0, 1], [1, 0]] needs one swap and leaves a diagonal of 1 and 1, so the result
        /// is −1. A zero pivot yields 0.
        /// </summary>
        public Double MatrixDeterminant(Double[,] matrix, int n)
        {
            double[][] lum;
            int[] perm;
            Double result = MatrixDecompose(matrix, out lum, out perm, n);
            for (int i = 0; i < lum.Length; ++i)
                result *= lum[i][i];
            return result;
        }

        public static double[][] MatrixCreate(int rows, int cols)
        {
            // allocate a matrix of Structures
            double[][] result = new double[rows][];
            for (int i = 0; i < rows; ++i)
                result[i] = new double[cols]; // auto init to 0.0
            return result;
        }

        /// <summary>
        /// Reads dimensions from the first row of each operand, so both must be rectangular and
        /// non-empty. Mismatched inner sizes throw before any work is done, and entries accumulate
        /// from the zeros that MatrixCreate provides.
        /// </summary>
        public Double[][] MatrixProduct(Double[][] matrixA, Double[][] matrixB)
        {
            int aRows = matrixA.Length; int aCols = matrixA[0].Length;
            int bRows = matrixB.Length; int bCols = matrixB[0].Length;
            if (aCols != bRows)
                throw new Exception("Non-conformable matrices");

            double[][] result = MatrixCreate(aRows, bCols);

            for (int i = 0; i < aRows; ++i) // each row of A
                for (int j = 0; j < bCols; ++j) // each col of B
                    for (int k = 0; k < aCols; ++k) // could use k less-than bRows
                        result[i][j] += matrixA[i][k] * matrixB[k][j];

            return result;
        }

        /// <summary>
        /// Produces one line per row, with each value given three decimals and right-aligned in
        /// eight characters using the current culture.
        /// </summary>
        public string MatrixAsString(Double[][] matrix)
        {
            string s = "";
            for (int i = 0; i < matrix.Length; ++i)
            {
                for (int j = 0; j < matrix[i].Length; ++j)
                    s += matrix[i][j].ToString("F3").PadLeft(8) + " ";
                s += Environment.NewLine;
            }
            return s;
        }

        /// <summary>
        /// Multiplying ExtractLower by ExtractUpper with MatrixProduct reproduces the decomposed
        /// matrix with its rows in perm order.
        /// </summary>
        public Double[][] ExtractLower(Double[][] lum, int n)
        {
            // lower part of an LUP decomposition (dummy 1.0s on diagonal, 0.0s above)
            double[][] result = MatrixCreate(n, n);
            for (int i = 0; i < n; ++i)
            {
                for (int j = 0; j < n; ++j)
                {
                    if (i == j) result[i][j] = 1.0;
                    else if (i > j) result[i][j] = lum[i][j];
                }
            }
            return result;
        }

        public Double[][] ExtractUpper(Double[][] lum, int n)
        {
            // upper part of an LUP decomposition (0.0s below diagonal)
            double[][] result = MatrixCreate(n, n);
            for (int i = 0; i < n; ++i)
            {
                for (int j = 0; j < n; ++j)
                {
                    if (i <= j) result[i][j] = lum[i][j];
                }
            }
            return result;
        }


        /// <summary>
        /// Holds intermediate characteristic-function terms indexed [j, i] or [j, i, k]: j = 0 is
        /// the abscissa shifted by −i, j = 1 the plain abscissa, i the quadrature node and k the
        /// maturity. Get_CharacteristicFunc fills every array, Get_HestonPrices reads
        /// CharacteristicFunc, and Get_h reads the rest, so all of them must come from one
        /// parameter set.
        /// </summary>
        public struct HestonCalcs
        {
            /// <summary>
            /// eta and d depend only on the node, not on the maturity, so they are two-dimensional.
            /// </summary>
            public Complex[,] eta; //matrix
            public Complex[,] d; //matrix
            public Complex[,,] A1;
            public Complex[,,] A2;
            public Complex[,,] A;
            public Complex[,,] D;
            public Complex[, ,] CharacteristicFunc;
        }

        /// <summary>
        /// Evaluates φ at every quadrature node for both abscissa rows and every maturity. rf and q
        /// are indexed by maturity and need one value per entry of InputMats.
        /// </summary>
        private static HestonCalcs Get_CharacteristicFunc(Double[] HestonParam, String InputMats, String InputAbscissas, 
            Double[] rf, Double[] q)
        {
            Complex Imaginary = new Complex(0.0, 1.0);

            Int32 size = (int) (InputAbscissas.Split(',').Length);
            Int32 sizeMat = (int)(InputMats.Split(',').Length);

            Complex[,] Abscissa = new Complex[2,size];

            Double[] Mats = InputMats.Split(',').Select(Double.Parse).ToArray();

            for (Int32 j = 0; j < 2; j++)
			{
			   for (Int32 i = 0; i < size; i++)
			   {
                   // Row 0 uses u − i and row 1 uses u, so a node of 2.0 becomes 2 − i in row 0.
                   // The shifted row feeds C1 and the plain row feeds C2 in Get_HestonPrices.
                   if(j == 0)
                   {
                       Abscissa[j, i] = Convert.ToDouble(InputAbscissas.Split(',')[i]) - Imaginary;
                   }
                   else
                   {
                       Abscissa[j, i] = Convert.ToDouble(InputAbscissas.Split(',')[i]);
                   }   
			   }
			}

            HestonCalcs Input = new HestonCalcs();
            //Scalars
            Double kappa = HestonParam[0];
            Double theta = HestonParam[1]; //long run mean of volatility process
            Double epsilon = HestonParam[2];
            Double rho = HestonParam[3];
            Double volatility = HestonParam[4];

            Input.eta = new Complex[2, size];
            Input.d = new Complex[2, size];
            Input.A1 = new Complex[2, size, sizeMat];
            Input.A2 = new Complex[2, size, sizeMat];
            Input.A = new Complex[2, size, sizeMat];
            Input.D = new Complex[2, size, sizeMat];
            Input.CharacteristicFunc = new Complex[2, size, sizeMat];

            for (Int32 j = 0; j < 2; j++)
            {
               for (Int32 i = 0; i < size; i++)
               {
                   // eta = rho − i·volatility·epsilon·u and d = √(eta² + volatility²(u² + iu)),
                   // using the principal complex square root.
                   Input.eta[j,i] = rho - Imaginary * (volatility * epsilon * Abscissa[j, i]);
                   Input.d[j, i] = Complex.Sqrt(Complex.Pow(Input.eta[j, i], 2.0) + volatility*volatility*(Complex.Pow(Abscissa[j,i], 2.0) + Imaginary*Abscissa[j,i]));
                   for (Int32 k = 0; k < sizeMat; k++)
                   {
                       Input.A1[j, i, k] = (Imaginary * Abscissa[j, i] + Complex.Pow(Abscissa[j, i], 2.0))
                  * (Complex.Sinh(0.5 * Mats[k] * Input.d[j, i]));

                       // Combining the two exponentials gives A2 = (d·cosh(dT/2) +
                       // eta·sinh(dT/2))/kappa. A kappa of zero divides by zero here and in D.
                       Input.A2[j, i, k] = Complex.Exp(Mats[k] / 2 * Input.d[j, i])
                               * ((Input.d[j, i] + Input.eta[j, i]) / (2 * kappa)
                               + ((Input.d[j, i] - Input.eta[j, i]) / (2 * kappa))
                   * Complex.Exp(Input.d[j, i] * (-Mats[k])));

                       // D = ln(d/kappa) + rho·T/2 − ln A2 with principal logarithms. Because A2
                       // also scales as 1/kappa, D does not change with kappa.
                       Input.D[j, i ,k] = Complex.Log(Input.d[j, i] / kappa) + (rho * 0.5 * Mats[k]) - Complex.Log(Input.A2[j, i,k]);
						
                       Input.A[j, i,k] = Input.A1[j, i,k] / Input.A2[j, i,k];
                       // log φ = i·u·(rf − q)·T − i·rho·theta·epsilon·T·u/volatility − A +
                       // D·2·rho·theta/volatility², with the rates taken at index k, the maturity.
                       Input.CharacteristicFunc[j, i,k] = Complex.Exp(Imaginary * Abscissa[j, i] * ((rf[k] - q[k]) * Mats[k])
                                    - Imaginary * (rho * theta * epsilon * Mats[k] / volatility) * Abscissa[j, i]
                           - Input.A[j, i, k] + Input.D[j, i,k] * (2 * rho * theta / volatility / volatility));
                   }
               }
			}
          
            return Input;
        }

        /// <summary>
        /// Builds h[j, p, i, k], the derivative of log φ with respect to parameter p, so φ·h is the
        /// sensitivity of φ used in Get_PhiGradient. Two slots can be checked directly. A scales
        /// linearly with kappa while D does not, so p = 0 is −A/kappa. Theta enters log φ linearly,
        /// so p = 1 is (2·rho/volatility²)·D minus the theta drift term divided by theta. Input
        /// must come from the same HestonParam.
        /// </summary>
        private static Complex[ ,,,] Get_h(Double[] HestonParam, String InputMats, String InputAbscissas, HestonCalcs Input)
        {
            Complex Imaginary = new Complex(0.0, 1.0);

            Double kappa = HestonParam[0];
            Double theta = HestonParam[1]; //long run mean of volatility process
            Double epsilon = HestonParam[2];
            Double rho = HestonParam[3];
            Double volatility = HestonParam[4];

            Int32 size = (int)(InputAbscissas.Split(',').Length);
            Int32 sizeMat = (int)(InputMats.Split(',').Length);

            Double[] Mats = InputMats.Split(',').Select(Double.Parse).ToArray();

            // Rebuilds the same two abscissa rows as Get_CharacteristicFunc, so the indices line
            // up with Input's arrays.
            Complex[ ,]Abscissa = new Complex[2, size];
            for (Int32 j = 0; j < 2; j++)
            {
                for (Int32 i = 0; i < size; i++)
                {
                    if (j == 0)
                    {
                        Abscissa[j, i] = Convert.ToDouble(InputAbscissas.Split(',')[i]) - Imaginary;
                    }
                    else
                    {
                        Abscissa[j, i] = Convert.ToDouble(InputAbscissas.Split(',')[i]);
                    }
                }
            }


            Complex[,,,] CincA = new Complex[2,5, size,sizeMat];

            for (Int32 j = 0; j < 2 ; j++)
            {
                for (Int32 i = 0; i < size; i++)
			    {
                    // These four terms depend only on (j, i), so they are computed once outside
                    // the maturity loop. temp3 = i/(u·volatility) divides by the abscissa, so a
                    // node of 0 in row 1 gives infinity.
                    Complex foo = (Imaginary * Abscissa[j, i] * -volatility / Input.d[j, i]);
                    Complex temp = foo * Input.eta[j, i];
                    Complex temp2 = (rho * epsilon * theta / volatility) * (Abscissa[j, i] * Imaginary);
                    Complex temp3 = Imaginary / Abscissa[j, i] / volatility;

                    for (int k = 0; k < Mats.Length; k++)
                    {
                        Complex foo1 = Complex.Exp(Input.D[j, i, k]);
                        Complex temp4 = Input.d[j, i] * (Mats[k] / 2.0);
                        Complex temp5 = ((Input.eta[j, i] * Mats[k] + 2.0) * foo) / (2.0 * kappa);
                        // A3 = eta·cosh(dT/2) + d·sinh(dT/2) equals kappa times the derivative of
                        // A2 with respect to the half-argument dT/2, and B2 scales it by temp5.
                        Complex A3 = Complex.Cosh(temp4) * Input.eta[j, i] + Complex.Sinh(temp4) * Input.d[j, i];
                        Complex B2 = temp5 * A3;
                        Complex B3 = Math.Exp(rho * 0.5 * Mats[k]) / kappa;
                        Complex B4 = temp / Input.A2[j, i, k] - Input.d[j, i] * (B2 / Complex.Pow(Input.A2[j, i, k], 2.0));
                        Complex B5 = B3 * B4;
                        Complex B6 = (Imaginary * Abscissa[j, i] + Complex.Pow(Abscissa[j, i], 2.0)) * Complex.Cosh(temp4);
                        Complex B7 = Imaginary * (Abscissa[j, i] * (Input.eta[j, i] * ((Mats[k] * volatility * -0.5) / Input.d[j, i])));
                        Complex B8 = B6 * B7;
                        Complex B9 = B8 / Input.A2[j, i, k] - (B2 * Input.A[j, i, k]) / Input.A2[j, i, k];
                        Complex B10 = temp3 * B5 + foo1 * (Mats[k] / 2.0);
                        Complex B11 = (epsilon / volatility - Complex.Pow(Input.eta[j, i], -1.0)) * temp
                            + (volatility * Complex.Pow(Abscissa[j, i], 2.0)) / Input.d[j, i];
                        Complex B12 = (Complex.Pow(Abscissa[j, i], 2.0) + Imaginary * Abscissa[j, i]) * B11 * Complex.Cosh(temp4) * (Mats[k] / 2.0);
                        Complex B13 = (epsilon / volatility) * B2
                            - B8 * ((2.0 + Mats[k] * Input.eta[j, i]) / ((kappa * Mats[k]) * Imaginary * (Input.eta[j, i] * Abscissa[j, i])))
                            + Input.A1[j, i, k] * (volatility * Mats[k] / 2.0 / kappa);
                        Complex B14 = B12 / Input.A2[j, i, k] - (B13 / Input.A2[j, i, k]) * Input.A[j, i, k];

                        // The slots follow HestonParam order, and slots 1 to 4 each contain
                        // temp2·T divided by their own parameter. A value of 0 for theta, epsilon,
                        // rho or volatility therefore divides by zero.
                        CincA[j, 0, i, k] = Input.A[j, i, k] / (-kappa);
                        CincA[j, 1, i, k] = (2.0 * rho / volatility / volatility) * Input.D[j, i, k] - temp2 * (Mats[k] / theta);
                        CincA[j, 2, i, k] = (2.0 * rho * theta / volatility / volatility) / Input.d[j, i] * (temp - Input.d[j, i] * B2 / Input.A2[j, i, k])
                            - B9 - temp2 * (Mats[k] / epsilon);
                        CincA[j, 3, i ,k] = B9 / Imaginary / (volatility * Abscissa[j, i]) + (2.0 * theta / volatility / volatility) * Input.D[j, i, k]
                            + (2.0 * rho * theta / volatility / volatility) * B10 / foo1 - temp2 * (Mats[k] / rho);
                        CincA[j, 4, i, k] = (2.0 * rho * theta / volatility / volatility) / Input.d[j, i] * (B11 - Input.d[j, i] / Input.A2[j, i, k] * B13)
                            + temp2 * (Mats[k] / volatility) - (4.0 * rho * theta / Math.Pow(volatility, 3.0)) * Input.D[j, i, k] - B14;
                    }
                }
            }

            return CincA;
        }

        /// <summary>
        /// Differentiates the quadrature price of one option. Denom = e^{−iu·ln(K/S)}/(iu) at each
        /// node; for each parameter, the weighted real parts of Denom·φ·h are summed over both rows
        /// and combined as e^{−rT}/π·(S·Σ₀ − K·Σ₁). The S term carries e^{−rT} because
        /// Get_HestonPrices folds e^{(q−r)T} into C1, and S·e^{−qT}·e^{(q−r)T} = S·e^{−rT}. The
        /// constant 1/2 terms have no derivative.
        /// </summary>
        private static Double[] Get_PhiGradient(Complex[,,,] h, Complex[,,] CharacteristicFunc,
            String InputWeights, String InputAbscissa, Int32 TenorIndex, Double Strike, Double Tau, Double Spot, Double rf, Double q)
            
        {
            Complex Imaginary = new Complex(0.0, 1.0);
            Double[] PhiGradient = new Double[5];

            Double[] Weights = InputWeights.Split(',').Select(Double.Parse).ToArray();
            Double[] Abscissa = InputAbscissa.Split(',').Select(Double.Parse).ToArray();
            Double[] Temp1 = new Double[InputAbscissa.Split(',').Length];
            Double[] Temp2 = new Double[InputAbscissa.Split(',').Length];

            Complex[] Denom = new Complex[InputAbscissa.Split(',').Length];

            for(Int32 i = 0; i < InputAbscissa.Split(',').Length; i++)
            {
                Denom[i] = Complex.Exp(Imaginary * -Abscissa[i] * Math.Log(Strike / Spot)) / (Imaginary * Abscissa[i]);
            }

            for(Int32 k = 0; k < 5; k++)
            {
                // The weight count drives this loop while Temp1, Temp2 and Denom are sized by the
                // abscissa count, so both strings must hold the same number of values.
                for(Int32 i = 0; i < InputWeights.Split(',').Length; i++)
                {
                    Temp1[i] = Complex.Multiply(Denom[i], (CharacteristicFunc[0,i,TenorIndex]*
                        h[0,k,i,TenorIndex])).Real*Weights[i];

                    Temp2[i] = Complex.Multiply(Denom[i], (CharacteristicFunc[1, i, TenorIndex] *
                        h[1, k, i, TenorIndex])).Real * Weights[i];

                }
                PhiGradient[k] = (Math.Exp(-rf * Tau) / Math.PI) * (Spot * Temp1.Sum() - Strike * Temp2.Sum());
            }

            return PhiGradient;

        }

        /// <summary>
        /// Computes h once for the whole grid, then one five-entry gradient per option. Dividing by
        /// the market price matches the relative error, so column i·cols + j lines up with
        /// CovertToColumn's order. Example: with 5 strikes per maturity, maturity 1 and strike 2
        /// fill column 7.
        /// </summary>
        private static Double[ , ] Get_Jacobian(HestonCalcs Input, Double[] Heston_Params, String InputWeights, String InputAbscissa,
             Double[,] Strikes, String InputMats, Double Spot, Double[] rf, Double[] q, Double[,] MktPrice)
        {
            Complex Imaginary = new Complex(0.0, 1.0);
            Int32 size = InputAbscissa.Split(',').Length;
            Int32 sizeMat = InputMats.Split(',').Length;

            Complex[,,,] h = new Complex[2, 5, size, sizeMat];

            h = Get_h(Heston_Params, InputMats, InputAbscissa, Input);

            Double[] weights = InputWeights.Split(',').Select(Double.Parse).ToArray();
            Double[] Abscissa = InputAbscissa.Split(',').Select(Double.Parse).ToArray();
            Double[] Mats = InputMats.Split(',').Select(Double.Parse).ToArray();

            

            Double[,] Jacobian = new Double[5,Strikes.GetLength(0)*Strikes.GetLength(1)];
            Double[] Phi_Gradient1 = new Double[5];

            for (Int32 i = 0; i < InputMats.Split(',').Length; i++)
            {
                for(Int32 j = 0; j < Strikes.GetLength(1); j++)
                {
                    // The index i selects the maturity slice of φ and h, and Mats, rf and q are
                    // taken at the same index.
                    Phi_Gradient1 = Get_PhiGradient(h, Input.CharacteristicFunc, InputWeights, InputAbscissa,
                     i, Strikes[i, j], Mats[i], Spot, rf[i], q[i]);
					
                    Jacobian[0, i * Strikes.GetLength(1) + j] = Phi_Gradient1[0] / MktPrice[i, j];
                    Jacobian[1, i * Strikes.GetLength(1) + j] = Phi_Gradient1[1] / MktPrice[i, j];
                    Jacobian[2, i * Strikes.GetLength(1) + j] = Phi_Gradient1[2] / MktPrice[i, j];
                    Jacobian[3, i * Strikes.GetLength(1) + j] = Phi_Gradient1[3] / MktPrice[i, j];
                    Jacobian[4, i * Strikes.GetLength(1) + j] = Phi_Gradient1[4] / MktPrice[i, j];
                }
            }

            return Jacobian;
        }

        /// <summary>
        /// Prices calls by numerical inversion: C = 1/2 + (1/π)·Σ wₖ·Re(e^{−iu·ln(K/S)}·φ(u)/(iu)).
        /// C1 comes from row 0 (u − i) scaled by e^{(q−r)T}, C2 comes from row 1, and then Price =
        /// S·e^{−qT}·C1 − K·e^{−rT}·C2. For K = S the log-moneyness is 0, so Denom reduces to
        /// 1/(iu) at every node.
        /// </summary>
        private static Double[,] Get_HestonPrices(Complex[,,] CharacteristicFunc, String InputWeights, String InputAbscissa,
            Double[,] Strikes, String InputMats, Double Spot, Double[] rf, Double[] q)
        {
            Complex Imaginary = new Complex(0.0, 1.0);

            Double[] Weights = InputWeights.Split(',').Select(Double.Parse).ToArray();
            Double[] Abscissa = InputAbscissa.Split(',').Select(Double.Parse).ToArray();
            Double[] Mats = InputMats.Split(',').Select(Double.Parse).ToArray();

            Double[] C1v = new Double[InputAbscissa.Split(',').Length];
            Double[] C2v = new Double[InputAbscissa.Split(',').Length];

            Double C1;
            Double C2;

            Complex[] Denom = new Complex[InputAbscissa.Split(',').Length];

            Double[,] Prices = new Double[Strikes.GetLength(0), Strikes.GetLength(1)];

            for(Int32 i = 0; i < InputMats.Split(',').Length; i++)
            {
                for(Int32 j = 0; j < Strikes.GetLength(1); j++)
                {

                    // Denom depends on the strike, so it is rebuilt for each (i, j). The loop runs
                    // over the weight count and indexes Abscissa and φ with the same k.
                    for (Int32 k = 0; k < InputWeights.Split(',').Length; k++)
                    {
                        Denom[k] = Complex.Exp(Imaginary * -Abscissa[k] * Math.Log(Strikes[i, j] / Spot)) / (Imaginary * Abscissa[k]);

                        C1v[k] = Complex.Multiply(Denom[k], CharacteristicFunc[0, k, i]).Real * Weights[k] * Math.Exp((q[i] - rf[i])*Mats[i]);
                        C2v[k] = Complex.Multiply(Denom[k], CharacteristicFunc[1, k, i]).Real * Weights[k];
                    }

                    C1 = (0.5 + C1v.Sum()/ Math.PI);
                    C2 = (0.5 + C2v.Sum() / Math.PI);

                    // Discounting uses the rates of maturity i, matching the BSPrice call that
                    // produced MktPrices[i, j].
                    Prices[i, j] = Spot * Math.Exp(-q[i] * Mats[i]) * C1 - Strikes[i, j] * Math.Exp(-rf[i] * Mats[i]) * C2;

                }
            }

            return Prices;
        }
    }

}
