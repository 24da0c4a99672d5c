/*
 * Fits and evaluates a strike-by-strike call-price curve, and supplies general interpolation,
 * linear-algebra and FX option-pricing helpers. The curve path pads the quoted strikes, prices and
 * dual deltas with a synthetic low node and a synthetic high node. It seeds each strike interval
 * with Black-style parameters (forward, total volatility, linear slope) and refines each interval
 * alone by damped Newton steps. It then refines all intervals together by a Levenberg–Marquardt
 * loop that ties the slopes of neighbouring intervals and pins the end slopes; the resulting rows
 * [F, sigma, x, offset] are read back by the spline evaluators. The monotone cubic spline is the
 * one stateful part: its entry point stores the node count, the initialiser keeps references to
 * the node arrays and fills the per-node slopes, and the binary search and coefficient helpers
 * read those fields, so they are valid only after that sequence on the same instance.
 */
using System;
using System.Collections.Generic;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.LSS;

/// <summary>
/// Only the monotone spline routines write the private fields below, so concurrent CubicSpline_V1
/// calls on one instance would share node arrays, count and slopes.
/// </summary>
internal class Numerical_Functions
{
    /// <summary>
    /// Weight on the squared entries of rows 2, 5, 8, … in NBSmile_Get_Norm. In the 3n smile
    /// residual these are the curvature-continuity rows and, in the last block, the bottom-slope
    /// row. At 0.01 they count a hundred times less than the other rows.
    /// </summary>
    public double convexityContinuity = 0.01;

    /// <summary>
    /// Logger used only by Linear_Interpolation, to report a count mismatch or a caught error.
    /// </summary>
    private Logger oLogger;
    /// <summary>
    /// Node abscissae for the monotone spline. Init replaces this with a reference to the caller's
    /// array, so the five-zero default matters only before the first CubicSpline_V1 call; m_yValues
    /// below works the same way.
    /// </summary>
    private double[] m_xValues = new double[5] { 0, 0, 0, 0, 0 };
    private double[] m_yValues = new double[5] { 0, 0, 0, 0, 0 };

    /// <summary>
    /// Per-node first derivatives of the monotone spline. B_coefficients writes them through Init,
    /// and CubicSpline_V1 and the C and D coefficient helpers read them. The array has five slots
    /// and keeps its values between calls.
    /// </summary>
    private double[] m_b = new double[5] { 0, 0, 0, 0, 0 };
    /// <summary>
    /// When true, B_coefficients passes each interior slope through HymanConstraint; CubicSpline_V1
    /// always sets it false through Init.
    /// </summary>
    private bool m_isHymanEnforced;
    /// <summary>
    /// Node count read by B_coefficients and the binary search. CubicSpline_V1 must set it before
    /// calling Init, because Init does not store its own count argument.
    /// </summary>
    private int m_numberOfNodes;

    /// <summary>
    /// Stores the logger; any exception here is rethrown as PelroRioServiceException, so callers
    /// see one exception type.
    /// </summary>
    public Numerical_Functions(Logger oLog)  //Constructor
    {
        try
        {
            oLogger = oLog;
        }
        catch (Exception ex)
        {
            throw new PelroRioServiceException(ex);
        }
    }

    /* Finds the index i such that the interval [x[i], x[i+1]) contains xval */
    public int GetLeft_Index(double[] x, int nx, double xval)
    {
        int i;
        // Linear scan over the half-open intervals [x[i], x[i+1]) for ascending x. For x = {1, 2,
        // 3} and xval = 2 it returns 1, because 2 lies in [2, 3) and not in [1, 2).
        for (i = 0; i <= nx - 2; i++)
        {
            if (x[i] <= xval && xval < x[i + 1]) return i;
        }
        // Reached when xval is below x[0], at or beyond x[nx-1], or NaN, so each of these cases
        // maps to the last node index; CubicSpline relies on this when xval equals the last node.
        return nx - 1;
    }


    /// <summary>
    /// Shifts and then rescales the whole delta array in place, so the caller's elements change.
    /// Only the first and last elements are tested. Example: {-1.0, -0.5, 0.0} is shifted by 0.05
    /// to {-1.05, -0.55, -0.05}, then scaled by 0.95/1.05 ≈ 0.9048 to about {-0.95, -0.4976,
    /// -0.0452}.
    /// </summary>
    public void correctDeltarange(ref double[] dualDelta)
    {
	// bound deltas just to be safe
        if (dualDelta[dualDelta.Length - 1] > -0.05)
        {
            // Subtracting the same excess from every element keeps the gaps between deltas
            // unchanged and moves the last one to exactly -0.05.
            double corrFact = dualDelta[dualDelta.Length - 1] - (-0.05);
            for (int i = 0; i < dualDelta.Length; i++)
            {
                dualDelta[i] = dualDelta[i] - corrFact;
            }
        }
        // Runs after the shift, so it tests the shifted first value; scaling by a factor below one
        // pulls every delta toward zero, the last one included.
        if (dualDelta[0] < -0.95)
        {
            // The factor is positive because both numbers are negative; multiplying makes the
            // first element exactly -0.95.
            double corrFact = -0.95 / dualDelta[0];
            for (int i = 0; i < dualDelta.Length; i++)
            {
                dualDelta[i] = dualDelta[i] * corrFact;
            }
        }

    }

    /// <summary>
    /// Euclidean norm in which the squared entries of every third row are multiplied by
    /// convexityContinuity. Example with residuals {3, 4, 10}: 9 + 16 + 0.01·100 = 26, so the norm
    /// is about 5.099. NB_NewtonRaphson_Smile uses it as its convergence measure.
    /// </summary>
    public double NBSmile_Get_Norm(double[,] Matrix)
    {

        double err = 0.0;
        for (int i = 0; i < Matrix.GetLength(0); i++)
        {
            for (int j = 0; j < Matrix.GetLength(1); j++)
            {
                // (i + 1) % 3 == 0 selects rows 2, 5, 8, …; all columns of a selected row get the
                // weight.
                err += (i + 1) % 3 == 0 ? convexityContinuity * Math.Pow(Matrix[i, j], 2) :  Math.Pow(Matrix[i, j], 2);
            }
        }

        return Math.Sqrt(err);
    }

    /// <summary>
    /// Estimates dC/dK at each strike: interior nodes average the secant from the left with the
    /// secant to the right, and the ends are fixed at -NB_PV and 0. Example with calls {10, 6, 3,
    /// 1}, strikes {90, 100, 110, 120} and NB_PV 1: the secants -0.4, -0.3 and -0.2 give {-1,
    /// -0.35, -0.25, 0}.
    /// </summary>
    public double[] dualDeltaEstimator(double[] callPrices, double[] strikes, double NB_PV)
    {
	// compute put deltas from call premiums and strikes
        double[] dualSlaces = new double[callPrices.Length];
        // Slot i first holds the secant between strikes i-1 and i; slot 0 is left for the fixed
        // left-end value.
        for (int i = 1; i < callPrices.Length; i++)
        {
            dualSlaces[i] = (callPrices[i - 1] - callPrices[i]) / (strikes[i - 1] - strikes[i]);
        }
        // The strike slope of a discounted call tends to minus the discount factor as the strike
        // goes to zero, so the left end is fixed rather than estimated.
        dualSlaces[0] = -NB_PV;
        // Averaging in place works because slot i+1 still holds its raw secant when slot i is
        // rewritten. The loop stops before the last slot, which is set to 0 next.
        for (int i = 1; i < callPrices.Length - 1; i++)
        {
            dualSlaces[i] = (dualSlaces[i] + dualSlaces[i + 1]) * 0.5;
        }
        dualSlaces[dualSlaces.Length - 1] = 0;
        return dualSlaces;
    }


    /// <summary>
    /// Returns a new array moved one place to the right with wraparound, e.g. {a, b, c, 0, 0}
    /// becomes {0, a, b, c, 0}. NB_StrikeInterpolation relies on a zero added by Array.Resize
    /// landing in slot 0.
    /// </summary>
    public double[] rightShift(double[] inputArray)
    {
	//perform circular shift
        double[] outputArray = new double[inputArray.Length];
        for (int i = 0; i < inputArray.Length; i++)
        {
            // The modulo sends the last element to index 0; an empty input returns an empty array
            // without entering the loop.
            outputArray[(i + 1) % outputArray.Length] = inputArray[i];
        }
        return outputArray;
    }

    /// <summary>
    /// Builds the augmented node set and passes it to the Levenberg–Marquardt smile fit. The quoted
    /// points move to indices 1..n, a synthetic low strike goes to 0 and a synthetic high strike to
    /// n+1, giving n+1 intervals, and their rows [F, sigma, x, offset] are returned. NB_PV is
    /// overwritten with 1 through its ref argument before any pricing.
    /// </summary>
    public double[][] NB_StrikeInterpolation(double[] callPrices, double[] strikes, double[] dualdelta, double spot, double F, double T, double[] InterpolatedTotalVar, ref double NB_PV, ref double NB_RF)
    {
        double[] NB_Coeffs_1 = new double[5];
        double[] NB_Coeffs_F = new double[5];
        double[] NB_Coeffs_2 = new double[5];

        double NB_F, NB_T;
        double[][] NB_Coefficients;
        int n = strikes.Length;
        // Runs before the resize, so the caller's delta array is adjusted in place. The later
        // Resize and shift work on new arrays and leave the caller's strike and price arrays as
        // they were.
        correctDeltarange(ref dualdelta);
        // augment node pillars with end user extrapolated values

        System.Array.Resize(ref strikes, n + 2);
        // Resizing to n+2 appends two zeros to each array. After rightShift one zero sits at index
        // 0 and the other at n+1, and both are overwritten below.
        System.Array.Resize(ref callPrices, n + 2);
        System.Array.Resize(ref dualdelta, n + 2);

        strikes = rightShift(strikes);
        callPrices = rightShift(callPrices);
        dualdelta = rightShift(dualdelta);

        NB_F = F;
        NB_T = T;
        // The whole fit runs undiscounted; this value also sets the synthetic end price and slope
        // below.
        NB_PV = 1;
        // The synthetic low strike is 1% of the lowest quoted strike and the high strike is five
        // times the highest, so quotes from 90 to 120 get nodes 0.9 and 600.
        strikes[0] = 0.01 * strikes[1];
        strikes[n + 1] = strikes[n] * 5;
        // At the low strike the call is priced at its forward intrinsic value PV·(F − K0) with
        // slope −PV; at the high strike price and slope are both zero. With F = 100 and K0 = 0.9
        // the low price is 99.1.
        callPrices[0] = NB_PV * (NB_F - strikes[0]);
        dualdelta[0] = -NB_PV;
        callPrices[n + 1] = 0;
        dualdelta[n + 1] = 0;

        NB_Coeffs_1 = callPrices;
        NB_Coeffs_2 = strikes;
        NB_Coeffs_F = InterpolatedTotalVar;
        // InterpolatedTotalVar seeds each interval's sigma as a square root. The n+1 intervals
        // read entries 0 to n−1, and the last interval reuses entry n−1.
        NB_Coefficients = NB_NewtonRaphson_Smile_LM(callPrices, strikes, dualdelta, NB_F, NB_Coeffs_F, NB_T, NB_PV);

        return NB_Coefficients;
    }

    /// <summary>
    /// Picks the smallest index i with strikes[i] &gt;= K and evaluates coefficient row i. For
    /// strikes {90, 100, 110}, K = 85 gives 0, and both K = 95 and K = 100 give 1. If K exceeds
    /// every strike the loop stops with i equal to strikes.Length, and that index is used for the
    /// row.
    /// </summary>
    public double NB_InterpolatedValue(double[] strikes, double[][] NB_Coefficients, double K, double NB_PV)
    {
        int i = 0;
        while (K > strikes[i])
        {
            i = i + 1;
            if (i == strikes.Length)
            {
                break;
            }
        }
        // The three-argument NB_SplineEval reads the offset from index 3 of the row, which matches
        // the rows built by the smile fits.
        return NB_SplineEval(NB_Coefficients[i], K, NB_PV);
    }

    /// <summary>
    /// Evaluates the piecewise cubic built by CubicSplineInterpolator, whose four coefficients per
    /// interval are in powers of x itself, not of the distance from the interval start. Points
    /// below the first node use interval 0 and points above the last node use the final interval,
    /// so both ends extend the end cubics.
    /// </summary>
    public double CubicSplineInterpolatedValue(double[] x, double[] coefficients, double xCoord)
    {
        double yCoord;
        int index = 0;
        // Reversing only rebinds the local parameter to a reversed copy, giving the ascending
        // order CubicSplineInterpolator used to build the coefficients; the caller's array is
        // untouched.
        if (x[1] < x[0])
        {
            flipVector(ref x);
        }
        // Stops at the first interval whose right node is at or above xCoord, capped at index
        // x.Length − 2. For x = {0, 1, 2, 3} and xCoord = 1.5 it stops at 1.
        while (xCoord > x[index + 1] && index < x.Length - 2)
        {
            index++;
        }
        // Within each block of four the coefficients are cubic, quadratic, linear and constant, in
        // that order.
        yCoord = coefficients[4 * index] * Math.Pow(xCoord, 3) + coefficients[4 * index + 1] * Math.Pow(xCoord, 2) + coefficients[4 * index + 2] * Math.Pow(xCoord, 1) + coefficients[4 * index + 3];
        return yCoord;
    }


    /// <summary>
    /// Call value on one interval: PV times a Black forward call with forward F and total
    /// volatility sigma, plus a linear term x·k and a constant offset, from a row laid out [F,
    /// sigma, x, offset]. A non-positive or NaN F fails the test below and returns the 1000000
    /// sentinel instead of a price.
    /// </summary>
    public double NB_SplineEval(double[] NB_Coefficients, double k, double NB_PV )
    {
        double NB_F = NB_Coefficients[0];
        double NB_sigma = NB_Coefficients[1];
        double NB_x = NB_Coefficients[2];
        double NB_offset = NB_Coefficients[3];
        // sigma is a total volatility (volatility times the square root of time), so d1 and d2
        // need no separate time factor.
        double NB_d1 = Math.Log(NB_F / k) / NB_sigma + NB_sigma / 2;
        double NB_d2 = Math.Log(NB_F / k) / NB_sigma - NB_sigma / 2;
        double retValue = NB_PV * (NB_F * CND(NB_d1) - k * CND(NB_d2) + NB_x * k + NB_offset);

        return (NB_F > 0 ? retValue : 1000000);
    }

    /// <summary>
    /// Same formula, but the offset is passed separately, so the residual builders can try an
    /// offset before it is stored in a row.
    /// </summary>
    public double NB_SplineEval(double[] NB_Coefficients, double k, double offset, double NB_PV)
    {
        double NB_F = NB_Coefficients[0];
        double NB_sigma = NB_Coefficients[1];
        double NB_x = NB_Coefficients[2];
        double NB_offset = offset;
        double NB_d1 = Math.Log(NB_F / k) / NB_sigma + NB_sigma / 2;
        double NB_d2 = Math.Log(NB_F / k) / NB_sigma - NB_sigma / 2;
        return (NB_F > 0 ? NB_PV * (NB_F * CND(NB_d1) - k * CND(NB_d2) + NB_x * k + NB_offset) : 1000000);
    }

    /// <summary>
    /// Strike derivative of NB_SplineEval. The derivative of F·N(d1) − k·N(d2) with respect to k is
    /// −N(d2), the linear term adds x and the offset drops out. The residuals use it for slope
    /// matching, with the same sentinel for F &lt;= 0.
    /// </summary>
    public double NB_SplineEvald(double[] NB_Coefficients, double k, double NB_PV)
    {
        double NB_F = NB_Coefficients[0];
        double NB_sigma = NB_Coefficients[1];
        double NB_x = NB_Coefficients[2];
        double NB_d2 = Math.Log(NB_F / k) / NB_sigma - NB_sigma / 2;
        return (NB_F > 0 ? NB_PV * (-CND(NB_d2) + NB_x) : 1000000);
    }


