/*
 * Solves small dense linear systems, fits and evaluates a polynomial of volatility against delta,
 * approximates the standard normal density, its cumulative distribution and its inverse, and
 * derives bid and ask interest-rate pairs from interpolated rates and swap points. The
 * normal-distribution helpers are pure functions of their argument. Only
 * getVolFromDeltaUsingPolynomialMethod calls another method here: it builds a Vandermonde system
 * and hands it to gjelim, which writes the solution back into the caller's rhs arrays.
 * calculateIRUsingSwapPointsInterpolation_New uses the class members objNumericalFunctions,
 * oLogger and Debug_ini, and writes its results into the caller's IR1 and IR2 arrays instead of
 * returning them.
 */
#region USING DIRECTIVES

using System;

using PelroRio.NDLib;
using PelroRio.NDLib.Core;
using PelroRio.NDLib.Core.Com;

using PelroRio.SVCLib;
using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.Com;

using System.Security;
using System.Security.Permissions;

#endregion

namespace PelroRio.Services.VolQuery
{
    internal partial class DB_Provider
    {
        /// <summary>
        /// Gauss-Jordan elimination on lhs augmented with rhs: it normalises each pivot row, clears
        /// the column below it, then clears above it, and writes the solution columns back into
        /// rhs. lhs is only read. On a zero pivot that cannot be replaced it returns early and rhs
        /// keeps its input values. Example: lhs [[2,0],[0,4]] with rhs [[6],[8]] becomes rows
        /// [1,0,3] and [0,1,2], so rhs ends as [[3],[2]].
        /// </summary>
        public void gjelim(double[][] lhs, double[][] rhs, int nrows, int ncolsrhs)
        {
            // Working copy of nrows rows, each nrows + ncolsrhs wide, so the caller's lhs is never
            // changed during elimination.
            double[][] a = new Double[nrows][];
            for (int i = 0; i < nrows; ++i)
            {
                a[i] = new double[nrows + ncolsrhs];
            }

            // Columns 0..nrows-1 take lhs; the remaining ncolsrhs columns take rhs, offset by
            // nrows.
            for (int i = 0; i < nrows; i++)
            {
                for (int j = 0; j < nrows; j++)
                {
                    a[i][j] = lhs[i][j];
                }
                for (int j = nrows; j < nrows + ncolsrhs; j++)
                {
                    a[i][j] = rhs[i][j - nrows];
                }
            }

            // Forward pass: after step k1, a[k1][k1] is 1 and every entry below it in column k1 is
            // 0.
            for (int k1 = 0; k1 < nrows; k1++)
            {
                // A zero pivot in the last row has no row below to swap with, so the system is
                // treated as unsolvable and rhs is left as passed in.
                if (k1 == nrows - 1 && a[k1][k1] == 0)
                {
                    return;
                }
                else if (a[k1][k1] == 0)
                {
                    // Only the next row is tried, not the row with the largest entry, so the pivot
                    // can still be zero afterwards.
                    swaprows(a, k1, k1 + 1);
                }

                // Re-checked after swaprows; a pivot still zero stops elimination rather than
                // dividing by zero.
                if (a[k1][k1] == 0)
                {
                    return;
                }
                // The pivot is saved first because a[k1][k1] itself becomes 1 partway through the
                // division loop.
                double j1 = a[k1][k1];

                // Whole row is divided, including the augmented columns, so the right-hand side
                // stays consistent with the scaled equation.
                for (int c1 = 0; c1 < nrows + ncolsrhs; c1++)
                {
                    a[k1][c1] = a[k1][c1] / j1;
                }

                // Each lower row subtracts its column-k1 entry times the normalised pivot row,
                // zeroing that entry.
                for (int r1 = k1 + 1; r1 < nrows; r1++)
                {
                    double j2 = a[r1][k1];
                    for (int c1 = 0; c1 < nrows + ncolsrhs; c1++)
                    {
                        a[r1][c1] -= j2 * a[k1][c1];
                    }
                }
            }

            // Backward pass from the last pivot up: since every pivot is already 1, subtracting
            // a[r1][k1] times row k1 clears the entries above, leaving the identity on the left.
            for (int k1 = nrows - 1; k1 >= 0; k1--)
            {
                for (int r1 = k1 - 1; r1 >= 0; r1--)
                {
                    double j2 = a[r1][k1];
                    for (int c1 = 0; c1 < nrows + ncolsrhs; c1++)
                    {
                        a[r1][c1] -= j2 * a[k1][c1];
                    }
                }
            }

            // The augmented columns now hold the solution; they overwrite rhs in place, which is
            // how the result reaches the caller.
            for (int i = 0; i < nrows; i++)
            {
                for (int j = 0; j < ncolsrhs; j++)
                {
                    rhs[i][j] = a[i][j + nrows];
                }
            }

            // Rows are released explicitly; the method keeps no reference to them after returning.
            for (int i = 0; i < nrows; ++i)
            {
                a[i] = null;
            }
            a = null;
        }

