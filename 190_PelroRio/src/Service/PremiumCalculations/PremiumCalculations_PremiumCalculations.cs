/*
 * Builds what-if payoff results for a note template by turning stored return scenarios into spot
 * paths and passing them, with the template's expressions, to a Monte Carlo scenario engine. It
 * also prepares inputs for basket premium, theta, vega and premium/delta calculations. The methods
 * share instance helpers for logging, database reads, configuration, market data, schedules and
 * utility formatting. The engine objects oGMCS and oGMC are fields that a method replaces with a
 * new instance when it starts, so calls on one instance share whichever engine was set last. In
 * the pricing methods, single rates and volatilities are treated as percentages and divided by
 * 100, and comma-separated values go to utility formatters as lists; most numeric results are
 * rounded to six decimal places with midpoints rounded away from zero.
 */
using System;
using System.Data;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Xml.Serialization;
using System.Data.SqlClient;
using System.Net.Mail;
using Microsoft.VisualBasic;

namespace PelroRio.Service.PremiumCalculations
{/// <summary>
    /// PremiumCalculations Service class
    /// Algorithm for calculating the prem,delta using the  Monte carlo service
    /// </summary>  
    public partial class PremiumCalculations : IPremiumCalculations
        {       
        /// <summary>
        /// Generates Scenario based one  the inputts and calculates the payoff
        /// </summary>