    /// <summary>
    /// Residuals for one interval, with the unknowns [F, sigma, x] in a 3×1 matrix. The offset is
    /// solved so the curve passes exactly through callLo and is returned through the out parameter.
    /// The three rows are the price-change mismatch across the interval and the slope mismatches at
    /// the low and high strikes; all three are zero at a perfect fit.
    /// </summary>
    public double[,] getNB_CoefficientsErr(double[,] NB_Coefficients, out double offset, double strikeLo, double strikeHi, double callLo, double callHi, double deltaLo, double deltaHi, double NB_PV)
    {
        double[] blackParams = new double[3];
        for (int i = 0; i < 3; i++)
        {
            blackParams[i] = NB_Coefficients[i, 0];
        }
        double[,] result = new double[3, 1];

        double NB_F;
        double NB_sigma;
        double NB_x;
        double NB_d1;
        double NB_d2;

        NB_F = blackParams[0];
        NB_sigma = blackParams[1];
        NB_x = blackParams[2];
        NB_d1 = Math.Log(NB_F / strikeLo) / NB_sigma + NB_sigma / 2;
        NB_d2 = Math.Log(NB_F / strikeLo) / NB_sigma - NB_sigma / 2;
        // Dividing by NB_PV puts the quoted price on the undiscounted scale of the bracketed Black
        // expression.
        offset = callLo / NB_PV - (NB_F * CND(NB_d1) - strikeLo * CND(NB_d2) + NB_x * strikeLo);
        // The same offset appears in both evaluations and cancels, so this row depends only on F,
        // sigma and x, which is why the Jacobian has no offset column.
        result[0, 0] = NB_SplineEval(blackParams, strikeHi, offset, NB_PV)
                       - NB_SplineEval(blackParams, strikeLo, offset, NB_PV)
                       - (callHi - callLo);
        // Rows 1 and 2 compare the model strike slope with the target dual deltas at the two ends.
        result[1, 0] = NB_SplineEvald(blackParams, strikeLo, NB_PV) - deltaLo;
        result[2, 0] = NB_SplineEvald(blackParams, strikeHi, NB_PV) - deltaHi;

        return result;
    }

    /// <summary>
    /// Plain Euclidean norm over every entry; the convergence measure of the single-interval Newton
    /// loop and of the Levenberg–Marquardt loop.
    /// </summary>
    public double Get_Norm(double[,] Matrix)
    {
        double err = 0.0;
        for (int i = 0; i < Matrix.GetLength(0); i++)
        {
            for (int j = 0; j < Matrix.GetLength(1); j++)
            {
                err = err + Math.Pow(Matrix[i, j], 2);
            }
        }
        return Math.Sqrt(err);
    }

    /// <summary>
    /// Analytic 3×3 Jacobian of getNB_CoefficientsErr, with rows [price change, low slope, high
    /// slope] and columns [F, sigma, x]. Row 0 uses dC/dF = N(d1) and dC/dsigma = F·φ(d1). Rows 1
    /// and 2 differentiate −N(d2) + x, using dd2/dF = 1/(F·sigma) and dd2/dsigma = −ln(F/K)/sigma²
    /// − 1/2.
    /// </summary>
    public double[,] getNB_Jacobian(double[,] NB_Coefficients, double strikeLo, double strikeHi, double NB_PV)
    {
        double[,] result = new double[3, 3];

        double NB_d1Lo;
        double NB_d2Lo;
        double NB_d1Hi;
        double NB_d2Hi;

        double NB_F = NB_Coefficients[0, 0];
        double NB_sigma = NB_Coefficients[1, 0];
        double NB_x = NB_Coefficients[2, 0];

        NB_d1Lo = Math.Log(NB_F / strikeLo) / NB_sigma + 0.5 * NB_sigma;
        NB_d2Lo = Math.Log(NB_F / strikeLo) / NB_sigma - NB_sigma / 2;
        NB_d1Hi = Math.Log(NB_F / strikeHi) / NB_sigma + 0.5 * NB_sigma;
        NB_d2Hi = Math.Log(NB_F / strikeHi) / NB_sigma - NB_sigma / 2;

        // The price-change partials are differences between the high-strike and low-strike
        // partials; x enters as x·K, so its column is K_hi − K_lo.
        result[0, 0] = NB_PV * (CND(NB_d1Hi) - CND(NB_d1Lo));
        result[0, 1] = NB_PV * (NB_F * ND(NB_d1Hi) - NB_F * ND(NB_d1Lo));
        result[0, 2] = NB_PV * (strikeHi - strikeLo);

        // This is −φ(d2)·dd2/dF. The sigma entry on the next line is −φ(d2)·dd2/dsigma, with the
        // signs folded into the bracket.
        result[1, 0] = NB_PV * (-ND(NB_d2Lo) / NB_F / NB_sigma);
        result[1, 1] = NB_PV * ND(NB_d2Lo) * (Math.Log(NB_F / strikeLo) / NB_sigma / NB_sigma + 0.5);
        result[1, 2] = NB_PV * 1;

        result[2, 0] = NB_PV * (-ND(NB_d2Hi) / NB_F / NB_sigma);
        result[2, 1] = NB_PV * ND(NB_d2Hi) * (Math.Log(NB_F / strikeHi) / NB_sigma / NB_sigma + 0.5);
        result[2, 2] = NB_PV * 1;

        return result;
    }

    /// <summary>
    /// Standard normal density, used with CND in the Jacobian and Hessian terms.
    /// </summary>
    public double ND(double x)
    {
        double PI = 3.14159265358979;
        double result = 1 / Math.Sqrt(2 * PI) * Math.Exp(-0.5 * x * x);
        return result;
    }

    /// <summary>
    /// Contracts the last index of a three-index array with the first column of Matrix2: sum[i, j]
    /// = Σk Matrix1[i, j, k]·Matrix2[k, 0]. Matrix2 needs at least Matrix1.GetLength(2) rows, and
    /// any further columns are ignored.
    /// </summary>
    public double[,] Matrix_Mult(double[,,] Matrix1, double[,] Matrix2)
    {
        double[,] sum = new double[Matrix1.GetLength(0), Matrix1.GetLength(1)];
        for (int i = 0; i < Matrix1.GetLength(0); i++)
        {
            for (int j = 0; j < Matrix1.GetLength(1); j++)
            {
                sum[i, j] = 0.0;
                for (int k = 0; k < Matrix1.GetLength(2); k++)
                {
                    sum[i, j] += Matrix1[i, j, k] * Matrix2[k, 0];
                }
            }
        }
        return sum;
    }

    /// <summary>
    /// Each row is a separate zeroed array, so MatrixDecompose can swap whole rows by exchanging
    /// references.
    /// </summary>
    public double[][] MatrixCreate(int rows, int cols)
    {//creates a jagged rectangular matrix
        double[][] result = new double[rows][];
        for (int i = 0; i < rows; ++i)
            result[i] = new double[cols];
        return result;
    }

    /// <summary>
    /// LU factorisation with partial pivoting, done on a copy of the leading n×n block of m. lum
    /// holds the unit-lower multipliers below the diagonal and U on and above it, perm[i] is the
    /// original row now at position i, and the return value is the sign of the permutation.
    /// </summary>
    public int MatrixDecompose(double[,] m, out double[][] lum, out int[] perm, int n)
    {
        // Crout’s LU decomposition for matrix determinant and inverse
        // stores combined lower & upper in lum[][]
        // stores row permuations into perm[]
        // returns +1 or -1 according to even or odd number of row permutations
        // lower gets dummy 1.0s on diagonal (0.0s above)
        // upper gets lum values on diagonal (0.0s below)
        int toggle = +1;
        lum = MatrixCreate(n, n);

        for (int i = 0; i < n; ++i)
            for (int j = 0; j < n; ++j)
                lum[i][j] = m[i, j];

        perm = new int[n];
        for (int i = 0; i < n; ++i)
            perm[i] = i;

        // For each column j, the row with the largest absolute entry at or below the diagonal
        // becomes the pivot, which keeps every multiplier at most 1 in magnitude.
        for (int j = 0; j < n - 1; ++j)
        {
            double max = Math.Abs(lum[j][j]);
            int piv = j;

            for (int i = j + 1; i < n; ++i)
            {
                double xij = Math.Abs(lum[i][j]);
                if (xij > max)
                {
                    max = xij;
                    piv = i;
                }
            }

            // Swapping jagged rows exchanges references, so the whole row moves, including the
            // multipliers already stored in it, as LU with row pivoting requires.
            if (piv != j)
            {
                double[] tmp = lum[piv];
                lum[piv] = lum[j];
                lum[j] = tmp;

                int t = perm[piv]; // swap perm elements
                perm[piv] = perm[j];
                perm[j] = t;

                toggle = -toggle;
            }

            double xjj = lum[j][j];
            // A zero pivot after pivoting means the column is zero on and below the diagonal.
            // Elimination is skipped and the zero stays on U's diagonal, so a later solve divides
            // by it.
            if (xjj != 0.0)
            {
                for (int i = j + 1; i < n; ++i)
                {
                    double xij = lum[i][j] / xjj;
                    lum[i][j] = xij;
                    for (int k = j + 1; k < n; ++k)
                        lum[i][k] -= xij * lum[j][k];
                }
            }

        }  // main j column loop

        return toggle;
    }

    /// <summary>
    /// Solves L·U·x = b where b is already in pivoted row order. Forward substitution uses the
    /// stored multipliers with an implied unit diagonal, then back substitution divides by U's
    /// diagonal. b is copied first, so the caller's vector is unchanged.
    /// </summary>
    public double[] Helper(double[][] luMatrix, double[] b, int n)
    {// solve luMatrix * x = b
        double[] x = new double[n];
        b.CopyTo(x, 0);

        for (int i = 1; i < n; ++i)
        {
            double sum = x[i];
            for (int j = 0; j < i; ++j)
                sum -= luMatrix[i][j] * x[j];
            x[i] = sum;
        }

        // The last unknown needs no sum; the loop below works upward using the unknowns already
        // solved.
        x[n - 1] /= luMatrix[n - 1][n - 1];
        for (int i = n - 2; i >= 0; --i)
        {
            double sum = x[i];
            for (int j = i + 1; j < n; ++j)
                sum -= luMatrix[i][j] * x[j];
            x[i] = sum / luMatrix[i][i];
        }

        return x;
    }

    /// <summary>
    /// Second partial derivatives of the three single-interval residuals, laid out as
    /// result[residual, parameter, parameter] with parameters [F, sigma, x]. Every entry that
    /// involves x is zero because each residual is linear in x. Mixed entries are copied, so each
    /// slice is symmetric.
    /// </summary>
    public double[,,] getNB_Hessian(double[,] NB_Coefficients, double strikeLo, double strikeHi)
    {
        double[,,] result = new double[3, 3, 3];

        double NB_d1Lo;
        double NB_d2Lo;
        double NB_d1Hi;
        double NB_d2Hi;
        double NB_F = NB_Coefficients[0, 0];
        double NB_sigma = NB_Coefficients[1, 0];
        double NB_Fsq = Math.Pow(NB_F, 2);
        double NB_sigsq = Math.Pow(NB_sigma, 2);

        NB_d1Lo = Math.Log(NB_F / strikeLo) / NB_sigma + 0.5 * NB_sigma;
        NB_d2Lo = Math.Log(NB_F / strikeLo) / NB_sigma - NB_sigma / 2;
        NB_d1Hi = Math.Log(NB_F / strikeHi) / NB_sigma + 0.5 * NB_sigma;
        NB_d2Hi = Math.Log(NB_F / strikeHi) / NB_sigma - NB_sigma / 2;

        double ND_d1Hi = ND(NB_d1Hi);
        double ND_d2Hi = ND(NB_d2Hi);
        double ND_d1Lo = ND(NB_d1Lo);
        double ND_d2Lo = ND(NB_d2Lo);
        // Derivatives of d1 and d2 with respect to sigma at each strike end: −ln(F/K)/sigma² + 1/2
        // for d1 and −ln(F/K)/sigma² − 1/2 for d2.
        double d2dsigsq1H = -Math.Log(NB_F / strikeHi) / NB_sigsq + 0.5;
        double d2dsigsq2H = -Math.Log(NB_F / strikeHi) / NB_sigsq - 0.5;
        double d2dsigsq1L = -Math.Log(NB_F / strikeLo) / NB_sigsq + 0.5;
        double d2dsigsq2L = -Math.Log(NB_F / strikeLo) / NB_sigsq - 0.5;
        // 2·ln(F/K)/sigma³ is the second sigma-derivative of both d1 and d2, since the constant
        // halves drop out.
        double d2dFdsig1H = 2 * Math.Log(NB_F / strikeHi) / NB_sigsq / NB_sigma;
        double d2dFdsig1L = 2 * Math.Log(NB_F / strikeLo) / NB_sigsq / NB_sigma;

        //dCdFdF
        result[0, 0, 0] = ND_d1Hi / NB_sigma / NB_F - ND_d1Lo / NB_sigma / NB_F;
        result[0, 0, 1] = ND_d1Hi * d2dsigsq1H - ND_d1Lo * d2dsigsq1L;
        result[0, 0, 2] = 0;

        //dCdFdsig
        result[0, 1, 0] = result[0, 0, 1];
        result[0, 1, 1] = -NB_F * ND_d1Hi * NB_d1Hi * d2dsigsq1H + NB_F * ND_d1Lo * NB_d1Lo * d2dsigsq1L;
        result[0, 1, 2] = 0;

        //dCdFdx
        result[0, 2, 0] = 0;
        result[0, 2, 1] = 0;
        result[0, 2, 2] = 0;

        //dxdFdF
        result[1, 0, 0] = ND_d2Lo / NB_sigma / NB_Fsq * (1 + NB_d2Lo / NB_sigma);
        result[1, 0, 1] = ND_d2Lo / NB_sigma / NB_F * (1 / NB_sigma + NB_d2Lo * d2dsigsq2L);
        result[1, 0, 2] = 0;

        //dxdFdsig
        result[1, 1, 0] = result[1, 0, 1];
        result[1, 1, 1] = ND_d2Lo * (NB_d2Lo * Math.Pow(d2dsigsq2L, 2) - d2dFdsig1L);
        result[1, 1, 2] = 0;

        //dxdFdx
        result[1, 2, 0] = 0;
        result[1, 2, 1] = 0;
        result[1, 2, 2] = 0;

        //dxdsigdF
        result[2, 0, 0] = ND_d2Hi / NB_sigma / NB_Fsq * (1 + NB_d2Hi / NB_sigma);
        result[2, 0, 1] = ND_d2Hi / NB_sigma / NB_F * (1 / NB_sigma + NB_d2Hi * d2dsigsq2H);
        result[2, 0, 2] = 0;

        //dxdsigdsig
        result[2, 1, 0] = result[2, 0, 1];
        result[2, 1, 1] = ND_d2Hi * (NB_d2Hi * Math.Pow(d2dsigsq2H, 2) - d2dFdsig1H);
        result[2, 1, 2] = 0;

        //dxdsigdx 
        result[2, 2, 0] = 0;
        result[2, 2, 1] = 0;
        result[2, 2, 2] = 0;

        return result;
    }

    /// <summary>
    /// Entry-wise sum into a new matrix sized from Matrix1; Matrix2 must be at least as large.
    /// </summary>
    public double[,] Matrix_Add(double[,] Matrix1, double[,] Matrix2)
    {
        double[,] sum = new double[Matrix1.GetLength(0), Matrix1.GetLength(1)];
        for (int i = 0; i < Matrix1.GetLength(0); i++)
        {
            for (int j = 0; j < Matrix1.GetLength(1); j++)
            {
                sum[i, j] = Matrix1[i, j] + Matrix2[i, j];
            }
        }
        return sum;
    }

    /// <summary>
    /// Returns a new scaled matrix; the input is not modified.
    /// </summary>
    public double[,] Matrix_ScalarMult(double[,] Matrix, double Multiplier)
    {
        double[,] output = new double[Matrix.GetLength(0), Matrix.GetLength(1)];
        for (int i = 0; i < Matrix.GetLength(0); i++)
        {
            for (int j = 0; j < Matrix.GetLength(1); j++)
            {
                output[i, j] = Matrix[i, j] * Multiplier;
            }
        }
        return output;
    }


    /// <summary>
    /// Builds the inverse one column at a time: for each unit vector e_i it forms the pivoted
    /// right-hand side and solves through Helper. A singular matrix is not detected, and zero
    /// pivots give infinite or NaN entries instead of an exception.
    /// </summary>
    public double[,] MatrixInverse(double[,] matrix)
    {// assumes determinant is not 0
        int n = matrix.GetLength(0);
        double[,] result = new double[n, n];
        // Every copied value here is overwritten by the solved columns below.
        for (int i = 0; i < n; ++i)
            for (int j = 0; j < n; ++j)
                result[i, j] = matrix[i, j];

        double[][] lum; // combined lower & upper
        int[] perm; // out parameter info on pivoting, ignored here
        MatrixDecompose(matrix, out lum, out perm, n);

        double[] b = new double[n];
        for (int i = 0; i < n; ++i)
        {
            for (int j = 0; j < n; ++j)
            {
                // Sets b[j] = 1 where perm[j] == i, which is e_i reordered into the
                // decomposition's row order. With perm {2, 0, 1} and i = 0, b = {0, 1, 0}.
                if (i == perm[j])
                    b[j] = 1.0;
                else
                    b[j] = 0.0;
            }

            // The solution x is column i of the inverse.
            double[] x = Helper(lum, b, n);
            for (int j = 0; j < n; ++j)
                result[j, i] = x[j];
        }
        return result;
    }
    
