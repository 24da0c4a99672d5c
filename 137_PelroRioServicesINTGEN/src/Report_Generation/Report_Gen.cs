/*
 * Turns one fixed-length file load into reconciliation reports. GenerateReports reads the failed
 * count, failed sums, failed rows and exception rows from the body's snapshot table. Then,
 * depending on which report IDs the schema footer sets, it writes control summary rows, per-field
 * breakdown amount rows and failed-record rows through UCP_UCPCTL, and fills an in-memory
 * exception table. Finally it hands everything, with one show flag per report, to the report
 * wrapper that renders the PDFs. The Clear_ methods deactivate earlier rows by template code or
 * field type, each in its own transaction. strSQL and oDBAccess are shared scratch fields that
 * each query method reassigns.
 */
#region

using System;
using System.Data;
using System.Text;
using PelroRio.DataContracts.INTMap;
using PelroRio.DataContracts.UCPCTL;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.IO.File_Bulk;
using PelroRio.Services.INTGEN.DB_Provider;
using PelroRio.Services.INTGEN.FixedLength.Structure;
using PelroRio.Services.UCP;
using PelroRio.Services.UCPCTL;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.Services.ReportWrapper;

#endregion

namespace PelroRio.Services.INTGEN.Report_Generation
{
    /// <summary>
    /// Holds per-run state: the counts, tables and flags filled during GenerateReports are read
    /// later in the same call. The exception table keeps whatever earlier calls added to it.
    /// </summary>
    public class Report_Gen
    {
        /// <summary>
        /// Built only by generateExceptionSummaryReport and passed to the PDF wrapper, so that
        /// method must run before GeneratePDFRports within GenerateReports.
        /// </summary>
        private DataTable dtForValidationreport = new DataTable();
        /// <summary>
        /// Replaced by a fresh accessor in every query method; the Clear_ methods set it back to
        /// null in their finally blocks.
        /// </summary>
        private IFINIQDBAccess oDBAccess;
        private DB_INTGEN oDB_INTGEN;
        private StringBuilder strSQL;
        private Logger oLogger;
        /// <summary>
        /// Failed record count and failed amount text taken from the snapshot table at the start of
        /// GenerateReports, then used by the control summary and breakdown amount steps.
        /// </summary>
        private int i_FailedRecordsCount;
        private string FailedTotal;
        /// <summary>
        /// Raw text returned by the report wrapper; only a trimmed, case-insensitive "SUCCESS"
        /// counts as success.
        /// </summary>
        private string Success = "";
        private DataTable dtFailed;
        private DataTable dt_Exception;
        private DataTable dt_Matching;
        /// <summary>
        /// One flag per optional report; each is set from whether the matching footer report ID is
        /// empty and is passed to the wrapper.
        /// </summary>
        private bool Show_1_CONTROL_SUMMARY_RPT = false;
        private bool Show_2_BREAKDOWN_AMT_RPT = false;
        private bool Show_4_EXCEPTION_RPT = false;
        private bool Show_5_EMATCH_RPT = false;
        /// <summary>
        /// Final status returned by GenerateReports, either "SUCCESS" or "FAILED".
        /// </summary>
        private string I_Result;

        /// <summary>
        /// The logger is shared with DB_INTGEN, so database helper messages and report messages go
        /// to the same log.
        /// </summary>
        public Report_Gen(Logger oLogger1)
        {
            oLogger = oLogger1;
            oDB_INTGEN = new DB_INTGEN(oLogger1);
        }

