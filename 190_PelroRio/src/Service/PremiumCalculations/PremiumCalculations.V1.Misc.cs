/*
 * Holds pricing helpers for the premium calculation service. A premium conversion looks up a
 * premium-adjustment code and picks a currency and a conversion direction from it. A Monte Carlo
 * pricer draws uniforms from Generate and turns them into normal draws through normsinv. Three
 * mapper methods turn free-form option names into canonical strings and barrier levels;
 * SetOptionDetails can return "Reverse UAOC" and "Standard UAOP", which are among the names
 * AmericanPricing tests for. The shared state is the ten seed variables that AmericanPricing owns
 * and Generate advances through ref parameters; the dispatcher at the end sets the thread culture
 * and routes to a pricing model by name.
 */
using System;



namespace PelroRio.Service.PremiumCalculations
{
    public partial class PremiumCalculations
    {

        public string PremiumConversionLogic(string Premium_Provided, string premiumccy, string assetPair, string spot, string strike)
        {

            // Filled by the lookup through ref and only copied into the output string.
            string cur = "";
            double premium = 0;


            // The returned code decides both which leg of the pair is the reference currency and
            // which way the conversion goes. It is compared after ToUpper, so its case does not
            // matter.
            string Premium_Adjusted_Non = oDBFunctions.GetPremium_Adjusted_Non_Code(assetPair, ref cur);

            System.Text.StringBuilder premiumStrings = new System.Text.StringBuilder();

            string currency = "";

            // The left leg is taken for "PREM ADJ" and the right leg otherwise, with spaces
            // trimmed. A pair with no hyphen has no element 1, so the else branch throws
            // IndexOutOfRangeException.
            if (Premium_Adjusted_Non.ToUpper() == "PREM ADJ")
            {
                currency = assetPair.Split('-')[0].Trim();
            }
            else
            {
                currency = assetPair.Split('-')[1].Trim();
            }

            if (currency == premiumccy)
            {
                premium = Convert.ToDouble(Premium_Provided);
            }
            else if (currency != premiumccy)
            {
                premium = (Convert.ToDouble(Premium_Provided) * Convert.ToDouble(spot) / Convert.ToDouble(strike));
            }
            // When premiumccy equals the chosen currency, the amount passes through unchanged; the
            // string comparison is ordinal and case-sensitive. Otherwise "PREM ADJ" multiplies by
            // spot/strike and any other code multiplies by strike/spot. With premium 100, spot
            // 1.25 and strike 1, that gives 125 versus 80.
            if (Premium_Adjusted_Non.ToUpper() == "PREM ADJ")
            {

                if (currency == premiumccy)
                {
                    premium = Convert.ToDouble(Premium_Provided);
                }
                else if (currency != premiumccy)
                {
                    premium = (Convert.ToDouble(Premium_Provided) * Convert.ToDouble(spot) / Convert.ToDouble(strike));
                }


            }
            else
            {
                if (currency == premiumccy)
                {
                    premium = Convert.ToDouble(Premium_Provided);
                }
                else if (currency != premiumccy)
                {
                    // Divides by spot first, so a spot of zero makes the result infinite rather
                    // than throwing.
                    premium = (Convert.ToDouble(Premium_Provided) / Convert.ToDouble(spot) * Convert.ToDouble(strike));
                }


            }
            double retPremium = premium;

            // double.ToString follows the current culture, so the decimal separator in the
            // returned string depends on the calling thread.
            premiumStrings.Append(retPremium.ToString() + ";" + currency + ";" + cur);

            return premiumStrings.ToString();
        }
        #region INTERNAL_SP

        /// <summary>
        /// Sums a 500-term series and returns k, discounted at r2 over T_fwd, minus that sum. alpha
        /// and beta are built from rd*T_fwd/(v*v*T), with rd = r2 - r1. delta = ln(U/L) is the log
        /// width between the two levels, so L and U must be positive and distinct, and v and T
        /// non-zero. When S equals L or U, every sine factor is sin(0) or sin(πn), so the sum is
        /// about zero and the result is k*exp(-r2*T_fwd).
        /// </summary>
        public double Binary_DoubleBarrierin_2T_Emended(double S, double L, double U, double k, double T_fwd, double T, double r1, double r2, double v)
        {

            double alpha, beta, delta, vsum;
            int count;
            double rd = r2 - r1;
            alpha = -0.5 * ((2 * rd * T_fwd) / (v * v * T) - 1);
            beta = -0.25 * ((2 * rd * T_fwd) / (v * v * T) - 1) * ((2 * rd * T_fwd) / (v * v * T) - 1) - (2 * r2 * T_fwd) / (v * v * T);
            delta = Math.Log(U / L);
            vsum = 0;

            // The count of terms is fixed. Each term carries exp(-0.5*((πn/delta)² - beta)*v*v*T),
            // so terms shrink as n grows. The smaller v*v*T is, or the wider delta is, the slower
            // they shrink and the more the 500-term cutoff matters.
            for (count = 1; count <= 500; count++)
            {
                // Each term is 2πnk/delta², times ((S/L)^alpha - (-1)^n(S/U)^alpha) / (alpha² +
                // (πn/delta)²), times sin(πn·ln(S/L)/delta), times the decay factor.
                vsum = vsum + 2 * Math.PI * count * k / (delta * delta) * ((Math.Pow((S / L), alpha) - Math.Pow(-1, count) * Math.Pow((S / U), alpha)) / (alpha * alpha + Math.Pow(Math.PI * count / delta, 2))) * Math.Sin(Math.PI * count / delta * Math.Log(S / L)) * Math.Exp(-0.5 * (Math.Pow(Math.PI * count / delta, 2) - beta) * v * v * T);
            }

            return k * Math.Exp(-r2 * T_fwd) - vsum;

        }