    /// <summary>
    /// Standard matrix product. The inner dimension is taken from Matrix2's row count, so Matrix1
    /// must have at least that many columns.
    /// </summary>
    public double[,] Matrix_Mult(double[,] Matrix1, double[,] Matrix2)
    {
        double[,] sum = new double[Matrix1.GetLength(0), Matrix2.GetLength(1)];
        for (int i = 0; i < Matrix1.GetLength(0); i++)
        {
            for (int j = 0; j < Matrix2.GetLength(1); j++)
            {
                sum[i, j] = 0.0;
                for (int k = 0; k < Matrix2.GetLength(0); k++)
                {
                    sum[i, j] += Matrix1[i, k] * Matrix2[k, j];
                }
            }
        }
        return sum;
    }

    /// <summary>
    /// Entry-wise difference into a new matrix, so the Newton loops can subtract a step without
    /// changing the current parameters.
    /// </summary>
    public double[,] Matrix_Diff(double[,] Matrix1, double[,] Matrix2)
    {
        double[,] sum = new double[Matrix1.GetLength(0), Matrix1.GetLength(1)];
        for (int i = 0; i < Matrix1.GetLength(0); i++)
        {
            for (int j = 0; j < Matrix1.GetLength(1); j++)
            {
                sum[i, j] = Matrix1[i, j] - Matrix2[i, j];
            }
        }
        return sum;
    }

    /// <summary>
    /// Clamps one interval's [F, sigma, x] in place and returns the same array. F is kept within
    /// [max(0.5·K_lo, 3.5·K_lo − 2.5·K_hi), min(1.5·K_hi, 3.5·K_hi − 2.5·K_lo)], which is [75, 135]
    /// for K_lo = 100 and K_hi = 110. sigma is kept within 0.002 to 2 times √T, and x within [−1,
    /// 1].
    /// </summary>
    public double[,] NB_coeffConstraints(double[,] NB_Coefficients, double strikeLo, double strikeHi, double NB_T)
    {
        double F = NB_Coefficients[0, 0];
        double sigma = NB_Coefficients[1, 0];
        double x = NB_Coefficients[2, 0];

        NB_Coefficients[0, 0] = Math.Min(Math.Max(F, Math.Max(0.5 * strikeLo, -2.5 * strikeHi + 3.5 * strikeLo)), Math.Min(1.5 * strikeHi, 3.5 * strikeHi - 2.5 * strikeLo));
        // For T = 0.25 the sigma range is [0.001, 1].
        NB_Coefficients[1, 0] = Math.Min(Math.Max(sigma, 0.002 * Math.Sqrt(NB_T)), 2 * Math.Sqrt(NB_T));
        NB_Coefficients[2, 0] = Math.Min(Math.Max(x, -1), 1);

        return NB_Coefficients;
    }

    /// <summary>
    /// Damped Newton for one interval. Each outer pass solves J·d = r through the explicit inverse,
    /// then tries the step at full length and halves it after each failure until the clamped
    /// parameters lower the residual norm. It stops at a norm of 1e-6, after 1000 outer passes, or
    /// when 100 tries fail, and returns the last accepted parameters, which are the start values if
    /// no step was accepted.
    /// </summary>
    public double[,] NB_NewtonRaphson(double[,] NB_Coefficients_start, double strikeLo, double strikeHi, double callLo, double callHi, double deltaLo, double deltaHi, double NB_T, double NB_PV)
    {
        // The start matrix is never written: Matrix_Diff produces fresh arrays before
        // NB_coeffConstraints clamps them in place.
        double[,] NB_Coefficients = NB_Coefficients_start;
        double NB_err = 10.0;
        double[,] last_NB_Coeffs = NB_Coefficients_start;

        double[,] NB_jacVector = new double[3, 1];
        double[,] NB_Jacobian = new double[3, 3];
        double[,] NB_Coefficient_Errors = new double[3, 1];
        double[,] new_NB_Coefficient_Errors = new double[3, 1];
        double[,] NB_Hessian = new double[3, 3];
        double[,,] NB_3rdPartials = new double[3, 3, 3];
        
        //calibrate black-scholes params to satisfy constraints
        double offset;
        //get initial error
        NB_Coefficient_Errors = getNB_CoefficientsErr(last_NB_Coeffs, out offset, strikeLo, strikeHi, callLo, callHi, deltaLo, deltaHi, NB_PV);

        // Baseline norm; a trial is accepted only if its norm is strictly below this.
        double NB_initial_error = Get_Norm(NB_Coefficient_Errors);

        double gamma = 1;

        int maxIterations = 1000;
        int nTry = 0;
        int counter = 0;
        double[,] optimized_NB_Coefficients = last_NB_Coeffs;

        while (counter++ < maxIterations && NB_initial_error > .000001)
        {
            //This sets up the halving scheme starting from 1 for the gamma paramater
            gamma = 1;
            nTry = 0;
            NB_Jacobian = getNB_Jacobian(last_NB_Coeffs, strikeLo, strikeHi, NB_PV);
            // The Jacobian and step direction are computed once per outer pass; the inner loop
            // only rescales this direction.
            NB_jacVector = Matrix_Mult(MatrixInverse(NB_Jacobian), NB_Coefficient_Errors);

            while (true)
            {
                // After 100 failed tries the counter is set to its limit, so the outer loop ends
                // too and the last accepted point is kept.
                if (nTry >= 100)
                {
                    counter = maxIterations;
                    break;
                }
                // Scaling the already-scaled vector compounds the factor. gamma becomes 0.5 after
                // the first failure, so the tried lengths are 1, 0.5, 0.25, … of the Newton step.
                NB_jacVector = Matrix_ScalarMult(NB_jacVector, gamma);
                NB_Coefficients = Matrix_Diff(last_NB_Coeffs, NB_jacVector);
                // Clamping comes after the step, so the accepted point can differ from the Newton
                // prediction when a bound is hit.
                NB_Coefficients = NB_coeffConstraints(NB_Coefficients, strikeLo, strikeHi, NB_T);
                new_NB_Coefficient_Errors = getNB_CoefficientsErr(NB_Coefficients, out offset, strikeLo, strikeHi, callLo, callHi, deltaLo, deltaHi, NB_PV);
                NB_err = Get_Norm(new_NB_Coefficient_Errors);
                
                //if smaller error is found then calibrate else repeat loop with different gamma
                if (NB_initial_error > NB_err)
                {
                    // On acceptance the baseline moves to the new error, and the next outer pass
                    // linearises around the accepted point.
                    NB_Coefficient_Errors = new_NB_Coefficient_Errors;
                    NB_initial_error = NB_err;
                    last_NB_Coeffs = NB_Coefficients;
                    break;
                }
                else
                {
                    gamma = 0.5;
                }
                nTry++;
            }
        }

        //optimized estimates
        optimized_NB_Coefficients = last_NB_Coeffs;

        return optimized_NB_Coefficients;
    }

    /// <summary>
    /// Second strike derivative, PV·φ(d2)/(k·sigma); it contains neither x nor the offset. Returns
    /// the sentinel for F &lt;= 0.
    /// </summary>
    public double NB_SplineEvaldd(double[] NB_Coefficients, double k, double NB_PV)
    {
        double NB_F = NB_Coefficients[0];
        double NB_sigma = NB_Coefficients[1];
        double NB_d2 = Math.Log(NB_F / k) / NB_sigma - NB_sigma / 2;
        return (NB_F > 0 ? NB_PV * ND(NB_d2) / k / NB_sigma : 1000000);
    }

    /// <summary>
    /// Residual vector of the square joint smile fit: 3 rows per interval for n = strikes.Length −
    /// 1 intervals, matching the 3n unknowns. Interval i contributes its price-change mismatch and,
    /// at its right node, the jumps in first and second strike derivative between it and interval
    /// i+1. The last block instead holds the last interval's price change, its slope at the top
    /// strike against 0, and the first interval's slope at the bottom strike against −1.
    /// </summary>
    public double[,] getNB_CoefficientsErr(double[][,] NB_Coefficients, out double[] offset, double[] strikes, double[] callPrices, double NB_PV)
    {
        // NB_Coefficients must hold n rows; offset receives one value per interval.
        int numElements = strikes.Length - 1;
        double[] NB_coeffs = new double[3];
        double[] NB_coeffs1 = new double[3];
        double NB_F;
        double NB_sigma;
        double NB_x;
        double NB_d1;
        double NB_d2;

        double[,] result = new double[3 * numElements, 1];

        offset = new double[numElements];
        for (int i = 0; i < numElements - 1; i++)
        {

            for (int j = 0; j < 3; j++)
            {
                NB_coeffs[j] = NB_Coefficients[i][j, 0];
                NB_coeffs1[j] = NB_Coefficients[i + 1][j, 0];
            }

            NB_F = NB_coeffs[0];
            NB_sigma = NB_coeffs[1];
            NB_x = NB_coeffs[2];
            NB_d1 = Math.Log(NB_F / strikes[i]) / NB_sigma + NB_sigma / 2;
            NB_d2 = Math.Log(NB_F / strikes[i]) / NB_sigma - NB_sigma / 2;
            // This offset makes the curve pass exactly through the left node price.
            offset[i] = callPrices[i] / NB_PV - (NB_F * CND(NB_d1) - strikes[i] * CND(NB_d2) + NB_x * strikes[i]);
            NB_d1 = Math.Log(NB_F / strikes[i + 1]) / NB_sigma + NB_sigma / 2;
            NB_d2 = Math.Log(NB_F / strikes[i + 1]) / NB_sigma - NB_sigma / 2;
            // Keeping the larger of the two matching offsets puts the curve at or above both node
            // prices. Example: if the left node needs 0.3 and the right node needs 0.2, the offset
            // is 0.3 and the curve sits 0.1·PV above the right price.
            offset[i] = Math.Max(offset[i], callPrices[i + 1] / NB_PV - (NB_F * CND(NB_d1) - strikes[i + 1] * CND(NB_d2) + NB_x * strikes[i + 1]));
            // The offset cancels in this row, so only the Black part and x·K drive it.
            result[i * 3, 0] = NB_SplineEval(NB_coeffs, strikes[i + 1], offset[i], NB_PV)
                           - NB_SplineEval(NB_coeffs, strikes[i], offset[i], NB_PV)
                           - (callPrices[i + 1] - callPrices[i]);

            // Slope continuity at strikes[i+1]: interval i's slope minus interval i+1's slope at
            // the shared node.
            result[i * 3 + 1, 0] = NB_SplineEvald(NB_coeffs, strikes[i + 1], NB_PV) - NB_SplineEvald(NB_coeffs1,strikes[i + 1], NB_PV);
            // Curvature continuity at the same node; NBSmile_Get_Norm gives these rows the
            // convexityContinuity weight.
            result[i * 3 + 2, 0] = NB_SplineEvaldd(NB_coeffs, strikes[i + 1], NB_PV) - NB_SplineEvaldd(NB_coeffs1,strikes[i + 1], NB_PV);
        }
        // NB_coeffs becomes the last interval and NB_coeffs1 the first, for the two end conditions
        // below.
        for (int j = 0; j < 3; j++)
        {
            NB_coeffs[j] = NB_Coefficients[numElements - 1][j, 0];
            NB_coeffs1[j] = NB_Coefficients[0][j, 0];
        }
        NB_F = NB_coeffs[0];
        NB_sigma = NB_coeffs[1];
        NB_x = NB_coeffs[2];
        NB_d1 = Math.Log(NB_F / strikes[numElements - 1]) / NB_sigma + NB_sigma / 2;
        NB_d2 = Math.Log(NB_F / strikes[numElements - 1]) / NB_sigma - NB_sigma / 2;
        offset[numElements - 1] = callPrices[numElements - 1] / NB_PV - (NB_F * CND(NB_d1) - strikes[numElements - 1] * CND(NB_d2) + NB_x * strikes[numElements - 1]);
        NB_d1 = Math.Log(NB_F / strikes[numElements]) / NB_sigma + NB_sigma / 2;
        NB_d2 = Math.Log(NB_F / strikes[numElements]) / NB_sigma - NB_sigma / 2;
        offset[numElements - 1] = Math.Max(offset[numElements - 1], callPrices[numElements] / NB_PV - (NB_F * CND(NB_d1) - strikes[numElements] * CND(NB_d2) + NB_x * strikes[numElements]));
        result[(numElements - 1) * 3, 0] = NB_SplineEval(NB_coeffs, strikes[numElements], offset[numElements - 1], NB_PV)
                                           - NB_SplineEval(NB_coeffs, strikes[numElements - 1], offset[numElements - 1], NB_PV)
                                           - (callPrices[numElements] - callPrices[numElements - 1]);
        result[(numElements - 1) * 3 + 1, 0] = NB_SplineEvald(NB_coeffs, strikes[numElements], NB_PV) - 0;
        // Subtracting −1 targets a slope of −1 at the lowest strike, the same value
        // NB_StrikeInterpolation uses as the left-end dual delta when NB_PV is 1.
        result[(numElements - 1) * 3 + 2, 0] = NB_SplineEvald(NB_coeffs1, strikes[0], NB_PV) - -1;

        return result;

    }

