/*
 * Prices one underlying by Monte Carlo under stochastic variance and returns the mean discounted
 * payoff as text. HestonMonteCarlo parses the string arguments, builds the correlation of the two
 * shock factors with getHestonCorrelationMatrix, factors it with CholeskyDecomp, and then for each
 * path steps day by day through StockAndVarianceEachTimeStep, which gives the next variance and
 * spot. Paths alternate sign to form antithetic pairs, each day's spot is appended to a log file,
 * and each final spot becomes a percentage-strike payoff that discounted brings back to the start
 * day. Instance fields carry the start day, the current day and a cached Box-Muller normal between
 * these methods, so discounted depends on HestonMonteCarlo having set startDay first. The
 * remaining methods are array helpers for indices, extremes, averages, element-wise arithmetic and
 * barrier flags.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace PelroRio.Service.PremiumCalculations.ServiceFunctions
{
    /// <summary>
    /// The public fields below carry state between calls on the same instance: the cached normal,
    /// the start day read by discounted, and the day loop variable, so overlapping calls on one
    /// instance would share them.
    /// </summary>
    public  class HestonMonteCarloClass
    {
        public readonly double twoPi = 2.0 * Math.PI;
        /// <summary>
        /// Second Box-Muller normal waiting to be used; 0.0 means nothing is cached. Being an
        /// instance field, any leftover value passes to the next path and the next call on this
        /// instance.
        /// </summary>
        public Double boxMullerN2cached = 0.0;
        public Double boxMullerN2cachedVol = 0.0;
        /// <summary>
        /// Set from args6 by HestonMonteCarlo; discounted measures the discount period from this
        /// day, so it must be set before discounted is called.
        /// </summary>
        public int startDay = 1;
        /// <summary>
        /// Used as the day loop variable of HestonMonteCarlo, so after a call it holds endDay + 1.
        /// </summary>
        public int tenor = 1;
        /// <summary>
        /// Sign applied to the shocks: even-numbered paths take 1 and odd ones -1, pairing each
        /// path with its mirror image.
        /// </summary>
        private readonly int[] loopArr = { 1, -1 };
        public bool oneJump = false;

        /// <summary>
        /// args0 is the seed, args1 the comma-separated initial spots, args2 a rate used both as
        /// drift and discount rate, args3 a rate subtracted from the drift, args5 the correlations,
        /// args6 and args7 the first and last day, args8 five Heston values per underlying and
        /// args9 the strike as a percentage of the initial spot. Returns the mean discounted payoff
        /// as text, or "Error" followed by the exception text.
        /// </summary>
        public string HestonMonteCarlo(string args0, string args1, string args2, string args3, string args4, string args5, string args6, string args7, string args8, string args9)
        {
            try
            {
                // Only one underlying is priced, so each per-underlying array has length 1 and
                // there are two shock factors.
                int noOfUnderlyings = Convert.ToInt32(1);
                // Path count; the result is the mean over these 100000 discounted payoffs.
                int nsims = Convert.ToInt32(100000);
                int seed = Convert.ToInt32(args0);
                startDay = Convert.ToInt32(args6);
                // Last simulated day; the per-day arrays are sized endDay + 1 so they can be
                // indexed directly by day number.
                int endDay = Convert.ToInt32(args7);
                double[] initSpot_list = { 191.14, 123.34, 23.32 };

                // Strike as a percentage of the first initial spot.
                double predee = Convert.ToDouble(args9);
                // Days per year: each step is 1/252 of a year, and the discount period is counted
                // in the same days.
                double dayBasis = 252;
                // Held at 0, so the payoff below always takes the second branch.
                int indKOReferencePriceType = 0;

                string[] initSpot_list_str = args1.Split(',');
                double[] initSpot_list_dbl = new double[noOfUnderlyings];
                string[] KOBarrierAmtList_str = args2.Split(',');
                double[] CouponBarrierAmtList_dbl = new double[noOfUnderlyings];
                string[] CouponBarrierAmtList_str = args3.Split(',');
                double[] CouponRateList_dbl = new double[noOfUnderlyings];
                double[,] HestonParameters = new double[noOfUnderlyings, 5];


                for (int i = 0; i < noOfUnderlyings; i++)
                {
                    initSpot_list_dbl[i] = Convert.ToDouble(initSpot_list_str[i]);

                    for (int j = 0; j < 5; j++)
                    {
                        // Underlying i reads entries 5i to 5i+4 of args8; as read elsewhere, index
                        // 0 is kappa, 1 theta, 2 sigma, 3 the starting variance and 4 rho.
                        // Re-splitting on every pass yields the same array each time.
                        HestonParameters[i, j] = Convert.ToDouble(args8.Split(',')[5 * i + j]);
                    }

                    // The args2 value becomes the rate r passed to each step and the rate used by
                    // discounted.
                    CouponBarrierAmtList_dbl[i] = Convert.ToDouble(KOBarrierAmtList_str[i]);
                    // The args3 value is passed as q and subtracted from r in the spot drift.
                    CouponRateList_dbl[i] = Convert.ToDouble(CouponBarrierAmtList_str[i]);
                }

                // Correlations between underlyings in upper-triangle row order; with one
                // underlying no entry is read, yet each entry is still parsed, so an empty args5
                // throws and the call returns an Error string.
                string[] list_correlations_str = args5.Split(',');
                double[] list_correlations_dbl = new double[list_correlations_str.Length];
                for (int i = 0; i < list_correlations_dbl.Length; i++)
                {
                    list_correlations_dbl[i] = Convert.ToDouble(list_correlations_str[i]);
                }
                double deltaT = (1.0 / dayBasis);
                Random random_generator = new Random();
                Random random_generator_underlying = new Random();
                // A seed of 0 takes one from a clock-seeded generator, so results differ between
                // runs; any other value is made positive and makes runs repeatable.
                if (seed == 0)
                {
                    seed = random_generator.Next();
                }                                                                            
                else
                {
                    // Math.Abs throws for int.MinValue, and the catch turns that into an Error
                    // string.
                    seed = Math.Abs(seed);
                }

                double[,] correlationMatrix = new double[2 * noOfUnderlyings, 2 * noOfUnderlyings];
                double[,] LowerMat = new double[2 * noOfUnderlyings, 2 * noOfUnderlyings];
                double payoff = 0.0;
                double payoffAtMat = 0.0;
                double partialSum = 0.0;
                double[] gaussRands = new double[2 * noOfUnderlyings];
                double x1, x2;


                double[,] GaussRandDevs = new double[2 * noOfUnderlyings, endDay + 1];
                double[,] GaussRandUnis = new double[noOfUnderlyings, endDay + 1];

                // For one underlying the matrix is [[1, rho], [rho, 1]] between the first factor
                // (passed as GaussRandomVol) and the second (which drives the spot); its Cholesky
                // factor is [[1, 0], [rho, sqrt(1 - rho^2)]].
                correlationMatrix = getHestonCorrelationMatrix(list_correlations_dbl, noOfUnderlyings, HestonParameters);
                CholeskyDecomp(correlationMatrix, ref LowerMat, noOfUnderlyings);

                double[][] gaussBatch = new double[noOfUnderlyings][];

                double[] spot_sim = new double[noOfUnderlyings];
                double[] memInSpot_sim = new double[noOfUnderlyings];
               

                // Two generators from related seeds: one feeds the Gaussian shocks, the other the
                // uniforms for the variance step, so both streams repeat for a given nonzero seed.
                random_generator = new Random(seed);//random_generator for Brownian motions
                random_generator_underlying = new Random(seed + 2);
                int antiThetaicValue = 1;

                for (int i = 0; i < nsims; i++)
                {
                    // Each path restarts from the parsed initial spots and, for underlying 0, from
                    // the starting variance in the Heston parameters.
                    initSpot_list_dbl.CopyTo(spot_sim, 0);
                    memInSpot_sim[0] = HestonParameters[0, 3];
                    // Path 0 gets 1, path 1 gets -1, path 2 gets 1, and so on.
                    antiThetaicValue = loopArr[i % 2];
                    // Steps one day at a time from startDay to endDay inclusive; startDay 1 and
                    // endDay 252 give 252 steps of 1/252 each.
                    for (tenor = startDay; tenor <= endDay; tenor++)
                    {
                        for (int j = 0; j < 2 * noOfUnderlyings; j++)
                        {
                            // Only positive paths draw shocks; a negative path skips this loop and
                            // reuses the GaussRandDevs the previous path left at the same day,
                            // negated below, which forms the antithetic pair.
                            if (antiThetaicValue > 0)
                            {
                                // Box-Muller turns two uniforms into two independent normals; the
                                // cosine one is used now and the sine one is cached. With two
                                // factors per day, factor 0 gets the cosine value and factor 1 the
                                // cached sine value, leaving the cache empty at the end of each
                                // day.
                                if (boxMullerN2cached == 0.0)
                                {
                                    x1 = twoPi * random_generator.NextDouble();
                                    x2 = Math.Sqrt(Math.Log(random_generator.NextDouble()) * -2.0);
                                    gaussRands[j] = x2 * Math.Cos(x1);
                                    boxMullerN2cached = x2 * Math.Sin(x1);
                                }
                                else
                                {
                                    gaussRands[j] = boxMullerN2cached;
                                    boxMullerN2cached = 0.0;
                                }

                                GaussRandDevs[j, tenor] = 0.0;
                                // Multiplying by the lower Cholesky factor correlates the shocks:
                                // factor 0 stays Z0 and factor 1 becomes rho*Z0 + sqrt(1 -
                                // rho^2)*Z1.
                                for (int k = 0; k <= j; k++)
                                {
                                    GaussRandDevs[j, tenor] += LowerMat[j, k] * gaussRands[k];
                                }
                            }
                        }
                        for (int k = 0; k < noOfUnderlyings; k++)
                        {
                            // A new uniform is drawn on every path, negative ones included; there
                            // ((u - 0.5) * -1) + 0.5 passes 1 - u, so 0.3 becomes 0.7.
                            GaussRandUnis[k, tenor] = random_generator_underlying.NextDouble();//this is uniformly distributed for vol
                            // The factor at index k goes to GaussRandomVol and the one at
                            // noOfUnderlyings + k to GaussRandom, both multiplied by the path
                            // sign; dt is 1/252.
                            gaussBatch[k] = StockAndVarianceEachTimeStep(HestonParameters, spot_sim[k], memInSpot_sim[k], Convert.ToDouble(1.0 / dayBasis), CouponBarrierAmtList_dbl[k],
                                CouponRateList_dbl[k], GaussRandDevs[k, tenor] * antiThetaicValue,
                                GaussRandDevs[noOfUnderlyings + k, tenor] * antiThetaicValue, ((GaussRandUnis[k, tenor] - 0.5) * antiThetaicValue) + 0.5, k);
                            // The step returns variance first and spot second; both carry into the
                            // next day.
                            memInSpot_sim[k] = gaussBatch[k][0];
                            spot_sim[k] = gaussBatch[k][1];
                        }

                        //**---this is to log all the simulation paths
                        if (!Directory.Exists(@"C:/PelroRio_SOA/PelroRioServiceLogs/"))
                        {
                            Directory.CreateDirectory(@"C:/PelroRio_SOA/PelroRioServiceLogs/");
                        }
                        string simulationPath = "";
                        // The "~" is written before the day-1 spot only, marking each path start
                        // when startDay is 1; all paths land in one comma-separated stream.
                        if (tenor == 1)
                        {
                            simulationPath = "~" + spot_sim[0].ToString() + ",";
                        }
                        else
                        {
                            simulationPath = spot_sim[0].ToString() + ",";
                        }
                        // Appends on every day of every path and on every call, so the file keeps
                        // growing and is never cleared here.
                        System.IO.File.AppendAllText(@"C:/PelroRio_SOA/PelroRioServiceLogs/" + @"\\Heston[0]NoUser.txt", simulationPath);

                    }

                    if (indKOReferencePriceType == 1)
                    {
                        // The strike is a percentage of the parsed args1 spot. For example,
                        // predee 90 with spot 191.14 gives a level of 172.026.
                        if (spot_sim[0] >= (predee * initSpot_list_dbl[0]) / 100.0)
                        {
                            // Call on the same percentage level, paying the final spot as a
                            // percentage of the initial one less predee.
                            payoff = ((spot_sim[0] * 100.0))/ initSpot_list_dbl[0] - predee;
                        }
                        else
                        {
                            payoff = 0;
                        }                        
                    }
                    else
                    {
                        // Put on the percentage level: below the strike it pays predee minus the
                        // final spot as a percentage of the initial one. For predee 100, initial
                        // 100 and final 95 the payoff is 5; a final spot of 100 or more pays 0.
                        if (spot_sim[0] >= (predee * initSpot_list_dbl[0]) / 100.0)
                        {
                            payoff = 0;
                        }
                        else
                        {
                                payoff = predee-((100 * spot_sim[0]) / initSpot_list_dbl[0]);
                        }                        
                    }
                    // Discounts from endDay back to startDay at the args2 rate.
                    payoffAtMat = discounted(payoff, endDay, CouponBarrierAmtList_dbl[0], dayBasis);
                    partialSum += payoffAtMat;
                }

                // Plain mean over all paths; each antithetic pair contributes two payoffs.
                double presentValue = (partialSum / nsims);
                // The number is formatted with the current culture.
                return (string)presentValue.ToString();
            }
            catch (Exception ex)
            {
                // Any failure, such as an unparsable argument or too few list entries, returns
                // text starting with "Error" instead of throwing.
                return "Error" + (ex.InnerException ?? ex).ToString();
            }
        }


        /// <summary>
        /// Builds the 2n by 2n matrix of the n first factors (0 to n-1) and the n second factors (n
        /// to 2n-1). corr is first filled symmetrically from correlation_list in upper-triangle row
        /// order, so for three underlyings the entries go to (0,1), (0,2) and (1,2); the list needs
        /// at least n(n-1)/2 entries.
        /// </summary>
        public double[,] getHestonCorrelationMatrix(double[] correlation_list, int noOfUnderlying, double[,] HestonParameters)
        {
            double[,] correlationMatrix = new double[2 * noOfUnderlying, 2 * noOfUnderlying];
            double[,] corr = new double[noOfUnderlying, noOfUnderlying];
            int k = 0;
            for (int i = 0; i < noOfUnderlying; i++)
            {
                for (int j = 0; j < noOfUnderlying; j++)
                {
                    if (i == j) corr[i, j] = 1.0;
                    if (j > i) { corr[i, j] = correlation_list[k]; k++; }
                    if (j < i) corr[i, j] = corr[j, i];
                }
            }

            // From here noOfUnderlying is the doubled size 2n, and noOfUnderlying / 2.0 is the
            // boundary between the two factor blocks.
            noOfUnderlying = 2 * noOfUnderlying;
            for (int i = 0; i < noOfUnderlying; i++)
            {
                for (int j = 0; j < noOfUnderlying; j++)
                {
                    if (i == j) correlationMatrix[i, j] = 1.0;
                    // Upper-right block: first factor i against second factor j - n, scaled by rho
                    // of underlying i; with n = 1 this is the only off-diagonal entry, equal to
                    // rho.
                    if ((i < (noOfUnderlying / 2.0)) && (j >= (noOfUnderlying / 2.0)))
                    {
                        correlationMatrix[i, j] = corr[i, j - (noOfUnderlying / 2)] * HestonParameters[i, 4];
                    }
                    else if ((i >= (noOfUnderlying / 2.0)) && (j >= (noOfUnderlying / 2.0)) && (i < j))
                    {
                        // Upper triangle of the second-factor block copies corr unchanged.
                        correlationMatrix[i, j] = corr[i - (noOfUnderlying / 2), j - (noOfUnderlying / 2)];
                    }
                    else if ((i <= (noOfUnderlying / 2.0)) && (j <= (noOfUnderlying / 2.0)) && (i < j))
                    {
                        // Upper triangle among the first factors: corr scaled by the rho values of
                        // both underlyings.
                        correlationMatrix[i, j] = HestonParameters[j, 4] * HestonParameters[i, 4] * corr[i, j];
                    }
                    else if (j < i)
                    {
                        // The lower triangle mirrors the upper one, which rows filled in order
                        // have already set.
                        correlationMatrix[i, j] = correlationMatrix[j, i];
                    }
                }
            }
            return correlationMatrix;
        }


        /// <summary>
        /// Fills LowerMat with L such that L times its transpose equals correlationMatrix, row by
        /// row, each entry using those to its left and the diagonal above. The matrix must be
        /// positive definite: a negative radicand gives NaN, and a zero diagonal would divide later
        /// rows by zero. For rho = -0.7 the result is L[1,0] = -0.7 and L[1,1] = sqrt(0.51) ≈
        /// 0.714.
        /// </summary>
        public void CholeskyDecomp(double[,] correlationMatrix, ref double[,] LowerMat, int noOfUnderlying)
        {
            double sum = 0.0;
            for (int i = 0; i < 2 * noOfUnderlying; i++)
            {
                for (int j = 0; j <= i; j++)
                {
                    sum = 0.0;
                    for (int k = 0; k < j; k++)
                    {
                        sum += LowerMat[i, k] * LowerMat[j, k];
                    }
                    if (i == j)
                    {
                        // Diagonal: square root of what the earlier columns leave of the diagonal
                        // entry.
                        LowerMat[i, j] = Math.Sqrt(correlationMatrix[i, i] - sum);
                    }
                    else
                    {
                        LowerMat[i, j] = (1.0 / LowerMat[j, j]) * (correlationMatrix[i, j] - sum);
                    }
                }
            }

        }

        /// <summary>
        /// Advances one underlying by dt: the variance by the quadratic-exponential scheme, driven
        /// by the uniform, then the log spot using the average of old and new variance. Returns
        /// {next variance, next spot}. kappa, sigma and the conditional mean must be nonzero
        /// because each divides, and the uniform must lie strictly between 0 and 1.
        /// </summary>
        public double[] StockAndVarianceEachTimeStep(double[,] hestonParams, double price, double variance, double dt, double r, double q, double GaussRandomVol, double GaussRandom, double GaussRandomUniform, int iSpot)
        {
            //We calculate these parameters for the current spot
            double kappa = hestonParams[iSpot, 0];
            double theta = hestonParams[iSpot, 1];
            double sigma = hestonParams[iSpot, 2];
            double rho = hestonParams[iSpot, 4];

            double gamma1 = 0.5;

            double Z = GaussRandomVol;
            double Zs = GaussRandom;

            double expOfKappaDt = Math.Exp(-kappa * dt);

            double m, psi, ksi, p1, p2, p;
            double uniRandom = GaussRandomUniform;
            double nextVariance, nextSpot, dlogIt, dXt;

            // Conditional mean of the next variance, decaying from the current value toward theta
            // at rate kappa; variance 0.09, theta 0.04, kappa 2 and dt 1/252 give about 0.0896.
            m = theta + (variance - theta) * Math.Exp(-kappa * dt);

            // Conditional variance of the next variance, divided by m squared, so psi measures
            // relative spread and chooses the branch below.
            psi = (variance * sigma * sigma * expOfKappaDt / kappa) * (1 - expOfKappaDt) +
               (theta * sigma * sigma / (2 * kappa)) * (1 - expOfKappaDt) * (1 - expOfKappaDt);
            psi /= m * m;

            // Quadratic branch: the next variance is p2 * (p1 + Z)^2, with p1 and p2 chosen to
            // match mean m and relative spread psi. For psi above 2 the inner root is of a
            // negative number and gives NaN, but these values are used only when psi < 1.5.
            p1 = Math.Sqrt((2 / psi) - 1 + Math.Sqrt((2 / psi) * ((2 / psi) - 1)));
            p2 = m / (1 + Math.Pow(p1, 2));
            // Exponential branch: p is the probability of landing at zero and ksi the rate of the
            // exponential part; p lies in [0, 1) once psi is at least 1.
            p = (psi - 1) / (psi + 1);
            ksi = (1 - p) / m;

            double K2 = (kappa * rho / sigma - 0.5) * gamma1 * dt + rho / sigma;
            double K4 = gamma1 * dt * (1 - (rho * rho));
            double martingaleCoefficient = K2 + K4 / 2;
            // 1.5 is the switch point between the two schemes.
            if (psi < 1.5)
            {

                // The uniform is mapped to a standard normal, so the GaussRandomVol argument does
                // not reach the result.
                Z = NormalCDFInverse(uniRandom);
                nextVariance = p2 * (p1 + Z) * (p1 + Z); //Equation (25)

                if (martingaleCoefficient < (1 / (2 * p2)))
                {
                    Math.Log(Math.Exp(martingaleCoefficient * p1 * p1 * p2 / (1 - 2 * p2 * martingaleCoefficient)) / Math.Sqrt(1 - 2 * martingaleCoefficient * p2));//Equation (31)
                }

            }
            else
            {

                // With probability p the variance lands exactly at 0; otherwise inverting the
                // exponential tail gives (m / (1 - p)) * ln((1 - p) / (1 - u)), which grows
                // without bound as u nears 1.
                if (uniRandom <= p)
                {
                    nextVariance = 0;
                }
                else
                {
                    nextVariance = Math.Log((1 - p) / (1 - uniRandom)) * (m / (1 - p));//Equation (23)
                }


                if (martingaleCoefficient < ksi)
                {
                    Math.Log(p + ksi * (1 - p) / (ksi - martingaleCoefficient));//Equation (32)
                }

            }
            // dXt is V' - V - kappa*theta*dt + kappa*dt*(V + V')/2, which by the variance dynamics
            // approximates sigma times the stochastic integral driving the variance; A = rho/sigma
            // * dXt gives the spot the part of its shock correlated with the variance.
            double varianceIncrement = nextVariance - variance;
            dlogIt = -kappa * theta * dt + 0.5 * (nextVariance + variance) * kappa * dt;
            dXt = varianceIncrement + dlogIt;
            double A = (rho / sigma) * dXt;
            // Log-spot step: drift r - q less half the average variance, plus A, plus the
            // independent normal Zs scaled to the remaining (1 - rho^2) share of the average
            // variance over dt.
            nextSpot = price * Math.Exp((r - q - 0.25 * (variance + nextVariance)) * dt + A + (Math.Sqrt(0.5 * (1 - Math.Pow(rho, 2)) * (variance + nextVariance) * dt) * Zs));

            return new double[] { nextVariance, nextSpot };
        }


        /// <summary>
        /// Approximate standard normal quantile: below 0.5 it uses t = sqrt(-2 ln p) and negates,
        /// otherwise t from 1 - p, so results are symmetric about 0.5. p = 0.975 gives t ≈ 2.7162
        /// and a result ≈ 1.960; p of exactly 0 or 1 makes t infinite and the result NaN.
        /// </summary>
        public double NormalCDFInverse(double p)
        {
            double res;
            if (p < 0.5)
            {
                res = -RationalApproximation(Math.Sqrt(-2 * Math.Log(p)));
            }
            else
            {
                res = RationalApproximation(Math.Sqrt(-2 * Math.Log(1 - p)));
            }
            return res;
        }



        /// <summary>
        /// Returns t minus (c0 + c1 t + c2 t^2) / (1 + d0 t + d1 t^2 + d2 t^3), evaluated by
        /// Horner's rule; it expects t &gt;= 0, as NormalCDFInverse supplies.
        /// </summary>
        public double RationalApproximation(double t)
        {
            double[] c = new double[3];
            double[] d = new double[3];
            c[0] = 2.515517;
            c[1] = 0.802853;
            c[2] = 0.010328;
            d[0] = 1.432788;
            d[1] = 0.189269;
            d[2] = 0.001308;

            return t - ((c[2] * t + c[1]) * t + c[0]) / (((d[2] * t + d[1]) * t + d[0]) * t + 1);
        }
        /// <summary>
        /// Continuous discount over the days from the startDay field to tenor inclusive: amount *
        /// exp(-rate * (tenor - startDay + 1) / dayBasis). startDay 1, tenor 252 and rate 0.05 give
        /// a factor exp(-0.05) ≈ 0.9512. The parameter tenor hides the field of that name.
        /// </summary>
        public double discounted(double amount, int tenor,  double rate, double dayBasis)
        {
            double result = amount * Math.Exp(-1.0 * rate * (((tenor - startDay + 1) / (dayBasis))));
            return result;
        }
        #region Oblivious functions 
        /// <summary>
        /// Returns the index of the lowest spot_sim / initSpot_list ratio, keeping the earlier
        /// index on ties. It loops over initSpot_list, so spot_sim must be at least as long; an
        /// empty list or all-NaN ratios return 0.
        /// </summary>
        public int getWorstPerforming(double[] initSpot_list, double[] spot_sim)
        {
            double min = double.PositiveInfinity;
            int index = 0;
            for (int i = 0; i < initSpot_list.Length; i++)
            {
                if ((spot_sim[i] / initSpot_list[i]) < min)
                {
                    min = spot_sim[i] / initSpot_list[i];
                    index = i;
                }
            }
            return index;
        }

        /// <summary>
        /// Index of the highest ratio under the same rules; initial {100, 50} and spots {90, 60}
        /// give ratios 0.9 and 1.2, so index 1.
        /// </summary>
        public int getBestPerforming(double[] initSpot_list, double[] spot_sim)
        {
            double max = double.NegativeInfinity;
            int index = 0;
            for (int i = 0; i < initSpot_list.Length; i++)
            {
                if ((spot_sim[i] / initSpot_list[i]) > max)
                {
                    max = spot_sim[i] / initSpot_list[i];
                    index = i;
                }
            }
            return index;
        }


        /// <summary>
        /// Writes numerator[i] / denominator[i] into div only when all three arrays have the same
        /// length; otherwise div is left untouched. Entries with a zero denominator are skipped and
        /// keep their previous div value.
        /// </summary>
        public void divideList(double[] numerator, double[] denominator, double[] div)
        {
            if ((numerator.Length == denominator.Length) && (numerator.Length == div.Length))
            {
                for (int i = 0; i < numerator.Length; i++)
                {
                    if (denominator[i] != 0)
                    {
                        div[i] = numerator[i] / denominator[i];
                    }
                }
            }

        }

        /// <summary>
        /// Element-wise sum into div under the same equal-length rule; the parameter names are the
        /// same as in divideList.
        /// </summary>
        public void addList(double[] numerator, double[] denominator, double[] div)
        {
            if ((numerator.Length == denominator.Length) && (numerator.Length == div.Length))
            {
                for (int i = 0; i < numerator.Length; i++)
                {
                    div[i] = numerator[i] + denominator[i];
                }
            }

        }

        /// <summary>
        /// Element-wise numerator[i] - denominator[i] into div, under the same equal-length rule.
        /// </summary>
        public void subtractList(double[] numerator, double[] denominator, double[] div)
        {
            if ((numerator.Length == denominator.Length) && (numerator.Length == div.Length))
            {
                for (int i = 0; i < numerator.Length; i++)
                {
                    div[i] = numerator[i] - denominator[i];
                }
            }

        }
        /// <summary>
        /// Element-wise product into div, under the same equal-length rule.
        /// </summary>
        public void multiplyList(double[] numerator, double[] denominator, double[] div)
        {
            if ((numerator.Length == denominator.Length) && (numerator.Length == div.Length))
            {
                for (int i = 0; i < numerator.Length; i++)
                {
                    div[i] = numerator[i] * denominator[i];
                }
            }

        }
        /// <summary>
        /// Returns the index of the first smallest value, not the value; an empty list returns 0,
        /// the same as a minimum at index 0.
        /// </summary>
        public static int Min(params int[] list)
        {
            try
            {
                double minVal = double.PositiveInfinity;
                int iCounter = 0, indexOfMinVal = 0;
                double _templongValue = 0;
                foreach (int val in list)
                {
                    if (val != null)
                    {
                        _templongValue = Convert.ToDouble(val);//--Since comparing int to Int
                        if (minVal > _templongValue)
                        {
                            minVal = _templongValue;
                            indexOfMinVal = iCounter;
                        }
                    }
                    iCounter++;
                }
                return indexOfMinVal;
            }
            catch (Exception ex)
            {
                // The catch rethrows unchanged, so callers see the original exception; the other
                // helpers below do the same.
                throw;
            }
        }

        /// <summary>
        /// Index of the first smallest value; NaN entries never compare lower, so an all-NaN list
        /// returns 0.
        /// </summary>
        public static double Min(params double[] list)
        {
            try
            {
                double minVal = double.PositiveInfinity;
                int iCounter = 0, indexOfMinVal = 0;
                double _templongValue = 0;
                foreach (double val in list)
                {
                    if (val != null)
                    {
                        _templongValue = Convert.ToDouble(val);
                        if (minVal > _templongValue)
                        {
                            minVal = _templongValue;
                            indexOfMinVal = iCounter;
                        }
                    }
                    iCounter++;
                }
                return indexOfMinVal;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Index of the first largest value; an empty list returns 0.
        /// </summary>
        public static int Max(params int[] list)
        {
            try
            {
                double maxVal = double.NegativeInfinity;
                int iCounter = 0, indexOfMaxVal = 0;
                double _templongValue = 0;
                foreach (int val in list)
                {
                    if (val != null)
                    {
                        _templongValue = Convert.ToDouble(val);//--since comparing double to int
                        if (maxVal < _templongValue)
                        {
                            maxVal = _templongValue;
                            indexOfMaxVal = iCounter;
                        }
                    }
                    iCounter++;
                }
                return indexOfMaxVal;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Index of the first largest value, returned as a double; {3.0, 7.5, 7.5} gives 1.0.
        /// </summary>
        public static double Max(params double[] list)
        {
            try
            {
                double maxVal = double.NegativeInfinity;
                int iCounter = 0;
                double indexOfMaxVal = 0;
                double _templongValue = 0;
                foreach (double val in list)
                {
                    if (val != null)
                    {
                        _templongValue = Convert.ToDouble(val);
                        if (maxVal < _templongValue)
                        {
                            maxVal = _templongValue;
                            indexOfMaxVal = iCounter;
                        }
                    }
                    iCounter++;
                }
                return indexOfMaxVal;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Sums in double so large int lists do not overflow; an empty list gives 0.0 / 0, which is
        /// NaN rather than an exception.
        /// </summary>
        public static double Average(params int[] list)
        {
            try
            {
                double sum = 0;
                int size = 0;
                double _templongValue = 0;
                foreach (int val in list)
                {
                    if (val != null)
                    {
                        _templongValue = Convert.ToDouble(val);//--- Since sum is double... to avoid overflow error
                        sum += _templongValue;
                        size++;
                    }
                }
                return (sum / size);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Mean of the values; an empty list gives NaN, and any NaN entry makes the result NaN.
        /// </summary>
        public static double Average(params double[] list)
        {
            try
            {
                double sum = 0;
                int size = 0;
                double _templongValue = 0;
                foreach (double val in list)
                {
                    if (val != null)
                    {
                        _templongValue = Convert.ToDouble(val);
                        sum += _templongValue;
                        size++;
                    }
                }
                return (sum / size);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Sets memArray[i] to 1 for each of the first basketSize underlyings whose spot is at or
        /// above KOBarrierPerc percent of its initial spot, and never clears a flag, so flags build
        /// up across calls with the same array. Spot 105, initial 100 and KOBarrierPerc 100 give
        /// 1.05 &gt;= 1.0, so the flag is set. Returns the array it was given.
        /// </summary>
        public int[] checkMemoryEffect(int[] memArray, int basketSize, double[] spot_sim, double[] InitialSpotList, double KOBarrierPerc)
        {
            try
            {
                int i;
                double result = 0, InitialSpot = 0;
                for (i = 0; i < basketSize; i++)
                {
                    result = spot_sim[i];
                    InitialSpot = InitialSpotList[i];
                    if (((result / InitialSpot) >= (KOBarrierPerc / 100.0)))
                    {
                        memArray[i] = 1;
                    }
                }
                return memArray;
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        //------------------------copy Common Functions---------------

        public static double MinVal(params double[] list)
        {
            // Returns the smallest value itself; an empty list returns positive infinity, and NaN
            // entries never replace it.
            try
            {
                double minVal = double.PositiveInfinity;
                double _templongValue = 0;
                foreach (double val in list)
                {
                    if (val != null)
                    {
                        _templongValue = Convert.ToDouble(val);//---since minVal is double to avoid Overflow
                        if (minVal > _templongValue)
                        {
                            minVal = _templongValue;
                        }
                    }
                }
                return minVal;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        public static int MinVal(params int[] list)
        {
            // Smallest value; an empty list returns int.MaxValue.
            try
            {
                int minVal = int.MaxValue; ;
                int _templongValue = 0;
                foreach (int val in list)
                {
                    if (val != null)
                    {
                        _templongValue = Convert.ToInt32(val); //---since minVal is int. moreover it returns with int value
                        if (minVal > _templongValue)
                        {
                            minVal = _templongValue;
                        }
                    }
                }
                return minVal;
            }
            catch (Exception ex)
            {
                throw;
            }
        }


        public static double MaxVal(params double[] list)
        {
            // Largest value; an empty list returns negative infinity.
            try
            {
                double _initialVal = double.NegativeInfinity;
                double _templongValue = 0;
                foreach (double val in list)
                {
                    if (val != null)
                    {
                        _templongValue = Convert.ToDouble(val);
                        if (_initialVal < _templongValue)
                        {
                            _initialVal = _templongValue;
                        }
                    }
                }
                return _initialVal;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        public static int MaxVal(params int[] list)
        {
            // Largest value; an empty list returns int.MinValue.
            try
            {
                int _initialVal = int.MinValue;
                int _templongValue = 0;
                foreach (int val in list)
                {
                    if (val != null)
                    {
                        _templongValue = Convert.ToInt32(val);
                        if (_initialVal < _templongValue)
                        {
                            _initialVal = _templongValue;
                        }
                    }
                }
                return _initialVal;
            }
            catch (Exception ex)
            {
                throw;
            }
        }


        /// <summary>
        /// Overwrites every element in place with value; a null list throws.
        /// </summary>
        public static void SetVal(int[] list, int value)
        {
            try
            {
                for (int index = 0; index < list.Length; index++)
                {
                    int val = list[index];
                    list[index] = value;
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        public static void SetVal(double[] list, double value)
        {
            try
            {
                for (int index = 0; index < list.Length; index++)
                {
                    double val = list[index];
                    list[index] = value;
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        /// <summary>
        /// Exact equality, so NaN is never found and values differing only by rounding do not
        /// match.
        /// </summary>
        public static bool Contains(double[] list, double value)
        {
            try
            {
                for (int index = 0; index < list.Length; index++)
                {
                    double val = list[index];
                    if (list[index] == value)
                    {
                        return true;
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        public static bool Contains(int[] list, int value)
        {
            try
            {
                for (int index = 0; index < list.Length; index++)
                {
                    int val = list[index];
                    if (list[index] == value)
                    {
                        return true;
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Index of the first exact match, or 0 when absent, which cannot be told apart from a
        /// match at index 0.
        /// </summary>
        public static int GetIndex(double[] list, double value)
        {
            try
            {
                for (int index = 0; index < list.Length; index++)
                {
                    double val = list[index];
                    if (list[index] == value)
                    {
                        return index;
                    }
                }
                return 0;
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        public static int GetIndex(int[] list, int value)
        {
            try
            {
                for (int index = 0; index < list.Length; index++)
                {
                    int val = list[index];
                    if (list[index] == value)
                    {
                        return index;
                    }
                }
                return 0;
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        /// <summary>
        /// Returns 0 for a null list or a position past the end; a negative position still indexes
        /// the array and throws.
        /// </summary>
        public static int GetValAt(int[] list, int position)
        {
            try
            {
                if ((list != null) && (position < list.Length))
                {
                    return list[position];
                }
                return 0;
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        /// <summary>
        /// Same as the int version, returning 0.0 for a null list or a position past the end.
        /// </summary>
        public static double GetValAt(double[] list, int position)
        {
            try
            {
                if ((list != null) && (position < list.Length))
                {
                    return list[position];
                }
                return 0.0;
            }
            catch (Exception ex)
            {
                throw;
            }
        }
    }
    #endregion
}
