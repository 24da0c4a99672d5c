/*
 * Calibrates the five parameters of a Heston stochastic-volatility model to a grid of market
 * implied volatilities, one grid row per maturity and one column per delta. The parameters are
 * held in index order kappa, vbar, sigma, v0, rho. HestonCalibiration turns each delta into a
 * strike and prices the grid with Black-Scholes as the target. It then searches the bounded
 * parameter box with differential evolution and refines the best member with Nelder_Mead.
 * HestonObjFun scores each candidate by building the characteristic function per quadrature node
 * and maturity, then pricing every cell by Gauss-Laguerre summation. The digital and callsnputs
 * flags switch both pricers together.
 */
using System;
using System.Linq;
using System.Numerics;

namespace PelroRio.Services.Maths
{
    /// <summary>
    /// Instance state (min_f0, Heston_Prices_CF, BS_Prices_CF, counterNM, breachcount and the count
    /// fields) is changed by the calibration and never reset in this class. A reused instance
    /// therefore carries the best score and counters from earlier runs.
    /// </summary>
    class HestonDECalculation
    {
        /// <summary>
        /// In this class, maxfev only sizes constrPar, which gets maxfev * 9 elements.
        /// </summary>
        public static int maxfev = 25000;
        /// <summary>
        /// The count of Heston parameters. Several places also hard-code five: the -1 trial vector
        /// in HestonCalibiration and the worst-vertex index fMarks[5, ...] in Nelder_Mead. Those
        /// places must change together with this value.
        /// </summary>
        public static int noOfDims = 5;
        /// <summary>
        /// When true, strikes above spot are priced as puts and all other strikes as calls. BSPrice
        /// and both Heston pricers test the same condition, so the market targets and the model
        /// prices always use the same payoff side.
        /// </summary>
        public bool callsnputs = true;
        /// <summary>
        /// When true, BSPrice, HestonObjFun and the pricers switch to a cash-or-nothing payoff that
        /// pays the strike. Only the second probability (P2) is then needed.
        /// </summary>
        public bool digital = false;
        /// <summary>
        /// Chooses which entry of the Abscissas and Weights arrays serves as the quadrature rule.
        /// HestonObjFun passes this field on to every characteristic-function and pricing call.
        /// </summary>
        public int Abscissa2use = 2;
        public int TradingDayBasis = 365;
        /// <summary>
        /// Lowest objective value seen so far. Because it starts at 1000, Heston_Prices_CF is
        /// recorded only once some score falls below 1000. Penalized scores of 1E100 never qualify.
        /// </summary>
        public double min_f0 = 1000;
        /// <summary>
        /// Evaluated once from the static noOfDims, giving 10000 Nelder-Mead iterations.
        /// </summary>
        public int maxIterationNelderMead = noOfDims * 2000;


        /// <summary>
        /// Inverts a Black-Scholes delta to a strike, using K = F·exp(−σ√T·N⁻¹(Δ) + ½σ²T). A
        /// non-negative Delta is treated as a call delta and a negative one as a put delta. Delta
        /// must lie strictly between −1 and 1 and must not be 0, otherwise NormalCDFInverse throws.
        /// </summary>
        public double Delta2Strike(double Spot, double rf, double q, double T, double sigma, double Delta)
        {
            double st = Math.Sqrt(T);

            // Forward price. For example, Spot 100, rf 0.05, q 0.02 and T 1 give F ≈ 103.05.
            double F = Spot * Math.Exp((rf - q) * T);
            double strike;
            if (Delta >= 0)
            {
                // Call case. With Delta 0.25, N⁻¹ ≈ −0.674; with σ 0.2 and T 1 the exponent is
                // (−0.674 − 0.1)·0.2 = −0.155, so the strike is F·1.167, above the forward.
                strike = F / Math.Exp((NormalCDFInverse(Delta) - 0.5 * sigma * st) * sigma * st);

            }
            else
            {
                // Put case, using 1 + Delta. With Delta −0.25, N⁻¹(0.75) ≈ 0.674; with σ 0.2 and T
                // 1 the exponent is 0.115, so the strike is F·0.891, below the forward.
                strike = F / Math.Exp((NormalCDFInverse(1 + Delta) - 0.5 * sigma * st) * sigma * st);
            }
            return strike;
        }
        public string RoundString(string input, int decimals)
        {
            string result = "";
            for (int i = 0; i < input.Split(',').Length; i++)
            {
                result += Math.Round(Convert.ToDouble(input.Split(',')[i]), decimals).ToString();
                if (i < input.Split(',').Length - 1)
                {
                    result += ",";
                }
            }
            return result;
        }