        /// <summary>
        /// Simulates price paths in two passes of numsim/2 paths each, both seeded identically. The
        /// second pass negates each normal draw and uses 1-random as its touch uniform, so each of
        /// its paths mirrors the matching first-pass path. vol is squared into the variance v. A
        /// path has one step per whole unit of tenor, each of length 1/ccybasis. Worked: tenor 90,
        /// ccybasis 365 and numsim 1000 give 90 steps of 1/365 and 500 paths per pass. An optype
        /// matching none of the names below pays 0 on every path, so the result is 0.
        /// </summary>
        public double AmericanPricing(double S, double K, double r, double q, double tenor, double vol, string optype, double Upperbarrier, double Lowerbarrier, double numsim, double ccybasis)
        {



            double v, v1, vwork, SReset, dt, returns, price;
            int ctr;
            double vreturn, drift, diffusion;
            double RandomSeedLowBit, RNG1, RNG2, RNG3, RNG4, RNG5;
            double RandomSeedHghBit, RNG6, RNG7, RNG8;
            double random, normalrandom;
            double ATouchDown, ATouchRate;

            // Starting state for Generate. The same values are assigned again before each pass,
            // which is what pairs the passes.
            RandomSeedLowBit = 23; RNG1 = 789; RNG2 = 1989; RNG3 = 433; RNG4 = 679; RNG5 = 937;
            RandomSeedHghBit = 88876; RNG6 = 6523; RNG7 = 7651; RNG8 = 77433;

            v1 = Math.Pow(vol, 2);
            vwork = tenor;
            // Step length in years; ccybasis of zero makes dt infinite.
            dt = 1.0 / ccybasis;
            price = 0;
            double numsim1;

            // Holds sqrt(dt), which only scales the diffusion term.
            numsim1 = Math.Pow(dt, 0.5);

            v = v1;
            SReset = S;
            // Re-seeding here and again before the second loop starts both passes from the same
            // state. Without the second reset, the second pass would draw a different uniform
            // sequence and lose its pairing with the first.
            RandomSeedLowBit = 23; RNG1 = 789; RNG2 = 1989; RNG3 = 433; RNG4 = 679; RNG5 = 937;
            RandomSeedHghBit = 88876; RNG6 = 6523; RNG7 = 7651; RNG8 = 77433;

            // Runs while ctr < numsim/2.0: numsim 1000 gives 500 paths, and numsim 7 gives 4.
            for (ctr = 0; ctr < numsim / 2.0; ctr++)
            {
                v = v1;

                S = SReset;
                // Flags are cleared per path. The "Touched" flags drive the knock-out names and
                // the "Con" flags drive the knock-in names; the first and third branches below set
                // both flags of a pair together.
                bool upTouched = false, isUpTouchCon = false, downTouched = false, isDownTouchCon = false;
                for (int cl = 0; cl < vwork; cl++)
                {

                    // Generate rewrites the ten seed variables in place, so the sequence runs on
                    // across steps and paths within a pass.
                    random = Generate(ref RandomSeedLowBit, ref RNG1, ref RNG2, ref RNG3, ref RNG4, ref RNG5, ref RandomSeedHghBit, ref RNG6, ref RNG7, ref RNG8);

                    normalrandom = normsinv(random);
                    // The same uniform feeds both the normal draw and the touch test for this
                    // step.
                    ATouchRate = random;

                    // Keeps the price from the start of the step, which the barrier test needs
                    // after S has moved.
                    ATouchDown = S;
                    double Vol_Sqrt_Val = Math.Pow(v, 0.5);
                    // The log-price step is (r - q - v/2)·dt + sqrt(v)·sqrt(dt)·z, where v is the
                    // variance and z is the normal draw.
                    drift = (r - q - 0.5 * v) * dt;
                    diffusion = Vol_Sqrt_Val * numsim1 * normalrandom;

                    S *= Math.Exp(drift + diffusion);
                    // Gives the chance of touching Upperbarrier within the step. If the barrier
                    // lies between the start and end prices, the product is negative, the exponent
                    // is positive and the chance is set to 1. Otherwise it is
                    // exp(-2(B-S)(B-S0)/(v·S0²·dt)). Worked: B=110, S0=100, S=105, v=0.04,
                    // dt=1/365 gives exponent -100/1.096 ≈ -91, so the chance is about zero.
                    if ((-2 * (Upperbarrier - S) * (Upperbarrier - ATouchDown) / v / (Math.Pow(ATouchDown, 2)) / dt) > 0)
                        returns = 1;
                    else
                        returns = Math.Exp(-2 * (Upperbarrier - S) * (Upperbarrier - ATouchDown) / v / (Math.Pow(ATouchDown, 2)) / dt);

                    // Same test against Lowerbarrier, giving vreturn.
                    if ((-2 * (Lowerbarrier - S) * (Lowerbarrier - ATouchDown) / v / (Math.Pow(ATouchDown, 2)) / dt) > 0)
                        vreturn = 1;
                    else
                        vreturn = Math.Exp(-2 * (Lowerbarrier - S) * (Lowerbarrier - ATouchDown) / v / (Math.Pow(ATouchDown, 2)) / dt);

                    // A touch is recorded when the crossing probability is at least the uniform
                    // drawn for this step. Only the first condition in the chain that holds sets
                    // flags for the step.
                    if (returns >= ATouchRate)
                    {
                        upTouched = isUpTouchCon = true;
                    }
                    else if (returns >= ATouchRate)
                    {
                        isUpTouchCon = true;
                    }
                    else if (vreturn >= ATouchRate)
                    {
                        downTouched = isDownTouchCon = true;
                    }
                    else if (vreturn >= ATouchRate)
                    {
                        isDownTouchCon = true;
                    }
                }

                // Payoff for one path. Each optype check is an ordinal, case-sensitive comparison,
                // and every check that matches adds into the same payOff. Worked: K=100 and final
                // S=105 add 5 for a call-style name when its condition holds.
                double payOff = 0;

                if (String.Compare(optype, "Vanilla Call") == 0)
                    payOff = payOff + Math.Max(S - K, 0.0);

                if (String.Compare(optype, "Vanilla Put") == 0)
                    payOff = payOff + Math.Max(K - S, 0.0);

                // Knock-out names pay only if their touch flag stayed false for the whole path.
                // Knock-in names, from UAIC on, pay only if their "Con" flag was set at any step.
                if (String.Compare(optype, "UAOC") == 0)
                {
                    if (!upTouched)
                        payOff = payOff + Math.Max(S - K, 0.0);
                }

                if (String.Compare(optype, "UAOP") == 0)
                {
                    if (!upTouched)
                        payOff = payOff + Math.Max(K - S, 0.0);
                }

                if (String.Compare(optype, "DAOC") == 0)
                {
                    if (!downTouched)
                        payOff = payOff + Math.Max(S - K, 0.0);
                }

                if (String.Compare(optype, "DAOP") == 0)
                {
                    if (!downTouched)
                        payOff = payOff + Math.Max(K - S, 0.0);
                }

                if (String.Compare(optype, "UAIC") == 0)
                {
                    if (isUpTouchCon)
                        payOff = payOff + Math.Max(S - K, 0.0);
                }

                if (String.Compare(optype, "UAIP") == 0)
                {
                    if (isUpTouchCon)
                        payOff = payOff + Math.Max(K - S, 0.0);
                }

                if (String.Compare(optype, "DAIC") == 0)
                {
                    if (isDownTouchCon)
                        payOff = payOff + Math.Max(S - K, 0.0);
                }

                if (String.Compare(optype, "DAIP") == 0)
                {
                    if (isDownTouchCon)
                        payOff = payOff + Math.Max(K - S, 0.0);
                }

                if (String.Compare(optype, "DAOC") == 0)
                {
                    if (!(upTouched || downTouched))
                        payOff = payOff;
                }

                if (String.Compare(optype, "DAIC") == 0)
                {
                    if (!(isUpTouchCon || isDownTouchCon))
                        payOff = payOff;
                }

                if (String.Compare(optype, "DAIP") == 0)
                {
                    if (!(isUpTouchCon || isDownTouchCon))
                        payOff = payOff;
                }

                // Tests only the terminal S against Upperbarrier, not the per-step flags. A
                // terminal price at or above the barrier sets payOff to 0.
                if (String.Compare(optype, "Reverse UAOC") == 0)
                {
                    if (S < Upperbarrier)
                        payOff = payOff + Math.Max(S - K, 0.0);
                    else
                        payOff = 0;
                }

                // Pays the plain put payoff with no barrier condition.
                if (String.Compare(optype, "Standard UAOP") == 0)
                {
                    payOff = payOff + Math.Max(K - S, 0.0);
                }
                // price accumulates over both passes and is divided only once, at the end.
                price += payOff;
            }


            // Same seeds as the first pass, so this pass consumes the identical uniform sequence.
            RandomSeedLowBit = 23; RNG1 = 789; RNG2 = 1989; RNG3 = 433; RNG4 = 679; RNG5 = 937;
            RandomSeedHghBit = 88876; RNG6 = 6523; RNG7 = 7651; RNG8 = 77433;

            for (ctr = 0; ctr < numsim / 2.0; ctr++)
            {
                v = v1;

                S = SReset;
                bool upTouched = false, isUpTouchCon = false, downTouched = false, isDownTouchCon = false;
                for (int cl = 0; cl < vwork; cl++)
                {

                    random = Generate(ref RandomSeedLowBit, ref RNG1, ref RNG2, ref RNG3, ref RNG4, ref RNG5, ref RandomSeedHghBit, ref RNG6, ref RNG7, ref RNG8);

                    // Negating the draw and complementing the uniform gives the mirror step of the
                    // first-pass path with the same index.
                    normalrandom = -normsinv(random);
                    ATouchRate = 1 - random;

                    ATouchDown = S;
                    double Vol_Sqrt_Val = Math.Pow(v, 0.5);
                    drift = (r - q - 0.5 * v) * dt;
                    diffusion = Vol_Sqrt_Val * numsim1 * normalrandom;

                    S *= Math.Exp(drift + diffusion);
                    if ((-2 * (Upperbarrier - S) * (Upperbarrier - ATouchDown) / v / (Math.Pow(ATouchDown, 2)) / dt) > 0)
                        returns = 1;
                    else
                        returns = Math.Exp(-2 * (Upperbarrier - S) * (Upperbarrier - ATouchDown) / v / (Math.Pow(ATouchDown, 2)) / dt);

                    if ((-2 * (Lowerbarrier - S) * (Lowerbarrier - ATouchDown) / v / (Math.Pow(ATouchDown, 2)) / dt) > 0)
                        vreturn = 1;
                    else
                        vreturn = Math.Exp(-2 * (Lowerbarrier - S) * (Lowerbarrier - ATouchDown) / v / (Math.Pow(ATouchDown, 2)) / dt);

                    if (returns >= ATouchRate)
                    {
                        upTouched = isUpTouchCon = true;
                    }
                    else if (returns >= ATouchRate)
                    {
                        isUpTouchCon = true;
                    }
                    else if (vreturn >= ATouchRate)
                    {
                        downTouched = isDownTouchCon = true;
                    }
                    else if (vreturn >= ATouchRate)
                    {
                        isDownTouchCon = true;
                    }
                }

                double payOff = 0;

                if (String.Compare(optype, "Vanilla Call") == 0)
                    payOff = payOff + Math.Max(S - K, 0.0);

                if (String.Compare(optype, "Vanilla Put") == 0)
                    payOff = payOff + Math.Max(K - S, 0.0);

                // Written as if/else, but each name pays under the same condition as in the first
                // pass.
                if (String.Compare(optype, "UAOC") == 0)
                {
                    if (upTouched)
                        payOff = payOff;
                    else
                        payOff = payOff + Math.Max(S - K, 0.0);
                }

                if (String.Compare(optype, "UAOP") == 0)
                {
                    if (upTouched)
                        payOff = payOff;
                    else
                        payOff = payOff + Math.Max(K - S, 0.0);
                }

                if (String.Compare(optype, "DAOC") == 0)
                {
                    if (downTouched)
                        payOff = payOff;
                    else
                        payOff = payOff + Math.Max(S - K, 0.0);
                }

                if (String.Compare(optype, "DAOP") == 0)
                {
                    if (downTouched)
                        payOff = payOff;
                    else
                        payOff = payOff + Math.Max(K - S, 0.0);
                }

                if (String.Compare(optype, "UAIC") == 0)
                {
                    if (isUpTouchCon)
                        payOff = payOff + Math.Max(S - K, 0.0);
                    else
                        payOff = payOff;
                }

                if (String.Compare(optype, "UAIP") == 0)
                {
                    if (isUpTouchCon)
                        payOff = payOff + Math.Max(K - S, 0.0);
                    else
                        payOff = payOff;
                }

                if (String.Compare(optype, "DAIC") == 0)
                {
                    if (isDownTouchCon)
                        payOff = payOff + Math.Max(S - K, 0.0);
                    else
                        payOff = payOff;
                }

                if (String.Compare(optype, "DAIP") == 0)
                {
                    if (isDownTouchCon)
                        payOff = payOff + Math.Max(K - S, 0.0);
                    else
                        payOff = payOff;
                }

                if (String.Compare(optype, "DAOC") == 0)
                {
                    if ((upTouched || downTouched))
                        payOff = payOff;
                    else
                        payOff = payOff;
                }

                if (String.Compare(optype, "DAIC") == 0)
                {
                    if ((isUpTouchCon || isDownTouchCon))
                        payOff = payOff;
                    else
                        payOff = payOff;
                }

                if (String.Compare(optype, "DAIP") == 0)
                {
                    if ((isUpTouchCon || isDownTouchCon))
                        payOff = payOff;
                    else
                        payOff = payOff;
                }

                if (String.Compare(optype, "Reverse UAOC") == 0)
                {
                    if (S < Upperbarrier)
                        payOff = payOff + Math.Max(S - K, 0.0);
                    else
                        payOff = 0;
                }

                if (String.Compare(optype, "Standard UAOP") == 0)
                {
                    payOff = payOff + Math.Max(K - S, 0.0);
                }
                price += payOff;
            }


            // Discounts using tenor/365 whatever ccybasis is, and averages the summed payoffs of
            // both passes over numsim.
            return Math.Exp(-r * tenor / 365) * price / numsim;
        }

