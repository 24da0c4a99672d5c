/*
 * Prices single-barrier and double-barrier options on a recombining binomial tree and returns the
 * discounted expected payoff. The tree always has 991 steps. Each pricing method fills a new
 * structPremium with node prices and rolls node probabilities forward from the spot, testing the
 * barriers at every step. It then multiplies the last row's probabilities by the call or put
 * payoff, sums them and discounts with the first rate. Knock-out methods set the probability to
 * zero at nodes on or beyond a barrier; knock-in methods keep a second, barrier-free probability
 * grid and copy it into the knocked-in grid at such nodes. The reset types subtract a double
 * knock-out value from a single knock-out value, and AmericanBarrier picks a method from an
 * upper-cased type code.
 */
using System;

namespace PelroRio.Service.PremiumCalculations.ServiceFunctions
{
    public class American_Option_Pricing
    {
        /// <summary>
        /// Length used when each pricing method clears dFixing. The structPremium grids are also
        /// 1000 wide, so the fixed 991-step tree, which indexes rows and columns 0 to 991, stays
        /// inside them.
        /// </summary>
        private const int dimMax = 1000;
        private int[] arrFixing = new int[1000];

        /// <summary>
        /// Set by every pricing method from __setStepsPerDay. The tree size does not follow it,
        /// because each method then sets the step count to 991.
        /// </summary>
        private int iStepsPerDay;
        private int iCount;
        /// <summary>
        /// Tree step count and index of the last row. Each pricing method first sets it from the
        /// table and then to 991, so the payoff and summation loops always read row 991.
        /// </summary>
        private int lngNo_Of_Steps;
        /// <summary>
        /// Receives the table-based step count in every pricing method before the step count is
        /// fixed at 991, so it is the only place that count survives.
        /// </summary>
        private int lfHigh;
        private int lfLow;
        private int lfMid;
        private int iBisectioncount;
        private int i;
        private int j;
        /// <summary>
        /// Lower barrier for the double-barrier methods, set from the input on each call.
        /// Single-barrier methods hold their level in a local variable instead and leave this field
        /// as it was.
        /// </summary>
        private double dblLB = 1;

        /// <summary>
        /// Drift per year as a fraction: the second rate minus the first, both given in percent.
        /// For example, 5 and 3 give 0.02.
        /// </summary>
        private double dblRate;
        /// <summary>
        /// Years to expiry: whole expiry days divided by the day-count basis.
        /// </summary>
        private double dblTenore ;
        private double dblVol ;
        private double[] dFixing = new double[1000];
        /// <summary>
        /// Upper barrier for the double-barrier methods, overwritten on every double-barrier call.
        /// </summary>
        private double dblUB = 1;


        private double dblPrice;
        /// <summary>
        /// Length of one step in years, the tenor divided by 991. Multiplying it back by the step
        /// count gives the tenor, which the discount factor relies on.
        /// </summary>
        private double dblDeltaT;
        /// <summary>
        /// Up factor per step, with dblDown as its reciprocal, so an up move followed by a down
        /// move returns to the same price and nodes recombine.
        /// </summary>
        private double dblUp;
        private double dblDown;
        private double dblGrowthRate;
        /// <summary>
        /// Risk-neutral chance of an up move at each step. Every probability in the tree is built
        /// from it and its complement.
        /// </summary>
        private double dblProbability;
        private double dblPremium;

        private double[] lfI_strIR1 = new double[1000];
        private double[] lfI_strIR2 = new double[1000];
        private double[] lfVol_Daily_Ask = new double[1000];
        private double[] lfVol_Daily_Bid = new double[1000];

        private double[] arrSum = new double[1000];
        private double[] arrCallSum = new double[1000];
        /// <summary>
        /// Running total of probability-weighted payoffs on the last row. Each pricing method sets
        /// it to 0 before its summation, so results do not carry over between calls.
        /// </summary>
        private double sum;
        private double callsum;
        /// <summary>
        /// Loop indices shared by all pricing methods. Row index is the step count and column index
        /// is the number of up moves. In the final summation iRow walks the columns of the last
        /// row.
        /// </summary>
        private int iRow;
        private int jColumn;

        /// <summary>
        /// Picks steps per day from days to expiry, with fewer steps for longer expiries: 500 or
        /// more gives 1, 200 to 499 gives 2, 90 to 199 gives 4, 50 to 89 gives 10, 30 to 49 gives
        /// 20, 20 to 29 gives 30, and anything lower, including zero or negative days, gives 50.
        /// For example, 100 days gives 4 per day, and callers multiply that into 400 steps. The
        /// local variable hides the field of the same name, so the method changes no state and
        /// callers store the result.
        /// </summary>
        public int __setStepsPerDay(int iI_strExpiry_Days)
        {
            int iStepsPerDay = 0;
            if (iI_strExpiry_Days >= 500)
            {
                iStepsPerDay = 1;
            }
            else if (iI_strExpiry_Days >= 200)
            {
                iStepsPerDay = 2;
            }
            else if (iI_strExpiry_Days >= 90)
            {
                iStepsPerDay = 4;
            }
            else if (iI_strExpiry_Days >= 50)
            {
                iStepsPerDay = 10;
            }
            else if (iI_strExpiry_Days >= 30)
            {
                iStepsPerDay = 20;
            }
            else if (iI_strExpiry_Days >= 20)
            {
                iStepsPerDay = 30;
            }
            else
            {
                iStepsPerDay = 50;
            }
            return iStepsPerDay;
        }
        #region "Businesslogic"

        /// <summary>
        /// One tree's grids, indexed [steps taken, up moves]. Each 1000 by 1000 grid holds a
        /// million doubles, about 8 MB, so an instance with its fifteen grids takes about 120 MB.
        /// The pricing methods use dStockPrice for node prices, dProbality for the barrier-adjusted
        /// probability of reaching a node, lfAnsProbabilty for the barrier-free probability in
        /// knock-in methods, dCallPrice for the terminal call or put payoff, and dAnswer for payoff
        /// times probability.
        /// </summary>
        internal class structPremium
        {
            public double[,] dStockPrice = new double[1000, 1000];    //array of discounted stock value at exp
            public double[,] dCallPrice = new double[1000, 1000];    //call value at expiration
            public double[,] dProbality = new double[1000, 1000];    //probability of reaching that node
            public double[,] dAnsProbabilty = new double[1000, 1000];    //probability of reaching that node
            public double[,] dAnswer = new double[1000, 1000];        //array of  the disc payoff at exp

            public double[,] lfStockPrice_Put = new double[1000, 1000];    //array of discounted stock value at exp
            public double[,] lfCallPrice_Put = new double[1000, 1000];    //call value at expiration
            public double[,] lfProbality_Put = new double[1000, 1000];    //probability of reaching that node
            public double[,] lfAnsProbabilty = new double[1000, 1000];
            public double[,] lfAnsProbabilityReset = new double[1000, 1000];
            public double[,] lfAnswer_Put = new double[1000, 1000];        //array of  the disc payoff at exp


            public double[,] lfAnswer_Call = new double[1000, 1000];        //array of  the disc payoff at exp
            public double[,] lfCallPrice_Call = new double[1000, 1000];    //call value at expiration
            public double[,] lfStockPrice_Call = new double[1000, 1000];    //array of discounted stock value at exp
            public double[,] lfProbality_Call = new double[1000, 1000];    //probability of reaching that node