        /// <summary>
        /// Inputs, going by how they are used: NG is the number of generations, NP the population
        /// size, CR the crossover probability and F the difference weight. StartValues, Hi and Lo
        /// each hold five comma-separated values. MktIV and Deltas are in percent, and MktIV is
        /// indexed [maturity, delta]. rf1 and rf2 hold one rate per maturity. The result is
        /// Nelder_Mead's string of five parameters followed by the final objective value.
        /// </summary>
        public string HestonCalibiration(int NG, int NP, double CR, double F, string StartValues, string Hi, string Lo, double S, string rf1, string rf2, string Deltas, string Mats, double[,] MktIV, string PutCall, int ObjFun, double a, double b, double Tol, int MaxIter, int trap, string[] Abscissas, string[] Weights)
        {

            // Both grids are indexed [maturity, delta]. HestonObjFun reads them as [maturity,
            // strike].
            double[,] BS_Prices = new double[Mats.Split(',').Length, Deltas.Split(',').Length];
            double[,] Strikes = new double[Mats.Split(',').Length, Deltas.Split(',').Length];

            for (int i = 0; i < Mats.Split(',').Length; i++)
            {
                for (int j = 0; j < Deltas.Split(',').Length; j++)
                {
                    // Implied volatility and delta are divided by 100 here. rf1 acts as the rate
                    // and rf2 as the dividend yield for row i.
                    Strikes[i, j] = Delta2Strike(S, Convert.ToDouble(rf1.Split(',')[i]), Convert.ToDouble(rf2.Split(',')[i]), Convert.ToDouble(Mats.Split(',')[i]), MktIV[i, j] / 100, Convert.ToDouble(Deltas.Split(',')[j]) / 100);
                    BS_Prices[i, j] = BSPrice(MktIV[i, j] / 100, S, Strikes[i, j], Convert.ToDouble(Mats.Split(',')[i]), Convert.ToDouble(rf1.Split(',')[i]), Convert.ToDouble(rf2.Split(',')[i]));
                }
            }
            // Keeps the target grid for Print_PriceComparision.
            BS_Prices_CF = BS_Prices;
            // The population is stored column-wise: P[parameter, member].
            var P = new double[noOfDims, NP];
            double initConst = 0.7;
            // This local generator hides the static field U. All differential-evolution draws come
            // from it, while Nelder_Mead draws through RandomNum.
            var U = new Random();

            //initialization

            for (int i = 0; i < NP; i++)
            {
                for (int j = 0; j < noOfDims; j++)
                {
                    // The −1 start makes the loop below draw at least once unless −1 already lies
                    // strictly inside (Lo, Hi). In that case no draw happens and the component
                    // stays −1.
                    P[j, i] = -1;
                    // Draws repeat until the value lies strictly inside the open bounds. Draws
                    // fall in StartValues·[0.3, 1.7), so a start of 2.0 gives values in [0.6,
                    // 3.4). If that band misses the open bounds entirely, the loop never ends.
                    while (!(Convert.ToDouble(Lo.Split(',')[j]) < P[j, i] && P[j, i] < Convert.ToDouble(Hi.Split(',')[j])))
                    {
                        double rand = 2 * initConst * U.NextDouble() - initConst;
                        P[j, i] = Convert.ToDouble(StartValues.Split(',')[j]) * (1 + rand);
                    }
                }
            }
            // Crossover uniforms are drawn in advance per parameter, member and generation.
            // Retries of a trial within one generation reuse the same values; only the donors and
            // the forced crossover point change.
            var RndMat = new double[noOfDims, NP, NG];
            for (int i = 0; i < noOfDims; i++)
            {
                for (int j = 0; j < NP; j++)
                {
                    for (int k = 0; k < NG; k++)
                    {
                        RndMat[i, j, k] = U.NextDouble();
                    }
                }
            }

            var P0 = new double[noOfDims];
            // P is updated in place, so members scored later in the same generation may pick
            // already-improved vectors as donors.
            for (int gen = 0; gen < NG; gen++)
            {
                for (int i = 0; i < NP; i++)
                {
                    for (int j = 0; j < noOfDims; j++)
                    {
                        P0[j] = P[j, i];
                    }
                    // Sized for exactly five parameters. The −1 fill makes the count below fall
                    // short whenever −1 is outside a bound, which forces at least one trial build.
                    double[] newVal = new double[] { -1, -1, -1, -1, -1 };
                    int aa = 0;
                    for (int j = 0; j < noOfDims; j++)
                    {
                        if (Convert.ToDouble(Lo.Split(',')[j]) < newVal[j] && newVal[j] < Convert.ToDouble(Hi.Split(',')[j]))
                        {
                            aa = aa + 1;
                        }

                    }
                    // Mutation and crossover repeat until all five trial components lie strictly
                    // inside their bounds.
                    while (aa < noOfDims)
                    {
                        var index = new int[] { -1, -1, -1 };
                        int k = 0;
                        // Picks three distinct donors, none equal to the current member i. This
                        // needs NP ≥ 4, or the loop cannot finish.
                        while (k < 3)
                        {
                            int RNDIndex = U.Next(NP);
                            if (RNDIndex != i && !index.Contains(RNDIndex))
                            {
                                index[k] = RNDIndex;
                                k = k + 1;
                            }
                        }

                        double[] P1 = new double[noOfDims];
                        double[] P2 = new double[noOfDims];
                        double[] P3 = new double[noOfDims];

                        for (int j = 0; j < noOfDims; j++)
                        {
                            P1[j] = P[j, index[0]];
                            P2[j] = P[j, index[1]];
                            P3[j] = P[j, index[2]];
                        }
                        // The forced crossover index guarantees that at least one component comes
                        // from the mutant even if every RndMat value exceeds CR.
                        int RndCrossPoint = U.Next(noOfDims);

                        for (int j = 0; j < noOfDims; j++)
                        {
                            if (RndMat[j, i, gen] <= CR || j == RndCrossPoint)
                            {
                                // Differential mutation. For example, with P1 = 2, P2 = 3, P3 =
                                // 2.5 and F = 0.8, the component is 2 + 0.8·0.5 = 2.4.
                                newVal[j] = P1[j] + F * (P2[j] - P3[j]);
                            }
                            else
                            {
                                newVal[j] = P0[j];
                            }
                        }
                        aa = 0;
                        for (int j = 0; j < noOfDims; j++)
                        {
                            if (Convert.ToDouble(Lo.Split(',')[j]) < newVal[j] && newVal[j] < Convert.ToDouble(Hi.Split(',')[j]))
                            {
                                aa = aa + 1;
                            }

                        }

                    }
                    // The current member is rescored on every pass. The trial replaces it only
                    // when strictly lower, so ties keep the current vector.
                    double ovo = HestonObjFun(P0, S, rf1, rf2, Strikes, Deltas, Mats, PutCall, Abscissas, Weights, trap, ObjFun, a, b, Tol, MaxIter, BS_Prices, MktIV);
                    double nvo = HestonObjFun(newVal, S, rf1, rf2, Strikes, Deltas, Mats, PutCall, Abscissas, Weights, trap, ObjFun, a, b, Tol, MaxIter, BS_Prices, MktIV);
                    if (nvo < ovo)
                    {
                        for (int j = 0; j < noOfDims; j++)
                        {
                            P[j, i] = newVal[j];
                        }
                    }
                }
            }

            // Scores the final population once more. IndexOf returns the first member that holds
            // the minimum.
            var PP = new double[noOfDims];
            var vvPP = new double[NP];
            for (int i = 0; i < NP; i++)
            {
                for (int j = 0; j < noOfDims; j++)
                {
                    PP[j] = P[j, i];
                }

                vvPP[i] = HestonObjFun(PP, S, rf1, rf2, Strikes, Deltas, Mats, PutCall, Abscissas, Weights, trap, ObjFun, a, b, Tol, MaxIter, BS_Prices, MktIV);

            }
            double vvPPMin = vvPP.Min();
            int PPIndex = vvPP.ToList().IndexOf(vvPPMin);
            // The best vector is joined with ToString and parsed back in Nelder_Mead with
            // double.Parse, both in the current culture.
            string Pbest = "";
            for (int j = 0; j < noOfDims; j++)
            {
                if (j == 0)
                {
                    Pbest = P[j, PPIndex].ToString();
                }
                else
                {
                    Pbest = Pbest + "," + P[j, PPIndex].ToString();
                }
            }
            // Refines the best member within the same Hi/Lo bounds, adding the Feller check inside
            // Nelder_Mead.
            Pbest = Nelder_Mead(Pbest, noOfDims, Mats, Strikes, Deltas, S, rf1, rf2, PutCall, Abscissas, Weights, trap, ObjFun, a, b, Tol, MaxIter, BS_Prices, MktIV, Hi, Lo);
            return Pbest;
        }

        /// <summary>
        /// Tallies of maturities per node set, incremented by getAbscissa_Index and never reset
        /// here.
        /// </summary>
        public int count32 = 0;
        public int count64 = 0;
        public int count100 = 0;
        /// <summary>
        /// Set by HestonObjFun to the price grid [maturity, strike] of the lowest score so far. It
        /// stays null until some score is below min_f0.
        /// </summary>
        public double[,] Heston_Prices_CF;
        /// <summary>
        /// Filled by HestonCalibiration with the Black-Scholes target grid.
        /// </summary>
        public double[,] BS_Prices_CF;

        /// <summary>
        /// Writes the Black-Scholes grid and then the Heston grid as tab-separated rows, one row
        /// per maturity, overwriting the file each time. Both grids must already be set, so a
        /// calibration with at least one score below min_f0 has to run first.
        /// </summary>
        public void Print_PriceComparision(string Mats, string Deltas)
        {

            string pricesText = "";
            for (int i = 0; i < Mats.Split(',').Length; i++)
            {
                for (int j = 0; j < Deltas.Split(',').Length; j++)
                {
                    pricesText = pricesText + BS_Prices_CF[i, j].ToString() + "\t";

                }
                pricesText = pricesText + "\n";
            }

            for (int i = 0; i < Mats.Split(',').Length; i++)
            {
                for (int j = 0; j < Deltas.Split(',').Length; j++)
                {
                    pricesText = pricesText + Heston_Prices_CF[i, j].ToString() + "\t";

                }
                pricesText = pricesText + "\n";
            }

            System.IO.File.WriteAllText((@"C:\Users\jdoe\Desktop\Codes Txt\Heston_Prices.txt"), pricesText);

        }