    /// <summary>
    /// Analytic 3n×3n Jacobian of the residual from getNB_CoefficientsErr, with columns grouped [F,
    /// sigma, x] per interval. Continuity rows touch interval i with positive partials and interval
    /// i+1 with negated ones. The final row block covers the last interval's price change and top
    /// slope and the first interval's bottom slope, and every entry is multiplied by NB_PV at the
    /// end.
    /// </summary>
    public double[,] getNB_Jacobian(double[][,] NB_Coefficients, double[] strikes, double NB_PV)
    {
        int numElements = strikes.Length - 1;
        double[,] result = new double[3 * numElements, 3 * numElements];
        double NB_d1Lo = 0.0;
        double NB_d2Lo = 0.0;
        double NB_d1Hi = 0.0;
        double NB_d2Hi = 0.0;
        double NB_F;
        double NB_F1;
        double NB_sigma;
        double NB_sigma1;

        // Covers intervals 0 to n−2; the last interval's block is filled after the loop because
        // its rows have different targets.
        for (int i = 0; i < numElements - 1; i++)
        {
            NB_F = NB_Coefficients[i][0, 0];
            NB_sigma = NB_Coefficients[i][1, 0];
            NB_F1 = NB_Coefficients[i + 1][0, 0];
            NB_sigma1 = NB_Coefficients[i + 1][1, 0];
            NB_d1Lo = Math.Log(NB_F / strikes[i]) / NB_sigma + 0.5 * NB_sigma;
            NB_d2Lo = Math.Log(NB_F / strikes[i]) / NB_sigma - NB_sigma / 2;
            NB_d1Hi = Math.Log(NB_F / strikes[i + 1]) / NB_sigma + 0.5 * NB_sigma;
            NB_d2Hi = Math.Log(NB_F / strikes[i + 1]) / NB_sigma - NB_sigma / 2;

            // Price-change row of interval i, with the same partials as the single-interval
            // Jacobian before PV scaling.
            result[3 * i, 3 * i] = CND(NB_d1Hi) - CND(NB_d1Lo);
            result[3 * i, 3 * i + 1] = NB_F * ND(NB_d1Hi) - NB_F * ND(NB_d1Lo);
            result[3 * i, 3 * i + 2] = strikes[i + 1] - strikes[i];

            // The Lo variables are reused here for interval i+1, evaluated at the shared node
            // strikes[i+1].
            NB_d1Lo = Math.Log(NB_F1 / strikes[i + 1]) / NB_sigma1 + 0.5 * NB_sigma1;
            NB_d2Lo = Math.Log(NB_F1 / strikes[i + 1]) / NB_sigma1 - NB_sigma1 / 2;
            result[3 * i + 1, 3 * i] = -ND(NB_d2Hi) / NB_F / NB_sigma;
            result[3 * i + 1, 3 * i + 1] = ND(NB_d2Hi) * (Math.Log(NB_F / strikes[i + 1]) / NB_sigma / NB_sigma + 0.5);
            result[3 * i + 1, 3 * i + 2] = 1;
            // Negated slope partials of interval i+1, matching the subtraction in the residual.
            result[3 * i + 1, 3 * (i + 1)] = ND(NB_d2Lo) / NB_F1 / NB_sigma1;
            result[3 * i + 1, 3 * (i + 1) + 1] = -ND(NB_d2Lo) * (Math.Log(NB_F1 / strikes[i + 1]) / NB_sigma1 / NB_sigma1 + 0.5);
            result[3 * i + 1, 3 * (i + 1) + 2] = -1;

            // Curvature-continuity partials. No x column is set because φ(d2)/(K·sigma) does not
            // depend on x.
            result[3 * i + 2, 3 * i] = -ND(NB_d2Hi) * NB_d2Hi / NB_F / NB_sigma / NB_sigma / strikes[i + 1];
            result[3 * i + 2, 3 * i + 1] = ND(NB_d2Hi) / NB_sigma / strikes[i + 1] * (NB_d2Hi * (Math.Log(NB_F / strikes[i + 1]) / NB_sigma / NB_sigma + 0.5) - 1 / NB_sigma);
            result[3 * i + 2, 3 * (i + 1)] = ND(NB_d2Lo) * NB_d2Lo / NB_F1 / NB_sigma1 / NB_sigma1 / strikes[i + 1];
            result[3 * i + 2, 3 * (i + 1) + 1] = -ND(NB_d2Lo) / NB_sigma1 / strikes[i + 1] * (NB_d2Lo * (Math.Log(NB_F1 / strikes[i + 1]) / NB_sigma1 / NB_sigma1 + 0.5) - 1 / NB_sigma1);


        }
        NB_F = NB_Coefficients[numElements - 1][0, 0];
        NB_sigma = NB_Coefficients[numElements - 1][1, 0];
        NB_d1Lo = Math.Log(NB_F / strikes[numElements - 1]) / NB_sigma + 0.5 * NB_sigma;
        NB_d2Lo = Math.Log(NB_F / strikes[numElements - 1]) / NB_sigma - NB_sigma / 2;
        NB_d1Hi = Math.Log(NB_F / strikes[numElements]) / NB_sigma + 0.5 * NB_sigma;
        NB_d2Hi = Math.Log(NB_F / strikes[numElements]) / NB_sigma - NB_sigma / 2;
        result[3 * (numElements - 1), 3 * (numElements - 1)] = CND(NB_d1Hi) - CND(NB_d1Lo);
        result[3 * (numElements - 1), 3 * (numElements - 1) + 1] = NB_F * ND(NB_d1Hi) - NB_F * ND(NB_d1Lo);
        result[3 * (numElements - 1), 3 * (numElements - 1) + 2] = strikes[numElements] - strikes[numElements - 1];
        result[3 * (numElements - 1) + 1, 3 * (numElements - 1)] = -ND(NB_d2Hi) / NB_F / NB_sigma;
        result[3 * (numElements - 1) + 1, 3 * (numElements - 1) + 1] = ND(NB_d2Hi) * (Math.Log(NB_F / strikes[numElements]) / NB_sigma / NB_sigma + 0.5);
        result[3 * (numElements - 1) + 1, 3 * (numElements - 1) + 2] = 1;
        // The first interval's parameters drive the bottom-slope row, so its non-zero entries sit
        // in columns 0 to 2.
        NB_F = NB_Coefficients[0][0, 0];
        NB_sigma = NB_Coefficients[0][1, 0];
        NB_d1Lo = Math.Log(NB_F / strikes[0]) / NB_sigma + 0.5 * NB_sigma;
        NB_d2Lo = Math.Log(NB_F / strikes[0]) / NB_sigma - NB_sigma / 2;
        result[3 * (numElements - 1) + 2, 0] = -ND(NB_d2Lo) / NB_F / NB_sigma;
        result[3 * (numElements - 1) + 2, 1] = ND(NB_d2Lo) * (Math.Log(NB_F / strikes[0]) / NB_sigma / NB_sigma + 0.5);
        result[3 * (numElements - 1) + 2, 2] = 1;

        // PV scaling is applied once here, so the loop bodies stay in undiscounted form.
        for (int i = 0; i < result.GetLength(0); i++)
        {
            for (int j = 0; j < result.GetLength(1); j++)
            {
                result[i, j] = result[i, j] *  NB_PV;
            }
        }
        return result;
    }

    /// <summary>
    /// Second partials of the 3n residuals, as result[residual, parameter, parameter]. For n
    /// intervals this allocates (3n)³ doubles, e.g. 27,000 entries for n = 10, most of them zero.
    /// Mixed F–sigma entries are mirrored and x entries stay zero.
    /// </summary>
    public double[,,] getNB_Hessian(double[][,] NB_Coefficients, double[] strikes)
    {
        int numElements = strikes.Length - 1;
        double[,,] result = new double[3 * numElements, 3 * numElements, 3 * numElements];

        double NB_d1Lo;
        double NB_d2Lo;
        double NB_d1Hi;
        double NB_d2Hi;
        double NB_Fsq;
        double NB_F;
        double NB_F1;
        double NB_F1sq;
        double NB_sigma;
        double NB_sigma1;
        double NB_sigsq;
        double NB_sig1sq;
        double ND_d1Hi;
        double ND_d2Hi;
        double ND_d1Lo;
        double ND_d2Lo;
        double d2dsigsq1H;
        double d2dsigsq2H;
        double d2dsigsq1L;
        double d2dsigsq2L;
        double d2dFdsig1H;
        double d2dFsigdsig1L;
        double invF1sqSig1;
        double invFsqSig;

        // For each interval the price-change slice comes first, then the continuity slices, which
        // mix interval i and interval i+1 with opposite signs.
        for (int i = 0; i < numElements - 1; i++)
        {
            NB_F = NB_Coefficients[i][0, 0];
            NB_sigma = NB_Coefficients[i][1, 0];
            NB_Fsq = Math.Pow(NB_F, 2);
            NB_sigsq = Math.Pow(NB_sigma, 2);
            
            NB_d1Lo = Math.Log(NB_F / strikes[i]) / NB_sigma + 0.5 * NB_sigma;
            NB_d2Lo = Math.Log(NB_F / strikes[i]) / NB_sigma - NB_sigma / 2;
            NB_d1Hi = Math.Log(NB_F / strikes[i + 1]) / NB_sigma + 0.5 * NB_sigma;
            NB_d2Hi = Math.Log(NB_F / strikes[i + 1]) / NB_sigma - NB_sigma / 2;
            ND_d1Hi = ND(NB_d1Hi);
            ND_d2Hi = ND(NB_d2Hi);
            ND_d1Lo = ND(NB_d1Lo);
            ND_d2Lo = ND(NB_d2Lo);

            d2dsigsq1H = -Math.Log(NB_F / strikes[i + 1]) / NB_sigsq + 0.5;
            d2dsigsq2H = -Math.Log(NB_F / strikes[i + 1]) / NB_sigsq - 0.5;
            d2dsigsq1L = -Math.Log(NB_F / strikes[i]) / NB_sigsq + 0.5;
            d2dsigsq2L = -Math.Log(NB_F / strikes[i]) / NB_sigsq - 0.5;

            //dCdFdF
            result[3 * i, 3 * i, 3 * i] = ND_d1Hi / NB_sigma / NB_F - ND_d1Lo / NB_sigma / NB_F;
            result[3 * i, 3 * i, 3 * i + 1] = ND_d1Hi * d2dsigsq1H - ND_d1Lo * d2dsigsq1L;
            result[3 * i, 3 * i + 1, 3 * i] = result[3 * i, 3 * i, 3 * i + 1];
            result[3 * i, 3 * i + 1, 3 * i + 1] = -NB_F * ND_d1Hi * NB_d1Hi * d2dsigsq1H + NB_F * ND_d1Lo * NB_d1Lo * d2dsigsq1L;

            // Recomputes d1, d2 and their sigma derivatives at strikes[i+1]: the Lo values for
            // interval i and the Hi values for interval i+1.
            NB_F1 = NB_Coefficients[i + 1][0, 0];
            NB_sigma1 = NB_Coefficients[i + 1][1, 0];
            NB_F1sq = Math.Pow(NB_F1, 2);
            NB_sig1sq = Math.Pow(NB_sigma1, 2);
            NB_d1Lo = Math.Log(NB_F / strikes[i + 1]) / NB_sigma + 0.5 * NB_sigma;
            NB_d2Lo = Math.Log(NB_F / strikes[i + 1]) / NB_sigma - NB_sigma / 2;
            NB_d1Hi = Math.Log(NB_F1 / strikes[i + 1]) / NB_sigma1 + 0.5 * NB_sigma1;
            NB_d2Hi = Math.Log(NB_F1 / strikes[i + 1]) / NB_sigma1 - NB_sigma1 / 2;
            ND_d1Hi = ND(NB_d1Hi);
            ND_d2Hi = ND(NB_d2Hi);
            ND_d1Lo = ND(NB_d1Lo);
            ND_d2Lo = ND(NB_d2Lo);

            d2dsigsq1H = -Math.Log(NB_F1 / strikes[i + 1]) / NB_sig1sq + 0.5;
            d2dsigsq2H = -Math.Log(NB_F1 / strikes[i + 1]) / NB_sig1sq - 0.5;
            d2dsigsq1L = -Math.Log(NB_F / strikes[i + 1]) / NB_sigsq + 0.5;
            d2dsigsq2L = -Math.Log(NB_F / strikes[i + 1]) / NB_sigsq - 0.5;
            d2dFdsig1H = 2 * Math.Log(NB_F1 / strikes[i + 1]) / NB_sig1sq / NB_sigma1;
            d2dFsigdsig1L = 2 * Math.Log(NB_F / strikes[i + 1]) / NB_sigsq / NB_sigma;
            invF1sqSig1 = -1 / NB_F1sq / NB_sigma1;
            invFsqSig = -1 / NB_Fsq / NB_sigma;

            //ddxdFdF
            result[3 * i + 1, 3 * i, 3 * i] = ND_d2Lo / NB_sigma / NB_Fsq * (1 + NB_d2Lo / NB_sigma);
            result[3 * i + 1, 3 * (i + 1), 3 * (i + 1)] = -ND_d2Hi / NB_sigma1 / NB_F1sq * (1 + NB_d2Hi / NB_sigma1);
            result[3 * i + 1, 3 * i, 3 * i + 1] = ND_d2Lo / NB_sigma / NB_Fsq * (1 / NB_sigma + NB_d2Lo * d2dsigsq2L);
            result[3 * i + 1, 3 * (i + 1), 3 * (i + 1) + 1] = -ND_d2Hi / NB_sigma1 / NB_F1sq * (1 / NB_sigma1 + NB_d2Hi * d2dsigsq2H);

            //ddxdFdsig
            result[3 * i + 1, 3 * i + 1, 3 * i] = result[3 * i + 1, 3 * i, 3 * i + 1];
            result[3 * i + 1, 3 * (i + 1) + 1, 3 * (i + 1)] = result[3 * i + 1, 3 * (i + 1), 3 * (i + 1) + 1];
            result[3 * i + 1, 3 * i + 1, 3 * i + 1] = ND_d2Lo * (NB_d2Lo * Math.Pow(d2dsigsq2L, 2) - d2dFsigdsig1L);
            result[3 * i + 1, 3 * (i + 1) + 1, 3 * (i + 1) + 1] = -(ND_d2Hi * (NB_d2Hi * Math.Pow(d2dsigsq2H, 2) - d2dFdsig1H));

            //ddxdsigdF
            result[3 * i + 2, 3 * i, 3 * i] = ND_d2Lo / NB_sigma / strikes[i + 1] * (-NB_d2Lo * invFsqSig + NB_d2Lo * NB_d2Lo / NB_sigsq / NB_Fsq - 1 / NB_sigma / NB_F);
            result[3 * i + 2, 3 * (i + 1), 3 * (i + 1)] = -ND_d2Hi / NB_sigma1 / strikes[i + 1] * (-NB_d2Hi * invF1sqSig1 + NB_d2Hi * NB_d2Hi / NB_sig1sq / NB_F1sq - 1 / NB_sigma1 / NB_F1);
            result[3 * i + 2, 3 * i, 3 * i + 1] = ND_d2Lo / NB_sigsq / NB_F / strikes[i + 1] * (NB_d2Lo * NB_d2Lo * d2dsigsq2L + NB_d2Lo / NB_sigma - d2dsigsq2L);
            result[3 * i + 2, 3 * (i + 1), 3 * (i + 1) + 1] = -ND_d2Hi / NB_sig1sq / NB_F1 / strikes[i + 1] * (NB_d2Hi * NB_d2Hi * d2dsigsq2H + NB_d2Hi / NB_sigma1 - d2dsigsq2H);

            //ddxdsigdsig
            result[3 * i + 2, 3 * i + 1, 3 * i] = result[3 * i + 2, 3 * i, 3 * i + 1];
            result[3 * i + 2, 3 * (i + 1) + 1, 3 * (i + 1)] = result[3 * i + 2, 3 * (i + 1), 3 * (i + 1) + 1];
            result[3 * i + 2, 3 * i + 1, 3 * i + 1] = ND_d2Lo / NB_sigma / strikes[i + 1] * (2 / NB_sigsq + 2 * NB_d2Lo / NB_sigma * d2dsigsq2L
                                                      + (NB_d2Lo * NB_d2Lo - 1) * d2dsigsq2L * d2dsigsq2L - NB_d2Lo * d2dFsigdsig1L);
            result[3 * i + 2, 3 * (i + 1) + 1, 3 * (i + 1) + 1] = -ND_d2Hi / NB_sigma1 / strikes[i + 1] *
                                                 (2 / NB_sig1sq + 2 * NB_d2Hi / NB_sigma1 * d2dsigsq2H
                                                 + (NB_d2Hi * NB_d2Hi - 1) * d2dsigsq2H * d2dsigsq2H - NB_d2Hi * d2dFdsig1H);
        }

        
        // Last block: the final interval's price-change slice, then its top-slope slice, then
        // interval 0's bottom-slope slice in the first parameter columns.
        NB_F = NB_Coefficients[numElements - 1][0, 0];
        NB_sigma = NB_Coefficients[numElements - 1][1, 0];
        NB_Fsq = Math.Pow(NB_F, 2);
        NB_sigsq = Math.Pow(NB_sigma, 2);

        NB_d1Lo = Math.Log(NB_F / strikes[numElements - 1]) / NB_sigma + 0.5 * NB_sigma;
        NB_d2Lo = Math.Log(NB_F / strikes[numElements - 1]) / NB_sigma - NB_sigma / 2;
        NB_d1Hi = Math.Log(NB_F / strikes[numElements]) / NB_sigma + 0.5 * NB_sigma;
        NB_d2Hi = Math.Log(NB_F / strikes[numElements]) / NB_sigma - NB_sigma / 2;
        ND_d1Hi = ND(NB_d1Hi);
        ND_d2Hi = ND(NB_d2Hi);
        ND_d1Lo = ND(NB_d1Lo);
        ND_d2Lo = ND(NB_d2Lo);

        d2dsigsq1H = -Math.Log(NB_F / strikes[numElements]) / NB_sigsq + 0.5;
        d2dsigsq1L = -Math.Log(NB_F / strikes[numElements - 1]) / NB_sigsq + 0.5;

        //dCdFdF
        result[3 * (numElements - 1), 3 * (numElements - 1), 3 * (numElements - 1)] = 
            ND_d1Hi / NB_sigma / NB_F - ND_d1Lo / NB_sigma / NB_F;

         result[3 * (numElements - 1), 3 * (numElements - 1), 3 * (numElements - 1) + 1] = ND_d1Hi * d2dsigsq1H
                                                                                           - ND_d1Lo * d2dsigsq1L;

         result[3 * (numElements - 1), 3 * (numElements - 1) + 1, 3 * (numElements - 1)] =
             result[3 * (numElements - 1), 3 * (numElements - 1), 3 * (numElements - 1) + 1];

         result[3 * (numElements - 1), 3 * (numElements - 1) + 1, 3 * (numElements - 1) + 1] =
             -NB_F * ND_d1Hi * NB_d1Hi * d2dsigsq1H + NB_F * ND_d1Lo * NB_d1Lo * d2dsigsq1L;

         NB_d1Lo = Math.Log(NB_F / strikes[numElements]) / NB_sigma + 0.5 * NB_sigma;
         NB_d2Lo = Math.Log(NB_F / strikes[numElements]) / NB_sigma - NB_sigma / 2;
         ND_d1Lo = ND(NB_d1Lo);
         ND_d2Lo = ND(NB_d2Lo);
         d2dsigsq1L = -Math.Log(NB_F / strikes[numElements]) / NB_sigsq + 0.5;
         d2dsigsq2L = -Math.Log(NB_F / strikes[numElements]) / NB_sigsq - 0.5;
         d2dFsigdsig1L = 2 * Math.Log(NB_F / strikes[numElements]) / NB_sigsq / NB_sigma;

         result[3 * (numElements - 1) + 1, 3 * (numElements - 1), 3 * (numElements - 1)] = ND_d2Lo / NB_sigma / NB_Fsq * (1 + NB_d2Lo / NB_sigma);
         result[3 * (numElements - 1) + 1, 3 * (numElements - 1), 3 * (numElements - 1) + 1] = ND_d2Lo / NB_sigma / NB_Fsq
                                                                                              * (1 / NB_sigma + NB_d2Lo * d2dsigsq2L);

         result[3 * (numElements - 1) + 1, 3 * (numElements - 1) + 1, 3 * (numElements - 1)] = 
             result[3 * (numElements - 1) + 1, 3 * (numElements - 1), 3 * (numElements - 1) + 1];

         result[3 * (numElements - 1) + 1, 3 * (numElements - 1) + 1, 3 * (numElements - 1) + 1] =
             ND_d2Lo * (NB_d2Lo * Math.Pow(d2dsigsq2L, 2) - d2dFsigdsig1L);

         NB_F = NB_Coefficients[0][0, 0];
         NB_sigma = NB_Coefficients[0][1, 0];
         NB_Fsq = Math.Pow(NB_F, 2);
         NB_sigsq = Math.Pow(NB_sigma, 2);
         NB_d1Lo = Math.Log(NB_F / strikes[0]) / NB_sigma + 0.5 * NB_sigma;
         NB_d2Lo = Math.Log(NB_F / strikes[0]) / NB_sigma - NB_sigma / 2;
         ND_d1Lo = ND(NB_d1Lo);
         ND_d2Lo = ND(NB_d2Lo);
         d2dsigsq1L = -Math.Log(NB_F / strikes[0]) / NB_sigsq + 0.5;
         d2dsigsq2L = -Math.Log(NB_F / strikes[0]) / NB_sigsq - 0.5;
         d2dFsigdsig1L = 2 * Math.Log(NB_F / strikes[0]) / NB_sigsq / NB_sigma;

         result[3 * (numElements - 1) + 1, 0, 0] = ND_d2Lo / NB_sigma / NB_Fsq * (1 + NB_d2Lo / NB_sigma);
         result[3 * (numElements - 1) + 1, 0, 1] = ND_d2Lo / NB_sigma / NB_Fsq * (1 / NB_sigma + NB_d2Lo * d2dsigsq2L);
         result[3 * (numElements - 1) + 1, 1, 0] = result[3 * (numElements - 1) + 1, 0, 1];
         result[3 * (numElements - 1) + 1, 1, 1] = ND_d2Lo * (NB_d2Lo * Math.Pow(d2dsigsq2L, 2) - d2dFsigdsig1L);

        return result;

    }