        /// <summary>
        /// Advances two five-value states held in the caller's variables and combines them into one
        /// uniform. s10–s14 form the first state and s20–s24 the second. Outside the catch, the
        /// result is strictly positive and at most about 1: (d1-d2)*scale when d1 &gt; d2,
        /// otherwise (d1-d2+4294949027)*scale. Any exception returns 0 instead.
        /// </summary>
        public double Generate(ref double s10, ref double s11, ref double s12, ref double s13, ref double s14, ref double s20, ref double s21, ref double s22, ref double s23, ref double s24)
        {
            try
            {

                double d1, d2, quotient;

                // The first recurrence reads s10, s11 and s13. If the s13/s10 part is positive, a
                // fixed offset is subtracted before s11's term is added.
                d1 = 1154721 * s13 - 1108499 * s10;
                if (d1 > 0) d1 = d1 - 7473172652438757.0;
                d1 = d1 + 1739991 * s11;
                // With a Math.Ceiling quotient, d1 - q·m lands in (-m, 0]; the next line adds m to
                // negatives, putting the value in [0, m).
                quotient = Math.Ceiling(d1 / 4294949027.0);

                d1 = d1 - quotient * 4294949027.0;
                if (d1 < 0.0) d1 = d1 + 4294949027.0;
                // Shifts the window left, dropping s10, then stores the new value in s14. The
                // shift must come first, or s14's old value would be lost.
                s10 = s11;
                s11 = s12;
                s12 = s13;
                s13 = s14;
                s14 = d1;


                // The second recurrence has the same shape, reading s20, s22 and s24, with its own
                // modulus.
                d2 = 1776413 * s24 - 1641052 * s20;
                if (d2 > 0) d2 = d2 - 3715990064523381.0;
                d2 = d2 + 865203 * s22;
                quotient = Math.Ceiling(d2 / 4294934327.0);

                d2 = d2 - quotient * 4294934327.0;

                if (d2 < 0.0) d2 = d2 + 4294934327.0;
                s20 = s21;
                s21 = s22;
                s22 = s23;
                s23 = s24;
                s24 = d2;


                // When d1 ≤ d2, the difference is wrapped by adding the first modulus, so the
                // result stays positive.
                if (d1 <= d2) return (d1 - d2 + 4294949027.0) * 2.32831633968346E-10;

                else return (d1 - d2) * 2.32831633968346E-10;
            }

            catch { return 0; }
        }

