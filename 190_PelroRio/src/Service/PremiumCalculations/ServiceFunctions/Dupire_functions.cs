/*
 * Prices options by Monte Carlo simulation of a daily log-normal spot path and returns the
 * discounted average payoff. dupire and simple_option_dupire read a volatility table, pad it into
 * a wider grid, and at each simulated day interpolate domestic and foreign rates with
 * spline_montecarlo and ask localvol for a volatility. localvol turns the strike into a delta with
 * finddelta and differentiates the surface through spline2D_montecarlo, which runs splinevolsurf
 * along each tenor row and then spline_montecarlo down the tenor column. Random draws come from
 * Generate_montecarlo, whose state lives in the caller's local variables and is reset to the same
 * seeds so a second pass mirrors the first. BSMC runs the same scheme with a constant volatility,
 * and no method reads or writes shared fields.
 */
using System;
using System.Collections.Generic;
using System.Data;
namespace PelroRio.Service.PremiumCalculations.ServiceFunctions
{
    /// <summary>
    /// Holds no fields; every method works only from its arguments and locals, so instances carry
    /// no state between calls.
    /// </summary>
    class Dupire_functions
    {

        /// <summary>
        /// Runs numsim paths of tenor daily steps under the table's local volatility and returns
        /// the discounted mean payoff for optype. In the table, column 0 is tenor in days, row 0 is
        /// the delta header and the other cells are volatilities in percent. rates and forrates are
        /// in percent, with one entry per data row of the table; any other count makes
        /// spline_montecarlo's copies or reads throw. The incoming period_count is overwritten and
        /// ratesize is recomputed after the rates are copied. ub is the up barrier and lb the down
        /// barrier; an unknown optype adds nothing and the result is 0.
        /// </summary>
        public double dupire(DataTable volsurf_db, double[] rates, double[] forrates, string optype, double spot, double strike, double tenor, double ub, double lb, double numsim, int ratesize, int period_count)
        {
            double payoff = 0;
            // Each path restarts from this value; spot itself becomes the running path price.
            double spot_original = spot;
            double tenor_original = tenor;
            bool barrier_breached = false;
            bool double_barrier_breached = false;
            double r = 0;
            double UCI, DCI;
            double zero = 0;
            int count_input = 0;
            // Includes the tenor column 0, so the delta headers sit in columns 1 to count_volsurf
            // - 1.
            int count_volsurf = volsurf_db.Columns.Count;

            double[,] volsurf;
            double[] periodrow = new double[count_volsurf - 1];
            double[] periodcol;
            // Equals 1/365, one simulated day in years; it is the step length and also the marker
            // for a table whose first data row is one day.
            double time_deno = 0.00273972602739726000;
            count_input = volsurf_db.Rows.Count;
            periodcol = new double[count_input - 1];
            volsurf = new double[count_input, count_volsurf];

            for (int i = 0; i < count_input; i++)
            {
                for (int j = 0; j < count_volsurf; j++)
                {
                    // Column 0 (the header corner included) turns days into years, the header row
                    // keeps its delta values, and every other cell turns percent into a fraction;
                    // e.g. a row 30 | 12.5 | 11 becomes 0.0822 | 0.125 | 0.11.
                    if (j == 0) { volsurf[i, j] = (Convert.ToDouble(volsurf_db.Rows[i][j])) / 365; }
                    else if (i == 0) { volsurf[i, j] = Convert.ToDouble(volsurf_db.Rows[i][j]); }
                    else { volsurf[i, j] = (Convert.ToDouble(volsurf_db.Rows[i][j])) / 100; }
                }
            }

            double[,] inputsurf;
            double[] inputrates;
            double[] inputforrates;
            inputsurf = new double[count_input + 1, count_volsurf + 2];
            inputrates = new double[ratesize + 1];
            inputforrates = new double[ratesize + 1];

            // When the first data tenor is not exactly one day, a one-day row copied from the
            // first data row is inserted, so the tenor knots start at 1/365, the time of the first
            // simulated step. The comparison is exact, so the first tenor cell must produce this
            // very double to skip the insert.
            if (volsurf[1, 0] != time_deno)
            {
                // The grid grows by one row and two columns: column 1 repeats column 2 and the
                // last column repeats the one before it, giving flat extensions at both delta
                // edges. Example with the tenor column plus deltas 25, 50, 75 (count_volsurf = 4):
                // after the lines below set the ends, the new header reads corner, 1, 25, 50, 75,
                // 99.
                inputsurf = new double[count_input + 1, count_volsurf + 2];
                inputrates = new double[ratesize + 1];
                inputforrates = new double[ratesize + 1];

                for (int i = 0; i < count_input; i++)
                {
                    if (i == 0)
                    {
                        for (int j = 0; j < count_volsurf; j++)
                        {
                            if (j == 0) { inputsurf[i, j] = volsurf[i, j]; }
                            else { inputsurf[i, j + 1] = volsurf[i, j]; }
                            // These edge copies run on every j and read cells that are still empty
                            // on early passes; only the values written on the last j survive, and
                            // by then both neighbours are filled.
                            inputsurf[i, 1] = inputsurf[i, 2];
                            inputsurf[i, count_volsurf + 1] = inputsurf[i, count_volsurf];
                        }
                    }
                    else
                    {
                        for (int j = 0; j < count_volsurf; j++)
                        {
                            // Data row i lands on row i + 1, which leaves row 1 free for the
                            // inserted one-day row.
                            if (j == 0) { inputsurf[i + 1, j] = volsurf[i, j]; }
                            else { inputsurf[i + 1, j + 1] = volsurf[i, j]; }
                            inputsurf[i + 1, 1] = inputsurf[i + 1, 2];
                            inputsurf[i + 1, count_volsurf + 1] = inputsurf[i + 1, count_volsurf];
                        }
                        for (int j = 0; j < count_volsurf + 2; j++)
                        {
                            // Fills row 1 with a copy of row 2, the first data tenor. The copy
                            // repeats for every later i, but row 2 is complete after i = 1 and
                            // never changes, so the result is the same.
                            inputsurf[1, j] = inputsurf[2, j];
                        }
                    }
                }
                for (int i = 0; i < ratesize; i++)
                {
                    // Rates shift up by one to line up with the shifted tenor rows; index 0 is
                    // filled below with the first rate, so the one-day row uses the first tenor's
                    // rates.
                    inputrates[i + 1] = rates[i];
                    inputforrates[i + 1] = forrates[i];
                }
                // Tenor of the inserted row is one day in years. Delta headers for the padded edge
                // columns are 1 and 99, on the header scale that finddelta's 0 to 100 search is
                // looked up against.
                inputsurf[1, 0] = 0.00273972602739726000;
                inputsurf[0, 1] = 1.0;
                inputsurf[0, count_volsurf + 1] = 99.0;
                inputrates[0] = inputrates[1];
                inputforrates[0] = inputforrates[1];
            }
            else
            {
                // The table already starts at one day, so only the two edge columns are added and
                // the rates are copied unchanged.
                inputsurf = new double[count_input, count_volsurf + 2];
                inputrates = new double[ratesize];
                inputforrates = new double[ratesize];

                for (int i = 0; i < count_input; i++)
                {
                    for (int j = 0; j < count_volsurf; j++)
                    {
                        if (j == 0) { inputsurf[i, j] = volsurf[i, j]; }
                        else { inputsurf[i, j + 1] = volsurf[i, j]; }
                        inputsurf[i, 1] = inputsurf[i, 2];
                        inputsurf[i, count_volsurf + 1] = inputsurf[i, count_volsurf];
                    }
                }
                inputsurf[0, 1] = 1.0;
                inputsurf[0, count_volsurf + 1] = 99.0;
                rates.CopyTo(inputrates, 0);
                forrates.CopyTo(inputforrates, 0);
            }

            // From here on the padded sizes drive everything. period_count becomes the number of
            // tenor rows without the header, which spline_montecarlo uses as its knot count.
            count_input = inputsurf.GetLength(0);
            count_volsurf = inputsurf.GetLength(1);
            ratesize = inputrates.GetLength(0);
            period_count = count_input - 1;
            // volsurf, rates and forrates are rebuilt as copies of the padded arrays; the caller's
            // arrays are only read.
            volsurf = new double[count_input, count_volsurf];
            rates = new double[ratesize];
            forrates = new double[ratesize];

            for (int i = 0; i < count_input; i++)
            {
                for (int j = 0; j < count_volsurf; j++)
                {
                    volsurf[i, j] = inputsurf[i, j];
                }
            }
            for (int i = 0; i < ratesize; i++)
            {
                rates[i] = inputrates[i];
                forrates[i] = inputforrates[i];
            }

            periodrow = new double[count_volsurf - 1];
            periodcol = new double[count_input - 1];

            for (int j = 1; j < count_volsurf; j++)
            {
                periodrow[j - 1] = volsurf[0, j];
            }
            // Tenor knots in years (column 0 below the header); they are the x axis for
            // interpolating the rates at each step.
            for (int i = 1; i < count_input; i++)
            {
                periodcol[i - 1] = volsurf[i, 0];
            }

            // Seeds for two generator states: a to j_ feed the normal draws and k to u feed the
            // barrier uniforms. Both are reset to these same values before the second pass.
            double a = 23;
            double b = 789;
            double c = 1989;
            double d = 433;
            double e = 679;
            double f = 937;
            double g = 88876;
            double h = 6523;
            double i_ = 7651;
            double j_ = 77433;
            double k = 231;
            double l = 7891;
            double m = 19891;
            double n = 4331;
            double o = 6791;
            double p = 9371;
            double q = 888761;
            double r_ = 65231;
            double t = 76511;
            double u = 774331;

            // First pass uses the raw draws; e.g. numsim = 1000 gives 500 paths here and 500
            // mirrored paths in the second pass.
            for (int iters = 1; iters <= numsim / 2; iters++)
            {
                spot = spot_original;
                barrier_breached = false;
                double_barrier_breached = false;

                // One step per day with tenor in days, so tenor = 30 simulates 30 steps, and a
                // fractional tenor stops at its integer part.
                for (int step = 1; step <= tenor; step++)
                {
                    double steptenor = step / 365.0;
                    double normal = normsinv_montecarlo(Generate_montecarlo(ref a, ref b, ref c, ref d, ref e, ref f, ref g, ref h, ref i_, ref j_));
                    double uniform = Generate_montecarlo(ref k, ref l, ref m, ref n, ref o, ref p, ref q, ref r_, ref t, ref u);
                    // Rates are splined over the tenor knots at the elapsed time and divided by
                    // 100 because the inputs are percent.
                    double spline_rates = spline_montecarlo(periodcol, rates, steptenor, count_input, count_volsurf, ratesize, period_count) / 100.0;
                    double spline_forrates = spline_montecarlo(periodcol, forrates, steptenor, count_input, count_volsurf, ratesize, period_count) / 100.0;
                    // The third argument is the remaining time, and localvol subtracts it from
                    // (tenor + 1)/365, so its surface lookups use (step + 1)/365. Example: tenor =
                    // 30 and step = 10 pass 20/365, and the lookup time becomes 11/365. Each call
                    // costs 32 two-dimensional spline evaluations (27 inside finddelta plus 5),
                    // which is most of the work per step.
                    double localvolatility = localvol(volsurf, strike, spot, (tenor / 365.0) - steptenor, spline_rates, spline_forrates, count_input, count_volsurf, ratesize, period_count, tenor);
                    double spot_temp = spot;
                    // Log drift over one day: (r_d - r_f - sigma^2/2) * dt with dt = 1/365.
                    double drift = ((spline_rates - spline_forrates) - 0.5 * Math.Pow(localvolatility, 2)) * time_deno;
                    double diffusion = localvolatility * Math.Pow(time_deno, 0.5) * normal;
                    // Log-normal update over one day, so a positive spot stays positive whatever
                    // the normal draw.
                    spot = spot * Math.Exp(drift + diffusion);
                    // Chance that the path touched ub between the two daily prices,
                    // exp(-2(ub-S1)(ub-S0)/(sigma^2 S0^2 dt)). Both points below ub make the
                    // exponent negative, and a crossing makes it positive, where the chance is
                    // capped at 1. Example: sigma 0.2, S0 = 109, S1 = 109.5, ub = 110 gives an
                    // exponent of about -0.77 and UCI about 0.46; S0 = 100, S1 = 105 gives about
                    // -91 and UCI near 0.
                    if (((-2 * (ub - spot) * (ub - spot_temp)) / Math.Pow(localvolatility, 2) / Math.Pow(spot_temp, 2) / time_deno) > 0)
                    {
                        UCI = 1;
                    }
                    else
                    {
                        UCI = Math.Exp((-2 * (ub - spot) * (ub - spot_temp)) / Math.Pow(localvolatility, 2) / Math.Pow(spot_temp, 2) / time_deno);
                    }
                    // Same test for the lower level lb; it feeds double_barrier_breached and uses
                    // the same uniform.
                    if (((-2 * (lb - spot) * (lb - spot_temp)) / Math.Pow(localvolatility, 2) / Math.Pow(spot_temp, 2) / time_deno) > 0)
                    {
                        DCI = 1;
                    }
                    else
                    {
                        DCI = Math.Exp((-2 * (lb - spot) * (lb - spot_temp)) / Math.Pow(localvolatility, 2) / Math.Pow(spot_temp, 2) / time_deno);
                    }
                    // Both flags stay true for the rest of the path once set. The direct spot >=
                    // ub check covers a step where both daily points sit at or above ub: there the
                    // exponent is not positive and UCI can fall below 1.
                    if (spot >= ub || UCI >= uniform)
                    {
                        barrier_breached = true;
                    }
                    if (spot <= lb || DCI >= uniform)
                    {
                        double_barrier_breached = true;
                    }
                }
                // Each path adds one payoff. Knock-out types pay the vanilla amount only if their
                // flag never became true: Reverse UAOC and Standard UAOP watch ub, and DAOC and
                // DAOP watch lb.
                double _payoff = 0;
                if (optype == "Vanilla Call")
                {
                    _payoff = _payoff + Math.Max(spot - strike, zero);
                }
                else if (optype == "Vanilla Put")
                {
                    _payoff = _payoff + Math.Max(strike - spot, zero);
                }
                else if (optype == "Reverse UAOC")
                {
                    if (barrier_breached)
                    {
                        _payoff = _payoff + 0;
                    }
                    else
                    {
                        _payoff = _payoff + Math.Max(spot - strike, zero);
                    }
                }
                else if (optype == "Standard UAOP")
                {
                    if (barrier_breached)
                    {
                        _payoff = _payoff + 0;
                    }
                    else
                    {
                        _payoff = _payoff + Math.Max(strike - spot, zero);
                    }
                }
                else if (optype == "DAOC")
                {
                    if (double_barrier_breached)
                    {
                        _payoff = _payoff + 0;
                    }
                    else
                    {
                        _payoff = _payoff + Math.Max(spot - strike, zero);
                    }
                }
                else if (optype == "DAOP")
                {
                    if (double_barrier_breached)
                    {
                        _payoff = _payoff + 0;
                    }
                    else
                    {
                        _payoff = _payoff + Math.Max(strike - spot, zero);
                    }
                }
                payoff += _payoff;
            }

            // Reset to the first-pass seeds so the second pass replays the same draws and can
            // mirror them.
            a = 23;
            b = 789;
            c = 1989;
            d = 433;
            e = 679;
            f = 937;
            g = 88876;
            h = 6523;
            i_ = 7651;
            j_ = 77433;
            k = 231;
            l = 7891;
            m = 19891;
            n = 4331;
            o = 6791;
            p = 9371;
            q = 888761;
            r_ = 65231;
            t = 76511;
            u = 774331;

            // Second pass: the same number of paths, each the antithetic mirror of the path with
            // the same index in the first pass.
            for (int iters = 1; iters <= numsim / 2; iters++)
            {
                spot = spot_original;
                barrier_breached = false;
                double_barrier_breached = false;

                for (int step = 1; step <= tenor; step++)
                {
                    double steptenor = step / 365.0;
                    double first = Generate_montecarlo(ref a, ref b, ref c, ref d, ref e, ref f, ref g, ref h, ref i_, ref j_);
                    double second = Generate_montecarlo(ref k, ref l, ref m, ref n, ref o, ref p, ref q, ref r_, ref t, ref u);
                    // The same uniform gives the negated normal, so a first-pass normal of 1.2
                    // becomes -1.2 here. Because normsinv is odd about 0.5, this equals normsinv(1
                    // - u).
                    double normal = -normsinv_montecarlo(first);
                    // The barrier uniform is mirrored as well, so the crossing test compares
                    // against 1 - u.
                    double uniform = 1 - second;
                    double spline_rates = spline_montecarlo(periodcol, rates, steptenor, count_input, count_volsurf, ratesize, period_count) / 100.0;
                    double spline_forrates = spline_montecarlo(periodcol, forrates, steptenor, count_input, count_volsurf, ratesize, period_count) / 100.0;
                    // Only this pass stores r. After the loops it holds the domestic rate at the
                    // last simulated day, which is the same for every path because the rates are
                    // deterministic. With tenor below one day no step runs and r stays 0.
                    r = spline_rates;
                    double localvolatility = localvol(volsurf, strike, spot, (tenor / 365.0) - steptenor, spline_rates, spline_forrates, count_input, count_volsurf, ratesize, period_count, tenor);
                    double spot_temp = spot;
                    double drift = ((spline_rates - spline_forrates) - 0.5 * Math.Pow(localvolatility, 2)) * time_deno;
                    double diffusion = localvolatility * Math.Pow(time_deno, 0.5) * normal;
                    spot = spot * Math.Exp(drift + diffusion);
                    if (((-2 * (ub - spot) * (ub - spot_temp)) / Math.Pow(localvolatility, 2) / Math.Pow(spot_temp, 2) / time_deno) > 0)
                    {
                        UCI = 1;
                    }
                    else
                    {
                        UCI = Math.Exp((-2 * (ub - spot) * (ub - spot_temp)) / Math.Pow(localvolatility, 2) / Math.Pow(spot_temp, 2) / time_deno);
                    }
                    if (((-2 * (lb - spot) * (lb - spot_temp)) / Math.Pow(localvolatility, 2) / Math.Pow(spot_temp, 2) / time_deno) > 0)
                    {
                        DCI = 1;
                    }
                    else
                    {
                        DCI = Math.Exp((-2 * (lb - spot) * (lb - spot_temp)) / Math.Pow(localvolatility, 2) / Math.Pow(spot_temp, 2) / time_deno);
                    }
                    if (spot >= ub || UCI >= uniform)
                    {
                        barrier_breached = true;
                    }
                    if (spot <= lb || DCI >= uniform)
                    {
                        double_barrier_breached = true;
                    }
                }
                double _payoff = 0;
                if (optype == "Vanilla Call")
                {
                    _payoff = _payoff + Math.Max(spot - strike, zero);
                }
                else if (optype == "Vanilla Put")
                {
                    _payoff = _payoff + Math.Max(strike - spot, zero);
                }
                else if (optype == "Reverse UAOC")
                {
                    if (barrier_breached)
                    {
                        _payoff = _payoff + 0;
                    }
                    else
                    {
                        _payoff = _payoff + Math.Max(spot - strike, zero);
                    }
                }
                else if (optype == "Standard UAOP")
                {
                    if (barrier_breached)
                    {
                        _payoff = _payoff + 0;
                    }
                    else
                    {
                        _payoff = _payoff + Math.Max(strike - spot, zero);
                    }
                }
                else if (optype == "DAOC")
                {
                    if (double_barrier_breached)
                    {
                        _payoff = _payoff + 0;
                    }
                    else
                    {
                        _payoff = _payoff + Math.Max(spot - strike, zero);
                    }
                }
                else if (optype == "DAOP")
                {
                    if (double_barrier_breached)
                    {
                        _payoff = _payoff + 0;
                    }
                    else
                    {
                        _payoff = _payoff + Math.Max(strike - spot, zero);
                    }
                }
                payoff += _payoff;
            }
            // Discounts the mean of numsim payoffs with the rate at maturity, exp(-r * tenor/365).
            // Example: r = 0.05, tenor = 365 and a payoff sum of 5000 over numsim = 1000 return 5
            // * e^-0.05, about 4.756.
            return Math.Exp(-r * tenor / 365.0) * payoff / (numsim);
        }

