/*
 * Finds the barrier or strike level at which a barrier, touch or digital option prices to a given
 * premium. It prices repeatedly through BlackScholesWithBarrier or through the local digital
 * formulas, moving one level until the price matches. Two search styles appear: bisection inside a
 * fixed bracket, and finite-difference Newton steps whose size is capped at a fraction of spot.
 * DigitalBSBackSolve routes a product code to one solver, then bumps spot and volatility around
 * the result to fill delta and vega. Most methods replace the shared BSB field with a new engine
 * built from the stored logger before pricing.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Com;
using PelroRio.DataContracts.Maths;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.DataContracts.VolQuery;
using ProcessStatus = PelroRio.DataContracts.Maths.ProcessStatus;
using PelroRio.Services.Maths.Class;

namespace PelroRio.Services.Maths.Class
{
    /// <summary>
    /// Holds only the logger and the most recently created pricing engine. No search result is
    /// stored, so each solver call starts from its own initial guess.
    /// </summary>
    internal class BackSolveForBarrier
    {
        /// <summary>
        /// Each method that prices through this field first assigns a new BlackScholesWithBarrier
        /// to it. Because it is an instance field, two calls running at once on the same object
        /// write to the same slot. CalculateBSPricing, the one-touch/no-touch solvers and the
        /// double-barrier lower/upper solvers declare a local of the same name instead.
        /// </summary>
        private BlackScholesWithBarrier BSB = null;
        /// <summary>
        /// Passed into every engine, DBProvider and BarrierAdditionalFunction created here. It is
        /// written to directly only by CalculateBSPricing, when pricing fails.
        /// </summary>
        private Logger oLogger;
        /// <summary>
        /// Only stores the logger. BSB stays null until a method assigns it, so no call order is
        /// needed beyond construction. Any exception raised here reaches the caller wrapped in
        /// PelroRioServiceException.
        /// </summary>
        public BackSolveForBarrier(Logger oLog)
        {
            try
            {
                oLogger = oLog;
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }

        /// <summary>
        /// Bisects for the lower barrier in [0, S0] with the other barrier U fixed, pricing each
        /// candidate with BSB.DKICin. Inputs arrive in percent: IR2 becomes r, IR1 becomes q and
        /// Vol becomes v, each divided by 100. The target is PercPremium percent of S0, so S0 =
        /// 1.25 and PercPremium = 2 give a target of 0.025.
        /// </summary>
        public double BackSolve_Lower_Barrier_DKIC(double S0, double X, double IR1, double IR2, double Vol, double T, double T_fwd, double U, double PercPremium)
        {
            BSB = new BlackScholesWithBarrier(oLogger);
            double r = IR2 / 100;
            double q = IR1 / 100;
            double v = Vol / 100;
            double premium = (PercPremium * S0) / 100;

            double L, H, M1;
            // A range of 1.0 makes the bracket run from S0 × (1 − 1) = 0 up to S0, so the
            // candidate barrier can never rise above spot. A smaller value would raise the floor.
            double MaxSpotSearchRange = 1.0;
            int Count = 0;
            L = S0 * (1d - MaxSpotSearchRange);
            H = S0;
            // The first candidate is the bracket midpoint, S0 / 2 for the full range.
            M1 = (L + H) / 2;
            double PremiumCalculated, tolerance;
            tolerance = 0.0000001;
            do
            {
                Count++;
                // The candidate goes in as the last argument, after U. The rates and volatility
                // passed are the scaled values, not the percent inputs.
                PremiumCalculated = BSB.DKICin(S0, X, r, q, v, T, T_fwd, U, M1);
                // A price below target raises the floor, which moves the next candidate up. That
                // direction finds the target only if the DKICin price grows as the lower barrier
                // rises. The bracket end points themselves are never priced.
                if (PremiumCalculated < premium)
                {
                    L = (L + H) / 2;
                }
                else
                {
                    H = (L + H) / 2;
                }

                // Recomputed after the bracket update, so the value returned is the midpoint of
                // the newest bracket, not the candidate whose price was last compared. The loop
                // stops after 51 evaluations (Count runs 1 to 51) or once |price − target| /
                // target falls below 1e-7. A zero target makes that ratio infinite, which runs all
                // 51 passes, or NaN, which ends the loop at once.
                M1 = (L + H) / 2;
            }
            while ((Count <= 50) && (System.Math.Abs(PremiumCalculated - premium) / premium >= tolerance));

            // After 51 halvings the bracket is S0 / 2^51 wide. If no barrier in [0, S0] reaches
            // the target, the result collapses toward one end of that range rather than failing.
            return M1;
        }



        /// <summary>
        /// Same bisection on [0, S0] as the DKIC lower-barrier search, with identical percent
        /// scaling and stopping rule. Each candidate is priced with BSB.DKIPin, again passed last
        /// after U.
        /// </summary>
        public double BackSolve_Lower_Barrier_DKIP(double S0, double X, double IR1, double IR2, double Vol, double T, double T_fwd, double U, double PercPremium)
        {
            BSB = new BlackScholesWithBarrier(oLogger);
            double r = IR2 / 100;
            double q = IR1 / 100;
            double v = Vol / 100;
            double premium = (PercPremium * S0) / 100;

            double L, H, M1;
            double MaxSpotSearchRange = 1.0;
            int Count = 0;
            L = S0 * (1d - MaxSpotSearchRange);
            H = S0;
            M1 = (L + H) / 2;
            double PremiumCalculated, tolerance;
            tolerance = 0.0000001;
            do
            {
                Count++;
                PremiumCalculated = BSB.DKIPin(S0, X, r, q, v, T, T_fwd, U, M1);
                // Search direction matches the DKIC lower-barrier case: a low price pushes the
                // candidate up.
                if (PremiumCalculated < premium)
                {
                    L = (L + H) / 2;
                }
                else
                {
                    H = (L + H) / 2;
                }

                // With S0 = 1.0 the candidates run 0.5, then 0.75 if the price was low or 0.25 if
                // it was high, each step halving the gap.
                M1 = (L + H) / 2;
            }
            while ((Count <= 50) && (System.Math.Abs(PremiumCalculated - premium) / premium >= tolerance));

            return M1;
        }

        /// <summary>
        /// Bisects for the upper barrier in [S0, 2·S0] while the lower barrier L stays fixed,
        /// pricing with BSB.DKOPin. Because the parameter named L is the fixed barrier, the bracket
        /// floor is held in L1 instead.
        /// </summary>
        public double BackSolve_Upper_Barrier_DKOP(double S0, double X, double IR1, double IR2, double Vol, double T, double T_Fwd, double L, double PercPremium)
        {
            BSB = new BlackScholesWithBarrier(oLogger);
            double r = IR2 / 100;
            double q = IR1 / 100;
            double v = Vol / 100;
            double premium = (PercPremium * S0) / 100;

            double L1, H, M1;
            double MaxSpotSearchRange = 1.0;
            int Count = 0;
            L1 = S0;
            // A range of 1.0 puts the ceiling at twice spot. For example, S0 = 1.10 gives the
            // bracket [1.10, 2.20] and a first candidate of 1.65.
            H = S0 * (1d + MaxSpotSearchRange);
            M1 = (L1 + H) / 2;
            double PremiumCalculated, tolerance;
            tolerance = 0.0000001;
            do
            {
                Count++;
                // The argument order is upper barrier then lower barrier, as in the DKICin call,
                // so the candidate comes before the fixed L here.
                PremiumCalculated = BSB.DKOPin(S0, X, r, q, v, T, T_Fwd, M1, L);
                // A low price raises the floor, moving the candidate further above spot. This
                // assumes the DKOPin price rises with the upper barrier.
                if (PremiumCalculated < premium)
                {
                    L1 = (L1 + H) / 2;
                }
                else
                {
                    H = (L1 + H) / 2;
                }

                M1 = (L1 + H) / 2;
            }
            while ((Count <= 50) && (System.Math.Abs(PremiumCalculated - premium) / premium >= tolerance));

            return M1;
        }
        /// <summary>
        /// Bisects for the lower barrier in [0, S0] with upper barrier U fixed, pricing through
        /// BSB.DKOCin. It uses the same percent scaling and 51-pass limit as the other bisections.
        /// </summary>
        public double BackSolve_Lower_Barrier_DKOP(double S0, double X, double IR1, double IR2, double Vol, double T, double T_Fwd, double U, double PercPremium)
        {
            BSB = new BlackScholesWithBarrier(oLogger);
            double r = IR2 / 100;
            double q = IR1 / 100;
            double v = Vol / 100;
            double premium = (PercPremium * S0) / 100;

            double L, H, M1;
            double MaxSpotSearchRange = 1.0;
            int Count = 0;
            L = S0 * (1d - MaxSpotSearchRange);
            H = S0;
            M1 = (L + H) / 2;
            double PremiumCalculated, tolerance;
            tolerance = 0.0000001;
            do
            {
                Count++;
                // DKOCin takes T_Fwd last, after the upper barrier U and the candidate lower
                // barrier. In the DKICin and DKIPin calls it comes before the barriers.
                PremiumCalculated = BSB.DKOCin(S0, X, r, q, v, T, U, M1, T_Fwd);
                // The bracket moves the other way from the DKIC and DKIP lower searches: a price
                // below target lowers the ceiling, so the candidate falls. This presumes the
                // DKOCin price rises as the lower barrier drops.
                if (PremiumCalculated < premium)
                {
                    H = (L + H) / 2;
                }
                else
                {
                    L = (L + H) / 2;
                }

                M1 = (L + H) / 2;
            }
            while ((Count <= 50) && (System.Math.Abs(PremiumCalculated - premium) / premium >= tolerance));

            return M1;
        }
        /// <summary>
        /// Bisects for the upper barrier in [S0, 2·S0] with lower barrier L fixed. It prices with
        /// BSB.DKICin, with the candidate in the upper-barrier slot before L.
        /// </summary>
        public double BackSolve_Upper_Barrier_DKIC(double S0, double X, double IR1, double IR2, double Vol, double T, double T_Fwd, double L, double PercPremium)
        {
            BSB = new BlackScholesWithBarrier(oLogger);
            double r = IR2 / 100;
            double q = IR1 / 100;
            double v = Vol / 100;
            double premium = (PercPremium * S0) / 100;

            double L1, H, M1;
            double MaxSpotSearchRange = 1.0;
            int Count = 0;
            L1 = S0;
            H = S0 * (1d + MaxSpotSearchRange);
            M1 = (L1 + H) / 2;
            double PremiumCalculated, tolerance;
            tolerance = 0.0000001;
            do
            {
                Count++;
                PremiumCalculated = BSB.DKICin(S0, X, r, q, v, T, T_Fwd, M1, L);
                // A low price lowers the ceiling toward spot, the reverse of the DKOP upper
                // search. The method therefore expects the DKICin price to rise as the upper
                // barrier comes down.
                if (PremiumCalculated < premium)
                {
                    H = (L1 + H) / 2;
                }
                else
                {
                    L1 = (L1 + H) / 2;
                }

                M1 = (L1 + H) / 2;
            }
            while ((Count <= 50) && (System.Math.Abs(PremiumCalculated - premium) / premium >= tolerance));

            return M1;
        }

        /// <summary>
        /// Bisects for the upper barrier in [S0, 2·S0] against fixed lower barrier L using
        /// BSB.DKOCin. Its argument order puts the candidate upper barrier first, then L, then
        /// T_Fwd.
        /// </summary>
        public double BackSolve_Upper_Barrier_DKOC(double S0, double X, double IR1, double IR2, double Vol, double T, double T_Fwd, double L, double PercPremium)
        {
            BSB = new BlackScholesWithBarrier(oLogger);
            double r = IR2 / 100;
            double q = IR1 / 100;
            double v = Vol / 100;
            double premium = (PercPremium * S0) / 100;

            double L1, H, M1;
            double MaxSpotSearchRange = 1.0;
            int Count = 0;
            L1 = S0;
            H = S0 * (1d + MaxSpotSearchRange);
            M1 = (L1 + H) / 2;
            double PremiumCalculated, tolerance;
            tolerance = 0.0000001;
            do
            {
                Count++;
                PremiumCalculated = BSB.DKOCin(S0, X, r, q, v, T, M1, L, T_Fwd);
                // A low price raises the floor, pushing the candidate away from spot, the same
                // direction as the DKOP upper search.
                if (PremiumCalculated < premium)
                {
                    L1 = (L1 + H) / 2;
                }
                else
                {
                    H = (L1 + H) / 2;
                }

                M1 = (L1 + H) / 2;
            }
            while ((Count <= 50) && (System.Math.Abs(PremiumCalculated - premium) / premium >= tolerance));

            return M1;
        }

        /// <summary>
        /// Bisects for the lower barrier in [0, S0] with U fixed via BSB.DKOCin. Its pricing call,
        /// bracket direction and argument order are exactly those of BackSolve_Lower_Barrier_DKOP.
        /// </summary>
        public double BackSolve_Lower_Barrier_DKOC(double S0, double X, double IR1, double IR2, double Vol, double T, double T_Fwd, double U, double PercPremium)
        {
            BSB = new BlackScholesWithBarrier(oLogger);
            double r = IR2 / 100;
            double q = IR1 / 100;
            double v = Vol / 100;
            double premium = (PercPremium * S0) / 100;

            double L, H, M1;
            double MaxSpotSearchRange = 1.0;
            int Count = 0;
            L = S0 * (1d - MaxSpotSearchRange);
            H = S0;
            M1 = (L + H) / 2;
            double PremiumCalculated, tolerance;
            tolerance = 0.0000001;
            do
            {
                Count++;
                PremiumCalculated = BSB.DKOCin(S0, X, r, q, v, T, U, M1, T_Fwd);
                // A low price lowers the ceiling so the candidate drops. For example, with S0 =
                // 1.0, a first price below target at 0.5 makes the next candidate 0.25.
                if (PremiumCalculated < premium)
                {
                    H = (L + H) / 2;
                }
                else
                {
                    L = (L + H) / 2;
                }

                M1 = (L + H) / 2;
            }
            while ((Count <= 50) && (System.Math.Abs(PremiumCalculated - premium) / premium >= tolerance));

            return M1;
        }
        /// <summary>
        /// Bisects for the upper barrier in [S0, 2·S0] with lower barrier L fixed, pricing with
        /// BSB.DKIPin with the candidate in the upper slot.
        /// </summary>
        public double BackSolve_Upper_Barrier_DKIP(double S0, double X, double IR1, double IR2, double Vol, double T, double T_Fwd, double L, double PercPremium)
        {
            BSB = new BlackScholesWithBarrier(oLogger);
            double r = IR2 / 100;
            double q = IR1 / 100;
            double v = Vol / 100;
            double premium = (PercPremium * S0) / 100;

            double L1, H, M1;
            double MaxSpotSearchRange = 1.0;
            int Count = 0;
            L1 = S0;
            H = S0 * (1d + MaxSpotSearchRange);
            M1 = (L1 + H) / 2;
            double PremiumCalculated, tolerance;
            tolerance = 0.0000001;
            do
            {
                Count++;
                PremiumCalculated = BSB.DKIPin(S0, X, r, q, v, T, T_Fwd, M1, L);
                // A low price lowers the ceiling, the same direction as the DKIC upper search.
                // With S0 = 1.0 the candidates go 1.5, then 1.25.
                if (PremiumCalculated < premium)
                {
                    H = (L1 + H) / 2;
                }
                else
                {
                    L1 = (L1 + H) / 2;
                }

                M1 = (L1 + H) / 2;
            }
            while ((Count <= 50) && (System.Math.Abs(PremiumCalculated - premium) / premium >= tolerance));

            return M1;
        }

        /// <summary>
        /// Bisects for a barrier between S/100 and 100·S by pricing option type "UAIC" through
        /// CalculateBSPremium. Unlike the BackSolve_ methods, rates and volatility are passed
        /// exactly as received, IR2 before IR1, with no division by 100. Only the premium is
        /// converted from percent of spot.
        /// </summary>
        public double Backsolve_UpperBarrier_UAIC(double S, double X, double IR1, double IR2, double Vol, double T, double T_Fwd, double premium)
        {
            BSB = new BlackScholesWithBarrier(oLogger);
            double L, U, M, PC, PU, tol = 0.0000001;

            L = S * 0.01;
            U = S * 100;
            PC = BSB.CalculateBSPremium("UAIC", S, IR2, IR1, X, T, T_Fwd, Vol, U, 0, U, "", 1);
            PU = BSB.CalculateBSPremium("UAIC", S, IR2, IR1, X, T, T_Fwd, Vol, L, 0, L, "", 1);
            // Assume that the barrier is impossible to be smaller than 1/100 of Spot or larger than 100*of Spot
            premium = premium * S / 100;
            // The first candidate is (0.01·S + 100·S) / 2 = 50.005·S, for example 60.006 for S =
            // 1.2, so early passes move the bracket a long way.
            M = (L + U) / 2;
            // There is no pass limit: the loop ends only when the absolute gap between the target
            // and the price at M is at most 1e-7 in price units. The barrier goes into the ninth
            // and eleventh argument slots with 0 in the tenth.
            while (System.Math.Abs(premium - BSB.CalculateBSPremium("UAIC", S, IR2, IR1, X, T, T_Fwd, Vol, M, 0, M, "", 1)) > tol)
            {
                // Each pass prices M twice, once in the loop test and again here. A price above
                // target raises the floor, so the search assumes the UAIC price falls as the
                // barrier rises.
                if (BSB.CalculateBSPremium("UAIC", S, IR2, IR1, X, T, T_Fwd, Vol, M, 0, M, "", 1) > premium)
                {
                    L = M;
                }
                else
                {
                    U = M;
                }
                PC = BSB.CalculateBSPremium("UAIC", S, IR2, IR1, X, T, T_Fwd, Vol, U, 0, U, "", 1);
                PU = BSB.CalculateBSPremium("UAIC", S, IR2, IR1, X, T, T_Fwd, Vol, L, 0, L, "", 1);
                M = (L + U) / 2;
            }
            return M;
        }


        /// <summary>
        /// Bisects the same [S/100, 100·S] bracket for type "UAOC". Rates and volatility are
        /// unscaled, and the barrier is again in the ninth and eleventh slots.
        /// </summary>
        public double Backsolve_UpperBarrier_UAOC(double S, double X, double IR1, double IR2, double Vol, double T, double T_Fwd, double premium)
        {
            BSB = new BlackScholesWithBarrier(oLogger);
            double tol = 0.0000001;
            double M;

            double L = S * 0.01;
            double U = S * 100;
            double PC = BSB.CalculateBSPremium("UAOC", S, IR2, IR1, X, T, T_Fwd, Vol, L, 0, L, "", 1);
            double PU = BSB.CalculateBSPremium("UAOC", S, IR2, IR1, X, T, T_Fwd, Vol, U, 0, U, "", 1);
            int Zaraba = 0;
            premium = premium * S / 100;
            M = (L + U) / 2;
            while (System.Math.Abs(premium - BSB.CalculateBSPremium("UAOC", S, IR2, IR1, X, T, T_Fwd, Vol, M, 0, M, "", 1)) > tol)
            {
                Zaraba++;
                // Opposite to the UAIC search: a price below target raises the floor, which
                // presumes the UAOC price rises with the barrier.
                if (BSB.CalculateBSPremium("UAOC", S, IR2, IR1, X, T, T_Fwd, Vol, M, 0, M, "", 1) < premium)
                {
                    L = M;
                }
                else
                {
                    U = M;
                }
                PC = BSB.CalculateBSPremium("UAOC", S, IR2, IR1, X, T, T_Fwd, Vol, L, 0, L, "", 1);
                PU = BSB.CalculateBSPremium("UAOC", S, IR2, IR1, X, T, T_Fwd, Vol, U, 0, U, "", 1);
                M = (L + U) / 2;
            }
            return M;
        }
        /// <summary>
        /// Bisects [S/100, 100·S] for type "DAOC". Here the barrier fills the ninth and tenth slots
        /// and the eleventh is 0.
        /// </summary>
        public double Backsolve_LowerBarrier_DAOC(double S, double X, double IR1, double IR2, double Vol, double T, double T_Fwd, double premium)
        {
            BSB = new BlackScholesWithBarrier(oLogger);
            double tol = 0.0000001;
            double M;

            double L = S * 0.01;
            double U = S * 100;
            double PC = BSB.CalculateBSPremium("DAOC", S, IR2, IR1, X, T, T_Fwd, Vol, L, L, 0, "", 1);
            double PU = BSB.CalculateBSPremium("DAOC", S, IR2, IR1, X, T, T_Fwd, Vol, U, U, 0, "", 1);
            int Zaraba = 0;
            premium = premium * S / 100;
            M = (L + U) / 2;
            while (System.Math.Abs(premium - BSB.CalculateBSPremium("DAOC", S, IR2, IR1, X, T, T_Fwd, Vol, M, M, 0, "", 1)) > tol)
            {
                Zaraba++;
                // A price below target lowers the ceiling, so the search expects the DAOC price to
                // rise as the barrier falls. Like the other Backsolve_ bisections, it has no pass
                // limit.
                if (BSB.CalculateBSPremium("DAOC", S, IR2, IR1, X, T, T_Fwd, Vol, M, M, 0, "", 1) < premium)
                {
                    U = M;
                }
                else
                {
                    L = M;
                }
                PC = BSB.CalculateBSPremium("DAOC", S, IR2, IR1, X, T, T_Fwd, Vol, U, U, 0, "", 1);
                PU = BSB.CalculateBSPremium("DAOC", S, IR2, IR1, X, T, T_Fwd, Vol, L, L, 0, "", 1);
                M = (L + U) / 2;
            }
            return M;
        }
        /// <summary>
        /// Bisects [S/100, 100·S] for type "DAIC" with the barrier in the ninth and tenth slots and
        /// rates and volatility passed unscaled.
        /// </summary>
        public double Backsolve_LowerBarrier_DAIC(double S, double X, double IR1, double IR2, double Vol, double T, double T_Fwd, double premium)
        {
            BSB = new BlackScholesWithBarrier(oLogger);
            double tol = 0.0000001;
            double M;

            double L = S * 0.01;
            double U = S * 100;
            double PC = BSB.CalculateBSPremium("DAIC", S, IR2, IR1, X, T, T_Fwd, Vol, U, U, 0, "", 1);
            double PU = BSB.CalculateBSPremium("DAIC", S, IR2, IR1, X, T, T_Fwd, Vol, L, L, 0, "", 1);
            int Zaraba = 0;

            premium = premium * S / 100;
            M = (L + U) / 2;
            while (System.Math.Abs(premium - BSB.CalculateBSPremium("DAIC", S, IR2, IR1, X, T, T_Fwd, Vol, M, M, 0, "", 1)) > tol)
            {
                Zaraba++;
                // A price below target raises the floor, so the DAIC price is expected to rise
                // with the barrier.
                if (BSB.CalculateBSPremium("DAIC", S, IR2, IR1, X, T, T_Fwd, Vol, M, M, 0, "", 1) < premium)
                {
                    L = M;
                }
                else
                {
                    U = M;
                }
                PC = BSB.CalculateBSPremium("DAIC", S, IR2, IR1, X, T, T_Fwd, Vol, U, U, 0, "", 1);
                PU = BSB.CalculateBSPremium("DAIC", S, IR2, IR1, X, T, T_Fwd, Vol, L, L, 0, "", 1);
                M = (L + U) / 2;
            }
            return M;
        }

        /// <summary>
        /// Bisects [S/100, 100·S] for type "UAIP" with the barrier in the ninth and eleventh slots
        /// and 0 in the tenth.
        /// </summary>
        public double Backsolve_UpperBarrier_UAIP(double S, double X, double IR1, double IR2, double Vol, double T, double T_Fwd, double premium)
        {
            BSB = new BlackScholesWithBarrier(oLogger);
            double tol = 0.0000001;
            double M;

            double L = S * 0.01;
            double U = S * 100;
            double PC = BSB.CalculateBSPremium("UAIP", S, IR2, IR1, X, T, T_Fwd, Vol, L, 0, L, "", 1);
            double PU = BSB.CalculateBSPremium("UAIP", S, IR2, IR1, X, T, T_Fwd, Vol, U, 0, U, "", 1);
            int Zaraba = 0;

            premium = premium * S / 100;
            M = (L + U) / 2;
            while (System.Math.Abs(premium - BSB.CalculateBSPremium("UAIP", S, IR2, IR1, X, T, T_Fwd, Vol, M, 0, M, "", 1)) > tol)
            {
                Zaraba++;
                // A price below target lowers the ceiling, so the UAIP price is expected to rise
                // as the barrier drops.
                if (BSB.CalculateBSPremium("UAIP", S, IR2, IR1, X, T, T_Fwd, Vol, M, 0, M, "", 1) < premium)
                {
                    U = M;
                }
                else
                {
                    L = M;
                }
                PC = BSB.CalculateBSPremium("UAIP", S, IR2, IR1, X, T, T_Fwd, Vol, L, 0, L, "", 1);
                PU = BSB.CalculateBSPremium("UAIP", S, IR2, IR1, X, T, T_Fwd, Vol, U, 0, U, "", 1);
                M = (L + U) / 2;
            }
            return M;
        }
        /// <summary>
        /// Bisects [S/100, 100·S] for type "DAIP" with the barrier in the ninth and tenth slots.
        /// </summary>
        public double Backsolve_LowerBarrier_DAIP(double S, double X, double IR1, double IR2, double Vol, double T, double T_Fwd, double premium)
        {
            BSB = new BlackScholesWithBarrier(oLogger);
            double tol = 0.0000001;
            double M;

            double L = S * 0.01;
            double U = S * 100;
            double PC = BSB.CalculateBSPremium("DAIP", S, IR2, IR1, X, T, T_Fwd, Vol, L, L, 0, "", 1);
            double PU = BSB.CalculateBSPremium("DAIP", S, IR2, IR1, X, T, T_Fwd, Vol, U, U, 0, "", 1);
            int Zaraba = 0;

            premium = premium * S / 100;
            M = (L + U) / 2;
            while (System.Math.Abs(premium - BSB.CalculateBSPremium("DAIP", S, IR2, IR1, X, T, T_Fwd, Vol, M, M, 0, "", 1)) > tol)
            {
                Zaraba++;
                // A price below target raises the floor, so the DAIP price is expected to rise
                // with the barrier.
                if (BSB.CalculateBSPremium("DAIP", S, IR2, IR1, X, T, T_Fwd, Vol, M, M, 0, "", 1) < premium)
                {
                    L = M;
                }
                else
                {
                    U = M;
                }
                PU = BSB.CalculateBSPremium("DAIP", S, IR2, IR1, X, T, T_Fwd, Vol, U, U, 0, "", 1);
                PC = BSB.CalculateBSPremium("DAIP", S, IR2, IR1, X, T, T_Fwd, Vol, L, L, 0, "", 1);
                M = (L + U) / 2;
            }
            return M;
        }

        /// <summary>
        /// Bisects [S/100, 100·S] for type "UAOP" with the barrier in the ninth and eleventh slots.
        /// </summary>
        public double Backsolve_UpperBarrier_UAOP(double S, double X, double IR1, double IR2, double Vol, double T, double T_Fwd, double premium)
        {
            BSB = new BlackScholesWithBarrier(oLogger);
            double tol = 0.0000001;
            double M;

            double L = S * 0.01;
            double U = S * 100;
            double PC = BSB.CalculateBSPremium("UAOP", S, IR2, IR1, X, T, T_Fwd, Vol, L, 0, L, "", 1);
            double PU = BSB.CalculateBSPremium("UAOP", S, IR2, IR1, X, T, T_Fwd, Vol, L, 0, L, "", 1);
            int Zaraba = 0;

            premium = premium * S / 100;
            M = (L + U) / 2;
            while (System.Math.Abs(premium - BSB.CalculateBSPremium("UAOP", S, IR2, IR1, X, T, T_Fwd, Vol, M, 0, M, "", 1)) > tol)
            {
                Zaraba++;
                // A price below target raises the floor, so the UAOP price is expected to rise
                // with the barrier.
                if (BSB.CalculateBSPremium("UAOP", S, IR2, IR1, X, T, T_Fwd, Vol, M, 0, M, "", 1) < premium)
                {
                    L = M;
                }
                else
                {
                    U = M;
                }
                PU = BSB.CalculateBSPremium("UAOP", S, IR2, IR1, X, T, T_Fwd, Vol, U, 0, U, "", 1);
                PC = BSB.CalculateBSPremium("UAOP", S, IR2, IR1, X, T, T_Fwd, Vol, L, 0, L, "", 1);
                M = (L + U) / 2;
            }
            return M;
        }
        /// <summary>
        /// Bisects [S/100, 100·S] for type "DAOP", passing the barrier in the ninth and eleventh
        /// slots with 0 in the tenth.
        /// </summary>
        public double Backsolve_LowerBarrier_DAOP(double S, double X, double IR1, double IR2, double Vol, double T, double T_Fwd, double premium)
        {
            BSB = new BlackScholesWithBarrier(oLogger);
            double tol = 0.0000001;
            double M;

            double L = S * 0.01;
            double U = S * 100;
            double PC = BSB.CalculateBSPremium("DAOP", S, IR2, IR1, X, T, T_Fwd, Vol, U, 0, U, "", 1);
            double PU = BSB.CalculateBSPremium("DAOP", S, IR2, IR1, X, T, T_Fwd, Vol, L, 0, L, "", 1);
            int Zaraba = 0;

            premium = premium * S / 100;
            M = (L + U) / 2;
            while (System.Math.Abs(premium - BSB.CalculateBSPremium("DAOP", S, IR2, IR1, X, T, T_Fwd, Vol, M, 0, M, "", 1)) > tol)
            {
                Zaraba++;
                // A price below target lowers the ceiling, so the DAOP price is expected to rise
                // as the barrier falls. For S = 1 the first M is 50.005, and a low price there
                // makes the next M (0.01 + 50.005) / 2 = 25.0075.
                if (BSB.CalculateBSPremium("DAOP", S, IR2, IR1, X, T, T_Fwd, Vol, M, 0, M, "", 1) < premium)
                {
                    U = M;
                }
                else
                {
                    L = M;
                }
                PU = BSB.CalculateBSPremium("DAOP", S, IR2, IR1, X, T, T_Fwd, Vol, U, 0, U, "", 1);
                PC = BSB.CalculateBSPremium("DAOP", S, IR2, IR1, X, T, T_Fwd, Vol, L, 0, L, "", 1);
                M = (L + U) / 2;
            }
            return M;
        }


        /// <summary>
        /// Solves for the strike at which CalculateBSPricing matches premium × spot. An outer loop
        /// repeats while the strike moves by more than 1e-5 between passes, up to 101 passes. Each
        /// pass picks a volatility, either vol when it is positive or a VolQuery result when it is
        /// essentially zero, then runs an inner finite-difference Newton loop on the strike.
        /// </summary>
        public double BSBarrierBacksolveForStrike(double spot, double X, double T, double IR1, double IR2, double vol, double T_Fwd, double premium, string optionType, double barrier1, double barrier2, string assetPair, string premiumccy,
            string EntityID, string CPFlag, string BuySell, string AP_User, string rebateCcy = "", double rebate = 1, double todToSpot = 0)
        {
            double S = spot;
            double MaxDiffPermitted = 0.00001; //Tolerance = MaxDiffPermitted
            // Spot is both the starting strike and the value M_prev takes on the first pass.
            double M = spot; //Initial guess for Strike
            double M_prev = spot;
            int TranscationCount = 0;

            // Each array has two slots but only index 0 is filled, matching StrikeCount = 1 in the
            // query request. The arrays are built once and reused on every outer pass.
            double[] fixingdays = new double[2];
            fixingdays[0] = Convert.ToDouble(T);
            double[] forwarddays = new double[2];
            forwarddays[0] = Convert.ToDouble(T_Fwd);
            double[] SD_Values = new double[2];
            SD_Values[0] = Convert.ToDouble(S);

            // Day-count bases start at 360 and are passed by reference, so getCurrencyPairDetails
            // can replace them for assetPair before they reach the volatility query.
            double r1basis = 360, r2basis = 360;

            String ClientTicket = "";
            String CentryValueDate = "";
            String Centry_Type = "";
            String Centry_Type_Cal = "";
            String IR_Interpolation_Method = "";
            String CpFlag = "";
            String SD_Flag = "";
            String Activate_Flag = "";
            String Interpolation_Method = "";

            double BackS0lveVol = 0;
            // EntityID must convert to an Int32 here, so a non-numeric value throws
            // FormatException before any pricing is done.
            string AP_VolType = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("VolTypeToUseForInterpolation", Convert.ToInt32(EntityID), "");
            if (AP_VolType == null || AP_VolType == "") AP_VolType = "DEFAULT";

            AP_VolType = AP_VolType.ToUpper();

            // After the null/empty default and upper-casing, only DEFAULT and TWOWAY pass through.
            // Any other configured value falls back to DEFAULT before it is sent as the bid/ask
            // spread setting.
            if (!(string.Compare(AP_VolType, "", true) == 0 || string.Compare(AP_VolType, "DEFAULT", true) == 0 || string.Compare(AP_VolType, "TWOWAY", true) == 0))
                AP_VolType = "DEFAULT";

            string FlagFileLocation = "";
            string AP_PC_VOL_ASK = "";
            string AP_VV_VOL_ASK = "";
            string AP_SS_Time = "";
            string AP_SS_IP = "";
            string AP_SS_OS = "";
            string IR_Interpolation_Basis = "";
            double RateInterpolationBasis = 0;

            // Created per call and used only to look up the pair's day-count bases.
            DBProvider dbprovider = new DBProvider(oLogger);


            double var = dbprovider.getCurrencyPairDetails(assetPair, ref r1basis, ref r2basis);

            // Sets the shared field, but the pricing below goes through CalculateBSPricing, which
            // builds its own local engine.
            BSB = new BlackScholesWithBarrier(oLogger);
            ProcessStatus objProcessStatus = ProcessStatus.PS_UNSUCCESSFUL;
            BarrierAdditionalFunction objBarrierAdditionalFunction = new BarrierAdditionalFunction(oLogger);
            do
            {
                M_prev = M;

                // Any volatility at or below 1e-9 counts as missing and triggers a market-data
                // lookup. This check runs on every outer pass, so the query is repeated each time
                // with the same inputs.
                if (vol <= 0.000000001)
                {
                    // Fills the query settings (volatility type, flags, interpolation methods,
                    // file and snapshot fields) through ref parameters. The returned status is
                    // kept in objProcessStatus.
                    objProcessStatus = objBarrierAdditionalFunction.volconfiguration(Convert.ToInt32(EntityID), ref Activate_Flag, ref Centry_Type,
                    ref CpFlag, ref Centry_Type_Cal, ref ClientTicket, ref IR_Interpolation_Method, ref CentryValueDate, ref SD_Flag, ref Interpolation_Method,
                    ref FlagFileLocation, ref AP_PC_VOL_ASK, ref AP_VV_VOL_ASK, ref AP_SS_Time, ref AP_SS_IP, ref AP_SS_OS, ref IR_Interpolation_Basis);

                    VolqueryResponse QueryResponse = new VolqueryResponse();

                    VolqueryRequest volqueryReq = new VolqueryRequest();
                    Services.VolQuery.VolQuery VolqueryObj = new Services.VolQuery.VolQuery();

                    // Ten-slot zero arrays are sent as the rate inputs; the response's inputIR1
                    // and inputIR2 arrays are read back afterwards.
                    double[] dArr = new double[10];
                    double[] dArr1 = new double[10];
                    volqueryReq.inputVolType = Centry_Type;
                    volqueryReq.inputTSDFlag = ClientTicket;
                    volqueryReq.inputCcyPair = assetPair;
                    volqueryReq.inputCPFlag = CPFlag;
                    volqueryReq.bankBuySellFlag = BuySell;
                    volqueryReq.inputSDFlag = SD_Flag;
                    volqueryReq.inputFixing_Days = fixingdays;
                    volqueryReq.inputForward_Days = forwarddays;
                    volqueryReq.inputExpiryDays = T;
                    volqueryReq.inputSDValue = SD_Values;
                    volqueryReq.inputSpot = spot;
                    volqueryReq.StrikeCount = 1;
                    volqueryReq.inputIR1 = dArr;
                    volqueryReq.inputIR2 = dArr1;
                    volqueryReq.inputCcy1Basis = r1basis;
                    volqueryReq.inputCcy2Basis = r2basis;
                    volqueryReq.inputInterpolationMethod = Interpolation_Method;
                    volqueryReq.inputIR_Interpolation_Method = IR_Interpolation_Method;
                    volqueryReq.inputActivateFlag = Activate_Flag;
                    volqueryReq.inputBidAsk_ATMVol_Spread = AP_VolType;
                    volqueryReq.AP_User = AP_User;
                    volqueryReq.AP_Password = "";
                    volqueryReq.AP_Mode = "";
                    volqueryReq.AP_Path = "";
                    volqueryReq.SS_Time = "";
                    volqueryReq.SS_IP = "";
                    volqueryReq.SS_OS = "";
                    volqueryReq.ID_1 = "";
                    volqueryReq.ID_2 = EntityID;
                    volqueryReq.ID_3 = "NO";
                    volqueryReq.Rate_Interpolation_Basis = RateInterpolationBasis;
                    volqueryReq.LogFile = "";
                    // VolqueryMethodType takes CpFlag from the configuration call, while
                    // inputCPFlag takes the caller's CPFlag. The two names differ only in case.
                    volqueryReq.VolqueryMethodType = CpFlag;
                    volqueryReq.TodToSpotDays = todToSpot;

                    // One query per outer pass while vol is missing. Only the first rate and
                    // volatility elements of the response are used.
                    QueryResponse = VolqueryObj.PelroRio_VolQuery(volqueryReq);


                    // The query's first rate values replace IR1 and IR2 for the rest of the
                    // method, so the pricing calls use the queried rates rather than the caller's.
                    IR1 = QueryResponse.inputIR1[0];
                    IR2 = QueryResponse.inputIR2[0];

                    // Call/buy takes the bid volatility, call/sell the ask, put/buy the mid,
                    // put/sell the ask, and anything else the mid. The long words are compared
                    // after upper-casing but the single letters are not, so "c" or "b" falls
                    // through to the mid volatility.
                    if (((CPFlag.ToUpper() == "CALL") || (CPFlag == "C")) && ((BuySell.ToUpper() == "BUY") || (BuySell == "B")))
                    {
                        BackS0lveVol = QueryResponse.Output_Bid_Vol_PC[0];
                    }
                    else if (((CPFlag.ToUpper() == "CALL") || (CPFlag == "C")) && ((BuySell.ToUpper() == "SELL") || (BuySell == "S")))
                    {
                        BackS0lveVol = QueryResponse.Output_Ask_Vol_PC[0];
                    }
                    else if (((CPFlag.ToUpper() == "PUT") || (CPFlag == "P")) && ((BuySell.ToUpper() == "BUY") || (BuySell == "B")))
                    {
                        BackS0lveVol = QueryResponse.Output_Mid_Vol_PC[0];
                    }
                    else if (((CPFlag.ToUpper() == "PUT") || (CPFlag == "P")) && ((BuySell.ToUpper() == "SELL") || (BuySell == "S")))
                    {
                        BackS0lveVol = QueryResponse.Output_Ask_Vol_PC[0];
                    }
                    else
                    {
                        BackS0lveVol = QueryResponse.Output_Mid_Vol_PC[0];
                    }
                }
                else
                {
                    // A positive input volatility is used as given, in the caller's units. No
                    // query is made, and IR1 and IR2 stay as passed.
                    BackS0lveVol = vol;
                }



                // NEWTON RAPHSON METHOD


                double result = spot; // Initial guess spot
                // Strike bump for the forward-difference slope: the price at M + 0.0001 minus the
                // price at M, divided by 0.0001, stands in for the derivative.
                double MaxDiff = 0.0001;
                double Premium = 0;
                double Diff = 0;
                double futureSpot = 0;
                int i = 0;

                // premium is taken as a fraction of spot, so 0.02 with spot 1.35 gives a target of
                // 0.027. Unlike the Backsolve_ methods, there is no division by 100.
                Premium = premium * spot;

                do
                {
                    // Diff and futureSpot are both price minus target, at M and at M + 0.0001, so
                    // their difference is the price change over the bump.
                    Diff = (CalculateBSPricing(assetPair, premiumccy, optionType, spot, M, IR2, IR1, T, T_Fwd, BackS0lveVol, barrier1, barrier2, rebate)) - Premium;
                    futureSpot = (CalculateBSPricing(assetPair, premiumccy, optionType, spot, M + MaxDiff, IR2, IR1, T, T_Fwd, BackS0lveVol, barrier1, barrier2, rebate)) - Premium;

                    var Denominator = (futureSpot - Diff);

                    // The step is anchored at result, which stays equal to spot throughout this
                    // loop. Each iteration therefore sets M to spot minus the Newton correction
                    // evaluated at the current M. The loop ends when that M lies within 1e-10 of
                    // spot or after 101 iterations.
                    M = result - Diff * MaxDiff / (Denominator); // Newton formula
                    i++;
                }
                while ((i <= 100) && (Math.Abs(result - M) > 0.0000000001));

                // Hitting the iteration limit sets M to 0. The outer loop then compares that 0
                // against M_prev, so unless spot was 0 it runs another pass.
                if (i > 100) // If caught in loop, don't break the program, just set result to ZERO and leave it
                {
                    M = 0;
                }

                // NEWTON RAPHSON END

                TranscationCount++;
            } while ((TranscationCount <= 100) && ((Math.Abs(M - M_prev)) > MaxDiffPermitted));
            // Returns the last inner-loop M, which is 0 when the final inner loop ran out of
            // iterations.
            return M;
        }

        /// <summary>
        /// Prices one candidate strike for BSBarrierBacksolveForStrike. The string flag passed to
        /// CalculateBSPremium depends on the option type and, for the remaining types, on which
        /// side of assetPair matches the premium currency. barrier1 fills both the ninth and tenth
        /// slots and barrier2 the eleventh.
        /// </summary>
        private double CalculateBSPricing(string assetPair, string premiumccy, string optiontype1, double S, double Strike, double IR2, double IR1, double hardTenor, double forwarddays, double vol, double barrier1, double barrier2, double rebate)
        {
            // This local engine shadows the BSB field, so pricing here leaves the shared field
            // untouched. A new engine is made per call, which is twice per Newton iteration.
            BlackScholesWithBarrier BSB = null;
            try
            {
                double r1 = 0;
                double r2 = 0;
                double premium = 0;
                r1 = IR1;
                r2 = IR2;
                BSB = new BlackScholesWithBarrier(oLogger);
                // OT1C passes LHC, while OT2C and OTCP pass RHC. These three and DDN are tested by
                // separate ifs; the else-if chain starts at DDN2.
                if (optiontype1 == "OT1C") //For one touch Call
                {
                    premium = BSB.CalculateBSPremium(optiontype1, Convert.ToDouble(S), r2, r1, Strike, hardTenor, forwarddays, vol, barrier1, barrier1, barrier2, "LHC", rebate);
                }
                if (optiontype1 == "OT2C") //For one touch Put
                {
                    premium = BSB.CalculateBSPremium(optiontype1, Convert.ToDouble(S), r2, r1, Strike, hardTenor, forwarddays, vol, barrier1, barrier1, barrier2, "RHC", rebate);
                }
                if (optiontype1 == "OTCP") //For one touch Call
                {
                    premium = BSB.CalculateBSPremium(optiontype1, Convert.ToDouble(S), r2, r1, Strike, hardTenor, forwarddays, vol, barrier1, barrier1, barrier2, "RHC", rebate);
                }
                if (optiontype1 == "DDN") //For DDN Call and Put
                {
                    premium = BSB.CalculateBSPremium(optiontype1, Convert.ToDouble(S), r2, r1, Strike, hardTenor, forwarddays, vol, barrier1, barrier1, barrier2, "", rebate);
                }
                // DDN and DDN2 send an empty flag, DNT sends LHC and DNT2 sends RHC, all with the
                // caller's rebate.
                if (optiontype1 == "DDN2") //For DDN Call and Put
                {
                    premium = BSB.CalculateBSPremium(optiontype1, Convert.ToDouble(S), r2, r1, Strike, hardTenor, forwarddays, vol, barrier1, barrier1, barrier2, "", rebate);
                }
                else if (optiontype1 == "DNT") // Double No Touch
                {
                    premium = BSB.CalculateBSPremium(optiontype1, Convert.ToDouble(S), r2, r1, Strike, hardTenor, forwarddays, vol, barrier1, barrier1, barrier2, "LHC", rebate);
                }
                else if (optiontype1 == "DNT2") // Double No Touch2
                {
                    premium = BSB.CalculateBSPremium(optiontype1, Convert.ToDouble(S), r2, r1, Strike, hardTenor, forwarddays, vol, barrier1, barrier1, barrier2, "RHC", rebate);
                }
                else if (assetPair.Split('-')[0].Trim() == premiumccy)
                {
                    // Reached when premiumccy equals the trimmed text before the dash in
                    // assetPair. NT and DT use LHC; other types use an empty flag and a fixed
                    // rebate of 1 whatever the rebate argument.
                    if (optiontype1 == "NT")
                    {
                        premium = BSB.CalculateBSPremium(optiontype1, Convert.ToDouble(S), r2, r1, Strike, hardTenor, forwarddays, vol, barrier1, barrier1, barrier2, "LHC", rebate);
                    }
                    else if (optiontype1 == "DT")
                    {
                        premium = BSB.CalculateBSPremium(optiontype1, Convert.ToDouble(S), r2, r1, Strike, hardTenor, forwarddays, vol, barrier1, barrier1, barrier2, "LHC", rebate);
                    }
                    else
                    {
                        premium = BSB.CalculateBSPremium(optiontype1, Convert.ToDouble(S), r2, r1, Strike, hardTenor, forwarddays, vol, Convert.ToDouble(barrier1), Convert.ToDouble(barrier1), Convert.ToDouble(barrier2), "", 1);
                    }
                }
                else if (assetPair.Split('-')[1].Trim() == premiumccy)
                {
                    // Reached when premiumccy equals the text after the dash; NT and DT pick RHC.
                    // If assetPair has no dash, the Split index throws IndexOutOfRangeException,
                    // which the catch logs and wraps. If premiumccy matches neither side, premium
                    // stays 0.
                    if (optiontype1 == "NT")
                    {
                        premium = BSB.CalculateBSPremium(optiontype1, Convert.ToDouble(S), r2, r1, Strike, hardTenor, forwarddays, vol, barrier1, barrier1, barrier2, "RHC", rebate);
                    }
                    else if (optiontype1 == "DT")
                    {
                        premium = BSB.CalculateBSPremium(optiontype1, Convert.ToDouble(S), r2, r1, Strike, hardTenor, forwarddays, vol, barrier1, barrier1, barrier2, "RHC", rebate);
                    }
                    else
                    {
                        premium = BSB.CalculateBSPremium(optiontype1, Convert.ToDouble(S), r2, r1, Strike, hardTenor, forwarddays, vol, barrier1, barrier1, barrier2, "", 1);
                    }
                }
                return premium;
            }
            catch (Exception ex)
            {
                // The exception is logged and then wrapped, so callers always receive a
                // PelroRioServiceException.
                oLogger.LogInformationMessage("Error on Function IsDigitalRisk : " + Convert.ToString(ex));
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                if (BSB != null)
                {
                    BSB = null;
                }
            }
        }

        /// <summary>
        /// Finds the lower barrier for a one-touch or no-touch by finite-difference Newton steps on
        /// BSB.FXOTNT. It starts at 0.9 × spot and probes 1% of spot below the candidate. Each step
        /// is capped at 0.1% of spot, for example 0.00135 for spot 1.35.
        /// </summary>
        public double OneTouch_NoTouch_BinaryOption_Backsolve_lower_barrier(double premium, string optiontype, double rebate, string rebateCcy, string rebatePaidAt, double spot, double TenorInYear, double TenorForwardYear, double r1, double r2, double vol, double Notional, double MinCouponPerc, double MaxCouponPerc)
        {
            double OT_NT_Premium = 0;
            double OT_NT_Premium1 = 0;
            double M = 0.9 * spot;
            // This is the probe distance for the slope, not a convergence tolerance: 1% of spot.
            double MaxDiffPermitted = 0.01 * spot;
            int TranscationCount = 0;
            double M_Result = 0;
            BlackScholesWithBarrier BSB = null; ;

            BSB = new BlackScholesWithBarrier(oLogger);
            do
            {
                OT_NT_Premium = BSB.FXOTNT(optiontype, rebate, rebateCcy, rebatePaidAt, spot, M, TenorInYear, TenorForwardYear, r1, r2, vol, Notional, MinCouponPerc, MaxCouponPerc);
                OT_NT_Premium1 = BSB.FXOTNT(optiontype, rebate, rebateCcy, rebatePaidAt, spot, M - MaxDiffPermitted, TenorInYear, TenorForwardYear, r1, r2, vol, Notional, MinCouponPerc, MaxCouponPerc);
                // A flat price over the probe would make the slope zero, so the current candidate
                // is returned at once.
                if (OT_NT_Premium == OT_NT_Premium1) { return M; }

                // The slope is measured toward lower barriers, (price at M − h minus price at M) /
                // h. Subtracting the step from M therefore amounts to a standard Newton update on
                // price as a function of the barrier.
                M_Result = ((premium - OT_NT_Premium) / ((OT_NT_Premium1 - OT_NT_Premium) / MaxDiffPermitted));
                Double tempVol = (premium - OT_NT_Premium) / premium;

                // Keeps the step's sign but limits its size. With spot 1.0, a raw step of −0.05
                // becomes −0.001.
                if (Math.Abs(M_Result) > 0.001 * spot)
                    M_Result = 0.001 * spot * M_Result / Math.Abs(M_Result);

                M -= M_Result;
                // The loop runs at most 1001 passes, because the count check allows 1000 after
                // incrementing. It stops early when the price at the pre-step candidate is within
                // a relative 1e-6 of premium. A zero premium makes that ratio infinite or NaN.
                TranscationCount++;
            } while ((TranscationCount <= 1000) && (Math.Abs((premium - OT_NT_Premium) / premium) > 0.000001));

            // Adding back the last step returns the barrier actually priced in the final pass, the
            // one whose premium met the test.
            return M + M_Result;
        }

        /// <summary>
        /// Mirror of the lower-barrier solver for the upper barrier. It starts at spot, probes 1%
        /// of spot above, moves M up by the capped Newton step and returns the candidate priced in
        /// the last pass.
        /// </summary>
        public double OneTouch_NoTouch_BinaryOption_Backsolve_upper_barrier(double premium, string optiontype, double rebate, string rebateCcy, string rebatePaidAt, double spot, double TenorInYear, double TenorForwardYear, double r1, double r2, double vol, double Notional, double MinCouponPerc, double MaxCouponPerc)
        {
            double OT_NT_Premium = 0;
            double OT_NT_Premium1 = 0;
            double MaxDiffPermitted = 0.01 * spot;

            double M = spot;
            int TranscationCount = 0;
            BlackScholesWithBarrier BSB = null;

            double M_Result = 0;

            BSB = new BlackScholesWithBarrier(oLogger);
            do
            {
                OT_NT_Premium = BSB.FXOTNT(optiontype, rebate, rebateCcy, rebatePaidAt, spot, M, TenorInYear, TenorForwardYear, r1, r2, vol, Notional, MinCouponPerc, MaxCouponPerc);
                OT_NT_Premium1 = BSB.FXOTNT(optiontype, rebate, rebateCcy, rebatePaidAt, spot, M + MaxDiffPermitted, TenorInYear, TenorForwardYear, r1, r2, vol, Notional, MinCouponPerc, MaxCouponPerc);
                if (OT_NT_Premium == OT_NT_Premium1) { return M; }

                // Here the slope is forward, (price at M + h minus price at M) / h, so adding the
                // step is the Newton update.
                M_Result = ((premium - OT_NT_Premium) / ((OT_NT_Premium1 - OT_NT_Premium) / MaxDiffPermitted));
                Double tempVol = (premium - OT_NT_Premium) / premium;

                if (Math.Abs(M_Result) > 0.001 * spot)
                    M_Result = 0.001 * spot * M_Result / Math.Abs(M_Result);

                M += M_Result;
                TranscationCount++;
            } while ((TranscationCount <= 1000) && (Math.Abs((premium - OT_NT_Premium) / premium) > 0.000001));

            // Subtracting the last step undoes the update made after the final pricing, as in the
            // lower-barrier solver.
            return M - M_Result;
        }

        /// <summary>
        /// Solves for the upper barrier of a double-barrier touch product on BSB.FXDOTDNT with
        /// lower_barrier fixed. It starts at spot, probes 1% of spot above, steps at most 0.1% of
        /// spot and allows up to 1001 passes.
        /// </summary>
        public double Double_NoTouch_OneTouch_BinaryOption_Backsolve_upper_barrier(double premium, string optiontype, double rebate, string rebateCcy, double spot, double lower_barrier, double TenorInYear, double TenorForwardYear, double r1, double r2, double vol, double Notional, double MinCouponPerc, double MaxCouponPerc)
        {
            BlackScholesWithBarrier BSB = null;
            double MaxDiffPermitted = 0.01 * spot;
            double DOT_DNT_Premium = 0;
            double DOT_DNT_Premium1 = 0;
            int TranscationCount = 0;
            BSB = new BlackScholesWithBarrier(oLogger);

            double M = spot;
            double M_Result = 0;
            double tempVol = 0;
            do
            {
                // The candidate is the upper-barrier argument, after lower_barrier.
                DOT_DNT_Premium = BSB.FXDOTDNT(optiontype, rebate, rebateCcy, spot, lower_barrier, M, TenorInYear, TenorForwardYear, r1, r2, vol, Notional, MinCouponPerc, MaxCouponPerc);
                DOT_DNT_Premium1 = BSB.FXDOTDNT(optiontype, rebate, rebateCcy, spot, lower_barrier, M + MaxDiffPermitted, TenorInYear, TenorForwardYear, r1, r2, vol, Notional, MinCouponPerc, MaxCouponPerc);
                if (DOT_DNT_Premium == DOT_DNT_Premium1) { return M; }

                M_Result = ((premium - DOT_DNT_Premium) / ((DOT_DNT_Premium1 - DOT_DNT_Premium) / MaxDiffPermitted));
                tempVol = (premium - DOT_DNT_Premium) / premium;

                if (Math.Abs(M_Result) > 0.001 * spot)
                    M_Result = 0.001 * spot * M_Result / Math.Abs(M_Result);

                M += M_Result;
                TranscationCount++;
            } while ((TranscationCount <= 1000) && (Math.Abs((premium - DOT_DNT_Premium) / premium) > 0.000001));

            // Returns M after the final update, that is, the last priced barrier plus the last
            // step.
            return M; // Result
        }

        /// <summary>
        /// Solves for the lower barrier with upper_barrier fixed, probing 1% of spot below the
        /// candidate and starting from spot itself.
        /// </summary>
        public double Double_NoTouch_OneTouch_BinaryOption_Backsolve_lower_barrier(double premium, string optiontype, double rebate, string rebateCcy, double spot, double upper_barrier, double TenorInYear, double TenorForwardYear, double r1, double r2, double vol, double Notional, double MinCouponPerc, double MaxCouponPerc)
        {
            BlackScholesWithBarrier BSB = null;
            double M_Result = 0;
            double DOT_DNT_Premium = 0;
            double DOT_DNT_Premium1 = 0;
            double MaxDiffPermitted = 0.01 * spot;
            int TranscationCount = 0;
            BSB = new BlackScholesWithBarrier(oLogger);

            double M = spot;
            double tempVol = 0;
            do
            {
                // Here the candidate fills the lower-barrier argument, ahead of upper_barrier.
                DOT_DNT_Premium = BSB.FXDOTDNT(optiontype, rebate, rebateCcy, spot, M, upper_barrier, TenorInYear, TenorForwardYear, r1, r2, vol, Notional, MinCouponPerc, MaxCouponPerc);
                DOT_DNT_Premium1 = BSB.FXDOTDNT(optiontype, rebate, rebateCcy, spot, M - MaxDiffPermitted, upper_barrier, TenorInYear, TenorForwardYear, r1, r2, vol, Notional, MinCouponPerc, MaxCouponPerc);
                if (DOT_DNT_Premium == DOT_DNT_Premium1) { return M; }

                M_Result = ((premium - DOT_DNT_Premium) / ((DOT_DNT_Premium1 - DOT_DNT_Premium) / MaxDiffPermitted));
                tempVol = (premium - DOT_DNT_Premium) / premium;

                if (Math.Abs(M_Result) > 0.001 * spot)
                    M_Result = 0.001 * spot * M_Result / Math.Abs(M_Result);

                // The slope is backward, so the step is subtracted; the return adds it back to
                // give the last priced barrier.
                M -= M_Result ;
                TranscationCount++;
            } while ((TranscationCount <= 1000) && (Math.Abs((premium - DOT_DNT_Premium) / premium) > 0.000001));

            return M + M_Result;
        }

        /// <summary>
        /// Solves for the strike of a digital call priced by Digital_Call in this class, so no
        /// engine is created. It starts at spot, probes 1% of spot above and caps each move at 0.1%
        /// of spot.
        /// </summary>
        public double Digital_Call_Backsolve_Strike(double premium, double spot, double r1, double r2, double TenorInYear, double vol, double Notional, double MinCouponPerc, double MaxCouponPerc)
        {
            double O_Premium = 0;
            double O_Premium1 = 0;
            double MaxDiffPermitted = 0.01 * spot;
            int TranscationCount = 0;
            double M_Result = 0;
            double M = spot;

            do
            {
                O_Premium = this.Digital_Call(spot, r1, r2, M, TenorInYear, vol, Notional, MinCouponPerc, MaxCouponPerc);
                O_Premium1 = this.Digital_Call(spot, r1, r2, M + MaxDiffPermitted, TenorInYear, vol, Notional, MinCouponPerc, MaxCouponPerc);
                // Digital_Call can ignore the strike, for example when Notional is non-zero but
                // both coupon percents are 0, which makes the multiplier 0. Both prices then match
                // and spot is returned unchanged.
                if (O_Premium == O_Premium1) { return M; }

                M_Result = ((premium - O_Premium) / ((O_Premium1 - O_Premium) / MaxDiffPermitted));
                Double tempVol = (premium - O_Premium) / premium;

                if (Math.Abs(M_Result) > 0.001 * spot)
                    M_Result = 0.001 * spot * M_Result / Math.Abs(M_Result);

                M += M_Result;
                TranscationCount++;
            } while ((TranscationCount <= 1000) && (Math.Abs((premium - O_Premium) / premium) > 0.000001));

            // Returns the strike priced in the last pass by undoing the final step.
            return M - M_Result; // Result
        }

        /// <summary>
        /// Digital-put counterpart: probes 1% of spot below the strike, subtracts the Newton step
        /// and adds the last one back on return.
        /// </summary>
        public double Digital_Put_Backsolve_Strike(double premium, double spot, double r1, double r2, double TenorInYear, double vol, double Notional, double MinCouponPerc, double MaxCouponPerc)
        {
            double O_Premium = 0;
            double O_Premium1 = 0;
            double MaxDiffPermitted = 0.01 * spot;
            int TranscationCount = 0;
            double M_Result = 0;
            double M = spot;

            do
            {
                O_Premium = this.Digital_Put(spot, r1, r2, M, TenorInYear, vol, Notional, MinCouponPerc, MaxCouponPerc);
                O_Premium1 = this.Digital_Put(spot, r1, r2, M - MaxDiffPermitted, TenorInYear, vol, Notional, MinCouponPerc, MaxCouponPerc);
                if (O_Premium == O_Premium1) { return M; }

                M_Result = ((premium - O_Premium) / ((O_Premium1 - O_Premium) / MaxDiffPermitted));
                Double tempVol = (premium - O_Premium) / premium;

                if (Math.Abs(M_Result) > 0.001 * spot)
                    M_Result = 0.001 * spot * M_Result / Math.Abs(M_Result);

                M -= M_Result;
                TranscationCount++;
            } while ((TranscationCount <= 1000) && (Math.Abs((premium - O_Premium) / premium) > 0.000001));

            return M + M_Result;
            
        }

        /// <summary>
        /// Solves for the upper barrier of a double-barrier touch priced by BSB.FXDOTDNTSB. The
        /// barriers stay fixed at 0.995 × spot and 1.005 × spot, and only the separate offset
        /// argument M_Result moves. The result is 1.005 × spot plus the offset priced last, so spot
        /// 1.20 and offset 0.006 give 1.212.
        /// </summary>
        public double Double_NoTouch_OneTouch_SymmetricUpperBarrier_Backsolve(double premium, string optiontype, double rebate, string rebateCcy, double spot, double TenorInYear, double TenorForwardYear, double r1,
            double r2, double vol, double Notional, double MinCouponPerc, double MaxCouponPerc)
        {
            double DOT_DNT_Premium = 0;
            double DOT_DNT_Premium1 = 0;
            // The probe for the slope is 0.1% of spot, ten times smaller than in the
            // single-barrier solvers.
            double MaxDiffPermitted = 0.001 * spot;
            double M = 1.005 * spot;
            double L = 0.995 * spot;
            double M_Result = 0;
            int TranscationCount = 0;
            double Result =0;
            double delta = 0;
            BSB = new BlackScholesWithBarrier(oLogger);
            // Short-cuts before any pricing: a DNT target under 1e-5 or a DOT target over 0.95
            // returns spot instead of a barrier. The type comparisons are case-sensitive.
            if (optiontype == "DNT" && premium < 0.00001)
                return spot;
            if (optiontype == "DOT" && premium > 0.95)
                return spot; 
            do
            {
                DOT_DNT_Premium = BSB.FXDOTDNTSB(optiontype, rebate, rebateCcy, spot, L, M, TenorInYear, TenorForwardYear, r1, r2, vol, M_Result, Notional, MinCouponPerc, MaxCouponPerc);
                // Only the offset argument is bumped; L and M keep their starting values in both
                // calls.
                DOT_DNT_Premium1 = BSB.FXDOTDNTSB(optiontype, rebate, rebateCcy, spot, L, M, TenorInYear, TenorForwardYear, r1, r2, vol, M_Result + MaxDiffPermitted, Notional, MinCouponPerc, MaxCouponPerc);

                delta = ((premium - DOT_DNT_Premium) / ((DOT_DNT_Premium1 - DOT_DNT_Premium) / MaxDiffPermitted));
                // A zero step means the price already equals the target exactly. The current
                // offset is then applied to 1.005 × spot and returned without checking the loop
                // condition.
                if (delta == 0)
                {
                    Result = 1.005 * spot + M_Result;
                    return Result;
                }
                if (Math.Abs(delta) > 0.001 * spot )
                    delta = 0.001 * spot * delta / Math.Abs(delta);

                // The loop allows at most 1000 passes here (count < 1000). It stops when the
                // relative gap is within 1e-5, ten times looser than the single-barrier solvers.
                M_Result = M_Result + delta;
                TranscationCount++;
            } while ((Math.Abs((premium - DOT_DNT_Premium) / premium) > 0.00001) && TranscationCount < 1000);

            // Subtracting the last step returns the offset that was priced in the final pass.
            Result = 1.005 * spot + M_Result - delta;
            return Result;
        }

        /// <summary>
        /// Lower-barrier version with the same fixed starting barriers, probe, cap and short-cuts.
        /// The result is 0.995 × spot minus the offset, so spot 1.20 and offset 0.006 give 1.188.
        /// </summary>
        public double Double_NoTouch_OneTouch_SymmetricLowerBarrier_Backsolve(double premium, string optiontype, double rebate, string rebateCcy, double spot, double TenorInYear, double TenorForwardYear, double r1,
            double r2, double vol, double Notional, double MinCouponPerc, double MaxCouponPerc)
        {
            double DOT_DNT_Premium = 0;
            double DOT_DNT_Premium1 = 0;
            double MaxDiffPermitted = 0.001 * spot;
            double lower_barrier = 0.995 * spot;
            double upper_barrier = 1.005 * spot;
            double lower_barrier_temp = 0;
            int TranscationCount = 0;
            double Result = 0;
            double delta = 0;
            BSB = new BlackScholesWithBarrier(oLogger);
            if (optiontype == "DNT" && premium < 0.00001)
                return spot;
            if (optiontype == "DOT" && premium > 0.95)
                return spot;
            do
            {
                DOT_DNT_Premium = BSB.FXDOTDNTSB(optiontype, rebate, rebateCcy, spot, lower_barrier, upper_barrier, TenorInYear, TenorForwardYear, r1, r2, vol, lower_barrier_temp, Notional, MinCouponPerc, MaxCouponPerc);
                DOT_DNT_Premium1 = BSB.FXDOTDNTSB(optiontype, rebate, rebateCcy, spot, lower_barrier, upper_barrier, TenorInYear, TenorForwardYear, r1, r2, vol, lower_barrier_temp + MaxDiffPermitted, Notional, MinCouponPerc, MaxCouponPerc);

                delta = ((premium - DOT_DNT_Premium) / ((DOT_DNT_Premium1 - DOT_DNT_Premium) / MaxDiffPermitted));
                if (delta == 0)
                {
                    // Exact match: the current offset is subtracted from 0.995 × spot and
                    // returned.
                    Result = 0.995 * spot - lower_barrier_temp;
                    return Result;
                }
                if (Math.Abs(delta) > 0.001 * spot)
                    delta = 0.001 * spot * delta / Math.Abs(delta);

                lower_barrier_temp = lower_barrier_temp + delta;
                TranscationCount++;
            } while ((Math.Abs((premium - DOT_DNT_Premium) / premium) > 0.00001) && TranscationCount < 1000);

            // Removes the last step from the offset before subtracting, so the barrier returned is
            // the one priced in the final pass.
            Result = 0.995 * spot - (lower_barrier_temp - delta );
            return Result;
        }

        /// <summary>
        /// Discounted digital-call value exp(−r2·T) × N(d), scaled and shifted by the coupon range.
        /// With Notional, MinCouponPerc and MaxCouponPerc all zero, the scale is 1 and no shift
        /// applies. Otherwise the scale is (Max − Min) / 100 and Min / 100 is added: Min 2 and Max
        /// 10 with exp(−r2·T)·N(d) = 0.495 give 0.08 × 0.495 + 0.02 = 0.0596.
        /// </summary>
        public double Digital_Call(double spot, double r1, double r2, double strike, double TenorInYear, double volatility,
            double Notional, double MinCouponPerc, double MaxCouponPerc)
        {
            double Premium = 0;
            double couponMultiplier = 1;
            // Notional only acts as a switch here; its size never enters the result.
            if (Notional != 0 || MinCouponPerc != 0 || MaxCouponPerc != 0)
                couponMultiplier = (MaxCouponPerc - MinCouponPerc) / 100;

            Premium = couponMultiplier * (Math.Exp(-r2 * TenorInYear) *
                         CND(Dbs(spot, strike, r1, r2, volatility, TenorInYear))) + MinCouponPerc/100;
            return Premium;
        }

        /// <summary>
        /// Same as Digital_Call but uses 1 − N(d), so with the same inputs the two unscaled values
        /// sum to exp(−r2·T).
        /// </summary>
        public double Digital_Put(double spot, double r1, double r2, double strike, double TenorInYear, double volatility,
            double Notional, double MinCouponPerc, double MaxCouponPerc)
        {
            double Premium = 0;
            double couponMultiplier = 1;
            if (Notional != 0 || MinCouponPerc != 0 || MaxCouponPerc != 0)
                couponMultiplier = (MaxCouponPerc - MinCouponPerc) / 100;

            Premium = couponMultiplier * (Math.Exp(-r2 * TenorInYear) *
                         (1 - CND(Dbs(spot, strike, r1, r2, volatility, TenorInYear)))) + MinCouponPerc/100;
            return Premium;

        }

        /// <summary>
        /// Approximates the standard normal cumulative distribution. It multiplies a fifth-degree
        /// polynomial in t = 1 / (1 + 0.2316419·|d|) by the normal density exp(−d²/2)/√(2π). At d =
        /// 0, t = 1 and the coefficients sum to about 1.2533; dividing by √(2π) ≈ 2.5066 gives a
        /// tail of 0.5, so the result is 0.5.
        /// </summary>
        public double CND(double d)
        {
            double t = 1 / (1 + 0.2316419 * Math.Abs(d));
            double tail = (1.330274429 * Math.Pow(t, 5) - 1.821255978 * Math.Pow(t, 4) + 1.781477937 * Math.Pow(t, 3)
                          - 0.356563782 * Math.Pow(t, 2) + 0.31938153 * t) / Math.Sqrt(2 * Math.PI) * Math.Exp(-0.5 * d * d);
            // For negative d, 1 − (1 − tail) equals the tail itself, which by symmetry is the
            // lower-tail probability. Both t and the density use only |d| or d², so one tail
            // formula serves both signs.
            return d >= 0 ? 1 - tail : 1 - (1 - tail);
        }

        /// <summary>
        /// Returns (ln(S/K) + (r2 − r1 − σ²/2)·T) / (σ·√T), with r2 in the drift and r1 subtracted.
        /// Example: S = K, r2 = r1, σ = 0.1 and T = 1 give −0.005 / 0.1 = −0.05. A σ or T of 0
        /// divides by zero, giving an infinite or NaN result.
        /// </summary>
        public double Dbs(double spot, double strike, double r1, double r2, double vol, double TenorInYear)
        {
            return ((Math.Log(spot / strike) + (r2 - r1 - (vol * vol / 2)) * TenorInYear) / (vol * Math.Sqrt(TenorInYear)));
        }

        /// <summary>
        /// Entry point that maps a product code to one of the solvers and converts ExpiryDays and
        /// ForwardDays to years on a 365-day basis. It then fills delta and vega by repricing
        /// around the result.
        /// </summary>
        public double DigitalBSBackSolve(double premium, string optiontype, double rebate, string rebateCcy, double spot, double lower_barrier, double ExpiryDays,
            double ForwardDays, double r1, double r2, double vol, string product, string rebatePaidAt, double upper_barrier, double ccy1Basis, double ccy2Basis, double Notional,
            double MinCouponPerc, double MaxCouponPerc, double strike, double barrier, string SolveFor, ref double delta, ref double vega)
        {
            double Result =0;
            double TenorInYear = 0;
            double TenorForwardYear = 0;
            // Solving for the strike appends "K", so "uaop" becomes "uaopK" and, after ToUpper in
            // the switch, selects the UAOPK case. Products without a K case fall to default. A
            // null SolveFor throws NullReferenceException here.
            if (SolveFor.ToUpper() == "STRIKE")
            {
                product += "K";
            }
            // Example: 91 expiry days give 91/365 ≈ 0.2493 years.
            TenorInYear = ExpiryDays / 365;
            TenorForwardYear = ForwardDays / 365;
            BSB = new BlackScholesWithBarrier(oLogger);
            double Premium2 = 0;
            switch (product.ToUpper())
            {
                // OT and NT products share the single-barrier touch solvers; only the optiontype
                // string passed to FXOTNT differs.
                case "OTLB":
                    optiontype = "OT";
                    Result = OneTouch_NoTouch_BinaryOption_Backsolve_lower_barrier(premium, optiontype, rebate, rebateCcy, rebatePaidAt, spot, TenorInYear, TenorForwardYear, r1, r2, vol, Notional, MinCouponPerc, MaxCouponPerc);
                    break;
                case "OTUB":
                    optiontype = "OT";
                    Result = OneTouch_NoTouch_BinaryOption_Backsolve_upper_barrier(premium, optiontype, rebate, rebateCcy, rebatePaidAt, spot, TenorInYear, TenorForwardYear, r1, r2, vol, Notional, MinCouponPerc, MaxCouponPerc);
                    break;
                case "NTLB":
                    optiontype = "NT";
                    Result = OneTouch_NoTouch_BinaryOption_Backsolve_lower_barrier(premium, optiontype, rebate, rebateCcy, rebatePaidAt, spot, TenorInYear, TenorForwardYear, r1, r2, vol, Notional, MinCouponPerc, MaxCouponPerc);
                    break;
                case "NTUB":
                    optiontype = "NT";
                    Result = OneTouch_NoTouch_BinaryOption_Backsolve_upper_barrier(premium, optiontype, rebate, rebateCcy, rebatePaidAt, spot, TenorInYear, TenorForwardYear, r1, r2, vol, Notional, MinCouponPerc, MaxCouponPerc);
                    break;
                // The lower-barrier double solvers take upper_barrier as the fixed level, and the
                // upper-barrier ones take lower_barrier.
                case "DOTLB":
                    optiontype = "DOT";
                    Result = Double_NoTouch_OneTouch_BinaryOption_Backsolve_lower_barrier(premium, optiontype, rebate, rebateCcy, spot, upper_barrier, TenorInYear, TenorForwardYear, r1, r2, vol, Notional, MinCouponPerc, MaxCouponPerc);
                    break;
                case "DOTUB":
                    optiontype = "DOT";
                    Result = Double_NoTouch_OneTouch_BinaryOption_Backsolve_upper_barrier(premium, optiontype, rebate, rebateCcy, spot, lower_barrier, TenorInYear, TenorForwardYear, r1, r2, vol, Notional, MinCouponPerc, MaxCouponPerc);
                    break;
                case "DNTLB":
                    optiontype = "DNT";
                    Result = Double_NoTouch_OneTouch_BinaryOption_Backsolve_lower_barrier(premium, optiontype, rebate, rebateCcy, spot, upper_barrier, TenorInYear, TenorForwardYear, r1, r2, vol, Notional, MinCouponPerc, MaxCouponPerc);
                    break;
                case "DNTUB":
                    optiontype = "DNT";
                    Result = Double_NoTouch_OneTouch_BinaryOption_Backsolve_upper_barrier(premium, optiontype, rebate, rebateCcy, spot, lower_barrier, TenorInYear, TenorForwardYear, r1, r2, vol, Notional, MinCouponPerc, MaxCouponPerc);
                    break;
                // Digital cases price with the local Digital_Call or Digital_Put formulas and take
                // no barrier or rebate inputs.
                case "DC":
                    optiontype = "DC";
                    Result =Digital_Call_Backsolve_Strike(premium, spot, r1, r2, TenorInYear, vol, Notional, MinCouponPerc, MaxCouponPerc);
                    break;
                case "DP":
                    optiontype = "DP";
                    Result = Digital_Put_Backsolve_Strike(premium, spot, r1, r2, TenorInYear, vol, Notional, MinCouponPerc, MaxCouponPerc);
                    break;
                // Symmetric cases start from barriers 0.5% either side of spot and do not read the
                // lower_barrier or upper_barrier arguments.
                case "DNTSUB": // Double No Touch Symmetric Upper Barrier
                    optiontype = "DNT";
                    Result = Double_NoTouch_OneTouch_SymmetricUpperBarrier_Backsolve(premium, optiontype, rebate, rebateCcy, spot, TenorInYear, TenorForwardYear, r1, r2, vol, Notional, MinCouponPerc, MaxCouponPerc);
                    break;
                case "DOTSUB": //Double One Touch Symmetric Upper Barrier
                    optiontype = "DOT";
                    Result = Double_NoTouch_OneTouch_SymmetricUpperBarrier_Backsolve(premium, optiontype, rebate, rebateCcy, spot, TenorInYear, TenorForwardYear, r1, r2, vol, Notional, MinCouponPerc, MaxCouponPerc); ;
                    break;
                case "DNTSLB":  // Double No Touch Symmetric Lower Barrier
                    optiontype = "DNT";
                    Result = Double_NoTouch_OneTouch_SymmetricLowerBarrier_Backsolve(premium, optiontype, rebate, rebateCcy, spot, TenorInYear, TenorForwardYear, r1, r2, vol, Notional, MinCouponPerc, MaxCouponPerc);
                    break;
                case "DOTSLB":  // Double One Touch Symmetric Lower Barrier
                    optiontype = "DOT";
                    Result = Double_NoTouch_OneTouch_SymmetricLowerBarrier_Backsolve(premium, optiontype, rebate, rebateCcy, spot, TenorInYear, TenorForwardYear, r1, r2, vol, Notional, MinCouponPerc, MaxCouponPerc);
                    break;
                // Each of these eight barrier cases first prices a vanilla with the same strike.
                // If the target exceeds that price, 999999 is returned at once and delta and vega
                // are left as passed in.
                case "UAOP": // Up and Out Put
                    // The rewritten optiontype, such as "Standard UAOP", is what the solver and,
                    // for STRIKE or BARRIER, the greek calls send to CalculateBSPremium.
                    optiontype = "Standard UAOP";
                    Premium2 = BSB.CalculateBSPremium("VANILLA PUT", spot, r2, r1, strike, TenorInYear, TenorForwardYear, vol, barrier, barrier, barrier, "", 1);
                    if (premium > Premium2)
                        return 999999;
                    Result = Standard_UAOP_Backsolve_For_KO(premium, optiontype, spot, r1, r2, strike, TenorInYear, TenorForwardYear, vol, Notional, MaxCouponPerc, MinCouponPerc);
                    break;
                case "UAIP": // Up and In Put
                    optiontype = "Standard UAIP";
                    Premium2 = BSB.CalculateBSPremium("VANILLA PUT", spot, r2, r1, strike, TenorInYear, TenorForwardYear, vol, barrier, barrier, barrier, "", 1);
                    if (premium > Premium2)
                        return 999999;
                    Result = Standard_UAIP_Backsolve_For_KI(premium, optiontype, spot, r1, r2, strike, TenorInYear, TenorForwardYear, vol, Notional, MaxCouponPerc, MinCouponPerc);
                    break;
                case "DAOC": // Down and Out Call
                    optiontype = "Standard DAOC";
                    Premium2 = BSB.CalculateBSPremium("VANILLA CALL", spot, r2, r1, strike, TenorInYear, TenorForwardYear, vol, barrier, barrier, barrier, "", 1);
                    if (premium > Premium2)
                        return 999999;
                    Result = Standard_DAOC_Backsolve_For_KO(premium, optiontype, spot, r1, r2, strike, TenorInYear, TenorForwardYear, vol, Notional, MaxCouponPerc, MinCouponPerc);
                    break;
                case "DAIC": // Down and In Call
                    optiontype = "Standard DAIC";
                    Premium2 = BSB.CalculateBSPremium("VANILLA CALL", spot, r2, r1, strike, TenorInYear, TenorForwardYear, vol, barrier, barrier, barrier, "", 1);
                    if (premium > Premium2)
                        return 999999;
                    Result = Standard_DAIC_Backsolve_For_KI(premium, optiontype, spot, r1, r2, strike, TenorInYear, TenorForwardYear, vol, Notional, MaxCouponPerc, MinCouponPerc);
                    break;
                case "UAOC": // Up and Out Call
                    optiontype = "Reverse UAOC";
                    Premium2 = BSB.CalculateBSPremium("VANILLA CALL", spot, r2, r1, strike, TenorInYear, TenorForwardYear, vol, barrier, barrier, barrier, "", 1);
                    if (premium > Premium2)
                        return 999999;
                    Result = Reverse_UAOC_Backsolve_For_KO(premium, optiontype, spot, r1, r2, strike, TenorInYear, TenorForwardYear, vol, Notional, MaxCouponPerc, MinCouponPerc);
                    break;
                case "UAIC":  // Up and In Call
                    optiontype = "Reverse UAIC";
                    Premium2 = BSB.CalculateBSPremium("VANILLA CALL", spot, r2, r1, strike, TenorInYear, TenorForwardYear, vol, barrier, barrier, barrier, "", 1);
                    if (premium > Premium2)
                        return 999999;
                    Result = Reverse_UAIC_Backsolve_For_KI(premium, optiontype, spot, r1, r2, strike, TenorInYear, TenorForwardYear, vol, Notional, MaxCouponPerc, MinCouponPerc);
                    break;
                case "DAOP": // Down and Out Put
                    optiontype = "Reverse DAOP";
                    Premium2 = BSB.CalculateBSPremium("VANILLA PUT", spot, r2, r1, strike, TenorInYear, TenorForwardYear, vol, barrier, barrier, barrier, "", 1);
                    if (premium > Premium2)
                        return 999999;
                    Result = Reverse_DAOP_Backsolve_For_KO(premium, optiontype, spot, r1, r2, strike, TenorInYear, TenorForwardYear, vol, Notional, MaxCouponPerc, MinCouponPerc);
                    break;
                case "DAIP": // Down and In Put
                    optiontype = "Reverse DAIP";
                    Premium2 = BSB.CalculateBSPremium("VANILLA PUT", spot, r2, r1, strike, TenorInYear, TenorForwardYear, vol, barrier, barrier, barrier, "", 1);
                    if (premium > Premium2) { return 999999; }
                    Result = Reverse_DAIP_Backsolve_For_KI(premium, optiontype, spot, r1, r2, strike, TenorInYear, TenorForwardYear, vol, Notional, MaxCouponPerc, MinCouponPerc);
                    break;
                
                // Strike cases pass the fixed barrier, and each solver starts at that barrier as
                // its first strike guess.
                case "UAOPK":
                    optiontype = "Standard UAOP";
                    Result = Standard_UAOP_Backsolve_For_Strike(premium, optiontype, spot, r1, r2, barrier, TenorInYear, TenorForwardYear, vol, Notional, MaxCouponPerc, MinCouponPerc);
                    break;
                case "UAIPK":
                    optiontype = "Standard UAIP";
                    Result = Standard_UAIP_Backsolve_For_Strike(premium, optiontype, spot, r1, r2, barrier, TenorInYear, TenorForwardYear, vol, Notional, MaxCouponPerc, MinCouponPerc);
                    break;
                case "DAOCK":
                    optiontype = "Standard DAOC";
                    Result = Standard_DAOC_Backsolve_For_Strike(premium, optiontype, spot, r1, r2, barrier, TenorInYear, TenorForwardYear, vol, Notional, MaxCouponPerc, MinCouponPerc);
                    break;
                case "DAICK":
                    optiontype = "Standard DAIC";
                    Result = Standard_DAIC_Backsolve_For_Strike(premium, optiontype, spot, r1, r2, barrier, TenorInYear, TenorForwardYear, vol, Notional, MaxCouponPerc, MinCouponPerc);
                    break;
                case "UAOCK":
                    optiontype = "Reverse UAOC";
                    Result = Reverse_UAOC_Backsolve_For_Strike(premium, optiontype, spot, r1, r2, barrier, TenorInYear, TenorForwardYear, vol, Notional, MaxCouponPerc, MinCouponPerc);
                    break;
                case "UAICK":
                    optiontype = "Reverse UAIC";
                    Result = Reverse_UAIC_Backsolve_For_Strike(premium, optiontype, spot, r1, r2, barrier, TenorInYear, TenorForwardYear, vol, Notional, MaxCouponPerc, MinCouponPerc);
                    break;
                case "DAOPK":
                    optiontype = "Reverse DAOP";
                    Result = Reverse_DAOP_Backsolve_For_Strike(premium, optiontype, spot, r1, r2, barrier, TenorInYear, TenorForwardYear, vol, Notional, MaxCouponPerc, MinCouponPerc);
                    break;
                case "DAIPK":
                    optiontype = "Reverse DAIP";
                    Result = Reverse_DAIP_Backsolve_For_Strike(premium, optiontype, spot, r1, r2, barrier, TenorInYear, TenorForwardYear, vol, Notional, MaxCouponPerc, MinCouponPerc);
                    break;
                // An unmatched product leaves Result at 0. The STRIKE or BARRIER greek code below
                // still runs and prices at that 0.
                default:
                    break;
            }
            if (SolveFor.ToUpper() == "STRIKE")
            {
                // Delta is a central difference over ±1% of spot, scaled by 100: prices 0.0105 and
                // 0.0095 at spot 1.0 give 0.001 × 100 / 0.02 = 5. For STRIKE, the solved value is
                // the strike and the input barrier fills all three barrier slots.
                delta = (BSB.CalculateBSPremium(optiontype, spot * 1.01, r2, r1, Result, TenorInYear, TenorForwardYear, vol, barrier, barrier, barrier, "", 1) -
                      BSB.CalculateBSPremium(optiontype, spot * .99, r2, r1, Result, TenorInYear, TenorForwardYear, vol, barrier, barrier, barrier, "", 1)) *
                      100 / (0.02 * spot);
                // Vega bumps the volatility argument by ±0.01 absolute and scales the difference
                // by 100 / 0.02, which is 5000.
                vega = (BSB.CalculateBSPremium(optiontype, spot, r2, r1, Result, TenorInYear, TenorForwardYear, vol + 0.01, barrier, barrier, barrier, "", 1) -
                       BSB.CalculateBSPremium(optiontype, spot, r2, r1, Result, TenorInYear, TenorForwardYear, vol - 0.01, barrier, barrier, barrier, "", 1)) * 100 / (0.02);
                
            }

            else if (SolveFor.ToUpper() == "BARRIER")
            {
                // For BARRIER, the solved value fills all three barrier slots and the input strike
                // stays fixed. This test comes before the product checks, so SolveFor BARRIER
                // takes precedence even for DNT, DOT, OT or NT products.
                delta = (BSB.CalculateBSPremium(optiontype, spot * 1.01, r2, r1, strike, TenorInYear, TenorForwardYear, vol, Result, Result, Result, "", 1) -
                      BSB.CalculateBSPremium(optiontype, spot * .99, r2, r1, strike, TenorInYear, TenorForwardYear, vol, Result, Result, Result, "", 1)) *
                      100 / ( 0.02*spot);

                vega = (BSB.CalculateBSPremium(optiontype, spot, r2, r1, strike, TenorInYear, TenorForwardYear, vol + 0.01, Result, Result, Result, "", 1) -
                       BSB.CalculateBSPremium(optiontype, spot, r2, r1, strike, TenorInYear, TenorForwardYear, vol - 0.01, Result, Result, Result, "", 1)) * 100 / ( 0.02);

            }
            else if (product.ToUpper() == "DNTLB" || product.ToUpper()== "DOTLB")
            {
                // Applies when SolveFor is neither STRIKE nor BARRIER. The double-barrier lower
                // cases reprice with FXDOTDNT, holding upper_barrier and using the solved lower
                // barrier. Bumps and scaling match the branches above.
                delta = (BSB.FXDOTDNT(optiontype, rebate, rebateCcy, 1.01 * spot, Result, upper_barrier, TenorInYear, TenorForwardYear, r1, r2, vol, Notional, MinCouponPerc, MaxCouponPerc) -
                      BSB.FXDOTDNT(optiontype, rebate, rebateCcy, 0.99* spot, Result, upper_barrier, TenorInYear, TenorForwardYear, r1, r2, vol, Notional, MinCouponPerc, MaxCouponPerc)) *
                      100 / (0.02 * spot);

                vega = (BSB.FXDOTDNT(optiontype, rebate, rebateCcy, spot, Result, upper_barrier, TenorInYear, TenorForwardYear, r1, r2, vol+ 0.01, Notional, MinCouponPerc, MaxCouponPerc) -
                       BSB.FXDOTDNT(optiontype, rebate, rebateCcy, spot, Result, upper_barrier, TenorInYear, TenorForwardYear, r1, r2, vol - 0.01, Notional, MinCouponPerc, MaxCouponPerc)) *
                       100 / ( 0.02);

            }
            else if (product.ToUpper() == "DNTUB" || product.ToUpper()== "DOTUB")
            {
                // Upper-barrier counterpart: lower_barrier stays fixed and the solved value is the
                // upper barrier.
                delta = (BSB.FXDOTDNT(optiontype, rebate, rebateCcy, 1.01 * spot, lower_barrier, Result, TenorInYear, TenorForwardYear, r1, r2, vol, Notional, MinCouponPerc, MaxCouponPerc) -
                      BSB.FXDOTDNT(optiontype, rebate, rebateCcy, 0.99 * spot, lower_barrier, Result, TenorInYear, TenorForwardYear, r1, r2, vol, Notional, MinCouponPerc, MaxCouponPerc)) *
                      100 / ( 0.02*spot);

                vega = (BSB.FXDOTDNT(optiontype, rebate, rebateCcy, spot, lower_barrier, Result, TenorInYear, TenorForwardYear, r1, r2, vol + 0.01, Notional, MinCouponPerc, MaxCouponPerc) -
                       BSB.FXDOTDNT(optiontype, rebate, rebateCcy, spot, lower_barrier, Result, TenorInYear, TenorForwardYear, r1, r2, vol - 0.01, Notional, MinCouponPerc, MaxCouponPerc)) * 100 / (0.02);
            }
                
            else if (product.ToUpper()=="OTLB" || product.ToUpper()== "NTLB" || product.ToUpper()== "OTUB" || product.ToUpper() == "NTUB")
            {
                // Single-barrier touch products reprice with FXOTNT, passing the solved barrier
                // and rebatePaidAt. Products with no branch here, such as DC, DP and the symmetric
                // ones, leave delta and vega as the caller passed them.
                delta = (BSB.FXOTNT(optiontype, rebate, rebateCcy, rebatePaidAt, 1.01 * spot, Result, TenorInYear, TenorForwardYear, r1, r2, vol, Notional, MinCouponPerc, MaxCouponPerc) -
                      BSB.FXOTNT(optiontype, rebate, rebateCcy, rebatePaidAt, 0.99 * spot, Result, TenorInYear, TenorForwardYear, r1, r2, vol, Notional, MinCouponPerc, MaxCouponPerc)) *
                      100 / (0.02 * spot);

                vega = (BSB.FXOTNT(optiontype, rebate, rebateCcy, rebatePaidAt, spot, Result, TenorInYear, TenorForwardYear, r1, r2, vol + 0.01, Notional, MinCouponPerc, MaxCouponPerc) -
                       BSB.FXOTNT(optiontype, rebate, rebateCcy, rebatePaidAt, spot, Result, TenorInYear, TenorForwardYear, r1, r2, vol - 0.01, Notional, MinCouponPerc, MaxCouponPerc)) *
                       100 / (0.02);
            }
                
            
            return Result;
        }

        /// <summary>
        /// Solves for the strike of optype with the barrier fixed, starting at the barrier and
        /// probing 1% of spot below the strike. The update subtracts the capped Newton step, and
        /// the loop allows at most 1000 passes. The return adds the last step back to give the
        /// strike priced last.
        /// </summary>
        public double Reverse_UAIC_Backsolve_For_Strike(double premium, string optype, double spot, double r1, double r2, double barrier, double TenorInYear, double ForwardTenorInYear, double vol, double Notional, double MaxCouponPercent, double MinCouponPercent)
        {
            double M0 = 0.01 * spot;
            // Newton Raphson Algorithm
            double Call_Strike = barrier;
            int CountStrike = 0;
            double BS_PC_0 = 0;
            double BS_PC_1 = 0;
            BSB = new BlackScholesWithBarrier(oLogger);
            double delta = 0;
            do
            {
                BS_PC_0 = BSB.CalculateBSPremium(optype, spot, r2, r1, Call_Strike, TenorInYear, ForwardTenorInYear, vol, barrier, barrier, barrier, "", 1);
                BS_PC_1 = BSB.CalculateBSPremium(optype, spot, r2, r1, Call_Strike - M0, TenorInYear, ForwardTenorInYear, vol, barrier, barrier, barrier, "", 1);
                // Equal prices at the strike and the probe would make the slope zero, so the
                // current strike is returned directly.
                if (BS_PC_0 == BS_PC_1) { return Call_Strike; }

                delta = ((premium - BS_PC_0) / ((BS_PC_1 - BS_PC_0) / M0));
                Double tempVol = (premium - BS_PC_0) / premium;

                // Caps each strike move at 0.1% of spot while keeping its sign, for example 0.0011
                // for spot 1.1.
                if (Math.Abs(delta) > 0.001 * spot)
                    delta = 0.001 * spot * delta / Math.Abs(delta);

                Call_Strike = Call_Strike - delta;
                CountStrike += 1;
            } while ((Math.Abs((premium - BS_PC_0) / premium) > 0.000001) && CountStrike < 1000);
            return Call_Strike + delta;
        }

        /// <summary>
        /// Same strike search as the UAIC one, but it probes 1% of spot above the strike, adds the
        /// step, and removes it on return. At most 1000 passes.
        /// </summary>
        public double Reverse_DAOP_Backsolve_For_Strike(double premium, string optype, double spot, double r1, double r2, double barrier, double TenorInYear, double ForwardTenorInYear, double vol, double Notional, double MaxCouponPercent, double MinCouponPercent)
        {
            double M0 = 0.01 * spot;
            // Newton Raphson Algorithm
            double Call_Strike = barrier;
            int CountStrike = 0;
            double BS_PC_0 = 0;
            double BS_PC_1 = 0;
            BSB = new BlackScholesWithBarrier(oLogger);
            double delta = 0;
            do
            {
                BS_PC_0 = BSB.CalculateBSPremium(optype, spot, r2, r1, Call_Strike, TenorInYear, ForwardTenorInYear, vol, barrier, barrier, barrier, "", 1);
                BS_PC_1 = BSB.CalculateBSPremium(optype, spot, r2, r1, Call_Strike + M0, TenorInYear, ForwardTenorInYear, vol, barrier, barrier, barrier, "", 1);
                if (BS_PC_0 == BS_PC_1) { return Call_Strike; }

                delta = ((premium - BS_PC_0) / ((BS_PC_1 - BS_PC_0) / M0));
                Double tempVol = (premium - BS_PC_0) / premium;

                if (Math.Abs(delta) > 0.001 * spot)
                    delta = 0.001 * spot * delta / Math.Abs(delta);

                Call_Strike = Call_Strike + delta;
                CountStrike += 1;
            } while ((Math.Abs((premium - BS_PC_0) / premium) > 0.000001) && CountStrike < 1000);
            return Call_Strike - delta;
        }

        /// <summary>
        /// Strike search probing below, like the UAIC version. Its loop condition checks the count
        /// first with &lt;= 1000, allowing up to 1001 passes.
        /// </summary>
        public double Reverse_UAOC_Backsolve_For_Strike(double premium, string optype, double spot, double r1, double r2, double barrier, double TenorInYear, double ForwardTenorInYear, double vol, double Notional, double MaxCouponPercent, double MinCouponPercent)
        {
            double M0 = 0.01 * spot;
            // Newton Raphson Algorithm
            double Call_Strike = barrier;
            int CountStrike = 0;
            double BS_PC_0 = 0;
            double BS_PC_1 = 0;
            BSB = new BlackScholesWithBarrier(oLogger);
            double delta = 0;
            do
            {
                BS_PC_0 = BSB.CalculateBSPremium(optype, spot, r2, r1, Call_Strike, TenorInYear, ForwardTenorInYear, vol, barrier, barrier, barrier, "", 1);
                BS_PC_1 = BSB.CalculateBSPremium(optype, spot, r2, r1, Call_Strike - M0, TenorInYear, ForwardTenorInYear, vol, barrier, barrier, barrier, "", 1);
                if (BS_PC_0 == BS_PC_1) { return Call_Strike; }

                delta = ((premium - BS_PC_0) / ((BS_PC_1 - BS_PC_0) / M0));
                Double tempVol = (premium - BS_PC_0) / premium;

                if (Math.Abs(delta) > 0.001 * spot)
                    delta = 0.001 * spot * delta / Math.Abs(delta);

                Call_Strike = Call_Strike - delta;
                CountStrike += 1;
            } while ((CountStrike <= 1000) && (Math.Abs((premium - BS_PC_0) / premium) > 0.000001));
            return Call_Strike + delta;
        }

        /// <summary>
        /// Strike search probing 1% of spot above and starting at the barrier, adding the step each
        /// pass, with up to 1001 passes.
        /// </summary>
        public double Standard_DAIC_Backsolve_For_Strike(double premium, string optype, double spot, double r1, double r2, double barrier, double TenorInYear, double ForwardTenorInYear, double vol, double Notional, double MaxCouponPercent, double MinCouponPercent)
        {
            double M0 = 0.01 * spot;
            // Newton Raphson Algorithm
            double Call_Strike = barrier;
            int CountStrike = 0;
            double BS_PC_0 = 0;
            double BS_PC_1 = 0;
            BSB = new BlackScholesWithBarrier(oLogger);
            double delta = 0;
            do
            {
                BS_PC_0 = BSB.CalculateBSPremium(optype, spot, r2, r1, Call_Strike, TenorInYear, ForwardTenorInYear, vol, barrier, barrier, barrier, "", 1);
                BS_PC_1 = BSB.CalculateBSPremium(optype, spot, r2, r1, Call_Strike + M0, TenorInYear, ForwardTenorInYear, vol, barrier, barrier, barrier, "", 1);
                if (BS_PC_0 == BS_PC_1) { return Call_Strike; }

                delta = ((premium - BS_PC_0) / ((BS_PC_1 - BS_PC_0) / M0));
                Double tempVol = (premium - BS_PC_0) / premium;

                if (Math.Abs(delta) > 0.001 * spot)
                    delta = 0.001 * spot * delta / Math.Abs(delta);

                Call_Strike = Call_Strike + delta;
                CountStrike += 1;
            } while ((CountStrike <= 1000) && (Math.Abs((premium - BS_PC_0) / premium) > 0.000001));
            return Call_Strike - delta;
        }

        /// <summary>
        /// Body matches the DAIC strike search step for step; which option is priced comes only
        /// from the optype the caller passes.
        /// </summary>
        public double Standard_DAOC_Backsolve_For_Strike(double premium, string optype, double spot, double r1, double r2, double barrier, double TenorInYear, double ForwardTenorInYear, double vol, double Notional, double MaxCouponPercent, double MinCouponPercent)
        {
            double M0 = 0.01 * spot;
            // Newton Raphson Algorithm
            double Call_Strike = barrier;
            int CountStrike = 0;
            double BS_PC_0 = 0;
            double BS_PC_1 = 0;
            BSB = new BlackScholesWithBarrier(oLogger);
            double delta = 0;
            do
            {
                BS_PC_0 = BSB.CalculateBSPremium(optype, spot, r2, r1, Call_Strike, TenorInYear, ForwardTenorInYear, vol, barrier, barrier, barrier, "", 1);
                BS_PC_1 = BSB.CalculateBSPremium(optype, spot, r2, r1, Call_Strike + M0, TenorInYear, ForwardTenorInYear, vol, barrier, barrier, barrier, "", 1);
                if (BS_PC_0 == BS_PC_1) { return Call_Strike; }

                delta = ((premium - BS_PC_0) / ((BS_PC_1 - BS_PC_0) / M0));
                Double tempVol = (premium - BS_PC_0) / premium;

                if (Math.Abs(delta) > 0.001 * spot)
                    delta = 0.001 * spot * delta / Math.Abs(delta);

                Call_Strike = Call_Strike + delta;
                CountStrike += 1;
            } while ((CountStrike <= 1000) && (Math.Abs((premium - BS_PC_0) / premium) > 0.000001));
            return Call_Strike - delta;
        }

        /// <summary>
        /// Strike search probing 1% of spot below the strike and subtracting the step, with up to
        /// 1001 passes.
        /// </summary>
        public double Standard_UAOP_Backsolve_For_Strike(double premium, string optype, double spot, double r1, double r2, double barrier, double TenorInYear, double ForwardTenorInYear, double vol, double Notional, double MaxCouponPercent, double MinCouponPercent)
        {
            double M0 = 0.01 * spot;
            // Newton Raphson Algorithm
            double Call_Strike = barrier;
            int CountStrike = 0;
            double BS_PC_0 = 0;
            double BS_PC_1 = 0;
            BSB = new BlackScholesWithBarrier(oLogger);

            double delta = 0;
            do
            {
                BS_PC_0 = BSB.CalculateBSPremium(optype, spot, r2, r1, Call_Strike, TenorInYear, ForwardTenorInYear, vol, barrier, barrier, barrier, "", 1);
                BS_PC_1 = BSB.CalculateBSPremium(optype, spot, r2, r1, Call_Strike - M0, TenorInYear, ForwardTenorInYear, vol, barrier, barrier, barrier, "", 1);
                if (BS_PC_0 == BS_PC_1) { return Call_Strike; }

                delta = ((premium - BS_PC_0) / ((BS_PC_1 - BS_PC_0) / M0));
                Double tempVol = (premium - BS_PC_0) / premium;

                if (Math.Abs(delta) > 0.001 * spot)
                    delta = 0.001 * spot * delta / Math.Abs(delta);

                Call_Strike = Call_Strike - delta;
                CountStrike += 1;
            } while ((CountStrike <= 1000) && (Math.Abs((premium - BS_PC_0) / premium) > 0.000001));
            return Call_Strike + delta;
        }

        /// <summary>
        /// Same as the UAOP strike search, probing below with up to 1001 passes; the priced option
        /// comes from optype.
        /// </summary>
        public double Standard_UAIP_Backsolve_For_Strike(double premium, string optype, double spot, double r1, double r2, double barrier, double TenorInYear, double ForwardTenorInYear, double vol, double Notional, double MaxCouponPercent, double MinCouponPercent)
        {
            double M0 = 0.01 * spot;
            // Newton Raphson Algorithm
            double Call_Strike = barrier;
            int CountStrike = 0;
            double BS_PC_0 = 0;
            double BS_PC_1 = 0;
            BSB = new BlackScholesWithBarrier(oLogger);
            double delta = 0;
            do
            {
                BS_PC_0 = BSB.CalculateBSPremium(optype, spot, r2, r1, Call_Strike, TenorInYear, ForwardTenorInYear, vol, barrier, barrier, barrier, "", 1);
                BS_PC_1 = BSB.CalculateBSPremium(optype, spot, r2, r1, Call_Strike - M0, TenorInYear, ForwardTenorInYear, vol, barrier, barrier, barrier, "", 1);
                if (BS_PC_0 == BS_PC_1) { return Call_Strike; }

                delta = ((premium - BS_PC_0) / ((BS_PC_1 - BS_PC_0) / M0));
                Double tempVol = (premium - BS_PC_0) / premium;

                if (Math.Abs(delta) > 0.001 * spot)
                    delta = 0.001 * spot * delta / Math.Abs(delta);

                Call_Strike = Call_Strike - delta;
                CountStrike += 1;
            } while ((CountStrike <= 1000) && (Math.Abs((premium - BS_PC_0) / premium) > 0.000001));
            return Call_Strike + delta;
        }

        /// <summary>
        /// Strike search probing above and adding the step, limited to 1000 passes by its count
        /// &lt; 1000 test.
        /// </summary>
        public double Reverse_DAIP_Backsolve_For_Strike(double premium, string optype, double spot, double r1, double r2, double barrier, double TenorInYear, double ForwardTenorInYear, double vol, double Notional, double MaxCouponPercent, double MinCouponPercent)
        {
            double M0 = 0.01 * spot;
            // Newton Raphson Algorithm
            double Call_Strike = barrier;
            int CountStrike = 0;
            double BS_PC_0 = 0;
            double BS_PC_1 = 0;
            BSB = new BlackScholesWithBarrier(oLogger);
            double delta = 0;
            do
            {
                BS_PC_0 = BSB.CalculateBSPremium(optype, spot, r2, r1, Call_Strike, TenorInYear, ForwardTenorInYear, vol, barrier, barrier, barrier, "", 1);
                BS_PC_1 = BSB.CalculateBSPremium(optype, spot, r2, r1, Call_Strike + M0, TenorInYear, ForwardTenorInYear, vol, barrier, barrier, barrier, "", 1);
                if (BS_PC_0 == BS_PC_1) { return Call_Strike; }

                delta = ((premium - BS_PC_0) / ((BS_PC_1 - BS_PC_0) / M0));
                Double tempVol = (premium - BS_PC_0) / premium;

                if (Math.Abs(delta) > 0.001 * spot)
                    delta = 0.001 * spot * delta / Math.Abs(delta);

                Call_Strike = Call_Strike + delta;
                CountStrike += 1;
            } while ((Math.Abs((premium - BS_PC_0) / premium) > 0.000001) && CountStrike < 1000);
            return Call_Strike - delta;
        }

        /// <summary>
        /// Solves for the barrier with the strike fixed, starting at the larger of spot and strike
        /// and probing above by 0.1% of the strike. The barrier fills the ninth and tenth slots
        /// with 0 in the eleventh. Example: spot 1.0 and strike 1.05 start at 1.05 with a probe of
        /// 0.00105.
        /// </summary>
        public double Standard_UAOP_Backsolve_For_KO(double premium, string optype, double spot, double r1, double r2, double strike, double TenorInYear, double ForwardTenorInYear, double vol, double Notional, double MaxCouponPercent, double MinCouponPercent)
        {

            double M0 = 0.001 * strike;
            double BS_UOP_0 = 0;
            double BS_UOP_1 = 0;
            // Newton Raphson Algorithm
            double barrier = Math.Max(spot, strike);
            int Count = 0;
            BSB = new BlackScholesWithBarrier(oLogger);

            double delta = 0;
            do
            {
                BS_UOP_0 = BSB.CalculateBSPremium(optype, spot, r2, r1, strike, TenorInYear, ForwardTenorInYear, vol, barrier, barrier, 0, "", 1);
                BS_UOP_1 = BSB.CalculateBSPremium(optype, spot, r2, r1, strike, TenorInYear, ForwardTenorInYear, vol, barrier + M0, barrier + M0, 0, "", 1);
                // A flat price over the probe returns the current barrier, which on the first pass
                // is max(spot, strike).
                if (BS_UOP_0 == BS_UOP_1) { return barrier; }

                delta = ((premium - BS_UOP_0) / ((BS_UOP_1 - BS_UOP_0) / M0));
                Double tempVol = (premium - BS_UOP_0) / premium;

                if (Math.Abs(delta) > 0.001 * spot)
                    delta = 0.001 * spot * delta / Math.Abs(delta);

                barrier = barrier + delta;
                Count++;
            } while ((Math.Abs((premium - BS_UOP_0) / premium) > 0.000001) && Count < 1000);
            // Removes the last step so the returned barrier is the one priced in the final pass;
            // the loop runs at most 1000 passes.
            return barrier - delta;
        }

        /// <summary>
        /// Barrier search starting at max(spot, strike) and probing above by 0.1% of spot rather
        /// than of the strike.
        /// </summary>
        public double Standard_UAIP_Backsolve_For_KI(double premium, string optype, double spot, double r1, double r2, double strike, double TenorInYear, double ForwardTenorInYear, double vol, double Notional, double MaxCouponPercent, double MinCouponPercent)
        {
            double M0 = 0.001 * spot;
            // Newton Raphson Algorithm
            double barrier = Math.Max(spot, strike);
            int Count = 0;
            double BS_UIP_0 = 0;
            double BS_UIP_1 = 0;
            BSB = new BlackScholesWithBarrier(oLogger);

            double delta = 0;
            do
            {
                BS_UIP_0 = BSB.CalculateBSPremium(optype, spot, r2, r1, strike, TenorInYear, ForwardTenorInYear, vol, barrier, barrier, 0, "", 1);
                BS_UIP_1 = BSB.CalculateBSPremium(optype, spot, r2, r1, strike, TenorInYear, ForwardTenorInYear, vol, barrier + M0, barrier + M0, 0, "", 1);
                if (BS_UIP_0 == BS_UIP_1) { return barrier; }

                delta = ((premium - BS_UIP_0) / ((BS_UIP_1 - BS_UIP_0) / M0));
                Double tempVol = (premium - BS_UIP_0) / premium;

                if (Math.Abs(delta) > 0.001 * spot)
                    delta = 0.001 * spot * delta / Math.Abs(delta);

                barrier = barrier + delta;
                Count++;
            } while ((Math.Abs((premium - BS_UIP_0) / premium) > 0.000001) && Count < 1000);

            return barrier - delta;
        }

        /// <summary>
        /// Barrier search starting at min(spot, strike) and probing 0.1% of spot below. The step is
        /// subtracted because the slope is measured downward.
        /// </summary>
        public double Standard_DAOC_Backsolve_For_KO(double premium, string optype, double spot, double r1, double r2, double strike, double TenorInYear, double ForwardTenorInYear, double vol, double Notional, double MaxCouponPercent, double MinCouponPercent)
        {

            double M0 = 0.001 * spot;
            // Newton Raphson Algorithm
            double barrier = Math.Min(spot, strike);
            int Count = 0;
            double BS_DOC_0 = 0;
            double BS_DOC_1 = 0;
            BSB = new BlackScholesWithBarrier(oLogger);

            double delta = 0;
            do
            {
                BS_DOC_0 = BSB.CalculateBSPremium(optype, spot, r2, r1, strike, TenorInYear, ForwardTenorInYear, vol, barrier, barrier, 0, "", 1);
                BS_DOC_1 = BSB.CalculateBSPremium(optype, spot, r2, r1, strike, TenorInYear, ForwardTenorInYear, vol, barrier - M0, barrier - M0, 0, "", 1);
                if (BS_DOC_0 == BS_DOC_1) { return barrier; }

                delta = ((premium - BS_DOC_0) / ((BS_DOC_1 - BS_DOC_0) / M0));
                Double tempVol = (premium - BS_DOC_0) / premium;

                if (Math.Abs(delta) > 0.001 * spot)
                    delta = 0.001 * spot * delta / Math.Abs(delta);

                barrier = barrier - delta;
                Count++;
            } while ((Math.Abs((premium - BS_DOC_0) / premium) > 0.000001) && Count < 1000);

            return barrier + delta;
        }

        /// <summary>
        /// Same downward barrier search as the DAOC one, starting at min(spot, strike) with a probe
        /// of 0.1% of spot.
        /// </summary>
        public double Standard_DAIC_Backsolve_For_KI(double premium, string optype, double spot, double r1, double r2, double strike, double TenorInYear, double ForwardTenorInYear, double vol, double Notional, double MaxCouponPercent, double MinCouponPercent)
        {
            double M0 = 0.001 * spot;
            // Newton Raphson Algorithm
            double barrier = Math.Min(spot, strike);
            int Count = 0;
            double BS_DIC_0 = 0;
            double BS_DIC_1 = 0;
            BSB = new BlackScholesWithBarrier(oLogger);

            double delta = 0;
            do
            {
                BS_DIC_0 = BSB.CalculateBSPremium(optype, spot, r2, r1, strike, TenorInYear, ForwardTenorInYear, vol, barrier, barrier, 0, "", 1);
                BS_DIC_1 = BSB.CalculateBSPremium(optype, spot, r2, r1, strike, TenorInYear, ForwardTenorInYear, vol, barrier - M0, barrier - M0, 0, "", 1);
                if (BS_DIC_0 == BS_DIC_1) { return barrier; }

                delta = ((premium - BS_DIC_0) / ((BS_DIC_1 - BS_DIC_0) / M0));
                Double tempVol = (premium - BS_DIC_0) / premium;

                if (Math.Abs(delta) > 0.001 * spot)
                    delta = 0.001 * spot * delta / Math.Abs(delta);

                barrier = barrier - delta;
                Count++;
            } while ((Math.Abs((premium - BS_DIC_0) / premium) > 0.000001) && Count < 1000);
            return barrier + delta;
        }

        /// <summary>
        /// Downward barrier search from min(spot, strike) with a probe of 1% of spot, returning the
        /// barrier priced last.
        /// </summary>
        public double Reverse_DAIP_Backsolve_For_KI(double premium, string optype, double spot, double r1, double r2, double strike, double TenorInYear, double ForwardTenorInYear, double vol, double Notional, double MaxCouponPercent, double MinCouponPercent)
        {
            double M0 = 0.01 * spot;
            // Newton Raphson Algorithm
            double barrier = Math.Min(spot, strike);
            int Count = 0;
            double BS_DIP_0 = 0;
            double BS_DIP_1 = 0;
            BSB = new BlackScholesWithBarrier(oLogger);

            double delta = 0;
            do
            {
                BS_DIP_0 = BSB.CalculateBSPremium(optype, spot, r2, r1, strike, TenorInYear, ForwardTenorInYear, vol, barrier, barrier, 0, "", 1);
                BS_DIP_1 = BSB.CalculateBSPremium(optype, spot, r2, r1, strike, TenorInYear, ForwardTenorInYear, vol, barrier - M0, 0, 0, "", 1);
                if (BS_DIP_0 == BS_DIP_1) { return barrier; }

                delta = ((premium - BS_DIP_0) / ((BS_DIP_1 - BS_DIP_0) / M0));
                Double tempVol = (premium - BS_DIP_0) / premium;

                if (Math.Abs(delta) > 0.001 * spot)
                    delta = 0.001 * spot * delta / Math.Abs(delta);

                barrier = barrier - delta;
                Count++;
            } while ((Math.Abs((premium - BS_DIP_0) / premium) > 0.000001) && Count < 1000);

            return barrier + delta;
        }

        /// <summary>
        /// Downward barrier search starting at spot whatever the strike, with a probe of 1% of
        /// spot.
        /// </summary>
        public double Standard_DAIP_Backsolve_For_KI(double premium, string optype, double spot, double r1, double r2, double strike, double TenorInYear, double ForwardTenorInYear, double vol, double Notional, double MaxCouponPercent, double MinCouponPercent)
        {
            double M0 = 0.01 * spot;
            // Newton Raphson Algorithm
            double barrier = spot;
            int Count = 0;
            double BS_DIP_0 = 0;
            double BS_DIP_1 = 0;
            BSB = new BlackScholesWithBarrier(oLogger);

            double delta = 0;
            do
            {
                BS_DIP_0 = BSB.CalculateBSPremium(optype, spot, r2, r1, strike, TenorInYear, ForwardTenorInYear, vol, barrier, barrier, 0, "", 1);
                BS_DIP_1 = BSB.CalculateBSPremium(optype, spot, r2, r1, strike, TenorInYear, ForwardTenorInYear, vol, barrier - M0, 0, 0, "", 1);
                if (BS_DIP_0 == BS_DIP_1) { return barrier; }

                delta = ((premium - BS_DIP_0) / ((BS_DIP_1 - BS_DIP_0) / M0));
                Double tempVol = (premium - BS_DIP_0) / premium;

                if (Math.Abs(delta) > 0.001 * spot)
                    delta = 0.001 * spot * delta / Math.Abs(delta);

                barrier = barrier - delta;
                Count++;
            } while ((Math.Abs((premium - BS_DIP_0) / premium) > 0.000001) && Count < 1000);

            return barrier + delta;
        }

        /// <summary>
        /// Upward barrier search from max(spot, strike) with a probe of 1% of spot, ten times the
        /// probe used by the Standard up searches.
        /// </summary>
        public double Reverse_UAOC_Backsolve_For_KO(double premium, string optype, double spot, double r1, double r2, double strike, double TenorInYear, double ForwardTenorInYear, double vol, double Notional, double MaxCouponPercent, double MinCouponPercent)
        {
            double M0 = 0.01 * spot;
            // Newton Raphson Algorithm
            double barrier = Math.Max(spot, strike);
            int Count = 0;
            double BS_UOC_0 = 0;
            double BS_UOC_1 = 0;
            BSB = new BlackScholesWithBarrier(oLogger);

            double delta = 0;
            do
            {
                BS_UOC_0 = BSB.CalculateBSPremium(optype, spot, r2, r1, strike, TenorInYear, ForwardTenorInYear, vol, barrier, barrier, 0, "", 1);
                BS_UOC_1 = BSB.CalculateBSPremium(optype, spot, r2, r1, strike, TenorInYear, ForwardTenorInYear, vol, barrier + M0, barrier + M0, 0, "", 1);
                if (BS_UOC_0 == BS_UOC_1) { return barrier; }

                delta = ((premium - BS_UOC_0) / ((BS_UOC_1 - BS_UOC_0) / M0));
                Double tempVol = (premium - BS_UOC_0) / premium;

                if (Math.Abs(delta) > 0.001 * spot)
                    delta = 0.001 * spot * delta / Math.Abs(delta);

                barrier = barrier + delta;
                Count++;
            } while ((Math.Abs((premium - BS_UOC_0) / premium) > 0.000001) && Count < 1000);

            return barrier - delta;
        }

        /// <summary>
        /// Upward barrier search from max(spot, strike) with a 1% of spot probe and up to 1000
        /// passes, returning the barrier priced last.
        /// </summary>
        public double Reverse_UAIC_Backsolve_For_KI(double premium, string optype, double spot, double r1, double r2, double strike, double TenorInYear, double ForwardTenorInYear, double vol, double Notional, double MaxCouponPercent, double MinCouponPercent)
        {
            double M0 = 0.01 * spot;
            // Newton Raphson Algorithm
            double barrier = Math.Max(spot, strike);
            int Count = 0;
            double BS_UIC_0 = 0;
            double BS_UIC_1 = 0;
            BSB = new BlackScholesWithBarrier(oLogger);

            double delta = 0;
            do
            {
                BS_UIC_0 = BSB.CalculateBSPremium(optype, spot, r2, r1, strike, TenorInYear, ForwardTenorInYear, vol, barrier, barrier, 0, "", 1);
                BS_UIC_1 = BSB.CalculateBSPremium(optype, spot, r2, r1, strike, TenorInYear, ForwardTenorInYear, vol, barrier + M0, barrier + M0, 0, "", 1);
                if (BS_UIC_0 == BS_UIC_1) { return barrier; }

                delta = ((premium - BS_UIC_0) / ((BS_UIC_1 - BS_UIC_0) / M0));
                Double tempVol = (premium - BS_UIC_0) / premium;

                if (Math.Abs(delta) > 0.001 * spot)
                    delta = 0.001 * spot * delta / Math.Abs(delta);

                barrier = barrier + delta;
                Count++;
            } while ((Math.Abs((premium - BS_UIC_0) / premium) > 0.000001) && Count < 1000);

            return barrier - delta;
        }


        /// <summary>
        /// Downward barrier search from min(spot, strike) whose probe is 1% of the strike rather
        /// than of spot; the step cap is still 0.1% of spot. Example: strike 1.10 and spot 1.15
        /// start at 1.10 with a probe of 0.011.
        /// </summary>
        public double Reverse_DAOP_Backsolve_For_KO(double premium, string optype, double spot, double r1, double r2, double strike, double TenorInYear, double ForwardTenorInYear, double vol, double Notional, double MaxCouponPercent, double MinCouponPercent)
        {
            double M0 = 0.01 * strike;
            // Newton Raphson Algorithm
            double barrier = Math.Min(spot, strike);
            int Count = 0;
            double BS_DOP_0 = 0;
            double BS_DOP_1 = 0;
            BSB = new BlackScholesWithBarrier(oLogger);

            double delta = 0;
            do
            {
                BS_DOP_0 = BSB.CalculateBSPremium(optype, spot, r2, r1, strike, TenorInYear, ForwardTenorInYear, vol, barrier, barrier, 0, "", 1);
                BS_DOP_1 = BSB.CalculateBSPremium(optype, spot, r2, r1, strike, TenorInYear, ForwardTenorInYear, vol, barrier - M0, barrier - M0, 0, "", 1);
                if (BS_DOP_0 == BS_DOP_1) { return barrier; }

                delta = ((premium - BS_DOP_0) / ((BS_DOP_1 - BS_DOP_0) / M0));
                Double tempVol = (premium - BS_DOP_0) / premium;

                if (Math.Abs(delta) > 0.001 * spot)
                    delta = 0.001 * spot * delta / Math.Abs(delta);

                barrier = barrier - delta;
                Count++;
            } while ((Math.Abs((premium - BS_DOP_0) / premium) > 0.000001) && Count < 1000);

            return barrier + delta;
        }
    }
}