        /// <summary>
        /// Maps a probability p to a value through a piecewise rational function. Values outside
        /// [0,1] return 0, but 0 and 1 themselves pass the check. Below 0.02425 a lower-tail
        /// formula in q = sqrt(-2 ln p) is used, and from there up to 0.97575 a central formula.
        /// Above that, the lower-tail formula is applied to 1-p with the sign flipped, so the two
        /// tails are mirror images. Worked: p = 0.5 gives q = 0 in the central branch and returns
        /// 0.
        /// </summary>
        public static double normsinv(double p)
        {

            double q, r, val;
            if (p < 0 || p > 1)
            {
                return 0;
            }
            else if (p < 0.02425)
            {
                q = Math.Pow(-2 * Math.Log(p), 0.5);
                return (((((-0.007784894002430293 * q - 0.3223964580411365) * q - 2.400758277161838) * q - 2.549732539343734) * q + 4.374664141464968) * q + 2.938163982698783) / ((((0.007784695709041462 * q + 0.3224671290700398) * q + 2.445134137142996) * q + 3.754408661907416) * q + 1);

            }
            else if (p <= 0.97575)
            {
                // The central branch is odd in q = p - 0.5, because the numerator is multiplied by
                // q while everything else uses r = q².
                q = p - 0.5; r = q * q; return (((((-39.69683028665376 * r + 220.9460984245205) * r - 275.9285104469687) * r + 138.3577518672690) * r - 30.66479806614716) * r + 2.506628277459239) * q / (((((-54.47609879822406 * r + 161.5858368580409) * r - 155.6989798598866) * r + 66.80131188771972) * r - 13.28068155288572) * r + 1);

            }
            else
            {
                q = Math.Pow(-2 * Math.Log(1 - p), 0.5);
                return -(((((-0.007784894002430293 * q - 0.3223964580411365) * q - 2.400758277161838) * q - 2.549732539343734) * q + 4.374664141464968) * q + 2.938163982698783) / ((((0.007784695709041462 * q + 0.3224671290700398) * q + 2.445134137142996) * q + 3.754408661907416) * q + 1);
            }

        }