    /// <summary>
    /// Subtracts a stacked column vector from a list of per-interval parameter blocks and returns
    /// new blocks; row i·dimVar + j of Matrix2 pairs with row j of block i.
    /// </summary>
    public double[][,] NB_Matrix_Diff(double[][,] Matrix1, double[,] Matrix2)
    {

        double[][,] output = new double[Matrix1.Length][,];
        //This solution assumes that the Jacobian Matrix will always be a square matrix that is 3 times the dimensions
        //of your number of elements
        int dimVar = (Matrix2.GetLength(0)) / Matrix1.Length;
        for (int i = 0; i < Matrix1.Length; i++)
        {
            output[i] = new double[dimVar, Matrix2.GetLength(1)];

            for (int j = 0; j < dimVar; j++)
            {

                for (int k = 0; k < Matrix2.GetLength(1); k++)
                {
                    output[i][j, k] = Matrix1[i][j, k] - Matrix2[i * dimVar + j, k];
                }
            }
        }
        return output;
    }

    /// <summary>
    /// Applies the single-interval clamps to every block in place, with block i using strikes[i]
    /// and strikes[i+1], so strikes needs one more entry than there are blocks.
    /// </summary>
    public double[][,] NB_coeffConstraints(double[][,] NB_Coefficients, double[] strikes, double NB_T)
    {
        double F;
        double sigma;
        double x;

        for (int i = 0; i < NB_Coefficients.Length; i++)
        {

            F = NB_Coefficients[i][0, 0];
            sigma = NB_Coefficients[i][1, 0];
            x = NB_Coefficients[i][2, 0];

            NB_Coefficients[i][0, 0] = Math.Min(Math.Max(F, Math.Max(0.5 * strikes[i], -2.5 * strikes[i + 1] + 3.5 * strikes[i]))
                                       , Math.Min(1.5 * strikes[i + 1], 3.5 * strikes[i + 1] - 2.5 * strikes[i]));
            NB_Coefficients[i][1, 0] = Math.Min(Math.Max(sigma, 0.002 * Math.Sqrt(NB_T)), 2 * Math.Sqrt(NB_T));
            NB_Coefficients[i][2, 0] = Math.Min(Math.Max(x, -1), 1);
        }
        return NB_Coefficients;

    }

    /// <summary>
    /// Square joint smile fit. Each interval is first fitted alone by NB_NewtonRaphson; then all 3n
    /// parameters are refined together by damped Newton steps on the residual from
    /// getNB_CoefficientsErr, measured with the weighted NBSmile_Get_Norm. Returns one six-slot row
    /// per interval holding [F, sigma, x, offset], with slots 4 and 5 left at zero.
    /// </summary>
    public double[][] NB_NewtonRaphson_Smile(double[] callPrices, double[] strikes, double[] dualDeltaEstimates, double NB_F, double[] NB_sigma, double NB_T, double NB_PV)
    {
        int numElements = callPrices.Length - 1;
        double[][,] NB_Coefficients = new double[numElements][,];
        double NB_callLo;
        double NB_callHi;
        double NB_strikeLo;
        double NB_strikeHi;
        double ND1;
        double ND2;
        double deltaLo;
        double deltaHi;
        // Interval j spans nodes j and j+1 and takes their prices and dual deltas as its end
        // targets.
        for (int j = 0; j < numElements; j++)
        {
            deltaHi = dualDeltaEstimates[j + 1];
            deltaLo = dualDeltaEstimates[j];
            NB_callHi = callPrices[j + 1];
            NB_callLo = callPrices[j];
            NB_strikeLo = strikes[j];
            NB_strikeHi = strikes[j + 1];

            // initial guesses are all the same
            NB_Coefficients[j] = new double[3, 1];
            NB_Coefficients[j][0, 0] = NB_F;
            // NB_sigma holds total variances, so the square root is a total volatility. The last
            // interval reuses entry j−1, so entries 0 to n−2 are read.
            NB_Coefficients[j][1, 0] = (j == numElements - 1 ? Math.Sqrt(NB_sigma[j - 1]) : Math.Sqrt(NB_sigma[j]));//the last value I have to deal with separately
            ND1 = Math.Log(NB_F / NB_strikeHi) / NB_Coefficients[j][1, 0] + (0.5 * NB_Coefficients[j][1, 0]);
            ND2 = ND1 - NB_Coefficients[j][1, 0];
            // Seed for x: the gap between the high node price and the Black value there, divided
            // by the interval width.
            NB_Coefficients[j][2, 0] = NB_callHi/NB_PV - (NB_F * CND(ND1) - NB_strikeHi * CND(ND2));
            NB_Coefficients[j][2, 0] = NB_Coefficients[j][2, 0] / (NB_strikeHi - NB_strikeLo);

            // The per-interval seeds are fitted independently; the joint loop below then enforces
            // continuity between them.
            NB_Coefficients[j] = NB_NewtonRaphson(NB_Coefficients[j], NB_strikeLo, NB_strikeHi, NB_callLo, NB_callHi, deltaLo, deltaHi, NB_T, NB_PV);

        }

        double[][,] NB_coefficients = NB_Coefficients;
        double[,] NB_deltaCoefficients = new double[3 * numElements, 1];
        double[,] NB_Jacobian = new double[3 * numElements, 3 * numElements];
        double[,] NB_CoefficientErrors = new double[3 * numElements, 1];
        double[,] new_NB_CoefficientErrors = new double[3 * numElements, 1];
        double[,] NB_Hessian = new double[3 * numElements, 3 * numElements];
        double[,,] NB_3rdPartials = new double[3 * numElements, 3 * numElements, 3 * numElements];

        double[] offset;

        double gamma_old = 0;
        int maxIteration = 1000;
        int maxTry = 100;
        int n = 0;
        int o = 0;
        double[][,] last_NB_Coeffs = NB_coefficients;

        //calibrate black-scholes params to satisfy constraints

        NB_CoefficientErrors = getNB_CoefficientsErr(last_NB_Coeffs, out offset, strikes, callPrices, NB_PV);

        // This loop uses the weighted norm, so curvature mismatches count less toward the 1e-8
        // tolerance.
        double NB_err = NBSmile_Get_Norm(NB_CoefficientErrors);
        double NB_new_err = 1;
        while (n++ < maxIteration && NB_err > .00000001)
        {
            NB_new_err = 1;
            o = 0;
            NB_Jacobian = getNB_Jacobian(last_NB_Coeffs, strikes, NB_PV);
            // A full 3n×3n inverse is formed on every outer pass, so the cost grows with the cube
            // of 3n.
            NB_deltaCoefficients = Matrix_Mult(MatrixInverse(NB_Jacobian), NB_CoefficientErrors);

            while (true)
            {
                if (o >= maxTry)
                {
                    n = maxIteration;
                    break;
                }
                // NB_new_err starts at 1 and becomes 0.5 after a failure, so repeated failures
                // halve the step on each try, as in NB_NewtonRaphson.
                NB_deltaCoefficients = Matrix_ScalarMult(NB_deltaCoefficients, NB_new_err);
                NB_Coefficients = NB_Matrix_Diff(last_NB_Coeffs, NB_deltaCoefficients);
                NB_Coefficients = NB_coeffConstraints(NB_Coefficients, strikes, NB_T);
                new_NB_CoefficientErrors = getNB_CoefficientsErr(NB_Coefficients, out offset, strikes, callPrices, NB_PV);
                gamma_old = NBSmile_Get_Norm(new_NB_CoefficientErrors);
                
                // A strict decrease is required; an equal error counts as a failure.
                if (NB_err > gamma_old)
                {
                    NB_CoefficientErrors = new_NB_CoefficientErrors;
                    NB_err = gamma_old;
                    last_NB_Coeffs = NB_Coefficients;
                    break;
                }
                else
                {
                    NB_new_err = 0.5;
                }
                o++;
            }
        }

        //generate calibrated param estimates

        NB_CoefficientErrors = getNB_CoefficientsErr(last_NB_Coeffs, out offset, strikes, callPrices, NB_PV);

        // The offsets come from the residual call just above, which recomputes them from the
        // accepted parameters.
        double[][] optimized_NB_Coefficients = new double[numElements][];

        for (int i = 0; i < numElements; i++)
        {
            // Rows have six slots; the loop copies the three parameters and index 3 takes the
            // offset.
            optimized_NB_Coefficients[i] = new double[6];
            for (int j = 0; j < last_NB_Coeffs[i].GetLength(0); j++)
            {
                optimized_NB_Coefficients[i][j] = last_NB_Coeffs[i][j, 0];
            }
            optimized_NB_Coefficients[i][3] = offset[i];


        }
        return optimized_NB_Coefficients;
    }

    /// <summary>
    /// Residual for the Levenberg–Marquardt fit, with 2n+1 rows for 3n unknowns. Each interval
    /// keeps its price-change mismatch and the slope jump at its right node, but curvature
    /// continuity is left out. The last three rows are the final price change, the top slope
    /// against 0, and the first interval's bottom slope against −NB_PV.
    /// </summary>
    public double[,] getNB_CoefficientsErr_LM(double[][,] NB_Coefficients, out double[] offset, double[] strikes, double[] callPrices, double NB_PV)
    {
        int numElements = strikes.Length - 1;
        double[] NB_coeffs = new double[3];
        double[] NB_coeffs1 = new double[3];
        double NB_F;
        double NB_sigma;
        double NB_x;
        double NB_d1;
        double NB_d2;

        // With n = 3 intervals the vector has 7 rows against 9 unknowns, so the fit is a
        // least-squares problem rather than a square solve.
        double[,] result = new double[2 * numElements + 1, 1];

        offset = new double[numElements];
        for (int i = 0; i < numElements - 1; i++)
        {

            for (int j = 0; j < 3; j++)
            {
                NB_coeffs[j] = NB_Coefficients[i][j, 0];
                NB_coeffs1[j] = NB_Coefficients[i + 1][j, 0];
            }

            NB_F = NB_coeffs[0];
            NB_sigma = NB_coeffs[1];
            NB_x = NB_coeffs[2];
            NB_d1 = Math.Log(NB_F / strikes[i]) / NB_sigma + NB_sigma / 2;
            NB_d2 = Math.Log(NB_F / strikes[i]) / NB_sigma - NB_sigma / 2;
            offset[i] = callPrices[i] / NB_PV - (NB_F * CND(NB_d1) - strikes[i] * CND(NB_d2) + NB_x * strikes[i]);
            NB_d1 = Math.Log(NB_F / strikes[i + 1]) / NB_sigma + NB_sigma / 2;
            NB_d2 = Math.Log(NB_F / strikes[i + 1]) / NB_sigma - NB_sigma / 2;
            offset[i] = Math.Max(offset[i], callPrices[i + 1] / NB_PV - (NB_F * CND(NB_d1) - strikes[i + 1] * CND(NB_d2) + NB_x * strikes[i + 1]));
            result[i * 2, 0] = NB_SplineEval(NB_coeffs, strikes[i + 1], offset[i], NB_PV)
                           - NB_SplineEval(NB_coeffs, strikes[i], offset[i], NB_PV)
                           - (callPrices[i + 1] - callPrices[i]);

            result[i * 2 + 1, 0] = NB_SplineEvald(NB_coeffs, strikes[i + 1], NB_PV) - NB_SplineEvald(NB_coeffs1, strikes[i + 1], NB_PV);

        }
        for (int j = 0; j < 3; j++)
        {
            NB_coeffs[j] = NB_Coefficients[numElements - 1][j, 0];
            NB_coeffs1[j] = NB_Coefficients[0][j, 0];
        }
        NB_F = NB_coeffs[0];
        NB_sigma = NB_coeffs[1];
        NB_x = NB_coeffs[2];
        NB_d1 = Math.Log(NB_F / strikes[numElements - 1]) / NB_sigma + NB_sigma / 2;
        NB_d2 = Math.Log(NB_F / strikes[numElements - 1]) / NB_sigma - NB_sigma / 2;
        offset[numElements - 1] = callPrices[numElements - 1] / NB_PV - (NB_F * CND(NB_d1) - strikes[numElements - 1] * CND(NB_d2) + NB_x * strikes[numElements - 1]);
        NB_d1 = Math.Log(NB_F / strikes[numElements]) / NB_sigma + NB_sigma / 2;
        NB_d2 = Math.Log(NB_F / strikes[numElements]) / NB_sigma - NB_sigma / 2;
        offset[numElements - 1] = Math.Max(offset[numElements - 1], callPrices[numElements] / NB_PV - (NB_F * CND(NB_d1) - strikes[numElements] * CND(NB_d2) + NB_x * strikes[numElements]));
        result[(numElements - 1) * 2, 0] = NB_SplineEval(NB_coeffs, strikes[numElements], offset[numElements - 1], NB_PV)
                                           - NB_SplineEval(NB_coeffs, strikes[numElements - 1], offset[numElements - 1], NB_PV)
                                           - (callPrices[numElements] - callPrices[numElements - 1]);
        result[(numElements - 1) * 2 + 1, 0] = NB_SplineEvald(NB_coeffs, strikes[numElements], NB_PV) - 0;
        // The target −NB_PV matches the left-end dual delta set in NB_StrikeInterpolation.
        result[(numElements - 1) * 2 + 2, 0] = NB_SplineEvald(NB_coeffs1, strikes[0], NB_PV) - -NB_PV;

        return result;

    }

