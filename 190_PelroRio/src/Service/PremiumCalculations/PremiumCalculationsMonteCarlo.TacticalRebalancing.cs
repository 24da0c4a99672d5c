/*
 * Turns a portfolio snapshot into per-security amounts returned as one delimited string.
 * tacticalRebalancing looks up each security's asset type and splits the parallel input arrays
 * into EQ, FI and remaining buckets. It then measures each bucket's weighted contribution against
 * a target allocation. For the EQ bucket and the remaining bucket it scores each security with 0/1
 * trend flags and 0/-1 price flags, built from stored price history through getEMA,
 * getReturnsforGeometric and standardDeviation, and scales current values by a beta chosen from
 * the client risk rating. Each helper creates its own DatabaseFunctions, so each call queries
 * storage again, and recommendationHelperFunction separately splits amounts into per-stock buy,
 * sell and neutral portions.
 */
namespace PelroRio.Service.PremiumCalculations
{
    using PelroRio.Service.PremiumCalculations.Service;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;

    public partial class PremiumCalculationsMonteCarlo : IPremiumCalculationsMonteCarlo
    {
       

        #region Available operations
        /// <summary>
        /// weights, previousValues, currentValues and securities are read as parallel arrays
        /// indexed by the same position, and targetAllocation needs at least three entries read as
        /// equity, debt and other shares. The returned string lists every security as "name,value"
        /// pairs joined by ";", with equities first, then debt, then the rest, each group in input
        /// order.
        /// </summary>
        public string tacticalRebalancing(double[] weights,
                                            double[] previousValues,
                                            double[] currentValues,
                                            string[] securities,
                                            string clientRiskRating,
                                            string indexCheck,
                                            double[] targetAllocation)
        {
            double clientRiskRatingAfterConversion = System.Convert.ToDouble(clientRiskRating);
            // This instance serves the type lookups, the market index reads and the rate reads;
            // getEMA and getReturnsforGeometric open their own instances.
            DatabaseFunctions dbTactical = new DatabaseFunctions();
            DataTable typeData = new DataTable();
            List<String> securityNames = new List<string>();
            String TypeAsset = "";
            String[] TypeAssets = new String[securities.Length];

            for(int rowincount = 0; rowincount < securities.Length; rowincount++)
            {
                // Only the first returned row's TypeAsset column is used, so a security with no
                // row makes the indexer throw; a DBNull value converts to an empty string and
                // lands in the remaining bucket.
                TypeAsset = System.Convert.ToString(dbTactical.retrieveSecuritiesNamesfromDB(securities[rowincount]).Rows[0]["TypeAsset"]);
                TypeAssets[rowincount] = TypeAsset;
            }

            //########################################
            //get weight % for different shares asset 
            //########################################
            List<double> equityShareCurrentValue = new List<double>();
            // Name, value and weight lists per bucket are filled together, so index k in one list
            // of a bucket refers to the same security in the other two.
            List<double> debtShareCurrentValue = new List<double>();
            List<double> otherShareCurrentValue = new List<double>();
            List<string> equityShareName = new List<string>();
            List<string> debtShareName = new List<string>();
            List<string> otherShareName = new List<string>();
            List<double> equityShareWeight = new List<double>();
            List<double> debtShareWeight = new List<double>();
            List<double> otherShareWeight = new List<double>();

            for (int i = 0; i < TypeAssets.Length; i++)
            {
                // Matching is exact and case sensitive: only "EQ" and "FI" are recognised, and
                // every other code, including an empty one, goes to the remaining bucket.
                if (TypeAssets[i] == "EQ")
                {
                    equityShareName.Add(securities[i]);
                    equityShareCurrentValue.Add(currentValues[i]);
                    equityShareWeight.Add(weights[i]);
                }
                else if (TypeAssets[i] == "FI")
                {
                    debtShareName.Add(securities[i]);
                    debtShareCurrentValue.Add(currentValues[i]);
                    debtShareWeight.Add(weights[i]);
                }
                else
                {
                    otherShareName.Add(securities[i]);
                    otherShareCurrentValue.Add(currentValues[i]);
                    otherShareWeight.Add(weights[i]);
                }
            }

            double equityshareCurrentValueSum = (double)equityShareCurrentValue.Sum();
            double debtshareCurrentValueSum = (double)debtShareCurrentValue.Sum();
            double othershareCurrentValueSum = (double)otherShareCurrentValue.Sum();
            // The current total is an unweighted sum of currentValues, while the previous total
            // below is weighted, so the two use different bases.
            double portfolioCurrentValue = (double)currentValues.Sum();
            double portfolioPreviousValue = 0;

            // The bound is weights.Length, so previousValues must be at least that long. Example:
            // previous values 100 and 200 with weights 2 and 3 give 2*100 + 3*200 = 800.
            for (int i = 0; i < weights.Length; i++)
            {
                portfolioPreviousValue = portfolioPreviousValue + (previousValues[i] * weights[i]);
            }

            double[] equityShareContributedValue = new double[equityShareCurrentValue.Count];
            double[] debtShareContributedValue = new double[debtShareCurrentValue.Count];
            double[] otherShareContributedValue = new double[otherShareCurrentValue.Count];

            for (int i = 0; i < equityShareCurrentValue.Count; i++)
            {
                // Contribution is the weighted current value as a share of the previous portfolio
                // total. Example: value 110, weight 2, previous total 1000 gives 0.22; a previous
                // total of 0 turns every contribution into an infinity or NaN.
                equityShareContributedValue[i] = (equityShareCurrentValue[i] * equityShareWeight[i]) / portfolioPreviousValue;
            }

            for (int i = 0; i < debtShareCurrentValue.Count; i++)
            {
                debtShareContributedValue[i] = (debtShareCurrentValue[i] * debtShareWeight[i]) / portfolioPreviousValue;
            }

            for (int i = 0; i < otherShareCurrentValue.Count; i++)
            {
                otherShareContributedValue[i] = (otherShareCurrentValue[i] * otherShareWeight[i]) / portfolioPreviousValue;
            }

            double EquityShareContributedValueSum = equityShareContributedValue.Sum();
            double DebtShareContributedValueSum = debtShareContributedValue.Sum();
            double OtherShareContributedValueSum = otherShareContributedValue.Sum();

            // A positive gap means the bucket sits below its target. Example: target 0.6 against a
            // contribution of 0.5 gives 0.1; with a current portfolio value of 2000 the equity
            // effect below is 200.
            double eqIndiff = targetAllocation[0] - EquityShareContributedValueSum;
            double debtIndiff = targetAllocation[1] - DebtShareContributedValueSum;
            double otherIndiff = targetAllocation[2] - OtherShareContributedValueSum;

            // Only effectEquity is read later, as the switch for the equity split block.
            double effectEquity = eqIndiff * portfolioCurrentValue;
            double effectDebt = debtIndiff * portfolioCurrentValue;
            double effectOther = otherIndiff * portfolioCurrentValue;

            //########################################
            //Signal Generation for Tactical ReBalancing
            //########################################

            //Number of techniques in each category
            int numberOftechniquesTrend = 3;
            // These counts set how many rows each indicator matrix has and are also the divisors
            // in the averaging, so every slot from 0 to count-1 must be filled before the
            // resolving loops run.
            int numberOftechniquesPrice = 3;


            // Each matrix is jagged: one row per technique, one column per security of the bucket
            // in bucket order.
            double[][] TrendIndicatorValues = new double[numberOftechniquesTrend][];
            double[][] PriceIndicatorValues = new double[numberOftechniquesPrice][];

            //########################################
            //Three Trend Indicators for EQ class
            //##########################

            //connect db for EqList names
            double[] TrendIndicator1BuyEqSellCommon = new double[equityShareName.Count];
            // These two working arrays are overwritten by each technique in turn; every stage is
            // snapshotted with ToArray into its matrix slot so later stages do not alter it.
            double[] TrendIndicator1SellEqBuyCommon = new double[equityShareName.Count];
            List<List<double>> fastEMAS = new List<List<double>>();
            List<List<double>> slowEMAS = new List<List<double>>();
            List<List<double>> fastEMASFI = new List<List<double>>();
            List<List<double>> slowEMASFI = new List<List<double>>();
            // fastEMAS receives the 26-period series and slowEMAS the 12-period series for each
            // equity, in equity order.
            for (int k = 0; k < equityShareName.Count; k++)
            {
                fastEMAS.Add(getEMA(26, equityShareName[k]));
                slowEMAS.Add(getEMA(12, equityShareName[k]));
            }
            // The series labelled FI here and in every later FI step are built from the remaining
            // bucket (otherShareName), not from the FI-typed securities.
            for (int f = 0; f < otherShareName.Count; f++)
            {
                fastEMASFI.Add(getEMA(26, otherShareName[f]));
                slowEMASFI.Add(getEMA(12, otherShareName[f]));
            }
            // These arrays end up holding the per-security percentage gap series computed below,
            // not EMA values.
            double[][] fastEMASarray = new double[fastEMAS.Count][];
            double[][] fastEMASFIarray = new double[fastEMASFI.Count][];

            // Series lengths are taken from the first security of each class, or 0 when the class
            // is empty, so every security needs the same row count.
            double[] MACDLine = new double[fastEMAS.Count > 0 ? fastEMAS[0].Count : 0];
            double[] MACDLineFI = new double[fastEMASFI.Count > 0 ? fastEMASFI[0].Count : 0];

            int fastCounterStart = fastEMAS.Count > 0 ? fastEMAS[0].Count : 0;
            int slowCounterStart = slowEMAS.Count > 0 ? slowEMAS[0].Count : 0;
            // getEMA returns rows - period + 1 values, so the 12-period list is longer; the
            // difference aligns the ends. Example: 100 rows give 89 and 75 entries, an offset of
            // 14, so fast index 0 pairs with slow index 14 and fast index 74 with slow index 88,
            // both the last row.
            int commonCounterStart = slowCounterStart - fastCounterStart;

            int fastCounterStartFI = fastEMASFI.Count > 0 ? fastEMASFI[0].Count : 0;
            int slowCounterStartFI = slowEMASFI.Count > 0 ? slowEMASFI[0].Count : 0;
            int commonCounterStartFI = slowCounterStartFI - fastCounterStartFI;

            for (int k = 0; k < fastEMAS.Count; k++)
            {
                double[] MACDLinePerSecurity = new double[fastEMAS[0].Count];
                for (int m = 0; m < fastEMAS[0].Count; m++)
                {
                    // Gap between the slowEMAS value and the fastEMAS value at the same row,
                    // relative to the fastEMAS value, in percent. Example: 105 against 100 gives
                    // 5; a fastEMAS value of 0 yields an infinity.
                    MACDLinePerSecurity[m] = ((slowEMAS[k][commonCounterStart] - fastEMAS[k][m]) / fastEMAS[k][m]) * 100;
                    commonCounterStart++;
                }

                // The loop bound and offset use the first security's lengths, so the index into
                // slowEMAS[k] stays in range only while every equity's series has the same length.
                fastEMASarray[k] = MACDLinePerSecurity;

                //Reset the counter for next iteration
                commonCounterStart = slowCounterStart - fastCounterStart;
            }

            for (int k = 0; k < fastEMASFI.Count; k++)
            {
                double[] MACDLinePerSecurityFI = new double[fastEMASFI[0].Count];
                for (int m = 0; m < fastEMASFI[0].Count; m++)
                {
                    MACDLinePerSecurityFI[m] = ((slowEMASFI[k][commonCounterStartFI] - fastEMASFI[k][m]) / fastEMASFI[k][m]) * 100;
                    commonCounterStartFI++;
                }

                fastEMASFIarray[k] = MACDLinePerSecurityFI;

                //Reset the counter for next iteration
                commonCounterStartFI = slowCounterStartFI - fastCounterStartFI;
            }

            double[] MAEquityShare = new double[equityShareName.Count];
            double[] MAEquityShareFom2y = new double[equityShareName.Count];

            // Standard deviation and mean of each equity MACD series form the band used by the EQ
            // trend test.
            for (int i = 0; i < equityShareName.Count; i++)
            {
                MAEquityShare[i] = standardDeviation(fastEMASarray[i].ToList());
                MAEquityShareFom2y[i] = fastEMASarray[i].Average();
            }

            // Same spread band, standard deviation and mean, for the remaining bucket's gap
            // series.
            double[] MAStdEquityShare = new double[otherShareName.Count];
            double[] MAAvgEquityShare = new double[otherShareName.Count];

            for (int i = 0; i < otherShareName.Count; i++)
            {
                MAStdEquityShare[i] = standardDeviation(fastEMASFIarray[i].ToList());
                MAAvgEquityShare[i] = fastEMASFIarray[i].Average();
            }

            //Prepare a YES/NO messages
            for (int i = 0; i < equityShareName.Count; i++)
            {
                // Buy flag when the latest gap is above mean plus one standard deviation. Example:
                // mean 2 and deviation 1.5 give a bar of 3.5, so a latest value of 4 sets 1.
                if (fastEMASarray[i][fastEMASarray[i].Length - 1] > MAEquityShare[i] + MAEquityShareFom2y[i])
                {
                    TrendIndicator1BuyEqSellCommon[i] = 1;
                }
                else
                {
                    TrendIndicator1BuyEqSellCommon[i] = 0;
                }

                // Sell flag when the latest gap is below mean minus one standard deviation; with
                // mean 2 and deviation 1.5 the bar is 0.5.
                if (fastEMASarray[i][fastEMASarray[i].Length - 1] < MAEquityShareFom2y[i] - MAEquityShare[i])
                {
                    TrendIndicator1SellEqBuyCommon[i] = -1;
                }
                else
                {
                    TrendIndicator1SellEqBuyCommon[i] = 0;
                }
            }

            //Storage 
            TrendIndicatorValues[0] = TrendIndicator1BuyEqSellCommon.ToArray();
            // The same gap test fills slot 0 of both matrices: its upper-band result goes to trend
            // and its lower-band result goes to price.
            PriceIndicatorValues[0] = TrendIndicator1SellEqBuyCommon.ToArray();


            //Three Trend Indicators for FI class
            //##########################

            double[][] TrendIndicatorValuesFI = new double[numberOftechniquesTrend][];
            // Separate matrices for the remaining bucket, with the same slot meanings as the
            // equity ones.
            double[][] PriceIndicatorValuesFI = new double[numberOftechniquesPrice][];

            double[] TrendIndicator1BuyEqSellCommonFI = new double[otherShareName.Count];
            double[] TrendIndicator1SellEqBuyCommonFI = new double[otherShareName.Count];

            //Prepare a YES/NO messages
            for (int i = 0; i < otherShareName.Count; i++)
            {
                // Same band test as the equity one, using the remaining bucket's mean and
                // deviation.
                if (fastEMASFIarray[i][fastEMASFIarray[i].Length - 1] > MAAvgEquityShare[i] + MAStdEquityShare[i])
                {
                    TrendIndicator1BuyEqSellCommonFI[i] = 1;
                }
                else
                {
                    TrendIndicator1BuyEqSellCommonFI[i] = 0;
                }

                if (fastEMASFIarray[i][fastEMASFIarray[i].Length - 1] < MAAvgEquityShare[i] - MAStdEquityShare[i])
                {
                    TrendIndicator1SellEqBuyCommonFI[i] = -1;
                }
                else
                {
                    TrendIndicator1SellEqBuyCommonFI[i] = 0;
                }
            }

            TrendIndicatorValuesFI[0] = TrendIndicator1BuyEqSellCommonFI.ToArray();
            PriceIndicatorValuesFI[0] = TrendIndicator1SellEqBuyCommonFI.ToArray();


            //########################################
            //Three Price Indicators for EQ class
            //##########################

            List<List<double>> NdaysReturnsEQ = new List<List<double>>();
            List<List<double>> NdaysReturnsFI = new List<List<double>>();

            for (int k = 0; k < equityShareName.Count; k++)
            {
                // Each entry holds the first 90 IM_Fixing_Current values of the security as
                // stored, so every security needs at least 90 rows.
                NdaysReturnsEQ.Add(getReturnsforGeometric(equityShareName[k], 90));
            }

            for (int h = 0; h < otherShareName.Count; h++)
            {
                NdaysReturnsFI.Add(getReturnsforGeometric(otherShareName[h], 90));
            }

            double equityIndexNdaysReturnsStd = 0;
            double equityIndexNdaysReturns = 0;

            List<double> NdaysReturnsIndex = new List<double>();

            NdaysReturnsIndex = getReturnsforGeometric(indexCheck, 90);

            //3 cluster approach
            double[][] clusterMeanReturnsEQ = new double[NdaysReturnsEQ.Count][];
            // Holds one return per 30-row block: 90 rows give 3 blocks. The helper is shared
            // across securities, and its counter is reset for each one.
            double[] clusterReturnsEQHelper = new double[NdaysReturnsEQ.Count > 0 ? NdaysReturnsEQ[0].Count / 30 : 0];
            double currentdayValue = 0;
            double previousdayValue = 0;
            double lastcomputedday = 0;
            int count = 0;

            for (int k = 0; k < NdaysReturnsEQ.Count; k++)
            {
                lastcomputedday = 0;
                count = 0;
                // Blocks start at multiples of 30 and span 30 values, so a length that is a
                // multiple of 30 fills the helper exactly. Example: 90 values give blocks 0-29,
                // 30-59 and 60-89; at i = 90 the guard stops because lastcomputedday is 90.
                for (int i = 0; i <= NdaysReturnsEQ[k].Count; i++)
                {
                    if (i % 30 == 0)
                    {
                        if (lastcomputedday < NdaysReturnsEQ[k].Count)
                        {
                            // Block return is (last - first) / first within the block. Example:
                            // 100 then 110 gives 0.1; a first value of 0 yields an infinity or
                            // NaN.
                            currentdayValue = NdaysReturnsEQ[k][i + 29];
                            previousdayValue = NdaysReturnsEQ[k][i];
                            clusterReturnsEQHelper[count] = (currentdayValue - previousdayValue) / previousdayValue;
                            count = count + 1;
                            lastcomputedday = i + 30;
                        }
                    }
                }

                // ToArray copies the shared helper, so the next security's overwrite does not
                // change rows already stored.
                clusterMeanReturnsEQ[k] = clusterReturnsEQHelper.ToArray();
            }

            //3 cluster approach
            double[][] clusterMeanReturnsFI = new double[NdaysReturnsFI.Count][];
            // Same three-block split for the remaining bucket; the helper size comes from the
            // first security's series length.
            double[] clusterReturnsFIHelper = new double[NdaysReturnsFI.Count > 0 ? NdaysReturnsFI[0].Count / 30 : 0];
            currentdayValue = 0;
            previousdayValue = 0;
            lastcomputedday = 0;
            int count2 = 0;

            for (int k = 0; k < NdaysReturnsFI.Count; k++)
            {
                lastcomputedday = 0;
                count2 = 0;
                for (int i = 0; i <= NdaysReturnsFI[k].Count; i++)
                {
                    if (i % 30 == 0)
                    {
                        if (lastcomputedday < NdaysReturnsFI[k].Count)
                        {
                            currentdayValue = NdaysReturnsFI[k][i + 29];
                            previousdayValue = NdaysReturnsFI[k][i];
                            clusterReturnsFIHelper[count2] = (currentdayValue - previousdayValue) / previousdayValue;
                            count2 = count2 + 1;
                            lastcomputedday = i + 30;
                        }
                    }
                }

                clusterMeanReturnsFI[k] = clusterReturnsFIHelper.ToArray();
            }

            List<float> cummulativeAverageGrowthEQ = new List<float>();
            double cummulativeMultiplierEQ = 1;

            for (int i = 0; i < clusterMeanReturnsEQ.Length; i++)
            {
                cummulativeMultiplierEQ = 1;
                for (int j = 0; j < clusterMeanReturnsEQ[i].Length; j++)
                {
                    cummulativeMultiplierEQ = cummulativeMultiplierEQ * (1 + clusterMeanReturnsEQ[i][j]);
                }
                // Geometric mean growth per block, in percent. Example: block returns of 0.1 and
                // -0.1 give a product of 0.99, and sqrt(0.99) - 1 is about -0.5%. The multiplier
                // is reset for each security.
                float cummalativeAverageGrowthHelperEQ = (float)(Math.Pow(cummulativeMultiplierEQ, ((float)1 / clusterMeanReturnsEQ[0].Length))) - 1;

                // Scaling to percent makes the -15 threshold below a percentage per 30-value
                // block.
                cummalativeAverageGrowthHelperEQ = cummalativeAverageGrowthHelperEQ * 100;

                cummulativeAverageGrowthEQ.Add(cummalativeAverageGrowthHelperEQ);
            }

            for (int i = 0; i < cummulativeAverageGrowthEQ.Count; i++)
            {
                // Buy flag on steep decline. Example: three block returns of -0.2 multiply to
                // 0.512, its cube root is 0.8, so growth is -20 percent and the flag is 1.
                if (cummulativeAverageGrowthEQ[i] < -15)
                {
                    TrendIndicator1BuyEqSellCommon[i] = 1;
                }
                else
                {
                    TrendIndicator1BuyEqSellCommon[i] = 0;
                }
            }

            //Storage
            TrendIndicatorValues[1] = TrendIndicator1BuyEqSellCommon.ToArray();

            List<float> cummulativeAverageGrowthFI = new List<float>();
            double cummulativeMultiplierFI = 1;

            for (int i = 0; i < clusterMeanReturnsFI.Length; i++)
            {
                cummulativeMultiplierFI = 1;
                for (int j = 0; j < clusterMeanReturnsFI[i].Length; j++)
                {
                    cummulativeMultiplierFI = cummulativeMultiplierFI * (1 + clusterMeanReturnsFI[i][j]);
                }
                float cummalativeAverageGrowthHelpFI = (float)(Math.Pow(cummulativeMultiplierFI, ((float)1 / clusterMeanReturnsFI[0].Length))) - 1;

                cummalativeAverageGrowthHelpFI = cummalativeAverageGrowthHelpFI * 100;

                cummulativeAverageGrowthFI.Add(cummalativeAverageGrowthHelpFI);
            }

            for (int i = 0; i < cummulativeAverageGrowthFI.Count; i++)
            {
                if (cummulativeAverageGrowthFI[i] < -15)
                {
                    TrendIndicator1BuyEqSellCommonFI[i] = 1;
                }
                else
                {
                    TrendIndicator1BuyEqSellCommonFI[i] = 0;
                }
            }

            //Storage 
            TrendIndicatorValuesFI[1] = TrendIndicator1BuyEqSellCommonFI.ToArray();


            //########################################
            //Two Price Indicators for EQ class
            //##########################
            DataTable MarketIndexReturns = new DataTable();
            // The index table is fetched once per equity, giving one identical list per equity so
            // stdDEQ stays index-aligned with NdaysSTDEQ.
            List<List<double>> MTEq = new List<List<double>>();

            //Get the index column
            //Always retrieve the data as per the columns to provide the required scalability
            for (int k = 0; k < equityShareName.Count; k++)
            {
                // Index levels are read from the IM_Fixing_Current column in the order the table
                // returns them.
                MarketIndexReturns = dbTactical.getmarketIndexReturns(indexCheck);
                double IndexcurrenetdayValue = 0;
                List<double> indexListreturns = new List<double>();
                for (int i = 0; i < MarketIndexReturns.Rows.Count; i++)
                {
                    IndexcurrenetdayValue = System.Convert.ToDouble(MarketIndexReturns.Rows[i]["IM_Fixing_Current"]);
                    indexListreturns.Add(IndexcurrenetdayValue);
                }
                MTEq.Add(indexListreturns);
            }

            List<List<double>> dailyreturnsIndex = new List<List<double>>();

            for (int j = 0; j < MTEq.Count; j++)
            {
                List<double> dailyreturnsIndexHelper = new List<double>();
                // Starting at 1 pairs each row with the one before it, so n levels give n-1 simple
                // returns.
                for (int i = 1; i < MTEq[j].Count; i++)
                {
                    currentdayValue = MTEq[j][i];
                    previousdayValue = MTEq[j][i - 1];

                    dailyreturnsIndexHelper.Add((currentdayValue - previousdayValue) / previousdayValue);
                }
                dailyreturnsIndex.Add(dailyreturnsIndexHelper);
            }
            //Get the standard deviation index
            //compute the standard deviation
            List<double> stdDEQ = new List<double>();

            for (int i = 0; i < dailyreturnsIndex.Count; i++)
            {
                // Sample standard deviation of the index daily returns, one value per equity, all
                // equal by construction.
                stdDEQ.Add(standardDeviation(dailyreturnsIndex[i]));
            }

            List<List<double>> NdaysReturnsEQ360 = new List<List<double>>();

            for (int k = 0; k < equityShareName.Count; k++)
            {
                // 360 stored values per equity; each security needs at least that many rows.
                NdaysReturnsEQ360.Add(getReturnsforGeometric(equityShareName[k], 360));
            }

            //Typically the more days the more the periods of 30 day intervals. Those will be the arrays in the list

            List<List<double>> NdaysReturnsFI360 = new List<List<double>>();

            for (int h = 0; h < otherShareName.Count; h++)
            {
                NdaysReturnsFI360.Add(getReturnsforGeometric(otherShareName[h], 360));
            }

            List<double> NdaysSTDEQ = new List<double>();

            for (int k = 0; k < NdaysReturnsEQ360.Count; k++)
            {
                // This deviation is taken over the 360 fixing levels themselves, not over returns,
                // and is compared with the index daily-return deviation below.
                NdaysSTDEQ.Add(standardDeviation(NdaysReturnsEQ360[k]));
            }

            List<double> NdaysSTDFI = new List<double>();

            for (int k = 0; k < NdaysReturnsFI360.Count; k++)
            {
                NdaysSTDFI.Add(standardDeviation(NdaysReturnsFI360[k]));
            }

            for (int i = 0; i < NdaysSTDEQ.Count; i++)
            {
                // Flag 1 when the level spread exceeds 2.5 times the index return spread. Example:
                // an index deviation of 0.01 sets the bar at 0.025.
                if (NdaysSTDEQ[i] > 2.5 * stdDEQ[i])
                {
                    TrendIndicator1BuyEqSellCommon[i] = 1;
                }
                else
                {
                    TrendIndicator1BuyEqSellCommon[i] = 0;
                }
            }

            //Storage
            TrendIndicatorValues[2] = TrendIndicator1BuyEqSellCommon.ToArray();

            //Two Price Indicators for FI class
            //##########################

            DataTable MarketIndexReturnsFI = dbTactical.getmarketIndexReturns(indexCheck);
            // For the remaining bucket the index is fetched once and one deviation serves every
            // security.
            List<double> dailyreturnsIndexFI = new List<double>();
            for (int i = 1; i < MarketIndexReturnsFI.Rows.Count; i++)
            {
                double indexCurrentFI = System.Convert.ToDouble(MarketIndexReturnsFI.Rows[i]["IM_Fixing_Current"]);
                double indexPreviousFI = System.Convert.ToDouble(MarketIndexReturnsFI.Rows[i - 1]["IM_Fixing_Current"]);
                dailyreturnsIndexFI.Add((indexCurrentFI - indexPreviousFI) / indexPreviousFI);
            }
            double stdDFI = standardDeviation(dailyreturnsIndexFI);

            for (int i = 0; i < NdaysSTDFI.Count; i++)
            {
                // The FI test reads the index daily-return standard deviation computed above.
                if (NdaysSTDFI[i] > 2.5 * stdDFI)
                {
                    TrendIndicator1BuyEqSellCommonFI[i] = 1;
                }
                else
                {
                    TrendIndicator1BuyEqSellCommonFI[i] = 0;
                }
            }

            //Storage
            TrendIndicatorValuesFI[2] = TrendIndicator1BuyEqSellCommonFI.ToArray();

            //########################################
            //Two Price Indicators for EQ class
            //##########################
            List<List<double>> NdaysReturnsEQ360_2 = new List<List<double>>();

            for (int k = 0; k < equityShareName.Count; k++)
            {
                // A fresh 360-value fetch per equity feeds the monthly block test; it does not
                // reuse the lists from above.
                NdaysReturnsEQ360_2.Add(getReturnsforGeometric(equityShareName[k], 360));
            }

            //Typically the more days the more the periods of 30 day intervals. Those will be the arrays in the list

            List<List<double>> NdaysReturnsFI360_2 = new List<List<double>>();

            for (int h = 0; h < otherShareName.Count; h++)
            {
                NdaysReturnsFI360_2.Add(getReturnsforGeometric(otherShareName[h], 360));
            }


            //Monthly cluster
            double[][] clusterMeanReturnsEQ360 = new double[NdaysReturnsEQ360_2.Count][];
            // With 360 values the helper holds 360 / 30 = 12 block returns per security.
            double[] clusterReturnsEQHelper360 = new double[NdaysReturnsEQ360_2.Count > 0 ? NdaysReturnsEQ360_2[0].Count / 30 : 0];
            currentdayValue = 0;
            previousdayValue = 0;
            lastcomputedday = 0;
            int count3 = 0;

            for (int k = 0; k < NdaysReturnsEQ360_2.Count; k++)
            {
                lastcomputedday = 0;
                count3 = 0;
                // Same block loop as the 90-value case: blocks 0-29 through 330-359, with the
                // guard stopping at i = 360.
                for (int i = 0; i <= NdaysReturnsEQ360_2[k].Count; i++)
                {
                    if (i % 30 == 0)
                    {
                        if (lastcomputedday < NdaysReturnsEQ360_2[k].Count)
                        {
                            currentdayValue = NdaysReturnsEQ360_2[k][i + 29];
                            previousdayValue = NdaysReturnsEQ360_2[k][i];
                            clusterReturnsEQHelper360[count3] = (currentdayValue - previousdayValue) / previousdayValue;
                            count3 = count3 + 1;
                            lastcomputedday = i + 30;
                        }
                    }
                }

                clusterMeanReturnsEQ360[k] = clusterReturnsEQHelper360.ToArray();
            }

            //Monthly cluster
            double[][] clusterMeanReturnsFI360 = new double[NdaysReturnsFI360_2.Count][];
            double[] clusterReturnsFIHelper360 = new double[NdaysReturnsFI360_2.Count > 0 ? NdaysReturnsFI360_2[0].Count / 30 : 0];
            currentdayValue = 0;
            previousdayValue = 0;
            lastcomputedday = 0;
            int count4 = 0;


            for (int k = 0; k < NdaysReturnsFI360_2.Count; k++)
            {
                lastcomputedday = 0;
                count4 = 0;
                for (int i = 0; i <= NdaysReturnsFI360_2[k].Count; i++)
                {
                    if (i % 30 == 0)
                    {
                        if (lastcomputedday < NdaysReturnsFI360_2[k].Count)
                        {
                            currentdayValue = NdaysReturnsFI360_2[k][i + 29];
                            previousdayValue = NdaysReturnsFI360_2[k][i];
                            clusterReturnsFIHelper360[count4] = (currentdayValue - previousdayValue) / previousdayValue;
                            count4 = count4 + 1;
                            lastcomputedday = i + 30;
                        }
                    }
                }

                clusterMeanReturnsFI360[k] = clusterReturnsFIHelper360.ToArray();
            }

            // Reused counter, so it is reset at the start of each security.
            int negativePeriodsnum = 0;
            double[] negativePeriodsEQ = new double[equityShareName.Count];

            for (int i = 0; i < clusterMeanReturnsEQ360.Length; i++)
            {
                negativePeriodsnum = 0;
                for (int j = 0; j < clusterMeanReturnsEQ360[i].Length; j++)
                {
                    // Counts blocks with a positive return, despite the variable name. The counter
                    // is reset for each security.
                    if (clusterMeanReturnsEQ360[i][j] > 0)
                    {
                        negativePeriodsnum = negativePeriodsnum + 1;
                    }
                }
                negativePeriodsEQ[i] = negativePeriodsnum;
            }

            for (int i = 0; i < negativePeriodsEQ.Length; i++)
            {
                // Sell flag when at least 11 of the 12 blocks rose. Example: 11 positive blocks
                // and 1 negative block give -1, while 10 positive blocks give 0.
                if (negativePeriodsEQ[i] >= 11)
                {
                    TrendIndicator1SellEqBuyCommon[i] = -1;
                }
                else
                {
                    TrendIndicator1SellEqBuyCommon[i] = 0;
                }
            }

            //Storage
            PriceIndicatorValues[1] = TrendIndicator1SellEqBuyCommon.ToArray();

            //Two Price Indicators for FI class
            //##########################

            int negativePeriodsnumFI = 0;
            double[] negativePeriodsFI = new double[otherShareName.Count];

            for (int i = 0; i < clusterMeanReturnsFI360.Length; i++)
            {
                negativePeriodsnumFI = 0;
                for (int j = 0; j < clusterMeanReturnsFI360[i].Length; j++)
                {
                    if (clusterMeanReturnsFI360[i][j] > 0)
                    {
                        negativePeriodsnumFI = negativePeriodsnumFI + 1;
                    }
                }
                negativePeriodsFI[i] = negativePeriodsnumFI;
            }

            for (int i = 0; i < negativePeriodsFI.Length; i++)
            {
                if (negativePeriodsFI[i] >= 11)
                {
                    TrendIndicator1SellEqBuyCommonFI[i] = -1;
                }
                else
                {
                    TrendIndicator1SellEqBuyCommonFI[i] = 0;
                }
            }

            //Storage
            PriceIndicatorValuesFI[1] = TrendIndicator1SellEqBuyCommonFI.ToArray();

            //########################################
            //Three Trend Indicators for EQ class
            //##########################

            double infLowerBound = System.Convert.ToDouble(dbTactical.retrieveBondIR("US90DLIBOR"));
            double infUpperBound = System.Convert.ToDouble(dbTactical.retrieveBondIR("US10YBOND"));
            for (int i = 0; i < equityShareName.Count; i++)
            {
                // The condition is lower + 0.25 > upper and does not depend on i, so every equity
                // gets the same flag. Example: 4.0 and 4.1 give 4.25 > 4.1, so all are -1.
                if ((infLowerBound - (-0.25)) > infUpperBound)
                {
                    TrendIndicator1SellEqBuyCommon[i] = -1;
                }
                else
                {
                    TrendIndicator1SellEqBuyCommon[i] = 0;
                }
            }

            //Storage
            PriceIndicatorValues[2] = TrendIndicator1SellEqBuyCommon;
            // No rate-based flag is defined for the FI class, so its third slot stays neutral.
            PriceIndicatorValuesFI[2] = new double[otherShareName.Count];

            //########################################
            //Resolving Functions
            //########################################

            double[] TrendINDValuesEQ = new double[TrendIndicatorValues[0].Length];
            double[] TrendINDValuesFI = new double[otherShareName.Count];

            double[] PriceINDValuesEQ = new double[PriceIndicatorValues[0].Length];
            double[] PriceINDValuesFI = new double[otherShareName.Count];

            double sumHelp1 = 0;
            double sumHelp2 = 0;

            // Trend slots hold 0 or 1, so each average is 0, 1/3, 2/3 or 1. Example: flags 1, 0, 1
            // give 0.667.
            for (int j = 0; j < equityShareName.Count; j++)
            {
                for (int i = 0; i < numberOftechniquesTrend; i++)
                {
                    sumHelp1 = sumHelp1 + TrendIndicatorValues[i][j];
                }
                sumHelp2 = sumHelp1 / numberOftechniquesTrend;
                TrendINDValuesEQ[j] = sumHelp2;
                // The running sum is cleared after each security so scores do not carry over.
                sumHelp1 = 0;
            }

            // Same averaging for the remaining bucket's three trend slots.
            double sumHelp3 = 0;
            double sumHelp4 = 0;

            for (int j = 0; j < otherShareName.Count; j++)
            {
                for (int i = 0; i < numberOftechniquesTrend; i++)
                {
                    sumHelp3 = sumHelp3 + TrendIndicatorValuesFI[i][j];
                }
                sumHelp4 = sumHelp3 / numberOftechniquesTrend;
                TrendINDValuesFI[j] = sumHelp4;
                sumHelp3 = 0;
            }

            double sumHelp5 = 0;
            double sumHelp6 = 0;

            // Price slots hold 0 or -1, so each average is 0, -1/3, -2/3 or -1.
            for (int j = 0; j < equityShareName.Count; j++)
            {
                for (int i = 0; i < numberOftechniquesPrice; i++)
                {
                    sumHelp5 = sumHelp5 + PriceIndicatorValues[i][j];
                }
                sumHelp6 = sumHelp5 / numberOftechniquesPrice;
                PriceINDValuesEQ[j] = sumHelp6;
                sumHelp5 = 0;
            }
            

            double sumHelp7 = 0;
            double sumHelp8 = 0;

            for (int j = 0; j < otherShareName.Count; j++)
            {
                for (int i = 0; i < numberOftechniquesPrice; i++)
                {
                    sumHelp7 = sumHelp7 + PriceIndicatorValuesFI[i][j];
                }
                sumHelp8 = sumHelp7 / numberOftechniquesPrice;
                PriceINDValuesFI[j] = sumHelp8;
                sumHelp7 = 0;
            }

            double[] tacticalIndVal = new double[TrendINDValuesEQ.Length];

            for(int i = 0; i < TrendINDValuesEQ.Length; i++)
            {
                // Combined score lies between -1 and 1. Example: trend 0.667 plus price -0.333
                // gives 0.333, which is treated as a buy below; equal trend and price magnitudes
                // cancel to 0, a neutral.
                tacticalIndVal[i] = TrendINDValuesEQ[i] + PriceINDValuesEQ[i];
            }

            double[] tacticalIndValFI = new double[TrendINDValuesFI.Length];

            for (int i = 0; i < TrendINDValuesFI.Length; i++)
            {
                tacticalIndValFI[i] = TrendINDValuesFI[i] + PriceINDValuesFI[i];
            }

            //Use and get the column data for tactical recommendations

            double[] tacticalIndOutputs = new double[tacticalIndVal.Length];
            // Output arrays match their buckets: equity scores, FI-typed holdings and remaining
            // holdings, in that order.
            double[] tacticalIndFI = new double[debtShareCurrentValue.Count];
            double[] tacticalIndValOutputsStor = new double[otherShareCurrentValue.Count];
            
            if (effectEquity > 0)
            {
                // Counts how many equity scores are positive, negative or exactly zero.
                int numBuy = 0;
                int numSell = 0;
                int numNeutral = 0;

                for(int i = 0; i < tacticalIndVal.Length; i++)
                {
                    if(tacticalIndVal[i] > 0)
                    {
                        numBuy = numBuy + 1;
                    }
                    else if (tacticalIndVal[i] < 0)
                    {
                        numSell = numSell + 1;
                    }
                    else
                    {
                        numNeutral = numNeutral + 1;
                    }
                }

                // Splits effectEquity 70/10/20 across buy, sell and neutral groups, divided evenly
                // inside each. Example: effect 1000 with 2 buys, 1 sell and 1 neutral gives 350,
                // 100 and 200 per security.
                if (numBuy > 0 && numSell > 0 && numNeutral > 0)
                {
                    var portionofEquityBuy = 0.7 * effectEquity / numBuy;
                    var portionofEquitySell = 0.1 * effectEquity / numSell;
                    var portionofEquityNeutral = 0.2 * effectEquity / numNeutral;
                }
                else if (numBuy > 0 && numSell > 0 && numNeutral < 0)
                {
                    var portionofEquityBuy = 0.9 * effectEquity / numBuy;
                    var portionofEquitySell = 0.1 * effectEquity / numSell;
                }
                else if (numBuy > 0 && numSell < 0 && numNeutral > 0)
                {
                    var portionofEquityBuy = 0.7 * effectEquity / numBuy;
                    var portionofEquityNeutral = 0.3 * effectEquity / numNeutral;
                }
                else if (numBuy < 0 && numSell > 0 && numNeutral > 0)
                {
                    var portionofEquitySell = 0.1 * effectEquity / numSell;
                    var portionofEquityNeutral = 0.2 * effectEquity / numNeutral;
                }

            }
            
            // Exact comparison on the parsed rating: 1, 2, 3 and 4 select betas 1.1, 1.25, 1.5 and
            // 1.75; any other value, including 1.5 or 0, takes beta 2.
            if (clientRiskRatingAfterConversion == 1)
            {
                double investorRiskBeta1 = 1.1;

                //Massage the numneric data into buy,sell,neurals.
                for (int i = 0; i < tacticalIndVal.Length; i ++)
                {
                    // A positive score gives beta times the current value and a negative one its
                    // negation. Example: beta 1.1 and value 400 give 440 or -440.
                    if (tacticalIndVal[i] > 0)
                    {
                        tacticalIndOutputs[i] = investorRiskBeta1 * equityShareCurrentValue[i];
                    }
                    else if (tacticalIndVal[i] < 0)
                    {
                        tacticalIndOutputs[i] = -1 * investorRiskBeta1 * equityShareCurrentValue[i];
                    }
                    else
                    {
                        // A zero score stores the score itself, so neutral equities report 0
                        // rather than their value.
                        tacticalIndOutputs[i] = tacticalIndVal[i];
                    }
                }

                // Debt holdings follow the rate flag: when it is set the value is scaled by beta,
                // otherwise the raw value is kept.
                for (int i = 0; i < tacticalIndFI.Length; i++)
                {
                    if ((infLowerBound - (-0.25)) > infUpperBound)
                    {
                        tacticalIndFI[i] = investorRiskBeta1 * debtShareCurrentValue[i];
                    }
                    else
                    {
                        tacticalIndFI[i] = debtShareCurrentValue[i];
                    }
                }

                // The remaining bucket follows the same sign rule as the equities, using its own
                // combined scores.
                for (int i = 0; i < tacticalIndValFI.Length; i++)
                {
                    if (tacticalIndValFI[i] > 0)
                    {
                        tacticalIndValOutputsStor[i] = investorRiskBeta1 * otherShareCurrentValue[i];
                    }
                    else if (tacticalIndValFI[i] < 0)
                    {
                        tacticalIndValOutputsStor[i] = -1 * investorRiskBeta1 * otherShareCurrentValue[i];
                    }
                    else
                    {
                        tacticalIndValOutputsStor[i] = tacticalIndValFI[i];
                    }
                }
            }
            else if (clientRiskRatingAfterConversion == 2)
            {
                // Same three steps as the rating-1 branch with beta 1.25. Example: value 400 with
                // a positive score gives 500.
                double investorRiskBeta1 = 1.25;

                //Massage the numneric data into buy,sell,neurals.
                for (int i = 0; i < tacticalIndVal.Length; i++)
                {
                    if (tacticalIndVal[i] > 0)
                    {
                        tacticalIndOutputs[i] = investorRiskBeta1 * equityShareCurrentValue[i];
                    }
                    else if (tacticalIndVal[i] < 0)
                    {
                        tacticalIndOutputs[i] = -1 * investorRiskBeta1 * equityShareCurrentValue[i];
                    }
                    else
                    {
                        tacticalIndOutputs[i] = tacticalIndVal[i];
                    }
                }

                for (int i = 0; i < tacticalIndFI.Length; i++)
                {
                    if ((infLowerBound - (-0.25)) > infUpperBound)
                    {
                        tacticalIndFI[i] = investorRiskBeta1 * debtShareCurrentValue[i];
                    }
                    else
                    {
                        tacticalIndFI[i] = debtShareCurrentValue[i];
                    }
                }

                for (int i = 0; i < tacticalIndValFI.Length; i++)
                {
                    if (tacticalIndValFI[i] > 0)
                    {
                        tacticalIndValOutputsStor[i] = investorRiskBeta1 * otherShareCurrentValue[i];
                    }
                    else if (tacticalIndValFI[i] < 0)
                    {
                        tacticalIndValOutputsStor[i] = -1 * investorRiskBeta1 * otherShareCurrentValue[i];
                    }
                    else
                    {
                        tacticalIndValOutputsStor[i] = tacticalIndValFI[i];
                    }
                }
            }
            else if (clientRiskRatingAfterConversion == 3)
            {
                // Same three steps with beta 1.5; value 400 with a negative score gives -600.
                double investorRiskBeta1 = 1.5;

                //Massage the numneric data into buy,sell,neurals.
                for (int i = 0; i < tacticalIndVal.Length; i++)
                {
                    if (tacticalIndVal[i] > 0)
                    {
                        tacticalIndOutputs[i] = investorRiskBeta1 * equityShareCurrentValue[i];
                    }
                    else if (tacticalIndVal[i] < 0)
                    {
                        tacticalIndOutputs[i] = -1 * investorRiskBeta1 * equityShareCurrentValue[i];
                    }
                    else
                    {
                        tacticalIndOutputs[i] = tacticalIndVal[i];
                    }
                }

                for (int i = 0; i < tacticalIndFI.Length; i++)
                {
                    if ((infLowerBound - (-0.25)) > infUpperBound)
                    {
                        tacticalIndFI[i] = investorRiskBeta1 * debtShareCurrentValue[i];
                    }
                    else
                    {
                        tacticalIndFI[i] = debtShareCurrentValue[i];
                    }
                }

                for (int i = 0; i < tacticalIndValFI.Length; i++)
                {
                    if (tacticalIndValFI[i] > 0)
                    {
                        tacticalIndValOutputsStor[i] = investorRiskBeta1 * otherShareCurrentValue[i];
                    }
                    else if (tacticalIndValFI[i] < 0)
                    {
                        tacticalIndValOutputsStor[i] = -1 * investorRiskBeta1 * otherShareCurrentValue[i];
                    }
                    else
                    {
                        tacticalIndValOutputsStor[i] = tacticalIndValFI[i];
                    }
                }
            }
            else if (clientRiskRatingAfterConversion == 4)
            {
                // Same three steps with beta 1.75.
                double investorRiskBeta1 = 1.75;

                //Massage the numneric data into buy,sell,neurals.
                for (int i = 0; i < tacticalIndVal.Length; i++)
                {
                    if (tacticalIndVal[i] > 0)
                    {
                        tacticalIndOutputs[i] = investorRiskBeta1 * equityShareCurrentValue[i];
                    }
                    else if (tacticalIndVal[i] < 0)
                    {
                        tacticalIndOutputs[i] = -1 * investorRiskBeta1 * equityShareCurrentValue[i];
                    }
                    else
                    {
                        tacticalIndOutputs[i] = tacticalIndVal[i];
                    }
                }

                for (int i = 0; i < tacticalIndFI.Length; i++)
                {
                    if ((infLowerBound - (-0.25)) > infUpperBound)
                    {
                        tacticalIndFI[i] = investorRiskBeta1 * debtShareCurrentValue[i];
                    }
                    else
                    {
                        tacticalIndFI[i] = debtShareCurrentValue[i];
                    }
                }

                for (int i = 0; i < tacticalIndValFI.Length; i++)
                {
                    if (tacticalIndValFI[i] > 0)
                    {
                        tacticalIndValOutputsStor[i] = investorRiskBeta1 * otherShareCurrentValue[i];
                    }
                    else if (tacticalIndValFI[i] < 0)
                    {
                        tacticalIndValOutputsStor[i] = -1 * investorRiskBeta1 * otherShareCurrentValue[i];
                    }
                    else
                    {
                        tacticalIndValOutputsStor[i] = tacticalIndValFI[i];
                    }
                }
            }
            else
            {
                // Fallback for any rating not matched above, with beta 2; value 400 with a
                // positive score gives 800.
                double investorRiskBeta1 = 2;

                //Massage the numneric data into buy,sell,neurals.
                for (int i = 0; i < tacticalIndVal.Length; i++)
                {
                    if (tacticalIndVal[i] > 0)
                    {
                        tacticalIndOutputs[i] = investorRiskBeta1 * equityShareCurrentValue[i];
                    }
                    else if (tacticalIndVal[i] < 0)
                    {
                        tacticalIndOutputs[i] = -1 * investorRiskBeta1 * equityShareCurrentValue[i];
                    }
                    else
                    {
                        tacticalIndOutputs[i] = tacticalIndVal[i];
                    }
                }

                for (int i = 0; i < tacticalIndFI.Length; i++)
                {
                    if ((infLowerBound - (-0.25)) > infUpperBound)
                    {
                        tacticalIndFI[i] = investorRiskBeta1 * debtShareCurrentValue[i];
                    }
                    else
                    {
                        tacticalIndFI[i] = debtShareCurrentValue[i];
                    }
                }

                for (int i = 0; i < tacticalIndValFI.Length; i++)
                {
                    if (tacticalIndValFI[i] > 0)
                    {
                        tacticalIndValOutputsStor[i] = investorRiskBeta1 * otherShareCurrentValue[i];
                    }
                    else if (tacticalIndValFI[i] < 0)
                    {
                        tacticalIndValOutputsStor[i] = -1 * investorRiskBeta1 * otherShareCurrentValue[i];
                    }
                    else
                    {
                        tacticalIndValOutputsStor[i] = tacticalIndValFI[i];
                    }
                }
            }

            //Populate the lists

            List<double> combinedPortfolioData = new List<double>();

            //Attach everything to list

            for (int i = 0; i < tacticalIndOutputs.Length; i++)
            {
                // Output order is equity, then debt, then other, and the names are listed in the
                // same order.
                combinedPortfolioData.Add(tacticalIndOutputs[i]);
            }

            // FI-typed holdings follow the equities, with no indicator score of their own.
            for (int j = 0; j < tacticalIndFI.Length; j++)
            {
                combinedPortfolioData.Add(tacticalIndFI[j]);
            }

            for (int k = 0; k < tacticalIndValOutputsStor.Length; k++)
            {
                combinedPortfolioData.Add(tacticalIndValOutputsStor[k]);
            }

            // Name order mirrors the value order, and each bucket's output array length equals its
            // name count, so name j pairs with value j.
            List<string> combinedPortfolioNames = equityShareName.Concat(debtShareName).Concat(otherShareName).ToList();
            string valRetToSql = "";
            for (int j = 0; j < combinedPortfolioData.Count; j++)
            {
                // Convert.ToString formats each double with the current culture. Example: two
                // securities give "name1,440;name2,-500" once the trailing ";" is removed.
                valRetToSql = valRetToSql + combinedPortfolioNames[j] + "," + System.Convert.ToString(combinedPortfolioData[j]) + ";";
            }
            // Removes only the trailing separator; with no securities the result is an empty
            // string.
            valRetToSql = valRetToSql.TrimEnd(';');
            return valRetToSql;
        }

