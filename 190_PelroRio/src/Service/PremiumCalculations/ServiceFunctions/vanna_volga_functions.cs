/*
 * Prices FX options with constant-volatility closed forms and adds a vanna-volga smile adjustment
 * on top. CalculateBSPremium picks a formula from an option-type string: vanilla, single-barrier,
 * KIKO, double-barrier, OT/NT or DOT/DNT. premium sums CalculateBSPremium over ';'-separated legs.
 * Greeks are central finite differences of premium, and VVprice and VVprice1 combine them with
 * vanilla prices at 25-delta strikes and a touch-based weight or survival factor to add a smile
 * cost. Curve interpolators, two normal-CDF approximations, an inverse, and a Monte Carlo pricer
 * whose generator state is passed by ref complete the set, and the class keeps no fields.
 */
using System;


namespace PelroRio.Service.PremiumCalculations.ServiceFunctions
{
    /// <summary>
    /// Has no fields, so every result depends only on the arguments; the methods call one another
    /// on the same instance.
    /// </summary>
    public class vanna_volga_functions
    {
        public vanna_volga_functions()
        {

        }


        /// <summary>
        /// Evaluates a natural cubic spline through the (period, rate) pillars at x. A forward
        /// sweep and a back substitution solve for the second derivative at each pillar. The
        /// pillars are then re-indexed from 1 for an interval search, and the result blends the two
        /// bracketing rates with cubic curvature terms. Periods must be strictly increasing.
        /// </summary>
        public double spline(int[] periodcolArray, double[] ratecolArray, int size, double x, double fixing)
        {
            // The 1000-slot buffers cap size at 999, because the 1-based copy below writes
            // yy[size] and the back substitution reads omiga[size].
            double[] a = new double[1000];
            double[] b = new double[1000];
            int n;
            double[] h;
            double[] omiga;
            int m;
            double ti;
            double miu;
            double wi;
            double a0;
            int i, j, k;
            double h1;
            double t1, t2;

            // Flat extrapolation at both ends. Equality with an end period also takes this path,
            // so the spline itself only runs for x strictly inside the grid.
            if (x >= periodcolArray[size - 1])
            {
                return ratecolArray[size - 1];

            }
            else if (x <= periodcolArray[0])
            {
                return ratecolArray[0];

            }
            else
            {

                for (i = 0; i < size; i++)
                {
                    a[i] = periodcolArray[i];
                }

                for (i = 0; i < size; i++)
                {
                    b[i] = ratecolArray[i];
                }

                n = size;
                double[] yy = new double[1000];
                double[] xx = new double[1000];

                // From here on, yy holds the periods (abscissae) and xx the rates (ordinates); the
                // sweep reads them in those roles.
                for (i = 0; i < size; i++)
                {
                    yy[i] = a[i];
                }

                for (i = 0; i < size; i++)
                {
                    xx[i] = b[i];
                }


                h = new double[1000];
                omiga = new double[1000];

                m = n;
                // omiga holds the elimination multipliers during the forward sweep and the second
                // derivatives after back substitution; its zero first entry makes the left end
                // natural (zero curvature).
                omiga[0] = 0;
                h[0] = 0;
                ti = 0;
                miu = 0;



                // Forward sweep of the tridiagonal spline system. ti is the left interval's share
                // of the two-interval span. h[i] first takes the change in slope between
                // neighbouring intervals and is then scaled and eliminated in place. A repeated
                // period divides by zero and yields infinity or NaN rather than an exception.
                for (i = 1; i <= m - 2; i++)
                {

                    ti = (yy[i] - yy[i - 1]) / (yy[i + 1] - yy[i - 1]);
                    miu = ti * omiga[i - 1] + 2;
                    omiga[i] = (ti - 1) / miu;
                    h[i] = (xx[i + 1] - xx[i]) / (yy[i + 1] - yy[i]) - (xx[i] - xx[i - 1]) / (yy[i] - yy[i - 1]);
                    h[i] = ((6 * h[i]) / (yy[i + 1] - yy[i - 1]) - ti * h[i - 1]) / miu;
                }
                // wi and a0 are both 0, so omiga[m] becomes 0 and fixes a natural right end. The
                // sweep never writes omiga[m-1] or h[m-1], so the back substitution also leaves
                // omiga[m-1] at 0.
                wi = 0;
                a0 = 0;
                a0 = (a0 - wi * h[m - 1]) / (wi * omiga[m - 1] + 1);
                omiga[m] = a0;

                // Back substitution turns omiga into second derivatives. Example: periods {30, 60,
                // 90} and rates {1, 2, 4} make the sweep give omiga[1] = -0.25 and h[1] = 1/600,
                // and this loop then yields second derivatives {0, 1/600, 0}.
                for (k = m - 1; k >= 0; k--)
                {
                    omiga[k] = omiga[k] * omiga[k + 1] + h[k];

                }

                // Moves the periods to 1-based slots so the search can start with kk = 1. Rates
                // and second derivatives stay 0-based, which is why the return reads xx and omiga
                // at kk-1 and s-1.
                yy[0] = 0;
                for (j = 1; j <= size; j++)
                {
                    yy[j] = a[j - 1];
                }

                int jj, kk, s;
                jj = 0;
                kk = 1;
                s = m;
                // While kk is still 1, jj is always s - 1, so the loop walks s down from m until
                // yy[s-1] <= x. It then sets kk to s - 1, which makes jj 1 and ends the loop with
                // yy[kk] <= x < yy[s]. Example with 1-based periods {30, 60, 90} and x = 45: jj =
                // 2 and yy[2] = 60 > 45, so s = 2; jj becomes 1 and the loop stops with kk = 1.
                do
                {
                    jj = s - kk;
                    if (yy[jj] > x)
                    {

                        s = jj;
                    }
                    else
                    {
                        kk = jj;
                    }
                    jj = s - kk;
                }
                while (jj > 1);


                // h1 is the width of the bracketing interval; t1 and t2 are the linear weights of
                // its left and right pillars and sum to 1.
                h1 = yy[s] - yy[kk];
                t1 = (yy[s] - x) / h1;
                t2 = (x - yy[kk]) / h1;


                // Linear blend plus the cubic correction from the two second derivatives.
                // Continuing the example: h1 = 30 and t1 = t2 = 0.5, so the result is 0.5*1 +
                // 0.5*2 + (-0.375)*(1/600)*900/6 = 1.5 - 0.09375 = 1.40625.
                return t1 * xx[kk - 1] + t2 * xx[s - 1] + (((Math.Pow(t1, 3) - t1) * omiga[kk - 1] + (Math.Pow(t2, 3) - t2) * omiga[s - 1]) * Math.Pow(h1, 2) / 6);
            }
        }

        /// <summary>
        /// Evaluates a natural cubic spline through the first nx points (x[i], y[i]) at xval. A
        /// forward elimination and back substitution give the quadratic coefficients, from which
        /// the linear and cubic coefficients of each interval follow. The polynomial of the
        /// interval found by GetLeft_Index is then evaluated. x must be strictly increasing.
        /// </summary>
        public double CubicSpline(double[] x, double[] y, int nx, double xval)
        {

            try
            {
                // Flat outside the knots. The tests are strict, so an xval equal to an end knot
                // goes through the spline.
                if (xval < x[0])
                {
                    return y[0];
                }

                if (xval > x[nx - 1])
                {
                    return y[nx - 1];
                }

                int N = nx - 1;
                int i;
                double h, yy, b, c, d;
                // N + 2 slots let the back substitution read C1[N] and the final lookup read index
                // N without overrunning.
                double[] hh = new double[N + 2];
                double[] u = new double[N + 2];
                double[] D = new double[N + 2];
                double[] Q = new double[N + 2];
                double[] Z = new double[N + 2];
                double[] B = new double[N + 2];
                double[] C1 = new double[N + 2];
                double[] D1 = new double[N + 2];
                double[] DD = new double[N + 2];

                // hh[i] is the width of interval i and u[i] its rise in y.
                for (i = 0; i <= N - 1; i++)
                {
                    hh[i] = x[i + 1] - x[i];
                    u[i] = y[i + 1] - y[i];
                }

                for (i = 1; i <= N - 1; i++)
                {
                    // Right-hand side of the spline system: three times the change in slope at
                    // each interior knot.
                    DD[i] = 3 * (u[i] / hh[i] - u[i - 1] / hh[i - 1]);
                }

                // D[0] = 1 together with Q[0] = Z[0] = 0 makes the back substitution give C1[0] =
                // 0, a natural left end.
                D[0] = 1;
                Q[0] = 0;
                Z[0] = 0;

                // Forward elimination of the tridiagonal system: D is the reduced diagonal, Q the
                // normalised super-diagonal and Z the reduced right-hand side.
                for (i = 1; i <= N - 1; i++)
                {
                    D[i] = 2 * (hh[i - 1] + hh[i]) - hh[i - 1] * Q[i - 1];
                    Q[i] = hh[i] / D[i];
                    Z[i] = (DD[i] - hh[i - 1] * Z[i - 1]) / D[i];
                }

                // C1[N] = 0 fixes the natural right end; B[N] and D1[N] stay 0 from allocation.
                D[N] = 0;
                C1[N] = 0;
                Z[N] = 0;

                // Back substitution gives each interval's quadratic coefficient C1, then its slope
                // B and cubic coefficient D1. Example: x {0, 1, 2} and y {0, 1, 0} give Z[1] =
                // -1.5, so C1 = {0, -1.5, 0}, B = {1.5, 0} and D1 = {-0.5, 0.5}.
                for (i = N - 1; i >= 0; i--)
                {
                    C1[i] = Z[i] - Q[i] * C1[i + 1];
                    B[i] = u[i] / hh[i] - hh[i] / 3.0 * (C1[i + 1] + 2 * C1[i]);
                    D1[i] = (C1[i + 1] - C1[i]) / (3 * hh[i]);
                }

                // When xval equals the last knot, GetLeft_Index returns N, whose coefficients are
                // all 0, so the result is exactly y[N].
                int idx = GetLeft_Index(x, nx, xval);
                h = x[idx];
                yy = y[idx];
                b = B[idx];
                c = C1[idx];
                d = D1[idx];

                // Cubic in the distance from the left knot (h here holds a knot position).
                // Continuing the example at xval = 0.5: 0 + 1.5*0.5 + 0 - 0.5*0.125 = 0.6875.
                double CubicSpline = yy + b * (xval - h) + c * (xval - h) * (xval - h) + d * (xval - h) * (xval - h) * (xval - h);

                hh = null;
                u = null;
                D = null;
                Q = null;
                Z = null;
                B = null;
                C1 = null;
                D1 = null;
                DD = null;
                return CubicSpline;
            }
            catch
            {
                // Any exception in the body, such as an nx larger than the arrays, turns into a
                // return value of -1.0 instead of propagating.
                return -1.0;
            }

        }

        /// <summary>
        /// Linear scan for the interval with x[i] &lt;= xval &lt; x[i+1]. When no interval matches,
        /// it returns nx - 1; this covers xval at or above the last knot, below the first, or NaN.
        /// The non-short-circuit &amp; evaluates both comparisons but gives the same boolean.
        /// Example: x {0, 1, 2} with xval = 1 returns 1.
        /// </summary>
        public int GetLeft_Index(double[] x, int nx, double xval)
        {

            int i;

            for (i = 0; i <= nx - 2; i++)
            {
                if (x[i] <= xval & xval < x[i + 1])
                {
                    return i;
                }
            }

            return nx - 1;
        }

        /// <summary>
        /// Maps a probability to a standard normal quantile using three rational approximations. A
        /// central one covers the region around p = 0.5, and a tail one is applied directly below
        /// plow and, by symmetry, above phigh. BSMC uses it to turn uniform draws into normal
        /// shocks.
        /// </summary>
        public double normsinv(double p)
        {

            double r;

            // Coefficients in rational approximations.
            double[] A = { -3.969683028665380e+01, 2.209460984245205e+02, -2.759285104469687e+02, 1.383577518672690e+02, -3.066479806614716e+01, 2.506628277459239e+00 };
            double[] B = { -5.447609879822406e+01, 1.615858368580409e+02, -1.556989798598866e+02, 6.680131188771972e+01, -1.328068155288572e+01 };
            double[] C = { -7.784894002430293e-03, -3.223964580411365e-01, -2.400758277161838e+00, -2.549732539343734e+00, 4.374664141464968e+00, 2.938163982698783e+00 };
            double[] D = { 7.784695709041462e-03, 3.224671290700398e-01, 2.445134137142996e+00, 3.754408661907416e+00 };

            // Define break-points.
            double plow = 0.02425;
            // The upper break-point mirrors the lower one, so both tails cover the same width of
            // 0.02425.
            double phigh = 1 - plow;

            // Rational approximation for lower region:
            if (p < 0 | p > 1)
            {
                // Probabilities outside [0, 1] return 0 instead of throwing.
                return 0;
            }
            else if (p < plow)
            {
                // Tail variable r = sqrt(-2 ln p), which grows without bound as p falls toward 0;
                // for p = 0.01, r is about 3.035.
                r = Math.Pow(-2 * Math.Log(p), 0.5);
                return (((((C[0] * r + C[1]) * r + C[2]) * r + C[3]) * r + C[4]) * r + C[5]) / ((((D[0] * r + D[1]) * r + D[2]) * r + D[3]) * r + 1);
            }
            // Rational approximation for central region;
            else if (p <= phigh)
            {
                // The centred variable r = p - 0.5 multiplies an even ratio in q = r², so the
                // result is odd in r. As a result p = 0.5 returns exactly 0, and p and 1 - p
                // return opposite values.
                r = p - 0.5;
                var q = r * r;
                return (((((A[0] * q + A[1]) * q + A[2]) * q + A[3]) * q + A[4]) * q + A[5]) * r / (((((B[0] * q + B[1]) * q + B[2]) * q + B[3]) * q + B[4]) * q + 1);
            }
            // Rational approximation for upper region;
            else
            {
                // The same tail formula evaluated at 1 - p and negated, so the upper tail mirrors
                // the lower one.
                r = Math.Pow(-2 * Math.Log(1 - p), 0.5);
                return -(((((C[0] * r + C[1]) * r + C[2]) * r + C[3]) * r + C[4]) * r + C[5]) / ((((D[0] * r + D[1]) * r + D[2]) * r + D[3]) * r + 1);
            }
        }