        /// <summary>
        /// Returns exp(C + D·v0 + iφ·x0)/(iφ) for one node φ and one maturity. The strike factor is
        /// applied later in the pricer. The caller supplies d, g, the numerator (b − iρσφ + d) and
        /// the denominator (b − iρσφ − d) for one probability. phitaui carries iφτ and a is κ·vbar.
        /// </summary>
        public Complex getF(double r, double q, double tau, double a, double sigma, double v0, double x0, double phi, int trap, Complex d, Complex g, Complex phitaui, Complex Num1, Complex Den1)
        {
            Complex i = new Complex(0, 1);
            // trap 0 uses g and e^{dτ} directly: C = (r−q)iφτ + a/σ²·[Num·τ − 2·ln((1 −
            // g·e^{dτ})/(1 − g))] and D = Num/σ²·(1 − e^{dτ})/(1 − g·e^{dτ}).
            if (trap == 0)
            {
                Complex t1 = Complex.Exp(Complex.Multiply(d, tau));
                Complex t2 = Complex.Multiply(g, t1);
                Complex t3 = Complex.Subtract(1, t2);
                Complex t4 = Complex.Subtract(1, g);
                Complex t5 = Complex.Divide(t3, t4);
                Complex t6 = Complex.Multiply(r - q, phitaui);
                Complex t9 = Complex.Multiply(tau, Num1);
                Complex t10 = Complex.Multiply(2, Complex.Log(t5));
                Complex t11 = Complex.Subtract(t9, t10);
                Complex t12 = Complex.Multiply(a / (sigma * sigma), t11);
                Complex t13 = Complex.Add(t6, t12);


                Complex t16 = Complex.Divide(Num1, (sigma * sigma));
                Complex t14 = Complex.Exp(Complex.Multiply(d, tau));
                Complex t15 = Complex.Subtract(1, t14);
                Complex t17 = Complex.Multiply(t14, g);
                Complex t19 = Complex.Subtract(1, t17);
                Complex t18 = Complex.Divide(t15, t19);


                Complex t20 = Complex.Multiply(t16, t18);
                Complex t21 = Complex.Multiply(t20, v0);
                Complex t22 = Complex.Multiply(phi * x0, i);
                Complex t23 = Complex.Exp(Complex.Add(Complex.Add(t13, t21), t22));
                // Dividing by iφ needs φ ≠ 0; a zero node gives infinite or NaN results.
                Complex HestonCF = Complex.Divide(t23, Complex.Multiply(i, phi));
                return HestonCF;
            }
            else
            {
                // Every trap value other than 0 selects an algebraically equivalent form. It uses
                // c = 1/g, e^{−dτ} and the denominator in place of the numerator, a form often
                // used to keep the complex logarithm continuous as τ grows.
                Complex gt1 = Complex.Divide(1, g);
                Complex gt2 = Complex.Multiply(-1, d);
                Complex h1 = Complex.Exp(Complex.Multiply(gt2, tau));
                Complex h2 = Complex.Multiply(gt1, h1);
                Complex h3 = Complex.Subtract(1, h2);
                Complex h4 = Complex.Subtract(1, gt1);
                Complex h5 = Complex.Divide(h3, h4);
                Complex h6 = Complex.Multiply(r - q, phitaui);

                Complex h9 = Complex.Multiply(tau, Den1);
                Complex h10 = Complex.Multiply(2, Complex.Log(h5));

                Complex h11 = Complex.Subtract(h9, h10);
                Complex h12 = Complex.Multiply(a / (sigma * sigma), h11);
                Complex h13 = Complex.Add(h6, h12);

                Complex h16 = Complex.Divide(Den1, (sigma * sigma));
                Complex h14 = Complex.Exp(Complex.Multiply(gt2, tau));
                Complex h15 = Complex.Subtract(1, h14);
                Complex h17 = Complex.Multiply(h14, gt1);
                Complex h19 = Complex.Subtract(1, h17);
                Complex h18 = Complex.Divide(h15, h19);


                Complex h20 = Complex.Multiply(h16, h18);
                Complex h21 = Complex.Multiply(h20, v0);
                Complex h22 = Complex.Multiply(phi * x0, i);
                Complex h23 = Complex.Exp(Complex.Add(Complex.Add(h13, h21), h22));
                Complex HestonCF = Complex.Divide(h23, Complex.Multiply(i, phi));
                return HestonCF;

            }

        }

        /// <summary>
        /// Returns values indexed [node, maturity, probability]. Slot 0 serves P1 (u = 0.5, b = κ −
        /// ρσ) and slot 1 serves P2 (u = −0.5, b = κ). Because d and g depend only on φ, they are
        /// computed once per node and reused for every maturity.
        /// </summary>
        public Complex[,,] getCharateristicFunc(double[] Params, double S, string rf1, string rf2, string T, string[] Abscissas, string[] Weights, int trap, int Abscissa2use)
        {
            Complex[,,] CharateristicFunc = new Complex[Abscissas[2].Split(',').Length, T.Split(',').Length, 2];
            // Parameter order is fixed throughout: 0 kappa, 1 vbar, 2 sigma, 3 v0, 4 rho.
            double v0 = Params[3];
            double vbar = Params[1];
            double sigma = Params[2];
            double rho = Params[4];
            double kappa = Params[0];

            // Log spot. It requires S > 0; S = 0 gives negative infinity.
            double x0 = Math.Log(S);


            double a = vbar * kappa;
            double u1 = 0.5;
            double b1 = kappa - rho * sigma;
            double u2 = -0.5;
            double b2 = kappa;

            for (int i = 0; i < Abscissas[Abscissa2use].Split(',').Length; i++)
            {
                double phi = Convert.ToDouble(Abscissas[Abscissa2use].Split(',')[i]);

                Complex CharacteristicIntegralInput, fCF;
                Complex sqrt, gPlus, NumPlus, DenPlus, gMinus, NumMinus, DenMinus, tempOne, tempOne1;
                Complex DPlus = new Complex(0, rho * sigma * phi);
                Complex t2 = new Complex(0, 2 * u1 * phi);
                CharacteristicIntegralInput = Complex.Subtract(DPlus, b1);
                fCF = Complex.Subtract(t2, phi * phi);
                Complex a2 = Complex.Multiply(sigma * sigma, fCF);
                // d = sqrt((iρσφ − b)² − σ²(2uiφ − φ²)). Complex.Pow with 0.5 takes the principal
                // square root.
                tempOne = Complex.Pow(Complex.Subtract(Complex.Pow(CharacteristicIntegralInput, 2), a2), 0.5);
                sqrt = Complex.Add(b1, tempOne);
                NumPlus = Complex.Subtract(sqrt, DPlus);
                DenPlus = Complex.Subtract(Complex.Subtract(b1, tempOne), DPlus);
                gPlus = Complex.Divide(NumPlus, DenPlus);


                // The P2 block reuses DPlus (iρσφ), which is the same for both probabilities.
                // DMinus here holds 2·u2·iφ.
                Complex DMinus = new Complex(0, 2 * u2 * phi);
                Complex CharacteristicIntegralInputBar = Complex.Subtract(DPlus, b2);
                fCF = Complex.Subtract(DMinus, phi * phi);
                Complex a1 = Complex.Multiply(sigma * sigma, fCF);
                tempOne1 = Complex.Pow(Complex.Subtract(Complex.Pow(CharacteristicIntegralInputBar, 2), a1), 0.5);
                sqrt = Complex.Add(b2, tempOne1);
                NumMinus = Complex.Subtract(sqrt, DPlus);
                DenMinus = Complex.Subtract(Complex.Subtract(b2, tempOne1), DPlus);
                gMinus = Complex.Divide(NumMinus, DenMinus);

                for (int j = 0; j < T.Split(',').Length; j++)
                {
                    double tau = Convert.ToDouble(T.Split(',')[j]);
                    Complex phiInf = new Complex(0, phi * tau);

                    // The rate strings are indexed by maturity j, matching the T list.
                    CharateristicFunc[i, j, 0] = getF(Convert.ToDouble(rf1.Split(',')[j]), Convert.ToDouble(rf2.Split(',')[j]), tau, a, sigma, v0, x0, phi, trap, tempOne, gPlus, phiInf, NumPlus, DenPlus);
                    CharateristicFunc[i, j, 1] = getF(Convert.ToDouble(rf1.Split(',')[j]), Convert.ToDouble(rf2.Split(',')[j]), tau, a, sigma, v0, x0, phi, trap, tempOne1, gMinus, phiInf, NumMinus, DenMinus);
                }

            }

            return CharateristicFunc;
        }

        /// <summary>
        /// Digital variant: builds only the P2 term (u = −0.5, b = κ), indexed [node, maturity],
        /// which is all the cash-or-nothing price needs.
        /// </summary>
        public Complex[,] getCharateristicFuncDigital(double[] Params, double S, string rf1, string rf2, string T, string[] Abscissas, string[] Weights, int trap, int Abscissa2use)
        {
            Complex[,] CharateristicFunc = new Complex[Abscissas[Abscissa2use].Split(',').Length, T.Split(',').Length];
            double v0 = Params[3];
            double vbar = Params[1];
            double sigma = Params[2];
            double rho = Params[4];
            double kappa = Params[0];

            double x0 = Math.Log(S);


            double a = vbar * kappa;
            double u2 = -0.5;
            double b2 = kappa;

            for (int i = 0; i < Abscissas[Abscissa2use].Split(',').Length; i++)
            {
                double phi = Convert.ToDouble(Abscissas[Abscissa2use].Split(',')[i]);
                Complex CharacteristicIntegralInputBar, fCF;
                Complex sqrt, gMinus, NumMinus, DenMinus, tempOne1;

                Complex DinPlus = new Complex(0, rho * sigma * phi);
                Complex DMinus = new Complex(0, 2 * u2 * phi);
                CharacteristicIntegralInputBar = Complex.Subtract(DinPlus, b2);
                fCF = Complex.Subtract(DMinus, phi * phi);
                Complex a1 = Complex.Multiply(sigma * sigma, fCF);
                tempOne1 = Complex.Pow(Complex.Subtract(Complex.Pow(CharacteristicIntegralInputBar, 2), a1), 0.5);
                sqrt = Complex.Add(b2, tempOne1);
                NumMinus = Complex.Subtract(sqrt, DinPlus);
                DenMinus = Complex.Subtract(Complex.Subtract(b2, tempOne1), DinPlus);
                gMinus = Complex.Divide(NumMinus, DenMinus);

                for (int j = 0; j < T.Split(',').Length; j++)
                {
                    double tau = Convert.ToDouble(T.Split(',')[j]);
                    Complex phiInf = new Complex(0, phi * tau);

                    CharateristicFunc[i, j] = getF(Convert.ToDouble(rf1.Split(',')[j]), Convert.ToDouble(rf2.Split(',')[j]), tau, a, sigma, v0, x0, phi, trap, tempOne1, gMinus, phiInf, NumMinus, DenMinus);

                }

            }

            return CharateristicFunc;
        }

