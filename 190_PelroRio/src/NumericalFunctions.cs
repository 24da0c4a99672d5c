/*
 * Numerical helpers for one-dimensional interpolation and rate conversion. They cover two natural
 * cubic spline evaluators (CubicSpline solves its own system; CubicSpline_VBMatched takes its
 * second derivatives from CSI_coef), plus linear, Lagrange, straight-line and flat-step
 * interpolation and a continuous-to-simple rate conversion. No method reads an instance field, so
 * each can be called on its own. Most interpolators catch every exception and return -1. The
 * constructor and convertCompoundedToSimple instead rethrow wrapped in PelroRioServiceException,
 * and FlatInterpolation catches nothing.
 */
using System;
using PelroRio.NDLib.Core.Com;


internal class NumericalFunctions
{
    private bool c_Debug_ini;
    private bool c_Debug;
    private Logger oLogger;

    public NumericalFunctions(Logger oLog = null)
    {
        try
        {
            oLogger = oLog;
        }
        catch (Exception ex)
        {
            throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
        }
    }

    /// <summary>
    /// Linear search over the first nx points for the interval j with x[j] &lt;= xval &lt; x[j+1].
    /// Anything not bracketed, including xval equal to x[nx-1], returns nx-1.
    /// </summary>
    public int GetLeft_Index(double[] x, int nx, double xval)
    {
        for (int j = 0; j <= nx - 2; j++)
        {
            if (x[j] <= xval && xval < x[j + 1])
                return j;
        }
        // outside the range of x abscissa
        return nx - 1;
    }

    /// <summary>
    /// Natural cubic spline through the first nx points. Outside [x[0], x[nx-1]] it clamps to the
    /// end y values instead of extrapolating. Any exception, such as nx being larger than an array,
    /// yields -1.
    /// </summary>
    public double CubicSpline(double[] x, double[] y, int nx, double xval)
    {
        try
        {
            if (xval < x[0])
                return y[0];
            else if (xval > x[nx - 1])
                return y[nx - 1];
            else
            {
                int ntotal = nx - 1;
                int i, k;
                double xx, yy, b, c, d;

                double[] u = new double[ntotal + 2];
                double[] h = new double[ntotal + 2];

                double[] beta = new double[ntotal + 2];
                double[] alpha = new double[ntotal + 2];

                double[] gamma = new double[ntotal + 2];
                double[] p = new double[ntotal + 2];

                double[] s = new double[ntotal + 2];
                double[] r = new double[ntotal + 2];

                double[] q = new double[ntotal + 2];

                //' step 1
                for (i = 0; i <= ntotal - 1; i++)
                {
                    alpha[i] = x[i + 1] - x[i];
                    beta[i] = y[i + 1] - y[i];
                }

                i = 1;
                for (; i <= ntotal - 1; i++)
                {
                    gamma[i] = 3 * ((beta[i] / alpha[i]) - (beta[i - 1] / alpha[i - 1]));
                }

                //' step 2
                h[0] = 1;
                u[0] = 0;
                p[0] = 0;

                i = 1;
                for (; i <= ntotal - 1; i++)
                {
                    h[i] = 2 * (alpha[i - 1] + alpha[i]) - (alpha[i - 1] * u[i - 1]);
                    u[i] = alpha[i] / h[i];
                    p[i] = (gamma[i] - alpha[i - 1] * p[i - 1]) / h[i];
                }

                // r[ntotal]=0 is the natural condition at the right end.
                h[ntotal] = 0;
                r[ntotal] = 0;
                p[ntotal] = 0;

                //' step 3
                for (k = ntotal - 1; k >= 0; k--)
                {
                    r[k] = p[k] - u[k] * r[k + 1];
                    s[k] = (beta[k] / alpha[k]) - (alpha[k] / 3) * (r[k + 1] + 2 * r[k]);
                    q[k] = (r[k + 1] - r[k]) / (3 * alpha[k]);
                }

                //' step 4
                int left_indx;
                // When xval == x[nx-1] this returns ntotal. At that index s and q were never
                // written and r is 0, so y_out is exactly y[nx-1].
                left_indx = GetLeft_Index(x, nx, xval);

                xx = x[left_indx];
                yy = y[left_indx];
                b = s[left_indx];
                c = r[left_indx];
                d = q[left_indx];

                double y_out = yy + b * (xval - xx) + c * (xval - xx) * (xval - xx) + d * (xval - xx) * (xval - xx) * (xval - xx);

                alpha = null;
                beta = null;
                gamma = null;
                h = null;
                u = null;
                p = null;
                r = null;
                s = null;
                q = null;

                return y_out;
            }

        }
        catch
        {
            return -1;
        }

    }