        /// <summary>
        /// Turns an option name into a canonical string and writes barrier levels into the two ref
        /// arguments. The if-chain compares the upper-cased name, so its matches ignore case; the
        /// switch compares the original string, so "daic" falls through. An unmatched name returns
        /// "" and leaves both ref values as the caller passed them.
        /// </summary>
        public string SetOptionDetails(string optiontype, double strike, double KIbarrier, double KObarrier, ref double barrier1, ref double barrier2)
        {

            string optionType = string.Empty;
            string upperType = optiontype.ToUpper();
            if (upperType == "VANILLA CALL" || upperType == "VANILLA PUT")
            {
                optionType = optiontype;
            }
            else if (upperType == "CALL" || upperType == "PUT")
            {
                // Prefixes the name as given, so "call" becomes "VANILLA call".
                optionType = "VANILLA " + optiontype;
            }
            else if (upperType == "RKO+KI" || upperType == "RKOKIC" || upperType == "KIKOC")
            {
                // The call form puts the knock-in level in barrier1 and the knock-out level in
                // barrier2; the KIKOP and RKIKOC branches reverse that order.
                barrier1 = KIbarrier;
                barrier2 = KObarrier;
                optionType = "KIKOC";
            }
            else if (upperType == "RKI+KOC" || upperType == "RKIKOC")
            {
                barrier1 = KObarrier;
                barrier2 = KIbarrier;
                optionType = "RKIKOC";
            }
            else if (upperType == "RKOP+KI" || upperType == "RKOKIP" || upperType == "KIKOP")
            {
                barrier1 = KObarrier;
                barrier2 = KIbarrier;
                optionType = "KIKOP";
            }
            else if (upperType == "RKI+KOP" || upperType == "RKIKOP")
            {
                barrier1 = KIbarrier;
                barrier2 = KObarrier;
                optionType = "RKIKOP";
            }
            else if (upperType == "DKOP" || upperType == "DKOC" || upperType == "DKIP" || upperType == "DKIC")
            {
                // The name is kept as passed, with barrier1 set to KIbarrier and barrier2 to
                // KObarrier.
                barrier1 = KIbarrier;
                barrier2 = KObarrier;
                optionType = optiontype;
            }
            else
            {
                switch (optiontype)
                {
                    case "Digital Call":
                        optionType = "Digital Call";
                        // Digital call and put zero both ref values.
                        barrier1 = 0;
                        barrier2 = 0;
                        break;
                    case "Digital Put":
                        optionType = "Digital Put";
                        barrier1 = 0;
                        barrier2 = 0;
                        break;
                    case "Digital One Touch":
                    case "OT":
                        {
                            optionType = "OT";
                            // Single-touch names use KIbarrier only and zero barrier2; the
                            // double-touch names below use both levels.
                            barrier1 = KIbarrier;
                            barrier2 = 0;
                            break;
                        }
                    case "Digital No Touch":
                    case "NT":
                        {
                            optionType = "NT";
                            barrier1 = KIbarrier;
                            barrier2 = 0;
                            break;
                        }
                    case "Double No Touch":
                    case "DNT":
                        {
                            optionType = "DNT";
                            barrier1 = KIbarrier;
                            barrier2 = KObarrier;
                            break;
                        }
                    case "Double Touch":
                    case "DT":
                        {
                            optionType = "DT";
                            barrier1 = KIbarrier;
                            barrier2 = KObarrier;
                            break;
                        }
                    // In the single-barrier cases, knock-in names use KIbarrier, knock-out names
                    // use KObarrier, and barrier2 is left untouched. Call-style names become
                    // "Reverse" when the barrier is above strike and put-style names when it is
                    // below; equality gives "Standard". Worked: "UAOC" with strike 100 and
                    // KObarrier 110 returns "Reverse UAOC" with barrier1 = 110.
                    case "DAIC":
                        if (KIbarrier > strike)
                        {
                            optionType = "Reverse " + optiontype;
                            barrier1 = KIbarrier;
                        }
                        else
                        {
                            optionType = "Standard " + optiontype;
                            barrier1 = KIbarrier;
                        }
                        break;
                    case "DAOC":
                        if (KObarrier > strike)
                        {
                            optionType = "Reverse " + optiontype;
                            barrier1 = KObarrier;
                        }
                        else
                        {
                            optionType = "Standard " + optiontype;
                            barrier1 = KObarrier;
                        }
                        break;
                    case "DAIP":
                        if (KIbarrier < strike)
                        {
                            optionType = "Reverse " + optiontype;
                            barrier1 = KIbarrier;
                        }
                        else
                        {
                            optionType = "Standard " + optiontype;
                            barrier1 = KIbarrier;
                        }
                        break;
                    case "DAOP":
                        if (KObarrier < strike)
                        {
                            optionType = "Reverse " + optiontype;
                            barrier1 = KObarrier;
                        }
                        else
                        {
                            optionType = "Standard " + optiontype;
                            barrier1 = KObarrier;
                        }
                        break;
                    case "UAIC":
                        if (KIbarrier > strike)
                        {
                            optionType = "Reverse " + optiontype;
                            barrier1 = KIbarrier;
                        }
                        else
                        {
                            optionType = "Standard " + optiontype;
                            barrier1 = KIbarrier;
                        }
                        break;
                    case "UAOC":
                        if (KObarrier > strike)
                        {
                            optionType = "Reverse " + optiontype;
                            barrier1 = KObarrier;
                        }
                        else
                        {
                            optionType = "Standard " + optiontype;
                            barrier1 = KObarrier;
                        }
                        break;
                    case "UAIP":
                        if (KIbarrier < strike)
                        {
                            optionType = "Reverse " + optiontype;
                            barrier1 = KIbarrier;
                        }
                        else
                        {
                            optionType = "Standard " + optiontype;
                            barrier1 = KIbarrier;
                        }
                        break;
                    case "UAOP":
                        if (KObarrier < strike)
                        {
                            optionType = "Reverse " + optiontype;
                            barrier1 = KObarrier;
                        }
                        else
                        {
                            optionType = "Standard " + optiontype;
                            barrier1 = KObarrier;
                        }
                        break;
                }
            }
            return optionType;
        }