        /// <summary>
        /// Returns a three-element array of per-stock buy, sell and neutral portions; all three
        /// stay 0 unless assetClass is "EQ" and assetClassAction[0] is positive.
        /// </summary>
        public double[] recommendationHelperFunction(double[] percentageAllocation, double[] assetClassAction, int numBuy, int numSell, int numNeutral, string assetClass)
        {
            double buyPortioneachstock = 0;
            double sellPortioneachstock = 0;
            double neutralPortioneachstock = 0;

            if (assetClass == "EQ" && assetClassAction[0] > 0)
            {
                //A mix of buy sell n mutral
                if (numBuy > 0 && numSell > 0 && numNeutral > 0)
                {
                    // Each portion is its percentage times its action amount divided by its count.
                    // Example: percentages 0.7, 0.1, 0.2 with actions of 1000 and counts 2, 1, 1
                    // give 350, 100 and 200.
                    buyPortioneachstock = percentageAllocation[0] * assetClassAction[0] / numBuy;
                    sellPortioneachstock = percentageAllocation[1] * assetClassAction[1] / numSell;
                    neutralPortioneachstock = percentageAllocation[2] * assetClassAction[2] / numNeutral;
                }
                else if (numBuy > 0 && numSell == 0 && numNeutral == 0)
                {
                    // With only buys counted, the sell percentage is added to the neutral one and
                    // applied to the neutral action amount.
                    buyPortioneachstock = percentageAllocation[0] * assetClassAction[0] / numBuy;
                    neutralPortioneachstock = (percentageAllocation[2] + percentageAllocation[1]) * assetClassAction[2] / numNeutral;
                }
            }

            // Order of the result is buy, sell, neutral.
            double[] PaB_PaS_PaN = new double[3];
            PaB_PaS_PaN[0] = buyPortioneachstock;
            PaB_PaS_PaN[1] = sellPortioneachstock;
            PaB_PaS_PaN[2] = neutralPortioneachstock;

            return PaB_PaS_PaN;
        }