    /// <summary>
    /// Here N counts intervals: x, y and Z each need at least N+1 entries, because CSI_coef writes
    /// Z[N] and the evaluation reads x[i+1]. Z is overwritten with the second derivatives.
    /// </summary>
    public double CubicSpline_VBMatched(double[] x, double[] y, double[] Z, int N, double xvalue)
    {
        try
        {
            long i;
            double hmj, deriv, second_deriv, yvalue;

            // ---------- Lookup Y_value from X_value ------------
            i = 0;
            for (; i < N; i++)
            {
                if (xvalue == x[i])
                {
                    yvalue = y[i];
                    break;
                }
            }
            // ---------- End of Lookup Y_value from X_value

            // ---------- Get Z_cofficient from X, Y and Z ------------
            CSI_coef(N, x, y, ref Z);
            // ---------- End of Getting Z_cofficient from X, Y and Z

            // ---------- Getting Y_value from X_value, X, Y & Z_cofficient ------------

            // ---------- Reverse Bisection Method : Select X ------------
            i = N - 1;
            // Picks the highest i in 1..N-1 with x[i] <= xvalue; if there is none, the loop ends
            // at i=0. For x={0,1,2,3}, N=3 and xvalue=1.5, it stops at i=1, the interval [1,2].
            // Values beyond x[N] use the last interval.
            for (; i >= 1; i--)
            {
                if ((xvalue - x[i] >= 0))
                {
                    break;
                }
            }
            // ---------- End of Reverse Bisection Method : Select X

            hmj = x[i + 1] - x[i];
            second_deriv = Z[i] / 2 + (xvalue - x[i]) * (Z[i + 1] - Z[i]) / (6 * hmj);
            deriv = -(hmj / 6) * (Z[i + 1] + (2 * Z[i])) + (y[i + 1] - y[i]) / hmj;
            // Expands the cubic in t = xvalue - x[i] as y[i] + deriv·t + (Z[i]/2)·t² +
            // (Z[i+1]-Z[i])/(6·hmj)·t³.
            return y[i] + (xvalue - x[i]) * (deriv + (xvalue - x[i]) * second_deriv);

            // ---------- End of Getting Y_value from X_value, X, Y & Z_cofficient
        }
        catch
        {
            return -1;
        }
    }

    /// <summary>
    /// Fills Z with the natural spline's second derivatives at x[0..N] using the tridiagonal
    /// (Thomas) algorithm. N must be at least 2, because u[1] reads h[1]. It always returns 1 and
    /// lets any exception propagate to the caller.
    /// </summary>
    public double CSI_coef(long N, double[] x, double[] y, ref double[] Z)
    {
        double[] h = null, g = null, u = null, v = null;

        h = new double[(int)N];
        g = new double[(int)N];
        u = new double[(int)N];
        v = new double[(int)N];

        long i = 0;
        i = 0;
        for (; i <= N - 1; i++)
        {
            h[i] = x[i + 1] - x[i];
            g[i] = (y[i + 1] - y[i]) / h[i];
        }

        // Solution using TDMA algorithm
        u[1] = 2 * (h[0] + h[1]);
        v[1] = 6 * (g[1] - g[0]);

        i = 2;
        for (; i <= N - 1; i++)
        {
            u[i] = 2 * (h[i] + h[i - 1]) - (h[i - 1] * h[i - 1]) / u[i - 1];
            v[i] = 6 * (g[i] - g[i - 1]) - (h[i - 1] * v[i - 1]) / u[i - 1];
        }

        // Z[N] and Z[0] are set to 0 as the natural end conditions; only Z[1..N-1] are solved.
        Z[N] = 0;

        i = N - 1;
        for (; i >= 1; i += -1)
        {
            Z[i] = (v[i] - h[i] * Z[i + 1]) / u[i];
        }

        Z[0] = 0;

        return 1;
    }

    /// <summary>
    /// Linear interpolation that extends the first or last segment when the target lies below x[0]
    /// or above x[xCount-1]. It needs at least two points, and mismatched counts return -1.
    /// </summary>
    public double Linear_Interpolation(double[] x, double[] y, int xCount, int yCount, double tgtValue)
    {
        double xValue1 = 0;
        double xValue2 = 0;
        double yValue1 = 0;
        double yValue2 = 0;

        int j = 0;
        int i = 0;
        try
        {
            if (xCount != yCount)
            {
                return -1;
            }
            else if (tgtValue <= x[0])
            {
                xValue1 = x[0];
                yValue1 = y[0];
                xValue2 = x[1];
                yValue2 = y[1];
            }
            else if (tgtValue >= x[xCount - 1])
            {
                xValue1 = x[xCount - 2];
                yValue1 = y[yCount - 2];
                xValue2 = x[xCount - 1];
                yValue2 = y[yCount - 1];
            }
            else
            {
                j = 0;
                // i counts the points at or below tgtValue. For x={1,2,4} and tgtValue=3, i=2, so
                // the segment is [2,4] and the result is y[1] + (y[2]-y[1])/2.
                for (; j < xCount; j++)
                {
                    if (tgtValue >= x[j])
                    {
                        i++;
                    }
                }
                xValue1 = x[i - 1];
                yValue1 = y[i - 1];
                xValue2 = x[i];
                yValue2 = y[i];
            }
            // Equal neighbouring x values give Infinity or NaN here rather than -1, because double
            // division does not throw.
            return (yValue1 + (yValue2 - yValue1) / (xValue2 - xValue1) * (tgtValue - xValue1));
        }
        catch
        {
            return -1;
        }
    }

