using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Numerics;
using PelroRio.DataContracts.Maths;
using PelroRio.NDLib.Core.Com;

namespace PelroRio.Services.Maths
{
    /// <summary>
    /// Calibrates the double Heston model (two independent variance factors) of a currency pair to
    /// its vol surface: the surface's 10/25-delta calls, ATM and 25/10-delta puts of the maturities
    /// between 25 and 400 days (as HestonDECalibration reads them) are turned into call prices, and
    /// the model's semi-closed-form call prices (Lewis' single integral over the characteristic
    /// function) are fitted to them by least squares with Nelder-Mead. The parameters are stored
    /// under the method "DH" and returned in the order Kappa1, Theta1, Sigma1, V01, Rho1, Kappa2,
    /// Theta2, Sigma2, V02, Rho2, followed by the objective's value.
    /// </summary>
    internal class DoubleHestonCalibration
    {
        private Logger olog;
        private static readonly double[] Lo = { 0.001, 0.001, 0.001, 0.001, -0.999, 0.001, 0.001, 0.001, 0.001, -0.999 };
        private static readonly double[] Hi = { 20, 2, 2, 2, 0.999, 20, 2, 2, 2, 0.999 };
        private static readonly double[] Deltas = { 0.10, 0.25, 0.5, -0.25, -0.10 };

        public DoubleHestonCalibration(Logger ologger) { olog = ologger; }

        public bool Calibration(ref DoubleHestonCalibrationRequest req, ref DoubleHestonCalibrationResponse res)
        {
            DBProvider db = new DBProvider(olog);
            DataTable vols = db.VolData(req.CcyPair);
            List<double> days = new List<double>();
            List<double[]> surface = new List<double[]>();
            foreach (DataRow row in vols.Rows)
            {
                double m = Convert.ToDouble(row["Maturity"]);
                if (m <= 25 || m >= 400)
                    continue;
                double atm = Convert.ToDouble(row["ATM"]);
                days.Add(m);
                // The stored delta columns are offsets from ATM; vols are in percent.
                surface.Add(new[] { "s10DC", "s25DC", "ATM", "s25DP", "s10DP" }.Select(c => (c == "ATM" ? atm : Convert.ToDouble(row[c]) + atm) / 100).ToArray());
            }
            if (days.Count == 0)
                return false;

            string ir1 = "", ir2 = "";
            db.IrDataFetch(req.CcyPair, days, ref ir1, ref ir2);
            double[] q = ir1.Split(',').Select(Convert.ToDouble).ToArray();
            double[] r = ir2.Split(',').Select(Convert.ToDouble).ToArray();

            HestonDECalculation bs = new HestonDECalculation();
            bs.callsnputs = false;
            double S = req.Spot;
            int nT = days.Count;
            double dayBasis = req.DayBasis;
            double[] T = days.Select(d => d / dayBasis).ToArray();
            double[,] K = new double[nT, Deltas.Length], mkt = new double[nT, Deltas.Length];
            for (int i = 0; i < nT; i++)
                for (int j = 0; j < Deltas.Length; j++)
                {
                    K[i, j] = bs.Delta2Strike(S, r[i], q[i], T[i], surface[i][j], Deltas[j]);
                    mkt[i, j] = bs.BSPrice(surface[i][j], S, K[i, j], T[i], r[i], q[i]);
                }

            Func<double[], double> objective = p =>
            {
                double sum = 0;
                for (int i = 0; i < nT; i++)
                {
                    double[] prices = CallPrices(p, S, Enumerable.Range(0, Deltas.Length).Select(j => K[i, j]).ToArray(), T[i], r[i], q[i], surface[i][2]);
                    for (int j = 0; j < Deltas.Length; j++)
                        sum += (prices[j] - mkt[i, j]) * (prices[j] - mkt[i, j]);
                }
                return sum;
            };

            double[] start;
            string[] sv = (req.StartValues ?? "").Split(',');
            double tmp;
            if (sv.Length >= 10 && sv.Take(10).All(s => double.TryParse(s, out tmp)))
                start = sv.Take(10).Select(Convert.ToDouble).ToArray();
            else
            {
                double v = surface[0][2] * surface[0][2] / 2;
                start = new[] { 1.0, v, 0.3, v, -0.3, 3.0, v, 0.3, v, 0.3 };
            }
            double fmin;
            double[] best = NelderMead(objective, start, Math.Max(req.NumbersOfGeneration * req.NumbersOfPopulation, 200), out fmin);

            string calibrated = string.Join(",", best.Select(x => x.ToString("R"))) + "," + fmin.ToString("R");
            db.InsertDoubleHestonParams(req.CcyPair, calibrated, "DH");
            res.DoubleHestonCalibratedParams = calibrated;
            return true;
        }