        /// <summary>
        /// Fits the polynomial of degree countDelta-1 that passes exactly through every (delta[i],
        /// sigma[i]) point and evaluates it at targetDelta. Returns 0 when the two counts differ.
        /// Example: delta {0,1}, sigma {10,12} gives coefficients 10 and 2, so targetDelta 0.5
        /// yields 10 + 2*0.5 = 11.
        /// </summary>
        public double getVolFromDeltaUsingPolynomialMethod(double[] delta, double[] sigma, int countDelta, int countSigma, double targetDelta)
        {
            if (countDelta != countSigma) return 0;

            int i;

            // rhs gets countDelta columns, but gjelim is called with one right-hand column, so
            // only column 0 is ever filled or read.
            double[][] lhs = new double[countDelta][];
            double[][] rhs = new double[countDelta][];
            for (i = 0; i < countDelta; ++i)
            {
                lhs[i] = new double[countDelta];
                rhs[i] = new double[countDelta];
            }

            int ni, nj;
            int countRow = countDelta;
            int countCol = countDelta;



            for (ni = 0; ni < countDelta; ni++)
            {
                for (nj = 0; nj < countDelta; nj++)
                {
                    lhs[ni][nj] = 0.0;
                    rhs[ni][nj] = 0.0;
                }
            }

            // Row ni is [1, d, d^2, ...] for d = delta[ni]; Math.Pow(0, 0) returns 1, so a delta
            // of 0 still gives a constant term. Two equal deltas make two rows identical and the
            // system singular.
            for (ni = 0; ni < countDelta; ni++)
            {
                for (nj = 0; nj < countDelta; nj++)
                {
                    lhs[ni][nj] = System.Math.Pow(delta[ni], nj);

                }
                rhs[ni][0] = sigma[ni];
            }

            // After this call rhs[i][0] holds the coefficient of delta^i.
            gjelim(lhs, rhs, countDelta, 1);

            double[] matrixABC = new double[countDelta];
            double[] matrixDeltaNP = new double[countDelta];
            // Powers of targetDelta are built in the same order as the coefficients so the sum
            // below pairs them term by term.
            for (i = 0; i < countDelta; i++)
            {
                matrixABC[i] = rhs[i][0];
                matrixDeltaNP[i] = System.Math.Pow(targetDelta, i);
            }

            // Plain sum of coefficient times power; for larger counts the high powers of
            // targetDelta can dominate if targetDelta is far from 1.
            double result = 0;
            for (i = 0; i < countDelta; ++i)
            {
                result += matrixABC[i] * matrixDeltaNP[i];
            } //result is the vol now

            matrixABC = null;
            matrixDeltaNP = null;

            return result;
        }

        /// <summary>
        /// Standard normal density exp(-x^2/2)/sqrt(2*pi) with a truncated pi; ND(0) is about
        /// 0.39894.
        /// </summary>
        public static double ND(double x)
        {
            double CPI = 3.14159265358979;
            double ksai = ((1 / (System.Math.Sqrt(2 * CPI))) * System.Math.Exp(-0.5 * x * x));
            return ksai;
        }

        /// <summary>
        /// Cumulative standard normal computed from z = |x|: it first gets the tail probability
        /// beyond z, then returns that tail for x &lt;= 0 and one minus it for x &gt; 0, using the
        /// symmetry of the distribution.
        /// </summary>
        public double CND_Check(double x)
        {
            double cnd;
            double z = System.Math.Abs(x);
            double t, t1, t2, e;
            // Beyond 37 the tail is taken as exactly 0, so x = 40 returns 1 and x = -40 returns 0.
            if (z > 37.0)
            {
                cnd = 0.0;
            }
            else
            {
                // Shared Gaussian factor used by both approximation branches below.
                e = System.Math.Exp(-1.0 * System.Math.Pow(z, 2.0) / 2.0);
                // Small and moderate z use a ratio of two polynomials in z evaluated by Horner's
                // rule; larger z switch to the continued fraction in the else branch.
                if (z < 7.07106781186547)
                {
                    t1 = (0.0352624965998911 * z) + 0.700383064443688;
                    t1 = t1 * z + 6.37396220353165;
                    t1 = t1 * z + 33.912866078383;
                    t1 = t1 * z + 112.079291497871;
                    t1 = t1 * z + 221.213596169931;
                    t1 = t1 * z + 220.206867912376;

                    t2 = (0.0883883476483184 * z) + 1.75566716318264;
                    t2 = t2 * z + 16.064177579207;
                    t2 = t2 * z + 86.7807322029461;
                    t2 = t2 * z + 296.564248779674;
                    t2 = t2 * z + 637.333633378831;
                    t2 = t2 * z + 793.826512519948;
                    t2 = t2 * z + 440.413735824752;
                    // At x = 0, e is 1 and the ratio is 220.206867912376 / 440.413735824752 = 0.5
                    // exactly, which the x > 0 test then leaves unchanged.
                    cnd = (e * t1) / t2;
                }
                else
                {
                    // Continued fraction evaluated from the innermost term outward; each line
                    // wraps the previous value as z + k / t.
                    t = z + 0.65;
                    t = z + 4.0 / t;
                    t = z + 3.0 / t;
                    t = z + 2.0 / t;
                    t = z + 1.0 / t;
                    cnd = e / (t * 2.506628274631);
                }
            }
            // Strictly greater than zero, so x = 0 keeps the branch value of 0.5.
            if (x > 0.0)
            {
                cnd = 1.0 - cnd;
            }

            return cnd;
        }