    /// <summary>
    /// (2n+1)×3n Jacobian of getNB_CoefficientsErr_LM. It has the same entries as the square
    /// version without the curvature rows, placed in rows 2i and 2i+1 instead of 3i and 3i+1, and
    /// all entries are scaled by NB_PV.
    /// </summary>
    public double[,] getNB_Jacobian_LM(double[][,] NB_Coefficients, double[] strikes, double NB_PV)
	{
		int numElements = strikes.Length - 1;
		double[,] result = new double[2 * numElements + 1, 3 * numElements];
		double NB_d1Lo = 0.0;
		double NB_d2Lo = 0.0;
		double NB_d1Hi = 0.0;
		double NB_d2Hi = 0.0;
		double NB_F;
		double NB_F1;
		double NB_sigma;
		double NB_sigma1;

		for (int i = 0; i < numElements - 1; i++)
		{
			NB_F = NB_Coefficients[i][0, 0];
			NB_sigma = NB_Coefficients[i][1, 0];
			NB_F1 = NB_Coefficients[i + 1][0, 0];
			NB_sigma1 = NB_Coefficients[i + 1][1, 0];
			NB_d1Lo = Math.Log(NB_F / strikes[i]) / NB_sigma + 0.5 * NB_sigma;
			NB_d2Lo = Math.Log(NB_F / strikes[i]) / NB_sigma - NB_sigma / 2;
			NB_d1Hi = Math.Log(NB_F / strikes[i + 1]) / NB_sigma + 0.5 * NB_sigma;
			NB_d2Hi = Math.Log(NB_F / strikes[i + 1]) / NB_sigma - NB_sigma / 2;

			result[2 * i, 3 * i] = CND(NB_d1Hi) - CND(NB_d1Lo);
			result[2 * i, 3 * i + 1] = NB_F * ND(NB_d1Hi) - NB_F * ND(NB_d1Lo);
			result[2 * i, 3 * i + 2] = strikes[i + 1] - strikes[i];

			NB_d1Lo = Math.Log(NB_F1 / strikes[i + 1]) / NB_sigma1 + 0.5 * NB_sigma1;
			NB_d2Lo = Math.Log(NB_F1 / strikes[i + 1]) / NB_sigma1 - NB_sigma1 / 2;
			result[2 * i + 1, 3 * i] = -ND(NB_d2Hi) / NB_F / NB_sigma;
			result[2 * i + 1, 3 * i + 1] = ND(NB_d2Hi) * (Math.Log(NB_F / strikes[i + 1]) / NB_sigma / NB_sigma + 0.5);
			result[2 * i + 1, 3 * i + 2] = 1;
			result[2 * i + 1, 3 * (i + 1)] = ND(NB_d2Lo) / NB_F1 / NB_sigma1;
			result[2 * i + 1, 3 * (i + 1) + 1] = -ND(NB_d2Lo) * (Math.Log(NB_F1 / strikes[i + 1]) / NB_sigma1 / NB_sigma1 + 0.5);
			result[2 * i + 1, 3 * (i + 1) + 2] = -1;

		}
		NB_F = NB_Coefficients[numElements - 1][0, 0];
		NB_sigma = NB_Coefficients[numElements - 1][1, 0];
		NB_d1Lo = Math.Log(NB_F / strikes[numElements - 1]) / NB_sigma + 0.5 * NB_sigma;
		NB_d2Lo = Math.Log(NB_F / strikes[numElements - 1]) / NB_sigma - NB_sigma / 2;
		NB_d1Hi = Math.Log(NB_F / strikes[numElements]) / NB_sigma + 0.5 * NB_sigma;
		NB_d2Hi = Math.Log(NB_F / strikes[numElements]) / NB_sigma - NB_sigma / 2;
		result[2 * (numElements - 1), 3 * (numElements - 1)] = CND(NB_d1Hi) - CND(NB_d1Lo);
		result[2 * (numElements - 1), 3 * (numElements - 1) + 1] = NB_F * ND(NB_d1Hi) - NB_F * ND(NB_d1Lo);
		result[2 * (numElements - 1), 3 * (numElements - 1) + 2] = strikes[numElements] - strikes[numElements - 1];
		result[2 * (numElements - 1) + 1, 3 * (numElements - 1)] = -ND(NB_d2Hi) / NB_F / NB_sigma;
		result[2 * (numElements - 1) + 1, 3 * (numElements - 1) + 1] = ND(NB_d2Hi) * (Math.Log(NB_F / strikes[numElements]) / NB_sigma / NB_sigma + 0.5);
		result[2 * (numElements - 1) + 1, 3 * (numElements - 1) + 2] = 1;
		NB_F = NB_Coefficients[0][0, 0];
		NB_sigma = NB_Coefficients[0][1, 0];
		NB_d1Lo = Math.Log(NB_F / strikes[0]) / NB_sigma + 0.5 * NB_sigma;
		NB_d2Lo = Math.Log(NB_F / strikes[0]) / NB_sigma - NB_sigma / 2;
		// The bottom-slope row again differentiates only interval 0, in columns 0 to 2.
		result[2 * (numElements - 1) + 2, 0] = -ND(NB_d2Lo) / NB_F / NB_sigma;
		result[2 * (numElements - 1) + 2, 1] = ND(NB_d2Lo) * (Math.Log(NB_F / strikes[0]) / NB_sigma / NB_sigma + 0.5);
		result[2 * (numElements - 1) + 2, 2] = 1;

		for (int i = 0; i < result.GetLength(0); i++)
		{
			for (int j = 0; j < result.GetLength(1); j++)
			{
				result[i, j] = result[i, j] * NB_PV;
			}
		}
		return result;
	}

	/// <summary>
	/// Returns a new transpose, used here to form Jᵀ for the normal equations.
	/// </summary>
	public double[,] Matrix_Transpose(double[,] Matrix)
	{
		double[,] output = new double[Matrix.GetLength(1), Matrix.GetLength(0)];

		for (int i = 0; i < Matrix.GetLength(0); i++)
		{
			for (int j = 0; j < Matrix.GetLength(1); j++)
			{
				output[j, i] = Matrix[i, j];
			}
		}

		return output;
	}

	/// <summary>
	/// Keeps only the diagonal entries and leaves the rest zero. The output is sized columns ×
	/// rows, which equals the input size for the square products passed here.
	/// </summary>
	public double[,] Matrix_Diag(double[,] Matrix)
	{
		double[,] output = new double[Matrix.GetLength(1), Matrix.GetLength(0)];

		for (int i = 0; i < Matrix.GetLength(0); i++)
		{
			for (int j = 0; j < Matrix.GetLength(1); j++)
			{
				if (i == j)
				{
					output[i, i] = Matrix[i, i];
				}
			}
		}

		return output;
	}

	/// <summary>
	/// Same seeding as NB_NewtonRaphson_Smile, followed by a Levenberg–Marquardt refinement of all
	/// 3n parameters against the 2n+1 residuals. Each trial solves (JᵀJ + lambda·diag(JᵀJ))·d =
	/// Jᵀr, subtracts d, clamps, and accepts only a strict drop in the Euclidean norm; a failure
	/// raises lambda. It ends at a norm of 1e-10, after 1000 outer passes, or after 100 failed
	/// trials in one pass, and returns rows [F, sigma, x, offset].
	/// </summary>
	public double[][] NB_NewtonRaphson_Smile_LM(double[] callPrices, double[] strikes, double[] dualDeltaEstimates, double NB_F, double[] NB_sigma, double NB_T, double NB_PV)
	{
		int numElements = callPrices.Length - 1;
		double[][,] NB_Coefficients = new double[numElements][,];
		double NB_callLo;
		double NB_callHi;
		double NB_strikeLo;
		double NB_strikeHi;
		double ND1;
		double ND2;
		double deltaLo;
		double deltaHi;
		for (int j = 0; j < numElements; j++)
		{
			deltaHi = dualDeltaEstimates[j + 1];
			deltaLo = dualDeltaEstimates[j];
			NB_callHi = callPrices[j + 1];
			NB_callLo = callPrices[j];
			NB_strikeLo = strikes[j];
			NB_strikeHi = strikes[j + 1];

			// initial guesses are all the same
			NB_Coefficients[j] = new double[3, 1];
			NB_Coefficients[j][0, 0] = NB_F;
			// sigma is seeded as in the square fit, so entries 0 to n−2 of NB_sigma are read.
			NB_Coefficients[j][1, 0] = (j == numElements - 1 ? Math.Sqrt(NB_sigma[j - 1]) : Math.Sqrt(NB_sigma[j]));//the last value I have to deal with separately
			ND1 = Math.Log(NB_F / NB_strikeHi) / NB_Coefficients[j][1, 0] + (0.5 * NB_Coefficients[j][1, 0]);
			ND2 = ND1 - NB_Coefficients[j][1, 0];
			NB_Coefficients[j][2, 0] = NB_callHi / NB_PV - (NB_F * CND(ND1) - NB_strikeHi * CND(ND2));
			NB_Coefficients[j][2, 0] = NB_Coefficients[j][2, 0] / (NB_strikeHi - NB_strikeLo);

			NB_Coefficients[j] = NB_NewtonRaphson(NB_Coefficients[j], NB_strikeLo, NB_strikeHi, NB_callLo, NB_callHi, deltaLo, deltaHi, NB_T, NB_PV);

		}

		double[][,] NB_coefficients = NB_Coefficients;
		double[,] NB_deltaCoefficients = new double[3 * numElements, 1];
		double[,] NB_Jacobian = new double[2 * numElements + 1, 3 * numElements];
		double[,] NB_CoefficientErrors = new double[2 * numElements + 1, 1];
		double[,] new_NB_CoefficientErrors = new double[2 * numElements + 1, 1];
		double[,] _NB_Jacobian = new double[2 * numElements + 1, 3 * numElements];

		double NB_new_err = 1;

		// lambda and its growth factor are set once, so they carry across outer passes and are
		// never reduced after a success.
		double lambda = 0.01;
		double lambda_sf = 2;

		int maxIteration = 1000;
		int maxTry = 100;
		int n = 0;
		int m = 0;

		double[][,] last_NB_Coeffs = NB_coefficients;

		double[] offset;

		double NB_err = 0;
		NB_CoefficientErrors = getNB_CoefficientsErr_LM(last_NB_Coeffs, out offset, strikes, callPrices, NB_PV);

		// Plain Euclidean norm here, so no row is down-weighted.
		NB_err = Get_Norm(NB_CoefficientErrors);
		double gamma_old = 0.0;
		while (n++ < maxIteration && NB_err > .0000000001)
		{
			NB_new_err = 1;
			m = 0;
			NB_Jacobian = getNB_Jacobian_LM(last_NB_Coeffs, strikes, NB_PV);
			// The Jacobian and its transpose stay fixed for the whole pass; only lambda changes
			// between trials.
			_NB_Jacobian = Matrix_Transpose(NB_Jacobian);

            while (true)
			{
                if (m >= maxTry)
                {
                    n = maxIteration;
                    break;
                }
				// JᵀJ is 3n×3n but has rank at most 2n+1, so for n > 1 it is singular on its own
				// and only the added lambda·diag term can make the matrix invertible.
				NB_deltaCoefficients = Matrix_Mult(MatrixInverse(Matrix_Add(Matrix_Mult(_NB_Jacobian, NB_Jacobian),
																			 Matrix_ScalarMult(Matrix_Diag(Matrix_Mult(_NB_Jacobian, NB_Jacobian)), lambda))),
													Matrix_Mult(_NB_Jacobian, NB_CoefficientErrors));
				// NB_new_err stays 1 in this loop, so this scaling leaves the step unchanged and
				// step length is controlled through lambda alone.
				NB_deltaCoefficients = Matrix_ScalarMult(NB_deltaCoefficients, NB_new_err);
				NB_Coefficients = NB_Matrix_Diff(last_NB_Coeffs, NB_deltaCoefficients);
				NB_Coefficients = NB_coeffConstraints(NB_Coefficients, strikes, NB_T);

				new_NB_CoefficientErrors = getNB_CoefficientsErr_LM(NB_Coefficients, out offset, strikes, callPrices, NB_PV);

				gamma_old = Get_Norm(new_NB_CoefficientErrors);

				if (NB_err > gamma_old)
				{
					NB_CoefficientErrors = new_NB_CoefficientErrors;
					NB_err = gamma_old;
					last_NB_Coeffs = NB_Coefficients;
					break;
				}
				else
				{
                    // The growth compounds: lambda runs 0.01, 0.02, 0.08, 0.64, 10.24 while the
                    // factor doubles from 2 to 4, 8 and 16.
                    lambda *= lambda_sf;
                    lambda_sf *= 2;
				}
				m++;
			}
		}
		// Recomputed so the returned offsets match the accepted parameters.
		NB_CoefficientErrors = getNB_CoefficientsErr_LM(last_NB_Coeffs, out offset, strikes, callPrices, NB_PV);

		double[][] optimized_NB_Coefficients = new double[numElements][];

		for (int i = 0; i < numElements; i++)
		{
			// Four slots, the three parameters followed by the offset, which is the layout the
			// three-argument NB_SplineEval reads.
			optimized_NB_Coefficients[i] = new double[4];
			for (int j = 0; j < last_NB_Coeffs[i].GetLength(0); j++)
			{
				optimized_NB_Coefficients[i][j] = last_NB_Coeffs[i][j, 0];
			}
			optimized_NB_Coefficients[i][3] = offset[i];


		}
		return optimized_NB_Coefficients;
	}

    /// <summary>
    /// Rebinds the caller's variable to a reversed copy; the original array object is left as it
    /// was.
    /// </summary>
    public void flipVector(ref double[] x)
    {
        int numberOfElements = x.Length;
        double[] x_flipped = new double[numberOfElements];
        for (int i = 0; i < numberOfElements; i++)
        {
            x_flipped[i] = x[numberOfElements - 1 - i];
        }
        x = x_flipped;
    }

    /// <summary>
    /// Derivative of the same cubic CubicSplineInterpolatedValue selects: 3a·x² + 2b·x + c, with
    /// coefficients in powers of x.
    /// </summary>
    public double CubicSplineInterpolatedFirstDerivative(double[] x, double[] coefficients, double xCoord)
    {
        double yCoord;
        int index = 0;
        if (x[1] < x[0])
        {
            flipVector(ref x);
        }
        while (xCoord > x[index + 1] && index < x.Length - 2)
        {
            index++;
        }
        yCoord = 3 * coefficients[4 * index] * Math.Pow(xCoord, 2) + 2 * coefficients[4 * index + 1] * Math.Pow(xCoord, 1) + (coefficients[4 * index + 2]);
        return yCoord;
    }

    /// <summary>
    /// Reverses both arrays into new copies and rebinds both references; y must be at least as long
    /// as x.
    /// </summary>
    public void flipVector(ref double[] x, ref double[] y)
    {
        int numberOfElements = x.Length;
        double[] x_flipped = new double[numberOfElements];
        double[] y_flipped = new double[numberOfElements]; 
        for (int i = 0; i < numberOfElements; i++)
        {
            x_flipped[i] = x[numberOfElements - 1 - i];
        }
        for (int i = 0; i < numberOfElements; i++)
        {
            y_flipped[i] = y[numberOfElements - 1 - i];
        }
        x = x_flipped;
        y = y_flipped;
    }