            /// <summary>
            /// Writes zero into the first 100 rows and columns of each grid. New C# arrays already
            /// start at zero, and the pricing methods write every node of a 991-step tree before
            /// they read it.
            /// </summary>
            public structPremium()
            {
                for (int i = 0; i < 100; i++)
                {
                    for (int j = 0; j < 100; j++)
                    {
                        dStockPrice[i, j] = 0;
                        dCallPrice[i, j] = 0;
                        dProbality[i, j] = 0;
                        dAnsProbabilty[i, j] = 0;
                        dAnswer[i, j] = 0;

                        lfStockPrice_Put[i, j] = 0;
                        lfCallPrice_Put[i, j] = 0;
                        lfProbality_Put[i, j] = 0;
                        lfAnsProbabilty[i, j] = 0;
                        lfAnsProbabilityReset[i, j] = 0;
                        lfAnswer_Put[i, j] = 0;

                        lfAnswer_Call[i, j] = 0;
                        lfCallPrice_Call[i, j] = 0;
                        lfStockPrice_Call[i, j] = 0;
                        lfProbality_Call[i, j] = 0;
                    }
                }
            }
        }
        //Double Knockout Call Binomial
        public double DKOC_Binomial(double dI_strSpot, double dI_strIR1, double dI_strIR2, double dI_strVol, double istrExpiry_Days, double dI_strStrike, double dI_strUpper_Barrier, double dI_strLower_Barrier, double dI_Basis)
        {
            // Drops any fraction of the expiry, so 30.9 days is priced as 30 both for the step
            // table and for the tenor.
            int iExpDays = (int)(istrExpiry_Days);
            for (int i = 0; i < dimMax; i++)
            {
                dFixing[i] = 0;
            }
            // Allocates a fresh set of grids on each call, which is why one call costs about 120
            // MB until the object is collected.
            structPremium premium = new structPremium();
            iStepsPerDay = __setStepsPerDay(iExpDays);
            lngNo_Of_Steps = iStepsPerDay * iExpDays;

            // The table-based count, such as 4 steps a day times 100 days giving 400, goes only
            // into lfHigh. The step count is then replaced, so the tree has the same size for
            // every expiry.
            lfHigh = lngNo_Of_Steps;
            lfLow = 0;
            lngNo_Of_Steps = 991; //use the most steps available.

            // Drift is the second rate minus the first. The first rate alone is used again at the
            // end to discount the summed payoff.
            dblRate = (dI_strIR2 - dI_strIR1) / 100;
            // iExpDays is an int and dI_Basis a double, so this is floating division: 182 days on
            // a 365 basis gives about 0.4986 years. A basis of zero gives an infinite tenor.
            dblTenore = iExpDays / dI_Basis;
            dblVol = dI_strVol / 100;

            dblLB = dI_strLower_Barrier;
            dblUB = dI_strUpper_Barrier;
            dblPrice = dI_strSpot;
            sum = 0;
            // For example, a one-year tenor over 991 steps gives a step of about 0.001009 years.
            dblDeltaT = dblTenore / (lngNo_Of_Steps);
            // u = exp(vol times the square root of dt). With 10 percent volatility and dt of
            // 0.001009, u is about 1.003182 and d = 1/u is about 0.996828.
            dblUp = (Math.Exp(dblVol * Math.Sqrt(dblDeltaT)));
            dblDown = ((1 / dblUp));
            dblGrowthRate = (Math.Exp(dblRate * (dblDeltaT)));
            // p = (growth minus d) / (u minus d). Continuing the example with a 2 percent drift,
            // growth is about 1.0000202, so p is about 0.0031922 / 0.006354, or about 0.502. p
            // lies between 0 and 1 only while d is below growth and growth is below u; zero
            // volatility makes u equal d and this divides by zero.
            dblProbability = (dblGrowthRate - dblDown) / (dblUp - dblDown);
            // Node [i, j] is the price after i steps with j up moves, S times u to the j times d
            // to the (i minus j). For example, spot 100 after two steps with one up move gives 100
            // times u times d, which is 100 again.
            for (iRow = 0; iRow <= lngNo_Of_Steps; iRow++)
            {
                for (jColumn = 0; jColumn <= iRow; jColumn++)
                {
                    premium.dStockPrice[iRow, jColumn] = dblPrice * (Math.Pow(dblUp, jColumn)) * (Math.Pow(dblDown, (iRow - jColumn)));
                }
            }
            // Forward pass in which dProbality[i, j] is the chance of reaching node [i, j] without
            // having touched either barrier. Each node takes p from its up parent [i−1, j−1] and 1
            // − p from its down parent [i−1, j]; the bottom edge has only a down parent and the
            // top edge only an up parent, hence the three branches.
            for (iRow = 0; iRow <= lngNo_Of_Steps; iRow++)
            {
                for (jColumn = 0; jColumn <= iRow; jColumn++)
                {
                    // The root gets probability 1 without a barrier test, so a spot already
                    // outside the band is caught only from step 1 onwards.
                    if (iRow == 0)
                    {
                        premium.dProbality[iRow, jColumn] = (1);
                    }
                    else
                    {
                        if (jColumn == 0)
                        {
                            premium.dProbality[iRow, jColumn] = ((1 - dblProbability) * premium.dProbality[iRow - 1, jColumn]);
                            // Both tests are inclusive, so a price exactly on a barrier knocks
                            // out. A zeroed node passes nothing on, so later nodes that can only
                            // be reached through zeroed nodes also stay at zero.
                            if (premium.dStockPrice[iRow, jColumn] >= dblUB || premium.dStockPrice[iRow, jColumn] <= dblLB)
                            {
                                premium.dProbality[iRow, jColumn] = (0.000000);
                            }
                        }
                        else
                        {
                            if (jColumn == iRow)
                            {
                                premium.dProbality[iRow, jColumn] = ((dblProbability) * premium.dProbality[iRow - 1, jColumn - 1]);
                                if (premium.dStockPrice[iRow, jColumn] >= dblUB || premium.dStockPrice[iRow, jColumn] <= dblLB)
                                {
                                    premium.dProbality[iRow, jColumn] = (0.000000);
                                }
                            }
                            else
                            {
                                premium.dProbality[iRow, jColumn] = (((dblProbability) * premium.dProbality[iRow - 1, jColumn - 1]) + ((1 - dblProbability) * premium.dProbality[iRow - 1, jColumn]));
                                // For example, with spot 100, UB 100.3, LB 99 and p about 0.502,
                                // the step-1 up node at 100.318 is at or above UB and is zeroed.
                                // The down node at 99.683 survives with 1 − p, about 0.498.
                                if (premium.dStockPrice[iRow, jColumn] >= dblUB || premium.dStockPrice[iRow, jColumn] <= dblLB)
                                {
                                    premium.dProbality[iRow, jColumn] = (0.000000);
                                }
                            }
                        }
                    }
                }
            }

            // Call payoff on the last row, max(S − K, 0), stored in dCallPrice. With strike 100, a
            // node at 105 pays 5 and one at 97 pays 0. Each column is independent, so the loop
            // direction does not change the result.
            for (jColumn = lngNo_Of_Steps; jColumn >= 0; jColumn--)
            {
                if (premium.dStockPrice[lngNo_Of_Steps, jColumn] >= dI_strStrike)
                {
                    premium.dCallPrice[lngNo_Of_Steps, jColumn] = premium.dStockPrice[lngNo_Of_Steps, jColumn] - dI_strStrike;
                }
                else
                {
                    premium.dCallPrice[lngNo_Of_Steps, jColumn] = (0.000000);
                }
            }

            // Weights each final payoff by its surviving probability. Only the last row is used,
            // so the value comes from the terminal distribution alone.
            for (jColumn = 0; jColumn <= lngNo_Of_Steps; jColumn++)
            {
                premium.dAnswer[lngNo_Of_Steps, jColumn] = (premium.dCallPrice[lngNo_Of_Steps, jColumn] * premium.dProbality[lngNo_Of_Steps, jColumn]);
            }

            // Sums the weighted payoffs across columns 0 to 991 of the last row, using iRow as the
            // column index.
            for (iRow = 0; iRow <= lngNo_Of_Steps; iRow++)
            {
                sum += premium.dAnswer[lngNo_Of_Steps, iRow];
            }
            // dt times the step count equals the tenor, so the factor is exp(−IR1/100 × T). For
            // example, IR1 = 3 and T = 1 give about 0.97045.
            dblPremium = (sum * Math.Exp((-1) * (dI_strIR1) / 100 * (dblDeltaT) * lngNo_Of_Steps));
            // Releases the local reference to the grids before returning the premium.
            premium = null;
            return dblPremium;
        }

        //Double Knockout Put Binomial
        public double DKOP_Binomial(double dI_strSpot, double dI_strIR1, double dI_strIR2, double dI_strVol, double istrExpiry_Days, double dI_strStrike, double dI_strUpper_Barrier, double dI_strLower_Barrier, double dI_Basis)
        {
            // Same tree and knock-out pass as DKOC_Binomial; only the terminal payoff is a put.
            int iExpDays = (int)(istrExpiry_Days);
            for (int i = 0; i < dimMax; i++)
            {
                dFixing[i] = 0;
            }
            structPremium premium = new structPremium();
            iStepsPerDay = __setStepsPerDay(iExpDays);
            lngNo_Of_Steps = iStepsPerDay * iExpDays;

            lfHigh = lngNo_Of_Steps;
            lfLow = 0;
            lngNo_Of_Steps = 991; //use the most steps available.

            // When the first rate exceeds the second, this is negative, growth drops below 1 and p
            // falls, giving more weight to down paths.
            dblRate = (dI_strIR2 - dI_strIR1) / 100;
            dblTenore = iExpDays / dI_Basis;
            dblVol = dI_strVol / 100;

            dblLB = dI_strLower_Barrier;
            dblUB = dI_strUpper_Barrier;
            dblPrice = dI_strSpot;
            sum = 0;
            dblDeltaT = dblTenore / (lngNo_Of_Steps);
            dblUp = (Math.Exp(dblVol * Math.Sqrt(dblDeltaT)));
            dblDown = ((1 / dblUp));
            dblGrowthRate = (Math.Exp(dblRate * (dblDeltaT)));
            // A drift that is large relative to the volatility pushes growth past u, making p
            // greater than 1 and 1 − p negative, and the probabilities below then stop being valid
            // weights.
            dblProbability = (dblGrowthRate - dblDown) / (dblUp - dblDown);
            for (iRow = 0; iRow <= lngNo_Of_Steps; iRow++)
            {
                for (jColumn = 0; jColumn <= iRow; jColumn++)
                {
                    premium.dStockPrice[iRow, jColumn] = dblPrice * (Math.Pow(dblUp, jColumn)) * (Math.Pow(dblDown, (iRow - jColumn)));
                }
            }
            // Same double knock-out pass as the call: any node at or above UB or at or below LB
            // gets 0, which removes every path through it.
            for (iRow = 0; iRow <= lngNo_Of_Steps; iRow++)
            {
                for (jColumn = 0; jColumn <= iRow; jColumn++)
                {
                    if (iRow == 0)
                    {
                        premium.dProbality[iRow, jColumn] = (1);
                    }
                    else
                    {
                        if (jColumn == 0)
                        {
                            premium.dProbality[iRow, jColumn] = ((1 - dblProbability) * premium.dProbality[iRow - 1, jColumn]);
                            if (premium.dStockPrice[iRow, jColumn] >= dblUB || premium.dStockPrice[iRow, jColumn] <= dblLB)
                            {
                                premium.dProbality[iRow, jColumn] = (0.000000);
                            }
                        }
                        else
                        {
                            if (jColumn == iRow)
                            {
                                premium.dProbality[iRow, jColumn] = ((dblProbability) * premium.dProbality[iRow - 1, jColumn - 1]);
                                if (premium.dStockPrice[iRow, jColumn] >= dblUB || premium.dStockPrice[iRow, jColumn] <= dblLB)
                                {
                                    premium.dProbality[iRow, jColumn] = (0.000000);
                                }
                            }
                            else
                            {
                                premium.dProbality[iRow, jColumn] = (((dblProbability) * premium.dProbality[iRow - 1, jColumn - 1]) + ((1 - dblProbability) * premium.dProbality[iRow - 1, jColumn]));
                                if (premium.dStockPrice[iRow, jColumn] >= dblUB || premium.dStockPrice[iRow, jColumn] <= dblLB)
                                {
                                    premium.dProbality[iRow, jColumn] = (0);
                                }
                            }
                        }
                    }
                }
            }

            // Put payoff max(K − S, 0), kept in the grid named dCallPrice. With strike 100, a node
            // at 97 pays 3 and one at 105 pays 0; a node exactly at the strike pays 0 under either
            // branch.
            for (jColumn = lngNo_Of_Steps; jColumn >= 0; jColumn--)
            {
                if (premium.dStockPrice[lngNo_Of_Steps, jColumn] <= dI_strStrike)
                {
                    premium.dCallPrice[lngNo_Of_Steps, jColumn] = dI_strStrike - premium.dStockPrice[lngNo_Of_Steps, jColumn];
                }
                else
                {
                    premium.dCallPrice[lngNo_Of_Steps, jColumn] = (0.000000);
                }
            }

            // Each final node adds payoff times the probability of reaching it without having
            // touched either barrier.
            for (jColumn = 0; jColumn <= lngNo_Of_Steps; jColumn++)
            {
                premium.dAnswer[lngNo_Of_Steps, jColumn] = (premium.dCallPrice[lngNo_Of_Steps, jColumn] * premium.dProbality[lngNo_Of_Steps, jColumn]);
            }

            for (iRow = 0; iRow <= lngNo_Of_Steps; iRow++)
            {
                sum += premium.dAnswer[lngNo_Of_Steps, iRow];
            }
            // Discounted by exp(−IR1/100 × T), as in the call version.
            dblPremium = (sum * Math.Exp((-1) * (dI_strIR1) / 100 * (dblDeltaT) * lngNo_Of_Steps));
            premium = null;
            return dblPremium;
        }