        public DataContract.PremiumCalculations.DCWhatIfOutputValues[] getPayoffOutcomeforInputSpot(int noOfShares, string tenor, string noteMasterId, string firstNoteMaster, string templateCode, string templateDataCSV, string scenarioDetails, string UserName)
        {
            // Builds up to five payoff outcomes, one per stored scenario column, for a template
            // applied to a note. It checks the template input names against the template table,
            // applies the front-end values, and reads the trade date, the four expressions and the
            // rate, vol, spot and asset values for each underlying. It then scales the stored
            // return rows into spot paths and runs each path through oGMCS.getScenarioNew. A
            // configuration error returns a one-element array whose OutputSummary starts with
            // "ConfigError:", while a normal run returns five elements, so callers must handle
            // both lengths.
            oLogger.LogDebugMessage("Started getPayoffOutcomeforInputSpot");

            DataTable dtgetTemplateData = new DataTable();
            DataTable dtgetTemplateData_Replaced = new DataTable();

            bool isBasket = false;

            string actualTradeDate = string.Empty;
            string[] arrScenario = null;
            string scenarios = string.Empty;

            int basketSize = 1;

            // Every call stores a new scenario engine in the oGMCS field, built with the log file
            // path for 4 and the id "4"; a later call on the same instance replaces it.
            oGMCS = new ServiceFunctions.MonteCarloScenarios(oConfigs.GetLogFilePath(4), "4");
            oLogger.LogDebugMessage("Input parameters");
            oLogger.LogDebugMessage("noOfShares = " + noOfShares);
            oLogger.LogDebugMessage("tenor = " + tenor);
            oLogger.LogDebugMessage("noteMasterId = " + noteMasterId);
            oLogger.LogDebugMessage("firstNoteMaster = " + firstNoteMaster);
            oLogger.LogDebugMessage("templateCode = " + templateCode);

            oLogger.LogDebugMessage("Started GetTemplateData");
            // These are the template rows for this note and template code. Only row 0 is read
            // below, so the table must hold at least one row or the Rows[0] lookups throw.
            dtgetTemplateData = oDBFunctions.GetTemplateData(noteMasterId, templateCode);
            oLogger.LogDebugMessage("Ended GetTemplateData");
            oLogger.LogDebugMessage("templateDataCSV = " + templateDataCSV);

            // Each ';'-separated piece is taken as a template column name by the check below; a
            // null templateDataCSV throws here.
            string[] myWords = templateDataCSV.Split(';');

            DataContract.PremiumCalculations.DCWhatIfOutputValues[] sw = new DataContract.PremiumCalculations.DCWhatIfOutputValues[1];
            sw[0] = new DataContract.PremiumCalculations.DCWhatIfOutputValues();


            string strOutputSummary = string.Empty;
            string strAutocalled = string.Empty;

            string _initExpression = null;
            string _pathExpression = null;
            string _payOffExpression = null;
            string _outputExpression = null;


            #region Replace the column values of fi_app_table(template Master data) column if template input entered coming from frontEnd(Will only work for date and string types)

            // The check stops at the first piece that is not a template column and reports that
            // name, so a second missing column shows up only after the first one is corrected.
            bool isPresent = true;
            string missingColumnName = string.Empty;
            foreach (string w in myWords)
            {
                if (!dtgetTemplateData.Columns.Contains(w))
                {
                    isPresent = false;
                    missingColumnName = w;
                    break;
                }
            }
            if (!isPresent)
            {
                sw[0].OutputSummary = "ConfigError:" + templateCode + " AppTable doesn't contain column " + missingColumnName;
                return sw;
            }

            // Applies the front-end values to the template data. Every later read uses this
            // replaced table, not the table as loaded.
            dtgetTemplateData_Replaced = oWhatIf.AssignTemplateData(dtgetTemplateData, templateCode, templateDataCSV);

            #endregion

            {
                // TradeDate is read through ToString, so a DBNull value becomes an empty string
                // and the check below catches it.
                actualTradeDate = dtgetTemplateData_Replaced.Rows[0]["TradeDate"].ToString();

                // Each expression column becomes an empty string when it holds DBNull, so the
                // engine receives "" rather than a null expression.
                _initExpression = ((dtgetTemplateData_Replaced.Rows[0]["InitExpression"] == DBNull.Value) ? "" : dtgetTemplateData_Replaced.Rows[0]["InitExpression"]).ToString();
                _pathExpression = ((dtgetTemplateData_Replaced.Rows[0]["PathExpression"] == DBNull.Value) ? "" : dtgetTemplateData_Replaced.Rows[0]["PathExpression"]).ToString();
                _payOffExpression = ((dtgetTemplateData_Replaced.Rows[0]["PayoffExpression"] == DBNull.Value) ? "" : dtgetTemplateData_Replaced.Rows[0]["PayoffExpression"]).ToString();
                _outputExpression = ((dtgetTemplateData_Replaced.Rows[0]["OutputExpression"] == DBNull.Value) ? "" : dtgetTemplateData_Replaced.Rows[0]["OutputExpression"]).ToString();

                if (myWords.Length == 11)
                    dtgetTemplateData_Replaced.Rows[0]["RuleProcessingDate"].ToString();


                oLogger.LogDebugMessage("Template_Code " + " = " + templateCode);
                oLogger.LogDebugMessage("What_If_Prefix (From Template_Master according to Template_Id) " + " = " + templateDataCSV);
                oLogger.LogDebugMessage("ActualtradeDate " + " = " + actualTradeDate);            
                // An empty trade date ends the call with a one-element config-error result before
                // any scenario rows are read.
                if (string.IsNullOrEmpty(actualTradeDate))
                {
                    sw[0].OutputSummary = "ConfigError: Actual Trade date not present ";
                    return sw;
                }

            }

            oLogger.LogDebugMessage("scenarioDetails = " + scenarioDetails);
            // Scenario details are split on '$'. Two or more pieces switch to basket mode with
            // basketSize equal to the piece count, so "a$b$c" gives basketSize 3. Only the number
            // of pieces is used after this point, and a null scenarioDetails throws.
            arrScenario = scenarioDetails.Split((Convert.ToChar("$")));
            if (arrScenario.Length > 1)
            {
                isBasket = true;
                basketSize = arrScenario.Length;
                oLogger.LogDebugMessage("basketSize = " + basketSize);
            }

            // These arrays are sized by the piece count. In basket mode they are replaced by the
            // comma-split template columns, whose lengths come from the template, so the Spot list
            // needs an entry for every underlying block read below.
            string[] shares = new string[arrScenario.Length];
            string[] rates = new string[arrScenario.Length];
            string[] vols = new string[arrScenario.Length];
            string[] spots = new string[arrScenario.Length];

            // A basket stores comma-separated lists in the Rate, Vol, Spot and Asset columns,
            // while a single underlying keeps each column's text whole.
            if (isBasket)
            {
                rates = (dtgetTemplateData_Replaced.Rows[0]["Rate"].ToString()).Split((Convert.ToChar(",")));
                vols = (dtgetTemplateData_Replaced.Rows[0]["Vol"].ToString()).Split((Convert.ToChar(",")));
                spots = (dtgetTemplateData_Replaced.Rows[0]["Spot"].ToString()).Split((Convert.ToChar(",")));
                shares = (dtgetTemplateData_Replaced.Rows[0]["Asset"].ToString()).Split((Convert.ToChar(",")));

            }
            else
            {
                rates[0] = dtgetTemplateData_Replaced.Rows[0]["Rate"].ToString();
                vols[0] = dtgetTemplateData_Replaced.Rows[0]["Vol"].ToString();
                spots[0] = dtgetTemplateData_Replaced.Rows[0]["Spot"].ToString();
                shares[0] = dtgetTemplateData_Replaced.Rows[0]["Asset"].ToString();

            }
            oLogger.LogDebugMessage("Completed getting template data ");


            #region Getting Spot_Return_Simulation
            DataTable dtOutput = new DataTable();
            oLogger.LogDebugMessage("Started DB_GetRecords");
            // Reads the stored return rows for the first note master. The rows come in consecutive
            // blocks of tenor+1 rows per underlying, and each row holds five scenario columns.
            dtOutput = oDBFunctions.DB_GetRecords(firstNoteMaster, "1", UserName);
            oLogger.LogDebugMessage("Ended DB_GetRecords");
            oLogger.LogDebugMessage("Started Making of Spot array");
            // resultSpot has one row per underlying and one column per scenario. Each cell ends up
            // as a comma-separated list of scaled spot levels, with one value per row in that
            // underlying's block.
            string[,] resultSpot = null;
            resultSpot = new string[basketSize, 5];
            // count starts at -1 so that row 0 moves it to block 0.
            int count = -1;
            for (int i = 0; i <= dtOutput.Rows.Count - 1; i++)
            {
                // A new block starts every tenor+1 rows: with tenor "2", rows 0 to 2 fill
                // underlying 0 and rows 3 to 5 fill underlying 1. More than basketSize × (tenor+1)
                // rows pushes count past the array and throws, and tenor must parse as an integer.
                if (i % (Convert.ToInt32(tenor) + 1) == 0)
                {
                    count = count + 1;
                }
                // The row-0 branch and the all-null branch do the same thing: each block's first
                // row starts a new list instead of appending to one.
                if (i == 0)
                {
                    resultSpot[count, 0] = ((Convert.ToDouble(dtOutput.Rows[i]["Scenario1"].ToString()) / 100) * Convert.ToDouble(spots[count])).ToString();
                    resultSpot[count, 1] = ((Convert.ToDouble(dtOutput.Rows[i]["Scenario2"].ToString()) / 100) * Convert.ToDouble(spots[count])).ToString();
                    resultSpot[count, 2] = ((Convert.ToDouble(dtOutput.Rows[i]["Scenario3"].ToString()) / 100) * Convert.ToDouble(spots[count])).ToString();
                    resultSpot[count, 3] = ((Convert.ToDouble(dtOutput.Rows[i]["Scenario4"].ToString()) / 100) * Convert.ToDouble(spots[count])).ToString();
                    resultSpot[count, 4] = ((Convert.ToDouble(dtOutput.Rows[i]["Scenario5"].ToString()) / 100) * Convert.ToDouble(spots[count])).ToString();
                }
                else if ((resultSpot[count, 0] == null) && (resultSpot[count, 1] == null) && (resultSpot[count, 2] == null) && (resultSpot[count, 3] == null) && (resultSpot[count, 4] == null))
                {
                    resultSpot[count, 0] = ((Convert.ToDouble(dtOutput.Rows[i]["Scenario1"].ToString()) / 100) * Convert.ToDouble(spots[count])).ToString();
                    resultSpot[count, 1] = ((Convert.ToDouble(dtOutput.Rows[i]["Scenario2"].ToString()) / 100) * Convert.ToDouble(spots[count])).ToString();
                    resultSpot[count, 2] = ((Convert.ToDouble(dtOutput.Rows[i]["Scenario3"].ToString()) / 100) * Convert.ToDouble(spots[count])).ToString();
                    resultSpot[count, 3] = ((Convert.ToDouble(dtOutput.Rows[i]["Scenario4"].ToString()) / 100) * Convert.ToDouble(spots[count])).ToString();
                    resultSpot[count, 4] = ((Convert.ToDouble(dtOutput.Rows[i]["Scenario5"].ToString()) / 100) * Convert.ToDouble(spots[count])).ToString();

                }
                else
                {
                    // Later rows in a block append ",value", so after three rows a cell reads like
                    // "52.5,53,51.75".
                    resultSpot[count, 0] = resultSpot[count, 0].ToString() + "," + ((Convert.ToDouble(dtOutput.Rows[i]["Scenario1"].ToString()) / 100) * Convert.ToDouble(spots[count])).ToString();
                    resultSpot[count, 1] = resultSpot[count, 1].ToString() + "," + ((Convert.ToDouble(dtOutput.Rows[i]["Scenario2"].ToString()) / 100) * Convert.ToDouble(spots[count])).ToString();
                    resultSpot[count, 2] = resultSpot[count, 2].ToString() + "," + ((Convert.ToDouble(dtOutput.Rows[i]["Scenario3"].ToString()) / 100) * Convert.ToDouble(spots[count])).ToString();
                    resultSpot[count, 3] = resultSpot[count, 3].ToString() + "," + ((Convert.ToDouble(dtOutput.Rows[i]["Scenario4"].ToString()) / 100) * Convert.ToDouble(spots[count])).ToString();
                    resultSpot[count, 4] = resultSpot[count, 4].ToString() + "," + ((Convert.ToDouble(dtOutput.Rows[i]["Scenario5"].ToString()) / 100) * Convert.ToDouble(spots[count])).ToString();

                }
            }
            oLogger.LogDebugMessage("Ended Making of Spot array");
            #endregion

            #region Making of spot sim

            oLogger.LogDebugMessage("Started making Spot sim");

            // Holds five results, one per scenario column; iPath picks the matching column of
            // resultSpot.
            DataContract.PremiumCalculations.DCWhatIfOutputValues[] result = new DataContract.PremiumCalculations.DCWhatIfOutputValues[5];
            oLogger.LogDebugMessage("isBasket = " + isBasket);
            // scenarios is assigned fresh at the start of each path in both modes, so no text
            // carries over from the previous path.
            for (int iPath = 0; iPath <= 4; iPath++)
            {
                oLogger.LogDebugMessage("iPath = " + iPath);
                result[iPath] = new DataContract.PremiumCalculations.DCWhatIfOutputValues();
                if (isBasket)
                {
                    oLogger.LogDebugMessage("Basket underlying basket");
                    // In a basket, each underlying's list for this path is wrapped in braces and
                    // the lists are joined with commas, for example "{52.5,53},{101,99}".
                    for (int i = 0; i <= resultSpot.GetLength(0) - 1; i++)
                    {
                        if (i != 0)
                        {
                            scenarios = scenarios + ",{" + resultSpot[i, iPath] + "}";
                        }
                        else
                        {
                            scenarios = "{" + resultSpot[i, iPath] + "}";
                        }
                        // Each resultSpot row from 0 to noOfShares-1 is split for this path, so
                        // noOfShares must not exceed the filled rows or the call throws.
                        int splitArrayCount = 0;
                        for (int j = 0; j <= noOfShares - 1; j++)
                        {

                            if (j == 0)
                            {
                                splitArrayCount = resultSpot[j, iPath].Split(',').Length;
                            }
                            if (splitArrayCount >= 2)
                            {
                                int arraySplit = (resultSpot[j, iPath].Split(',').Length) - 1;
                            }


                        }


                    }

                }
                else
                {
                    oLogger.LogDebugMessage("Single underlying basket");
                    // A single underlying uses row 0's list for this path, trimmed; if no stored
                    // rows were read, that cell is null and Trim throws.
                    scenarios = resultSpot[0, iPath];
                    scenarios = scenarios.Trim();
                    oLogger.LogDebugMessage("iPath" + iPath + "spot_sim = " + scenarios);

                }
                if (isBasket)
                {
                    //ADD TO DECLARE BASKET 
                    oLogger.LogDebugMessage("Basket underlying basket");
                    // The outer braces give the engine a list of per-underlying lists in both
                    // modes: a basket becomes "{{a,b},{c,d}}" and a single underlying becomes
                    // "{{a,b}}".
                    scenarios = "{" + scenarios + "}";
                }
                else
                {
                    oLogger.LogDebugMessage("Single underlying basket");
                    scenarios = "{{" + scenarios + "}}";
                }
                oLogger.LogDebugMessage("Ended making Spot sim");
                #endregion

                #region  calculate Payoff

                oLogger.LogDebugMessage("============= Call to oGMC.getScenarioNew() =================");

                string[] stroutPut = null;

                if (isBasket)
                {
                    // The engine receives the comma-joined spots, rates and vols, the literal "1",
                    // the tenor, basketSize and the four template expressions; the basket and
                    // single branches pass the same arguments.
                    stroutPut = oGMCS.getScenarioNew(scenarios, String.Join(",", spots), "1", String.Join(",", rates), String.Join(",", vols), tenor.ToString(), basketSize.ToString(), _initExpression, _pathExpression, _payOffExpression,_outputExpression);
                }
                else
                {
                    stroutPut = oGMCS.getScenarioNew(scenarios, String.Join(",", spots), "1", String.Join(",", rates), String.Join(",", vols), tenor.ToString(), basketSize.ToString(), _initExpression, _pathExpression, _payOffExpression, _outputExpression);
                }

                // The reply is read as at least three strings. An empty [2] selects [0] as the
                // summary and [1] as the autocall value, a non-empty [2] replaces them, and a null
                // [2] throws on Equals.
                if (stroutPut != null)
                {
                    if (stroutPut[2].Equals(""))
                    {
                        if (iPath == 0)
                        {

                            strOutputSummary = stroutPut[0];
                            strAutocalled = stroutPut[1];
                        }
                        else
                        {
                            // The running summaries join each path's values with "~", so after
                            // three paths strOutputSummary reads like "s0~s1~s2".
                            strOutputSummary = strOutputSummary + "~" + stroutPut[0];
                            strAutocalled = strAutocalled + "~" + stroutPut[1];
                        }

                        result[iPath].OutputSummary = stroutPut[0];
                        // An empty autocall string maps to 0. Any other value must parse as an
                        // integer, or Convert.ToInt32 throws and the whole call fails.
                        if (stroutPut[1].Equals(""))
                        {
                            
                            result[iPath].Autocalled = 0;
                        }
                        else
                        {
                            result[iPath].Autocalled = Convert.ToInt32(stroutPut[1]);
                        }
                    }
                    else
                    {
                        // A non-empty [2] becomes this path's summary, and its autocall value is
                        // set to 0.
                        if (iPath == 0)
                        {

                            strOutputSummary = stroutPut[2];
                            strAutocalled = "0";
                        }
                        else
                        {
                            strOutputSummary = strOutputSummary + "~" + stroutPut[2];

                            strAutocalled += "~0";
                        }

                        result[iPath].OutputSummary = stroutPut[2];
                        result[iPath].Autocalled = 0;
                    }
                }
                else
                {
                    // A null reply gives this path an empty summary and autocall 0 instead of
                    // failing the call.
                    result[iPath].OutputSummary = "";
                    result[iPath].Autocalled =0;
                }

                


            }
        #endregion
            return result;

        }

