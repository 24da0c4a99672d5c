/*
 * Finds the strike at which a chosen option pricer matches a target price, using a Newton
 * iteration whose slope comes from a forward difference in strike. Each back-solve starts at spot
 * and reprices at the current strike and at that strike plus a small bump. It then moves the
 * strike by f·a/(g−f). The four back-solves differ only in which pricer they call. The plain call
 * pricer and its normal-distribution helper are defined here, while the barrier and vanna-volga
 * pricers come from two held objects, and 0 is the value returned when the loop runs out of
 * iterations.
 */
using System;

namespace PelroRio.Service.PremiumCalculations.ServiceFunctions
{
    public class FXStrikeBackSolve
    {
        /// <summary>
        /// Pricer used only by Backsolve_AmericanBarrier; it is created with the instance and never
        /// replaced.
        /// </summary>
        private American_Option_Pricing OBJAmericanOptionPricing = new American_Option_Pricing();
        /// <summary>
        /// Pricer shared by the European barrier and vanna-volga back-solves.
        /// </summary>
        private vanna_volga_functions OBJVannaVolgaFunctions = new vanna_volga_functions();

        /// <summary>
        /// Returns the strike at which BSCall_2T_internal equals price, or 0 on failure. The rates
        /// are passed on as IR1 then IR2, matching the pricer's parameter order.
        /// </summary>
        public Double Backsolve_BSCall_2T(Double S, Double X, Double IR2, Double IR1, Double v, Double T_expiry, Double price, Double T_fwd)
        {
            Double TempX;
            Double a;
            Double b;
            Double f;
            Double g;
            int Steps;
            TempX = S;
            // Strike bump a for the finite-difference slope: (g - f) / a approximates the change
            // in price per unit of strike.
            a = 1 / 1E+06;
            b = TempX;
            f = 0;
            g = 0;
            int incrementer=0;
            do
            {
                TempX = b;
                f = this.BSCall_2T_internal(S, IR1, IR2, v, T_expiry, TempX, T_fwd) - price;
                g = this.BSCall_2T_internal(S, IR1, IR2, v, T_expiry, TempX + a, T_fwd) - price;
                // Newton step. For example, f = -0.02 and g - f = -4e-8 with a = 1e-6 give
                // f·a/(g−f) = 0.5, so the strike drops by 0.5, which raises a call price that was
                // below target. If g equals f the division gives infinity or NaN.
                b = TempX - f * a / (g - f);
                Steps = ++incrementer;
            }
            while ((Steps <= 50) && (Math.Abs(TempX - b) > 1E-12));
            // A counter of 51 means the loop used up its iterations, so 0 is returned instead of
            // the last estimate.
            if (Steps > 50)
            {
                return 0;
            }
            else
            {
                return b;
            }
        }

        public Double Backsolve_EuropeanBarrier(string OptionType, Double S, Double X, Double IR2, Double IR1, Double Vol, Double FixingDays, Double price, Double ForwardDays, Double barrier1, Double barrier2)
        {
            Double TempX;
            Double a;
            Double b;
            Double f;
            Double g;
            int Steps;
            TempX = S;
            a = 1 / 1E+06;
            b = TempX;
            f = 0;
            g = 0;
            int incrementer =0;
            do
            {
                TempX = b;
                // Only the strike moves between iterations; spot, rates, time, vol and barriers
                // stay fixed, and the last argument is passed empty.
                f = this.OBJVannaVolgaFunctions.CalculateBSPremium(OptionType, S, IR2, IR1, TempX, FixingDays, Vol, barrier1, barrier2, "") - price;
                g = this.OBJVannaVolgaFunctions.CalculateBSPremium(OptionType, S, IR2, IR1, TempX + a, FixingDays, Vol, barrier1, barrier2, "") - price;
                b = TempX - f * a / (g - f);
                Steps = ++incrementer;
            }
            while ((Steps <= 50) && (Math.Abs(TempX - b) > 1E-12));
            if (Steps > 50)
            {
                return 0;
            }
            else
            {
                return b;
            }            
        }

        public Double Backsolve_AmericanBarrier(string OptionType, Double S, Double X, Double IR2, Double IR1, Double Vol, Double FixingDays, Double price, Double ForwardDays, Double barrier1, Double barrier2, Double DayBasis)
        {
            Double TempX;
            Double a;
            Double b;
            Double f;
            Double g;
            int Steps;
            TempX = S;
            a = 1/1E+06;
            b = TempX;
            f = 0;
            g = 0;
            int incrementer = 0;
            do
            {
                TempX = b;
				// Rates and vol are multiplied by 100, so this pricer receives percentages, e.g.
				// 0.05 becomes 5. barrier2 is passed before barrier1, and time is passed as
				// FixingDays with DayBasis alongside.
				f = OBJAmericanOptionPricing.AmericanBarrier(OptionType, S, IR1 * 100, IR2 * 100, Vol * 100, FixingDays, TempX, barrier2, barrier1, DayBasis) - price;
				g = OBJAmericanOptionPricing.AmericanBarrier(OptionType, S, IR1 * 100, IR2 * 100, Vol * 100, FixingDays, TempX + a, barrier2, barrier1, DayBasis) - price;
                b = TempX - f * a / (g - f);
                Steps = ++incrementer;
            }
            while ((Steps <= 50) && (Math.Abs(TempX - b) > 1E-12));
            if (Steps > 50)
            {
                return 0;
            }
            else
            {
                return b;
            }
        }