        //Double Knockin Put Binomial
        public double DKIP_Binomial(double dI_strSpot, double dI_strIR1, double dI_strIR2, double dI_strVol, double istrExpiry_Days, double dI_strStrike, double dI_strUpper_Barrier, double dI_strLower_Barrier, double dI_Basis)
        {
            // Shares the setup of the knock-out methods; the difference lies in the two-grid
            // probability pass.
            int iExpDays = (int)(istrExpiry_Days);
            for (int i = 0; i < dimMax; i++)
            {
                dFixing[i] = 0;
            }
            structPremium premium = new structPremium();
            iStepsPerDay = __setStepsPerDay(iExpDays);
            lngNo_Of_Steps = iStepsPerDay * iExpDays;

            lfHigh = lngNo_Of_Steps;
            lfLow = 0;
            lngNo_Of_Steps = 991; //use the most steps available.

            dblRate = (dI_strIR2 - dI_strIR1) / 100;
            dblTenore = iExpDays / dI_Basis;
            dblVol = dI_strVol / 100;

            dblLB = dI_strLower_Barrier;
            dblUB = dI_strUpper_Barrier;
            dblPrice = dI_strSpot;
            sum = 0;
            dblDeltaT = dblTenore / (lngNo_Of_Steps);
            dblUp = (Math.Exp(dblVol * Math.Sqrt(dblDeltaT)));
            dblDown = ((1 / dblUp));
            dblGrowthRate = (Math.Exp(dblRate * (dblDeltaT)));
            dblProbability = (dblGrowthRate - dblDown) / (dblUp - dblDown);

            for (iRow = 0; iRow <= lngNo_Of_Steps; iRow++)
            {
                for (jColumn = 0; jColumn <= iRow; jColumn++)
                {
                    premium.dStockPrice[iRow, jColumn] = dblPrice * (Math.Pow(dblUp, jColumn)) * (Math.Pow(dblDown, (iRow - jColumn)));
                }
            }
            // Knock-in pass with two grids. lfAnsProbabilty is the plain binomial probability of
            // reaching each node, ignoring barriers, so each of its rows sums to 1. dProbality is
            // the chance of reaching the node after touching a barrier at some step.
            for (iRow = 0; iRow <= lngNo_Of_Steps; iRow++)
            {
                for (jColumn = 0; jColumn <= iRow; jColumn++)
                {
                    if (iRow == 0)
                    {
                        // Nothing has knocked in at the root, so dProbality starts at 0 even if
                        // the spot already lies outside the barriers; knock-in can first happen at
                        // step 1.
                        premium.lfAnsProbabilty[iRow, jColumn] = (1);
                        premium.dProbality[iRow, jColumn] = (0.000000);
                    }
                    else
                    {
                        if (jColumn == 0)
                        {
                            premium.lfAnsProbabilty[iRow, jColumn] = ((1 - dblProbability) * premium.lfAnsProbabilty[iRow - 1, jColumn]);
                            // A node on or outside either barrier knocks in every path that
                            // reaches it, so its knock-in probability is the whole barrier-free
                            // probability.
                            if (premium.dStockPrice[iRow, jColumn] <= dblLB || premium.dStockPrice[iRow, jColumn] >= dblUB)
                            {
                                premium.dProbality[iRow, jColumn] = premium.lfAnsProbabilty[iRow, jColumn];
                            }
                            else
                            {
                                // Inside the band, only mass that had already knocked in before
                                // arrives, taken from the parent's dProbality.
                                premium.dProbality[iRow, jColumn] = ((1 - dblProbability) * premium.dProbality[iRow - 1, jColumn]);
                            }
                        }
                        else
                        {
                            if (jColumn == iRow)
                            {
                                premium.lfAnsProbabilty[iRow, jColumn] = (dblProbability * premium.lfAnsProbabilty[iRow - 1, jColumn - 1]);
                                if (premium.dStockPrice[iRow, jColumn] <= dblLB || premium.dStockPrice[iRow, jColumn] >= dblUB)
                                {
                                    premium.dProbality[iRow, jColumn] = premium.lfAnsProbabilty[iRow, jColumn];
                                }
                                else
                                {
                                    premium.dProbality[iRow, jColumn] = ((dblProbability) * premium.dProbality[iRow - 1, jColumn - 1]);
                                }
                            }
                            else
                            {
                                // For example, with spot 100, LB 99.5, UB 101 and p about 0.502,
                                // both step-1 nodes, 99.683 and 100.318, lie inside the band and
                                // keep dProbality 0. At step 2 the bottom node at 99.366 is below
                                // LB and takes the full (1 − p) squared, about 0.248.
                                premium.lfAnsProbabilty[iRow, jColumn] = (((dblProbability) * premium.lfAnsProbabilty[iRow - 1, jColumn - 1]) + ((1 - dblProbability) * premium.lfAnsProbabilty[iRow - 1, jColumn]));
                                if (premium.dStockPrice[iRow, jColumn] <= dblLB || premium.dStockPrice[iRow, jColumn] >= dblUB)
                                {
                                    premium.dProbality[iRow, jColumn] = premium.lfAnsProbabilty[iRow, jColumn];
                                }
                                else
                                {
                                    premium.dProbality[iRow, jColumn] = (((dblProbability) * premium.dProbality[iRow - 1, jColumn - 1]) + ((1 - dblProbability) * premium.dProbality[iRow - 1, jColumn]));
                                }
                            }
                        }
                    }
                }
            }

            for (jColumn = lngNo_Of_Steps; jColumn >= 0; jColumn--)
            {
                // Put payoff at expiry; below it is weighted by the knocked-in probability only.
                if (premium.dStockPrice[lngNo_Of_Steps, jColumn] <= dI_strStrike)
                {
                    premium.dCallPrice[lngNo_Of_Steps, jColumn] = dI_strStrike - premium.dStockPrice[lngNo_Of_Steps, jColumn];
                }
                else
                {
                    premium.dCallPrice[lngNo_Of_Steps, jColumn] = (0.000000);
                }
            }

            for (jColumn = 0; jColumn <= lngNo_Of_Steps; jColumn++)
            {
                premium.dAnswer[lngNo_Of_Steps, jColumn] = (premium.dCallPrice[lngNo_Of_Steps, jColumn] * premium.dProbality[lngNo_Of_Steps, jColumn]);
            }
            for (iRow = 0; iRow <= lngNo_Of_Steps; iRow++)
            {
                sum += premium.dAnswer[lngNo_Of_Steps, iRow];
            }
            // At every node dProbality here plus DKOP_Binomial's surviving probability equals the
            // barrier-free probability, starting from 1 and 0 at the root. So on the same inputs
            // DKIP plus DKOP gives the plain put on this tree, up to rounding.
            dblPremium = (sum * Math.Exp((-1) * (dI_strIR1) / 100 * (dblDeltaT) * lngNo_Of_Steps));
            premium = null;
            return dblPremium;
        }

        //Double Knockin Call Binomial
        public double DKIC_Binomial(double dI_strSpot, double dI_strIR1, double dI_strIR2, double dI_strVol, double istrExpiry_Days, double dI_strStrike, double dI_strUpper_Barrier, double dI_strLower_Barrier, double dI_Basis)
        {
            // Same tree and knock-in pass as DKIP_Binomial; only the terminal payoff is a call.
            int iExpDays = (int)(istrExpiry_Days);
            for (int i = 0; i < dimMax; i++)
            {
                dFixing[i] = 0;
            }
            structPremium premium = new structPremium();
            iStepsPerDay = __setStepsPerDay(iExpDays);
            lngNo_Of_Steps = iStepsPerDay * iExpDays;

            lfHigh = lngNo_Of_Steps;
            lfLow = 0;
            lngNo_Of_Steps = 991; //use the most steps available.

            dblRate = (dI_strIR2 - dI_strIR1) / 100;
            dblTenore = iExpDays / dI_Basis;
            dblVol = dI_strVol / 100;

            dblLB = dI_strLower_Barrier;
            dblUB = dI_strUpper_Barrier;
            dblPrice = dI_strSpot;
            sum = 0;
            dblDeltaT = dblTenore / (lngNo_Of_Steps);
            dblUp = (Math.Exp(dblVol * Math.Sqrt(dblDeltaT)));
            dblDown = ((1 / dblUp));
            dblGrowthRate = (Math.Exp(dblRate * (dblDeltaT)));
            dblProbability = (dblGrowthRate - dblDown) / (dblUp - dblDown);

            for (iRow = 0; iRow <= lngNo_Of_Steps; iRow++)
            {
                for (jColumn = 0; jColumn <= iRow; jColumn++)
                {
                    premium.dStockPrice[iRow, jColumn] = dblPrice * (Math.Pow(dblUp, jColumn)) * (Math.Pow(dblDown, (iRow - jColumn)));
                }
            }
            // dProbality never exceeds lfAnsProbabilty at any node: barrier nodes take it exactly,
            // and inside nodes combine parent values that each stay at or below their own
            // barrier-free values.
            for (iRow = 0; iRow <= lngNo_Of_Steps; iRow++)
            {
                for (jColumn = 0; jColumn <= iRow; jColumn++)
                {
                    if (iRow == 0)
                    {
                        premium.lfAnsProbabilty[iRow, jColumn] = (1);
                        premium.dProbality[iRow, jColumn] = (0.000000);
                    }
                    else
                    {
                        if (jColumn == 0)
                        {
                            premium.lfAnsProbabilty[iRow, jColumn] = ((1 - dblProbability) * premium.lfAnsProbabilty[iRow - 1, jColumn]);
                            if (premium.dStockPrice[iRow, jColumn] <= dblLB || premium.dStockPrice[iRow, jColumn] >= dblUB)
                            {
                                premium.dProbality[iRow, jColumn] = premium.lfAnsProbabilty[iRow, jColumn];
                            }
                            else
                            {
                                premium.dProbality[iRow, jColumn] = ((1 - dblProbability) * premium.dProbality[iRow - 1, jColumn]);
                            }
                        }
                        else
                        {
                            if (jColumn == iRow)
                            {
                                premium.lfAnsProbabilty[iRow, jColumn] = (dblProbability * premium.lfAnsProbabilty[iRow - 1, jColumn - 1]);
                                if (premium.dStockPrice[iRow, jColumn] <= dblLB || premium.dStockPrice[iRow, jColumn] >= dblUB)
                                {
                                    premium.dProbality[iRow, jColumn] = premium.lfAnsProbabilty[iRow, jColumn];
                                }
                                else
                                {
                                    premium.dProbality[iRow, jColumn] = ((dblProbability) * premium.dProbality[iRow - 1, jColumn - 1]);
                                }
                            }
                            else
                            {
                                premium.lfAnsProbabilty[iRow, jColumn] = (((dblProbability) * premium.lfAnsProbabilty[iRow - 1, jColumn - 1]) + ((1 - dblProbability) * premium.lfAnsProbabilty[iRow - 1, jColumn]));
                                if (premium.dStockPrice[iRow, jColumn] <= dblLB || premium.dStockPrice[iRow, jColumn] >= dblUB)
                                {
                                    premium.dProbality[iRow, jColumn] = premium.lfAnsProbabilty[iRow, jColumn];
                                }
                                else
                                {
                                    premium.dProbality[iRow, jColumn] = (((dblProbability) * premium.dProbality[iRow - 1, jColumn - 1]) + ((1 - dblProbability) * premium.dProbality[iRow - 1, jColumn]));
                                }
                            }
                        }
                    }
                }
            }
            // Call payoff max(S − K, 0) on the last row, weighted next by the knocked-in
            // probability.
            for (jColumn = lngNo_Of_Steps; jColumn >= 0; jColumn--)
            {
                if (premium.dStockPrice[lngNo_Of_Steps, jColumn] >= dI_strStrike)
                {
                    premium.dCallPrice[lngNo_Of_Steps, jColumn] = premium.dStockPrice[lngNo_Of_Steps, jColumn] - dI_strStrike;
                }
                else
                {
                    premium.dCallPrice[lngNo_Of_Steps, jColumn] = (0.000000);
                }
            }

            for (jColumn = 0; jColumn <= lngNo_Of_Steps; jColumn++)
            {
                premium.dAnswer[lngNo_Of_Steps, jColumn] = (premium.dCallPrice[lngNo_Of_Steps, jColumn] * premium.dProbality[lngNo_Of_Steps, jColumn]);
            }
            for (iRow = 0; iRow <= lngNo_Of_Steps; iRow++)
            {
                sum += premium.dAnswer[lngNo_Of_Steps, iRow];
            }
            // Adding DKOC_Binomial's result on the same inputs gives the plain call value of this
            // tree.
            dblPremium = (sum * Math.Exp((-1) * (dI_strIR1) / 100 * (dblDeltaT) * lngNo_Of_Steps));
            premium = null;
            return dblPremium;
        }