    /// <summary>
    /// Natural cubic spline written as a 4n×4n linear system in global powers of x. For each
    /// interval, rows 4i+2 and 4i+3 force the cubic through both end points, and for i &gt; 0 rows
    /// 4i and 4i+1 match the first and second derivatives of interval i−1 at x[i]. Rows 0 and 1 set
    /// the second derivative to zero at x[0] and x[n]. Returns four coefficients per interval, or a
    /// one-element array if the solver finds no pivot.
    /// </summary>
    public double[] CubicSplineInterpolator(double[] x, double[] y)
    {
        // Only the first two abscissae decide the order; the reversal works on copies, so the
        // caller's arrays stay as given.
        if (x[1] < x[0])
        {
            flipVector(ref x, ref y);
        }
        int numElements = x.Length - 1;
        double[] coefficients = new double[4 * numElements];
        // The matrix is dense: 40 points give 156 unknowns and about 24,000 entries, solved by
        // plain Gaussian elimination.
        double[,] matrix = new double[ 4 * numElements, 4 * numElements];
        double[] yVector = new double[4 * numElements];
        for (int i = 0; i < numElements; i++)
        {
            matrix[4 * i + 2, 4 * i + 0] = Math.Pow(x[i], 3);
            matrix[4 * i + 2, 4 * i + 1] = Math.Pow(x[i], 2);
            matrix[4 * i + 2, 4 * i + 2] = Math.Pow(x[i], 1);
            matrix[4 * i + 2, 4 * i + 3] = 1;

            yVector[4 * i + 2] = y[i];
            matrix[4 * i + 3, 4 * i + 0] = Math.Pow(x[i + 1], 3);
            matrix[4 * i + 3, 4 * i + 1] = Math.Pow(x[i + 1], 2);
            matrix[4 * i + 3, 4 * i + 2] = Math.Pow(x[i + 1], 1);
            matrix[4 * i + 3, 4 * i + 3] = 1;

            yVector[4 * i + 3] = y[i + 1];

            if (i == 0)
            {
                // The second derivative of a·x³ + b·x² + … is 6a·x + 2b. Rows 0 and 1 hold the
                // natural end conditions because the i > 0 branch never writes them.
                matrix[0, 0] = 6 * x[0];
                matrix[0, 1] = 2;
                yVector[0] = 0;

                matrix[1, 4 * (numElements - 1) + 0] = 6 * x[numElements];
                matrix[1, 4 * (numElements - 1) + 1] = 2;
                yVector[1] = 0;
            }
            else
            {
                // Interval i−1 minus interval i at x[i], so the row equals zero when the slopes
                // match; the next row does the same for second derivatives.
                matrix[4 * i + 0, 4 * (i - 1) + 0] = 3 * Math.Pow(x[i], 2);
                matrix[4 * i + 0, 4 * (i - 1) + 1] = 2 * Math.Pow(x[i], 1);
                matrix[4 * i + 0, 4 * (i - 1) + 2] = 1;
                matrix[4 * i + 0, 4 * i + 0] = -3 * Math.Pow(x[i], 2);
                matrix[4 * i + 0, 4 * i + 1] = -2 * Math.Pow(x[i], 1);
                matrix[4 * i + 0, 4 * i + 2] = -1;
                yVector[4 * i + 0] = 0;

                matrix[4 * i + 1, 4 * (i - 1) + 0] = 6 * x[i];
                matrix[4 * i + 1, 4 * (i - 1) + 1] = 2;
                matrix[4 * i + 1, 4 * i + 0] = -6 * x[i];
                matrix[4 * i + 1, 4 * i + 1] = -2;

                yVector[4 * i + 1] = 0;
            }

        }
        // LinearEquationSolver reduces this local matrix and vector in place.
        coefficients = LinearEquationSolver(matrix, yVector);
        return coefficients;
    }

    /// <summary>
    /// Exchanges rows i and j by adding and subtracting, without a temporary; A is modified in
    /// place.
    /// </summary>
    public void matrixRowSwap(ref double[,] A, int i, int j)
    {
        for (int k = 0; k < A.GetLength(1); k++)
        {
            A[i, k] += A[j, k];
            A[j, k] = A[i, k] - A[j, k];
            A[i, k] = A[i, k] - A[j, k];
        }
    }

    /// <summary>
    /// Exchanges two vector entries by the same add-and-subtract steps.
    /// </summary>
    public void vectorPointSwap(ref double[] y, int i, int j)
    {

    	y[i] += y[j];
        y[j] = y[i] - y[j];
        y[i] = y[i] - y[j];
    }

    /// <summary>
    /// Gaussian elimination without scaling, followed by back substitution. A and y are changed in
    /// place, so the caller's arrays come back reduced. Returns a one-element array when the sizes
    /// disagree or a column has no non-zero entry on or below the diagonal.
    /// </summary>
    public double[] LinearEquationSolver(double[,] A, double[] y)
    {
        double[] output = new double[1];
        int numColumns = y.Length;
        double[] x = new double[numColumns];

        if (numColumns != A.GetLength(0) || numColumns != A.GetLength(1))
        {
            return output;
        }
        else
        {
            for (int i = 0; i < numColumns; i++)
            {
                // Rows are swapped only when the pivot is exactly zero; a non-zero pivot is used
                // as found, however small.
                if (A[i, i] == 0)
                {
                    int k = i + 1;
                    for (; k < numColumns; k++)
                    {
                        if (A[k, i] != 0)
                        {
                            break;
                        }
                    }
                    // No non-zero entry below means the column cannot be pivoted, and the
                    // one-element result signals this.
                    if (k == numColumns)
                    {
                        return output;
                    }
                    else
                    {
                        matrixRowSwap(ref A, i, k);
                        vectorPointSwap(ref y, i, k);
                    }
                }
                //UPPER
                for (int j = numColumns - 1; j > i; j--)
                {
                    // Rows are eliminated from the bottom up, but each one uses only row i, so the
                    // order does not change the result.
                    if (A[j, i] != 0)
                    {
                        double K = A[j, i] / A[i, i];
                        for (int k = 0; k < numColumns; k++)
                        {
                            A[j, k] = A[j, k] - K * A[i, k];
                        }
                        y[j] = y[j] - K * y[i];
                    }
                }
            }
            //BACK
            for (int i = numColumns - 1; i >= 0; i--)
            {
                // x[i] is still zero when j == i, so including the diagonal term leaves the sum
                // unchanged.
                double Sum = 0;
                for (int j = i; j < numColumns; j++)
                {
                    Sum = Sum + x[j] * A[i, j];
                }
                x[i] = (y[i] - Sum) / A[i, i];
            }



        }
        return x;
    }

    /// <summary>
    /// Stores references to the caller's node arrays, not copies, and fills m_b. m_numberOfNodes
    /// must already be set. Returns 0 in every case.
    /// </summary>
    private int Init(double[] xValues, double[] yValues, int numberOfNodes, bool isHymanEnforced)
    {
        m_xValues = xValues;
        m_yValues = yValues;
        m_isHymanEnforced = isHymanEnforced;
        // B_coefficients writes into m_b in place and returns 0.
        int isBvalueCalculationSuccessfull = B_coefficients(m_b);
        return 0;
    }

    private double find_max(double N1, double N2)
    {
        return (N1 > N2 ? N1 : N2);
    }

    private double find_min(double N1, double N2)
    {
        return (N1 < N2 ? N1 : N2);
    }

    /// <summary>
    /// Node slopes for a shape-preserving cubic. The ends get 0, and an interior node gets 0 when
    /// the neighbouring secants differ in sign or one is zero, otherwise 3·m0·m1/(max + 2·min).
    /// Example: secants 1 and 2 give 3·2/(2 + 2·1) = 1.5, which lies between them. With two or
    /// fewer nodes nothing is written.
    /// </summary>
    private int B_coefficients(double[] b)
    {
        int i = 0;
        int nLimit = 0;
        double maxValue = 0;
        double minValue = 0;

        if (m_numberOfNodes > 2)
        {
            nLimit = m_numberOfNodes - 1;
            b[0] = 0;
            b[nLimit] = 0;

            for (i = 1; i < nLimit; i++)
            {
                // A product at or below zero marks a local extremum or a flat segment, and the
                // zero slope stops the curve from overshooting there.
                if ((m(i - 1) * m(i)) <= 0)
                {
                    b[i] = 0;
                }
                else
                {
                    maxValue = find_max(m(i), m(i - 1));
                    minValue = find_min(m(i - 1), m(i));
                    b[i] = 3 * m(i - 1) * m(i) / (maxValue + 2 * minValue);
                    if (m_isHymanEnforced == true)
                    {
                        // Only reached when both secants have the same sign.
                        b[i] = HymanConstraint(i, b);
                    }
                }
            }
        }
        return 0;
    }

    /// <summary>
    /// Clamps b to [0, 3·min secant] for rising data and to [3·max secant, 0] for falling data.
    /// Example: secants 1 and 2 with b = 4 give 3. A zero m(index) gives 0.
    /// </summary>
    private double HymanConstraint(int index, double[] b)
    {
        double returnValue = 0;
        double maxValue = 0;
        double minValue = 0;

        maxValue = find_max(m(index), m(index - 1));
        minValue = find_min(m(index - 1), m(index));

        if (m(index) > 0)
        {
            returnValue = find_min(find_max(0, b[index]), 3 * minValue);
        }

        if (m(index) < 0)
        {
            returnValue = find_max(find_min(0, b[index]), 3 * maxValue);
        }

        return returnValue;
    }

    /// <summary>
    /// With t = x − x_i, the interval cubic is y_i + b_i·t + c·t² + d·t³, and these c and d make it
    /// reach y_{i+1} at t = h with slope b_{i+1}. Check: b·h + (3m − b₁ − 2b)·h + (b₁ + b − 2m)·h =
    /// m·h.
    /// </summary>
    private double C_coefficients(int lowerIndex)
    {
        return (3 * m(lowerIndex) - m_b[lowerIndex + 1] - 2 * m_b[lowerIndex]) / h(lowerIndex);
    }

    private double D_coefficients(int lowerIndex)
    {
        return (m_b[lowerIndex + 1] + m_b[lowerIndex] - 2 * m(lowerIndex)) / h(lowerIndex) / h(lowerIndex);
    }

    /// <summary>
    /// Secant slope over interval lowerIndex; h below gives its width.
    /// </summary>
    private double m(int lowerIndex)
    {
        return (m_yValues[lowerIndex + 1] - m_yValues[lowerIndex]) / h(lowerIndex);
    }

    private double h(int lowerIndex)
    {
        return m_xValues[lowerIndex + 1] - m_xValues[lowerIndex];
    }

    /// <summary>
    /// Bisection over m_xValues that returns the node at or below xInput. Convert.ToInt32 rounds
    /// halves to even, so 3.5 becomes 4 and 2.5 becomes 2. Example for nodes {0, 1, 2, 3, 4} and
    /// input 2.5: the probes are 2, 4 and 3, and since x[3] &gt; 2.5 the result is 2.
    /// </summary>
    private int FindLowerIndexWithBinarySearch(double xInput)
    {
        int lowerIndex = 0;
        int topIndex = 0;
        int bottomIndex = 0;
        int midIndex = 0;

        topIndex = (m_numberOfNodes - 1);

        while ((midIndex <= (m_numberOfNodes - 1) && bottomIndex <= topIndex))
        {
            midIndex = Convert.ToInt32(((bottomIndex + topIndex) / 2.0));
            if (xInput > m_xValues[midIndex])
            {
                bottomIndex = (midIndex + 1);
            }
            else
            {
                topIndex = (midIndex - 1);
            }
        }

        // The last probed node may lie on either side of xInput, so the index steps back one when
        // that node is above it.
        if (m_xValues[midIndex] > xInput)
        {
            lowerIndex = midIndex - 1;
        }
        else
        {
            lowerIndex = midIndex;
        }

        return lowerIndex;
    }

    /// <summary>
    /// Value of the shape-preserving cubic at xInput, held flat outside the nodes: at or above the
    /// last node it returns the last y, and below the first node the first y. Descending input is
    /// reversed in place in the caller's arrays, and the object keeps references to x and y
    /// afterwards.
    /// </summary>
    public double CubicSpline_V1(double[] x, double[] y, int nx, double xInput)
    {
        double retValue = 0;
        int lowerIndex = 0;
        int i = 0;
        int j = 0;

        double[] Values_XX = new double[nx];
        double[] Values_YY = new double[nx];


        // Only the first and last abscissae decide the order; the reversed values are copied back
        // element by element.
        if (x[nx - 1] < x[0])
        {
            i = nx;
            for (; i > 0; --i)
            {
                Values_XX[(nx - i)] = x[(i - 1)];
                Values_YY[(nx - i)] = y[(i - 1)];
            }
            for (j = 0; j < nx; j++)
            {
                x[j] = Values_XX[j];
                y[j] = Values_YY[j];
            }
        }



        // The count must be stored before Init, because B_coefficients reads it.
        m_numberOfNodes = nx;
        int isInitialized = Init(x, y, m_numberOfNodes, false);

        //Copy values into local variables to ease the calculation...
        double max_xValue = m_xValues[m_numberOfNodes - 1];
        double max_yValue = m_yValues[m_numberOfNodes - 1];
        double min_xValue = m_xValues[0];
        double min_yValue = m_yValues[0];

        if (xInput >= max_xValue)
        {
            retValue = max_yValue;
        }
        else
        {
            if (xInput < min_xValue)
            {
                retValue = min_yValue;
            }
            else
            {
                lowerIndex = FindLowerIndexWithBinarySearch(xInput);
                double p_lowerIndex = m_xValues[lowerIndex];
                double p_m_b = m_b[lowerIndex];
                double p_m_yValues = m_yValues[lowerIndex];
                double p_C_coefficients = C_coefficients(lowerIndex);
                double p_D_coefficients = D_coefficients(lowerIndex);


                // Hermite form around the lower node: y + b·t + c·t² + d·t³ with t = xInput −
                // x[lowerIndex].
                retValue = p_m_yValues + p_m_b * (xInput - p_lowerIndex) + p_C_coefficients * (xInput - p_lowerIndex) * (xInput - p_lowerIndex) + p_D_coefficients * (xInput - p_lowerIndex) * (xInput - p_lowerIndex) * (xInput - p_lowerIndex);
            }
        }
        return retValue;
    }

    /// <summary>
    /// Natural cubic spline rebuilt on every call by a tridiagonal sweep, held flat outside [x[0],
    /// x[nx−1]]. dss holds half the second derivative at each node, ds the first derivative and dsn
    /// the cubic coefficient. Any exception returns −1.
    /// </summary>
    public double CubicSpline(double[] x, double[] y, int nx, double xval)
    {
        try
        {
            // Only x[0] and x[nx−1] are compared, so ascending x is assumed.
            if (xval < x[0])
            {
                return (y[0]);
            }
            else if (xval > x[nx - 1])
            {
                return (y[nx - 1]);
            }

            int n = 0;
            int i = 0;
            int lunit = 0;
            double retValue = 0;
            double constant1 = 0;
            double constant2 = 0;
            double constant3 = 0;
            double constant4 = 0;
            double constant5 = 0;

            n = nx - 1;

            double[] h = new double[n + 2];
            double[] w = new double[n + 2];
            double[] u = new double[n + 2];
            double[] v = new double[n + 2];
            double[] z = new double[n + 2];
            double[] d = new double[n + 2];
            double[] ds = new double[n + 2];
            double[] dsn = new double[n + 2];
            double[] dss = new double[n + 2];

            for (i = 0; i <= n - 1; ++i)
            {
                h[i] = (x[i + 1]) - (x[i]);
                w[i] = (y[i + 1]) - (y[i]);
            }

            // Right-hand side: 3 times the difference of neighbouring secant slopes at each
            // interior node.
            for (i = 1; i <= n - 1; ++i)
            {
                d[i] = 3 * (w[i] / h[i] - w[i - 1] / h[i - 1]);
            }

            // Forward elimination of the tridiagonal system, where u, v and z are the modified
            // diagonal, the super-diagonal ratio and the modified right-hand side.
            u[0] = 1;
            v[0] = 0;
            z[0] = 0;
            for (i = 1; i <= n - 1; ++i)
            {
                u[i] = 2 * (h[i - 1] + h[i]) - h[i - 1] * v[i - 1];
                v[i] = h[i] / u[i];
                z[i] = (d[i] - h[i - 1] * z[i - 1]) / u[i];
            }

            // dss[n] = 0 is the natural condition at the right end; the back sweep gives dss[0] =
            // z[0] − v[0]·dss[1] = 0 at the left end.
            u[n] = 0;
            dss[n] = 0;
            z[n] = 0;

            i = n - 1;
            // Back substitution; for each interval the slope comes from the secant and the
            // curvatures, and the cubic coefficient from the curvature difference.
            for (; i >= 0; --i)
            {
                dss[i] = z[i] - v[i] * dss[i + 1];
                ds[i] = w[i] / h[i] - h[i] / 3 * (dss[i + 1] + 2 * dss[i]);
                dsn[i] = (dss[i + 1] - dss[i]) / (3 * h[i]);
            }

            // An xval equal to the last node gives nx−1. ds and dsn at that index keep their
            // default zero and dss[n] is 0, so the result is y[nx−1].
            lunit = GetLeft_Index(x, nx, xval);
            constant1 = x[lunit];
            constant2 = y[lunit];
            constant3 = ds[lunit];
            constant4 = dss[lunit];
            constant5 = dsn[lunit];



            // With two points the loops for d and u never run, all curvatures stay 0, and this
            // reduces to straight-line interpolation.
            retValue = constant2 + constant3 * (xval - constant1) + constant4 * System.Math.Pow((xval - constant1), 2.0) + constant5 * System.Math.Pow((xval - constant1), 3.0);

            h = null;
            w = null;
            u = null;
            v = null;
            z = null;
            d = null;
            ds = null;
            dsn = null;
            dss = null;
            return retValue;
        }
        catch
        {
            return -1;
        }
    }