        public Double Backsolve_AmericanBarrier_VannaVolga(string OptionType, Double S, Double X, Double IR2, Double IR1, Double ATM_Vol, Double v25dC, Double v25dP, Double FixingDays, Double price, Double ForwardDays, Double barrier1, Double barrier2, Double DayBasis, Double notional, Double k25dP, Double k25dC, Double kATM)
        {
            Double TempX;
            Double a;
            Double b;
            Double f;
            Double g;
            int Steps;
            TempX = S;
            a = 1 / 1E+06;
            b = TempX;
            f = 0;
            g = 0;
            int incrementer =0;

            do
            {
                TempX = b;
                // Time is converted to years here, e.g. 90 fixing days on a 365 basis gives about
                // 0.2466.
                f = OBJVannaVolgaFunctions.VVprice(OptionType, S, TempX, IR1, IR2, ATM_Vol, v25dC, v25dP, FixingDays / DayBasis, barrier1, barrier2, notional, k25dP, k25dC, kATM, "") - price;
                g = OBJVannaVolgaFunctions.VVprice(OptionType, S, TempX + a, IR1, IR2, ATM_Vol, v25dC, v25dP, FixingDays / DayBasis, barrier1, barrier2, notional, k25dP, k25dC, kATM, "") - price;
                b = TempX - f * a / (g - f);
                Steps = ++incrementer;
            }
            while ((Steps <= 50) && (Math.Abs(TempX - b) > 1E-12));
            if (Steps > 50)
            {
                return 0;
            }
            else
            {
                return b;
            }
        }

        /// <summary>
        /// Call value with two times: rate drift and discounting use T_fwd_year, while variance
        /// uses T_opt_year. IR1 discounts spot and IR2 discounts strike. A zero Vol or T_opt_year
        /// makes the d1 denominator zero, which yields infinity or NaN rather than an exception.
        /// </summary>
        public Double BSCall_2T_internal(Double spot, Double IR1, Double IR2, Double Vol, Double T_opt_year, Double strike, Double T_fwd_year)
        {
            Double d1, d2, Nd1, Nd2, call;
            d1 = 0;
            d2 = 0;
            // Example: spot = strike, IR1 = IR2, Vol = 0.1 and T_opt_year = 1 give d1 = 0.005 /
            // 0.1 = 0.05 and d2 = -0.05.
            d1 = ((Math.Log(spot / strike) + (IR2 - IR1) * T_fwd_year + (Vol * Vol / 2) * T_opt_year) / (Vol * Math.Sqrt(T_opt_year)));
            d2 = d1 - Vol * Math.Sqrt(T_opt_year);

            Nd1 = CND(d1);
            Nd2 = CND(d2);
            call = ((spot * Math.Exp(-IR1 * T_fwd_year)) * Nd1 - (strike * Math.Exp(-IR2 * T_fwd_year)) * Nd2);
            return call;
        }

        /// <summary>
        /// Standard normal cumulative probability, computed as a fifth-order polynomial in t = 1/(1
        /// + 0.2316419|d|) multiplied by the normal density.
        /// </summary>
        public Double CND(Double d)
        {
            //  1/sqrt(2*3.141592653589) = 0.39894228
            Double PI = 3.141592653589;
            if (d >= 0)
            {
                return 1 - (1.330274429 * (Math.Pow((1 / (1 + 0.2316419 * Math.Abs(d))), 5.0)) - 1.821255978 * (Math.Pow((1 / (1 + 0.2316419 * Math.Abs(d))), 4.0)) + 1.781477937 * (Math.Pow((1 / (1 + 0.2316419 * Math.Abs(d))), 3.0)) - 0.356563782 * (Math.Pow((1 / (1 + 0.2316419 * Math.Abs(d))), 2.0)) + 0.319381530 * (1 / (1 + 0.2316419 * Math.Abs(d)))) / Math.Sqrt(2 * PI) * Math.Exp(-0.5 * d * d);
            }
            else
            {
                // Negative d uses the symmetry N(d) = 1 - N(|d|), since the expression depends
                // only on |d| and d squared.
                return 1 - (1 - (1.330274429 * (Math.Pow((1 / (1 + 0.2316419 * Math.Abs(d))), 5.0)) - 1.821255978 * (Math.Pow((1 / (1 + 0.2316419 * Math.Abs(d))), 4.0)) + 1.781477937 * (Math.Pow((1 / (1 + 0.2316419 * Math.Abs(d))), 3.0)) - 0.356563782 * (Math.Pow((1 / (1 + 0.2316419 * Math.Abs(d))), 2.0)) + 0.319381530 * (1 / (1 + 0.2316419 * Math.Abs(d)))) / Math.Sqrt(2 * PI) * Math.Exp(-0.5 * d * d));
            }
        }
    }

}