        /// <summary>
        /// Standard normal distribution function. It computes b, the lower-tail probability at
        /// -|x|, using a rational polynomial for moderate |x| and a continued fraction farther out.
        /// It then returns b or its complement depending on the sign of x. Example: x = 0 gives e =
        /// 1 and c2 exactly twice c1, so the result is 0.5.
        /// </summary>
        public double NormSDist(double x)
        {

            double NormSDist, a, b, c;
            a = Math.Abs(x);
            b = 0;

            // Beyond |x| = 37, b stays 0, so the function returns 0 for x < -37 and 1 for x > 37.
            if (a <= 37)
            {
                double e = Math.Exp(-1 * a * a / 2);
                if (a < 7.07106781186547)
                {
                    double c1 = (((((0.0352624965998911 * a + 0.700383064443688) * a + 6.37396220353165) * a + 33.912866078383) * a + 112.079291497871) * a + 221.213596169931) * a + 220.206867912376;
                    double c2 = ((((((0.0883883476483184 * a + 1.75566716318264) * a + 16.064177579207) * a + 86.7807322029461) * a + 296.564248779674) * a + 637.333633378831) * a + 793.826512519948) * a + 440.413735824752;
                    b = e * c1 / c2;
                }
                else
                {
                    double fx = a + 1 / (a + 2 / (a + 3 / (a + 4 / (a + 0.65))));
                    b = e / (1448.197500343099d * fx);

                }
            }


            // A non-positive x returns the lower tail directly; a positive x uses 1 - b, the
            // complement at the mirrored point.
            if (x <= 0)
            {
                c = b;
                NormSDist = c;
            }
            else
            {
                c = 1 - b;
                NormSDist = c;
            }

            return NormSDist;

        }
        /// <summary>
        /// Returns the OT value, or the NT value derived from it, for a single barrier b paying
        /// Rebate. ir2 is the rate used to discount the rebate; CalculateBSPremium passes rf as ir1
        /// and rd as ir2.
        /// </summary>
        public double FXOTNT(string optionType, double Rebate, string rebateCcy, string rebatePaidAt, double S0, double b, double T_year, double ir1, double ir2, double vol)
        {
            double theta, nu, epsilon, epsilonMinus, lambda, lambdaMinus, omiga, OTNT, result;
            // "LHC" restates the trade in the inverse quote: spot and barrier become reciprocals
            // and the two rates swap. Example: S0 = 1.25 and b = 1.30 become 0.8 and about 0.769,
            // so a barrier above spot ends up below it. eta is set after this step, so it sees the
            // inverted values.
            if (string.Compare(rebateCcy, "LHC") == 0)
            {
                S0 = 1.0 / S0;
                b = 1.0 / b;
                double rtemp = ir2;
                ir2 = ir1;
                ir1 = rtemp;
            }
            // eta is -1 when the barrier lies above spot and +1 when it lies at or below; it fixes
            // the sign inside the two normal terms.
            double eta = S0 < b ? -1 : 1;
            // Only the exact string "Expiry" gives omiga = 1, which discounts the OT leg by
            // exp(-ir2*T) and makes nu equal |theta|. Any other value gives omiga = 0, no discount
            // factor, and nu = sqrt(theta² + 2*ir2).
            if (string.Compare(rebatePaidAt, "Expiry") == 0)
            {
                omiga = 1;

            }
            else
            {
                omiga = 0;
            }
            // theta uses plusMinus = -1, giving (ir2 - ir1)/vol - vol/2. lambda and lambdaMinus
            // are the exponents applied to phi = b/S0 in the two power terms.
            theta = this.theta(-1.0, ir1, ir2, vol);
            nu = this.nu(theta, omiga, ir2);
            epsilon = this.EPSILON(1.0, S0, b, vol, nu, T_year);
            epsilonMinus = this.EPSILON(-1.0, S0, b, vol, nu, T_year);
            lambda = (theta + nu) / vol;
            lambdaMinus = (theta - nu) / vol;
            double miuOT, miuNT, phi;
            phi = b / S0;
            // The OT value is the rebate, discounted per omiga, times two barrier-ratio powers.
            // Each power is weighted by a normal probability whose argument sign is set by eta.
            miuOT = Rebate * Math.Exp(-1 * omiga * ir2 * T_year) * (Math.Pow(phi, lambda) * NormSDist(-eta * epsilon) + Math.Pow(phi, lambdaMinus) * NormSDist(eta * epsilonMinus));
            // The NT value is the rebate discounted over the full term minus the OT value; it uses
            // exp(-ir2*T) whatever omiga is.
            miuNT = Rebate * Math.Exp(-1 * ir2 * T_year) - miuOT;
            // Only the exact string "OT" selects miuOT; any other string, not just "NT", returns
            // miuNT.
            if (string.Compare(optionType, "OT") == 0)
            {
                OTNT = miuOT;
            }
            else
            {
                OTNT = miuNT;
            }
            result = OTNT;
            return result;

        }
        /// <summary>
        /// Absolute tolerance of 0.001, independent of magnitude: 1.0004 and 1.0 compare equal,
        /// while 1.002 and 1.0 do not.
        /// </summary>
        public Boolean AreDoubleSame(double dFirstVal, double dSecondVal)
        {
            double dDiff = Math.Abs(dFirstVal - dSecondVal);
            return dDiff < .001;
        }

        /// <summary>
        /// Prices a KIKO call as the difference of two barrier-call prices, choosing the pair from
        /// where spot and the two barriers lie. The parameters come as rf then rd, and each call
        /// forwards rd before rf, as DAOC, UAOC and DKOC expect. If no branch matches, the result
        /// stays 0; this happens when spot equals a barrier, or when both barriers lie on one side
        /// with KO the nearer.
        /// </summary>
        public double KIKO_CALL(double spot, double strike, double rf, double rd, double vol, double tenor, double KI_Barrier, double KO_Barrier)
        {
            double KIKO = 0;

            // Both barriers are below spot with KI nearer: the result is DAOC at the KO level
            // minus DAOC at the KI level.
            if (spot > KI_Barrier && KI_Barrier > KO_Barrier) // KI = DAIC+KO=DAOC
            {
                KIKO = DAOC(spot, strike, rd, rf, vol, tenor, KO_Barrier) - DAOC(spot, strike, rd, rf, vol, tenor, KI_Barrier);
            }
            else if (spot < KI_Barrier && KI_Barrier < KO_Barrier) // KI = UAIC+KO=UAOC
            {
                KIKO = UAOC(spot, strike, rd, rf, vol, tenor, KO_Barrier) - UAOC(spot, strike, rd, rf, vol, tenor, KI_Barrier);
            }
            else if (KI_Barrier < spot && spot < KO_Barrier) // KI = UAIC+KO=DKIC
            {
                KIKO = UAOC(spot, strike, rd, rf, vol, tenor, KO_Barrier) - DKOC(spot, strike, rd, rf, vol, tenor, KO_Barrier, KI_Barrier);
            }
            else if (KO_Barrier < spot && spot < KI_Barrier) // KI = DAIC + KO=DKIC
            {
                KIKO = DAOC(spot, strike, rd, rf, vol, tenor, KO_Barrier) - DKOC(spot, strike, rd, rf, vol, tenor, KI_Barrier, KO_Barrier);
            }
            return KIKO;
        }

        /// <summary>
        /// Put counterpart of KIKO_CALL, with the same four barrier layouts and a result of 0 when
        /// none matches. CalculateBSPremium passes rf as IR1 and rd as IR2, and each call forwards
        /// IR2 then IR1 as the r and q of DAOP, UAOP and DKOP.
        /// </summary>
        public double KIKO_PUT(double S0, double Strike, double IR1, double IR2, double Volatility, double ExpiryDays, double KI_Barrier, double KO_Barrier) // here IR2 IS DOMESTIC,IR1 IS FOREIGN
        {
            double KIKO = 0;

            if (S0 > KI_Barrier && KI_Barrier > KO_Barrier) // KI = DAIP+KO=DAOP
            {
                KIKO = DAOP(S0, Strike, IR2, IR1, Volatility, ExpiryDays, KO_Barrier) - DAOP(S0, Strike, IR2, IR1, Volatility, ExpiryDays, KI_Barrier);
            }

            else if (S0 < KI_Barrier && KI_Barrier < KO_Barrier) // KI = UAIP+KO=UAOP
            {
                KIKO = UAOP(S0, Strike, IR2, IR1, Volatility, ExpiryDays, KO_Barrier) - UAOP(S0, Strike, IR2, IR1, Volatility, ExpiryDays, KI_Barrier);
            }

            else if (KI_Barrier < S0 && S0 < KO_Barrier) // KI = UAIP + KO=DKIP
            {
                // As in the call, DKOP receives whichever barrier is higher as its U argument.
                KIKO = UAOP(S0, Strike, IR2, IR1, Volatility, ExpiryDays, KO_Barrier) - DKOP(S0, Strike, IR2, IR1, Volatility, ExpiryDays, KO_Barrier, KI_Barrier);
            }

            else if (KO_Barrier < S0 && S0 < KI_Barrier) // KI = DAIP+KO=DKIP
            {
                KIKO = DAOP(S0, Strike, IR2, IR1, Volatility, ExpiryDays, KO_Barrier) - DKOP(S0, Strike, IR2, IR1, Volatility, ExpiryDays, KI_Barrier, KO_Barrier);
            }
            return KIKO;
        }

        /// <summary>
        /// A volatility at or below 0.01 is raised to 0.010 before pricing (e.g. 0.005 becomes
        /// 0.010). U is the upper and L the lower barrier passed on to GDblBarrierin.
        /// </summary>
        public double DKOP(double S, double X, double r, double q, double v, double T, double U, double L)
        {
            if (v == 0 || v <= .01)
                v = 0.010;

            return GDblBarrierin("DKOP", S, X, r, q, v, T, U, L);

        }

        /// <summary>
        /// Closed-form barrier put with strike X and barrier B; r discounts the strike and q the
        /// spot.
        /// </summary>
        public double DAOP(double S, double X, double r, double q, double v, double T, double B)
        {

            // A volatility at or below 0.01 becomes 0.0101, which keeps the 2*mu/v² exponent
            // finite.
            if (v == 0 || v <= 0.010)
            {
                v = 0.01010;
            }

            double mu = r - q - v * v / 2;
            double C = B * B / S;
            double Y = B;
            double DISC = Math.Exp(-r * T);
            int eta;
            // eta = 0 when the strike is at or below the barrier, which makes the whole price 0.
            // Setting Y = X in that branch only feeds a term that eta cancels.
            if (X > B)
            {
                eta = 1;
            }
            else
            {
                eta = 0;
                Y = X;
            }


            // C = B²/S is spot reflected in the barrier, and (B/S)^(2*mu/v²) is the weight of the
            // reflected copy. The bracket subtracts that reflected copy of the put spread between
            // X and B plus its cash term. Example: S = 1.10 and B = 1.00 give C of about 0.909.
            double DAOP = eta * (Pbs(S, X, r, q, v, T) - Pbs(S, B, r, q, v, T) + (B - X) * DISC * CND(-Dbs(S, B, r, q, v, T)) - Math.Pow((B / S), 2 * mu / v / v) * (Pbs(C, X, r, q, v, T) - Pbs(C, B, r, q, v, T) + (B - X) * DISC * CND(-Dbs(C, Y, r, q, v, T))));
            return DAOP;
        }

        /// <summary>
        /// Closed-form barrier put with barrier B; a volatility at or below 0.01 becomes 0.0101.
        /// </summary>
        public double UAOP(double S, double X, double r, double q, double v, double T, double B)
        {

            if (v == 0 || v <= 0.01)
            {
                v = 0.010100;
            }

            double mu = r - q - v * v / 2;
            double C = B * B / S;
            double Y = B;
            double DISC = Math.Exp(-1 * r * T);

            // Y ends up as the smaller of X and B. When X <= B, Y = X and every (Y - X) term drops
            // out; when X > B, the cash terms at Y = B remain.
            if (X <= B)
            {
                Y = X;
            }
            double UAOP = Pbs(S, Y, r, q, v, T) - Math.Pow((B / S), (2 * mu / v / v)) * Pbs(C, Y, r, q, v, T) - (Y - X) * DISC * (CND(-Dbs(S, Y, r, q, v, T)) - Math.Pow((B / S), (2 * mu / v / v)) * CND(-Dbs(C, Y, r, q, v, T)));
            return UAOP;
        }

        /// <summary>
        /// Put value built from Dbs, which returns the d2-type term, so d + v*sqrt(T) is d1: -S
        /// e^(-qT) N(-d1) + X e^(-rT) N(-d2).
        /// </summary>
        public double Pbs(double S, double X, double r, double q, double v, double T)
        {
            double pbs;
            double d = Dbs(S, X, r, q, v, T);
            pbs = -S * Math.Exp(-q * T) * CND(-(d + v * Math.Sqrt(T))) + X * Math.Exp(-r * T) * CND(-d);

            return pbs;
        }
        /// <summary>
        /// A volatility at or below 0.01 becomes 0.0101; GDblBarrierin then prices the DKOC flag
        /// with upper barrier U and lower barrier L.
        /// </summary>
        public double DKOC(double S, double X, double r, double q, double v, double T, double U, double L)
        {
            if (v == 0 || v <= .01)
                v = 0.0101;

            return GDblBarrierin("DKOC", S, X, r, q, v, T, U, L);

        }

        /// <summary>
        /// Closed-form barrier call; a volatility at or below 0.01 becomes 0.010. eta = 0 when the
        /// barrier is at or below the strike, which zeroes the price.
        /// </summary>
        public double UAOC(double S, double X, double r, double q, double v, double T, double B)
        {
            if (v == 0 || v <= .01)
                v = 0.010;
            double mu = r - q - v * v / 2;
            double C = B * B / S;
            double DISC = Math.Exp(-r * T);
            int eta;
            if (B > X)
            {
                eta = 1;
            }
            else
            {
                eta = 0;
            }
            double UAOC = eta * (Cbs(S, X, r, q, v, T) - Cbs(S, B, r, q, v, T) - (B - X) * DISC * CND(Dbs(S, B, r, q, v, T)) - Math.Pow(B / S, (2 * mu / v / v)) * (Cbs(C, X, r, q, v, T) - Cbs(C, B, r, q, v, T) - (B - X) * DISC * CND(Dbs(B, S, r, q, v, T))));
            return UAOC;
        }

        /// <summary>
        /// Routes a double-barrier price by where the strike sits relative to the corridor LB..UB.
        /// A strike strictly inside goes straight to dblStdHin. DKOC with a strike above UB and
        /// DKOP with a strike below LB return 0. The remaining DKOC and DKOP cases are rebuilt as
        /// an option struck at the nearer barrier plus a corridor binary that pays the strike gap.
        /// </summary>
        public double GDblBarrierin(string flag, double S, double X, double r, double q, double v, double T, double UB, double LB)
        {
            double dblBinary;
            double K1;

            // The inequalities are strict, so a strike exactly on a barrier falls through to the
            // cases below.
            if (X > LB && X < UB)
            {
                return dblStdHin(flag, S, X, r, q, v, T, UB, LB);
            }

            if (flag.ToUpper() == "DKOC" && X > UB) { return 0; } // DAOC = VANILLA PRICE WHEN K>UB HENCE RETURNS 0

            if (flag.ToUpper() == "DKOP" && X < LB) { return 0; } // DAOP = VANILLA PRICE WHEN K<LB HENCE RETURNS 0
            // Inside the corridor the payoff S - X equals (S - LB) + (LB - X), so the price is
            // dblStdHin struck at LB plus a binary paying LB - X. Example: LB = 1.00 and X = 0.95
            // add a binary paying 0.05.
            if (flag.ToUpper() == "DKOC")
            {
                K1 = dblStdHin(flag, S, LB, r, q, v, T, UB, LB);

                dblBinary = Binary_DoubleBarrierin(S, LB, UB, LB - X, T, r, q, v);
                return K1 + dblBinary;
            }
            else if (flag.ToUpper() == "DKOP")
            {
                K1 = dblStdHin(flag, S, UB, r, q, v, T, UB, LB);
                dblBinary = Binary_DoubleBarrierin(S, LB, UB, X - UB, T, r, q, v);
                return K1 + dblBinary;
            }
            else
            {
                return dblStdHin(flag, S, X, r, q, v, T, UB, LB);
            }
        }


