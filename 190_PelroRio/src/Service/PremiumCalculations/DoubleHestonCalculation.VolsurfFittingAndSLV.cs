/*
 * Fits smile splines per tenor and runs a Monte Carlo stochastic local volatility simulation that
 * prices a call. CubicHermiteForStrikeInterpol turns knot values into a denser Hermite grid whose
 * slopes are held inside bounds derived from a forward F. The value and derivative routines
 * evaluate those grids. SLVSimulation3 walks the time steps: for every path at each step,
 * GetDupireVol reads the spline at index step+1. LeverageFunction then ranks the paths by price
 * and divides that volatility by a per-bin volatility, and StockAndVarianceSimulation advances
 * each path. SLVPriceFunction averages the discounted call payoff over the last slice.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace PelroRio.Service.PremiumCalculations
{
    public partial class DoubleHestonCalculation {
        #region Volsurf Fitting
        /// <summary>
        /// Solves A·x = b from one n×n array that holds both triangular factors. Forward
        /// substitution uses the strictly lower part with an implied unit diagonal, and back
        /// substitution divides by the stored diagonal. b is copied, so the caller's array is left
        /// unchanged. A zero diagonal entry gives infinity or NaN rather than an exception.
        /// </summary>
        private static double[] Helper(double[][] luMatrix, double[] b, int n) {
        double[] x = new double[n];
        b.CopyTo(x, 0);
        // The loop starts at row 1 because the unit lower factor leaves x[0] equal to b[0].
        for (int i = 1; i < n; i++) {
            double sum = x[i];
            for (int j = 0; j < i; j++) { sum -= luMatrix[i][j] * x[j]; }
            x[i] = sum;
        }
        x[n - 1] /= luMatrix[n - 1][n - 1];
        for (int i = n - 2; i >= 0; i--) {
            double sum = x[i];
            for (int j = i + 1; j < n; j++) { sum -= luMatrix[i][j] * x[j]; }
            x[i] = sum / luMatrix[i][i];
        }
        return x;
    }
        /// <summary>
        /// Turns each delta into a strike, using the volatility implied by the same index of
        /// TotalVariance over the year fraction tenor/TradingDayBasis. TotalVariance must be at
        /// least as long as Deltas.
        /// </summary>
        private static double[] BS_Delta2Strike_ConfiguredforTV(double[] Deltas, double[] TotalVariance, double rf2, double rf1, int tenor, double Spot) {
            double[] ret = new double[Deltas.Length];
            double[] volsurfatmvols = new double[Deltas.Length];
            for (int i = 0; i < Deltas.Length; i++) {
                // Total variance divided by the year fraction gives an annual volatility. For
                // example, 0.01 over T = 0.25 gives sqrt(0.04) = 0.2.
                volsurfatmvols[i] = Math.Sqrt(TotalVariance[i] / (double)((double)tenor / (double)(TradingDayBasis)));
            }
            double pv = (double)(double)tenor / (double)(TradingDayBasis);
            double y;
            for (int i = 0; i < Deltas.Length; i++) {
                y = NormalCDFInverse(Deltas[i]); 
                // This equals Spot·exp(−yσ√T + (σ²/2 − rf2 + rf1)·T). For example, with y = 0, σ =
                // 0.2, T = 0.25 and equal rates, the exponent is 0.02·0.25 = 0.005, so the strike
                // is about Spot·1.005.
                ret[i] = Spot / Math.Exp(y * volsurfatmvols[i] * Math.Pow(pv, 0.5) - ((Math.Pow(volsurfatmvols[i], 2) / 2 - rf2 + rf1) * pv));
            }
            return ret;
        }
        /// <summary>
        /// Each row is a separate zero-filled array, so rows can be replaced or resized on their
        /// own.
        /// </summary>
        private static double[][] MatrixCreate(int rows, int cols) {
            double[][] result = new double[rows][];
            for (int i = 0; i < rows; i++)
                result[i] = new double[cols];
            return result;
        }
        /// <summary>
        /// Builds a grid with InterpolationType sub-steps per knot interval and returns values and
        /// slopes there from the Hermite spline on (x, y, k). Knot slopes start from secants and
        /// are clamped to bounds set by log(F/x) ± y/2. The loop below then refines them for up to
        /// 10 passes, until at least 95% of the grid slopes lie inside their local bounds. x must
        /// be ascending, hold at least two knots, and contain no repeats.
        /// </summary>
        private static InterpolatedData CubicHermiteForStrikeInterpol(double[] x, double[] y, double F) {
            int InterpolationType = 2;
            int nEntries = x.Length;
            InterpolatedData ret;
            // With 2 sub-steps, n knots give 2(n−1)+1 points. For example, x = {1.0, 1.2} gives
            // ret.x = {1.0, 1.1, 1.2}.
            ret.x = new double[(nEntries - 1) * InterpolationType + 1];
            ret.y = new double[(nEntries - 1) * InterpolationType + 1];
            ret.k = new double[(nEntries - 1) * InterpolationType + 1];
            double[] m_k = new double[nEntries - 1];
            // The knot at this index is exempt from the initial slope bounds. The index depends on
            // the DeltaExtrapolation setting.
            int bounderyCondition = DeltaExtrapolation ? 3 : 2;
            double[] k = new double[nEntries];
            double kmax;
            double kmin;
            double a;
            double b;
            double g;
            double dm;
            double m;
            double n;
            double p;
            double q;
            double r;
            double _u;
            double t;
            double v;
            double _c;
            double w;
            double d;
            int iterationindex1;
            int iterationindex2;
            int iterationindex3;

            // Endpoint slopes use the one-sided secant. Interior slopes average the two
            // neighbouring secants. For example, secants 2 and 4 give a slope of 3.
            for (int iterationindex = 0; iterationindex < nEntries; iterationindex++)
            {
                if (iterationindex < nEntries - 1) { m_k[iterationindex] = (y[iterationindex + 1] - y[iterationindex]) / (x[iterationindex + 1] - x[iterationindex]); }

                if (iterationindex == 0)
                { k[0] = m_k[0]; }
                else if (iterationindex == nEntries - 1)
                { k[nEntries - 1] = m_k[nEntries - 2]; }
                else
                { k[iterationindex] = (m_k[iterationindex] + m_k[iterationindex - 1]) / 2; }

                kmax = 1E+10;
                kmin = -1E+10;

                // Each of the two log terms gives a lower slope bound when it is positive and an
                // upper bound otherwise. The range starts at ±1e10, so an unbounded side stays
                // effectively open.
                if (iterationindex != bounderyCondition)
                {
                    if (Math.Log(F / x[iterationindex]) - 0.5 * y[iterationindex] > 0)
                        kmin = Math.Max(kmin, -2 * y[iterationindex] / (x[iterationindex] * (Math.Log(F / x[iterationindex]) - 0.5 * y[iterationindex])));
                    else
                        kmax = Math.Min(kmax, -2 * y[iterationindex] / (x[iterationindex] * (Math.Log(F / x[iterationindex]) - 0.5 * y[iterationindex])));

                    if (Math.Log(F / x[iterationindex]) + 0.5 * y[iterationindex] > 0)
                        kmin = Math.Max(kmin, -2 * y[iterationindex] / (x[iterationindex] * (Math.Log(F / x[iterationindex]) + 0.5 * y[iterationindex])));
                    else
                        kmax = Math.Min(kmax, -2 * y[iterationindex] / (x[iterationindex] * (Math.Log(F / x[iterationindex]) + 0.5 * y[iterationindex])));

                }
                // The 1% margins keep the slope strictly inside the bounds rather than on them.
                k[iterationindex] = Math.Max(Math.Min(k[iterationindex], 0.99 * kmax), kmin * 1.01);
            }

            g = 0;
            a = 0;
            b = 0;
            dm = 0;
            // The pass ends when the count of in-bound grid slopes reaches 0.95 of the grid's
            // interval count, or after 10 passes. For example, with 3 knots the target is 3.8, so
            // all 4 checked points must pass.
            for (iterationindex1 = 0, iterationindex2 = 0; iterationindex1 < 0.95 * (nEntries - 1) * InterpolationType && iterationindex2 < 10; iterationindex2++)
            {
                iterationindex1 = 0;
                for (iterationindex3 = 0; iterationindex3 < nEntries - 1; iterationindex3++)
                {
                    if (m_k[iterationindex3] == 0) /*so if m_k is 0, we avoid div by 0*/ /*Safeguarding against zero denominators*/
                    {
                        k[iterationindex3] = 0;
                        k[iterationindex3 + 1] = 0;
                    }
                    else
                    {
                        // a and b are the knot slopes of this interval measured relative to its
                        // secant.
                        a = k[iterationindex3] / m_k[iterationindex3];
                        b = k[iterationindex3 + 1] / m_k[iterationindex3];
                        // The nested tests pick out slope ratios a, b that fall outside the region
                        // accepted here. Such pairs are rescaled by 3/√(a²+b²) while keeping their
                        // direction.
                        if (!(a - Math.Pow(((2 * a + b - 3)), 2) / (3 * a + 3 * b - 6) > 0))
                        {
                            if (!(a + 2 * b - 3 <= 0))
                            {
                                if (!(2 * a + b - 3 <= 0))
                                {
                                    // Example: a = b = 3 passes both ≤ 0 tests, and a − 36/12 = 0
                                    // is not > 0. dm is then 3/√18 ≈ 0.707, which scales both
                                    // ratios to about 2.12.
                                    dm = 3 / Math.Sqrt(a * a + b * b);
                                    k[iterationindex3] = dm * a * m_k[iterationindex3];
                                    k[iterationindex3 + 1] = dm * b * m_k[iterationindex3];
                                }
                            }
                        }
                    }
                }

                // The grid is rebuilt from the adjusted knot slopes. Each pair writes points c and
                // c+1, so neighbouring pairs overwrite the shared point with the same position.
                for (iterationindex3 = 0; iterationindex3 < nEntries - 1; iterationindex3++)
                {
                    for (int iterationindex4 = 0; iterationindex4 < InterpolationType; iterationindex4++)
                    {
                        _c = iterationindex3 * InterpolationType + iterationindex4;
                        // Sub-point positions are evenly spaced in x within each knot interval.
                        ret.x[(int)_c] = (x[iterationindex3 + 1] - x[iterationindex3]) / InterpolationType * iterationindex4 + x[iterationindex3];
                        ret.x[(int)_c + 1] = (x[iterationindex3 + 1] - x[iterationindex3]) / InterpolationType * (iterationindex4 + 1) + x[iterationindex3];
                        m = ret.x[(int)_c];
                        n = ret.x[(int)_c + 1];
                        ret.y[(int)_c] = get_Interpolated_Value(x, y, k, m);
                        ret.y[(int)_c + 1] = get_Interpolated_Value(x, y, k, n);
                        q = ret.y[(int)_c];
                        r = ret.y[(int)_c + 1];
                        ret.k[(int)_c] = get_Interpolated_First_Derivative(x, y, k, m);
                        ret.k[(int)_c + 1] = get_Interpolated_First_Derivative(x, y, k, n);
                        _u = ret.k[(int)_c];
                        t = ret.k[(int)_c + 1];
                        kmax = 1E+10;
                        kmin = -1E+10;


                        // The bounds are skipped when either log term rounds to zero at 6
                        // decimals, which keeps the divisions below away from near-zero
                        // denominators.
                        if (Math.Round(Math.Log(F / m) - 0.5 * q, 6) != 0 && Math.Round(Math.Log(F / m) + 0.5 * q, 6) != 0)
                        {
                            if (Math.Log(F / m) - 0.5 * q > 0)
                                kmin = Math.Max(kmin, -2 * q / (m * (Math.Log(F / m) - 0.5 * q)));
                            else
                                kmax = Math.Min(kmax, -2 * q / (m * (Math.Log(F / m) - 0.5 * q)));

                            if (Math.Log(F / m) + 0.5 * q > 0)
                                kmin = Math.Max(kmin, -2 * q / (m * (Math.Log(F / m) + 0.5 * q)));
                            else
                                kmax = Math.Min(kmax, -2 * q / (m * (Math.Log(F / m) + 0.5 * q)));
                        }

                        // With c running from 0 to 2(n−1)−1, only the first grid point skips these
                        // extra bounds. Inside this block, r and t are the right knot's value and
                        // slope, not the sub-point's.
                        if (_c > 0 && _c < (nEntries - 1) * InterpolationType)
                        {
                            r = y[iterationindex3 + 1];
                            t = k[iterationindex3 + 1];
                            p = Math.Log(F / m) - 0.5 * q;
                            g = Math.Log(F / m) + 0.5 * q;
                            v = (2 * q + m) / (m * m);
                            w = 1 / m + 1.5 / q * Math.Log(F / m) - 0.25;
                            d = 1 / m + 1.5 / q * Math.Log(F / m) + 0.25;

                            if (Math.Round(w + 4 * p, 6) != 0)
                            {
                                if (w + 4 * p > 0)
                                    kmin = Math.Max(kmin, (-v - p * (2 * t + 6 * q - 6 * r)) / (w + 4 * p));
                                else
                                    kmax = Math.Min(kmax, (-v + -p * (2 * t + 6 * q - 6 * r)) / (w + 4 * p));
                            }

                            if (Math.Round(d + 4 * g, 6) != 0)
                            {
                                if (d + 4 * g > 0)
                                    kmin = Math.Max(kmin, (-v - 1 * g * (2 * t + 6 * q - 6 * r)) / (d + 4 * g));
                                else
                                    kmax = Math.Min(kmax, (-v + -g * (2 * t + 6 * q - 6 * r)) / (d + 4 * g));
                            }

                        }

                        // Only ret.k[c] is nudged. ret.k[c+1] is recomputed as the next pair's
                        // left point, so the last grid point keeps the raw spline slope. An
                        // out-of-range slope moves to at least 1% inside the violated bound, or
                        // 10% further in that direction if that goes further.
                        if (_u < kmin)
                        {
                            if (kmin > 0) ret.k[(int)_c] = Math.Max(kmin * 1.01, ret.k[(int)_c] * 1.1);
                            else ret.k[(int)_c] = Math.Max(kmin * 0.99, ret.k[(int)_c] * 0.9);
                        }
                        else if (_u > kmax)
                        {
                            if (kmax > 0) ret.k[(int)_c] = Math.Min(kmax * 0.99, ret.k[(int)_c] * 0.9);
                            else ret.k[(int)_c] = Math.Min(kmax * 1.01, ret.k[(int)_c] * 1.1);
                        }
                        else
                            iterationindex1 = iterationindex1 + 1;

                    } //end of j loop
                } //end of i loop
                for (int s1i = 0; s1i < nEntries; s1i++) //we need to pass k_Old time series data to further operations without changing it
                {
                    // Knot s1i sits at grid index 2·s1i, so an interior knot's new slope averages
                    // the grid slopes on either side of it.
                    k[s1i] = s1i == 0 ? ret.k[0] : (s1i == nEntries - 1 ? ret.k[s1i * InterpolationType] : 0.5 * (ret.k[s1i * InterpolationType - 1] + ret.k[s1i * InterpolationType + 1])); //This is called central difference
                }
            }
            return ret;
        }
        /// <summary>
        /// The four cubic Hermite basis functions on t in [0, 1]. h00 and h01 weight the end values
        /// (h00(0) = 1, h01(1) = 1), and h10 and h11 weight the end slopes.
        /// </summary>
        private static double h00(double t) {
            return 2 * (Math.Pow(t, 3)) - (3 * (Math.Pow(t, 2))) + 1;
        }
        private static double h10(double t) {
            return Math.Pow(t, 3) - 2 * (Math.Pow(t, 2)) + t;
        }
        private static double h01(double t) {
            return -2 * (Math.Pow(t, 3)) + 3 * (Math.Pow(t, 2));
        }
        private static double h11(double t) {
            return Math.Pow(t, 3) - Math.Pow(t, 2);
        }
        /// <summary>
        /// Finds the knot interval holding xInt and differentiates the cubic Hermite piece there.
        /// Points outside the knots use the first or last interval's cubic. Needs at least two
        /// knots with distinct neighbours.
        /// </summary>
        private static double get_Interpolated_First_Derivative(double[] x, double[] y, double[] k, double xInt) {
            double xa = 0;
            double xb = 0;
            double ya = 0;
            double yb = 0;
            double ka = 0;
            double kb = 0;

            int i = 1;
            int LastValue = x.Length - 1;
            // When x descends, x and y are reversed together into new arrays so the search can
            // assume ascending order. The caller's arrays keep their order.
            if (x[0] > x[LastValue])
            {
                x = flip(x);
                y = flip(y);
            }

            if (xInt < x[0])
            {
                xa = x[0];
                xb = x[1];
                ya = y[0];
                yb = y[1];
                ka = k[0];
                kb = k[1];
            }
            else if (xInt < x[LastValue])
            {
                // The search picks the first i with xInt < x[i]. For example, x = {1, 2, 3} and
                // xInt = 2.5 select the interval [2, 3].
                do
                {
                    if (xInt < x[i])
                    {
                        xa = x[i - 1];
                        xb = x[i];
                        ya = y[i - 1];
                        yb = y[i];
                        ka = k[i - 1];
                        kb = k[i];
                        break;
                    }
                    i++;
                } while (i < LastValue + 1);
            }
            else
            {
                // xInt equal to or above the last knot falls here and uses the last interval.
                xa = x[LastValue - 1];
                xb = x[LastValue];
                ya = y[LastValue - 1];
                yb = y[LastValue];
                ka = k[LastValue - 1];
                kb = k[LastValue];
            }

            // With a and b as defined, the result is the spline's slope. At t = 0 it reduces to
            // (yb − ya + a)/(xb − xa) = ka, and at t = 1 to kb.
            double t = (xInt - xa) / (xb - xa);
            double a = ka * (xb - xa) - (yb - ya);
            double b = -kb * (xb - xa) + (yb - ya);
            return (yb - ya + (1 - 2 * t) * (a * (1 - t) + b * t) + t * (1 - t) * (b - a)) / (xb - xa);
        }
        /// <summary>
        /// A polynomial in 1/(1 + 0.2316419|d|) times the standard normal density. It is subtracted
        /// from 1 for d ≥ 0, and the negative side uses symmetry, 1 − value at |d|.
        /// </summary>
        private static double CND(double d) {
            if (d >= 0)
                return 1.0 - (1.330274429 * Math.Pow(1.0 / (1.0 + 0.2316419 * Math.Abs(d)), 5) - 1.821255978 * Math.Pow(1.0 / (1.0 + 0.2316419 * Math.Abs(d)), 4) + 1.781477937 * Math.Pow(1.0 / (1.0 + 0.2316419 * Math.Abs(d)), 3) - 0.356563782 * Math.Pow(1.0 / (1.0 + 0.2316419 * Math.Abs(d)), 2) + 0.31938153 * (1.0 / (1.0 + 0.2316419 * Math.Abs(d)))) / (Math.Sqrt(2 * Math.PI)) * Math.Exp(-0.5f * d * d);
            else
                return 1 - (1.0 - (1.330274429 * Math.Pow(1.0 / (1.0 + 0.2316419 * Math.Abs(d)), 5) - 1.821255978 * Math.Pow(1.0 / (1.0 + 0.2316419 * Math.Abs(d)), 4) + 1.781477937 * Math.Pow(1.0 / (1.0 + 0.2316419 * Math.Abs(d)), 3) - 0.356563782 * Math.Pow(1.0 / (1.0 + 0.2316419 * Math.Abs(d)), 2) + 0.31938153 * (1.0 / (1.0 + 0.2316419 * Math.Abs(d)))) / (Math.Sqrt(2 * Math.PI)) * Math.Exp(-0.5f * d * d));
        }
        /// <summary>
        /// Returns a reversed copy and leaves the input unchanged.
        /// </summary>
        private static double[] flip(double[] x) {
            double[] answer = new double[x.Length];
            for (int i = 0; i < x.Length; i++)
            {
                answer[i] = x[x.Length - 1 - i];
            }
            return answer;
        }
        #endregion
        #region Routine
        /// <summary>
        /// Simulates SimulationCount paths over rounded TenorInDays daily steps. The random arrays
        /// are indexed [path][step] and need at least that many steps. VolsurfSplines is read at
        /// index step+1 and at the neighbouring tenors, so it needs entries up to NTimeStamps+1.
        /// hestonParams is ordered kappa, theta, epsilon, v0, rho.
        /// </summary>
        private static List<List<double[]>> SLVSimulation3(double[][] AntitheticZero, double[][] AntitheticOne, double[][] AntitheticTwo, //SimulationCount * NumberOfTimeStamps
                                                           double[] hestonParams,
                                                           double Spot,
                                                           double rf,
                                                           double q,
                                                           double TenorInDays,
                                                           int SimulationCount,
                                                           double eta,
                                                           int BinSize,
                                                           InterpolatedData[] VolsurfSplines)
        {
            double kappa = hestonParams[0];
            double theta = hestonParams[1];
            double epsilon = hestonParams[2];
            double v0 = hestonParams[3];
            double rho = hestonParams[4];

            // Convert.ToInt32 rounds TenorInDays to the nearest integer. The step size dt is fixed
            // at 1/360 year, whatever TradingDayBasis holds.
            int NTimeStamps = Convert.ToInt32(TenorInDays);
            double NumberOfTradingDays = 360;
            double dt = 1 / NumberOfTradingDays;

            List<double[]> Variance = new List<double[]>();
            List<double[]> StockPrice = new List<double[]>();

            List<double[]> leverage = new List<double[]>(); //variable used to keep track of LV Index across time
            List<List<double[]>> returnValue = new List<List<double[]>>();

            double[] varianceatNthTimeStamp = new double[SimulationCount];
            double[] stockPriceatNthTimeStamp = new double[SimulationCount];

            double[][] LV = new double[SimulationCount][];

            //fill the initial data into arrays
            for (int i = 0; i < SimulationCount; i++)
            {
                stockPriceatNthTimeStamp[i] = Spot;
                varianceatNthTimeStamp[i] = v0;
            }

            // Slice 0 holds every path at Spot with variance v0, so each list ends up with
            // NTimeStamps+1 slices.
            StockPrice.Add(stockPriceatNthTimeStamp);
            Variance.Add(varianceatNthTimeStamp);


            double[][] dupireVol = new double[NTimeStamps][];

            for (int i = 0; i < NTimeStamps; i++)
            {
                dupireVol[i] = new double[SimulationCount];
            }

            for (int iterationCount = 0; iterationCount < NTimeStamps; iterationCount++)
            {
                // New arrays are needed every step because the previous ones are already stored in
                // StockPrice and Variance.
                stockPriceatNthTimeStamp = new double[SimulationCount];
                varianceatNthTimeStamp = new double[SimulationCount];
                for (int j = 0; j < SimulationCount; j++)
                {
                    // The step index is passed as iterationCount+1, so step 0 uses the spline at
                    // index 1, and the last step is treated as the final tenor.
                    dupireVol[iterationCount][j] = GetDupireVol(Spot, StockPrice[iterationCount][j], iterationCount + 1, VolsurfSplines, rf - q, NTimeStamps);
                    Double.IsNaN(dupireVol[iterationCount][j]);
                    var c = dupireVol[iterationCount][j];

                }

                // Row 0 of the result holds per-path leverage in path order, and row 1 holds the
                // price ranking.
                LV = LeverageFunction(StockPrice[iterationCount], Variance[iterationCount], SimulationCount, BinSize, dupireVol[iterationCount]);
                double[] leverageTs = new double[SimulationCount];
                for (int ii = 0; ii < SimulationCount; ii++)
                {
                    // LV[0] is already in path order, so leverageTs[j] belongs to path j.
                    leverageTs[ii] = LV[0][ii];
                }
                for (int ii = 0; ii < SimulationCount; ii++)
                {
                    LV[0][ii] = leverageTs[ii];
                }
                for (int j = 0; j < SimulationCount; j++)
                {
                    // Each path reads its own three draws for this step. The step starts from the
                    // previous slice's price and variance.
                    double[] OutputValues = StockAndVarianceSimulation(AntitheticZero[j][iterationCount],
                                                         AntitheticOne[j][iterationCount],
                                                         AntitheticTwo[j][iterationCount],
                                                         hestonParams,
                                                         eta,
                                                         StockPrice[iterationCount][j],
                                                         Variance[iterationCount][j],
                                                         leverageTs[j],
                                                         dt,
                                                         rf,
                                                         q);
                    var d = varianceatNthTimeStamp[j];
                    var dd = stockPriceatNthTimeStamp[j];
                    varianceatNthTimeStamp[j] = OutputValues[0];
                    stockPriceatNthTimeStamp[j] = OutputValues[1];
                    Double.IsNaN(varianceatNthTimeStamp[j]);
                    Double.IsNaN(stockPriceatNthTimeStamp[j]);
                }
                //we use these arrays again in loop above
                StockPrice.Add(stockPriceatNthTimeStamp);
                Variance.Add(varianceatNthTimeStamp);
            }

            // The caller reads index 0 as prices and index 1 as variances, each a list of per-step
            // arrays.
            returnValue.Add(StockPrice);
            returnValue.Add(Variance);

            return returnValue;
        }
        /// <summary>
        /// Prices a call by Monte Carlo from SLVSimulation3 output. TenorInDays must round to the
        /// same step count used there, since the last slice is read.
        /// </summary>
        private static double SLVPriceFunction(List<List<double[]>> output,
                                    double strike,
                                    double rf,
                                    double q,
                                    double TenorInDays,
                                    int SimulationCount)
        {
            List<double[]> Stock = new List<double[]>();
            List<double[]> mVariance = new List<double[]>();
            Stock = output.ElementAt(0);
            int NTimeStamps = Convert.ToInt32(TenorInDays);

            double[] payOffBasedonStockSimulation = new double[SimulationCount];
            for (int j = 0; j < SimulationCount; j++)
            {
                // Slice NTimeStamps is the final price after all steps, because slice 0 is the
                // start.
                payOffBasedonStockSimulation[j] = Stock[NTimeStamps][j];
            }

            double[] payoffCalculatedValue = new double[SimulationCount];

            for (int j = 0; j < SimulationCount; j++)
            {
                payoffCalculatedValue[j] = Math.Max(payOffBasedonStockSimulation[j] - strike, 0d);
            }

            // The mean payoff is discounted at rf over TenorInDays/TradingDayBasis years. For
            // example, payoffs {0, 2, 4} average 2 before discounting.
            double OutputValue = Math.Exp(-rf * (TenorInDays / TradingDayBasis)) * (getSum(payoffCalculatedValue) / SimulationCount);
            Double.IsNaN(OutputValue);
            return OutputValue;
        }
        /// <summary>
        /// Computes a local volatility at price Spot and step Tenor from TenorSplines[Tenor] and
        /// its neighbours. It uses the spline's value, strike slope and curvature, plus a
        /// finite-difference time slope. FinalTenor selects the one-sided difference at the end.
        /// </summary>
        private static double GetDupireVol(double InitialSpot,
                                    double Spot,
                                    int Tenor,
                                    InterpolatedData[] TenorSplines,
                                    double costOfCarry,
                                    int FinalTenor)
        {
            double answer = 0.0d;
            // Forward for day Tenor−1. For example, costOfCarry = 0 leaves it at InitialSpot, and
            // then ForwardMoneyness is log(Spot/InitialSpot).
            double InitialForwardatTenor = InitialSpot * Math.Exp((Tenor - 1) * costOfCarry / TradingDayBasis);

            double ForwardMoneyness = Math.Log(Spot / InitialForwardatTenor);

            // The path's current price is used as the strike coordinate on this tenor's spline.
            double SigmaAtSpotandT = get_Interpolated_Value(TenorSplines[Tenor].x,
                                                        TenorSplines[Tenor].y,
                                                        TenorSplines[Tenor].k,
                                                        Spot);
            double FirstDerivativeofSigmaWrtStrike = get_Interpolated_First_Derivative(TenorSplines[Tenor].x,
                                                                                        TenorSplines[Tenor].y,
                                                                                        TenorSplines[Tenor].k,
                                                                                        Spot);
            double SecondDerivativeofSigmaWrtStrike = get_Interpolated_Second_Derivative(TenorSplines[Tenor].x,
                                                                                            TenorSplines[Tenor].y,
                                                                                            TenorSplines[Tenor].k,
                                                                                            Spot);

            double FirstDerivativeofSigmaWrtTimetoMaturity;
            // The time slope uses a forward difference at the first tenor, a backward one at
            // FinalTenor and a central one otherwise. Each is scaled by TradingDayBasis because
            // neighbouring splines are one day apart.
            if (Tenor == 1)
            {
                // The neighbouring tenor's y and k are evaluated on this tenor's x grid, so the
                // splines must share a grid layout.
                FirstDerivativeofSigmaWrtTimetoMaturity = (get_Interpolated_Value(TenorSplines[Tenor].x,
                                                                                TenorSplines[Tenor + 1].y,
                                                                                TenorSplines[Tenor + 1].k,
                                                                                Spot) - SigmaAtSpotandT) * TradingDayBasis;
            }
            else if (Tenor == FinalTenor)
            {
                double SigmaAtSpotandTMinus1 = get_Interpolated_Value(TenorSplines[Tenor].x,
                                                                    TenorSplines[Tenor - 1].y,
                                                                    TenorSplines[Tenor - 1].k,
                                                                    Spot);
                FirstDerivativeofSigmaWrtTimetoMaturity = (SigmaAtSpotandT - SigmaAtSpotandTMinus1) * TradingDayBasis;
            }
            else
            {
                double SigmaAtSpotandTPlus1 = get_Interpolated_Value(TenorSplines[Tenor].x,
                                                                    TenorSplines[Tenor + 1].y,
                                                                    TenorSplines[Tenor + 1].k,
                                                                    Spot);
                double SigmaAtSpotandTMinus1 = get_Interpolated_Value(TenorSplines[Tenor].x,
                                                                    TenorSplines[Tenor - 1].y,
                                                                    TenorSplines[Tenor - 1].k,
                                                                    Spot);
                FirstDerivativeofSigmaWrtTimetoMaturity = TradingDayBasis * (SigmaAtSpotandTPlus1 - SigmaAtSpotandTMinus1) / 2.0d;
            }
            // Negative time slopes are counted in the shared check field.
            if (FirstDerivativeofSigmaWrtTimetoMaturity < 0)
            {
                check = check + 1;
            }
            // The carry term scales the strike slope by costOfCarry·Spot.
            double NumeratorValue = FirstDerivativeofSigmaWrtTimetoMaturity + costOfCarry * Spot * FirstDerivativeofSigmaWrtStrike;
            double DenominatorValue = 0.5 * Spot * Spot * (
                            (2.0d / (Spot * Spot)) + (2.0d / Spot)
                         * (0.5 - (ForwardMoneyness / SigmaAtSpotandT)) * FirstDerivativeofSigmaWrtStrike
                         + ((ForwardMoneyness * ForwardMoneyness) / (2 * SigmaAtSpotandT * SigmaAtSpotandT) - 0.125
                         - (0.5 / SigmaAtSpotandT)) * (FirstDerivativeofSigmaWrtStrike * FirstDerivativeofSigmaWrtStrike)
                         + SecondDerivativeofSigmaWrtStrike);
            answer = Math.Sqrt(NumeratorValue / DenominatorValue);
            // A negative ratio or 0/0 gives NaN from Math.Sqrt, and 0.01 is returned instead. An
            // infinite ratio still returns infinity.
            if (!Double.IsNaN(answer)) return answer; else return 1E-02;
        }
        /// <summary>
        /// Divides each path's LV by the square root of its expected variance one day ahead, then
        /// clamps the result to [0.001, 5]. LV and variance must have SimulationCount entries.
        /// </summary>
        private static double[] LeverageFunctionUsingMGF(double[] hestonParams,
                                                    double[] stockPrice,
                                                    double[] variance,
                                                    int SimulationCount,
                                                    int BinSize,
                                                    double[] LV,
                                                    double eta)
        {
            double kappa = hestonParams[0];
            double theta = hestonParams[1];
            double epsilon = hestonParams[2];
            double v0 = hestonParams[3];
            double rho = hestonParams[4];

            int SimulsPerBin = SimulationCount / BinSize;
            double[] answer = new double[SimulationCount];
            double[] leverageBin = new double[SimulsPerBin];

            double eta_sigma = eta * (rho);
            double MG_Denominator = 0;
            double finalLV = 0;

            for (int i = 0; i < SimulationCount; i++)
            {
                // Example: theta = 0.04 and variance 0.04 give 0.04 for any kappa, so LV = 0.2
                // yields 0.2/0.2 = 1.
                MG_Denominator = MGFValue(kappa, theta, eta_sigma, 1.0 / TradingDayBasis, variance[i]);
                finalLV = LV[i];
                answer[i] = finalLV / Math.Sqrt(MG_Denominator);
                answer[i] = Math.Max(0.001, Math.Min(5, answer[i]));
                Double.IsNaN(answer[i]);
                var mm = answer[i];
            }
            return answer;
        }
        /// <summary>
        /// Ranks paths by price and groups consecutive ranks into bins of BinSize. Each path's LV
        /// is divided by the square root of its bin's mean variance. SimulationCount must be a
        /// multiple of BinSize, because rank i reads bin i/BinSize.
        /// </summary>
        private static double[][] LeverageFunction(double[] stockPrice,
                                                double[] variance,
                                                int SimulationCount,
                                                int BinSize,
                                                double[] LV)
        {
            double[][] leverageMatrix = new double[2][];
            int SimulsPerBin = SimulationCount / BinSize;
            double[] DupireMinusLocalVol = new double[SimulationCount];
            double[] BinAverageVol = new double[SimulsPerBin];
            // This is a copy of the caller's array, so sorting leaves that time slice of
            // StockPrice in path order while indexTrack keeps the original path ids.
            double[] PeriodicStockPrice = (double[])stockPrice.Clone();
            int[] PeriodicStockPriceIndex = new int[stockPrice.Length];

            for (int j = 0; j < stockPrice.Length; j++) PeriodicStockPriceIndex[j] = j;

            // indexTrack[r] is the path id of the r-th cheapest price after sorting.
            int[] indexTrack = sortbyStockPrice(PeriodicStockPrice, PeriodicStockPriceIndex); //sorting the stock price array at every time stamp


            // SimulsPerBin is the number of bins. For example, 6 paths with BinSize 2 give 3 bins,
            // with ranks 0–1 in bin 0.
            for (int i = 0; i < SimulsPerBin; i++)
            {
                BinAverageVol[i] = 0;

                for (int j = 0; j < BinSize; j++)
                {
                    BinAverageVol[i] = BinAverageVol[i] + variance[indexTrack[i * BinSize + j]];
                }

                BinAverageVol[i] = BinAverageVol[i] / (double)BinSize;
                BinAverageVol[i] = Math.Sqrt(BinAverageVol[i]);
            }

            for (int i = 0; i < SimulationCount; i++)
            {
                // Results are written at the path id, so row 0 stays in path order even though
                // bins follow price rank.
                DupireMinusLocalVol[indexTrack[i]] = LV[indexTrack[i]] / (BinAverageVol[i / BinSize]);
            }

            leverageMatrix[0] = DupireMinusLocalVol;
            double[] indexTrackDouble = new double[SimulationCount];
            for (int i = 0; i < indexTrack.Length; i++)
            {
                indexTrackDouble[i] = (double)indexTrack[i];
            }
            // The ranking is stored as doubles so both rows fit one double[][].
            leverageMatrix[1] = indexTrackDouble;

            return leverageMatrix;
        }
        // Sort by stock price so that the LVolComponet of Leverage can be fitted by BinSize
        private static int[] sortbyStockPrice(double[] stockPrice, int[] indexTrack)
        {
            // Sorts stockPrice in place and permutes indexTrack the same way. It returns the same
            // indexTrack array it was given.
            Quick_Sort(stockPrice, 0, stockPrice.Length - 1, indexTrack);

            return indexTrack;
        }
        /// <summary>
        /// An iterative quicksort on arr[l..h] using an explicit stack of (low, high) pairs in
        /// place of recursion. Every swap in arr is mirrored in indexTrack.
        /// </summary>
        private static void Quick_Sort(double[] arr, int l, int h, int[] indexTrack)
        {
            // Create an auxiliary stack
            int[] stack = new int[h - l + 1];

            //initialize top of the stack
            int top = -1;

            // Bounds are pushed as pairs, low first, so they are popped high first.
            stack[++top] = l;
            stack[++top] = h;

            while (top >= 0)
            {
                h = stack[top--];
                l = stack[top--];

                int p = Partition(arr, l, h, indexTrack);

                // Only subranges with at least two elements are pushed. Both sides exclude p,
                // which is treated as the split point.
                if (p - 1 > l)
                {
                    stack[++top] = l;
                    stack[++top] = p - 1;
                }

                if (p + 1 < h)
                {
                    stack[++top] = p + 1;
                    stack[++top] = h;
                }
            }

        }
        /// <summary>
        /// Partitions around the value at left, scanning inward from both ends and swapping
        /// misplaced pairs. It returns the final right index as the split.
        /// </summary>
        private static int Partition(double[] arr, int left, int right, int[] indexTrack)
        {
            double pivot = arr[left];
            do
            {
                while (arr[left] < pivot)
                    left++;

                while (arr[right] > pivot)
                    right--;

                if (left < right)
                {
                    //Avoiding cardinality of Stock price for equal to direction
                    if (arr[left] == arr[right])
                    {
                        // Neither scan moves past a value equal to the pivot. Without this return,
                        // two such values would be swapped back and forth forever.
                        return right;
                    }
                    // The index swap keeps each price paired with its path id.
                    double temp = arr[left];
                    arr[left] = arr[right];
                    arr[right] = temp;
                    int index = indexTrack[left];
                    indexTrack[left] = indexTrack[right];
                    indexTrack[right] = index;
                }

            } while (left < right);

            return right;
        }
        /// <summary>
        /// Expected variance after time t under mean reversion at rate kappa toward theta. For
        /// example, theta = 0.04, v0 = 0.09 and kappa·t = ln 2 give 0.065.
        /// </summary>
        private static double MGFValue(double kappa,
                                        double theta,
                                        double eta_sigma,
                                        double t,
                                        double v0)
        {
            double MGFvalue = theta + (v0 - theta) * Math.Exp(-kappa * t);
            return MGFvalue;
        }
        /// <summary>
        /// Second derivative of the same Hermite piece as the first-derivative routine, with the
        /// same interval search and end extrapolation. It is linear in t within an interval.
        /// </summary>
        private static double get_Interpolated_Second_Derivative(double[] x, double[] y, double[] k, double xInt)
        {
            double xa = 0;
            double xb = 0;
            double ya = 0;
            double yb = 0;
            double ka = 0;
            double kb = 0;

            int i = 1;
            var endindex = x.Length - 1;
            if (x[0] > x[endindex])
            {
                x = flip(x);
                y = flip(y);
            }

            if (xInt < x[0])
            {
                xa = x[0];
                xb = x[1];
                ya = y[0];
                yb = y[1];
                ka = k[0];
                kb = k[1];
            }
            else if (xInt < x[endindex])
            {
                do
                {
                    if (xInt < x[i])
                    {
                        xa = x[i - 1];
                        xb = x[i];
                        ya = y[i - 1];
                        yb = y[i];
                        ka = k[i - 1];
                        kb = k[i];
                        break;
                    }
                    i++;
                } while (i < endindex + 1);
            }
            else
            {
                xa = x[endindex - 1];
                xb = x[endindex];
                ya = y[endindex - 1];
                yb = y[endindex];
                ka = k[endindex - 1];
                kb = k[endindex];
            }

            double t = (xInt - xa) / (xb - xa);
            var a = ka * (xb - xa) - (yb - ya);
            var b = -kb * (xb - xa) + (yb - ya);
            // At t = 0 this is 2(b − 2a)/h², and at t = 1 it is 2(2b − a)/h², where h = xb − xa.
            return 2 * (b - 2 * a + (a - b) * 3 * t) / (Math.Pow(xb - xa, 2));
        }
        /// <summary>
        /// Returns 0 for an empty array.
        /// </summary>
        private static double getSum(double[] payOff){
            double sum = 0d;
            for (int i = 0; i < payOff.GetLength(0); i++)
            {
                sum += payOff[i];
            }
            return sum;
        }
        /// <summary>
        /// Advances one path by dt. The variance moves to newVariance through a quadratic or
        /// exponential scheme with vol of variance eta·epsilon. The log price then takes the drift,
        /// the variance-linked term and an independent normal term, each scaled by leverage. The
        /// result is {newVariance, newPrice}.
        /// </summary>
        private static double[] StockAndVarianceSimulation(double AntitheticZero,
                                    double AntitheticOne,
                                    double AntitheticTwo,
                                    double[] hestonParams,
                                    double eta,
                                    double spot,
                                    double variance,
                                    double leverage,
                                    double dt,
                                    double rf,
                                    double q)
        {
            double kappa = hestonParams[0];
            double theta = hestonParams[1];
            double epsilon = hestonParams[2];
            double v0 = hestonParams[3];
            double rho = hestonParams[4];

            double newVariance;
            double c;
            double k;
            double Psi_C;
            // AntitheticZero drives the quadratic variance branch, AntitheticOne the independent
            // price noise, and AntitheticTwo is a uniform used only in the exponential branch.
            double rho_1 = AntitheticZero;
            double rho_2 = rho * AntitheticZero + Math.Sqrt(1 - rho * rho) * AntitheticOne;
            double Uhat = AntitheticTwo;

            //Calculate the Variance at the next time stamp using the variance at the first time stamp
            var Average = theta + (variance - theta) * Math.Exp(-kappa * dt);
            // c is the conditional variance of the next variance, divided by the squared
            // conditional mean on the next line.
            c = variance * (Math.Pow(eta, 2) * Math.Pow(epsilon, 2) * Math.Exp(-kappa * dt) / kappa)
                   * (1 - Math.Exp(-kappa * dt))
               + theta * Math.Pow(eta, 2) * Math.Pow(epsilon, 2) / (2 * kappa)
                   * Math.Pow(1 - Math.Exp(-kappa * dt), 2);
            c = c / Math.Pow(Average, 2);
            // Example: c = 1 gives k = 2 − 1 + √2 ≈ 2.414, so a zero normal draw yields
            // newVariance = Average·2.414/3.414 ≈ 0.707·Average.
            k = 2 / c - 1 + Math.Sqrt(2 / c * (2 / c - 1));
            Psi_C = (c - 1) / (c + 1);

            // At c = 1.5 and above, the exponential branch is used.
            if (c < 1.5)
            {
                newVariance = Average / (1 + k) * Math.Pow((Math.Sqrt(k) + rho_1), 2); //this variance is used in next s-step (time stamp) calculation
            }
            else
            {
                // A uniform draw at or below Psi_C puts the variance at zero. Above it, the
                // variance is exponential with mean Average/(1 − Psi_C). Uhat must stay below 1 so
                // the log is finite.
                if (Uhat <= Psi_C)
                {
                    newVariance = 0;
                }
                else
                {
                    newVariance = Math.Log((1 - Psi_C) / (1 - Uhat)) * (Average / (1 - Psi_C));
                }
            }

            // The −½L²v·dt term is the drift correction of the log price.
            // The rho/epsilon term recovers the variance Brownian increment from the variance
            // change, so epsilon must be nonzero.
            double prob1 = Math.Log(spot) + (rf - q) * dt - 0.5 * Math.Pow(leverage, 2) * variance * dt + rho / epsilon * leverage * (newVariance - kappa * theta * dt + variance * (kappa * dt - 1)) + Math.Pow(1 - Math.Pow(rho, 2), 0.5) * AntitheticOne * Math.Pow(Math.Pow(leverage, 2) * variance * dt, 0.5);
            Double.IsNaN(prob1);
            // The price is returned as exp of the log update, so it stays positive while the log
            // is finite.
            double[] ret = new[] { newVariance, Math.Exp(prob1) };

            return ret;
        }
        #endregion
    }
};