        /// <summary>
        /// Cumulative standard normal by a five-term polynomial in 1/(1 + 0.2316419*z) times the
        /// density at z = |x|; the local variable shadows the method name inside the body. At x = 0
        /// the coefficients sum to 1.253314136, times about 0.39894 gives about 0.5.
        /// </summary>
        public double CND(double x) //2. First Method
        {
            double CND;
            double p = 0.31938153;
            double q = -0.356563782;
            double r = 1.781477937;
            double s = -1.821255978;
            double t = 1.330274429;
            double z = System.Math.Abs(x);
            // yy lies in (0, 1] for every z, so its higher powers shrink and the series stays
            // bounded.
            double yy = 1 / (1 + 0.2316419 * z);

            // This gives the probability below z = |x|, always at least 0.5.
            CND = 1 - 1 / System.Math.Sqrt(6.2831853) * System.Math.Exp((-1) * System.Math.Pow(z, 2) / 2) * (p * yy + q * System.Math.Pow(yy, 2) + r * System.Math.Pow(yy, 3) + s * System.Math.Pow(yy, 4) + t * System.Math.Pow(yy, 5));
            // Negative inputs are mirrored, since the probability below -z equals one minus the
            // probability below z.
            if (x < 0)
                CND = 1 - CND;

            return CND;
        }

        /// <summary>
        /// Same formula and coefficient order as CND, with p and q holding each other's values
        /// under swapped names, so both methods return the same numbers for the same x.
        /// </summary>
        public double CND_2T(double x)
        {
            double result;
            double q = 0.31938153;
            double p = -0.356563782;
            double _r = 1.781477937;
            double s = -1.821255978;
            double t = 1.330274429;
            double z = System.Math.Abs(x); ;
            double y = 1.0 / (1.0 + 0.2316419 * z);
            result = 1 - 1 / System.Math.Sqrt(6.2831853) * System.Math.Exp(-1.0 * System.Math.Pow(z, 2.0) / 2.0) * (q * y + p * System.Math.Pow(y, 2.0) +
                       _r * System.Math.Pow(y, 3.0) + s * System.Math.Pow(y, 4.0) + t * System.Math.Pow(y, 5.0));
            if (x < 0)
                result = 1 - result;

            return result;

        }

        /// <summary>
        /// Inverse cumulative normal: turns a probability u into the z with that probability below
        /// it. Near the middle it uses a rational function of u - 0.5; in the tails it uses a
        /// polynomial in log(-log(tail probability)). u = 0.5 returns 0.
        /// </summary>
        public double INVCND(double u) //5.
        {
            double[] A = new double[] { 2.50662823884, -18.61500062529, 41.39119773534, -25.44106049637 };
            double[] B = new double[] { -8.4735109309, 23.08336743743, -21.06224101826, 3.13082909833 };
            double[] C = new double[] { 0.3374754822726147, 0.9761690190917186, 0.1607979714918209, 0.0276438810333863, 0.0038405729373609, 0.0003951896511919, 0.0000321767881768, 0.0000002888167364, 0.0000003960315187 };
            double y = u - 0.5;
            double x;
            // Central region covers u from 0.08 to 0.92 exclusive; y itself is odd-symmetric, so
            // the result carries the sign of y directly.
            if (System.Math.Abs(y) < 0.42)
            {
                x = y * y;
                x = y * (((A[3] * x + A[2]) * x + A[1]) * x + A[0]) / ((((B[3] * x + B[2]) * x + B[1]) * x + B[0]) * x + 1);
                return x;
            }
            // Tail branch works on the smaller of u and 1 - u, so the log-log polynomial always
            // sees a probability below 0.5 and gives a positive magnitude.
            x = u;
            if (y > 0)
                x = 1 - u;

            // For a tail probability of 0.01 this is log(4.605), about 1.527. A u of exactly 0 or
            // 1 makes Math.Log(0) return negative infinity, so the result is infinite.
            x = System.Math.Log(-(System.Math.Log(x)));

            x = C[0] + x * (C[1] + x * (C[2] + x * (C[3] + x * (C[4] + x * (C[5] + x * (C[6] + x * (C[7] + x * C[8])))))));
            // The sign is restored afterwards: lower-tail inputs (u < 0.5) return a negative z.
            if (y < 0)
                x = -x;

            return x;
        }