        /// <summary>
        /// Seeds the average with the simple mean of the first period rows, then applies
        /// exponential smoothing to each later row, so the list has rows - period + 1 entries;
        /// fewer than period rows makes the row indexer throw.
        /// </summary>
        public List<double> getEMA(int period, string shareName)
        {
           
            DatabaseFunctions dbTactical = new DatabaseFunctions();
            DataTable typeData = new DataTable();
            typeData = dbTactical.retrieveSharesData(shareName);
            List<double> returnsList = new List<double>();
            double[] returnsListFixed = new double[period];
            List<double> returnsListHelper = new List<double>();
            double indCurrent = 0;
            double intMA = 0;
            double computeEMA = 0;
            // With smoothFactor 2 the weight is 2 / (period + 1): about 0.1538 for 12 and about
            // 0.0741 for 26.
            double smoothFactor = 2;

            for (int j = 0; j < period; j++)
            {
                indCurrent = System.Convert.ToDouble(typeData.Rows[j]["IM_Fixing_Current"]);
                returnsListHelper.Add(indCurrent);
            }

            // Example seed: with period 3 and first values 10, 11 and 12, the first entry is 11.
            intMA = returnsListHelper.Average();
            returnsList.Add(intMA);

            // The helper list gets every row's value, so returnsListHelper[i] is row i in the loop
            // below.
            for (int i = period; i < typeData.Rows.Count; i++)
            {
                indCurrent = System.Convert.ToDouble(typeData.Rows[i]["IM_Fixing_Current"]);
                returnsListHelper.Add(indCurrent);
            }
            int counter = 0;
            for (int i = period; i < typeData.Rows.Count; i++)
            {
                // New value = row value times weight plus previous entry times (1 - weight).
                // Example: period 12, seed 100 and next value 113 give about 17.38 + 84.62 =
                // 102.0.
                computeEMA = (((returnsListHelper[i]) * (smoothFactor / (1 + period))) + returnsList[counter] * (1 - (smoothFactor / (1 + period))));
                returnsList.Add(computeEMA);
                counter = counter + 1;
            }

            return returnsList;
        }