        public int counterNM;
        public int breachcount;

        /// <summary>
        /// Sorts maturities into three bands and bumps the matching counter. For example, τ = 0.25
        /// gives 0, τ = 0.1 gives 1 and τ = 0.02 gives 2. The boundaries 5/24 and 0.0625 belong to
        /// the upper band.
        /// </summary>
        public int[] getAbscissa_Index(string T)
        {
            int[] index = new int[T.Split(',').Length];
            for (int i = 0; i < T.Split(',').Length; i++)
            {
                double tau = Convert.ToDouble(T.Split(',')[i]);
                if (tau >= (5.0 / 24.0))
                {
                    index[i] = 0;
                    count32 = count32 + 1;
                }
                else if (tau >= (0.0625))
                {
                    index[i] = 1;
                    count64 = count64 + 1;
                }
                else
                {
                    index[i] = 2;
                    count100 = count100 + 1;
                }
            }
            return index;
        }

        /// <summary>
        /// Scores one parameter vector as the mean per-cell error against the market grid, or
        /// returns 1E100 when a parameter leaves its allowed range. The characteristic function is
        /// built once per call and shared by all strikes of a maturity. As a side effect, the call
        /// records its price grid in Heston_Prices_CF whenever it sets a new min_f0.
        /// </summary>
        public double HestonObjFun(double[] Params, double S, string rf1, string rf2, double[,] Strikes, string Deltas, string T, string Putcall, string[] Abscissas, string[] Weights, int trap, int ObjFun, double a, double b, double Tol, int MaxIter, double[,] MktPrice, double[,] MktIV)
        {
            int nStrikes = Deltas.Split(',').Length;
            int nMaturities = T.Split(',').Length;
            double[,] Heston_Prices = new double[nMaturities, nStrikes];
            double tau;
            double[,] Err = new double[nStrikes, nMaturities];
            double marketPrice, MktImpVol;

            // Only one of these arrays is filled. The 2-D one receives the digital function and
            // the 3-D one the vanilla function, despite their names.
            Complex[,] CharateristicFunc = new Complex[Abscissas[Abscissa2use].Split(',').Length, T.Split(',').Length];
            Complex[,,] DigitalCharateristicFunc = new Complex[Abscissas[Abscissa2use].Split(',').Length, T.Split(',').Length, 2];
            if (digital)
            {
                CharateristicFunc = getCharateristicFuncDigital(Params, S, rf1, rf2, T, Abscissas, Weights, trap, Abscissa2use);
            }
            else
            {
                DigitalCharateristicFunc = getCharateristicFunc(Params, S, rf1, rf2, T, Abscissas, Weights, trap, Abscissa2use);
            }
            double Val = 0;
            // Strikes is the outer loop and maturities the inner one. MktPrice, MktIV and Strikes
            // are all read as [maturity, strike].
            for (int i = 0; i < nStrikes; i++)
            {
                for (int j = 0; j < nMaturities; j++)
                {
                    tau = Convert.ToDouble(T.Split(',')[j]);
                    marketPrice = MktPrice[j, i];
                    MktImpVol = MktIV[j, i] / 100;
                    double HestonPrice;
                    if (digital)
                    {
                        HestonPrice = HestonPriceGaussLaguerreDigital(Params, tau, Strikes[j, i], S, Convert.ToDouble(rf1.Split(',')[j]), Convert.ToDouble(rf2.Split(',')[j]), Abscissas, Weights, j, CharateristicFunc, Abscissa2use);
                        Heston_Prices[j, i] = HestonPrice;
                    }
                    else
                    {
                        HestonPrice = HestonPriceGaussLaguerre(Params, tau, Strikes[j, i], S, Convert.ToDouble(rf1.Split(',')[j]), Convert.ToDouble(rf2.Split(',')[j]), Abscissas, Weights, j, DigitalCharateristicFunc, Abscissa2use);
                        Heston_Prices[j, i] = HestonPrice;
                    }
                    // ObjFun 1 is squared error, 2 squared relative error and 3 absolute relative
                    // error. For a market price of 5 and a model price of 4.5 these give 0.25,
                    // 0.01 and 0.1. Any ObjFun outside 1–5 adds nothing, so the score becomes 0
                    // unless the penalty applies.
                    if (ObjFun == 1)
                    {
                        Err[i, j] = (marketPrice - HestonPrice) * (marketPrice - HestonPrice);
                        Val = Val + Err[i, j];
                    }
                    else if (ObjFun == 2)
                    {
                        Err[i, j] = (marketPrice - HestonPrice) * (marketPrice - HestonPrice) / marketPrice / marketPrice;
                        Val = Val + Err[i, j];
                    }
                    else if (ObjFun == 3)
                    {
                        Err[i, j] = Math.Abs(marketPrice - HestonPrice) / marketPrice;
                        Val = Val + Err[i, j];
                    }
                    else if (ObjFun == 4)
                    {
                        // ObjFun 4 and 5 compare volatilities instead of prices. They run findIV
                        // on every cell, which makes them much slower than the price-based
                        // choices.
                        Err[i, j] = Math.Abs(MktImpVol - findIV(S, Strikes[j, i], Convert.ToDouble(rf1.Split(',')[j]), Convert.ToDouble(rf2.Split(',')[j]), tau, HestonPrice));
                        Val = Val + Err[i, j];
                    }
                    else if (ObjFun == 5)
                    {
                        Err[i, j] = Math.Pow(MktImpVol - findIV(S, Strikes[j, i], Convert.ToDouble(rf1.Split(',')[j]), Convert.ToDouble(rf2.Split(',')[j]), tau, HestonPrice), 2) / MktImpVol;
                        Val = Val + Err[i, j];
                    }
                }
            }
            double v0 = Params[3];
            double vbar = Params[1];
            double sigma = Params[2];
            double rho = Params[4];
            double kappa = Params[0];
            double Threshold = 0.0005;
            double retVal;
            // The penalty is applied after pricing. v0, vbar, sigma and kappa must exceed 0.0005
            // and |rho| must stay below 0.9995, or the score is 1E100.
            if (v0 <= Threshold || vbar <= Threshold || sigma <= Threshold || kappa <= Threshold || Math.Abs(rho) >= (1.0 - Threshold))
            {
                retVal = 1E100;
            }
            else
            {
                // Mean over the grid. For example, a total of 0.6 over 3 maturities × 4 strikes
                // gives 0.05.
                retVal = Val / (nMaturities * nStrikes);
            }
            if (retVal < min_f0)
            {
                min_f0 = retVal;
                // Stores a reference to this call's freshly allocated grid, so later calls do not
                // overwrite it.
                Heston_Prices_CF = Heston_Prices;

            }
            return retVal;

        }

        /// <summary>
        /// Finds the Black-Scholes volatility that reproduces optionPrice by Newton iteration on
        /// sigma1. BSPrice follows the digital and callsnputs flags, so the inverted payoff matches
        /// the one that produced the price.
        /// </summary>
        public double findIV(double S, double K, double r, double q, double time, double optionPrice)
        {
            int maxIters = 1000;
            double epsilon = 0.00001;
            // Despite its name, this variable holds √time.
            double sigma = Math.Sqrt(time);
            // Initial guess. For example, a price of 4 with S 100 and time 1 gives 4/100/0.398 ≈
            // 0.1005.
            double sigma1 = optionPrice / S / (0.398 * sigma);
            for (int i = 0; i < maxIters; i++)
            {
                double bsPrice = BSPrice(sigma1, S, K, time, r, q);
                double diff = (optionPrice - bsPrice);
                if (Math.Abs(diff) < epsilon)
                {
                    return sigma1;
                }
                // d1 is written with sigma1·√time as the total volatility.
                double d1 = (Math.Log(S / K) + (r - q) * time) / (sigma1 * sigma) + 0.5 * sigma1 * sigma;
                // Vega uses S·e^{−qT}·√T·n(d1). Where vega is near zero, the step below can become
                // very large.
                double vega = S * Math.Exp(-q * time) * sigma * ND(d1);
                // Newton step. If the model price is above the Black-Scholes price, diff is
                // positive and the volatility rises.
                sigma1 = sigma1 + (diff / vega);
            }
            // After 1000 iterations without reaching the 1e-5 price tolerance, the last iterate is
            // returned unchecked.
            return sigma1;
        }

