/*
 * Computes portfolio-against-benchmark ratios, rolling average returns and their statistics,
 * correlation matrices of security prices, annualised volatility and two value-at-risk figures,
 * all from DataTables passed in. Most ratio methods begin with the same two calls, portfolioValue
 * and benchmarkValues, and return an empty string when either series is empty. They then read the
 * "Portfolio Value" and "Benchmark Values" columns of the table built by rebasedPrices, matching
 * rows by position. The two wrapper methods split comma-separated strings, load history, holdings,
 * benchmark and date tables through DatabaseFunctions, and fill blank date bounds from the date
 * table. They then pass the parsed arrays to rollingAnalysisGraph or correlationMatrix. Results
 * come back as numeric strings, as XML with an embedded schema, or as jagged arrays, and no state
 * is kept between calls.
 */
using PelroRio.Service;
using PelroRio.Service.PremiumCalculations.Service;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;

namespace PelroRio.Service.PremiumCalculations
{
    public partial class PremiumCalculationsMonteCarlo : IPremiumCalculationsMonteCarlo
    {
        /// <summary>
        /// Down capture looks only at periods in which the benchmark fell. It returns the geometric
        /// mean of the portfolio's returns over those periods divided by the benchmark's, times
        /// 100. For example, raw benchmark values 100, 95, 97 give capRatio [-0.05, 0.021], so only
        /// the row pair 0–1 is used.
        /// </summary>
        public string downCaptureRatio(string[] securities, string customerID, DataTable securitiesHistory, DataTable portfolioHoldings, DataTable dates, DataTable benchmarkData, DateTime date1, DateTime date2, double[] weights)
        {
            List<double> portValues = portfolioValue(securities, customerID, securitiesHistory, portfolioHoldings, dates, date1, date2, weights);
            List<double> benchValues = benchmarkValues(benchmarkData, date1, date2, dates);
            if (portValues.Count == 0 || benchValues.Count == 0)
            {
                return "";
            }
            List<double> returnsBench = new List<double>();
            List<double> returnsPort = new List<double>();
            List<double> adjustedPortValues = new List<double>();
            List<double> adjustedBenchValues = new List<double>();
            List<double> capRatio = new List<double>();
            // capRatio holds one simple return per adjacent pair of raw benchmark values, so it
            // has benchValues.Count - 1 entries, one for each possible row pair.
            for (int i = 0; i < benchValues.Count - 1; i++)
            {
                double returnx = (double)((benchValues[i + 1] - benchValues[i]) / benchValues[i]);
                capRatio.Add(returnx);
            }
            DataTable rebasedData = new DataTable();
            rebasedData.TableName = "dt";
            rebasedData = rebasedPrices(securities, customerID, securitiesHistory, portfolioHoldings, dates, benchmarkData, date1, date2, weights);
            for (int i = 0; i < rebasedData.Rows.Count - 1; i++)
            {
                // capRatio[i] is the benchmark return from row i to row i+1, so only the row
                // pairs spanning a benchmark fall are kept. rebasedData must have no more rows than
                // benchValues, or this index overruns.
                if (capRatio[i] < 0)
                {
                    // Both ends of each falling pair are stored. When two falls are consecutive,
                    // the shared middle row is added twice, which keeps the list in strict
                    // start/end pairs for the step-by-two loop below.
                    returnsPort.Add(Convert.ToDouble(rebasedData.Rows[i]["Portfolio Value"]));
                    returnsBench.Add(Convert.ToDouble(rebasedData.Rows[i]["Benchmark Values"]));
                    returnsPort.Add(Convert.ToDouble(rebasedData.Rows[i + 1]["Portfolio Value"]));
                    returnsBench.Add(Convert.ToDouble(rebasedData.Rows[i + 1]["Benchmark Values"]));
                }
            }
            double rPort = 0.0;
            double rBench = 0.0;
            // Kept rows come in pairs of adjacent dates, and each return is taken within a pair.
            for (int i = 0; i < returnsPort.Count - 1; i += 2)
            {
                rPort = (returnsPort[i + 1] - returnsPort[i]) / returnsPort[i];
                rBench = (returnsBench[i + 1] - returnsBench[i]) / returnsBench[i];
                adjustedPortValues.Add(rPort);
                adjustedBenchValues.Add(rBench);
            }

            // Chain-links the per-pair returns. For example, returns -0.04 and -0.02 give 0.96 ×
            // 0.98 = 0.9408.
            double totalReturn = 1.0;
            double totalReturnBench = 1.0;
            for (int i = 0; i < adjustedPortValues.Count; i++)
            {
                totalReturn *= 1 + adjustedPortValues[i];
                totalReturnBench *= 1 + adjustedBenchValues[i];
            }
            // Geometric mean per kept period, total^(1/n) - 1, where n is the number of falling
            // pairs. For example, 0.9408 over n = 2 gives about -0.030.
            float cagr = (float)Math.Pow(totalReturn, (1.0f / (((float)adjustedPortValues.Count) * (1)))) - 1;
            float cagrBench = (float)Math.Pow(totalReturnBench, (1.0f / (((float)adjustedBenchValues.Count) * (1)))) - 1;
            float cagrPercentage = cagr * 100;
            cagrBench = cagrBench * 100;
            // Both geometric means are already percentages, so the ratio times 100 is again a
            // percentage. For example, portfolio -3 against benchmark -4 gives 75; when the
            // benchmark figure is 0, double division yields infinity or NaN instead of throwing.
            return Convert.ToString((cagrPercentage / cagrBench) * 100);
        }
        /// <summary>
        /// Tracking error here is the standard deviation of the gap between rebased portfolio and
        /// rebased benchmark levels on each row, not of period returns.
        /// </summary>
        public string trackingError(DataTable benchmark, DataTable securitiesHistory, DataTable portfolioHoldings, string[] securitiesArray, string customerID, DataTable dates, DateTime date1, DateTime date2, string riskFreeRate, double[] weights)
        {
            List<double> portValues = portfolioValue(securitiesArray, customerID, securitiesHistory, portfolioHoldings, dates, date1, date2, weights);
            List<double> benchValues = benchmarkValues(benchmark, date1, date2, dates);
            if (portValues.Count == 0 || benchValues.Count == 0)
            {
                return "";
            }
            DataTable rebasedData = new DataTable();
            rebasedData.TableName = "dt";
            rebasedData = rebasedPrices(securitiesArray, customerID, securitiesHistory, portfolioHoldings, dates, benchmark, date1, date2, weights);
            List<double> portminusBench = new List<double>();
            // Rows are limited to the shorter of the two raw series. rebasedData must have at
            // least that many rows, or Rows[i] throws.
            double minLength = Math.Min(portValues.Count, benchValues.Count);
            for (int i = 0; i < minLength; i++)
            {
                portminusBench.Add(Convert.ToDouble(rebasedData.Rows[i]["Portfolio Value"]) - Convert.ToDouble(rebasedData.Rows[i]["Benchmark Values"]));
            }
            return Convert.ToString(standardDeviation(portminusBench));
        }
        /// <summary>
        /// Information ratio is the portfolio's total percentage return minus the benchmark's, both
        /// taken from the first and last raw values, divided by trackingError. For example,
        /// portfolio 100→110 (10) and benchmark 100→105 (5) with a tracking error of 2.5 give 2.
        /// </summary>
        public string informationRatio(DataTable benchmark, DataTable securitiesHistory, DataTable portfolioHoldings, string[] securitiesArray, string customerID, DataTable dates, DateTime date1, DateTime date2, string riskFreeRate, double[] weights)
        {
            List<double> portValues = portfolioValue(securitiesArray, customerID, securitiesHistory, portfolioHoldings, dates, date1, date2, weights);
            List<double> benchValues = benchmarkValues(benchmark, date1, date2, dates);
            if (portValues.Count == 0 || benchValues.Count == 0)
            {
                return "";
            }
            double finalValuePort = (portValues[portValues.Count - 1] - portValues[0]) / portValues[0] * 100;
            double finalValueBench = (benchValues[benchValues.Count - 1] - benchValues[0]) / benchValues[0] * 100;
            double trackingErr = Convert.ToDouble(trackingError(benchmark, securitiesHistory, portfolioHoldings, securitiesArray, customerID, dates, date1, date2, riskFreeRate, weights));
            var test = (finalValuePort - finalValueBench) / trackingErr;
            return Convert.ToString(test);
        }
        /// <summary>
        /// Alpha is the portfolio return minus the risk-free rate minus beta times the benchmark's
        /// excess return. The returns are percentages taken from the first and last rebased rows.
        /// For example, portfolio 12, benchmark 10, rf 2 and beta 1.5 give 12 - 2 - 1.5 × 8 = -2.
        /// </summary>
        public string alpha(DataTable benchmark, DataTable securitiesHistory, DataTable portfolioHoldings, string[] securitiesArray, string customerID, DataTable dates, DateTime date1, DateTime date2, string riskFreeRate, double[] weights)
        {
            List<double> portValues = portfolioValue(securitiesArray, customerID, securitiesHistory, portfolioHoldings, dates, date1, date2, weights);
            List<double> benchValues = benchmarkValues(benchmark, date1, date2, dates);
            if (portValues.Count == 0 || benchValues.Count == 0)
            {
                return "";
            }
            DataTable rebasedData = new DataTable();
            rebasedData.TableName = "dt";
            rebasedData = rebasedPrices(securitiesArray, customerID, securitiesHistory, portfolioHoldings, dates, benchmark, date1, date2, weights);
            double betaValue = Convert.ToDouble(beta(benchmark, securitiesHistory, portfolioHoldings, securitiesArray, customerID, dates, date1, date2, weights));
            List<double> portfolio = new List<double>();
            List<double> benchmarkx = new List<double>();
            double minLength = Math.Min(portValues.Count, benchValues.Count);
            for (int i = 0; i < minLength; i++)
            {
                portfolio.Add(Convert.ToDouble(rebasedData.Rows[i]["Portfolio Value"]));
                benchmarkx.Add(Convert.ToDouble(rebasedData.Rows[i]["Benchmark Values"]));
            }
            double finalValuePort = (portfolio[portfolio.Count - 1] - portfolio[0]) / portfolio[0] * 100;
            double finalValueBench = (benchmarkx[benchmarkx.Count - 1] - benchmarkx[0]) / benchmarkx[0] * 100;
            // The parsed rate is subtracted directly from percentage figures, so callers pass it
            // on that scale.
            double rf = Convert.ToDouble(riskFreeRate);
            var test = finalValuePort - rf - betaValue * (finalValueBench - rf);
            return Convert.ToString(test);
        }
        /// <summary>
        /// Beta is the covariance of rebased portfolio levels with rebased benchmark levels,
        /// divided by the variance of the rebased benchmark levels. Both are taken over the rows
        /// shared by the two raw series.
        /// </summary>
        public string beta(DataTable benchmark, DataTable securitiesHistory, DataTable portfolioHoldings, string[] securitiesArray, string customerID, DataTable dates, DateTime date1, DateTime date2, double[] weights)
        {
            List<double> portValues = portfolioValue(securitiesArray, customerID, securitiesHistory, portfolioHoldings, dates, date1, date2, weights);
            List<double> benchValues = benchmarkValues(benchmark, date1, date2, dates);
            if (portValues.Count == 0 || benchValues.Count == 0)
            {
                return "";
            }
            DataTable rebasedData = new DataTable();
            rebasedData.TableName = "dt";
            rebasedData = rebasedPrices(securitiesArray, customerID, securitiesHistory, portfolioHoldings, dates, benchmark, date1, date2, weights);
            List<double> portValuesRebased = new List<double>();
            List<double> benchmarkValuesRebased = new List<double>();
            double minLength = Math.Min(portValues.Count, benchValues.Count);
            for (int i = 0; i < minLength; i++)
            {
                portValuesRebased.Add(Convert.ToDouble(rebasedData.Rows[i]["Portfolio Value"]));
                benchmarkValuesRebased.Add(Convert.ToDouble(rebasedData.Rows[i]["Benchmark Values"]));
            }
            double covar = covariance(portValuesRebased, benchmarkValuesRebased);
            // The variance is the square of standardDeviation. If the rebased benchmark never
            // changes, it is zero and the division gives infinity or NaN instead of throwing.
            double varince = Math.Pow(standardDeviation(benchmarkValuesRebased), 2);
            return Convert.ToString(covar / varince);
        }
        /// <summary>
        /// Rolling-analysis entry point working from text inputs. It splits securities, weights and
        /// periods on commas, loads the data, fixes the date bounds, collects the dates inside
        /// them, and dispatches on solveFor case-insensitively. GRAPH returns the rolling series
        /// table as XML with schema, and ROLLINGRETURNSSTATISTICS returns the summary table built
        /// from that series.
        /// </summary>
        public string rollingAnalysisWrapper(string securities, string customerID, string facilityCode, string solveFor, string benchmark, string riskFreeRate, string period, string date1, string date2, string weights)
        {
            DatabaseFunctions df = new DatabaseFunctions();
            DataTable securitiesHistory = new DataTable();
            DataTable portfolioHoldings = new DataTable();
            DataTable dates = new DataTable();
            DataTable benchmarkData = new DataTable();
            DateTime date1TimeDate = new DateTime();
            DateTime date2TimeDate = new DateTime();
            string[] securitiesArray = securities.Split(',');
            string[] weightsArray;
            if (weights.Length > 0)
            {
                weightsArray = weights.Split(',');
            }
            else
            {
                weightsArray = new string[0];
            }
            double[] weightsDouble = new double[weightsArray.Length];
            for (int i = 0; i < weightsArray.Length; i++)
            {
                weightsDouble[i] = Convert.ToDouble(weightsArray[i]);
            }
            // The raw date1 and date2 strings, which may be blank, are what DatabaseFunctions
            // receives; the resolved DateTime values are used only in this class.
            securitiesHistory = df.retrieveSecuritiesData(securitiesArray, date1, date2);
            portfolioHoldings = df.getPortfolioHoldings(customerID, facilityCode);
            benchmarkData = df.retrieveBenchmarkData(benchmark, date1, date2);
            dates = df.retrieveDates(date1, date2);
            double riskFree = Convert.ToDouble(riskFreeRate);
            // A blank date1 falls back to the first row of the date table and a blank date2 to the
            // last row. The table must then have at least one row, or Rows[0] throws.
            if (date1 != "")
            {
                date1TimeDate = Convert.ToDateTime(date1);
            }
            else
            {
                date1TimeDate = Convert.ToDateTime(dates.Rows[0]["SA_Date"]);
            }
            if (date2 != "")
            {
                date2TimeDate = Convert.ToDateTime(date2);
            }
            else
            {
                date2TimeDate = Convert.ToDateTime(dates.Rows[dates.Rows.Count - 1]["SA_Date"]);
            }
            // For example, "20,60,120" becomes [20, 60, 120], each a window length counted in
            // daily returns.
            string[] periodArray = period.Split(',');
            int[] periodArrayInt = new int[periodArray.Length];
            for (int i = 0; i < periodArray.Length; i++)
            {
                periodArrayInt[i] = Convert.ToInt32(periodArray[i]);
            }
            securitiesHistory = df.retrieveSecuritiesData(securitiesArray, date1, date2);
            portfolioHoldings = df.getPortfolioHoldings(customerID, facilityCode);
            benchmarkData = df.retrieveBenchmarkData(benchmark, date1, date2);
            dates = df.retrieveDates(date1, date2);
            List<DateTime> datesList = new List<DateTime>();
            DateTime datetime = new DateTime();
            // When either bound string is blank, every date is kept; otherwise only dates within
            // the bounds, both ends included.
            for (int i = 0; i < dates.Rows.Count; i++)
            {
                datetime = Convert.ToDateTime(dates.Rows[i]["SA_Date"]);
                if (date1 == "" || date2 == "")
                {
                    datesList.Add(datetime);
                }
                else if (datetime >= date1TimeDate && datetime <= date2TimeDate)
                {
                    datesList.Add(datetime);
                }
            }
            // ToUpper uses the current culture before comparing against the upper-case option
            // names.
            if (solveFor.ToUpper() == "GRAPH")
            {
                DataTable graphData = new DataTable();
                graphData.TableName = "dt";
                graphData = rollingAnalysisGraph(securitiesArray, periodArrayInt, customerID, securitiesHistory, portfolioHoldings, dates, benchmarkData, date1TimeDate, date2TimeDate, weightsDouble, datesList);
                StringWriter writer = new StringWriter();
                // WriteXml needs a table name, which rollingAnalysisGraph sets to "dt".
                // WriteSchema embeds the column definitions so the reader can rebuild the table
                // with its columns.
                graphData.WriteXml(writer, XmlWriteMode.WriteSchema);
                return writer.ToString();
            }
            else if (solveFor.ToUpper() == "ROLLINGRETURNSSTATISTICS")
            {
                DataTable rollingAnalysis = new DataTable();
                rollingAnalysis.TableName = "dt";
                rollingAnalysis = rollingAnalysisGraph(securitiesArray, periodArrayInt, customerID, securitiesHistory, portfolioHoldings, dates, benchmarkData, date1TimeDate, date2TimeDate, weightsDouble, datesList);
                DataTable rollingAnalysisStats = new DataTable();
                rollingAnalysisStats.TableName = "dt2";
                rollingAnalysisStats = rollingReturnsStats(rollingAnalysis, periodArrayInt);
                StringWriter writer = new StringWriter();
                rollingAnalysisStats.WriteXml(writer, XmlWriteMode.WriteSchema);
                return writer.ToString();
            }
            else if (solveFor.ToUpper() == "ROLLINGVOLATILITYSTATISTICS")
            {
                return "";
            }
            else
            {
                // Unknown options return a plain message rather than XML, so callers must tell the
                // two apart.
                return "Please specify solve for";
            }
        }
        /// <summary>
        /// Builds one exponential moving average of daily percentage returns per window length.
        /// They are laid out as a table with a Dates column plus one column per period, named
        /// Column'0', Column'1' and so on.
        /// </summary>
        public DataTable rollingAnalysisGraph(string[] securities, int[] periodsArray, string customerID, DataTable securitiesHistory, DataTable portfolioHoldings, DataTable dates, DataTable benchmarkData, DateTime date1, DateTime date2, double[] weights, List<DateTime> datesList)
        {
            List<List<double>> returnSequence = new List<List<double>>();
            List<double> portValues = portfolioValue(securities, customerID, securitiesHistory, portfolioHoldings, dates, date1, date2, weights);
            List<double> returnsList = new List<double>();
            double returnx = 0.0;
            // K / (1 + period) is the smoothing weight given to each new return. For example,
            // period 3 gives 0.5 and period 19 gives 0.1.
            double K = 2;
            for (int i = 0; i < portValues.Count - 1; i++)
            {
                // Returns are in percent; for example, values 100 then 102 give 2. A zero value
                // makes the next return infinite or NaN.
                returnx = (portValues[i + 1] - portValues[i]) / portValues[i] * 100;
                returnsList.Add(returnx);
            }
            for (int j = 0; j < periodsArray.Length; j++)
            {
                List<double> returnSequenceNumber = new List<double>();
                // The first period - 1 slots are zero-padded so that slot index matches return
                // index. rollingReturnsStats later skips zeros when summarizing.
                for (int i = 0; i < periodsArray[j] - 1; i++)
                {
                    returnSequenceNumber.Add(0);
                }
                List<double> sumx1 = new List<double>();
                double x1 = 0.0;
                // The seed is the plain mean of the first period returns, stored at index period -
                // 1. returnsList must hold at least period entries, or returnsList[i] throws.
                for (int i = 0; i < periodsArray[j]; i++)
                {
                    sumx1.Add(returnsList[i]);
                }
                x1 = sumx1.Average();
                returnSequenceNumber.Add(x1);
                double xRest = 0.0;
                // Worked example with period 3 and returns 1, 2, 3, 5: the slots are 0, 0, 2, then
                // 0.5 × 5 + 0.5 × 2 = 3.5. Every series ends with the same length as returnsList.
                for (int i = periodsArray[j]; i < returnsList.Count; i++) 
                {
                    xRest = returnsList[i] * (K / (1 + periodsArray[j])) + returnSequenceNumber[i - 1] * (1 - (K / (1 + periodsArray[j])));
                    returnSequenceNumber.Add(xRest);
                }
                returnSequence.Add(returnSequenceNumber);
            }
            string[] resultArray = new string[returnSequence.Count];
            string column = "";
            DataTable graphTable = new DataTable();
            graphTable.TableName = "dt";
            graphTable.Columns.Add("Dates");
            for (int i = 0; i < returnSequence.Count; i++)
            {
                // Column names carry the period's position in the array, not its value.
                // rollingReturnsStats builds names with the same pattern.
                column = "Column'" + i.ToString() + "'";
                graphTable.Columns.Add(column);
                resultArray[i] = column;
            }
            DataRow graphRow = null;
            // Row i pairs date i with slot i - 1, the return that ends on that date, so the first
            // date gets no row. Rows stop at the shorter of the date list and the series length.
            for (int i = 1; i < Math.Min(datesList.Count, returnSequence[0].Count); i++)
            {
                graphRow = graphTable.NewRow();
                graphRow["Dates"] = datesList[i];
                for (int j = 0; j < resultArray.Length; j++)
                {
                    graphRow[resultArray[j]] = returnSequence[j][i - 1];
                }
                graphTable.Rows.Add(graphRow);
            }
            return graphTable;
        }
        /// <summary>
        /// Summarizes a rolling graph table into five rows: window length, mean, standard
        /// deviation, maximum and minimum of the non-zero values, one column per period. Only
        /// tables with exactly four columns, Dates plus three series, are processed; any other
        /// table gives an empty table with no columns.
        /// </summary>
        public DataTable rollingReturnsStats(DataTable graph, int[] periods)
        {
            DataTable rollingReturnsStatsTable = new DataTable();
            rollingReturnsStatsTable.TableName = "dt";
            if (graph.Columns.Count != 4)
            {
                return rollingReturnsStatsTable;
            }
            string column = "";
            for (int j = 0; j < periods.Length; j++)
            {
                column = "Column'" + j.ToString() + "'";
                rollingReturnsStatsTable.Columns.Add(column);
            }
            List<List<double>> rollingReturnsStats = new List<List<double>>();
            for (int j = 0; j < periods.Length; j++)
            {
                List<double> rollingReturnsStat = new List<double>();
                double rollingReturnsStatMean = 0;
                double rollingReturnsStatStandardDeviation = 0;
                double rollingReturnsStatMax = 0;
                double rollingReturnsStatMin = 0;
                double rollingReturnsStatNumber = periods[j];
                rollingReturnsStat.Add(rollingReturnsStatNumber);
                List<double> meanCalc = new List<double>();
                for (int i = 0; i < graph.Rows.Count; i++)
                {
                    // Columns[j + 1] skips Dates. Zeros are dropped so padding slots are not
                    // counted, which also drops any true zero average. If all values are zero,
                    // Average throws on the empty list.
                    if (Convert.ToDouble(graph.Rows[i][graph.Columns[j + 1].ColumnName]) != 0)
                    {
                        meanCalc.Add(Convert.ToDouble(graph.Rows[i][graph.Columns[j + 1].ColumnName]));
                    }
                }
                rollingReturnsStatMean = meanCalc.Average();
                rollingReturnsStat.Add(rollingReturnsStatMean);
                rollingReturnsStatStandardDeviation = standardDeviation(meanCalc);
                rollingReturnsStat.Add(rollingReturnsStatStandardDeviation);
                rollingReturnsStatMax = meanCalc.Max();
                rollingReturnsStat.Add(rollingReturnsStatMax);
                rollingReturnsStatMin = meanCalc.Min();
                rollingReturnsStat.Add(rollingReturnsStatMin);
                rollingReturnsStats.Add(rollingReturnsStat);
            }
            DataRow statsRow = null;
            // Transposes the results so each output row is one statistic and output columns 0 to 2
            // hold the first three periods. periods must therefore have at least three entries.
            for (int i = 0; i < rollingReturnsStats[0].Count; i++)
            {
                statsRow = rollingReturnsStatsTable.NewRow();
                statsRow[rollingReturnsStatsTable.Columns[0].ColumnName] = rollingReturnsStats[0][i];
                statsRow[rollingReturnsStatsTable.Columns[1].ColumnName] = rollingReturnsStats[1][i];
                statsRow[rollingReturnsStatsTable.Columns[2].ColumnName] = rollingReturnsStats[2][i];
                rollingReturnsStatsTable.Rows.Add(statsRow);
            }
            return rollingReturnsStatsTable;
        }
        /// <summary>
        /// Correlation entry point. It parses the same comma-separated inputs as
        /// rollingAnalysisWrapper, loads price history for the securities, and returns
        /// correlationMatrix's square jagged array.
        /// </summary>
        public double[][] correlationWrapper(string securities, string customerID, string facilityCode, string solveFor, string benchmark, string riskFreeRate, string date1, string date2, string weights)
        {
            DatabaseFunctions df = new DatabaseFunctions();
            DataTable securitiesHistory = new DataTable();
            DataTable portfolioHoldings = new DataTable();
            DataTable dates = new DataTable();
            DataTable benchmarkData = new DataTable();
            DateTime date1TimeDate = new DateTime();
            DateTime date2TimeDate = new DateTime();
            string[] securitiesArray = securities.Split(',');
            string[] weightsArray;
            if (weights.Length > 0)
            {
                weightsArray = weights.Split(',');
            }
            else
            {
                weightsArray = new string[0];
            }
            double[] weightsDouble = new double[weightsArray.Length];
            for (int i = 0; i < weightsArray.Length; i++)
            {
                weightsDouble[i] = Convert.ToDouble(weightsArray[i]);
            }
            securitiesHistory = df.retrieveSecuritiesData(securitiesArray, date1, date2);
            portfolioHoldings = df.getPortfolioHoldings(customerID, facilityCode);
            benchmarkData = df.retrieveBenchmarkData(benchmark, date1, date2);
            dates = df.retrieveDates(date1, date2);
            double riskFree = Convert.ToDouble(riskFreeRate);
            // Blank bounds fall back to the first and last rows of the date table, the same way
            // rollingAnalysisWrapper handles them.
            if (date1 != "")
            {
                date1TimeDate = Convert.ToDateTime(date1);
            }
            else
            {
                date1TimeDate = Convert.ToDateTime(dates.Rows[0]["SA_Date"]);
            }
            if (date2 != "")
            {
                date2TimeDate = Convert.ToDateTime(date2);
            }
            else
            {
                date2TimeDate = Convert.ToDateTime(dates.Rows[dates.Rows.Count - 1]["SA_Date"]);
            }
            securitiesHistory = df.retrieveSecuritiesData(securitiesArray, date1, date2);
            return correlationMatrix(securitiesArray, customerID, securitiesHistory, portfolioHoldings, dates, benchmarkData, date1TimeDate, date2TimeDate, weightsDouble, solveFor);
        }
        /// <summary>
        /// Fills an n×n jagged array where entry [j][i] is the Pearson correlation of closing
        /// prices between securities j and i, so diagonal entries are 1 whenever the price varies.
        /// Each security's rows are matched by trimmed long name or ISIN. Single quotes are doubled
        /// so the name stays a valid DataTable.Select string literal.
        /// </summary>
        public double[][] correlationMatrix(string[] securities, string customerID, DataTable securitiesHistory, DataTable portfolioHoldings, DataTable dates, DataTable benchmarkData, DateTime date1, DateTime date2, double[] weights, string solveFor)
        {
            double[][] correlationMat = new double[securities.Length][];
            for (int j = 0; j < securities.Length; j++)
            {
                correlationMat[j] = new double[securities.Length];
                for (int i = 0; i < securities.Length; i++)
                {
                    string securityJ = securities[j].Replace("'", "''");
                    string securityI = securities[i].Replace("'", "''");
                    // The two row arrays are later paired by position, not by matching SA_Date
                    // values.
                    DataRow[] foundRowsi = securitiesHistory.Select("TRIM(SA_Long_Name) = TRIM('" + securityJ + "') OR TRIM(SA_ISIN) = TRIM('" + securityJ + "')");
                    DataRow[] foundRowsj = securitiesHistory.Select("TRIM(SA_Long_Name) = TRIM('" + securityI + "') OR TRIM(SA_ISIN) = TRIM('" + securityI + "')");
                    double corr = correlation(foundRowsi, foundRowsj);
                    correlationMat[j][i] = corr;
                }
            }
            return correlationMat;
        }
        /// <summary>
        /// Pearson correlation of SA_Close values over the first min(n, m) rows of each array. For
        /// example, closes 1, 2, 3 against 2, 4, 6 give 1, and against 3, 2, 1 give -1. A constant
        /// price gives 0/0 = NaN, and an empty row array makes Average throw.
        /// </summary>
        public double correlation(DataRow[] securityOne, DataRow[] securityTwo)
        {
            double securityOneValue = 0.0;
            double securityTwoValue = 0.0;
            List<double> securityOneList = new List<double>();
            List<double> securityTwoList = new List<double>();
            for (int i = 0; i < Math.Min(securityOne.Length, securityTwo.Length); i++)
            {
                securityOneValue = Convert.ToDouble(securityOne[i]["SA_Close"]);
                securityOneList.Add(securityOneValue);
            }
            for (int i = 0; i < Math.Min(securityOne.Length, securityTwo.Length); i++)
            {
                securityTwoValue = Convert.ToDouble(securityTwo[i]["SA_Close"]);
                securityTwoList.Add(securityTwoValue);
            }
            if (securityOneList.Count != securityTwoList.Count)
                throw new ArgumentException("values must be the same length");

            var avg1 = securityOneList.Average();
            var avg2 = securityTwoList.Average();

            var sum1 = securityOneList.Zip(securityTwoList, (x1, y1) => (x1 - avg1) * (y1 - avg2)).Sum();

            var sumSqr1 = securityOneList.Sum(x => Math.Pow((x - avg1), 2.0));
            var sumSqr2 = securityTwoList.Sum(y => Math.Pow((y - avg2), 2.0));

            var result = sum1 / Math.Sqrt(sumSqr1 * sumSqr2);

            return result;
        }
        /// <summary>
        /// Same Pearson formula on two lists. Zip stops at the shorter list while the means and
        /// squared sums use each whole list, so the result is a correlation only for equal-length
        /// lists. Empty lists make Average throw.
        /// </summary>
        public double correlationList(List<double> securityOne, List<double> securityTwo)
        {
            var avg1 = securityOne.Average();
            var avg2 = securityTwo.Average();

            var sum1 = securityOne.Zip(securityTwo, (x1, y1) => (x1 - avg1) * (y1 - avg2)).Sum();

            var sumSqr1 = securityOne.Sum(x => Math.Pow((x - avg1), 2.0));
            var sumSqr2 = securityTwo.Sum(y => Math.Pow((y - avg2), 2.0));

            var result = sum1 / Math.Sqrt(sumSqr1 * sumSqr2);

            return result;
        }
        /// <summary>
        /// Sample covariance, dividing by n - 1. Lists of unequal length return 0 instead of
        /// throwing, and a single pair gives 0/0 = NaN. For example, [1, 2, 3] and [2, 4, 6] give
        /// (2 + 0 + 2) / 2 = 2.
        /// </summary>
        public double covariance(List<double> arr1, List<double> arr2)
        {
            if (arr1.Count == arr2.Count)
            {
                double result = 0;
                for (int i = 0; i < arr1.Count; i++)
                {
                    result += (arr1[i] - (arr1.Sum() / arr1.Count)) * (arr2[i] - (arr2.Sum() / arr2.Count));
                }
                return result / (arr1.Count - 1);
            }
            return 0;
        }
        /// <summary>
        /// Annualised portfolio volatility in percent, computed as sqrt(Σ wᵢ²σᵢ² + 2 Σᵢ&lt;ⱼ
        /// wᵢwⱼρᵢⱼσᵢσⱼ) × 100. The weights w are market-value shares on the last date in range, σ
        /// are annualised volatilities of daily returns, and ρ are price correlations.
        /// </summary>
        public string annualVolatility(DataTable securityHoldings, string[] securities, DataTable portfolioHoldings, string customerID, DataTable dates, DateTime date1, DateTime date2, double[] weights)
        {
            List<double> allWeights = new List<double>();
            double[,] allCorrelations = new double[securities.Length, securities.Length];
            double corr;
            double partOne = 0;
            List<double> securityReturns = portfolioValue(securities, customerID, securityHoldings, portfolioHoldings, dates, date1, date2, weights);
            if (securityReturns.Count == 0)
            {
                return "";
            }
            List<DateTime> listDates = new List<DateTime>();
            DateTime dateDT = new DateTime();
            double value = 0.0;
            List<double> quantities = new List<double>();
            double quantity;
            for (int i = 0; i < securities.Length; i++)
            {
                // Each quantity comes from the first holdings row whose CEHDF_Stock_Code equals
                // the security. A code with no row makes [0] throw.
                quantity = Convert.ToDouble(portfolioHoldings.Select("CEHDF_Stock_Code = '" + securities[i].Replace("'", "''") + "'")[0]["CEHDF_Available_Qty"]);
                quantities.Add(quantity);
            }
            double denomenator = 0;
            double numerator = 0;
            for (int i = 0; i < dates.Rows.Count; i++)
            {
                dateDT = Convert.ToDateTime(dates.Rows[i]["SA_Date"]);
                if (dateDT >= Convert.ToDateTime(date1) && dateDT <= Convert.ToDateTime(date2))
                {
                    listDates.Add(dateDT);
                }
            }
            // At least one date in the table must fall within date1..date2, or this index throws.
            DateTime lastDate = listDates[listDates.Count - 1];
            // Each weight is close × quantity divided by the total market value on the last date.
            // For example, closes 10 and 20 with quantities 30 and 10 give 300/500 = 0.6 and
            // 200/500 = 0.4. The ith price row is paired with the ith quantity, so the rows for
            // that date must follow the order of securities.
            DataRow[] securityHoldingsData = securityHoldings.Select("SA_Date = '" + lastDate.ToString() + "'");
            for (int i = 0; i < securityHoldingsData.Length; i++)
            {
                value = Convert.ToDouble(securityHoldingsData[i]["SA_Close"]);
                denomenator += value * quantities[i];
            }
            for (int i = 0; i < securityHoldingsData.Length; i++)
            {
                numerator = Convert.ToDouble(securityHoldingsData[i]["SA_Close"]) * quantities[i] / denomenator;
                allWeights.Add(numerator);
            }
            for (int i = 0; i < securities.Length; i++)
            {
                for (int j = 0; j < securities.Length; j++)
                {
                    string securityI = securities[i].Replace("'", "''");
                    string securityJ = securities[j].Replace("'", "''");
                    DataRow[] foundRowsi = securityHoldings.Select("TRIM(SA_Long_Name) = TRIM('" + securityI + "') OR TRIM(SA_ISIN) = TRIM('" + securityI + "')");
                    DataRow[] foundRowsj = securityHoldings.Select("TRIM(SA_Long_Name) = TRIM('" + securityJ + "') OR TRIM(SA_ISIN) = TRIM('" + securityJ + "')");
                    corr = correlation(foundRowsi, foundRowsj);
                    allCorrelations[i, j] = corr;
                }
            }
            for (int i = 0; i < allWeights.Count; i++)
            {
                string securityI = securities[i].Replace("'", "''");
                DataRow[] rows = securityHoldings.Select("TRIM(SA_Long_Name) = TRIM('" + securityI + "') OR TRIM(SA_ISIN) = TRIM('" + securityI + "')");
                List<double> prices = new List<double>();
                double returnx;
                for (int ii = 0; ii < rows.Length - 1; ii++)
                {
                    double rrr = 0;
                    rrr = (Convert.ToDouble(rows[ii + 1]["SA_Close"]) - Convert.ToDouble(rows[ii]["SA_Close"])) / Convert.ToDouble(rows[ii]["SA_Close"]);
                    prices.Add(rrr);
                }
                // The standard deviation of daily simple returns times √252 gives the annualised
                // σᵢ used in the own-variance term wᵢ²σᵢ².
                returnx = standardDeviation(prices) * Math.Sqrt(252);
                partOne += Math.Pow(allWeights[i], 2) * Math.Pow(returnx, 2);
            }

            for (int i = 0; i < securities.Length; i++)
            {
                // Cross terms cover each unordered pair i < j, which is why the sum is doubled.
                // Returns use only the rows the two securities share by position, and the
                // volatilities left after the inner loop are those over the full shared length.
                // Equal security strings leave both volatilities at 0, so such pairs add nothing.
                for (int j = i + 1; j < securities.Length; j++)
                {
                    double stdI = 0;
                    double returnxI = 0;
                    double returnxj = 0;
                    if (securities[i] != securities[j])
                    {
                        List<double> pricesI = new List<double>();
                        List<double> pricesJ = new List<double>();
                        double rrri = 0;
                        double rrrj = 0;
                        string securityI = securities[i].Replace("'", "''");
                        string securityJ = securities[j].Replace("'", "''");
                        DataRow[] rowsI = securityHoldings.Select("TRIM(SA_Long_Name) = TRIM('" + securityI + "') OR TRIM(SA_ISIN) = TRIM('" + securityI + "')");
                        DataRow[] rowsJ = securityHoldings.Select("TRIM(SA_Long_Name) = TRIM('" + securityJ + "') OR TRIM(SA_ISIN) = TRIM('" + securityJ + "')");
                        for (int ii = 0; ii < Math.Min(rowsI.Length, rowsJ.Length) - 1; ii++)
                        {
                            rrri = (Convert.ToDouble(rowsI[ii + 1]["SA_Close"]) - Convert.ToDouble(Convert.ToDouble(rowsI[ii]["SA_Close"]))) / Convert.ToDouble(rowsI[ii]["SA_Close"]);
                            pricesI.Add(rrri);
                            rrrj = (Convert.ToDouble(rowsJ[ii + 1]["SA_Close"]) - Convert.ToDouble(Convert.ToDouble(rowsJ[ii]["SA_Close"]))) / Convert.ToDouble(rowsJ[ii]["SA_Close"]);
                            pricesJ.Add(rrrj);
                            double stdI1 = standardDeviation(pricesI);
                            stdI = standardDeviation(pricesJ);
                            returnxI = stdI1 * Math.Sqrt(252);
                            returnxj = stdI * Math.Sqrt(252);
                        }
                    }
                    partOne += 2 * allWeights[i] * allWeights[j] * allCorrelations[i, j] * returnxI * returnxj;
                }
            }
            // Worked example: weights 0.5 and 0.5, σ 0.2 and 0.3, ρ 0.5 give 0.01 + 0.0225 + 0.015
            // = 0.0475. Its square root is 0.218, so the result is about 21.8.
            partOne = Math.Sqrt(partOne) * 100;
            return Convert.ToString(partOne);
        }
        /// <summary>
        /// Works from the simple period returns of the portfolio value series and returns an empty
        /// string when no values are found. The figure combines the mean and standard deviation of
        /// those returns, with 365 as the compounding exponent.
        /// </summary>
        public string historicalVAR(DataTable securitiesHistory, string customerID, string[] securitiesArray, DataTable dates, DataTable portfolioHoldings, DateTime date1, DateTime date2, double[] weights)
        {
            List<double> portValues = portfolioValue(securitiesArray, customerID, securitiesHistory, portfolioHoldings, dates, date1, date2, weights);
            if (portValues.Count == 0)
            {
                return "";
            }
            List<double> returns = new List<double>();
            for (int i = 0; i < portValues.Count - 1; i++)
            {
                double returnx = (portValues[i + 1] - portValues[i]) / portValues[i];
                returns.Add(returnx);
            }
            // Ascending exchange sort: each pass moves the largest remaining return to the end, so
            // n passes are enough, at O(n²) cost.
            for (int i = 0; i < returns.Count; i++)
            {
                for (int j = 0; j < returns.Count - 1; j++)
                {
                    if (returns[j] > returns[j + 1])
                    {
                        double temp = returns[j];
                        returns[j] = returns[j + 1];
                        returns[j + 1] = temp;
                    }
                }
            }
            double newValue = standardDeviation(returns);
            return Convert.ToString((Math.Pow((Math.Abs(returns.Average() - 1.82 * newValue) + 1) / 100, 365) - 1) * 100);
        }
        /// <summary>
        /// Ranks the sorted float returns by counting, for each return, how many others are
        /// strictly smaller. It then scales that count to a percent with integer division by Count
        /// - 1. Empty data returns an empty string.
        /// </summary>
        public string impliedVAR(DataTable securitiesHistory, string customerID, string[] securitiesArray, DataTable dates, DataTable portfolioHoldings, DateTime date1, DateTime date2, double[] weights)
        {
            List<double> portValues = portfolioValue(securitiesArray, customerID, securitiesHistory, portfolioHoldings, dates, date1, date2, weights);
            if (portValues.Count == 0)
            {
                return "";
            }
            List<float> returns = new List<float>();
            for (int i = 0; i < portValues.Count - 1; i++)
            {
                float returnx = (float)((portValues[i + 1] - portValues[i]) / portValues[i]);
                returns.Add(returnx);
            }
            for (int i = 0; i < returns.Count; i++)
            {
                for (int j = 0; j < returns.Count - 1; j++)
                {
                    if (returns[j] > returns[j + 1])
                    {
                        float temp = returns[j];
                        returns[j] = returns[j + 1];
                        returns[j + 1] = temp;
                    }
                }
            }
            double total = 0;
            // total is overwritten each pass, so it holds the rank of the last, largest return.
            // For example, five distinct returns give 4 × 100 / 4 = 100, and ties lower the count.
            // A single return divides by zero and throws, while no returns leave total at 0.
            for (int i = 0; i < returns.Count; i++)
            {
                int greaterVal = 0;
                for (int j = 0; j < returns.Count; j++)
                {
                    if (returns[i] > returns[j])
                    {
                        greaterVal++;
                    }
                }
                total = (greaterVal * 100) / (returns.Count - 1);
            }
            return Convert.ToString(total);
        }
    }
}
