/*
 * Builds daily portfolio and benchmark value series over a date range and turns them into a
 * rebased comparison table and Sharpe and Sortino ratios. It also produces holdings-exposure
 * reports serialized as XML. portfolioValue is the shared base: rebasedPrices, sharpeRatio and
 * sortinoRatio each call it and work only on the list it returns. Every date filter pairs the
 * SA_Date column of the dates table with SA_Date rows in a history table, and prices come from
 * SA_Close. SecuritiesAssetsInfoWrapper loads holdings from DatabaseFunctions, totals their latest
 * value, and then runs SourceofInvestments before whichever exposure method solveFor selects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Data.SqlClient;
using System.Data;

namespace PelroRio.Service.PremiumCalculations
{
    public partial class PremiumCalculationsMonteCarlo : Service.IPremiumCalculationsMonteCarlo
    {
        #region Portfolio Growth Analysis
        /// <summary>
        /// Returns the portfolio value for each date in the range.
        /// </summary>
        public List<Double> portfolioValue(String[] securities, String customerID, DataTable securitiesHistory, DataTable portfolioHoldings, DataTable dates, DateTime date1, DateTime date2, Double[] weights)
        {
            // Returns one total per trading date: the sum of close price times amount over that
            // date's rows.
            List<Double> portfolioValue = new List<double>();
            Double securityClosePrice = 0.0;

            // Must weight securitiesHistory by securityHoldings
            List<Double> securityAmounts = new List<Double>();

            // Without given weights, the portfolio is weighted by its holdings.
            if (weights.Length == 0)
            {
                Double securityHolding = 0.0;
                for (int i = 0; i < securities.Length; i++)
                {
                    // Takes the first holdings row whose stock code matches. A security with no
                    // holdings row leaves Select empty, and the [0] index then throws
                    // IndexOutOfRangeException.
                    securityHolding = Convert.ToDouble(portfolioHoldings.Select("CEHDF_Stock_Code = '" + securities[i] + "'")[0]["CEHDF_Available_Qty"]);
                    securityAmounts.Add(securityHolding);
                }
            }

            // Otherwise the given weightings are used.
            else
            {
                // Weights are used as given and not normalised, so values such as 0.6 and 0.4 give
                // a weighted price sum rather than a money value.
                for (int i = 0; i < weights.Length; i++)
                {
                    securityAmounts.Add(weights[i]);
                }
            }

            // Handle Weekends
            List<DateTime> handledDates = new List<DateTime>();
            DateTime d = new DateTime();
            // A date is kept only if the history has at least one row for it and it lies within
            // date1 to date2, both ends inclusive. This drops weekends and holidays that have no
            // prices.
            for (int i = 0; i < dates.Rows.Count; i++)
            {
                d = Convert.ToDateTime(dates.Rows[i]["SA_Date"]);
                if (securitiesHistory.Select("SA_Date = '" + d.ToString() + "'").Length > 0)
                {
                    if (d >= date1 && d <= date2)
                    {
                        handledDates.Add(d);
                    }
                }
            }

            // Security weightings, Portfolio Value
            Double holdingSum = 0.0;
            // Each kept date is queried again to get its price rows, one total per date.
            for (int d1 = 0; d1 < handledDates.Count; d1++)
            {
                DataRow[] rows = securitiesHistory.Select("SA_Date = '" + handledDates[d1].ToString() + "'");
                for (int i = 0; i < rows.Length; i++)
                {
                    securityClosePrice = Convert.ToDouble(rows[i]["SA_Close"]);
                    // Pairs the i-th row returned for the date with the i-th amount. The rows for
                    // a date must therefore come back in the same order as securities or weights,
                    // and there must be no more rows than amounts, or the index throws. Example:
                    // closes 10 and 20 with amounts 5 and 2 give 10*5 + 20*2 = 90.
                    holdingSum += (securityClosePrice * securityAmounts[i]);
                }
                // Dates with no rows add no value. The sum is reset after every date, so each
                // total covers one day only.
                if (rows.Length > 0)
                {
                    portfolioValue.Add(holdingSum);
                }
                holdingSum = 0.0;
            }
            return portfolioValue;
        }
        #endregion

        #region Index Growth Analysis
        /// <summary>
        /// Returns the benchmark close for each date in the range on which the benchmark has a
        /// price, using the same inclusive date filter as portfolioValue but checked against the
        /// benchmark table.
        /// </summary>
        public List<Double> benchmarkValues(DataTable benchmark, DateTime date1, DateTime date2, DataTable dates)
        {
            Double indexClosePrice = 0.0;
            List<Double> benchmarkValue = new List<double>();
            DateTime d = new DateTime();

            // Handle Weekends
            List<DateTime> handledDates = new List<DateTime>();
            // Dates are kept in the order of the dates table, which sets the order of the returned
            // closes.
            for (int i = 0; i < dates.Rows.Count; i++)
            {
                d = Convert.ToDateTime(dates.Rows[i]["SA_Date"]);
                if (benchmark.Select("SA_Date = '" + d.ToString() + "'").Length > 0)
                {
                    if (d >= date1 && d <= date2)
                    {
                        handledDates.Add(d);
                    }
                }
            }

            for (int i = 0; i < handledDates.Count; i++)
            {
                // Each benchmark row on a date adds its own value, so two rows for one date give
                // two entries.
                foreach (DataRow x in benchmark.Select("SA_Date = '" + handledDates[i].ToString() + "'"))
                {      
                    indexClosePrice = Convert.ToDouble(x["SA_Close"]);
                    benchmarkValue.Add(indexClosePrice);
                }
            }

            return benchmarkValue;
        }
        #endregion
        
        #region Rebased Prices
        /// <summary>
        /// Rebases both series to 100 on their first value and returns a table of date, portfolio
        /// value and benchmark value. The table is named "dt" and its columns carry no explicit
        /// type.
        /// </summary>
        public DataTable rebasedPrices(String[] securities, String customerID, DataTable securitiesHistory, DataTable portfolioHoldings, DataTable dates, DataTable benchmarkData, DateTime date1, DateTime date2, Double[] weights)
        {
            List<Double> portfolioValue = this.portfolioValue(securities, customerID, securitiesHistory, portfolioHoldings, dates, date1, date2, weights);
            List<Double> benchmark = this.benchmarkValues(benchmarkData, date1, date2, dates);

            DataTable result = new DataTable { TableName = "dt" };

            // Both checks reduce to Count > 0. If either series is empty, the empty table comes
            // back with no columns.
            if (!(portfolioValue.Count == 0) || portfolioValue.Count > 0)
            {
            }
            else
            {
                return (result);
            }

            if (!(benchmark.Count == 0) || benchmark.Count > 0)
            {

            }
            else
            {
                return (result);
            }

            // The first values are the divisors for rebasing. A first value of zero makes the
            // rebased values infinite or NaN under double division.
            double day1Portfolio = portfolioValue[0];
            double day1Benchmark = benchmark[0];

            List<double> rebasedPortfolioValues = new List<double>();
            List<double> rebasedBenchmarkValues = new List<double>();
            double pValue = 0.0;
            double bValue = 0.0;

            var calendarTime = DateTime.Today;

            List<DateTime> portfolioDates = new System.Collections.Generic.List<DateTime>();

            // Each value becomes a percentage of day one. Example: 250, 275 and 240 become 100,
            // 110 and 96.
            for (int i = 0; i < portfolioValue.Count; i++)
            {
                pValue = (portfolioValue[i] / day1Portfolio) * 100;
                rebasedPortfolioValues.Add(pValue);
            }

            for (int i = 0; i < benchmark.Count; i++)
            {
                bValue = (benchmark[i] / day1Benchmark) * 100;
                rebasedBenchmarkValues.Add(bValue);
            }

            // These dates are filtered by range and by whether portfolio prices exist, matching
            // the dates the portfolio series was built on.
            for (int i = 0; i < dates.Rows.Count; i++)
            {
                calendarTime = Convert.ToDateTime(dates.Rows[i]["SA_Date"]);
                if (calendarTime >= Convert.ToDateTime(date1) && calendarTime <= Convert.ToDateTime(date2) && securitiesHistory.Select("SA_Date = '" + calendarTime.ToString() + "'").Length > 0)
                    portfolioDates.Add(calendarTime);
            }

            result.Columns.Add("Dates");
            result.Columns.Add("Portfolio Value");
            result.Columns.Add("Benchmark Values");

            DataRow dr = null;
            // The row count is the length of the shorter series, so trailing dates of the longer
            // one are dropped.
            for (int i = 0; i < Math.Min(portfolioValue.Count, benchmark.Count); i++)
            {
                dr = result.NewRow();
                // Dates come from the same filter portfolioValue used, so index i matches the i-th
                // portfolio value. The i-th benchmark value is paired by position only.
                dr["Dates"] = portfolioDates[i];
                dr["Portfolio Value"] = rebasedPortfolioValues[i];
                dr["Benchmark Values"] = rebasedBenchmarkValues[i];
                result.Rows.Add(dr);
            }
            return (result);
        }
        #endregion

        #region Sharpe Ratio
        /// <summary>
        /// Returns the Sharpe ratio as a string, or an empty string when the portfolio series is
        /// empty.
        /// </summary>
        public String sharpeRatio(String[] securities, String customerID, DataTable securitiesHistory, DataTable portfolioHoldings, DataTable dates, Double riskFreeRate, DateTime date1, DateTime date2, Double[] weights)
        {
            List<Double> portfolioValues = this.portfolioValue(securities, customerID, securitiesHistory, portfolioHoldings, dates, date1, date2, weights);
            // Both conditions reduce to Count > 0.
            if (portfolioValues.Count > 0 || !(portfolioValues.Count == 0))
            {
                //DO NOTHING
            }
            else
            {
                return ("");
            }
            List<Double> dailyGains = new List<double>();
            List<Double> top = new List<Double>();
            Double singleDaily = 0.0, geometricMean = 0.0, standardDeviation = 0.0;

            // Calculate daily returns
            for (int i = 0; i < portfolioValues.Count - 1; i++)
            {
                // Simple daily return from one value to the next, giving Count - 1 returns.
                // Example: 100 to 102 gives 0.02.
                singleDaily = (portfolioValues[i + 1] - portfolioValues[i]) / portfolioValues[i];
                dailyGains.Add(singleDaily);
            }

            // Calculate the geometric mean.
            Double product = 1; Double difference = 0.0;
            // Product of the growth factors across all daily returns.
            for (int i = 0; i < dailyGains.Count; i++)
            {
                product *= (1 + dailyGains[i]);
            }
            // Compounds the daily returns and takes the root by the number of returns, with the
            // result rounded through float. Example: 365 returns with a product of 1.0365 give
            // about 0.0000983 before scaling by 100.
            geometricMean = Convert.ToSingle(Math.Pow(product, 1.0f / dailyGains.Count) - 1);
            geometricMean = Convert.ToSingle(geometricMean * 100.0f);

            // Sharpe Ratio
            for (int i = 0; i < dailyGains.Count; i++)
            {
                difference = 1 + dailyGains[i] - riskFreeRate;
                top.Add(difference);
            }

            // The spread comes from the class's static standardDeviation helper over the raw daily
            // returns. It is scaled by 100 to match the percent mean.
            standardDeviation = PremiumCalculationsMonteCarlo.standardDeviation(dailyGains) * 100;

            // riskFreeRate is subtracted from the mean after it has been scaled to a percent, so
            // the rate must be given in the same percent-per-day units. The result is converted
            // with the current culture's number format.
            return Convert.ToString((geometricMean - riskFreeRate) / standardDeviation);
        }
        #endregion

        #region Sortino Ratio
        /// <summary>
        /// Returns the Sortino ratio as a string, or an empty string when the portfolio series is
        /// empty. The ratio is the mean excess daily return over the downside deviation.
        /// </summary>
        public String sortinoRatio(String[] securities, String customerID, DataTable securitiesHistory, DataTable portfolioHoldings, DataTable dates, Double riskFreeRate, DateTime date1, DateTime date2, Double[] weights)
        {
            List<Double> portfolioValues = this.portfolioValue(securities, customerID, securitiesHistory, portfolioHoldings, dates, date1, date2, weights);
            if (portfolioValues.Count > 0 || !(portfolioValues.Count == 0))
            {
                //DO NOTHING
            }
            else
            {
                return ("");
            }

            List<Double> dailyGains = new List<double>();
            // Sized by the number of daily returns, one slot per return.
            Double[] top = new Double[portfolioValues.Count - 1];
            Double[] bottom = new Double[portfolioValues.Count - 1];
            Double singleDaily = 0.0;

            // Calculate daily returns.
            for (int i = 0; i < portfolioValues.Count - 1; i++)
            {
                // Simple daily return, as in sharpeRatio.
                singleDaily = (portfolioValues[i + 1] - portfolioValues[i]) / portfolioValues[i];
                dailyGains.Add(singleDaily);
            }

            Double difference = 0.0;

            // Top of Sortino Ratio.
            for (int i = 0; i < dailyGains.Count; i++)
            {
                // Excess return over the risk-free rate for each day, stored by position in top.
                difference = dailyGains[i] - riskFreeRate;
                top[i] = difference;
            }

            for (int i = 0; i < top.Length; i++)
            {
                // Days above the rate are set to zero, so only shortfalls count toward the
                // downside measure.
                if (top[i] > 0.0)
                {
                    top[i] = 0.0;
                }
            }

            // Bottom of Sortino Ratio.
            for (int i = 0; i < top.Length; i++)
            {
                // Squares each shortfall. A day at or above the rate adds zero.
                bottom[i] = Math.Pow(top[i], 2);
            }

            // SUM / N
            Double numerator = (dailyGains.Sum() - riskFreeRate * dailyGains.Count) / top.Length;
            // The square root of the mean squared shortfall gives the downside deviation.
            Double denominator = Math.Pow((bottom.Sum() / top.Length), 0.5);
            // Example with returns 0.01 and -0.02 and a rate of 0: the numerator is -0.01 / 2 =
            // -0.005, and the denominator is sqrt((0 + 0.0004) / 2) ≈ 0.01414, giving about
            // -0.354. With a single portfolio value there are no returns, and 0 / 0 gives NaN.
            return Convert.ToString(numerator / denominator);
        }
        #endregion

        #region Wrapper Method
        /// <summary>
        /// Wrapper method for the portfolio exposure methods. Note must specify what
        /// function you want in the "solveFor" variable. 
        /// </summary>
        public String SecuritiesAssetsInfoWrapper(String customerID, String facilityCode, String solveFor)
        {
            // Dispatches on solveFor to one exposure report and returns that DataTable as XML with
            // its schema.
            DatabaseFunctions myDatabase = new DatabaseFunctions();
            DataTable result1 = new DataTable();
            DataTable result2 = new DataTable();
            DataTable result3 = new DataTable();
            DataTable result4 = new DataTable();

            // Returned when solveFor matches none of the supported names.
            String strUnsupported = "return not db";

            try
            {
                // Holdings give parallel arrays of stock codes and available quantities, in row
                // order.
                result1 = myDatabase.getPortfolioHoldings(customerID, facilityCode);

                String[] valuehistory = new String[result1.Rows.Count];
                Double[] portfoliohistory = new Double[result1.Rows.Count];

                for (int i = 0; i < result1.Rows.Count; i++)
                {
                    valuehistory[i] = Convert.ToString(result1.Rows[i]["CEHDF_Stock_Code"]);
                    portfoliohistory[i] = Convert.ToDouble(result1.Rows[i]["CEHDF_Available_Qty"]);
                }

                // Names and latest data are both looked up by the same array of codes.
                result2 = myDatabase.retrieveSecurityNames(valuehistory);
                result3 = myDatabase.retrieveSecuritiesLatestData(valuehistory);

                Double portfoliovalue = 0.0;
                for (int i = 0; i < valuehistory.Length; i++)
                {
                    // Runs j over the holdings count while reading rows of result3 (newest
                    // closes first), or over all of result3 when it holds fewer rows.
                    for (int j = 0; j < valuehistory.Length && j < result3.Rows.Count; j++)
                    {
                        String Sec_name = Convert.ToString(result3.Rows[j]["SA_Long_Name"]).Trim();

                        // A holding matches a latest-data row by either long name or ISIN. Each
                        // match adds quantity times close to the total. Example: 100 units at a
                        // close of 12.5 add 1250.
                        if ((valuehistory[i].Trim() == Sec_name) || (valuehistory[i].Trim() == Convert.ToString(result3.Rows[j]["SA_ISIN"]).Trim()))
                        {
                            Double close = Convert.ToDouble(result3.Rows[j]["SA_Close"]);
                            portfoliovalue = portfoliovalue + (portfoliohistory[i] * close);
                        }
                    }
                }

                // The comparison is case-insensitive through ToUpper. A null solveFor throws here
                // and is wrapped by the catch below.
                if (solveFor.ToUpper() == "SOURCE OF INVESTMENTS")
                {
                    StringBuilder strResult = new StringBuilder();
                    StringWriter writerResult = new StringWriter(strResult);

                    DataTable dtResult = new DataTable();
                    dtResult.TableName = "dtResult";

                    // This report replaces the holdings table with the source breakdown and writes
                    // it directly.
                    result1 = SourceofInvestments(result1, result2);

                    result1.WriteXml(writerResult, XmlWriteMode.WriteSchema);
                    return writerResult.ToString();
                }
                else if (solveFor.ToUpper() == "SECURITY EXPOSURE")
                {
                    // The source breakdown replaces the names table. The original holdings and the
                    // total value are then passed to SecuritywiseExposure.
                    result2 = SourceofInvestments(result1, result2);

                    StringBuilder strResult = new StringBuilder();
                    StringWriter writerResult = new StringWriter(strResult);

                    DataTable dtResult = new DataTable();
                    dtResult.TableName = "dtResult";

                    result2 = SecuritywiseExposure(result1, result2, portfoliovalue);

                    result2.WriteXml(writerResult, XmlWriteMode.WriteSchema);
                    return writerResult.ToString();
                }
                else if (solveFor.ToUpper() == "ASSET CLASS EXPOSURE")
                {
                    result2 = SourceofInvestments(result1, result2);
                    // Asset class, market cap and debt-equity reports all run SourceofInvestments
                    // first and then SecuritywiseExposure. Each report method reads the table
                    // SecuritywiseExposure returns.
                    result3 = SecuritywiseExposure(result1, result2, portfoliovalue);
                    
                    StringBuilder strResult = new StringBuilder();
                    StringWriter writerResult = new StringWriter(strResult);

                    DataTable dtResult = new DataTable();
                    dtResult.TableName = "dtResult";

                    result4 = AssetClassExposure(result3);

                    result4.WriteXml(writerResult, XmlWriteMode.WriteSchema);
                    return writerResult.ToString();
                }
                else if (solveFor.ToUpper() == "SECURITY EXPOSURE BREAKDOWN")
                {
                    result2 = SourceofInvestments(result1, result2);

                    StringBuilder strResult = new StringBuilder();
                    StringWriter writerResult = new StringWriter(strResult);

                    DataTable dtResult = new DataTable();
                    dtResult.TableName = "dtResult";

                    result2 = SecurityExposureBreakdown(result1, result2, portfoliovalue);

                    result2.WriteXml(writerResult, XmlWriteMode.WriteSchema);
                    return writerResult.ToString();
                }
                else if (solveFor.ToUpper() == "EQUITY MARKET CAP EXPOSURE - TOTAL")
                {
                    result2 = SourceofInvestments(result1, result2);
                    result3 = SecuritywiseExposure(result1, result2, portfoliovalue);

                    StringBuilder strResult = new StringBuilder();
                    StringWriter writerResult = new StringWriter(strResult);

                    DataTable dtResult = new DataTable();
                    dtResult.TableName = "dtResult";

                    DataTable result = EQMktCapExposure1(result3);
                    result.WriteXml(writerResult, XmlWriteMode.WriteSchema);
                    return writerResult.ToString();
                }
                else if (solveFor.ToUpper() == "EQUITY MARKET CAP EXPOSURE - EQ")
                {
                    result2 = SourceofInvestments(result1, result2);
                    result3 = SecuritywiseExposure(result1, result2, portfoliovalue);

                    StringBuilder strResult = new StringBuilder();
                    StringWriter writerResult = new StringWriter(strResult);

                    DataTable dtResult = new DataTable();
                    dtResult.TableName = "dtResult";

                    DataTable result = EQMktCapExposure2(result3, portfoliovalue);
                    result.WriteXml(writerResult, XmlWriteMode.WriteSchema);
                    return writerResult.ToString();
                }
                else if (solveFor.ToUpper() == "DEBT EQUITY RATIO")
                {
                    result2 = SourceofInvestments(result1, result2);
                    result3 = SecuritywiseExposure(result1, result2, portfoliovalue);

                    StringBuilder strResult = new StringBuilder();
                    StringWriter writerResult = new StringWriter(strResult);

                    DataTable dtResult = new DataTable();
                    dtResult.TableName = "dtResult";

                    // The returned table is serialized without being stored in a local.
                    DebtEquityRatio(result3).WriteXml(writerResult, XmlWriteMode.WriteSchema);
                    return writerResult.ToString();
                }

                return (strUnsupported);
            }
            catch (Exception ex)
            {
                // Any failure, including database errors and the index throw in the matching
                // loops, reaches the caller as a PelroRioServiceException wrapping the original.
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        } 
        #endregion

        #region SourceofInvestments
        /// <summary>
        /// Splits the holdings into direct investments and the underlying securities of mutual
        /// funds. Only holdings whose code appears in the names table are kept.
        /// </summary>
        public DataTable SourceofInvestments(DataTable portfolioHoldings, DataTable SecurityNamesTable)
        {
            DatabaseFunctions myDatabase = new DatabaseFunctions();
            DataTable result = new DataTable { TableName = "dtResult" };

            // If you are changing the columns, then you also need
            // to update the AssetClassExposure method.
            result.Columns.Add("Name_of_Security");
            result.Columns.Add("Source_of_Investment");
            result.Columns.Add("Mutual_Fund_Name");
            result.Columns.Add("Mutual_Fund_ISIN");
            result.Columns.Add("EQ_Quantity");
            result.Columns.Add("Security_ISIN");
            result.Columns.Add("Perc_to_NAV");

            DataRow newrow = null; 

            // All arrays are sized to the full holdings count. Indexes match holding rows until
            // the filter below compacts them.
            String[] strSecurityCodeFromCEHDA = new String[portfolioHoldings.Rows.Count];
            String[] securityNames = new String[portfolioHoldings.Rows.Count];
            String[] availableQty = new String[portfolioHoldings.Rows.Count];
            String[] sources = new String[portfolioHoldings.Rows.Count];
            String[] sources2 = new String[portfolioHoldings.Rows.Count];
            String[] strISIN = new String[portfolioHoldings.Rows.Count];

            // Get rid of BONDs, DEPOSITs, Zeros, etc...
            for (int i = 0; i < portfolioHoldings.Rows.Count; i++)
            {
                // When a code appears more than once in the names table, the last match wins.
                // Holdings with no match leave nulls at their index, and those are dropped below.
                for (int j = 0; j < SecurityNamesTable.Rows.Count; j++)
                {
                    // Codes are trimmed on both sides, so trailing padding does not stop a match.
                    String strHoldingToCompare = Convert.ToString(portfolioHoldings.Rows[i]["CEHDF_Stock_Code"]);
                    String trimmedSecurityCode = Convert.ToString(SecurityNamesTable.Rows[j]["Code"]);
                    strHoldingToCompare = strHoldingToCompare.Trim();
                    trimmedSecurityCode = trimmedSecurityCode.Trim();
                    if (strHoldingToCompare == trimmedSecurityCode)
                    {
                        availableQty[i] = Convert.ToString(portfolioHoldings.Rows[i]["CEHDF_Available_Qty"]);
                        strSecurityCodeFromCEHDA[i] = Convert.ToString(portfolioHoldings.Rows[i]["CEHDF_Stock_Code"]);
                        securityNames[i] = Convert.ToString(SecurityNamesTable.Rows[j]["LongName"]);
                    }
                }
            }

            // Keeps the indexes of holdings that found a name. Example: codes [A, null, C] give
            // indexes [0, 2], and the three arrays are cut down to those positions in order.
            int[] matchedHoldings = Enumerable.Range(0, strSecurityCodeFromCEHDA.Length).Where(i => strSecurityCodeFromCEHDA[i] != null).ToArray();
            availableQty = matchedHoldings.Select(i => availableQty[i]).ToArray();
            securityNames = matchedHoldings.Select(i => securityNames[i]).ToArray();
            strSecurityCodeFromCEHDA = matchedHoldings.Select(i => strSecurityCodeFromCEHDA[i]).ToArray();

            DataTable strISINDataTable = new DataTable();
            // ISIN, source and second-source lookups all take the compacted codes. sources and
            // sources2 are read by the same index as the codes, so they must come back in that
            // order and be the same length.
            strISINDataTable = myDatabase.retrieveISINs(strSecurityCodeFromCEHDA);
            sources = myDatabase.GetSource1(strSecurityCodeFromCEHDA);
            sources2 = myDatabase.GetSource2(strSecurityCodeFromCEHDA);

            // To account for Bonds, Deposits, Zeros, etc...
            for (int i = 0; i < strSecurityCodeFromCEHDA.Length; i++)
            {
                for (int j = 0; j < strISINDataTable.Rows.Count; j++)
                {
                    String strTrueNameCEHDA = Convert.ToString(strISINDataTable.Rows[j]["SA_Long_Name"]).Trim();
                    // Codes are matched against both long name and ISIN, since a holding code may
                    // be either.
                    if (strSecurityCodeFromCEHDA[i].Trim() == strTrueNameCEHDA.Trim() || strSecurityCodeFromCEHDA[i].Trim() == Convert.ToString(strISINDataTable.Rows[j]["SA_ISIN"]).Trim())
                    {
                        String strIsin = Convert.ToString(strISINDataTable.Rows[j]["SA_ISIN"]).Trim();
                        strISIN[i] = strIsin;
                    }
                }
            }

            // The loop runs over sources. Index i reads the compacted name, quantity and ISIN
            // arrays, so sources must not be longer than the compacted codes.
            for (int i = 0; i < sources.Length; i++)
            {
                // "hit" then "miss" gives one direct row with the held quantity. "hit" then "hit"
                // expands the holding into the fund's securities. Any other pair adds no row.
                if (sources[i] == "hit" && sources2[i] == "miss")
                {
                    newrow = result.NewRow();
                    newrow["Name_of_Security"] = securityNames[i];
                    newrow["Source_of_Investment"] = "Direct Investment";
                    newrow["Mutual_Fund_Name"] = "NA";
                    newrow["Mutual_Fund_ISIN"] = "NA";
                    // The quantity was kept as text and is parsed back here. The column is
                    // untyped, so it stores the value as a string.
                    newrow["EQ_Quantity"] = Convert.ToDouble(availableQty[i]);
                    newrow["Security_ISIN"] = strISIN[i];
                    newrow["Perc_to_NAV"] = 0;
                    result.Rows.Add(newrow);
                }
                else if (sources[i] == "hit" && sources2[i] == "hit")
                {
                    // Each fund holding is queried on its own, one database call per fund.
                    DatabaseFunctions dbf = new DatabaseFunctions();
                    DataTable UTHoldingsResult = new DataTable();

                    UTHoldingsResult = dbf.retrieveUTHoldings(strSecurityCodeFromCEHDA[i]);

                    for (int h = 0; h < UTHoldingsResult.Rows.Count; h++)
                    {
                        String strUTHSecurityLongName = Convert.ToString(UTHoldingsResult.Rows[h]["UTH_Security_Long_Name"]).Trim();
                        Double dUTHPercToNAV = Convert.ToDouble(UTHoldingsResult.Rows[h]["UTH_Perc_To_NAV"]);
                        String strUTHSecurityISIN = Convert.ToString(UTHoldingsResult.Rows[h]["UTH_Security_ISIN"]).Trim();
                        String strUTHFundLongName = Convert.ToString(UTHoldingsResult.Rows[h]["UTH_Fund_Long_Name"]).Trim();

                        newrow = result.NewRow();
                        newrow["Name_of_Security"] = strUTHSecurityLongName;
                        newrow["Source_of_Investment"] = "Mutual Fund Investment";
                        newrow["Mutual_Fund_Name"] = strUTHFundLongName;
                        // The fund's own ISIN goes in Mutual_Fund_ISIN. It is null when no ISIN
                        // row matched the code. Quantity is zero and the weight comes from the
                        // fund's percent to NAV.
                        newrow["Mutual_Fund_ISIN"] = strISIN[i];
                        newrow["EQ_Quantity"] = 0;
                        newrow["Security_ISIN"] = strUTHSecurityISIN;
                        newrow["Perc_to_NAV"] = dUTHPercToNAV;
                        result.Rows.Add(newrow);
                    }
                }
            }

            // Rows appear in holding order, with each fund's underlying securities grouped
            // together under it.
            return (result);
        } 
        #endregion
    }
}