        /// <summary>
        /// Returns "SUCCESS" or "FAILED"; any exception raised anywhere in the run is caught and
        /// turned into "FAILED" without being logged or rethrown.
        /// </summary>
        internal string GenerateReports(string EntityId, string Template, string UserId, PelroRioHardDriveTemplateDetailsDTO ointMapHdd, FileSchema oFileSchema, DataTable dt_Body, DataTable dt_Footer)
        {
            try
            {
                var objReportWrapper = new ReportWrapper.GenerateReport();

                // Body fields with HashField "Y" become comma-joined key columns, and fields with
                // ExtractionField "Y" become report columns. For example, fields AMT (hash Y),
                // ACCT and NAME (extract Y) give Keycols "AMT" and ReportCols "ACCT,NAME".
                var KeyColsArray = oFileSchema.Body.Fields.FindAll(x => x.HashField == "Y").ToArray();
                var ExtractArray = oFileSchema.Body.Fields.FindAll(x => x.ExtractionField == "Y").ToArray();
                var Keycols = string.Join(",", Array.ConvertAll(KeyColsArray, x => x.fieldName.ToString()));
                var ReportCols = string.Join(",", Array.ConvertAll(ExtractArray, x => x.fieldName.ToString()));

                i_FailedRecordsCount = oDB_INTGEN.GetUnloadedRecordCount(oFileSchema.Body.dataSource.SnapshotTableName);
                // Kept as text because generateControlsummaryAmount splits it on commas and reads
                // it position by position alongside Keycols, so its parts must follow Keycols
                // order.
                FailedTotal = oDB_INTGEN.GetFailedRecordSum(Keycols, oFileSchema.Body.dataSource.SnapshotTableName).ToString();

                dtFailed = new DataTable("dt");
                // Failed rows carry the report columns plus Reason; they feed
                // generateFailedSummaryReport below.
                dtFailed = GetFailedReportData(ReportCols, oFileSchema.Body.dataSource.SnapshotTableName);

                dt_Exception = new DataTable("dt_Exception");
                // Exception rows are the duplicate or ineligible rows, each with a Validate_YN
                // code; generateExceptionSummaryReport reads them.
                dt_Exception = GetExceptionReportData(ReportCols, oFileSchema.Body.dataSource.SnapshotTableName);

                // Only an empty report ID turns a report off; any other value turns its flag on
                // and runs its generation step.
                if (oFileSchema.Footer.Report.ControlSummaryReportID != "")
                {
                    Show_1_CONTROL_SUMMARY_RPT = true;
                    oLogger.LogInformationMessage("Control Summary Report Generation Start.");
                    // Processed = body rows, failed = unloaded count, successful = absolute
                    // difference, ineligible = 0. For example, 120 body rows and 5 failed give 115
                    // successful.
                    generateControlSummary(Template, UserId, dt_Body.Rows.Count, i_FailedRecordsCount,
                        Convert.ToInt64(Math.Abs(i_FailedRecordsCount - dt_Body.Rows.Count)), 0);
                    oLogger.LogInformationMessage("Control Summary Report Generation End.");
                }
                else
                    Show_1_CONTROL_SUMMARY_RPT = false;

                if (oFileSchema.Footer.Report.BreakdownAmountReportID != "")
                {
                    Show_2_BREAKDOWN_AMT_RPT = true;
                    oLogger.LogInformationMessage("Control Summary Amount Report Generation Start.");
                    // With no body rows there are no footer hash totals to read, so zero-valued
                    // breakdown rows are written, one for each key column.
                    if (dt_Body.Rows.Count == 0)
                        generateFailedSummaryAmount_NORecords(UserId, Template, Keycols);
                    else
                    {
                        // Hash totals are read from the first footer row and joined with commas in
                        // the order HASH_TOTAL, HASH_TOTAL1, HASH_TOTAL2. Footer values
                        // "0001500.25" and "0000300" give "0001500.25,0000300". If only
                        // HASH_TOTAL1 exists, the leading comma yields an empty entry that the
                        // later split drops.
                        var HashColumns = string.Empty;

                        if (dt_Footer.Columns.Contains("HASH_TOTAL"))
                            HashColumns = dt_Footer.Rows[0]["HASH_TOTAL"].ToString();

                        if (dt_Footer.Columns.Contains("HASH_TOTAL1"))
                            HashColumns = HashColumns + ',' + dt_Footer.Rows[0]["HASH_TOTAL1"].ToString();

                        if (dt_Footer.Columns.Contains("HASH_TOTAL2"))
                            HashColumns = HashColumns + ',' + dt_Footer.Rows[0]["HASH_TOTAL2"].ToString();

                        generateControlsummaryAmount(Template, HashColumns, FailedTotal, UserId, Keycols);
                    }
                    oLogger.LogInformationMessage("Control Summary Amount Report Generation End.");
                }
                else
                    Show_2_BREAKDOWN_AMT_RPT = false;

                // Runs on every call, whatever report IDs are set, so failed-record rows are
                // always written.
                oLogger.LogInformationMessage("Unsuccessful Data Report Generation Start.");
                generateFailedSummaryReport(UserId, Template, dtFailed, ReportCols);
                oLogger.LogInformationMessage("Unsuccessful Data Report Generation End.");

                // The exception step is the only one that fills dtForValidationreport; when it is
                // skipped, the wrapper gets the table with whatever it already holds.
                if (oFileSchema.Footer.Report.ExceptionReportID != "")
                {
                    Show_4_EXCEPTION_RPT = true;
                    oLogger.LogInformationMessage("Exception Report Generation Start.");
                    generateExceptionSummaryReport(dt_Exception, ReportCols);
                    oLogger.LogInformationMessage("Exception Report Generation End.");
                }
                else
                    Show_4_EXCEPTION_RPT = false;


                // Only a flag is set here; no matching data is built in this method, and
                // dt_Matching is passed on as the field currently holds it.
                if (oFileSchema.Footer.Report.EMatchingReportID != "")
                    Show_5_EMATCH_RPT = true;
                else
                    Show_5_EMATCH_RPT = false;

                // Arguments are positional and must stay in the order GeneratePDFRports expects,
                // including the report IDs and the show flags.
                Success = objReportWrapper.GeneratePDFRports(EntityId, Template, ointMapHdd.OutPutDocumentPath,
                    oFileSchema.Footer.Report.ControlSummaryReportID,
                    oFileSchema.Footer.Report.BreakdownAmountReportID,
                    oFileSchema.Footer.Report.UnsuccesfulReportID,
                    ointMapHdd.LocalFileName,
                    oFileSchema.Footer.Report.TargetFieldForReport,
                    Show_4_EXCEPTION_RPT,
                    dtForValidationreport,
                    oFileSchema.Footer.Report.ExceptionReportID,
                    Show_2_BREAKDOWN_AMT_RPT,
                    Show_1_CONTROL_SUMMARY_RPT,
                    Show_5_EMATCH_RPT,
                    dt_Matching,
                    oFileSchema.Footer.Report.EMatchingReportID
                    );

                // Any wrapper text other than "success" (trimmed, any case) is logged as a warning
                // and gives "FAILED".
                if (Success.Trim().ToUpper() == "SUCCESS")
                    I_Result = "SUCCESS";
                else
                {
                    I_Result = "FAILED";
                    oLogger.LogWarningMessage(Success.Trim());
                }
                return I_Result;
            }
            catch (Exception)
            {
                // Swallowing the exception lets the caller see a plain "FAILED" instead of an
                // exception.
                return "FAILED";
            }
        }