        /// <summary>
        /// Values a double-barrier binary paying k at expiry if spot stays between L and U. It is
        /// computed as a 500-term Fourier sine series. r1 is domestic and
        /// r2 is foreign.
        /// </summary>
        private double Binary_DoubleBarrierin(double S, double L, double U, double k, double T, double r1, double r2, double v)
        {
            //r1= domestic 
            //r2= foreign
            double a, d, Phi, Pexp;
            int i;

            //Basic Constants
            double mu = r1 - r2;
            // a and d are fixed exponents built from mu/v². Example: r1 = r2 = 0.01 and v = 0.1
            // give mu = 0, a = 0.5 and d = -0.25 - 2 = -2.25.
            a = -0.5 * (2 * (mu / Math.Pow(v, 2)) - 1);
            d = -0.25 * (2 * (mu / Math.Pow(v, 2)) - 1) * (2 *
            (mu / Math.Pow(v, 2)) - 1) - 2 * (r1 / Math.Pow(v, 2));
            // Phi is the log width of the corridor, so U must exceed L.
            Phi = Math.Log(U / L);

            Pexp = 0;

            // Term i carries sin(i*pi*ln(S/L)/Phi), which is 0 at S = L and at S = U, so the value
            // vanishes on either barrier. The factor exp(-0.5*((i*pi/Phi)² - d)*v²*T) damps the
            // higher terms, more slowly when T is short or the corridor wide. The sum stops at 500
            // terms regardless of convergence.
            for (i = 1; i <= 500; i++)
            {
                Pexp = Pexp + (2 * Math.PI * i * k / (Phi * Phi)) * ((Math.Pow
                (S / L, a) - Math.Pow(-1, Convert.ToDouble(i)) * Math.Pow(S / U, a)) / (a * a +
                Math.Pow(i * Math.PI / Phi, 2))) * Math.Sin(i * Math.PI / Phi * Math.Log(S / L)) * Math.Exp(-1 * 0.5 * (Math.Pow
                (i * Math.PI / Phi, 2) - d) * Math.Pow(v, 2) * T);
            }
            return Pexp;
        }



        /// <summary>
        /// Prices the DKOC and DKOP flags from a truncated sum of images reflected between the two
        /// barriers, and the DKIC and DKIP flags from those. Prob1 and Prob2 accumulate
        /// spot-weighted and strike-weighted probabilities. The out price is their discounted
        /// difference, floored at 0, and the in flags subtract it from a vanilla price. Flags are
        /// matched case-insensitively.
        /// </summary>
        private double dblStdHin(string flag, double S, double X, double r, double q, double v, double T, double UB, double LB)
        {
            double S2 = 0, Z = 0, RHS = 0, dblS = 0, dblR = 0, dblLR = 0, Prob1 = 0, Prob2 = 0, Prob3 = 0, Prob4 = 0, d1 = 0, d2 = 0, d3 = 0, d4 = 0, Rn = 0, dblK2 = 0;
            int i;

            // S = Spot, X= Strike, r = Interest, q = Interest of Foreign, v = Vol of underlying, T= Time, UB= Upper barrier, LB = Lower Barrier


            Rn = r - q;
            // S2 = UB caps the call's payoff range at the upper barrier; Z = LB floors the put's
            // range at the lower barrier.
            S2 = UB;
            Z = LB;
            Prob1 = 0;
            Prob2 = 0;
            if (flag.ToUpper() == "DKOC" || flag.ToUpper() == "DKIC")
            {
                // Calls sum 11 images, i = -5..5. Each i adds the pair shifted by (UB/LB)^(2i) and
                // subtracts its reflection about LB.
                for (i = -5; i <= 5; i++)
                {
                    d1 = (Math.Log((S * Math.Pow(UB, 2 * i)) / (X * Math.Pow(LB, 2 * i))) + (Rn + Math.Pow(v, 2) / 2) * T) / (v * Math.Sqrt(T));
                    d2 = (Math.Log((S * Math.Pow(UB, 2 * i)) / (S2 * Math.Pow(LB, 2 * i))) + (Rn + Math.Pow(v, 2) / 2) * T) / (v * Math.Sqrt(T));
                    d3 = (Math.Log((Math.Pow(LB, 2 * i + 2)) / (X * S * (Math.Pow(UB, 2 * i)))) + (Rn + Math.Pow(v, 2) / 2) * T) / (v * Math.Sqrt(T));
                    d4 = (Math.Log((Math.Pow(LB, 2 * i + 2)) / (S2 * S * Math.Pow(UB, 2 * i))) + (Rn + Math.Pow(v, 2) / 2) * T) / (v * Math.Sqrt(T));
                    // dblR = 2*Rn/v² + 1 is the reflection exponent (3 when Rn = 0.01 and v =
                    // 0.1). dblLR = 0 makes (LB/S)^dblLR equal 1, and dblK2 copies dblR; all are
                    // recomputed on each pass but do not depend on i.
                    dblR = (2 * Rn) / (Math.Pow(v, 2)) + 1;
                    dblLR = 0;
                    dblK2 = dblR;

                    Prob1 = Prob1 + (Math.Pow((Math.Pow(UB, i) / Math.Pow(LB, i)), dblR) * Math.Pow((LB / S), dblLR)) * (CND(d1) - CND(d2)) - Math.Pow(((Math.Pow(LB, (i + 1))) / ((Math.Pow(UB, i)) * S)), dblK2) * (CND(d3) - CND(d4));
                    Prob2 = Prob2 + (Math.Pow((Math.Pow(UB, i) / Math.Pow(LB, i)), (dblR - 2)) * Math.Pow((LB / S), dblLR)) * (CND(d1 - v * Math.Sqrt(T)) - CND(d2 - v * Math.Sqrt(T))) - Math.Pow(((Math.Pow(LB, (i + 1))) / ((Math.Pow(UB, i)) * S)), (dblK2 - 2)) * (CND(d3 - v * Math.Sqrt(T)) - CND(d4 - v * Math.Sqrt(T)));

                }

                // exp((Rn - r)*T) equals exp(-q*T), the spot discount. Max floors a negative or
                // NaN result at 0.
                RHS = Max(S * Math.Exp((Rn - r) * T) * Prob1 - X * Math.Exp(-r * T) * Prob2, 0);

            }
            else if (flag.ToUpper() == "DKOP" || flag.ToUpper() == "DKIP")
            {
                // Puts sum 21 images, i = -10..10, with Z in the role S2 plays for calls.
                for (i = -10; i <= 10; i++)
                {
                    d1 = (Math.Log((S * Math.Pow(UB, 2 * i)) / (Z * Math.Pow(LB, 2 * i))) + (Rn + Math.Pow(v, 2) / 2) * T) / (v * Math.Sqrt(T));
                    d2 = (Math.Log((S * Math.Pow(UB, 2 * i)) / (X * Math.Pow(LB, 2 * i))) + (Rn + Math.Pow(v, 2) / 2) * T) / (v * Math.Sqrt(T));
                    d3 = (Math.Log((Math.Pow(LB, 2 * i + 2)) / (Z * S * (Math.Pow(UB, 2 * i)))) + (Rn + Math.Pow(v, 2) / 2) * T) / (v * Math.Sqrt(T));
                    d4 = (Math.Log((Math.Pow(LB, 2 * i + 2)) / (X * S * Math.Pow(UB, 2 * i))) + (Rn + Math.Pow(v, 2) / 2) * T) / (v * Math.Sqrt(T));
                    dblR = (2 * Rn) / (Math.Pow(v, 2)) + 1;
                    dblLR = 0;
                    dblK2 = dblR;
                    Prob1 = Prob1 + (Math.Pow((Math.Pow(UB, i) / Math.Pow(LB, i)), dblR) * Math.Pow((LB / S), dblLR)) * (CND(d1) - CND(d2)) - Math.Pow(((Math.Pow(LB, (i + 1))) / ((Math.Pow(UB, i)) * S)), dblK2) * (CND(d3) - CND(d4));
                    Prob2 = Prob2 + (Math.Pow((Math.Pow(UB, i) / Math.Pow(LB, i)), (dblR - 2)) * Math.Pow((LB / S), dblLR)) * (CND(d1 - v * Math.Sqrt(T)) - CND(d2 - v * Math.Sqrt(T))) - Math.Pow(((Math.Pow(LB, (i + 1))) / ((Math.Pow(UB, i)) * S)), (dblK2 - 2)) * (CND(d3 - v * Math.Sqrt(T)) - CND(d4 - v * Math.Sqrt(T)));

                }

                // Put form: strike leg minus spot leg, floored at 0 the same way.
                RHS = Max(X * Math.Exp(-r * T) * Prob2 - S * Math.Exp((Rn - r) * T) * Prob1, 0);
            }

            double dblPrice;

            // The DKOC and DKOP flags return the floored sum unchanged.
            if (flag.ToUpper() == "DKOC" || flag.ToUpper() == "DKOP")
            {
                dblPrice = RHS;
            }
            // Knock-in price from parity: vanilla minus knock-out
            else if (flag.ToUpper() == "DKIC") { dblPrice = BSCall(S, q, r, v, T, X) - RHS; }

            else if (flag.ToUpper() == "DKIP") { dblPrice = BSPut(S, q, r, v, T, X) - RHS; }
            else
            {
                // An unrecognised flag prices at 0.
                dblPrice = 0;
            }
            return dblPrice;


        }

        /// <summary>
        /// Returns N1 only when it is strictly greater; ties and a NaN N1 return N2, so Max(NaN, 0)
        /// gives 0.
        /// </summary>
        private double Max(double N1, double N2)
        {


            if (N1 > N2) { return N1; }
            else { return N2; }

        }
        /// <summary>
        /// Closed-form put in which IR1 discounts the spot and IR2 the strike, with drift IR2 - IR1
        /// in d1. Vol and Expiry must be positive, since both appear as divisors.
        /// </summary>
        public double BSPut(double spot, double IR1, double IR2, double Vol, double Expiry, double strike)
        {
            double callcalc, putcalc, N1, N2, d1, d2;
            d1 = 0;
            d2 = 0;
            d1 = ((Math.Log(spot / strike)) + ((IR2 - IR1 + (Math.Pow(Vol, 2) / 2)) * Expiry)) / (Vol * Math.Sqrt(Expiry));
            d2 = d1 - (Vol * Math.Sqrt(Expiry));

            N1 = CND(-1 * d1);
            N2 = CND(-1 * d2);
            putcalc = ((strike * Math.Exp(-1 * IR2 * Expiry) * (N2)) - ((spot * Math.Exp(-1 * IR1 * Expiry)) * N1));
            return putcalc;
        }
        /// <summary>
        /// Closed-form call with the same rate roles as BSPut. Example: spot = strike = 1, equal
        /// rates, Vol = 0.1 and Expiry = 1 give d1 = 0.05 and d2 = -0.05, for a price near N(0.05)
        /// - N(-0.05), about 0.0399.
        /// </summary>
        public double BSCall(double spot, double IR1, double IR2, double Vol, double Expiry, double strike)
        {
            double callcalc, putcalc, N1, N2, d1, d2;
            d1 = 0;
            d2 = 0;
            d1 = ((Math.Log(spot / strike)) + ((IR2 - IR1 + (Math.Pow(Vol, 2) / 2)) * Expiry)) / (Vol * Math.Sqrt(Expiry));
            d2 = d1 - (Vol * Math.Sqrt(Expiry));
            N1 = CND(d1);
            N2 = CND(d2);
            callcalc = (((spot * Math.Exp(-1 * IR1 * Expiry)) * N1) - (((strike)) * Math.Exp(-1 * IR2 * Expiry) * (N2)));
            return callcalc;
        }


        /// <summary>
        /// Closed-form barrier call in which rd discounts the strike and rf the spot; a volatility
        /// at or below 0.01 becomes 0.0101.
        /// </summary>
        public double DAOC(double spot, double strike, double rd, double rf, double vol, double tenor, double KO_Barrier)
        {
            if (vol == 0 || vol <= .01)
                vol = 0.01010;

            double mu = rd - rf - vol * vol / 2;
            double C = KO_Barrier * KO_Barrier / spot;
            double Y = KO_Barrier;
            double DISC = Math.Exp(-1 * rd * tenor);
            // Y is the larger of barrier and strike. With the barrier at or below the strike, Y
            // equals the strike and the cash terms vanish; with the barrier above the strike,
            // those terms price the gap Y - strike.
            if (KO_Barrier <= strike)
            {
                Y = strike;
            }
            // Vanilla at Y minus its reflection through C = B²/spot, weighted by
            // (B/spot)^(2*mu/vol²), plus the cash term for the gap between Y and the strike.
            double DAOC = Cbs(spot, Y, rd, rf, vol, tenor) - Math.Pow((KO_Barrier / spot), (2 * mu / vol / vol)) * Cbs(C, Y, rd, rf, vol, tenor) + (Y - strike) * DISC * (CND(Dbs(spot, Y, rd, rf, vol, tenor)) - Math.Pow((KO_Barrier / spot), (2 * mu / vol / vol)) * CND(Dbs(C, Y, rd, rf, vol, tenor)));
            return DAOC;

        }
        /// <summary>
        /// Call value built from the d2-type term of Dbs, lifted to d1 by adding v*sqrt(T).
        /// </summary>
        private double Cbs(double S, double X, double r, double q, double v, double T)
        {
            //''Calculates the Black-Scholes' value of a call
            double cbs, d;
            d = Dbs(S, X, r, q, v, T);
            cbs = S * Math.Exp(-q * T) * CND(d + v * Math.Sqrt(T)) - X * Math.Exp(-r * T) * CND(d);
            return cbs;
        }
        /// <summary>
        /// Returns the d2-type term with drift r - q - v²/2. Example: S = X, r = q, v = 0.2 and T =
        /// 1 give -0.1.
        /// </summary>
        public double Dbs(double S, double X, double r, double q, double v, double T)
        {
            double dbs;
            dbs = (Math.Log(S / X) + (r - q - v * v / 2) * T) / v / Math.Sqrt(T);
            return dbs;
        }


