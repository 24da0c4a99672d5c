/*
 * Fits five Heston-model parameters to a grid of market implied volatilities, quoted in percent by
 * maturity and delta, using damped least squares on option prices. HestonCalibiration turns each
 * grid point into a strike with Delta2Strike and a target Black–Scholes call price with BSPrice.
 * It then prices the grid repeatedly with Get_CharacteristicFunc followed by Get_HestonPrices,
 * which sums weighted integrand values at the given abscissas. The gradient runs through Get_h,
 * Get_PhiGradient and Get_Jacobian, reusing the HestonCalcs arrays from Get_CharacteristicFunc, so
 * both must use the same parameters, maturities and abscissas. Maturities, abscissas and weights
 * arrive as comma-separated strings that each method splits again, so their counts and order must
 * agree.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;

namespace PelroRio.Services.Maths
{
    /// <summary>
    /// Declares no fields, so nothing persists between calls; the calibration entry point and a few
    /// matrix utilities are instance methods, and the rest are static.
    /// </summary>
    class HestonCuiCalculation
    {

        #region Core Methods

        /// <summary>
        /// Solves N(d1) = Delta for the strike, giving K = F·exp(−N⁻¹(Delta)·σ√T + σ²T/2) with
        /// forward F. Example: Spot 100, rf = q, T = 1, sigma 0.2 and Delta 0.5 give N⁻¹ ≈ 0, so K
        /// = 100 / e^(−0.02) ≈ 102.02.
        /// </summary>
        public static double Delta2Strike(double Spot, double rf, double q, double T, double sigma, double Delta)
        {

            // stdDev holds only √T; sigma is multiplied in separately, so sigma·stdDev is the
            // volatility over the whole horizon.
            double stdDev = Math.Sqrt(T);
            // discountedSpot is Spot grown at rf − q over T, which is the forward used in d1.
            double discountedSpot = Spot * Math.Exp((rf - q) * T);
            double finalStrike;
            // A negative Delta is read as a put delta and mapped to the matching N(d1) as 1 +
            // Delta, so −0.25 becomes 0.75. Delta must lie strictly between −1 and 1 and must not
            // be 0, because NormalCDFInverse rejects 0 and 1.
            if (Delta >= 0)
            {
                finalStrike = discountedSpot / Math.Exp((NormalCDFInverse(Delta) - 0.5 * sigma * stdDev) * sigma * stdDev);
            }

            else
            {
                finalStrike = discountedSpot / Math.Exp((NormalCDFInverse(1 + Delta) - 0.5 * sigma * stdDev) * sigma * stdDev);
            }

           

            return finalStrike;
        }

        /// <summary>
        /// Black–Scholes call value with a continuous dividend yield. sigma and time must be
        /// positive because d1 divides by sigma·√time. HestonCalibiration uses it for every grid
        /// point, put deltas included, so every target is a call price.
        /// </summary>
        public static double BSPrice(double sigma, double Spot, double Strike, double time, double RiskFreeRate, double Dividend)
        {

            double d1 = (Math.Log(Spot / Strike) + (RiskFreeRate - Dividend + sigma * sigma / 2) * time) / (sigma * Math.Sqrt(time));
            double d2 = d1 - sigma * Math.Sqrt(time);

            double price = Spot * Math.Exp(-1 * Dividend * time) * CND(d1) - Strike * Math.Exp(-1 * RiskFreeRate * time) * CND(d2);

            return price;
        }
        
        /// <summary>
        /// Approximates N(d) as 1 − φ(d)·P(k), where φ is the standard normal density and P is a
        /// fifth-degree polynomial in k = 1/(1 + 0.2316419|d|). Check at d = 0: k = 1, P ≈ 1.2533,
        /// and φ(0)·P ≈ 0.3989·1.2533 ≈ 0.5, so N(0) ≈ 0.5.
        /// </summary>
        public static double CND(double d)
        {
            //cumulative normal distribution function (as an integral function does not exist in closed form)
            //basically an integral of normal function which is bell curve

            if (d >= 0)
            {
                double result = 1 - (1.330274429 * Math.Pow(1 / (1 + 0.2316419 * Math.Abs(d)), 5) - 1.821255978 * Math.Pow(1 / (1 + 0.2316419 * Math.Abs(d)), 4) + 1.781477937 * Math.Pow(1 / (1 + 0.2316419 * Math.Abs(d)), 3) - 0.356563782 * Math.Pow(1 / (1 + 0.2316419 * Math.Abs(d)), 2) + 0.31938153 * (1 / (1 + 0.2316419 * Math.Abs(d)))) / Math.Sqrt(2 * System.Math.PI) * Math.Exp(-0.5 * d * d);

                return result;
            }

            else
            {
                // For negative d the same tail expression is evaluated at |d| and then reflected
                // with N(d) = 1 − N(−d).
                double result = 1 - (1 - (1.330274429 * Math.Pow(1 / (1 + 0.2316419 * Math.Abs(d)), 5) - 1.821255978 * Math.Pow(1 / (1 + 0.2316419 * Math.Abs(d)), 4) + 1.781477937 * Math.Pow(1 / (1 + 0.2316419 * Math.Abs(d)), 3) - 0.356563782 * Math.Pow(1 / (1 + 0.2316419 * Math.Abs(d)), 2) + 0.31938153 * (1 / (1 + 0.2316419 * Math.Abs(d)))) / Math.Sqrt(2 * System.Math.PI) * Math.Exp(-0.5 * d * d));

                return result;
            }
        }

        /// <summary>
        /// Returns z with N(z) ≈ p, and throws ArgumentOutOfRangeException unless p lies strictly
        /// inside (0, 1). Both tails reuse one approximation on t = √(−2 ln p′), where p′ is the
        /// smaller tail, and the result is negated for the lower tail. For example, p = 0.5 gives t
        /// ≈ 1.1774 and a result near 0.
        /// </summary>
        public static double NormalCDFInverse(double p)
        {

            if (p <= 0.0 || p >= 1.0)
            {
                string errorMessage = String.Format("Invalid input argument: {0}.", p);
                throw new System.ArgumentOutOfRangeException(errorMessage);

            }

            if (p < 0.5)
            {
                return -RationalApproximation(Math.Sqrt(-2.0 * Math.Log(p)));
            }

            return RationalApproximation(Math.Sqrt(-2.0 * Math.Log(1 - p)));

        }

        /// <summary>
        /// Evaluates t − (c0 + c1·t + c2·t²)/(1 + d0·t + d1·t² + d2·t³) in nested form. Callers
        /// always pass t ≥ √(2 ln 2) ≈ 1.1774, the value reached at p = 0.5.
        /// </summary>
        public static double RationalApproximation(double t)
        {
            // Abramowitz and Stegun formula 26.2.23.
            // The absolute value of the error should be less than 4.5 e-4.
            double[] c =
            {
                2.515517, 0.802853, 0.010328
            };

            double[] d =
            {
                1.432788, 0.189269, 0.001308
            };

            double res = t - ((c[2] * t + c[1]) * t + c[0]) /
                (((d[2] * t + d[1]) * t + d[0]) * t + 1.0);

            return res;

        }

        /// <summary>
        /// Builds the characteristic function of log(S_T/Spot) for every abscissa and maturity, and
        /// keeps the intermediate arrays because Get_h needs them for the gradient. Entry [0, y, k]
        /// is evaluated at abscissa − i and feeds the first probability in Get_HestonPrices; entry
        /// [1, y, k] uses the abscissa itself. rf and q are indexed by maturity, so each needs at
        /// least as many entries as InputMats.
        /// </summary>
        private static HestonCalcs Get_CharacteristicFunc(double[] HestonParam, string InputMats, string InputAbscissas, double[] rf, double[] q)
        {

            Complex i = new Complex(0, 1);
            Int32 NoOfAbscissa = InputAbscissas.Split(',').Length;
            Int32 NoOfMats = InputMats.Split(',').Length;

            Complex[,] u = new Complex[2, NoOfAbscissa];
            double[] Taus = InputMats.Split(',').Select(Double.Parse).ToArray();



            //u[0,x] = Abscissa - j, u[1, x] = Abscissa
            for (int z = 0; z < 2; z++)
            {
                for (int y = 0; y < NoOfAbscissa; y++)
                {
                    if (z == 0)
                    {
                        u[z, y] = new Complex(Convert.ToDouble(InputAbscissas.Split(',')[y]), 0) - i;
                    }

                    else
                    {
                        u[z, y] = new Complex(Convert.ToDouble(InputAbscissas.Split(',')[y]), 0);
                    }
                }
            }

            HestonCalcs Returns = new HestonCalcs();

            Returns.eta = new Complex[2, NoOfAbscissa];
            Returns.d = new Complex[2, NoOfAbscissa];
            Returns.A1 = new Complex[2, NoOfAbscissa, NoOfMats];
            Returns.A2 = new Complex[2, NoOfAbscissa, NoOfMats];
            Returns.A = new Complex[2, NoOfAbscissa, NoOfMats];
            Returns.D = new Complex[2, NoOfAbscissa, NoOfMats];
            Returns.CharacteristicFunc = new Complex[2, NoOfAbscissa, NoOfMats];

            // Parameter order (a, b, rho, kappa, sigma) is shared with the second index of Get_h
            // and with GetNewParams. sigma and a are used as divisors below, so they must be
            // nonzero.
            double a = HestonParam[0];
            double b = HestonParam[1];
            double rho = HestonParam[2];
            double kappa = HestonParam[3];
            double sigma = HestonParam[4];

            for (int z = 0; z < 2; z++)
            {
                for (int y = 0; y < NoOfAbscissa; y++)
                {
                    Returns.eta[z, y] = kappa - i * (rho * sigma * u[z, y]);
                    // The same principal-root d feeds A1, A2 and D for every maturity, which is
                    // why it is computed once per abscissa outside the maturity loop.
                    Returns.d[z, y] = Complex.Sqrt(Complex.Pow(Returns.eta[z, y], 2) + sigma * sigma * (Complex.Pow(u[z, y], 2) + i * u[z, y]));


                    for (int k = 0; k < NoOfMats; k++)
                    {
                        Returns.A1[z, y, k] = (Complex.Pow(u[z, y], 2) + i * u[z, y]) * Complex.Sinh(Returns.d[z, y] * (0.5 * Taus[k]));
                        // Expanding the product gives A2 = (d·cosh(dτ/2) + η·sinh(dτ/2))/a,
                        // written here with e^(dτ/2) and e^(−dτ) factors.
                        Returns.A2[z, y, k] = Complex.Exp(Returns.d[z, y] * (Taus[k] / 2)) * ((Returns.d[z, y] + Returns.eta[z, y]) / (2 * a) + ((Returns.d[z, y] - Returns.eta[z, y]) / (2 * a)) * Complex.Exp(Returns.d[z, y] * (-Taus[k])));
                        // D = log(d/a) + κτ/2 − log A2, kept as a difference of logarithms rather
                        // than the logarithm of a ratio.
                        Returns.D[z, y, k] = (Complex.Log(Returns.d[z, y] / a) + kappa * 0.5 * Taus[k]) - Complex.Log(Returns.A2[z, y, k]);
                        Returns.A[z, y, k] = Returns.A1[z, y, k] / Returns.A2[z, y, k];

                        // The exponent is iu(rf−q)τ − iuκbρτ/σ − A + (2κb/σ²)·D with no log-spot
                        // term, which is why pricing multiplies by e^(−iξ·ln(K/Spot)). At u = −i
                        // it gives A = 0, d = η and D = ρστ/2, so the value is e^((rf−q)τ).
                        Returns.CharacteristicFunc[z, y, k] = Complex.Exp(i * (u[z, y] * ((rf[k] - q[k]) * Taus[k])) - i * ((kappa * b * rho * Taus[k] / sigma) * u[z, y]) - Returns.A[z, y, k] + Returns.D[z, y, k] * (2 * kappa * b / sigma / sigma));

                    }

                }

            }



            return Returns;

        }
        
        /// <summary>
        /// Returns h[j, p, x, k], the derivative of the characteristic function's exponent with
        /// respect to parameter p (0 a, 1 b, 2 rho, 3 kappa, 4 sigma), for the same u rows,
        /// abscissas and maturities as Input. Get_PhiGradient multiplies h by the characteristic
        /// function to get the function's own derivative. Input must come from
        /// Get_CharacteristicFunc called with the same HestonParam, InputMats and InputAbscissas.
        /// </summary>
        private static Complex[,,,] Get_h(double[] HestonParam, string InputMats, string InputAbscissas, HestonCalcs Input)
        {

            Complex i = new Complex(0, 1);
            double a = HestonParam[0];
            double b = HestonParam[1];
            double rho = HestonParam[2];
            double kappa = HestonParam[3];
            double sigma = HestonParam[4];

            Int32 NoOfAbscissa = InputAbscissas.Split(',').Length;
            Int32 NoOfMats = InputMats.Split(',').Length;

            Complex[,] u = new Complex[2, NoOfAbscissa];
            double[] Taus = InputMats.Split(',').Select(Double.Parse).ToArray();

           

            //u[0,x] = Abscissa - j, u[1, x] = Abscissa
            for (int z = 0; z < 2; z++)
            {
                for (int y = 0; y < NoOfAbscissa; y++)
                {
                    if (z == 0)
                    {
                        u[z, y] = new Complex(Convert.ToDouble(InputAbscissas.Split(',')[y]), 0) - i;
                    }

                    else
                    {
                        u[z, y] = new Complex(Convert.ToDouble(InputAbscissas.Split(',')[y]), 0);
                    }
                }
            }


            Complex[,,,] h;


            h = new Complex[2, 5, NoOfAbscissa, NoOfMats];

           
            for (int j = 0; j < 2; j++)
            {
                for (int x = 0; x < NoOfAbscissa; x++)
                {
                    //common eqtn for all parm
                    Complex w = (i * u[j, x] * (-sigma)) / Input.d[j, x];
                    // y is the rho derivative of d: from d² = η² + …, ∂d/∂ρ = η·∂η/∂ρ/d, and ∂η/∂ρ
                    // = −iσu, so w equals ∂η/∂ρ divided by d.
                    Complex y = w * Input.eta[j, x];
                    // The exponent contains −z·τ, which is linear in b, rho and kappa, so dividing
                    // z·τ by one of them gives that term's derivative. For this reason b, rho and
                    // kappa must be nonzero here.
                    Complex z = (kappa * rho * b / sigma) * (u[j, x] * i);
                    // v = 1/(−iσu). rho and kappa reach d, A1 and A2 only through η, whose
                    // derivatives with respect to them are −iσu and 1, so multiplying a rho
                    // derivative by v gives the kappa derivative. u must be nonzero, so no
                    // abscissa may be 0.
                    Complex v = i / u[j, x] / sigma;
                    

                    for (int k = 0; k < NoOfMats; k++)
                    {
                        // l = e^D = e^(κτ/2)·d/(a·A2), which makes o/l below the rho derivative of
                        // D.
                        Complex l = Complex.Exp(Input.D[j, x, k]);
                        Complex zz = Input.d[j, x] * (Taus[k] / 2);
                        Complex m = (Input.eta[j, x] * Taus[k] + 2) * w / (2 * a);
                        Complex f = Complex.Cosh(zz) * Input.eta[j, x] + Complex.Sinh(zz) * Input.d[j, x];
                        // tempHn2 serves as the rho derivative of A2: the rho entry combines it
                        // with y as y − d·tempHn2/A2, and the quotient rule for A reuses it below.
                        Complex tempHn2 = (m * f);
                        m = Math.Exp(kappa * 0.5 * Taus[k]) / a;
                        Complex n = (y / Input.A2[j, x, k]) - (Input.d[j, x]) * ((tempHn2) / Complex.Pow(Input.A2[j, x, k], 2));
                        // n is the rho derivative of d/A2 by the quotient rule, so o =
                        // e^(κτ/2)/a·n is the rho derivative of l.
                        Complex o = n * m;

                        m = (Complex.Pow(u[j, x], 2) + i * u[j, x]) * Complex.Cosh(zz);
                        f = i * u[j, x] * Input.eta[j, x] * ((-sigma * Taus[k] / 2) / Input.d[j, x]);
                        Complex p = m * f;
                        n = p / Input.A2[j, x, k];
                        f = tempHn2 * Input.A[j, x, k] / Input.A2[j, x, k];
                        // DivideByZeroCheck = (∂A1/∂ρ − A·∂A2/∂ρ)/A2, the rho derivative of A.
                        // Here p is ∂A1/∂ρ = (u² + iu)·cosh(dτ/2)·τ/2·y.
                        Complex DivideByZeroCheck = n - f;
                        // n now holds the kappa derivative of l: v·o converts the rho derivative,
                        // and l·τ/2 adds the explicit κτ/2 term inside D.
                        n = v * o + l * (Taus[k] / 2);



                        // The sigma block repeats the rho pattern. B3 takes the place of y, C3 is
                        // the matching A1 term built from B3, D3 takes the place of tempHn2, and
                        // E3 = C3/A2 − D3·A/A2 takes the place of DivideByZeroCheck.
                        Complex B3 = (rho / sigma - Complex.Pow(Input.eta[j, x], -1)) * y + (sigma * Complex.Pow(u[j, x], 2) / Input.d[j, x]);
                        f = Complex.Pow(u[j, x], 2) + i * u[j, x];
                        Complex C3 = f * B3 * Complex.Cosh(zz) * Taus[k] / 2;
                        Complex D3Numerator = Complex.Cosh(zz) * (B3 + zz / Input.eta[j, x]) + (Complex.Sinh(zz) * (zz - i * u[j, x] * rho));
                        Complex D3 = D3Numerator / a;
                        m = C3 / Input.A2[j, x, k];
                        f = D3 * Input.A[j, x, k] / Input.A2[j, x, k];
                        Complex E3 = m - f;



                        //all the derivatives

                        Complex dfda = Input.A[j, x, k] / (-a);

                       

                        // b enters only through the D coefficient 2κb/σ² and the −z·τ term, giving
                        // (2κ/σ²)·D − z·τ/b.
                        m = 2 * kappa / sigma / sigma;
                        f = m * Input.D[j, x, k];
                        m = z * (Taus[k] / b);
                        f = f - m;
                        Complex dfdb = f;

                        // rho derivative: −∂A/∂ρ, plus the D coefficient times ∂D/∂ρ written as (y
                        // − d·tempHn2/A2)/d, minus z·τ/ρ.
                        m = DivideByZeroCheck;
                        f = 2 * kappa * b / sigma / sigma / Input.d[j, x] * (y - Input.d[j, x] * tempHn2 / Input.A2[j, x, k]);
                        Complex p2 = z * (Taus[k] / rho);
                        f = f - m - p2;
                        Complex dfdrho = f;

               
                        // kappa derivative: m is −∂A/∂κ (the rho derivative divided by iσu). To it
                        // are added (2b/σ²)·D from the coefficient's own kappa dependence and the
                        // coefficient times ∂D/∂κ = n/l, and z·τ/κ is subtracted.
                        m = DivideByZeroCheck / i / (sigma * u[j, x]);
                        f = 2 * b / sigma / sigma * Input.D[j, x, k];
                        p2 = 2 * kappa * b / sigma / sigma * n / l;
                        f = m + f + p2;
                        p2 = z * (Taus[k] / kappa);
                        Complex dfdkappa = f - p2;


                        // sigma derivative: the coefficient 2κb/σ² contributes −4κb/σ³·D, the −z·τ
                        // term contributes +z·τ/σ because z carries 1/σ, and −E3 is the A term.
                        m = 4 * kappa * b / Math.Pow(sigma, 3) * Input.D[j, x, k];
                        f = 2 * kappa * b / sigma / sigma / Input.d[j, x] * (B3 - Input.d[j, x] / Input.A2[j, x, k] * D3);
                        p2 = z * (Taus[k] / sigma);
                        f = f + p2 - m - E3;

                        Complex dfdsigma = f;


                        // Slot order 0–4 must match the HestonParam order so that Jacobian rows
                        // line up with the steps added by GetNewParams.
                        h[j, 0, x, k] = dfda;
                        h[j, 1, x, k] = dfdb;
                        h[j, 2, x, k] = dfdrho;
                        h[j, 3, x, k] = dfdkappa;
                        h[j, 4, x, k] = dfdsigma;

                   
                    }

                }

            }


            return h;


        }

        /// <summary>
        /// Gradient of one model call price, for maturity TenorIndex and one strike, with respect
        /// to all five parameters. Because ∂φ/∂θ = φ·h, each integrand is the pricing integrand
        /// times h. The factors e^(−qτ) and e^((q−rf)τ) from the price formula combine into
        /// e^(−rf·τ) on both sums. Weights and abscissas must have equal counts.
        /// </summary>
        private static double[] Get_PhiGradient(Complex[,,,] h, Complex[,,] CharacteristicFunc, string InputWeights, string InputAbscissa, Int32 TenorIndex,double Strike, double Tau, double Spot, double rf, double q)
        {
            Complex i = new Complex(0, 1);
            double[] returns = new double[5];
            double[] Weights = InputWeights.Split(',').Select(Double.Parse).ToArray();
            double[] Abscissas = InputAbscissa.Split(',').Select(Double.Parse).ToArray();


            double[] diff1 = new double[Convert.ToInt32(InputAbscissa.Split(',').Length)];
            double[] diff2 = new double[Convert.ToInt32(InputAbscissa.Split(',').Length)];
            Complex[] c = new Complex[Convert.ToInt32(InputAbscissa.Split(',').Length)];



            for (Int32 xx = 0; xx < Convert.ToInt32(InputAbscissa.Split(',').Length); xx++)
            {
                // c[x] = e^(−iξ·ln(K/Spot))/(iξ), the same kernel as in Get_HestonPrices; ξ = 0
                // would divide by zero.
                c[xx] = Complex.Exp(i * -Abscissas[xx] * Math.Log(Strike / Spot)) / (i * Abscissas[xx]);
            }

            for (int z = 0; z < 5; z++)
            {
                for (Int32 x = 0; x < Convert.ToInt32(InputWeights.Split(',').Length); x++)
                {

                    //diff 1
                    diff1[x] = (c[x] * CharacteristicFunc[0, x, TenorIndex] * h[0, z, x, TenorIndex]).Real * Weights[x];

                    //diff2
                    diff2[x] = (c[x] * CharacteristicFunc[1, x, TenorIndex] * h[1, z, x, TenorIndex]).Real * Weights[x];
                }

                // The constant 0.5 in each probability does not depend on the parameters, so only
                // the sums remain: e^(−rf·τ)/π·(Spot·Σ1 − Strike·Σ2).
                returns[z] = Math.Exp(-rf * Tau) / Math.PI * (Spot * diff1.Sum() - Strike * diff2.Sum());


            }



            return returns;


        }

        /// <summary>
        /// Returns a 5 × (maturities·strikes per maturity) matrix. Column x·N + y holds the
        /// gradient for Strikes[x, y], matching the row-major order in which CovertToColumn lays
        /// out the residuals. Example: with 3 strikes per maturity, Strikes[1, 2] lands in column
        /// 5.
        /// </summary>
        private static double[,] Get_Jacobian(HestonCalcs Input, double[] Heston_Params, string InputWeights, string InputAbscissa, double[,] Strikes, string InputMats, double Spot, double[] rf, double[] q)
        {

            Complex i = new Complex(0, 1);
            Int32 NoOfAbscissa = InputAbscissa.Split(',').Length;
            Int32 NoOfMats = InputMats.Split(',').Length;
            Complex[,,,] h = new Complex[2,5, NoOfAbscissa, NoOfMats];


            //Get h matrix
            h = Get_h(Heston_Params, InputMats, InputAbscissa, Input);

            double[] Weights = InputWeights.Split(',').Select(Double.Parse).ToArray();
            double[] Abscissas = InputAbscissa.Split(',').Select(Double.Parse).ToArray();
            double[] Taus = InputMats.Split(',').Select(Double.Parse).ToArray();

            double[,] returns = new double[5, Strikes.GetLength(0) * Strikes.GetLength(1)];
            double[] z = new double[5];

            for (int x = 0; x < InputMats.Split(',').Length; x++)
            {
                for (int y = 0; y < Strikes.GetLength(1); y++)
                {
                    z = Get_PhiGradient(h, Input.CharacteristicFunc, InputWeights, InputAbscissa, x, Strikes[x, y], Taus[x], Spot, rf[x], q[x]);
                    returns[0, x * Strikes.GetLength(1) + y] = z[0];
                    returns[1, x * Strikes.GetLength(1) + y] = z[1];
                    returns[2, x * Strikes.GetLength(1) + y] = z[2];
                    returns[3, x * Strikes.GetLength(1) + y] = z[3];
                    returns[4, x * Strikes.GetLength(1) + y] = z[4];

                }

            }


            return returns;


        }

        /// <summary>
        /// Prices calls for every Strikes[x, y] as Spot·e^(−qτ)·P1 − K·e^(−rf·τ)·P2. Each
        /// probability is 0.5 plus 1/π times a weighted sum over the abscissas that approximates
        /// the Fourier inversion integral. Strikes needs one row per maturity, and the diff arrays
        /// are fully overwritten for each strike only when weights and abscissas have equal counts.
        /// </summary>
        private static double[,] Get_HestonPrices(Complex[,,] CharacteristicFunc, string InputWeights, string InputAbscissa, double[,] Strikes, string InputMats, double Spot, double[] rf, double[] q)
        {

            Complex i = new Complex(0, 1);


            double[] Weights = InputWeights.Split(',').Select(Double.Parse).ToArray();
            double[] Abscissas = InputAbscissa.Split(',').Select(Double.Parse).ToArray();
            double[] Taus = InputMats.Split(',').Select(Double.Parse).ToArray();

            

            double[] diff1 = new double[Convert.ToInt32(InputAbscissa.Split(',').Length)];
            double[] diff2 = new double[Convert.ToInt32(InputAbscissa.Split(',').Length)];
            double pi1;
            double pi2;
            Complex[] c = new Complex[Convert.ToInt32(InputAbscissa.Split(',').Length)];
            double[,] Returns = new double[Strikes.GetLength(0), Strikes.GetLength(1)];

            
            for (int x = 0; x < InputMats.Split(',').Length; x++)
            {
                for (int y = 0; y < Strikes.GetLength(1); y++)
                {
                    for (int z = 0; z < Convert.ToInt32(InputWeights.Split(',').Length); z++)
                    {
                        c[z] = Complex.Exp(i * -Abscissas[z] * Math.Log(Strikes[x, y] / Spot)) / (i * Abscissas[z]);

                        //diff 1
                        diff1[z] = (c[z] * CharacteristicFunc[0, z, x]).Real * Weights[z] * Math.Exp((q[x] - rf[x]) * Taus[x]);


                        //diff2
                        diff2[z] = (c[z] * CharacteristicFunc[1, z, x]).Real * Weights[z];


                    }

                    
                                       
                    // Example: a weighted sum of 0.3 gives 0.5 + 0.3/π ≈ 0.5955.
                    pi1 = 0.5 + diff1.Sum() / Math.PI;


                    pi2 = 0.5 + diff2.Sum() / Math.PI;


                    // With both sums at 0, P1 = P2 = 0.5 and the price is 0.5·(Spot·e^(−qτ) −
                    // K·e^(−rf·τ)).
                    Returns[x,y] = Spot * Math.Exp(-q[x] * Taus[x]) * pi1 - Strikes[x,y] * Math.Exp(-rf[x] * Taus[x]) * pi2;


                }
                
            }




            return Returns;


        }










        #endregion



        #region Matrix helpers

        /// <summary>
        /// Element-wise Matrix1 − Matrix2. The shape comes from Matrix1, so Matrix2 must be at
        /// least as large.
        /// </summary>
        private static double[,] Matrix_Diff(double[,] Matrix1, double[,] Matrix2)
        {


            double[,] returns = new double[Matrix1.GetLength(0), Matrix1.GetLength(1)];

            for (Int32 x = 0; x < Matrix1.GetLength(0); x++)
            {
                for (Int32 y = 0; y < Matrix1.GetLength(1); y++)
                {
                    returns[x, y] = Matrix1[x, y] - Matrix2[x, y];
                }
            }


            return returns;



        }

        /// <summary>
        /// Element-wise sum sized by Matrix1, so Matrix2 must be at least as large.
        /// </summary>
        private static double[,] Matrix_Add(double[,] Matrix1, double[,] Matrix2)
        {


            double[,] returns = new double[Matrix1.GetLength(0), Matrix1.GetLength(1)];

            for (Int32 x = 0; x < Matrix1.GetLength(0); x++)
            {
                for (Int32 y = 0; y < Matrix1.GetLength(1); y++)
                {
                    returns[x, y] = Matrix1[x, y] + Matrix2[x, y];
                }
            }


            return returns;



        }

        /// <summary>
        /// Matrix1 needs as many columns as Matrix2 has rows; for example, a 5×N Jacobian times an
        /// N×1 residual gives 5×1.
        /// </summary>
        private static double[,] Matrix_Mult(double[,] Matrix1, double[,] Matrix2)
        {


            double[,] returns = new double[Matrix1.GetLength(0), Matrix2.GetLength(1)];

            for (Int32 x = 0; x < Matrix1.GetLength(0); x++)
            {
                for (Int32 y = 0; y < Matrix2.GetLength(1); y++)
                {
                    returns[x, y] = 0;
                    for (Int32 z = 0; z < Matrix2.GetLength(0); z++)
                    {
                        returns[x, y] += Matrix1[x, z] * Matrix2[z, y];
                    }
                }
            }


            return returns;
        }

        private static double[,] Matrix_ScalarMult(double[,] Matrix, double Multiplier)
        {


            double[,] returns = new double[Matrix.GetLength(0), Matrix.GetLength(1)];

            for (Int32 x = 0; x < Matrix.GetLength(0); x++)
            {
                for (Int32 y = 0; y < Matrix.GetLength(1); y++)
                {
                    returns[x, y] = Matrix[x, y] * Multiplier;
                }
            }


            return returns;
        }

        private static double[,] Matrix_Transpose(double[,] Matrix)
        {


            double[,] returns = new double[Matrix.GetLength(1), Matrix.GetLength(0)];

            for (Int32 x = 0; x < Matrix.GetLength(0); x++)
            {
                for (Int32 y = 0; y < Matrix.GetLength(1); y++)
                {
                    returns[y, x] = Matrix[x, y];
                }
            }


            return returns;

        }

        /// <summary>
        /// Only diagonal entries are written as 1; every other entry is 0, as new arrays start
        /// zeroed.
        /// </summary>
        private static double[,] Matrix_Identity(Int32 n)
        {


            double[,] returns = new double[n, n];

            for (Int32 x = 0; x < n; x++)
            {
                for (Int32 y = 0; y < n; y++)
                {
                    if (x == y)
                    {
                        returns[y, x] = 1;
                    }
                    else
                    {
                        returns[x, y] = 0;
                    }
                }
            }


            return returns;

        }



        /// <summary>
        /// Determinant as the row-swap sign from MatrixDecompose times the product of U's diagonal;
        /// n must equal the matrix size.
        /// </summary>
        public double MatrixDeterminant(double[,] matrix, int n)
        {
            double[][] lum;
            int[] perm;

            int toggle = MatrixDecompose(matrix, out lum, out perm, n);
            
            double result = toggle;  //don't declare result as an int!!

            for (int i = 0; i < lum.Length; ++i)
            {
                result *= lum[i][i];
            }

            return result;
        }

    

        public static double[][] MatrixCreate(int rows, int cols)
        {
            double[][] result = new double[rows][];
            for (int i = 0; i < rows; ++i)
                result[i] = new double[cols];
            return result;
        }



        /// <summary>
        /// Throws when the inner dimensions differ, and relies on MatrixCreate's zeroed rows as
        /// accumulators.
        /// </summary>
        public double[][] MatrixProduct(double[][] matrixA, double[][] matrixB)
        {
            int aRows = matrixA.Length; int aCols = matrixA[0].Length;
            int bRows = matrixB.Length; int bCols = matrixB[0].Length;
            if (aCols != bRows)
                throw new Exception("Non-conformable matrices");

            double[][] result = MatrixCreate(aRows, bCols);

            for (int i = 0; i < aRows; ++i) // each row of A
                for (int j = 0; j < bCols; ++j) // each col of B
                    for (int k = 0; k < aCols; ++k) // could use k less-than bRows
                        result[i][j] += matrixA[i][k] * matrixB[k][j];

            return result;
        }

        /// <summary>
        /// Produces one text line per row, with each value shown to three decimals and
        /// right-aligned in eight characters.
        /// </summary>
        public string MatrixAsString(double[][] matrix)
        {
            string s = "";
            for (int i = 0; i < matrix.Length; ++i)
            {
                for (int j = 0; j < matrix[i].Length; ++j)
                    s += matrix[i][j].ToString("F3").PadLeft(8) + " ";
                s += Environment.NewLine;
            }
            return s;
        }

        /// <summary>
        /// Reads L from MatrixDecompose output. Because lum's rows are permuted, L·U equals the
        /// input with its rows in perm order.
        /// </summary>
        public double[][] ExtractLower(double[][] lum, int n)
        {
            // lower part of a Doolittle decomposition (1.0s on diagonal, 0.0s in upper)
            double[][] result = MatrixCreate(n, n);
            for (int i = 0; i < n; ++i)
            {
                for (int j = 0; j < n; ++j)
                {
                    if (i == j)
                        result[i][j] = 1.0;
                    else if (i > j)
                        result[i][j] = lum[i][j];
                }
            }
            return result;
        }

        /// <summary>
        /// Keeps the diagonal and everything above it from the combined LU storage.
        /// </summary>
        public double[][] ExtractUpper(double[][] lum, int n)
        {
            // upper part of a Doolittle decomposition (0.0s in the strictly lower part)
            double[][] result = MatrixCreate(n, n);
            for (int i = 0; i < n; ++i)
            {
                for (int j = 0; j < n; ++j)
                {
                    if (i <= j)
                        result[i][j] = lum[i][j];
                }
            }
            return result;
        }
        #endregion


        #region Calibration
        /// <summary>
        /// Levenberg–Marquardt-style fit. MktIV[x, y] is in percent for maturity x and delta y,
        /// Deltas are percent values (negative for puts), and HestonParams is the starting point in
        /// the order a, b, rho, kappa, sigma. Returns a comma-separated string of kappa, b, sigma,
        /// a, rho and a residual norm.
        /// </summary>
        public string HestonCalibiration(double S, double[] rf, double[] q, double[] HestonParams, double[,] MktIV, string Mats, string Deltas,string InputAbscissas, string InputWeights )
        {
            double[] Abscissas = InputAbscissas.Split(',').Select(Double.Parse).ToArray();
            double[] Weights = InputWeights.Split(',').Select(Double.Parse).ToArray();

            
            
            double[,] Prices = new double[Convert.ToInt32(Mats.Split(',').Length), Convert.ToInt32(Deltas.Split(',').Length)];
            double[,] Strikes = new double[Convert.ToInt32(Mats.Split(',').Length), Convert.ToInt32(Deltas.Split(',').Length)];
            double[,] model_prices = new double[Convert.ToInt32(Mats.Split(',').Length), Convert.ToInt32(Deltas.Split(',').Length)];
            double[,] Diff = new double[Convert.ToInt32(Mats.Split(',').Length), Convert.ToInt32(Deltas.Split(',').Length)];
            // Residual column of length maturities·deltas, in CovertToColumn order.
            double[,] Diff_ = new double[Convert.ToInt32(Mats.Split(',').Length)*Convert.ToInt32(Deltas.Split(',').Length),1];
            double[,] Jacobian = new double[Convert.ToInt32(Mats.Split(',').Length), Convert.ToInt32(Deltas.Split(',').Length)];
            double[,] Update_Y = new double[Convert.ToInt32(Mats.Split(',').Length) * Convert.ToInt32(Deltas.Split(',').Length), 1];


            double[,] Jacobian_ = new double[5, Convert.ToInt32(Mats.Split(',').Length)*Convert.ToInt32 (Deltas.Split(',').Length)];

            double[,] Update_Z = new double[5, 1];
            double[,] Update_Y_ = new double[5,1];

            for (Int32 x = 0; x < Mats.Split(',').Length; x++)
            {
                for (Int32 y = 0; y < Deltas.Split(',').Length; y++)
                {
                    // Percent inputs are divided by 100, so a delta of 25 and a vol of 10 become
                    // 0.25 and 0.10.
                    Strikes[x,y] = Delta2Strike(S, rf[x], q[x], Convert.ToDouble(Mats.Split(',')[x]), MktIV[x,y] / 100, Convert.ToDouble(Deltas.Split(',')[y]) / 100);
                    Prices[x,y] = BSPrice(MktIV[x,y]/100, S, Strikes[x,y], Convert.ToDouble(Mats.Split(',')[x]), rf[x], q[x]);
                }
            }

            // save_iterate is the damping μ added to J·Jᵀ, and saveCondition is its growth factor.
            // eps1 bounds the residual norm, eps2 the step size relative to the parameters, and
            // eps3 the norm improvement per pass.
            Int32 saveCondition = 2;
            double save_iterate = 3.5;
            double[] NewParams = new double[5];
            double eps1 = 0.1;
            double eps2 = 0.00001;
            double eps3 = 0.0001;

            double Sumft;
            HestonCalcs HestonCalcsObj= new HestonCalcs();
            double normp;
            double bestnormp;


            HestonCalcsObj = Get_CharacteristicFunc(HestonParams, Mats, InputAbscissas, rf, q);

            model_prices = Get_HestonPrices(HestonCalcsObj.CharacteristicFunc, InputWeights, InputAbscissas, Strikes, Mats, S, rf, q);


            Diff = Matrix_Diff(Prices, model_prices);

            normp = Get_Norm(Diff);


            Diff_ = CovertToColumn(Diff); 

            Jacobian = Get_Jacobian(HestonCalcsObj, HestonParams, InputWeights, InputAbscissas, Strikes, Mats, S, rf, q);

            do
            {

                // bestnormp records the norm before this pass's step; it is also the norm written
                // into the result string.
                bestnormp = normp;
                Update_Y = Diff_;

                // J·r, with J of size 5×N and r the residual column, gives the 5×1 right-hand
                // side.
                Update_Y_ = Matrix_Mult(Jacobian, Diff_);

                while (true)
                {

                    // Solves (J·Jᵀ + μI)·Δ = J·r through an explicit inverse. J·Jᵀ is positive
                    // semidefinite, so adding μ > 0 keeps the 5×5 matrix invertible in exact
                    // arithmetic.
                    Update_Z = Matrix_Mult(MatrixInverse(Matrix_Add(Matrix_Mult(Jacobian, Matrix_Transpose(Jacobian)), Matrix_ScalarMult(Matrix_Identity(5), save_iterate))), Update_Y_);

                    // A negligible or non-finite step cannot lower the norm any further; keep the
                    // current parameters and let the outer loop end.
                    if (!(Get_Norm(Update_Z) / Get_Norm(HestonParams) > eps2))
                    {
                        NewParams = HestonParams;
                        normp = bestnormp;
                        break;
                    }


                    // Trial point = current parameters + Δ; HestonParams itself is not replaced
                    // until the outer pass ends.
                    NewParams = GetNewParams(HestonParams, Update_Z);

                    HestonCalcsObj = Get_CharacteristicFunc(NewParams, Mats, InputAbscissas, rf, q);

                    //New estimate of model prices   
                    model_prices = Get_HestonPrices(HestonCalcsObj.CharacteristicFunc, InputWeights, InputAbscissas, Strikes, Mats, S, rf, q);

                    Diff = Matrix_Diff(Prices, model_prices);

                    normp = Get_Norm(Diff);


                    Diff_ = CovertToColumn(Diff);


                    Sumft = Scalar(Matrix_Mult(Matrix_Transpose(Update_Z), Matrix_Add(Matrix_ScalarMult(Update_Z, save_iterate), Update_Y_)));
                    double diffInNorm = bestnormp - normp;
                    // Only a step that lowers the residual norm refreshes the Jacobian; otherwise
                    // mu grows and the step is retried from the same HestonParams until the step
                    // becomes negligible.
                    if (diffInNorm> 0)
                    {
                        // The Jacobian is rebuilt from the HestonCalcsObj of the accepted
                        // NewParams, as Get_h requires.
                        Jacobian = Get_Jacobian(HestonCalcsObj, NewParams, InputWeights, InputAbscissas, Strikes, Mats, S, rf, q);
                        break;
                    }
                     

                    // After each rejected step μ is multiplied by the factor, and the factor then
                    // doubles: μ goes 3.5 → 7 → 28 → 224 while the factor goes 2 → 4 → 8 → 16. An
                    // accepted step leaves both unchanged for the next pass.
                    save_iterate = saveCondition * save_iterate;
                    saveCondition = 2 * saveCondition;
                    
                }

                // The loop repeats while the norm exceeds eps1, the step is still large relative
                // to the parameters, and the pass lowered the norm by more than eps3. A
                // negligible-step exit resets normp to bestnormp, so the improvement test ends the
                // loop.
                HestonParams = NewParams;

            }
            while ((normp > eps1) && (Get_Norm(Update_Z) / Get_Norm(HestonParams) > eps2) && (bestnormp - normp) > eps3);

            string returns = "";

            // The parameters are reordered here to kappa, b, sigma, a, rho, followed by the norm.
            returns += NewParams[3].ToString() + "," + NewParams[1].ToString() + "," + NewParams[4].ToString() + "," + NewParams[0].ToString() + "," + NewParams[2].ToString() + "," + bestnormp.ToString();

            return returns;

        }

        /// <summary>
        /// Reads the single entry of a 1×1 product.
        /// </summary>
        private static double Scalar(double[,] Matrix)
        {

            return Matrix[0,0];


        }
        /// <summary>
        /// Adds the 5×1 step column to the first five parameters in the order a, b, rho, kappa,
        /// sigma.
        /// </summary>
        private static double[] GetNewParams(double[] HestonParams, double[,] deltaTheta)
        {

            double[] returns = new double[5] ;

            for (int x = 0; x < 5; x++)
            {

                returns[x] = HestonParams[x] + deltaTheta[x,0];

            }

            return returns;

        }

        /// <summary>
        /// Row-major flattening into one column: entry [x, y] goes to row x·cols + y, so in a 2×3
        /// grid [1, 2] becomes row 5.
        /// </summary>
        private static double[,] CovertToColumn(double[,] Matrix)
        {
            double[,] returns = new double[Matrix.GetLength(0) * Matrix.GetLength(1), 1];

            for (Int32 x = 0; x < Matrix.GetLength(0); x++)
            {
                for (Int32 y = 0; y < Matrix.GetLength(1); y++)
                {

                    returns[x * Matrix.GetLength(1) + y, 0] = Matrix[x, y];

                }
            }


            return returns;
        }

        /// <summary>
        /// Frobenius norm, the square root of the sum of squared entries; an empty matrix gives 0.
        /// </summary>
        private static double Get_Norm(double[,] Matrix)
        {
            Double returns = 0;


            for (Int32 x = 0; x < Matrix.GetLength(0); x++)
            {
                for (Int32 y = 0; y < Matrix.GetLength(1); y++)
                {

                    returns += Math.Pow(Matrix[x, y], 2);

                }
            }



            return Math.Sqrt(returns);

        }

        /// <summary>
        /// Euclidean length of the vector, used for the parameter scale in the relative-step tests.
        /// </summary>
        private static double Get_Norm(double[] Matrix)
        {
            Double returns = 0;


            for (Int32 x = 0; x < Matrix.GetLength(0); x++)
            {


                    returns += Math.Pow(Matrix[x], 2);

                
            }



            return Math.Sqrt(returns);

        }

        /// <summary>
        /// Inverts with one LU factorization and n triangular solves, one per unit vector. A zero
        /// pivot leads to division by zero in Helper, which yields infinite or NaN entries instead
        /// of an exception.
        /// </summary>
        private static double[,] MatrixInverse(double[,] matrix)
        {
            int n = matrix.GetLength(0);
            double[,] result = new double[n, n];


            for (int i = 0; i < n; ++i)
                for (int j = 0; j < n; ++j)
                    result[i, j] = matrix[i, j];


            double[][] lum;
            int[] perm;
            MatrixDecompose(matrix, out lum, out perm, n);


            // b is the i-th unit vector with its rows reordered by perm, so LU·x = P·e_i and x
            // becomes column i of the inverse.
            double[] b = new double[n];
            for (int i = 0; i < n; ++i)
            {
                for (int j = 0; j < n; ++j)
                {
                    if (i == perm[j])
                        b[j] = 1.0;
                    else
                        b[j] = 0.0;
                }

                double[] x = Helper(lum, b, n);
                for (int j = 0; j < n; ++j)
                    result[j, i] = x[j];
            }
            return result;
        }

        /// <summary>
        /// Doolittle LU with partial pivoting on a jagged copy. The strict lower part of lum holds
        /// the multipliers (L's unit diagonal is implied) and the rest holds U. perm[i] is the
        /// original row now at position i, and the return value flips sign with each swap, giving
        /// the determinant's sign.
        /// </summary>
        public static int MatrixDecompose(double[,] m, out double[][] lum, out int[] perm, int n)
        {
            
            int toggle = +1;
            lum = MatrixCreate(n, n);

            for (int i = 0; i < n; ++i)
                for (int j = 0; j < n; ++j)
                    lum[i][j] = m[i, j];




            perm = new int[n];

            for (int i = 0; i < n; ++i)
                perm[i] = i;


            for (int i = 0; i < n - 1; ++i) // main loop accross all colums of matrix excluding last one
            {
                double max = Math.Abs(lum[i][i]);
                int pivotRow = i;
                for (int jj = i + 1; jj < n; ++jj)  //rows below i
                {

                    //if value of row i col i is lower than value on row jjcol i, max and row pivot number changes
                    double absValue = Math.Abs(lum[jj][i]);
                    if (absValue > max)
                    {
                        max = absValue;
                        pivotRow = jj;
                    }
                }


                //if pivotrow does not equal i
                if (pivotRow != i)
                {
                    //hold lum[pivotRow] in temp
                    double[] rowPtr = lum[pivotRow];

                    //hold lum[i] into lum[pivotrow]
                    //Basically  swapping pivotrow and ith row
                    lum[pivotRow] = lum[i];

                    //and lum[i] = temp (lum[pivotrow])
                    lum[i] = rowPtr;

                    //exchange permrow numbers
                    int tmp = perm[pivotRow];
                    perm[pivotRow] = perm[i];
                    perm[i] = tmp;

                    //-ve
                    toggle = -toggle;

                }

                double twoRows = lum[i][i];


                // A zero pivot after pivoting means the column is already zero below the diagonal,
                // so elimination is skipped and the zero stays on U's diagonal.
                if (twoRows != 0)
                {
                    for (int jj = i + 1; jj < n; ++jj)
                    {
                        double d = lum[jj][i] / twoRows;
                        lum[jj][i] = d;
                        for (int k = i + 1; k < n; ++k)
                            lum[jj][k] -= d * lum[i][k];
                    }
                }


            }

            return toggle;


        }

        /// <summary>
        /// Solves LU·x = b from MatrixDecompose output, with b already permuted. Forward
        /// substitution uses L's implied unit diagonal and needs no division; back substitution
        /// then divides by U's diagonal.
        /// </summary>
        public static double[] Helper(double[][] luMatrix, double[] b, int n)
        {
            double[] x = new double[n];
            b.CopyTo(x, 0);
            for (int i = 1; i < n; ++i)
            {
                double sum = x[i];
                for (int j = 0; j < i; ++j)
                    sum -= luMatrix[i][j] * x[j];
                x[i] = sum;
            }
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
        #endregion

        /// <summary>
        /// Intermediate results of Get_CharacteristicFunc. The first index selects u = abscissa − i
        /// (0) or u = abscissa (1), the second selects the abscissa, and the third, where present,
        /// the maturity; eta and d do not depend on maturity.
        /// </summary>
        public struct HestonCalcs
        {
            public Complex[,] eta;
            public Complex[,] d;
            public Complex[,,] A1;
            public Complex[,,] A2;
            public Complex[,,] A;
            public Complex[,,] D;
            public Complex[,,] CharacteristicFunc;
        }
    }
}