        #region "Record Count Load to Control Summary"

        /// <summary>
        /// Marks every control summary row of the template as inactive (UMCS_Active_YN = 'N').
        /// Returns true after a commit, or false after a rollback when ExecuteSQL reports failure.
        /// On an exception it rolls back, logs, and rethrows the exception wrapped in
        /// PelroRioServiceException.
        /// </summary>
        internal bool Clear_MGR_control_Summary(string Template_Code)
        {
            try
            {
                strSQL = new StringBuilder();
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // The transaction wraps a single UPDATE, so a failed statement leaves no rows
                // changed.
                oDBAccess.BeginTransaction(OnErrorAction.RollBack);

                strSQL.AppendLine("UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_MGR_control_Summary");
                strSQL.AppendLine("SET UMCS_Active_YN = 'N'");
                // A null template code matches an empty report type. Single quotes are doubled so
                // the value stays inside the SQL literal; for example, O'X becomes O''X.
                strSQL.AppendLine("WHERE UMCS_Report_Type = '" + (Template_Code ?? "").Replace("'", "''") + "'");

                var blnRetVal = oDBAccess.ExecuteSQL(strSQL.ToString());

                if (blnRetVal)
                {
                    oDBAccess.CommitTransaction(OnErrorAction.RollBack);
                    return true;
                }
                else
                {
                    oDBAccess.RollBackTransaction();
                    return false;
                }
            }
            catch (Exception ex)
            {
                // The accessor may still be null if the factory call threw, hence the check before
                // rolling back.
                if (oDBAccess != null)
                    oDBAccess.RollBackTransaction();

                if (oLogger != null)
                    oLogger.LogDebugMessage("Clear_MGR_control_Summary Error : " + ex.Message);

                throw new PelroRioServiceException(ex);
            }
            finally
            {
                // Clearing the shared fields ensures the next method call builds its own query and
                // accessor.
                oDBAccess = null;
                strSQL = null;
            }
        }

