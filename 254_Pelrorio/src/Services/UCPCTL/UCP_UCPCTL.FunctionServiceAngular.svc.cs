/*
 * Runs the configured functions attached to a screen field and writes their results back into the
 * in-memory form state. For each configuration row it builds a quoted, comma-separated parameter
 * string from the row's tilde-separated input list. Tokens are resolved against oFieldDetails, the
 * customer grid table dtCustCpty, the custom tab table dtcustom or fixed context values. The
 * function is then executed by its type (stored function, WCF service, formula) unless
 * CheckFunctionExecution reports it handled. The first cell of the result becomes functionOutput,
 * is stored in dcoDSNFunctionExecution under a Functionkey, and is applied to the target by output
 * form: value, dropdown table, visibility, read-only flag or warning text. Value changes cascade
 * through mapping and invocation methods that share these collections, and rows run in sequence,
 * so their order in dr matters.
 */
using PelroRio.DataContracts.UCPCTL;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.Services.UCPCTL.Common;
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml;

namespace PelroRio.Services.UCPCTL
{
    public partial class UCP_UCPCTL : IUCP_UCPCTL
    {
        /// <summary>
        /// Processes the configuration rows in dr in array order. It returns true once all have
        /// been handled, or false if an exception escapes into the outer catch; that exception ends
        /// the loop, so rows after the failing one are not run. iCallingRowIndex selects the row of
        /// dtCustCpty or dtcustom whose cells feed parameters and receive results in grid and
        /// custom-tab modes, and -1 turns off the grid lookups that test it. logObj is passed on
        /// unchanged to the cascade methods.
        /// </summary>
        private bool ExecuteFunctionService_Angular(DataRow[] dr, int iCallingRowIndex, MyLog logObj)
        {
            // Never set to true, so it is the false returned after the outer catch has logged an
            // error; the success path returns true directly.
            bool blnResult = false;
            string strInput = string.Empty;
            // Reset to null at the top of each row. A function type or result type that produces
            // nothing leaves it null, which routes the row to the empty-result branch that caches
            // an empty string.
            DataTable dtResult = new DataTable();
            int i;
            string sDBName = string.Empty;
            string sTargetField = string.Empty;
            string functionType = string.Empty;
            string functionOutputType = string.Empty;
            string functionName = string.Empty;
            string functionOutput = string.Empty;
            string sInputCol = string.Empty;
            string sbClassName = string.Empty;
            string executionType = string.Empty;
            string[] param = null;
            string functionResult = string.Empty;
            // Declared outside the row loop, so its value carries from one row into the next
            // unless an assignment branch below sets it again.
            bool isChange = false;
            // Marks that a schedule XML was put into the parameters. While set, the log lines omit
            // the parameter text and write a short note instead, so the schedule XML is not
            // written to the log.
            Boolean scheduleInput = false;
            string outPutCall = string.Empty;
            // One try covers the whole row loop, so an exception not handled by an inner catch
            // stops processing of every remaining row.
            try
            {
                // globalUserId is later used as the LOGINNAME parameter, as the logger user and
                // for schedule regeneration, so a blank id is replaced by a fixed placeholder
                // before any of that runs.
                if (string.IsNullOrEmpty(globalUserId))
                    globalUserId = "Deafault_Dealer";

                // LogFunction is created on first use and reused by later calls. The
                // UCPMGRAllowFunctionExecutionLog config value is read for the current entity,
                // passed through ValidateConfig and upper-cased before it is handed to the logger.
                if (LogFunction == null)
                {
                    var executeFunctionLog = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UCPMGRAllowFunctionExecutionLog", iEntityId, "");
                    executeFunctionLog = ValidateConfig("UCPMGRAllowFunctionExecutionLog", executeFunctionLog);
                    LogFunction = new Common.New_Log("MGRFunction", globalUserId, executeFunctionLog.ToUpper(), iEntityId);
                }

                // Rows run in array order; a later row may read field or cell values that an
                // earlier row has already changed in oFieldDetails, dtCustCpty or dtcustom.
                for (int x = 0; x <= dr.Length - 1; x++)
                {
                    // Per-row reset: scheduleInput and dtResult start fresh so a previous row's
                    // schedule flag or result table does not leak into this row's logging or
                    // output.
                    scheduleInput = false;
                    dtResult = null;
                    // The target name is trimmed once here; the oFieldDetails lookups later
                    // upper-case both sides, while the grid and custom-tab lookups use this
                    // trimmed name as column name.
                    sTargetField = dr[x]["UFD_Target_Field"].ToString().Trim();
                    functionName = dr[x]["UFD_Function_Name"].ToString();
                    // sbClassName receives the UFD_DB_Name column, upper-cased, and sDBName below
                    // receives UFD_Class_Name, trimmed. Both go in that order to
                    // CheckFunctionExecution and Functionkey; sbClassName is also the second
                    // argument to ExecuteFunction and the first to InvokeWCFServiceMigration.
                    sbClassName = dr[x]["UFD_DB_Name"].ToString().ToUpper();
                    // Output form and function type are upper-cased so the string switches below
                    // can use upper-case labels only.
                    functionOutputType = dr[x]["UFD_Function_Output_Form"].ToString().ToUpper();
                    functionType = dr[x]["UFD_Function_Type"].ToString().ToUpper();
                    // FunctionMode decides where inputs come from and where the result goes:
                    // CUSTOM works on the custom tab table dtcustom, DEAL, CLIENT and MARKET on
                    // the customer grid dtCustCpty, and any other mode on the field list
                    // oFieldDetails.
                    executionType = dr[x]["FunctionMode"].ToString().ToUpper();
                    sDBName = dr[x]["UFD_Class_Name"].ToString().Trim();
                    // cacheYN is only passed through to CheckFunctionExecution; functionId goes
                    // there as well and also becomes part of the key under which the result is
                    // stored.
                    var cacheYN = dr[x]["UFD_cacheYN"].ToString().ToUpper();
                    var functionId = dr[x]["UFD_ID"].ToString();
                    // A row without a function name is skipped entirely and is not logged.
                    if (string.IsNullOrEmpty(functionName))
                        continue;

                    // Logging the function execution details
                    LogFunction.infoMessage(functionName + "| Type:" + functionType + "| Target:" + sTargetField + "| OutputForm:" + functionOutputType +
                        "| Mode:" + executionType + Environment.NewLine);

                    // Finds the target in oFieldDetails by trimmed, upper-cased name, ignoring
                    // entries whose FieldName is null; -1 means the target is not one of the plain
                    // fields.
                    int index = Array.FindIndex(oFieldDetails, fd => ((fd.FieldName != null) && (fd.FieldName.ToString().ToUpper().Trim() == sTargetField.ToUpper())));
                    // A row runs when its output form is HARD BLOCK, WARNING or PROMPT, when the
                    // target is a known field, or when the mode is a grid or custom-tab mode. A
                    // SINGLE VALUE row in the default mode whose target is not in oFieldDetails is
                    // therefore skipped. The single | operators evaluate every comparison, which
                    // changes nothing here because none has side effects.
                    if (functionOutputType == "HARD BLOCK" | functionOutputType == "WARNING" | functionOutputType == "PROMPT" |
                        (index != -1 | executionType == "DEAL" | executionType == "CLIENT" | executionType == "MARKET" | executionType == "CUSTOM"))
                    {
                        // Getting the All the parameters required for executing the function
                        strInput = "";

                        // Only the listed function types build parameters and execute; any other
                        // type falls to the default case at the end, which only writes a Result
                        // line to the log.
                        switch (functionType)
                        {
                            case "FUNCTION":
                            case "SCHEDULE":
                            case "EXE":
                            case "WEB SERVICE":
                            case "SP":
                            case "FORMULA":
                            case "WCF SERVICE":
                                sInputCol = dr[x]["UFD_CSV_Input"].ToString().ToUpper();
                                // The input list is tilde-separated. For CUSTOM and the default
                                // mode the loops run from index 1 to Length-2, so the first and
                                // last tokens are never used; the DEAL, CLIENT and MARKET loop
                                // runs to Length-1 and skips only the first. For X~A~B~Y the
                                // former pass A and B, the latter A, B and Y. An empty list splits
                                // into one empty token, so no loop body runs and strInput stays
                                // empty.
                                var fc = sInputCol.Split('~');

                                if (executionType == "CUSTOM")
                                {
                                    // Custom-tab mode: each token becomes one parameter, resolved
                                    // by prefix. UDF. tokens are context values or fields, BA.
                                    // tokens are custom-tab columns, and bare tokens that name a
                                    // dtCustCpty column read the calling grid row.
                                    for (i = 1; i <= fc.Length - 2; i++)
                                    {
                                        if (string.IsNullOrEmpty(sInputCol))
                                        {
                                            strInput = strInput + "'',";
                                        }
                                        else if (functionType == "WCF SERVICE" && i == 1)
                                        {
                                            // For a WCF SERVICE the first parameter slot is always
                                            // filled with the whole custom tab, whatever token
                                            // stood at index 1. dtcustom is renamed Custom, and
                                            // the rename stays on the shared table, then written
                                            // into a string so the service receives structure and
                                            // data as one quoted XML argument.
                                            string attributes = "";
                                            System.IO.StringWriter writer = new System.IO.StringWriter();
                                            // WriteSchema puts the table schema inline ahead of
                                            // the rows, so the receiving side can rebuild column
                                            // names and types from the same string.
                                            dtcustom.TableName = "Custom";
                                            dtcustom.WriteXml(writer, XmlWriteMode.WriteSchema);
                                            attributes = writer.ToString();
                                            strInput = strInput + "'" + attributes + "',";

                                        }
                                        else
                                        {
                                            // Tokens are already upper-case because the whole CSV
                                            // was upper-cased when it was read, so the prefix test
                                            // and the switch on the text after UDF. see the same
                                            // form.
                                            if (fc[i].ToString().Trim().StartsWith("UDF."))
                                            {
                                                switch (fc[i].ToUpper().Replace("UDF.", ""))
                                                {
                                                    // Context values come from instance state rather
                                                    // than from any field: note master id, template and
                                                    // sub-template ids, entity id and the user id.
                                                    case "NOTEMASTERID":
                                                        strInput = strInput + "'" + iFunctionNoteMasterId + "',";
                                                        break;
                                                    case "TEMPLATEID":
                                                        strInput = strInput + "'" + iTemplateID + "',";
                                                        break;
                                                    case "SUBTEMPLATEID":
                                                        strInput = strInput + "'" + iSubTemplateID + "',";
                                                        break;
                                                    // Schedule tokens pass an XML document as the
                                                    // parameter. An already held RuleSchedule_xml is
                                                    // reused; when it is empty the schedule is rebuilt
                                                    // through RegenerateRuleScheduleInPreviewMode from
                                                    // the template id, note master id and user id.
                                                    // scheduleInput keeps the XML out of the log lines.
                                                    case "RULESCHEDULE":
                                                        scheduleInput = true;
                                                        if (string.IsNullOrEmpty(RuleSchedule_xml))
                                                        {
                                                            outPutCall = RegenerateRuleScheduleInPreviewMode(iTemplateID, iFunctionNoteMasterId, globalUserId);
                                                        }
                                                        else
                                                        {
                                                            outPutCall = RuleSchedule_xml;
                                                        }
                                                        strInput = strInput + "'" + outPutCall + "',";
                                                        break;
                                                    // Same pattern for the product schedule, whose
                                                    // regeneration additionally needs the entity id.
                                                    case "PRODUCTSCHEDULE":
                                                        scheduleInput = true;
                                                        if (string.IsNullOrEmpty(ProductSchedule_xml))
                                                        {
                                                            outPutCall = RegenerateProductScheduleInPreviewMode(iTemplateID, iFunctionNoteMasterId, globalUserId, iEntityId);
                                                        }
                                                        else
                                                        {
                                                            outPutCall = ProductSchedule_xml;
                                                        }
                                                        strInput = strInput + "'" + outPutCall + "',";
                                                        break;
                                                    case "ENTITYID":
                                                        strInput = strInput + "'" + iEntityId.ToString() + "',";
                                                        break;
                                                    case "LOGINNAME":
                                                        strInput = strInput + "'" + globalUserId + "',";
                                                        break;
                                                    // Any other UDF. token names a field in
                                                    // oFieldDetails. An empty name or an unknown field
                                                    // yields an empty quoted parameter '' so that later
                                                    // parameters keep their positions.
                                                    default:
                                                        index = -1;
                                                        sInputCol = fc[i].ToString().Replace("UDF.", "");

                                                        if (string.IsNullOrEmpty(sInputCol))
                                                        {
                                                            strInput = strInput + "'',";
                                                            break;
                                                        }
                                                        else
                                                        {
                                                            index = Array.FindIndex(oFieldDetails, fd => ((fd.FieldName != null) && (fd.FieldName.ToString().ToUpper().Trim() == sInputCol.ToUpper().Trim())));
                                                        }

                                                        if (index <= -1)
                                                        {
                                                            strInput = strInput + "'',";
                                                        }
                                                        else
                                                        {
                                                            // When IsNumeric accepts the current value,
                                                            // thousands separators are stripped, so a value
                                                            // shown as 1,250.50 is passed as 1250.50; other
                                                            // values are only trimmed.
                                                            if (IsNumeric(oFieldDetails[index].CurrentValue))
                                                            {
                                                                strInput = strInput + "'" + oFieldDetails[index].CurrentValue.Trim().Replace(",", "") + "',";
                                                            }
                                                            else
                                                            {
                                                                strInput = strInput + "'" + oFieldDetails[index].CurrentValue.Trim() + "',";
                                                            }
                                                        }
                                                        break;
                                                }
                                            }
                                            else
                                            {
                                                // Bare tokens are first looked up as dtCustCpty
                                                // columns of the calling row, with commas removed;
                                                // this needs iCallingRowIndex of 0 or more. A token
                                                // that matches no grid column and has no BA. prefix
                                                // adds no parameter at all, so the later parameters
                                                // move one position left.
                                                if (dtCustCpty.Columns.Contains(fc[i].ToString().Trim()) && iCallingRowIndex > -1)
                                                {
                                                    strInput = strInput + "'" + dtCustCpty.Rows[iCallingRowIndex][fc[i].ToString().Trim()].ToString().Replace(",", "") + "',";
                                                }
                                                else if (fc[i].ToString().Trim().StartsWith("BA."))
                                                {
                                                    if (functionType == "WCF SERVICE")
                                                    {
                                                        strInput = strInput + "'" + fc[i].ToString().Trim().Replace("BA.", "") + "',";
                                                    }
                                                    else if (dtcustom.Columns.Contains(fc[i].ToString().Trim().Replace("BA.", "")))
                                                    {
                                                        strInput = strInput + "'" + dtcustom.Rows[iCallingRowIndex][fc[i].ToString().Trim().Replace("BA.", "")].ToString().Replace(",", "") + "',";
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                else if (executionType == "DEAL" | executionType == "CLIENT" | executionType == "MARKET")
                                {
                                    for (i = 1; i <= fc.Length - 1; i++)
                                    {
                                        if (string.IsNullOrEmpty(sInputCol))
                                        {
                                            strInput = strInput + "'',";
                                        }
                                        else
                                        {
                                            if (fc[i].ToString().Trim().StartsWith("UDF."))
                                            {
                                                // Context values and the field lookup in grid mode
                                                // follow exactly the custom-tab branch above,
                                                // including '' for unknown fields and comma removal
                                                // for values IsNumeric accepts.
                                                switch (fc[i].ToUpper().Replace("UDF.", ""))
                                                {
                                                    case "NOTEMASTERID":
                                                        strInput = strInput + "'" + iFunctionNoteMasterId + "',";
                                                        break;
                                                    case "TEMPLATEID":
                                                        strInput = strInput + "'" + iTemplateID + "',";
                                                        break;
                                                    case "SUBTEMPLATEID":
                                                        strInput = strInput + "'" + iSubTemplateID + "',";
                                                        break;
                                                    case "RULESCHEDULE":
                                                        scheduleInput = true;
                                                        if (string.IsNullOrEmpty(RuleSchedule_xml))
                                                        {
                                                            outPutCall = RegenerateRuleScheduleInPreviewMode(iTemplateID, iFunctionNoteMasterId, globalUserId);
                                                        }
                                                        else
                                                        {
                                                            outPutCall = RuleSchedule_xml;
                                                        }
                                                        strInput = strInput + "'" + outPutCall + "',";
                                                        break;
                                                    case "PRODUCTSCHEDULE":
                                                        scheduleInput = true;
                                                        if (string.IsNullOrEmpty(ProductSchedule_xml))
                                                        {
                                                            outPutCall = RegenerateProductScheduleInPreviewMode(iTemplateID, iFunctionNoteMasterId, globalUserId, iEntityId);
                                                        }
                                                        else
                                                        {
                                                            outPutCall = ProductSchedule_xml;
                                                        }
                                                        strInput = strInput + "'" + outPutCall + "',";
                                                        break;
                                                    case "ENTITYID":
                                                        strInput = strInput + "'" + iEntityId.ToString() + "',";
                                                        break;
                                                    case "LOGINNAME":
                                                        strInput = strInput + "'" + globalUserId + "',";
                                                        break;
                                                    default:
                                                        index = -1;
                                                        sInputCol = fc[i].ToString().Replace("UDF.", "");
                                                        if (string.IsNullOrEmpty(sInputCol))
                                                        {
                                                            strInput = strInput + "'',";
                                                            break;
                                                        }
                                                        else
                                                        {
                                                            index = Array.FindIndex(oFieldDetails, fd => ((fd.FieldName != null) && (fd.FieldName.ToString().ToUpper().Trim() == sInputCol.ToUpper().Trim())));
                                                        }

                                                        if (index <= -1)
                                                        {
                                                            strInput = strInput + "'',";
                                                        }
                                                        else
                                                        {
                                                            if (IsNumeric(oFieldDetails[index].CurrentValue))
                                                            {
                                                                strInput = strInput + "'" + oFieldDetails[index].CurrentValue.Trim().Replace(",", "") + "',";
                                                            }
                                                            else
                                                            {
                                                                strInput = strInput + "'" + oFieldDetails[index].CurrentValue.Trim() + "',";
                                                            }
                                                        }
                                                        break;
                                                }
                                            }
                                            else
                                            {
                                                if (fc[i].ToString().Trim().StartsWith("BA."))
                                                {
                                                    if (functionType == "WCF SERVICE")
                                                    {
                                                        strInput = strInput + "'" + fc[i].ToString().Trim().Replace("BA.", "") + "',";
                                                    }
                                                    else if (dtcustom.Columns.Contains(fc[i].ToString().Trim().Replace("BA.", "")))
                                                    {
                                                        strInput = strInput + "'" + dtcustom.Rows[iCallingRowIndex][fc[i].ToString().Trim().Replace("BA.", "")].ToString().Replace(",", "") + "',";
                                                    }
                                                }
                                                else if (dtCustCpty.Columns.Contains(fc[i].ToString().Trim()) && iCallingRowIndex > -1)
                                                {
                                                    strInput = strInput + "'" + dtCustCpty.Rows[iCallingRowIndex][fc[i].ToString().Trim()].ToString().Replace(",", "") + "',";
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // Default (field) mode: tokens carry no UDF. prefix. The bare
                                    // names NOTEMASTERID, SUBTEMPLATEID, TEMPLATEID, ENTITYID and
                                    // LOGINNAME and the two schedule names give context values;
                                    // any other token is taken as a field name.
                                    for (i = 1; i <= fc.Length - 2; i++)
                                    {
                                        switch (fc[i].ToUpper())
                                        {
                                            case "NOTEMASTERID":
                                                {
                                                    strInput = strInput + "'" + iFunctionNoteMasterId + "',";
                                                    break;
                                                }
                                            case "SUBTEMPLATEID":
                                                {
                                                    strInput = strInput + "'" + iSubTemplateID + "',";
                                                    break;
                                                }
                                            case "TEMPLATEID":
                                                {
                                                    strInput = strInput + "'" + iTemplateID + "',";
                                                    break;
                                                }
                                            case "ENTITYID":
                                                {
                                                    strInput = strInput + "'" + iEntityId.ToString() + "',";
                                                    break;
                                                }
                                            case "LOGINNAME":
                                                {
                                                    strInput = strInput + "'" + globalUserId + "',";
                                                    break;
                                                }
                                            case "RULESCHEDULE":
                                                {
                                                    scheduleInput = true;
                                                    if (string.IsNullOrEmpty(RuleSchedule_xml))
                                                    {
                                                        outPutCall = RegenerateRuleScheduleInPreviewMode(iTemplateID, iFunctionNoteMasterId, globalUserId);
                                                    }
                                                    else
                                                    {
                                                        outPutCall = RuleSchedule_xml;
                                                    }
                                                    strInput = strInput + "'" + outPutCall + "',";
                                                    break;
                                                }
                                            case "PRODUCTSCHEDULE":
                                                {
                                                    scheduleInput = true;
                                                    if (string.IsNullOrEmpty(ProductSchedule_xml))
                                                    {
                                                        outPutCall = RegenerateProductScheduleInPreviewMode(iTemplateID, iFunctionNoteMasterId, globalUserId, iEntityId);
                                                    }
                                                    else
                                                    {
                                                        outPutCall = ProductSchedule_xml;
                                                    }
                                                    strInput = strInput + "'" + outPutCall + "',";
                                                    break;
                                                }
                                            default:
                                                {
                                                    // An unknown or empty field still yields '' so
                                                    // parameter positions stay stable. Unlike the
                                                    // prefixed branches, comma removal is decided by the
                                                    // field's DataType, AMOUNT, NUMBER or INTEGER in any
                                                    // case, rather than by IsNumeric.
                                                    index = -1;
                                                    sInputCol = fc[i].ToString();
                                                    if (string.IsNullOrEmpty(sInputCol))
                                                    {
                                                        strInput = strInput + "'',";
                                                    }
                                                    else if (executionType == "DEAL" && dtCustCpty.Columns.Contains(fc[i].ToString().Trim()) && iCallingRowIndex > -1)
                                                    {
                                                        strInput = strInput + "'" + dtCustCpty.Rows[iCallingRowIndex][fc[i].ToString().Trim()]?.ToString() + "',";
                                                    }
                                                    else
                                                    {
                                                        index = Array.FindIndex(oFieldDetails, fd => ((fd.FieldName != null) && (fd.FieldName.ToString().ToUpper().Trim() == sInputCol.ToUpper().Trim())));
                                                        if (index <= -1)
                                                        {
                                                            strInput = strInput + "'',";
                                                        }
                                                        else if (oFieldDetails[index].DataType.ToUpper() == "AMOUNT" | oFieldDetails[index].DataType.ToUpper() == "NUMBER" | oFieldDetails[index].DataType.ToUpper() == "INTEGER")
                                                        {
                                                            strInput = strInput + "'" + oFieldDetails[index].CurrentValue.Trim().Replace(",", "") + "',";
                                                        }
                                                        else
                                                        {
                                                            strInput = strInput + "'" + oFieldDetails[index].CurrentValue.Trim() + "',";
                                                        }
                                                    }
                                                    break;
                                                }
                                        }
                                    }
                                }

                                // When no parameter was produced the row is normally skipped
                                // without calling the back end. FORMULA rows go on anyway, because
                                // the formula case below collects its own inputs from the
                                // expression text, and with an empty string there is no trailing
                                // comma to remove.
                                if (string.IsNullOrEmpty(strInput)) // Dont call back end DB if blank input given
                                {
                                    LogFunction.infoMessage("Function execution aborted because of blank parameters." + strInput + Environment.NewLine);
                                    if (functionType == "FORMULA" | functionType == "PYTHON")
                                    {

                                    }
                                    else
                                    {
                                        continue;
                                    }
                                }
                                else
                                {
                                    // Drops the trailing comma: '12','ABC', becomes '12','ABC'.
                                    strInput = strInput.Remove(strInput.Length - 1, 1);
                                }
                                // scheduleInput only changes what is logged; the parameters
                                // themselves are sent in full.
                                if (!scheduleInput)
                                {
                                    LogFunction.infoMessage("Parameters:" + strInput + Environment.NewLine);
                                }
                                else
                                {
                                    LogFunction.infoMessage("Schedule XML parameter is present in the function input CSV.");
                                }

                                // The function runs here only when CheckFunctionExecution returns
                                // false. That call receives the same identifiers Functionkey uses
                                // below for dcoDSNFunctionExecution, plus cacheYN, and can fill
                                // functionOutput through its ref argument. When it returns true,
                                // execution and caching are skipped and the assignment further
                                // down uses whatever functionOutput then holds.
                                if (CheckFunctionExecution(sDBName, sbClassName, functionType, functionName, strInput, functionOutputType, ref functionOutput, false, cacheYN, functionId) == false)
                                {
                                    // Every executed type is normalised into dtResult, whose first
                                    // cell later becomes functionOutput. Output forms not listed
                                    // here leave dtResult null, which leads to the empty-result
                                    // branch.
                                    switch (functionOutputType)
                                    {
                                        case "DATASET":
                                            // Dropdown data is produced only for FUNCTION types; a
                                            // DATASET row of any other type leaves dtResult null
                                            // and ends as an empty result.
                                            if (functionType == "FUNCTION")
                                            {
                                                try
                                                {
                                                    // dtResult starts as an empty table so that a blank
                                                    // or table-less function result still gives a
                                                    // non-null, zero-row table, which takes the
                                                    // empty-result branch.
                                                    dtResult = new DataTable();
                                                    // The elapsed time is measured in milliseconds
                                                    // around ExecuteFunction only and is written to the
                                                    // log together with the target field.
                                                    DateTime startTime = DateTime.Now;
                                                    // ExecuteFunction receives the function name,
                                                    // sbClassName, the output form and the quoted
                                                    // parameter list, and returns XML text.
                                                    functionResult = ExecuteFunction(functionName, sbClassName, functionOutputType, strInput);
                                                    DateTime endtime = DateTime.Now;
                                                    TimeSpan ts = endtime.Subtract(startTime);
                                                    double timetaken = ts.TotalMilliseconds;

                                                    if (!scheduleInput)
                                                    {
                                                        LogFunction.infoMessage("Function Execution:" + Environment.NewLine + "FunctionName: " + functionName + Environment.NewLine + "Parameters:" + strInput + Environment.NewLine + "Execution Time:" + timetaken.ToString() + " ms" +
                                                        Environment.NewLine + " TargetField:" + dr[x]["UFD_Target_Field"].ToString().Trim());
                                                    }
                                                    else
                                                    {
                                                        LogFunction.infoMessage("Function Execution:" + Environment.NewLine + "FunctionName: " + functionName + Environment.NewLine +
                                                        Environment.NewLine + "Execution Time:" + timetaken.ToString() + " ms" + Environment.NewLine + " TargetField:" + dr[x]["UFD_Target_Field"].ToString().Trim());
                                                    }
                                                    // The returned XML is read into a DataSet and only
                                                    // its first table is kept. XmlResolver is set to
                                                    // null so the reader does not resolve external
                                                    // resources referenced by the document.
                                                    if (!string.IsNullOrEmpty(functionResult))
                                                    {
                                                        // Getting the Function Output DataSet
                                                        DataSet dsResult = new DataSet("FDS");
                                                        XmlTextReader xtrResult = null;
                                                        xtrResult = new XmlTextReader(new StringReader(functionResult.ToString()));
                                                        xtrResult.XmlResolver = null;
                                                        dsResult.ReadXml(xtrResult);

                                                        if (dsResult.Tables.Count > 0)
                                                        {
                                                            dtResult = dsResult.Tables[0];
                                                        }
                                                    }

                                                    // Grid modes store the table per grid row under
                                                    // target + _cg_ + row index, so target Currency on
                                                    // row 3 uses Currency_cg_3; other modes key by the
                                                    // trimmed target alone. An existing entry is
                                                    // overwritten, so the latest run wins.
                                                    if (executionType == "DEAL" | executionType == "CLIENT" | executionType == "MARKET")
                                                    {
                                                        if (dropdowns_custgrid.ContainsKey(sTargetField.Trim() + "_cg_" + iCallingRowIndex.ToString()))
                                                        {
                                                            dropdowns_custgrid[sTargetField.Trim() + "_cg_" + iCallingRowIndex.ToString()] = dtResult;
                                                        }
                                                        else
                                                        {
                                                            dropdowns_custgrid.Add(sTargetField.Trim() + "_cg_" + iCallingRowIndex.ToString(), dtResult);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        if (dropdowns.ContainsKey(sTargetField.Trim()))
                                                        {
                                                            dropdowns[sTargetField.Trim()] = dtResult;
                                                        }
                                                        else
                                                        {
                                                            dropdowns.Add(sTargetField.Trim(), dtResult);
                                                        }
                                                    }
                                                }
                                                catch (Exception ex)
                                                {
                                                    // A failure is logged with the function name and
                                                    // parameters, and the row continues with whatever
                                                    // dtResult holds, normally the empty table from
                                                    // above, so it is cached as an empty result.
                                                    LogFunction.infoMessage("Error while Function Execution: " + functionName + " with params: " + strInput + " " + Environment.NewLine + "Error: " + ex.Message.ToString() + Environment.NewLine);
                                                }
                                            }
                                            break;
                                        case "SINGLE VALUE":
                                        case "WARNING":
                                        case "READONLY":
                                        case "VISIBLE":
                                        case "BUTTON":
                                        case "PROMPT":
                                        case "INVISIBLE":
                                        case "HARD BLOCK":
                                            {
                                                // strInputField is used only by the FORMULA case.
                                                string strInputField = string.Empty;

                                                switch (functionType)
                                                {
                                                    // EXE rows execute nothing here; dtResult stays null
                                                    // and the row ends in the empty-result branch.
                                                    case "EXE":
                                                        {
                                                            break;
                                                        }
                                                    case "WCF SERVICE":
                                                        {
                                                            try
                                                            {

                                                                // Turns the quoted list back into raw values:
                                                                // '12','ABC' becomes '12~ABC' after the replace and
                                                                // 12~ABC after cutting the outer quotes, then it is
                                                                // split on the tilde. A value that itself contains a
                                                                // tilde becomes extra parameters. strInput keeps
                                                                // this rewritten form, so the cache key built below
                                                                // uses it too.
                                                                strInput = strInput.Replace("','", "~");
                                                                strInput = strInput.Remove(0, 1);
                                                                strInput = strInput.Remove(strInput.Length - 1, 1);
                                                                param = strInput.Split('~');

                                                                object objectWCFOutput = null;


                                                                if (!scheduleInput)
                                                                {
                                                                    LogFunction.infoMessage("Before WCF Service Execution: FunctionName: " + functionName + "Parameters:" + strInput + Core_Date.PelroRioCurrentDateTime() + " MS TargetField:" + sTargetField);
                                                                }
                                                                else
                                                                {
                                                                    LogFunction.infoMessage("Before WCF Service Execution: FunctionName: " + functionName + "  " + Core_Date.PelroRioCurrentDateTime() + " MS TargetField:" + sTargetField);
                                                                }

                                                                // The raw UFD_Class_Name is passed here without
                                                                // trimming, unlike sDBName. The log lines around the
                                                                // call carry timestamps from
                                                                // Core_Date.PelroRioCurrentDateTime so its duration
                                                                // can be read from the log.
                                                                objectWCFOutput = InvokeWCFServiceMigration(sbClassName, dr[x]["UFD_Class_Name"].ToString(), functionName, param);
                                                                LogFunction.infoMessage("After WCF Service Execution time " + Core_Date.PelroRioCurrentDateTime() + " MS TargetField:" + sTargetField);

                                                                // The service result is normalised: a string,
                                                                // DateTime or bool becomes a one-cell table and a
                                                                // DataTable is used as it is. null gives an empty
                                                                // table, and any other type leaves dtResult null
                                                                // from the row start; both end in the empty-result
                                                                // branch.
                                                                if (objectWCFOutput == null)
                                                                {
                                                                    dtResult = new DataTable();
                                                                }
                                                                else if (objectWCFOutput.GetType() == typeof(string) | objectWCFOutput.GetType() == typeof(DateTime) | objectWCFOutput.GetType() == typeof(bool))
                                                                {
                                                                    dtResult = new DataTable();
                                                                    // A one-cell table is built by adding a row before
                                                                    // any column exists and then adding one column; the
                                                                    // row picks up that column and the value goes into
                                                                    // cell [0][0].
                                                                    dtResult.Rows.Add(new object[] { });
                                                                    dtResult.Columns.Add();
                                                                    dtResult.Rows[0][0] = objectWCFOutput;
                                                                }
                                                                else if (objectWCFOutput.GetType() == typeof(DataTable))
                                                                {
                                                                    dtResult = (DataTable)objectWCFOutput;
                                                                }

                                                            }
                                                            catch (Exception ex)
                                                            {
                                                                // WCF errors are logged without the parameters and
                                                                // leave dtResult as it was, usually null from the
                                                                // row start, which gives an empty result.
                                                                LogFunction.infoMessage("Error while wcf Function Execution:" + Environment.NewLine + "FunctionName: " + functionName + Environment.NewLine + "Error :" + ex.Message);
                                                            }

                                                            break;
                                                        }
                                                    case "WEB SERVICE":
                                                        {
                                                            try
                                                            {

                                                                // Converts the quoted list into a tilde list by
                                                                // removing every quote, so '12','ABC' becomes
                                                                // 12~ABC.
                                                                strInput = strInput.Replace("','", "~");
                                                                strInput = strInput.Replace("'", "");

                                                                object result = null;

                                                                if (result.GetType() == typeof(string) | result.GetType() == typeof(DateTime))
                                                                {
                                                                    dtResult = new DataTable();
                                                                    dtResult.Rows.Add(new object[] { });
                                                                    dtResult.Columns.Add();
                                                                    dtResult.Rows[0][0] = result;

                                                                }
                                                                else if (result.GetType() == typeof(DataTable))
                                                                {
                                                                    dtResult = (DataTable)result;
                                                                }
                                                            }
                                                            catch (Exception ex)
                                                            {
                                                                LogFunction.infoMessage("Error while  Function Execution:" + Environment.NewLine + "FunctionName: " + functionName + Environment.NewLine + "Error :" + ex.Message);
                                                            }
                                                            break;
                                                        }
                                                    case "FUNCTION":
                                                        try
                                                        {
                                                            // Same execution and XML reading as the DATASET
                                                            // path, but the table is not stored as dropdown
                                                            // data; only its first cell is used.
                                                            dtResult = new DataTable();
                                                            DateTime startTime = DateTime.Now;
                                                            functionResult = ExecuteFunction(functionName, sbClassName, functionOutputType, strInput);
                                                            DateTime endtime = DateTime.Now;
                                                            TimeSpan ts = endtime.Subtract(startTime);
                                                            double timetaken = ts.TotalMilliseconds;

                                                            if (!scheduleInput)
                                                            {
                                                                LogFunction.infoMessage("Function Execution:" + Environment.NewLine + "FunctionName: " + functionName + Environment.NewLine + "Parameters:" + strInput + Environment.NewLine + "Execution Time:" + timetaken.ToString() + " ms" +
                                                                Environment.NewLine + " TargetField:" + dr[x]["UFD_Target_Field"].ToString().Trim());
                                                            }
                                                            else
                                                            {
                                                                LogFunction.infoMessage("Function Execution:" + Environment.NewLine + "FunctionName: " + functionName + Environment.NewLine +
                                                                   "Execution Time:" + timetaken.ToString() + " ms" + Environment.NewLine + " TargetField:" + dr[x]["UFD_Target_Field"].ToString().Trim());
                                                            }

                                                            if (!string.IsNullOrEmpty(functionResult))
                                                            {
                                                                // Getting the Function Output DataSet
                                                                DataSet dsResult = new DataSet("FunctionOutput");
                                                                XmlTextReader xtrResult = null;
                                                                xtrResult = new XmlTextReader(new StringReader(functionResult.ToString()));
                                                                xtrResult.XmlResolver = null;
                                                                dsResult.ReadXml(xtrResult);

                                                                if (dsResult.Tables.Count > 0)
                                                                {
                                                                    dtResult = dsResult.Tables[0];
                                                                }

                                                            }
                                                        }
                                                        catch (Exception ex)
                                                        {
                                                            // Logged without the parameters; the empty table
                                                            // created above then leads to an empty result.
                                                            LogFunction.infoMessage("Error while Function Execution:" + Environment.NewLine + "FunctionName: " + functionName + Environment.NewLine + "Error :" + ex.Message);
                                                        }
                                                        break;
                                                    case "FORMULA":
                                                        // For a FORMULA the function name holds the
                                                        // expression text. Its operand names are pulled out,
                                                        // each is resolved to a current value, and the name
                                                        // and value pairs go with the row's UFD_ID to
                                                        // ProcessCommand, which computes the result.
                                                        string strValue = "";
                                                        string strParam = dr[x]["UFD_ID"].ToString();
                                                        bool blnProcess = true;
                                                        strInputField = "";
                                                        string strFormula = "";
                                                        int index1 = -1;
                                                        // dtFormulaTable holds one row per distinct operand:
                                                        // Parameter_Name and its current value with commas
                                                        // removed.
                                                        DataTable dtFormulaTable = new DataTable();
                                                        DataRow[] drColumn = null;
                                                        dtFormulaTable.Columns.Add("Parameter_Name");
                                                        dtFormulaTable.Columns.Add("Parameter_Value");
                                                        if (!scheduleInput)
                                                        {
                                                            LogFunction.infoMessage("Formula Execution:" + Environment.NewLine + "FormulaName: " + functionName + Environment.NewLine + "Parameters:" + strInput + Environment.NewLine +
                                                                Environment.NewLine + " TargetField:" + dr[x]["UFD_Target_Field"].ToString().Trim());
                                                        }
                                                        else
                                                        {
                                                            LogFunction.infoMessage("Formula Execution:" + Environment.NewLine + "FormulaName: " + functionName + Environment.NewLine +
                                                                                Environment.NewLine + " TargetField:" + dr[x]["UFD_Target_Field"].ToString().Trim());
                                                        }

                                                        // strValue keeps the original expression while
                                                        // strFormula is the copy that gets stripped down to
                                                        // operand names.
                                                        strValue = functionName;

                                                        strFormula = strValue;

                                                        // Keywords and punctuation are replaced by spaces so
                                                        // that only operand names and literals remain. This
                                                        // is plain substring replacement, so IF or = inside
                                                        // a longer name is replaced as well.
                                                        object[] delimiters = { "IF", "=", ">", "<", "(", ")", ",", ".split", ".SPLIT", ".Replace", ".REPLACE", ".Mid", ".MID" };

                                                        for (var z = 0; z <= delimiters.Length - 1; z++)
                                                            strFormula = strFormula.Replace(delimiters[z].ToString(), " ");

                                                        // Splitting on the arithmetic operators and spaces,
                                                        // then Distinct, gives each operand once. For
                                                        // IF(UDF.QTY>0,UDF.QTY*UDF.RATE,0) the text becomes
                                                        // UDF.QTY 0 UDF.QTY*UDF.RATE 0 padded with spaces,
                                                        // and the words are an empty string, UDF.QTY, 0 and
                                                        // UDF.RATE.
                                                        var words = strFormula.Split(Convert.ToChar("+"), Convert.ToChar("-"), Convert.ToChar("*"), Convert.ToChar("/"), Convert.ToChar("%"), Convert.ToChar(' ')).Distinct().ToArray();
                                                        //split params

                                                        for (var z = 0; z <= words.Length - 1; z++)
                                                        {
                                                            // Empty words are ignored. Each word is tried
                                                            // against the grid row with CG. removed, then the
                                                            // custom tab with CT. removed, then the custom tab
                                                            // with BA. removed; the first match wins.
                                                            strInputField = words[z].ToString().Trim();
                                                            if (!string.IsNullOrEmpty(strInputField.Trim()))
                                                            {
                                                                // Here dtCustCpty and dtcustom are null-checked, and
                                                                // each lookup needs a calling row index of 0 or
                                                                // more.
                                                                if (dtCustCpty != null && dtCustCpty.Columns.Contains(strInputField.Trim().Replace("CG.", "")) && iCallingRowIndex > -1)
                                                                {
                                                                    // An empty input cell stops the whole formula:
                                                                    // blnProcess turns false, the word loop ends, and
                                                                    // the result becomes an empty string instead of a
                                                                    // calculation.
                                                                    if (string.IsNullOrEmpty(dtCustCpty.Rows[iCallingRowIndex][strInputField.Trim().Replace("CG.", "")].ToString().Trim()))
                                                                    {
                                                                        blnProcess = false;
                                                                        break;
                                                                    }

                                                                    // Select filters by name so an operand used twice is
                                                                    // added only once; the stored name is the column
                                                                    // name without its prefix and commas.
                                                                    drColumn = dtFormulaTable.Select("Parameter_Name = '" + strInputField.Trim().Replace("CG.", "").ToString().Replace(",", "") + "'");
                                                                    if (drColumn != null && drColumn.Length == 0)
                                                                        dtFormulaTable.Rows.Add(new object[] { strInputField.Trim().Replace("CG.", "").ToString().Replace(",", ""), dtCustCpty.Rows[iCallingRowIndex][strInputField.Trim().Replace("CG.", "")].ToString().Replace(",", "") });
                                                                }
                                                                else if (dtcustom != null && dtcustom.Columns.Contains(strInputField.Trim().Replace("CT.", "")) && iCallingRowIndex > -1)
                                                                {
                                                                    if (string.IsNullOrEmpty(dtcustom.Rows[iCallingRowIndex][strInputField.Trim().Replace("CT.", "")].ToString().Trim()))
                                                                    {
                                                                        blnProcess = false;
                                                                        break;
                                                                    }

                                                                    drColumn = dtFormulaTable.Select("Parameter_Name = '" + strInputField.Trim().Replace("CT.", "").ToString().Replace(",", "") + "'");
                                                                    if (drColumn != null && drColumn.Length == 0)
                                                                        dtFormulaTable.Rows.Add(new object[] { strInputField.Trim().Replace("CT.", "").ToString().Replace(",", ""), dtcustom.Rows[iCallingRowIndex][strInputField.Trim().Replace("CT.", "")].ToString().Replace(",", "") });
                                                                }
                                                                else if (dtcustom != null && dtcustom.Columns.Contains(strInputField.Trim().Replace("BA.", "")) && iCallingRowIndex > -1)
                                                                {
                                                                    if (string.IsNullOrEmpty(dtcustom.Rows[iCallingRowIndex][strInputField.Trim().Replace("BA.", "")].ToString().Trim()))
                                                                    {
                                                                        blnProcess = false;
                                                                        break;
                                                                    }
                                                                    drColumn = dtFormulaTable.Select("Parameter_Name = '" + strInputField.Trim().Replace("BA.", "").ToString().Replace(",", "") + "'");
                                                                    if (drColumn != null && drColumn.Length == 0)
                                                                        dtFormulaTable.Rows.Add(new object[] { strInputField.Trim().Replace("BA.", "").ToString().Replace(",", ""), dtcustom.Rows[iCallingRowIndex][strInputField.Trim().Replace("BA.", "")].ToString().Replace(",", "") });

                                                                }


                                                                // UDF. words are looked up in oFieldDetails by name
                                                                // without the prefix, case-insensitively, and stored
                                                                // under the field's own FieldName. A field with no
                                                                // value stops the formula like an empty grid cell; a
                                                                // word that matches no field is left out of the
                                                                // parameter table.
                                                                if (words[z].Trim().ToUpper().StartsWith("UDF."))
                                                                {
                                                                    index1 = Array.FindIndex(oFieldDetails, fd => ((fd.FieldName != null) && (fd.FieldName.ToString().ToUpper().Trim() == strInputField.Trim().ToUpper().Replace("UDF.", ""))));
                                                                    if (index1 > -1)
                                                                    {
                                                                        if (string.IsNullOrEmpty(oFieldDetails[index1].CurrentValue))
                                                                        {
                                                                            blnProcess = false;
                                                                            break;
                                                                        }

                                                                        drColumn = dtFormulaTable.Select("Parameter_Name = '" + oFieldDetails[index1].FieldName + "'");
                                                                        if (drColumn != null && drColumn.Length == 0)
                                                                            dtFormulaTable.Rows.Add(new object[] { oFieldDetails[index1].FieldName, oFieldDetails[index1].CurrentValue.ToString().Replace(",", "") });
                                                                    }
                                                                    else if (IsNumeric(strInputField))
                                                                        continue;
                                                                }
                                                            }
                                                        }

                                                        // The result is always a one-cell table, so a
                                                        // FORMULA row always takes the result branch below,
                                                        // even when it holds an empty string; an empty
                                                        // output is therefore still assigned to the target.
                                                        dtResult = new DataTable();
                                                        dtResult.Rows.Add(new object[] { });
                                                        dtResult.Columns.Add();
                                                        strValue = strValue.Replace("'", "\"");
                                                        if (blnProcess == true)
                                                        {
                                                            try
                                                            {
                                                                // ProcessCommand receives the row's UFD_ID rather
                                                                // than the expression text, together with the
                                                                // collected parameters.
                                                                dtResult.Rows[0][0] = ProcessCommand(strParam, dtFormulaTable);
                                                            }
                                                            catch (Exception ex)
                                                            {
                                                                // An evaluation error is logged and the output
                                                                // becomes an empty string, which is still cached and
                                                                // assigned.
                                                                dtResult.Rows[0][0] = "";
                                                                LogFunction.infoMessage("Error while Function Execution:" + Environment.NewLine + "FunctionName: " + functionName + Environment.NewLine + "Error :" + ex.Message.ToString());
                                                            }


                                                        }
                                                        else
                                                        {
                                                            dtResult.Rows[0][0] = "";
                                                        }

                                                        break;

                                                }
                                            }
                                            break;
                                        default:
                                            break;
                                    }

                                    // The first cell of the first row becomes the function's
                                    // output; other rows and columns matter only for the dropdown
                                    // tables stored above.
                                    if (dtResult != null && dtResult.Rows.Count > 0)
                                    {
                                        functionOutput = dtResult.Rows[0][0].ToString();

                                        // The key is built from the same identifiers passed to
                                        // CheckFunctionExecution; an existing key keeps its stored
                                        // value.
                                        var key = Functionkey(sDBName, sbClassName, functionType, functionName, strInput, functionId);
                                        if (!dcoDSNFunctionExecution.ContainsKey(key))
                                        {
                                            try
                                            {
                                                dcoDSNFunctionExecution.TryAdd(key, functionOutput);
                                                key = null;
                                            }
                                            catch (Exception ex)
                                            {
                                                // The exception thrown here is caught by the outer
                                                // handler, which logs it and returns false, so the
                                                // remaining rows are not processed.
                                                throw new Exception("Error adding function caching data to dictionary.");
                                            }
                                        }
                                    }

                                    else
                                    {
                                        // An empty or missing result is cached too, as an empty
                                        // string, and the row then stops: the target is not
                                        // changed, no cascade runs and no Result line is logged.
                                        functionOutput = "";

                                        try
                                        {
                                            var key = Functionkey(sDBName, sbClassName, functionType, functionName, strInput, functionId);
                                            dcoDSNFunctionExecution.TryAdd(key, functionOutput);
                                            key = null;
                                        }
                                        catch (Exception ex)
                                        {
                                            throw new Exception("Error adding function caching data to dictionary.");
                                        }
                                        continue;
                                    }
                                }

                                // Assigning Function out for the TargetField
                                int fieldindex = Array.FindIndex(oFieldDetails, fd => ((fd.FieldName != null) && (fd.FieldName.ToString().ToUpper().Trim() == sTargetField.ToUpper())));
                                // fieldindex is the target's position in oFieldDetails, found the
                                // same way as index above; only the default-mode branches use it,
                                // and they end the row when it is -1.
                                switch (functionOutputType)
                                {
                                    // SINGLE VALUE and BUTTON write functionOutput into the target
                                    // and record in isChange whether the stored value differed.
                                    // CUSTOM mode compares against the trimmed cell of the calling
                                    // row and formats through getFormattedValueCustomTab; grid
                                    // modes compare the untrimmed cell and format through
                                    // getFormatttedCustomerGridValues. A target column missing
                                    // from its table leaves the table untouched.
                                    case "SINGLE VALUE":
                                    case "BUTTON":
                                        if (executionType == "CUSTOM") // for the function invocation on changing in Customtab
                                        {
                                            if (dtcustom.Columns.Contains(sTargetField.Trim()))
                                            {
                                                if (dtcustom.Rows[iCallingRowIndex][sTargetField.Trim()].ToString().Trim() != functionOutput)
                                                { isChange = true; }
                                                else
                                                { isChange = false; }

                                                dtcustom.Rows[iCallingRowIndex][sTargetField.Trim()] = getFormattedValueCustomTab(sTargetField, functionOutput);
                                            }
                                        }
                                        else if (executionType == "DEAL" | executionType == "CLIENT" | executionType == "MARKET")
                                        {
                                            if (dtCustCpty.Columns.Contains(sTargetField.Trim()) && iCallingRowIndex > -1)
                                            {
                                                if (dtCustCpty.Rows[iCallingRowIndex][sTargetField.Trim()].ToString() != functionOutput)
                                                { isChange = true; }
                                                else
                                                { isChange = false; }

                                                dtCustCpty.Rows[iCallingRowIndex][sTargetField.Trim()] = getFormatttedCustomerGridValues(functionOutput, sTargetField, -1);
                                            }
                                        }
                                        else
                                        {
                                            if (fieldindex == -1)
                                                continue;

                                            // A numeric comparison is used only when the output,
                                            // the field's SourcingLink and its comma-free current
                                            // value all pass IsNumeric. Current 1,000 and output
                                            // 1000.00 both give 1000, so nothing changes and the
                                            // field keeps its formatted text; a real difference
                                            // replaces it with the output as returned.
                                            if (IsNumeric(functionOutput) && IsNumeric(oFieldDetails[fieldindex].SourcingLink) && IsNumeric(oFieldDetails[fieldindex].CurrentValue.ToString().Replace(",", "")))
                                            {
                                                if (Convert.ToDouble(functionOutput) != Convert.ToDouble(oFieldDetails[fieldindex].CurrentValue.ToString().Replace(",", "")))
                                                {
                                                    oFieldDetails[fieldindex].CurrentValue = functionOutput;
                                                    isChange = true;
                                                }
                                                else
                                                {
                                                    isChange = false;
                                                }
                                            }
                                            else
                                            {
                                                // Otherwise the comparison is textual against the
                                                // value without commas. DATE and DATETIME fields are
                                                // reformatted through Core_Date, and an empty output
                                                // puts today's date, or the current date and time,
                                                // into the field rather than clearing it.
                                                if (functionOutput != oFieldDetails[fieldindex].CurrentValue.ToString().Replace(",", ""))
                                                {
                                                    if (oFieldDetails[fieldindex].DataType.ToUpper() == "DATE")
                                                    {
                                                        if (functionOutput == "")
                                                        { oFieldDetails[fieldindex].CurrentValue = Core_Date.PelroRioDate(Convert.ToDateTime(DateTime.Now)); }
                                                        else
                                                        { oFieldDetails[fieldindex].CurrentValue = Core_Date.PelroRioDate(functionOutput); }
                                                    }
                                                    else if (oFieldDetails[fieldindex].DataType.ToUpper() == "DATETIME")
                                                    {
                                                        if (functionOutput == "")
                                                        { oFieldDetails[fieldindex].CurrentValue = Core_Date.PelroRioDateTime(Convert.ToDateTime(DateTime.Now)); }
                                                        else
                                                        { oFieldDetails[fieldindex].CurrentValue = Core_Date.PelroRioDateTime(functionOutput); }
                                                    }
                                                    else
                                                    {
                                                        oFieldDetails[fieldindex].CurrentValue = functionOutput;
                                                    }

                                                    isChange = true;
                                                }
                                                else
                                                {
                                                    isChange = false;
                                                }
                                            }

                                        }

                                        // A changed value is propagated through the method that
                                        // matches the mode: custom-tab functions, grid
                                        // intersection mapping or field intersection mapping. This
                                        // happens whether or not cascading is enabled for the row.
                                        if (isChange)
                                        {
                                            if (executionType == "CUSTOM")
                                            {
                                                InvokeCustomTabFunctions_Angular(sTargetField, iCallingRowIndex, logObj);
                                            }
                                            else if (executionType == "DEAL" | executionType == "CLIENT" | executionType == "MARKET")
                                            {
                                                InvokeIntersectionFieldMapping_Angular("GRID", sTargetField, iCallingRowIndex, logObj);
                                            }
                                            else
                                            {
                                                InvokeIntersectionFieldMapping_Angular("UDF", sTargetField, iCallingRowIndex, logObj);
                                            }
                                        }

                                        // UFD_Cascade_YN set to N ends the row here, without the
                                        // further function run below and without the Result log
                                        // line.
                                        if (dr[x]["UFD_Cascade_YN"].ToString().ToUpper() == "N")
                                        {
                                            continue;
                                        }

                                        // In default mode a changed field also re-runs, through
                                        // InvokeFunction_Angular, the functions tied to that
                                        // field, then InvokeCustomTabMapping for its index, before
                                        // this loop moves to the next row.
                                        if (isChange && executionType != "DEAL" && executionType != "CLIENT" && executionType != "MARKET" && executionType != "CUSTOM")
                                        {
                                            InvokeFunction_Angular("UDF", sTargetField, iCallingRowIndex, logObj);

                                            InvokeCustomTabMapping(fieldindex);
                                        }
                                        break;
                                    // DATASET writes the first cell into the target exactly as
                                    // SINGLE VALUE does; the full table was already stored in the
                                    // dropdown dictionaries during execution.
                                    case "DATASET":
                                        if (executionType == "CUSTOM") // for the function invocation on changing in Customtab
                                        {
                                            if (dtcustom.Columns.Contains(sTargetField.Trim()))
                                            {
                                                if (dtcustom.Rows[iCallingRowIndex][sTargetField.Trim()].ToString().Trim() != functionOutput)
                                                { isChange = true; }
                                                else
                                                { isChange = false; }

                                                dtcustom.Rows[iCallingRowIndex][sTargetField.Trim()] = getFormattedValueCustomTab(sTargetField, functionOutput);
                                            }
                                        }
                                        else if (executionType == "DEAL" | executionType == "CLIENT" | executionType == "MARKET")
                                        {
                                            if (dtCustCpty.Columns.Contains(sTargetField.Trim()) && iCallingRowIndex > -1)
                                            {
                                                if (dtCustCpty.Rows[iCallingRowIndex][sTargetField.Trim()].ToString() != functionOutput)
                                                { isChange = true; }
                                                else
                                                { isChange = false; }

                                                dtCustCpty.Rows[iCallingRowIndex][sTargetField.Trim()] = getFormatttedCustomerGridValues(functionOutput, sTargetField, -1);
                                            }
                                        }
                                        else
                                        {
                                            if (fieldindex == -1)
                                                continue;

                                            if (IsNumeric(functionOutput) && IsNumeric(oFieldDetails[fieldindex].SourcingLink) && IsNumeric(oFieldDetails[fieldindex].CurrentValue.ToString().Replace(",", "")))
                                            {
                                                if (Convert.ToDouble(functionOutput) != Convert.ToDouble(oFieldDetails[fieldindex].CurrentValue.ToString().Replace(",", "")))
                                                {
                                                    oFieldDetails[fieldindex].CurrentValue = functionOutput;
                                                    isChange = true;
                                                }
                                                else
                                                {
                                                    isChange = false;
                                                }
                                            }
                                            else
                                            {
                                                if (functionOutput != oFieldDetails[fieldindex].CurrentValue.ToString().Replace(",", ""))
                                                {
                                                    if (oFieldDetails[fieldindex].DataType.ToUpper() == "DATE")
                                                    {
                                                        if (functionOutput == "")
                                                        { oFieldDetails[fieldindex].CurrentValue = Core_Date.PelroRioDate(Convert.ToDateTime(DateTime.Now)); }
                                                        else
                                                        { oFieldDetails[fieldindex].CurrentValue = Core_Date.PelroRioDate(functionOutput); }
                                                    }
                                                    else if (oFieldDetails[fieldindex].DataType.ToUpper() == "DATETIME")
                                                    {
                                                        if (functionOutput == "")
                                                        { oFieldDetails[fieldindex].CurrentValue = Core_Date.PelroRioDateTime(Convert.ToDateTime(DateTime.Now)); }
                                                        else
                                                        { oFieldDetails[fieldindex].CurrentValue = Core_Date.PelroRioDateTime(functionOutput); }
                                                    }
                                                    else
                                                    {
                                                        oFieldDetails[fieldindex].CurrentValue = functionOutput;
                                                    }

                                                    isChange = true;
                                                }
                                                else
                                                {
                                                    isChange = false;
                                                }
                                            }

                                        }

                                        if (isChange)
                                        {
                                            // The only difference from SINGLE VALUE is in CUSTOM
                                            // mode: when sBasketSize is not "7" the non-Angular
                                            // InvokeCustomTabFunctions is called with isChange,
                                            // and only "7" uses the Angular variant.
                                            if (executionType == "CUSTOM" && sBasketSize != "7")
                                            {
                                                InvokeCustomTabFunctions(sTargetField, iCallingRowIndex, logObj, false, isChange);
                                            }
                                            else if (executionType == "CUSTOM")
                                            {
                                                InvokeCustomTabFunctions_Angular(sTargetField, iCallingRowIndex, logObj);
                                            }
                                            else if (executionType == "DEAL" | executionType == "CLIENT" | executionType == "MARKET")
                                            {
                                                InvokeIntersectionFieldMapping_Angular("GRID", sTargetField, iCallingRowIndex, logObj);
                                            }
                                            else
                                            {
                                                InvokeIntersectionFieldMapping_Angular("UDF", sTargetField, iCallingRowIndex, logObj);
                                            }
                                        }

                                        if (dr[x]["UFD_Cascade_YN"].ToString().ToUpper() == "N")
                                        {
                                            continue;
                                        }

                                        if (isChange && executionType != "DEAL" && executionType != "CLIENT" && executionType != "MARKET" && executionType != "CUSTOM")
                                        {
                                            InvokeFunction_Angular("UDF", sTargetField, iCallingRowIndex, logObj);
                                            InvokeCustomTabMapping(fieldindex);
                                        }
                                        break;
                                    // WARNING output is not written to any target; it only appears
                                    // in the Result log line.
                                    case "WARNING":
                                        break;
                                    case "VISIBLE":
                                        // Only TRUE, in any case, makes the target visible; every
                                        // other output, including FALSE or a number, hides it.
                                        string strVisible = functionOutput.ToUpper() == "TRUE" ? "Y" : "N";

                                        if (executionType == "CUSTOM")
                                        {
                                            if (dtcustom.Columns.Contains(sTargetField.Trim()))
                                            {
                                                // The custom-tab column position is used as the
                                                // index into the detail arrays, so
                                                // oCustomTabDetailsNBR or oCustomTabDetails must
                                                // list columns in dtcustom's order. sBasketSize "7"
                                                // selects the NBR array with a Y/N string, any other
                                                // value the array with a boolean.
                                                var visibleIndex = dtcustom.Columns.IndexOf(sTargetField.Trim());
                                                if (sBasketSize == "7")
                                                    oCustomTabDetailsNBR[visibleIndex].Visibility = strVisible;
                                                else
                                                    oCustomTabDetails[visibleIndex].VisibleYN = strVisible == "Y" ? true : false;
                                            }
                                        }
                                        else if (executionType == "DEAL" | executionType == "CLIENT" | executionType == "MARKET")
                                        {

                                            if (dtCustCpty.Columns.Contains(sTargetField.Trim()) && iCallingRowIndex > -1)
                                            {
                                                // The calling grid row's column descriptors are
                                                // scanned for the first exact, case-sensitive
                                                // ColumnName match; if none matches, nothing
                                                // changes.
                                                for (var a = 0; a < oCustgrid[iCallingRowIndex].Length; a++)
                                                {
                                                    if (oCustgrid[iCallingRowIndex][a].ColumnName == sTargetField.Trim())
                                                    {
                                                        oCustgrid[iCallingRowIndex][a].Visible = strVisible;
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // In default mode a target missing from oFieldDetails
                                            // ends the row, which also skips the Result log line.
                                            if (fieldindex == -1)
                                                continue;

                                            // Default mode stores the Y/N string directly on the
                                            // field.
                                            oFieldDetails[fieldindex].Visibility = strVisible;

                                        }

                                        break;
                                    case "INVISIBLE":
                                        // INVISIBLE inverts the mapping: TRUE hides the target (N)
                                        // and anything else shows it (Y). The rest follows
                                        // VISIBLE.
                                        string strInvisible = functionOutput.ToUpper() == "TRUE" ? "N" : "Y";
                                        if (executionType == "CUSTOM")
                                        {
                                            if (dtcustom.Columns.Contains(sTargetField.Trim()))
                                            {
                                                var invisibleIndex = dtcustom.Columns.IndexOf(sTargetField.Trim());
                                                if (sBasketSize == "7")
                                                    oCustomTabDetailsNBR[invisibleIndex].Visibility = strInvisible;
                                                else
                                                    oCustomTabDetails[invisibleIndex].VisibleYN = strInvisible == "Y" ? true : false;
                                            }
                                        }
                                        else if (executionType == "DEAL" | executionType == "CLIENT" | executionType == "MARKET")
                                        {
                                            if (dtCustCpty.Columns.Contains(sTargetField.Trim()) && iCallingRowIndex > -1)
                                            {
                                                if (dtCustCpty.Columns.Contains(sTargetField.Trim()) && iCallingRowIndex > -1)
                                                {
                                                    for (var a = 0; a < oCustgrid[iCallingRowIndex].Length; a++)
                                                    {
                                                        if (oCustgrid[iCallingRowIndex][a].ColumnName == sTargetField.Trim())
                                                        {
                                                            oCustgrid[iCallingRowIndex][a].Visible = strInvisible;
                                                            break;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            if (fieldindex == -1)
                                                continue;

                                            oFieldDetails[fieldindex].Visibility = strInvisible;


                                        }
                                        break;
                                    case "READONLY":
                                        // TRUE makes the target read-only (Y) and any other output
                                        // editable (N), written through the same three targets as
                                        // visibility.
                                        string strReadonly = functionOutput.ToUpper() == "TRUE" ? "Y" : "N";

                                        if (executionType == "CUSTOM")
                                        {
                                            if (dtcustom.Columns.Contains(sTargetField.Trim()))
                                            {
                                                var readonlyIndex = dtcustom.Columns.IndexOf(sTargetField.Trim());
                                                if (sBasketSize == "7")
                                                    oCustomTabDetailsNBR[readonlyIndex].ReadOnly = strReadonly;
                                                else
                                                    oCustomTabDetails[readonlyIndex].ReadOnlyYN = strReadonly == "Y" ? true : false;
                                            }
                                        }
                                        else if (executionType == "DEAL" | executionType == "CLIENT" | executionType == "MARKET")
                                        {
                                            if (dtCustCpty.Columns.Contains(sTargetField.Trim()) && iCallingRowIndex > -1)
                                            {
                                                if (dtCustCpty.Columns.Contains(sTargetField.Trim()) && iCallingRowIndex > -1)
                                                {
                                                    for (var a = 0; a < oCustgrid[iCallingRowIndex].Length; a++)
                                                    {
                                                        if (oCustgrid[iCallingRowIndex][a].ColumnName == sTargetField.Trim())
                                                        {
                                                            oCustgrid[iCallingRowIndex][a].ReadOnly = strReadonly;
                                                            break;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            if (fieldindex == -1)
                                                continue;

                                            oFieldDetails[fieldindex].ReadOnly = strReadonly;


                                        }
                                        break;
                                    case "PROMPT":
                                    case "HARD BLOCK":
                                        // PROMPT and HARD BLOCK messages accumulate across rows:
                                        // each non-empty output is appended after a space to
                                        // sWarningText and blnHardBlockError is raised, and this
                                        // method clears neither. Two rows returning Limit exceeded
                                        // and Rate missing add ' Limit exceeded Rate missing' to
                                        // any earlier text.
                                        if (!string.IsNullOrEmpty(functionOutput))
                                        {
                                            sWarningText = sWarningText + " " + functionOutput;
                                            blnHardBlockError = true;
                                        }

                                        break;
                                }

                                // Reached only for rows that were executed or answered by
                                // CheckFunctionExecution and not ended by a continue above.
                                LogFunction.infoMessage("Result: " + functionOutput + Environment.NewLine);

                                break;
                            default:
                                // Function types outside the list build no parameters and run
                                // nothing. functionOutput is not reset per row, so the logged text
                                // is whatever it last held.
                                LogFunction.infoMessage("Result: " + functionOutput + Environment.NewLine);
                                break;
                        }
                    }
                }
                // Every row was handled without an exception reaching the outer catch.
                return true;
            }
            catch (Exception ex)
            {
                // Changes already made to fields, tables, dropdowns and the cache by earlier rows
                // remain after the error is logged and false is returned.
                LogFunction.infoMessage("Error while Function Execution: " + Environment.NewLine + "Error: " + ex.Message.ToString() + Environment.NewLine);
            }

            return blnResult;
        }
    }
}