        /// <summary>
        /// Standard normal density. For example, ND(0) ≈ 0.3989.
        /// </summary>
        public double ND(double X)
        {
            double deno = Math.Sqrt(2 * Math.PI);
            double exponent = Math.Exp((-0.5) * (X * X));
            return (1.0 / deno) * exponent;

        }

        /// <summary>
        /// Vanilla Heston price from a precomputed characteristic function. Each probability is 0.5
        /// + (1/π)·Σ wᵢ·Re(fᵢ·e^{−iφᵢ ln K}) over the nodes of the rule chosen by Abscissa2use.
        /// T_index selects the maturity column. Params is not read here.
        /// </summary>
        public double HestonPriceGaussLaguerre(double[] Params, double T, double Strike, double S, double r, double q, string[] Abscissas, string[] Weights, int T_index, Complex[,,] CharateristicFunc, int Abscissa2use)
        {

            Complex I = new Complex(0, 1);
            int n = Weights[Abscissa2use].Split(',').Length;
            int i;
            double SumIntegral, SumIntegralDig;
            double AbscissaH, WeightsH;
            double[] CallIntegrand = new double[n];
            double[] DigitalIntegrand = new double[n];

            for (i = 0; i < n; i++)
            {
                AbscissaH = Convert.ToDouble(Abscissas[Abscissa2use].Split(',')[i]);
                WeightsH = Convert.ToDouble(Weights[Abscissa2use].Split(',')[i]);


                Complex CallInput, DigInput;

                // The strike enters only through −iφ·ln K, which is why the characteristic
                // function can be shared across strikes.
                Complex ExpTerm = Complex.Multiply((-1 * Math.Log(Strike) * AbscissaH), I);

                CallInput = Complex.Multiply(CharateristicFunc[i, T_index, 0], Complex.Exp(ExpTerm));
                DigInput = Complex.Multiply(CharateristicFunc[i, T_index, 1], Complex.Exp(ExpTerm));

                CallIntegrand[i] = Convert.ToDouble(CallInput.Real) * WeightsH;
                DigitalIntegrand[i] = Convert.ToDouble(DigInput.Real) * WeightsH;
            }

            SumIntegral = CallIntegrand.Sum();
            SumIntegralDig = DigitalIntegrand.Sum();
            // Slot 0 gives P1, the share-measure probability, and slot 1 gives P2, the exercise
            // probability.
            double P1 = 0.5 + (1 / Math.PI) * SumIntegral;
            double P2 = 0.5 + (1 / Math.PI) * SumIntegralDig;
            // Quadrature error can push a probability outside [0, 1]. Clamping keeps both inside
            // (1e-10, 1 − 1e-10).
            if (P1 >= 1)
                P1 = 0.9999999999;
            if (P1 <= 0)
                P1 = 0.0000000001;
            if (P2 >= 1)
                P2 = 0.9999999999;
            if (P2 <= 0)
                P2 = 0.0000000001;

            // Put when callsnputs is set and the strike exceeds spot, otherwise call. For example,
            // with S 100, r = q = 0, T 1, P1 0.6 and P2 0.55: K 100 gives a call of 60 − 55 = 5,
            // and K 110 gives a put of 110·0.45 − 100·0.4 = 9.5.
            if (callsnputs && Strike > S)
            {
                return Strike * Math.Exp(-1 * r * T) * (1 - P2) - S * Math.Exp(-1 * q * T) * (1 - P1);
            }
            else
            {
                return S * Math.Exp(-1 * q * T) * P1 - Strike * Math.Exp(-1 * r * T) * P2;
            }

        }

        /// <summary>
        /// Cash-or-nothing price that pays the strike, using only P2. This matches BSPrice's
        /// digital branch, so market and model figures are comparable.
        /// </summary>
        public double HestonPriceGaussLaguerreDigital(double[] Params, double T, double Strike, double S, double r, double q, string[] Abscissas, string[] Weights, int T_index, Complex[,] CharateristicFunc, int Abscissa2use)
        {

            Complex I = new Complex(0, 1);
            int n = Weights[Abscissa2use].Split(',').Length;
            int i;
            double SumIntegralDig;
            double AbscissaH, WeightsH;
            double[] DigitalIntegrand = new double[n];

            for (i = 0; i < n; i++)
            {
                AbscissaH = Convert.ToDouble(Abscissas[Abscissa2use].Split(',')[i]);
                WeightsH = Convert.ToDouble(Weights[Abscissa2use].Split(',')[i]);

                Complex ExpTerm = Complex.Multiply((-1 * Math.Log(Strike) * AbscissaH), I);

                Complex DigInput = Complex.Multiply(CharateristicFunc[i, T_index], Complex.Exp(ExpTerm));

                DigitalIntegrand[i] = Convert.ToDouble(DigInput.Real) * WeightsH;
            }

            SumIntegralDig = DigitalIntegrand.Sum();
            double P2 = 0.5 + (1 / Math.PI) * SumIntegralDig;
            if (P2 >= 1)
                P2 = 0.9999999999;
            if (P2 <= 0)
                P2 = 0.0000000001;

            // For example, K 100, r 0.05, T 1 and P2 0.55 give 100·0.9512·0.55 ≈ 52.32 on the call
            // side.
            if (callsnputs && Strike > S)
            {
                return Strike * Math.Exp(-1 * r * T) * (1 - P2);
            }
            else
            {
                return Strike * Math.Exp(-1 * r * T) * P2;
            }

        }

        /// <summary>
        /// Self-contained integrand for a single node φ. It rebuilds d, g, C and D like
        /// getCharateristicFunc followed by getF, then applies the strike factor and returns
        /// Re(e^{−iφ ln K}·f/(iφ)). Pnum 1 selects P1; any other value selects P2.
        /// </summary>
        public double HestonProb(double phi, double[] Params, double tau, double Strike, double S, double r, double q, int Pnum, int trap)
        {
            //Option MATURITY, tau 
            double v0 = Params[3];
            double vbar = Params[1];
            double sigma = Params[2];
            double rho = Params[4];
            double kappa = Params[0];

            double x = Math.Log(S);

            //% Constructing Heston Characteristic Function.
            double a, u, b;
            Complex CharacteristicIntegralInput, fCF, gPlus;
            Complex I = new Complex(0, 1);
            a = vbar * kappa;
            if (Pnum == 1)
            {
                u = 0.5;
                b = kappa - rho * sigma;
            }
            else
            {
                u = -0.5;
                b = kappa;
            };

            Complex t1 = new Complex(0, rho * sigma * phi);
            Complex t2 = new Complex(0, 2 * u * phi);
            Complex phitaui = new Complex(0, phi * tau);
            Complex t3 = new Complex(1, 0);
            Complex t4 = new Complex(2, 0);
            CharacteristicIntegralInput = Complex.Subtract(t1, b);
            fCF = Complex.Subtract(t2, phi * phi);
            Complex temp = Complex.Multiply(sigma * sigma, fCF);
            Complex tempm = Complex.Pow(Complex.Subtract(Complex.Pow(CharacteristicIntegralInput, 2), temp), 0.5);
            Complex sqrt = Complex.Add(b, tempm);
            Complex Num = Complex.Subtract(sqrt, t1);
            Complex Den = Complex.Subtract(Complex.Subtract(b, tempm), t1);
            gPlus = Complex.Divide(Num, Den);

            Complex t5, t6, t7, t8, t9, t10, t11, t12, t13, t14, t15, t16, t17, t18, t19, t20, t21, t22, t27, t28, t29;
            // Same two algebraic forms as getF: g with e^{dτ}, or 1/g with e^{−dτ} and Den.
            if (trap == 0)
            {
                t5 = Complex.Exp(Complex.Multiply(tempm, tau));
                t6 = Complex.Multiply(gPlus, t5);
                t7 = Complex.Subtract(t3, t6);
                t8 = Complex.Subtract(t3, gPlus);
                t9 = Complex.Divide(t7, t8);
                t10 = Complex.Multiply((r - q), phitaui);
                t11 = Complex.Multiply(tau, Num);
                t12 = Complex.Multiply(t4, Complex.Log(t9));
                t13 = Complex.Subtract(t11, t12);
                t14 = Complex.Multiply(a / (sigma * sigma), t13);
                t15 = Complex.Add(t10, t14);

                t29 = Complex.Divide(Num, (sigma * sigma));
                t27 = Complex.Exp(Complex.Multiply(tempm, tau));
                t28 = Complex.Subtract(t3, t27);
                t20 = Complex.Multiply(t27, gPlus);
                t21 = Complex.Subtract(t3, t20);
                t19 = Complex.Divide(t28, t21);
                t22 = Complex.Multiply(t29, t19);
            }
            else
            {
                Complex gt1 = Complex.Divide(t3, gPlus);
                Complex gt2 = Complex.Multiply(-1, tempm);
                t5 = Complex.Exp(Complex.Multiply(gt2, tau));
                t6 = Complex.Multiply(gt1, t5);
                t7 = Complex.Subtract(t3, t6);
                t8 = Complex.Subtract(t3, gt1);
                t9 = Complex.Divide(t7, t8);
                t10 = Complex.Multiply((r - q), phitaui);
                t11 = Complex.Multiply(tau, Den);
                t12 = Complex.Multiply(t4, Complex.Log(t9));
                t13 = Complex.Subtract(t11, t12);
                t14 = Complex.Multiply(a / (sigma * sigma), t13);
                t15 = Complex.Add(t10, t14);

                t29 = Complex.Divide(Den, (sigma * sigma));
                t27 = Complex.Exp(Complex.Multiply(gt2, tau));
                t28 = Complex.Subtract(t3, t27);
                t20 = Complex.Multiply(t27, gt1);
                t21 = Complex.Subtract(t3, t20);
                t19 = Complex.Divide(t28, t21);
                t22 = Complex.Multiply(t29, t19);

            }
            t16 = Complex.Multiply(t22, v0);
            t17 = Complex.Multiply(phi * x, I);
            t18 = Complex.Exp(Complex.Add(Complex.Add(t15, t16), t17));
            // Strike factor e^{−iφ ln K}, then division by iφ. φ must be non-zero.
            Complex gg = Complex.Exp(Complex.Multiply(-1 * Math.Log(Strike) * phi, I));
            Complex gg2 = Complex.Multiply(gg, t18);
            Complex Res1 = Complex.Divide(gg2, Complex.Multiply(I, phi));
            return Res1.Real;
        }