        /// <summary>
        /// Normal distribution function computed as a fifth-order polynomial in 1/(1 + c|d|) times
        /// the density. Example: at d = 0 that ratio is 1, the coefficients sum to about 1.2533,
        /// and dividing by sqrt(2*pi) gives 0.5.
        /// </summary>
        public double CND(double d)
        {
            double s = 0;

            if (d >= 0)

            {

                s = 1 - (1.330274429 * Math.Pow(1 / (1 + 0.2316419 * Math.Abs(d)), 5) - 1.821255978 * Math.Pow(1 / (1 + 0.2316419 * Math.Abs(d)), 4) + 1.781477937 * Math.Pow(1 / (1 + 0.2316419 * Math.Abs(d)), 3) - 0.356563782 * Math.Pow(1 / (1 + 0.2316419 * Math.Abs(d)), 2) + 0.31938153 * (1 / (1 + 0.2316419 * Math.Abs(d)))) / Math.Sqrt(2 * Math.PI) * Math.Exp(-0.5 * (d * d));

            }

            else

            {

                // A negative d uses 1 minus the positive-side formula at |d|, so CND(-d) = 1 -
                // CND(d).
                s = 1 - (1 - (1.330274429 * Math.Pow(1 / (1 + 0.2316419 * Math.Abs(d)), 5) - 1.821255978 * Math.Pow(1 / (1 + 0.2316419 * Math.Abs(d)), 4) + 1.781477937 * Math.Pow(1 / (1 + 0.2316419 * Math.Abs(d)), 3) - 0.356563782 * Math.Pow(1 / (1 + 0.2316419 * Math.Abs(d)), 2) + 0.31938153 * (1 / (1 + 0.2316419 * Math.Abs(d)))) / Math.Sqrt(2 * Math.PI) * Math.Exp(-0.5 * (d * d)));

            }


            return s;
        }

