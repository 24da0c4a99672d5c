/*
 * Prices vanilla, binary and single- or double-barrier options by Monte Carlo simulation of a spot
 * price whose variance follows its own mean-reverting random process. HestonPricer runs the
 * simulation. It draws uniforms from Generate and turns them into standard normals with normsinv.
 * It reads each day's rate and dividend yield from the term-structure arrays through spline. It
 * then steps spot and variance one day at a time and estimates barrier crossings between daily
 * points from a bridge probability. Generator state lives in local seed variables passed by
 * reference, so each call replays the same random stream for the same inputs. The constructor only
 * builds helper objects, and none of the pricing methods read those fields.
 */
using System;
using PelroRio.Service.PremiumCalculations.ServiceFunctions;

namespace PelroRio.Service.PremiumCalculations.ServiceFunctions
{
    class Heston_functions
    {
        public DatabaseFunctions oDBFunctions;
        public MarketDataFunctions oMarketDataFunctions;
        public PricingFunctions oPricingFunctions;
        public UtilityFunctions oUtilityFunctions;
        public ScheduleFunctions oScheduleFunctions;
        public MathFunctions oMathFunctions;
        public AssetFunctions oAssetFunctions;
        public ConfigurationFunctions oConfigs;
        public MonteCarloFunctions oGMC;
        public MonteCarloScenarios oGMCS;
        public HestonMonteCarlo oHGMC;
        public WhatIfFunctions oWhatIf;
        public PelroRio.Services.ScheduleGeneration.ScheduleGeneration oScheduleGeneration;

        /// <summary>
        /// Builds the asset, configuration, database, math and schedule helpers before
        /// MarketDataFunctions because it receives them. Fields not assigned here keep their
        /// default null, and that is what oPricingFunctions holds when it is handed to
        /// MarketDataFunctions.
        /// </summary>
        public Heston_functions()
        {

            oAssetFunctions = new AssetFunctions();
            oConfigs = new ConfigurationFunctions();
            oDBFunctions = new DatabaseFunctions();
            oMathFunctions = new MathFunctions();
            oScheduleGeneration = new PelroRio.Services.ScheduleGeneration.ScheduleGeneration();

            oMathFunctions = new MathFunctions();
            oMarketDataFunctions = new MarketDataFunctions(oDBFunctions, oPricingFunctions, oConfigs, oAssetFunctions, oMathFunctions, oScheduleGeneration);
        }

