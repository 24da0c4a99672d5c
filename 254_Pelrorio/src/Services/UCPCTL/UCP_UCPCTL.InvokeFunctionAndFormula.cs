/*
 * Runs product-level and custom-tab functions, evaluates custom-tab formulas, formats
 * customer-grid values, and fills or posts JSON payloads. InvokeFunction and
 * InvokeCustomTabFunctions pick function-definition rows by mode (Interface or MGRAMD) and by the
 * field that changed. They then either add those rows to the shared dtTransitiveFunctionDefinition
 * queue or hand them to ExecuteFunctionWithTransitivity. That method drains the queue through
 * ExecuteFunctionService, round by round, up to a configured limit. CheckFunctionExecution and
 * Functionkey look up cached results in dcoDSNFunctionExecution. executeFormula gathers operand
 * values and writes the ProcessCommand result into dtcustom.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using System.Web;
using System.IO;
using System.Web.Script.Serialization;
using System.Net;
using System.Data;

using PelroRio.Service.BasketEntry.DataContracts;
using PelroRio.DataContracts.UCPCTL;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.NDLib.Core.Com;
using PelroRio.Services.UCPCTL.Common;

using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using PelroRio.SVCLib.Core.LSS;

namespace PelroRio.Services.UCPCTL
{
    public partial class UCP_UCPCTL : IUCP_UCPCTL
    {
        /// <summary>
        /// Walks a deserialized JSON object depth-first and overwrites each string, int or bool
        /// leaf with the next entry of STRiNPut. The shared ref cursor i carries across recursion,
        /// so input order must follow leaf order in the traversal. A nested value is recursed into
        /// under its key, and the filled sub-dictionary is written back into Ojson under that key.
        /// Errors are only logged, so after a failure i and Ojson may be partly updated.
        /// </summary>
        protected void HandleNestedJSON(Dictionary<object, object> JSONObj, ref int i, ref Dictionary<object, object> Ojson, string[] STRiNPut, string key)
        {
            try
            {
                int j = 0;
                if (JSONObj != null)
                {
                    // Enumerating a list copy lets the loop assign JSONObj entries without
                    // invalidating the enumerator of the dictionary itself.
                    foreach (KeyValuePair<object, object> item in JSONObj.ToList())
                    {
                        // Only string, int and bool values count as leaves; every other value
                        // takes the recursive branch. A null value makes GetType throw, and that
                        // exception ends in the catch block.
                        if (item.Value.GetType() == "".GetType() || item.Value.GetType() == (0).GetType() || item.Value.GetType() == (true).GetType())
                        {
                            if (JSONObj.ContainsKey(item.Key))
                            {
                                // Bool leaves keep their type by parsing the input with
                                // Convert.ToBoolean, so only text such as "true" or "False" is
                                // accepted there. Every other leaf becomes a string, even if it
                                // was an int.
                                if (item.Value.GetType() == (true).GetType())
                                    JSONObj[item.Key] = Convert.ToBoolean(STRiNPut[i]);
                                else
                                    JSONObj[item.Key] = STRiNPut[i];
                            }

                            // j counts the leaves handled at this level. Example: a sub-object
                            // {"a":"x","b":"y"} reached under key "k" has j equal to 2 after its
                            // second leaf, which matches its two entries. Ojson["k"] is then
                            // replaced by the filled dictionary, and key is cleared so the
                            // assignment after the loop does not repeat. Otherwise, a top-level
                            // Ojson key equal to the leaf's own key gets the input string
                            // directly.
                            j++;
                            if (j == JSONObj.ToList().Count() && !string.IsNullOrEmpty(key) && Ojson.ContainsKey(key))
                            {
                                Ojson[key] = JSONObj;
                                key = "";
                            }
                            else if (Ojson.ContainsKey(item.Key))
                                Ojson[item.Key] = STRiNPut[i];
                            // i advances once per leaf, whether or not any key matched, so
                            // STRiNPut needs at least as many entries as there are leaves. An
                            // index past its end throws and is logged.
                            i++;
                        }
                        else
                        {
                            // A serialize-then-deserialize round trip turns the nested value into
                            // a Dictionary<object, object>, so the nested value is expected to be
                            // a JSON object.
                            Dictionary<object, object> NEWJSONObj = new JavaScriptSerializer().Deserialize<Dictionary<object, object>>(new JavaScriptSerializer().Serialize(item.Value));
                            j = 0;
                            HandleNestedJSON(NEWJSONObj, ref i, ref Ojson, STRiNPut, item.Key.ToString());
                        }
                    }
                    // Reached with a non-empty key only when the shortcut after the last leaf did
                    // not fire, for example when the sub-object mixed leaves with nested objects.
                    // The filled dictionary is stored here instead.
                    if (!string.IsNullOrEmpty(key) && Ojson.ContainsKey(key))
                        Ojson[key] = JSONObj;
                }
            }
            catch (Exception exp)
            {
                LogFunction.infoMessage("Error while Function Execution: " + Environment.NewLine + "Error: " + exp.Message.ToString() + Environment.NewLine);
            }
        }

        /// <summary>
        /// Formats one customer-grid cell according to its column's metadata row in
        /// dtCustomerGridDynamicColumnDetails. Amount and Number columns are formatted as numbers,
        /// with decimal places taken from UCGM_Format, from a linked currency column in dtCustCpty
        /// at iRowIndex, or a default of 2. Date and DateTime columns go through Core_Date.
        /// Exceptions are rethrown to the caller.
        /// </summary>
        public string getFormatttedCustomerGridValues(string sValue, string sColumnName, int iRowIndex)
        {
            string retValue = "";
            DataRow[] drCustomerGridDynamicCol = null;
            string sVal = sValue.Replace(",", "");
            try
            {
                // The raw input is the default result, returned unchanged when no branch below
                // applies: an unknown type, a non-numeric amount, or a source column that is not
                // found.
                retValue = sValue;
                if (dtCustomerGridDynamicColumnDetails != null)
                {
                    drCustomerGridDynamicCol = dtCustomerGridDynamicColumnDetails.Select("ColumnName='" + sColumnName + "'");
                }
                if (drCustomerGridDynamicCol != null && drCustomerGridDynamicCol.Length > 0)
                {
                    // Type names are matched case-insensitively by upper-casing both sides of the
                    // comparison.
                    if (drCustomerGridDynamicCol[0]["Type"].ToString().ToUpper() == "AMOUNT" || drCustomerGridDynamicCol[0]["Type"].ToString().ToUpper() == "NUMBER")
                    {
                        if (IsNumeric(sValue))
                        {
                            // With no SourcingLink, the fixed format in UCGM_Format is used; if
                            // that is empty as well, the value is returned unformatted.
                            if (drCustomerGridDynamicCol[0]["SourcingLink"].ToString() == "")
                            {
                                if (drCustomerGridDynamicCol[0]["UCGM_Format"].ToString() != "")
                                {
                                    retValue = GetFormatedValue(Convert.ToDouble(sValue.Replace(",", "")), drCustomerGridDynamicCol[0]["UCGM_Format"].ToString());
                                }
                            }
                            else if (drCustomerGridDynamicCol[0]["SourcingLink"].ToString() != "" && !IsNumeric(drCustomerGridDynamicCol[0]["SourcingLink"]))
                            {
                                // A non-numeric SourcingLink names another grid column. That
                                // column's metadata row supplies its type, and its cell in the
                                // current customer row supplies the currency code.
                                DataRow[] SourceGrid = dtCustomerGridDynamicColumnDetails.Select("ColumnName='" + drCustomerGridDynamicCol[0]["SourcingLink"].ToString() + "'");
                                if (SourceGrid.Length > 0)
                                {
                                    if (dtCustCpty.Columns.Contains(SourceGrid[0]["ColumnName"].ToString()))
                                    {
                                        // A Currency source with an Amount target uses the amount
                                        // decimal places. A Currency source with a Number target,
                                        // or any Currency Pair source, uses the rate decimal
                                        // places. The result is written into the shared metadata
                                        // row, so later calls for this column keep that format
                                        // until another currency overwrites it.
                                        if (SourceGrid[0]["Type"].ToString().ToUpper() == "CURRENCY" && drCustomerGridDynamicCol[0]["Type"].ToString().ToUpper() == "AMOUNT")
                                        {
                                            drCustomerGridDynamicCol[0]["UCGM_Format"] = GetCurrencyRounding_AmountDecimalPlaces(dtCustCpty.Rows[iRowIndex][SourceGrid[0]["ColumnName"].ToString()].ToString()).ToString();
                                        }
                                        else if (SourceGrid[0]["Type"].ToString().ToUpper() == "CURRENCY" && drCustomerGridDynamicCol[0]["Type"].ToString().ToUpper() == "NUMBER")
                                        {
                                            drCustomerGridDynamicCol[0]["UCGM_Format"] = GetCurrencyRounding_RateDecimalPlaces(dtCustCpty.Rows[iRowIndex][SourceGrid[0]["ColumnName"].ToString()].ToString()).ToString();
                                        }
                                        else if (SourceGrid[0]["Type"].ToString().ToUpper() == "CURRENCY PAIR")
                                        {
                                            drCustomerGridDynamicCol[0]["UCGM_Format"] = GetCurrencyRounding_RateDecimalPlaces(dtCustCpty.Rows[iRowIndex][SourceGrid[0]["ColumnName"].ToString()].ToString()).ToString();
                                        }
                                        // If the source type matches none of the currency cases,
                                        // the UCGM_Format already stored in the metadata row is
                                        // used.
                                        retValue = GetFormatedValue(Convert.ToDouble(sValue.Replace(",", "")), drCustomerGridDynamicCol[0]["UCGM_Format"].ToString());
                                    }
                                }
                            }
                            else
                            {
                                // Reached when SourcingLink is numeric; the value is then
                                // formatted with 2 decimal places.
                                retValue = GetFormatedValue(Convert.ToDouble(sValue.Replace(",", "")), "2");
                            }
                        }
                    }
                    else if (drCustomerGridDynamicCol[0]["Type"].ToString().ToUpper() == "DATE")
                    {
                        // An empty date is replaced by today's date in the application's display
                        // format; the DATETIME branch below does the same with the current time.
                        if (sValue == "")
                            retValue = Core_Date.PelroRioDate(Convert.ToDateTime(DateTime.Now));
                        else
                            retValue = Core_Date.PelroRioDate(sValue);
                    }
                    else if (drCustomerGridDynamicCol[0]["Type"].ToString().ToUpper() == "DATETIME")
                    {
                        if (sValue == "")
                            retValue = Core_Date.PelroRioDateTime(Convert.ToDateTime(DateTime.Now));
                        else
                            retValue = Core_Date.PelroRioDateTime(sValue);
                    }
                }
                else
                {
                    // Without a metadata row, only the notional and quantity columns get special
                    // handling; every other column returns the input as given.
                    if (sColumnName == "clmnCustomerNotional")
                    {
                        if (IsNumeric(sValue))
                        {
                            retValue = String.Format(sValue.Replace(",", ""), 2);
                        }
                        else
                        {
                            retValue = String.Format(sValue.Replace(",", ""), 2);
                        }
                    }
                    else if (sColumnName == "clmnCustomerQuantity")
                    {
                        if (IsNumeric(sValue))
                        {
                            retValue = String.Format(sValue, 2).Replace(",", "");
                        }
                    }
                }

                return retValue;
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        /// <summary>
        /// Returns true and fills sSQLResult when a cached result for this exact call exists in
        /// dcoDSNFunctionExecution. Skipped checks, CacheYN "N", and the HARD BLOCK, WARNING,
        /// PROMPT and DATASET output forms always return false, so those functions are run again
        /// each time. The output-form comparisons are exact and case-sensitive.
        /// </summary>
        private bool CheckFunctionExecution(string sClassName, string sExeName, string sFunctionType, string sFunctionName
            , string sparameters, string sFunctionOutputForm, ref string sSQLResult, bool blnSkipCheck, string CacheYN, string sUFD_ID)
        {
            try
            {
                if (blnSkipCheck)
                    return false;

                if (CacheYN == "N")
                    return false;

                if ((sFunctionOutputForm == "HARD BLOCK") ||
                    (sFunctionOutputForm == "WARNING") ||
                    (sFunctionOutputForm == "PROMPT") ||
                    (sFunctionOutputForm == "DATASET"))
                    return false;

                if (dcoDSNFunctionExecution != null)
                {
                    string sFunctionKey = Functionkey(sClassName, sExeName, sFunctionType, sFunctionName, sparameters, sUFD_ID);
                    // On a miss, TryGetValue sets the out value to null, so the caller's
                    // sSQLResult is overwritten even when false is returned.
                    if (dcoDSNFunctionExecution.TryGetValue(sFunctionKey, out sSQLResult))
                    {
                        sFunctionKey = null;
                        return true;
                    }
                    else
                        return false;
                }
                else
                    return false;
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        /// <summary>
        /// Builds the cache key from the hash of the concatenated class, exe, type, name and
        /// parameter text, followed by "_" and the UFD_ID. Because the parts are joined without
        /// separators, class "ab" with exe "c" gives the same key as class "a" with exe "bc".
        /// string.GetHashCode is not guaranteed stable across processes, so these keys only make
        /// sense within one run.
        /// </summary>
        private string Functionkey(string sClassName, string sExeName, string sFunctionType, string sFunctionName
            , string sparameters, string sUFD_ID)
        {
            try
            {
                int iHashcode = (sClassName + sExeName + sFunctionType + sFunctionName + sparameters).GetHashCode();
                return iHashcode.ToString() + "_" + sUFD_ID;
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        /// <summary>
        /// Selects product-mode function definitions for the current mode, excluding the Prompt,
        /// Hard block, VISIBLE, READONLY, INVISIBLE and TOOL TIP output forms, and orders them by
        /// Priority. An empty CallingFieldType takes every matching function. "UDF" takes only
        /// those whose UFD_CSV_INPUT lists CallingFieldName. Any other type does nothing. In
        /// transitive mode the rows are only queued; otherwise they run at once.
        /// </summary>
        private void InvokeFunction(string CallingFieldType, string CallingFieldName, int iCallingRowIndex, MyLog objLog, bool isAmendMode, bool isfunctionTransitive)
        {
            DataRow[] drfunction = null;
            string filter = string.Empty;
            string blnLogAllowFunctionExecution = "";
            try
            {
                // The function log is created once, on first use, with its enabled flag read from
                // entity configuration.
                if (LogFunction == null)
                {
                    blnLogAllowFunctionExecution = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UCPMGRAllowFunctionExecutionLog", Convert.ToInt64(iEntityId), "");
                    blnLogAllowFunctionExecution = ValidateConfig("UCPMGRAllowFunctionExecutionLog", blnLogAllowFunctionExecution);
                    LogFunction = new New_Log("MGRFunction", globalUserId, blnLogAllowFunctionExecution.ToUpper(), iEntityId);
                }

                if (dtFunctionDefinition != null && dtFunctionDefinition.Rows.Count > 0 && dtFunctionDefinition.Columns.Count > 0)
                {
                    // Interface functions are the default; amend mode switches the filter to
                    // MGRAMD functions with the same exclusions.
                    filter = "Function_Execution like '*Interface*' AND functionMode='Product' AND UFD_Function_Output_Form <> 'Prompt' AND UFD_Function_Output_Form <> 'Hard block'" +
                        " AND UFD_Function_Output_Form <> 'VISIBLE' AND UFD_Function_Output_Form <> 'READONLY' AND UFD_Function_Output_Form <> 'INVISIBLE' AND UFD_Function_Output_Form <> 'TOOL TIP' ";

                    if (isAmendMode)
                    {
                        filter = "Function_Execution like '*MGRAMD*' AND functionMode='Product' AND UFD_Function_Output_Form <> 'Prompt' AND UFD_Function_Output_Form <> 'Hard block'" +
                        " AND UFD_Function_Output_Form <> 'VISIBLE' AND UFD_Function_Output_Form <> 'READONLY' AND UFD_Function_Output_Form <> 'INVISIBLE' AND UFD_Function_Output_Form <> 'TOOL TIP'";
                    }
                    // This selection feeds only the empty-type case; the UDF case builds its own,
                    // narrower filter.
                    drfunction = dtFunctionDefinition.Select(filter, "Priority");
                }
                else
                {
                    // With no definitions loaded, there is nothing to run.
                    return;
                }

                // Upper-casing makes "udf" and "UDF" equivalent.
                switch (CallingFieldType.ToUpper())
                {
                    case "":
                        {
                            if (drfunction != null && drfunction.Length > 0)
                            {
                                if (isfunctionTransitive)
                                {
                                    // An empty queue is replaced by a schema-only clone of
                                    // dtFunctionDefinition. The reset in
                                    // ExecuteFunctionWithTransitivity leaves a table with no
                                    // columns, and the UFD_ID lookup and ImportRow below need
                                    // those columns.
                                    if (dtTransitiveFunctionDefinition.Rows.Count <= 0)
                                    {
                                        dtTransitiveFunctionDefinition = dtFunctionDefinition.Clone();
                                    }
                                    // Each incoming row first removes any queued row with the same
                                    // UFD_ID, so a function appears in the queue once and with its
                                    // latest row. Field<long> requires UFD_ID to be an Int64
                                    // column.
                                    DataTable dtTransitiveFunctionDefinitionNew = dtTransitiveFunctionDefinition.Clone();
                                    foreach (var dr in drfunction)
                                    {
                                        int index = dtTransitiveFunctionDefinition.AsEnumerable().ToList().FindIndex(c => c.Field<long>("UFD_ID").Equals(dr["UFD_ID"]));
                                        if (dtTransitiveFunctionDefinition.Rows.Count > 0 && index != -1)
                                            dtTransitiveFunctionDefinition.Rows.RemoveAt(index);
                                        dtTransitiveFunctionDefinitionNew.ImportRow(dr);
                                    }
                                    dtTransitiveFunctionDefinition.Merge(dtTransitiveFunctionDefinitionNew);
                                }
                                else
                                {
                                    // A failed execution returns at once, so nothing after it in
                                    // this method runs.
                                    if (ExecuteFunctionWithTransitivity(drfunction, iCallingRowIndex, objLog, isAmendMode, false))
                                    {
                                        drfunction = null;
                                    }
                                    else
                                    {
                                        return;
                                    }
                                }
                            }
                        }
                        break;
                    case "UDF":
                        {
                            // The tildes make the LIKE match whole field names: ~Rate~ matches an
                            // input list containing "~Rate~" but not "~RateType~".
                            filter = "Function_Execution like '*Interface*' AND UFD_CSV_INPUT LIKE '*~" + CallingFieldName + "~*'" +
                                " AND functionMode='Product' AND UFD_Function_Output_Form <> 'Prompt' AND UFD_Function_Output_Form <> 'Hard block'" +
                                " AND UFD_Function_Output_Form <> 'VISIBLE' AND UFD_Function_Output_Form <> 'READONLY' AND UFD_Function_Output_Form <> 'INVISIBLE' AND UFD_Function_Output_Form <> 'TOOL TIP'";


                            if (isAmendMode)
                            {
                                filter = "Function_Execution like '*MGRAMD*' AND UFD_CSV_INPUT LIKE '*~" + CallingFieldName + "~*'" +
                                    " AND functionMode='Product' AND UFD_Function_Output_Form <> 'Prompt' AND UFD_Function_Output_Form <> 'Hard block'" +
                                    " AND UFD_Function_Output_Form <> 'VISIBLE' AND UFD_Function_Output_Form <> 'READONLY' AND UFD_Function_Output_Form <> 'INVISIBLE' AND UFD_Function_Output_Form <> 'TOOL TIP'";
                            }
                            drfunction = dtFunctionDefinition.Select(filter, "Priority");
                            if (drfunction != null && drfunction.Length > 0)
                            {
                                if (isfunctionTransitive)
                                {
                                    if (dtTransitiveFunctionDefinition.Rows.Count <= 0)
                                    {
                                        dtTransitiveFunctionDefinition = dtFunctionDefinition.Clone();
                                    }
                                    DataTable dtTransitiveFunctionDefinitionNew = dtTransitiveFunctionDefinition.Clone();
                                    foreach (var dr in drfunction)
                                    {
                                        int index = dtTransitiveFunctionDefinition.AsEnumerable().ToList().FindIndex(c => c.Field<long>("UFD_ID").Equals(dr["UFD_ID"]));
                                        if (dtTransitiveFunctionDefinition.Rows.Count > 0 && index != -1)
                                            dtTransitiveFunctionDefinition.Rows.RemoveAt(index);
                                        dtTransitiveFunctionDefinitionNew.ImportRow(dr);
                                    }
                                    dtTransitiveFunctionDefinition.Merge(dtTransitiveFunctionDefinitionNew);
                                }
                                else
                                {
                                    if (drfunction != null && drfunction.Length > 0)
                                    {
                                        if (ExecuteFunctionWithTransitivity(drfunction, iCallingRowIndex, objLog, isAmendMode, false))
                                        {
                                            drfunction = null;
                                        }
                                        else
                                        {
                                            return;
                                        }
                                    }
                                }
                            }
                        }
                        break;
                }
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }
        /// <summary>
        /// Runs functions in rounds until the shared queue stays empty. Each round takes a
        /// priority-ordered snapshot of dtTransitiveFunctionDefinition when it has rows, or else
        /// runs drfunction once. The loop repeats while anything during a round has added rows to
        /// the queue. Returns false as soon as one ExecuteFunctionService call fails.
        /// </summary>
        private bool ExecuteFunctionWithTransitivity(DataRow[] drfunction, int CallingRowIndex, MyLog objLog, bool isAmendMode, bool executePastTransitives)
        {
            DataRow[] drtransitivefunc = null;
            int iTransitiveLoopCounter = 0;
            // Defaults to 50 rounds, which the UCPBreakTransitiveLoopCount setting can override. A
            // non-integer setting throws during conversion, and the exception is rethrown.
            int maxTransitiveLoopCounter = 50;
            try
            {
                string blnUCPBreakTransitiveLoopCount = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UCPBreakTransitiveLoopCount", Convert.ToInt64(iEntityId), "");
                if (!string.IsNullOrEmpty(blnUCPBreakTransitiveLoopCount))
                {
                    maxTransitiveLoopCounter = Convert.ToInt32(blnUCPBreakTransitiveLoopCount);
                }

                // With executePastTransitives false, anything queued earlier is discarded; with
                // true, those rows run before drfunction.
                if (!executePastTransitives)
                    dtTransitiveFunctionDefinition = new DataTable();
                
                do
                {
                    iTransitiveLoopCounter += 1;
                    // With a limit of 50, the 51st pass logs the setup error, sets
                    // blnTransitiveError and stops. Rows still in the queue stay there.
                    if (iTransitiveLoopCounter > maxTransitiveLoopCounter)
                    {
                        LogFunction.infoMessage("Breaking loop after " + maxTransitiveLoopCounter + " rounds, check function logs for transitive calls.");
                        LogExecution.debugMessage("SETUP ERROR, CONTACT SUPPORT.");
                        blnTransitiveError = true;
                        break;
                    }

                    // Queued rows take precedence, so drfunction runs only in a round that starts
                    // with an empty queue.
                    if (dtTransitiveFunctionDefinition.Rows.Count > 0)
                    {
                        drtransitivefunc = dtTransitiveFunctionDefinition.Select("1=1", "Priority");
                        // The queue is reset before execution, so the loop condition sees only
                        // rows added during this round.
                        dtTransitiveFunctionDefinition = new DataTable();
                        if (drtransitivefunc != null && drtransitivefunc.Length > 0)
                        {
                            if (!ExecuteFunctionService(drtransitivefunc, CallingRowIndex, objLog, isAmendMode))
                            {
                                return false;
                            }
                        }
                    }
                    else
                    {
                        if (drfunction != null && drfunction.Length > 0)
                        {
                            if (ExecuteFunctionService(drfunction, CallingRowIndex, objLog, isAmendMode))
                            {
                                // Clearing drfunction stops it from running a second time after
                                // the loop.
                                drfunction = null;
                            }
                            else
                            {
                                return false;
                            }
                        }
                    }
                }
                while (dtTransitiveFunctionDefinition.Rows.Count > 0);

                // drfunction is still set here only if every round processed queued rows, for
                // example when the loop stopped at the round limit; it then runs once.
                if (drfunction != null && drfunction.Length > 0)
                {
                    if (ExecuteFunctionService(drfunction, CallingRowIndex, objLog, isAmendMode))
                    {
                        drfunction = null;
                    }
                    else
                    {
                        return false;
                    }
                }
                // Also returns true after a round-limit break; callers detect that case through
                // blnTransitiveError.
                return true;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// First re-evaluates custom-tab formulas whose tildaSepFormulaColumns list includes the
        /// changed column. Then it selects custom-tab functions whose inputs list
        /// "~BA.&lt;column&gt;~" for the current mode, and either queues them or runs them through
        /// ExecuteFunctionWithTransitivity.
        /// </summary>
        private void InvokeCustomTabFunctions(string sColumName, int iRowIdex, MyLog objLog, bool isAmendMode, bool isfunctionTransitive)
        {
            DataTable dtInvokeFunction = new DataTable();
            DataRow[] drfunction = null;
            try
            {
                if (oCustomTabDetails != null)
                {
                    // The custom-tab column list is converted to a DataTable on each call so it
                    // can be filtered with a LIKE expression.
                    drfunction = oCustomTabDetails.ToDataTable<BasketEntryUIColumns>().Select("tildaSepFormulaColumns LIKE '*~" + sColumName + "~*'");
                    if (drfunction.Length > 0)
                        executeFormula(drfunction, iRowIdex);

                    //  Invoke Function under Custom Tab   
                    if (isAmendMode)
                        drfunction = dtCustomTabFunction.Select("Function_Execution like '*MGRAMD*' AND UFD_Csv_Input LIKE '*~BA." + sColumName + "~*'");
                    else
                        drfunction = dtCustomTabFunction.Select("Function_Execution like '*Interface*' AND UFD_Csv_Input LIKE '*~BA." + sColumName + "~*'");

                    if (drfunction.Length > 0)
                    {
                        if (isfunctionTransitive)
                        {
                            if (dtTransitiveFunctionDefinition.Rows.Count <= 0)
                            {
                                // Custom-tab function rows are imported into a table with the
                                // dtFunctionDefinition schema, so both tables must share columns
                                // such as UFD_ID and Priority.
                                dtTransitiveFunctionDefinition = dtFunctionDefinition.Clone();
                            }
                            DataTable dtTransitiveFunctionDefinitionNew = dtTransitiveFunctionDefinition.Clone();
                            foreach (var dr in drfunction)
                            {
                                int index = dtTransitiveFunctionDefinition.AsEnumerable().ToList().FindIndex(c => c.Field<long>("UFD_ID").Equals(dr["UFD_ID"]));
                                if (dtTransitiveFunctionDefinition.Rows.Count > 0 && index != -1)
                                    dtTransitiveFunctionDefinition.Rows.RemoveAt(index);
                                dtTransitiveFunctionDefinitionNew.ImportRow(dr);
                            }
                            dtTransitiveFunctionDefinition.Merge(dtTransitiveFunctionDefinitionNew);
                        }
                        else
                        {
                            ExecuteFunctionWithTransitivity(drfunction, iRowIdex, objLog, isAmendMode, false);
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        private void InvokeCustomTabUnloadFunctions(string sColumName, int iRowIdex, MyLog objLog)
        {
            DataTable dtInvokeFunction = new DataTable();
            try
            {
                if (oCustomTabDetails != null)
                {
                    var drfunction = dtCustomTabUnloadFunction.Select("Function_Execution like '*Interface*' AND UFD_Csv_Input LIKE '*~BA." + sColumName + "~*'");
                }
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        /// <summary>
        /// For each formula column row, pulls operand names out of the formula, collects their
        /// current values into a Parameter_Name/Parameter_Value table, and passes that table with
        /// the key to ProcessCommand. The formatted result goes into dtcustom at iCallingRowIndex.
        /// If any operand is empty, an empty string is written instead.
        /// </summary>
        private void executeFormula(DataRow[] dr, int iCallingRowIndex)
        {
            string sFormulaOutput = "";
            try
            {
                for (int iCounter = 0; iCounter <= dr.Length - 1; iCounter++)
                {
                    string fieldType = "Custom";
                    string Formula = "";
                    // The key is the row ID joined to the column name, e.g. ID "12" and column
                    // "Total" give "12Total".
                    string sKey = dr[iCounter]["ID"].ToString() + dr[iCounter]["ColumnName"].ToString();
                    bool IsarttributeEmpty = true;
                    string strInputField = "";
                    string sResult = "";
                    int UDrows = -1;
                    DataTable dtInput = new DataTable();
                    DataRow[] drInputData = null;
                    dtInput.Columns.Add("Parameter_Name");
                    dtInput.Columns.Add("Parameter_Value");
                    Formula = dr[iCounter]["Formulae"].ToString();
                    sResult = Formula;
                    // Tokenizing step: keywords, comparisons, parentheses and commas become
                    // spaces, then the text is split on arithmetic operators and spaces. Example:
                    // "IF(CT.A>0,CT.A*UDF.Rate,0)" yields the distinct tokens "CT.A", "0",
                    // "UDF.Rate" and "".
                    string[] seperators = { "IF", "=", ">", "<", "(", ")", "," };
                    for (int i = 0; i <= seperators.Length - 1; i++)
                    {
                        sResult = sResult.Replace(seperators[i], " ");
                    }

                    string[] sFormulaArray = sResult.Split(new Char[] { Convert.ToChar("+"), Convert.ToChar("-"), Convert.ToChar("*"), Convert.ToChar("/"), Convert.ToChar("%"), Convert.ToChar(" ") }).Distinct().ToArray();
                    for (int iCounter1 = 0; iCounter1 <= sFormulaArray.Length - 1; iCounter1++)
                    {
                        strInputField = sFormulaArray[iCounter1].ToString().Trim();
                        // Empty tokens produced by adjacent separators are skipped. Numeric
                        // literals such as "0" match none of the branches and are ignored.
                        if (string.IsNullOrEmpty(strInputField.Trim()) == false)
                        {
                            if (dtCustCpty.Columns.Contains(strInputField.Trim().Replace("CG.", "")) & (fieldType == "DEAL" | fieldType == "CLIENT" | fieldType == "MARKET"))
                            {
                                if (string.IsNullOrEmpty(dtCustCpty.Rows[iCallingRowIndex][strInputField.Trim().Replace("CG.", "")].ToString().Trim()))
                                {
                                    IsarttributeEmpty = false;
                                    break;
                                }

                                drInputData = dtInput.Select("Parameter_Name = '" + strInputField.Trim().Replace("CG.", "").ToString().Replace(",", "") + "'");
                                if (drInputData != null && drInputData.Length == 0)
                                {
                                    dtInput.Rows.Add(strInputField.Trim().Replace("CG.", "").ToString().Replace(",", ""), dtCustCpty.Rows[iCallingRowIndex][strInputField.Trim().Replace("CG.", "")].ToString().Replace(",", ""));
                                }
                            }
                            else if (dtcustom.Columns.Contains(strInputField.Trim().Replace("CT.", "")) & fieldType == "Custom")
                            {
                                // Custom-tab operands are read from dtcustom at the calling row.
                                // An empty value marks the formula as not evaluable and stops the
                                // token scan.
                                if (string.IsNullOrEmpty(dtcustom.Rows[iCallingRowIndex][strInputField.Trim().Replace("CT.", "")].ToString().Trim()))
                                {
                                    IsarttributeEmpty = false;
                                    break;
                                }

                                // Each parameter name is added only once, even if the formula uses
                                // it several times.
                                drInputData = dtInput.Select("Parameter_Name = '" + strInputField.Trim().Replace("CT.", "").ToString().Replace(",", "") + "'");
                                if (drInputData != null && drInputData.Length == 0)
                                {
                                    dtInput.Rows.Add(strInputField.Trim().Replace("CT.", "").ToString().Replace(",", ""), dtcustom.Rows[iCallingRowIndex][strInputField.Trim().Replace("CT.", "")].ToString().Replace(",", ""));
                                }
                            }
                            else if (sFormulaArray[iCounter1].Trim().ToUpper().StartsWith("UDF."))
                            {
                                // UDF operands are matched case-insensitively against the
                                // FieldName values in oFieldDetails, and their CurrentValue is
                                // used with commas removed.
                                UDrows = Array.FindIndex(oFieldDetails, x => x.FieldName != null && x.FieldName.ToString().ToUpper() == strInputField.Replace("UDF.", "").ToUpper());

                                if (UDrows > -1)
                                {
                                    if (string.IsNullOrEmpty(oFieldDetails[UDrows].CurrentValue) == true)
                                    {
                                        IsarttributeEmpty = false;
                                        break;
                                    }

                                    drInputData = dtInput.Select("Parameter_Name = '" + oFieldDetails[UDrows].FieldName + "'");
                                    if (drInputData != null && drInputData.Length == 0)
                                    {
                                        dtInput.Rows.Add(oFieldDetails[UDrows].FieldName, oFieldDetails[UDrows].CurrentValue.Trim().Replace(",", ""));
                                    }
                                }
                                else
                                {
                                    IsNumeric(strInputField);
                                }
                            }
                        }
                    }

                    sFormulaOutput = null;
                    Formula = Formula.Replace("'", "\"");
                    if (IsarttributeEmpty == true)
                    {
                        // IsarttributeEmpty stays true only when every operand found a non-empty
                        // value.
                        sFormulaOutput = ProcessCommand(sKey, dtInput);
                    }
                    else
                    {
                        sFormulaOutput = "";
                    }

                    // The result is written even when it is empty, so a missing operand clears the
                    // column's previous value in that row.
                    dtcustom.Rows[iCallingRowIndex][dr[iCounter]["ColumnName"].ToString()] = getFormattedValueCustomTab(dr[iCounter]["ColumnName"].ToString(), sFormulaOutput);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Posts the JSON text to restjsonUrl with an optional Token header and returns the
        /// response body as a string. Failures are logged and rethrown.
        /// </summary>
        public string InvokeRestJSON(string restjsonUrl, string jsonObjString, string token)
        {
            try
            {
                // Parsing first makes malformed JSON throw before any request is sent. The parsed
                // object is then written back out as text, so the body sent may be formatted
                // differently from the input string.
                dynamic jdata = JsonConvert.DeserializeObject(jsonObjString);
                HttpWebRequest HttpWReqJson = null;
                string strrestjsonOutput = "";

                HttpWReqJson = (HttpWebRequest)WebRequest.Create(restjsonUrl);
                // A null proxy makes the request skip the default system proxy.
                HttpWReqJson.Proxy = null;
                HttpWReqJson.ContentType = "application/json; charset=utf-8";
                HttpWReqJson.Method = "POST";
                // An empty token means no Token header is added.
                if (token != "")
                    HttpWReqJson.Headers.Add("Token", token);

                using (var streamWriter = new StreamWriter(HttpWReqJson.GetRequestStream()))
                {
                    streamWriter.Write(jdata);
                    streamWriter.Flush();
                }

                // GetResponse throws a WebException for non-success HTTP statuses, which the catch
                // block logs and rethrows.
                using (StreamReader reader = new StreamReader(((HttpWebResponse)HttpWReqJson.GetResponse()).GetResponseStream()))
                {
                    strrestjsonOutput = reader.ReadToEnd();
                    reader.Close();
                    reader.Dispose();
                }
                return strrestjsonOutput;
            }
            catch (Exception exp_SetWCFClient)
            {
                LogFunction.infoMessage("Unable to create wcf object " + exp_SetWCFClient.ToString());
                throw exp_SetWCFClient;
            }
        }
    }
}