    /// <summary>
    /// Evaluates the single polynomial of degree xCount-1 that passes through all the points. For
    /// x={0,1,2}, y={0,1,4} and desiredPos=3, the weights are 1, -3 and 3, giving 9.
    /// </summary>
    public double Lagrange_Interpolation(double[] x, double[] y, int xCount, int yCount, double desiredPos)
    {
        int xLength = xCount, yLength = yCount;
        double result = 0;
        double c2 = 1;

        try
        {
            if (xCount != yCount)
            {
                return -1;
            }

            for (int i = 0; i < xLength; i++)
            {
                c2 = 1;
                for (int j = 0; j < yLength; j++)
                {
                    if (j != i)
                    {
                        c2 *= (desiredPos - x[j]) / (x[i] - x[j]);
                    }
                }
                result += c2 * y[i];
            }

            return result;
        }
        catch
        {
            return -1;
        }

    }

    /// <summary>
    /// The exact-match scan reads X[0..N], so X needs N+1 entries, matching the N-interval
    /// convention of CubicSpline_VBMatched. With only N entries and no earlier match, the index
    /// exception is caught and -1 is returned.
    /// </summary>
    public double Straight_Line_Interpolation(double[] X, double[] Y, int N, int NY, double xvalue)
    {
        try
        {
            if (N != NY)
            {
                return -1;
            }
            else
            {
                double hmj = 0;

                int i = 0;
                for (i = 0; i <= N; i++)
                {
                    if (xvalue == X[i])
                    {
                        return Y[i];
                    }
                }

                i = N - 1;
                for (; i >= 1; i--)
                {
                    if ((xvalue - X[i] >= 0))
                    {
                        break;
                    }
                }

                hmj = X[i + 1] - X[i];
                // Avoids dividing by zero when two abscissas coincide.
                if (hmj == 0) hmj = 0.000001;

                return (Y[i] + (Y[i + 1] - Y[i]) * (xvalue - X[i]) / hmj);
            }
        }
        catch
        {
            return -1;
        }
    }


    public double GetDoubleValue(object Value)
    {
        double result = 0;
        try
        {
            result = 0;
        }
        catch (Exception ex)
        {
            throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
        }
        return result;
    }

    //' This is to convert rates in continuous to simple
    public double convertCompoundedToSimple(double contR, double contQ, ref double simpleIR2, ref double simpleIR1, double basis1, double basis2, double T_fwd)
    {
        double fwd_basis1 = T_fwd * basis1;
        double fwd_basis2 = T_fwd * basis2;
        try
        {
            // Rates are in percent. The day count T_fwd·basis divided by 365 sets the exponent,
            // and multiplying by basis/fwd_basis divides the result by T_fwd. For example,
            // contR=5, basis2=365 and T_fwd=1 give (e^0.05-1)·100 ≈ 5.127. contQ feeds simpleIR1
            // with basis1, and contR feeds simpleIR2 with basis2.
            simpleIR1 = (Math.Exp(contQ / 100 * fwd_basis1 / 365) - 1) * basis1 / fwd_basis1 * 100;
            simpleIR2 = (Math.Exp(contR / 100 * fwd_basis2 / 365) - 1) * basis2 / fwd_basis2 * 100;
            // If T_fwd or a basis is 0, fwd_basis is 0 and the outputs become NaN rather than
            // raising an exception.
            return 1;
        }
        catch (Exception Ex)
        {
            // Both outputs are reset so that an exception raised after simpleIR1 was assigned does
            // not leave it set.
            simpleIR1 = 0;
            simpleIR2 = 0;
            throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(Ex);
        }
    }


    /// <summary>
    /// Step interpolation: returns the Y of the last X at or below TargetValue, clamped to the end
    /// values. For X={1,2,4}, Y={10,20,40} and TargetValue=3, two points are counted and the result
    /// is 20. Mismatched lengths give 0, and empty arrays throw IndexOutOfRangeException because
    /// nothing is caught here.
    /// </summary>
    public double FlatInterpolation(double[] XAxis, double[] YAxis, double TargetValue)
    {
        int i = -1;
        int p = -1;
        i = XAxis.Length;
        p = YAxis.Length;
        double result;
        int count = 0;

        if (i != p)
        {
            result = 0;
        }
        else if (TargetValue <= XAxis[0])
        {
            result = YAxis[0];
        }
        else if (TargetValue >= XAxis[i - 1])
        {

            result = YAxis[i - 1];

        }
        else
        {
            for (int j = 0; j < i; j++)
            {
                if (TargetValue >= XAxis[j])
                {
                    count++;
                }
            }
            if (count > i)
            {

                result = YAxis[i - 1];

            }
            else
            {
                result = YAxis[count - 1];
            }
        }
        return result;
    }

}