        /// <summary>
        /// Black-Scholes price with continuous dividend yield. A time or sigma of zero makes the
        /// denominator of d1 zero, giving infinite or NaN values.
        /// </summary>
        public double BSPrice(double sigma, double Spot, double Strike, double time, double RiskFreeRate, double Dividend)
        {
            double d1 = (Math.Log(Spot / Strike) + (RiskFreeRate - Dividend + (sigma * sigma) / 2.0) * time) / (sigma * Math.Sqrt(time));
            double d2 = d1 - sigma * Math.Sqrt(time);
            // Digital branch: pays the strike, discounted, times N(d2) on the call side or N(−d2)
            // on the put side.
            if (digital)
            {
                if (callsnputs && Strike > Spot)
                {
                    return Strike * Math.Exp(-1 * RiskFreeRate * time) * (CND(-1 * d2));
                }
                else
                {
                    return Strike * Math.Exp(-1 * RiskFreeRate * time) * (CND(d2));
                }
            }
            else
            {
                // Vanilla put when callsnputs is set and the strike exceeds spot, otherwise call.
                // The same rule is used in HestonPriceGaussLaguerre.
                if (callsnputs && Strike > Spot)
                {
                    return (Strike * Math.Exp(-1 * (RiskFreeRate * time)) * CND((-1 * d2)) - Spot * CND((-1 * d1)) * Math.Exp(-1 * (Dividend * time)));
                }
                else
                {
                    return ((Spot * Math.Exp(-1 * (Dividend * time)) * CND(d1)) - Strike * Math.Exp(-1 * RiskFreeRate * time) * CND(d2));
                }
            }
        }

        /// <summary>
        /// Normal CDF from a fifth-order polynomial in t = 1/(1 + 0.2316419|d|) times the density.
        /// For example, at d = 0 the polynomial sums to 1.2533, and 1.2533/√(2π) = 0.5, so CND(0) =
        /// 0.5.
        /// </summary>
        public double CND(double d)
        {
            if (d >= 0)
                return (1 - (1.330274429 * Math.Pow(1.0 / (1.0 + 0.2316419 * Math.Abs(d)), 5) - 1.821255978 * Math.Pow(1.0 / (1.0 + 0.2316419 * Math.Abs(d)), 4)
                    + 1.781477937 * Math.Pow(1.0 / (1.0 + 0.2316419 * Math.Abs(d)), 3) - 0.356563782 * Math.Pow(1.0 / (1.0 + 0.2316419 * Math.Abs(d)), 2)
                    + 0.31938153 * (1.0 / (1.0 + 0.2316419 * Math.Abs(d)))) / Math.Sqrt(2 * Math.PI) * Math.Exp(-0.5 * d * d));
            else
                return (1 - (1 - (1.330274429 * Math.Pow(1.0 / (1.0 + 0.2316419 * Math.Abs(d)), 5) - 1.821255978 * Math.Pow(1.0 / (1.0 + 0.2316419 * Math.Abs(d)), 4)
                    + 1.781477937 * Math.Pow(1.0 / (1.0 + 0.2316419 * Math.Abs(d)), 3) - 0.356563782 * Math.Pow(1.0 / (1.0 + 0.2316419 * Math.Abs(d)), 2)
                    + 0.31938153 * (1.0 / (1.0 + 0.2316419 * Math.Abs(d)))) / Math.Sqrt(2 * Math.PI) * Math.Exp(-0.5 * d * d)));
        }