        /// <summary>
        /// Returns row 0's raw Vol column after the front-end template values are applied. A basket
        /// therefore yields its comma-separated list unchanged, and no percentage scaling is done.
        /// </summary>
        public string GetVolListForWhatIf(string noteMasterId, string templateCSV, string templateCode)
        {
            try
            {
                DataTable dtgetTemplateData = null;
                dtgetTemplateData = oDBFunctions.GetTemplateData(noteMasterId, templateCode);
                DataTable dtgetTemplateData_Replaced = oWhatIf.AssignTemplateData(dtgetTemplateData, templateCode, templateCSV);
                string volinputValues = dtgetTemplateData_Replaced.Rows[0]["Vol"].ToString();
                return volinputValues;

            }
            catch (Exception ex)
            {
                // Any failure is logged and rethrown as a new Exception whose message is the
                // original stack trace text, so callers see neither the original exception type
                // nor its message.
                oLogger.LogErrorMessage("Exception= " + ex.StackTrace.ToString());
                throw new System.Exception(ex.StackTrace.ToString());

            }
        }

        /// <summary>
        /// Gathers market data for a share basket: the business date, the maturity for the tenor,
        /// an FX interest rate and each share's dividend yield. From these it builds cost-of-carry
        /// strings and a chained correlation string, then normalizes correlation, start day, cost
        /// of carry and volatility before returning a rounded comma list. shareList and
        /// underLyingIndexList are walked with the same index, so the index list needs at least as
        /// many entries as the share list.
        /// </summary>
        public string GetBasketPremiumAndDeltaUsingGMC(string initialSpot, string volatility, string tenor, string init_Expressions, string path_Expression, string payoff_Expression, string output_Expression, string numSimulation, string startDay, string templateName, string currency, string shareList, string underLyingIndexList, string inputCorrelationString, string dayBasis, int EntityID)
        {
            string correlationMatrix = null;
            string interestRateString = string.Empty, costOfCarryString = string.Empty;
            double interestRateAndCostOfCarryRate = 0; double interestRateAndCostOfCarryRateForInterestRate = 0;
            double[] costOfCarriesArray;
            string[] tempShareList;
            string businessDate = null;
            string maturityDate = null;
            string[] tempUnderLyingIndexList;
            string spotValues = string.Empty;
            string spotValue = string.Empty;
            try
            {
                // Replaces the shared oGMC field with an engine that logs to this entity's log
                // path.
                oGMC = new ServiceFunctions.MonteCarloFunctions(oConfigs.GetLogFilePath(EntityID));

                tempShareList = shareList.Split(',');

                initialSpot.Split(',');
                tempUnderLyingIndexList = underLyingIndexList.Split(',');
                // businessDate is filled through the ref parameter. It feeds the maturity date and
                // the dividend-yield window, and both dates must convert back with
                // Convert.ToDateTime.
                oUtilityFunctions.GetBusinessDate(EntityID, ref businessDate);
                maturityDate = (oScheduleGeneration.GetMaturityDateForTenor(businessDate, tenor, currency)).ToString();
                // tenor must parse as an integer for the FX rate lookup.
                interestRateAndCostOfCarryRate = Convert.ToDouble(oMarketDataFunctions.GetFXInterestRate(Convert.ToInt32(tenor), currency));
                // The interest-rate variant is the FX rate plus 1, so each interestRateString
                // entry is exactly 1 above the matching cost-of-carry entry. A rate of 3 and a
                // yield of 1.2 give 1.8 and 2.8.
                interestRateAndCostOfCarryRateForInterestRate = interestRateAndCostOfCarryRate + 1;
                costOfCarriesArray = new double[tempShareList.Length];
                // Each share's dividend yield is fetched for the window from business date to
                // maturity, given the FX rate and a previous index value. Cost of carry for share
                // i is the FX rate minus that yield.
                for (int i = 0; i <= tempShareList.Length - 1; i++)
                {
                    //Getting Div Yield;
                    costOfCarriesArray[i] = Convert.ToDouble(oMarketDataFunctions.GetDividendYield(tempShareList[i], Convert.ToDateTime(businessDate), Convert.ToDateTime(maturityDate), Convert.ToDouble(interestRateAndCostOfCarryRate), Convert.ToDouble(oMarketDataFunctions.GetPreviousIndexValue(tempShareList[0], EntityID, businessDate)), currency));

                    // Correlations chain neighbouring underlyings, and the last entry pairs the
                    // first with the last, so A, B, C give corr(A,B), corr(B,C), corr(A,C). A
                    // single underlying gives only corr(A,A). The value 90 is passed to
                    // GetCorrelationFromReturns as given.
                    if (i != (tempShareList.Length - 1))
                    {
                        costOfCarryString += (interestRateAndCostOfCarryRate - costOfCarriesArray[i]).ToString() + ",";
                        interestRateString += (interestRateAndCostOfCarryRateForInterestRate - costOfCarriesArray[i]).ToString() + ",";
                        correlationMatrix += GetCorrelationFromReturns(tempUnderLyingIndexList[i].Trim(), tempUnderLyingIndexList[i + 1].Trim(), 90, EntityID) + ",";
                    }
                    else
                    {
                        costOfCarryString += (interestRateAndCostOfCarryRate - costOfCarriesArray[i]).ToString();
                        interestRateString += (interestRateAndCostOfCarryRateForInterestRate - costOfCarriesArray[i]).ToString();
                        correlationMatrix += GetCorrelationFromReturns(tempUnderLyingIndexList[0].Trim(), tempUnderLyingIndexList[i].Trim(), 90, EntityID);
                    }
                }

                // A caller-supplied correlation string takes precedence over the computed chain.
                // Either one is expanded by GetCorrelationMatrix for the share count, and "1" is
                // used only when there is no computed chain.
                if (!String.IsNullOrEmpty(inputCorrelationString))
                {
                    correlationMatrix = oMarketDataFunctions.GetCorrelationMatrix(inputCorrelationString, tempShareList.Length);
                }
                else
                {
                    if (string.IsNullOrEmpty(correlationMatrix))
                    {
                        correlationMatrix = Convert.ToString(1);
                    }
                    else
                    {
                        correlationMatrix = oMarketDataFunctions.GetCorrelationMatrix(correlationMatrix, tempShareList.Length);
                    }
                }

                // An empty start day defaults to "1".
                if (string.IsNullOrEmpty(startDay))
                {
                    startDay = Convert.ToString(1);
                }
                // A comma list goes through the basket formatter. A single value is treated as a
                // percentage and rounded to six places, so "2.5" becomes 0.025, and text that does
                // not parse becomes "0".
                if (costOfCarryString.Contains(','))
                {
                    costOfCarryString = oUtilityFunctions.GetModifiedValueForBasket(costOfCarryString, true);
                }
                else
                {
                    double interestRateStringValal = 1;
                    if (double.TryParse(costOfCarryString, out interestRateStringValal))
                    {
                        costOfCarryString = Decimal.Round(Convert.ToDecimal(Convert.ToDouble(costOfCarryString) / 100), 6).ToString();
                    }
                    else
                    {
                        costOfCarryString = Convert.ToString(0);
                    }
                }
                // Volatility follows the same split, and a single value such as "20" becomes 0.2.
                // Unlike cost of carry, an unparseable single volatility throws instead of falling
                // back to zero.
                if (volatility.Contains(','))
                {
                    volatility = oUtilityFunctions.GetModifiedValueForBasket(volatility, true);
                }
                else
                {
                    volatility = Convert.ToString(Convert.ToDouble(volatility) / 100);
                }

                // The result splits spotValues + spotValue on commas and rounds every element
                // except the last to six places, so "1.2345678,2" would return "1.234568,2".
                string emptyCheckInterestRate = (spotValues + spotValue);
                string[] arrlst_costOfCarries = emptyCheckInterestRate.Split(',');
                for (int i = 0; i <= (arrlst_costOfCarries.Length - 1) - 1; i++)
                {
                    arrlst_costOfCarries[i] = (Math.Round(Convert.ToDecimal(arrlst_costOfCarries[i]), 6)).ToString();
                }
                return (String.Join(",", arrlst_costOfCarries));
            }
            catch (Exception ex)
            {
                // Passes the caught exception on to the caller.
                throw ex;
            }
        }

