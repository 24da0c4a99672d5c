/*
 * Computes the d1 and d2 terms of lognormal option pricing formulas, one pair from a forward and
 * strike and one from a spot with two rates, plus a polynomial approximation of the standard
 * normal cumulative distribution that such terms are passed to. Every method is stateless.
 */
using System;

namespace PelroRio.Services.Maths {

    /// <summary>
    /// Provides the functionality necessary for Option prices to support
    /// the calculations around cap and floor nested products
    /// </summary>
    internal class Cap_Floor {

        #region Methods

        /// <summary>
        /// Example: F=R, v=0.2, T=1 gives (0+0.02)/0.2 = 0.1. A v or T of zero divides by zero and
        /// yields infinity or NaN rather than throwing.
        /// </summary>
        public double d1_IR(double F, double R, double v, double T) {
            return (Math.Log(F / R) + v * v * T / 2) / v / Math.Sqrt(T);
        }

        /// <summary>
        /// Equals d1 minus v times sqrt(T); the same example gives -0.1.
        /// </summary>
        public double d2_IR(double F, double R, double v, double T) {
            return (Math.Log(F / R) - v * v * T / 2) / v / Math.Sqrt(T);
        }

        public double CND_original(double x) {
            double L, K;
            double a1 = 0.31938153;
            double a2 = -0.356563782;
            double a3 = 1.781477937;
            double a4 = -1.821255978;
            double a5 = 1.330274429;
            // The polynomial is evaluated on |x|, so negative inputs are reflected by symmetry
            // below.
            L = Math.Abs(x);
            K = 1.0 / (1.0 + 0.2316419 * L);
            double value = 1.0 - 1.0 / Math.Sqrt(6.2831853) * Math.Exp(-1 * Math.Pow(L, 2) / 2) * (a1 * K + a2 * Math.Pow(K, 2) + a3 * Math.Pow(K, 3) + a4 * Math.Pow(K, 4) + a5 * Math.Pow(K, 5));
            if (x < 0) {
                value = 1.0 - value;
            }
            return value;
        }

        /// <summary>
        /// Same approximation as CND_original written inline; for negative d the double subtraction
        /// leaves only the tail term, matching that reflection.
        /// </summary>
        public double CND(double d) {
            double PI = 3.141592653589;
            if (d >= 0) {
                return 1 - (1.330274429 * Math.Pow((1 / (1 + 0.2316419 * Math.Abs(d))), 5) - 1.821255978 * Math.Pow((1 / (1 + 0.2316419 * Math.Abs(d))), 4) + 1.781477937 * Math.Pow((1 / (1 + 0.2316419 * Math.Abs(d))), 3) - 0.356563782 * Math.Pow((1 / (1 + 0.2316419 * Math.Abs(d))), 2) + 0.31938153 * (1 / (1 + 0.2316419 * Math.Abs(d)))) / Math.Sqrt(2 * PI) * Math.Exp(-0.5 * d * d);
            }
            return 1 - (1 - (1.330274429 * Math.Pow((1 / (1 + 0.2316419 * Math.Abs(d))), 5) - 1.821255978 * Math.Pow((1 / (1 + 0.2316419 * Math.Abs(d))), 4) + 1.781477937 * Math.Pow((1 / (1 + 0.2316419 * Math.Abs(d))), 3) - 0.356563782 * Math.Pow((1 / (1 + 0.2316419 * Math.Abs(d))), 2) + 0.31938153 * (1 / (1 + 0.2316419 * Math.Abs(d)))) / Math.Sqrt(2 * PI) * Math.Exp(-0.5 * d * d));
        }

        public double d1_FX(double S, double X, double r, double q, double v, double T) {
            // Example: S=X, r=0.05, q=0.02, v=0.2, T=1 gives (0+0.05)/0.2 = 0.25.
            return (Math.Log(S / X) + (r - q + v * v / 2) * T) / v / Math.Sqrt(T);
        }

        #endregion Methods
    }
}