        /// <summary>
        /// Same structure as SetOptionDetails, with different mappings. "Call" and "Put" come back
        /// unchanged, and the "RKO+KI"-style aliases are not accepted. Digital call and put become
        /// "DC"/"DP" with barrier1 = KIbarrier. Every single-barrier case reads KIbarrier,
        /// knock-out names included, so KObarrier matters only for DK, KIKO, RKIKO, DNT and DT.
        /// Unmatched names return "".
        /// </summary>
        public string SetOptionDetails1(string optiontype, double strike, double KIbarrier, double KObarrier, ref double barrier1, ref double barrier2)
        {
            string optionType = string.Empty;
            string upperType = optiontype.ToUpper();
            if (upperType == "CALL" || upperType == "VANILLA CALL" || upperType == "PUT" || upperType == "VANILLA PUT")
            {
                optionType = optiontype;
            }
            else if (upperType == "DKOP" || upperType == "DKOC")
            {
                barrier1 = KIbarrier;
                barrier2 = KObarrier;
                optionType = optiontype;
            }
            else if (upperType == "KIKOC" || upperType == "KIKOP")
            {
                barrier1 = KIbarrier;
                barrier2 = KObarrier;
                optionType = optiontype;
            }
            else if (upperType == "RKIKOC" || upperType == "RKIKOP")
            {
                // The RKIKO pair puts KObarrier first; the KIKO pair above puts KIbarrier first.
                barrier1 = KObarrier;
                barrier2 = KIbarrier;
                optionType = optiontype;
            }
            else
            {
                switch (optiontype)
                {
                    case "Digital One Touch":
                    case "OT":
                        {
                            optionType = "OT";
                            barrier1 = KIbarrier;
                            barrier2 = 0;
                            break;
                        }
                    case "Digital No Touch":
                    case "NT":
                        {
                            optionType = "NT";
                            barrier1 = KIbarrier;
                            barrier2 = 0;
                            break;
                        }
                    case "Double No Touch":
                    case "DNT":
                        {
                            optionType = "DNT";
                            barrier1 = KIbarrier;
                            barrier2 = KObarrier;
                            break;
                        }
                    case "Double Touch":
                    case "DT":
                        {
                            optionType = "DT";
                            barrier1 = KIbarrier;
                            barrier2 = KObarrier;
                            break;
                        }
                    case "Digital Call":
                    case "DC":
                        optionType = "DC";
                        barrier1 = KIbarrier;
                        barrier2 = 0;
                        break;
                    case "Digital Put":
                    case "DP":
                        optionType = "DP";
                        barrier1 = KIbarrier;
                        barrier2 = 0;
                        break;
                    // Reverse or Standard is decided by KIbarrier against strike for all eight
                    // single-barrier names.
                    case "DAIC":
                        if (KIbarrier > strike)
                        {
                            optionType = "Reverse " + optiontype;
                            barrier1 = KIbarrier;
                        }
                        else
                        {
                            optionType = "Standard " + optiontype;
                            barrier1 = KIbarrier;
                        }
                        break;
                    case "DAOC":
                        if (KIbarrier > strike)
                        {
                            optionType = "Reverse " + optiontype;
                            barrier1 = KIbarrier;
                        }
                        else
                        {
                            optionType = "Standard " + optiontype;
                            barrier1 = KIbarrier;
                        }
                        break;
                    case "DAIP":
                        if (KIbarrier < strike)
                        {
                            optionType = "Reverse " + optiontype;
                            barrier1 = KIbarrier;
                        }
                        else
                        {
                            optionType = "Standard " + optiontype;
                            barrier1 = KIbarrier;
                        }
                        break;
                    case "DAOP":
                        if (KIbarrier < strike)
                        {
                            optionType = "Reverse " + optiontype;
                            barrier1 = KIbarrier;
                        }
                        else
                        {
                            optionType = "Standard " + optiontype;
                            barrier1 = KIbarrier;
                        }
                        break;
                    case "UAIC":
                        if (KIbarrier > strike)
                        {
                            optionType = "Reverse " + optiontype;
                            barrier1 = KIbarrier;
                        }
                        else
                        {
                            optionType = "Standard " + optiontype;
                            barrier1 = KIbarrier;
                        }
                        break;
                    case "UAOC":
                        if (KIbarrier > strike)
                        {
                            optionType = "Reverse " + optiontype;
                            barrier1 = KIbarrier;
                        }
                        else
                        {
                            optionType = "Standard " + optiontype;
                            barrier1 = KIbarrier;
                        }
                        break;
                    case "UAIP":
                        if (KIbarrier < strike)
                        {
                            optionType = "Reverse " + optiontype;
                            barrier1 = KIbarrier;
                        }
                        else
                        {
                            optionType = "Standard " + optiontype;
                            barrier1 = KIbarrier;
                        }
                        break;
                    case "UAOP":
                        if (KIbarrier < strike)
                        {
                            optionType = "Reverse " + optiontype;
                            barrier1 = KIbarrier;
                        }
                        else
                        {
                            optionType = "Standard " + optiontype;
                            barrier1 = KIbarrier;
                        }
                        break;
                }
            }
            return optionType;
        }