        #region BBDU
        //Up American Out Call Binomial
        public double UAOC_Binomial(double dI_strSpot, double dI_strIR1, double dI_strIR2, double dI_strVol, double istrExpiry_Days, double dI_strStrike, double dI_Barrier, double dI_Basis)
        {
            // Single-barrier version: the level is kept in the local barriers and only the upper
            // side is tested. dblLB and dblUB are not touched.
            double barriers = 0;
            int iExpDays = (int)(istrExpiry_Days);
            barriers = dI_Barrier;
            for (int i = 0; i < dimMax; i++)
            {
                dFixing[i] = 0;
            }
            structPremium premium = new structPremium();
            iStepsPerDay = __setStepsPerDay(iExpDays);
            lngNo_Of_Steps = iStepsPerDay * iExpDays;

            lfHigh = lngNo_Of_Steps;
            lfLow = 0;
            lngNo_Of_Steps = 991; //use the most steps available.

            dblRate = (dI_strIR2 - dI_strIR1) / 100;
            dblTenore = iExpDays / dI_Basis;
            dblVol = dI_strVol / 100;

            dblPrice = dI_strSpot;
            sum = 0;
            dblDeltaT = dblTenore / (lngNo_Of_Steps);
            dblUp = (Math.Exp(dblVol * Math.Sqrt(dblDeltaT)));
            dblDown = ((1 / dblUp));
            dblGrowthRate = (Math.Exp(dblRate * (dblDeltaT)));
            dblProbability = (dblGrowthRate - dblDown) / (dblUp - dblDown);
            for (iRow = 0; iRow <= lngNo_Of_Steps; iRow++)
            {
                for (jColumn = 0; jColumn <= iRow; jColumn++)
                {
                    premium.dStockPrice[iRow, jColumn] = dblPrice * (Math.Pow(dblUp, jColumn)) * (Math.Pow(dblDown, (iRow - jColumn)));
                }
            }
            // Up-and-out pass: nodes at or above barriers get probability 0. Down moves are never
            // tested, so a path may fall any distance and survive.
            for (iRow = 0; iRow <= lngNo_Of_Steps; iRow++)
            {
                for (jColumn = 0; jColumn <= iRow; jColumn++)
                {
                    if (iRow == 0)
                    {
                        premium.dProbality[iRow, jColumn] = (1);
                    }
                    else
                    {
                        if (jColumn == 0)
                        {
                            premium.dProbality[iRow, jColumn] = ((1 - dblProbability) * premium.dProbality[iRow - 1, jColumn]);
                            // For example, with spot 100, barrier 100.3 and p about 0.502, the
                            // step-1 up node at 100.318 is zeroed and the down node keeps about
                            // 0.498. At step 2 the middle node at 100 receives only p times 0.498,
                            // about 0.250.
                            if (premium.dStockPrice[iRow, jColumn] >= barriers)
                            {
                                premium.dProbality[iRow, jColumn] = (0.000000);
                            }
                        }
                        else
                        {
                            if (jColumn == iRow)
                            {
                                premium.dProbality[iRow, jColumn] = ((dblProbability) * premium.dProbality[iRow - 1, jColumn - 1]);
                                if (premium.dStockPrice[iRow, jColumn] >= barriers)
                                {
                                    premium.dProbality[iRow, jColumn] = (0.000000);
                                }
                            }
                            else
                            {
                                premium.dProbality[iRow, jColumn] = (((dblProbability) * premium.dProbality[iRow - 1, jColumn - 1]) + ((1 - dblProbability) * premium.dProbality[iRow - 1, jColumn]));
                                if (premium.dStockPrice[iRow, jColumn] >= barriers)
                                {
                                    premium.dProbality[iRow, jColumn] = (0.000000);
                                }
                            }
                        }
                    }
                }
            }
            // Final nodes at or above the barrier already carry zero probability, so only payoffs
            // from nodes between the strike and the barrier add to the value.
            for (jColumn = lngNo_Of_Steps; jColumn >= 0; jColumn--)
            {
                if (premium.dStockPrice[lngNo_Of_Steps, jColumn] >= dI_strStrike)
                {
                    premium.dCallPrice[lngNo_Of_Steps, jColumn] = premium.dStockPrice[lngNo_Of_Steps, jColumn] - dI_strStrike;
                }
                else
                {
                    premium.dCallPrice[lngNo_Of_Steps, jColumn] = (0.000000);
                }
            }

            for (jColumn = 0; jColumn <= lngNo_Of_Steps; jColumn++)
            {
                premium.dAnswer[lngNo_Of_Steps, jColumn] = (premium.dCallPrice[lngNo_Of_Steps, jColumn] * premium.dProbality[lngNo_Of_Steps, jColumn]);
            }

            for (iRow = 0; iRow <= lngNo_Of_Steps; iRow++)
            {
                sum += premium.dAnswer[lngNo_Of_Steps, iRow];
            }
            // Discount by exp(−IR1/100 × T) over the whole tenor.
            dblPremium = (sum * Math.Exp((-1) * (dI_strIR1) / 100 * (dblDeltaT) * lngNo_Of_Steps));
            premium = null;
            return dblPremium;
        }

        //Up American In Call Binomial
        public double UAIC_Binomial(double dI_strSpot, double dI_strIR1, double dI_strIR2, double dI_strVol, double istrExpiry_Days, double dI_strStrike, double dI_Barrier, double dI_Basis)
        {
            // barriers is assigned after the rates here rather than next to the expiry. It is read
            // only in the probability pass, so its position makes no difference.
            double barriers = 0;
            int iExpDays = (int)(istrExpiry_Days);
            for (int i = 0; i < dimMax; i++)
            {
                dFixing[i] = 0;
            }
            structPremium premium = new structPremium();
            iStepsPerDay = __setStepsPerDay(iExpDays);
            lngNo_Of_Steps = iStepsPerDay * iExpDays;

            lfHigh = lngNo_Of_Steps;
            lfLow = 0;
            lngNo_Of_Steps = 991; //use the most steps available.

            dblRate = (dI_strIR2 - dI_strIR1) / 100;
            dblTenore = iExpDays / dI_Basis;
            dblVol = dI_strVol / 100;

            barriers = dI_Barrier;
            dblPrice = dI_strSpot;
            sum = 0;
            dblDeltaT = dblTenore / (lngNo_Of_Steps);
            dblUp = (Math.Exp(dblVol * Math.Sqrt(dblDeltaT)));
            dblDown = ((1 / dblUp));
            dblGrowthRate = (Math.Exp(dblRate * (dblDeltaT)));
            dblProbability = (dblGrowthRate - dblDown) / (dblUp - dblDown);

            for (iRow = 0; iRow <= lngNo_Of_Steps; iRow++)
            {
                for (jColumn = 0; jColumn <= iRow; jColumn++)
                {
                    premium.dStockPrice[iRow, jColumn] = dblPrice * (Math.Pow(dblUp, jColumn)) * (Math.Pow(dblDown, (iRow - jColumn)));
                }
            }
            // Up-and-in pass: a node at or above barriers knocks in every path reaching it and
            // takes its full barrier-free probability; nodes below it pass on only mass that has
            // already knocked in.
            for (iRow = 0; iRow <= lngNo_Of_Steps; iRow++)
            {
                for (jColumn = 0; jColumn <= iRow; jColumn++)
                {
                    if (iRow == 0)
                    {
                        premium.lfAnsProbabilty[iRow, jColumn] = (1);
                        premium.dProbality[iRow, jColumn] = (0.000000);
                    }
                    else
                    {
                        if (jColumn == 0)
                        {
                            premium.lfAnsProbabilty[iRow, jColumn] = ((1 - dblProbability) * premium.lfAnsProbabilty[iRow - 1, jColumn]);
                            // For example, with spot 100, barrier 100.3 and p about 0.502, the
                            // step-1 up node knocks in with about 0.502 and the down node stays at
                            // 0. At step 2 the middle node at 100 gets (1 − p) times 0.502, about
                            // 0.250, from its knocked-in up parent.
                            if (premium.dStockPrice[iRow, jColumn] >= barriers)
                            {
                                premium.dProbality[iRow, jColumn] = premium.lfAnsProbabilty[iRow, jColumn];
                            }
                            else
                            {
                                premium.dProbality[iRow, jColumn] = ((1 - dblProbability) * premium.dProbality[iRow - 1, jColumn]);
                            }
                        }
                        else
                        {
                            if (jColumn == iRow)
                            {
                                premium.lfAnsProbabilty[iRow, jColumn] = ((dblProbability) * premium.lfAnsProbabilty[iRow - 1, jColumn - 1]);
                                if (premium.dStockPrice[iRow, jColumn] >= barriers)
                                {
                                    premium.dProbality[iRow, jColumn] = premium.lfAnsProbabilty[iRow, jColumn];
                                }
                                else
                                {
                                    premium.dProbality[iRow, jColumn] = ((dblProbability) * premium.dProbality[iRow - 1, jColumn - 1]);
                                }
                            }
                            else
                            {
                                premium.lfAnsProbabilty[iRow, jColumn] = (((dblProbability) * premium.lfAnsProbabilty[iRow - 1, jColumn - 1]) + ((1 - dblProbability) * premium.lfAnsProbabilty[iRow - 1, jColumn]));
                                if (premium.dStockPrice[iRow, jColumn] >= barriers)
                                {
                                    premium.dProbality[iRow, jColumn] = premium.lfAnsProbabilty[iRow, jColumn];
                                }
                                else
                                {
                                    premium.dProbality[iRow, jColumn] = (((dblProbability) * premium.dProbality[iRow - 1, jColumn - 1]) + ((1 - dblProbability) * premium.dProbality[iRow - 1, jColumn]));
                                }
                            }
                        }
                    }
                }
            }

            // Any final node at or above the barrier counts fully; nodes below it count only
            // through paths that reached the barrier earlier.
            for (jColumn = lngNo_Of_Steps; jColumn >= 0; jColumn--)
            {
                if (premium.dStockPrice[lngNo_Of_Steps, jColumn] >= dI_strStrike)
                {
                    premium.dCallPrice[lngNo_Of_Steps, jColumn] = premium.dStockPrice[lngNo_Of_Steps, jColumn] - dI_strStrike;
                }
                else
                {
                    premium.dCallPrice[lngNo_Of_Steps, jColumn] = (0.000000);
                }
            }

            for (jColumn = 0; jColumn <= lngNo_Of_Steps; jColumn++)
            {
                premium.dAnswer[lngNo_Of_Steps, jColumn] = (premium.dCallPrice[lngNo_Of_Steps, jColumn] * premium.dProbality[lngNo_Of_Steps, jColumn]);
            }

            for (iRow = 0; iRow <= lngNo_Of_Steps; iRow++)
            {
                sum += premium.dAnswer[lngNo_Of_Steps, iRow];
            }

            // UAIC plus UAOC on the same inputs equals the plain call on this tree, because at
            // each node their two probabilities add up to the barrier-free one.
            dblPremium = (sum * Math.Exp((-1) * (dI_strIR1) / 100 * (dblDeltaT) * lngNo_Of_Steps));
            premium = null;
            return dblPremium;
        }