        /// <summary>
        ///     Deactivate MGR_Control_Summary_breakdown rows of a field type
        /// </summary>
        /// <param name="Field_Types">Breakdown field type</param>
        /// <returns>True if success else false</returns>
        internal bool Clear_MGR_Control_Summary_breakdown(string Field_Types)
        {
            try
            {
                strSQL = new StringBuilder();
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                oDBAccess.BeginTransaction(OnErrorAction.RollBack);

                strSQL.AppendLine("UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_MGR_Control_Summary_breakdown");
                strSQL.AppendLine(" SET UMCSB_Active_YN = 'N'");
                // Same quote doubling and null handling as the control summary clear, applied to
                // the breakdown field type.
                strSQL.AppendLine(" WHERE UMCSB_Field_Type = '" + (Field_Types ?? "").Replace("'", "''") + "'");

                var blnRetVal = oDBAccess.ExecuteSQL(strSQL.ToString());

                if (blnRetVal)
                {
                    oDBAccess.CommitTransaction(OnErrorAction.RollBack);
                    return true;
                }
                else
                {
                    oDBAccess.RollBackTransaction();
                    return false;
                }
            }
            catch (Exception ex)
            {
                if (oDBAccess != null)
                    oDBAccess.RollBackTransaction();

                if (oLogger != null)
                    oLogger.LogDebugMessage("Clear_MGR_Control_Summary_breakdown Error : " + ex.Message);

                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oDBAccess = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Deactivates failed-summary rows whose header ID belongs to any control summary row of
        /// the template, whether active or not. It has the same commit, rollback and wrap rules as
        /// Clear_MGR_control_Summary.
        /// </summary>
        internal bool Clear_MGR_Failed_Summary(string Template_Code)
        {
            try
            {
                strSQL = new StringBuilder();
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                oDBAccess.BeginTransaction(OnErrorAction.RollBack);

                strSQL.AppendLine("UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_MGR_Failed_Summary");
                strSQL.AppendLine(" SET UMFC_Active_YN = 'N'");
                strSQL.AppendLine(" WHERE UMFC_Header_ID IN (");
                strSQL.AppendLine(" SELECT UMCS_ID");
                // The subquery reads control summary IDs with NOLOCK, so it does not wait on locks
                // held on that table.
                strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_MGR_control_Summary WITH (NOLOCK)");
                strSQL.AppendLine(" WHERE UMCS_Report_Type = '" + (Template_Code ?? "").Replace("'", "''") + "')");

                var blnRetVal = oDBAccess.ExecuteSQL(strSQL.ToString());

                if (blnRetVal)
                {
                    oDBAccess.CommitTransaction(OnErrorAction.RollBack);
                    return true;
                }
                else
                {
                    oDBAccess.RollBackTransaction();
                    return false;
                }
            }
            catch (Exception ex)
            {
                if (oDBAccess != null)
                    oDBAccess.RollBackTransaction();

                if (oLogger != null)
                    oLogger.LogDebugMessage("Clear_MGR_Failed_Summary Error : " + ex.Message);

                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oDBAccess = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Writes one active EOD control summary row dated with the platform's current date and
        /// time. Total and processed records both take the processed count. A false return from the
        /// insert is only logged; an exception is logged as an error and rethrown wrapped.
        /// </summary>
        internal void generateControlSummary(string str_Template_Code, string g_AP_User, long UMCS_Processed_Records, long UMCS_Failed_Records, long UMCS_Successful_Records, long UMCS_Ineligible_Records)
        {
            try
            {
                IUCP_UCPCTL objUCP_UCPCTL = new UCP_UCPCTL();
                var objMGR_control_SummaryDTO = new UCP_MGR_control_SummaryDTO();
                objMGR_control_SummaryDTO.UMCS_Report_Type = str_Template_Code;
                objMGR_control_SummaryDTO.UMCS_Reporting_Date = Convert.ToDateTime(Core_Date.PelroRioCurrentDateTime());
                objMGR_control_SummaryDTO.UMCS_Reporting_Frequency = "EOD";
                objMGR_control_SummaryDTO.UMCS_Total_Records = UMCS_Processed_Records;
                objMGR_control_SummaryDTO.UMCS_Processed_Records = UMCS_Processed_Records;
                objMGR_control_SummaryDTO.UMCS_Failed_Records = UMCS_Failed_Records;
                objMGR_control_SummaryDTO.UMCS_Successful_Records = UMCS_Successful_Records;
                objMGR_control_SummaryDTO.UMCS_Ineligible_Records = UMCS_Ineligible_Records;
                objMGR_control_SummaryDTO.UMCS_Active_YN = 'Y';
                objMGR_control_SummaryDTO.UMCS_Created_At = Convert.ToDateTime(Core_Date.PelroRioCurrentDateTime());
                objMGR_control_SummaryDTO.UMCS_Created_by = g_AP_User;

                bool blnRetVal = objUCP_UCPCTL.Insert_MGR_control_Summary(objMGR_control_SummaryDTO);
                if (blnRetVal == false)
                {
                    oLogger.LogInformationMessage("Control Summary Report generation failed.");
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error occured while generating control summary report.");
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        ///     Generating  Control summary report In case of no action records
        /// </summary>
        internal void generateFailedSummaryAmount_NORecords(string g_AP_User, string str_Template_Code, string col_Breakdown)
        {
            try
            {
                // Splits the key column list on commas, dropping empty entries, so "AMT,,QTY"
                // yields two field types and an empty list yields no rows.
                string[] arrBreakdown = {
                ","
            };
                string[] arrBreakdown1 = col_Breakdown.Split(arrBreakdown, StringSplitOptions.RemoveEmptyEntries);
                IUCP_UCPCTL objMGR_Control_Summary_breakdownBAL = new UCP_UCPCTL();
                var objMGR_Failed_SummaryDTO = new UCP_MGR_Failed_SummaryDTO();

                // Each key column gets one active breakdown row with every value at zero, inserted
                // as an EOD row for the template.
                for (int j = 0; j < arrBreakdown1.Length; j++)
                {
                    var objUCP_MGR_Control_Summary_breakdownDTO =
                        new UCP_MGR_Control_Summary_breakdownDTO();
                    objUCP_MGR_Control_Summary_breakdownDTO.UMCSB_Field_Type = arrBreakdown1[j];
                    objUCP_MGR_Control_Summary_breakdownDTO.UMCSB_Total_Value = 0;
                    objUCP_MGR_Control_Summary_breakdownDTO.UMCSB_Processed_Value = 0;
                    objUCP_MGR_Control_Summary_breakdownDTO.UMCSB_Failed_Value = 0;
                    objUCP_MGR_Control_Summary_breakdownDTO.UMCSB_Successful_Value = 0;
                    objUCP_MGR_Control_Summary_breakdownDTO.UMCSB_Ineligible_Value = 0;
                    objUCP_MGR_Control_Summary_breakdownDTO.UMCSB_Active_YN = Convert.ToChar("Y");
                    objUCP_MGR_Control_Summary_breakdownDTO.UMCSB_Created_by = g_AP_User;
                    objMGR_Control_Summary_breakdownBAL.Insert_MGR_Control_Summary_breakdown(
                        objUCP_MGR_Control_Summary_breakdownDTO, g_AP_User, str_Template_Code, "EOD");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Writes one breakdown row per key column. Total and processed come from the trailer
        /// amount, failed from the failed amount, successful is their absolute difference, and
        /// ineligible is zero.
        /// </summary>
        internal void generateControlsummaryAmount(string str_Template_Code, string TrailerAmt,
            string FailedAmt, string g_AP_User, string col_Breakdown)
        {
            decimal SucessAmt;
            try
            {
                string[] arrBreakdown = {
                ","
            };
                // The three arrays are read with the same index, so TrailerAmt and FailedAmt need
                // at least as many comma-separated parts as col_Breakdown; fewer parts raise an
                // index error that is rethrown.
                string[] arrBreakdown1 = col_Breakdown.Split(arrBreakdown, StringSplitOptions.RemoveEmptyEntries);
                string[] TrailerAmt1 = TrailerAmt.Split(arrBreakdown, StringSplitOptions.RemoveEmptyEntries);
                string[] FailedAmt1 = FailedAmt.Split(arrBreakdown, StringSplitOptions.RemoveEmptyEntries);
                IUCP_UCPCTL objMGR_Control_Summary_breakdownBAL = new UCP_UCPCTL();

                // A single DTO is reused for every key column; its fields are overwritten before
                // each insert.
                var objMGR_Control_Summary_breakdownDTO =
                    new UCP_MGR_Control_Summary_breakdownDTO();

                for (int j = 0; j < arrBreakdown1.Length; j++)
                {
                    // Leading zeros are stripped from the trailer amount, for example "0001500.25"
                    // becomes 1500.25. An all-zero string is read as 0. Success = |trailer - failed|.
                    SucessAmt = Math.Abs((Convert.ToDecimal(Convert.ToDecimal(TrailerAmt1[j].TrimStart('0') == "" ? "0" : TrailerAmt1[j].TrimStart('0')).ToString())) -
                                        Convert.ToDecimal(FailedAmt1[j]));
                    // For example, trailer "0001500.25" and failed "200.25" give total and
                    // processed 1500.25, failed 200.25 and successful 1300.00.
                    objMGR_Control_Summary_breakdownDTO.UMCSB_Field_Type = arrBreakdown1[j];
                    // The trimmed trailer text is converted and then parsed again, allowing only a
                    // sign and a decimal point, so thousands separators or exponents in the
                    // round-tripped text raise a FormatException.
                    objMGR_Control_Summary_breakdownDTO.UMCSB_Total_Value =
                        decimal.Parse(Convert.ToDecimal(TrailerAmt1[j].TrimStart('0') == "" ? "0" : TrailerAmt1[j].TrimStart('0')).ToString(),
                            System.Globalization.NumberStyles.AllowLeadingSign |
                            System.Globalization.NumberStyles.AllowDecimalPoint);
                    objMGR_Control_Summary_breakdownDTO.UMCSB_Processed_Value =
                        decimal.Parse(Convert.ToDecimal(TrailerAmt1[j].TrimStart('0') == "" ? "0" : TrailerAmt1[j].TrimStart('0')).ToString(),
                            System.Globalization.NumberStyles.AllowLeadingSign |
                            System.Globalization.NumberStyles.AllowDecimalPoint);
                    // The failed part is parsed directly with the same restricted number styles.
                    objMGR_Control_Summary_breakdownDTO.UMCSB_Failed_Value =
                        decimal.Parse(FailedAmt1[j],
                            System.Globalization.NumberStyles.AllowLeadingSign |
                            System.Globalization.NumberStyles.AllowDecimalPoint);
                    // Math.Abs above makes the successful value non-negative even when the failed
                    // amount exceeds the trailer amount.
                    objMGR_Control_Summary_breakdownDTO.UMCSB_Successful_Value =
                        decimal.Parse(SucessAmt.ToString(),
                            System.Globalization.NumberStyles.AllowLeadingSign |
                            System.Globalization.NumberStyles.AllowDecimalPoint);
                    objMGR_Control_Summary_breakdownDTO.UMCSB_Ineligible_Value = 0;
                    objMGR_Control_Summary_breakdownDTO.UMCSB_Active_YN = Convert.ToChar("Y");
                    objMGR_Control_Summary_breakdownDTO.UMCSB_Created_by = g_AP_User;
                    objMGR_Control_Summary_breakdownBAL.Insert_MGR_Control_Summary_breakdown(
                        objMGR_Control_Summary_breakdownDTO, g_AP_User, str_Template_Code, "EOD");
                }
            }
            catch (Exception ex)
            {
                // Rethrows to GenerateReports, whose catch turns it into "FAILED".
                throw ex;
            }
        }

        /// <summary>
        /// Key_Columns receives the report (extraction) columns from GenerateReports. Only the
        /// first five become Key1 to Key5 and any further columns are ignored. Every failed row
        /// must also have a Reason column, which is stored in Misc1.
        /// </summary>
        internal void generateFailedSummaryReport(string g_AP_User, string str_Template_Code, DataTable dtFailed, string Key_Columns)
        {
            var strKey1 = string.Empty;
            var strKey2 = string.Empty;
            var strKey3 = string.Empty;
            var strKey4 = string.Empty;
            var strKey5 = string.Empty;
            try
            {
                string[] arrBreakdown = {
                ","
            };
                var arrKeys = Key_Columns.Split(arrBreakdown, StringSplitOptions.RemoveEmptyEntries);
                // When Key_Columns is empty, strKey1 stays empty, and reading a row by that empty
                // column name throws as soon as dtFailed has a row.
                if (arrKeys.Length >= 1) strKey1 = arrKeys[0];

                if (arrKeys.Length >= 2) strKey2 = arrKeys[1];
                else strKey2 = "";
                if (arrKeys.Length >= 3) strKey3 = arrKeys[2];
                else strKey3 = "";
                if (arrKeys.Length >= 4) strKey4 = arrKeys[3];
                else strKey4 = "";
                if (arrKeys.Length >= 5) strKey5 = arrKeys[4];
                else strKey5 = "";
                IUCP_UCPCTL objMGR_Control_Summary_breakdownBAL = new UCP_UCPCTL();
                // One DTO is reused for all rows; each field is reassigned before every insert.
                var objMGR_Failed_SummaryDTO = new UCP_MGR_Failed_SummaryDTO();

                for (int i = 0; i < dtFailed.Rows.Count; i++)
                {
                    objMGR_Failed_SummaryDTO.UMFC_Key1 =
                        dtFailed.Rows[i][strKey1.Trim()].ToString();
                    // An empty key name stores an empty string instead of reading a column, so
                    // fewer than five report columns are allowed.
                    if (strKey2 == "") objMGR_Failed_SummaryDTO.UMFC_Key2 = "";
                    else
                        objMGR_Failed_SummaryDTO.UMFC_Key2 =
                            dtFailed.Rows[i][strKey2.Trim()].ToString();
                    if (strKey3 == "") objMGR_Failed_SummaryDTO.UMFC_Key3 = "";
                    else
                        objMGR_Failed_SummaryDTO.UMFC_Key3 =
                            dtFailed.Rows[i][strKey3.Trim()].ToString();
                    if (strKey4 == "") objMGR_Failed_SummaryDTO.UMFC_Key4 = "";
                    else
                        objMGR_Failed_SummaryDTO.UMFC_Key4 = dtFailed.Rows[i][strKey4.Trim()].ToString();
                    if (strKey5 == "") objMGR_Failed_SummaryDTO.UMFC_Key5 = "";
                    else
                        objMGR_Failed_SummaryDTO.UMFC_Key5 =
                            dtFailed.Rows[i][strKey5.Trim()].ToString();

                    objMGR_Failed_SummaryDTO.UMFC_Misc1 =
                        dtFailed.Rows[i]["Reason"].ToString();
                    objMGR_Failed_SummaryDTO.UMFC_Active_YN = Convert.ToChar("Y");
                    objMGR_Failed_SummaryDTO.UMFC_Created_At = Convert.ToDateTime(Core_Date.PelroRioCurrentDateTime());
                    objMGR_Failed_SummaryDTO.UMFC_Created_by = g_AP_User;
                    // Each failed row is inserted as an EOD entry for the template; a false result
                    // is logged and the loop goes on with the next row.
                    bool blnRetVal = objMGR_Control_Summary_breakdownBAL.Insert_MGR_Failed_Summary(objMGR_Failed_SummaryDTO, g_AP_User, str_Template_Code,
                                       "EOD");

                    if (blnRetVal == false)
                    {
                        oLogger.LogInformationMessage("Unsuccessful load report generation failed.");
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Builds "SELECT &lt;ReportCols&gt;,Reason FROM &lt;common db&gt;..&lt;table&gt;" plus the
        /// WNLC suffix. It keeps rows whose Validate_YN or ValidateYN column is 'N', checking
        /// Validate_YN first. If neither column exists there is no WHERE clause and every row is
        /// returned.
        /// </summary>
        internal DataTable GetFailedReportData(string ReportCols, string strTable)
        {
            try
            {
                strSQL = new StringBuilder();
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // ReportCols is inserted as is, so it must be a valid comma-separated column list;
                // for example "ACCT,NAME" selects ACCT, NAME and Reason.
                strSQL.AppendLine("SELECT " + ReportCols + ",Reason" + " FROM " +
                                  PELRORIO_DBN.Instance().CommonDBName + ".." + strTable + " " +
                                  DB_Com_Methods.WNLC());
                if (oDBAccess.ColumnExists(strTable, "Validate_YN"))
                    strSQL.AppendLine(" where Validate_YN='N' ");
                else if (oDBAccess.ColumnExists(strTable, "ValidateYN"))
                {
                    strSQL.AppendLine(" where ValidateYN='N' ");
                }
                return oDBAccess.GetDataTable(strSQL.ToString());
            }

            catch (Exception ex)
            {
                // Both the outer message at debug level and any inner message at error level are
                // logged before the exception is wrapped and rethrown.
                oLogger.LogDebugMessage("Failed Record Error : " + ex.Message);
                if (ex.InnerException != null)
                {
                    oLogger.LogErrorMessage(ex.InnerException.Message);
                }
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// The filter column may be Validate_YN or ValidateYN, and it is returned as Validate_YN.
        /// Only duplicate ('D') and ineligible ('I') rows are selected.
        /// </summary>
        internal DataTable GetExceptionReportData(string ReportCols, string strTable)
        {
            try
            {
                strSQL = new StringBuilder();
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                var strValidateCol = DB_INTGEN.ValidateColumn(oDBAccess, strTable);
                // Aliasing the validate column as Validate_YN lets generateExceptionSummaryReport
                // read one fixed column name, whichever spelling the table uses.
                strSQL.AppendLine("SELECT " + ReportCols + ",Reason," + strValidateCol + " AS Validate_YN " + " FROM " +
                                  PELRORIO_DBN.Instance().CommonDBName + ".." + strTable + " " +
                                  DB_Com_Methods.WNLC());
                // The OR condition is added after the WNLC suffix, so these two codes are the only
                // filter on this query.
                strSQL.AppendLine(" where " + strValidateCol + "='D' or " + strValidateCol + "='I'");
                return oDBAccess.GetDataTable(strSQL.ToString());
            }
            catch (Exception ex)
            {
                oLogger.LogDebugMessage("Exception Record Error : " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Appends one row per exception record to the shared validation table sent to the PDF
        /// wrapper. The first three report columns fill Misc1, Misc2 and Misc3, Account_No,
        /// DataItem and Value stay empty, and the Validate_YN code sets the Exception text.
        /// </summary>
        internal void generateExceptionSummaryReport(DataTable dtException, string columns)
        {
            string Key_Filed1 = "";
            string Key_Filed2 = "";
            string Key_Filed3 = "";
            try
            {
                string[] arrBreakdown = {
                ","
            };
                var arrKeys = columns.Split(arrBreakdown, StringSplitOptions.RemoveEmptyEntries);
                // With fewer than two or three report columns, Misc2 and Misc3 are left empty
                // instead of reading a column.
                if (arrKeys.Length >= 1) Key_Filed1 = arrKeys[0];

                if (arrKeys.Length >= 2) Key_Filed2 = arrKeys[1];
                else Key_Filed2 = "";
                if (arrKeys.Length >= 3) Key_Filed3 = arrKeys[2];
                else Key_Filed3 = "";


                // Columns are added to the field table on each call, since they are not created
                // anywhere else in the shown code.
                dtForValidationreport.Columns.Add("Account_No");
                dtForValidationreport.Columns.Add("Misc1");
                dtForValidationreport.Columns.Add("DataItem");
                dtForValidationreport.Columns.Add("Value");
                dtForValidationreport.Columns.Add("Exception");
                dtForValidationreport.Columns.Add("Misc2");
                dtForValidationreport.Columns.Add("Misc3");

                for (int i = 0; i < dtException.Rows.Count; i++)
                {
                    // A blank row is appended first and then filled through the last-row index.
                    dtForValidationreport.Rows.Add();
                    dtForValidationreport.Rows[dtForValidationreport.Rows.Count - 1]["Account_No"] = "";
                    dtForValidationreport.Rows[dtForValidationreport.Rows.Count - 1]["Misc1"] =
                        dtException.Rows[i][Key_Filed1].ToString().Trim();
                    dtForValidationreport.Rows[dtForValidationreport.Rows.Count - 1]["DataItem"] = "";
                    dtForValidationreport.Rows[dtForValidationreport.Rows.Count - 1]["Value"] = "";
                    dtForValidationreport.Rows[dtForValidationreport.Rows.Count - 1]["Misc2"] =
                        Key_Filed2 == ""
                            ? ""
                            : dtException.Rows[i][Key_Filed2].ToString().Trim();
                    dtForValidationreport.Rows[dtForValidationreport.Rows.Count - 1]["Misc3"] =
                        Key_Filed3 == ""
                            ? ""
                            : dtException.Rows[i][Key_Filed3].ToString().Trim();

                    if (dtException.Rows[i]["Validate_YN"].ToString().Trim() == "D")
                    {
                        dtForValidationreport.Rows[i]["Exception"] = "  Duplicate Record(s). ";
                    }

                    else if (dtException.Rows[i]["Validate_YN"].ToString().Trim() == "I")
                    {
                        dtForValidationreport.Rows[i]["Exception"] = "  Ineligible Record(s). ";
                    }
                }
            }

            catch (Exception ex)
            {
                // Rethrows to GenerateReports, whose catch turns it into "FAILED".
                throw ex;
            }
        }


        #endregion
    }
}