        /// <summary>
        /// Two-step interpolation of the surface: for every tenor row, splinevolsurf interpolates
        /// across the delta header at delta, then spline_montecarlo interpolates those per-row
        /// results down the tenor column at tenor. volsurf needs its header in row 0 and tenors in
        /// column 0, with rowsize and colsize its full dimensions. ratesize must be at least
        /// rowsize - 1, because spline_montecarlo copies the per-row values into an array of that
        /// length.
        /// </summary>
        public static Double spline2D_montecarlo(double[,] volsurf, double delta, double tenor, int rowsize, int colsize, int ratesize, int period_count)
        {
            double[] periodrow = new double[colsize - 1];
            double[] periodcol = new double[rowsize - 1];
            double[] temp1 = new double[rowsize - 1];
            double[] temp2 = new double[colsize - 1];
            // The header row gives the delta knots and column 0 the tenor knots; the corner cell
            // [0,0] is skipped.
            for (int j = 1; j < colsize; j++) { periodrow[j - 1] = volsurf[0, j]; }
            for (int k = 1; k < rowsize; k++) { periodcol[k - 1] = volsurf[k, 0]; }
            for (int i = 1; i < rowsize; i++)
            {
                for (int j = 1; j < colsize; j++) { temp2[j - 1] = volsurf[i, j]; }
                // temp2 is reused for each row; splinevolsurf copies it before use, so refilling
                // it for the next row does not change earlier results.
                temp1[i - 1] = splinevolsurf(periodrow, temp2, delta, rowsize, colsize, ratesize, period_count);
            }
            // periodcol holds the rowsize - 1 tenors, and temp1 holds the matching per-row
            // volatilities at the requested delta.
            return spline_montecarlo(periodcol, temp1, tenor, rowsize, colsize, ratesize, period_count);
        }