        /// <summary>
        /// Inverse cumulative normal by three rational approximations chosen by where p falls: a
        /// lower tail, a central band and an upper tail that mirrors the lower one. p outside [0,
        /// 1] returns 0.
        /// </summary>
        public double NormSInv(double p) //6.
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
            // Band edges: p below 0.02425 or above 0.97575 uses the tail formulas; both edges
            // themselves belong to the central band.
            double p_low = 0.02425;
            double p_high = 1 - p_low;
            double z;
            double q;
            double r;

            // Values outside the range return 0, the same as p = 0.5, so callers cannot tell them
            // apart by the result.
            if ((p < 0) || (p > 1))
            {
                return 0;
            }
            else if (p < p_low)
            {
                // Lower tail works in q = sqrt(-2 ln p); the ratio is negative there. p = 0 passes
                // the range check, and Math.Log(0) then makes numerator and denominator infinite,
                // giving NaN.
                q = System.Math.Sqrt((-2) * System.Math.Log(p));
                z = (((((c1 * q + c2) * q + c3) * q + c4) * q + c5) * q + c6) / ((((d1 * q + d2) * q + d3) * q + d4) * q + 1);
            }
            else if ((p <= p_high) && (p >= p_low))
            {
                // Central band is a ratio in r = (p - 0.5)^2 multiplied by q, so p = 0.5 gives
                // exactly 0 and the result is odd around 0.5.
                q = p - 0.5;
                r = q * q;
                z = (((((a1 * r + a2) * r + a3) * r + a4) * r + a5) * r + a6) * q / (((((b1 * r + b2) * r + b3) * r + b4) * r + b5) * r + 1);
            }
            else
            {
                // Upper tail reuses the lower-tail coefficients on 1 - p with the sign flipped,
                // giving positive z; p = 1 leads to Math.Log(0) and NaN here as well.
                q = System.Math.Sqrt((-2) * System.Math.Log(1 - p));
                z = -(((((c1 * q + c2) * q + c3) * q + c4) * q + c5) * q + c6) / ((((d1 * q + d2) * q + d3) * q + d4) * q + 1);
            }
            return z;
        }