        /// <summary>
        /// Returns the first period IM_Fixing_Current values as stored, not returns; the table
        /// needs at least that many rows or the indexer throws.
        /// </summary>
        public List<double> getReturnsforGeometric(string shareName, double period)
        {

            DatabaseFunctions dbTactical = new DatabaseFunctions();
            DataTable typeData = new DataTable();
            // The period is passed to storage as text; Convert.ToString of 90.0 gives "90".
            string periodString = System.Convert.ToString(period);
            typeData = dbTactical.getReturnsForGeometricfromDB(shareName, periodString);
            
            List<double> returnsList = new List<double>();
            double indCurrent = 0;

            // Values are kept in table order, which the block and deviation code treat as time
            // order.
            for (int i = 0; i < period; i++)
            {
                indCurrent = System.Convert.ToDouble(typeData.Rows[i]["IM_Fixing_Current"]);
                returnsList.Add(indCurrent);
            }

            return returnsList;
        }

        /// <summary>
        /// Sample standard deviation with an n-1 divisor; an empty sequence returns 0 and a single
        /// value gives 0/0, which is NaN.
        /// </summary>
        private static double standardDeviation(List<double> sequence)
        {
            double result = 0;

            if (sequence.Any())
            {
                double average = sequence.Average();
                // Example: 1, 2 and 3 have mean 2 and squared deviations 1, 0 and 1; 2 divided by
                // 2 is 1, and its square root is 1.
                result = Math.Sqrt(sequence.Sum(d => Math.Pow(d - average, 2)) / (sequence.Count() - 1));
            }
            return result;
        }
        #endregion
    }
}