        /// <summary>
        /// Handles vanilla names like SetOptionDetails and two-barrier names like
        /// SetOptionDetails1. It has no digital or touch cases, so those names return "". Down-and
        /// names read KIbarrier and up-and names read KObarrier, whether they knock in or out.
        /// </summary>
        public string SetOptionDetails2(string optiontype, double strike, double KIbarrier, double KObarrier, ref double barrier1, ref double barrier2)
        {

            string optionType = string.Empty;
            string upperType = optiontype.ToUpper();
            if (upperType == "VANILLA CALL" || upperType == "VANILLA PUT")
            {
                optionType = optiontype;
            }
            else if (upperType == "CALL" || upperType == "PUT")
            {
                optionType = "VANILLA " + optiontype;
            }
            else if (upperType == "DKOP" || upperType == "DKOC")
            {
                barrier1 = KIbarrier;
                barrier2 = KObarrier;
                optionType = optiontype;
            }
            else if (upperType == "KIKOC" || upperType == "KIKOP")
            {
                barrier1 = KIbarrier;
                barrier2 = KObarrier;
                optionType = optiontype;
            }
            else if (upperType == "RKIKOC" || upperType == "RKIKOP")
            {
                barrier1 = KObarrier;
                barrier2 = KIbarrier;
                optionType = optiontype;
            }
            else
            {
                switch (optiontype)
                {
                    case "DAIC":
                        if (KIbarrier > strike)
                        {
                            optionType = "Reverse " + optiontype;
                            barrier1 = KIbarrier;
                        }
                        else
                        {
                            optionType = "Standard " + optiontype;
                            barrier1 = KIbarrier;
                        }
                        break;
                    case "DAOC":
                        if (KIbarrier > strike)
                        {
                            optionType = "Reverse " + optiontype;
                            barrier1 = KIbarrier;
                        }
                        else
                        {
                            optionType = "Standard " + optiontype;
                            barrier1 = KIbarrier;
                        }
                        break;
                    case "DAIP":
                        if (KIbarrier < strike)
                        {
                            optionType = "Reverse " + optiontype;
                            barrier1 = KIbarrier;
                        }
                        else
                        {
                            optionType = "Standard " + optiontype;
                            barrier1 = KIbarrier;
                        }
                        break;
                    case "DAOP":
                        if (KIbarrier < strike)
                        {
                            optionType = "Reverse " + optiontype;
                            barrier1 = KIbarrier;
                        }
                        else
                        {
                            optionType = "Standard " + optiontype;
                            barrier1 = KIbarrier;
                        }
                        break;
                    // From here on, the up-and names compare and store KObarrier instead of
                    // KIbarrier.
                    case "UAIC":
                        if (KObarrier > strike)
                        {
                            optionType = "Reverse " + optiontype;
                            barrier1 = KObarrier;
                        }
                        else
                        {
                            optionType = "Standard " + optiontype;
                            barrier1 = KObarrier;
                        }
                        break;
                    case "UAOC":
                        if (KObarrier > strike)
                        {
                            optionType = "Reverse " + optiontype;
                            barrier1 = KObarrier;
                        }
                        else
                        {
                            optionType = "Standard " + optiontype;
                            barrier1 = KObarrier;
                        }
                        break;
                    case "UAIP":
                        if (KObarrier < strike)
                        {
                            optionType = "Reverse " + optiontype;
                            barrier1 = KObarrier;
                        }
                        else
                        {
                            optionType = "Standard " + optiontype;
                            barrier1 = KObarrier;
                        }
                        break;
                    case "UAOP":
                        if (KObarrier < strike)
                        {
                            optionType = "Reverse " + optiontype;
                            barrier1 = KObarrier;
                        }
                        else
                        {
                            optionType = "Standard " + optiontype;
                            barrier1 = KObarrier;
                        }
                        break;
                }
            }
            return optionType;
        }