        //Seq Monte Carlo pricing method
        public double HestonPricer(int[] days, double[] r, double[] q, string optype, double s0, double k, double tenor, double UB, double LB, double numsim, int ratesize, double kappa, double theta, double rho, double sigma, double v0)
        {
            // lambda stays zero, so the - lambda * vt term in the variance drift has no effect.
            double lambda = 0;
            // dt is the tenor in years, taking tenor as a day count: 182 gives about 0.4986. It
            // sets both the number of daily steps and the discount horizon.
            double dt = Convert.ToDouble(Convert.ToDouble(tenor) / 365.0);
            // t1 to t10 hold the state of the generator behind U1, and t11 to t20 the state behind
            // U2. Generate treats each group of ten values as two windows of five.
            double t1, t2, t3, t4, t5, t6, t7, t8, t9, t10;
            double t11, t12, t13, t14, t15, t16, t17, t18, t19, t20;
            double total = 0.0;

            // r_i holds the curve maturities in years. days, r and q must each have at least
            // ratesize entries.
            double[] r_i = new double[ratesize];
            int i, d;
            double DF = 1.0;
            // Per-pair flags: the unsuffixed and 2 flags belong to the first path, and the 21 and
            // 22 flags to its mirror. UP flags test UB and DN flags test LB. Once set, a flag
            // stays set until the next pair starts.
            bool hasbreachUP = false;      //references UB
            bool hasbreachUP2 = false;     //references UB
            bool hasbreachDN = false;      //references LB
            bool hasbreachDN2 = false;     //references LB

            //Mirror of paths
            bool hasbreachDN21 = false;      //references LB
            bool hasbreachDN22 = false;     //references LB
            bool hasbreachUP21 = false;      //references UB
            bool hasbreachUP22 = false;     //references UB

            //initial Seeds    
            t1 = 23;
            t2 = 789;
            t3 = 1989;
            t4 = 433;
            t5 = 679;
            t6 = 937;
            t7 = 88876;
            t8 = 6523;
            t9 = 7651;
            t10 = 77433;
            t11 = 77433;

            t12 = 23;
            t13 = 789;
            t14 = 1989;
            t15 = 433;
            t16 = 679;
            t17 = 937;
            t18 = 88876;
            t19 = 6523;
            t20 = 7651;

            // qa to qj are a third generator's state, used only for U3, the uniform that decides
            // barrier crossings.
            double qa = 231.0;
            double qb = 7891.0;
            double qc = 19891.0;
            double qd = 4331.0;
            double qe = 6791.0;
            double qf = 9371.0;
            double qg = 888761.0;
            double qh = 65231.0;
            double qi = 76511.0;
            double qj = 774331.0;

            //Maturities used in term structure
            for (i = 0; i < ratesize; i++)
            {
                // 730 days gives 2.0 years.
                r_i[i] = Convert.ToDouble(days[i] / 365.0);
            }

            // r_dash keeps the rate from the latest step. After the loops it holds the curve rate
            // at the last simulated day, and that rate discounts the whole payoff.
            double r_dash = 0.0;

            //The double loop a nested pair of loops used to evaluate prices
            for (i = 0; i < Convert.ToDouble((numsim) / 2.0); i++)
            {

                // Each pass simulates a pair of paths, the second with negated normals, so an even
                // numsim gives numsim payoffs (10000 gives 5000 pairs). A v0 below 1e-6 is
                // reflected to 2e-6 - v0, and the parameter keeps that value for later pairs: 0
                // becomes 2e-6.
                if (v0 < 0.000001)
                {
                    v0 = 0.000002 - v0;
                }

                // Both paths restart each pair from s0 and v0.
                double vt = v0;
                double s1 = s0;

                double vt_01 = v0;
                double s1_01 = s0;

                hasbreachUP = false;
                hasbreachUP2 = false;
                hasbreachDN = false;
                hasbreachDN2 = false;

                hasbreachDN21 = false;
                hasbreachDN22 = false;
                hasbreachUP21 = false;
                hasbreachUP22 = false;

                // One step per day: n is the tenor in days, rounded up.
                double n = Math.Ceiling(dt * 365);

                for (d = 0; d < n; d++)
                {
                    // funcVal is the step's start time in years, the point where both curves are
                    // read.
                    double funcVal = d / 365.0;

                    // U1 and U2 come from separate streams. v1 drives the spot shock, and v2 is
                    // mixed in only for the variance shock.
                    double U1 = Generate(ref t1, ref t2, ref t3, ref t4, ref t5, ref t6, ref t7, ref t8, ref t9, ref t10);
                    double U2 = Generate(ref t12, ref t13, ref t14, ref t15, ref t16, ref t17, ref t18, ref t19, ref t20, ref t11);

                    double v1 = normsinv(U1);
                    double v2 = normsinv(U2);

                    // The first path compares its crossing probabilities with U3 and the mirror
                    // with 1 - U3, so the barrier tests are paired the same way as the normals.
                    double U3 = Generate(ref qa, ref qb, ref qc, ref qd, ref qe, ref qf, ref qg, ref qh, ref qi, ref qj);

                    double U4 = 1.0 - U3;

                    double prevS = s1;
                    // The spot step uses the variance from the start of the day, read before vt is
                    // updated below.
                    double var_old = Math.Sqrt(vt);

                    //interpolates and gets the risk free rate and dividend yield from the curve.
                    double ert = spline(r_i, r, funcVal, ratesize) / 100.0;
                    // Curve values are in percent and are divided by 100, so 4.5 becomes 0.045.
                    double erq = spline(r_i, q, funcVal, ratesize) / 100.0;

                    r_dash = ert;

                    // Log-spot step over one 365th of a year: drift (r - q - v/2) dt plus sqrt(v
                    // dt) times v1. Applying it through Exp keeps spot positive.
                    double argIT1 = (ert - erq - 0.5 * vt) * 0.0027397260273972603;
                    double argIT2 = var_old * Math.Sqrt(0.0027397260273972603) * v1;

                    s1 = s1 * Math.Exp(argIT1 + argIT2);

                    // Variance step: mean reversion kappa (theta - vt) dt, plus a shock sigma
                    // sqrt(|vt|) sqrt(dt) Z, plus the correction 0.25 sigma^2 dt (Z^2 - 1). Z =
                    // rho v1 + sqrt(1 - rho^2) v2, which gives it correlation rho with the spot
                    // shock. rho outside [-1, 1] makes the square root NaN.
                    double argIT2_1 = kappa * (theta - vt) - lambda * vt;
                    double argIT2_2 = Math.Sqrt(0.0027397260273972603);
                    double argIT2_3 = (rho * v1 + Math.Sqrt(1.0 - rho * rho) * v2);
                    double argIT2_4 = Math.Sqrt(Math.Abs(vt));
                    double dt01 = 0.0027397260273972603;

                    double dPart11 = argIT2_1 * dt01;
                    double dPart21 = argIT2_2 * argIT2_3 * sigma * argIT2_4;
                    double dPart31 = 0.25 * Math.Pow(sigma, 2.0) * dt01 * (Math.Pow(rho * v1 + Math.Sqrt(1.0 - rho * rho) * v2, 2.0) - 1.0);

                    //V_t calculated for FWD
                    vt = vt + dPart11 + dPart21 + dPart31;

                    // Reflects variance below 1e-6 to 2e-6 - vt, which keeps it above 1e-6:
                    // -0.0003 becomes 0.000302. The bridge formulas below divide by vt.
                    if (vt < 0.000001)
                    {
                        vt = 0.000002 - vt;
                    }


                    // Probability that spot touched UB between the two daily points: exp(-2 (UB -
                    // S)(UB - Sprev) / (v Sprev^2 dt)), using the updated variance. If the two
                    // points lie on opposite sides, res is positive and the probability is set to
                    // 1. Example: UB 110, Sprev 108, S 109 and vt 0.04 give res about -3.13 and a
                    // probability near 0.044.
                    double res = -2.0 * (UB - s1) * (UB - prevS) / vt / Math.Pow(prevS, 2.0) / 0.0027397260273972603;

                    double intertemp;
                    if (res > 0.0)
                    {
                        intertemp = 1.0;
                    }
                    else
                    {
                        intertemp = Math.Exp(res);
                    }

                    double previousp11 = intertemp;

                    res = -2.0 * (LB - s1) * (LB - prevS) / vt / Math.Pow(prevS, 2.0) / 0.0027397260273972603;

                    if (res > 0.0)
                    {
                        intertemp = 1.0;
                    }
                    else
                    {
                        intertemp = Math.Exp(res);
                    }

                    double previousp12 = intertemp;

                    // A crossing is recorded when the probability is at least U3, so a probability
                    // of 1 always records one. The 2 flags get the same values as their partners;
                    // the knock-in branches read them and the knock-out branches read the others.
                    if (previousp11 >= U3)
                    {
                        hasbreachUP = true;
                    }

                    if (previousp11 >= U3)
                    {
                        hasbreachUP2 = true;
                    }

                    if (previousp12 >= U3)
                    {
                        hasbreachDN = true;
                    }

                    if (previousp12 >= U3)
                    {
                        hasbreachDN2 = true;
                    }

                    //Second Path Mirror
                    v1 = -v1;
                    v2 = -v2;

                    double prevS_01 = s1_01;
                    double var_old_01 = Math.Sqrt(vt_01);

                    argIT1 = (ert - erq - 0.5 * vt_01) * 0.0027397260273972603;
                    argIT2 = var_old_01 * Math.Sqrt(0.0027397260273972603) * v1;

                    s1_01 = s1_01 * Math.Exp(argIT1 + argIT2);

                    argIT2_1 = kappa * (theta - vt_01) - lambda * vt_01;
                    argIT2_2 = Math.Sqrt(0.0027397260273972603);
                    argIT2_3 = (rho * v1 + v2 * Math.Sqrt(1.0 - rho * rho));
                    argIT2_4 = Math.Sqrt(Math.Abs(vt_01));

                    dPart11 = argIT2_1 * dt01;
                    dPart21 = argIT2_2 * argIT2_3 * sigma * argIT2_4;
                    dPart31 = 0.25 * Math.Pow(sigma, 2.0) * dt01 * (Math.Pow((rho * v1 + v2 * Math.Sqrt(1.0 - rho * rho)), 2.0) - 1.0);

                    vt_01 = vt_01 + dPart11 + dPart21 + dPart31;

                    if (vt_01 < 0.000001)
                    {
                        vt_01 = 0.000002 - vt_01;
                    }

                    res = -2.0 * (UB - s1_01) * (UB - prevS_01) / vt_01 / Math.Pow(prevS_01, 2.0) / 0.0027397260273972603;

                    if (res > 0.0)
                    {
                        intertemp = 1.0;
                    }
                    else
                    {
                        intertemp = Math.Exp(res);
                    }

                    double previousp21p = intertemp;

                    res = -2.0 * (LB - s1_01) * (LB - prevS_01) / vt_01 / Math.Pow(prevS_01, 2.0) / 0.0027397260273972603;

                    if (res > 0.0)
                    {
                        intertemp = 1.0;
                    }
                    else
                    {
                        intertemp = Math.Exp(res);
                    }

                    double previousp22p = intertemp;

                    // The mirror path compares its probabilities with 1 - U3 instead of U3.
                    if (previousp21p >= U4)
                    {
                        hasbreachUP21 = true;
                    }

                    if (previousp21p >= U4)
                    {
                        hasbreachUP22 = true;
                    }

                    if (previousp22p >= U4)
                    {
                        hasbreachDN21 = true;
                    }

                    if (previousp22p >= U4)
                    {
                        hasbreachDN22 = true;
                    }

                }
                // Types are matched on exact, case-sensitive strings, and each branch adds both
                // paths' payoffs. An unlisted type adds nothing, so the price comes out 0.
                string text = optype;

                //switch for option types
                if (text == "vanilla call")
                {
                    total = total + Math.Max(s1 - k, 0.0) + Math.Max(s1_01 - k, 0.0);
                }

                if (text == "vanilla put")
                {
                    total = total + Math.Max(k - s1, 0.0) + Math.Max(k - s1_01, 0.0);
                }

                if (string.Compare(text, "Binary Option") == 0)
                {
                    // Pays DF, fixed at 1.0, for each path with no recorded UB crossing. LB plays
                    // no part.
                    if (hasbreachUP21)
                    {
                        total = total + 0;
                    }
                    else
                    {
                        total = total + DF;
                    }

                    if (hasbreachUP)
                    {
                        total = total + 0;
                    }
                    else
                    {
                        total = total + DF;
                    }

                }


                // Call knocked out on a path once an upper crossing is recorded.
                if (text == "Reverse UAOC")
                {
                    if (hasbreachUP)
                    {
                        total = total + 0;
                    }
                    else
                    {
                        total = total + Math.Max(s1 - k, 0.0);
                    }
                    if (hasbreachUP21)
                    {
                        total = total + 0;
                    }
                    else
                    {
                        total = total + Math.Max(s1_01 - k, 0.0);
                    }

                }

                // Put knocked out on a path once an upper crossing is recorded.
                if (text == "Standard UAOP")
                {
                    if (hasbreachUP)
                    {
                        total = total + 0;
                    }
                    else
                    {
                        total = total + Math.Max(k - s1, 0.0);
                    }

                    if (hasbreachUP21)
                    {
                        total = total + 0;
                    }
                    else
                    {
                        total = total + Math.Max(k - s1_01, 0.0);
                    }


                }

                // Call knocked out by a recorded lower crossing.
                if (text == "DAOC")
                {
                    if (hasbreachDN)
                    {
                        total = total + 0;
                    }
                    else
                    {
                        total = total + Math.Max(s1 - k, 0.0);
                    }

                    if (hasbreachDN21)
                    {
                        total = total + 0;
                    }
                    else
                    {
                        total = total + Math.Max(s1_01 - k, 0.0);
                    }

                }

                // Put knocked out by a recorded lower crossing.
                if (text == "DAOP")
                {
                    if (hasbreachDN)
                    {
                        total = total + 0;
                    }
                    else
                    {
                        total = total + Math.Max(k - s1, 0.0);
                    }

                    if (hasbreachDN21)
                    {
                        total = total + 0;
                    }
                    else
                    {
                        total = total + Math.Max(k - s1_01, 0.0);
                    }


                }

                // Knock-in call: pays only on paths where an upper crossing was recorded.
                if (text == "UAIC")
                {
                    if (!hasbreachUP2)
                    {
                        total = total + 0;
                    }
                    else
                    {
                        total = total + Math.Max(s1 - k, 0.0);
                    }

                    if (!hasbreachUP22)
                    {
                        total = total + 0;
                    }
                    else
                    {
                        total = total + Math.Max(s1_01 - k, 0.0);
                    }

                }

                // Knock-in put: pays only on paths where a lower crossing was recorded.
                if (text == "DAIP")
                {
                    if (!hasbreachDN2)
                    {
                        total = total + 0;
                    }
                    else
                    {
                        total = total + Math.Max(k - s1, 0.0);
                    }

                    if (!hasbreachDN22)
                    {
                        total = total + 0;
                    }
                    else
                    {
                        total = total + Math.Max(k - s1_01, 0.0);
                    }

                }

                if (text == "DBOC")
                {
                    // Either barrier knocks the call out. The OR is stored back into hasbreachUP
                    // and hasbreachDN21, and all flags are reset when the next pair starts.
                    hasbreachUP = hasbreachUP || hasbreachDN;
                    if (hasbreachUP)
                    {
                        total = total + 0;
                    }
                    else
                    {
                        total = total + Math.Max(s1 - k, 0.0);
                    }

                    hasbreachDN21 = hasbreachDN21 || hasbreachUP21;
                    if (hasbreachDN21)
                    {
                        total = total + 0;
                    }
                    else
                    {
                        total = total + Math.Max(s1_01 - k, 0.0);
                    }

                }

                if (text == "DBOP")
                {
                    // Same double knock-out test as above, applied to a put.
                    hasbreachUP = hasbreachUP || hasbreachDN;
                    if (hasbreachUP)
                    {
                        total = total + 0;
                    }
                    else
                    {
                        total = total + Math.Max(0.0, k - s1);
                    }

                    hasbreachDN21 = hasbreachDN21 || hasbreachUP21;
                    if (hasbreachDN21)
                    {
                        total = total + 0;
                    }
                    else
                    {
                        total = total + Math.Max(0.0, k - s1_01);
                    }

                }

                if (text == "DBIC")
                {
                    // Double knock-in: pays only if either barrier was crossed, combining the 2
                    // and 22 flags.
                    hasbreachUP2 = hasbreachUP2 || hasbreachDN2;
                    if (!hasbreachUP2)
                    {
                        total = total + 0;
                    }
                    else
                    {
                        total = total + Math.Max(0.0, s1 - k);
                    }

                    hasbreachDN22 = hasbreachDN22 || hasbreachUP22;
                    if (!hasbreachDN22)
                    {
                        total = total + 0;
                    }
                    else
                    {
                        total = total + Math.Max(0.0, s1_01 - k);
                    }

                }
                if (text == "DBIP")
                {
                    // Same double knock-in test as above, applied to a put.
                    hasbreachUP2 = hasbreachUP2 || hasbreachDN2;
                    if (!hasbreachUP2)
                    {
                        total = total + 0;
                    }
                    else
                    {
                        total = total + Math.Max(0.0, k - s1);
                    }

                    hasbreachDN22 = hasbreachDN22 || hasbreachUP22;
                    if (!hasbreachDN22)
                    {
                        total = total + 0;
                    }
                    else
                    {
                        total = total + Math.Max(0.0, k - s1_01);
                    }


                }
            }

            // total / numsim is the mean payoff, discounted once over dt at the last step's rate.
            double result = Math.Exp((-r_dash) * (dt)) * total / (numsim);

            return result;
        }

