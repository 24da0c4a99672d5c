/*
 * Runs a what-if analysis for one note. It validates the template row loaded for the note and
 * template code, builds spot paths for each underlying, prices every path through Monte Carlo
 * expressions compiled into a DLL, and writes the simulated spots back to the database. The steps
 * run in a fixed order: validation, backdated midlife handling, background DLL compilation,
 * spot-path generation, pricing per path, then database updates per asset. A configuration problem
 * ends the call early with one DCWhatIfOutputValues whose OutputSummary starts with "ConfigError".
 * The class-level fields globalUserId, LogExecution, oGMCS and oWhatIf are set here and shared
 * with the rest of the partial class.
 */
using System;
using System.Linq;
using System.Data;
using System.IO;
using System.CodeDom.Compiler;
using Microsoft.CSharp;
using PelroRio.Service.PremiumCalculations.ServiceFunctions;
using PelroRio.DataContract.PremiumCalculations;
using PelroRio.Services.WhatIf.Common;
using System.Threading;
using PelroRio.NDLib.Core.Com;

namespace PelroRio.Service.PremiumCalculations
{
    public partial class PremiumCalculations : IPremiumCalculations
    {
        /// <summary>
        /// Takes DataTable as input and sets the required parameters and returns the what if results
        /// </summary>
        public DataContract.PremiumCalculations.DCWhatIfOutputValues[] GetWhatIfAnalysis(string noteMasterId, string HighLow, string templateCode, string scenarioDetails, string distt, string Amplitude, string scenario_no, string handInputPath, string midLifeDate, string templateDataCSV, int startDay, int EntityID, bool AbsoluteSpot,string[] SpotSim,bool RFQTradeMode, string UserID)
        {
            // Declared outside the try so the DLL-generation lambda can assign it from its own
            // thread. The pricing loop reads it only after that thread has ended.
            CompilerResults dllGenerated;
            // A new WhatIfFunctions is built on every call. It wraps the shared oDBFunctions and
            // the caller's UserID and is used to reshape template data and to generate spot paths.
            oWhatIf = new WhatIfFunctions(oDBFunctions, UserID);
            try
            {
                string spot = string.Empty;
                string[] spotArray = new string[1];
                string[] fixarray = new string[1];
                string outputSummary = string.Empty;
                string AutocallDay = string.Empty;
                DataTable templateData = null;
                DataTable Movementtable = null;
                string spotString = null;
                string tenor = null;
                string rateString = null;
                string volString = null;
                string init_Expressions = null;
                string path_Expression = null;
                string payoff_Expression = null;
                string output_Expression = null;
                int basketSize = 1;
                string asset = null;
                int simTenor = 0;
                int tenor1 = 0;
                string[] scenarioRow;
                string[] InterestRateArray;
                string[] VolArray;
                string[] arrAsset;
                string[] initialSpotArray;
                bool isBasket = false;
                int[] basketNum;
                int maxBasketNum = 0;
                string finalBasketString = string.Empty;
                string[,] SpotArrray = null;
                string initialVol = string.Empty;
                string SpotString = string.Empty;
                string currentDate = String.Empty;
                int midLifeTenor = 0;
                DateTime tradeDate = default(DateTime);
                string modifiedInitialSpot = string.Empty;
                string currentSpot = string.Empty;
                string[] currentSpotArr;
                string[] modifiedInitialSpotArr;
                string currency = String.Empty;
                string backDate = String.Empty;
                bool checkFlag = false;
                string fixSpot = string.Empty;
                string ActualtradeDate = string.Empty;

                // globalUserId is a class-level field and is filled only while it is empty. Once
                // set, later calls keep that first value even when they pass a different UserID.
                if (string.IsNullOrEmpty(globalUserId))
                {
                    globalUserId = UserID;
                }
                // The log object is created lazily and reused while the field stays set. It is
                // flushed through CloseBufferLogFile on the success path and in the outer catch.
                if (LogExecution == null)
                {
                    LogExecution = MyLog.CreateLogObject("GetWhatIfAnalysis", globalUserId, "GetWhatIfAnalysis");
                }
                LogExecution.debugMessage("==============GetWhatIfAnalysis() start===================");
                LogExecution.debugMessage("Start of GMC log file path");
                // A fresh MonteCarloScenarios is built per call with the entity's log file path.
                // It both compiles the expression DLL and prices each path, so it must exist
                // before the compile thread starts.
                oGMCS = new MonteCarloScenarios(oConfigs.GetLogFilePath(EntityID), EntityID.ToString());
                LogExecution.debugMessage("End of GMC log file path");

                LogExecution.debugMessage("******************Start of Parameters from WebPage**********************");
                // Every string parameter is logged through ToString(). A null argument here throws
                // NullReferenceException, which the outer catch turns into a plain Exception.
                LogExecution.debugMessage("NoteMasterID = " + noteMasterId.ToString());
                LogExecution.debugMessage("HighLow = " + HighLow.ToString());
                LogExecution.debugMessage("templateCode = " + templateCode.ToString());
                LogExecution.debugMessage("scenarioDetails = " + scenarioDetails.ToString());
                LogExecution.debugMessage("distt = " + distt.ToString());
                LogExecution.debugMessage("Amplitude = " + Amplitude.ToString());
                LogExecution.debugMessage("scenario_no = " + scenario_no.ToString());
                LogExecution.debugMessage("handInputPath = " + handInputPath.ToString());
                LogExecution.debugMessage("midLifeDate = " + midLifeDate.ToString());
                LogExecution.debugMessage("templateDataCSV = " + templateDataCSV.ToString());
                LogExecution.debugMessage("startDay = " + startDay.ToString());
                LogExecution.debugMessage("EntityID = " + EntityID.ToString());
                LogExecution.debugMessage("AbsoluteSpot = " + AbsoluteSpot.ToString());
                LogExecution.debugMessage("RFQTradeMode = " + RFQTradeMode.ToString());
                LogExecution.debugMessage("******************End of Parameters from WebPage**********************");

                bool disttflag = false;
                // Convert.ToBoolean accepts "True"/"False" in any letter case. Any other text
                // throws FormatException and ends the call through the outer catch. The flag is
                // passed to every GenerateSpotPaths call.
                disttflag = Convert.ToBoolean(distt);

                // Single-element result used only for early exits. Each ConfigError or
                // index-missing message is placed in its OutputSummary and the array is returned
                // at once. The success path returns whatIfOutput instead.
                DataContract.PremiumCalculations.DCWhatIfOutputValues[] outValArr = new DataContract.PremiumCalculations.DCWhatIfOutputValues[1];
                outValArr[0] = new DataContract.PremiumCalculations.DCWhatIfOutputValues();

                LogExecution.debugMessage("Before GetBusinessDate currentDate = " + currentDate);
                // GetBusinessDate fills currentDate by reference. If it leaves the string empty,
                // the server clock from Core_Date is used as the fallback below.
                oUtilityFunctions.GetBusinessDate(EntityID, ref currentDate);
                LogExecution.debugMessage("After GetBusinessDate currentDate = " + currentDate);

                if (string.IsNullOrEmpty(currentDate))
                {
                    LogExecution.debugMessage("GetBusinessDate function not returned current date ");
                    currentDate = Core_Date.PelroRioCurrentDateTime().ToString();
                }
                LogExecution.debugMessage("Global Server date = " + currentDate);

                double amplitude = Convert.ToDouble(Amplitude);

                // This is checked before any database read. An empty prefix list means no template
                // columns are known, so the call reports a configuration error for the template
                // code.
                if (string.IsNullOrEmpty(templateDataCSV))
                {
                    outValArr[0].OutputSummary = "ConfigError: WhatIf prefix for " + templateCode + " not present in Template Master";
                    return (outValArr);
                }

                // Only Rows[0] of this table is read from here on. An empty table makes the first
                // Rows[0] access throw, which the outer catch rethrows.
                templateData = oDBFunctions.GetTemplateData(noteMasterId, templateCode);
                LogExecution.debugMessage("templateDataCSV = " + templateDataCSV.ToString());
                // The prefix is a semicolon-separated list of column names, such as
                // "Spot;Vol;Rate". Each name must exist in the loaded table.
                string[] templateDataCSVArr = templateDataCSV.Split(new char[] { ';' });

                string colName = string.Empty;
                bool isTemplateField = true;
 
                // Stops at the first missing name and records it in colName. For "Spot;Vol;Rate"
                // with no Vol column, the result is "ConfigError:<templateCode> AppTable doesn't
                // contain column Vol".
                foreach (string temp in templateDataCSVArr)
                {
                    if (!templateData.Columns.Contains(temp))
                    {
                        isTemplateField = false;
                        colName = temp;
                        break;
                    }

                }

                if (!isTemplateField)
                {
                    outValArr[0].OutputSummary = "ConfigError:" + templateCode + " AppTable doesn't contain column " + colName;
                    return (outValArr);
                }


                // Reshapes the raw template table using the validated prefix list. All later reads
                // assume the result has the fixed columns TradeDate, Rate, Vol, Spot, Asset, Tenor
                // and the four expression columns.
                templateData = oWhatIf.AssignTemplateData(templateData, templateCode, templateDataCSV);

                ActualtradeDate = templateData.Rows[0]["TradeDate"].ToString();

                // When the prefix list has exactly eleven entries, the midLifeDate argument is
                // discarded and replaced with the row's RuleProcessingDate.
                if (templateDataCSVArr.Length == 11)
                {
                    midLifeDate = templateData.Rows[0]["RuleProcessingDate"].ToString();
                }

                LogExecution.debugMessage("Template_Code  = " + templateCode);
                LogExecution.debugMessage("What_If_Prefix (From Template_Master according to Template_Id) = " + templateDataCSV);
                LogExecution.debugMessage("ActualtradeDate = " + ActualtradeDate);
                // ToString() on DBNull gives an empty string, so a null TradeDate also ends the
                // call here.
                if (string.IsNullOrEmpty(ActualtradeDate))
                {
                    outValArr[0].OutputSummary = "ConfigError: Actual Trade date not present ";
                    return (outValArr);
                }
                LogExecution.debugMessage("scenarioDetails = " + scenarioDetails);
                // Each '$'-separated segment describes the scenario for one underlying. For
                // example, "A$B$C" gives three rows, so isBasket becomes true and basketSize
                // becomes 3. A single segment keeps basketSize at 1.
                scenarioRow = scenarioDetails.Split(Convert.ToChar("$"));
                if (scenarioRow.Length > 1)
                {
                    isBasket = true;
                    basketSize = scenarioRow.Length;
                }
                // Any occurrence of "Period" in the scenario text switches to index mode. Index
                // mode skips the backdated midlife branch, passes HighLow into path generation and
                // enforces stricter path-length checks later.
                if (scenarioDetails.Contains("Period"))
                {
                    checkFlag = true;
                }
                // These arrays are sized to the scenario count. In the basket branch they are
                // replaced by comma-split template values, so their lengths can differ and are
                // checked just below.
                arrAsset = new string[scenarioRow.Length];
                InterestRateArray = new string[scenarioRow.Length];
                VolArray = new string[scenarioRow.Length];
                initialSpotArray = new string[scenarioRow.Length];
                currentSpotArr = new string[scenarioRow.Length];
                modifiedInitialSpotArr = new string[scenarioRow.Length];

                if (isBasket)
                {
                    // For a basket, the Rate, Vol, Spot and Asset columns each hold
                    // comma-separated values in asset order, one per underlying.
                    InterestRateArray = templateData.Rows[0]["Rate"].ToString().Split(Convert.ToChar(","));
                    VolArray = templateData.Rows[0]["Vol"].ToString().Split(Convert.ToChar(","));
                    initialSpotArray = templateData.Rows[0]["Spot"].ToString().Split(Convert.ToChar(","));
                    arrAsset = templateData.Rows[0]["Asset"].ToString().Split(Convert.ToChar(","));
                }
                else
                {
                    InterestRateArray[0] = templateData.Rows[0]["Rate"].ToString();
                    VolArray[0] = templateData.Rows[0]["Vol"].ToString();
                    initialSpotArray[0] = templateData.Rows[0]["Spot"].ToString();
                    arrAsset[0] = templateData.Rows[0]["Asset"].ToString();
                }

                LogExecution.debugMessage("arrInterestRate = " + string.Join(",", InterestRateArray));
                LogExecution.debugMessage("arrVolatility = " + string.Join(",", VolArray));
                LogExecution.debugMessage("arrInitialSpot = " + string.Join(",", initialSpotArray));
                LogExecution.debugMessage("arrAsset = " + string.Join(",", arrAsset));

                // Rate, volatility and spot lists may be longer than the scenario count. The asset
                // list, however, must match it exactly, because asset names are paired index by
                // index with scenario rows.
                if (InterestRateArray.Length < scenarioRow.Length)
                {
                    outValArr[0].OutputSummary = "ConfigError: Interest rate of underlying(s) is/are not defined";
                    return (outValArr);
                }
                if (VolArray.Length < scenarioRow.Length)
                {
                    outValArr[0].OutputSummary = "ConfigError: Volatility of underlying(s) is/are not defined";
                    return (outValArr);
                }
                if (initialSpotArray.Length < scenarioRow.Length)
                {
                    outValArr[0].OutputSummary = "ConfigError: Initial Spot of underlying(s) is/are not defined";
                    return (outValArr);
                }
                if (arrAsset.Length != scenarioRow.Length)
                {
                    outValArr[0].OutputSummary = "ConfigError: Asset is not defined";
                    return (outValArr);
                }
                for (int assetCount = 0; assetCount < scenarioRow.Length; assetCount++)
                {
                    if (string.IsNullOrEmpty(initialSpotArray[assetCount]))
                    {
                        outValArr[0].OutputSummary = "ConfigError: Initial spot for underlying " + arrAsset[assetCount] + " not present";
                        return (outValArr);
                    }
                    if (Convert.ToDouble(initialSpotArray[assetCount]) == 0)
                    {
                        outValArr[0].OutputSummary = "ConfigError: Initial spot for underlying " + arrAsset[assetCount] + " is zero";
                        return (outValArr);
                    }
                    if (string.IsNullOrEmpty(InterestRateArray[assetCount]))
                    {
                        outValArr[0].OutputSummary = "ConfigError: Interest rate for underlying " + arrAsset[assetCount] + " not present";
                        return (outValArr);
                    }
                    if (string.IsNullOrEmpty(VolArray[assetCount]))
                    {
                        outValArr[0].OutputSummary = "ConfigError: Volatility for underlying " + arrAsset[assetCount] + " not present";
                        return (outValArr);
                    }

                }

                if (string.IsNullOrEmpty((templateData.Rows[0]["TradeDate"] == DBNull.Value ? "" : templateData.Rows[0]["TradeDate"]).ToString()))
                {
                    outValArr[0].OutputSummary = "ConfigError: Trade Date not present";
                    return (outValArr);
                }

                if (!string.IsNullOrEmpty(templateData.Rows[0]["TradeDate"].ToString()))
                {
                    // TradeDate goes through Core_Date.PelroRioDate before parsing. The date
                    // comparisons below run on that converted form.
                    tradeDate = Convert.ToDateTime(Core_Date.PelroRioDate(templateData.Rows[0]["TradeDate"].ToString()));
                }

                if (string.IsNullOrEmpty(templateData.Rows[0]["Asset"].ToString()))
                {
                    outValArr[0].OutputSummary = "ConfigError: Asset string missing in AppTable";
                    return (outValArr);
                }

                // DBNull maps to an empty string, which is rejected just below. A non-empty value
                // must be an integer, because it is later passed to Convert.ToInt32 in several
                // places.
                tenor = templateData.Rows[0]["Tenor"] == DBNull.Value ? "" : templateData.Rows[0]["Tenor"].ToString();

                #region "Midlife Analysis from WebPage Params"
                if (string.IsNullOrEmpty(tenor))
                {
                    outValArr[0].OutputSummary = "ConfigError: Tenor not present";
                    return (outValArr);
                }

                LogExecution.debugMessage("midLifeDate = " + midLifeDate.ToString());
                LogExecution.debugMessage("checkFlag = " + checkFlag.ToString());

                LogExecution.debugMessage("Trade Date = " + tradeDate.ToString());
                LogExecution.debugMessage("currentDate = " + currentDate.ToString());

                if (string.IsNullOrEmpty(tradeDate.ToString()))
                {
                    outValArr[0].OutputSummary = "ConfigError: Trade Date not present";
                    return (outValArr);
                }
                if (string.IsNullOrEmpty(midLifeDate))
                {
                    outValArr[0].OutputSummary = "ConfigError: Please check midlife date";
                    return (outValArr);
                }

                // A deal is treated as backdated only when its trade date is strictly before the
                // business date and index mode is off. Both sides go through
                // Core_Date.PelroRioDate before comparison, so the test runs on the same date
                // form.
                if ((Convert.ToDateTime(Core_Date.PelroRioDate(tradeDate)) < Convert.ToDateTime(Core_Date.PelroRioDate(currentDate))) && (!checkFlag))
                {
                    #region BACKDATED
                    LogExecution.debugMessage("*****************BACK DATED DEAL*********************");
                    LogExecution.debugMessage("Started GetCurrencyByNoteMaster");
                    // The note's currency selects the holiday calendar used to count business days
                    // between the trade date and the midlife date.
                    currency = oDBFunctions.GetCurrencyByNoteMaster(noteMasterId.ToString());
                    LogExecution.debugMessage("Ended GetCurrencyByNoteMaster");
                    if (string.IsNullOrEmpty(currency))
                    {
                        outValArr[0].OutputSummary = "ConfigError: Currency for " + noteMasterId.ToString() + " not present in NoteMaster ";
                        return (outValArr);
                    }
                    string midLifetenorString = string.Empty;

                    LogExecution.debugMessage("Started GetNumberOfBusinessDaysV2");
                    // The business-day count from trade date to midlife date becomes midLifeTenor.
                    // It is returned as a string, and an empty result is reported as a
                    // configuration error.
                    midLifetenorString = oScheduleGeneration.GetNumberOfBusinessDaysV2(tradeDate.ToString(), midLifeDate.ToString(), currency);
                    LogExecution.debugMessage("Ended GetNumberOfBusinessDaysV2");

                    if (!string.IsNullOrEmpty(midLifetenorString))
                    {
                        midLifeTenor = Convert.ToInt32(midLifetenorString);
                    }
                    else
                    {
                        outValArr[0].OutputSummary = "ConfigError: GetNumberOfBusinessDays returned null";
                        return (outValArr);
                    }
                    LogExecution.debugMessage("Midlife Tenor days = " + midLifeTenor.ToString());
                    // Caps elapsed days at the deal tenor. For example, with tenor "252" and 300
                    // elapsed business days, midLifeTenor becomes 252, which later selects the
                    // fully redeemed branches where midLifeTenor equals tenor.
                    if (midLifeTenor > Convert.ToInt32(tenor))
                    {
                        midLifeTenor = Convert.ToInt32(tenor);
                        LogExecution.debugMessage("Redeemed deal: Midlife Tenor equals to Tenor");
                    }
                    LogExecution.debugMessage("Midlife Tenor days if greater than tenor= " + midLifeTenor.ToString());
                    if (!string.IsNullOrEmpty(templateData.Rows[0]["TradeDate"].ToString()))
                    {
                        #region ChekIfReedem
                        // For each underlying, the index value on the trade date replaces the
                        // template's initial spot. The value on the midlife date becomes the
                        // current spot. A missing value for either date aborts with a ConfigError
                        // naming the share and the date.
                        if (midLifeTenor > 0)
                        {
                            for (int n = 0; n <= scenarioRow.Length - 1; n++)
                            {
                                modifiedInitialSpot = oUtilityFunctions.GetIndexValueForGivenDate(arrAsset[n].ToString(), tradeDate.ToString());
                                if (string.IsNullOrEmpty(modifiedInitialSpot))
                                {
                                    outValArr[0].OutputSummary = "ConfigError: Index value of share " + arrAsset[n].ToString() + " for date " + tradeDate.ToString() + " not present";
                                    return (outValArr);
                                }

                                currentSpot = oUtilityFunctions.GetIndexValueForGivenDate(arrAsset[n].ToString(), midLifeDate.ToString());
                                if (string.IsNullOrEmpty(currentSpot))
                                {
                                    outValArr[0].OutputSummary = "ConfigError: Index value of share " + arrAsset[n].ToString() + " for date " + midLifeDate.ToString() + " not present";
                                    return (outValArr);
                                }

                                modifiedInitialSpotArr[n] = modifiedInitialSpot;
                                currentSpotArr[n] = currentSpot;

                                // This overwrites the template spot, so the pricing calls later
                                // receive historical trade-date fixings as initial spots for
                                // backdated deals.
                                initialSpotArray[n] = modifiedInitialSpotArr[n];
                            }
                            LogExecution.debugMessage("modifiedInitialSpot = " + string.Join(",", modifiedInitialSpotArr));
                            LogExecution.debugMessage("currentSpotArr = " + string.Join(",", currentSpotArr));
                            LogExecution.debugMessage("arrInitialSpot = " + string.Join(",", initialSpotArray));
                        }
                        else
                        {
                            midLifeTenor = 0;
                            currentSpotArr = initialSpotArray;
                        }
                        #endregion
                    }
                    else
                    {
                        midLifeTenor = 0;
                        currentSpotArr = initialSpotArray;
                    }

                    #endregion
                }
                else
                {
                    LogExecution.debugMessage("*********************CURRENT DATE DEAL*********************");
                    midLifeTenor = 0;
                    // Current-date and index-mode deals start simulating from day zero with the
                    // template spots. Because this assigns the same array, later writes into
                    // initialSpotArray are also seen through currentSpotArr.
                    currentSpotArr = initialSpotArray;
                }

                LogExecution.debugMessage("currentSpotArr = " + string.Join(",", currentSpotArr));
                #endregion
                if (tenor == null)
                {
                    outValArr[0].OutputSummary = "ConfigError: Tenor not defined";
                    return (outValArr);
                }
                // tenor1 starts as the full tenor. Index-mode and FIX path generation pass it by
                // reference, so GenerateSpotPaths may change it.
                tenor1 = Convert.ToInt32(tenor);
                LogExecution.debugMessage("tenor = " + tenor);
                LogExecution.debugMessage("midLifeTenor = " + midLifeTenor.ToString());

                // simTenor counts the days still to simulate. With tenor 252 and midLifeTenor 100,
                // it is 152. A redeemed deal with midLifeTenor 252 gives 0, and a current-date
                // deal simulates all 252 days.
                if (midLifeTenor > 0)
                {
                    simTenor = Convert.ToInt32(tenor) - midLifeTenor;
                }
                else
                {
                    simTenor = Convert.ToInt32(tenor);
                }
                LogExecution.debugMessage("simTenor = " + simTenor.ToString());

                basketNum = new int[scenarioRow.Length];

                // The raw comma-separated template strings are kept only for logging. The pricing
                // calls rebuild these lists from the per-asset arrays, which may hold historical
                // fixings instead.
                spotString = templateData.Rows[0]["Spot"].ToString();
                asset = templateData.Rows[0]["Asset"].ToString();
                rateString = templateData.Rows[0]["Rate"].ToString();
                volString = templateData.Rows[0]["Vol"].ToString();
                // DBNull expression columns become empty strings. The same four strings feed both
                // DLL compilation and every pricing call, so they must stay unchanged between the
                // two.
                init_Expressions = (templateData.Rows[0]["InitExpression"] == DBNull.Value ? "" : templateData.Rows[0]["InitExpression"]).ToString();
                path_Expression = (templateData.Rows[0]["PathExpression"] == DBNull.Value ? "" : templateData.Rows[0]["PathExpression"]).ToString();
                payoff_Expression = (templateData.Rows[0]["PayoffExpression"] == DBNull.Value ? "" : templateData.Rows[0]["PayoffExpression"]).ToString();
                output_Expression = (templateData.Rows[0]["OutputExpression"] == DBNull.Value ? "" : templateData.Rows[0]["OutputExpression"]).ToString();

                LogExecution.debugMessage("initialSpot = " + spotString);
                LogExecution.debugMessage("asset = " + asset);
                LogExecution.debugMessage("interestRate = " + rateString);
                LogExecution.debugMessage("volatility = " + volString);

                LogExecution.debugMessage("******************************Init Expression********************************");
                LogExecution.debugMessage(init_Expressions);
                LogExecution.debugMessage("******************************Path Expression********************************");
                LogExecution.debugMessage(path_Expression);
                LogExecution.debugMessage("******************************Payoff Expression******************************");
                LogExecution.debugMessage(payoff_Expression);
                LogExecution.debugMessage("******************************Output Expression******************************");
                LogExecution.debugMessage(output_Expression);

                //DLL Generation in Thread start
                dllGenerated = null;
                Thread threadDLLGeneration = null;
                LogExecution.debugMessage("Started execution of threadDLLGeneration");
                try
                {
                    // Compilation of the four expressions for this basket size runs on its own
                    // thread, so it overlaps with spot-path generation. The pricing loop spins
                    // until the thread has ended before reading dllGenerated.
                    threadDLLGeneration = new Thread(() =>
                    {
                        dllGenerated = oGMCS.generateDLLVersion5New(basketSize.ToString(), init_Expressions, path_Expression, payoff_Expression, output_Expression);
                    });
                    threadDLLGeneration.Start();
                }
                catch (Exception ex)
                {
                    threadDLLGeneration.Abort();
                    LogExecution.debugMessage("Exception in threadDLLGeneration");
                    LogExecution.debugMessage("Exception - " + ex.StackTrace.ToString());
                }
                LogExecution.debugMessage("Finished execution of threadDLLGeneration");

                //DLL Generation in Thread end

                #region "BASKET SCENARIO"
                basketNum = new int[scenarioRow.Length];
                // Counts '#'-separated segments in each underlying's scenario. basketNum[k] is how
                // many spot paths that underlying produces, and maxBasketNum is the largest count
                // across underlyings.
                for (int k = 0; k <= scenarioRow.Length - 1; k++)
                {
                    basketNum[k] = scenarioRow[k].Split(Convert.ToChar("#")).Length;
                }
                maxBasketNum = basketNum.Max();

                if (isBasket)
                {
                    LogExecution.debugMessage("*********************BASKET DEAL*********************");
                    #region "SHARE NUM PIVOTTING"
                    // Pads shorter scenario rows so that every underlying is counted as producing
                    // maxBasketNum paths. For example, with counts 3 and 1, the second row gets
                    // ".FLAT(0)" appended twice and its count rises to 3. The suffix is added
                    // without a '#'.
                    for (int k = 0; k <= scenarioRow.Length - 1; k++)
                    {
                        for (int l = 0; l <= maxBasketNum - 1; l++)
                        {
                            if (basketNum[k] < maxBasketNum)
                            {
                                scenarioRow[k] = scenarioRow[k].Trim() + ".FLAT(0)";
                                basketNum[k] = basketNum[k] + 1;
                            }
                        }
                    }
                    #endregion
                    // Holds the path strings by [underlying, path index]. Every asset gets
                    // maxBasketNum slots, so the i-th path of all assets can later be combined
                    // into one basket spot string.
                    SpotArrray = new string[scenarioRow.Length, maxBasketNum];
                    for (int k = 0; k <= scenarioRow.Length - 1; k++)//basket number
                    {
                        string initialInterest = (Convert.ToDouble(oUtilityFunctions.GetRequiredDataFromInput(InterestRateArray[k])) / 100).ToString();
                        // The template volatility is a percentage; for example, 20 becomes 0.2
                        // after the value returned by GetRequiredDataFromInput is divided by 100.
                        initialVol = (Convert.ToDouble(oUtilityFunctions.GetRequiredDataFromInput(VolArray[k])) / 100).ToString();

                        if (checkFlag)
                        {
                            #region "Basket Deal Index tenorString"
                            LogExecution.debugMessage("BASKET - INDEX MODE");
                            LogExecution.debugMessage("Started GenerateSpotPaths");
                            // In index mode, HighLow is passed through, and tenor1 is passed by
                            // reference so GenerateSpotPaths can report the tenor it used. That
                            // value later becomes simTenor.
                            spotArray = oWhatIf.GenerateSpotPaths(Convert.ToDouble(currentSpotArr[k]), Convert.ToDouble(modifiedInitialSpotArr[k]), ActualtradeDate, HighLow, ref tenor1, scenarioRow[k], Convert.ToDouble(initialVol), disttflag, arrAsset[k] + "," + noteMasterId, "");

                            LogExecution.debugMessage("Ended GenerateSpotPaths");
                            LogExecution.debugMessage("Spot array length = " + spotArray.Length.ToString());
                            for (int y = 0; y < spotArray.Length; y++)
                            {
                                LogExecution.debugMessage("Spot array length = " + spotArray.Length.ToString());
                                // Each index path must hold more values than the tenor. With tenor
                                // 252, a path needs at least 253 comma-separated values; otherwise
                                // the named underlying is reported as lacking indices.
                                if (spotArray[y].Split(new char[] { ',' }).Length <= Convert.ToInt32(tenor))
                                {
                                    outValArr[0].OutputSummary = "Indices not present for the given Tenor and given Underlying " + arrAsset[k];
                                    return (outValArr);
                                }
                            }

                            simTenor = tenor1;
                            for (int i = 0; i <= maxBasketNum - 1; i++)
                            {
                                // Copies only the first maxBasketNum paths into this asset's row.
                                // A shorter result from GenerateSpotPaths throws
                                // IndexOutOfRangeException, which the outer catch rethrows.
                                SpotArrray[k, i] = spotArray[i];
                            }
                            #endregion
                        }
                        else
                        {
                            LogExecution.debugMessage("Basket - Shapes/GBM Deal ");
                            if (midLifeTenor > 0)
                            {
                                #region "Redempted Deals"
                                // Fully redeemed deal: the whole tenor has already elapsed. Paths
                                // are still generated to get an array of the right size, but each
                                // entry is then replaced by the historical series.
                                if (midLifeTenor == Convert.ToInt32(tenor))
                                {
                                    LogExecution.debugMessage("Redeemed = Basket - Shapes/GBM Deal ");
                                    LogExecution.debugMessage("Started GenerateSpotPaths");
                                    spotArray = oWhatIf.GenerateSpotPaths(Convert.ToDouble(currentSpotArr[k]), Convert.ToDouble(modifiedInitialSpotArr[k]), ActualtradeDate, "", ref simTenor, scenarioRow[k], Convert.ToDouble(initialVol), disttflag, arrAsset[k] + "," + noteMasterId, "");
                                    LogExecution.debugMessage("Ended GenerateSpotPaths");
                                    LogExecution.debugMessage("Spot array length = " + spotArray.Length.ToString());

                                    DataTable IndexArr = null;
                                    LogExecution.debugMessage("Started GetSpotFromIndexHistory_ForFIX");
                                    // Asks for midLifeTenor + 1 historical values between trade
                                    // date and midlife date, one more than the elapsed days. For
                                    // tenor 252, this means 253 fixings, and fewer rows are
                                    // reported as incomplete indices.
                                    IndexArr = oDBFunctions.GetSpotFromIndexHistory_ForFIX(arrAsset[k], tradeDate.ToString(), midLifeDate, midLifeTenor + 1);
                                    LogExecution.debugMessage("Ended GetSpotFromIndexHistory_ForFIX");
                                    if (IndexArr == null)
                                    {
                                        outValArr[0].OutputSummary = "ConfigError: Indices for share " + arrAsset[k].ToString() + " not present";
                                        return (outValArr);
                                    }
                                    if (IndexArr.Rows.Count == 0 || IndexArr.Rows.Count < (midLifeTenor + 1))
                                    {
                                        outValArr[0].OutputSummary = "ConfigError: Incomplete indices for share " + arrAsset[k].ToString();
                                        return (outValArr);
                                    }

                                    spot = "";
                                    // Joins the first column of every row with commas and no
                                    // trailing comma. The result is a complete historical path,
                                    // for example "100,101,99".
                                    for (int i = 0; i < IndexArr.Rows.Count; i++)
                                    {
                                        spot += IndexArr.Rows[i][0].ToString();
                                        spot += (i < IndexArr.Rows.Count - 1) ? "," : string.Empty;
                                    }

                                    for (int i = 0; i <= maxBasketNum - 1; i++)
                                    {
                                        // Every path slot of this asset receives the same
                                        // historical series, so all scenarios price identically on
                                        // realised data.
                                        spotArray[i] = spot;
                                    }
                                    LogExecution.debugMessage("Index value  length = " + IndexArr.Rows.Count.ToString());
                                    LogExecution.debugMessage("Total Spot array length = " + (IndexArr.Rows.Count + spotArray.Length).ToString());
                                }
                                else
                                {
                                    LogExecution.debugMessage("Basket - Shapes/GBM - Backdated deal");
                                    LogExecution.debugMessage("Started GenerateSpotPaths");
                                    // Partly elapsed deal: GenerateSpotPaths simulates only
                                    // simTenor days from the midlife current spot. The historical
                                    // part is prepended afterwards.
                                    spotArray = oWhatIf.GenerateSpotPaths(Convert.ToDouble(currentSpotArr[k]), Convert.ToDouble(modifiedInitialSpotArr[k]), ActualtradeDate, "", ref simTenor, scenarioRow[k], Convert.ToDouble(initialVol), disttflag, arrAsset[k] + "," + noteMasterId, "");
                                    LogExecution.debugMessage("Ended GenerateSpotPaths");
                                    LogExecution.debugMessage("Spot array length = " + spotArray.Length.ToString());

                                    DataTable IndexArr = null;
                                    LogExecution.debugMessage("Started GetSpotFromIndexHistory_ForFIX");
                                    // Requests exactly midLifeTenor fixings covering the elapsed
                                    // part of the deal. Fewer rows than midLifeTenor stop the call
                                    // with an incomplete-indices message.
                                    IndexArr = oDBFunctions.GetSpotFromIndexHistory_ForFIX(arrAsset[k], tradeDate.ToString(), midLifeDate, midLifeTenor);
                                    LogExecution.debugMessage("Ended GetSpotFromIndexHistory_ForFIX");
                                    if (IndexArr == null)
                                    {
                                        outValArr[0].OutputSummary = "ConfigError: Indices for share " + arrAsset[k].ToString() + " not present";
                                        return (outValArr);
                                    }
                                    if (IndexArr.Rows.Count == 0 || IndexArr.Rows.Count < midLifeTenor)
                                    {
                                        outValArr[0].OutputSummary = "ConfigError: Incomplete indices for share " + arrAsset[k].ToString();
                                        return (outValArr);
                                    }

                                    spot = "";
                                    // Every historical value gets a comma after it, so the
                                    // simulated path can be appended directly. For example,
                                    // "100,101," plus "102,103" gives "100,101,102,103".
                                    for (int i = 0; i < IndexArr.Rows.Count; i++)
                                    {
                                        spot += IndexArr.Rows[i][0].ToString();
                                        spot += (i < IndexArr.Rows.Count) ? "," : string.Empty;
                                    }

                                    for (int i = 0; i <= maxBasketNum - 1; i++)
                                    {
                                        // Each simulated path becomes history followed by
                                        // simulation, so its length covers the full deal from the
                                        // trade date.
                                        spotArray[i] = spot + spotArray[i];
                                    }
                                    LogExecution.debugMessage("Index value  length = " + IndexArr.Rows.Count.ToString());
                                    LogExecution.debugMessage("Total Spot array length = " + (IndexArr.Rows.Count + spotArray.Length).ToString());

                                }
                                #endregion
                            }
                            else
                            {
                                LogExecution.debugMessage("Basket - Shapes/GBM - Current date deal");
                                LogExecution.debugMessage("Started GenerateSpotPaths");
                                // Current-date deal with no elapsed days: the generated paths are
                                // used as they are, covering simTenor, which here is the full
                                // tenor.
                                spotArray = oWhatIf.GenerateSpotPaths(Convert.ToDouble(currentSpotArr[k]), Convert.ToDouble(modifiedInitialSpotArr[k]), ActualtradeDate, "", ref simTenor, scenarioRow[k], Convert.ToDouble(initialVol), disttflag, arrAsset[k] + "," + noteMasterId, "");
                                LogExecution.debugMessage("Ended GenerateSpotPaths");
                                LogExecution.debugMessage("Spot array length = " + spotArray.Length.ToString());
                            }
                            // Stores this asset's paths so the pricing loop can pick the i-th path
                            // of every asset at once.
                            for (int m = 0; m <= maxBasketNum - 1; m++)
                            {
                                SpotArrray[k, m] = spotArray[m];
                            }

                        }//end of else

                    } //for (int k = 0; k <= scenarioRow.Length - 1; k++) ends


                }
                else
                {
                    #region "SINGLE UNDERLYING SCENARIO"
                    LogExecution.debugMessage("Single underlying deal");
                    // The single-underlying branch mirrors the basket branch but keeps its paths
                    // only in spotArray, with no SpotArrray matrix.
                    string initialInterest = (Convert.ToDouble(oUtilityFunctions.GetRequiredDataFromInput(InterestRateArray[0])) / 100).ToString();
                    initialVol = (Convert.ToDouble(oUtilityFunctions.GetRequiredDataFromInput(VolArray[0])) / 100).ToString();

                    if (checkFlag)
                    {
                        #region "Single Deal Index tenorString"
                        LogExecution.debugMessage("Single Underlying - Index Mode");
                        LogExecution.debugMessage("Started GenerateSpotPaths");
                        // As in the basket case, index mode passes HighLow and lets
                        // GenerateSpotPaths update tenor1 by reference. Here, though, simTenor is
                        // not reassigned from it.
                        spotArray = oWhatIf.GenerateSpotPaths(Convert.ToDouble(currentSpotArr[0]), Convert.ToDouble(modifiedInitialSpotArr[0]), ActualtradeDate, HighLow, ref tenor1, scenarioRow[0], Convert.ToDouble(initialVol), disttflag, arrAsset[0] + "," + noteMasterId, "");
                        LogExecution.debugMessage("Ended GenerateSpotPaths");
                        for (int i = 0; i < spotArray.Length; i++)
                        {
                            LogExecution.debugMessage("Spot array length = " + spotArray.Length.ToString());
                            // A path with no more values than the tenor means index history is too
                            // short for the underlying. The whole call then returns that message
                            // instead of pricing.
                            if (spotArray[i].Split(new char[] { ',' }).Length <= Convert.ToInt32(tenor))
                            {
                                outValArr[0].OutputSummary = "Indices not present for the given Tenor and given Underlying " + arrAsset[0];
                                return (outValArr);

                            }
                        }
                        #endregion
                    }
                    else
                    {
                        LogExecution.debugMessage("Single Underlying - Shapes/GBM Mode");
                        if (midLifeTenor > 0)
                        {
                            #region "Redempted Deals"
                            if (midLifeTenor == Convert.ToInt32(tenor))
                            {
                                LogExecution.debugMessage("Redeemed = Single - Shapes/GBM Deal ");
                                DataTable IndexArr = null;
                                LogExecution.debugMessage("Started GetSpotFromIndexHistory_ForFIX");
                                // Redeemed single deal: midLifeTenor + 1 fixings are required. The
                                // series built below replaces every generated path.
                                IndexArr = oDBFunctions.GetSpotFromIndexHistory_ForFIX(arrAsset[0], tradeDate.ToString(), midLifeDate, midLifeTenor + 1);
                                LogExecution.debugMessage("Ended GetSpotFromIndexHistory_ForFIX");
                                if (IndexArr == null)
                                {
                                    outValArr[0].OutputSummary = "ConfigError: Indices for share " + arrAsset[0].ToString() + " not present";
                                    return (outValArr);
                                }
                                if (IndexArr.Rows.Count == 0 || IndexArr.Rows.Count < (midLifeTenor + 1))
                                {
                                    outValArr[0].OutputSummary = "ConfigError: Incomplete indices for share " + arrAsset[0].ToString();
                                    return (outValArr);
                                }
                                spot = "";
                                for (int i = 0; i < IndexArr.Rows.Count; i++)
                                {
                                    spot += IndexArr.Rows[i][0].ToString();
                                    spot += (i < IndexArr.Rows.Count - 1) ? "," : string.Empty;
                                }

                                LogExecution.debugMessage("Started GenerateSpotPaths");
                                spotArray = oWhatIf.GenerateSpotPaths(Convert.ToDouble(currentSpotArr[0]), Convert.ToDouble(modifiedInitialSpotArr[0]), ActualtradeDate, "", ref simTenor, scenarioRow[0], Convert.ToDouble(initialVol), disttflag, arrAsset[0] + "," + noteMasterId, "");
                                LogExecution.debugMessage("Ended GenerateSpotPaths");

                                // Overwrites the first maxBasketNum entries with the historical
                                // series. Any further generated entries keep their simulated
                                // values.
                                for (int i = 0; i <= maxBasketNum - 1; i++)
                                {
                                    spotArray[i] = spot;
                                }
                                LogExecution.debugMessage("Spot array length = " + spotArray.Length.ToString());
                                LogExecution.debugMessage("Real index value length= " + IndexArr.Rows.Count.ToString());
                                LogExecution.debugMessage("Total Length= " + (IndexArr.Rows.Count + spotArray.Length).ToString());
                            }
                            else
                            {
                                LogExecution.debugMessage("Single Underlying - Backdated deal - Shapes/GBM  Mode");
                                DataTable IndexArr = null;
                                LogExecution.debugMessage("Started GetSpotFromIndexHistory_ForFIX");
                                // Partly elapsed single deal: exactly midLifeTenor historical
                                // fixings are prepended to each simulated path below.
                                IndexArr = oDBFunctions.GetSpotFromIndexHistory_ForFIX(arrAsset[0], tradeDate.ToString(), midLifeDate, midLifeTenor);
                                LogExecution.debugMessage("Ended GetSpotFromIndexHistory_ForFIX");
                                if (IndexArr == null)
                                {
                                    outValArr[0].OutputSummary = "ConfigError: Indices for share " + arrAsset[0].ToString() + " not present";
                                    return (outValArr);
                                }
                                if (IndexArr.Rows.Count == 0 || IndexArr.Rows.Count < midLifeTenor)
                                {
                                    outValArr[0].OutputSummary = "ConfigError: Incomplete indices for share " + arrAsset[0].ToString();
                                    return (outValArr);
                                }
                                spot = "";
                                for (int i = 0; i < IndexArr.Rows.Count; i++)
                                {
                                    spot += IndexArr.Rows[i][0].ToString();
                                    spot += (i < IndexArr.Rows.Count) ? "," : string.Empty;
                                }

                                LogExecution.debugMessage("Started GenerateSpotPaths");
                                spotArray = oWhatIf.GenerateSpotPaths(Convert.ToDouble(currentSpotArr[0]), Convert.ToDouble(modifiedInitialSpotArr[0]), ActualtradeDate, "", ref simTenor, scenarioRow[0], Convert.ToDouble(initialVol), disttflag, arrAsset[0] + "," + noteMasterId, "");
                                LogExecution.debugMessage("Ended GenerateSpotPaths");

                                for (int i = 0; i <= maxBasketNum - 1; i++)
                                {
                                    // History, ending in a comma, plus simulation gives one
                                    // full-length path per scenario. The loop touches only indices
                                    // below maxBasketNum.
                                    spotArray[i] = spot + spotArray[i];
                                }

                                LogExecution.debugMessage("Spot array length = " + spotArray.Length.ToString());
                                LogExecution.debugMessage("Real index value length= " + IndexArr.Rows.Count.ToString());
                                LogExecution.debugMessage("Total Length= " + (IndexArr.Rows.Count + spotArray.Length).ToString());
                            }
                            #endregion
                        }
                        else
                        {
                            LogExecution.debugMessage("Single Underlying - Current date deal - Shapes/GBM  Mode");
                            LogExecution.debugMessage("Started GenerateSpotPaths");
                            spotArray = oWhatIf.GenerateSpotPaths(Convert.ToDouble(currentSpotArr[0]), Convert.ToDouble(modifiedInitialSpotArr[0]), ActualtradeDate, "", ref simTenor, scenarioRow[0], Convert.ToDouble(initialVol), disttflag, arrAsset[0] + "," + noteMasterId, "");
                            LogExecution.debugMessage("Ended GenerateSpotPaths");
                            LogExecution.debugMessage("Spot array length = " + spotArray.Length.ToString());
                        }
                    }
                    #endregion
                }

                #endregion
                #region DISTT - changing first spot if SymSim sent from DIST iframe
                // A non-empty SpotSim replaces the first path, and the second too when two entries
                // are given, before pricing. This lets a caller price paths it supplies itself.
                // These overrides act on spotArray only, not on SpotArrray.
                if (SpotSim != null && SpotSim.Length != 0 && SpotSim[0] != "")
                {
                    spotArray[0] = SpotSim[0];
                    if (SpotSim.Length > 1) { spotArray[1] = SpotSim[1]; }
                }
                #endregion
                if (checkFlag)
                {
                    #region Check if indices present for all possible given tenors
                    // In index mode, every path of every underlying must have the same number of
                    // values and at least two. The first path's length is the reference. Any
                    // mismatch stops the call before pricing.
                    if (isBasket)
                    {
                        int prev =0;
                        for (int k = 0; k <= scenarioRow.Length - 1; k++)//basket number
                        {
                            for (int l = 0; l <= maxBasketNum - 1; l++)
                            {
                                if (k == 0 && l == 0)
                                {
                                    prev = SpotArrray[k, l].Split(new char[] { ',' }).Length;
                                }

                                if (prev < 2 || prev != SpotArrray[k, l].Split(new char[] { ',' }).Length)
                                {
                                    outValArr[0].OutputSummary = "Indices not present for one or more share(s)";
                                    return (outValArr);
                                }

                                // The inner loop keeps overwriting this entry, so each
                                // underlying's initial spot ends up as the first value of its last
                                // path.
                                initialSpotArray[k] = SpotArrray[k, l].Split(new char[] { ',' })[0];
                            }
                        }
                    }
                    #endregion
                }

                // One result per path. In the basket case, spotArray holds the last underlying's
                // array at this point, so its length sets the number of scenarios priced.
                DCWhatIfOutputValues[] whatIfOutput = new DCWhatIfOutputValues[spotArray.Length];

                #region Send Path to GMC in Loop from spot 1 to spot N
                for (int i = 0; i <= spotArray.Length - 1; i++)
                {
                    whatIfOutput[i] = new DCWhatIfOutputValues();
                    #region set the spot string arrangement for gmc function
                    // eg. for spot of 2 - spotString = "{{ 100, 100, 100, 100, 100, 100, 100, 100 }, { 100, 100, 100, 100, 100, 100, 100, 100 }}";
                    // eg for spot of 1 - spotString = "{{ 100, 100, 100, 100, 100, 100, 100, 100 }}";

                    if (isBasket)
                    {
                        // Builds the basket spot text for scenario i by wrapping each underlying's
                        // i-th path in braces and joining them with commas. For example, paths
                        // "100,101" and "50,51" give "{100,101},{50,51}".
                        for (int k = 0; k <= SpotArrray.GetLength(0) - 1; k++)
                        {
                            if (k != 0)
                            {
                                SpotString = SpotString + ",{" + SpotArrray[k, i] + "}";
                            }
                            else
                            {
                                SpotString = "{" + SpotArrray[k, i] + "}";
                            }

                            // Compares each underlying's i-th path length with the first
                            // underlying's. Outside index mode, a mismatch only skips refreshing
                            // that asset's initial spot. In index mode, it ends the call with an
                            // indices error.
                            int prev = 0;
                            for (int l = 0; l <= scenarioRow.Length - 1; l++)
                            {
                                if (l == 0)
                                {
                                    prev = SpotArrray[l, i].Split(new char[] { ',' }).Length;
                                }

                                if (prev < 2 || prev != SpotArrray[l, i].Split(new char[] { ',' }).Length)
                                {
                                    if (!checkFlag)
                                    {
                                        continue;
                                    }
                                    else
                                    {
                                        outValArr[0].OutputSummary = "Indices not present for one or more share(s)";
                                        return (outValArr);
                                    }
                                }
                                // Sets each underlying's initial spot to the first value of its
                                // i-th path, so the pricing call starts each scenario from its own
                                // path origin.
                                initialSpotArray[l] = SpotArrray[l, i].Split(new char[] { ',' })[0];
                            }
                        }
                    }
                    else
                    {
                        SpotString = spotArray[i];
                        SpotString = SpotString.Trim();
                    }
                    #endregion
                    #region set the spot string arrangement for gmc function
                    // eg. for spot of 2 - spotString = "{{ 100, 100, 100, 100, 100, 100, 100, 100 }, { 100, 100, 100, 100, 100, 100, 100, 100 }}";
                    // eg for spot of 1 - spotString = "{{ 100, 100, 100, 100, 100, 100, 100, 100 }}";
                    if (isBasket)
                    {
                        // Adds the outer brace. For example, "{100,101},{50,51}" becomes
                        // "{{100,101},{50,51}}", which is the nested array form described in the
                        // comment above.
                        SpotString = "{" + SpotString + "}";
                    }
                    else
                    {
                        // A single path such as "100,101" becomes "{{100,101}}", the same nested
                        // form with one row.
                        SpotString = "{{" + SpotString + "}}";
                    }
                    #endregion


                    // dllGenerated is only valid once the compile thread has ended. The loop spins
                    // on IsAlive until then and does not sleep or time out. Later iterations find
                    // the thread already finished.
                    if ((threadDLLGeneration != null) && (threadDLLGeneration.IsAlive))
                    {
                        LogExecution.debugMessage("Thread threadDLLGeneration execution for DLL generation started but still in execution");
                        while (threadDLLGeneration.IsAlive)
                        {

                        }

                        LogExecution.debugMessage("Thread threadDLLGeneration alive check completed for DLL generation ");
                    }

                    #region Call the GMC function for the particular spot
                    string[] OutputVal = null;
                    LogExecution.debugMessage("============= Call to oGMC.getScenarioNew() =================");
                    if (!checkFlag)
                    {

                        // Outside index mode, initial spots are the template values or the
                        // backdated trade-date fixings. They are joined with commas in asset order
                        // to match the rate and volatility lists.
                        OutputVal = oGMCS.getScenarioNew1(SpotString, string.Join(",", initialSpotArray), startDay.ToString(), string.Join(",", InterestRateArray), string.Join(",", VolArray), tenor.ToString(), basketSize.ToString(), init_Expressions, path_Expression, payoff_Expression, output_Expression, dllGenerated);
                    }
                    else if (isBasket)
                    {
#region Envoking GMC for backdated NPV
                        // Basket in index mode uses initial spots refreshed from the i-th path of
                        // each underlying. The call arguments are the same as in the non-index
                        // case.
                        OutputVal = oGMCS.getScenarioNew1(SpotString, string.Join(",", initialSpotArray), startDay.ToString(), string.Join(",", InterestRateArray), string.Join(",", VolArray), tenor.ToString(), basketSize.ToString(), init_Expressions, path_Expression, payoff_Expression, output_Expression, dllGenerated);

#endregion Envoking GMC for backdated NPV
                    }
                    else
                    {
                        // Single underlying in index mode takes its initial spot from the first
                        // value of the current path, not from the template.
                        OutputVal = oGMCS.getScenarioNew1(SpotString, spotArray[i].Split(new char[] { ',' })[0].Trim(), startDay.ToString(), string.Join(",", InterestRateArray), string.Join(",", VolArray), tenor.ToString(), basketSize.ToString(), init_Expressions, path_Expression, payoff_Expression, output_Expression, dllGenerated);
                    }
                    if (OutputVal != null)
                    {
                        // The pricing result is read positionally: [0] is the summary, [1] the
                        // autocall day, and [2] an error text. An empty [2] means success.
                        if (OutputVal[2].Equals(""))
                        {
                            if (i == 0)
                            {
                                // Results of all paths are joined with '~' in path order. For
                                // example, path 0 returning ("S0","5","") and path 1 returning an
                                // error "E" give outputSummary "S0~E" and AutocallDay "5~0".
                                outputSummary = OutputVal[0];
                                AutocallDay = OutputVal[1];
                            }
                            else
                            {
                                outputSummary = outputSummary + "~" + OutputVal[0];
                                AutocallDay = AutocallDay + "~" + OutputVal[1];
                            }
                            whatIfOutput[i].OutputSummary = OutputVal[0];

                            // An empty autocall day is stored as 0. Any other value must parse as
                            // an integer or Convert.ToInt32 throws.
                            if (OutputVal[1].Equals(""))
                            {
                                whatIfOutput[i].Autocalled = 0;
                            }
                            else
                            {
                                whatIfOutput[i].Autocalled = Convert.ToInt32(OutputVal[1]);
                            }
                        }
                        else
                        {
                            if (i == 0)
                            {
                                // A failed path stores the error text as its summary and records
                                // autocall day "0", so the '~'-joined lists keep one entry per
                                // path.
                                outputSummary = OutputVal[2];
                                AutocallDay = "0";
                            }
                            else
                            {
                                outputSummary = outputSummary + "~" + OutputVal[2];
                                AutocallDay = AutocallDay + "~" + "0";
                            }
                            whatIfOutput[i].OutputSummary = OutputVal[2];
                            whatIfOutput[i].Autocalled = 0;
                        }
                    }
                    else
                    {
                        // A null result leaves this path's output empty. It also adds nothing to
                        // the joined summary, so that list can then have fewer entries than there
                        // are paths.
                        whatIfOutput[i].OutputSummary = "";
                        whatIfOutput[i].Autocalled = 0;
                    }
                    #endregion

                }
                #endregion

                LogExecution.debugMessage("GMC tilda separated output summary = " + outputSummary);
                LogExecution.debugMessage("GMC tilda separated AutocallDay = " + AutocallDay);

                LogExecution.debugMessage("============= Start Calls in loop to oDBFunctions.UpdateSimulatedSpotData() =================");

                Thread threadFIX = null, threadHigh = null, threadLow = null;
                // Persists the simulated spots once per underlying. Which update runs depends on
                // HighLow being exactly "FIX", "LOW" or "HIGH". Any other value writes nothing.
                for (int scenarioRow1 = 0; scenarioRow1 <= scenarioRow.Length - 1; scenarioRow1++)
                {
                    object returnCode = null;
                    if (isBasket)
                    {
                        #region set the spot array for each Asset in case of basket
                        // Reloads spotArray with this underlying's row of paths from SpotArrray,
                        // so each database update receives that asset's own paths.
                        for (int k = 0; k <= spotArray.Length - 1; k++)
                        {
                            spotArray[k] = SpotArrray[scenarioRow1, k];
                        }
                        #endregion
                        LogExecution.debugMessage("Started update in DB sharewise");
                        //============== updating in db for correct combination of spot and high/low start - FIX =========================================================
                        if (HighLow.Equals("FIX"))
                        {
                            // For FIX, tenor1 is set to the number of values in the first path.
                            // For example, 100 historical plus 152 simulated values give 252. This
                            // count goes to the database update together with the '~'-joined
                            // summaries.
                            tenor1 = spotArray[0].Split(new char[] { ',' }).Length;
                            try
                            {
                                // The update runs on a new thread, but Join is called right after
                                // Start. Each asset's write therefore finishes before the next
                                // asset is processed.
                                threadFIX = new Thread(() =>
                                {
                                    returnCode = oDBFunctions.UpdateSimulatedSpotData(noteMasterId, arrAsset[scenarioRow1], spotArray, outputSummary, AutocallDay, tenor1, Convert.ToInt32(scenario_no), scenarioDetails, 0, "", scenarioDetails, templateCode, checkFlag, AbsoluteSpot, RFQTradeMode, UserID);
                                });
                                threadFIX.Start();
                                LogExecution.debugMessage("Started execution of threadFix = " + scenarioRow1.ToString());
                                threadFIX.Join();
                            }
                            catch (Exception ex)
                            {
                                threadFIX.Abort();
                                LogExecution.debugMessage("Exception in thread - " + scenarioRow1.ToString());
                                LogExecution.debugMessage("Exception - " + ex.StackTrace.ToString());
                            }
                        }
                        //============== updating in db for correct combination of spot and high/low end - FIX =========================================================

                        //============== updating in db for correct combination of spot and high/low start - LOW =========================================================
                        if (HighLow.Equals("LOW"))
                        {
                            try
                            {
                                LogExecution.debugMessage("Started GenerateSpotPaths");
                                // Regenerates this asset's paths in "FIX" mode only to collect
                                // their starting values. tenor1 is passed by reference again, and
                                // its new value is then sent to the LOW update.
                                fixarray = oWhatIf.GenerateSpotPaths(Convert.ToDouble(currentSpotArr[scenarioRow1]), Convert.ToDouble(modifiedInitialSpotArr[scenarioRow1]), ActualtradeDate, "FIX", ref tenor1, scenarioRow[scenarioRow1], Convert.ToDouble(initialVol), disttflag, arrAsset[scenarioRow1] + "," + noteMasterId, "");
                                LogExecution.debugMessage("Ended GenerateSpotPaths");
                                fixSpot = "";
                                // fixSpot is the first value of each FIX path, joined with commas.
                                // For example, FIX paths starting 100 and 95 give "100,95".
                                for (int k = 0; k < fixarray.Length; k++)
                                {
                                    if (k == 0)
                                    {
                                        fixSpot = fixarray[0].Split(new char[] { ',' })[0].Trim();
                                    }
                                    else
                                    {
                                        fixSpot = fixSpot + "," + fixarray[k].Split(new char[] { ',' })[0].Trim();
                                    }
                                }
                                LogExecution.debugMessage("FixSpot = " + fixSpot);
                                threadLow = new Thread(() =>
                                {
                                    // The LOW variant receives fixSpot in place of the autocall
                                    // list and has no RFQTradeMode argument. Otherwise it takes
                                    // the same note, asset, paths and scenario details as the FIX
                                    // update.
                                    returnCode = oDBFunctions.UpdateSimulatedSpotData_Low(noteMasterId, arrAsset[scenarioRow1], spotArray, outputSummary, tenor1, Convert.ToInt32(scenario_no), scenarioDetails, fixSpot, "", scenarioDetails, templateCode, checkFlag, AbsoluteSpot, UserID);
                                });
                                threadLow.Start();
                                LogExecution.debugMessage("Started execution of threadLow = " + scenarioRow1.ToString());
                                threadLow.Join();
                            }
                            catch (Exception ex)
                            {
                                threadLow.Abort();
                                LogExecution.debugMessage("Exception in thread - " + scenarioRow1.ToString());
                                LogExecution.debugMessage("Exception - " + ex.StackTrace.ToString());
                            }
                        }
                        //============== updating in db for correct combination of spot and high/low end - LOW =========================================================
                        //============== updating in db for correct combination of spot and high/low start - HIGH =========================================================
                        if (HighLow.Equals("HIGH"))
                        {
                            try
                            {
                                LogExecution.debugMessage("Started GenerateSpotPaths");
                                fixarray = oWhatIf.GenerateSpotPaths(Convert.ToDouble(currentSpotArr[scenarioRow1]), Convert.ToDouble(modifiedInitialSpotArr[scenarioRow1]), ActualtradeDate, "FIX", ref tenor1, scenarioRow[scenarioRow1], Convert.ToDouble(initialVol), disttflag, arrAsset[scenarioRow1] + "," + noteMasterId, "");
                                LogExecution.debugMessage("Ended GenerateSpotPaths");
                                fixSpot = "";
                                for (int k = 0; k < fixarray.Length; k++)
                                {
                                    if (k == 0)
                                    {
                                        fixSpot = fixarray[0].Split(new char[] { ',' })[0].Trim();
                                    }
                                    else
                                    {
                                        fixSpot = fixSpot + "," + fixarray[k].Split(new char[] { ',' })[0].Trim();
                                    }
                                }
                                LogExecution.debugMessage("FixSpot = " + fixSpot);
                                threadHigh = new Thread(() =>
                                {
                                    // The HIGH variant mirrors the LOW update and passes the same
                                    // fixSpot built from the FIX regeneration.
                                    returnCode = oDBFunctions.UpdateSimulatedSpotData_High(noteMasterId, arrAsset[scenarioRow1], spotArray, outputSummary, tenor1, Convert.ToInt32(scenario_no), scenarioDetails, fixSpot, "", scenarioDetails, templateCode, checkFlag, AbsoluteSpot, UserID);
                                });
                                threadHigh.Start();
                                LogExecution.debugMessage("Started execution of threadHigh = " + scenarioRow1.ToString());
                                threadHigh.Join();
                            }
                            catch (Exception ex)
                            {

                                threadHigh.Abort();
                                LogExecution.debugMessage("Exception in thread - " + scenarioRow1.ToString());
                                LogExecution.debugMessage("Exception - " + ex.StackTrace.ToString());

                            }
                        }
                        //============== updating in db for correct combination of spot and high/low end - HIGH =========================================================
                    }
                    else
                    {
                        LogExecution.debugMessage("Started GenerateSpotPaths");
                        // For a single underlying, the FIX regeneration runs whatever HighLow is.
                        // It is done before the mode checks, so fixSpot is ready for the LOW and
                        // HIGH updates.
                        fixarray = oWhatIf.GenerateSpotPaths(Convert.ToDouble(currentSpotArr[scenarioRow1]), Convert.ToDouble(modifiedInitialSpotArr[scenarioRow1]), ActualtradeDate, "FIX", ref tenor1, scenarioRow[scenarioRow1], Convert.ToDouble(initialVol), disttflag, arrAsset[scenarioRow1] + "," + noteMasterId, "");
                        LogExecution.debugMessage("Ended GenerateSpotPaths");
                        fixSpot = "";
                        for (int k = 0; k < fixarray.Length; k++)
                        {
                            if (k == 0)
                            {
                                fixSpot = fixarray[0].Split(new char[] { ',' })[0].Trim();
                            }
                            else
                            {
                                fixSpot = fixSpot + "," + fixarray[k].Split(new char[] { ',' })[0].Trim();
                            }
                        }

                        #region FIX
                        if (HighLow.Equals("FIX"))
                        {
                            // As in the basket case, the FIX update's tenor is the value count of
                            // the first priced path, not the template tenor.
                            tenor1 = spotArray[0].Split(new char[] { ',' }).Length;
                            try
                            {
                                threadFIX = new Thread(() =>
                                {
                                    returnCode = oDBFunctions.UpdateSimulatedSpotData(noteMasterId, arrAsset[scenarioRow1], spotArray, outputSummary, AutocallDay, tenor1, Convert.ToInt32(scenario_no), scenarioDetails, 0, "", scenarioDetails, templateCode, checkFlag, AbsoluteSpot, RFQTradeMode, UserID);
                                });
                                threadFIX.Start();
                                LogExecution.debugMessage("Started execution of threadFIX = " + scenarioRow1.ToString());
                                threadFIX.Join();
                            }
                            catch (Exception ex)
                            {
                                threadFIX.Abort();
                                LogExecution.debugMessage("Exception in thread - " + scenarioRow1.ToString());
                                LogExecution.debugMessage("Exception - " + ex.StackTrace.ToString());
                            }
                        }
                        #endregion
                        #region LOW
                        // LOW and HIGH use the tenor1 value left by the FIX regeneration above and
                        // the fixSpot built from it.
                        if (HighLow.Equals("LOW"))
                        {
                            try
                            {
                                threadLow = new Thread(() =>
                                {
                                    returnCode = oDBFunctions.UpdateSimulatedSpotData_Low(noteMasterId, arrAsset[scenarioRow1], spotArray, outputSummary, tenor1, Convert.ToInt32(scenario_no), scenarioDetails, fixSpot, "", scenarioDetails, templateCode, checkFlag, AbsoluteSpot, UserID);
                                });
                                threadLow.Start();
                                LogExecution.debugMessage("Started execution of threadLow = " + scenarioRow1.ToString());
                                threadLow.Join();
                            }
                            catch (Exception ex)
                            {
                                threadLow.Abort();
                                LogExecution.debugMessage("Exception in thread - " + scenarioRow1.ToString());
                                LogExecution.debugMessage("Exception - " + ex.StackTrace.ToString());
                            }

                        }
                        #endregion
                        #region HIGH
                        if (HighLow.Equals("HIGH"))
                        {
                            try
                            {
                                threadHigh = new Thread(() =>
                                {
                                    returnCode = oDBFunctions.UpdateSimulatedSpotData_High(noteMasterId, arrAsset[scenarioRow1], spotArray, outputSummary, tenor1, Convert.ToInt32(scenario_no), scenarioDetails, fixSpot, "", scenarioDetails, templateCode, checkFlag, AbsoluteSpot, UserID);
                                });
                                threadHigh.Start();
                                LogExecution.debugMessage("Started execution of threadHigh = " + scenarioRow1.ToString());
                                threadHigh.Join();
                            }
                            catch (Exception ex)
                            {
                                threadHigh.Abort();
                                LogExecution.debugMessage("Exception in thread - " + scenarioRow1.ToString() + " " + threadHigh.Name);
                                LogExecution.debugMessage("Exception - " + ex.StackTrace.ToString());

                            }
                        }
                        #endregion
                    }

                }

                #region Waiting for threads to be finished
                // Spins while the last started FIX update thread is alive. Each update thread was
                // joined right after starting, so the loop is reached only after those threads
                // have ended.
                if (HighLow.Equals("FIX"))
                {
                    LogExecution.debugMessage("Thread threadFIX execution for update in DB started but still in execution");
                    if (threadFIX != null)
                    {
                        while (threadFIX.IsAlive)
                        {
                        }
                    }
                    LogExecution.debugMessage("Thread threadFIX alive check completed for DB update");
                    LogExecution.debugMessage("All threads of threadFIX for DB update executed successfully");
                }

                if (HighLow.Equals("HIGH"))
                {
                    LogExecution.debugMessage("Thread threadHigh execution for update in DB started but still in execution");
                    if (threadHigh != null)
                    {
                        while (threadHigh.IsAlive)
                        {
                        }
                    }
                    LogExecution.debugMessage("Thread threadHigh alive check completed for DB update");
                    LogExecution.debugMessage("All threads of threadHigh for DB update executed successfully");
                }
                if (HighLow.Equals("HIGH"))
                {
                    LogExecution.debugMessage("Thread threadLow execution for update in DB started but still in execution");
                    if (threadLow != null)
                    {
                        while (threadLow.IsAlive)
                        {
                        }
                    }
                    LogExecution.debugMessage("Thread threadLow alive check completed for DB update");
                    LogExecution.debugMessage("All threads of threadLow for DB update executed successfully");
                }
                #endregion
                LogExecution.debugMessage("=============End Calls in loop to oDBFunctions.UpdateSimulatedSpotData() =================");

                LogExecution.debugMessage("==============GetWhatIfAnalysis() End===================");
                // Flushes the buffered log before the successful return. The early ConfigError
                // returns leave the buffer open.
                LogExecution.CloseBufferLogFile();

                // Returns one output per priced path, not the error array, even when individual
                // paths carried error text in OutputSummary.
                return (whatIfOutput);
            }
            catch (Exception ex)
            {
                // The log may still be null if the failure happened before it was created, so it
                // is written and closed only when it exists.
                if (LogExecution != null)
                {
                    LogExecution.debugMessage("Exception in LogExecution= " + ex.StackTrace.ToString());
                    LogExecution.CloseBufferLogFile();

                }
                // Callers receive a plain Exception whose message is the original stack trace
                // text. The original exception type and message are not passed on.
                throw new Exception(ex.StackTrace.ToString());
            }
        }
    }
}
