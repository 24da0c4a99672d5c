//Namespaces
using PelroRio.DataContracts.Common;
using PelroRio.DataContracts.UCPCTL;
using PelroRio.DataContract.ScheduleGeneration;
using PelroRio.Services.UCPCTL.Common;
using PelroRio.Services.UCPCTL.DB_Provider;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.Timezone;
using PelroRio.SVCLib.Core.Util;
using System;
using System.Data;
using PelroRio.NDLib.Core.ExtendedMethods;
using System.Linq;
using Newtonsoft.Json;
namespace PelroRio.Services.UCPCTL
{
    public partial class UCP_UCPCTL : IUCP_UCPCTL
    {
        /// <summary>
        /// Get Product Schedule
        /// </summary>
        public ProductScheduleDetails[] GetProductSchedule(long iTemplateId, string sActionType, DataTable dtAppTableData, bool IsUserFacing, ProductScheduleDetails[] oEditedSchedule, bool IsPackagedSchedule, string sSchedulePackagedCSV, long iEntityId, string sUCPMode, long iNoteMasterId, string sUserID, DataTable dtScheduleExcel)
        {
            // Result table: it starts empty, or it holds the caller's edited schedule rows when
            // oEditedSchedule is given. Every rule below appends rows to it, and its contents
            // become the returned array.
            DataTable dtSchedules = new DataTable();
            DataTable dtTemplateScheduleMaster = new DataTable();
            string sScheduleCSV = string.Empty;
            string sFixingDate = string.Empty;
            string sSettlementDate = string.Empty;
            string sFrequency = string.Empty;
            string sIntermediateCurrency = string.Empty;
            string sSettlementCurrency = string.Empty;
            string sFixingCurrency = string.Empty;
            string sBankBaseCurrency = string.Empty;
            // Filled only from the UCPSettlementOffsetDays entity setting, split on commas:
            // element 0 feeds the reset lag and element 1 the payment lag.
            string[] sResetLagValues = null;
            string[] sPayLagValues = null;
            string sScheduleConfig = string.Empty;
            string sDayBasis = string.Empty;
            string sResetLag = string.Empty;
            string sPayLag = string.Empty;
            string sSettlementOffsetDays = string.Empty;
         
            MyLog oLog = new MyLog(sUserID);

            int i;
            DataRow[] dr;
            string sExceptionErrorGeneric = "";

            try
            {
                // globalUserId is a field shared across this partial class. It takes the caller's
                // ID only while it is still empty, so the first non-empty ID on this instance is
                // kept for later calls and for the schedule log created below.
                if (string.IsNullOrEmpty(globalUserId))
                {
                    globalUserId = sUserID;
                }

                // The schedule log is a shared field that is built once per instance, on first
                // use. The finally block closes its buffer file on each call but never sets the
                // field back to null, so later calls reuse the same logger.
                if (LogSchedule == null)
                {
                    // sExceptionErrorGeneric only carries the UCPMGRAllowScheduleLog entity
                    // setting here. The value is passed through ValidateConfig and upper-cased
                    // before it reaches the logger, together with the entity ID narrowed to int.
                    sExceptionErrorGeneric = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UCPMGRAllowScheduleLog", iEntityId, "");
                    sExceptionErrorGeneric = ValidateConfig("UCPMGRAllowScheduleLog", sExceptionErrorGeneric);
                    LogSchedule = new New_Log("ProductSchedule", globalUserId, sExceptionErrorGeneric.ToUpper(), Convert.ToInt32(iEntityId));
                }


                LogSchedule.debugMessage("Template Name:- " + sTemplateName + "  Date:-" + DateTime.Now.ToString("dd-MMM-yyyy HH:mm:ss:ffffff") + Environment.NewLine);

                // Each returned row is one schedule rule of the template. The loop reads its TSM_
                // columns: code, id, frequency, the names of the override date fields, currencies,
                // lags, schedule config and day basis.
                dtTemplateScheduleMaster = oDB.DB_GetTemplateScheduleMasterDetails(iTemplateId);

                LogSchedule.debugMessage("Product Schedule Parameters:" + Environment.NewLine + "Template Id: " + iTemplateId.ToString() + Environment.NewLine + "IsUserFacing:" + IsUserFacing.ToString() + Environment.NewLine + "Note Master Id: " + iNoteMasterId.ToString() + Environment.NewLine + "Entity Id: " + iEntityId.ToString() + Environment.NewLine + "App table Rows Count: " + dtAppTableData.Rows.Count.ToString() + Environment.NewLine + "Template Schedule Rows Count: " + dtTemplateScheduleMaster.Rows.Count.ToString() + Environment.NewLine);
                // With no rules the method returns null rather than an empty array, and the edited
                // schedule is not returned either. The finally block still closes the log.
                if (dtTemplateScheduleMaster.Rows.Count == 0)
                {
                    LogSchedule.debugMessage("No Data Found for Template Schedule Master");
                    LogSchedule.debugMessage("************ GetProductSchedule ended.****************");
                    return null;
                }

                // Edited rows are kept and generated rows are appended after them. A caller
                // passing an edited schedule therefore gets it back, followed by freshly built
                // rows for every rule.
                if (oEditedSchedule != null)
                {
                    dtSchedules = oEditedSchedule.ToDataTable<ProductScheduleDetails>();
                }
                // The column set is built only when the table has no columns, which is the case
                // when no edited schedule was passed. These date columns are typed DateTime, so
                // the dd-MMM-yyyy strings assigned below are converted to DateTime by the
                // DataTable on assignment.
                if (dtSchedules.Columns.Count <= 0)
                {
                    dtSchedules.Columns.Add("PS_Fixing_Date",typeof(DateTime));
                    dtSchedules.Columns.Add("PS_Settlement_Date", typeof(DateTime));
                    dtSchedules.Columns.Add("PS_Active_YN", typeof(string));
                    dtSchedules.Columns.Add("PS_Accrual_StartDate", typeof(DateTime));
                    dtSchedules.Columns.Add("PS_Accrual_EndDate", typeof(DateTime));
                    dtSchedules.Columns.Add("PS_Message_Format", typeof(string));
                    dtSchedules.Columns.Add("PS_TSM_Code", typeof(string));
                    dtSchedules.Columns.Add("PS_TSM_Id", typeof(string));
                    dtSchedules.Columns.Add("PS_NM_Id",typeof(string));
                    dtSchedules.Columns.Add("PS_Status", typeof(string));
                    dtSchedules.Columns.Add("PS_Created_AT", typeof(DateTime));         
                    dtSchedules.Columns.Add("PS_Created_By", typeof(string));
                    dtSchedules.Columns.Add("PS_Updated_AT",typeof(DateTime));
                    dtSchedules.Columns.Add("PS_Updated_By", typeof(string));
                    dtSchedules.Columns.Add("PS_Misc1", typeof(string));
                    dtSchedules.Columns.Add("PS_Misc2", typeof(string));
                    dtSchedules.Columns.Add("PS_Misc3", typeof(string));
                    dtSchedules.Columns.Add("PS_Remark", typeof(string));
                    
                    
                }
                // Rules are handled one at a time, in table order. Each rule gets its rows from
                // exactly one source: the uploaded sheet when it has rows for the rule's code.
                // Otherwise the source depends on the frequency: one row for TRADE or ATMATURITY,
                // a stored CSV for SCHEDULE, and a composed CSV for any other frequency.
                for (int j = 0; j <= dtTemplateScheduleMaster.Rows.Count - 1; j++)
                {
                    bool bScheduleDataFoundInPackagingTab = false;
                     // Upper-cased only for the branch tests below. The last branch reloads the
                     // value with its stored casing before putting it into the generator CSV.
                     sFrequency = dtTemplateScheduleMaster.Rows[j]["TSM_Frequency"].ToString().ToUpper();
                   
                    // A null or empty schedule sheet sends every rule to generation; only a sheet
                    // with rows is checked for the current rule's code.
                    if (dtScheduleExcel != null && dtScheduleExcel.Rows.Count>0)
                    {
                        // Sheet rows belong to the rule when PS_TSM_Code exactly equals the rule's
                        // TSM_ScheduleCode. The code is placed between single quotes inside the
                        // filter expression.
                        DataRow[] rows = dtScheduleExcel.Select("PS_TSM_Code ='"+ dtTemplateScheduleMaster.Rows[j]["TSM_ScheduleCode"].ToString() + "'");
                        if (rows.Length > 0)
                        {

                      
                           
                            // Every matching sheet row becomes one schedule row, with its dates
                            // parsed and rewritten as dd-MMM-yyyy. Finding at least one row marks
                            // the rule as supplied, so nothing is generated for it.
                            foreach (DataRow r in rows)
                            {
                                bScheduleDataFoundInPackagingTab = true;
                                // Rows.Add() with no arguments appends an empty row. Each
                                // following assignment targets Rows.Count - 1, which is that new
                                // row.
                                dtSchedules.Rows.Add();
                                dtSchedules.Rows[dtSchedules.Rows.Count - 1]["PS_Fixing_Date"] = (Convert.ToDateTime(r["PS_Fixing_Date"])).ToString("dd-MMM-yyyy");
                                dtSchedules.Rows[dtSchedules.Rows.Count - 1]["PS_Settlement_Date"] = (Convert.ToDateTime(r["PS_Settlement_Date"])).ToString("dd-MMM-yyyy");
                                // Accrual columns are optional in the sheet. When a column is
                                // absent, accrual start copies the row's fixing date and accrual
                                // end copies its settlement date.
                                if (dtScheduleExcel.Columns.Contains("PS_Accrual_StartDate"))
                                {
                                    dtSchedules.Rows[dtSchedules.Rows.Count - 1]["PS_Accrual_StartDate"] = (Convert.ToDateTime(r["PS_Accrual_StartDate"])).ToString("dd-MMM-yyyy");
                                }
                                else
                                {
                                    dtSchedules.Rows[dtSchedules.Rows.Count - 1]["PS_Accrual_StartDate"] = (Convert.ToDateTime(r["PS_Fixing_Date"])).ToString("dd-MMM-yyyy");
                                }
                               
                                if (dtScheduleExcel.Columns.Contains("PS_Accrual_EndDate"))
                                {
                                    dtSchedules.Rows[dtSchedules.Rows.Count - 1]["PS_Accrual_EndDate"] = (Convert.ToDateTime(r["PS_Accrual_EndDate"])).ToString("dd-MMM-yyyy");
                                }
                                else
                                {
                                    dtSchedules.Rows[dtSchedules.Rows.Count - 1]["PS_Accrual_EndDate"] = (Convert.ToDateTime(r["PS_Settlement_Date"])).ToString("dd-MMM-yyyy");
                                }                               
                                // Rows built here are always active and tagged with the rule's
                                // code, the rule's id and the note master id. Every branch below
                                // writes the same tags.
                                dtSchedules.Rows[dtSchedules.Rows.Count - 1]["PS_Active_YN"] = "Y";
                                dtSchedules.Rows[dtSchedules.Rows.Count - 1]["PS_TSM_Code"] = dtTemplateScheduleMaster.Rows[j]["TSM_ScheduleCode"].ToString();
                                dtSchedules.Rows[dtSchedules.Rows.Count - 1]["PS_TSM_Id"] = dtTemplateScheduleMaster.Rows[j]["TSM_Id"].ToString();
                                dtSchedules.Rows[dtSchedules.Rows.Count - 1]["PS_NM_Id"] = iNoteMasterId.ToString();
                            
                            }

                        }
                        
                        
                    }
                    if (!bScheduleDataFoundInPackagingTab)
                    {

                        // TRADE and ATMATURITY rules skip the generator and yield exactly one row.
                        // Fixing date and accrual start share the start date; settlement date and
                        // accrual end share the end date.
                        if (sFrequency == "TRADE" || sFrequency == "ATMATURITY")
                        {
                            // Only changes the wording of this branch's error messages.
                            string sRuleLabel = sFrequency == "TRADE" ? "rule no. " : "rule ";
                            dr = null;
                            // dt and dt2 time this branch for the debug log only.
                            DateTime dt = DateTime.Now;
                            // TSM_Override_StartDate holds the name of an application field, not a
                            // date. That field's value is looked up in dtAppTableData by
                            // Field_Name, and a missing field aborts the whole call.
                            dr = dtAppTableData.Select("Field_Name='" + dtTemplateScheduleMaster.Rows[j]["TSM_Override_StartDate"].ToString() + "'");
                            if (dr.Length == 0)
                            {
                                throw new Exception("Override Start Date column mapping missing for " + sRuleLabel + dtTemplateScheduleMaster.Rows[j]["TSM_ScheduleCode"].ToString() + ".");
                            }

                            // A blank value, or the NULLVALUE marker, falls back to the entity's
                            // business date from PelroRioBusinessDate; otherwise the field value
                            // is parsed. Either way the date is normalised to dd-MMM-yyyy, and an
                            // unparsable value throws from Convert.ToDateTime.
                            if (dr[0]["Field_Value"].ToString() == "" || dr[0]["Field_Value"].ToString() == "NULLVALUE")
                            {
                                PelroRioBusinessDate.GetBusinessDate(iEntityId, ref sFixingDate);
                                sFixingDate = Convert.ToDateTime(sFixingDate).ToString("dd-MMM-yyyy");
                            }
                            else
                            {
                                sFixingDate = Convert.ToDateTime(dr[0]["Field_Value"].ToString()).ToString("dd-MMM-yyyy");
                            }


                            dr = null;
                            // The end date follows the same rules through TSM_Override_EndDate.
                            // When both fields are blank, the single row starts and ends on the
                            // business date.
                            dr = dtAppTableData.Select("Field_Name='" + dtTemplateScheduleMaster.Rows[j]["TSM_Override_EndDate"].ToString() + "'");
                            if (dr.Length == 0)
                            {
                                throw new Exception("Override End Date column mapping missing for " + sRuleLabel + dtTemplateScheduleMaster.Rows[j]["TSM_ScheduleCode"].ToString() + ".");
                            }
                            if (dr[0]["Field_Value"].ToString() == "" || dr[0]["Field_Value"].ToString() == "NULLVALUE")
                            {
                                sSettlementDate = "";
                                PelroRioBusinessDate.GetBusinessDate(iEntityId, ref sSettlementDate);
                                sSettlementDate = Convert.ToDateTime(sSettlementDate).ToString("dd-MMM-yyyy");
                            }
                            else
                            {
                                sSettlementDate = Convert.ToDateTime(dr[0]["Field_Value"].ToString()).ToString("dd-MMM-yyyy");
                            }
                            dtSchedules.Rows.Add();

                            dtSchedules.Rows[dtSchedules.Rows.Count - 1]["PS_Fixing_Date"] = sFixingDate;
                            dtSchedules.Rows[dtSchedules.Rows.Count - 1]["PS_Settlement_Date"] = sSettlementDate;
                            dtSchedules.Rows[dtSchedules.Rows.Count - 1]["PS_Accrual_EndDate"] = sSettlementDate;
                            dtSchedules.Rows[dtSchedules.Rows.Count - 1]["PS_Accrual_StartDate"] = sFixingDate;
                            dtSchedules.Rows[dtSchedules.Rows.Count - 1]["PS_Active_YN"] = "Y";
                            dtSchedules.Rows[dtSchedules.Rows.Count - 1]["PS_TSM_Code"] = dtTemplateScheduleMaster.Rows[j]["TSM_ScheduleCode"].ToString();
                            dtSchedules.Rows[dtSchedules.Rows.Count - 1]["PS_TSM_Id"] = dtTemplateScheduleMaster.Rows[j]["TSM_Id"].ToString();
                            dtSchedules.Rows[dtSchedules.Rows.Count - 1]["PS_NM_Id"] = iNoteMasterId.ToString();
                            DateTime dt2 = DateTime.Now;
                            var s2 = dt2.Subtract(dt);
                            double ms1 = s2.TotalMilliseconds;
                            LogSchedule.debugMessage("Schedule Generated for Rule:" + Environment.NewLine + "Schedule Code: " + dtTemplateScheduleMaster.Rows[j]["TSM_ScheduleCode"].ToString() + Environment.NewLine + "Frequency:" + dtTemplateScheduleMaster.Rows[j]["TSM_Frequency"].ToString() + Environment.NewLine + "Start Date: " + dtTemplateScheduleMaster.Rows[j]["TSM_Override_StartDate"].ToString() + " - " + sFixingDate + Environment.NewLine + "End Date: " + dtTemplateScheduleMaster.Rows[j]["TSM_Override_EndDate"].ToString() + " - " + sSettlementDate + Environment.NewLine + "Schedule Execution Time: " + ms1.ToString() + " ms" + Environment.NewLine + "");
                        }
                        else if (sFrequency == "SCHEDULE")
                        {
                            dr = null;
                            // For SCHEDULE rules, TSM_Frequency_Source names an application field
                            // whose value is itself a complete schedule CSV. That value is handed
                            // to the generator unchanged.
                            dr = dtAppTableData.Select("Field_Name='" + dtTemplateScheduleMaster.Rows[j]["TSM_Frequency_Source"].ToString() + "'");
                            if (dr.Length == 0)
                            {
                                throw new Exception("TSM Frequency Source column mapping missing for rule " + dtTemplateScheduleMaster.Rows[j]["TSM_ScheduleCode"].ToString() + ".");
                            }

                            sScheduleCSV = dr[0]["Field_Value"].ToString();
                            // An empty CSV value adds no rows for this rule and raises no error,
                            // unlike a missing field mapping, which throws above.
                            if (!string.IsNullOrEmpty(sScheduleCSV))
                            {
                                DataTable dtScheduleCSV = null;
                                ScheduleText[] ScheduleCSV;
                                // A generator failure is logged with the offending CSV and
                                // rethrown wrapped in PelroRioServiceException. The outer catch
                                // then logs it again and wraps it once more.
                                try
                                {
                                    DateTime dt = DateTime.Now;
                                    LogSchedule.debugMessage("Schedule CSV:" + sScheduleCSV);
                                    ScheduleCSV = oSchedule.GenerateScheduleFromCSV(sScheduleCSV);
                                    DateTime dt1 = DateTime.Now;
                                    var ss = dt1.Subtract(dt);
                                    double ms = ss.TotalMilliseconds;
                                    // This branch never assigns sFixingDate or sSettlementDate, so
                                    // the dates in this log line are whatever an earlier rule left
                                    // in them, or empty.
                                    LogSchedule.debugMessage("Schedule Generated for Rule:" + Environment.NewLine + "Schedule Code: " + dtTemplateScheduleMaster.Rows[j]["TSM_ScheduleCode"].ToString() + Environment.NewLine + "Frequency:" + dtTemplateScheduleMaster.Rows[j]["TSM_Frequency"].ToString() + Environment.NewLine + "Start Date: " + dtTemplateScheduleMaster.Rows[j]["TSM_Override_StartDate"].ToString() + " - " + sFixingDate + Environment.NewLine + "End Date: " + dtTemplateScheduleMaster.Rows[j]["TSM_Override_EndDate"].ToString() + " - " + sSettlementDate + Environment.NewLine + "Schedule Execution Time: " + ms.ToString() + " ms");
                                }
                                catch (Exception exp)
                                {
                                    LogSchedule.debugMessage("Error occurred in GetProductSchedule: Please refer schedule CSV - " + sScheduleCSV + exp.ToString());

                                    throw new PelroRioServiceException(exp);
                                }
                                // A null result from the generator leaves dtScheduleCSV null. The
                                // rule then adds no rows, but processing continues with the next
                                // rule.
                                if (ScheduleCSV != null)
                                {
                                    dtScheduleCSV = ScheduleCSV.ToDataTable<ScheduleText>();
                                    LogSchedule.debugMessage("Number of rows generated:- " + dtScheduleCSV.Rows.Count.ToString() + Environment.NewLine + " ScheduleCSV value: " + sScheduleCSV + Environment.NewLine + "");
                                }
                                else
                                {
                                    LogSchedule.debugMessage("No rows generated for given ScheduleCSV: " + dr[0]["Field_Name"].ToString() + Environment.NewLine + " ScheduleCSV value: " + sScheduleCSV + Environment.NewLine + "");
                                }
                                if (dtScheduleCSV != null)
                                {
                                    for (i = 0; i <= dtScheduleCSV.Rows.Count - 1; i++)
                                    {
                                        dtSchedules.Rows.Add();
                                        // Fixing and settlement dates are reparsed and formatted
                                        // as dd-MMM-yyyy. Accrual start and end are copied as the
                                        // generator's own strings, without reformatting.
                                        dtSchedules.Rows[dtSchedules.Rows.Count - 1]["PS_Fixing_Date"] = (Convert.ToDateTime(dtScheduleCSV.Rows[i]["FixingDate"])).ToString("dd-MMM-yyyy");
                                        dtSchedules.Rows[dtSchedules.Rows.Count - 1]["PS_Settlement_Date"] = (Convert.ToDateTime(dtScheduleCSV.Rows[i]["SettlementDate"])).ToString("dd-MMM-yyyy");
                                        dtSchedules.Rows[dtSchedules.Rows.Count - 1]["PS_Accrual_EndDate"] = dtScheduleCSV.Rows[i]["EndDate"].ToString();
                                        dtSchedules.Rows[dtSchedules.Rows.Count - 1]["PS_Accrual_StartDate"] = dtScheduleCSV.Rows[i]["StartDate"].ToString();
                                        dtSchedules.Rows[dtSchedules.Rows.Count - 1]["PS_Active_YN"] = "Y";
                                        dtSchedules.Rows[dtSchedules.Rows.Count - 1]["PS_TSM_Code"] = dtTemplateScheduleMaster.Rows[j]["TSM_ScheduleCode"].ToString();
                                        dtSchedules.Rows[dtSchedules.Rows.Count - 1]["PS_TSM_Id"] = dtTemplateScheduleMaster.Rows[j]["TSM_Id"].ToString();
                                        dtSchedules.Rows[dtSchedules.Rows.Count - 1]["PS_NM_Id"] = iNoteMasterId.ToString();
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Every other frequency resolves its start and end dates exactly as
                            // the TRADE branch does. It then composes a generator CSV from those
                            // dates plus the rule's frequency, currencies, lags, schedule config
                            // and day basis.
                            dr = null;
                            dr = dtAppTableData.Select("Field_Name='" + dtTemplateScheduleMaster.Rows[j]["TSM_Override_StartDate"].ToString() + "'");
                            if (dr.Length == 0)
                            {
                                throw new Exception("Override Start Date column mapping missing for rule " + dtTemplateScheduleMaster.Rows[j]["TSM_ScheduleCode"].ToString() + ".");
                            }

                            // The same blank or NULLVALUE fallback to the entity business date
                            // applies here, as it does for the end date below.
                            if (dr[0]["Field_Value"].ToString() == "" || dr[0]["Field_Value"].ToString() == "NULLVALUE")
                            {
                                sFixingDate = "";
                                PelroRioBusinessDate.GetBusinessDate(iEntityId, ref sFixingDate);
                                sFixingDate = Convert.ToDateTime(sFixingDate).ToString("dd-MMM-yyyy");
                            }
                            else
                            {
                                sFixingDate = Convert.ToDateTime(dr[0]["Field_Value"].ToString()).ToString("dd-MMM-yyyy");
                            }


                            dr = null;
                            dr = dtAppTableData.Select("Field_Name='" + dtTemplateScheduleMaster.Rows[j]["TSM_Override_EndDate"].ToString() + "'");
                            if (dr.Length == 0)
                            {
                                throw new Exception("Override End Date column mapping missing for rule " + dtTemplateScheduleMaster.Rows[j]["TSM_ScheduleCode"].ToString() + ".");
                            }
                            if (dr[0]["Field_Value"].ToString() == "" || dr[0]["Field_Value"].ToString() == "NULLVALUE")
                            {
                                sSettlementDate = "";
                                PelroRioBusinessDate.GetBusinessDate(iEntityId, ref sSettlementDate);
                                sSettlementDate = Convert.ToDateTime(sSettlementDate).ToString("dd-MMM-yyyy");
                            }
                            else
                            {
                                sSettlementDate = Convert.ToDateTime(dr[0]["Field_Value"].ToString()).ToString("dd-MMM-yyyy");
                            }

                            // Reloaded with its stored casing, so the CSV receives the template's
                            // frequency text as stored, not the upper-cased copy used for
                            // branching.
                            sFrequency = dtTemplateScheduleMaster.Rows[j]["TSM_Frequency"].ToString();
                            // The literal User Defined Frequency means the actual frequency comes
                            // from the application field named by TSM_Frequency_Source. A missing
                            // field, a blank value or NULLVALUE there throws.
                            if (sFrequency == "User Defined Frequency")
                            {
                                dr = null;
                                dr = dtAppTableData.Select("Field_Name='" + dtTemplateScheduleMaster.Rows[j]["TSM_Frequency_Source"].ToString() + "'");
                                if (dr.Length == 0 || dr[0]["Field_Value"].ToString() == "" || dr[0]["Field_Value"].ToString() == "NULLVALUE")
                                {
                                    throw new Exception("RM Frequency Source column mapping missing for rule " + dtTemplateScheduleMaster.Rows[j]["TSM_ScheduleCode"].ToString() + ".");
                                }
                                sFrequency = dr[0]["Field_Value"].ToString();
                            }

                            dr = null;
                            // A currency setting that starts with UDF is a field reference: the
                            // UDF. prefix is removed and the rest is looked up as a Field_Name, so
                            // UDF.NoteCcy reads field NoteCcy. A missing field gives an empty
                            // currency. Any other setting is used as the literal currency.
                            if (dtTemplateScheduleMaster.Rows[j]["TSM_FixingCurrency"].ToString().StartsWith("UDF"))
                            {
                                dr = dtAppTableData.Select("Field_Name='" + dtTemplateScheduleMaster.Rows[j]["TSM_FixingCurrency"].ToString().Replace("UDF.", "") + "'");
                                if (dr.Length == 0)
                                {
                                    sFixingCurrency = "";
                                }
                                else
                                {
                                    sFixingCurrency = dr[0]["Field_Value"].ToString();
                                }
                            }
                            else
                            {
                                sFixingCurrency = dtTemplateScheduleMaster.Rows[j]["TSM_FixingCurrency"].ToString();
                            }

                            // Settlement currency follows the same UDF lookup rule as the fixing
                            // currency.
                            dr = null;
                            if (dtTemplateScheduleMaster.Rows[j]["TSM_SettlementCurrency"].ToString().StartsWith("UDF"))
                            {
                                dr = dtAppTableData.Select("Field_Name='" + dtTemplateScheduleMaster.Rows[j]["TSM_SettlementCurrency"].ToString().Replace("UDF.", "") + "'");
                                if (dr.Length == 0)
                                {
                                    sSettlementCurrency = "";
                                }
                                else
                                {
                                    sSettlementCurrency = dr[0]["Field_Value"].ToString();
                                }
                            }
                            else
                            {
                                sSettlementCurrency = dtTemplateScheduleMaster.Rows[j]["TSM_SettlementCurrency"].ToString();
                            }

                            // Intermediate currency follows the same UDF lookup rule.
                            dr = null;
                            if (dtTemplateScheduleMaster.Rows[j]["TSM_IntermediateCurrency"].ToString().StartsWith("UDF"))
                            {
                                dr = dtAppTableData.Select("Field_Name='" + dtTemplateScheduleMaster.Rows[j]["TSM_IntermediateCurrency"].ToString().Replace("UDF.", "") + "'");
                                if (dr.Length == 0)
                                {
                                    sIntermediateCurrency = "";
                                }
                                else
                                {
                                    sIntermediateCurrency = dr[0]["Field_Value"].ToString();
                                }
                            }
                            else
                            {
                                sIntermediateCurrency = dtTemplateScheduleMaster.Rows[j]["TSM_IntermediateCurrency"].ToString();
                            }
                            // Rule-level values are used when present; blank ones fall back to
                            // entity settings below.
                            sResetLag = dtTemplateScheduleMaster.Rows[j]["TSM_ResetLag"].ToString();
                            sPayLag = dtTemplateScheduleMaster.Rows[j]["TSM_PaymentLag"].ToString();
                            sScheduleConfig = dtTemplateScheduleMaster.Rows[j]["TSM_ScheduleConfig"].ToString();
                            sDayBasis = dtTemplateScheduleMaster.Rows[j]["TSM_DayBasis"].ToString();
                            sBankBaseCurrency = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("BankBaseCurrency", iEntityId, "");

                            // Each currency left empty, whether unset on the rule or taken from a
                            // missing UDF field, defaults to the entity's BankBaseCurrency
                            // setting, which may itself be empty.
                            if (sIntermediateCurrency == "")
                            {
                                sIntermediateCurrency = sBankBaseCurrency;
                            }
                            if (sSettlementCurrency == "")
                            {
                                sSettlementCurrency = sBankBaseCurrency;
                            }
                            if (sFixingCurrency == "")
                            {
                                sFixingCurrency = sBankBaseCurrency;
                            }
                            // Schedule config and day basis fall back to the UCPScheduleConfig and
                            // UCPScheduleDayBasis entity settings. If both the rule value and the
                            // setting are blank the call fails, so these two always reach the CSV
                            // non-empty.
                            if (sScheduleConfig == "")
                            {
                                sScheduleConfig = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UCPScheduleConfig", iEntityId, "");
                                if (sScheduleConfig == "")
                                {
                                    throw new Exception("Schedule Config column mapping missing for rule " + dtTemplateScheduleMaster.Rows[j]["TSM_ScheduleCode"].ToString() + ".");
                                }
                            }
                            if (sDayBasis == "")
                            {
                                sDayBasis = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UCPScheduleDayBasis", iEntityId, "");
                                if (sDayBasis == "")
                                {
                                    throw new Exception("Schedule DayBasis column mapping missing for rule " + dtTemplateScheduleMaster.Rows[j]["TSM_ScheduleCode"].ToString() + ".");
                                }
                            }
                            // UCPSettlementOffsetDays is a comma-separated pair. The first part
                            // supplies the reset lag and the second the payment lag, each only
                            // when the rule leaves that lag blank; for example, 2,5 gives reset
                            // lag 2 and pay lag 5.
                            sSettlementOffsetDays = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UCPSettlementOffsetDays", iEntityId, "");
                            // With the setting empty, the reset lag stays blank. A setting such as
                            // ,5 has an empty first part and throws the reset lag error.
                            if (sResetLag == "" && sSettlementOffsetDays != "")
                            {
                                sResetLagValues = sSettlementOffsetDays.Split(new char[] { ',' });
                                if (sResetLagValues[0] != null)
                                {
                                    sResetLag = sResetLagValues[0].ToString();
                                    if (sResetLag == "")
                                    {
                                        throw new Exception("Reset Lag column mapping missing for rule " + dtTemplateScheduleMaster.Rows[j]["TSM_ScheduleCode"].ToString() + ".");
                                    }
                                }
                            }
                            // Splitting an empty setting yields one empty element, so the length
                            // check keeps the pay lag blank. A single value such as 2 also leaves
                            // it blank, while 2, with an empty second part throws.
                            if (sPayLag == "")
                            {
                                sPayLagValues = sSettlementOffsetDays.Split(new char[] { ',' });
                                if (sPayLagValues.Length > 1 && sPayLagValues[1] != null)
                                {
                                    sPayLag = sPayLagValues[1].ToString();
                                    if (sPayLag == "")
                                    {
                                        throw new Exception("Payment Lag column mapping missing for rule " + dtTemplateScheduleMaster.Rows[j]["TSM_ScheduleCode"].ToString() + ".");
                                    }
                                }
                            }


                            // Sixteen semicolon-separated fields in fixed order: fixing date;
                            // settlement date twice; two empty fields; frequency; 0; frequency; 0;
                            // settlement, fixing and intermediate currency; reset lag; pay lag;
                            // schedule config; day basis. Blank lags or currencies leave their
                            // slot empty without shifting later fields.
                            sScheduleCSV = sFixingDate + ";" + sSettlementDate + ";" + sSettlementDate + @";;;" + sFrequency + @";0;" + sFrequency + @";0;" + sSettlementCurrency + ";" + sFixingCurrency + ";" + sIntermediateCurrency + ";" + sResetLag + ";" + sPayLag + ";" + sScheduleConfig + ";" + sDayBasis;







                            if (!string.IsNullOrEmpty(sScheduleCSV))
                            {

                                DataTable dtScheduleCSV = null;
                                ScheduleText[] ScheduleCSV;
                                try
                                {
                                    DateTime dt = DateTime.Now;
                                    LogSchedule.debugMessage("Schedule CSV:" + sScheduleCSV);
                                    // Same generator call, timing log and error wrapping as the
                                    // SCHEDULE branch, here applied to the composed CSV.
                                    ScheduleCSV = oSchedule.GenerateScheduleFromCSV(sScheduleCSV);
                                    DateTime dt1 = DateTime.Now;
                                    var ss = dt1.Subtract(dt);
                                    double ms = ss.TotalMilliseconds;
                                    LogSchedule.debugMessage("Schedule Generated for Rule:" + Environment.NewLine + "Schedule Code: " + dtTemplateScheduleMaster.Rows[j]["TSM_ScheduleCode"].ToString() + Environment.NewLine + "Frequency:" + dtTemplateScheduleMaster.Rows[j]["TSM_Frequency"].ToString() + Environment.NewLine + "Start Date: " + dtTemplateScheduleMaster.Rows[j]["TSM_Override_StartDate"].ToString() + " - " + sFixingDate + Environment.NewLine + "End Date: " + dtTemplateScheduleMaster.Rows[j]["TSM_Override_EndDate"].ToString() + " - " + sSettlementDate + Environment.NewLine + "Schedule Execution Time: " + ms.ToString() + " ms");
                                }
                                catch (Exception exp)
                                {
                                    LogSchedule.debugMessage("Error occurred in GetProductSchedule: Please refer schedule CSV - " + sScheduleCSV + exp.ToString());
                                    throw new PelroRioServiceException(exp);
                                }
                                if (ScheduleCSV != null)
                                {
                                    dtScheduleCSV = ScheduleCSV.ToDataTable<ScheduleText>();
                                    LogSchedule.debugMessage("Number of rows generated:- " + dtScheduleCSV.Rows.Count.ToString() + Environment.NewLine);
                                }
                                // Rows from the composed CSV are copied exactly like SCHEDULE
                                // rows: fixing and settlement dates are reformatted, and accrual
                                // dates are copied as strings.
                                if (dtScheduleCSV != null)
                                {
                                    for (i = 0; i <= dtScheduleCSV.Rows.Count - 1; i++)
                                    {

                                        dtSchedules.Rows.Add();
                                        dtSchedules.Rows[dtSchedules.Rows.Count - 1]["PS_Fixing_Date"] = (Convert.ToDateTime(dtScheduleCSV.Rows[i]["FixingDate"])).ToString("dd-MMM-yyyy");
                                        dtSchedules.Rows[dtSchedules.Rows.Count - 1]["PS_Settlement_Date"] = (Convert.ToDateTime(dtScheduleCSV.Rows[i]["SettlementDate"])).ToString("dd-MMM-yyyy");
                                        dtSchedules.Rows[dtSchedules.Rows.Count - 1]["PS_Accrual_EndDate"] = dtScheduleCSV.Rows[i]["EndDate"].ToString();
                                        dtSchedules.Rows[dtSchedules.Rows.Count - 1]["PS_Accrual_StartDate"] = dtScheduleCSV.Rows[i]["StartDate"].ToString();
                                        dtSchedules.Rows[dtSchedules.Rows.Count - 1]["PS_Active_YN"] = "Y";
                                        dtSchedules.Rows[dtSchedules.Rows.Count - 1]["PS_TSM_Code"] = dtTemplateScheduleMaster.Rows[j]["TSM_ScheduleCode"].ToString();
                                        dtSchedules.Rows[dtSchedules.Rows.Count - 1]["PS_TSM_Id"] = dtTemplateScheduleMaster.Rows[j]["TSM_Id"].ToString();
                                        dtSchedules.Rows[dtSchedules.Rows.Count - 1]["PS_NM_Id"] = iNoteMasterId.ToString();
                                    }
                                }
                            }
                        }

                    }

                }

                LogSchedule.debugMessage("***************GetProductSchedule ended.*******************");
                // Converts the accumulated table back into the contract type: edited rows first,
                // then new rows in rule order. The array is empty when no rule produced rows and
                // no edited schedule was passed.
                return dtSchedules.ToList<ProductScheduleDetails>().ToArray();
            }
            

            catch (Exception exp)
            {
                // Every failure leaves as a PelroRioServiceException after being logged, including
                // the mapping errors thrown above.
                LogSchedule.debugMessage("Error occurred in GetProductSchedule" + exp.ToString());

                throw new PelroRioServiceException(exp);
            }
            finally
            {
                // Runs on every exit, including the early null return, to close the buffered log
                // file. The logger object itself stays in the field.
                if(LogSchedule!=null)
                {
                    LogSchedule.CloseBufferLogFile();
                }
            }
        }
    }
}