        //Inverse normal cumulative
        public double normsinv(double p)
        {
            double q, r, y;

            // Rational approximation of the inverse standard normal CDF in three regions: a lower
            // tail below 0.02425, a central band, and an upper tail mirrored from the lower one. p
            // = 0.5 gives 0, and p of 0 or 1 sends Log to negative infinity.
            if (p < 0.02425)
            {
                q = Math.Pow(-2 * Math.Log(p), 0.5);
                y = ((((((-7.784894002430293E-03) * q + -3.223964580411365E-01) * q + -2.400758277161838E+00) * q + -2.549732539343734E+00) * q + 4.374664141464968E+00) * q + 2.938163982698783E+00) / ((((7.784695709041462E-03 * q + 3.224671290700400E-01) * q + 2.445134137142996E+00) * q + 3.754408661907416E+00) * q + 1);
            }
            else if (p <= 0.97575)
            {
                // In the central band the result is q times a ratio of polynomials in r = q^2.
                // That makes it odd in q and symmetric about p = 0.5.
                q = p - 0.5;
                r = q * q;
                y = (((((-3.969683028665376E+01 * r + 2.209460984245205E+02) * r - 2.759285104469687E+02) * r + 1.383577518672690E+02) * r - 3.066479806614716E+01) * r + 2.506628277459239E+00) * q / (((((-5.447609879822406E+01 * r + 1.615858368580409E+02) * r - 1.556989798598866E+02) * r + 6.680131188771972E+01) * r - 1.328068155288572E+01) * r + 1);
            }
            else
            {
                // The upper tail feeds 1 - p to the lower-tail formula and negates the result.
                q = Math.Pow(-2 * Math.Log(1 - p), 0.5);
                y = -((((((-7.784894002430293E-03 * q + -3.223964580411365E-01) * q + -2.400758277161838E+00) * q + -2.549732539343734E+00) * q + 4.374664141464968E+00) * q + 2.938163982698783E+00) / ((((7.784695709041462E-03 * q + 3.224671290700400E-01) * q + 2.445134137142996E+00) * q + 3.754408661907416E+00) * q + 1));
            }
            return y;
        }