        /// <summary>
        /// Call prices under double Heston for the strikes K of one maturity: C = e^(-rT) (F -
        /// sqrt(F K)/pi * Int_0^inf Re[e^(-iuk) phi(u - i/2)] / (u^2 + 1/4) du), k = ln(K/F), phi the
        /// characteristic function of ln(F_T/F); Simpson's rule up to where the ATM vol atmVol makes
        /// the integrand negligible.
        /// </summary>
        internal static double[] CallPrices(double[] p, double S, double[] K, double T, double r, double q, double atmVol)
        {
            double F = S * Math.Exp((r - q) * T);
            double[] k = K.Select(x => Math.Log(x / F)).ToArray();
            double[] sum = new double[K.Length];
            double U = 10 / (atmVol * Math.Sqrt(T));
            // A step of at most 0.05 resolves the 1/(u^2 + 1/4) peak at u = 0 (n even for Simpson).
            int n = Math.Max(400, 2 * (int)Math.Ceiling(U / 0.1));
            double h = U / n;
            for (int i = 0; i <= n; i++)
            {
                double u = i * h;
                Complex z = new Complex(u, -0.5);
                Complex phi = Phi(p, 0, z, T) * Phi(p, 5, z, T) * ((i == 0 || i == n ? 1 : i % 2 == 1 ? 4 : 2) / (u * u + 0.25));
                for (int j = 0; j < K.Length; j++)
                    sum[j] += (Complex.Exp(new Complex(0, -u * k[j])) * phi).Real;
            }
            return K.Select((x, j) => Math.Exp(-r * T) * (F - Math.Sqrt(F * x) / Math.PI * sum[j] * h / 3)).ToArray();
        }

        // One Heston factor's part of the characteristic function (parameters p[o..o+4]).
        private static Complex Phi(double[] p, int o, Complex u, double T)
        {
            double kappa = p[o], theta = p[o + 1], sigma = p[o + 2], v0 = p[o + 3], rho = p[o + 4];
            Complex i = Complex.ImaginaryOne;
            Complex beta = kappa - rho * sigma * i * u;
            Complex d = Complex.Sqrt(beta * beta + sigma * sigma * (u * u + i * u));
            Complex g = (beta - d) / (beta + d);
            Complex e = Complex.Exp(-d * T);
            Complex D = (beta - d) / (sigma * sigma) * (1 - e) / (1 - g * e);
            Complex C = kappa * theta / (sigma * sigma) * ((beta - d) * T - 2 * Complex.Log((1 - g * e) / (1 - g)));
            return Complex.Exp(C + D * v0);
        }

        /// <summary>
        /// Nelder-Mead (reflection 1, expansion 2, contraction 0.5, shrink 0.5) within the bounds Lo
        /// and Hi (points are clamped to them), at most maxEval evaluations.
        /// </summary>
        private static double[] NelderMead(Func<double[], double> f, double[] x0, int maxEval, out double fmin)
        {
            int n = x0.Length, evals = 0;
            Func<double[], double[]> clamp = x => x.Select((v, i) => Math.Min(Hi[i], Math.Max(Lo[i], v))).ToArray();
            Func<double[], double> F = x => { evals++; double v = f(x); return double.IsNaN(v) ? double.MaxValue : v; };
            double[][] pts = new double[n + 1][];
            double[] fv = new double[n + 1];
            pts[0] = clamp(x0);
            for (int i = 0; i < n; i++)
            {
                double[] x = (double[])pts[0].Clone();
                x[i] += (Hi[i] - Lo[i]) * 0.05;
                pts[i + 1] = clamp(x);
            }
            for (int i = 0; i <= n; i++) fv[i] = F(pts[i]);
            while (evals < maxEval)
            {
                int[] ord = Enumerable.Range(0, n + 1).OrderBy(i => fv[i]).ToArray();
                pts = ord.Select(i => pts[i]).ToArray();
                fv = ord.Select(i => fv[i]).ToArray();
                if (Math.Abs(fv[n] - fv[0]) <= 1e-12 * (1 + Math.Abs(fv[0])))
                    break;
                double[] c = Enumerable.Range(0, n).Select(j => pts.Take(n).Average(x => x[j])).ToArray();
                Func<double, double[]> along = t => clamp(c.Select((v, j) => v + t * (pts[n][j] - v)).ToArray());
                double[] xr = along(-1); double fr = F(xr);
                if (fr < fv[0])
                {
                    double[] xe = along(-2); double fe = F(xe);
                    if (fe < fr) { pts[n] = xe; fv[n] = fe; } else { pts[n] = xr; fv[n] = fr; }
                }
                else if (fr < fv[n - 1]) { pts[n] = xr; fv[n] = fr; }
                else
                {
                    double[] xc = along(fr < fv[n] ? -0.5 : 0.5); double fc = F(xc);
                    if (fc < Math.Min(fr, fv[n])) { pts[n] = xc; fv[n] = fc; }
                    else
                        for (int i = 1; i <= n; i++)
                        {
                            pts[i] = clamp(pts[i].Select((v, j) => pts[0][j] + 0.5 * (v - pts[0][j])).ToArray());
                            fv[i] = F(pts[i]);
                        }
                }
            }
            int b = Array.IndexOf(fv, fv.Min());
            fmin = fv[b];
            return pts[b];
        }
    }
}
