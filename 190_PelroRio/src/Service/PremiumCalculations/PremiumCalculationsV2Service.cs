/*
 * Runs an automatic what-if analysis for one note. It loads the note's template row, builds ten
 * scenario descriptors per underlying, turns each descriptor into a spot path, evaluates every
 * path with expressions compiled on a background thread, and writes one summary row per scenario
 * to the database. Control passes through a long chain of configuration checks, and each failing
 * check returns a message string, most of them prefixed "ConfigError:". The caller therefore
 * receives either such a message or the database update result as "True" or "False". Back-dated
 * deals splice realised index history in front of simulated paths, and a deal whose mid-life tenor
 * reaches the full tenor uses only history. The shared fields LogExecution and globalUserId are
 * set only when empty, so later calls on the same instance reuse them.
 */
using System;
using System.Linq;
using System.ServiceModel;
using System.IO;
using System.CodeDom.Compiler;
using System.Data;
using System.Threading;

//library References

//service Utilies and configuration


namespace PelroRio.Service.PremiumCalculations
{
     public partial class PremiumCalculations : IPremiumCalculations
    {
         /// <summary>
         /// The incoming scenarioDetails and templateDataCSV values are discarded: both are
         /// overwritten before they are read. The first is rebuilt from the share list and the
         /// second is fetched from the database by TemplateID. A successful run returns the update
         /// flag as text. A configuration problem returns a message instead, and an exception is
         /// rethrown with only its stack trace as the message.
         /// </summary>
         public string GenerateWhatIfAutomaticScenario(string noteMasterId, string HighLow, string templateCode, string TemplateID, string scenarioDetails,
                                                    string distt, string Amplitude, string scenario_no, string handInputPath,
                                                    string midLifeDate, string templateDataCSV, int startDay, int EntityID, 
                                                    bool AbsoluteSpot, string[] SpotSim, bool RFQTradeMode,string UserID)
         {
             // Assigned by the compile thread started further down. It is read only after the
             // scenario loop has waited for that thread to finish.
             CompilerResults dllGenerated = null;
             string[] outputSummary = null;
             // These one-element arrays are placeholders. They are reallocated to one slot per
             // scenario group once the number of underlyings is known.
             string[] arrInterestRate = new string[1];
             string[] arrVolatility = new string[1];
             string[] arrayInitialSpot = null;
             string tempData = string.Empty;
             bool flag = false;
             DataTable dtIndiceHistory = null;
             string initialSpot = null;
             string asset = null;
             string interestRate = null;
             string volatility = null;
             string init_Expressions =  null;
             string path_Expression =  null;
             string payoff_Expression = null;
             string output_Expression = null;
             // Stays 1 for a single underlying. For a basket it becomes the number of
             // '$'-separated groups, and it is passed as text to both the compiler and the
             // evaluator.
             var basketSize = 1;
             int tenor = 0;
             int midLifeTenor = 0;
             bool isBaskeDeal = false;
             // Holds the number of '#'-separated scenarios in each underlying's group.
             // dimensionSize is the largest of these counts and is the number of scenarios taken
             // from each generated path set.
             int[] scenarioLength = null;
             int dimensionSize = 0;
             string[] spotPaths = new string[1];
             // Indexed as [underlying, scenario]. It is filled only for basket deals, where each
             // cell holds one comma-separated spot path.
             string[,] spotArr = null;
             string volatilityValue = string.Empty;
             
             string realDataString = string.Empty;
             string autocallDayString = string.Empty;
             int simTenor = 0;
             DateTime valueDate = default(DateTime);
             string currentDate = string.Empty;
             // True selects the index (pricing) branches. Those branches take paths from
             // GenerateSpotPaths with the HighLow argument and require every path to be longer
             // than the tenor.
             bool whatIfOrPricing = false;
             // Slot 0 carries the text of whichever configuration error ends the run; that text is
             // also the return value.
             PelroRio.DataContract.PremiumCalculations.DCWhatIfOutputValues[] outPutValues = new PelroRio.DataContract.PremiumCalculations.DCWhatIfOutputValues[1];
             string errorResponse;
             Thread threadDLLGeneration;
             PelroRio.DataContract.PremiumCalculations.DCWhatIfOutputValues[] oOutputResults;
             DataTable dtScenarioSummaryTable;
             DataTable dtOutputSummary;
             
             string outputSummaryString = string.Empty;
             // A new what-if helper is built on every call with the caller's user ID. It replaces
             // any instance left on the field by an earlier call.
             oWhatIf = new PelroRio.Service.PremiumCalculations.ServiceFunctions.WhatIfFunctions(oDBFunctions, UserID);
             try
             {
                 // The first caller's ID sticks to the instance, because later calls see a
                 // non-empty value and do not replace it.
                 if (string.IsNullOrEmpty(globalUserId))
                 {
                     globalUserId = UserID;
                 }
                 // The log object is created once and reused across calls. Its buffer is flushed
                 // by CloseBufferLogFile on the success path and in the catch block.
                 if (LogExecution == null)
                 {
                     LogExecution = PelroRio.Services.WhatIf.Common.MyLog.CreateLogObject("GenerateWhatIfAutomaticScenario", globalUserId, "GenerateWhatIfAutomaticScenario");
                 }
                 LogExecution.debugMessage("==============GenerateWhatIfAutomaticScenario() start===================");

                 LogExecution.debugMessage("Start of GMC log file path");
                 // The scenario engine is recreated per call for the entity, using that entity's
                 // configured log path. The same instance both compiles the expressions and
                 // evaluates the scenarios.
                 oGMCS = new ServiceFunctions.MonteCarloScenarios(oConfigs.GetLogFilePath(EntityID), EntityID.ToString());
                 LogExecution.debugMessage("End of GMC log file path");

                 // The semicolon-separated column list for the template replaces the caller's
                 // argument. It is both validated against the template table and passed to
                 // AssignTemplateData.
                 templateDataCSV = oDBFunctions.DB_GetWhatIfCSV(TemplateID.ToString());
                 LogExecution.debugMessage("DB_GetWhatIfCSV executed");

                 // There is one generated scenario per entry, in this order, for every underlying.
                 // The entry text is copied into the third bracket of the descriptor.
                 string[] arrYear = new string[] { "120", "110", "100", "80", "70", "60", "50", "40", "30", "20" };
                 string[] arrYearVersion = new string[] {"1", "1", "1", "1", "1", "1", "1", "1", "1", "1" };

                 // This returns a comma-separated list of underlyings for the note. Only the
                 // number of entries matters here, because arrAsset is reloaded from the template
                 // row later.
                 string strShareList = GeShareListForWhatIf(noteMasterId, templateDataCSV, templateCode);
                 LogExecution.debugMessage("GeShareListForWhatIf executed");

                 // An empty or null list stops the run before any scenario string is built.
                 if (strShareList == "" || string.IsNullOrEmpty(strShareList))
                 {
                     errorResponse = "Please check the Share list in Note_master";
                     return errorResponse;
                 }
                 string[] arrAsset = strShareList.Split(',');

                 LogExecution.debugMessage("Start of Generate scenario details string");
                 scenarioDetails = string.Empty;
                 // This builds one '#'-joined group of ten descriptors per underlying and joins
                 // the groups with '$'. With two shares, the result is
                 // "GBM(1)(1)(120)#GBM(1)(1)(110)#…#GBM(1)(1)(20)$GBM(1)(1)(120)#…#GBM(1)(1)(20)".
                 // The '#' and '$' separators are what the splits below rely on.
                 for (int b = 0; b <= arrAsset.Length - 1; b++)
                 {
                     for (int yr = 0; yr <= arrYear.Length - 1; yr++)
                     {
                         scenarioDetails += "GBM(1)(" + Convert.ToDouble(arrYearVersion[b]) + ")(" + arrYear[yr].ToString() + ")";
                         
                         if (yr != arrYear.Length - 1)
                         {
                             scenarioDetails += "#";
                         }
                     }
                     if (b != arrAsset.Length - 1)
                     {
                         scenarioDetails += "$";
                     }
                 }
                 LogExecution.debugMessage("End of Generate scenario details string");

                 LogExecution.debugMessage("==============GetWhatIfAnalysis() start===================");
                 LogExecution.debugMessage("******************Start of Parameters from WebPage**********************");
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

                 bool distortionFlag = false;
                 // distt must be text that Convert.ToBoolean accepts, such as "True" or "false".
                 // Anything else throws and ends in the outer catch.
                 distortionFlag = Convert.ToBoolean(distt);
                 outPutValues = new PelroRio.DataContract.PremiumCalculations.DCWhatIfOutputValues[1];
                 outPutValues[0] = new PelroRio.DataContract.PremiumCalculations.DCWhatIfOutputValues();

                 LogExecution.debugMessage("Before GetBusinessDate currentDate = " + currentDate);
                 // The business date is filled through the ref argument. When nothing comes back,
                 // the library's current date-time string is used so that the back-dating
                 // comparison always has a value.
                 oUtilityFunctions.GetBusinessDate(EntityID, ref currentDate);
                 LogExecution.debugMessage("After GetBusinessDate currentDate = " + currentDate);

                 if (string.IsNullOrEmpty(currentDate))
                 {
                     LogExecution.debugMessage("GetBusinessDate function not returned current date ");
                     currentDate = PelroRio.NDLib.Core.Com.Core_Date.PelroRioCurrentDateTime().ToString();
                 }
                 LogExecution.debugMessage("Global Server date = " + currentDate);
                 // Amplitude has to parse as a double. A non-numeric value throws here and is
                 // reported through the outer catch.
                 double doubleRealisedTimeinYear = Convert.ToDouble(Amplitude);
                 // No column list means no what-if configuration exists for this template, so the
                 // run stops before the template table is loaded.
                 if (string.IsNullOrEmpty(templateDataCSV))
                 {
                     outPutValues[0].OutputSummary = "ConfigError: WhatIf prefix for " + templateCode + " not present in Template Master";
                     return outPutValues[0].OutputSummary;
                 }

                 // The table holds the note's template data. Every name in the column list must
                 // exist in it before AssignTemplateData is called.
                 dtScenarioSummaryTable = oDBFunctions.GetTemplateData(noteMasterId, templateCode);
                 LogExecution.debugMessage("templateDataCSV = " + templateDataCSV.ToString());
                 string[] whastIfColsArr = templateDataCSV.Split(';');

                 string columnName = string.Empty;
                 bool AppTableCintainsColumns = true;
                 // Only the first missing column is reported, because the loop breaks on the first
                 // miss.
                 foreach (string whatifcol in whastIfColsArr)
                 {
                     if (!dtScenarioSummaryTable.Columns.Contains(whatifcol))
                     {
                         AppTableCintainsColumns = false;
                         columnName = whatifcol;
                         break;
                     }
                 }
                 if (!AppTableCintainsColumns)
                 {
                     outPutValues[0].OutputSummary = "ConfigError:" + templateCode + " AppTable doesn't contain column " + columnName;
                     return outPutValues[0].OutputSummary;
                 }

                 // All later reads of Rate, Vol, Spot, Asset, Tenor, TradeDate and the four
                 // expressions come from row 0 of this table.
                 dtIndiceHistory = oWhatIf.AssignTemplateData(dtScenarioSummaryTable, templateCode, templateDataCSV);

                 string actualtradeDate = dtIndiceHistory.Rows[0]["TradeDate"].ToString();
                 // A column list with exactly 11 entries replaces the caller's midLifeDate with
                 // the row's RuleProcessingDate. Any other length keeps the argument.
                 if (whastIfColsArr.Length == 11)
                 {
                     midLifeDate = dtIndiceHistory.Rows[0]["RuleProcessingDate"].ToString();
                 }
                 LogExecution.debugMessage("Template_Code  = " + templateCode);
                 LogExecution.debugMessage("What_If_Prefix (From Template_Master according to Template_Id) = " + templateDataCSV);
                 LogExecution.debugMessage("ActualtradeDate = " + actualtradeDate);

                 if (string.IsNullOrEmpty(actualtradeDate))
                 {
                     outPutValues[0].OutputSummary = "ConfigError: Actual Trade date not present ";
                     return outPutValues[0].OutputSummary;
                 }
                 LogExecution.debugMessage("scenarioDetails = " + scenarioDetails);
                 // This gives one element per underlying. Each element is that underlying's
                 // '#'-joined list of scenario descriptors.
                 string[] strParameterArr = scenarioDetails.Split(Convert.ToChar("$"));

                 // More than one '$' group marks a basket. With a single group, the fields below
                 // are read as single values rather than comma lists.
                 if (strParameterArr.Length > 1)
                 {
                     isBaskeDeal = true;
                     basketSize = strParameterArr.Length;
                 }


                 // This is the only place the pricing/index mode is chosen. It depends purely on
                 // whether the scenario text contains "Period".
                 if (scenarioDetails.Contains("Period"))
                 {
                     whatIfOrPricing = true;
                 }
                

                 // All per-underlying arrays are sized to the number of scenario groups, so
                 // position k refers to the same underlying in every array.
                 arrAsset = new string[strParameterArr.Length];
                 arrInterestRate = new string[strParameterArr.Length];
                 arrVolatility = new string[strParameterArr.Length];
                 arrayInitialSpot = new string[strParameterArr.Length];

                 string[] currentSpotArr = new string[strParameterArr.Length];
                 string[] modifiedInitialSpot = new string[strParameterArr.Length];
                 // For a basket, Rate, Vol, Spot and Asset are comma lists with one entry per
                 // underlying. For a single underlying, each field is taken whole.
                 if (isBaskeDeal)
                 {
                     arrInterestRate = dtIndiceHistory.Rows[0]["Rate"].ToString().Split(Convert.ToChar(","));
                     arrVolatility = dtIndiceHistory.Rows[0]["Vol"].ToString().Split(Convert.ToChar(","));
                     arrayInitialSpot = dtIndiceHistory.Rows[0]["Spot"].ToString().Split(Convert.ToChar(","));

                     arrAsset = dtIndiceHistory.Rows[0]["Asset"].ToString().Split(Convert.ToChar(","));
                 }
                 else
                 {

                     arrInterestRate[0] = dtIndiceHistory.Rows[0]["Rate"].ToString();
                     arrVolatility[0] = dtIndiceHistory.Rows[0]["Vol"].ToString();
                     arrayInitialSpot[0] = dtIndiceHistory.Rows[0]["Spot"].ToString();
                     arrAsset[0] = dtIndiceHistory.Rows[0]["Asset"].ToString();
                 }
                 LogExecution.debugMessage("arrInterestRate = " + string.Join(",", arrInterestRate));
                 LogExecution.debugMessage("arrVolatility = " + string.Join(",", arrVolatility));
                 LogExecution.debugMessage("arrInitialSpot = " + string.Join(",", arrayInitialSpot));
                 LogExecution.debugMessage("arrAsset = " + string.Join(",", arrAsset));

                 // Rate, volatility and spot lists may hold more entries than there are scenario
                 // groups, but not fewer. The asset list must match the group count exactly.
                 if (arrInterestRate.Length < strParameterArr.Length)
                 {
                     outPutValues[0].OutputSummary = "ConfigError: Interest rate of underlying(s) is/are not defined";
                     return outPutValues[0].OutputSummary;
                 }
                 if (arrVolatility.Length < strParameterArr.Length)
                 {
                     outPutValues[0].OutputSummary = "ConfigError: Volatility of underlying(s) is/are not defined";
                     return outPutValues[0].OutputSummary;
                 }
                 if (arrayInitialSpot.Length < strParameterArr.Length)
                 {
                     outPutValues[0].OutputSummary = "ConfigError: Initial Spot of underlying(s) is/are not defined";
                     return outPutValues[0].OutputSummary;
                 }
                 if (arrAsset.Length != strParameterArr.Length)
                 {
                     outPutValues[0].OutputSummary = "ConfigError: Asset is not defined";
                     return outPutValues[0].OutputSummary;
                 }

                 for (int k = 0; k < strParameterArr.Length; k++)
                 {
                     if (string.IsNullOrEmpty(arrayInitialSpot[k]))
                     {
                         outPutValues[0].OutputSummary = "ConfigError: Initial spot for underlying " + arrAsset[k] + " not present";
                         return outPutValues[0].OutputSummary;
                     }
                     if (Convert.ToDouble(arrayInitialSpot[k]) == 0)
                     {
                         outPutValues[0].OutputSummary = "ConfigError: Initial spot for underlying " + arrAsset[k] + " is zero";
                         return outPutValues[0].OutputSummary;
                     }
                     if (string.IsNullOrEmpty(arrInterestRate[k]))
                     {
                         outPutValues[0].OutputSummary = "ConfigError: Interest rate for underlying " + arrAsset[k] + " not present";
                         return outPutValues[0].OutputSummary;
                     }
                     if (string.IsNullOrEmpty(arrVolatility[k]))
                     {
                         outPutValues[0].OutputSummary = "ConfigError: Volatility for underlying " + arrAsset[k] + " not present";
                         return outPutValues[0].OutputSummary;
                     }
                 }

                 // A DBNull trade date is mapped to "" so that the emptiness test covers both null
                 // and blank cells.
                 if (string.IsNullOrEmpty((dtIndiceHistory.Rows[0]["TradeDate"] == System.DBNull.Value ? "" : dtIndiceHistory.Rows[0]["TradeDate"]).ToString()))
                 {
                     outPutValues[0].OutputSummary = "ConfigError: Trade Date not present";
                     return outPutValues[0].OutputSummary;
                 }

                 // The trade date is normalised through Core_Date.PelroRioDate and then parsed. It
                 // is the start date for both business-day counting and history lookups.
                 if (!string.IsNullOrEmpty(dtIndiceHistory.Rows[0]["TradeDate"].ToString()))
                 {
                     valueDate = Convert.ToDateTime(PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(dtIndiceHistory.Rows[0]["TradeDate"].ToString()));
                 }
                 if (string.IsNullOrEmpty(dtIndiceHistory.Rows[0]["Asset"].ToString()))
                 {
                     outPutValues[0].OutputSummary = "ConfigError: Asset string missing in AppTable";
                     return outPutValues[0].OutputSummary;
                 }

                 // The tenor is kept as text. It is parsed where needed and passed as text to the
                 // evaluator, so it must hold an integer.
                 string tenorStr = dtIndiceHistory.Rows[0]["Tenor"] == System.DBNull.Value ? "" : dtIndiceHistory.Rows[0]["Tenor"].ToString();
                 if (string.IsNullOrEmpty(tenorStr))
                 {
                     outPutValues[0].OutputSummary = "ConfigError: Tenor not present";
                     return outPutValues[0].OutputSummary;
                 }

                 LogExecution.debugMessage("midLifeDate = " + midLifeDate.ToString());
                 LogExecution.debugMessage("checkFlag = " + whatIfOrPricing.ToString());
                 LogExecution.debugMessage("Trade Date = " + valueDate.ToString());
                 LogExecution.debugMessage("currentDate = " + currentDate.ToString());
                 if (string.IsNullOrEmpty(valueDate.ToString()))
                 {
                     outPutValues[0].OutputSummary = "ConfigError: Trade Date not present" ;
                     return outPutValues[0].OutputSummary;
                 }

                 // A mid-life date is required even for current-date deals, because the check
                 // happens before the back-dating decision.
                 if (string.IsNullOrEmpty(midLifeDate))
                 {
                     outPutValues[0].OutputSummary = "ConfigError: Please check midlife date";
                     return outPutValues[0].OutputSummary;
                 }

                 // Both dates go through the same normalisation before comparison. A deal is
                 // treated as back-dated only when its trade date precedes the business date and
                 // index mode is off.
                 if (Convert.ToDateTime(PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(valueDate)) < Convert.ToDateTime(PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(currentDate))
                     && !whatIfOrPricing)
                 {
                     LogExecution.debugMessage("*****************BACK DATED DEAL*********************");

                     LogExecution.debugMessage("Started GetCurrencyByNoteMaster");
                     // The note's currency selects the holiday calendar used for the business-day
                     // count, so a missing currency stops the run.
                     string currency = oDBFunctions.GetCurrencyByNoteMaster(noteMasterId.ToString());
                     LogExecution.debugMessage("Ended GetCurrencyByNoteMaster");

                     if (string.IsNullOrEmpty(currency))
                     {
                         outPutValues[0].OutputSummary = "ConfigError: Currency for " + noteMasterId.ToString() + " not present in NoteMaster ";
                         return outPutValues[0].OutputSummary;
                     }

                     string strDaysDifference = string.Empty;
                     LogExecution.debugMessage("Started GetNumberOfBusinessDaysV2");
                     // The count of business days from the trade date to the mid-life date becomes
                     // the number of elapsed steps. For example, "100" gives midLifeTenor 100.
                     strDaysDifference = oScheduleGeneration.GetNumberOfBusinessDaysV2(valueDate.ToString(), midLifeDate.ToString(), currency);
                     LogExecution.debugMessage("Ended GetNumberOfBusinessDaysV2");
                     if (!string.IsNullOrEmpty(strDaysDifference))
                     {
                         midLifeTenor = Convert.ToInt32(strDaysDifference);
                     }
                     else
                     {
                         outPutValues[0].OutputSummary = "ConfigError: GetNumberOfBusinessDays returned null";
                         return outPutValues[0].OutputSummary;
                     }
                     LogExecution.debugMessage("Midlife Tenor days = " + midLifeTenor.ToString());

                     // This caps the elapsed steps at the tenor. With tenor 250 and 300 elapsed
                     // business days, midLifeTenor becomes 250, which later selects the redeemed
                     // branch.
                     if (midLifeTenor > Convert.ToInt32(tenorStr))
                     {
                         midLifeTenor = Convert.ToInt32(tenorStr);
                         LogExecution.debugMessage("Redeemed deal: Midlife Tenor equals to Tenor");
                     }
                     LogExecution.debugMessage("Midlife Tenor days if greater than tenor= " + midLifeTenor.ToString());

                     if (!string.IsNullOrEmpty(dtIndiceHistory.Rows[0]["TradeDate"].ToString()))
                     {
                         // Elapsed steps lead to fresh spots. The trade-date index value replaces
                         // the initial spot, and the mid-life index value becomes the current spot
                         // from which simulation continues.
                         if (midLifeTenor > 0)
                         {
                             string modifiedInitialSpotNotEncrpyt;
                             string currentSpotNotEncrpyt;
                             // Every underlying must have index values on both dates. The first
                             // gap returns a message naming the share and the date.
                             for (int shareIdx = 0; shareIdx <= strParameterArr.Length - 1; shareIdx++)
                             {
                                 modifiedInitialSpotNotEncrpyt = oUtilityFunctions.GetIndexValueForGivenDate(arrAsset[shareIdx].ToString(), valueDate.ToString());
                                 if (string.IsNullOrEmpty(modifiedInitialSpotNotEncrpyt))
                                 {
                                     outPutValues[0].OutputSummary = "ConfigError: Index value of share " + arrAsset[shareIdx].ToString() + " for date " + valueDate.ToString() + " not present";
                                     return outPutValues[0].OutputSummary;
                                 }

                                 currentSpotNotEncrpyt = oUtilityFunctions.GetIndexValueForGivenDate(arrAsset[shareIdx].ToString(), midLifeDate.ToString());
                                 if (string.IsNullOrEmpty(currentSpotNotEncrpyt))
                                 {
                                     outPutValues[0].OutputSummary = "ConfigError: Index value of share " + arrAsset[shareIdx].ToString() + " for date " + midLifeDate.ToString() + " not present";
                                     return outPutValues[0].OutputSummary;
                                 }
                                 modifiedInitialSpot[shareIdx] = modifiedInitialSpotNotEncrpyt;
                                 currentSpotArr[shareIdx] = currentSpotNotEncrpyt;
                                 arrayInitialSpot[shareIdx] = modifiedInitialSpot[shareIdx];

                             }
                             LogExecution.debugMessage("modifiedInitialSpot = " + string.Join(",", modifiedInitialSpot));
                             LogExecution.debugMessage("currentSpotArr = " + string.Join(",", currentSpotArr));
                             LogExecution.debugMessage("arrInitialSpot = " + string.Join(",", arrayInitialSpot));
                         }
                         else
                         {
                             midLifeTenor = 0;
                             // Here currentSpotArr becomes the same array as arrayInitialSpot
                             // rather than a copy, so later writes to arrayInitialSpot are visible
                             // through both names.
                             currentSpotArr = arrayInitialSpot;
                         }
                     }
                     else
                     {
                         midLifeTenor = 0;
                         currentSpotArr = arrayInitialSpot;
                     }
                 }
                 else
                 {
                     LogExecution.debugMessage("*********************CURRENT DATE DEAL*********************");
                     // Current-date deals simulate from the stored initial spot with no elapsed
                     // steps.
                     midLifeTenor = 0;
                     currentSpotArr = arrayInitialSpot;
                 }
                 LogExecution.debugMessage("currentSpotArr = " + string.Join(",", currentSpotArr));

                 if (tenorStr == null)
                 {
                     outPutValues[0].OutputSummary = "ConfigError: Tenor not defined";
                     return outPutValues[0].OutputSummary;
                 }
                 tenor = Convert.ToInt32(tenorStr);

                 LogExecution.debugMessage("tenor = " + tenorStr);
                 LogExecution.debugMessage("midLifeTenor = " + midLifeTenor.ToString());
                 // Only the remaining steps are simulated. With tenor 250 and midLifeTenor 100,
                 // simTenor is 150; with midLifeTenor 0, it is the full 250.
                 if (midLifeTenor > 0)
                 {
                     simTenor = Convert.ToInt32(tenorStr) - midLifeTenor;
                 }
                 else
                 {
                     simTenor = Convert.ToInt32(tenorStr);
                 }
                 LogExecution.debugMessage("simTenor = " + simTenor.ToString());
                 scenarioLength = new int[strParameterArr.Length];

                 // These raw strings are logged. The expression strings feed both the compile
                 // thread and every evaluation call.
                 initialSpot = dtIndiceHistory.Rows[0]["Spot"].ToString();
                 asset = dtIndiceHistory.Rows[0]["Asset"].ToString();
                 interestRate = dtIndiceHistory.Rows[0]["Rate"].ToString();
                 volatility = dtIndiceHistory.Rows[0]["Vol"].ToString();
                 // Expressions stored as DBNull are passed on as empty strings rather than null.
                 init_Expressions = (dtIndiceHistory.Rows[0]["InitExpression"] == System.DBNull.Value ? "" : dtIndiceHistory.Rows[0]["InitExpression"]).ToString();
                 path_Expression = (dtIndiceHistory.Rows[0]["PathExpression"] == System.DBNull.Value ? "" : dtIndiceHistory.Rows[0]["PathExpression"]).ToString();
                 payoff_Expression = (dtIndiceHistory.Rows[0]["PayoffExpression"] == System.DBNull.Value ? "" : dtIndiceHistory.Rows[0]["PayoffExpression"]).ToString();
                 output_Expression = (dtIndiceHistory.Rows[0]["OutputExpression"] == System.DBNull.Value ? "" : dtIndiceHistory.Rows[0]["OutputExpression"]).ToString();


                 LogExecution.debugMessage("initialSpot = " + initialSpot);
                 LogExecution.debugMessage("asset = " + asset);
                 LogExecution.debugMessage("interestRate = " + interestRate);
                 LogExecution.debugMessage("volatility = " + volatility);

                 LogExecution.debugMessage("******************************Init Expression********************************");
                 LogExecution.debugMessage(init_Expressions);

                 LogExecution.debugMessage("******************************Path Expression********************************");
                 LogExecution.debugMessage(path_Expression);
                 LogExecution.debugMessage("******************************Payoff Expression******************************");
                 LogExecution.debugMessage(payoff_Expression);
                 LogExecution.debugMessage("******************************Output Expression******************************");
                 LogExecution.debugMessage(output_Expression);

                 dllGenerated = null;
                 threadDLLGeneration = null;
                 LogExecution.debugMessage("Started execution of threadDLLGeneration");
                 try
                 {
                     // Compilation runs on its own thread while spot paths are generated. The
                     // lambda captures basketSize and the four expression strings, and it writes
                     // the compiled result back into dllGenerated.
                     threadDLLGeneration = new Thread(() => { dllGenerated = oGMCS.generateDLLVersion5New(basketSize.ToString(), init_Expressions, path_Expression, payoff_Expression, output_Expression); });
                     threadDLLGeneration.Start();
                 }
                 catch (Exception ex)
                 {
                     threadDLLGeneration.Abort();
                     LogExecution.debugMessage("Exception in threadDLLGeneration");
                     LogExecution.debugMessage("Exception - " + ex.StackTrace.ToString());
                 }
                 LogExecution.debugMessage("Finished execution of threadDLLGeneration");

                 scenarioLength = new int[strParameterArr.Length];
                 // Each group's scenario count is the number of '#' tokens in it. With the
                 // ten-entry groups built above, every count is 10, so dimensionSize is 10.
                 for (int j = 0; j <= strParameterArr.Length - 1; j++)
                 {
                     scenarioLength[j] = strParameterArr[j].Split(Convert.ToChar("#")).Length;
                 }
                 dimensionSize = scenarioLength.Max();

                 if (isBaskeDeal)
                 {
                     LogExecution.debugMessage("*********************BASKET DEAL*********************");
                     // A group with fewer scenarios than dimensionSize gets ".FLAT(0)" appended
                     // once per missing slot. Its recorded count is raised until it equals
                     // dimensionSize.
                     for (int i = 0; i <= strParameterArr.Length - 1; i++)
                     {
                         for (int j = 0; j <= dimensionSize - 1; j++)
                         {
                             if (scenarioLength[i] < dimensionSize)
                             {
                                 strParameterArr[i] = strParameterArr[i].Trim() + ".FLAT(0)";
                                 scenarioLength[i] = scenarioLength[i] + 1;
                             }
                         }
                     }

                     // There is one row per underlying and one column per scenario index. Each
                     // cell is filled from the first dimensionSize entries of that underlying's
                     // generated paths.
                     spotArr = new string[strParameterArr.Length, dimensionSize];

                     for (int i = 0; i <= strParameterArr.Length - 1; i++)
                     {
                         double interestrate = Convert.ToDouble(oUtilityFunctions.GetRequiredDataFromInput(arrInterestRate[i])) / 100;

                         // The value from GetRequiredDataFromInput is divided by 100, so "20"
                         // becomes 0.2. It is round-tripped through a string before
                         // GenerateSpotPaths receives it as a double.
                         double volVal = Convert.ToDouble(oUtilityFunctions.GetRequiredDataFromInput(arrVolatility[i])) / 100;
                         volatilityValue = volVal.ToString();

                         // In index mode, GenerateSpotPaths receives HighLow and the full tenor by
                         // ref. The possibly updated tenor is then used as the simulation length.
                         if (whatIfOrPricing)
                         {
                             LogExecution.debugMessage("BASKET - INDEX MODE");
                             LogExecution.debugMessage("Started GenerateSpotPaths");
                             spotPaths = oWhatIf.GenerateSpotPaths(Convert.ToDouble(currentSpotArr[i]), Convert.ToDouble(modifiedInitialSpot[i]), actualtradeDate, HighLow, ref tenor, strParameterArr[i], Convert.ToDouble(volatilityValue), distortionFlag, arrAsset[i] + "," + noteMasterId, "");
                             LogExecution.debugMessage("Ended GenerateSpotPaths");

                             LogExecution.debugMessage("Spot array length = " + spotPaths.Length.ToString());
                             for (int j1 = 0; j1 < spotPaths.Length; j1++)
                             {
                                 LogExecution.debugMessage("Spot array length = " + spotPaths.Length.ToString());
                                 // A path needs more comma-separated points than the tenor; with
                                 // tenor 250, at least 251 points are required. A shorter path
                                 // means index history ran out for that underlying.
                                 if (spotPaths[j1].Split(Convert.ToChar(",")).Length <= Convert.ToInt32(tenorStr))
                                 {
                                     outPutValues[0].OutputSummary = "Indices not present for the given Tenor and given Underlying " + arrAsset[i];
                                     return outPutValues[0].OutputSummary;
                                 }
                             }

                             simTenor = tenor;
                             for (int j2 = 0; j2 <= dimensionSize - 1; j2++)
                             {
                                 spotArr[i, j2] = spotPaths[j2];
                             }
                         }
                         else
                         {

                             LogExecution.debugMessage("Basket - Shapes/GBM Deal ");
                             // With elapsed steps, realised history from the trade date to the
                             // mid-life date comes from GetSpotFromIndexHistory_ForFIX. How it is
                             // combined with the simulated paths depends on whether the deal has
                             // reached its full tenor.
                             if (midLifeTenor > 0)
                             {
                                 // When the full tenor has elapsed, the simulated paths are
                                 // replaced by realised history alone. midLifeTenor + 1 points are
                                 // needed, so tenor 250 requires 251 history rows including the
                                 // trade-date value.
                                 if (midLifeTenor == Convert.ToInt32(tenorStr))
                                 {
                                     LogExecution.debugMessage("Redeemed = Basket - Shapes/GBM Deal ");
                                     LogExecution.debugMessage("Started GenerateSpotPaths");
                                     spotPaths = oWhatIf.GenerateSpotPaths(Convert.ToDouble(currentSpotArr[i]), Convert.ToDouble(modifiedInitialSpot[i]), actualtradeDate, "", ref simTenor, strParameterArr[i], Convert.ToDouble(volatilityValue), distortionFlag, arrAsset[i] + "," + noteMasterId, "");

                                     LogExecution.debugMessage("Ended GenerateSpotPaths");
                                     LogExecution.debugMessage("Spot array length = " + spotPaths.Length.ToString());

                                     DataTable dtRealisedIndex;
                                     LogExecution.debugMessage("Started GetSpotFromIndexHistory_ForFIX");
                                     dtRealisedIndex = oDBFunctions.GetSpotFromIndexHistory_ForFIX(arrAsset[i], valueDate.ToString(), midLifeDate, midLifeTenor + 1);
                                     LogExecution.debugMessage("Ended GetSpotFromIndexHistory_ForFIX");
                                     if (dtRealisedIndex == null)
                                     {
                                         outPutValues[0].OutputSummary = "ConfigError: Indices for share " + arrAsset[i].ToString() + " not present";
                                         return outPutValues[0].OutputSummary;
                                     }
                                     else if (dtRealisedIndex.Rows.Count == 0 || dtRealisedIndex.Rows.Count < midLifeTenor + 1)
                                     {
                                         outPutValues[0].OutputSummary = "ConfigError: Incomplete indices for share " + arrAsset[i].ToString();
                                         return outPutValues[0].OutputSummary;
                                     }
                                     realDataString = "";
                                     // Values are joined with commas and no trailing comma,
                                     // because this string becomes a whole path.
                                     for (int j2 = 0; j2 < dtRealisedIndex.Rows.Count; j2++)
                                     {
                                         realDataString += dtRealisedIndex.Rows[j2][0].ToString();
                                         realDataString += j2 < dtRealisedIndex.Rows.Count - 1 ? "," : string.Empty;
                                     }

                                     // Every scenario slot of this underlying receives the same
                                     // realised path, so all scenarios evaluate identical history.
                                     for (int j2 = 0; j2 <= dimensionSize - 1; j2++)
                                     {
                                         spotPaths[j2] = realDataString;
                                     }
                                     LogExecution.debugMessage("Index value  length = " + dtRealisedIndex.Rows.Count.ToString());
                                     LogExecution.debugMessage("Total Spot array length = " + (dtRealisedIndex.Rows.Count + spotPaths.Length).ToString());
                                 }
                                 else
                                 {
                                     LogExecution.debugMessage("Basket - Shapes/GBM - Backdated deal");
                                     LogExecution.debugMessage("Started GenerateSpotPaths");
                                     spotPaths = oWhatIf.GenerateSpotPaths(Convert.ToDouble(currentSpotArr[i]), Convert.ToDouble(modifiedInitialSpot[i]), actualtradeDate, "", ref simTenor, strParameterArr[i], Convert.ToDouble(volatilityValue), distortionFlag, arrAsset[i] + "," + noteMasterId, "");
                                     LogExecution.debugMessage("Ended GenerateSpotPaths");
                                     LogExecution.debugMessage("Spot array length = " + spotPaths.Length.ToString());

                                     DataTable dtRealisedIndex;
                                     LogExecution.debugMessage("Started GetSpotFromIndexHistory_ForFIX");
                                     // Partly elapsed deals need midLifeTenor history rows. These
                                     // cover the points before the simulated remainder, which
                                     // starts from the mid-life spot.
                                     dtRealisedIndex = oDBFunctions.GetSpotFromIndexHistory_ForFIX(arrAsset[i], valueDate.ToString(), midLifeDate, midLifeTenor);
                                     LogExecution.debugMessage("Ended GetSpotFromIndexHistory_ForFIX");
                                     if (dtRealisedIndex == null)
                                     {
                                         outPutValues[0].OutputSummary = "ConfigError: Indices for share " + arrAsset[i].ToString() + " not present";
                                         return outPutValues[0].OutputSummary;
                                     }
                                     else if (dtRealisedIndex.Rows.Count == 0 || dtRealisedIndex.Rows.Count < midLifeTenor)
                                     {
                                         outPutValues[0].OutputSummary = "ConfigError: Incomplete indices for share " + arrAsset[i].ToString();
                                         return outPutValues[0].OutputSummary;
                                     }
                                     realDataString = "";
                                     // Every value, including the last, is followed by a comma.
                                     // This lets the history be prefixed directly: "100,101,102,"
                                     // plus "103,104" gives "100,101,102,103,104".
                                     for (int j2 = 0; j2 < dtRealisedIndex.Rows.Count; j2++)
                                     {
                                         realDataString += dtRealisedIndex.Rows[j2][0].ToString();
                                         realDataString += j2 < dtRealisedIndex.Rows.Count ? "," : string.Empty;
                                     }

                                     for (int j2 = 0; j2 <= dimensionSize - 1; j2++)
                                     {
                                         // Each simulated scenario keeps its own remainder behind
                                         // the shared realised prefix.
                                         spotPaths[j2] = realDataString + spotPaths[j2];
                                     }

                                     LogExecution.debugMessage("Index value  length = " + dtRealisedIndex.Rows.Count.ToString());
                                     LogExecution.debugMessage("Total Spot array length = " + (dtRealisedIndex.Rows.Count + spotPaths.Length).ToString());
                                 }
                             }
                             else
                             {
                                 LogExecution.debugMessage("Basket - Shapes/GBM - Current date deal");
                                 LogExecution.debugMessage("Started GenerateSpotPaths");
                                 // Current-date basket legs are fully simulated for simTenor
                                 // steps, which here equals the whole tenor.
                                 spotPaths = oWhatIf.GenerateSpotPaths(Convert.ToDouble(currentSpotArr[i]), Convert.ToDouble(modifiedInitialSpot[i]), actualtradeDate, "", ref simTenor, strParameterArr[i], Convert.ToDouble(volatilityValue), distortionFlag, arrAsset[i] + "," + noteMasterId, "");
                                 LogExecution.debugMessage("Ended GenerateSpotPaths");
                                 LogExecution.debugMessage("Spot array length = " + spotPaths.Length.ToString());
                             }

                             // This copies the first dimensionSize paths of this underlying into
                             // its row of spotArr. The basket output loop reads that row by
                             // scenario index.
                             for (int x = 0; x <= dimensionSize - 1; x++)
                             {
                                 spotArr[i, x] = spotPaths[x];
                             }

                         }

                     }
                 }
                 else
                 {
                     LogExecution.debugMessage("Single underlying deal");
                     // A single underlying uses slot 0 of every per-underlying array, with the
                     // same percentage scaling as the basket branch.
                     double interestrate = Convert.ToDouble(oUtilityFunctions.GetRequiredDataFromInput(arrInterestRate[0])) / 100;

                     double volVal = Convert.ToDouble(oUtilityFunctions.GetRequiredDataFromInput(arrVolatility[0])) / 100;
                     volatilityValue = volVal.ToString();

                     if (whatIfOrPricing)
                     {
                         LogExecution.debugMessage("Single Underlying - Index Mode");
                         LogExecution.debugMessage("Started GenerateSpotPaths");
                         // Index mode for one underlying; the returned spotPaths are evaluated
                         // directly by the output loop.
                         spotPaths = oWhatIf.GenerateSpotPaths(Convert.ToDouble(currentSpotArr[0]), Convert.ToDouble(modifiedInitialSpot[0]), actualtradeDate, HighLow, ref tenor, strParameterArr[0], Convert.ToDouble(volatilityValue), distortionFlag, arrAsset[0] + "," + noteMasterId, "");
                         LogExecution.debugMessage("Ended GenerateSpotPaths");
                         for (int i = 0; i < spotPaths.Length; i++)
                         {
                             LogExecution.debugMessage("Spot array length = " + spotPaths.Length.ToString());
                             // Same rule as for baskets: each path must contain more points than
                             // the tenor, otherwise the run stops naming the underlying.
                             if (spotPaths[i].Split(Convert.ToChar(",")).Length <= Convert.ToInt32(tenorStr))
                             {
                                 outPutValues[0].OutputSummary = "Indices not present for the given Tenor and given Underlying " + arrAsset[0];
                                 return outPutValues[0].OutputSummary;
                             }
                         }
                     }
                     else
                     {
                         LogExecution.debugMessage("Single Underlying - Shapes/GBM Mode");
                         if (midLifeTenor > 0)
                         {
                             // Redeemed single deal: history of midLifeTenor + 1 points becomes
                             // every scenario's path.
                             if (midLifeTenor == Convert.ToInt32(tenorStr))
                             {
                                 LogExecution.debugMessage("Redeemed = Single - Shapes/GBM Deal ");
                                 DataTable dtRealisedIndex;
                                 LogExecution.debugMessage("Started GetSpotFromIndexHistory_ForFIX");
                                 dtRealisedIndex = oDBFunctions.GetSpotFromIndexHistory_ForFIX(arrAsset[0], valueDate.ToString(), midLifeDate, midLifeTenor + 1);
                                 LogExecution.debugMessage("Ended GetSpotFromIndexHistory_ForFIX");
                                 if (dtRealisedIndex == null)
                                 {
                                     outPutValues[0].OutputSummary = "ConfigError: Indices for share " + arrAsset[0].ToString() + " not present";
                                     return outPutValues[0].OutputSummary;
                                 }
                                 else if (dtRealisedIndex.Rows.Count == 0 || dtRealisedIndex.Rows.Count < midLifeTenor + 1)
                                 {
                                     outPutValues[0].OutputSummary = "ConfigError: Incomplete indices for share " + arrAsset[0].ToString();
                                     return outPutValues[0].OutputSummary;
                                 }

                                 realDataString = "";
                                 for (int i = 0; i < dtRealisedIndex.Rows.Count; i++)
                                 {
                                     realDataString += dtRealisedIndex.Rows[i][0].ToString();
                                     realDataString += i < dtRealisedIndex.Rows.Count - 1 ? "," : string.Empty;
                                 }

                                 LogExecution.debugMessage("Started GenerateSpotPaths");
                                 // Paths are still generated here. This sizes spotPaths, whose
                                 // first dimensionSize entries are then overwritten with the
                                 // realised history.
                                 spotPaths = oWhatIf.GenerateSpotPaths(Convert.ToDouble(currentSpotArr[0]), Convert.ToDouble(modifiedInitialSpot[0]), actualtradeDate, "", ref simTenor, strParameterArr[0], Convert.ToDouble(volatilityValue), distortionFlag, arrAsset[0] + "," + noteMasterId, "");
                                 LogExecution.debugMessage("Ended GenerateSpotPaths");

                                 for (int i = 0; i <= dimensionSize - 1; i++)
                                 {
                                     spotPaths[i] = realDataString;
                                 }
                                 LogExecution.debugMessage("Spot array length = " + spotPaths.Length.ToString());
                                 LogExecution.debugMessage("Real index value length= " + dtRealisedIndex.Rows.Count.ToString());
                                 LogExecution.debugMessage("Total Length= " + (dtRealisedIndex.Rows.Count + spotPaths.Length).ToString());
                             }
                             else
                             {
                                 LogExecution.debugMessage("Single Underlying - Backdated deal - Shapes/GBM  Mode");
                                 DataTable dtRealisedIndex;
                                 LogExecution.debugMessage("Started GetSpotFromIndexHistory_ForFIX");
                                 // Partly elapsed single deal: midLifeTenor history points, each
                                 // followed by a comma, are prefixed to each simulated remainder
                                 // below.
                                 dtRealisedIndex = oDBFunctions.GetSpotFromIndexHistory_ForFIX(arrAsset[0], valueDate.ToString(), midLifeDate, midLifeTenor);
                                 LogExecution.debugMessage("Ended GetSpotFromIndexHistory_ForFIX");
                                 if (dtRealisedIndex == null)
                                 {
                                     outPutValues[0].OutputSummary = "ConfigError: Indices for share " + arrAsset[0].ToString() + " not present";
                                     return outPutValues[0].OutputSummary;
                                 }
                                 else if (dtRealisedIndex.Rows.Count == 0 || dtRealisedIndex.Rows.Count < midLifeTenor)
                                 {
                                     outPutValues[0].OutputSummary = "ConfigError: Incomplete indices for share " + arrAsset[0].ToString();
                                     return outPutValues[0].OutputSummary;
                                 }

                                 realDataString = "";
                                 for (int i = 0; i < dtRealisedIndex.Rows.Count; i++)
                                 {
                                     realDataString += dtRealisedIndex.Rows[i][0].ToString();
                                     realDataString += i < dtRealisedIndex.Rows.Count ? "," : string.Empty;
                                 }

                                 LogExecution.debugMessage("Started GenerateSpotPaths");
                                 spotPaths = oWhatIf.GenerateSpotPaths(Convert.ToDouble(currentSpotArr[0]), Convert.ToDouble(modifiedInitialSpot[0]), actualtradeDate, "", ref simTenor, strParameterArr[0], Convert.ToDouble(volatilityValue), distortionFlag, arrAsset[0] + "," + noteMasterId, "");
                                 LogExecution.debugMessage("Ended GenerateSpotPaths");

                                 for (int i = 0; i <= dimensionSize - 1; i++)
                                 {
                                     // Example: history "100,98," and simulated "97,99" give the
                                     // path "100,98,97,99".
                                     spotPaths[i] = realDataString + spotPaths[i];
                                 }
                                 LogExecution.debugMessage("Spot array length = " + spotPaths.Length.ToString());
                                 LogExecution.debugMessage("Real index value length= " + dtRealisedIndex.Rows.Count.ToString());
                                 LogExecution.debugMessage("Total Length= " + (dtRealisedIndex.Rows.Count + spotPaths.Length).ToString());
                             }
                         }
                         else
                         {
                             LogExecution.debugMessage("Single Underlying - Current date deal - Shapes/GBM  Mode");
                             LogExecution.debugMessage("Started GenerateSpotPaths");
                             // A current-date single deal is fully simulated from the stored
                             // initial spot over the whole tenor.
                             spotPaths = oWhatIf.GenerateSpotPaths(Convert.ToDouble(currentSpotArr[0]), Convert.ToDouble(modifiedInitialSpot[0]), actualtradeDate, "", ref simTenor, strParameterArr[0], Convert.ToDouble(volatilityValue), distortionFlag, arrAsset[0] + "," + noteMasterId, "");
                             LogExecution.debugMessage("Ended GenerateSpotPaths");
                             LogExecution.debugMessage("Spot array length = " + spotPaths.Length.ToString());
                         }
                     }
                 }

                 // Caller-supplied paths replace the first one or two entries of spotPaths. The
                 // single-underlying loop reads spotPaths directly, while basket scenarios are
                 // read from spotArr.
                 if (SpotSim != null && SpotSim.Length != 0 && SpotSim[0] != "")
                 {
                     spotPaths[0] = SpotSim[0];
                     if (SpotSim.Length > 1)
                     {
                         spotPaths[1] = SpotSim[1];
                     }
                 }
                 // In index mode every basket path must have at least two points, and all must
                 // match the length of the first path. Each underlying's initial spot is then
                 // taken from the first point of its path.
                 if (whatIfOrPricing)
                 {
                     if (isBaskeDeal)
                     {
                         int noOfSteps = 0;
                         for (int i = 0; i <= strParameterArr.Length - 1; i++)
                         {
                             for (int j1 = 0; j1 <= dimensionSize - 1; j1++)
                             {
                                 // The reference length is taken once from underlying 0, scenario
                                 // 0, and every other cell is compared against it.
                                 if (i == 0 && j1 == 0)
                                 {
                                     noOfSteps = spotArr[i, j1].Split(Convert.ToChar(",")).Length;
                                 }
                                 if (noOfSteps < 2 || noOfSteps != spotArr[i, j1].Split(Convert.ToChar(",")).Length)
                                 {
                                     outPutValues[0].OutputSummary = "Indices not present for one or more share(s)";
                                     return outPutValues[0].OutputSummary;
                                 }

                                 // The loop runs over every scenario, so each underlying ends up
                                 // with the first point of its last scenario's path.
                                 arrayInitialSpot[i] = spotArr[i, j1].Split(Convert.ToChar(","))[0];
                             }
                         }
                     }
                 }
                 // One output record and one summary-table row are produced per entry in
                 // spotPaths. For baskets, spotPaths is the last underlying's path set.
                 oOutputResults = new PelroRio.DataContract.PremiumCalculations.DCWhatIfOutputValues[spotPaths.Length];
                 dtOutputSummary = new DataTable();
                 // Each pass builds the path argument for scenario j1, evaluates it, and records
                 // the results.
                 for (int j1 = 0; j1 <= spotPaths.Length - 1; j1++)
                 {
                     oOutputResults[j1] = new PelroRio.DataContract.PremiumCalculations.DCWhatIfOutputValues();
                     // Basket paths for scenario j1 are joined as "{p0},{p1},…", one braced group
                     // per underlying.
                     if (isBaskeDeal)
                     {
                         for (int arrSpot = 0; arrSpot <= spotArr.GetLength(0) - 1; arrSpot++)
                         {
                             if (arrSpot != 0)
                             {
                                 tempData = tempData + ",{" + spotArr[arrSpot, j1] + "}";
                             }
                             else
                             {
                                 tempData = "{" + spotArr[arrSpot, j1] + "}";
                             }

                             // The per-scenario check repeats the step-count rule. In index mode a
                             // mismatch stops the run; otherwise that underlying keeps its
                             // previous initial spot and the loop moves on.
                             int noOfSteps = 0;
                             for (int i = 0; i <= strParameterArr.Length - 1; i++)
                             {
                                 if (i == 0)
                                 {
                                     noOfSteps = spotArr[i, j1].Split(Convert.ToChar(",")).Length;
                                 }
                                 if (noOfSteps < 2 || noOfSteps != spotArr[i, j1].Split(Convert.ToChar(",")).Length)
                                 {
                                     if (whatIfOrPricing)
                                     {
                                         outPutValues[0].OutputSummary = "Indices not present for one or more share(s)";
                                         return outPutValues[0].OutputSummary;
                                     }
                                     else
                                     {
                                         continue;
                                     }
                                 }
                                 // For baskets outside index mode, the initial spot passed to the
                                 // evaluator is the first point of this scenario's path for each
                                 // underlying.
                                 arrayInitialSpot[i] = spotArr[i, j1].Split(Convert.ToChar(","))[0];
                             }

                         }
                     }
                     else
                     {
                         // A single underlying uses its path as is, trimmed of surrounding
                         // whitespace.
                         tempData = spotPaths[j1];
                         tempData = tempData.Trim();
                     }
                     if (isBaskeDeal)
                     {
                         // The outer braces make both cases share one shape. Two underlyings with
                         // paths "100,101" and "50,52" give "{{100,101},{50,52}}", and one
                         // underlying gives "{{100,101}}".
                         tempData = "{" + tempData + "}";
                     }
                     else
                     {
                         tempData = "{{" + tempData + "}}";
                     }
                     // The evaluation needs the compiled result, so the loop spins until the
                     // compile thread ends. Once it has finished, this check is skipped on later
                     // passes.
                     if (threadDLLGeneration != null && threadDLLGeneration.IsAlive == true)
                     {
                         LogExecution.debugMessage("Thread threadDLLGeneration execution for DLL generation started but still in execution");
                         while (threadDLLGeneration.IsAlive) ;
                         LogExecution.debugMessage("Thread threadDLLGeneration alive check completed for DLL generation ");
                     }
                     LogExecution.debugMessage("============= Call to oGMC.getScenarioNew() =================");

                     // Scenario names come from the first underlying's descriptors. Row j1 is
                     // labelled with the j1-th '#' token, such as "GBM(1)(1)(120)".
                     string[] arrayString = strParameterArr[0].Split(Convert.ToChar("#"));
                     if (j1 == 0)
                     {
                         // The summary table is shaped on the first pass: six columns and ten
                         // blank rows, one per generated scenario, so later passes only fill row
                         // j1.
                         dtOutputSummary.Columns.Add("NoteMasterID");
                         dtOutputSummary.Columns.Add("ScenarioName");
                         dtOutputSummary.Columns.Add("PayOffOutcome");
                         dtOutputSummary.Columns.Add("ROI");
                         dtOutputSummary.Columns.Add("KIEvent");
                         dtOutputSummary.Columns.Add("KODay");

                         dtOutputSummary.Rows.Add();
                         dtOutputSummary.Rows.Add();
                         dtOutputSummary.Rows.Add();
                         dtOutputSummary.Rows.Add();
                         dtOutputSummary.Rows.Add();
                         dtOutputSummary.Rows.Add();
                         dtOutputSummary.Rows.Add();
                         dtOutputSummary.Rows.Add();
                         dtOutputSummary.Rows.Add();
                         dtOutputSummary.Rows.Add();
                     }
                     // Outside index mode, the joined initial spots of all underlyings are passed
                     // together with the full tenor text, the start day, the rates, the
                     // volatilities, the expressions and the compiled result.
                     if (!whatIfOrPricing)
                     {
                         outputSummary = oGMCS.getScenarioNew1(tempData, String.Join(",", arrayInitialSpot), startDay.ToString(), String.Join(",", arrInterestRate), String.Join(",", arrVolatility),
                             tenorStr.ToString(), basketSize.ToString(), init_Expressions, path_Expression, payoff_Expression, output_Expression, dllGenerated);
                     }
                     else
                     {
                         if (isBaskeDeal)
                         {
                             outputSummary = oGMCS.getScenarioNew1(tempData, String.Join(",", arrayInitialSpot), startDay.ToString(), String.Join(",", arrInterestRate), String.Join(",", arrVolatility),
                              tenorStr.ToString(), basketSize.ToString(), init_Expressions, path_Expression, payoff_Expression, output_Expression, dllGenerated);
                         }
                         else
                         {
                             // For a single underlying in index mode, the initial spot is the
                             // first point of the scenario's own path. For example, "100.5,101"
                             // passes "100.5".
                             outputSummary = oGMCS.getScenarioNew1(tempData, spotPaths[j1].Split(Convert.ToChar(","))[0].Trim(), startDay.ToString(), String.Join(",", arrInterestRate), String.Join(",", arrVolatility),
                              tenorStr.ToString(), basketSize.ToString(), init_Expressions, path_Expression, payoff_Expression, output_Expression, dllGenerated);
                         }

                     }
                     // The result array is mapped to columns by position. Index 0 is the payoff
                     // outcome, 3 the ROI, 4 the knock-in event and 1 the knock-out or autocall
                     // day.
                     dtOutputSummary.Rows[j1]["NoteMasterID"] = noteMasterId;
                     dtOutputSummary.Rows[j1]["ScenarioName"] = arrayString[j1];
                     dtOutputSummary.Rows[j1]["PayOffOutcome"] = outputSummary[0];
                     dtOutputSummary.Rows[j1]["ROI"] = outputSummary[3];
                     dtOutputSummary.Rows[j1]["KIEvent"] = outputSummary[4];
                     dtOutputSummary.Rows[j1]["KODay"] = outputSummary[1];

                     if (outputSummary != null)
                     {
                         // An empty index 2 means the evaluation succeeded. A non-empty index 2
                         // holds text that replaces the outcome, with the autocall day set to 0.
                         if (outputSummary[2].Equals(""))
                         {
                             if (j1 == 0)
                             {
                                 //output of multiple scenario result
                                 outputSummaryString = outputSummary[0];

                                 // Results accumulate as '~'-separated strings in scenario order.
                                 // For example, three scenarios give "A~B~C" with matching
                                 // autocall days "12~0~30".
                                 autocallDayString = outputSummary[1];
                             }
                             else
                             {
                                 //output of multiple scenario result
                                 outputSummaryString = outputSummaryString + "~" + outputSummary[0];

                                 autocallDayString = autocallDayString + "~" + outputSummary[1];
                             }

                             oOutputResults[j1].OutputSummary = outputSummary[0];
                             // An empty autocall day becomes 0; otherwise it must parse as an
                             // integer, or Convert.ToInt32 throws into the outer catch.
                             if (outputSummary[1].Equals(""))
                             {
                                 oOutputResults[j1].Autocalled = 0;
                             }
                             else
                             {
                                 oOutputResults[j1].Autocalled = Convert.ToInt32(outputSummary[1]);
                             }
                         }
                         else
                         {
                             // On error text, the summary gets that text, and the autocall list
                             // gets "0" so that both '~' lists keep the same number of entries.
                             if (j1 == 0)
                             {
                                 outputSummaryString = outputSummary[2];
                                 autocallDayString = "0";
                             }
                             else
                             {
                                 outputSummaryString = outputSummaryString + "~" + outputSummary[2];
                                 autocallDayString += "~0";
                             }
                             oOutputResults[j1].OutputSummary = outputSummary[2];
                             oOutputResults[j1].Autocalled = 0;
                         }
                     }
                     else
                     {
                         oOutputResults[j1].OutputSummary = "";
                         oOutputResults[j1].Autocalled = 0;
                     }
                 }
                 LogExecution.debugMessage("GMC tilda separated output summary = " + outputSummaryString);
                 LogExecution.debugMessage("GMC tilda separated AutocallDay = " + autocallDayString);

                 LogExecution.debugMessage("============= Start Calls in loop to oDBFunctions.UpdateSimulatedSpotData() =================");
                 LogExecution.debugMessage("Started update in DB sharewise");
                 // One call writes the whole summary table for the note. Its boolean result is
                 // what the method returns on success.
                 flag = oDBFunctions.UpdateWhatIfAutomaticScenario(noteMasterId, dtOutputSummary);
                 LogExecution.debugMessage("Ended update in DB sharewise");

                 LogExecution.debugMessage("==============GetWhatIfAnalysis() start===================");
                 LogExecution.debugMessage("==============GenerateWhatIfAutomaticScenario() end===================");
                 LogExecution.CloseBufferLogFile();
                 // The success result is the text "True" or "False", which callers must tell apart
                 // from the configuration-error strings returned earlier.
                 return flag.ToString();
             }
             catch (Exception ex)
             {
                 // The log may not exist if the failure happened before it was created, so closing
                 // it is guarded.
                 if (LogExecution != null)
                 {
                     LogExecution.debugMessage("Exception in LogExecution= " + ex.StackTrace.ToString());
                     LogExecution.CloseBufferLogFile();
                 }

                 // The new exception carries only the original stack trace text as its message.
                 // The original exception type and message are not passed on.
                 throw new Exception(ex.StackTrace.ToString());
             }
         }
    }
}