        //Up American Out Put Binomial
        public double UAOP_Binomial(double dI_strSpot, double dI_strIR1, double dI_strIR2, double dI_strVol, double istrExpiry_Days, double dI_strStrike, double dI_Barrier, double dI_Basis)
        {
            // Up-and-out put on the same 991-step tree, with the barrier kept in a local variable.
            double barriers = 0;
            int iExpDays = (int)(istrExpiry_Days);
            barriers = dI_Barrier;
            for (int i = 0; i < dimMax; i++)
            {
                dFixing[i] = 0;
            }
            structPremium premium = new structPremium();
            iStepsPerDay = __setStepsPerDay(iExpDays);
            lngNo_Of_Steps = iStepsPerDay * iExpDays;

            lfHigh = lngNo_Of_Steps;
            lfLow = 0;
            lngNo_Of_Steps = 991; //use the most steps available.

            dblRate = (dI_strIR2 - dI_strIR1) / 100;
            dblTenore = iExpDays / dI_Basis;
            dblVol = dI_strVol / 100;

            dblPrice = dI_strSpot;
            sum = 0;
            dblDeltaT = dblTenore / (lngNo_Of_Steps);
            dblUp = (Math.Exp(dblVol * Math.Sqrt(dblDeltaT)));
            dblDown = ((1 / dblUp));
            dblGrowthRate = (Math.Exp(dblRate * (dblDeltaT)));
            dblProbability = (dblGrowthRate - dblDown) / (dblUp - dblDown);
            for (iRow = 0; iRow <= lngNo_Of_Steps; iRow++)
            {
                for (jColumn = 0; jColumn <= iRow; jColumn++)
                {
                    premium.dStockPrice[iRow, jColumn] = dblPrice * (Math.Pow(dblUp, jColumn)) * (Math.Pow(dblDown, (iRow - jColumn)));
                }
            }
            // Zeroes nodes at or above barriers, so any path that ever rises to the level drops
            // out, even if it later falls below the strike.
            for (iRow = 0; iRow <= lngNo_Of_Steps; iRow++)
            {
                for (jColumn = 0; jColumn <= iRow; jColumn++)
                {
                    if (iRow == 0)
                    {
                        premium.dProbality[iRow, jColumn] = (1);
                    }
                    else
                    {
                        if (jColumn == 0)
                        {
                            premium.dProbality[iRow, jColumn] = ((1 - dblProbability) * premium.dProbality[iRow - 1, jColumn]);
                            if (premium.dStockPrice[iRow, jColumn] >= barriers)
                            {
                                premium.dProbality[iRow, jColumn] = (0.000000);
                            }
                        }
                        else
                        {
                            if (jColumn == iRow)
                            {
                                premium.dProbality[iRow, jColumn] = ((dblProbability) * premium.dProbality[iRow - 1, jColumn - 1]);
                                if (premium.dStockPrice[iRow, jColumn] >= barriers)
                                {
                                    premium.dProbality[iRow, jColumn] = (0.000000);
                                }
                            }
                            else
                            {
                                premium.dProbality[iRow, jColumn] = (((dblProbability) * premium.dProbality[iRow - 1, jColumn - 1]) + ((1 - dblProbability) * premium.dProbality[iRow - 1, jColumn]));
                                if (premium.dStockPrice[iRow, jColumn] >= barriers)
                                {
                                    premium.dProbality[iRow, jColumn] = (0.000000);
                                }
                            }
                        }
                    }
                }
            }

            // Put payoff max(K − S, 0); only final nodes below the barrier that were reached
            // without touching it carry weight.
            for (jColumn = lngNo_Of_Steps; jColumn >= 0; jColumn--)
            {
                if (premium.dStockPrice[lngNo_Of_Steps, jColumn] <= dI_strStrike)
                {
                    premium.dCallPrice[lngNo_Of_Steps, jColumn] = dI_strStrike - premium.dStockPrice[lngNo_Of_Steps, jColumn];
                }
                else
                {
                    premium.dCallPrice[lngNo_Of_Steps, jColumn] = (0.000000);
                }
            }




            for (jColumn = 0; jColumn <= lngNo_Of_Steps; jColumn++)
            {
                premium.dAnswer[lngNo_Of_Steps, jColumn] = (premium.dCallPrice[lngNo_Of_Steps, jColumn] * premium.dProbality[lngNo_Of_Steps, jColumn]);
            }

            for (iRow = 0; iRow <= lngNo_Of_Steps; iRow++)
            {
                sum += premium.dAnswer[lngNo_Of_Steps, iRow];
            }

            // Same discount by the first rate over the full tenor.
            dblPremium = (sum * Math.Exp((-1) * (dI_strIR1) / 100 * (dblDeltaT) * lngNo_Of_Steps));
            premium = null;
            return dblPremium;
        }

        //Up American In Put Binomial
        public double UAIP_Binomial(double dI_strSpot, double dI_strIR1, double dI_strIR2, double dI_strVol, double istrExpiry_Days, double dI_strStrike, double dI_Barrier, double dI_Basis)
        {
            // Up-and-in put: the knock-in pass of UAIC_Binomial combined with a put payoff.
            double barriers = 0;
            int iExpDays = (int)(istrExpiry_Days);
            barriers = dI_Barrier;
            for (int i = 0; i < dimMax; i++)
            {
                dFixing[i] = 0;
            }
            structPremium premium = new structPremium();
            iStepsPerDay = __setStepsPerDay(iExpDays);
            lngNo_Of_Steps = iStepsPerDay * iExpDays;

            lfHigh = lngNo_Of_Steps;
            lfLow = 0;
            lngNo_Of_Steps = 991; //use the most steps available.

            dblRate = (dI_strIR2 - dI_strIR1) / 100;
            dblTenore = iExpDays / dI_Basis;
            dblVol = dI_strVol / 100;

            dblPrice = dI_strSpot;
            sum = 0;
            dblDeltaT = dblTenore / (lngNo_Of_Steps);
            dblUp = (Math.Exp(dblVol * Math.Sqrt(dblDeltaT)));
            dblDown = ((1 / dblUp));
            dblGrowthRate = (Math.Exp(dblRate * (dblDeltaT)));
            dblProbability = (dblGrowthRate - dblDown) / (dblUp - dblDown);

            for (iRow = 0; iRow <= lngNo_Of_Steps; iRow++)
            {
                for (jColumn = 0; jColumn <= iRow; jColumn++)
                {
                    premium.dStockPrice[iRow, jColumn] = dblPrice * (Math.Pow(dblUp, jColumn)) * (Math.Pow(dblDown, (iRow - jColumn)));
                }
            }
            // lfAnsProbabilty follows the plain binomial, and dProbality follows the share of it
            // that has touched or crossed the upper level.
            for (iRow = 0; iRow <= lngNo_Of_Steps; iRow++)
            {
                for (jColumn = 0; jColumn <= iRow; jColumn++)
                {
                    if (iRow == 0)
                    {
                        premium.lfAnsProbabilty[iRow, jColumn] = (1);
                        premium.dProbality[iRow, jColumn] = (0.000000);
                    }
                    else
                    {
                        if (jColumn == 0)
                        {
                            premium.lfAnsProbabilty[iRow, jColumn] = ((1 - dblProbability) * premium.lfAnsProbabilty[iRow - 1, jColumn]);
                            // A node at or above barriers takes its full barrier-free probability,
                            // so later nodes inherit knocked-in mass through the parent terms
                            // below.
                            if (premium.dStockPrice[iRow, jColumn] >= barriers)
                            {
                                premium.dProbality[iRow, jColumn] = premium.lfAnsProbabilty[iRow, jColumn];
                            }
                            else
                            {
                                premium.dProbality[iRow, jColumn] = ((1 - dblProbability) * premium.dProbality[iRow - 1, jColumn]);
                            }
                        }
                        else
                        {
                            if (jColumn == iRow)
                            {
                                premium.lfAnsProbabilty[iRow, jColumn] = ((dblProbability) * premium.lfAnsProbabilty[iRow - 1, jColumn - 1]);
                                if (premium.dStockPrice[iRow, jColumn] >= barriers)
                                {
                                    premium.dProbality[iRow, jColumn] = premium.lfAnsProbabilty[iRow, jColumn];
                                }
                                else
                                {
                                    premium.dProbality[iRow, jColumn] = ((dblProbability) * premium.dProbality[iRow - 1, jColumn - 1]);
                                }
                            }
                            else
                            {
                                premium.lfAnsProbabilty[iRow, jColumn] = (((dblProbability) * premium.lfAnsProbabilty[iRow - 1, jColumn - 1]) + ((1 - dblProbability) * premium.lfAnsProbabilty[iRow - 1, jColumn]));
                                if (premium.dStockPrice[iRow, jColumn] >= barriers)
                                {
                                    premium.dProbality[iRow, jColumn] = premium.lfAnsProbabilty[iRow, jColumn];
                                }
                                else
                                {
                                    premium.dProbality[iRow, jColumn] = (((dblProbability) * premium.dProbality[iRow - 1, jColumn - 1]) + ((1 - dblProbability) * premium.dProbality[iRow - 1, jColumn]));
                                }
                            }
                        }
                    }
                }
            }

            // Put payoff at expiry, weighted by the up-and-in probability. With strike 100, a path
            // that touched the barrier and ended at 96 pays 4.
            for (jColumn = lngNo_Of_Steps; jColumn >= 0; jColumn--)
            {
                if (premium.dStockPrice[lngNo_Of_Steps, jColumn] <= dI_strStrike)
                {
                    premium.dCallPrice[lngNo_Of_Steps, jColumn] = dI_strStrike - premium.dStockPrice[lngNo_Of_Steps, jColumn];
                }
                else
                {
                    premium.dCallPrice[lngNo_Of_Steps, jColumn] = (0.000000);
                }
            }
            for (jColumn = 0; jColumn <= lngNo_Of_Steps; jColumn++)
            {
                premium.dAnswer[lngNo_Of_Steps, jColumn] = (premium.dCallPrice[lngNo_Of_Steps, jColumn] * premium.dProbality[lngNo_Of_Steps, jColumn]);
            }
            for (iRow = 0; iRow <= lngNo_Of_Steps; iRow++)
            {
                sum += premium.dAnswer[lngNo_Of_Steps, iRow];
            }

            // UAIP plus UAOP on the same inputs equals the plain put on this tree.
            dblPremium = (sum * Math.Exp((-1) * (dI_strIR1) / 100 * (dblDeltaT) * lngNo_Of_Steps));
            premium = null;
            return dblPremium;
        }