        //Generate uniform rv
        public double Generate(ref double s10, ref double s11, ref double s12, ref double s13, ref double s14,
           ref double s20, ref double s21, ref double s22, ref double s23, ref double s24)
        {
            // Two fifth-order linear recurrences, one modulo m1 and one modulo m2, advance in
            // place through the ref windows s10 to s14 and s20 to s24. Their difference modulo m1
            // is scaled by twoToMinus32 to give the result. Callers must pass the same ten
            // variables on every call to continue one stream.
            double returnvalue;
            try
            {
                double Xtp1;
                double twoToMinus32 = 2.32831633968346E-10;
                double m1 = 4294949027.0;
                double m2 = 4294934327.0;
                // The first recurrence builds its new term from window positions 0, 1 and 3. A
                // fixed constant is subtracted when the partial sum is positive. Ceiling division
                // by m1 then leaves a value in (-m1, 0], and adding m1 to a negative value leaves
                // it in [0, m1).
                double tempval = 1154721 * s13 - 1108499 * s10;

                if (tempval > 0) { tempval = tempval - 7473172652438757.0; }

                tempval = tempval + 1739991 * s11;

                Xtp1 = Math.Ceiling(tempval / m1);

                tempval = tempval - Xtp1 * m1;

                if (tempval < 0) { tempval = tempval + m1; }

                // Shifts the window left and appends the new term, dropping the oldest.
                s10 = s11; s11 = s12; s12 = s13; s13 = s14; s14 = tempval;

                //Sequence1
                double tempval2 = 1776413 * s24 - 1641052 * s20;

                // The second recurrence uses positions 0, 2 and 4 of its window and is reduced
                // modulo m2 in the same way.
                if (tempval2 > 0) { tempval2 = tempval2 - 3715990064523381.0; }
                tempval2 = tempval2 + 865203 * s22;

                Xtp1 = Math.Ceiling(tempval2 / m2);
                tempval2 = tempval2 - Xtp1 * m2;

                if (tempval2 < 0) { tempval2 = tempval2 + m2; }

                s20 = s21; s21 = s22; s22 = s23; s23 = s24; s24 = tempval2;

                // Combines the two terms as (tempval - tempval2) mod m1. Equal terms give m1 times
                // twoToMinus32, just under 1, so the output lies strictly inside (0, 1).
                if (tempval <= tempval2)
                {
                    returnvalue = (tempval - tempval2 + m1) * twoToMinus32;
                }
                else
                {
                    returnvalue = (tempval - tempval2) * twoToMinus32;
                }


            }
            catch
            {
                // Any exception makes the call return 0.
                returnvalue = 0;
            }
            return returnvalue;
        }

