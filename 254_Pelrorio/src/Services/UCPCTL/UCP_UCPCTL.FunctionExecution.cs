/*
 * Runs a batch of configured function definitions for one calling row and writes each result back
 * into the screen state. For each definition it builds a quoted, comma-separated parameter string
 * from template and entity context, layout fields (oFieldDetails), the customer/counterparty grid
 * (dtCustCpty) or the custom tab table (dtcustom). It then executes the definition as a database
 * function, stored procedure, WCF call, formula or REST JSON request, or takes a cached result
 * from dcoDSNFunctionExecution keyed by Functionkey. A changed target value triggers mapping
 * propagation and, for layout targets, cascading function calls. Hard-block and prompt results
 * accumulate in sWarningText and blnHardBlockError, and any unhandled exception ends the batch
 * with a false return.
 */
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using PelroRio.DataContracts.UCPCTL;
using PelroRio.NDLib.Core.Com;
using PelroRio.Services.UCPCTL.Common;
using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.LSS;
using Microsoft.CSharp;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Net.NetworkInformation;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Configuration;
using System.ServiceModel.Description;
using System.Text;
using System.Web.Script.Serialization;
using System.Xml;
using System.Xml.Linq;

namespace PelroRio.Services.UCPCTL
{
    public partial class UCP_UCPCTL : IUCP_UCPCTL
    {
        #region FunctionExecution