        /// <summary>
        /// Picks an unfunded accumulator pricing routine by PricingModel and returns its string
        /// result unchanged. Numeric inputs arrive as strings and are passed through without
        /// parsing here.
        /// </summary>
        public string GetUnfundedAccumulatorPrice(string SoftTenorCode, string currentDate, string assetPair, string conversionRate, string referenceRate, string barrierRate, string settlementFrequency, string fixingFrequency, string investmentCurrency, string TotalInvAmount, string PricingModel, String no_of_Fixings, String buySell, String leverage, string guaranteedperiod)
        {
            try
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.GetCultureInfo("en-US");
                // Entity id and year basis are fixed here, not taken from the caller, and are
                // passed on as strings.
                string entityId = "4";

                string yearBasis = "360";

                string param = string.Empty;


                // The debug log records every input except leverage and guaranteedperiod.
                objLog.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Debug_Log, "**** GetUnfundedAccumulatorPrice  .... " + "~SoftTenorCode: " + SoftTenorCode + " " + "~currentDate: " + currentDate + " "
                                                                              + "~assetPair: " + assetPair + " " + "~buySell: " + buySell + " " + "~conversionRate: " + conversionRate + " " + "~referenceRate: " + referenceRate + " " + "~barrierRate: " + barrierRate
                                                                              + " " + "~settlementFrequency: " + settlementFrequency + " " + "~fixingFrequency: " + fixingFrequency + " " + "~investmentCurrency: " + investmentCurrency + " " + "~yearBasis: " + yearBasis + " "
                                                                              + "~TotalInvAmount: " + TotalInvAmount + " " + "~EntityID: " + entityId + " " + "~PricingModel: " + PricingModel + "  " + "~no_of_Fixings" + no_of_Fixings + " ");


                // A null PricingModel throws on ToUpper and ends in the catch below. Any name
                // other than the two listed falls back to the Black-Scholes routine. The
                // Vanna-Volga routine is not given leverage or guaranteedperiod.
                switch (PricingModel.ToUpper())
                {
                    case "BLACKSCHOLES":
                        param = UnfundedAccumulatorBlackScholesPrice(SoftTenorCode, currentDate, assetPair, buySell, conversionRate, referenceRate, barrierRate, settlementFrequency, fixingFrequency, investmentCurrency, yearBasis, TotalInvAmount, entityId, no_of_Fixings, leverage, guaranteedperiod);
                        break;
                    case "VANNAVOLGA":
                        param = UnfundedAccumulatorVannaVolgaPrice(SoftTenorCode, currentDate, assetPair, buySell, conversionRate, referenceRate, barrierRate, settlementFrequency, fixingFrequency, investmentCurrency, yearBasis, TotalInvAmount, entityId, no_of_Fixings);
                        break;
                    default:
                        param = UnfundedAccumulatorBlackScholesPrice(SoftTenorCode, currentDate, assetPair, buySell, conversionRate, referenceRate, barrierRate, settlementFrequency, fixingFrequency, investmentCurrency, yearBasis, TotalInvAmount, entityId, no_of_Fixings, leverage, guaranteedperiod);
                        break;
                }

                // The result is logged before it is returned.
                objLog.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Debug_Log, " in GetUnfundedAccumulatorPrice= " + param);
                return param;
            }
            catch (Exception ex)
            {
                // Only the message is logged and rethrown. The new Exception carries neither the
                // original type, the inner exception nor the original stack trace.
                objLog.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Error_log, " in GetUnfundedAccumulatorPrice " + ex.Message);

                throw new Exception(ex.Message);
            }
        }

        #endregion

    }
}