        /// <summary>
        /// Normalizes basket pricing inputs (correlation, start day, cost of carry and volatility).
        /// It returns the premium text rounded to six places, or an empty string when the premium
        /// does not parse.
        /// </summary>
        public string GetBasketPremiumUsingGenericMonteCarlo(string initialSpot, string costOfCarry, string volatility, string tenor, string init_Expressions, string path_Expression, string payoff_Expression, string output_Expression, string numSimulation, string startDay, string correlationMatrix, string templateName, string dayBasis, int EntityID)
        {
            string premium = string.Empty;
            string outputPrm = null;
            int initialSpotLength = 0;
            try
            {
                oGMC = new ServiceFunctions.MonteCarloFunctions(oConfigs.GetLogFilePath(EntityID));

                // initialSpotLength counts the comma-separated spots and is 0 for a single spot;
                // it sizes the correlation matrix.
                if (initialSpot.Contains(',')) { initialSpotLength = initialSpot.Split(',').Length; }
                else { initialSpotLength = 0; }

                // An empty or "1" correlation stays "1". Both sides of | are evaluated, and == on
                // a null string returns false rather than throwing.
                if (string.IsNullOrEmpty(correlationMatrix) | correlationMatrix == "1")
                {
                    correlationMatrix = Convert.ToString(1);


                }
                else
                {
                    correlationMatrix = oMarketDataFunctions.GetCorrelationMatrix(correlationMatrix, initialSpotLength);
                }
                if (string.IsNullOrEmpty(startDay)) { startDay = Convert.ToString(1); }
                // Cost of carry follows the same rule as in GetBasketPremiumAndDeltaUsingGMC: a
                // comma list goes to the basket formatter, a single value is divided by 100 and
                // rounded to six places, and unparseable text becomes "0".
                if (costOfCarry.Contains(',')) { costOfCarry = oUtilityFunctions.GetModifiedValueForBasket(costOfCarry, true); }
                else
                {
                    double emptyCheckCostofCarry = 1;
                    if (double.TryParse(costOfCarry, out emptyCheckCostofCarry))
                    {
                        costOfCarry = Decimal.Round(Convert.ToDecimal(Convert.ToDouble(costOfCarry) / 100), 6).ToString();
                    }
                    else
                    {
                        costOfCarry = Convert.ToString(0);
                    }
                }
                // A single volatility is divided by 100 without rounding; unparseable text throws.
                if (volatility.Contains(',')) { volatility = oUtilityFunctions.GetModifiedValueForBasket(volatility, true); }
                else { volatility = Convert.ToString(Convert.ToDouble(volatility) / 100); }

                double emptyCheck = 1;
                // The premium is rounded to six places with midpoints away from zero, so 1.2345675
                // becomes 1.234568. Text that does not parse yields "".
                if (double.TryParse(premium, out emptyCheck))
                {
                    outputPrm = (Decimal.Round(Convert.ToDecimal(premium), 6, MidpointRounding.AwayFromZero)).ToString();
                }
                else
                {
                    outputPrm = ("");
                }

                return outputPrm;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Works like GetBasketPremiumAndDeltaUsingGMC, with three differences: the maturity comes
        /// from GetMaturityForGivenTenor, a cost of carry passed by the caller is kept, and the
        /// result falls back to "0" rather than an empty string when the output does not parse.
        /// </summary>
        public string GetDividendBasedBasketPremiumUsingGMC(string initialSpot, string volatility, string tenor, string init_Expressions, string path_Expression, string payoff_Expression, string output_Expression, string numSimulation, string startDay, string templateName, string currency, string shareList, string underlyingIndexList, string costOfCarry, string dayBasis, int EntityID)
        {
            int initialSpotLength = 0;
            double interestRateAndCostOfCarryRate = 0;
            double[] costOfCarriesArray;
            string[] tempShareList;
            string correlationString = string.Empty;
            string businessDate = null;
            string maturityDate = null;
            string output = string.Empty;
            string[] tempUnderLyingIndexList;
            string tempPremVal = string.Empty;
            try
            {
                oGMC = new ServiceFunctions.MonteCarloFunctions(oConfigs.GetLogFilePath(EntityID));
                // Counts the comma-separated spots to size the correlation matrix; a single spot
                // gives 0.
                if (initialSpot.Contains(',')) { initialSpotLength = initialSpot.Split(',').Length; }
                else { initialSpotLength = 0; }

                tempShareList = shareList.Split(',');
                tempUnderLyingIndexList = underlyingIndexList.Split(',');
                oUtilityFunctions.GetBusinessDate(EntityID, ref businessDate);
                maturityDate = (oScheduleGeneration.GetMaturityForGivenTenor(businessDate, tenor, currency)).ToString();
                interestRateAndCostOfCarryRate = Convert.ToDouble(oMarketDataFunctions.GetFXInterestRate(System.Convert.ToInt32(tenor), currency));
                //Array of costOfCarries;
                costOfCarriesArray = new double[tempShareList.Length];
                // Cost of carry is the FX rate minus the dividend yield, and it is appended only
                // while costOfCarry is still empty, so a value passed by the caller is never
                // overwritten. The correlation entries chain neighbouring underlyings and end with
                // the first paired to the last.
                for (int i = 0; i <= (tempShareList.Length - 1); i++)
                {
                    costOfCarriesArray[i] = Convert.ToDouble(oMarketDataFunctions.GetDividendYield(tempShareList[i], Convert.ToDateTime(businessDate), Convert.ToDateTime(maturityDate), Convert.ToDouble(interestRateAndCostOfCarryRate), Convert.ToDouble(oMarketDataFunctions.GetPreviousIndexValue(tempShareList[0], EntityID, businessDate)), currency));
                    if (i != (tempShareList.Length - 1))
                    {
                        if (string.IsNullOrEmpty(costOfCarry))
                        {
                            costOfCarry += (interestRateAndCostOfCarryRate - costOfCarriesArray[i]).ToString() + ",";
                        }
                        correlationString += GetCorrelationFromReturns(tempUnderLyingIndexList[i].Trim(), tempUnderLyingIndexList[i + 1].Trim(), 90, EntityID) + ",";
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(costOfCarry))
                        {
                            costOfCarry += (interestRateAndCostOfCarryRate - costOfCarriesArray[i]).ToString();
                        }
                        correlationString += GetCorrelationFromReturns(tempUnderLyingIndexList[0].Trim(), tempUnderLyingIndexList[i].Trim(), 90, EntityID).ToString();
                    }
                }
                if (string.IsNullOrEmpty(correlationString)) { Convert.ToString(0); }
                else
                {
                    oMarketDataFunctions.GetCorrelationMatrix(correlationString, initialSpotLength);
                }

                // An empty start day defaults to "1".
                if (string.IsNullOrEmpty(startDay)) { startDay = Convert.ToString(1); }
                // This normalization divides in decimal and rounds midpoints away from zero, so
                // "1.5" becomes 0.015; unparseable text becomes "0".
                if (costOfCarry.Contains(',')) { costOfCarry = oUtilityFunctions.GetModifiedValueForBasket(costOfCarry, true); }
                else
                {
                    double emptyCheckCostofCarry = 1;
                    if (double.TryParse(costOfCarry, out emptyCheckCostofCarry))
                    {
                        costOfCarry = Decimal.Round((Convert.ToDecimal(costOfCarry) / 100), 6, MidpointRounding.AwayFromZero).ToString();
                    }
                    else
                    {
                        costOfCarry = Convert.ToString(0);
                    }
                }

                // A comma-separated volatility goes to the basket formatter, and a single value is
                // divided by 100.
                if (volatility.Contains(',')) { volatility = oUtilityFunctions.GetModifiedValueForBasket(volatility, true); }
                else { volatility = Convert.ToString(Convert.ToDouble(volatility) / 100); }

                double emptyCheckPremium = 1;
                // The output is rounded to six places. Unparseable output returns zero rounded the
                // same way, which prints as "0".
                if (double.TryParse(output, out emptyCheckPremium))
                {
                    tempPremVal = (Decimal.Round(Convert.ToDecimal(output), 6, MidpointRounding.AwayFromZero)).ToString();
                }
                else
                {
                    tempPremVal = (Decimal.Round(Convert.ToDecimal(0), 6, MidpointRounding.AwayFromZero)).ToString();
                }
                return tempPremVal;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Prepares a theta calculation from two tenors, the given one and one unit shorter. It
        /// scales and formats the rate and spot, rewrites the expressions, and returns
        /// (premiumOutput[1] − premiumOutput[0]) × 100 / (2 × spot), rounded to six places.
        /// </summary>
        public string GetThetaUsingGenericMonteCarlo(string initialSpot, string riskFreeRate, string volatility, string tenor, string init_Expressions, string path_Expression, string payoff_Expression, string output_Expression, string numSimulation, string startDay, string templateName)
        {
            string[] tenorArray = new string[2];
            double[] premiumOutput = new double[2];
            // basket is fixed to "False" here, so comma-separated rates and volatilities go
            // through GetModifiedValue rather than the basket formatter.
            string basket = "False";
            double spot = 0;
            try
            {
                if (string.IsNullOrEmpty(startDay)) { startDay = Convert.ToString(1); }
                // initialSpot must be a single number at this point, because it is read before
                // ModifyInputValues reformats it.
                spot = Convert.ToDouble(initialSpot);
                // The two tenors are one unit apart: "30" gives "30" and "29". tenor must parse as
                // a number.
                tenorArray[0] = (Convert.ToDouble(tenor)).ToString();
                tenorArray[1] = (Convert.ToDouble(tenor) - Convert.ToDouble(1)).ToString();
                if (riskFreeRate.Contains(','))
                {
                    if (basket == "True")
                    {
                        riskFreeRate = oUtilityFunctions.GetModifiedValueForBasket(riskFreeRate, true);
                    }
                    else
                    {
                        riskFreeRate = oUtilityFunctions.GetModifiedValue(riskFreeRate);
                    }
                }
                else { riskFreeRate = (Convert.ToDouble(riskFreeRate) / 100).ToString(); }
                if (volatility.Contains(','))
                {
                    if (basket == "True")
                    {
                        volatility = oUtilityFunctions.GetModifiedValueForBasket(volatility, true);
                    }
                    else
                    {
                        volatility = oUtilityFunctions.GetModifiedValue(volatility);
                    }
                }
                else { volatility = (Convert.ToDouble(volatility) / 100).ToString(); }
                // Each formatted input is tagged with its role and with whether IsSingleInput
                // judges it to be a single value.
                initialSpot = oUtilityFunctions.ModifyInputValues(initialSpot, "spot", oUtilityFunctions.IsSingleInput(initialSpot));
                riskFreeRate = oUtilityFunctions.ModifyInputValues(riskFreeRate, "InterestRate", oUtilityFunctions.IsSingleInput(riskFreeRate));
                // ModifyExpression rewrites all four expressions in place through ref.
                oUtilityFunctions.ModifyExpression(ref init_Expressions, ref path_Expression, ref payoff_Expression, ref output_Expression);
                // Each tenor is formatted in turn, so tenor holds the shorter one once the loop
                // ends.
                for (int i = 0; i <= 1; i++)
                {
                    tenor = oUtilityFunctions.ModifyInputValues(tenorArray[i], "Tenor", oUtilityFunctions.IsSingleInput(tenorArray[i]));
                }

                // With premiumOutput values of 5.0 and 4.9 and a spot of 100, theta is (4.9 − 5.0)
                // × 100 / 200 = −0.05. A zero spot makes the double division infinite or NaN, and
                // Convert.ToDecimal then throws.
                decimal TotalTheta = decimal.Round(Convert.ToDecimal((premiumOutput[1] - premiumOutput[0]) * 100 / (2 * Convert.ToDouble(spot))), 6, MidpointRounding.AwayFromZero);
                return (TotalTheta.ToString());

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Bumps volatility up and down by volDifference, then scales and formats the inputs. It
        /// returns (premiumOutput[0] − premiumOutput[1]) × 100 / (2 × volDifference × spot),
        /// rounded to six places.
        /// </summary>
        public string GetVegaUsingGenericMonteCarlo(string initialSpot, string riskFreeRate, string volatility, string tenor, string init_Expressions, string path_Expression, string payoff_Expression, string output_Expression, string numSimulation, string startDay, string volDifference, string templateName)
        {
            string[] volatilityArray = new string[2];
            double[] premiumOutput = new double[2];
            string basket = "False";
            double spot = 0;
            try
            {
                if (string.IsNullOrEmpty(startDay)) { startDay = Convert.ToString(1); }
                spot = Convert.ToDouble(initialSpot);
                // The bumped vols stay in percentage points, so volatility 20 with volDifference 1
                // gives "21" and "19". Both inputs must parse as single numbers here.
                volatilityArray[0] = (Convert.ToDouble(volatility) + Convert.ToDouble(volDifference)).ToString();
                volatilityArray[1] = (Convert.ToDouble(volatility) - Convert.ToDouble(volDifference)).ToString();
                if (riskFreeRate.Contains(','))
                {
                    if (basket == "True")
                    {
                        riskFreeRate = oUtilityFunctions.GetModifiedValueForBasket(riskFreeRate, true);
                    }
                    else
                    {
                        riskFreeRate = oUtilityFunctions.GetModifiedValue(riskFreeRate);
                    }
                }
                else { riskFreeRate = (Convert.ToDouble(riskFreeRate) / 100).ToString(); }
                if (volatility.Contains(','))
                {
                    if (basket == "True")
                    {
                        volatility = oUtilityFunctions.GetModifiedValueForBasket(volatility, true);
                    }
                    else
                    {
                        volatility = oUtilityFunctions.GetModifiedValue(volatility);
                    }
                }
                else { volatility = (Convert.ToDouble(volatility) / 100).ToString(); }
                initialSpot = oUtilityFunctions.ModifyInputValues(initialSpot, "spot", oUtilityFunctions.IsSingleInput(initialSpot));
                riskFreeRate = oUtilityFunctions.ModifyInputValues(riskFreeRate, "InterestRate", oUtilityFunctions.IsSingleInput(riskFreeRate));
                // tenor is formatted once here, since only volatility varies between the two
                // cases.
                tenor = oUtilityFunctions.ModifyInputValues(tenor, "Tenor", oUtilityFunctions.IsSingleInput(tenor));
                oUtilityFunctions.ModifyExpression(ref init_Expressions, ref path_Expression, ref payoff_Expression, ref output_Expression);
                for (int i = 0; i <= 1; i++)
                {
                    // Each bumped vol is divided by 100 (21 becomes 0.21) before formatting, while
                    // IsSingleInput checks the unscaled text. volatility holds the down-bumped
                    // value once the loop ends.
                    volatility = oUtilityFunctions.ModifyInputValues((Convert.ToDouble(volatilityArray[i]) / 100).ToString(), "Volatility", oUtilityFunctions.IsSingleInput(volatilityArray[i]));
                }

                 // premiumOutput values of 5.2 and 4.8, with volDifference 1 and spot 100, give
                 // 0.4 × 100 / 200 = 0.2. A zero volDifference or spot makes Convert.ToDecimal
                 // throw on the infinite or NaN quotient.
                 decimal TotalVega = decimal.Round(Convert.ToDecimal(((premiumOutput[0] - premiumOutput[1]) * 100) / (2 * Convert.ToDouble(volDifference) * Convert.ToDouble(spot))), 6, MidpointRounding.AwayFromZero);
                return (TotalVega.ToString());

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        // new method for Geared
        public string GetPremiumAndDeltaUsingGenericMonteCarlo(string initialSpot, string costOfCarry, string volatility, string tenor, string init_Expressions, string path_Expression, string payoff_Expression, string output_Expression, string numSimulation, string startDay, string templateName)
        {
            // Normalizes cost of carry, volatility, spot, tenor and the expressions the same way
            // GetPremiumUsingGenericMonteCarlo does. It then appends each prm element, rounded to
            // six places, one after another with no separator between them.
            string[] prm = null;
            string result = string.Empty;
            string basket = "False";
            try
            {
                if (string.IsNullOrEmpty(startDay)) { startDay = Convert.ToString(1); }

                // basket is fixed to "False", so comma lists go through GetModifiedValue. A single
                // percentage is divided by 100 without rounding, so "3" becomes 0.03.
                if (costOfCarry.Contains(',')) { if (basket == "True") { costOfCarry = oUtilityFunctions.GetModifiedValueForBasket(costOfCarry, true); } else { costOfCarry = oUtilityFunctions.GetModifiedValue(costOfCarry); } }
                else { costOfCarry = (Convert.ToDouble(costOfCarry) / 100).ToString(); }
                if (volatility.Contains(',')) { if (basket == "True") { volatility = oUtilityFunctions.GetModifiedValueForBasket(volatility, true); } else { volatility = oUtilityFunctions.GetModifiedValue(volatility); } }
                else { volatility = (Convert.ToDouble(volatility) / 100).ToString(); }
                initialSpot = oUtilityFunctions.ModifyInputValues(initialSpot, "spot", oUtilityFunctions.IsSingleInput(initialSpot));
                // Cost of carry is formatted under the "InterestRate" role.
                costOfCarry = oUtilityFunctions.ModifyInputValues(costOfCarry, "InterestRate", oUtilityFunctions.IsSingleInput(costOfCarry));
                volatility = oUtilityFunctions.ModifyInputValues(volatility, "Volatility", oUtilityFunctions.IsSingleInput(volatility));
                tenor = oUtilityFunctions.ModifyInputValues(tenor, "Tenor", oUtilityFunctions.IsSingleInput(tenor));
                oUtilityFunctions.ModifyExpression(ref init_Expressions, ref path_Expression, ref payoff_Expression, ref output_Expression);
                for (int i = 0; i <= (prm.Length - 1); i++)
                {
                    if (i != (prm.Length - 1))
                    {
                        result += (decimal.Round(Convert.ToDecimal(prm[i]), 6, MidpointRounding.AwayFromZero));
                    }
                    else
                    {
                        result += (decimal.Round(Convert.ToDecimal(prm[i]), 6, MidpointRounding.AwayFromZero));
                    }
                }
                return (result.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Normalizes the pricing inputs and expressions and returns the premium rounded to six
        /// places with midpoints away from zero.
        /// </summary>
        public string GetPremiumUsingGenericMonteCarlo(string initialSpot, string costOfCarry, string volatility, string tenor, string init_Expressions, string path_Expression, string payoff_Expression, string output_Expression, string numSimulation, string startDay, string templateName)
        {
            string premium = null;
            string result = string.Empty;
            string basket = "False";
            try
            {
                if (string.IsNullOrEmpty(startDay)) { startDay = Convert.ToString(1); }

                if (costOfCarry.Contains(',')) { if (basket == "True") { costOfCarry = oUtilityFunctions.GetModifiedValueForBasket(costOfCarry, true); } else { costOfCarry = oUtilityFunctions.GetModifiedValue(costOfCarry); } }
                else { costOfCarry = (Convert.ToDouble(costOfCarry) / 100).ToString(); }
                if (volatility.Contains(',')) { if (basket == "True") { volatility = oUtilityFunctions.GetModifiedValueForBasket(volatility, true); } else { volatility = oUtilityFunctions.GetModifiedValue(volatility); } }
                else { volatility = (Convert.ToDouble(volatility) / 100).ToString(); }
                initialSpot = oUtilityFunctions.ModifyInputValues(initialSpot, "spot", oUtilityFunctions.IsSingleInput(initialSpot));
                costOfCarry = oUtilityFunctions.ModifyInputValues(costOfCarry, "InterestRate", oUtilityFunctions.IsSingleInput(costOfCarry));
                volatility = oUtilityFunctions.ModifyInputValues(volatility, "Volatility", oUtilityFunctions.IsSingleInput(volatility));
                tenor = oUtilityFunctions.ModifyInputValues(tenor, "Tenor", oUtilityFunctions.IsSingleInput(tenor));
                oUtilityFunctions.ModifyExpression(ref init_Expressions, ref path_Expression, ref payoff_Expression, ref output_Expression);
                double emptyCheck = 1;
                // double.TryParse returns false for null or unparseable text, and then the result
                // is zero rounded the same way, which prints as "0".
                if (double.TryParse(premium, out emptyCheck))
                {
                    result = decimal.Round(Convert.ToDecimal(premium), 6, MidpointRounding.AwayFromZero).ToString();
                }
                else
                {
                    result = decimal.Round(Convert.ToDecimal(0), 6, MidpointRounding.AwayFromZero).ToString();
                }
                return (result.ToString());
            }

            catch (Exception ex)
            {
                throw ex;
            }

        }
    
        }
       } 