        //Cubic Spline Interpolation - for interpolating rates from curve
        public static double spline(double[] periodcolArray, double[] ratecolArray, double x, int size)
        {
            // Copies the inputs into fixed 1000-slot arrays, and x_array2 also uses slot size, so
            // size can be at most 999. Knots must be distinct and increasing, since their
            // differences are divided by below.
            var x_array = new double[1000];
            var Y_array = new double[1000];

            for (int i = 0; i < size; i++)
            {
                x_array[i] = periodcolArray[i];
            }

            for (int i = 0; i < size; i++)
            {
                Y_array[i] = ratecolArray[i];
            }


            int n = size;

            //START SubRoutine TO SOLVE FOR THE SECOND DERIVATIVES
            var x1 = new double[1000];
            var y1 = new double[1000];

            for (int i = 0; i < size; i++)
            {
                x1[i] = x_array[i];
            }

            for (int i = 0; i < size; i++)
            {
                y1[i] = Y_array[i];
            }

            var Y_2a_array = new double[1000];
            var U_array = new double[1000];

            int n1 = n;

            // Natural spline: the second derivative is zero at the first knot, and qn = un = 0
            // make it zero at the last.
            Y_2a_array[1 - 1] = 0;
            U_array[1 - 1] = 0;

            double sig1 = 0;
            double p1 = 0;

            // Forward sweep of the tridiagonal system for the second derivatives. i counts from 1,
            // so every array index subtracts 1.
            for (int i = 2; i <= n1 - 1; i++)
            {
                sig1 = (x1[i - 1] - x1[(i - 1) - 1]) / (x1[(i + 1) - 1] - x1[(i - 1) - 1]);
                p1 = sig1 * Y_2a_array[(i - 1) - 1] + 2;
                Y_2a_array[i - 1] = (sig1 - 1) / p1;
                U_array[i - 1] = (y1[i + 1 - 1] - y1[i - 1]) / (x1[i + 1 - 1] - x1[i - 1]) - (y1[i - 1] - y1[(i - 1) - 1]) / (x1[i - 1] - x1[(i - 1) - 1]);
                U_array[i - 1] = (6 * U_array[i - 1] / (x1[(i + 1) - 1] - x1[(i - 1) - 1]) - sig1 * U_array[(i - 1) - 1]) / p1;
            }

            double qn = 0;
            double un = 0;

            Y_2a_array[n1 - 1] = (un - qn * U_array[(n1 - 1) - 1]) / (qn * Y_2a_array[(n1 - 1) - 1] + 1);


            // Back-substitution leaves the second derivative at each knot in Y_2a_array.
            for (int k = n1 - 1; k >= 1; k--)
            {
                Y_2a_array[k - 1] = Y_2a_array[k - 1] * Y_2a_array[(k + 1) - 1] + U_array[k - 1];
            }

            //END SubRoutine TO SOLVE FOR THE SECOND DERIVATIVES

            //START: SOLVE BASED ON SOLUTION 
            var x_array2 = new double[1000];
            // x_array2 is a 1-based copy of the knots with slot 0 set to 0.
            x_array2[0] = 0;
            for (int i = 1; i <= size; i++)
            {
                x_array2[i] = x_array[i - 1];
            }

            int KLO = 1;
            int KHI = 1;
            int K = 0;

            KHI = n;

            //START LOCATE THE BRACKETING INTERVAL
            do
            {
                // Narrows [KLO, KHI] by testing the knot at index KHI - KLO until the two are
                // adjacent. Example with knots 0.25, 0.5, 1, 2 and x = 0.6: a gap of 3 tests 1 >
                // 0.6, so KHI = 3; a gap of 2 tests 0.5, so KLO = 2; a gap of 1 stops with the
                // bracket 0.5 to 1. An x outside the knots brackets an end interval and is
                // extrapolated.
                K = KHI - KLO;

                if (x_array2[K] > x)
                {
                    KHI = K;
                }
                else
                {
                    KLO = K;
                }

                K = KHI - KLO;
            } while (K > 1);

            //END LOCATE THE BRACKETING INTERVAL


            double H = x_array2[KHI] - x_array2[KLO];
            // Cubic spline evaluation: A and B weight the two end values linearly, and the cubic
            // terms add the second-derivative correction. y1 and Y_2a_array are 0-based, hence KLO
            // - 1 and KHI - 1.
            double A = (x_array2[KHI] - x) / H;
            double B = (x - x_array2[KLO]) / H;
            double SrE = A * y1[(KLO - 1)] + B * y1[(KHI - 1)] + ((Math.Pow(A, 3) - A) * Y_2a_array[(KLO - 1)] + (Math.Pow(B, 3) - B) * Y_2a_array[(KHI - 1)]) * Math.Pow(H, 2) / 6;
            return SrE;
        }
    }
}