        /// <summary>
        /// Returns the next uniform draw, scaled into the unit interval, from two linear
        /// recurrences that each use five previous values held in the ref arguments. The caller
        /// owns that state: passing the same ten variables on every call advances one stream, and
        /// resetting them to fixed seeds replays the same sequence, which the antithetic passes
        /// rely on.
        /// </summary>
        public static double Generate_montecarlo(ref double s10, ref double s11, ref double s12, ref double s13, ref double s14, ref double s20, ref double s21, ref double s22, ref double s23, ref double s24)
        {
            try
            {
                double word;
                // First recurrence: the new value combines the oldest (s10), second (s11) and
                // fourth (s13) values of the window with fixed multipliers, and is then reduced
                // into [0, 4294949027).
                word = 1154721 * s13 - 1108499 * s10;
                if (word > 0)
                {
                    word = word - 7473172652438757.0;
                }
                word = word + 1739991 * s11;
                // Ceiling division leaves word - fix*m in (-m, 0], and adding m once to a negative
                // result puts it in [0, m). Example: word = 10 and m = 7 give fix 2 and 10 - 14 =
                // -4, then 3, which is 10 mod 7.
                double fix = Math.Ceiling(word / 4294949027.0);
                word = word - fix * 4294949027.0;
                if (word < 0)
                {
                    word = word + 4294949027.0;
                }
                // Shifts the window: the oldest value drops out and the new one becomes s14, so
                // the next call sees the latest five values.
                s10 = s11;
                s11 = s12;
                s12 = s13;
                s13 = s14;
                s14 = word;

                // Second recurrence, with the same shape but its own multipliers, offset and
                // modulus on s20 to s24.
                double word1 = 1776413 * s24 - 1641052 * s20;
                if (word1 > 0)
                {
                    word1 = word1 - 3715990064523381.0;
                }
                word1 = word1 + 865203 * s22;

                fix = Math.Ceiling(word1 / 4294934327.0);
                word1 = word1 - fix * 4294934327.0;

                if (word1 < 0)
                {
                    word1 = word1 + 4294934327.0;
                }

                s20 = s21;
                s21 = s22;
                s22 = s23;
                s23 = s24;
                s24 = word1;

                // Combines the two streams by their difference modulo the first modulus, then
                // scales it. The first case wraps a non-positive difference up by one modulus.
                if (word <= word1)
                {
                    return ((word - word1) + 4294949027.0) * 2.32831633968346E-10;
                }
                else
                {
                    return (word - word1) * 2.32831633968346E-10;
                }
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Natural cubic spline through the points (periodcol_input[i], ratecol_input[i]) for i
        /// &lt; period_count, evaluated at x. Knots must strictly increase, since their differences
        /// are divisors, and at least two are needed. ratecol_input may not be longer than rowsize
        /// - 1 or ratesize, or CopyTo throws, and it must reach index period_count - 1. An x
        /// outside the knots is extrapolated with the end interval's cubic.
        /// </summary>
        public static Double spline_montecarlo(double[] periodcol_input, double[] ratecol_input, double x, int rowsize, int colsize, int ratesize, int period_count)
        {
            double[] A = new double[rowsize - 1];
            periodcol_input.CopyTo(A, 0);
            double[] B = new double[rowsize - 1];
            ratecol_input.CopyTo(B, 0);
            double[] C = new double[rowsize - 1];
            double[] D = new double[ratesize];
            ratecol_input.CopyTo(D, 0);
            periodcol_input.CopyTo(C, 0);
            // S first holds the forward-sweep coefficients and, after back-substitution, the
            // spline's second derivative at each knot; q holds the swept right-hand side.
            double[] q = new double[period_count - 1];
            double[] S = new double[period_count];
            int n = period_count;
            double sig;
            double p;
            // Zero second derivative at the first knot, the natural end condition at the bottom.
            S[0] = 0;
            q[0] = 0;
            for (int i = 1; i < n - 1; i++)
            {
                // sig is where knot i sits between its neighbours, as a fraction; e.g. knots 1, 2,
                // 4 give sig = 1/3.
                sig = (C[i] - C[i - 1]) / (C[i + 1] - C[i - 1]);
                p = sig * S[i - 1] + 2.0;
                S[i] = (sig - 1) / p;
                // The change of slope at knot i; scaled by 6 over the two-interval width and with
                // the previous row eliminated, it becomes the swept right-hand side.
                q[i] = (D[i + 1] - D[i]) / (C[i + 1] - C[i]) - (D[i] - D[i - 1]) / (C[i] - C[i - 1]);
                q[i] = (6 * q[i] / (C[i + 1] - C[i - 1]) - sig * q[i - 1]) / p;
            }
            double qn;
            double un;
            qn = 0.0;
            un = 0.0;
            // qn and un are zero, so this sets the last second derivative to 0, the natural end at
            // the top.
            S[n - 1] = (un - qn * q[n - 2]) / (qn * S[n - 2] + 1.0);
            // Back-substitution turns the sweep coefficients into second derivatives, working top
            // down; S[0] keeps its 0.
            for (int k = n - 2; k >= 1; k--)
            {
                S[k] = S[k] * S[k + 1] + q[k];
            }
            // Finds the interval for x by moving khi down from the top knot. While the knot below
            // khi (C[khi-2]) exceeds x, khi steps down; otherwise klo jumps to khi - 1 and the
            // loop stops. Both are 1-based and, with three or more knots, end adjacent. Example:
            // knots 1, 2, 3, 4 and x = 2.5 end with klo = 2 and khi = 3, the interval 2 to 3. An x
            // below the first knot ends on the first interval, and an x above the last on the
            // last.
            int klo = 1;
            int khi = n;
            int kmid;
            do
            {
                kmid = khi - klo;
                if (C[kmid - 1] > x) khi = kmid;
                else klo = kmid;
                kmid = khi - klo;
            } while (kmid > 1);
            // Cubic-spline evaluation: a and b weight the two end values (a + b = 1), and the S
            // terms add a curvature correction that vanishes at either knot.
            double h;
            h = C[khi - 1] - C[klo - 1];
            double a = (C[khi - 1] - x) / h;
            double b = (x - C[klo - 1]) / h;
            return a * D[klo - 1] + b * D[khi - 1] + ((Math.Pow(a, 3) - a) * S[klo - 1] + (Math.Pow(b, 3) - b) * S[khi - 1]) * Math.Pow(h, 2) / 6.0;
        }

        /// <summary>
        /// The same natural cubic spline as spline_montecarlo, but sized by colsize: it fits
        /// colsize - 1 points, which in spline2D_montecarlo are the delta header and one row's
        /// volatilities. Both inputs must hold exactly colsize - 1 entries; a longer one makes
        /// CopyTo throw, and a shorter one leaves zero knots that break the ordering.
        /// </summary>
        public static Double splinevolsurf(double[] periodcol_input, double[] ratecol_input, double x, int rowsize, int colsize, int ratesize, int period_count)
        {
            double[] A = new double[colsize - 1];
            periodcol_input.CopyTo(A, 0);
            double[] B = new double[colsize - 1];
            ratecol_input.CopyTo(B, 0);
            double[] C = new double[colsize - 1];
            double[] D = new double[colsize - 1];
            ratecol_input.CopyTo(D, 0);
            periodcol_input.CopyTo(C, 0);
            double[] q = new double[colsize - 2];
            double[] S = new double[colsize];
            // n is the number of delta knots, colsize - 1, because column 0 of the surface holds
            // tenors.
            int n = colsize - 1;
            double sig;
            double p;
            S[0] = 0;
            q[0] = 0;
            for (int i = 1; i < n - 1; i++)
            {
                sig = (C[i] - C[i - 1]) / (C[i + 1] - C[i - 1]);
                p = sig * S[i - 1] + 2.0;
                S[i] = (sig - 1) / p;
                q[i] = (D[i + 1] - D[i]) / (C[i + 1] - C[i]) - (D[i] - D[i - 1]) / (C[i] - C[i - 1]);
                q[i] = (6 * q[i] / (C[i + 1] - C[i - 1]) - sig * q[i - 1]) / p;
            }
            double qn;
            double un;
            qn = 0.0;
            un = 0.0;
            S[n - 1] = (un - qn * q[n - 2]) / (qn * S[n - 2] + 1.0);
            for (int k = n - 2; k >= 1; k--)
            {
                S[k] = S[k] * S[k + 1] + q[k];
            }
            int klo = 1;
            int khi = n;
            int kmid;
            do
            {
                kmid = khi - klo;
                if (C[kmid - 1] > x) khi = kmid;
                else klo = kmid;
                kmid = khi - klo;
            } while (kmid > 1);
            double h;
            h = C[khi - 1] - C[klo - 1];
            double a = (C[khi - 1] - x) / h;
            double b = (x - C[klo - 1]) / h;
            return a * D[klo - 1] + b * D[khi - 1] + ((Math.Pow(a, 3) - a) * S[klo - 1] + (Math.Pow(b, 3) - b) * S[khi - 1]) * Math.Pow(h, 2) / 6.0;
        }

        /// <summary>
        /// Local volatility at the current spot for a fixed strike, built from an
        /// implied-volatility surface indexed by delta. The time used is T = (Nsteps + 1)/365 -
        /// tenor, where tenor is the caller's remaining time, while finddelta is given tenor
        /// itself. The surface value, its first and second differences in delta and its first
        /// difference in T are combined with a Black-Scholes d1 of spot against strike into the
        /// returned volatility.
        /// </summary>
        public static double localvol(double[,] volsurf, double strike, double currentspot, double tenor, double domrate, double div, int rowsize, int colsize, int ratesize, int period_count, double Nsteps)
        {
            // Bump size for every finite difference: 0.01 in delta units and 0.01 years along T.
            // During the first three steps T - dx falls below the one-day knot, and the tenor
            // spline extrapolates there.
            double dx = 0.01;
            // Strike expressed as a delta, found with the remaining time rather than T.
            double strikedelta = finddelta(currentspot, tenor, domrate, div, strike, volsurf, rowsize, colsize, ratesize, period_count);
            // Surface vol at that delta and T; the next four calls bump delta or T by dx for the
            // differences below.
            double vol = spline2D_montecarlo(volsurf, strikedelta, ((Nsteps + 1) / 365.0) - tenor, rowsize, colsize, ratesize, period_count);
            double volderv = spline2D_montecarlo(volsurf, strikedelta + dx, ((Nsteps + 1) / 365.0) - tenor, rowsize, colsize, ratesize, period_count);
            double volderv_ = spline2D_montecarlo(volsurf, strikedelta - dx, ((Nsteps + 1) / 365.0) - tenor, rowsize, colsize, ratesize, period_count);
            double volderv2 = spline2D_montecarlo(volsurf, strikedelta, ((Nsteps + 1) / 365.0) - tenor + dx, rowsize, colsize, ratesize, period_count);
            double voltheta = spline2D_montecarlo(volsurf, strikedelta, ((Nsteps + 1) / 365.0) - tenor - dx, rowsize, colsize, ratesize, period_count);
            // Central first difference in delta, (vol(d+dx) - vol(d-dx)) / 2dx. thetaderv does the
            // same along T, and volderv2_ is the central second difference in delta.
            double delderv = (volderv - volderv_) / (2.0 * dx);
            double thetaderv = (volderv2 - voltheta) / (2.0 * dx);
            double volderv2_ = (volderv - 2 * vol + volderv_) / Math.Pow(dx, 2);
            // Black-Scholes d1 for spot against strike over time T, using the surface's implied
            // vol.
            double temp11 = (Math.Log(currentspot / strike) + (domrate - div + Math.Pow(vol, 2) / 2) * (((Nsteps + 1) / 365.0) - tenor)) / (vol * Math.Sqrt(((Nsteps + 1) / 365.0) - tenor));

            // When all three differences are zero, as on a flat surface, the numerator term
            // vanishes, the denominator is 1 and the result is vol itself.
            return Math.Sqrt(Math.Pow(vol, 2) + 2 * vol * (((Nsteps + 1) / 365.0) - tenor) * (thetaderv + (domrate - div) * strike * delderv) / (1 + 2 * temp11 * strike * Math.Sqrt(((Nsteps + 1) / 365.0) - tenor) * delderv + Math.Pow(strike, 2) * (((Nsteps + 1) / 365.0) - tenor) * ((temp11 * (temp11 - vol * Math.Sqrt(((Nsteps + 1) / 365.0) - tenor))) * Math.Pow(delderv, 2) + vol * volderv2_)));
        }

        /// <summary>
        /// Bisection for the delta, between 0 and 100, whose implied strike equals strike; it
        /// returns the final midpoint.
        /// </summary>
        public static double finddelta(double currentspot, double tenor, double domrate, double div, double strike, double[,] volsurf, int rowsize, int colsize, int ratesize, int period_count)
        {
            double a = 0;
            double b = 100;
            double delta = 0, vol;
            // Halves [a, b] until its width is at most 1e-6, which takes 27 halvings from 100;
            // each one costs a full spline2D_montecarlo call.
            while (Math.Abs(a - b) > 0.000001)
            {
                delta = (a + b) / 2;
                vol = spline2D_montecarlo(volsurf, delta, tenor, rowsize, colsize, ratesize, period_count);
                // Implied strike for the trial delta: spot * exp(-(N^-1(1 - delta/100) * vol *
                // sqrt(t) - (r - q + vol^2/2) t)). It rises with delta, so a strike above the
                // target moves the upper end down. Example: delta = 50 makes N^-1(0.5) = 0, and
                // the strike is spot * exp((r - q + vol^2/2) t).
                if ((((currentspot) * (Math.Exp(-(normsinv_montecarlo(1 - delta / 100) * (vol) * Math.Sqrt(tenor) - (domrate - div + Math.Pow(vol, 2) / 2) * tenor))))) > strike)
                {
                    b = delta;
                }
                else
                {
                    a = delta;
                }
            }
            // The last midpoint is never exactly 0 or 100, so normsinv above always got an
            // argument strictly inside (0, 1).
            return delta;
        }

        /// <summary>
        /// Inverse standard normal CDF by rational approximation, split into a lower tail, a
        /// central band and an upper tail. The upper tail mirrors the lower one and the central
        /// ratio is odd in p - 0.5, so normsinv(1 - p) is -normsinv(p); the antithetic passes rely
        /// on this. Example: p = 0.5 gives q = 0 and returns 0. The tail logs need p strictly
        /// inside (0, 1).
        /// </summary>
        public static Double normsinv_montecarlo(double p)
        {

            double q;
            // Lower tail, p < 0.02425, uses a ratio in q = sqrt(-2 ln p).
            if (p < 0.02425)
            {

                q = Math.Pow(-2 * Math.Log(p), 0.5);
                return (((((-0.007784894002430290 * q - 0.322396458041136) * q - 2.400758277161840) * q - 2.549732539343730) * q + 4.374664141464970) * q + 2.938163982698780) / ((((0.007784695709041460 * q + 0.322467129070040) * q + 2.445134137143000) * q + 3.754408661907420) * q + 1.0);
            }
            else if (p <= 0.97575)
            {
                // Central band: a ratio in r = q^2, multiplied by q = p - 0.5, so it is odd about
                // 0.5.
                q = p - 0.5;
                double r = q * q;
                return (((((-39.6968302866538 * r + 220.946098424521) * r - 275.928510446969) * r + 138.357751867269) * r - 30.6647980661472) * r + 2.50662827745924) * q / (((((-54.4760987982241 * r + 161.585836858041) * r - 155.698979859887) * r + 66.8013118877197) * r - 13.2806815528857) * r + 1);
            }
            else
            {
                // Upper tail: the lower-tail formula on 1 - p, with the sign flipped.
                q = Math.Pow(-2 * Math.Log(1 - p), 0.5);
                return -((((((-0.007784894002430290 * q - 0.322396458041136) * q - 2.400758277161840) * q - 2.549732539343730) * q + 4.374664141464970) * q + 2.938163982698780) / ((((0.007784695709041460 * q + 0.322467129070040) * q + 2.445134137143000) * q + 3.754408661907420) * q + 1.0));
            }
        }

        /// <summary>
        /// Standard normal CDF. zprob is the tail mass beyond |x|: a ratio of polynomials times
        /// exp(-x^2/2) up to |x| of about 7.07, and a continued fraction beyond that. x &lt;= 0
        /// returns zprob, and a positive x returns 1 - zprob by symmetry. Example: x = 0 gives
        /// 220.2069 / 440.4137 = 0.5.
        /// </summary>
        public static Double NormSDist_montecarlo(double x)
        {
            {
                double zabs = Math.Abs(x);
                double zprob = 0.0;

                // Beyond |x| = 37, zprob stays 0, so the result is exactly 0 or 1.
                if (zabs <= 37.0)
                {
                    double zexp = Math.Exp(-zabs * zabs / 2.0);
                    if (zabs < 7.07106781186547)
                    {
                        double zn1 = (((((0.0352624965998911 * zabs + 0.700383064443688) * zabs + 6.37396220353165) * zabs + 33.912866078383) * zabs + 112.079291497871) * zabs + 221.213596169931) * zabs + 220.206867912376;
                        double zd1 = ((((((0.0883883476483184 * zabs + 1.75566716318264) * zabs + 16.064177579207) * zabs + 86.7807322029461) * zabs + 296.564248779674) * zabs + 637.333633378831) * zabs + 793.826512519948) * zabs + 440.413735824752;
                        zprob = zexp * zn1 / zd1;
                    }
                    else
                    {
                        // Continued-fraction form of the tail, used where the polynomial ratio is
                        // not applied.
                        double zn2 = zabs + 1 / (zabs + 2 / (zabs + 3 / (zabs + 4 / (zabs + 0.65))));
                        zprob = zexp / (1448.197500343099 * zn2);
                    }
                }
                // Negative x takes the tail mass directly; x = 0 also lands here and gives 0.5.
                if (x <= 0.0)
                {
                    return zprob;
                }
                else
                {
                    return 1 - zprob;
                }
            }
        }

        /// <summary>
        /// Black-Scholes call with a continuous foreign rate rf: spot * e^(-rf T) N(d1) - strike *
        /// e^(-rd T) N(d2), with d2 written out in full rather than as d1 - vol sqrt(T). Rates, vol
        /// and tenor must share one time unit.
        /// </summary>
        public static Double BScall(double spot, double rd, double rf, double strike, double tenor, double vol)
        {
            double d1 = (Math.Log(spot / strike) + (rd - rf + Math.Pow(vol, 2) / 2) * tenor) / (vol * Math.Sqrt(tenor));
            double d2 = (Math.Log(spot / strike) + (rd - rf - Math.Pow(vol, 2) / 2) * tenor) / (vol * Math.Sqrt(tenor));
            return (spot) * Math.Exp(-rf * tenor) * NormSDist_montecarlo(d1) - strike * Math.Exp(-rd * tenor) * NormSDist_montecarlo(d2);
        }

        #region Dupire_functions

        /// <summary>
        /// Constant-volatility counterpart of dupire for Binary Option, Reverse UAOC and Standard
        /// UAOP. It runs numsim paths of tau daily steps, with the second half antithetic, and
        /// watches only the upper barrier UB. r and q are continuous annual rates used as given,
        /// and tau is in days. Binary Option pays 1 on paths that never touched UB.
        /// </summary>
        public double BSMC(double S, double K,
    double r, double q, double tau, double vol, string optype, double UB, double LB, double numsim)
        {
            double vsquare = Math.Pow(vol, 2);
            //Generate antithetic
            double T = tau;
            // Step length of one day in years; sq is its square root for the diffusion term.
            double I = 1.0 / 365.0;
            double yf = 0;
            double sq = Math.Pow(I, 0.5);
            // vsquare is reset from oldvol at each path start; nothing inside a path changes it.
            double oldvol = vsquare;
            double oldspot = S;

            //Generate antithetic
            double zero = 0;

            double a = 23;
            double b = 789;
            double c = 1989;
            double d = 433;
            double e = 679;
            double f = 937;
            double g = 88876;
            double h = 6523;
            double i = 7651;
            double j = 77433;
            double k = 231;
            double l = 7891;
            double m = 19891;
            double n = 4331;
            double o = 6791;
            double p = 9371;
            double q_ = 888761;
            double r_ = 65231;
            double t = 76511;
            double u = 774331;
            //End of generation
            double normalGenerator = 0, uniformGenerator = 0, driftadj = 0, diffusionadj = 0, partpayoff = 1, UCI;
            bool alarm;
            // Counts from 0 while iters < numsim/2.0, so numsim = 1000 runs 500 paths per pass.
            for (int iters = 0; (iters < numsim / ((double)2)); iters++)
            {
                vsquare = oldvol;
                S = oldspot;
                alarm = false;
                // One step per day, so tau = 30 gives 30 steps.
                for (int steps = 0; steps < T; steps++)
                {
                    normalGenerator = normsinv_montecarlo(Generate_montecarlo(ref a, ref b, ref c, ref d, ref e, ref f, ref g, ref h, ref i, ref j)); //To generate a standard normal(Gaussian distr)   
                    uniformGenerator = Generate_montecarlo(ref k, ref l, ref m, ref n, ref o, ref p, ref q_, ref r_, ref t, ref u);
                    //the above generates one random variable with uniform distribution
                    double oldS = S;
                    double sigma = Math.Pow(vsquare, 0.5);
                    driftadj = (r - q - 0.5 * vsquare) * I;
                    diffusionadj = sigma * sq * normalGenerator;
                    S = S * Math.Exp(driftadj + diffusionadj);
                    // Same crossing probability as in dupire, with sigma^2 taken from vsquare.
                    // There is no direct S >= UB test here, so a step that starts and ends above
                    // UB counts only through its UCI.
                    if (((-2 * (UB - S) * (UB - oldS)) / vsquare / Math.Pow(oldS, 2) / I) > 0) { UCI = 1; }
                    else
                    {
                        UCI = Math.Exp((-2 * (UB - S) * (UB - oldS)) / vsquare / Math.Pow(oldS, 2) / I);
                    }
                    if (UCI >= uniformGenerator) { alarm = true; }
                }

                double _partpayoff = 0;
                // Separate ifs rather than else-if; the type names differ, so at most one branch
                // adds to _partpayoff.
                if (string.Compare(optype, "Binary Option") == 0)
                {
                    if (alarm) { _partpayoff = _partpayoff + 0; } else { _partpayoff = _partpayoff + partpayoff; }
                }
                if (string.Compare(optype, "Reverse UAOC") == 0)
                {
                    if (alarm) { _partpayoff = _partpayoff + 0; } else { _partpayoff = _partpayoff + Math.Max(S - K, zero); }
                }
                if (string.Compare(optype, "Standard UAOP") == 0)
                {
                    if (alarm) { _partpayoff = _partpayoff + 0; } else { _partpayoff = _partpayoff + Math.Max(K - S, zero); }
                }

                yf += _partpayoff;

            }
            // Reset to the first-loop seeds so the second loop replays the same draws.
            a = 23;
            b = 789;
            c = 1989;
            d = 433;
            e = 679;
            f = 937;
            g = 88876;
            h = 6523;
            i = 7651;
            j = 77433;
            k = 231;
            l = 7891;
            m = 19891;
            n = 4331;
            o = 6791;
            p = 9371;
            q_ = 888761;
            r_ = 65231;
            t = 76511;
            u = 774331;
            for (int iters = 0; (iters < numsim / ((double)2)); iters++)
            {
                vsquare = oldvol;
                S = oldspot;
                alarm = false;
                for (int steps = 0; steps < T; steps++)
                {
                    // The first stream now supplies the uniform that becomes a negated normal,
                    // mirroring the first loop's draw at the same position.
                    uniformGenerator = Generate_montecarlo(ref a, ref b, ref c, ref d, ref e, ref f, ref g, ref h, ref i, ref j);
                    double uniformGenerator2 = Generate_montecarlo(ref k, ref l, ref m, ref n, ref o, ref p, ref q_, ref r_, ref t, ref u);
                    normalGenerator = -normsinv_montecarlo(uniformGenerator); //To generate a standard normal(Gaussian distr)   
                    // Mirrored barrier uniform, as in dupire's second pass.
                    double uniform = 1 - uniformGenerator2;
                    //the above generates one random variable with uniform distribution
                    double oldS = S;
                    double sigma = Math.Pow(vsquare, 0.5);
                    driftadj = (r - q - 0.5 * vsquare) * I;
                    diffusionadj = sigma * sq * normalGenerator;
                    S = S * Math.Exp(driftadj + diffusionadj);
                    if (((-2 * (UB - S) * (UB - oldS)) / vsquare / Math.Pow(oldS, 2) / I) > 0) { UCI = 1; }
                    else
                    {
                        UCI = Math.Exp((-2 * (UB - S) * (UB - oldS)) / vsquare / Math.Pow(oldS, 2) / I);
                    }
                    if (UCI >= uniform) { alarm = true; }
                }

                double _partpayoff = 0;
                if (string.Compare(optype, "Binary Option") == 0)
                {
                    if (alarm) { _partpayoff = _partpayoff + 0; } else { _partpayoff = _partpayoff + partpayoff; }
                }
                if (string.Compare(optype, "Reverse UAOC") == 0)
                {
                    if (alarm) { _partpayoff = _partpayoff + 0; } else { _partpayoff = _partpayoff + Math.Max(S - K, zero); }
                }
                if (string.Compare(optype, "Standard UAOP") == 0)
                {
                    if (alarm) { _partpayoff = _partpayoff + 0; } else { _partpayoff = _partpayoff + Math.Max(K - S, zero); }
                }

                yf += _partpayoff;

            }
            // Discounted with the constant r over tau days, then averaged over numsim.
            return Math.Exp(-r * tau / 365.0) * yf / (numsim);
        }



        /// <summary>
        /// Same surface preparation, path simulation and antithetic scheme as dupire, but the
        /// up-barrier types are named UAOC and UAOP, and knock-in types UAIC, UAIP, DAIC and DAIP
        /// are added. The knock-in flags are set by the same tests as the knock-out flags, so on
        /// every path an in option pays exactly what the matching out option does not. With the
        /// same inputs their two prices add up to the vanilla price.
        /// </summary>
        public double simple_option_dupire(DataTable volsurf_db, double[] rates, double[] forrates, string optype, double spot, double strike, double tenor, double ub, double lb, double numsim, int ratesize, int period_count)
        {
            double payoff = 0;
            double spot_original = spot;
            double tenor_original = tenor;
            bool barrier_breached = false;
            // Knock-in flags, kept separately from the knock-out ones but set under identical
            // conditions.
            bool barrier_breached_uaic_uaip = false;
            bool double_barrier_breached = false;
            bool double_barrier_breached_daic_daip = false;
            double r = 0;
            double UCI, DCI;
            double zero = 0;
            int count_input = 0;
            int count_volsurf = volsurf_db.Columns.Count;


            double[,] volsurf;
            double[] periodrow = new double[count_volsurf - 1];
            double[] periodcol;
            double time_deno = 0.00273972602739726000;
            count_input = volsurf_db.Rows.Count;
            periodcol = new double[count_input - 1];
            volsurf = new double[count_input, count_volsurf];

            for (int i = 0; i < count_input; i++)
            {
                for (int j = 0; j < count_volsurf; j++)
                {
                    if (j == 0) { volsurf[i, j] = (Convert.ToDouble(volsurf_db.Rows[i][j])) / 365; }
                    else if (i == 0) { volsurf[i, j] = Convert.ToDouble(volsurf_db.Rows[i][j]); }
                    else { volsurf[i, j] = (Convert.ToDouble(volsurf_db.Rows[i][j])) / 100; }
                }
            }

            double[,] inputsurf;
            double[] inputrates;
            double[] inputforrates;
            inputsurf = new double[count_input + 1, count_volsurf + 2];
            inputrates = new double[ratesize + 1];
            inputforrates = new double[ratesize + 1];

            // Inserts the one-day row and the two edge columns exactly as dupire does.
            if (volsurf[1, 0] != time_deno)
            {
                inputsurf = new double[count_input + 1, count_volsurf + 2];
                inputrates = new double[ratesize + 1];
                inputforrates = new double[ratesize + 1];

                for (int i = 0; i < count_input; i++)
                {
                    if (i == 0)
                    {
                        for (int j = 0; j < count_volsurf; j++)
                        {
                            if (j == 0) { inputsurf[i, j] = volsurf[i, j]; }
                            else { inputsurf[i, j + 1] = volsurf[i, j]; }
                            inputsurf[i, 1] = inputsurf[i, 2];
                            inputsurf[i, count_volsurf + 1] = inputsurf[i, count_volsurf];
                        }
                    }
                    else
                    {
                        for (int j = 0; j < count_volsurf; j++)
                        {
                            if (j == 0) { inputsurf[i + 1, j] = volsurf[i, j]; }
                            else { inputsurf[i + 1, j + 1] = volsurf[i, j]; }
                            inputsurf[i + 1, 1] = inputsurf[i + 1, 2];
                            inputsurf[i + 1, count_volsurf + 1] = inputsurf[i + 1, count_volsurf];
                        }
                        for (int j = 0; j < count_volsurf + 2; j++)
                        {
                            inputsurf[1, j] = inputsurf[2, j];
                        }
                    }
                }
                for (int i = 0; i < ratesize; i++)
                {
                    inputrates[i + 1] = rates[i];
                    inputforrates[i + 1] = forrates[i];
                }
                inputsurf[1, 0] = 0.00273972602739726000;
                inputsurf[0, 1] = 1.0;
                inputsurf[0, count_volsurf + 1] = 99.0;
                inputrates[0] = inputrates[1];
                inputforrates[0] = inputforrates[1];
            }
            else
            {
                inputsurf = new double[count_input, count_volsurf + 2];
                inputrates = new double[ratesize];
                inputforrates = new double[ratesize];

                for (int i = 0; i < count_input; i++)
                {
                    for (int j = 0; j < count_volsurf; j++)
                    {
                        if (j == 0) { inputsurf[i, j] = volsurf[i, j]; }
                        else { inputsurf[i, j + 1] = volsurf[i, j]; }
                        inputsurf[i, 1] = inputsurf[i, 2];
                        inputsurf[i, count_volsurf + 1] = inputsurf[i, count_volsurf];
                    }
                }
                inputsurf[0, 1] = 1.0;
                inputsurf[0, count_volsurf + 1] = 99.0;
                rates.CopyTo(inputrates, 0);
                forrates.CopyTo(inputforrates, 0);
            }

            count_input = inputsurf.GetLength(0);
            count_volsurf = inputsurf.GetLength(1);
            ratesize = inputrates.GetLength(0);
            period_count = count_input - 1;
            volsurf = new double[count_input, count_volsurf];
            rates = new double[ratesize];
            forrates = new double[ratesize];

            for (int i = 0; i < count_input; i++)
            {
                for (int j = 0; j < count_volsurf; j++)
                {
                    volsurf[i, j] = inputsurf[i, j];
                }
            }
            for (int i = 0; i < ratesize; i++)
            {
                rates[i] = inputrates[i];
                forrates[i] = inputforrates[i];
            }

            periodrow = new double[count_volsurf - 1];
            periodcol = new double[count_input - 1];

            for (int j = 1; j < count_volsurf; j++)
            {
                periodrow[j - 1] = volsurf[0, j];
            }
            for (int i = 1; i < count_input; i++)
            {
                periodcol[i - 1] = volsurf[i, 0];
            }

            //Generate antithetic
            double a = 23;
            double b = 789;
            double c = 1989;
            double d = 433;
            double e = 679;
            double f = 937;
            double g = 88876;
            double h = 6523;
            double i_ = 7651;
            double j_ = 77433;
            double k = 231;
            double l = 7891;
            double m = 19891;
            double n = 4331;
            double o = 6791;
            double p = 9371;
            double q = 888761;
            double r_ = 65231;
            double t = 76511;
            double u = 774331;
            //End of generation

            //start of simulation
            for (int iters = 1; iters <= numsim / 2; iters++)
            {
                // Path state reset; all four flags stay true within a path once set, so each path
                // must start with them false.
                spot = spot_original;
                barrier_breached = false;
                barrier_breached_uaic_uaip = false;
                double_barrier_breached = false;
                double_barrier_breached_daic_daip = false;

                for (int step = 1; step <= tenor; step++)
                {
                    double steptenor = step / 365.0;
                    double normal = 0, uniform = 0, diffusion = 0, drift = 0;
                    normal = normsinv_montecarlo(Generate_montecarlo(ref a, ref b, ref c, ref d, ref e, ref f, ref g, ref h, ref i_, ref j_));
                    uniform = Generate_montecarlo(ref k, ref l, ref m, ref n, ref o, ref p, ref q, ref r_, ref t, ref u);
                    double spline_rates = spline_montecarlo(periodcol, rates, steptenor, count_input, count_volsurf, ratesize, period_count) / 100.0;
                    double spline_forrates = spline_montecarlo(periodcol, forrates, steptenor, count_input, count_volsurf, ratesize, period_count) / 100.0;
                    // Remaining-time argument as in dupire, so surface lookups use (step + 1)/365.
                    double localvolatility = localvol(volsurf, strike, spot, (tenor / 365.0) - steptenor, spline_rates, spline_forrates, count_input, count_volsurf, ratesize, period_count, tenor);
                    double spot_temp = spot;
                    drift = ((spline_rates - spline_forrates) - 0.5 * Math.Pow(localvolatility, 2)) * time_deno;
                    diffusion = localvolatility * Math.Pow(time_deno, 0.5) * normal;
                    spot = spot * Math.Exp(drift + diffusion);

                    if (((-2 * (ub - spot) * (ub - spot_temp)) / Math.Pow(localvolatility, 2) / Math.Pow(spot_temp, 2) / time_deno) > 0)
                    {
                        UCI = 1;
                    }
                    else
                    {
                        UCI = Math.Exp((-2 * (ub - spot) * (ub - spot_temp)) / Math.Pow(localvolatility, 2) / Math.Pow(spot_temp, 2) / time_deno);
                    }
                    if (((-2 * (lb - spot) * (lb - spot_temp)) / Math.Pow(localvolatility, 2) / Math.Pow(spot_temp, 2) / time_deno) > 0)
                    {
                        DCI = 1;
                    }
                    else
                    {
                        DCI = Math.Exp((-2 * (lb - spot) * (lb - spot_temp)) / Math.Pow(localvolatility, 2) / Math.Pow(spot_temp, 2) / time_deno);
                    }

                    // Up-barrier touch by direct level or by the crossing probability, as in
                    // dupire.
                    if (spot >= ub || UCI >= uniform)
                    {
                        barrier_breached = true;
                    }

                    // Same condition as the test above, so barrier_breached_uaic_uaip always
                    // equals barrier_breached.
                    if (spot >= ub || UCI >= uniform) { barrier_breached_uaic_uaip = true; }

                    if (spot <= lb || DCI >= uniform)
                    {
                        double_barrier_breached = true;
                    }

                    if (spot <= lb || DCI >= uniform) { double_barrier_breached_daic_daip = true; }
                }
                // Knock-out types pay only on paths without a touch, knock-in types only on paths
                // with one; any other optype adds 0.
                double _payoff = 0;
                if (optype == "Vanilla Call")
                {
                    _payoff = _payoff + Math.Max(spot - strike, zero);
                }
                else if (optype == "Vanilla Put")
                {
                    _payoff = _payoff + Math.Max(strike - spot, zero);
                }
                else if (optype == "UAOC")
                {
                    if (barrier_breached) { _payoff = _payoff + 0; }
                    else { _payoff = _payoff + Math.Max(spot - strike, zero); }
                }
                else if (optype == "UAOP")
                {
                    if (barrier_breached) { _payoff = _payoff + 0; }
                    else { _payoff = _payoff + Math.Max(strike - spot, zero); }
                }
                else if (optype == "DAOC")
                {
                    if (double_barrier_breached) { _payoff = _payoff + 0; }
                    else { _payoff = _payoff + Math.Max(spot - strike, zero); }
                }
                else if (optype == "DAOP")
                {
                    if (double_barrier_breached) { _payoff = _payoff + 0; }
                    else { _payoff = _payoff + Math.Max(strike - spot, zero); }
                }
                else if (optype == "UAIC")
                {
                    // The call pays only when the up barrier was touched, the complement of UAOC
                    // on the same path.
                    if (barrier_breached_uaic_uaip) { _payoff = _payoff + Math.Max(spot - strike, zero); }
                    else { _payoff = _payoff + 0; }
                }
                else if (optype == "UAIP")
                {
                    if (barrier_breached_uaic_uaip) { _payoff = _payoff + Math.Max(strike - spot, zero); }
                    else { _payoff = _payoff + 0; }
                }
                else if (optype == "DAIC")
                {
                    if (double_barrier_breached_daic_daip) { _payoff = _payoff + Math.Max(spot - strike, zero); }
                    else { _payoff = _payoff + 0; }
                }
                else if (optype == "DAIP")
                {
                    if (double_barrier_breached_daic_daip) { _payoff += Math.Max(strike - spot, zero); }
                    else { _payoff = _payoff + 0; }
                }
                payoff += _payoff;
            }

            // Reset to the first-pass seeds so the second pass mirrors the first path by path.
            a = 23;
            b = 789;
            c = 1989;
            d = 433;
            e = 679;
            f = 937;
            g = 88876;
            h = 6523;
            i_ = 7651;
            j_ = 77433;
            k = 231;
            l = 7891;
            m = 19891;
            n = 4331;
            o = 6791;
            p = 9371;
            q = 888761;
            r_ = 65231;
            t = 76511;
            u = 774331;
            //End of generation

            for (int iters = 1; iters <= numsim / 2; iters++)
            {
                // Same per-path reset as in the first pass.
                spot = spot_original;
                barrier_breached = false;
                barrier_breached_uaic_uaip = false;
                double_barrier_breached = false;
                double_barrier_breached_daic_daip = false;
                for (int step = 1; step <= tenor; step++)
                {
                    double steptenor = step / 365.0;

                    double normal = 0, uniform = 0, diffusion = 0, drift = 0, first, second = 0;
                    first = Generate_montecarlo(ref a, ref b, ref c, ref d, ref e, ref f, ref g, ref h, ref i_, ref j_);
                    second = Generate_montecarlo(ref k, ref l, ref m, ref n, ref o, ref p, ref q, ref r_, ref t, ref u);
                    // Antithetic draws: the negated normal and 1 - u, as in dupire's second pass.
                    normal = -normsinv_montecarlo(first);
                    uniform = 1 - second;
                    double spline_rates = spline_montecarlo(periodcol, rates, steptenor, count_input, count_volsurf, ratesize, period_count) / 100.0;
                    double spline_forrates = spline_montecarlo(periodcol, forrates, steptenor, count_input, count_volsurf, ratesize, period_count) / 100.0;
                    // Only this pass stores r, so the final discount uses the rate at the last
                    // simulated day, or 0 when no step ran.
                    r = spline_rates;
                    double localvolatility = localvol(volsurf, strike, spot, (tenor / 365.0) - steptenor, spline_rates, spline_forrates, count_input, count_volsurf, ratesize, period_count, tenor);
                    double spot_temp = spot;
                    drift = ((spline_rates - spline_forrates) - 0.5 * Math.Pow(localvolatility, 2)) * time_deno;
                    diffusion = localvolatility * Math.Pow(time_deno, 0.5) * normal;
                    spot = spot * Math.Exp(drift + diffusion);

                    if (((-2 * (ub - spot) * (ub - spot_temp)) / Math.Pow(localvolatility, 2) / Math.Pow(spot_temp, 2) / time_deno) > 0)
                    {
                        UCI = 1;
                    }
                    else
                    {
                        UCI = Math.Exp((-2 * (ub - spot) * (ub - spot_temp)) / Math.Pow(localvolatility, 2) / Math.Pow(spot_temp, 2) / time_deno);
                    }
                    if (((-2 * (lb - spot) * (lb - spot_temp)) / Math.Pow(localvolatility, 2) / Math.Pow(spot_temp, 2) / time_deno) > 0)
                    {
                        DCI = 1;
                    }
                    else
                    {
                        DCI = Math.Exp((-2 * (lb - spot) * (lb - spot_temp)) / Math.Pow(localvolatility, 2) / Math.Pow(spot_temp, 2) / time_deno);
                    }
                    if (spot >= ub || UCI >= uniform)
                    {
                        barrier_breached = true;
                    }

                    // Duplicate of the previous test, keeping the knock-in flag equal to the
                    // knock-out flag.
                    if (spot >= ub || UCI >= uniform) { barrier_breached_uaic_uaip = true; }

                    if (spot <= lb || DCI >= uniform)
                    {
                        double_barrier_breached = true;
                    }

                    if (spot <= lb || DCI >= uniform) { double_barrier_breached_daic_daip = true; }
                }
                double _payoff = 0;
                if (optype == "Vanilla Call")
                {
                    _payoff = _payoff + Math.Max(spot - strike, zero);
                }
                else if (optype == "Vanilla Put")
                {
                    _payoff = _payoff + Math.Max(strike - spot, zero);
                }
                else if (optype == "UAOC")
                {
                    if (barrier_breached) { _payoff = _payoff + 0; }
                    else { _payoff = _payoff + Math.Max(spot - strike, zero); }
                }
                else if (optype == "UAOP")
                {
                    if (barrier_breached) { _payoff = _payoff + 0; }
                    else { _payoff = _payoff + Math.Max(strike - spot, zero); }
                }
                else if (optype == "DAOC")
                {
                    if (double_barrier_breached) { _payoff = _payoff + 0; }
                    else { _payoff = _payoff + Math.Max(spot - strike, zero); }
                }
                else if (optype == "DAOP")
                {
                    if (double_barrier_breached) { _payoff = _payoff + 0; }
                    else { _payoff = _payoff + Math.Max(strike - spot, zero); }
                }
                else if (optype == "UAIC")
                {
                    if (barrier_breached_uaic_uaip) { _payoff = _payoff + Math.Max(spot - strike, zero); }
                    else { _payoff = _payoff + 0; }
                }
                else if (optype == "UAIP")
                {
                    if (barrier_breached_uaic_uaip) { _payoff = _payoff + Math.Max(strike - spot, zero); }
                    else { _payoff = _payoff + 0; }
                }
                else if (optype == "DAIC")
                {
                    if (double_barrier_breached_daic_daip) { _payoff = _payoff + Math.Max(spot - strike, zero); }
                    else { _payoff = _payoff + 0; }
                }
                else if (optype == "DAIP")
                {
                    if (double_barrier_breached_daic_daip) { _payoff += Math.Max(strike - spot, zero); }
                    else { _payoff = _payoff + 0; }
                }
                payoff += _payoff;
            }
            // Discounts the mean of numsim payoffs with the rate at maturity over tenor days.
            return Math.Exp(-r * tenor / 365.0) * payoff / (numsim);
        }

        #endregion

    }
}