        /// <summary>
        /// Returns the DNT value, or the complementary touch value, for a corridor between b1 and
        /// b2 paying Rebate. The DNT value is an image series over p = -200..200 of
        /// normal-probability differences between the scaled barrier distances, with each term
        /// discounted at ir2. The touch value is the discounted rebate minus it.
        /// </summary>
        public double FXDOTDNT(string optionType, double Rebate, string rebateCcy, double S0, double b1, double b2, double T_year, double ir1, double ir2, double vol)
        {
            double L, U;
            double L_tilda, H_tilda, theta;
            double y, p;
            double setup_y = 200, loop_y = 200;
            double sum, sum_1, sum_2;
            double OTNT, DOTDNT, result;

            // "LHC" inverts spot and both barriers and swaps the rates, as in FXOTNT.
            if (string.Compare(rebateCcy, "LHC") == 0)
            {
                S0 = 1.0 / S0;
                b1 = 1.0 / b1;
                b2 = 1.0 / b2;
                double rtemp = ir2;
                ir2 = ir1;
                ir1 = rtemp;
            }
            // Picks the upper barrier by comparing b1 with spot, so b1 and b2 are expected to lie
            // on opposite sides. Example: S0 = 1.10, b1 = 1.15 and b2 = 1.05 give U = 1.15 and L =
            // 1.05; swapping the two inputs gives the same pair.
            if (S0 < b1)
            {
                U = b1;
                L = b2;
            }
            else
            {
                U = b2;
                L = b1;
            }
            // Works in units of sqrt(T): theta is multiplied by it and the barrier distances are
            // divided by it. Example: S0 = 1.10, U = 1.21, vol = 0.1 and T = 4 give hTilda =
            // ln(1.1)/0.1 ≈ 0.953, so H_tilda ≈ 0.477.
            theta = this.theta(-1.0, ir1, ir2, vol) * Math.Sqrt(T_year);
            L_tilda = this.lTilda(S0, L, vol) / Math.Sqrt(T_year);
            H_tilda = this.hTilda(S0, U, vol) / Math.Sqrt(T_year);
            sum_1 = 0;
            sum_2 = 0;
            sum = 0;
            for (p = -setup_y; p <= loop_y; p++)
            {
                y = this.y(p, H_tilda, L_tilda, theta);
                sum_1 = Math.Exp(-2 * p * theta * (H_tilda - L_tilda)) * (NormSDist(H_tilda + y) - NormSDist(L_tilda + y));
                sum_2 = Math.Exp(-2 * p * theta * (H_tilda - L_tilda) + 2 * theta * H_tilda) * (NormSDist(H_tilda - 2 * H_tilda + y) - NormSDist(L_tilda - 2 * H_tilda + y));
                // Every term is discounted by exp(-ir2*T) inside the loop, so sum is already a
                // present value.
                sum = sum + Math.Exp(-1 * ir2 * T_year) * (sum_1 - sum_2);
            }
            DOTDNT = Rebate * sum;

            // The complementary touch value: the discounted rebate minus the summed value.
            OTNT = Rebate * Math.Exp(-1 * ir2 * T_year) - DOTDNT;

            // Only the exact string "DNT" returns the summed value held in DOTDNT; "DOT", "DT" or
            // anything else returns OTNT.
            if (string.Compare(optionType, "DNT") == 0)
            {
                result = DOTDNT;
            }
            else
            {
                result = OTNT;
            }
            return result;
        }
        /// <summary>
        /// Vega by central difference of premium, bumping vol by 0.0001 each way. The /100 and *100
        /// cancel, which leaves the vol derivative divided by spot. Example: a price change of
        /// 0.00002 across the 0.0002 span is 0.1 per unit vol, or 0.08 at spot 1.25.
        /// </summary>
        public double Vega_BS(string optype, double spot, double rd, double rf, double strike, double tenor, double vol, double barrier, double barrier2)
        {
            vanna_volga_functions obj = new vanna_volga_functions();
            double b = 0.0001;
            double pre1 = premium(optype, spot, rd, rf, strike, tenor, vol + b, barrier, barrier2);
            double pre2 = premium(optype, spot, rd, rf, strike, tenor, vol - b, barrier, barrier2);
            return (((pre1 - pre2) / (2 * b)) / 100) / spot * 100;
        }
        /// <summary>
        /// Sums prices over ';'-separated legs. The leg count is the number of separators, so
        /// "A;B;" prices two legs, and a string without ';' prices once. KIKO aliases map to a
        /// single name, and any other leg is priced under its own name. Exceptions are
        /// rethrown.
        /// </summary>
        public double premium(string optype, double spot, double rd, double rf, double strike, double tenor, double vol, double KIbarrier, double KObarrier, string rebateccy = "")
        {

            double totprice = 0.0;
            // The three slots serve only the case without ';', where slot 0 holds the whole
            // string; otherwise Split replaces the array.
            string[] optstr = new string[3];
            int kioptype = 0;
            double premiiumreturn = -1;
            try
            {
                if (optype.Contains(";"))
                {
                    optstr = optype.Split(';');
                    // Counts separators, not pieces: "A;B" splits into two pieces but prices only
                    // "A".
                    kioptype = (optype.Split(';').Length - 1);
                }
                else
                {
                    optstr[0] = optype;
                    kioptype = 1;
                }
                for (int i = 0; i < kioptype; i++)
                {
                    // Case-sensitive exact matches, so "RKI+ KOC" must include the space. Each
                    // alias is passed to CalculateBSPremium under the KIKOP or KIKOC name that it
                    // recognises.
                    switch (optstr[i])
                    {
                        case "RKIKOP":
                        case "RKI+KOP":
                        case "KIKOP":
                        case "KI+KOP":
                        case "RKO+KIP":
                        case "RKOKIP":
                            {
                                totprice = totprice + CalculateBSPremium("KIKOP", spot, rd, rf, strike, tenor, vol, KIbarrier, KObarrier, rebateccy);
                                break;
                            }

                        case "RKIKOC":
                        case "RKI+ KOC":
                        case "RKO+KIC":
                        case "RKOKIC":
                        case "KIKOC":
                        case "KI+KOC":
                            {
                                totprice = totprice + CalculateBSPremium("KIKOC", spot, rd, rf, strike, tenor, vol, KIbarrier, KObarrier, rebateccy);
                                break;
                            }

                        default:
                            {
                                // Any other leg name, including an empty one, is passed through
                                // unchanged; a name that CalculateBSPremium does not know adds 0.
                                totprice = totprice + CalculateBSPremium(optstr[i], spot, rd, rf, strike, tenor, vol, KIbarrier, KObarrier, rebateccy);
                                break;
                            }
                    }
                }
                return totprice;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Spot delta by central difference of CalculateBSPremium with bump eps, multiplied by
        /// exp(-rd*tenor). Example: spot 1.20 gives eps = 0.00012 and a span of 0.00024. An empty
        /// rebate currency is passed, so OT/NT legs are not inverted.
        /// </summary>
        public double greeksforbarrier_Blackscholes(double spot, string optiontype, double strike, double rd, double rf, double vol, double tenor, double KI_barrier, double KO_barrier)
        {

            double S1, S2, P1, P2, delta, gamma, vega, theta, rho, finalgreek;
            // Bump the spot by 0.0001 * spot in each direction.
            double eps = 0.0001 * spot;


            S1 = CalculateBSPremium(optiontype, spot + eps, rd, rf, strike, tenor, vol, KI_barrier, KO_barrier, "");
            S2 = CalculateBSPremium(optiontype, spot - eps, rd, rf, strike, tenor, vol, KI_barrier, KO_barrier, "");

            delta = Math.Exp(-rd * tenor) * (S1 - S2) / (2 * eps);
            return delta;

        }
        /// <summary>
        /// Gamma by central difference of greeksforbarrier_Blackscholes at spot ± eps, four premium
        /// evaluations in all. Each inner delta sizes its own bump from its bumped spot. Because of
        /// the extra exp(-rd*tenor) here, the result carries that factor twice.
        /// </summary>
        public double GammaCalculation(double spot, string optiontype, double strike, double rd, double rf, double vol, double tenor, double KI_barrier, double KO_barrier)
        {

            // Bump the spot by 0.0001 * spot in each direction.
            double eps = 0.0001 * spot;

            double DEL1, DEL2, GAMMA;

            DEL1 = greeksforbarrier_Blackscholes(spot + eps, optiontype, strike, rd, rf, vol, tenor, KI_barrier, KO_barrier);


            DEL2 = greeksforbarrier_Blackscholes(spot - eps, optiontype, strike, rd, rf, vol, tenor, KI_barrier, KO_barrier);



            GAMMA = Math.Exp(-rd * tenor) * (DEL1 - DEL2) / (2 * eps);
            return GAMMA;

        }
        public double Greeks_Of_Barrier_Using_BS(double spot, string optiontype, double strike, double rd, double rf, double vol, double tenor, double KI_barrier, double KO_barrier, ref double delta, ref double gamma, ref double vega)
        {
            return 0;
        }
        /// <summary>
        /// Differences the vanna-volga price per unit notional in the spot, with a
        /// step of 0.0001*spot.
        /// </summary>
        public double greeksforbarrier_VannaVolga(double spot, string optiontype, double strike, double rd, double rf, double vol_ATM_mid, double vol_25c_mid, double vol_25p_mid, double k25dC, double kATM, double k25dP, double depositdays, double KI_barrier, double KO_barrier, double notional)
        {

            double P1, P2, delta;
            // Bump by 0.0001 * spot in each direction.
            double eps = 0.0001 * spot;

            // VVprice takes the strikes in the order k25dP, k25dC, kATM, and depositdays serves as
            // its tenor. Dividing by notional keeps the delta independent of trade size.
            P1 = VVprice(optiontype, spot + eps, strike, rd, rf, vol_ATM_mid, vol_25c_mid, vol_25p_mid, depositdays, KI_barrier, KO_barrier, notional, k25dP, k25dC, kATM, "") / notional;

            P2 = VVprice(optiontype, spot - eps, strike, rd, rf, vol_ATM_mid, vol_25c_mid, vol_25p_mid, depositdays, KI_barrier, KO_barrier, notional, k25dP, k25dC, kATM, "") / notional;

            // The difference is scaled by exp(-rd*depositdays), as in
            // greeksforbarrier_Blackscholes.
            delta = Math.Exp(-rd * depositdays) * ((P1 - P2) / (2 * eps));
            return delta;


        }

        /// <summary>
        /// Price for a single option-type string. The names covered are vanillas, sixteen
        /// Standard/Reverse barrier labels, OT, NT, DOT/DT, DNT, KIKO calls and puts, DKOP and
        /// DKOC. The barrier labels combine four shared building blocks in different ways; the
        /// other names call their own pricers. An unmatched name returns 0.
        /// </summary>
        public double CalculateBSPremium(string optype, double spot, double rd, double rf, double strike, double tenor, double vol, double KI_barrier, double KO_barrier, string rebateccy = "")
        {
            double BSprice = 0;

            double UB, LB;

            // Every single-barrier formula below uses KI_barrier as its barrier level, whatever
            // the label.
            UB = KI_barrier;
            LB = KO_barrier;
            double tenor_year = tenor;
            double d1atm = (Math.Log(spot / strike) + ((rd - rf) * tenor_year + (Math.Pow(vol, 2)) / 2 * tenor)) / (vol * Math.Pow(tenor, 0.5));
            double d2atm = (Math.Log(spot / strike) + ((rd - rf) * tenor_year - (Math.Pow(vol, 2)) / 2 * tenor)) / (vol * Math.Pow(tenor, 0.5));

            double sign = 0;
            double sigma = 0;
            // sign is +1 for the call labels and -1 for the put labels; sigma is -1 for UA labels
            // and +1 for DA labels. Names outside these groups leave both at 0, which zeroes the
            // building blocks, but those names never read them.
            if (string.Compare(optype, "Standard UAOC") == 0 || string.Compare(optype, "Standard UAIC") == 0 || string.Compare(optype, "Reverse UAOC") == 0 || string.Compare(optype, "Reverse UAIC") == 0)
            {
                sign = 1;
                sigma = -1;
            }
            else if (string.Compare(optype, "Standard DAOC") == 0 || string.Compare(optype, "Standard DAIC") == 0 || string.Compare(optype, "Reverse DAOC") == 0 || string.Compare(optype, "Reverse DAIC") == 0)
            {
                sign = 1;
                sigma = 1;
            }
            else if (string.Compare(optype, "Standard UAOP") == 0 || string.Compare(optype, "Standard UAIP") == 0 || string.Compare(optype, "Reverse UAOP") == 0 || string.Compare(optype, "Reverse UAIP") == 0)
            {
                sign = -1;
                sigma = -1;
            }
            else if (string.Compare(optype, "Standard DAOP") == 0 || string.Compare(optype, "Standard DAIP") == 0 || string.Compare(optype, "Reverse DAOP") == 0 || string.Compare(optype, "Reverse DAIP") == 0)
            {
                sign = -1;
                sigma = 1;
            }

            // Calculate the rest of the d1/d2 factors.
            double T_year = tenor;
            double d1UBatm, d2UBatm, d1LBatm, d2LBatm;
            d1atm = (Math.Log(spot / strike) + ((rd - rf) * T_year + (Math.Pow(vol, 2)) / 2 * tenor)) / (vol * Math.Pow(tenor, 0.5));
            d1UBatm = (Math.Log(spot / UB) + (rd - rf) * T_year + (Math.Pow(vol, 2)) / 2 * tenor) / (vol * Math.Pow(tenor, 0.5));
            d1LBatm = (Math.Log((Math.Pow(UB, 2)) / (spot * strike)) + (rd - rf) * T_year + (Math.Pow(vol, 2)) / 2 * tenor) / (vol * Math.Pow(tenor, 0.5));
            d2LBatm = (Math.Log(UB / spot) + (rd - rf) * T_year + (Math.Pow(vol, 2)) / 2 * tenor) / (vol * Math.Pow(tenor, 0.5));
            double mu, lamda, miu;
            // The reflection exponent 2*miu - 2 equals 2*(rd - rf)/vol² - 1. Example: rd = rf and
            // vol = 0.1 give mu = -0.05, lamda = -0.005, miu = 0.5 and an exponent of -1.
            mu = (rd - rf) / vol - vol / 2;
            lamda = vol * mu;
            miu = 1 + lamda / (Math.Pow(vol, 2));
            double callATMUP, callATMLow, callATMLimitedUP, callATMLimitedLow;

            // Four building blocks. callATMUP is the vanilla at the strike, and callATMLow is the
            // same payoff with d taken at the barrier. The two Limited terms are reflections
            // through the barrier, weighted by (UB/spot)^(2*miu - 2). Example: with sign = 1, spot
            // = strike = 1.2, equal rates, vol 0.1 and tenor 1, d1atm = 0.05 and callATMUP is the
            // plain call.
            callATMUP = sign * spot * Math.Exp(-rf * T_year) * NormSDist(sign * d1atm) - sign * strike * Math.Exp(-rd * T_year) * NormSDist(sign * (d1atm - vol * Math.Pow(tenor, 0.5)));
            callATMLow = sign * spot * Math.Exp(-rf * T_year) * NormSDist(sign * d1UBatm) - sign * strike * Math.Exp(-rd * T_year) * NormSDist(sign * (d1UBatm - vol * Math.Pow(tenor, 0.5)));
            callATMLimitedUP = sign * Math.Pow((UB / spot), (2 * miu - 2)) * (spot * Math.Exp(-rf * T_year) * Math.Pow((UB / spot), 2) * NormSDist(sigma * d1LBatm) - strike * Math.Exp(-rd * T_year) * NormSDist(sigma * (d1LBatm - vol * Math.Pow(tenor, 0.5))));
            callATMLimitedLow = sign * Math.Pow((UB / spot), (2 * miu - 2)) * (spot * Math.Exp(-rf * T_year) * Math.Pow((UB / spot), 2) * NormSDist(sigma * d2LBatm) - strike * Math.Exp(-rd * T_year) * NormSDist(sigma * (d2LBatm - vol * Math.Pow(tenor, 0.5))));

            double price = 0;
            // Vanilla names are compared after ToUpper, so any casing works; barrier, OT/NT and
            // DOT/DNT names are case-sensitive.
            if (string.Compare(optype.ToUpper(), "VANILLA CALL") == 0 || string.Compare(optype.ToUpper(), "CALL") == 0)
            {
                price = BSCall_2T(spot, rf, rd, vol, tenor, strike, tenor);
            }
            else if (string.Compare(optype.ToUpper(), "VANILLA PUT") == 0 || string.Compare(optype.ToUpper(), "PUT") == 0)
            {
                // -d1atm + vol*sqrt(T) is -d2, so this line is the closed-form put.
                price = -spot * Math.Exp(-rf * T_year) * NormSDist(-d1atm) + strike * Math.Exp(-rd * T_year) * NormSDist(-d1atm + vol * Math.Pow(T_year, 0.5));
            }
            else if (string.Compare(optype, "Standard UAIC") == 0)
            {
                price = callATMUP;
            }
            else if (string.Compare(optype, "Reverse UAIC") == 0)

            {
                price = callATMLow - callATMLimitedUP + callATMLimitedLow;
            }
            else if (string.Compare(optype, "Reverse UAIP") == 0)
            {
                price = callATMUP - callATMLow + callATMLimitedLow;
            }
            else if (string.Compare(optype, "Standard UAIP") == 0)
            {
                price = callATMLimitedUP;
            }
            else if (string.Compare(optype, "Standard DAIC") == 0)
            {
                price = callATMLimitedUP;
            }
            else if (string.Compare(optype, "Reverse DAIC") == 0)
            {
                price = callATMUP - callATMLow + callATMLimitedLow;
            }
            else if (string.Compare(optype, "Reverse DAIP") == 0)
            {
                price = callATMLow - callATMLimitedUP + callATMLimitedLow;
            }
            else if (string.Compare(optype, "Standard DAIP") == 0)
            {
                price = callATMUP;
            }
            else if (string.Compare(optype, "Standard UAOC") == 0)
            {
                price = 0;
            }
            else if (string.Compare(optype, "Reverse UAOC") == 0)
            {
                price = callATMUP - callATMLow + callATMLimitedUP - callATMLimitedLow;
            }
            else if (string.Compare(optype, "Reverse UAOP") == 0)
            {
                price = callATMLow - callATMLimitedLow;
            }
            else if (string.Compare(optype, "Standard UAOP") == 0)
            {
                price = callATMUP - callATMLimitedUP;
            }
            else if (string.Compare(optype, "Standard DAOC") == 0)
            {
                price = callATMUP - callATMLimitedUP;
            }
            else if (string.Compare(optype, "Reverse DAOC") == 0)
            {
                price = callATMLow - callATMLimitedLow;
            }
            else if (string.Compare(optype, "Reverse DAOP") == 0)
            {
                price = callATMUP - callATMLow + callATMLimitedUP - callATMLimitedLow;
            }
            else if (string.Compare(optype, "Standard DAOP") == 0)
            {
                price = 0;
            }
            else if (string.Compare(optype, "OT") == 0)
            {
                // OT and NT use KI_barrier alone, with a unit rebate paid at expiry. rf is passed
                // as ir1 and rd as ir2, so the rebate is discounted at rd.
                price = FXOTNT("OT", 1, rebateccy, "Expiry", spot, KI_barrier, tenor, rf, rd, vol);

            }
            else if (string.Compare(optype, "NT") == 0)
            {
                price = FXOTNT("NT", 1, rebateccy, "Expiry", spot, KI_barrier, tenor, rf, rd, vol);

            }
            else if (string.Compare(optype, "DOT") == 0 || string.Compare(optype, "DT") == 0)
            {
                // "DOT" and "DT" give the same price. KI_barrier and KO_barrier become b1 and b2,
                // and FXDOTDNT orders them around spot itself.
                price = FXDOTDNT("DOT", 1, rebateccy, spot, KI_barrier, KO_barrier, tenor, rf, rd, vol);

            }
            else if (string.Compare(optype, "DNT") == 0)
            {
                price = FXDOTDNT("DNT", 1, rebateccy, spot, KI_barrier, KO_barrier, tenor, rf, rd, vol);

            }
            else if ((optype.ToUpper() == "KIKOC" || optype.ToUpper() == "RKIKOC"))
            {
                // KIKO names are compared after ToUpper, so premium's aliases, normalised to KIKOC
                // or KIKOP, land here.
                price = KIKO_CALL(spot, strike, rf, rd, vol, tenor, KI_barrier, KO_barrier);
            }
            else if ((optype.ToUpper() == "KIKOP" || optype.ToUpper() == "RKIKOP"))
            {
                price = KIKO_PUT(spot, strike, rf, rd, vol, tenor, KI_barrier, KO_barrier);
            }

            else if ((optype.ToUpper() == "DKOP"))
            {
                // DKOP and DKOC take KO_barrier as the upper barrier and KI_barrier as the lower.
                price = DKOP(spot, strike, rd, rf, vol, tenor, KO_barrier, KI_barrier);
            }
            else if ((optype.ToUpper() == "DKOC"))
            {
                price = DKOC(spot, strike, rd, rf, vol, tenor, KO_barrier, KI_barrier);
            }
            return price;
        }
        /// <summary>
        /// Same dispatch as CalculateBSPremium, but with two horizons. tenor_option sets the
        /// variance terms (vol²·T and vol·sqrt(T)), while tenorForward sets the drift and the
        /// discounting. With equal tenors, the barrier labels price the same as in
        /// CalculateBSPremium.
        /// </summary>
        public double CalculateBSPremium_ForDRAVAREL(string optype, double spot, double rd, double rf, double strike, double tenor_option, double tenorForward, double vol, double KI_barrier, double KO_barrier, string rebateccy = "")
        {
            double BSprice = 0;

            double UB, LB, tenor_year;

            UB = KI_barrier;
            LB = KO_barrier;
            tenor_year = tenor_option;

            tenor_year = tenorForward;

            // The drift (rd - rf) runs over tenorForward, while the vol term and the denominator
            // use tenor_option.
            double d1atm = (Math.Log(spot / strike) + ((rd - rf) * tenorForward + (Math.Pow(vol, 2)) / 2 * tenor_option)) / (vol * Math.Pow(tenor_option, 0.5));
            double d2atm = (Math.Log(spot / strike) + ((rd - rf) * tenorForward - (Math.Pow(vol, 2)) / 2 * tenor_option)) / (vol * Math.Pow(tenor_option, 0.5));

            double sign = 0;
            double sigma = 0;
            if (string.Compare(optype, "Standard UAOC") == 0 || string.Compare(optype, "Standard UAIC") == 0 || string.Compare(optype, "Reverse UAOC") == 0 || string.Compare(optype, "Reverse UAIC") == 0)
            {
                sign = 1;
                sigma = -1;
            }
            else if (string.Compare(optype, "Standard DAOC") == 0 || string.Compare(optype, "Standard DAIC") == 0 || string.Compare(optype, "Reverse DAOC") == 0 || string.Compare(optype, "Reverse DAIC") == 0)
            {
                sign = 1;
                sigma = 1;
            }
            else if (string.Compare(optype, "Standard UAOP") == 0 || string.Compare(optype, "Standard UAIP") == 0 || string.Compare(optype, "Reverse UAOP") == 0 || string.Compare(optype, "Reverse UAIP") == 0)
            {
                sign = -1;
                sigma = -1;
            }
            else if (string.Compare(optype, "Standard DAOP") == 0 || string.Compare(optype, "Standard DAIP") == 0 || string.Compare(optype, "Reverse DAOP") == 0 || string.Compare(optype, "Reverse DAIP") == 0)
            {
                sign = -1;
                sigma = 1;
            }

            // Calculate the rest of the d1/d2 factors.
            double d1UB, d2UB, d1LB, d2LB;
            d1atm = (Math.Log(spot / strike) + ((rd - rf) * tenorForward + (Math.Pow(vol, 2)) / 2 * tenor_option)) / (vol * Math.Pow(tenor_option, 0.5));
            d1UB = (Math.Log(spot / UB) + (rd - rf) * tenorForward + (Math.Pow(vol, 2)) / 2 * tenor_option) / (vol * Math.Pow(tenor_option, 0.5));
            d1LB = (Math.Log((Math.Pow(UB, 2)) / (spot * strike)) + (rd - rf) * tenorForward + (Math.Pow(vol, 2)) / 2 * tenor_option) / (vol * Math.Pow(tenor_option, 0.5));
            d2LB = (Math.Log(UB / spot) + (rd - rf) * tenorForward + (Math.Pow(vol, 2)) / 2 * tenor_option) / (vol * Math.Pow(tenor_option, 0.5));
            double mu, lamda, miu;
            mu = (rd - rf) / vol - vol / 2;
            lamda = vol * mu;
            miu = 1 + lamda / (Math.Pow(vol, 2));
            double callATMUP, callATMLow, callATMLimitedUP, callATMLimitedLow;

            // All four building blocks discount spot and strike over tenorForward.
            callATMUP = sign * spot * Math.Exp(-rf * tenorForward) * NormSDist(sign * d1atm) - sign * strike * Math.Exp(-rd * tenorForward) * NormSDist(sign * (d1atm - vol * Math.Pow(tenor_option, 0.5)));
            callATMLow = sign * spot * Math.Exp(-rf * tenorForward) * NormSDist(sign * d1UB) - sign * strike * Math.Exp(-rd * tenorForward) * NormSDist(sign * (d1UB - vol * Math.Pow(tenor_option, 0.5)));
            callATMLimitedUP = sign * Math.Pow((UB / spot), (2 * miu - 2)) * (spot * Math.Exp(-rf * tenorForward) * Math.Pow((UB / spot), 2) * NormSDist(sigma * d1LB) - strike * Math.Exp(-rd * tenorForward) * NormSDist(sigma * (d1LB - vol * Math.Pow(tenor_option, 0.5))));
            callATMLimitedLow = sign * Math.Pow((UB / spot), (2 * miu - 2)) * (spot * Math.Exp(-rf * tenorForward) * Math.Pow((UB / spot), 2) * NormSDist(sigma * d2LB) - strike * Math.Exp(-rd * tenorForward) * NormSDist(sigma * (d2LB - vol * Math.Pow(tenor_option, 0.5))));

            double price = 0;

            if (string.Compare(optype.ToUpper(), "VANILLA CALL") == 0 || string.Compare(optype.ToUpper(), "CALL") == 0)
            {
                price = BSCall_2T(spot, rf, rd, vol, tenor_option, strike, tenorForward);
            }
            else if (string.Compare(optype.ToUpper(), "VANILLA PUT") == 0 || string.Compare(optype.ToUpper(), "PUT") == 0)
            {
                // Unlike CalculateBSPremium, this method prices the vanilla put through BSPut_2T.
                price = BSPut_2T(spot, rf, rd, vol, tenor_option, strike, tenorForward);
            }

            else if (string.Compare(optype, "Standard UAIC") == 0)
            {
                price = callATMUP;
            }
            else if (string.Compare(optype, "Reverse UAIC") == 0)

            {
                price = callATMLow - callATMLimitedUP + callATMLimitedLow;
            }
            else if (string.Compare(optype, "Reverse UAIP") == 0)
            {
                price = callATMUP - callATMLow + callATMLimitedLow;
            }
            else if (string.Compare(optype, "Standard UAIP") == 0)
            {
                price = callATMLimitedUP;
            }
            else if (string.Compare(optype, "Standard DAIC") == 0)
            {
                price = callATMLimitedUP;
            }
            else if (string.Compare(optype, "Reverse DAIC") == 0)
            {
                price = callATMUP - callATMLow + callATMLimitedLow;
            }
            else if (string.Compare(optype, "Reverse DAIP") == 0)
            {
                price = callATMLow - callATMLimitedUP + callATMLimitedLow;
            }
            else if (string.Compare(optype, "Standard DAIP") == 0)
            {
                price = callATMUP;
            }
            else if (string.Compare(optype, "Standard UAOC") == 0)
            {
                price = 0;
            }
            else if (string.Compare(optype, "Reverse UAOC") == 0)
            {
                price = callATMUP - callATMLow + callATMLimitedUP - callATMLimitedLow;
            }
            else if (string.Compare(optype, "Reverse UAOP") == 0)
            {
                price = callATMLow - callATMLimitedLow;
            }
            else if (string.Compare(optype, "Standard UAOP") == 0)
            {
                price = callATMUP - callATMLimitedUP;
            }
            else if (string.Compare(optype, "Standard DAOC") == 0)
            {
                price = callATMUP - callATMLimitedUP;
            }
            else if (string.Compare(optype, "Reverse DAOC") == 0)
            {
                price = callATMLow - callATMLimitedLow;
            }
            else if (string.Compare(optype, "Reverse DAOP") == 0)
            {
                price = callATMUP - callATMLow + callATMLimitedUP - callATMLimitedLow;
            }
            else if (string.Compare(optype, "Standard DAOP") == 0)
            {
                price = 0;

            }
            else if (string.Compare(optype, "OT") == 0)
            {
                // The OT/NT, DOT/DNT, KIKO and DKO prices use tenor_option alone; tenorForward
                // plays no part in them.
                price = FXOTNT("OT", 1, rebateccy, "Expiry", spot, KI_barrier, tenor_option, rf, rd, vol);

            }
            else if (string.Compare(optype, "NT") == 0)
            {
                price = FXOTNT("NT", 1, rebateccy, "Expiry", spot, KI_barrier, tenor_option, rf, rd, vol);

            }
            else if (string.Compare(optype, "DOT") == 0 || string.Compare(optype, "DT") == 0)
            {
                price = FXDOTDNT("DOT", 1, rebateccy, spot, KI_barrier, KO_barrier, tenor_option, rf, rd, vol);

            }
            else if (string.Compare(optype, "DNT") == 0)
            {
                price = FXDOTDNT("DNT", 1, rebateccy, spot, KI_barrier, KO_barrier, tenor_option, rf, rd, vol);

            }
            else if ((optype.ToUpper() == "KIKOC" || optype.ToUpper() == "RKIKOC"))
            {
                price = KIKO_CALL(spot, strike, rf, rd, vol, tenor_option, KI_barrier, KO_barrier);
            }
            else if ((optype.ToUpper() == "KIKOP" || optype.ToUpper() == "RKIKOP"))
            {
                price = KIKO_PUT(spot, strike, rf, rd, vol, tenor_option, KI_barrier, KO_barrier);
            }

            else if ((optype.ToUpper() == "DKOP"))
            {
                price = DKOP(spot, strike, rd, rf, vol, tenor_option, KO_barrier, KI_barrier);
            }
            else if ((optype.ToUpper() == "DKOC"))
            {
                price = DKOC(spot, strike, rd, rf, vol, tenor_option, KO_barrier, KI_barrier);
            }
            return price;
        }
        /// <summary>
        /// Call with separate horizons: drift and discounting run over T_fwd_year and variance over
        /// T_opt_year, using CND_original. Example: spot = strike, equal rates, Vol = 0.1 and both
        /// horizons 1 give d1 = 0.05 and d2 = -0.05.
        /// </summary>
        public double BSCall_2T(double spot, double IR1, double IR2, double Vol, double T_opt_year, double strike, double T_fwd_year)
        {
            double callcalc, putcalc, N1, N2, d1, d2;
            d1 = 0;
            d2 = 0;
            d1 = ((Math.Log(spot / strike)) + ((IR2 - IR1) * T_fwd_year + (Math.Pow(Vol, 2) / 2) * T_opt_year)) / (Vol * Math.Sqrt(T_opt_year));

            d2 = d1 - (Vol * Math.Sqrt(T_opt_year));

            N1 = CND_original(d1);
            N2 = CND_original(d2);

            callcalc = (((spot * Math.Exp(-1 * IR1 * T_fwd_year)) * N1) - (((strike)) * Math.Exp(-1 * IR2 * T_fwd_year) * (N2)));

            return callcalc;
        }

        /// <summary>
        /// Put counterpart of BSCall_2T, with Expiry as the variance horizon and t_Fwd as the drift
        /// and discount horizon.
        /// </summary>
        public double BSPut_2T(double spot, double IR1, double IR2, double Vol, double Expiry, double strike, double t_Fwd)
        {

            double callcalc, putcalc, N1, N2, d1, d2;
            d1 = 0;
            d2 = 0;

            d1 = ((Math.Log(spot / strike)) + ((IR2 - IR1) * t_Fwd + (Math.Pow(Vol, 2) / 2) * Expiry)) / (Vol * Math.Sqrt(Expiry));
            d2 = d1 - (Vol * Math.Sqrt(Expiry));
            N1 = CND_original(-1 * d1);
            N2 = CND_original(-1 * d2);
            putcalc = ((strike * Math.Exp(-1 * IR2 * t_Fwd) * N2)) - ((spot * Math.Exp(-1 * IR1 * t_Fwd)) * N1);
            return putcalc;

        }

        /// <summary>
        /// Same polynomial approximation as CND, computing k once and reflecting with 1 - CND for
        /// negative x.
        /// </summary>
        public double CND_original(double x)
        {
            double L, k;
            double a1 = 0.319381530;
            double a2 = -0.356563782;
            double a3 = 1.781477937;
            double a4 = -1.821255978;
            double a5 = 1.330274429;
            double CND;

            L = Math.Abs(x);
            k = 1.0 / (1.0 + 0.2316419 * L);
            CND = 1.0 - 1.0 / Math.Sqrt(6.2831853) * Math.Exp(-L * L / 2.0) * (a1 * k + a2 * k * k + a3 * Math.Pow(k, 3) + a4 * Math.Pow(k, 4) + a5 * Math.Pow(k, 5));
            if (x < 0)
            {
                CND = 1.0 - CND;
            }
            return CND;
        }

        /// <summary>
        /// Log distance from spot to the upper barrier in units of vol. Example: S0 = 1.10, UB =
        /// 1.21 and vol = 0.1 give ln(1.1)/0.1 ≈ 0.953.
        /// </summary>
        public double hTilda(double S0, double UB, double vol)
        {
            double result;
            result = Math.Log(UB / S0) / vol;
            return result;
        }
        /// <summary>
        /// The same for the lower barrier, negative when LB is below S0: LB = 1.00 with S0 = 1.10
        /// and vol 0.1 gives about -0.953.
        /// </summary>
        public double lTilda(double S0, double LB, double vol)
        {
            double result;
            result = Math.Log(LB / S0) / vol;
            return result;
        }

        /// <summary>
        /// Shift for image term j: twice j corridor widths minus thetaVal. Example: j = 1, h = 0.5,
        /// L = -0.5 and thetaVal = 0.1 give 1.9.
        /// </summary>
        public double y(double j, double h, double L, double thetaVal)
        {
            double result;
            result = 2.0 * j * (h - L) - thetaVal;
            return result;

        }
        /// <summary>
        /// (ir2 - ir1)/vol plus plusMinus times half the vol; the callers shown pass -1. Example:
        /// ir2 = 0.05, ir1 = 0.03 and vol = 0.1 give 0.2 - 0.05 = 0.15.
        /// </summary>
        public double theta(double plusMinus, double ir1, double ir2, double vol)
        {
            return (ir2 - ir1) / vol + plusMinus * vol / 2.0;
        }
        /// <summary>
        /// With omega = 1 this is |thetaMinus|. With omega = 0 it adds 2*ir2 under the root, so
        /// theta 0.15 and ir2 0.05 give sqrt(0.1225) = 0.35.
        /// </summary>
        public double nu(double thetaMinus, double omega, double ir2)
        {
            return Math.Sqrt(Math.Pow(thetaMinus, 2) + 2.0 * (1 - omega) * ir2);
        }
        /// <summary>
        /// Normalised distance to the barrier, net of the nu term. Example: plusMinus = 1, S0 =
        /// 1.1, b = 1.0, vol = 0.1, nu = 0.15 and tau = 1 give (0.0953 - 0.015)/0.1 ≈ 0.803.
        /// </summary>
        public double EPSILON(double plusMinus, double S0, double b, double vol, double nuMinus, double tau)
        {
            return (plusMinus * Math.Log(S0 / b) - vol * nuMinus * tau) / (vol * Math.Pow(tau, 0.5));
        }

        /// <summary>
        /// Vanna as the change in delta for a vol bump of 0.000001 each way, divided by 100 to
        /// express it per vol point. Since delta makes two premium calls, one greekvanna costs four
        /// premium evaluations.
        /// </summary>
        public double greekvanna(string optype, double spot, double rd, double rf, double strike, double tenor, double vol, double barrier, double barrier2)
        {
            double b = 0.000001;
            double pre1 = delta(optype, spot, rd, rf, strike, tenor, vol + b, barrier, barrier2);
            double pre2 = delta(optype, spot, rd, rf, strike, tenor, vol - b, barrier, barrier2);
            return (pre1 - pre2) / (2 * b) / 100;
        }
        /// <summary>
        /// Undiscounted central-difference delta with an absolute spot step of 0.0001.
        /// greeksforbarrier_Blackscholes, by contrast, scales its step with spot and discounts the
        /// result.
        /// </summary>
        public double delta(string optype, double spot, double rd, double rf, double strike, double tenor, double vol, double barrier, double barrier2)
        {
            double h = 0.0001;
            double pre1 = premium(optype, spot + h, rd, rf, strike, tenor, vol, barrier, barrier2);
            double pre2 = premium(optype, spot - h, rd, rf, strike, tenor, vol, barrier, barrier2);
            return (pre1 - pre2) / (2 * h);
        }

        /// <summary>
        /// The unit OT paid at expiry is discounted at rd, so multiplying by exp(rd*tenor) removes
        /// that discount and leaves an undiscounted touch value. "RHC" leaves spot and barrier
        /// uninverted.
        /// </summary>
        public double touchProbability(string optype, double spot, double rd, double rf, double strike, double tenor, double vol, double barrier, double barrier2)
        {
            double PVtouch = Math.Exp(rd * tenor) * (FXOTNT("OT", 1, "RHC", "Expiry", spot, barrier, tenor, rf, rd, vol));
            return PVtouch;
        }

        /// <summary>
        /// Scale factor for the vanna-volga correction. It is 1 for vanillas, the undiscounted DNT
        /// value for "DNT", and otherwise 1 minus the undiscounted OT value on barr1. Vanilla names
        /// match in any casing, but "DNT" must match exactly.
        /// </summary>
        public double weight(string option_type, double spot, double barr1, double rebate, double T_year, double rd, double rf, double v, double barr2, string rebateccy = "RHC")
        {
            double touch, weight;
            touch = Math.Exp(rd * T_year) * FXOTNT("OT", 1, rebateccy, "Expiry", spot, barr1, T_year, rf, rd, v);
            if (string.Compare(option_type, "Vanilla Call") == 0 || string.Compare(option_type, "Vanilla Put") == 0 || string.Compare(option_type.ToUpper(), "VANILLA CALL") == 0 || string.Compare(option_type.ToUpper(), "VANILLA PUT") == 0)
            {
                return 1.000;
            }
            else if (string.Compare(option_type, "DNT") == 0)
            {
                return Math.Exp(rd * T_year) * FXDOTDNT("DNT", 1, rebateccy, spot, barr1, barr2, T_year, rf, rd, v);
            }
            else
            {
                return 1.0 - touch;
            }


        }
        /// <summary>
        /// Monte Carlo price with daily steps. Each path compounds one lognormal step per day, is
        /// knocked out when any daily level reaches UB, and otherwise pays at its final level. The
        /// second pass replays the same uniform draws with negated shocks, and the discounted
        /// average over numsim gives the price. Here tau is a count of days.
        /// </summary>
        public double BSMC(double S, double K, double r, double q, double tau, double vol, string optype, double UB, double LB, double numsim)
        {
            //'Calculates the price of an option by Monte Carlo simulation in the Black-Scholes framework: vol and rates are constant
            //'* Input:*
            //'@param S spot
            //'@param K strike
            //'@param r (annualized, in date unit) interest rate
            //'@param q (annualized, in date unit) interest rate of foreign.
            //'@param tau  (measured after current date to Mat-date) time
            //'@param vol(annuanualized, trading days) vol

            double sigmaSQ, delt, Sum, h, SS;
            sigmaSQ = Math.Pow(vol, 2);
            delt = tau;
            // One day expressed in years; the per-step drift is multiplied by it.
            double boom = 0.0027397260273972603d;
            Sum = 0;
            h = Math.Pow(boom, 0.5); // sqrt(1/365)
            double sigma_2 = sigmaSQ;
            SS = S;
            // Fixed seeds make the price reproducible for the same inputs. They are passed by ref
            // to Generate, which advances them on every draw.
            double IZ_V1 = 23;
            double IZ_W1 = 789;
            double IZ_X1 = 1989;
            double IZ_Y1 = 433;
            double IZ_Z = 679;

            double IZ_V = 937;
            double IZ_W = 88876;
            double IZ_X = 6523;
            double IZ_Y = 7651;
            double IZ_Z_1 = 77433;
            double RAND_number21 = 0;
            double temp;

            // numsim is a double, so each pass runs while i < numsim/2; an even numsim gives
            // numsim paths across both passes.
            for (int i = 0; i < numsim / 2; i++) // 'Loop for number of simulations/2                          
            {
                sigmaSQ = sigma_2;
                S = SS; //'needed for the loop(i)
                bool knockedOut = false;

                // One step per day up to tau; a fractional tau rounds the step count up (10.5
                // gives 11 steps).
                for (int j = 0; j < delt; j++) //'days = total days,the time period starts from now to the maturity.
                {
                    RAND_number21 = Generate(ref IZ_V1, ref IZ_W1, ref IZ_X1, ref IZ_Y1, ref IZ_Z, ref IZ_V, ref IZ_W, ref IZ_X, ref IZ_Y, ref IZ_Z_1);
                    temp = normsinv(RAND_number21);


                    double midvarnc1 = Math.Pow(sigmaSQ, 0.5);
                    double expterm1 = (r - q - 0.5 * sigmaSQ) * boom;
                    double expterm2 = midvarnc1 * h * temp;
                    S = S * System.Math.Exp(expterm1 + expterm2);
                    // The barrier is tested only at the daily levels, and once set, the flag stays
                    // true for the rest of the path.
                    if (S >= UB) knockedOut = true;
                }
                //'Calculate the payoff for every path
                double tempval = 0;

                // Only "Reverse UAOC" (paying S - K) and "Standard UAOP" (paying K - S) produce
                // payoffs; any other optype adds 0 per path.
                if ((string.Compare(optype, "Reverse UAOC") == 0))
                {
                    // The barrier is checked at each daily step along the path.
                    if (!knockedOut)
                    {
                        tempval = tempval + Math.Max(S - K, 0);
                    }
                    else
                    {
                        tempval = 0;
                    }
                }

                if ((string.Compare(optype, "Standard UAOP") == 0) && !knockedOut)
                {
                    tempval = tempval + Math.Max(K - S, 0);
                }
                Sum = Sum + tempval;
            } //' End of Loop for number of simulations/2

            //Resets the generator seeds for the antithetic paths
            IZ_V1 = 23;
            IZ_W1 = 789;
            IZ_X1 = 1989;
            IZ_Y1 = 433;
            IZ_Z = 679;

            IZ_V = 937;
            IZ_W = 88876;
            IZ_X = 6523;
            IZ_Y = 7651;
            IZ_Z_1 = 77433;

            for (int i = 0; i < numsim / 2; i++)
            {
                sigmaSQ = sigma_2;
                S = SS; //'needed for the loop(i)
                bool knockedOut = false;

                for (int j = 0; j < delt; j++) //'days = total days,the time period starts from now to the maturity.
                {
                    RAND_number21 = Generate(ref IZ_V1, ref IZ_W1, ref IZ_X1, ref IZ_Y1, ref IZ_Z, ref IZ_V, ref IZ_W, ref IZ_X, ref IZ_Y, ref IZ_Z_1);

                    // Negated quantile: the mirror of the matching draw from the first pass.
                    temp = -normsinv(RAND_number21);



                    double midvarnc1 = Math.Pow(sigmaSQ, 0.5);
                    double expterm1 = (r - q - 0.5 * sigmaSQ) * boom;
                    double expterm2 = (midvarnc1 * h * temp);
                    S = S * System.Math.Exp(expterm1 + expterm2);
                    if (S >= UB) knockedOut = true;
                }
                //'Calculate the payoff for every path
                double tempval2 = 0;

                if ((string.Compare(optype, "Reverse UAOC") == 0))
                {
                    if (!knockedOut)
                    {
                        tempval2 = tempval2 + Math.Max(S - K, 0);
                    }
                    else
                    {
                        tempval2 = 0;
                    }
                }
                if ((string.Compare(optype, "Standard UAOP") == 0) && !knockedOut)
                {

                    tempval2 = tempval2 + Math.Max(K - S, 0);
                }
                Sum = Sum + tempval2;
            } //' End of second loop for number of simulations/2 i.e. total of n iterations

            //'Average the payoff together and get the price.
            double BSMC = Math.Exp(-r * tau / 365) * Sum / numsim; // /365 to convert annual rate to days rate

            return BSMC;
        }


        public double VegaCalCulation(double spot, double strike, double IR1, double IR2, double Vol, double FixingDays, double ForwardDays)
        {
            double vega;
            double p1 = CPP_Pput_FXin_2T(spot, strike, IR2, IR1, Vol + 0.01, FixingDays, ForwardDays) / spot;
            double p2 = CPP_Pput_FXin_2T(spot, strike, IR2, IR1, Vol - 0.01, FixingDays, ForwardDays) / spot;
            vega = 0;
            return vega;

        }

        /// <summary>
        /// Put over two horizons built from CPP_d1_FX_2T and CPP_d2_FX_2T. Both legs discount over
        /// T_Set, with r discounting the strike and q the spot.
        /// </summary>
        private double CPP_Pput_FXin_2T(double S, double X, double r, double q, double v, double T_Set, double T_Mat)
        {
            double p1, p2, cpp_Pput_FXin_2T;
            p1 = -S * Math.Exp(-q * T_Set) * CND(-CPP_d1_FX_2T(S, X, r, q, v, T_Set, T_Mat));
            p2 = X * Math.Exp(-r * T_Set) * CND(-CPP_d2_FX_2T(S, X, r, q, v, T_Set, T_Mat));
            cpp_Pput_FXin_2T = p1 + p2;
            return cpp_Pput_FXin_2T;
        }

        /// <summary>
        /// Drift over T_Set; variance and denominator over T_Mat.
        /// </summary>
        private double CPP_d1_FX_2T(double S, double X, double r, double q, double v, double T_Set, double T_Mat)
        {
            double cpp_d1_FX_2T;
            cpp_d1_FX_2T = (Math.Log(S / X) + (r - q) * T_Set + v * v / 2 * T_Mat) / (v * Math.Sqrt(T_Mat));
            return cpp_d1_FX_2T;

        }

        /// <summary>
        /// Drift and variance both run over T_Mat, with v²/2 subtracted.
        /// </summary>
        private double CPP_d2_FX_2T(double S, double X, double r, double q, double v, double T_Set, double T_Mat)
        {
            double cpp_d2_FX_2T;


            cpp_d2_FX_2T = (Math.Log(S / X) + (r - q) * T_Mat - v * v / 2 * T_Mat) / v / Math.Sqrt(T_Mat);
            return cpp_d2_FX_2T;
        }      

        /// <summary>
        /// Uniform generator made of two recurrences, each over five state values that the caller
        /// holds and passes by ref. Each call reduces a combination of three stored values modulo a
        /// fixed constant, shifts the five values down one place and stores the new one last. The
        /// two new values are then combined into one output. Callers must keep passing the same
        /// variables for the sequence to advance.
        /// </summary>
        public double Generate(ref double s10, ref double s11, ref double s12, ref double s13, ref double s14, ref double s20, ref double s21, ref double s22, ref double s23, ref double s24)
        {
            try
            {
                double ss10, ss20, r;

                double temp = 1154721 * s13 - 1108499 * s10;

                // A positive partial sum is shifted down by a fixed constant before the third term
                // is added.
                if (temp > 0)
                {
                    temp = temp - 7473172652438757.0;
                }


                temp = temp + 1739991 * s11;

                // Subtracting ceil(temp/m)*m leaves temp in (-m, 0]; adding m back to a negative
                // value puts the result in [0, m).
                r = Math.Ceiling(temp / 4294949027);
                temp = temp - r * 4294949027;

                if (temp < 0)
                {
                    temp = temp + 4294949027;
                }


                // Queue shift: the oldest value drops out and the new one goes last, so the next
                // call reads the updated window.
                s10 = s11;
                s11 = s12;
                s12 = s13;
                s13 = s14;

                s14 = temp;
                ss10 = temp;
                // Second recurrence, following the same pattern with its own multipliers and
                // modulus.
                ss20 = (1776413 * s24 - 1641052 * s20);

                if (ss20 > 0)
                {
                    ss20 = ss20 - 3715990064523381.0;

                }

                ss20 = ss20 + (865203) * s22;
                r = Math.Ceiling(ss20 / 4294934327);
                ss20 = ss20 - r * 4294934327;


                if (ss20 < 0)
                {
                    ss20 = ss20 + 4294934327;

                }

                s20 = s21;
                s21 = s22;
                s22 = s23;
                s23 = s24;
                s24 = ss20;

                // Difference of the two streams, wrapped by the first modulus when it is not
                // positive, then scaled by a fixed factor. Because the second modulus is smaller
                // than the first, both branches give a positive value.
                if (ss10 <= ss20)
                {
                    return ((ss10 - ss20 + 4294949027) * 2.32831633968346e-10);
                }
                else
                {
                    return ((ss10 - ss20) * 2.32831633968346e-10);
                }
            }


            catch
            {
                // Any exception yields 0.
                return 0;
            }
        }



        /// <summary>
        /// Interpolates a vol term structure linearly in total variance (vol² × period) between the
        /// pillars that bracket x, then converts the result back to a vol at x. Periods must be
        /// ascending.
        /// </summary>
        public double linear(int[] periodcolArray, double[] ratecolArray, int size, double x, double fixing)
        {
            int i = 0;

            // Beyond the largest period, returns the last element of ratecolArray by its length,
            // not by size.
            if (x > System.Linq.Enumerable.Max(periodcolArray))
            {
                return ratecolArray[ratecolArray.Length - 1];
            }

            // Stops at the first period not below x. Since x does not exceed the maximum here, the
            // scan stays in range for ascending periods.
            while (x > periodcolArray[i])
            {
                i += 1;
            }

            // An x at or below the first period returns the first rate.
            if (i == 0)
            {
                return ratecolArray[0];
            }

            else
            {
                double maxrate = ratecolArray[i - 1];

                double minrate = ratecolArray[i];

                double maxperiod = periodcolArray[i - 1];

                double minperiod = periodcolArray[i];

                // Example: periods {30, 60}, vols {0.10, 0.12} and x = 45 give variances 0.3 and
                // 0.864, interpolated to 0.582; dividing by 45 and taking the root gives about
                // 0.1137.
                double maxvar = (Math.Pow(maxrate, 2) * maxperiod);

                double minvar = (Math.Pow(minrate, 2) * minperiod);

                double fwdvar = maxvar + (minvar - maxvar) * (x - maxperiod) / (minperiod - maxperiod);

                double fwdvol = Math.Pow(fwdvar / x, 0.5);

                return fwdvol;
            }

        }


        /// <summary>
        /// Plain linear interpolation of rates, with the same bracketing, flat ends and
        /// ascending-period rule as linear. Example: periods {30, 60}, rates {0.02, 0.03} and x =
        /// 45 give 0.025.
        /// </summary>
        public double IR_linear(int[] periodcolArray, double[] ratecolArray, int size, double x, double fixing)
        {
            int i = 0;

            if (x > System.Linq.Enumerable.Max(periodcolArray))
            {
                return ratecolArray[ratecolArray.Length - 1];
            }
            else
            {
                while (x > periodcolArray[i])
                {
                    i += 1;
                }
            }

            if (i == 0)
            {
                return ratecolArray[0];
            }

            else
            {
                double maxrate = ratecolArray[i - 1];

                double minrate = ratecolArray[i];

                double maxperiod = periodcolArray[i - 1];

                double minperiod = periodcolArray[i];

                double lgRet = maxrate + (minrate - maxrate) * (x - maxperiod) / (minperiod - maxperiod);
                return lgRet;


            }

        }


        /// <summary>
        /// Vanna-volga price that solves a 3×3 system for three values. The system pairs vanilla
        /// vega, vanna and volga at the ATM, 25-delta call and 25-delta put strikes with their
        /// smile costs. The solved values then weight the target's greeks, which are added to its
        /// ATM-vol price, with p_survival scaling the corrections.
        /// </summary>
        public double VVprice1(string option_type, double spot, double strike, double rd, double rf, double vATM, double v25dC, double v25dP, double tenor, double barrier1, double barrier2, double notional, double k25dP, double k25dC, double kATM, double p_survival)
        {
            try
            {
                // eta and omega = 0.5 + 0.5*p_survival scale the vega and volga terms, and theta =
                // p_survival scales the vanna term; p_survival = 0.6 gives 0.8 and 0.6.
                var eta = .5 + .5 * p_survival;
                var theta = p_survival;
                var omega = eta;

                double[] zAnothor = new double[3];
                double[,] bsweights = new double[3, 3];
                double[,] bsweightsinverse = new double[3, 3];



                // Smile cost per strike: 0 at ATM, and for the 25-delta call and put, the price at
                // market vol minus the price at ATM vol, times notional.
                zAnothor[0] = 0;
                zAnothor[1] = (
                   premium("Vanilla Call", spot, rd, rf, k25dC, tenor, v25dC, barrier1, barrier2)
                 - premium("Vanilla Call", spot, rd, rf, k25dC, tenor, vATM, barrier1, barrier2)
                 ) * notional;

                zAnothor[2] = (
                   premium("Vanilla Put", spot, rd, rf, k25dP, tenor, v25dP, barrier1, barrier2)
                 - premium("Vanilla Put", spot, rd, rf, k25dP, tenor, vATM, barrier1, barrier2)
                 ) * notional;

                // Rows are vega, vanna and volga; columns are the ATM, 25-delta call and 25-delta
                // put strikes, all at ATM vol. The vanna row carries an extra factor of spot,
                // matching z3vanna below.
                bsweights[0, 0] = (bsvega(spot, kATM, rd, rf, vATM, tenor)) * notional;
                bsweights[0, 1] = (bsvega(spot, k25dC, rd, rf, vATM, tenor)) * notional;
                bsweights[0, 2] = (bsvega(spot, k25dP, rd, rf, vATM, tenor)) * notional;
                bsweights[1, 0] = (bsvanna(spot, kATM, rd, rf, vATM, tenor)) * notional * spot;
                bsweights[1, 1] = (bsvanna(spot, k25dC, rd, rf, vATM, tenor)) * notional * spot;
                bsweights[1, 2] = (bsvanna(spot, k25dP, rd, rf, vATM, tenor)) * notional * spot;
                bsweights[2, 0] = (bsvolga(spot, kATM, rd, rf, vATM, tenor)) * notional;
                bsweights[2, 1] = (bsvolga(spot, k25dC, rd, rf, vATM, tenor)) * (notional);
                bsweights[2, 2] = (bsvolga(spot, k25dP, rd, rf, vATM, tenor)) * (notional);


                // inverse reports failure only through its return string.
                if (inverse(bsweights, ref bsweightsinverse) != "successful")
                {

                    return 999999; // 999999 means the weights could not be inverted
                }

                // Multiplies the inverse by the smile-cost vector; since zAnothor[0] is 0, the
                // first column does not contribute.
                double z1ANothor = (bsweightsinverse[0, 0] * zAnothor[0] + bsweightsinverse[0, 1] * zAnothor[1] + bsweightsinverse[0, 2] * zAnothor[2]);
                double z2ANothor = (bsweightsinverse[1, 0] * zAnothor[0] + bsweightsinverse[1, 1] * zAnothor[1] + bsweightsinverse[1, 2] * zAnothor[2]);
                double z3ANothor = (bsweightsinverse[2, 0] * zAnothor[0] + bsweightsinverse[2, 1] * zAnothor[1] + bsweightsinverse[2, 2] * zAnothor[2]);

                // The target's ATM-vol price plus its vega, vanna and volga, each paired in order
                // with one solved value and its survival factor.
                double z1premium = premium(option_type, spot, rd, rf, strike, tenor, vATM, barrier1, barrier2) * notional;
                double z2vega = vega(option_type, spot, rd, rf, strike, tenor, vATM, barrier1, barrier2) * notional * eta * (z1ANothor);
                double z3vanna = vanna(option_type, spot, rd, rf, strike, tenor, vATM, barrier1, barrier2) * spot * notional * theta * z2ANothor;
                double z4volga = volga(option_type, spot, rd, rf, strike, tenor, vATM, barrier1, barrier2) * notional * omega * (z3ANothor);

                return z1premium + z2vega + z3vanna + z4volga;
            }

            catch (Exception ex)
            {
                // Any failure is rethrown as a new plain Exception that carries only the message.
                throw new Exception(ex.Message);
            }

        }
        /// <summary>
        /// Vanna-volga price: notional times the target's ATM-vol price, plus a smile correction.
        /// The correction takes the risk-reversal and butterfly costs from four 25-delta vanillas
        /// and scales them by the target's vanna and volga relative to those vanillas. The result
        /// is then multiplied by weight.
        /// </summary>
        public double VVprice(string option_type, double spot, double strike, double rd, double rf, double vATM, double v25dC, double v25dP, double tenor, double barrier1, double barrier2, double notional, double k25dP, double k25dC, double kATM, string rebateccy = "")
        {
            double z1premium, z2vega, z3vanna, z4volga;
            double ep = Math.Exp((rd - rf) * tenor);

            double C25d1, C25d2, C25d3, C25d4;


            // The put at the 25-delta put strike, priced at its smile vol and at ATM vol, then the
            // call at the 25-delta call strike, priced at ATM vol and at its smile vol.
            C25d1 = premium("Vanilla Put", spot, rd, rf, k25dP, tenor, v25dP, barrier1, barrier2);
            C25d2 = premium("Vanilla Put", spot, rd, rf, k25dP, tenor, vATM, barrier1, barrier2);
            C25d3 = premium("Vanilla Call", spot, rd, rf, k25dC, tenor, vATM, barrier1, barrier2);
            C25d4 = premium("Vanilla Call", spot, rd, rf, k25dC, tenor, v25dC, barrier1, barrier2);

            double Vanna25d1, Volga25d1, Vanna25d2, Volga25d2, Vanna25d3, Volga25d3, Vanna25d4, Volga25d4;

            // Scaled by 100 and 10000 to match the per-point units applied to the target's vanna
            // and volga below.
            Vanna25d1 = 100 * vanna("Vanilla Put", spot, rd, rf, k25dP, tenor, v25dP, barrier1, barrier2);
            Volga25d1 = 10000 * volga("Vanilla Put", spot, rd, rf, k25dP, tenor, v25dP, barrier1, barrier2);

            vanna("Vanilla Put", spot, rd, rf, k25dP, tenor, vATM, barrier1, barrier2);
            volga("Vanilla Put", spot, rd, rf, k25dP, tenor, vATM, barrier1, barrier2);

            vanna("Vanilla Call", spot, rd, rf, k25dC, tenor, vATM, barrier1, barrier2);
            volga("Vanilla Call", spot, rd, rf, k25dC, tenor, vATM, barrier1, barrier2);

            Vanna25d4 = 100 * vanna("Vanilla Call", spot, rd, rf, k25dC, tenor, v25dC, barrier1, barrier2);
            Volga25d4 = 10000 * volga("Vanilla Call", spot, rd, rf, k25dC, tenor, v25dC, barrier1, barrier2);

            double C25data, S25data, Vanna25data, Volga25data;
            // C25data is the call's smile cost minus the put's (risk reversal), and S25data is
            // their average (butterfly). Example: a call at 0.012 vs 0.010 at ATM and a put at
            // 0.009 vs 0.008 give C25data = 0.001 and S25data = 0.0015.
            C25data = C25d4 - C25d1 - (C25d3 - C25d2);
            S25data = 0.5 * (C25d4 + C25d1) - (C25d3 + C25d2) * 0.5;
            Vanna25data = Vanna25d4 - Vanna25d1;
            Volga25data = 0.5 * (Volga25d4 + Volga25d1);
            double ATMdelta, ATMVanna, ATMVarl, ATMVolga;
            double weight_bs;
            // No rebate currency is passed here, so weight uses its "RHC" default.
            weight_bs = weight(option_type, spot, barrier1, 1, tenor, rd, rf, vATM, barrier2);
            double pvstfright;
            pvstfright = notional * premium(option_type, spot, rd, rf, strike, tenor, vATM, barrier1, barrier2, rebateccy);
            double ATMVariance;
            ATMVarl = notional * 100 * vanna(option_type, spot, rd, rf, strike, tenor, vATM, barrier1, barrier2, rebateccy);
            ATMVariance = notional * 10000 * volga(option_type, spot, rd, rf, strike, tenor, vATM, barrier1, barrier2, rebateccy);
            double pvVannaright;
            double pvVolgaright;
            double VWeightLeft, VWeightRight;
            double pvATMBSright, KIPrice;
            // Vanna ratio times risk-reversal cost plus volga ratio times butterfly cost. Equal
            // 25-delta vannas, or a zero volga average, divide by zero and give infinity or NaN.
            VWeightLeft = ATMVarl / Vanna25data;
            pvVolgaright = ATMVariance / Volga25data * S25data;
            pvVannaright = VWeightLeft * C25data;
            ATMdelta = pvVannaright + pvVolgaright;
            pvATMBSright = weight_bs * ATMdelta;

            // ATM price scaled by notional, plus the weighted correction.
            KIPrice = pvstfright + pvATMBSright;

            return KIPrice;

        }

        /// <summary>
        /// Runs the same calculation as VVprice. Through the ref arguments it returns the target's
        /// vanna scaled by 100×notional, its volga scaled by 10000×notional, and the weight, which
        /// here receives rebateccy.
        /// </summary>
        public void VV_Vanna_Volga_Prob(string option_type, double spot, double strike, double rd, double rf, double vATM, double v25dC, double v25dP, double tenor, double barrier1, double barrier2, double notional, double k25dP, double k25dC, double kATM, ref double vanna_return, ref double volga_return, ref double prob_return, string rebateccy = "")

        {
            double z1premium, z2vega, z3vanna, z4volga;
            double ep = Math.Exp((rd - rf) * tenor);

            double C25d1, C25d2, C25d3, C25d4;


            C25d1 = premium("Vanilla Put", spot, rd, rf, k25dP, tenor, v25dP, barrier1, barrier2);
            C25d2 = premium("Vanilla Put", spot, rd, rf, k25dP, tenor, vATM, barrier1, barrier2);
            C25d3 = premium("Vanilla Call", spot, rd, rf, k25dC, tenor, vATM, barrier1, barrier2);
            C25d4 = premium("Vanilla Call", spot, rd, rf, k25dC, tenor, v25dC, barrier1, barrier2);
            double Vanna25d1, Volga25d1, Vanna25d2, Volga25d2, Vanna25d3, Volga25d3, Vanna25d4, Volga25d4;

            Vanna25d1 = 100 * vanna("Vanilla Put", spot, rd, rf, k25dP, tenor, v25dP, barrier1, barrier2);
            Volga25d1 = 10000 * volga("Vanilla Put", spot, rd, rf, k25dP, tenor, v25dP, barrier1, barrier2);

            vanna("Vanilla Put", spot, rd, rf, k25dP, tenor, vATM, barrier1, barrier2);
            volga("Vanilla Put", spot, rd, rf, k25dP, tenor, vATM, barrier1, barrier2);

            vanna("Vanilla Call", spot, rd, rf, k25dC, tenor, vATM, barrier1, barrier2);
            volga("Vanilla Call", spot, rd, rf, k25dC, tenor, vATM, barrier1, barrier2);

            Vanna25d4 = 100 * vanna("Vanilla Call", spot, rd, rf, k25dC, tenor, v25dC, barrier1, barrier2);
            Volga25d4 = 10000 * volga("Vanilla Call", spot, rd, rf, k25dC, tenor, v25dC, barrier1, barrier2);

            double C25data, S25data, Vanna25data, Volga25data;
            C25data = C25d4 - C25d1 - (C25d3 - C25d2);
            S25data = 0.5 * (C25d4 + C25d1) - (C25d3 + C25d2) * 0.5;
            Vanna25data = Vanna25d4 - Vanna25d1;
            Volga25data = 0.5 * (Volga25d4 + Volga25d1);
            double ATMdelta, ATMVanna, ATMVarl, ATMVolga;
            double weight_bs;
            weight_bs = weight(option_type, spot, barrier1, 1, tenor, rd, rf, vATM, barrier2, rebateccy);
            double pvstfright;
            pvstfright = notional * premium(option_type, spot, rd, rf, strike, tenor, vATM, barrier1, barrier2, rebateccy);
            double ATMVariance;
            ATMVarl = notional * 100 * vanna(option_type, spot, rd, rf, strike, tenor, vATM, barrier1, barrier2, rebateccy);
            ATMVariance = notional * 10000 * volga(option_type, spot, rd, rf, strike, tenor, vATM, barrier1, barrier2, rebateccy);
            double pvVannaright;
            double pvVolgaright;
            double VWeightLeft, VWeightRight;
            double pvATMBSright, KIPrice;
            VWeightLeft = ATMVarl / Vanna25data;
            pvVolgaright = ATMVariance / Volga25data * S25data;
            pvVannaright = VWeightLeft * C25data;
            ATMdelta = pvVannaright + pvVolgaright;
            pvATMBSright = weight_bs * ATMdelta;

            KIPrice = pvstfright + pvATMBSright;
            vanna_return = ATMVarl;
            volga_return = ATMVariance;
            prob_return = weight_bs;
        }

        /// <summary>
        /// Inverts a 3×3 matrix as adjugate over determinant, writing into the caller's array and
        /// returning "successful". A zero determinant returns "determinant 0" and leaves the output
        /// untouched. Example: the identity gives det = 1 and inverse_matrix[0,0] = a[1,1]*a[2,2] -
        /// a[1,2]*a[2,1] = 1.
        /// </summary>
        public string inverse(double[,] a, ref double[,] inverse_matrix)
        {
            double det, row_norm;

            det = 0;
            for (int i = 0; i < 3; i++)
            {
                // First-row expansion with cyclic indices: i = 0 pairs rows 1 and 2 at columns 1
                // and 2, i = 1 at columns 2 and 0, and i = 2 at columns 0 and 1.
                det = det + a[0, i] * (a[1, (i + 1) % 3] * a[2, (i + 2) % 3] - a[1, (i + 2) % 3] * a[2, (i + 1) % 3]);
            }

            // Only an exact 0 fails; a nearly singular matrix is still inverted and yields very
            // large entries.
            if (det == 0)
            {
                return "determinant 0";
            }
            else
            {
                for (int i = 0; i < 3; i++)
                {
                    for (int j = 0; j < 3; j++)
                    {
                        // Cofactor of a[j, i] via cyclic indices, which builds the transpose
                        // (adjugate) directly without a sign table.
                        inverse_matrix[i, j] = (a[(j + 1) % 3, (i + 1) % 3] * a[(j + 2) % 3, (i + 2) % 3] - a[(j + 1) % 3, (i + 2) % 3] * a[(j + 2) % 3, (i + 1) % 3]) / det;
                    }
                }
            }

            return "successful";

        }
        /// <summary>
        /// Mixed central difference of premium in spot and vol, with absolute steps of 0.0001 each:
        /// (P(+,+) - P(-,+) - P(+,-) + P(-,-)) / (4hk), then divided by 100 to express it per vol
        /// point.
        /// </summary>
        public double vanna(string optype, double spot, double rd, double rf, double strike, double tenor, double vol, double barrier, double barrier2, string rebateccy = "")
        {
            double h = 0.0001;
            double k = 0.0001;
            double pre1 = premium(optype, spot + h, rd, rf, strike, tenor, vol + k, barrier, barrier2, rebateccy);
            double pre2 = premium(optype, spot - h, rd, rf, strike, tenor, vol + k, barrier, barrier2, rebateccy);
            double pre3 = premium(optype, spot + h, rd, rf, strike, tenor, vol - k, barrier, barrier2, rebateccy);
            double pre4 = premium(optype, spot - h, rd, rf, strike, tenor, vol - k, barrier, barrier2, rebateccy);
            return (pre1 - pre2 - pre3 + pre4) / (4 * h * k * 100);
        }

        /// <summary>
        /// Central difference in vol with a step of 0.0001, then divided by 100 for a one-point vol
        /// move. Example: a change of 0.00002 across the 0.0002 span gives 0.1 per unit vol, or
        /// 0.001 per point.
        /// </summary>
        public double vega(string optype, double spot, double rd, double rf, double strike, double tenor, double vol, double barrier, double barrier2, string rebateccy = "")
        {

            double b = 0.0001;
            double pre1 = premium(optype, spot, rd, rf, strike, tenor, vol + b, barrier, barrier2, rebateccy);
            double pre2 = premium(optype, spot, rd, rf, strike, tenor, vol - b, barrier, barrier2, rebateccy);
            return (((pre1 - pre2) / (2 * b)) / 100);
        }
        /// <summary>
        /// Differences vega at vol ± 0.0001 and divides by 100 again, so the result is per vol
        /// point squared; it costs four premium evaluations.
        /// </summary>
        public double volga(string optype, double spot, double rd, double rf, double strike, double tenor, double vol, double barrier, double barrier2, string rebateccy = "")
        {

            double b = 0.0001;
            double vega1 = vega(optype, spot, rd, rf, strike, tenor, vol + b, barrier, barrier2, rebateccy);
            double vega2 = vega(optype, spot, rd, rf, strike, tenor, vol - b, barrier, barrier2, rebateccy);
            return ((vega1 - vega2) / (2 * b) / 100);
        }


        /// <summary>
        /// Closed-form vega S e^(-rf t) n(d1) sqrt(t), divided by 100 for a one-point vol move to
        /// match vega. Example: S = K, rl = rf, vol 0.1 and t = 1 give d1 = 0.05 and n(d1) ≈
        /// 0.3984, so bsvega ≈ 0.003984·S.
        /// </summary>
        public double bsvega(double S, double K, double rl, double rf, double vol, double t)
        {

            double d1 = 0;
            d1 = (Math.Log(S / K) + (rl - rf + (Math.Pow(vol, 2)) / 2) * t) / (vol * Math.Pow(t, 0.5));
            double res1 = S * Math.Exp(-rf * t) * ND(d1) * Math.Pow(t, 0.5) / 100;
            return res1;
        }

        /// <summary>
        /// Standard normal density; ND(0) ≈ 0.3989.
        /// </summary>
        public double ND(double X)
        {
            double res = 1 / (Math.Pow(2 * Math.PI, 0.5)) * Math.Exp(-(Math.Pow(X, 2)) / 2);
            return res;
        }

        /// <summary>
        /// Closed-form vanna -vega*d2/(spot*vol*sqrt(t)), which inherits the per-point scale of
        /// bsvega.
        /// </summary>
        public double bsvanna(double spot, double K, double rl, double rf, double vol, double t)
        {
            double d1 = 0;
            double d2 = 0;
            double nd1 = 0; double nd1new = 0; double nd2; double nd2new = 0;
            double v;
            double cut1;

            d1 = (Math.Log(spot / K) + (rl - rf + (Math.Pow(vol, 2)) / 2) * t) / (vol * Math.Pow(t, 0.5));
            d2 = d1 - vol * Math.Pow(t, 0.5);
            nd1 = Math.Exp(-(Math.Pow(d1, 2)) / 2) / Math.Pow(2 * Math.PI, 0.5);
            nd2 = Math.Exp(-(Math.Pow(d2, 2)) / 2) / Math.Pow(2 * Math.PI, 0.5);

            cut1 = spot * vol * Math.Pow(t, 0.5);

            v = bsvega(spot, K, rl, rf, vol, t);
            return -v * d2 / cut1;
        }

        /// <summary>
        /// Closed-form volga vega*d1*d2/vol. The extra 0.01 on top of bsvega's /100 puts it per vol
        /// point squared, the same scale as volga.
        /// </summary>
        public double bsvolga(double spot, double K, double rl, double rf, double vol, double t)
        {
            double d1 = 0;
            double d2 = 0;
            double nd1 = 0;
            double nd2;
            double v;

            d1 = (Math.Log(spot / K) + (rl - rf + (Math.Pow(vol, 2)) / 2) * t) / (vol * Math.Pow(t, 0.5));
            d2 = d1 - vol * Math.Pow(t, 0.5);
            nd1 = Math.Exp(-(Math.Pow(d1, 2)) / 2) / Math.Pow(2 * Math.PI, 0.5);
            nd2 = Math.Exp(-(Math.Pow(d2, 2)) / 2) / Math.Pow(2 * Math.PI, 0.5);


            v = bsvega(spot, K, rl, rf, vol, t);
            return .01 * v / vol * d1 * d2;
        }

    }

}