        /// <summary>
        /// Nelder-Mead refinement starting from the comma-separated vector x. The simplex f holds
        /// noOfDims + 1 vertex rows, and fMarks pairs each score with its row number. Candidates
        /// that fail constraintsin receive a 1e10 score without being priced. Returns the best
        /// vertex joined by commas, followed by its objective value.
        /// </summary>
        public string Nelder_Mead(string x, int noOfDims, string Mats, double[,] Strikes, string Deltas, double S, string rf1, string rf2, string PutCall, string[] Abscissas, string[] Weights, int trap, int ObjFun, double a, double b, double Tol, int MaxIter, double[,] MktPrice, double[,] MktIV, string Hi, string Lo)
        {
            double[] y = new double[5];

            // Replaces the five-element array with one as long as the list in x.
            y = Array.ConvertAll(x.Split(','), double.Parse);

            double[] xbar = new double[noOfDims];
            double[] xr = new double[noOfDims];
            double[] xe = new double[noOfDims];
            double[] xc = new double[noOfDims];
            double[] xcc = new double[noOfDims];
            double[] xtemp = new double[noOfDims];
            // Reflection 1, expansion 2, contraction 0.5 and shrink 0.5.
            double rho = 1;
            double xi = 2;
            double gamma = 0.5;
            double sigma = 0.5;
            double[,] f = new double[noOfDims + 1, noOfDims];
            double[,] fMarks = new double[noOfDims + 1, 2];
            double shrink = 0;
            double fv = 0;
            double fvo = 0;
            double fvworst = 0;
            // Initial vertices perturb every coordinate by up to ±5%. Zero coordinates get an
            // absolute offset of up to ±0.00025 instead.
            double convlimit = 0.05;
            double dlimit = 0.00025;

            for (int i = 0; i < noOfDims; i++)
            {
                f[0, i] = y[i];
            }

            for (int i = 0; i <= noOfDims; i++)
            {
                fMarks[i, 1] = i;
            }

            // Vertex 0 is the starting vector. Neither it nor the random vertices are checked
            // against the bounds before scoring.
            fMarks[0, 0] = fevalNelderMead(f, 0, S, rf1, rf2, Strikes, Deltas, Mats, PutCall, Abscissas, Weights, trap, ObjFun, a, b, Tol, MaxIter, MktPrice, MktIV, Hi, Lo);


            for (int j = 0; j < noOfDims; j++)
            {
                for (int i = 0; i < noOfDims; i++)
                {
                    if (y[i] != 0)
                    {
                        // RandomNum(0, 2) − 1 is uniform in [−1, 1). For example, y = 2.0 yields a
                        // coordinate in [1.9, 2.1).
                        f[j + 1, i] = (1 + convlimit * (RandomNum(0, 2) - 1)) * y[i];
                    }
                    else
                    {
                        f[j + 1, i] = dlimit * (RandomNum(0, 2) - 1);
                    }
                }
                fMarks[j + 1, 0] = fevalNelderMead(f, j + 1, S, rf1, rf2, Strikes, Deltas, Mats, PutCall, Abscissas, Weights, trap, ObjFun, a, b, Tol, MaxIter, MktPrice, MktIV, Hi, Lo);
            }

            // Sorts the scores and then copies rows so that row k holds the k-th best vertex.
            // After the copy, the row labels in fMarks are stale until the loop resets them.
            sort_by_marks(ref fMarks);

            double[,] temp = new double[noOfDims + 1, noOfDims];

            for (int i = 0; i < noOfDims + 1; i++)
            {
                for (int j = 0; j < noOfDims; j++)
                {
                    temp[i, j] = f[Convert.ToInt32(fMarks[i, 1]), j];
                }
            }
            for (int k = 0; k < noOfDims + 1; k++)
            {

                for (int l = 0; l < noOfDims; l++)
                {
                    f[k, l] = temp[k, l];

                }
            }

            int IterNm = 1;
            double ffcc = 0;
            // Stops after maxIterationNelderMead iterations or once worst minus best is at most
            // 1e-7. Index 5 is the worst row for five parameters.
            while (IterNm < maxIterationNelderMead && fMarks[5, 0] - fMarks[0, 0] > .0000001)
            {
                // fv is the best score, fvo the second worst and fvworst the worst.
                fv = fMarks[0, 0];
                fvo = fMarks[noOfDims - 1, 0];
                fvworst = fMarks[5, 0];

                //% Compute the center of L points with lowest objective

                for (int j = 0; j < noOfDims; j++)
                {
                    double xbarS = 0;
                    for (int i = 0; i < noOfDims; i++)
                    {
                        // Centroid of all rows except the worst.
                        xbarS = f[i, j] + xbarS;
                    }
                    xbar[j] = xbarS / noOfDims;
                    // Reflection through the centroid. For example, centroid 0.5 and worst 0.3
                    // give 0.7. The matching expansion, outside contraction and inside contraction
                    // would be 0.9, 0.6 and 0.4.
                    xr[j] = xbar[j] + rho * (xbar[j] - f[noOfDims, j]);
                    // Rows are already in sorted order, so the labels are reset to 0..noOfDims
                    // before the next sort.
                    fMarks[j, 1] = j;
                }

                fMarks[noOfDims, 1] = noOfDims;

                double fr1;
                if (constraintsin(xr, Hi, Lo))
                {
                    fr1 = fevalSingleNM(xr, S, rf1, rf2, Strikes, Deltas, Mats, PutCall, Abscissas, Weights, trap, ObjFun, a, b, Tol, MaxIter, MktPrice, MktIV);
                }
                else
                {
                    fr1 = 10000000000;
                }

                shrink = 0;
                // Accepts the reflection when it is neither a new best nor among the two worst.
                if (fr1 >= fv && fr1 < fvo)
                {
                    xtemp = xr;
                    ffcc = fr1;
                }
                else if (fr1 < fv)
                {
                    // The reflection beat the best, so an expansion is tried and the better of the
                    // two kept.
                    for (int j = 0; j < noOfDims; j++)
                    {
                        xe[j] = xbar[j] + xi * (xr[j] - xbar[j]);
                    }

                    double fe1;
                    if (constraintsin(xe, Hi, Lo))
                    {
                        fe1 = fevalSingleNM(xe, S, rf1, rf2, Strikes, Deltas, Mats, PutCall, Abscissas, Weights, trap, ObjFun, a, b, Tol, MaxIter, MktPrice, MktIV);
                    }
                    else
                    {
                        fe1 = 10000000000;
                    }
                    if (fe1 < fr1)
                    {
                        xtemp = xe;
                        ffcc = fe1;
                    }
                    else
                    {
                        xtemp = xr;
                        ffcc = fr1;
                    }

                }
                else if (fr1 >= fvo)
                {


                    // Outside contraction. It is kept if no worse than the reflection, otherwise
                    // the simplex shrinks.
                    if (fr1 >= fvo && fr1 < fvworst)
                    {
                        for (int j = 0; j < noOfDims; j++)
                        {
                            xc[j] = xbar[j] + gamma * (xr[j] - xbar[j]);
                        }
                        double fc1;
                        if (constraintsin(xc, Hi, Lo))
                        {
                            fc1 = fevalSingleNM(xc, S, rf1, rf2, Strikes, Deltas, Mats, PutCall, Abscissas, Weights, trap, ObjFun, a, b, Tol, MaxIter, MktPrice, MktIV);
                        }
                        else
                        {
                            fc1 = 10000000000;
                        }

                        if (fc1 <= fr1)
                        {
                            xtemp = xc;
                            ffcc = fc1;
                        }
                        else
                        {
                            shrink = 1;
                        }

                    }
                    else
                    {
                        // The reflection was no better than the worst, so an inside contraction
                        // toward the old worst vertex is tried. It is kept if no worse than the
                        // worst, otherwise the simplex shrinks.
                        for (int j = 0; j < noOfDims; j++)
                        {
                            xcc[j] = xbar[j] - gamma * (xbar[j] - f[noOfDims, j]);
                        }

                        double fcc1;
                        if (constraintsin(xcc, Hi, Lo))
                        {
                            fcc1 = fevalSingleNM(xcc, S, rf1, rf2, Strikes, Deltas, Mats, PutCall, Abscissas, Weights, trap, ObjFun, a, b, Tol, MaxIter, MktPrice, MktIV);
                        }
                        else
                        {
                            fcc1 = 10000000000;
                        }
                        if (fcc1 <= fMarks[noOfDims, 0])
                        {
                            xtemp = xcc;
                            ffcc = fcc1;
                        }
                        else
                        {
                            shrink = 1;

                        }

                    }

                }
                if (shrink == 1)
                {
                    for (int j = 1; j <= noOfDims; j++)
                    {
                        for (int i = 0; i < noOfDims; i++)
                        {
                            // Moves each vertex halfway toward the best one. For example, best 1.0
                            // and vertex 2.0 give 1.5. These points are rescored through
                            // fevalNelderMead, which scores them even when they breach the bounds.
                            f[j, i] = f[0, i] + sigma * (f[j, i] - f[0, i]);
                        }
                        fMarks[j, 0] = fevalNelderMead(f, j, S, rf1, rf2, Strikes, Deltas, Mats, PutCall, Abscissas, Weights, trap, ObjFun, a, b, Tol, MaxIter, MktPrice, MktIV, Hi, Lo);
                    }

                }
                else
                {
                    for (int j = 0; j < noOfDims; j++)
                    {
                        // Otherwise only the worst row is replaced by the accepted point and its
                        // score.
                        f[noOfDims, j] = xtemp[j];
                    }
                    fMarks[noOfDims, 0] = ffcc;
                }
                // Re-sorts and reorders rows so that row 0 stays the best for the next iteration
                // and for the output.
                sort_by_marks(ref fMarks);

                temp = new double[noOfDims + 1, noOfDims];

                for (int i = 0; i < noOfDims + 1; i++)
                {
                    for (int j = 0; j < noOfDims; j++)
                    {
                        temp[i, j] = f[Convert.ToInt32(fMarks[i, 1]), j];
                    }
                }
                for (int k = 0; k < noOfDims + 1; k++)
                {

                    for (int l = 0; l < noOfDims; l++)
                    {
                        f[k, l] = temp[k, l];

                    }
                }
                IterNm++;
            }


            string bestOpt = "";
            double[] bestOptArr = new double[noOfDims];
            for (int i = 0; i < noOfDims; i++)
            {
                bestOptArr[i] = f[0, i];
                if (i == 0)
                {
                    bestOpt = bestOptArr[i].ToString();
                }
                else
                {
                    bestOpt = bestOpt + "," + bestOptArr[i].ToString();
                }
            }

            // Rescores the best vertex, which also adds one to counterNM, and appends the value to
            // the returned string.
            ffcc = fevalSingleNM(bestOptArr, S, rf1, rf2, Strikes, Deltas, Mats, PutCall, Abscissas, Weights, trap, ObjFun, a, b, Tol, MaxIter, MktPrice, MktIV);

            return bestOpt + "," + ffcc.ToString();


        }

        /// <summary>
        /// Scores a free-standing vector and counts the evaluation in counterNM.
        /// </summary>
        public double fevalSingleNM(double[] x, double S, string rf1, string rf2, double[,] Strikes, string Deltas, string T, string PutCall, string[] Abscissas, string[] Weights, int trap, int ObjFun, double a, double b, double Tol, int MaxIter, double[,] MktPrice, double[,] MktIV)
        {
            double f1 = 0;

            f1 = HestonObjFun(x, S, rf1, rf2, Strikes, Deltas, T, PutCall, Abscissas, Weights, trap, ObjFun, a, b, Tol, MaxIter, MktPrice, MktIV);

            counterNM = counterNM + 1;

            return f1;
        }

