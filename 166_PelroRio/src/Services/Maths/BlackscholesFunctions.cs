/*
 * Prices European calls and puts with Black-Scholes using two times: option expiry sets the
 * volatility term, and a separate forward time sets the discount factors. It also backsolves a
 * call strike from a target premium. A Cap_Floor instance supplies the cumulative normal values. A
 * GreekFunctions flag picks which time enters the d1 drift term. The backsolver calls BSCall_2T,
 * so it follows the same flag.
 */
using System;

namespace PelroRio.Services.Maths
{
    internal class BlackscholesFunctions
    {
        #region locals
        private Cap_Floor objcap_floor;
        private GreekFunctions obj_greek;

        #endregion


        public BlackscholesFunctions()
        {
            objcap_floor = new Cap_Floor();
            obj_greek = new GreekFunctions();
        }

        #region core blackscholes formulas

        /// <summary>
        /// The drift uses IR2 - IR1, so IR1 discounts the spot leg and IR2 discounts the strike
        /// leg. The discount factors always use T_fwd_year. Vol and T_opt_year both divide d1, so
        /// they must be positive.
        /// </summary>
        public double BSCall_2T(double spot, double IR1, double IR2, double Vol, double T_opt_year, double strike, double T_fwd_year)
        {
            double premium, cap, foggy, d1, d2;

            // When the flag is set, the drift runs over option time only, so d1 reduces to
            // single-time Black-Scholes and only the discounting still uses forward time.
            if (obj_greek.UseOnlyExpiryDaysInVolDeltaPremiumCalculations())
            {
                d1 = (Math.Log(spot / strike) + (IR2 - IR1) * T_opt_year + Vol * Vol / 2 * T_opt_year) / (Vol * Math.Sqrt(T_opt_year));
            }
            else
            {
                d1 = (Math.Log(spot / strike) + (IR2 - IR1) * T_fwd_year + Vol * Vol / 2 * T_opt_year) / (Vol * Math.Sqrt(T_opt_year));
            }

            d2 = d1 - Vol * Math.Sqrt(T_opt_year);


            cap = objcap_floor.CND(d1);
            foggy = objcap_floor.CND(d2);
            premium = spot * Math.Exp(-IR1 * T_fwd_year) * cap - strike * Math.Exp(-IR2 * T_fwd_year) * foggy;

            return premium;
        }

        /// <summary>
        /// Same price as BSCall_2T, but the drift always uses forward time and the flag is never
        /// consulted.
        /// </summary>
        public double BSCall_2T_internal(double spot, double IR1, double IR2, double Vol, double T_opt_year, double strike, double T_fwd_year)
        {
            double premium, cap, foggy, d1, d2;
            
            d1 = (Math.Log(spot / strike) + (IR2 - IR1) * T_fwd_year + Vol * Vol / 2 * T_opt_year) / (Vol * Math.Sqrt(T_opt_year));
            d2 = d1 - Vol * Math.Sqrt(T_opt_year);

            cap = objcap_floor.CND(d1);
            foggy = objcap_floor.CND(d2);
            premium = spot * Math.Exp(-IR1 * T_fwd_year) * cap - strike * Math.Exp(-IR2 * T_fwd_year) * foggy;

            return premium;
        }

        /// <summary>
        /// Mirrors the call with N(-d1) and N(-d2), and honours the same flag for the drift time.
        /// </summary>
        public double BSPut_2T(double spot, double IR1, double IR2, double Vol, double Expiry, double strike, double t_Fwd)
        {
            double premium, cap, foggy, d1, d2;

            if (obj_greek.UseOnlyExpiryDaysInVolDeltaPremiumCalculations())
            {
                d1 = (Math.Log(spot / strike) + ((IR2 - IR1) * Expiry + Vol * Vol / 2 * Expiry)) / (Vol * (Math.Sqrt(Expiry)));
            }
            else
            {
                d1 = (Math.Log(spot / strike) + ((IR2 - IR1) * t_Fwd + Vol * Vol / 2 * Expiry)) / (Vol * (Math.Sqrt(Expiry)));
            }
            d2 = d1 - Vol * Math.Sqrt(Expiry);


            cap = objcap_floor.CND(-d1);
            foggy = objcap_floor.CND(-d2);
            premium = strike * Math.Exp(-IR2 * t_Fwd) * foggy - spot * Math.Exp(-IR1 * t_Fwd) * cap;

            return premium;
        }

        #endregion

        #region backsolver functions

        /// <summary>
        /// The unknown is the strike. The search starts at spot and returns the strike whose call
        /// premium matches price. Note that q is passed as IR1 and r as IR2.
        /// </summary>
        public double Backsolve_BSCall_2T(double S, double X, double r, double q, double v, double T_expiry, double price, double T_fwd, double errorTerm)
        {
            double x0 = S;     /* initial guess */
            double deltax = 0;
            deltax = errorTerm;             /* error term to prevent 0 derivative, to be adjusted according to / magnitude of S */
            double root = x0;
            double f, fprime;
            int k = 0;

            do
            {
                x0 = root;
                f = BSCall_2T(S, q, r, v, T_expiry, x0, T_fwd) - price;
                fprime = BSCall_2T(S, q, r, v, T_expiry, x0 + deltax, T_fwd) - price;
                // This is a finite-difference Newton step. For example, with f=2, fprime=1.9 and
                // deltax=0.01, root = x0 - 0.02/(-0.1) = x0 + 0.2. If fprime equals f, the step
                // divides by zero.
                root = x0 - f * deltax / (fprime - f);
                k++;
            } while (k <= 100 && Math.Abs(x0 - root) > 0.0000000001);


            // After 101 passes without a change below 1e-10, the method returns 0 as a failure
            // marker instead of the last estimate.
            if (k > 100)
            {

                return 0;
            }
            else
            {

                return root;
            }
        }
        #endregion

        #region delta premium functions

        private double CPP_d1_FX_2T(double S, double X, double r, double q, double v, double T_Set, double T_Mat)
        {
            double d1;
            // This matches the d1 in BSCall_2T_internal, with r - q playing the role of IR2 - IR1.
            d1 = (Math.Log(S / X) + (r - q) * T_Set + v * v / 2 * T_Mat) / (v * Math.Sqrt(T_Mat));
            return d1;
        }

        private double CPP_d2_FX_2T(double S, double X, double r, double q, double v, double T_Set, double T_Mat)
        {
            double d2;
            // Writing -v*v/2 directly gives the same value as d1 - v*Sqrt(T_Mat).
            d2 = (Math.Log(S / X) + (r - q) * T_Set - v * v / 2 * T_Mat) / (v * Math.Sqrt(T_Mat));
            return d2;
        }

        private double CPP_dd1dXFX_2T(double S, double X, double r, double q, double v, double T_Set, double T_Mat)
        {
            double dd1dX;
            // The derivative of ln(S/X) with respect to X is -1/X, scaled by 1/(v*Sqrt(T_Mat)).
            dd1dX = -1 / X / Math.Sqrt(T_Mat) / v;
            return dd1dX;
        }

        private double CPP_dd2dXFX_2T(double S, double X, double r, double q, double v, double T_Set, double T_Mat)
        {
            double dd2dX;
            // d2 differs from d1 by a term that does not depend on X, so both have the same strike
            // derivative.
            dd2dX = -1 / X / Math.Sqrt(T_Mat) / v;
            return dd2dX;
        }
        #endregion
    }
}