        //Down American Out Call Binomial
        public double DAOC_Binomial(double dI_strSpot, double dI_strIR1, double dI_strIR2, double dI_strVol, double istrExpiry_Days, double dI_strStrike, double dI_Barrier, double dI_Basis)
        {
            // Down barrier version: the test is at or below barriers, and the upper side is never
            // checked.
            double barriers = 0;
            int iExpDays = (int)(istrExpiry_Days);
            barriers = dI_Barrier;
            for (int i = 0; i < dimMax; i++)
            {
                dFixing[i] = 0;
            }
            structPremium premium = new structPremium();
            iStepsPerDay = __setStepsPerDay(iExpDays);
            lngNo_Of_Steps = iStepsPerDay * iExpDays;

            lfHigh = lngNo_Of_Steps;
            lfLow = 0;
            lngNo_Of_Steps = 991; //use the most steps available.

            dblRate = (dI_strIR2 - dI_strIR1) / 100;
            dblTenore = iExpDays / dI_Basis;
            dblVol = dI_strVol / 100;

            dblPrice = dI_strSpot;
            sum = 0;
            dblDeltaT = dblTenore / (lngNo_Of_Steps);
            dblUp = (Math.Exp(dblVol * Math.Sqrt(dblDeltaT)));
            dblDown = ((1 / dblUp));
            dblGrowthRate = (Math.Exp(dblRate * (dblDeltaT)));
            dblProbability = (dblGrowthRate - dblDown) / (dblUp - dblDown);

            for (iRow = 0; iRow <= lngNo_Of_Steps; iRow++)
            {
                for (jColumn = 0; jColumn <= iRow; jColumn++)
                {
                    premium.dStockPrice[iRow, jColumn] = dblPrice * (Math.Pow(dblUp, jColumn)) * (Math.Pow(dblDown, (iRow - jColumn)));
                }
            }
            // Down-and-out pass: nodes at or below barriers get probability 0, while up moves are
            // never limited.
            for (iRow = 0; iRow <= lngNo_Of_Steps; iRow++)
            {
                for (jColumn = 0; jColumn <= iRow; jColumn++)
                {
                    if (iRow == 0)
                    {
                        premium.dProbality[iRow, jColumn] = (1);
                    }
                    else
                    {
                        if (jColumn == 0)
                        {
                            premium.dProbality[iRow, jColumn] = ((1 - dblProbability) * premium.dProbality[iRow - 1, jColumn]);
                            // For example, with spot 100, barrier 99.7 and u about 1.003182, the
                            // step-1 down node at 99.683 is at or below 99.7 and is zeroed. The up
                            // node at 100.318 keeps p, about 0.502.
                            if (premium.dStockPrice[iRow, jColumn] <= barriers)
                            {
                                premium.dProbality[iRow, jColumn] = (0.000000);
                            }
                        }
                        else
                        {
                            if (jColumn == iRow)
                            {
                                premium.dProbality[iRow, jColumn] = ((dblProbability) * premium.dProbality[iRow - 1, jColumn - 1]);
                                if (premium.dStockPrice[iRow, jColumn] <= barriers)
                                {
                                    premium.dProbality[iRow, jColumn] = (0.000000);
                                }
                            }
                            else
                            {
                                premium.dProbality[iRow, jColumn] = (((dblProbability) * premium.dProbality[iRow - 1, jColumn - 1]) + ((1 - dblProbability) * premium.dProbality[iRow - 1, jColumn]));
                                if (premium.dStockPrice[iRow, jColumn] <= barriers)
                                {
                                    premium.dProbality[iRow, jColumn] = (0.000000);
                                }
                            }
                        }
                    }
                }
            }

            // Call payoff max(S − K, 0); final nodes at or below the barrier already carry zero
            // probability.
            for (jColumn = lngNo_Of_Steps; jColumn >= 0; jColumn--)
            {
                if (premium.dStockPrice[lngNo_Of_Steps, jColumn] >= dI_strStrike)
                {
                    premium.dCallPrice[lngNo_Of_Steps, jColumn] = premium.dStockPrice[lngNo_Of_Steps, jColumn] - dI_strStrike;
                }
                else
                {
                    premium.dCallPrice[lngNo_Of_Steps, jColumn] = (0.000000);
                }
            }

            for (jColumn = 0; jColumn <= lngNo_Of_Steps; jColumn++)
            {
                premium.dAnswer[lngNo_Of_Steps, jColumn] = (premium.dCallPrice[lngNo_Of_Steps, jColumn] * premium.dProbality[lngNo_Of_Steps, jColumn]);
            }

            for (iRow = 0; iRow <= lngNo_Of_Steps; iRow++)
            {
                sum += premium.dAnswer[lngNo_Of_Steps, iRow];
            }

            // Discount by exp(−IR1/100 × T).
            dblPremium = (sum * Math.Exp((-1) * (dI_strIR1) / 100 * (dblDeltaT) * lngNo_Of_Steps));
            premium = null;
            return dblPremium;
        }