    /// <summary>
    /// Natural cubic spline evaluated from the curvatures that CSI_coef writes into Z. N is the
    /// number of intervals, so x and y need N+1 entries and Z needs N+1 slots. Any exception
    /// returns −1.
    /// </summary>
    public double CubicSpline_VBMatched(double[] x, double[] y, double[] Z, int N, double xvalue)
    {
        try
        {
            long i;

            double h, a, b, c;
            double returnvalue = 0;
            i = 0;
            // An exact node match is recorded here, but the formula below recomputes the value,
            // and at a node it gives y[i] anyway because xvalue − x[i] is 0.
            for (; i < N; i++)
            {
                if (xvalue == x[i])
                {
                    returnvalue = y[i];
                    break;
                }
            }
            double lFlag;
            lFlag = CSI_coef(N, x, y, ref Z);
            //------------------------DETERMINE V
            i = N - 1;
            // Finds the highest node at or below xvalue, stopping at 1; anything below x[1] falls
            // to interval 0 and extends that cubic.
            for (; i >= 1; i--)
            {
                if ((xvalue - x[i]) >= 0)
                {
                    break;
                }
            }

            // h is the interval width, c and b combine the end curvatures, and a nests the powers
            // of the offset from x[i].
            h = x[i + 1] - x[i];
            c = Z[i] / 2 + (xvalue - x[i]) * (Z[i + 1] - Z[i]) / (6 * h);
            b = -(h / 6) * (Z[i + 1] + 2 * Z[i]) + (y[i + 1] - y[i]) / h;
            a = y[i] + (xvalue - x[i]) * (b + (xvalue - x[i]) * c);
            returnvalue = a;

            return returnvalue;

        }
        catch
        {
            return -1;
        }
    }

    /// <summary>
    /// Solves the natural cubic spline system for the second derivatives Z at nodes 1 to N−1 by a
    /// forward sweep and back substitution, with Z[0] and Z[N] set to 0. It needs N ≥ 2 because the
    /// first row reads h[1], and x and y with N+1 entries. The return value is always 1.
    /// </summary>
    public double CSI_coef(long N, double[] x, double[] y, ref double[] Z)
    {
        double[] h = null;
        double[] w = null;
        double[] u = null;
        double[] v = null;

        //--------------ALLOCATE MEMORY
        h = new double[N];
        w = new double[N];
        u = new double[N];
        v = new double[N];

        long i;


        //----------COMPUTE HERE i.e.H, W, U AND V.
        i = 0;
        for (; i <= N - 1; i++)
        {
            h[i] = x[i + 1] - x[i];
            w[i] = (y[i + 1] - y[i]) / h[i];
        }

        // First row of the tridiagonal system; later rows eliminate the sub-diagonal using the
        // previous row.
        u[1] = 2 * (h[0] + h[1]);
        v[1] = 6 * (w[1] - w[0]);

        i = 2;
        for (; i <= N - 1; i++)
        {
            u[i] = 2 * (h[i] + h[i - 1]) - (h[i - 1] * h[i - 1]) / u[i - 1];
            v[i] = 6 * (w[i] - w[i - 1]) - h[i - 1] * v[i - 1] / u[i - 1];
        }

        // The natural end conditions bracket the back substitution.
        Z[N] = 0;
        i = N - 1;
        for (; i >= 1; i--)
        {
            Z[i] = (v[i] - h[i] * Z[i + 1]) / u[i];
        }

        Z[0] = 0;
        return 1;
    }

    /// <summary>
    /// Piecewise-linear interpolation on ascending x, extended past both ends along the end
    /// segments. Interior points use the segment after the last node at or below the target.
    /// Example: x = {1, 2, 4}, y = {10, 20, 40} and target 3 count two nodes and use the segment
    /// 2..4, giving 30. A count mismatch or any exception returns −1 with a log message.
    /// </summary>
    public double Linear_Interpolation(double[] x, double[] y, int xCount, int yCount, double tgtValue)
    {
        double returnValue = 0;
        double left_x = 0;
        double left_y = 0;
        double right_x = 0;
        double right_y = 0;

        int i = 0;
        int t = 0;
        try
        {
            if (xCount != yCount)
            {
                oLogger.LogInformationMessage("Linear_Interpolation: Count of x - axis and y - axis are mismatch ");
                return -1;
            }
            else
            {
                // Below the range the first segment is extended, so at least two points are
                // needed.
                if (tgtValue < x[0])
                {
                    left_x = x[0];
                    left_y = y[0];
                    right_x = x[1];
                    right_y = y[1];
                }
                else
                {
                    // At or above the last node the last segment is used, so the last node itself
                    // returns exactly y[xCount−1].
                    if (tgtValue >= x[xCount - 1])
                    {
                        left_x = x[xCount - 2];
                        left_y = y[yCount - 2];
                        right_x = x[xCount - 1];
                        right_y = y[yCount - 1];
                    }
                    else
                    {
                        // t counts the nodes at or below the target; for ascending x this is the
                        // index of the right end of the bracketing segment.
                        for (i = 0; i < xCount; i++)
                        {
                            if (tgtValue >= x[i])
                            {
                                t++;
                            }
                        }
                        left_x = x[t - 1];
                        left_y = y[t - 1];
                        right_x = x[t];
                        right_y = y[t];
                    }
                }

                returnValue = left_y + (right_y - left_y) / (right_x - left_x) * (tgtValue - left_x);
                return returnValue;

            }

        }
        catch
        {
            returnValue = -1;
            oLogger.LogInformationMessage("Linear_Interpolation: error in Calculation ");
            return returnValue;
        }
    }

    /// <summary>
    /// Lagrange polynomial of degree N−1 through all points, evaluated at desiredPos; a count
    /// mismatch or an exception returns −1. Duplicate abscissae divide by zero, which for doubles
    /// gives infinity or NaN instead of an exception.
    /// </summary>
    public double Lagrange_Interpolation(double[] x, double[] y, int xCount, int yCount, double desiredPos)
    {
        int N = xCount;
        int NY = yCount;
        double kont1 = 0.0;
        double kont2 = 1.0;
        try
        {
            if (xCount != yCount)
            {
                return -1;
            }
            else
            {
                for (int i = 0; i < N; i++)
                {
                    kont2 = 1;
                    for (int j = 0; j < NY; j++)
                    {
                        if (j != i)
                        {
                            // Basis polynomial for node i: the product over the other nodes of
                            // (desiredPos − x_j)/(x_i − x_j), which is 1 at x_i and 0 at every
                            // other node.
                            kont2 = kont2 * (desiredPos - x[j]) / (x[i] - x[j]);
                        }
                    }
                    kont1 = kont1 + kont2 * y[i];
                }
                return kont1;
            }
        }
        catch
        {
            return -1;
        }
    }


    /// <summary>
    /// Linear interpolation on ascending X. It first returns Y at an exact node match, then uses
    /// the segment whose left end is the highest node at or below xvalue, with segment 0 for
    /// anything below X[1]. A count mismatch or an exception returns −1.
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
                double kont1 = 0.0;
                int i = 0;
                for (i = 0; i <= N; i++)
                {
                    if (xvalue == X[i])
                    {
                        return Y[i];
                    }
                }

                // Same downward search as in CubicSpline_VBMatched: it stops at the highest node
                // from N−1 down to 1 that is at or below xvalue, or else ends at 0.
                i = N - 1;
                for (; i >= 1; i--)
                {
                    if ((xvalue - X[i]) >= 0)
                    {
                        break;
                    }
                }

                kont1 = X[i + 1] - X[i];
                // A zero-width segment uses 1E-06 as the divisor instead of dividing by zero.
                if (kont1 == 0)
                {
                    kont1 = 1E-06;
                }

                double returnvalue = Y[i] + (Y[i + 1] - Y[i]) * (xvalue - X[i]) / kont1;

                return returnvalue;
            }
        }
        catch
        {
            return -1;
        }
    }

    /// <summary>
    /// Parses the string form of Value with the current culture, and unparsable text returns 0.0. A
    /// null Value throws inside ToString, and that exception is rethrown as
    /// PelroRioServiceException.
    /// </summary>
    public double GetDoubleValue(System.Object Value)
    {
        double tmpData = 0.0;
        try
        {
            if (Double.TryParse(Value.ToString(), out tmpData) == true)
            {
                return tmpData;
            }
            else
            {
                return 0.0;
            }
        }
        catch (Exception ex)
        {
            throw new PelroRioServiceException(ex);
        }
    }

    /// <summary>
    /// Converts continuously compounded rates in percent into simple rates in percent over
    /// T_fwd·basis days for both currencies, writing them through the ref arguments; returns 1.
    /// Example: contQ = 5, basis1 = 365 and T_fwd = 1 give d1 = 365 and simpleIR1 = (e^0.05 −
    /// 1)·100 ≈ 5.127.
    /// </summary>
    public double convertCompoundedToSimple(double contR, double contQ, ref double simpleIR2, ref double simpleIR1, double basis1, double basis2, double T_fwd)
    {
        double d1, d2;
        d1 = T_fwd * basis1;
        d2 = T_fwd * basis2;
        try
        {
            // e^{r·d/365} − 1 is the interest earned over d days at the continuous rate, and
            // multiplying by basis/d annualises it on the given basis.
            simpleIR1 = (Math.Exp(((contQ / 100.0) * d1) / 365) - 1) * basis1 / d1 * 100;
            simpleIR2 = (Math.Exp(((contR / 100.0) * d2) / 365) - 1) * basis2 / d2 * 100;
            return 1;

        }

        catch (Exception ex)
        {
            simpleIR1 = 0;
            simpleIR2 = 0;
            throw new PelroRioServiceException(ex);
        }

    }

    /// <summary>
    /// FX call premium with discounting over the settlement time T_Set and volatility over the
    /// expiry time T_Mat: S·e^{−q·T_Set}·N(d1) − X·e^{−r·T_Set}·N(d2). d1 and d2 each read the
    /// configuration switch, so one premium makes two configuration lookups.
    /// </summary>
    public double CPP_Pcall_FX_2T(double S, double X, double r, double q, double v, double T_Set, double T_Mat)
    {
        double d1, d2, PV_Price, PV_Premium, Option_Premium;

        d1 = CPP_d1_FX_2T(S, X, r, q, v, T_Set, T_Mat);
        d2 = CPP_d2_FX_2T(S, X, r, q, v, T_Set, T_Mat);

        PV_Price = S * Math.Exp(-1.0 * q * T_Set) * (CND(d1));
        PV_Premium = -X * Math.Exp(-1.0 * r * T_Set) * (CND(d2));
        Option_Premium = PV_Price + PV_Premium;
        return (Option_Premium);
    }

    /// <summary>
    /// The drift term uses T_Mat when the expiry-only switch is on and T_Set otherwise; the
    /// variance term always uses T_Mat.
    /// </summary>
    public double CPP_d1_FX_2T(double S, double X, double r, double q, double v, double T_Set, double T_Mat)
    {
        if (UseOnlyExpiryDaysInVolDeltaPremiumCalculations())
            return ((Math.Log(S / X) + (r - q) * T_Mat + v * v / 2.0 * T_Mat) / (v * Math.Sqrt(T_Mat)));

        return ((Math.Log(S / X) + (r - q) * T_Set + v * v / 2.0 * T_Mat) / (v * Math.Sqrt(T_Mat)));
    }

    /// <summary>
    /// Same as d1 with the variance term subtracted, so d2 = d1 − v·√T_Mat.
    /// </summary>
    public double CPP_d2_FX_2T(double S, double X, double r, double q, double v, double T_Set, double T_Mat)
    {
        if (UseOnlyExpiryDaysInVolDeltaPremiumCalculations())
            return ((Math.Log(S / X) + (r - q) * T_Mat - v * v / 2.0 * T_Mat) / (v * Math.Sqrt(T_Mat)));

        return ((Math.Log(S / X) + (r - q) * T_Set - v * v / 2.0 * T_Mat) / (v * Math.Sqrt(T_Mat)));
    }

    /// <summary>
    /// Standard normal cumulative distribution from a fifth-degree polynomial in t = 1/(1 +
    /// 0.2316419·|x|) times the normal density. The value is computed for |x|, and negative x is
    /// reflected below.
    /// </summary>
    public double CND(double x)
    {
        double returnValue, input, normal_mag;
        double a1 = 0.319381530;
        double a2 = -0.356563782;
        double a3 = 1.781477937;
        double a4 = -1.821255978;
        double a5 = 1.330274429;
        input = Math.Abs(x);

        normal_mag = 1.0 / (1.0 + 0.2316419 * input);
        returnValue = 1 - 1.0 / Math.Sqrt(2 * 3.14159265) * Math.Exp(-1 * (Math.Pow(input, 2) / 2.0))
                      * ((a1 * normal_mag) + (a2 * Math.Pow(normal_mag, 2)) + (a3 * Math.Pow(normal_mag, 3)) + (a4 * Math.Pow(normal_mag, 4)) + (a5 * Math.Pow(normal_mag, 5)));

        // Reflection uses the symmetry N(−x) = 1 − N(x).
        if (x < 0)
        {
            returnValue = 1.0 - returnValue;
        }

        return returnValue;
    }

    /// <summary>
    /// Black–Scholes FX price, with call_or_put +1 for a call and −1 for a put. Times are in days
    /// divided by 365, the forward is spot·e^{(IR2−IR1)·d}, and discounting uses IR2. Rates are
    /// decimals, e.g. 0.05.
    /// </summary>
    public double B_S(double call_or_put, double start_t, double end_t, double strike, double spot, double IR2, double IR1, double vol)
    {
        double BS_result;
        double w = call_or_put;
        double d, sigma_root_time, sigma_squared;

        d = (end_t - start_t) / 365.0;
        double CPP_S_F = spot * Math.Exp((IR2 - IR1) * d);
        sigma_squared = (vol * vol);
        sigma_root_time = vol * Math.Sqrt(d);
        // ZeroCheck replaces a near-zero σ√d with 1e-7 to avoid dividing by zero; the term below
        // still uses the unadjusted sigma_root_time.
        double BS_Z = ((Math.Log(CPP_S_F / strike)) + 0.5 * sigma_squared * d) / ZeroCheck(sigma_root_time);
        BS_result = w * Math.Exp(-1 * IR2 * d) * (CPP_S_F * CND(w * BS_Z) - strike * CND(w * (BS_Z - sigma_root_time)));

        return BS_result;
    }
    /// <summary>
    /// Returns 1e-7 for any magnitude below 1e-7, including small negative inputs, and the input
    /// unchanged otherwise.
    /// </summary>
    public double ZeroCheck(double input)
    {
        if (Math.Abs(input) < 1E-07) return 1E-07;
        return input;
    }

    /// <summary>
    /// Vega as the derivative of the B_S price per unit of volatility, e^{−IR2·d}·F·φ(d1)·√d, with
    /// the same day count, forward and ZeroCheck as B_S. Calls and puts share this value, so there
    /// is no call/put argument.
    /// </summary>
    public double vega(double start_t, double end_t, double strike, double spot, double IR2, double IR1, double vol)
    {
        double sigma_squared, Fwd_FX_Rate, sigma_root_time, BS_Z, vega_result, d;

        d = (end_t - start_t) / 365.0;
        Fwd_FX_Rate = spot * Math.Exp((IR2 - IR1) * d);

        sigma_squared = (vol * vol);
        sigma_root_time = vol * Math.Sqrt(d);
        BS_Z = ((Math.Log(Fwd_FX_Rate / strike)) + 0.5 * sigma_squared * d) / ZeroCheck(sigma_root_time);
        vega_result = Math.Exp(-1 * IR2 * d) * Fwd_FX_Rate * Math.Exp(-0.5 * BS_Z * BS_Z) / Math.Sqrt(2 * 3.14159265358979) * Math.Sqrt(d);
        return vega_result;
    }

    /// <summary>
    /// Reads the configuration key on every call. "Y" or "YES" in any letter case turns the switch
    /// on; any other value, including an empty one, turns it off.
    /// </summary>
    public bool UseOnlyExpiryDaysInVolDeltaPremiumCalculations()
    {
        string _UseOnlyExpiryDaysInVolDeltaPremiumCalculations = "";
        bool value;

        _UseOnlyExpiryDaysInVolDeltaPremiumCalculations = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UseOnlyExpiryDaysInVolDeltaPremiumCalculations", 0L, "");

        if (String.Compare(_UseOnlyExpiryDaysInVolDeltaPremiumCalculations, "Y", true) == 0 || String.Compare(_UseOnlyExpiryDaysInVolDeltaPremiumCalculations, "YES", true) == 0)
        {
            value = true;
        }
        else
        {
            value = false;
        }
        return value;
    }

}
