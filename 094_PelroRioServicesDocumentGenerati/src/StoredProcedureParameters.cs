/*
 * Builds the single-row table-valued parameters that the document generation stored procedures
 * receive, filled from the request, deal and configuration values held in the shared
 * CommonVariables object. There are two paths. InitializeSpParameters calls
 * Get_DocGenParameterUDT_Values, which fills the layout from CreateTableValuedTypeDocGenParameter
 * and sends it as @DocGenParameterUDT. InitializeGeneratedDocumentDetailsTrakingSpParameters calls
 * Get_DocGenAuditUdt_Values, which fills the layout from CreateTableValuedTypeDocGenAuditParameter
 * and sends it as @DocGenAuditUDT. The first path also writes ServerDateTime and
 * IsServerDateTimeSet back into the shared deal parameters. Because of that, the business-date
 * lookup runs once per entity until an entity id of zero resets the flag.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.DocumentGeneration
{
    /// <summary>
    /// Holds no state of its own beyond the two injected objects. Every row value is read from them
    /// at call time, so the same instance gives different rows as the shared deal and request
    /// parameters change.
    /// </summary>
    internal class StoredProcedureParameters
    {
        /// <summary>
        /// May be null. Every debug log call in this class checks for null first, so a caller can
        /// pass null to run without logging.
        /// </summary>
        LogMessages OLogMessages = null;
        /// <summary>
        /// Read on every call for the deal, request, program and config values. It is also written
        /// to by the date logic in Get_DocGenParameterUDT_Values, so other code holding the same
        /// object sees the cached server date.
        /// </summary>
        CommonVariables OCommonVariables = null;
        /// <summary>
        /// Stores the references as given. Nothing is checked here, so a null CommonVariables only
        /// fails later, when a parameter builder first dereferences it.
        /// </summary>
        internal StoredProcedureParameters(LogMessages PLogMessages, CommonVariables PCommonVariables)
        {
            OLogMessages = PLogMessages;
            OCommonVariables = PCommonVariables;
        }


        /// <summary>
        /// Wraps the DocGen parameter table in a one-element parameter array. The optional
        /// arguments pass straight through. SpName chooses the Misc1 and Misc3 rules.
        /// TagReadingMethod and IsNormalOrCustomTag only matter for the two tag-library procedures.
        /// </summary>
        internal IDbDataParameter[] InitializeSpParameters(string SpName = "", string TagReadingMethod = "", bool IsNormalOrCustomTag = false)
        {
            IDbDataParameter[] OSqlParameterList = new IDbDataParameter[1];
            try
            {
                // A SqlParameter whose value is a DataTable is sent to SQL Server as a structured
                // (table-valued) parameter. The name must match the parameter declared by the
                // procedure being called.
                OSqlParameterList[0] = new SqlParameter("@DocGenParameterUDT", Get_DocGenParameterUDT_Values(SpName, TagReadingMethod, IsNormalOrCustomTag));

                return OSqlParameterList;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                // The return value was already evaluated before this finally block runs. Clearing
                // the local here does not change the array the caller receives.
                OSqlParameterList = null;
            }
        }


        /// <summary>
        /// Builds one row for the DocGen parameter user-defined table type. Each value is copied
        /// from the shared objects. ServerDateTime, Misc1, Misc2, Misc3 and Misc5 are chosen by
        /// event code, procedure name or entity id.
        /// </summary>
        DataTable Get_DocGenParameterUDT_Values(string SpName, string TagReadingMethod = "", bool IsNormalOrCustomTag = false)
        {
            DataTable OTableValuedTypeDocGenParameter = null;
            string DateTimeUsingDll = string.Empty;
            try
            {
                OTableValuedTypeDocGenParameter = new DataTable("DocGenParameter");
                // The table used from here on is the one returned by
                // CreateTableValuedTypeDocGenParameter. Every column name assigned below must
                // exist in that layout, otherwise the row indexer throws.
                OTableValuedTypeDocGenParameter = CreateTableValuedTypeDocGenParameter();

                DataRow ODataRow = OTableValuedTypeDocGenParameter.NewRow();
                // All columns in this layout are untyped, which means string. Numeric ids are
                // stored in the row as their text form.
                ODataRow["TransactionEntityID"] = OCommonVariables.ODealLevelParameter.TransactionEntityId;
                ODataRow["TransactionCustomerLanguageID"] = OCommonVariables.ODealLevelParameter.TransactionCustomerLanguageId;
                ODataRow["TransactionProductCode"] = OCommonVariables.ODealLevelParameter.TransactionProductCode;
                ODataRow["TransactionType"] = OCommonVariables.OProgramRequestParamter.TransactionType;
                ODataRow["TransactionEventCode"] = OCommonVariables.OProgramRequestParamter.TransactionEventCode;
                ODataRow["PrimaryTransactionNumber"] = OCommonVariables.ODealLevelParameter.PrimaryTransactionNumber;
                ODataRow["SecondaryTransactionNumber"] = OCommonVariables.ODealLevelParameter.SecondaryTransactionNumber;
                ODataRow["TertiaryTransactionNumber"] = OCommonVariables.ODealLevelParameter.TertiaryTransactionNumber;
                // These database names come from the PELRORIO_DBN singleton rather than the
                // request, so every row built in the process carries the same set.
                ODataRow["PelroRio_CommonDbName"] = PELRORIO_DBN.Instance().CommonDBName;
                ODataRow["DCDDbName"] = PELRORIO_DBN.Instance().DCDDBName;
                ODataRow["CustomerDbName"] = PELRORIO_DBN.Instance().CustomerDbName;
                ODataRow["DefinitionDbName"] = PELRORIO_DBN.Instance().DefinitionDBName;
                ODataRow["RatesDbName"] = PELRORIO_DBN.Instance().RatesDBName;
                ODataRow["DocgenDbName"] = PELRORIO_DBN.Instance().DOCGENDBName;
                ODataRow["TemplateTagsDatabseColumns"] = OCommonVariables.ODealLevelParameter.TemplateTagsDatabseColumns;

                // Entity id zero takes the local clock and clears IsServerDateTimeSet. The next
                // call with a real entity id will therefore fetch the business date again instead
                // of reusing the local time.
                if (OCommonVariables.ODealLevelParameter.TransactionEntityId == 0)
                {
                    DateTimeUsingDll = DateTime.Now.ToString("yyyy-MMM-dd HH:mm:ss.fff");
                    OCommonVariables.ODealLevelParameter.ServerDateTime = DateTime.Now.ToString("yyyy-MMM-dd HH:mm:ss.fff");
                    OCommonVariables.ODealLevelParameter.IsServerDateTimeSet = false;

                }
                else
                {
                    // The business date is fetched only when not already cached. For example, two
                    // calls for entity 5 in a row make one lookup, and the second call reuses
                    // ServerDateTime as stored.
                    if (!OCommonVariables.ODealLevelParameter.IsServerDateTimeSet)
                    {
                        // The flag is set before the lookup. If GetBusinessDate or the date
                        // parsing throws, later calls will not retry, and ServerDateTime keeps its
                        // earlier value.
                        OCommonVariables.ODealLevelParameter.IsServerDateTimeSet = true;
                        if (OLogMessages != null)
                            OLogMessages.DebugLog("Start : Get bissuness date");
                        // The business date comes back as text through the ref argument.
                        // Convert.ToDateTime parses it with the current culture and throws
                        // FormatException if it cannot, before ServerDateTime is overwritten.
                        PelroRio.SVCLib.Core.Timezone.PelroRioBusinessDate.GetBusinessDate(OCommonVariables.ODealLevelParameter.TransactionEntityId, ref DateTimeUsingDll);
                        OCommonVariables.ODealLevelParameter.ServerDateTime = Convert.ToDateTime(DateTimeUsingDll).ToString("yyyy-MMM-dd HH:mm:ss.fff");
                        if (OLogMessages != null)
                            OLogMessages.DebugLog("End : Get bissuness date");
                    }
                }
                // Format yyyy-MMM-dd uses the current culture's abbreviated month name, so the
                // text sent depends on the thread culture as well as the clock.
                ODataRow["ServerDateTime"] = OCommonVariables.ODealLevelParameter.ServerDateTime;
                // Taken from the local clock on every call, unlike ServerDateTime, which may be a
                // cached business date from an earlier call.
                ODataRow["ClientDateTime"] = DateTime.Now.ToString("yyyy-MMM-dd HH:mm:ss.fff");



                // Bookmark values are copied unchanged from the deal parameters, with no branching
                // on event or procedure.
                ODataRow["BookMarkType"] = OCommonVariables.ODealLevelParameter.BookMarkType;
                ODataRow["BookMarkName"] = OCommonVariables.ODealLevelParameter.BookMarkName;
                ODataRow["BookMarkCode"] = OCommonVariables.ODealLevelParameter.BookMarkCode;
                // TransactionEventCode must not be null, because ToUpper would throw. The
                // comparison is case-insensitive, so "publish_matrix" also takes this branch.
                if (OCommonVariables.OProgramRequestParamter.TransactionEventCode.ToUpper() == "PUBLISH_TERMSHEET" ||
                    OCommonVariables.OProgramRequestParamter.TransactionEventCode.ToUpper() == "PUBLISH_MATRIX")
                {
                    // For publish events, Misc1 and Misc2 come from the request rather than the
                    // deal, and a null becomes an empty string.
                    ODataRow["Misc1"] = OCommonVariables.OProgramRequestParamter.Misc1 ?? "";
                    ODataRow["Misc2"] = OCommonVariables.OProgramRequestParamter.Misc2 ?? "";
                }
                else
                {
                    // SpName is trimmed and uppercased before matching, so "
                    // usp_get_docgen_taglibrary " matches the first case. A null SpName would
                    // throw here; the default empty string falls to the default branch.
                    switch (SpName.ToUpper().Trim())
                    {
                        case "USP_GET_DOCGEN_TAGLIBRARY":
                        case "USP_GET_DOCGEN_TAGDATATYPEFROMTAGINFOTABLES":
                            //Misc1 only used in above 2 cases
                            //In a rare scenario static tag can come in plot while reading tag library for plot/attached docs.
                             
                            if (TagReadingMethod == "STATIC")
                            {
                                // TagReadingMethod is compared case-sensitively, so only the exact
                                // text "STATIC" uses the caller's flag.
                                ODataRow["Misc1"] = IsNormalOrCustomTag ? "Yes" : "No"; //----> run static tag query for customtag or normaltag based on this input
                            }
                            else
                            {
                                // For any other reading method, the config's UseCustomTag setting
                                // decides between "Yes" and "No".
                                ODataRow["Misc1"] = (OCommonVariables.OConfigDataList.UseCustomTag ? "Yes" : "No");
                            }
                            break;
                        default:
                            // Every other procedure receives the deal-level Misc1 as is.
                            ODataRow["Misc1"] = OCommonVariables.ODealLevelParameter.Misc1;
                            break;
                    }
                    // In the non-publish path, Misc2 is always the deal value. The Misc3 choice
                    // that follows is made for every event: only Usp_DocGen_OtherOperations,
                    // matched ignoring case, gets DocgenTraking_DGT_ID.
                    ODataRow["Misc2"] = OCommonVariables.ODealLevelParameter.Misc2;
                }
                //In the case of Tag Entity - Plot, DGT_ID is used to get the required corresponding data...
                if (String.Compare(SpName, "Usp_DocGen_OtherOperations", true) == 0)
                    ODataRow["Misc3"] = OCommonVariables.ODealLevelParameter.DocgenTraking_DGT_ID;
                else
                    ODataRow["Misc3"] = OCommonVariables.ODealLevelParameter.Misc3;

                ODataRow["Misc4"] = OCommonVariables.ODealLevelParameter.Misc4;
                // Three event codes, compared case-insensitively, take Misc5 from the request.
                // Every other event uses the deal-level Misc5.
                if (OCommonVariables.OProgramRequestParamter.TransactionEventCode.ToUpper() == "ORDER_PENDINGVERIFICATION_CSM" ||
                        OCommonVariables.OProgramRequestParamter.TransactionEventCode.ToUpper() == "ORDER_PENDINGVERIFICATION_WMPS" ||
                    OCommonVariables.OProgramRequestParamter.TransactionEventCode.ToUpper()=="ROW_EMAIL")
                {
                    ODataRow["Misc5"] = OCommonVariables.OProgramRequestParamter.Misc5;
                }
                else
                {
                    ODataRow["Misc5"] = OCommonVariables.ODealLevelParameter.Misc5;
                }


                // The table always holds exactly one row, describing the current deal and event.
                OTableValuedTypeDocGenParameter.Rows.Add(ODataRow);
                 
                return OTableValuedTypeDocGenParameter;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                if (OTableValuedTypeDocGenParameter != null)
                {
                    OTableValuedTypeDocGenParameter.Dispose();
                    OTableValuedTypeDocGenParameter = null;
                }
                DateTimeUsingDll = string.Empty;
            }
        }
        /// <summary>
        /// Defines the column layout of the DocGen parameter table. Table-valued parameter columns
        /// are matched to the server type by position, so this order must follow the table type
        /// definition on the database.
        /// </summary>
        private DataTable CreateTableValuedTypeDocGenParameter()
        {
            DataTable OTableValuedTypeDocGenParameter = null;
            try
            {
                OTableValuedTypeDocGenParameter = new DataTable("DocGenParameter");
                // Columns.Add with a name only creates a string column, so every column in this
                // layout holds text.
                OTableValuedTypeDocGenParameter.Columns.Add("TransactionEntityID");
                OTableValuedTypeDocGenParameter.Columns.Add("TransactionCustomerLanguageID");
                OTableValuedTypeDocGenParameter.Columns.Add("TransactionProductCode");
                OTableValuedTypeDocGenParameter.Columns.Add("TransactionType");
                OTableValuedTypeDocGenParameter.Columns.Add("TransactionEventCode");
                OTableValuedTypeDocGenParameter.Columns.Add("PrimaryTransactionNumber");
                OTableValuedTypeDocGenParameter.Columns.Add("SecondaryTransactionNumber");
                OTableValuedTypeDocGenParameter.Columns.Add("TertiaryTransactionNumber");
                OTableValuedTypeDocGenParameter.Columns.Add("PelroRio_CommonDbName");
                OTableValuedTypeDocGenParameter.Columns.Add("DCDDbName");
                OTableValuedTypeDocGenParameter.Columns.Add("CustomerDbName");
                OTableValuedTypeDocGenParameter.Columns.Add("DefinitionDbName");
                OTableValuedTypeDocGenParameter.Columns.Add("RatesDbName");
                OTableValuedTypeDocGenParameter.Columns.Add("DocgenDbName");
                OTableValuedTypeDocGenParameter.Columns.Add("TemplateTagsDatabseColumns");
                OTableValuedTypeDocGenParameter.Columns.Add("ServerDateTime");
                OTableValuedTypeDocGenParameter.Columns.Add("ClientDateTime");
                OTableValuedTypeDocGenParameter.Columns.Add("BookMarkType");
                OTableValuedTypeDocGenParameter.Columns.Add("BookMarkName");
                OTableValuedTypeDocGenParameter.Columns.Add("BookMarkCode");
                OTableValuedTypeDocGenParameter.Columns.Add("Misc1");
                OTableValuedTypeDocGenParameter.Columns.Add("Misc2");
                OTableValuedTypeDocGenParameter.Columns.Add("Misc3");
                OTableValuedTypeDocGenParameter.Columns.Add("Misc4");
                OTableValuedTypeDocGenParameter.Columns.Add("Misc5");

                return OTableValuedTypeDocGenParameter;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                if (OTableValuedTypeDocGenParameter != null)
                {
                    OTableValuedTypeDocGenParameter.Dispose();
                    OTableValuedTypeDocGenParameter = null;
                }
            }
        }


        /// <summary>
        /// Builds the parameter array for the call that records a generated or attached document.
        /// The DocGen Audit table goes into the first element.
        /// </summary>
        internal IDbDataParameter[] InitializeGeneratedDocumentDetailsTrakingSpParameters()
        {
            IDbDataParameter[] OSqlParameterList = new IDbDataParameter[2];
            try
            {
                if (OLogMessages != null)
                    OLogMessages.DebugLog("InitializeGeneratedDocumentDetailsTrakingSpParameters : DocGen Audit param initialization started.");
                // Sent as a structured parameter whose name must match the audit procedure's
                // declaration.
                OSqlParameterList[0] = new SqlParameter("@DocGenAuditUDT", Get_DocGenAuditUdt_Values());
                if (OLogMessages != null)
                    OLogMessages.DebugLog("InitializeGeneratedDocumentDetailsTrakingSpParameters : DocGen Audit param initialization completed.");
                return OSqlParameterList;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                OSqlParameterList = null;
            }
        }

        /// <summary>
        /// Builds one row for the DocGen Audit user-defined table type. It records the transaction
        /// keys and template, whether the document was imported or generated, where it was written,
        /// and which system and application produced it.
        /// </summary>
        DataTable Get_DocGenAuditUdt_Values()
        {
            DataTable OTableValuedTypeDocGenParameter = null;

            try
            {
                OTableValuedTypeDocGenParameter = new DataTable("DocGenAuditUdtParameter");
                OTableValuedTypeDocGenParameter = CreateTableValuedTypeDocGenAuditParameter();

                DataRow ODataRow = OTableValuedTypeDocGenParameter.NewRow();
                ODataRow["PrimaryTransactionNumber"] = OCommonVariables.ODealLevelParameter.PrimaryTransactionNumber;
                ODataRow["SecondaryTransactionNumber"] = OCommonVariables.ODealLevelParameter.SecondaryTransactionNumber;
                ODataRow["TertiaryTransactionNumber"] = OCommonVariables.ODealLevelParameter.TertiaryTransactionNumber;
                // CustomerId, TransactionEntityID and Template_Id are int columns. A value that
                // cannot be converted to int makes this assignment throw.
                ODataRow["CustomerId"] = OCommonVariables.ODealLevelParameter.TransactionCustomerId;
                ODataRow["TransactionEntityID"] = OCommonVariables.ODealLevelParameter.TransactionEntityId;
                ODataRow["TransactionType"] = OCommonVariables.OProgramRequestParamter.TransactionType;
                ODataRow["TransactionEventCode"] = OCommonVariables.OProgramRequestParamter.TransactionEventCode;
                ODataRow["TransactionProductCode"] = OCommonVariables.ODealLevelParameter.TransactionProductCode;
                ODataRow["Template_Id"] = OCommonVariables.ODealLevelParameter.TransactionTemplateId;
                // Every audit row is written as active.
                ODataRow["ActiveYN_Flag"] = "Y";
                // A row counts as imported only when an attached path and a calling application
                // are both non-blank and the caller is not PDFMERGINGSERVICE (trimmed, any case).
                // For example, an attached path with caller "PdfMergingService " is logged as
                // generated.
                if (!string.IsNullOrEmpty(OCommonVariables.OProgramRequestParamter.AttchedFilePath)
                    && !string.IsNullOrWhiteSpace(OCommonVariables.OProgramRequestParamter.AttchedFilePath)
                    && !string.IsNullOrEmpty(OCommonVariables.OProgramRequestParamter.DocumentGenerationCallingFrom)
                    && !string.IsNullOrWhiteSpace(OCommonVariables.OProgramRequestParamter.DocumentGenerationCallingFrom)
                    && OCommonVariables.OProgramRequestParamter.DocumentGenerationCallingFrom.ToString().ToUpper().Trim() != "PDFMERGINGSERVICE")
                {
                    if (OLogMessages != null)
                        OLogMessages.DebugLog("Get_DocGenAuditUdt_Values.Attached");
                    // Imported documents record the login as Inserted_By and leave Created_By
                    // null, as the existing note explains.
                    ODataRow["ImportYN"] = "Y";
                    ODataRow["Inserted_At"] = System.DBNull.Value;
                    ODataRow["Inserted_By"] = OCommonVariables.OProgramRequestParamter.LoginId;
                    ODataRow["Created_At"] = System.DBNull.Value;
                    ODataRow["Created_By"] = System.DBNull.Value; // Login Id value not sending from Plot data control, so will be used Inserted_by instead of 'Created_By'
                }
                else
                {
                    if (OLogMessages != null)
                        OLogMessages.DebugLog("Get_DocGenAuditUdt_Values.Generated");
                    // Generated documents reverse the pairing, recording the login as Created_By
                    // and leaving Inserted_By null. Both time columns stay DBNull either way.
                    ODataRow["ImportYN"] = "N";
                    ODataRow["Inserted_At"] = System.DBNull.Value;
                    ODataRow["Inserted_By"] = System.DBNull.Value;
                    ODataRow["Created_At"] = System.DBNull.Value;
                    ODataRow["Created_By"] = OCommonVariables.OProgramRequestParamter.LoginId;
                }
                // The path depends only on whether AttchedFilePath is non-blank, not on the
                // calling application. A PDFMERGINGSERVICE call with an attached path is marked
                // generated but still records that path.
                if (!string.IsNullOrEmpty(OCommonVariables.OProgramRequestParamter.AttchedFilePath)
                    && !string.IsNullOrWhiteSpace(OCommonVariables.OProgramRequestParamter.AttchedFilePath))
                    ODataRow["Document_Output_Path"] = OCommonVariables.OProgramRequestParamter.AttchedFilePath;
                else
                    ODataRow["Document_Output_Path"] = OCommonVariables.ODealLevelParameter.TargetFilePath;

                // Only a descriptive label is stored, chosen from the SaveDocumentInDatabase
                // config flag. The actual location is not written here.
                if (OCommonVariables.OConfigDataList.SaveDocumentInDatabase)
                    ODataRow["GeneratedDocLocation"] = "File saved in database";
                else
                    ODataRow["GeneratedDocLocation"] = "File saved on physical location(in output directory-DocMap setting)";

                ODataRow["DocumentGenerationSystem"] = OCommonVariables.OProgramRequestParamter.DocumentGenerationSourceSystem;
                ODataRow["DGT_Generated_BY_Application"] = OCommonVariables.OProgramRequestParamter.DocumentGenerationCallingFrom;
                ODataRow["PelroRio_CommonDbName"] = PELRORIO_DBN.Instance().CommonDBName;
                ODataRow["DCDDbName"] = PELRORIO_DBN.Instance().DCDDBName;
                ODataRow["CustomerDbName"] = PELRORIO_DBN.Instance().CustomerDbName;
                ODataRow["DefinitionDbName"] = PELRORIO_DBN.Instance().DefinitionDBName;
                ODataRow["RatesDbName"] = PELRORIO_DBN.Instance().RatesDBName;
                ODataRow["DocgenDbName"] = PELRORIO_DBN.Instance().DOCGENDBName;

                // DocGenMode must not be null. In batch mode, BATCH (in any case, trimmed)
                // replaces the deal-level Misc1 value.
                if (OCommonVariables.OProgramLevelParameter.DocGenMode.ToUpper().Trim() == "BATCH")
                    ODataRow["Misc1"] = "BATCH";
                else
                    ODataRow["Misc1"] = OCommonVariables.ODealLevelParameter.Misc1;
                // Misc2 to Misc5 are always the deal-level values in the audit row, with no
                // event-based overrides.
                ODataRow["Misc2"] = OCommonVariables.ODealLevelParameter.Misc2;
                ODataRow["Misc3"] = OCommonVariables.ODealLevelParameter.Misc3;
                ODataRow["Misc4"] = OCommonVariables.ODealLevelParameter.Misc4;
                ODataRow["Misc5"] = OCommonVariables.ODealLevelParameter.Misc5;
                OTableValuedTypeDocGenParameter.Rows.Add(ODataRow);
                return OTableValuedTypeDocGenParameter;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                if (OTableValuedTypeDocGenParameter != null)
                {
                    OTableValuedTypeDocGenParameter.Dispose();
                    OTableValuedTypeDocGenParameter = null;
                }
            }
        }
        /// <summary>
        /// Defines the audit table layout, again matched to the server type by column position.
        /// Unlike the DocGen layout, some columns are typed int or DateTime.
        /// </summary>
        private DataTable CreateTableValuedTypeDocGenAuditParameter()
        {
            DataTable OTableValuedTypeDocGenParameter = null;
            try
            {
                OTableValuedTypeDocGenParameter = new DataTable("DocGenParameter");
                OTableValuedTypeDocGenParameter.Columns.Add("PrimaryTransactionNumber");
                OTableValuedTypeDocGenParameter.Columns.Add("SecondaryTransactionNumber");
                OTableValuedTypeDocGenParameter.Columns.Add("TertiaryTransactionNumber");
                OTableValuedTypeDocGenParameter.Columns.Add("CustomerId", typeof(int));
                OTableValuedTypeDocGenParameter.Columns.Add("TransactionEntityID", typeof(int));
                OTableValuedTypeDocGenParameter.Columns.Add("TransactionType");
                OTableValuedTypeDocGenParameter.Columns.Add("TransactionEventCode");
                OTableValuedTypeDocGenParameter.Columns.Add("TransactionProductCode");
                OTableValuedTypeDocGenParameter.Columns.Add("Template_Id", typeof(int));
                OTableValuedTypeDocGenParameter.Columns.Add("ActiveYN_Flag");
                // The DateTime columns allow DBNull, which both branches of
                // Get_DocGenAuditUdt_Values assign to Inserted_At and Created_At.
                OTableValuedTypeDocGenParameter.Columns.Add("Inserted_At", typeof(DateTime));
                OTableValuedTypeDocGenParameter.Columns.Add("Inserted_By");
                OTableValuedTypeDocGenParameter.Columns.Add("ImportYN");
                OTableValuedTypeDocGenParameter.Columns.Add("Created_At", typeof(DateTime));
                OTableValuedTypeDocGenParameter.Columns.Add("Created_By");
                OTableValuedTypeDocGenParameter.Columns.Add("Document_Output_Path");
                OTableValuedTypeDocGenParameter.Columns.Add("GeneratedDocLocation");
                OTableValuedTypeDocGenParameter.Columns.Add("DocumentGenerationSystem");
                OTableValuedTypeDocGenParameter.Columns.Add("DGT_Generated_BY_Application");
                OTableValuedTypeDocGenParameter.Columns.Add("PelroRio_CommonDbName");
                OTableValuedTypeDocGenParameter.Columns.Add("DCDDbName");
                OTableValuedTypeDocGenParameter.Columns.Add("CustomerDbName");
                OTableValuedTypeDocGenParameter.Columns.Add("DefinitionDbName");
                OTableValuedTypeDocGenParameter.Columns.Add("RatesDbName");
                OTableValuedTypeDocGenParameter.Columns.Add("DocgenDbName");
                OTableValuedTypeDocGenParameter.Columns.Add("Misc1");
                OTableValuedTypeDocGenParameter.Columns.Add("Misc2");
                OTableValuedTypeDocGenParameter.Columns.Add("Misc3");
                OTableValuedTypeDocGenParameter.Columns.Add("Misc4");
                OTableValuedTypeDocGenParameter.Columns.Add("Misc5");
                return OTableValuedTypeDocGenParameter;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                if (OTableValuedTypeDocGenParameter != null)
                {
                    OTableValuedTypeDocGenParameter.Dispose();
                    OTableValuedTypeDocGenParameter = null;
                }
            }
        }

    }
}