        //Down American In Call Binomial
        public double DAIC_Binomial(double dI_strSpot, double dI_strIR1, double dI_strIR2, double dI_strVol, double istrExpiry_Days, double dI_strStrike, double dI_Barrier, double dI_Basis)
        {
            // Down-and-in call: the knock-in pass with the barrier tested from above.
            double barriers = 0;
            int iExpDays = (int)(istrExpiry_Days);
            barriers = dI_Barrier;
            for (int i = 0; i < dimMax; i++)
            {
                dFixing[i] = 0;
            }
            structPremium premium = new structPremium();
            iStepsPerDay = __setStepsPerDay(iExpDays);
            lngNo_Of_Steps = iStepsPerDay * iExpDays;

            lfHigh = lngNo_Of_Steps;
            lfLow = 0;
            lngNo_Of_Steps = 991; //use the most steps available.

            dblRate = (dI_strIR2 - dI_strIR1) / 100;
            dblTenore = iExpDays / dI_Basis;
            dblVol = dI_strVol / 100;

            dblPrice = dI_strSpot;
            sum = 0;
            dblDeltaT = dblTenore / (lngNo_Of_Steps);
            dblUp = (Math.Exp(dblVol * Math.Sqrt(dblDeltaT)));
            dblDown = ((1 / dblUp));
            dblGrowthRate = (Math.Exp(dblRate * (dblDeltaT)));
            dblProbability = (dblGrowthRate - dblDown) / (dblUp - dblDown);

            for (iRow = 0; iRow <= lngNo_Of_Steps; iRow++)
            {
                for (jColumn = 0; jColumn <= iRow; jColumn++)
                {
                    // Same node price formula as in the other methods; the extra parentheses
                    // change nothing.
                    premium.dStockPrice[iRow, jColumn] = dblPrice * (Math.Pow(dblUp, (jColumn))) * (Math.Pow(dblDown, (iRow - jColumn)));
                }
            }
            // A node at or below barriers takes its full barrier-free probability; nodes above it
            // carry only mass that has already passed through such a node.
            for (iRow = 0; iRow <= lngNo_Of_Steps; iRow++)
            {
                for (jColumn = 0; jColumn <= iRow; jColumn++)
                {
                    if (iRow == 0)
                    {
                        premium.lfAnsProbabilty[iRow, jColumn] = (1);
                        premium.dProbality[iRow, jColumn] = (0.000000);
                    }
                    else
                    {
                        if (jColumn == 0)
                        {
                            premium.lfAnsProbabilty[iRow, jColumn] = ((1 - dblProbability) * premium.lfAnsProbabilty[iRow - 1, jColumn]);
                            // For example, with spot 100, barrier 99.7 and p about 0.502, the
                            // step-1 down node knocks in with about 0.498 and the up node stays at
                            // 0. At step 2 the middle node at 100 gets p times 0.498, about 0.250.
                            if (premium.dStockPrice[iRow, jColumn] <= barriers)
                            {
                                premium.dProbality[iRow, jColumn] = premium.lfAnsProbabilty[iRow, jColumn];
                            }
                            else
                            {
                                premium.dProbality[iRow, jColumn] = ((1 - dblProbability) * premium.dProbality[iRow - 1, jColumn]);
                            }
                        }
                        else
                        {
                            if (jColumn == iRow)
                            {
                                premium.lfAnsProbabilty[iRow, jColumn] = ((dblProbability) * premium.lfAnsProbabilty[iRow - 1, jColumn - 1]);
                                if (premium.dStockPrice[iRow, jColumn] <= barriers)
                                {
                                    premium.dProbality[iRow, jColumn] = premium.lfAnsProbabilty[iRow, jColumn];
                                }
                                else
                                {
                                    premium.dProbality[iRow, jColumn] = ((dblProbability) * premium.dProbality[iRow - 1, jColumn - 1]);
                                }
                            }
                            else
                            {
                                premium.lfAnsProbabilty[iRow, jColumn] = (((dblProbability) * premium.lfAnsProbabilty[iRow - 1, jColumn - 1]) + ((1 - dblProbability) * premium.lfAnsProbabilty[iRow - 1, jColumn]));
                                if (premium.dStockPrice[iRow, jColumn] <= barriers)
                                {
                                    premium.dProbality[iRow, jColumn] = premium.lfAnsProbabilty[iRow, jColumn];
                                }
                                else
                                {
                                    premium.dProbality[iRow, jColumn] = (((dblProbability) * premium.dProbality[iRow - 1, jColumn - 1]) + ((1 - dblProbability) * premium.dProbality[iRow - 1, jColumn]));
                                }
                            }
                        }
                    }
                }
            }

            // Call payoff, so knocked-in paths pay only if they recover to the strike or higher by
            // expiry.
            for (jColumn = lngNo_Of_Steps; jColumn >= 0; jColumn--)
            {
                if (premium.dStockPrice[lngNo_Of_Steps, jColumn] >= dI_strStrike)
                {
                    premium.dCallPrice[lngNo_Of_Steps, jColumn] = premium.dStockPrice[lngNo_Of_Steps, jColumn] - dI_strStrike;
                }
                else
                {
                    premium.dCallPrice[lngNo_Of_Steps, jColumn] = (0.000000);
                }
            }

            for (jColumn = 0; jColumn <= lngNo_Of_Steps; jColumn++)
            {
                premium.dAnswer[lngNo_Of_Steps, jColumn] = (premium.dCallPrice[lngNo_Of_Steps, jColumn] * premium.dProbality[lngNo_Of_Steps, jColumn]);
            }

            for (iRow = 0; iRow <= lngNo_Of_Steps; iRow++)
            {
                sum += premium.dAnswer[lngNo_Of_Steps, iRow];
            }

            // DAIC plus DAOC on the same inputs equals the plain call on this tree.
            dblPremium = (sum * Math.Exp((-1) * (dI_strIR1) / 100 * (dblDeltaT) * lngNo_Of_Steps));
            premium = null;
            return dblPremium;
        }

        //Down American Out Put Binomial
        public double DAOP_Binomial(double dI_strSpot, double dI_strIR1, double dI_strIR2, double dI_strVol, double istrExpiry_Days, double dI_strStrike, double dI_Barrier, double dI_Basis)
        {
            // Down-and-out put, using the same tree setup as DAOC_Binomial.
            double barriers = 0;
            int iExpDays = (int)(istrExpiry_Days);
            barriers = dI_Barrier;
            for (int i = 0; i < dimMax; i++)
            {
                dFixing[i] = 0;
            }
            structPremium premium = new structPremium();
            iStepsPerDay = __setStepsPerDay(iExpDays);
            lngNo_Of_Steps = iStepsPerDay * iExpDays;

            lfHigh = lngNo_Of_Steps;
            lfLow = 0;
            lngNo_Of_Steps = 991; //use the most steps available.

            dblRate = (dI_strIR2 - dI_strIR1) / 100;
            dblTenore = iExpDays / dI_Basis;
            dblVol = dI_strVol / 100;

            dblPrice = dI_strSpot;
            sum = 0;
            dblDeltaT = dblTenore / (lngNo_Of_Steps);
            dblUp = (Math.Exp(dblVol * Math.Sqrt(dblDeltaT)));
            dblDown = ((1 / dblUp));
            dblGrowthRate = (Math.Exp(dblRate * (dblDeltaT)));
            dblProbability = (dblGrowthRate - dblDown) / (dblUp - dblDown);

            for (iRow = 0; iRow <= lngNo_Of_Steps; iRow++)
            {
                for (jColumn = 0; jColumn <= iRow; jColumn++)
                {
                    premium.dStockPrice[iRow, jColumn] = dblPrice * (Math.Pow(dblUp, (jColumn))) * (Math.Pow(dblDown, (iRow - jColumn)));
                }
            }
            // Zeroes any node at or below barriers, cutting off paths that reach the downside
            // level.
            for (iRow = 0; iRow <= lngNo_Of_Steps; iRow++)
            {
                for (jColumn = 0; jColumn <= iRow; jColumn++)
                {
                    if (iRow == 0)
                    {
                        premium.dProbality[iRow, jColumn] = (1);
                    }
                    else
                    {
                        if (jColumn == 0)
                        {
                            premium.dProbality[iRow, jColumn] = ((1 - dblProbability) * premium.dProbality[iRow - 1, jColumn]);
                            if (premium.dStockPrice[iRow, jColumn] <= barriers)
                            {
                                premium.dProbality[iRow, jColumn] = (0.000000);
                            }
                        }
                        else
                        {
                            if (jColumn == iRow)
                            {
                                premium.dProbality[iRow, jColumn] = ((dblProbability) * premium.dProbality[iRow - 1, jColumn - 1]);
                                if (premium.dStockPrice[iRow, jColumn] <= barriers)
                                {
                                    premium.dProbality[iRow, jColumn] = (0.000000);
                                }
                            }
                            else
                            {
                                premium.dProbality[iRow, jColumn] = (((dblProbability) * premium.dProbality[iRow - 1, jColumn - 1]) + ((1 - dblProbability) * premium.dProbality[iRow - 1, jColumn]));
                                if (premium.dStockPrice[iRow, jColumn] <= barriers)
                                {
                                    premium.dProbality[iRow, jColumn] = (0.000000);
                                }
                            }
                        }
                    }
                }
            }

            // Put payoff; with a barrier below the strike, only final nodes between the barrier
            // and the strike pay.
            for (jColumn = lngNo_Of_Steps; jColumn >= 0; jColumn--)
            {
                if (premium.dStockPrice[lngNo_Of_Steps, jColumn] <= dI_strStrike)
                {
                    premium.dCallPrice[lngNo_Of_Steps, jColumn] = dI_strStrike - premium.dStockPrice[lngNo_Of_Steps, jColumn];
                }
                else
                {
                    premium.dCallPrice[lngNo_Of_Steps, jColumn] = (0.000000);
                }
            }

            for (jColumn = 0; jColumn <= lngNo_Of_Steps; jColumn++)
            {
                premium.dAnswer[lngNo_Of_Steps, jColumn] = (premium.dCallPrice[lngNo_Of_Steps, jColumn] * premium.dProbality[lngNo_Of_Steps, jColumn]);
            }

            for (iRow = 0; iRow <= lngNo_Of_Steps; iRow++)
            {
                sum += premium.dAnswer[lngNo_Of_Steps, iRow];
            }

            // Same discount by the first rate.
            dblPremium = (sum * Math.Exp((-1) * (dI_strIR1) / 100 * (dblDeltaT) * lngNo_Of_Steps));
            premium = null;
            return dblPremium;
        }

        //Down American In Put Binomial
        public double DAIP_Binomial(double dI_strSpot, double dI_strIR1, double dI_strIR2, double dI_strVol, double istrExpiry_Days, double dI_strStrike, double dI_Barrier, double dI_Basis)
        {
            // Down-and-in put: the knock-in pass of DAIC_Binomial combined with a put payoff.
            double barriers = 0;
            int iExpDays = (int)(istrExpiry_Days);
            barriers = dI_Barrier;
            for (int i = 0; i < dimMax; i++)
            {
                dFixing[i] = 0;
            }
            structPremium premium = new structPremium();
            iStepsPerDay = __setStepsPerDay(iExpDays);
            lngNo_Of_Steps = iStepsPerDay * iExpDays;

            lfHigh = lngNo_Of_Steps;
            lfLow = 0;
            lngNo_Of_Steps = 991; //use the most steps available.

            dblRate = (dI_strIR2 - dI_strIR1) / 100;
            dblTenore = iExpDays / dI_Basis;
            dblVol = dI_strVol / 100;

            dblPrice = dI_strSpot;
            sum = 0;
            dblDeltaT = dblTenore / (lngNo_Of_Steps);
            dblUp = (Math.Exp(dblVol * Math.Sqrt(dblDeltaT)));
            dblDown = ((1 / dblUp));
            dblGrowthRate = (Math.Exp(dblRate * (dblDeltaT)));
            dblProbability = (dblGrowthRate - dblDown) / (dblUp - dblDown);

            for (iRow = 0; iRow <= lngNo_Of_Steps; iRow++)
            {
                for (jColumn = 0; jColumn <= iRow; jColumn++)
                {
                    premium.dStockPrice[iRow, jColumn] = dblPrice * (Math.Pow(dblUp, (jColumn))) * (Math.Pow(dblDown, (iRow - jColumn)));
                }
            }
            // lfAnsProbabilty is the barrier-free probability, and dProbality is the share of it
            // that has touched or crossed the lower level.
            for (iRow = 0; iRow <= lngNo_Of_Steps; iRow++)
            {
                for (jColumn = 0; jColumn <= iRow; jColumn++)
                {
                    if (iRow == 0)
                    {
                        premium.lfAnsProbabilty[iRow, jColumn] = (1);
                        premium.dProbality[iRow, jColumn] = (0.000000);
                    }
                    else
                    {
                        if (jColumn == 0)
                        {
                            premium.lfAnsProbabilty[iRow, jColumn] = ((1 - dblProbability) * premium.lfAnsProbabilty[iRow - 1, jColumn]);
                            // The inclusive test means a node exactly at the barrier knocks in.
                            if (premium.dStockPrice[iRow, jColumn] <= barriers)
                            {
                                premium.dProbality[iRow, jColumn] = premium.lfAnsProbabilty[iRow, jColumn];
                            }
                            else
                            {
                                premium.dProbality[iRow, jColumn] = ((1 - dblProbability) * premium.dProbality[iRow - 1, jColumn]);
                            }
                        }
                        else
                        {
                            if (jColumn == iRow)
                            {
                                premium.lfAnsProbabilty[iRow, jColumn] = ((dblProbability) * premium.lfAnsProbabilty[iRow - 1, jColumn - 1]);
                                if (premium.dStockPrice[iRow, jColumn] <= barriers)
                                {
                                    premium.dProbality[iRow, jColumn] = premium.lfAnsProbabilty[iRow, jColumn];
                                }
                                else
                                {
                                    premium.dProbality[iRow, jColumn] = ((dblProbability) * premium.dProbality[iRow - 1, jColumn - 1]);
                                }
                            }
                            else
                            {
                                premium.lfAnsProbabilty[iRow, jColumn] = (((dblProbability) * premium.lfAnsProbabilty[iRow - 1, jColumn - 1]) + ((1 - dblProbability) * premium.lfAnsProbabilty[iRow - 1, jColumn]));
                                if (premium.dStockPrice[iRow, jColumn] <= barriers)
                                {
                                    premium.dProbality[iRow, jColumn] = premium.lfAnsProbabilty[iRow, jColumn];
                                }
                                else
                                {
                                    premium.dProbality[iRow, jColumn] = (((dblProbability) * premium.dProbality[iRow - 1, jColumn - 1]) + ((1 - dblProbability) * premium.dProbality[iRow - 1, jColumn]));
                                }
                            }
                        }
                    }
                }
            }

            // Put payoff max(K − S, 0) at expiry, weighted by the down-and-in probability.
            for (jColumn = lngNo_Of_Steps; jColumn >= 0; jColumn--)
            {
                if (premium.dStockPrice[lngNo_Of_Steps, jColumn] <= dI_strStrike)
                {
                    premium.dCallPrice[lngNo_Of_Steps, jColumn] = dI_strStrike - premium.dStockPrice[lngNo_Of_Steps, jColumn];
                }
                else
                {
                    premium.dCallPrice[lngNo_Of_Steps, jColumn] = (0.000000);
                }
            }

            for (jColumn = 0; jColumn <= lngNo_Of_Steps; jColumn++)
            {
                premium.dAnswer[lngNo_Of_Steps, jColumn] = (premium.dCallPrice[lngNo_Of_Steps, jColumn] * premium.dProbality[lngNo_Of_Steps, jColumn]);
            }
            for (iRow = 0; iRow <= lngNo_Of_Steps; iRow++)
            {
                sum += premium.dAnswer[lngNo_Of_Steps, iRow];
            }
            // DAIP plus DAOP on the same inputs equals the plain put on this tree.
            dblPremium = (sum * Math.Exp((-1) * (dI_strIR1) / 100 * (dblDeltaT) * lngNo_Of_Steps));
            premium = null;
            return dblPremium;
        }
        #endregion
        //Knockin Knockout Reset Call