        /// <summary>
        /// this function will execute the functions
        /// </summary>
        /// <param name="dr">function data row</param>
        /// <param name="iCallingRowIndex">row index for basket</param>
        /// <returns></returns>
        private bool ExecuteFunctionService(DataRow[] dr, int iCallingRowIndex, MyLog logObj, bool isAmendMode)
        {
            // Returned only from the outer catch path; the normal path returns true directly after
            // the loop, so false means an exception stopped the batch part way.
            bool functionStatus = false;
            string sInputCsv = string.Empty;
            string sFunctionReturn = string.Empty;
            string[] strReturn = null;
            // Holds the executed result as a table whose first column carries the value. It is
            // reset to null for every definition, so a definition whose type and output form match
            // no execution branch stays null and is skipped before write-back.
            DataTable dtResult = new DataTable();
            // Layout index of a field, with -1 meaning not found. The parameter-building branches
            // reuse it for input lookups, so it is recomputed from sTargetField before the
            // write-back below.
            int iCol = -1;
            string sTargetField = string.Empty;
            string sResult = string.Empty;
            string sInputCol = string.Empty;
            string sType = string.Empty;
            string sExecuteFunctionName = string.Empty;
            string sDbName = string.Empty;
            string sOuputForm = string.Empty;
            // Selects where inputs come from and where the result goes: "DEAL", "CLIENT" and
            // "MARKET" use the customer/counterparty grid row, "CUSTOM" uses the custom tab row,
            // and any other value uses the layout fields.
            string sFunctionMode = "";
            string sClassname = string.Empty;
            string[] funcParamArray = null;
            string sCSVOutput = string.Empty;
            // Set when the target value actually changed; it decides whether mapping propagation
            // and cascading run, so an unchanged result stops the chain.
            bool blnFlag = false;
            string strResult = string.Empty;
            string sAllowFunctionLog = "";
            // Set when a schedule parameter was embedded in the input; it only switches logging to
            // a short notice instead of dumping the whole parameter string.
            bool isPythonCalc = false;
            string sCacheYN;
            string sFunctionId;
            try
            {
                // Fallback user id used in the log file name, the LOGINNAME parameter and the
                // schedule regeneration calls when no user is set.
                if (string.IsNullOrEmpty(globalUserId))
                {
                    globalUserId = "Deafault_Dealer";
                }
                // The function log is created once and kept in a member, so later calls reuse it.
                // The config value passes through ValidateConfig and is upper-cased before it is
                // handed to New_Log as its switch.
                if (LogFunction == null)
                {
                    sAllowFunctionLog = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UCPMGRAllowFunctionExecutionLog", iEntityId, "");
                    sAllowFunctionLog = ValidateConfig("UCPMGRAllowFunctionExecutionLog", sAllowFunctionLog);
                    LogFunction = new New_Log("MGRFunction", globalUserId, sAllowFunctionLog.ToUpper(), iEntityId);
                }
                // Writes a header with the template name and a microsecond timestamp, which
                // separates one batch from the next in the shared log.
                LogFunction.infoMessage("Template Name:- " + sTemplateName + "  Date:-" + System.DateTime.Now.ToString("dd-MMM-yyyy HH:mm:ss:ffffff") + Environment.NewLine);

                LogFunction.infoMessage("Function bunch count: " + dr.Length);
                // Definitions run strictly in array order, and each one reads the current field,
                // grid and custom tab values. A later definition therefore sees values written by
                // an earlier one in the same batch, so reordering the rows can change results.
                for (int j = 0; j <= dr.Length - 1; j++)
                {
                    // Per-definition state is reset here so a previous definition's result table,
                    // change flag or schedule flag cannot leak into this one.
                    dtResult = null;
                    bool IsCustomPython = false;
                    isPythonCalc = false;
                    blnFlag = false;
                    isPythonCalc = false;

                    // Reads the definition columns. Comparison values are upper-cased so the
                    // literal checks below can use upper-case text; the target and class name are
                    // only trimmed, and the function name is kept as written because for formulas
                    // it holds the expression itself.
                    sTargetField = dr[j]["UFD_Target_Field"].ToString().Trim();
                    sExecuteFunctionName = dr[j]["UFD_Function_Name"].ToString();
                    sDbName = dr[j]["UFD_DB_Name"].ToString().ToUpper();
                    sOuputForm = dr[j]["UFD_Function_Output_Form"].ToString().ToUpper();
                    sType = dr[j]["UFD_Function_Type"].ToString().ToUpper();
                    sFunctionMode = dr[j]["FunctionMode"].ToString().ToUpper();
                    sClassname = dr[j]["UFD_Class_Name"].ToString().Trim();
                    sCSVOutput = dr[j]["UFD_CSV_Output"].ToString().ToUpper();
                    sCacheYN = dr[j]["UFD_cacheYN"].ToString().ToUpper();
                    sFunctionId = dr[j]["UFD_ID"].ToString();
                    // Definitions without a function name, or whose target contains "ZONE:" in any
                    // case, are skipped without logging.
                    if (!String.IsNullOrEmpty(sExecuteFunctionName) && !sTargetField.ToUpper().Contains("ZONE:"))
                    {
                        // For formulas the function name is the expression, so it is logged on its
                        // own line instead of inline with the other details.
                        if (sType == "FORMULA")
                        {
                            LogFunction.infoMessage("Type:" + sType + "| Field Name:" + sTargetField + " | OutputForm:" + sOuputForm + "| sFunctionMode:" + sFunctionMode);
                            LogFunction.infoMessage(sExecuteFunctionName);
                        }
                        else
                        {
                            LogFunction.infoMessage("Name:" + sExecuteFunctionName + "| Type:" + sType + "| Field Name:" + sTargetField + " | OutputForm:" + sOuputForm + "| sFunctionMode:" + sFunctionMode);
                        }
                        // Case-insensitive, trimmed match of the target against the layout field
                        // names; fields with a null name are ignored.
                        iCol = Array.FindIndex(oFieldDetails, x => x.FieldName != null && x.FieldName.ToString().ToUpper().Trim() == sTargetField.ToUpper());


                        // Skips only when all three hold: the output form is not HARD BLOCK,
                        // WARNING or PROMPT; the target is not on the layout; and the mode is not
                        // a grid or custom mode. For example, SINGLE VALUE into a missing layout
                        // field is skipped, while WARNING into the same field still runs, since
                        // warnings write no target value.
                        if (!(sOuputForm == "HARD BLOCK" | sOuputForm == "WARNING"
                            | sOuputForm == "PROMPT") && iCol == -1
                            & (sFunctionMode != "DEAL" && sFunctionMode != "CLIENT" && sFunctionMode != "MARKET"
                            && sFunctionMode != "CUSTOM"))
                        {
                            LogFunction.infoMessage("Target field is not found on the layout." + Environment.NewLine);
                            continue;
                        }

                        // The parameter string is rebuilt from scratch for every definition, so
                        // values from the previous definition cannot carry over into its cache
                        // key.
                        sInputCsv = "";
                        StringBuilder oInputCsv = new StringBuilder();
                        // These types share the parameter building, the cache check and the
                        // executor switch. REST JSON takes its own path further down, and any
                        // other type leaves the result null and is skipped.
                        if (sType == "FUNCTION" || sType == "SCHEDULE" || sType == "EXE" || sType == "WEB SERVICE" || sType == "SP" || sType == "FORMULA" || sType == "WCF SERVICE")
                        {
                            // The input list is upper-cased and tilde-separated, so lower-case
                            // prefixes such as "udf." also match the upper-case checks. For
                            // example, "~NOTEMASTERID~AMOUNT~" splits into "", "NOTEMASTERID",
                            // "AMOUNT" and "", with empty first and last elements.
                            sInputCol = dr[j]["UFD_CSV_Input"].ToString().ToUpper();

                            funcParamArray = sInputCol.Split('~');

                            // Formulas take their parameters from the operands of the expression
                            // inside the executor switch, so no parameter string is built here for
                            // them.
                            if (sType != "FORMULA")
                            {
                                // In CUSTOM mode each parameter must carry a "UDF." or "BA."
                                // prefix; an element with neither prefix adds nothing, so the
                                // parameter count can shrink.
                                if (sFunctionMode == "CUSTOM")
                                {
                                    // Runs from index 1 to Length-2, so the first and last split
                                    // elements are never read. With "~A~B~" the elements are "",
                                    // A, B and "", and only A and B are processed.
                                    for (int pc = 1; pc < funcParamArray.Length - 1; pc++)
                                    {
                                        // sInputCol is reassigned by the default branch below to
                                        // the current parameter name, so from the second iteration
                                        // on this check sees the previous parameter, not the whole
                                        // input list.
                                        if (string.IsNullOrEmpty(sInputCol))
                                        {
                                            sInputCsv = sInputCsv + "'',";
                                            continue;
                                        }

                                        // For a WCF call, the first parameter slot is replaced by
                                        // the whole custom tab table serialized as XML with its
                                        // schema, under the table name "Custom". The remaining
                                        // parameters follow it.
                                        if (sType == "WCF SERVICE" & pc == 1)
                                        {
                                            string xmlDS = "";
                                            StringWriter sw = new StringWriter();
                                            this.dtcustom.TableName = "Custom";
                                            this.dtcustom.WriteXml(sw, XmlWriteMode.WriteSchema);
                                            xmlDS = sw.ToString();
                                            sInputCsv = sInputCsv + "'" + xmlDS + "',";
                                            continue;
                                        }

                                        if (funcParamArray[pc].ToString().Trim().StartsWith("UDF."))
                                        {
                                            // Context keywords map to template, note and entity
                                            // values; each value is wrapped in single quotes and
                                            // followed by a comma, the separator that is trimmed
                                            // once the loop ends.
                                            switch (funcParamArray[pc].ToUpper().Replace("UDF.", ""))
                                            {
                                                case "NOTEMASTERID":
                                                    sInputCsv = sInputCsv + "'" + this.iFunctionNoteMasterId + "',";
                                                    break;
                                                case "TEMPLATECODE":
                                                    sInputCsv = sInputCsv + "'" + this.sTemplateCode + "',";
                                                    break;
                                                case "TEMPLATENAME":
                                                    sInputCsv = sInputCsv + "'" + this.sTemplateName + "',";
                                                    break;
                                                case "TEMPLATEID":
                                                    sInputCsv = sInputCsv + "'" + this.iTemplateID + "',";
                                                    break;
                                                case "SUBTEMPLATEID":
                                                    sInputCsv = sInputCsv + "'" + this.iSubTemplateID + "',";
                                                    break;
                                                // A schedule is regenerated for the current template
                                                // and note and embedded whole as a single quoted
                                                // parameter; a null or empty result becomes ''.
                                                case "RULESCHEDULE":
                                                    //regenerate the schedule in preview mode
                                                    isPythonCalc = true;
                                                    strResult = RegenerateRuleScheduleInPreviewMode(this.iTemplateID, this.iFunctionNoteMasterId, globalUserId);
                                                    sInputCsv = sInputCsv + "'" + (!string.IsNullOrEmpty(strResult) ? strResult : "") + "',";
                                                    break;
                                                case "PRODUCTSCHEDULE":
                                                    //regenerate the Schedule in preview mode
                                                    isPythonCalc = true;
                                                    strResult = RegenerateProductScheduleInPreviewMode(this.iTemplateID, this.iFunctionNoteMasterId, globalUserId, iEntityId);
                                                    sInputCsv = sInputCsv + "'" + (!string.IsNullOrEmpty(strResult) ? strResult : "") + "',";
                                                    break;
                                                case "MUTATIONSCHEDULE":
                                                    //regenerate the mutation schedule 
                                                    isPythonCalc = true;
                                                    strResult = GetMutatingSchedule();
                                                    sInputCsv = sInputCsv + "'" + (!string.IsNullOrEmpty(strResult) ? strResult : "") + "',";
                                                    break;
                                                case "ENTITYID":
                                                    sInputCsv = sInputCsv + "'" + this.iEntityId.ToString() + "',";
                                                    break;
                                                case "ENTITYCODE":
                                                    sInputCsv = sInputCsv + "'" + this.sEntityCode + "',";
                                                    break;
                                                case "LOGINNAME":
                                                    sInputCsv = sInputCsv + "'" + globalUserId + "',";
                                                    break;
                                                case "HEDGINGTYPE":
                                                    sInputCsv = sInputCsv + "'" + this.sHedgingType1 + "',";
                                                    break;
                                                // Added only when the grid exists, has rows and has
                                                // a Note_Deal_Id column; otherwise nothing is
                                                // appended and every later parameter shifts one
                                                // position. The value is read at iCallingRowIndex
                                                // with commas removed.
                                                case "NOTEDEALID":
                                                    if (this.dtCustCpty != null && this.dtCustCpty.Rows.Count > 0 && this.dtCustCpty.Columns.Contains("Note_Deal_Id"))
                                                    {
                                                        sInputCsv = sInputCsv + "'" + this.dtCustCpty.Rows[iCallingRowIndex]["Note_Deal_Id"].ToString().Replace(",", "") + "',";
                                                    }
                                                    break;
                                                // Any other UDF name is looked up as a layout field.
                                                // Numeric values lose their thousands separators, so
                                                // "1,250.50" becomes '1250.50'. Non-numeric values
                                                // go through gFixSQLString, and a missing field
                                                // yields '' so the parameter position is kept.
                                                default:
                                                    iCol = -1;
                                                    sInputCol = funcParamArray[pc].ToString().Replace("UDF.", "");
                                                    if (string.IsNullOrEmpty(sInputCol))
                                                    {
                                                        sInputCsv = sInputCsv + "'',";
                                                        break;
                                                    }
                                                    // This overwrites iCol, which until now held the
                                                    // target index; the target is looked up again before
                                                    // write-back.
                                                    iCol = System.Array.FindIndex(oFieldDetails, x => x.FieldName != null && x.FieldName.ToString().ToUpper().Trim() == sInputCol.ToUpper().Trim());
                                                    if (iCol > -1)
                                                    {
                                                        if (IsNumeric(oFieldDetails[iCol].CurrentValue))
                                                        {
                                                            sInputCsv = sInputCsv + "'" + oFieldDetails[iCol].CurrentValue.Trim().Replace(",", "") + "',";
                                                        }
                                                        else
                                                        {
                                                            sInputCsv = sInputCsv + "'" + (PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(oFieldDetails[iCol].CurrentValue.Trim())) + "',";
                                                        }
                                                    }
                                                    else
                                                    {
                                                        sInputCsv = sInputCsv + "'',";
                                                    }
                                                    break;
                                            }
                                        }
                                        // Check for Column Name- Variable Name: BA
                                        else if (funcParamArray[pc].ToString().Trim().StartsWith("BA."))
                                        {
                                            // For a WCF call the column name itself is passed, not
                                            // its value. Otherwise the custom tab value at the
                                            // calling row is passed with commas removed and
                                            // SQL-fixed. An unknown column adds nothing.
                                            if (sType == "WCF SERVICE")
                                            {
                                                sInputCsv = sInputCsv + "'" + funcParamArray[pc].ToString().Trim().Replace("BA.", "") + "',";
                                            }
                                            else if (dtcustom.Columns.Contains(funcParamArray[pc].ToString().Trim().Replace("BA.", "")))
                                            {
                                                sInputCsv = sInputCsv + "'" + (PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(dtcustom.Rows[iCallingRowIndex][funcParamArray[pc].ToString().Trim().Replace("BA.", "")].ToString().Replace(",", ""))) + "',";
                                            }
                                        }
                                    }

                                }
                                else if (sFunctionMode == "DEAL" || sFunctionMode == "CLIENT" || sFunctionMode == "MARKET")
                                {
                                    // Unlike the other loops this one runs through the last
                                    // element inclusively, so an empty trailing element after the
                                    // final tilde reaches the default branch and adds a value only
                                    // if the grid has a column with that name.
                                    for (int pc = 1; pc <= funcParamArray.Length - 1; pc++)
                                    {
                                        if (string.IsNullOrEmpty(sInputCol))
                                        {
                                            sInputCsv = sInputCsv + "'',";
                                            continue;
                                        }

                                        switch (funcParamArray[pc].ToUpper())
                                        {
                                            case "NOTEMASTERID":
                                                sInputCsv = sInputCsv + "'" + this.iFunctionNoteMasterId + "',";
                                                break;
                                            case "TEMPLATEID":
                                                sInputCsv = sInputCsv + "'" + this.iTemplateID + "',";
                                                break;
                                            case "SUBTEMPLATEID":
                                                sInputCsv = sInputCsv + "'" + this.iSubTemplateID + "',";
                                                break;
                                            case "TEMPLATECODE":
                                                sInputCsv = sInputCsv + "'" + this.sTemplateCode + "',";
                                                break;
                                            case "TEMPLATENAME":
                                                sInputCsv = sInputCsv + "'" + this.sTemplateName + "',";
                                                break;
                                            case "RULESCHEDULE":
                                                //regenerate the schedule in preview mode
                                                isPythonCalc = true;
                                                strResult = RegenerateRuleScheduleInPreviewMode(this.iTemplateID, this.iFunctionNoteMasterId, globalUserId);
                                                sInputCsv = sInputCsv + "'" + (!string.IsNullOrEmpty(strResult) ? strResult : "") + "',";
                                                break;
                                            case "PRODUCTSCHEDULE":
                                                //regenerate the Schedule in preview mode
                                                isPythonCalc = true;
                                                strResult = RegenerateProductScheduleInPreviewMode(this.iTemplateID, this.iFunctionNoteMasterId, globalUserId, iEntityId);
                                                sInputCsv = sInputCsv + "'" + (!string.IsNullOrEmpty(strResult) ? strResult : "") + "',";
                                                break;
                                            case "MUTATIONSCHEDULE":
                                                //regenerate the mutation schedule 
                                                isPythonCalc = true;
                                                strResult = GetMutatingSchedule();
                                                sInputCsv = sInputCsv + "'" + (!string.IsNullOrEmpty(strResult) ? strResult : "") + "',";
                                                break;
                                            case "ENTITYID":
                                                sInputCsv = sInputCsv + "'" + this.iEntityId.ToString() + "',";
                                                break;
                                            case "ENTITYCODE":
                                                sInputCsv = sInputCsv + "'" + this.sEntityCode + "',";
                                                break;
                                            case "LOGINNAME":
                                                sInputCsv = sInputCsv + "'" + globalUserId + "',";
                                                break;
                                            case "HEDGINGTYPE":
                                                sInputCsv = sInputCsv + "'" + this.sHedgingType1 + "',";
                                                break;
                                            // Any other name is treated as a grid column. This
                                            // branch reads dtCustCpty without a null check, so
                                            // these modes require the grid to be loaded. The value
                                            // has commas removed and is SQL-fixed, and an unknown
                                            // column adds nothing.
                                            default:
                                                if (this.dtCustCpty.Columns.Contains(funcParamArray[pc].ToString().Trim()))
                                                {
                                                    sInputCsv = sInputCsv + "'" + (PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(this.dtCustCpty.Rows[iCallingRowIndex][funcParamArray[pc].ToString().Trim()].ToString().Replace(",", ""))) + "',";
                                                }
                                                break;
                                        }
                                    }
                                }
                                else
                                {
                                    for (int pc = 1; pc < funcParamArray.Length - 1; pc++)
                                    {
                                        switch (funcParamArray[pc].ToUpper())
                                        {
                                            case "NOTEMASTERID":
                                                sInputCsv = sInputCsv + "'" + this.iFunctionNoteMasterId + "',";
                                                break;
                                            case "SUBTEMPLATEID":
                                                sInputCsv = sInputCsv + "'" + this.iSubTemplateID + "',";
                                                break;
                                            case "TEMPLATEID":
                                                sInputCsv = sInputCsv + "'" + this.iTemplateID + "',";
                                                break;
                                            case "TEMPLATECODE":
                                                sInputCsv = sInputCsv + "'" + this.sTemplateCode + "',";
                                                break;
                                            case "TEMPLATENAME":
                                                sInputCsv = sInputCsv + "'" + this.sTemplateName + "',";
                                                break;
                                            case "ENTITYID":
                                                sInputCsv = sInputCsv + "'" + this.iEntityId.ToString() + "',";
                                                break;
                                            case "ENTITYCODE":
                                                sInputCsv = sInputCsv + "'" + this.sEntityCode + "',";
                                                break;
                                            case "LOGINNAME":
                                                sInputCsv = sInputCsv + "'" + globalUserId + "',";
                                                break;
                                            case "RULESCHEDULE":
                                                //regenerate the schedule in preview mode
                                                isPythonCalc = true;
                                                strResult = RegenerateRuleScheduleInPreviewMode(this.iTemplateID, this.iFunctionNoteMasterId, globalUserId);
                                                sInputCsv = sInputCsv + "'" + (!string.IsNullOrEmpty(strResult) ? strResult : "") + "',";
                                                break;
                                            case "PRODUCTSCHEDULE":
                                                //regenerate the Schedule in preview mode
                                                isPythonCalc = true;
                                                strResult = RegenerateProductScheduleInPreviewMode(this.iTemplateID, this.iFunctionNoteMasterId, globalUserId, iEntityId);
                                                sInputCsv = sInputCsv + "'" + (!string.IsNullOrEmpty(strResult) ? strResult : "") + "',";
                                                break;
                                            case "MUTATIONSCHEDULE":
                                                //regenerate the mutation schedule 
                                                isPythonCalc = true;
                                                strResult = GetMutatingSchedule();
                                                sInputCsv = sInputCsv + "'" + (!string.IsNullOrEmpty(strResult) ? strResult : "") + "',";
                                                break;
                                            case "HEDGINGTYPE":
                                                sInputCsv = sInputCsv + "'" + this.sHedgingType1 + "',";
                                                break;
                                            case "NOTEDEALID":
                                                if (this.dtCustCpty != null && this.dtCustCpty.Rows.Count > 0 && this.dtCustCpty.Columns.Contains("Note_Deal_Id"))
                                                {
                                                    sInputCsv = sInputCsv + "'" + this.dtCustCpty.Rows[iCallingRowIndex]["Note_Deal_Id"].ToString().Replace(",", "") + "',";
                                                }
                                                break;
                                            // Names that are not keywords are resolved here; an
                                            // empty element keeps its position as ''.
                                            default:
                                                iCol = -1;
                                                sInputCol = funcParamArray[pc].ToString();
                                                if (string.IsNullOrEmpty(sInputCol))
                                                {
                                                    sInputCsv = sInputCsv + "'',";
                                                    break;
                                                }
                                                if (sFunctionMode == "DEAL" &&
                                                    this.dtCustCpty.Columns.Contains(funcParamArray[pc].ToString().Trim()))
                                                {
                                                    sInputCsv = sInputCsv + "'" + dtCustCpty.Rows[iCallingRowIndex][funcParamArray[pc].ToString().Trim()]?.ToString() + "',";
                                                }
                                                else
                                                {
                                                    // Layout lookup by trimmed, case-insensitive name.
                                                    // AMOUNT, NUMBER and INTEGER fields lose their
                                                    // commas, so "12,000" becomes '12000', while other
                                                    // types keep theirs. Both go through gFixSQLString,
                                                    // and a missing field gives ''.
                                                    iCol = System.Array.FindIndex(oFieldDetails, x => x.FieldName != null && x.FieldName.ToString().ToUpper().Trim() == sInputCol.ToUpper().Trim());
                                                    if (iCol > -1)
                                                    {
                                                        if (oFieldDetails[iCol].DataType.ToUpper() == "AMOUNT" || oFieldDetails[iCol].DataType.ToUpper() == "NUMBER" || oFieldDetails[iCol].DataType.ToUpper() == "INTEGER")
                                                        {
                                                            sInputCsv = sInputCsv + "'" + (PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(oFieldDetails[iCol].CurrentValue.Trim().Replace(",", ""))) + "',";
                                                        }
                                                        else
                                                        {
                                                            sInputCsv = sInputCsv + "'" + (PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(oFieldDetails[iCol].CurrentValue.Trim())) + "',";
                                                        }
                                                    }
                                                    else
                                                    {
                                                        sInputCsv = sInputCsv + "'',";
                                                    }
                                                }
                                                break;
                                        }
                                    }
                                }

                                // An empty parameter string aborts the definition. Only FORMULA
                                // and PYTHON would fall through, and neither reaches this block,
                                // so every definition that gets here with no parameters is
                                // skipped.
                                if (sInputCsv == "")
                                {
                                    LogFunction.infoMessage("Function execution aborted because of blank parameters." + sInputCsv + Environment.NewLine);
                                    switch (sType)
                                    {
                                        case "FORMULA":
                                        case "PYTHON":
                                            break;
                                        default:
                                            continue;
                                    }
                                }
                                else
                                {
                                    // Drops the trailing comma, so "'5','ABC'," becomes
                                    // "'5','ABC'", the form the executors and the cache key
                                    // expect.
                                    sInputCsv = sInputCsv.Remove(sInputCsv.Length - 1, 1);
                                }
                            }

                            // A formula reaches here with no schedule flag and an empty parameter
                            // string, and is always marked IsCustomPython for the cache lookup.
                            // Other types log their full parameters unless a schedule is embedded.
                            if (!isPythonCalc)
                            {
                                if (sType == "FORMULA")
                                {
                                    IsCustomPython = true;
                                }
                                else
                                {
                                    LogFunction.infoMessage("Parameters:" + sInputCsv);
                                }
                            }
                            else
                                LogFunction.infoMessage("Schedule XML parameter is present in the function input CSV.");

                            // A true return is treated as a cache hit whose value arrives in
                            // sResult through the ref argument; the final else branch then wraps
                            // it in a one-row table. For a formula the key at this point uses an
                            // empty parameter string, and the formula branch below checks the
                            // cache again with its real operands.
                            if (!CheckFunctionExecution(sClassname, sDbName, sType, sExecuteFunctionName, sInputCsv, sOuputForm, ref sResult, IsCustomPython, sCacheYN, sFunctionId))
                            {
                                #region Execute Function
                                // The output form picks the executor group. Forms not listed here
                                // leave the result null, so they are logged as having no result,
                                // cached as empty and skipped.
                                switch (sOuputForm)
                                {
                                    // DATASET executes only database functions; any other type
                                    // leaves the result null. The final write-back switch has no
                                    // DATASET case, so these results are logged and cached but
                                    // never written to a field.
                                    case "DATASET":
                                        try
                                        {
                                            switch (sType)
                                            {
                                                case "FUNCTION":
                                                    {
                                                        dtResult = new DataTable();
                                                        DateTime dtFunStartTime = DateTime.Now;
                                                        // The database function returns XML, which is loaded
                                                        // into a DataSet, and its first table becomes the
                                                        // result; an empty return leaves an empty table,
                                                        // which is skipped later.
                                                        sFunctionReturn = this.ExecuteFunction(sExecuteFunctionName, sDbName, sOuputForm, sInputCsv.ToString());
                                                        TimeSpan tsExecutionTime = DateTime.Now.Subtract(dtFunStartTime);
                                                        double executionTime = tsExecutionTime.TotalMilliseconds;
                                                        LogFunction.infoMessage("Execution Time:" + Convert.ToString(executionTime) + " ms");

                                                        if (!string.IsNullOrEmpty(sFunctionReturn))
                                                        {
                                                            DataSet dsResult = new DataSet("FDS");
                                                            XmlTextReader xr = null;
                                                            xr = new XmlTextReader(new StringReader(sFunctionReturn.ToString()));
                                                            // DTD processing is prohibited, so a returned
                                                            // document that declares a DTD throws, is caught
                                                            // below, and the definition is skipped.
                                                            xr.DtdProcessing = DtdProcessing.Prohibit;
                                                            dsResult.ReadXml(xr);
                                                            if (dsResult.Tables.Count > 0)
                                                            {
                                                                dtResult = dsResult.Tables[0];
                                                            }
                                                        }
                                                        break;
                                                    }
                                                default:
                                                    break;
                                            }

                                        }
                                        catch (Exception ex10)
                                        {
                                            // A failure is logged with the function name and
                                            // parameters, then the definition is skipped, so no
                                            // cache entry is created for it.
                                            LogFunction.infoMessage("Error while Function Execution: " + sExecuteFunctionName + " with params: " + sInputCsv + " " + Environment.NewLine + "Error: " + ex10.Message.ToString() + Environment.NewLine);
                                            continue;
                                        }
                                        break;


                                    // These forms share one execution path by type; they differ
                                    // only in what the final switch does with the result.
                                    case "SINGLE VALUE":
                                    case "WARNING":
                                    case "READONLY":
                                    case "VISIBLE":
                                    case "BUTTON":
                                    case "PROMPT":
                                    case "INVISIBLE":
                                    case "HARD BLOCK":
                                    case "MANDATORY":
                                        // EXE has no executor here, so the result stays null and
                                        // the empty result is still cached under the function key.
                                        if (sType == "EXE")
                                        {
                                        }
                                        else if (sType == "WCF SERVICE")
                                        {
                                            try
                                            {
                                                // Turns the quoted string into an argument array.
                                                // For example, "'a','b','c'" becomes "'a`b`c'",
                                                // loses its first and last quote to give "a`b`c",
                                                // and splits into a, b and c. A value that contains
                                                // a backtick is split as well.
                                                String[] strParam = sInputCsv.Replace("','", "`").Remove(0, 1).Remove((sInputCsv.Replace("','", "`").Remove(0, 1)).Length - 1, 1).Split('`');
                                                object objResult = null;
                                                var StartTime = DateTime.Now;

                                                // The class name is read raw from the definition row
                                                // here, not from the trimmed sClassname used for the
                                                // cache key.
                                                objResult = InvokeWCFServiceMigration(sDbName, dr[j]["UFD_Class_Name"].ToString(), sExecuteFunctionName, strParam);
                                                TimeSpan Endtime = DateTime.Now.Subtract(StartTime);
                                                double executionTime = Endtime.TotalMilliseconds;
                                                LogFunction.infoMessage("Execution Time:" + Convert.ToString(executionTime) + " ms");
                                                // A null reply gives an empty table, which is
                                                // skipped. A string, date or boolean reply becomes a
                                                // single-cell table. A DataTable is used as-is, and
                                                // any other reply type leaves the result null.
                                                if (objResult == null)
                                                {
                                                    dtResult = new DataTable();
                                                }
                                                else
                                                {
                                                    if (objResult.GetType() == typeof(System.String) | objResult.GetType() == typeof(System.DateTime) | objResult.GetType() == typeof(System.Boolean))
                                                    {
                                                        dtResult = new DataTable();
                                                        dtResult.Rows.Add();
                                                        dtResult.Columns.Add();
                                                        dtResult.Rows[0][0] = objResult;
                                                    }
                                                    else if (objResult.GetType() == typeof(System.Data.DataTable))
                                                    {
                                                        dtResult = (DataTable)objResult;
                                                    }
                                                }
                                                break;
                                            }
                                            catch (Exception ex4)
                                            {
                                                // A WCF failure is logged and skips this definition
                                                // without caching, so the next call retries it.
                                                LogFunction.infoMessage("Error while wcf Function Execution:" + Environment.NewLine + "FunctionName: " + sExecuteFunctionName + Environment.NewLine + "Error :" + ex4.Message);
                                                continue;
                                            }

                                        }
                                        else if (sType == "WEB SERVICE")
                                        {
                                            try
                                            {
                                                // The quoted string is flattened into a tilde list
                                                // and split, so "'a','b'" becomes a and b; a value
                                                // containing a tilde or a quote is split or altered
                                                // as well.
                                                sInputCsv = sInputCsv.Replace("','", "~");
                                                sInputCsv = sInputCsv.Replace("'", "");
                                                string[] strParam = sInputCsv.Split('~');
                                                object objResult = null;

                                                if (objResult.GetType() == typeof(System.String) | objResult.GetType() == typeof(System.DateTime))
                                                {
                                                    dtResult = new DataTable();
                                                    dtResult.Rows.Add();
                                                    dtResult.Columns.Add();
                                                    dtResult.Rows[0][0] = objResult;
                                                }
                                                else if (objResult.GetType() == typeof(System.Data.DataTable))
                                                {
                                                    dtResult = (DataTable)objResult;
                                                }
                                                break;
                                            }
                                            catch (Exception ex5)
                                            {
                                                LogFunction.infoMessage("Error while  Function Execution:" + Environment.NewLine + "FunctionName: " + sExecuteFunctionName + Environment.NewLine + "Error :" + ex5.Message);
                                                continue;
                                            }
                                        }
                                        else if (sType == "SP")
                                        {
                                            //Stored Procedure
                                            try
                                            {
                                                dtResult = new DataTable();
                                                DateTime dtFunStartTime = DateTime.Now;
                                                // Stored procedure results come back as XML in the
                                                // same way as database functions, and only the first
                                                // table of the parsed DataSet is used.
                                                sFunctionReturn = this.ExecuteStoredProc(sExecuteFunctionName, sDbName, sInputCsv.ToString());
                                                TimeSpan tsExecutionTime = DateTime.Now.Subtract(dtFunStartTime);
                                                double executionTime = tsExecutionTime.TotalMilliseconds;
                                                LogFunction.infoMessage("Execution Time:" + Convert.ToString(executionTime) + " ms");
                                                if (!string.IsNullOrEmpty(sFunctionReturn))
                                                {
                                                    DataSet dsResult = new DataSet("FunctionOutput");
                                                    XmlTextReader xr = null;
                                                    xr = new XmlTextReader(new StringReader(sFunctionReturn.ToString()));
                                                    xr.DtdProcessing = DtdProcessing.Prohibit;
                                                    dsResult.ReadXml(xr);
                                                    if (dsResult.Tables.Count > 0)
                                                    {
                                                        dtResult = dsResult.Tables[0];
                                                    }
                                                }
                                            }
                                            catch (Exception ex8)
                                            {
                                                LogFunction.infoMessage("Error while SP Execution:" + Environment.NewLine + "FunctionName: " + sExecuteFunctionName + Environment.NewLine + "Error :" + ex8.Message);
                                                continue;
                                            }
                                        }
                                        else if (sType == "FUNCTION")
                                        {
                                            try
                                            {
                                                dtResult = new DataTable();
                                                DateTime dtFunStartTime = DateTime.Now;
                                                sFunctionReturn = this.ExecuteFunction(sExecuteFunctionName, sDbName, sOuputForm, sInputCsv.ToString());
                                                TimeSpan tsExecutionTime = DateTime.Now.Subtract(dtFunStartTime);
                                                double executionTime = tsExecutionTime.TotalMilliseconds;
                                                LogFunction.infoMessage("Execution Time:" + Convert.ToString(executionTime) + " ms");

                                                if (!string.IsNullOrEmpty(sFunctionReturn))
                                                {
                                                    DataSet dsResult = new DataSet("FunctionOutput");
                                                    XmlTextReader xr = null;
                                                    xr = new XmlTextReader(new StringReader(sFunctionReturn.ToString()));
                                                    xr.DtdProcessing = DtdProcessing.Prohibit;
                                                    dsResult.ReadXml(xr);
                                                    if (dsResult.Tables.Count > 0)
                                                    {
                                                        dtResult = dsResult.Tables[0];
                                                    }
                                                }
                                            }
                                            catch (Exception ex7)
                                            {
                                                LogFunction.infoMessage("Error while Function Execution:" + Environment.NewLine + "FunctionName: " + sExecuteFunctionName + Environment.NewLine + "Error :" + ex7.Message);
                                                continue;
                                            }
                                        }
                                        else if (sType == "FORMULA")
                                        {
                                            //Build Parameter/Input CSV 
                                            isPythonCalc = false;
                                            string strpyParam = "";
                                            string sFunctionId1 = dr[j]["UFD_ID"].ToString();
                                            bool blnProcess2BCalc = true;
                                            string strInputField = "";
                                            string strFormulaString;
                                            int iColumn = -1;
                                            DataRow[] tmpres = null;
                                            sInputCsv = "";
                                            // pTable also removes duplicate parameters: every add
                                            // below is guarded by a Select on Parameter_Name, so
                                            // the same name resolved twice is passed once.
                                            DataTable pTable = new DataTable();
                                            pTable.Columns.Add("Parameter_Name");
                                            pTable.Columns.Add("Parameter_Value");

                                            strpyParam = sExecuteFunctionName;
                                            strFormulaString = strpyParam;

                                            // Control words, comparison signs, brackets, commas
                                            // and a few method names are replaced with spaces
                                            // before splitting. The replacement is plain,
                                            // case-sensitive substring replacement, so an operand
                                            // name that contains "IF" is cut as well, for example
                                            // "NOTIFY" becomes "NOT Y".
                                            String[] arrOperandSeparators = new String[] { "IF", "=", ">", "<", "(", ")", ",", ".split", ".SPLIT", ".Replace", ".REPLACE", ".Mid", ".MID" };

                                            for (int iLoop = 0; iLoop <= arrOperandSeparators.Length - 1; iLoop++)
                                                strFormulaString = strFormulaString.Replace(arrOperandSeparators[iLoop], " ");

                                            // All operands are delimitted by these symbols
                                            String[] tempArr = strFormulaString.Split(System.Convert.ToChar("+"), System.Convert.ToChar("-"), System.Convert.ToChar("*"), System.Convert.ToChar("/"), System.Convert.ToChar("%"), System.Convert.ToChar(" "), '\n', '\t', '\r');
                                            // Example: "IF(CG.RATE>0,AMOUNT*CG.RATE,0)" becomes "
                                            // (CG.RATE>0,AMOUNT*CG.RATE,0)", then "  CG.RATE 0
                                            // AMOUNT*CG.RATE 0 ". Splitting on spaces and
                                            // arithmetic signs and removing duplicates leaves "",
                                            // CG.RATE, 0 and AMOUNT. The dot is not a separator,
                                            // so prefixed names stay whole.
                                            String[] arrFieldOperand = tempArr.Distinct().ToArray();

                                            // Operands are resolved in order: grid, then custom
                                            // tab with the CT. prefix removed, then custom tab
                                            // with the BA. prefix removed. The UDF check runs
                                            // separately afterwards. Numeric literals match none
                                            // of these and are ignored.
                                            for (int iLoop = 0; iLoop <= arrFieldOperand.Length - 1; iLoop++)
                                            {
                                                strInputField = arrFieldOperand[iLoop].ToString().Trim();
                                                // Check if the string is empty or not
                                                if (!string.IsNullOrEmpty(strInputField.Trim()))
                                                {
                                                    // Check for if the column exists in the customer/counterparty table
                                                    if (this.dtCustCpty != null && this.dtCustCpty.Columns.Contains(strInputField.Trim().Replace("CG.", "")))
                                                    {
                                                        if (string.IsNullOrEmpty(this.dtCustCpty.Rows[iCallingRowIndex][strInputField.Trim().Replace("CG.", "")].ToString().Trim()))
                                                        {
                                                            blnProcess2BCalc = false;
                                                            break;
                                                        }
                                                        else
                                                        {
                                                            // Duplicates can still occur after the distinct
                                                            // step, because "CG.RATE" and "RATE" both resolve to
                                                            // RATE; the Select keeps only the first value.
                                                            tmpres = pTable.Select("Parameter_Name = '" + strInputField.Trim().Replace("CG.", "").ToString().Replace(",", "") + "'");
                                                            if (tmpres != null && tmpres.Length == 0)
                                                            {
                                                                pTable.Rows.Add(strInputField.Trim().Replace("CG.", "").ToString().Replace(",", ""), this.dtCustCpty.Rows[iCallingRowIndex][strInputField.Trim().Replace("CG.", "")].ToString().Replace(",", ""));
                                                                // Commas are removed from both the pTable value and
                                                                // the cache-key value, so "1,500" is passed as
                                                                // "1500".
                                                                sInputCsv = sInputCsv + "'" + this.dtCustCpty.Rows[iCallingRowIndex][strInputField.Trim().Replace("CG.", "")].ToString().Replace(",", "") + "',";
                                                            }
                                                        }
                                                    }
                                                    // Check for if the column exists in the custom tab table
                                                    else if (this.dtcustom != null && this.dtcustom.Columns.Contains(strInputField.Trim().Replace("CT.", "")))
                                                    {
                                                        if (string.IsNullOrEmpty(this.dtcustom.Rows[iCallingRowIndex][strInputField.Trim().Replace("CT.", "")].ToString().Trim()))
                                                        {
                                                            blnProcess2BCalc = false;
                                                            break;
                                                        }
                                                        else
                                                        {
                                                            tmpres = pTable.Select("Parameter_Name = '" + strInputField.Trim().Replace("CT.", "").ToString().Replace(",", "") + "'");
                                                            if (tmpres != null && tmpres.Length == 0)
                                                            {
                                                                pTable.Rows.Add(strInputField.Trim().Replace("CT.", "").ToString().Replace(",", ""), this.dtcustom.Rows[iCallingRowIndex][strInputField.Trim().Replace("CT.", "")].ToString().Replace(",", ""));
                                                                sInputCsv = sInputCsv + "'" + this.dtcustom.Rows[iCallingRowIndex][strInputField.Trim().Replace("CT.", "")].ToString().Replace(",", "") + "',";
                                                            }
                                                        }
                                                    }
                                                    else if (this.dtcustom != null && this.dtcustom.Columns.Contains(strInputField.Trim().Replace("BA.", "")))
                                                    {
                                                        if (string.IsNullOrEmpty(this.dtcustom.Rows[iCallingRowIndex][strInputField.Trim().Replace("BA.", "")].ToString().Trim()))
                                                        {
                                                            blnProcess2BCalc = false;
                                                            break;
                                                        }
                                                        else
                                                        {
                                                            tmpres = pTable.Select("Parameter_Name = '" + strInputField.Trim().Replace("BA.", "").ToString().Replace(",", "") + "'");
                                                            if (tmpres != null && tmpres.Length == 0)
                                                            {
                                                                pTable.Rows.Add(strInputField.Trim().Replace("BA.", "").ToString().Replace(",", ""), this.dtcustom.Rows[iCallingRowIndex][strInputField.Trim().Replace("BA.", "")].ToString().Replace(",", ""));
                                                                sInputCsv = sInputCsv + "'" + this.dtcustom.Rows[iCallingRowIndex][strInputField.Trim().Replace("BA.", "")].ToString().Replace(",", "") + "',";
                                                            }
                                                        }
                                                    }
                                                    // Check for Column Name - Variable Name: UDF
                                                    if (arrFieldOperand[iLoop].Trim().ToUpper().StartsWith("UDF."))
                                                    {
                                                        // Context keywords map to the same template, entity
                                                        // and user values as in the other branches, each
                                                        // added once under the keyword name without the
                                                        // "UDF." prefix.
                                                        switch (arrFieldOperand[iLoop].Trim().ToUpper().Replace("UDF.", ""))
                                                        {
                                                            case "NOTEMASTERID":
                                                                tmpres = pTable.Select("Parameter_Name = '" + arrFieldOperand[iLoop].Trim().ToUpper().Replace("UDF.", "") + "'");
                                                                if (tmpres != null && tmpres.Length == 0)
                                                                {
                                                                    sInputCsv = sInputCsv + "'" + this.iFunctionNoteMasterId + "',";
                                                                    pTable.Rows.Add(arrFieldOperand[iLoop].Trim().ToUpper().Replace("UDF.", ""), this.iFunctionNoteMasterId);
                                                                }
                                                                break;
                                                            case "TEMPLATECODE":
                                                                tmpres = pTable.Select("Parameter_Name = '" + arrFieldOperand[iLoop].Trim().ToUpper().Replace("UDF.", "") + "'");
                                                                if (tmpres != null && tmpres.Length == 0)
                                                                {
                                                                    sInputCsv = sInputCsv + "'" + this.sTemplateCode + "',";
                                                                    pTable.Rows.Add(arrFieldOperand[iLoop].Trim().ToUpper().Replace("UDF.", ""), this.sTemplateCode);
                                                                }
                                                                break;
                                                            case "TEMPLATENAME":
                                                                tmpres = pTable.Select("Parameter_Name = '" + arrFieldOperand[iLoop].Trim().ToUpper().Replace("UDF.", "") + "'");
                                                                if (tmpres != null && tmpres.Length == 0)
                                                                {
                                                                    sInputCsv = sInputCsv + "'" + this.sTemplateName + "',";
                                                                    pTable.Rows.Add(arrFieldOperand[iLoop].Trim().ToUpper().Replace("UDF.", ""), this.sTemplateName);
                                                                }
                                                                break;
                                                            case "TEMPLATEID":
                                                                tmpres = pTable.Select("Parameter_Name = '" + arrFieldOperand[iLoop].Trim().ToUpper().Replace("UDF.", "") + "'");
                                                                if (tmpres != null && tmpres.Length == 0)
                                                                {
                                                                    sInputCsv = sInputCsv + "'" + this.iTemplateID + "',";
                                                                    pTable.Rows.Add(arrFieldOperand[iLoop].Trim().ToUpper().Replace("UDF.", ""), this.iTemplateID);
                                                                }
                                                                break;
                                                            case "SUBTEMPLATEID":
                                                                tmpres = pTable.Select("Parameter_Name = '" + arrFieldOperand[iLoop].Trim().ToUpper().Replace("UDF.", "") + "'");
                                                                if (tmpres != null && tmpres.Length == 0)
                                                                {
                                                                    sInputCsv = sInputCsv + "'" + this.iSubTemplateID + "',";
                                                                    pTable.Rows.Add(arrFieldOperand[iLoop].Trim().ToUpper().Replace("UDF.", ""), this.iSubTemplateID);
                                                                }
                                                                break;
                                                            // The regenerated schedule becomes a formula
                                                            // parameter; the flag switches the log line to the
                                                            // short schedule notice.
                                                            case "RULESCHEDULE":
                                                                //regenerate the schedule in preview mode
                                                                isPythonCalc = true;
                                                                strResult = RegenerateRuleScheduleInPreviewMode(this.iTemplateID, this.iFunctionNoteMasterId, globalUserId);
                                                                tmpres = pTable.Select("Parameter_Name = '" + arrFieldOperand[iLoop].Trim().ToUpper().Replace("UDF.", "") + "'");
                                                                if (tmpres != null && tmpres.Length == 0)
                                                                {
                                                                    sInputCsv = sInputCsv + "'" + (!string.IsNullOrEmpty(strResult) ? strResult : "") + "',";
                                                                    pTable.Rows.Add(arrFieldOperand[iLoop].Trim().ToUpper().Replace("UDF.", ""), !string.IsNullOrEmpty(strResult) ? strResult : "");
                                                                }
                                                                break;
                                                            case "PRODUCTSCHEDULE":
                                                                //regenerate the Schedule in preview mode
                                                                isPythonCalc = true;
                                                                strResult = RegenerateProductScheduleInPreviewMode(this.iTemplateID, this.iFunctionNoteMasterId, globalUserId, iEntityId);
                                                                tmpres = pTable.Select("Parameter_Name = '" + arrFieldOperand[iLoop].Trim().ToUpper().Replace("UDF.", "") + "'");
                                                                if (tmpres != null && tmpres.Length == 0)
                                                                {
                                                                    sInputCsv = sInputCsv + "'" + (!string.IsNullOrEmpty(strResult) ? strResult : "") + "',";
                                                                    pTable.Rows.Add(arrFieldOperand[iLoop].Trim().ToUpper().Replace("UDF.", ""), !string.IsNullOrEmpty(strResult) ? strResult : "");
                                                                }
                                                                break;
                                                            case "MUTATIONSCHEDULE":
                                                                //regenerate the mutation schedule 
                                                                isPythonCalc = true;
                                                                strResult = GetMutatingSchedule();
                                                                tmpres = pTable.Select("Parameter_Name = '" + arrFieldOperand[iLoop].Trim().ToUpper().Replace("UDF.", "") + "'");
                                                                if (tmpres != null && tmpres.Length == 0)
                                                                {
                                                                    sInputCsv = sInputCsv + "'" + (!string.IsNullOrEmpty(strResult) ? strResult : "") + "',";
                                                                    pTable.Rows.Add(arrFieldOperand[iLoop].Trim().ToUpper().Replace("UDF.", ""), !string.IsNullOrEmpty(strResult) ? strResult : "");
                                                                }
                                                                break;
                                                            case "ENTITYID":
                                                                tmpres = pTable.Select("Parameter_Name = '" + arrFieldOperand[iLoop].Trim().ToUpper().Replace("UDF.", "") + "'");
                                                                if (tmpres != null && tmpres.Length == 0)
                                                                {
                                                                    sInputCsv = sInputCsv + "'" + this.iEntityId.ToString() + "',";
                                                                    pTable.Rows.Add(arrFieldOperand[iLoop].Trim().ToUpper().Replace("UDF.", ""), this.iEntityId);
                                                                }
                                                                break;
                                                            case "ENTITYCODE":
                                                                tmpres = pTable.Select("Parameter_Name = '" + arrFieldOperand[iLoop].Trim().ToUpper().Replace("UDF.", "") + "'");
                                                                if (tmpres != null && tmpres.Length == 0)
                                                                {
                                                                    sInputCsv = sInputCsv + "'" + this.sEntityCode + "',";
                                                                    pTable.Rows.Add(arrFieldOperand[iLoop].Trim().ToUpper().Replace("UDF.", ""), this.sEntityCode);
                                                                }
                                                                break;
                                                            case "LOGINNAME":
                                                                tmpres = pTable.Select("Parameter_Name = '" + arrFieldOperand[iLoop].Trim().ToUpper().Replace("UDF.", "") + "'");
                                                                if (tmpres != null && tmpres.Length == 0)
                                                                {
                                                                    sInputCsv = sInputCsv + "'" + globalUserId + "',";
                                                                    pTable.Rows.Add(arrFieldOperand[iLoop].Trim().ToUpper().Replace("UDF.", ""), globalUserId);
                                                                }
                                                                break;
                                                            case "HEDGINGTYPE":
                                                                tmpres = pTable.Select("Parameter_Name = '" + arrFieldOperand[iLoop].Trim().ToUpper().Replace("UDF.", "") + "'");
                                                                if (tmpres != null && tmpres.Length == 0)
                                                                {
                                                                    sInputCsv = sInputCsv + "'" + this.sHedgingType1 + "',";
                                                                    pTable.Rows.Add(arrFieldOperand[iLoop].Trim().ToUpper().Replace("UDF.", ""), this.sHedgingType1);
                                                                }
                                                                break;
                                                            // Added only when the grid has rows and a
                                                            // Note_Deal_Id column; otherwise the operand
                                                            // contributes nothing and the formula runs without
                                                            // it.
                                                            case "NOTEDEALID":
                                                                if (this.dtCustCpty != null && this.dtCustCpty.Rows.Count > 0 && this.dtCustCpty.Columns.Contains("Note_Deal_Id"))
                                                                {
                                                                    tmpres = pTable.Select("Parameter_Name = '" + arrFieldOperand[iLoop].Trim().ToUpper().Replace("UDF.", "") + "'");
                                                                    if (tmpres != null && tmpres.Length == 0)
                                                                    {
                                                                        sInputCsv = sInputCsv + "'" + this.dtCustCpty.Rows[iCallingRowIndex]["Note_Deal_Id"].ToString().Replace(",", "") + "',";
                                                                        pTable.Rows.Add(arrFieldOperand[iLoop].Trim().ToUpper().Replace("UDF.", ""), this.dtCustCpty.Rows[iCallingRowIndex]["Note_Deal_Id"].ToString().Replace(",", ""));
                                                                    }
                                                                }
                                                                break;
                                                            // Other UDF operands are matched against layout
                                                            // field names using the trimmed operand text as
                                                            // written, compared without regard to case.
                                                            default:
                                                                iColumn = System.Array.FindIndex(oFieldDetails, x => x.FieldName != null && x.FieldName.ToString().ToUpper().Trim() == strInputField.ToUpper().Trim());

                                                                if (iColumn > -1)
                                                                {
                                                                    // An empty numeric field (AMOUNT, NUMBER, INTEGER or
                                                                    // DOUBLE) is passed as 0, so "UDF.X*2" still
                                                                    // evaluates. Its cache-key entry is an unquoted 0.
                                                                    // An empty text field is passed as an empty string.
                                                                    if (string.IsNullOrEmpty(oFieldDetails[iColumn].CurrentValue))
                                                                    {
                                                                        if (oFieldDetails[iColumn].DataType.ToUpper() == "AMOUNT" || oFieldDetails[iColumn].DataType.ToUpper() == "NUMBER" || oFieldDetails[iColumn].DataType.ToUpper() == "INTEGER" || oFieldDetails[iColumn].DataType.ToUpper() == "DOUBLE")
                                                                        {
                                                                            tmpres = pTable.Select("Parameter_Name = '" + oFieldDetails[iColumn].FieldName + "'");
                                                                            if (tmpres != null && tmpres.Length == 0)
                                                                            {
                                                                                pTable.Rows.Add(oFieldDetails[iColumn].FieldName, 0);
                                                                                sInputCsv = sInputCsv + 0.ToString() + ",";
                                                                            }
                                                                        }
                                                                        else
                                                                        {
                                                                            tmpres = pTable.Select("Parameter_Name = '" + oFieldDetails[iColumn].FieldName + "'");
                                                                            if (tmpres != null && tmpres.Length == 0)
                                                                            {
                                                                                pTable.Rows.Add(oFieldDetails[iColumn].FieldName, "");
                                                                                sInputCsv = sInputCsv + "'',";
                                                                            }
                                                                        }
                                                                    }
                                                                    else
                                                                    {
                                                                        tmpres = pTable.Select("Parameter_Name = '" + oFieldDetails[iColumn].FieldName + "'");
                                                                        if (tmpres != null && tmpres.Length == 0)
                                                                        {
                                                                            // Numeric values lose their commas, so "2,000"
                                                                            // becomes "2000"; text values are passed unchanged,
                                                                            // commas included.
                                                                            if (oFieldDetails[iColumn].DataType.ToUpper() == "AMOUNT" || oFieldDetails[iColumn].DataType.ToUpper() == "NUMBER" || oFieldDetails[iColumn].DataType.ToUpper() == "INTEGER" || oFieldDetails[iColumn].DataType.ToUpper() == "DOUBLE")
                                                                            {
                                                                                pTable.Rows.Add(oFieldDetails[iColumn].FieldName, oFieldDetails[iColumn].CurrentValue.ToString().Replace(",", ""));
                                                                                sInputCsv = sInputCsv + "'" + oFieldDetails[iColumn].CurrentValue.ToString().Replace(",", "") + "',";
                                                                            }
                                                                            else
                                                                            {
                                                                                pTable.Rows.Add(oFieldDetails[iColumn].FieldName, oFieldDetails[iColumn].CurrentValue.ToString());
                                                                                sInputCsv = sInputCsv + "'" + oFieldDetails[iColumn].CurrentValue.ToString() + "',";
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                                break;
                                                        }
                                                    }
                                                }
                                            }
                                            // Removes the trailing comma; when no operand
                                            // resolved, the key input stays empty.
                                            if (!string.IsNullOrEmpty(sInputCsv))
                                            {
                                                // removing the last comma
                                                sInputCsv = sInputCsv.Remove(sInputCsv.Length - 1, 1);
                                            }
                                            if (!isPythonCalc)
                                            {
                                                LogFunction.infoMessage("Parameters:" + sInputCsv);
                                            }
                                            else
                                            {
                                                LogFunction.infoMessage("Schedule XML parameter is present in the function input CSV.");
                                            }
                                            // A single-cell table is prepared before evaluation so
                                            // the cache-hit, success and failure paths all write
                                            // one cell.
                                            dtResult = new DataTable();
                                            dtResult.Rows.Add();
                                            dtResult.Columns.Add();
                                            // Second cache check, this time keyed on the real
                                            // operand values with IsCustomPython false. On a hit
                                            // the cached value is used and ProcessCommand is not
                                            // called.
                                            if (!CheckFunctionExecution(sClassname, sDbName, sType, sExecuteFunctionName, sInputCsv, sOuputForm, ref sResult, false, sCacheYN, sFunctionId))
                                            {
                                                strpyParam = strpyParam.Replace("'", "\"");
                                                // ProcessCommand evaluates the stored formula by its
                                                // definition id with the collected parameters. If it
                                                // throws, the cell is cleared and the definition is
                                                // skipped without caching or write-back.
                                                if (blnProcess2BCalc)
                                                {
                                                    try
                                                    {
                                                        DateTime dtFunStartTime = DateTime.Now;
                                                        dtResult.Rows[0][0] = this.ProcessCommand(sFunctionId1, pTable);
                                                        TimeSpan tsExecutionTime = DateTime.Now.Subtract(dtFunStartTime);
                                                        double executionTime = tsExecutionTime.TotalMilliseconds;
                                                        LogFunction.infoMessage("Execution Time:" + Convert.ToString(executionTime) + " ms");
                                                    }
                                                    catch (Exception ex)
                                                    {
                                                        dtResult.Rows[0][0] = "";
                                                        LogFunction.infoMessage("Error while Function Execution:" + Environment.NewLine + "FunctionName: " + sExecuteFunctionName + Environment.NewLine + "Error :" + ex.Message.ToString());
                                                        continue;
                                                    }
                                                }
                                                else
                                                {
                                                    // A missing operand value produces an empty result
                                                    // without evaluation, and that empty result is still
                                                    // cached below.
                                                    dtResult.Rows[0][0] = "";
                                                }

                                                // Formulas cache here with their operand key,
                                                // because the common cache step after the switch
                                                // excludes FORMULA. An existing key is left
                                                // untouched.
                                                string chkdsn = Functionkey(sClassname, sDbName, sType, sExecuteFunctionName, sInputCsv, sFunctionId);
                                                if (!dcoDSNFunctionExecution.ContainsKey(chkdsn))
                                                {
                                                    try
                                                    {
                                                        dcoDSNFunctionExecution.TryAdd(chkdsn, dtResult.Rows[0][0].ToString());
                                                        chkdsn = null;
                                                    }
                                                    catch (Exception ex2)
                                                    {
                                                        // A failure here is rethrown as a general exception,
                                                        // which the outer catch turns into a false return,
                                                        // ending the remaining definitions.
                                                        throw new Exception("Error adding function caching data to dictionary.");
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                dtResult.Rows[0][0] = sResult;
                                            }
                                        }
                                        break;
                                }
                                #endregion Execute Function

                                // Every first-column value is joined with tildes for the log, but
                                // only the first row's first cell becomes the result. Rows "A" and
                                // "B" log "A~B", and sResult becomes "A".
                                strResult = "";
                                if (dtResult != null && dtResult.Rows.Count > 0)
                                {
                                    for (int iRow = 0; iRow <= dtResult.Rows.Count - 1; iRow++)
                                    {
                                        strResult = strResult + dtResult.Rows[iRow][0].ToString() + "~";
                                    }
                                    sResult = dtResult.Rows[0][0].ToString();
                                    // Drops the trailing tilde before logging, so "A~B~" is shown
                                    // as "A~B".
                                    LogFunction.infoMessage("Result: " + strResult.Remove(strResult.Length - 1, 1) + Environment.NewLine);
                                }
                                else
                                {
                                    // No rows means an empty result; for non-formula types this
                                    // empty value is still cached below, so later identical calls
                                    // also see a hit with no value.
                                    sResult = "";
                                    LogFunction.infoMessage("No result after executing " + sType + "." + Environment.NewLine);
                                }

                                // Non-formula results are cached under the same key inputs used by
                                // the lookup, so a later identical call with the same parameters
                                // takes the cached path.
                                if (sType != "FORMULA")
                                {
                                    string chkdsn1 = Functionkey(sClassname, sDbName, sType, sExecuteFunctionName, sInputCsv, sFunctionId);
                                    if (!dcoDSNFunctionExecution.ContainsKey(chkdsn1))
                                    {
                                        try
                                        {
                                            dcoDSNFunctionExecution.TryAdd(chkdsn1, sResult);
                                            chkdsn1 = null;
                                        }
                                        catch (Exception ex2)
                                        {
                                            throw new Exception("Error adding function caching data to dictionary.");
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // On a cache hit the value is wrapped in a one-row table so the
                                // write-back below treats it exactly like a fresh result.
                                LogFunction.infoMessage("Cached Result: " + sResult + Environment.NewLine);
                                dtResult = new DataTable();
                                dtResult.Rows.Add();
                                dtResult.Columns.Add("Code");
                                dtResult.Rows[0][0] = sResult;
                            }
                        }
                        else if (sType == "REST JSON")
                        {
                            List<string> lstResponseKeys = new List<string>();
                            strReturn = null;
                            sInputCol = dr[j]["UFD_CSV_Input"].ToString().ToUpper();
                            funcParamArray = sInputCol.Split('~');

                            // The same bare-name keywords as in the layout branch, with the first
                            // and last split elements skipped; no UDF. or BA. prefixes are
                            // recognised.
                            for (int pc = 1; pc < funcParamArray.Length - 1; pc++)
                            {
                                switch (funcParamArray[pc].ToUpper())
                                {
                                    case "NOTEMASTERID":
                                        sInputCsv = sInputCsv + "'" + this.iFunctionNoteMasterId + "',";
                                        break;
                                    case "SUBTEMPLATEID":
                                        sInputCsv = sInputCsv + "'" + this.iSubTemplateID + "',";
                                        break;
                                    case "TEMPLATEID":
                                        sInputCsv = sInputCsv + "'" + this.iTemplateID + "',";
                                        break;
                                    case "ENTITYID":
                                        sInputCsv = sInputCsv + "'" + this.iEntityId.ToString() + "',";
                                        break;
                                    case "ENTITYCODE":
                                        sInputCsv = sInputCsv + "'" + this.sEntityCode + "',";
                                        break;
                                    case "LOGINNAME":
                                        sInputCsv = sInputCsv + "'" + globalUserId + "',";
                                        break;
                                    case "RULESCHEDULE":
                                        //regenerate the schedule in preview mode
                                        isPythonCalc = true;
                                        strResult = RegenerateRuleScheduleInPreviewMode(this.iTemplateID, this.iFunctionNoteMasterId, globalUserId);
                                        sInputCsv = sInputCsv + "'" + (!string.IsNullOrEmpty(strResult) ? strResult : "") + "',";
                                        break;
                                    case "PRODUCTSCHEDULE":
                                        //regenerate the Schedule in preview mode
                                        isPythonCalc = true;
                                        strResult = RegenerateProductScheduleInPreviewMode(this.iTemplateID, this.iFunctionNoteMasterId, globalUserId, iEntityId);
                                        sInputCsv = sInputCsv + "'" + (!string.IsNullOrEmpty(strResult) ? strResult : "") + "',";
                                        break;
                                    case "MUTATIONSCHEDULE":
                                        //regenerate the mutation schedule 
                                        isPythonCalc = true;
                                        strResult = GetMutatingSchedule();
                                        sInputCsv = sInputCsv + "'" + (!string.IsNullOrEmpty(strResult) ? strResult : "") + "',";
                                        break;
                                    case "HEDGINGTYPE":
                                        sInputCsv = sInputCsv + "'" + this.sHedgingType1 + "',";
                                        break;
                                    case "NOTEDEALID":
                                        if (this.dtCustCpty != null && this.dtCustCpty.Rows.Count > 0 && this.dtCustCpty.Columns.Contains("Note_Deal_Id"))
                                        {
                                            sInputCsv = sInputCsv + "'" + this.dtCustCpty.Rows[iCallingRowIndex]["Note_Deal_Id"].ToString().Replace(",", "") + "',";
                                        }
                                        break;
                                    default:
                                        iCol = -1;
                                        sInputCol = funcParamArray[pc].ToString();
                                        if (string.IsNullOrEmpty(sInputCol))
                                        {
                                            sInputCsv = sInputCsv + "'',";
                                            break;
                                        }
                                        // DEAL mode reads grid columns at the calling row; other
                                        // modes read layout fields. Unlike the database paths,
                                        // these values are not passed through gFixSQLString.
                                        if (sFunctionMode == "DEAL" &&
                                            this.dtCustCpty.Columns.Contains(funcParamArray[pc].ToString().Trim()))
                                        {
                                            sInputCsv = sInputCsv + "'" + dtCustCpty.Rows[iCallingRowIndex][funcParamArray[pc].ToString().Trim()]?.ToString() + "',";
                                        }
                                        else
                                        {
                                            iCol = System.Array.FindIndex(oFieldDetails, x => x.FieldName != null && x.FieldName.ToString().ToUpper().Trim() == sInputCol.ToUpper().Trim());
                                            if (iCol > -1)
                                            {
                                                if (oFieldDetails[iCol].DataType.ToUpper() == "AMOUNT" || oFieldDetails[iCol].DataType.ToUpper() == "NUMBER" || oFieldDetails[iCol].DataType.ToUpper() == "INTEGER")
                                                {
                                                    sInputCsv = sInputCsv + "'" + oFieldDetails[iCol].CurrentValue.Trim().Replace(",", "") + "',";
                                                }
                                                else
                                                {
                                                    sInputCsv = sInputCsv + "'" + oFieldDetails[iCol].CurrentValue.Trim() + "',";
                                                }
                                            }
                                            else
                                            {
                                                sInputCsv = sInputCsv + "'',";
                                            }
                                        }
                                        break;
                                }
                            }

                            // No parameters means the definition is skipped, because REST JSON is
                            // neither FORMULA nor PYTHON.
                            if (sInputCsv == "")
                            {
                                switch (sType)
                                {
                                    case "FORMULA":
                                    case "PYTHON":
                                        break;
                                    default:
                                        continue;
                                }
                            }
                            else
                            {
                                sInputCsv = sInputCsv.Remove(sInputCsv.Length - 1, 1);
                            }

                            // The quotes are removed to form a positional list for the JSON
                            // template: "'10','USD'" becomes "10~USD", then 10 and USD.
                            sInputCsv = sInputCsv.Replace("','", "~");
                            sInputCsv = sInputCsv.Replace("'", "");

                            string[] strPChk = sInputCsv.Split('~');

                            // The output list drops its first character and splits on tildes, so
                            // "~RATE~AMT" gives the targets RATE and AMT in order. The list is
                            // upper-case because it was upper-cased when read.
                            if (sCSVOutput != "")
                            {
                                sCSVOutput = sCSVOutput.Substring(1);
                                strReturn = sCSVOutput.Split('~');
                            }

                            // UFD_SampleRequest is the JSON template. UFD_Parameter_CSV, after
                            // dropping its first character, lists the response keys to read back.
                            // When it is empty, no request is sent.
                            string reqSample = dr[j]["UFD_SampleRequest"].ToString();
                            string sParCsv = dr[j]["UFD_Parameter_CSV"].ToString();
                            if (sParCsv != "")
                            {
                                sParCsv = sParCsv.Substring(1);
                                funcParamArray = sParCsv.Split('~');

                                // Two copies of the template are parsed. HandleNestedJSON walks
                                // one and fills the other with the positional values, advancing
                                // the counter, and the filled copy is serialized as the request
                                // body.
                                Dictionary<object, object> jsonSample = new JavaScriptSerializer().Deserialize<Dictionary<object, object>>(reqSample);
                                Dictionary<object, object> jsonReplace = new JavaScriptSerializer().Deserialize<Dictionary<object, object>>(reqSample);
                                int counter = 0;
                                HandleNestedJSON(jsonSample, ref counter, ref jsonReplace, strPChk, "");
                                string SelectFunction_Mapping_JSON_NEW = new JavaScriptSerializer().Serialize(jsonReplace);

                                // The reply is converted to text and parsed as JSON right away
                                // with no local catch, so an unparsable reply throws to the outer
                                // catch and ends the batch with false.
                                object strJRes = InvokeRestJSON(sDbName, SelectFunction_Mapping_JSON_NEW, "");
                                string strRow = strJRes.ToString();
                                jsonSample = new JavaScriptSerializer().Deserialize<Dictionary<object, object>>(strRow);
                                if (strJRes == null)
                                {
                                    dtResult = new DataTable();
                                }
                                else
                                {
                                    // A text reply is flattened into rows in key order. A scalar
                                    // or null top-level value adds one row, holding the value when
                                    // its key is in the parameter list and empty otherwise. A
                                    // nested object adds one row per inner key by the same rule.
                                    if (strJRes.GetType() == typeof(System.String) | strJRes.GetType() == typeof(System.DateTime))
                                    {
                                        dtResult = new DataTable();
                                        dtResult.Columns.Add();
                                        Dictionary<object, object> jkRes = new JavaScriptSerializer().Deserialize<Dictionary<object, object>>(Convert.ToString(strJRes));
                                        counter = 0;
                                        foreach (var kvp in jkRes)
                                        {
                                            // Example: parameter list rate and amt, reply
                                            // {"rate":"1.5","info":{"amt":"100","ccy":"USD"}}. The
                                            // rows are "1.5", "100" and "" in that order. Key
                                            // matching is case-sensitive, because this list is not
                                            // upper-cased.
                                            if (kvp.Value == null || kvp.Value.GetType() == "".GetType())
                                            {
                                                if (funcParamArray.Contains(kvp.Key.ToString()))
                                                {
                                                    dtResult.Rows.Add();
                                                    dtResult.Rows[counter][0] = jkRes[kvp.Key.ToString()];
                                                    counter++;
                                                }
                                                else
                                                {
                                                    dtResult.Rows.Add();
                                                    dtResult.Rows[counter][0] = "";
                                                    counter++;
                                                }
                                                continue;
                                            }
                                            else
                                            {
                                                lstResponseKeys.Add(kvp.Key.ToString());
                                                Dictionary<object, object> jkRes1 = new JavaScriptSerializer().Deserialize<Dictionary<object, object>>(new JavaScriptSerializer().Serialize(kvp.Value));
                                                Dictionary<object, object> response = new JavaScriptSerializer().Deserialize<Dictionary<object, object>>(new JavaScriptSerializer().Serialize(kvp.Value));
                                                foreach (var kvp1 in jkRes1)
                                                {

                                                    if (funcParamArray.Contains(kvp1.Key.ToString()))
                                                    {
                                                        dtResult.Rows.Add();
                                                        dtResult.Rows[counter][0] = jkRes1[kvp1.Key.ToString()];
                                                        counter++;
                                                    }
                                                    else
                                                    {
                                                        dtResult.Rows.Add();
                                                        dtResult.Rows[counter][0] = "";
                                                        counter++;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else if (strJRes.GetType() == typeof(System.Data.DataTable))
                                    {
                                        dtResult = (DataTable)strJRes;
                                    }

                                }
                                // Rows map to targets by position: row 0 goes to the first output
                                // target, row 1 to the second, and so on. If there are fewer rows
                                // than targets, the row access throws to the outer catch.
                                if (strReturn != null && strReturn.Length != 0)
                                {
                                    counter = 0;
                                    for (counter = 0; counter < strReturn.Length; counter++)
                                    {
                                        int index = counter;
                                        string tbl1 = dtResult.Rows[counter].ItemArray[0].ToString();
                                        sResult = tbl1;

                                        sTargetField = strReturn[index].ToString();
                                        iCol = Array.FindIndex(oFieldDetails, x => x.FieldName != null && x.FieldName.ToString().ToUpper().Trim() == sTargetField.ToUpper());
                                        // Custom-mode row events write to the custom tab row. The
                                        // change test compares the raw result with the trimmed
                                        // current cell, and the stored value is formatted by
                                        // getFormattedValueCustomTab.
                                        if (sFunctionMode == "CUSTOM" & dr[j]["Event"].ToString().ToUpper() == "ROW")
                                        {
                                            if (dtcustom.Columns.Contains(sTargetField.Trim()))
                                            {
                                                if (dtcustom.Rows[iCallingRowIndex][sTargetField.Trim()].ToString().Trim() != sResult)
                                                {
                                                    blnFlag = true;
                                                    LogFunction.infoMessage("Transitivity set for target field: " + sTargetField + ".");
                                                }
                                                else
                                                {
                                                    blnFlag = false;
                                                }
                                                dtcustom.Rows[iCallingRowIndex][sTargetField.Trim()] = getFormattedValueCustomTab(sTargetField, sResult);
                                            }
                                        }
                                        else if (sFunctionMode == "DEAL" || sFunctionMode == "CLIENT" || sFunctionMode == "MARKET")
                                        {
                                            if (this.dtCustCpty.Columns.Contains(sTargetField.Trim()))
                                            {
                                                // Grid values are formatted before the comparison,
                                                // so a result that formats to the current cell text
                                                // counts as unchanged.
                                                sResult = getFormatttedCustomerGridValues(sResult, sTargetField, iCallingRowIndex);
                                                if (dtCustCpty.Rows[iCallingRowIndex][sTargetField.Trim()].ToString() != sResult)
                                                {
                                                    blnFlag = true;
                                                    LogFunction.infoMessage("Transitivity set for target field: " + sTargetField + ".");
                                                }
                                                else
                                                {
                                                    blnFlag = false;
                                                }
                                                dtCustCpty.Rows[iCallingRowIndex][sTargetField.Trim()] = sResult;
                                            }
                                        }
                                        else
                                        {
                                            // This continue moves to the next output target, not
                                            // to the next definition, because it sits inside the
                                            // target loop.
                                            if (iCol == -1)
                                            {
                                                continue;
                                            }

                                            // When both values are numeric, the result is
                                            // formatted for the field and both sides are compared
                                            // with commas removed, so a pure formatting difference
                                            // does not count as a change.
                                            if (IsNumeric(sResult) && IsNumeric(oFieldDetails[iCol].CurrentValue.ToString().Replace(",", "")))
                                            {
                                                sResult = FormatValues(iCol, sResult);
                                                if (sResult.Replace(",", "") == oFieldDetails[iCol].CurrentValue.ToString().Replace(",", ""))
                                                {
                                                    blnFlag = false;
                                                }
                                                else
                                                {
                                                    if (oFieldDetails[iCol].DataType != "TEXTAREA")
                                                        LogFunction.infoMessage("Transitivity set for target field: " + sTargetField + ".");
                                                    oFieldDetails[iCol].CurrentValue = sResult;
                                                    blnFlag = true;
                                                }
                                            }
                                            else if (oFieldDetails[iCol].DataType.ToUpper() == "DATE")
                                            {
                                                // Dates are compared after both are normalised by
                                                // PelroRioDate. A changed empty result sets the
                                                // field to today's date rather than clearing it.
                                                if (PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(sResult) == PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(oFieldDetails[iCol].CurrentValue.ToString()))
                                                {
                                                    blnFlag = false;
                                                }
                                                else
                                                {
                                                    LogFunction.infoMessage("Transitivity set for target field: " + sTargetField + ".");
                                                    if (sResult == "")
                                                    {
                                                        oFieldDetails[iCol].CurrentValue = PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(Convert.ToDateTime(System.DateTime.Now));
                                                    }
                                                    else
                                                    {
                                                        oFieldDetails[iCol].CurrentValue = PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(sResult);
                                                    }
                                                    blnFlag = true;
                                                }
                                            }
                                            else if (oFieldDetails[iCol].DataType.ToUpper() == "DATETIME")
                                            {
                                                if (PelroRio.NDLib.Core.Com.Core_Date.PelroRioDateTime(sResult) == PelroRio.NDLib.Core.Com.Core_Date.PelroRioDateTime(oFieldDetails[iCol].CurrentValue.ToString()))
                                                {
                                                    blnFlag = false;
                                                }
                                                else
                                                {
                                                    LogFunction.infoMessage("Transitivity set for target field: " + sTargetField + ".");
                                                    if (sResult == "")
                                                    {
                                                        oFieldDetails[iCol].CurrentValue = PelroRio.NDLib.Core.Com.Core_Date.PelroRioDateTime(Convert.ToDateTime(System.DateTime.Now));
                                                    }
                                                    else
                                                    {
                                                        oFieldDetails[iCol].CurrentValue = PelroRio.NDLib.Core.Com.Core_Date.PelroRioDateTime(sResult);
                                                    }
                                                    blnFlag = true;
                                                }
                                            }
                                            else if (sResult == oFieldDetails[iCol].CurrentValue.ToString().Replace(",", ""))
                                            {
                                                blnFlag = false;
                                            }
                                            else
                                            {
                                                oFieldDetails[iCol].CurrentValue = sResult;
                                                blnFlag = true;
                                                if (oFieldDetails[iCol].DataType != "TEXTAREA")
                                                {
                                                    LogFunction.infoMessage("Transitivity set for target field: " + sTargetField + ".");
                                                }
                                            }
                                        }

                                        // A change propagates by target kind: custom-tab row
                                        // targets run their tab functions unless sBasketSize is
                                        // "7", grid targets run GRID mappings, and layout targets
                                        // run UDF mappings.
                                        if (blnFlag)
                                        {
                                            if (sFunctionMode == "CUSTOM" & dr[j]["Event"].ToString().ToUpper() == "ROW")
                                            {
                                                if (sBasketSize != "7")
                                                {
                                                    InvokeCustomTabFunctions(sTargetField, iCallingRowIndex, logObj, isAmendMode, true);
                                                }
                                            }
                                            else if (sFunctionMode == "DEAL" || sFunctionMode == "CLIENT" || sFunctionMode == "MARKET")
                                            {
                                                InvokeIntersectionFieldMapping("GRID", sTargetField, iCallingRowIndex, logObj, isAmendMode, true);
                                            }
                                            else
                                            {
                                                InvokeIntersectionFieldMapping("UDF", sTargetField, iCallingRowIndex, logObj, isAmendMode, true);
                                            }
                                        }

                                        // Cascading runs unless UFD_Cascade_YN is "N", and only
                                        // for changed layout targets and for custom targets
                                        // outside row events; & binds tighter than ||, so the
                                        // CUSTOM test applies only together with the ROW event.
                                        if (!(dr[j]["UFD_Cascade_YN"].ToString().ToUpper() == "N"))
                                        {
                                            if (blnFlag && !(sFunctionMode == "DEAL" || sFunctionMode == "CLIENT" || sFunctionMode == "MARKET" || sFunctionMode == "CUSTOM" & dr[j]["Event"].ToString().ToUpper() == "ROW"))
                                            {
                                                //'Calling the funtion that have been mapped to the target
                                                InvokeFunction("UDF", sTargetField, iCallingRowIndex, logObj, isAmendMode, true);
                                                InvokeCustomTabMapping(iCol);
                                            }
                                        }
                                    }

                                }
                            }
                            // REST JSON always ends here, so the common single-target write-back
                            // below never runs for it.
                            continue;
                        }

                        // Empty or missing results stop here: EXE, DATASET for non-function types,
                        // and unknown output forms all end at this check.
                        if (dtResult == null || dtResult.Rows.Count <= 0)
                            continue;
                        // Recomputed because the parameter-building branches reused iCol for their
                        // input lookups.
                        iCol = Array.FindIndex(oFieldDetails, x => x.FieldName != null && x.FieldName.ToString().ToUpper().Trim() == sTargetField.ToUpper());
                        switch (sOuputForm)
                        {
                            // Writes the single result to the target, using the same three target
                            // kinds and change tests as the REST path, except as noted for grid
                            // and numeric values.
                            case "SINGLE VALUE":
                            case "BUTTON":
                                if (sFunctionMode == "CUSTOM" & dr[j]["Event"].ToString().ToUpper() == "ROW")
                                {
                                    if (dtcustom.Columns.Contains(sTargetField.Trim()))
                                    {
                                        if (dtcustom.Rows[iCallingRowIndex][sTargetField.Trim()].ToString().Trim() != sResult)
                                        {
                                            blnFlag = true;
                                            LogFunction.infoMessage("Transitivity set for target field: " + sTargetField + ".");
                                        }
                                        else
                                        {
                                            blnFlag = false;
                                        }
                                        dtcustom.Rows[iCallingRowIndex][sTargetField.Trim()] = getFormattedValueCustomTab(sTargetField, sResult);
                                    }
                                }
                                else if (sFunctionMode == "DEAL" || sFunctionMode == "CLIENT" || sFunctionMode == "MARKET")
                                {
                                    if (this.dtCustCpty.Columns.Contains(sTargetField.Trim()))
                                    {
                                        // Unlike the REST path, the grid value is compared and
                                        // stored unformatted.
                                        if (dtCustCpty.Rows[iCallingRowIndex][sTargetField.Trim()].ToString() != sResult)
                                        {
                                            LogFunction.infoMessage("Transitivity set for target field: " + sTargetField + ".");
                                            blnFlag = true;
                                        }
                                        else
                                        {
                                            blnFlag = false;
                                        }
                                        dtCustCpty.Rows[iCallingRowIndex][sTargetField.Trim()] = sResult;
                                    }
                                }
                                else
                                {
                                    if (iCol == -1)
                                    {
                                        continue;
                                    }

                                    // Numbers are compared as doubles, so a current "1,000.00" and
                                    // a result "1000" count as equal, and the field keeps its
                                    // current text.
                                    if (IsNumeric(sResult) && IsNumeric(oFieldDetails[iCol].CurrentValue.ToString().Replace(",", "")))
                                    {
                                        if (System.Convert.ToDouble(sResult) == System.Convert.ToDouble(oFieldDetails[iCol].CurrentValue.ToString().Replace(",", "")))
                                        {
                                            blnFlag = false;
                                        }
                                        else
                                        {
                                            if (oFieldDetails[iCol].DataType != "TEXTAREA")
                                                LogFunction.infoMessage("Transitivity set for target field: " + sTargetField + ".");
                                            oFieldDetails[iCol].CurrentValue = sResult;
                                            blnFlag = true;
                                        }
                                    }
                                    else if (oFieldDetails[iCol].DataType.ToUpper() == "DATE")
                                    {
                                        if (PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(sResult) == PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(oFieldDetails[iCol].CurrentValue.ToString()))
                                        {
                                            blnFlag = false;
                                        }
                                        else
                                        {
                                            LogFunction.infoMessage("Transitivity set for target field: " + sTargetField + ".");

                                            if (sResult == "")
                                            {
                                                oFieldDetails[iCol].CurrentValue = PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(Convert.ToDateTime(System.DateTime.Now));
                                            }
                                            else
                                            {
                                                oFieldDetails[iCol].CurrentValue = PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(sResult);
                                            }
                                            blnFlag = true;
                                        }
                                    }
                                    else if (oFieldDetails[iCol].DataType.ToUpper() == "DATETIME")
                                    {
                                        if (PelroRio.NDLib.Core.Com.Core_Date.PelroRioDateTime(sResult) == PelroRio.NDLib.Core.Com.Core_Date.PelroRioDateTime(oFieldDetails[iCol].CurrentValue.ToString()))
                                        {
                                            blnFlag = false;
                                        }
                                        else
                                        {
                                            LogFunction.infoMessage("Transitivity set for target field: " + sTargetField + ".");

                                            if (sResult == "")
                                            {
                                                oFieldDetails[iCol].CurrentValue = PelroRio.NDLib.Core.Com.Core_Date.PelroRioDateTime(Convert.ToDateTime(System.DateTime.Now));
                                            }
                                            else
                                            {
                                                oFieldDetails[iCol].CurrentValue = PelroRio.NDLib.Core.Com.Core_Date.PelroRioDateTime(sResult);
                                            }
                                            blnFlag = true;
                                        }
                                    }
                                    else
                                    {
                                        if (sResult == oFieldDetails[iCol].CurrentValue.ToString().Replace(",", ""))
                                        {
                                            blnFlag = false;
                                        }
                                        else
                                        {
                                            if (oFieldDetails[iCol].DataType != "TEXTAREA")
                                                LogFunction.infoMessage("Transitivity set for target field: " + sTargetField + ".");

                                            oFieldDetails[iCol].CurrentValue = sResult;
                                            blnFlag = true;
                                        }
                                    }
                                }

                                if (blnFlag)
                                {
                                    if (sFunctionMode == "CUSTOM" & dr[j]["Event"].ToString().ToUpper() == "ROW")
                                    {
                                        if (sBasketSize != "7")
                                        {
                                            InvokeCustomTabFunctions(sTargetField, iCallingRowIndex, logObj, isAmendMode, true);
                                        }
                                    }
                                    else if (sFunctionMode == "DEAL" || sFunctionMode == "CLIENT" || sFunctionMode == "MARKET")
                                    {
                                        InvokeIntersectionFieldMapping("GRID", sTargetField, iCallingRowIndex, logObj, isAmendMode, true);
                                    }
                                    else
                                    {
                                        InvokeIntersectionFieldMapping("UDF", sTargetField, iCallingRowIndex, logObj, isAmendMode, true);
                                    }
                                }

                                if (!(dr[j]["UFD_Cascade_YN"].ToString().ToUpper() == "N"))
                                {
                                    if (blnFlag && !(sFunctionMode == "DEAL" || sFunctionMode == "CLIENT" || sFunctionMode == "MARKET" || sFunctionMode == "CUSTOM" & dr[j]["Event"].ToString().ToUpper() == "ROW"))
                                    {
                                        // //'Calling the funtion that have been mapped to the target
                                        InvokeFunction("UDF", sTargetField, iCallingRowIndex, logObj, isAmendMode, true);
                                        InvokeCustomTabMapping(iCol);
                                    }
                                }

                                break;
                            // A warning with a non-empty result changes no state here; an empty
                            // result simply ends the definition.
                            case "WARNING":
                                if (string.IsNullOrEmpty(sResult))
                                {
                                    continue;
                                }
                                break;
                            // A non-empty result is appended to the shared warning text with a
                            // leading space and raises the hard-block flag, so two messages "A"
                            // and "B" accumulate as " A B".
                            case "PROMPT":
                            case "HARD BLOCK":
                                if (string.IsNullOrEmpty(sResult))
                                    continue;
                                sWarningText = sWarningText + (" " + sResult);
                                blnHardBlockError = true;
                                break;
                            // Mandatory results apply only to layout targets with a non-empty
                            // result. Convert.ToBoolean turns "True" into Mandatory "Y" and
                            // "False" into "N", and text that is not a boolean throws to the outer
                            // catch.
                            case "MANDATORY":
                                if (sFunctionMode == "CUSTOM" & dr[j]["Event"].ToString().ToUpper() == "ROW" || sFunctionMode == "DEAL" || sFunctionMode == "CLIENT" || sFunctionMode == "MARKET" || iCol == -1 || string.IsNullOrEmpty(sResult))
                                    continue;
                                if (Convert.ToBoolean(sResult))
                                {
                                    oFieldDetails[iCol].Mandatory = "Y";
                                }
                                else
                                {
                                    if (Convert.ToBoolean(sResult))
                                        continue;
                                    else
                                        oFieldDetails[iCol].Mandatory = "N";
                                }
                                break;
                            // READONLY, VISIBLE, INVISIBLE, DATASET and other forms were executed
                            // and cached, but nothing is written for them here.
                            default:
                                continue;
                        }
                    }
                }
                // Reached after every definition was processed or skipped; skipped and failed
                // executions inside the loop still give true.
                return true;
            }

            catch (Exception ex5) // 'Adding try catch block for function execution
            {
                // The log names the function that was being processed when the exception escaped.
                // The remaining definitions are not run, and the execution log receives the
                // message only when it exists.
                LogFunction.infoMessage("Error while executing function " + sExecuteFunctionName + "." + Environment.NewLine);
                if (LogExecution != null)
                {
                    LogExecution.errorMessage("Error while executing function " + sExecuteFunctionName + "." + Environment.NewLine + ex5.Message.ToString());
                }
            }
            // Only the catch path reaches here, so the method returns false.
            return functionStatus;
        }
        #endregion FunctionExecution
    }
} // End of the namespace