        /// <summary>
        /// Interpolates bid and ask rates and bid and ask swap points at tenor T_days, derives the
        /// other currency's implied rate from them, and writes bid/ask pairs into IR1 and IR2 in an
        /// order set by CPFlag, BSFlag and the currency positions. Returns 1 when it finishes and
        /// -1 for an unknown InterpolationMethod. Any exception inside is rethrown wrapped in
        /// PelroRioServiceException.
        /// </summary>
        public double calculateIRUsingSwapPointsInterpolation_New(double[] Quoted_USD_ir_Days, double[] bid_USD_ir_Quoted, double[] ask_USD_ir_Quoted, int USD_UBOUND,
            double T_days, double[] alt_Quoted_Days, double[] bid_alt_Swap_Points_Quoted, double[] ask_alt_Swap_Points_Quoted, int Left_UBOUND, double DecimalRate,
            double ALTCcy_Basis, int USDPosition, double originalUSDPosition, int whichIRNeeded, string InterpolationMethod, double bid_Spot, double mid_Spot,
            double ask_Spot, int IR_Day_Count, string CPFlag, string BSFlag, int CcyCount, ref double[] IR1, ref double[] IR2, Boolean flagTN_ON)
        {
            // Write index into IR1 and IR2; each pass fills slots temp and temp + 1, so both
            // arrays need at least 2 * IR_Day_Count entries.
            int temp = 0;
            // Fixed success value; the only other return value is -1 for an unknown interpolation
            // method.
            double _result = 1;

            double bid_ir_Interpolated = 0.00;
            double ask_ir_Interpolated = 0.00;

            double bid_Swap_Points_Interpolated = 0.00;
            double ask_Swap_Points_Interpolated = 0.00;
            // Nothing inside the loop depends on j, and T_days stays fixed, so each pass repeats
            // the same values in the next pair of slots.
            for (int j = 0; j < IR_Day_Count; j++)
            {


                try
                {



                    // Method names are compared ignoring case, so "linear" and "CubicSpline" are
                    // both accepted.
                    if (String.Compare(InterpolationMethod, "LINEAR", true) == 0)
                    {
                        bid_ir_Interpolated = objNumericalFunctions.Linear_Interpolation(Quoted_USD_ir_Days, bid_USD_ir_Quoted, USD_UBOUND, USD_UBOUND, T_days);
                        ask_ir_Interpolated = objNumericalFunctions.Linear_Interpolation(Quoted_USD_ir_Days, ask_USD_ir_Quoted, USD_UBOUND, USD_UBOUND, T_days);


                        bid_Swap_Points_Interpolated = objNumericalFunctions.Linear_Interpolation(alt_Quoted_Days, bid_alt_Swap_Points_Quoted, Left_UBOUND, Left_UBOUND, T_days);
                        ask_Swap_Points_Interpolated = objNumericalFunctions.Linear_Interpolation(alt_Quoted_Days, ask_alt_Swap_Points_Quoted, Left_UBOUND, Left_UBOUND, T_days);
                    }
                    else if (String.Compare(InterpolationMethod, "CUBICSPLINE", true) == 0)
                    {
                        bid_ir_Interpolated = objNumericalFunctions.CubicSpline(Quoted_USD_ir_Days, bid_USD_ir_Quoted, USD_UBOUND, T_days);
                        ask_ir_Interpolated = objNumericalFunctions.CubicSpline(Quoted_USD_ir_Days, ask_USD_ir_Quoted, USD_UBOUND, T_days);

                        bid_Swap_Points_Interpolated = objNumericalFunctions.CubicSpline(alt_Quoted_Days, bid_alt_Swap_Points_Quoted, Left_UBOUND, T_days);
                        ask_Swap_Points_Interpolated = objNumericalFunctions.CubicSpline(alt_Quoted_Days, ask_alt_Swap_Points_Quoted, Left_UBOUND, T_days);

                    }
                    else
                    {
                        // The log line depends on Debug_ini, but the -1 return happens either way.
                        if (Debug_ini)
                        {
                            oLogger.LogInformationMessage("FUNCTION NAME: calculateIRUsingSwapPointsInterpolation_New ::INFORMATION: INVALID INTERPOLATION METHOD.");
                        }
                        return -1;
                    }

                    // NaN results are only logged; processing continues and NaN values can still
                    // flow into the outputs.
                    if (double.IsNaN(bid_ir_Interpolated) || double.IsNaN(ask_ir_Interpolated))
                    {
                        oLogger.LogInformationMessage("FUNCTION NAME: calculateIRUsingSwapPointsInterpolation_New :: For USD IRs :: INFORMATION: INVALID INTERPOLATION METHOD.Kindly check the DB");
                        oLogger.LogInformationMessage("Tenor :" + T_days.ToString());
                    }

                    if (double.IsNaN(bid_Swap_Points_Interpolated) || double.IsNaN(ask_Swap_Points_Interpolated))
                    {
                        oLogger.LogInformationMessage("FUNCTION NAME: calculateIRUsingSwapPointsInterpolation_New :: FOR Swap Points :: INFORMATION: INVALID INTERPOLATION METHOD.Kindly check the DB");
                        oLogger.LogInformationMessage("Tenor :" + T_days.ToString());
                    }




                    //Considering bid_CCy
                    double bid_Cumm_Swap_Return = 0;
                    double ask_Cumm_Swap_Return = 0;
                    // Implied rate = (quoted rate * T/365 + ln(forward/spot)) / (T/365), with
                    // forward = spot + points / 10^DecimalRate; T_days is a double, so there is no
                    // integer division. A T_days of 0 makes the divisor 0 and the results
                    // non-finite.
                    if (USDPosition == 1 && originalUSDPosition == 1)//position 1 is USD;Position1 is POsition of CP Currency
                    {
                        if (flagTN_ON)
                        {
                            // With flagTN_ON the log term is ln(1 + points / 10^DecimalRate /
                            // spot), taking points and spot from the same side rather than pairing
                            // a bid forward with an ask spot.
                            bid_Cumm_Swap_Return = (ask_ir_Interpolated / 100 * T_days / 365 + System.Math.Log(1 + ((ask_Swap_Points_Interpolated / System.Math.Pow(10, DecimalRate)) / ask_Spot))) / (T_days / 365);
                            ask_Cumm_Swap_Return = (bid_ir_Interpolated / 100 * T_days / 365 + System.Math.Log(1 + ((bid_Swap_Points_Interpolated / System.Math.Pow(10, DecimalRate)) / bid_Spot))) / (T_days / 365);
                        }
                        else
                        {
                            // Example: ask rate 5, T_days 365, bid points 100, DecimalRate 4, both
                            // spots 1.25: (0.05 + ln(1.26/1.25)) / 1 = 0.057968, stored below as
                            // 5.7968.
                            bid_Cumm_Swap_Return = (ask_ir_Interpolated / 100 * T_days / 365 + System.Math.Log((bid_Spot + (bid_Swap_Points_Interpolated / System.Math.Pow(10, DecimalRate))) / ask_Spot)) / (T_days / 365);
                            ask_Cumm_Swap_Return = (bid_ir_Interpolated / 100 * T_days / 365 + System.Math.Log((ask_Spot + (ask_Swap_Points_Interpolated / System.Math.Pow(10, DecimalRate))) / bid_Spot)) / (T_days / 365);
                        }

                        // Only when CcyCount is 0 are the raw interpolated rates also written,
                        // here into IR1 because the currency in position 1 is USD.
                        if (CcyCount == 0)
                        {
                            // This comparison ignores case and accepts five flag codes; the later
                            // CPFlag and BSFlag tests use == and match only exact "CALL" and
                            // "BUY".
                            if (String.Compare(CPFlag, "CALL", true) == 0 || String.Compare(CPFlag, "OT1C", true) == 0 || String.Compare(CPFlag, "OT2C", true) == 0 || String.Compare(CPFlag, "UAIC", true) == 0 || String.Compare(CPFlag, "DAOC", true) == 0)
                            {
                                if (String.Compare(BSFlag, "BUY", true) == 0)
                                {
                                    IR1[temp] = ask_ir_Interpolated;
                                    IR1[temp + 1] = bid_ir_Interpolated;
                                }
                                else
                                {
                                    IR1[temp] = bid_ir_Interpolated;
                                    IR1[temp + 1] = ask_ir_Interpolated;
                                }
                            }
                            else
                            {
                                if (String.Compare(BSFlag, "BUY", true) == 0)
                                {
                                    IR1[temp] = bid_ir_Interpolated;
                                    IR1[temp + 1] = ask_ir_Interpolated;
                                }
                                else
                                {
                                    IR1[temp] = ask_ir_Interpolated;
                                    IR1[temp + 1] = bid_ir_Interpolated;
                                }
                            }
                        }

                        // Derived rates are scaled by 100 back to the percent units of the quoted
                        // rates before they go into IR2.
                        if (CPFlag == "CALL")
                        {
                            if (BSFlag == "BUY")
                            {
                                IR2[temp] = bid_Cumm_Swap_Return * 100;
                                IR2[temp + 1] = ask_Cumm_Swap_Return * 100;
                            }
                            else
                            {
                                IR2[temp] = ask_Cumm_Swap_Return * 100;
                                IR2[temp + 1] = bid_Cumm_Swap_Return * 100;
                            }
                        }
                        else
                        {
                            if (BSFlag == "BUY")
                            {
                                IR2[temp] = ask_Cumm_Swap_Return * 100;
                                IR2[temp + 1] = bid_Cumm_Swap_Return * 100;
                            }
                            else
                            {
                                IR2[temp] = bid_Cumm_Swap_Return * 100;
                                IR2[temp + 1] = ask_Cumm_Swap_Return * 100;
                            }
                        }
                    }
                    else if (USDPosition == 2 && originalUSDPosition == 2)//position 2 is USD;Position1 is USD
                    {
                        if (flagTN_ON)
                        {
                            // Position 2 subtracts the log term instead of adding it; with the
                            // numbers from the position-1 example this gives 0.05 - 0.007968 =
                            // 0.042032, stored as 4.2032.
                            ask_Cumm_Swap_Return = (bid_ir_Interpolated / 100 * T_days / 365 - System.Math.Log(1 + ((ask_Swap_Points_Interpolated / System.Math.Pow(10, DecimalRate)) / ask_Spot))) / (T_days / 365);
                            bid_Cumm_Swap_Return = (ask_ir_Interpolated / 100 * T_days / 365 - System.Math.Log(1 + ((bid_Swap_Points_Interpolated / System.Math.Pow(10, DecimalRate)) / bid_Spot))) / (T_days / 365);
                        }
                        else
                        {
                            // Here the ask result pairs the bid rate with bid points over the ask
                            // spot, and the bid result pairs the ask rate with ask points over the
                            // bid spot.
                            ask_Cumm_Swap_Return = (bid_ir_Interpolated / 100 * T_days / 365 - System.Math.Log((bid_Spot + (bid_Swap_Points_Interpolated / System.Math.Pow(10, DecimalRate))) / ask_Spot)) / (T_days / 365);
                            bid_Cumm_Swap_Return = (ask_ir_Interpolated / 100 * T_days / 365 - System.Math.Log((ask_Spot + (ask_Swap_Points_Interpolated / System.Math.Pow(10, DecimalRate))) / bid_Spot)) / (T_days / 365);
                        }

                        // Roles swap compared with position 1: the raw USD rates go into IR2 and
                        // the derived rates into IR1.
                        if (CcyCount == 0)
                        {
                            if (CPFlag == "CALL")
                            {
                                if (BSFlag == "BUY")
                                {
                                    IR2[temp] = bid_ir_Interpolated;
                                    IR2[temp + 1] = ask_ir_Interpolated;
                                }
                                else
                                {
                                    IR2[temp] = ask_ir_Interpolated;
                                    IR2[temp + 1] = bid_ir_Interpolated;
                                }
                            }
                            else
                            {
                                if (BSFlag == "BUY")
                                {
                                    IR2[temp] = ask_ir_Interpolated;
                                    IR2[temp + 1] = bid_ir_Interpolated;
                                }
                                else
                                {
                                    IR2[temp] = bid_ir_Interpolated;
                                    IR2[temp + 1] = ask_ir_Interpolated;
                                }
                            }
                        }

                        // Order per flag combination is the reverse of what position 1 wrote into
                        // IR2, so the same trade direction picks the opposite side first.
                        if (CPFlag == "CALL")
                        {
                            if (BSFlag == "BUY")
                            {
                                IR1[temp] = ask_Cumm_Swap_Return * 100;
                                IR1[temp + 1] = bid_Cumm_Swap_Return * 100;
                            }
                            else
                            {
                                IR1[temp] = bid_Cumm_Swap_Return * 100;
                                IR1[temp + 1] = ask_Cumm_Swap_Return * 100;
                            }
                        }
                        else
                        {
                            if (BSFlag == "BUY")
                            {
                                IR1[temp] = bid_Cumm_Swap_Return * 100;
                                IR1[temp + 1] = ask_Cumm_Swap_Return * 100;
                            }
                            else
                            {
                                IR1[temp] = ask_Cumm_Swap_Return * 100;
                                IR1[temp + 1] = bid_Cumm_Swap_Return * 100;
                            }
                        }
                    }
                    else if (originalUSDPosition == 0)// this is for Cross Cur, where position1 is cross curr 
                    {
                        // A cross currency uses the additive formula when USDPosition is 1; any
                        // other value goes to the subtractive formula in the else branch. No raw
                        // rates are written in this branch, whatever CcyCount is.
                        if (USDPosition == 1)
                        {
                            if (flagTN_ON)
                            {
                                bid_Cumm_Swap_Return = (ask_ir_Interpolated / 100 * T_days / 365 + System.Math.Log(1 + ((ask_Swap_Points_Interpolated / System.Math.Pow(10, DecimalRate)) / ask_Spot))) / (T_days / 365);
                                ask_Cumm_Swap_Return = (bid_ir_Interpolated / 100 * T_days / 365 + System.Math.Log(1 + ((bid_Swap_Points_Interpolated / System.Math.Pow(10, DecimalRate)) / bid_Spot))) / (T_days / 365);
                            }
                            else
                            {
                                bid_Cumm_Swap_Return = (ask_ir_Interpolated / 100 * T_days / 365 + (Math.Log((bid_Spot + (bid_Swap_Points_Interpolated / System.Math.Pow(10, DecimalRate))) / ask_Spot))) / (T_days / 365);
                                ask_Cumm_Swap_Return = (bid_ir_Interpolated / 100 * T_days / 365 + (Math.Log((ask_Spot + (ask_Swap_Points_Interpolated / System.Math.Pow(10, DecimalRate))) / bid_Spot))) / (T_days / 365);
                            }


                            if (CPFlag == "CALL")
                            {
                                if (BSFlag == "BUY")
                                {


                                    // whichIRNeeded of 1 fills IR1; any other value fills IR2, so
                                    // one call writes only one of the two arrays.
                                    if (whichIRNeeded == 1)
                                    {
                                        IR1[temp] = ask_Cumm_Swap_Return * 100;
                                        IR1[temp + 1] = bid_Cumm_Swap_Return * 100;
                                    }
                                    else
                                    {
                                        IR2[temp] = bid_Cumm_Swap_Return * 100;
                                        IR2[temp + 1] = ask_Cumm_Swap_Return * 100;
                                    }

                                }
                                else
                                {


                                    if (whichIRNeeded == 1)
                                    {
                                        IR1[temp] = bid_Cumm_Swap_Return * 100;
                                        IR1[temp + 1] = ask_Cumm_Swap_Return * 100;
                                    }
                                    else
                                    {
                                        IR2[temp] = ask_Cumm_Swap_Return * 100;
                                        IR2[temp + 1] = bid_Cumm_Swap_Return * 100;
                                    }

                                }

                            }
                            else
                            {
                                if (BSFlag == "BUY")
                                {
                                    if (whichIRNeeded == 1)
                                    {
                                        IR1[temp] = bid_Cumm_Swap_Return * 100;
                                        IR1[temp + 1] = ask_Cumm_Swap_Return * 100;


                                    }
                                    else
                                    {
                                        IR2[temp] = ask_Cumm_Swap_Return * 100;
                                        IR2[temp + 1] = bid_Cumm_Swap_Return * 100;
                                    }

                                }
                                else
                                {

                                    if (whichIRNeeded == 1)
                                    {
                                        IR1[temp] = ask_Cumm_Swap_Return * 100;
                                        IR1[temp + 1] = bid_Cumm_Swap_Return * 100;
                                    }
                                    else
                                    {
                                        IR2[temp] = bid_Cumm_Swap_Return * 100;
                                        IR2[temp + 1] = ask_Cumm_Swap_Return * 100;
                                    }

                                }

                            }




                        }
                        else
                        {

                            // Same formulas as the position-2 branch above.
                            if (flagTN_ON)
                            {
                                ask_Cumm_Swap_Return = (bid_ir_Interpolated / 100 * T_days / 365 - System.Math.Log(1 + ((ask_Swap_Points_Interpolated / System.Math.Pow(10, DecimalRate)) / ask_Spot)))
                                    / (T_days / 365);
                                bid_Cumm_Swap_Return = (ask_ir_Interpolated / 100 * T_days / 365 - System.Math.Log(1 + ((bid_Swap_Points_Interpolated / System.Math.Pow(10, DecimalRate)) / bid_Spot))) / (T_days / 365);

                            }
                            else
                            {
                                ask_Cumm_Swap_Return = (bid_ir_Interpolated / 100 * T_days / 365 - System.Math.Log((bid_Spot + (bid_Swap_Points_Interpolated / System.Math.Pow(10, DecimalRate))) / ask_Spot))
                                    / (T_days / 365);
                                bid_Cumm_Swap_Return = (ask_ir_Interpolated / 100 * T_days / 365 - System.Math.Log((ask_Spot + (ask_Swap_Points_Interpolated / System.Math.Pow(10, DecimalRate))) / bid_Spot)) / (T_days / 365);
                            }


                            // The ordering of ask and bid follows the same flag pattern as in the
                            // USDPosition 1 cross case.
                            if (CPFlag == "CALL")
                            {
                                if (BSFlag == "BUY")
                                {
                                    if (whichIRNeeded == 1)
                                    {
                                        IR1[temp] = ask_Cumm_Swap_Return * 100;
                                        IR1[temp + 1] = bid_Cumm_Swap_Return * 100;


                                    }
                                    else
                                    {
                                        IR2[temp] = bid_Cumm_Swap_Return * 100;
                                        IR2[temp + 1] = ask_Cumm_Swap_Return * 100;
                                    }

                                }
                                else
                                {

                                    if (whichIRNeeded == 1)
                                    {
                                        IR1[temp] = bid_Cumm_Swap_Return * 100;
                                        IR1[temp + 1] = ask_Cumm_Swap_Return * 100;
                                    }
                                    else
                                    {
                                        IR2[temp] = ask_Cumm_Swap_Return * 100;
                                        IR2[temp + 1] = bid_Cumm_Swap_Return * 100;
                                    }

                                }

                            }
                            else
                            {
                                if (BSFlag == "BUY")
                                {
                                    if (whichIRNeeded == 1)
                                    {
                                        IR1[temp] = bid_Cumm_Swap_Return * 100;
                                        IR1[temp + 1] = ask_Cumm_Swap_Return * 100;
                                    }
                                    else
                                    {
                                        IR2[temp] = ask_Cumm_Swap_Return * 100;
                                        IR2[temp + 1] = bid_Cumm_Swap_Return * 100;
                                    }

                                }
                                else
                                {

                                    if (whichIRNeeded == 1)
                                    {
                                        IR1[temp] = ask_Cumm_Swap_Return * 100;
                                        IR1[temp + 1] = bid_Cumm_Swap_Return * 100;
                                    }
                                    else
                                    {
                                        IR2[temp] = bid_Cumm_Swap_Return * 100;
                                        IR2[temp + 1] = ask_Cumm_Swap_Return * 100;
                                    }

                                }

                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The original exception is passed to the wrapper, and the loop stops at the
                    // first failing pass.
                    PelroRioServiceException tradelibException = new PelroRioServiceException(ex);
                    throw tradelibException;

                }
                // Advances past the pair just written; when the positions match none of the
                // branches above, those two slots are skipped without being written.
                temp = temp + 2;
            }
            // Returns the fixed success value; the results reach the caller through IR1 and IR2.
            return _result;

        }
    } // end of class DB_Provider

}
