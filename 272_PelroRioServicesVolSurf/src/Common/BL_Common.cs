/*
 * Provides numeric helpers for curve work: three interpolators that estimate y at a given x from
 * N+1 sample points (piecewise linear, natural cubic spline and a least-squares straight line),
 * plus a deposit-to-yield conversion. Each public evaluator first returns the sample's own Y on an
 * exact X match. Otherwise the spline and least-squares evaluators fill their coefficients through
 * private routines and then evaluate. Every division by a computed value goes through ZeroCheck,
 * so a zero denominator becomes 1E-07 instead of raising. The class keeps no state, but CSI_eval
 * writes second derivatives into the caller's Z array.
 */
using System;
using System.ServiceModel.Web;

using PelroRio.NDLib.Core.ExtendedMethods;

using PelroRio.SVCLib.Core.Com;
using PelroRio.NDLib.Core;
namespace PelroRio.Services.VolSurf.Common
{
    public class BL_Common
    {
        #region Public Function
        /// <summary>
        /// To Calculate The Spot Rate Using Simple Linear Interpolation Method
        /// </summary>
        public double SLI_eval(long N, double[] X, double[] Y, double xvalue)
        {
            try
            {
                double result;
                long i = 0;
                // N is the last index, not the count, so X and Y must hold at least N+1 entries,
                // and an exact hit returns the stored Y without interpolating.
                for (i = 0; i <= N; i++)
                {
                    if (xvalue == X[i])
                    {
                        return Y[i];
                    }
                }

                // Finds the segment start as the first i, counting down from N-1 to 1, with X[i]
                // <= xvalue, which relies on X being ascending. If none qualifies, the loop leaves
                // i at 0. Points below X[1] therefore use the first segment, and points above X[N]
                // extrapolate along the last one.
                for (i = N - 1; i >= 1; i += -1)
                {
                    if (xvalue - X[i] >= 0)
                    {
                        break;
                    }
                }

                result = X[i + 1] - X[i];
                // Example: X={1,2,4}, Y={10,20,40}, N=2 and xvalue=3 select i=1, giving
                // 20+(40-20)*(3-2)/2 = 30.
                return Y[i] + (Y[i + 1] - Y[i]) * (xvalue - X[i]) / ZeroCheck(result);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// To Calculate The Spot Rate Using Cubic Spline Interpolation Method
        /// </summary>
        public double CSI_eval(long N, double[] X, double[] Y, double[] Z, double xvalue)
        {
            try
            {
                // Variable Declaration
                double a;
                double b;
                long i = 0;

                for (i = 0; i <= N; i++)
                {
                    if (xvalue == X[i])
                    {
                        return Y[i];
                    }
                }
                // Runs only after the exact-match check, so on a hit Z is left as the caller
                // passed it; otherwise Z needs N+1 slots and is overwritten.
                CSI_coef(N, X, Y, Z);
                for (i = N - 1; i >= 1; i += -1)
                {
                    if (xvalue - X[i] >= 0)
                    {
                        break;
                    }
                }

                a = X[i + 1] - X[i];
                // With t = xvalue-X[i], the segment cubic is evaluated in nested form as Y[i] +
                // t*(slope + t*b), where b combines the quadratic and cubic terms.
                b = Z[i] / 2 + (xvalue - X[i]) * (Z[i + 1] - Z[i]) / ZeroCheck(6 * a);
                var S_S_I_Rate = -(a / 6) * (Z[i + 1] + 2 * Z[i]) + (Y[i + 1] - Y[i]) / ZeroCheck(a);
                return Y[i] + (xvalue - X[i]) * (S_S_I_Rate + (xvalue - X[i]) * b);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// To Calculate The Spot Rate Using Linear Square Fit Interpolation Method
        /// </summary>
        public double LSI_eval(long N, double[] X, double[] Y, double xvalue)
        {
            // Variable Declaration
            double slope = 0;
            double intercept = 0;

            try
            {

                for (long i = 0; i <= N; i++)
                {
                    if (xvalue == X[i])
                    {
                        return Y[i];
                    }
                }
                // Any x that is not a sample gets the fitted line's value, which need not pass
                // through the nearby samples.
                LSI_coef(N, X, Y, ref slope, ref intercept);
                return slope * xvalue + intercept;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// To Check For Zero Value And Convert It To Any Tiny Value
        /// </summary>
        public double ZeroCheck(double dblInput)
        {
            // Any magnitude below 1E-07 maps to +1E-07, so a tiny negative such as -5E-08 also
            // flips sign.
            if (Math.Abs(dblInput) < 1E-07)
            {
                return 1E-07;
            }
            return dblInput;
        }
        #endregion
        #region Private Function

        /// <summary>
        /// To Calculate Coefficients For Linear Square Fit Interpolation Method
        /// </summary>
        private void LSI_coef(long N, double[] X, double[] Y, ref double a, ref double B)
        {
            // Variable Declaration

            double Sig_X = 0;  //Sigma X
            double Sig_Y = 0;  //Sigma Y
            double Sig_Y2 = 0; //Sigma X2
            double Sig_XY = 0; //Sigma XY
            double num = 0;
            long i = 0;
            try
            {
                for (i = 0; i <= N; i++)
                {
                    Sig_X = Sig_X + X[i];
                    Sig_Y2 = Sig_Y2 + (X[i] * X[i]);
                    Sig_Y = Sig_Y + Y[i];
                    Sig_XY = Sig_XY + (X[i] * Y[i]);
                }

                // num is n*Σx² - (Σx)² with n = N+1. It is zero when all X are equal, and
                // ZeroCheck then substitutes 1E-07.
                num = ((N + 1) * Sig_Y2) - (Sig_X * Sig_X);
                // Example: X={0,1,2}, Y={1,3,5}, N=2 gives Σx=3, Σx²=5, Σy=9, Σxy=13 and num=6, so
                // slope a=(39-27)/6=2 and intercept B=(45-39)/6=1.
                a = ((N + 1) * Sig_XY - Sig_X * Sig_Y) / ZeroCheck(num);
                B = (Sig_Y2 * Sig_Y - Sig_X * Sig_XY) / ZeroCheck(num);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// To Calculate Coefficients For Cubic Spline Interpolation Method
        /// </summary>
        private void CSI_coef(long N, double[] X, double[] Y, double[] Z)
        {
            // Variable Declaration
            double[] h = new double[N - 1 + 1];
            double[] d = new double[N - 1 + 1];
            double[] u = new double[N - 1 + 1];
            double[] v = new double[N - 1 + 1];

            try
            {
                for (long i = 0; i <= N - 1; i++)
                {
                    h[i] = X[i + 1] - X[i];
                    d[i] = (Y[i + 1] - Y[i]) / ZeroCheck(h[i]);
                }
                u[1] = 2 * (h[0] + h[1]);
                v[1] = 6 * (d[1] - d[0]);

                for (long i = 2; i <= N - 1; i++)
                {
                    // Forward elimination: each row subtracts the previous row scaled by
                    // h[i-1]/u[i-1], which removes the sub-diagonal term.
                    u[i] = 2 * (h[i] + h[i - 1]) - h[i - 1] * h[i - 1] / ZeroCheck(u[i - 1]);
                    v[i] = 6 * (d[i] - d[i - 1]) - h[i - 1] * v[i - 1] / ZeroCheck(u[i - 1]);
                }

                // Zero second derivatives at both ends give the natural-spline condition; back
                // substitution then fills Z[N-1] down to Z[1].
                Z[N] = 0;
                for (long i = N - 1; i >= 1; i += -1)
                {
                    Z[i] = (v[i] - h[i] * Z[i + 1]) / ZeroCheck(u[i]);
                }

                Z[0] = 0;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
        #region "General Conventions"
        /// <summary>
        /// Convert A Deposit Into Yield
        /// </summary>
        public long DepoToYield_PelroRio(double Depo, double Tenure, double Basis, ref double Return_Yield)
        {
            try
            {
                // Any other basis, for example 252, is treated as 360.
                if ((!(Basis == 360)) & (!(Basis == 365)))
                {
                    Basis = 360;
                }
                // On zero tenure, Return_Yield keeps whatever value the caller passed in.
                if (Tenure == 0)
                {
                    return 0;
                }
                else
                {
                    // Continuously compounded yield: 100*ln(1+r*t/B)*B/t. Example: Depo 5, Tenure
                    // 360, Basis 360 gives about 4.879. The method returns 1 on success or 0 for
                    // zero tenure.
                    Return_Yield = 100 * Math.Log(1 + (Depo / 100) * (Tenure / ZeroCheck(Basis))) * Basis / ZeroCheck(Tenure);
                    return 1;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
    }
}