        /// <summary>
        /// Feasible when every component lies within [Lo, Hi] inclusive and 2·kappa·vbar ≥ sigma²
        /// (the Feller condition). For example, kappa 2, vbar 0.04, sigma 0.3 gives 0.16 − 0.09 ≥ 0
        /// and passes, while sigma 0.5 fails.
        /// </summary>
        public bool constraintsin(double[] x, string Hi, string Lo)
        {
            bool CONS1 = true;
            for (int i = 0; i < noOfDims; i++)
            {
                if (x[i] < Convert.ToDouble(Lo.Split(',')[i]) || x[i] > Convert.ToDouble(Hi.Split(',')[i]))
                {
                    CONS1 = false;
                }
            }

            double CONS2 = 2.0 * x[0] * x[1] - Math.Pow(x[2], 2.0);
            if (CONS2 >= 0 & CONS1 == true)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Sorts the (score, row) pairs in place by score. Tuple comparison breaks ties by row
        /// number, so equal scores keep the lower row first.
        /// </summary>
        public void sort_by_marks(ref double[,] data)
        {
            Tuple<double, double>[] temp = new Tuple<double, double>[noOfDims + 1];

            for (int i = 0; i < (noOfDims + 1); ++i)
            {
                temp[i] = Tuple.Create(data[i, 0], data[i, 1]);
            }
            Array.Sort(temp);
            for (int i = 0; i < (noOfDims + 1); ++i)
            {
                data[i, 0] = temp[i].Item1;
                data[i, 1] = temp[i].Item2;
            }
        }

        /// <summary>
        /// Scores row l of the simplex. The feasibility test never changes the returned score:
        /// breachcount is reset to 0 on a feasible row and grows by one on each consecutive
        /// infeasible row.
        /// </summary>
        public double fevalNelderMead(double[,] x1, int l, double S, string rf1, string rf2, double[,] Strikes, string Deltas, string T, string PutCall, string[] Abscissas, string[] Weights, int trap, int ObjFun, double a, double b, double Tol, int MaxIter, double[,] MktPrice, double[,] MktIV, string Hi, string Lo)
        {
            double f;
            double[] x = new double[noOfDims];
            for (int i = 0; i < noOfDims; i++)
            {
                x[i] = x1[l, i];
            }
            f = HestonObjFun(x, S, rf1, rf2, Strikes, Deltas, T, PutCall, Abscissas, Weights, trap, ObjFun, a, b, Tol, MaxIter, MktPrice, MktIV);

            if (constraints(x1, l, Hi, Lo) == true)
            {
                breachcount = 0;
            }
            else
            {
                breachcount = breachcount + 1;
            }
            counterNM = counterNM + 1;
            return f;
        }

        /// <summary>
        /// Same test as constraintsin, applied to row pos of a matrix: inclusive bounds plus
        /// 2·kappa·vbar ≥ sigma².
        /// </summary>
        public bool constraints(double[,] x, int pos, string Hi, string Lo)
        {
            bool CONS1 = true;
            int i;
            for (i = 0; i < noOfDims; i++)
            {
                if (x[pos, i] < Convert.ToDouble(Lo.Split(',')[i]) || x[pos, i] > Convert.ToDouble(Hi.Split(',')[i]))
                {
                    CONS1 = false;
                }
            }
            double CONS2 = 2.0 * x[pos, 0] * x[pos, 1] - Math.Pow(x[pos, 2], 2.0);

            if ((CONS2 >= 0) & (CONS1 == true))
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// Holds maxfev * 9 doubles.
        /// </summary>
        public double[] constrPar = new double[maxfev * 9];

        /// <summary>
        /// Box-Muller draw using the sine branch, giving one standard normal value per pair of
        /// uniforms.
        /// </summary>
        public double RandomNorm()
        {

            double u1 = RandomNum(0, 1);
            double u2 = RandomNum(0, 1);

            // RandomNum(0, 1) can return exactly 0. Math.Log then gives negative infinity and the
            // result is infinite or NaN.
            double RandomNormal = Math.Sqrt(-2 * Math.Log(u1)) * Math.Sin(2 * Math.PI * u2);

            return RandomNormal;
        }

        /// <summary>
        /// Shared across all instances. Random is not thread-safe, so every use is wrapped in a
        /// lock on sync.
        /// </summary>
        private static readonly Random U = new Random();

        static readonly Object sync = new Object();

        /// <summary>
        /// Returns a + (b − a)·k/1e9 for an integer k in [0, 1e9), so the result lies in [a, b) on
        /// a grid of step (b − a)/1e9.
        /// </summary>
        public double RandomNum(double a, double b)
        {
            int divisorint = 1000000000;
            double divisor = divisorint;

            lock (sync)
            {
                // For example, a 0, b 2 and k 250000000 give 0.5.
                return (a + (b - a) * U.Next(0, divisorint) / divisor);
            }
        }

        /// <summary>
        /// Plain running sum. An empty array gives 0.
        /// </summary>
        double getSum(double[] payOff)
        {
            double r = 0;

            foreach (double i in payOff)
            {
                r = r + i;
            }

            return r;
        }

        private static readonly Random U1 = new Random();

        static readonly Object sync1 = new Object();

        /// <summary>
        /// Integer in [a, b) from a second shared generator behind its own lock. Random.Next throws
        /// when a &gt; b.
        /// </summary>
        public int RandomInt(int a, int b)
        {

            lock (sync1)
            {
                return U1.Next(a, b);
            }
        }


        /// <summary>
        /// Folder used by writeDebugLog; created on first write if it is missing.
        /// </summary>
        private string _logfilePath = "C:/PELRORIO_SOA/PelroRioServiceLogs";
        private void writeDebugLog(string text)
        {
            if (!System.IO.Directory.Exists(_logfilePath))
            {
                System.IO.Directory.CreateDirectory(_logfilePath);
            }
            // Each entry is a blank line, then the short date, a tab, a 12-hour time with
            // microsecond digits, and the text.
            string nl = System.Environment.NewLine + System.DateTime.Now.ToShortDateString() +
                "\t" + System.DateTime.Now.ToString("hh:mm:ss.ffffff") + " " + text + System.Environment.NewLine;
            string path_PriceCalculationService_DebugLog = _logfilePath + "\\\\CsharpMonteCarlo_DebugLogUsreID.txt";
            System.IO.File.AppendAllText(path_PriceCalculationService_DebugLog, nl);
        }




        /// <summary> 
        /// Provides an initial estimate of the distribution tail value 
        /// using a rational approximation. 
        /// </summary> 
        /// <param name="t">Input argument.</param> 
        /// <returns>Approximate result.</returns> 
        public double RationalApproximation(double t)
        {
            double[] c = { 2.515517, 0.802853, 0.010328 };
            double[] d = { 1.432788, 0.189269, 0.001308 };
            // Horner form of (c0 + c1·t + c2·t²)/(1 + d0·t + d1·t² + d2·t³), subtracted from t.
            return t - ((c[2] * t + c[1]) * t + c[0]) / (((d[2] * t + d[1]) * t + d[0]) * t + 1.0);
        }

        /// <summary> 
        /// Evaluates the inverse of the normal cumulative distribution 
        /// function and returns the result. 
        /// </summary> 
        /// <param name="p">Input argument. 0 &lt; p &lt; 1.</param> 
        /// <returns>Inverse normal CDF of input.</returns> 
        public double NormalCDFInverse(double p)
        {
            // NaN passes both comparisons and reaches the else branch below, so it returns NaN
            // instead of throwing.
            if (p <= 0.0 || p >= 1.0)
            {
                string msg = string.Format("Invalid input argument: {0}.", p);
                throw new System.ArgumentOutOfRangeException(msg);
            }

            // See section 26.2.23. 
            // The approximation is only accurate for 0.5 < p < 1, 
            // so if p < 0.5 we use a symmetry relationship. 
            if (p < 0.5)
            {
                // For example, p = 0.25 gives t = √(−2 ln 0.25) ≈ 1.665. The approximation gives
                // 1.665 − 0.991 ≈ 0.674, so the result is −0.674.
                return -RationalApproximation(Math.Sqrt(-2.0 * Math.Log(p)));
            }
            else
            {
                return RationalApproximation(Math.Sqrt(-2.0 * Math.Log(1 - p)));
            }
        }
    }
}