        public double KIKOC_Binomial(double dI_strSpot, double dI_strIR1, double dI_strIR2, double dI_strVol, double istrExpiry_Days, double dI_strStrike, double dI_strUpper_Barrier, double dI_strLower_Barrier, double dI_Basis)
        {
            double final = 0;
            // Runs two full trees, each with its own grids. At every node the up-and-out
            // probability is at least the double knock-out one, since both start at 1 and the
            // double version zeroes more nodes. So the difference values paths that never reached
            // the upper barrier but touched the lower one, and it is not negative apart from
            // rounding. For example, 4.10 minus 3.60 gives 0.50.
            final = UAOC_Binomial(dI_strSpot, dI_strIR1, dI_strIR2, dI_strVol, istrExpiry_Days, dI_strStrike, dI_strUpper_Barrier, dI_Basis) - DKOC_Binomial(dI_strSpot, dI_strIR1, dI_strIR2, dI_strVol, istrExpiry_Days, dI_strStrike, dI_strUpper_Barrier, dI_strLower_Barrier, dI_Basis);
            return final;
        }
        //Reverse Knockin Knockout Reset Call
        public double RKIKOC_Binomial(double dI_strSpot, double dI_strIR1, double dI_strIR2, double dI_strVol, double istrExpiry_Days, double dI_strStrike, double dI_strUpper_Barrier, double dI_strLower_Barrier, double dI_Basis)
        {
            double final = 0;
            // Down-and-out on the lower level minus double knock-out: this keeps paths that never
            // reached the lower barrier but did reach the upper one at some step.
            final = DAOC_Binomial(dI_strSpot, dI_strIR1, dI_strIR2, dI_strVol, istrExpiry_Days, dI_strStrike, dI_strLower_Barrier, dI_Basis) - DKOC_Binomial(dI_strSpot, dI_strIR1, dI_strIR2, dI_strVol, istrExpiry_Days, dI_strStrike, dI_strUpper_Barrier, dI_strLower_Barrier, dI_Basis);
            return final;
        }


        //Knockin Knockout Reset Put
        public double KIKOP_Binomial(double dI_strSpot, double dI_strIR1, double dI_strIR2, double dI_strVol, double istrExpiry_Days, double dI_strStrike, double dI_strUpper_Barrier, double dI_strLower_Barrier, double dI_Basis)
        {
            double final = 0;
            // Down-and-out put on the lower level minus the double knock-out put, which leaves
            // paths that avoided the lower barrier but touched the upper one.
            final = DAOP_Binomial(dI_strSpot, dI_strIR1, dI_strIR2, dI_strVol, istrExpiry_Days, dI_strStrike, dI_strLower_Barrier, dI_Basis) - DKOP_Binomial(dI_strSpot, dI_strIR1, dI_strIR2, dI_strVol, istrExpiry_Days, dI_strStrike, dI_strUpper_Barrier, dI_strLower_Barrier, dI_Basis);
            return final;
        }
        //Reverse Knockin Knockout Reset Put

        public double RKIKOP_Binomial(double dI_strSpot, double dI_strIR1, double dI_strIR2, double dI_strVol, double istrExpiry_Days, double dI_strStrike, double dI_strUpper_Barrier, double dI_strLower_Barrier, double dI_Basis)
        {
            double final = 0;
            // Up-and-out put on the upper level minus the double knock-out put, which leaves paths
            // that stayed below the upper barrier but touched the lower one.
            final = UAOP_Binomial(dI_strSpot, dI_strIR1, dI_strIR2, dI_strVol, istrExpiry_Days, dI_strStrike, dI_strUpper_Barrier, dI_Basis) - DKOP_Binomial(dI_strSpot, dI_strIR1, dI_strIR2, dI_strVol, istrExpiry_Days, dI_strStrike, dI_strUpper_Barrier, dI_strLower_Barrier, dI_Basis);
            return final;
        }
        #endregion

        /// <summary>
        /// Chooses a pricing method by type code after upper-casing it, so "uaoc" and "UAOC" match
        /// the same case. A null code throws NullReferenceException at ToUpper.
        /// </summary>
        public double AmericanBarrier(string Optiontype, double dI_strSpot, double dI_strIR1, double dI_strIR2, double dI_strVol, double istrExpiry_Days, double dI_strStrike, double dI_strUpper_Barrier, double dI_strLower_Barrier, double dI_Basis)
        {
            double result = 0;
            switch (Optiontype.ToUpper())
            {
                // The eight single-barrier codes pass dI_strLower_Barrier as their only level,
                // up-barrier types included, so callers must supply that level in the
                // lower-barrier argument; dI_strUpper_Barrier is ignored for them.
                case "UAOC":
                    result = UAOC_Binomial(dI_strSpot, dI_strIR1, dI_strIR2, dI_strVol, istrExpiry_Days, dI_strStrike, dI_strLower_Barrier, dI_Basis);
                    break;
                case "UAIC":
                    result = UAIC_Binomial(dI_strSpot, dI_strIR1, dI_strIR2, dI_strVol, istrExpiry_Days, dI_strStrike, dI_strLower_Barrier, dI_Basis);
                    break;
                case "DAOC":
                    result = DAOC_Binomial(dI_strSpot, dI_strIR1, dI_strIR2, dI_strVol, istrExpiry_Days, dI_strStrike, dI_strLower_Barrier, dI_Basis);
                    break;
                case "DAIC":
                    result = DAIC_Binomial(dI_strSpot, dI_strIR1, dI_strIR2, dI_strVol, istrExpiry_Days, dI_strStrike, dI_strLower_Barrier, dI_Basis);
                    break;
                case "UAOP":
                    result = UAOP_Binomial(dI_strSpot, dI_strIR1, dI_strIR2, dI_strVol, istrExpiry_Days, dI_strStrike, dI_strLower_Barrier, dI_Basis);
                    break;
                case "UAIP":
                    result = UAIP_Binomial(dI_strSpot, dI_strIR1, dI_strIR2, dI_strVol, istrExpiry_Days, dI_strStrike, dI_strLower_Barrier, dI_Basis);
                    break;
                case "DAOP":
                    result = DAOP_Binomial(dI_strSpot, dI_strIR1, dI_strIR2, dI_strVol, istrExpiry_Days, dI_strStrike, dI_strLower_Barrier, dI_Basis);
                    break;
                case "DAIP":
                    result = DAIP_Binomial(dI_strSpot, dI_strIR1, dI_strIR2, dI_strVol, istrExpiry_Days, dI_strStrike, dI_strLower_Barrier, dI_Basis);
                    break;
                // The four reset codes pass both levels through, and each one prices two trees
                // internally.
                case "KIKOC":
                    result = KIKOC_Binomial(dI_strSpot, dI_strIR1, dI_strIR2, dI_strVol, istrExpiry_Days, dI_strStrike, dI_strUpper_Barrier, dI_strLower_Barrier, dI_Basis);
                    break;
                case "RKIKOC":
                    result = RKIKOC_Binomial(dI_strSpot, dI_strIR1, dI_strIR2, dI_strVol, istrExpiry_Days, dI_strStrike, dI_strUpper_Barrier, dI_strLower_Barrier, dI_Basis);
                    break;
                case "KIKOP":
                    result = KIKOP_Binomial(dI_strSpot, dI_strIR1, dI_strIR2, dI_strVol, istrExpiry_Days, dI_strStrike, dI_strUpper_Barrier, dI_strLower_Barrier, dI_Basis);
                    break;
                case "RKIKOP":
                    result = RKIKOP_Binomial(dI_strSpot, dI_strIR1, dI_strIR2, dI_strVol, istrExpiry_Days, dI_strStrike, dI_strUpper_Barrier, dI_strLower_Barrier, dI_Basis);
                    break;
            }
            // Any unmatched code leaves result at 0, so an unknown type returns a zero premium
            // rather than an error.
            return result;
        }
    }
}
