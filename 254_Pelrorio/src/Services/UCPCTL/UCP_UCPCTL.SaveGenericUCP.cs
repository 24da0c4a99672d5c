/*
 * Imports deal records from uploaded sheet XML or from RFQ XML, and works out whether a record
 * matches an existing deal. SaveGenericUCP reads the XML into a DataSet and passes each master row
 * to ImportGenericUCPDealData. That method checks the template, prepares the row, saves it through
 * InsertALL and may then save schedules and basket entries. Rows share instance fields: the caller
 * clears blnHardBlockError and sWarningText before each row and reads them back afterwards to
 * decide whether to go on or roll back the batch. The amend checks pack link-field names and
 * values into parallel arrays for the deal lookup.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Web;
using System.Xml;
using PelroRio.Services.UCPCTL.DB_Provider;
using Newtonsoft.Json;
using PelroRio.Services.UCPCTL.Common;
using System.ServiceModel;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.SVCLib.Core.Com;
using System.ComponentModel.Design;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.DataContracts.UCPCTL;


namespace PelroRio.Services.UCPCTL
{
    public partial class UCP_UCPCTL : IUCP_UCPCTL
    {
        /// <summary>
        /// Treats the input as a row of Y/N flags in which each checked index maps to one label,
        /// and returns the label for the highest index that holds 'Y', upper-cased; for example, a
        /// 'Y' only at index 1 gives "BACK TO BACK". Only an uppercase 'Y' sets a flag, so 'y' or
        /// any other character counts as unset.
        /// </summary>
        private string GetHedgeType(string sHedgingType)
        {
            try
            {
                string hedgingType = string.Empty;
                if (!string.IsNullOrEmpty(sHedgingType))
                {
                    // Position 0 and position 8 of the flag string are never read. Later positions
                    // override earlier ones, so with "NYYN" position 2 wins and the result is
                    // "DYNAMIC".
                    char[] count = sHedgingType.ToCharArray();
                    // The length guards let short strings through: a two-character input such as
                    // "NY" passes only this first check and returns "BACK TO BACK", while every
                    // later index is skipped without an out-of-range read.
                    if (count.Length >= 2 && count[1] == 'Y')
                    {
                        hedgingType = "Back to Back";
                    }
                    if (count.Length >= 3 && count[2] == 'Y')
                    {
                        hedgingType = "Dynamic";
                    }
                    if (count.Length >= 4 && count[3] == 'Y')
                    {
                        hedgingType = "Order";
                    }
                    if (count.Length >= 5 && count[4] == 'Y')
                    {
                        hedgingType = "Pooling";
                    }
                    if (count.Length >= 6 && count[5] == 'Y')
                    {
                        hedgingType = "Product";
                    }
                    if (count.Length >= 7 && count[6] == 'Y')
                    {
                        hedgingType = "RFQ";
                    }
                    if (count.Length >= 8 && count[7] == 'Y')
                    {
                        hedgingType = "Market";
                    }
                    // Index 9 maps to UDF; with 'Y' at both index 7 and index 9, the later check
                    // overwrites "Market" and the result is "UDF".
                    if (count.Length >= 10 && count[9] == 'Y')
                    {
                        hedgingType = "UDF";
                    }
                    if (count.Length >= 11 && count[10] == 'Y')
                    {
                        hedgingType = "Price";
                    }

                }
                // Returns an empty string when the input is null, empty, or has no 'Y' at any
                // checked position.
                return (hedgingType.ToUpper());
            }
            catch (Exception Excep)
            {
                throw Excep;
            }
        }
        /// <summary>
        /// Looks up the template's interface link fields and fills each one from the matching
        /// Field_Value in the supplied app-table data. It then asks IsMigrationAmendMode for an
        /// existing deal id. Unless it returns early, it sets both ref modes, with sUCPMode UCPQEN
        /// in either case and sIUMode UPDATE or INSERT, and it returns the found id or -1.
        /// </summary>
        private long CheckMigrationAmendMode(UCPAppTablesData[] oUCPAppTablesData, string Template_ID, string Template_Code, ref string sUCPMode, ref string sIUMode, long sEntityID)
        {
            DataTable dtInterfaceLinkFields = null;
            string[] interfacekeyfieldNames = null;
            string[] interfacekeyfieldValues = null;
            try
            {
                long sRetVal = -1;
                // Convert.ToInt32 throws on a non-numeric Template_ID, and the exception leaves
                // through the catch below with its type unchanged.
                dtInterfaceLinkFields = oDB.GetInterfaceLinkFieldName(Convert.ToInt32(Template_ID));

                // With no link-field table or no input data the mode references are left unchanged
                // and -1 is returned.
                if (dtInterfaceLinkFields != null && oUCPAppTablesData != null)
                {
                    // Field_Value is added as a string column that holds the value found for each
                    // link field; the second loop reads names and values back from these rows in
                    // row order.
                    dtInterfaceLinkFields.Columns.Add("Field_Value");
                    if (dtInterfaceLinkFields.Rows.Count > 0)
                    {
                        for (int i = 0; i <= dtInterfaceLinkFields.Rows.Count - 1; i++)
                        {
                            // Array.Find returns the first element whose Field_Name equals the
                            // link field's name exactly and case-sensitively, so when a field name
                            // appears twice in the input, only its first value is used.
                            UCPAppTablesData oUCPAppTablesData_temp = Array.Find<UCPAppTablesData>(oUCPAppTablesData, delegate (UCPAppTablesData InterfaceData)
                                { return InterfaceData.Field_Name == dtInterfaceLinkFields.Rows[i]["Field_Name"].ToString(); });
                            // Link fields absent from the supplied data keep a null Field_Value,
                            // which becomes an empty string when copied into the key arrays.
                            if (oUCPAppTablesData_temp != null)
                            {
                                if (string.IsNullOrEmpty(oUCPAppTablesData_temp.Field_Value) == true)
                                {
                                    // The blank-field message is appended to the shared warning
                                    // text, so callers see it alongside any earlier warnings for
                                    // the same record.
                                    sWarningText = sWarningText + " || Reference field " + oUCPAppTablesData_temp.Field_Name + " is blank.";
                                    // Returning here skips setting the mode references, so the
                                    // caller keeps whatever sUCPMode and sIUMode it passed in.
                                    return -1;
                                }
                                dtInterfaceLinkFields.Rows[i]["Field_Value"] = oUCPAppTablesData_temp.Field_Value;
                            }
                            oUCPAppTablesData_temp = null;
                        }

                        // The second pass copies the row-ordered names and values into parallel
                        // arrays, so index k in both arrays refers to the same link field when
                        // IsMigrationAmendMode receives them.
                        for (int i = 0; i <= dtInterfaceLinkFields.Rows.Count - 1; i++)
                        {
                            if (interfacekeyfieldNames == null)
                            {
                                // The arrays start at length 2 and then grow by one per further
                                // row, so with N link fields they hold N+1 slots (for example 3
                                // fields give length 4) and the last slot stays null.
                                Array.Resize<string>(ref interfacekeyfieldNames, 2);
                                Array.Resize<string>(ref interfacekeyfieldValues, 2);
                            }
                            else
                            {
                                Array.Resize<string>(ref interfacekeyfieldValues, interfacekeyfieldValues.Length + 1);
                                Array.Resize<string>(ref interfacekeyfieldNames, interfacekeyfieldNames.Length + 1);
                            }
                            interfacekeyfieldNames[i] = dtInterfaceLinkFields.Rows[i]["Field_Name"].ToString();
                            interfacekeyfieldValues[i] = dtInterfaceLinkFields.Rows[i]["Field_Value"].ToString();

                        }

                        // This is reached only when at least one link field exists; with none,
                        // sRetVal stays -1 and the branch below selects INSERT.
                        sRetVal = IsMigrationAmendMode(interfacekeyfieldNames, interfacekeyfieldValues, Convert.ToInt32(Template_ID), Template_Code, sEntityID);
                    }
                    // Any positive id from the lookup means an existing deal was matched and the
                    // record is saved as an amendment; zero or negative means a fresh insert.
                    if (sRetVal > 0)
                    {
                        sUCPMode = "UCPQEN";
                        sIUMode = "UPDATE";
                        return sRetVal;
                    }
                    else
                    {
                        sUCPMode = "UCPQEN";
                        sIUMode = "INSERT";
                        sRetVal = -1;
                        return sRetVal;
                    }
                }
                else
                {
                    return -1;
                }
            }
            catch (Exception Excep)
            {
                throw Excep;
            }
            finally
            {
                dtInterfaceLinkFields = null;
                interfacekeyfieldNames = null;
                interfacekeyfieldValues = null;
            }
        }
        /// <summary>
        /// Gets each interface link field's value from the uploaded row through the column mapping:
        /// it picks a mapped Excel column that exists in the sheet and reads that cell's text. It
        /// then calls the UDF lookup or the standard lookup, depending on sHedgingType. Unlike
        /// CheckMigrationAmendMode, it sets no modes and returns the lookup result unchanged, so a
        /// zero from the lookup is passed back as zero and not turned into -1.
        /// </summary>
        private long CheckAmendMode(DataTable dtMapping, DataRow drData, string Template_ID, string Template_Code, long sEntityID, string sHedgingType, string noteMasterID)
        {
            DataTable dtInterfaceLinkFields = null;
            string[] interfacekeyfieldNames = null;
            string[] interfacekeyfieldValues = null;
            long sRetVal = -1;
            string excelColumnName = string.Empty;
            try
            {
                // The blank check below evaluates this setting second in its && condition, so it
                // is upper-cased and compared with YES only when a key cell is actually blank.
                string sCheckBlankValueOfInterfaceKeyInAmendMode = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UCPCheckBlankValueOfInterfaceKeyInAmendMode", sEntityID);
                dtInterfaceLinkFields = oDB.GetInterfaceLinkFieldName(Convert.ToInt32(Template_ID));
                // When the link-field table itself is null, neither branch runs, sRetVal keeps its
                // initial -1, and that is returned.
                if (dtInterfaceLinkFields != null)
                {
                    dtInterfaceLinkFields.Columns.Add("Field_Value");
                    if (dtInterfaceLinkFields.Rows.Count > 0)
                    {
                        for (int i = 0; i <= dtInterfaceLinkFields.Rows.Count - 1; i++)
                        {
                            // A link field with no mapped column present in the sheet makes the
                            // whole check return -1, so the record is treated as new rather than
                            // matched on a partial key.
                            DataRow[] drMappingFields = dtMapping.Select("UDFFieldName='" + dtInterfaceLinkFields.Rows[i]["Field_Name"]?.ToString() + "'").Where(row => drData.Table.Columns.Contains(row["ExcelColumnName"].ToString())).ToArray();
                            if (drMappingFields.Length > 0)
                            {

                                // The first mapping row whose Excel column exists in the uploaded
                                // sheet supplies the value; drMappingFields is already known to be
                                // non-empty here, so index 0 cannot be out of range.
                                excelColumnName = dtMapping.Select("UDFFieldName='" + dtInterfaceLinkFields.Rows[i]["Field_Name"]?.ToString() + "'").Where(row => drData.Table.Columns.Contains(row["ExcelColumnName"].ToString())).ToArray()[0]["ExcelColumnName"].ToString();
                                // A blank key value stops matching only when the entity setting is
                                // YES; otherwise the blank is stored and used in the lookup like
                                // any other value.
                                if (drData[excelColumnName].ToString() == "" && sCheckBlankValueOfInterfaceKeyInAmendMode.ToUpper() == "YES")
                                {
                                    return sRetVal;
                                }

                                // The cell is stored as text through ToString; a DBNull cell
                                // already counted as blank above because DBNull.ToString returns
                                // empty text, and with the setting off it is stored here as an
                                // empty string.
                                dtInterfaceLinkFields.Rows[i]["Field_Value"] = drData[excelColumnName].ToString();
                            }

                            else
                            {
                                return sRetVal;
                            }
                        }

                        // Names and values are packed in row order with the same layout
                        // CheckMigrationAmendMode uses, so either lookup receives matching
                        // parallel arrays.
                        for (int i = 0; i <= dtInterfaceLinkFields.Rows.Count - 1; i++)
                        {
                            if (interfacekeyfieldNames == null)
                            {
                                // Same sizing as the migration check: N link fields give arrays of
                                // length N+1 with a trailing null entry passed on to the lookup.
                                Array.Resize<string>(ref interfacekeyfieldNames, 2);
                                Array.Resize<string>(ref interfacekeyfieldValues, 2);
                            }
                            else
                            {
                                Array.Resize<string>(ref interfacekeyfieldValues, interfacekeyfieldValues.Length + 1);
                                Array.Resize<string>(ref interfacekeyfieldNames, interfacekeyfieldNames.Length + 1);
                            }
                            interfacekeyfieldNames[i] = dtInterfaceLinkFields.Rows[i]["Field_Name"].ToString();
                            interfacekeyfieldValues[i] = dtInterfaceLinkFields.Rows[i]["Field_Value"].ToString();
                        }
                        // The comparison is exact and case-sensitive, so only the literal "UDF"
                        // routes to the UDF lookup.
                        if (sHedgingType == "UDF")
                        {
                            sRetVal = IsMigrationAmendModeinUDF(interfacekeyfieldNames, interfacekeyfieldValues, Convert.ToInt32(Template_ID), Template_Code, sEntityID);
                        }
                        else
                        {
                            sRetVal = IsMigrationAmendMode(interfacekeyfieldNames, interfacekeyfieldValues, Convert.ToInt32(Template_ID), Template_Code, sEntityID);
                        }
                    }
                    else if (noteMasterID != "0")
                    {
                        sRetVal = Convert.ToInt64(noteMasterID);

                    }
                }

                return sRetVal;
            }
            catch (Exception Excep)
            {
                throw Excep;
            }
            finally
            {
                dtInterfaceLinkFields = null;
                interfacekeyfieldNames = null;
                interfacekeyfieldValues = null;
            }
        }
        #region SaveGenericUCP
        public bool TruncateDealData()
        {
            try
            {

                // Always reports false without touching any data.
                return false;
            }
            catch (Exception Excep)
            {
                throw new PelroRioServiceException(Excep);
            }
        }
        /// <summary>
        /// Returns the data layer's success flag unchanged and wraps any exception in
        /// PelroRioServiceException.
        /// </summary>
        public bool Insert_MGR_control_Summary(UCP_MGR_control_SummaryDTO UMCSDTO)
        {
            try
            {
                bool blnSuccess = oDB.DB_Insert_MGR_control_Summary(UMCSDTO);
                return blnSuccess;
            }
            catch (Exception Excep)
            {
                throw new PelroRioServiceException(Excep);
            }
        }
        /// <summary>
        /// Same pattern as Insert_MGR_control_Summary; the creator, report type and reporting
        /// frequency go to the data layer unchanged alongside the DTO.
        /// </summary>
        public bool Insert_MGR_Failed_Summary(UCP_MGR_Failed_SummaryDTO UMFCDTO, string UMCS_Created_by, string UMCS_Report_Type, string UMCS_Reporting_Frequency)
        {
            try
            {
                bool blnSuccess = oDB.DB_Insert_MGR_Failed_Summary(UMFCDTO, UMCS_Created_by, UMCS_Report_Type, UMCS_Reporting_Frequency);
                return blnSuccess;
            }
            catch (Exception Excep)
            {
                throw new PelroRioServiceException(Excep);
            }
        }
        /// <summary>
        /// Same wrapper pattern for the breakdown DTO; the success flag comes straight from the
        /// data layer, and any exception is wrapped in PelroRioServiceException.
        /// </summary>
        public bool Insert_MGR_Control_Summary_breakdown(UCP_MGR_Control_Summary_breakdownDTO UMCSBDTO, string UMCS_Created_by, string UMCS_Report_Type, string UMCS_Reporting_Frequency)
        {
            try
            {
                bool blnSuccess = oDB.DB_Insert_MGR_Control_Summary_breakdown(UMCSBDTO, UMCS_Created_by, UMCS_Report_Type, UMCS_Reporting_Frequency);
                return blnSuccess;
            }
            catch (Exception Excep)
            {
                throw new PelroRioServiceException(Excep);
            }
        }
        /// <summary>
        /// Unlike the neighbouring wrappers, this one does not wrap exceptions, so callers receive
        /// the data layer's own exception type and not PelroRioServiceException.
        /// </summary>
        public Common_Data[] Get_CommonData_For_ControlSummaryBreakdown(string TELVODEX_Template_Code, string NoteMasterID)
        {
            try
            {
                return oDB.DB_Get_CommonData_For_ControlSummaryBreakdown(TELVODEX_Template_Code, NoteMasterID);
            }
            catch (Exception Excep)
            {
                throw Excep;
            }
        }
        /// <summary>
        /// Serialises the note's simulation rows with DataTable.WriteXml, which by default writes
        /// the data without an inline schema; the StringWriter collects that text, and it is
        /// returned as a string.
        /// </summary>
        public string GetSimulationData(int iNoteMasterId)
        {
            DataTable dtSimulationData = null;
            string sXMLData = string.Empty;
            StringWriter stringWriter = new StringWriter();
            try
            {
                // A null table from the data layer fails at the Rows check that follows, and the
                // caller receives it wrapped in PelroRioServiceException.
                dtSimulationData = oDB.DB_Get_Simulation_Data(iNoteMasterId);

                // A table with no rows yields null rather than an empty XML document.
                if (dtSimulationData.Rows.Count > 0)
                {
                    dtSimulationData.WriteXml(stringWriter);
                    return stringWriter.ToString();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception Excep)
            {
                throw new PelroRioServiceException(Excep);
            }
            finally
            {
                dtSimulationData = null;
            }
        }
        /// <summary>
        /// Same shape as GetSimulationData, but it serialises whatever rows
        /// DB_GetAmendedUnverifiedData returns for the given note id.
        /// </summary>
        public string GetAmendedUnverifiedRecords(int iNoteMasterId)
        {
            DataTable dtGetAmendRecordsData = null;
            string sXMLData = string.Empty;
            StringWriter stringWriter = new StringWriter();
            try
            {
                dtGetAmendRecordsData = oDB.DB_GetAmendedUnverifiedData(iNoteMasterId);

                // No amended unverified rows yields null rather than an empty XML document.
                if (dtGetAmendRecordsData.Rows.Count > 0)
                {
                    dtGetAmendRecordsData.WriteXml(stringWriter);
                    return stringWriter.ToString();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception Excep)
            {
                throw new PelroRioServiceException(Excep);
            }
            finally
            {
                dtGetAmendRecordsData = null;
            }
        }

        /// <summary>
        /// Passes the data layer's string straight through and wraps failures in
        /// PelroRioServiceException.
        /// </summary>
        public string GetDealEntryControlSequence(int TemplateId)
        {
            try
            {
                return oDB.DB_GetDealEntryControlSequence(TemplateId);
            }
            catch (Exception Excep)
            {
                throw new PelroRioServiceException(Excep);
            }
        }
        #endregion
        #region SaveUCP From  Rule Engine
        /// <summary>
        /// Loads the RFQ's XML from GetRFQDetails and marks its first row with a hedging type. It
        /// takes the template code from ER_Product and hands the re-serialised data set to SaveUCP
        /// as an INSERT with note id "0" and source "RFQ". The method returns null when the XML is
        /// empty or yields no table, no rows or no product code.
        /// </summary>
        public ProductDetailsResponse[] SaveGenericUCPFromRFQ(int iRFQid, string loginId)
        {
            DataSet dsUCP = null;
            string sXMLMasterData = null;
            DataTable dtRFQ;
            string templateCode;
            ProductDetailsResponse[] oProductDetailsResponse = null;
            string enableDebugLogFlag = "";
            try
            {
                // globalUserId is a shared field that is filled only when it is empty, so an id
                // set by an earlier call is kept; loginId itself is always the user passed to
                // SaveUCP.
                if (string.IsNullOrEmpty(globalUserId))
                {
                    globalUserId = loginId;
                }
                // The execution log is created once per instance and then reused; its debug switch
                // comes from the UCPMGREnableDebugLog setting for the current iEntityId, after
                // ValidateConfig has been applied to it.
                if (LogExecution == null)
                {
                    enableDebugLogFlag = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UCPMGREnableDebugLog", iEntityId);
                    enableDebugLogFlag = ValidateConfig("UCPMGREnableDebugLog", enableDebugLogFlag);
                    LogExecution = new New_Log("MGRExecution", globalUserId, enableDebugLogFlag, iEntityId);
                }
                LogExecution.debugMessage("SaveGenericUCPFromRFQ started.");
                sXMLMasterData = GetRFQDetails(iRFQid);

                if (!string.IsNullOrEmpty(sXMLMasterData))
                {
                    DataSet dsData = new DataSet("FunctionOutput");
                    XmlTextReader reader = new XmlTextReader(new StringReader((string)sXMLMasterData.ToString()));
                    // Clearing the resolver stops the reader from fetching external entities or
                    // DTDs named in the RFQ XML.
                    reader.XmlResolver = null;
                    dsData.ReadXml(reader);
                    // ReadXml infers the tables from the XML's structure, and the first inferred
                    // table is treated as the RFQ record set.
                    if (dsData.Tables.Count > 0)
                    {
                        dtRFQ = dsData.Tables[0];
                        if (dtRFQ.Rows.Count > 0)
                        {
                            // The hedging type column is inserted at ordinal 1 and fixed to
                            // POOLING for the first RFQ row before the data set is serialised
                            // again for SaveUCP.
                            dtRFQ.Columns.Add("HEDGING TYPE").SetOrdinal(1);
                            dtRFQ.Rows[0]["HEDGING TYPE"] = "POOLING"; ;
                            DataRow drData = dtRFQ.Rows[0];
                            // ER_Product must exist as a column; if it is missing, the DataRow
                            // indexer throws ArgumentException, which the catch below logs and
                            // wraps.
                            templateCode = drData["ER_Product"].ToString();
                            // An RFQ without a product code cannot be mapped to a template, so the
                            // method logs, closes the log buffer and returns null.
                            if (templateCode == "")
                            {
                                LogExecution.debugMessage("Template Code not found for RFQ ID: " + iRFQid.ToString() + Environment.NewLine);
                                LogExecution.debugMessage("SaveGenericUCPFromRFQ ended.");
                                LogExecution.CloseBufferLogFile();
                                return oProductDetailsResponse;
                            }
                            string entityId = drData["ER_Entity_ID"].ToString();
                            // GetXml is called after the column insert, so SaveUCP receives the
                            // added HEDGING TYPE column and its value along with the original RFQ
                            // columns.
                            string sXMLExcel = dsData.GetXml();
                            // Only the first RFQ row is inspected for template code, but the whole
                            // data set XML is passed on.
                            oProductDetailsResponse = SaveUCP(sXMLExcel, loginId, templateCode, "INSERT", "0", "RFQ", "");

                        }
                    }
                }
                if (LogExecution != null)
                {
                    LogExecution.debugMessage("SaveGenericUCPFromRFQ ended.");
                    LogExecution.CloseBufferLogFile();
                }
                return oProductDetailsResponse;
            }
            catch (Exception Excep)
            {
                // On failure the message is logged and the buffer is closed before the exception
                // is wrapped, so each exit where the log exists closes its buffer.
                if (LogExecution != null)
                {
                    LogExecution.errorMessage("Exception in SaveGenericUCPFromRFQ: " + Excep.Message.ToString());
                    LogExecution.CloseBufferLogFile();
                }
                throw new PelroRioServiceException(Excep);
            }
            finally
            {


            }
        }
        #endregion
        #region SaveGenericMigration
        /// <summary>
        /// Processes the rows of the first table in the uploaded XML one by one, collecting one
        /// response and one EQCUploadStatus for each processed row, and then writes the statuses
        /// with saveEQCUploadLog. A null or table-less XML gives an empty master table, so no row
        /// is processed, a null status array is logged and null is returned.
        /// </summary>
        public ProductDetailsResponse[] SaveGenericUCP(string sXMLExcel, string sTemplateCode, string sSubTemplateCode, string hedgingType, string sUserID, string entityID)
        {
            DataTable dtMaster = new DataTable();
            DataSet dsUCP = null;
            string xmlMaster = null;
            dsUCP = null;
            ProductDetailsResponse[] oProductDetailsResponse = null;
            EQCUploadStatus[] LstEqcLog = null;
            // logobj is a shared field that is replaced on every call and handed to each row
            // import.
            logobj = new MyLog(sUserID);
            DateTime Begin = DateTime.Now;
            string enableDebugLogFlag = "";
            string sAbortSubsequentRecordsOnError = "";
            String sNoteMasterID = "";
            string sDeactivateImportedRecordsOnTradeDate = "";
            try
            {
                if (string.IsNullOrEmpty(globalUserId))
                {
                    globalUserId = sUserID;
                }
                if (LogExecution == null)
                {
                    enableDebugLogFlag = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UCPMGREnableDebugLog", iEntityId);
                    enableDebugLogFlag = ValidateConfig("UCPMGREnableDebugLog", enableDebugLogFlag);
                    LogExecution = new New_Log("MGRExecution", globalUserId, enableDebugLogFlag.ToUpper(), iEntityId);
                }
                double exTime = DateTime.Now.Subtract(Begin).TotalMilliseconds;
                LogExecution.debugMessage("SaveGenericUCPstarted.");

                // Any layout is accepted: ReadXml infers the schema, and only Tables[0] supplies
                // the master rows, while the whole data set still goes to each row import as its
                // last argument.
                if (sXMLExcel != null)
                {
                    new StringReader(sXMLExcel);
                    dsUCP = new DataSet();
                    StringReader stregader = new StringReader(sXMLExcel);
                    dsUCP.ReadXml(stregader);
                    if (dsUCP.Tables.Count > 0)
                    {
                        dtMaster = dsUCP.Tables[0];
                    }
                    else
                    {
                        dtMaster = new DataTable();
                    }
                }
                else
                {
                    dtMaster = new DataTable();
                }

                // The entity id is re-read from the user here, so the log created above may have
                // been configured with the previous entity id.
                iEntityId = oDB.GetEntityIdForUser(sUserID);
                // After ValidateConfig the comparison is exact, so only the value "Y" turns on the
                // deactivation step.
                sDeactivateImportedRecordsOnTradeDate = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UCPMGRDeactivateImportedRecordsOnTradeDate", iEntityId);
                sDeactivateImportedRecordsOnTradeDate = ValidateConfig("UCPMGRDeactivateImportedRecordsOnTradeDate", sDeactivateImportedRecordsOnTradeDate);
                // With the flag set, previously imported records are deactivated before any row of
                // this upload is processed.
                if (sDeactivateImportedRecordsOnTradeDate == "Y")
                {
                    LogExecution.debugMessage("Deactivating records of same Trade date started " + Environment.NewLine + "Execution Time:" + exTime.ToString() + " ms" + Environment.NewLine);
                    // Here the id list is empty and only the user id is given, unlike the rollback
                    // in the loop, which passes the ids collected from this upload.
                    oDB.DB_DeactiveImported_Records("", sUserID);
                    LogExecution.debugMessage("Deactivating records of same Trade date ended " + Environment.NewLine + "Execution Time:" + exTime.ToString() + " ms" + Environment.NewLine);
                }
                // R is the next free slot in both result arrays; both grow by one through
                // Array.Resize for each processed row, so they always have the same length.
                int R = 0;
                for (int i = 0; i <= dtMaster.Rows.Count - 1; i++)
                {
                    // The flag is local to each row, and only the abort branch below sets it.
                    bool break_on_error = false;
                    // An empty template code processes no rows, and the response array then stays
                    // null.
                    if (sTemplateCode != "")
                    {
                        Array.Resize<ProductDetailsResponse>(ref oProductDetailsResponse, R + 1);
                        Array.Resize<EQCUploadStatus>(ref LstEqcLog, R + 1);
                        oProductDetailsResponse[R] = new ProductDetailsResponse();
                        LstEqcLog[R] = new EQCUploadStatus();
                        // Hard-block state and warning text are shared fields, so they must be
                        // reset before each row or one row's error would carry into the next.
                        blnHardBlockError = false;
                        sWarningText = "";
                        LogExecution.debugMessage("ImportGenericUCPDealDatastarted.");
                        // Only the first element of the import result is kept for each row.
                        oProductDetailsResponse[R] = ImportGenericUCPDealData(dtMaster.Rows[i], sTemplateCode, sSubTemplateCode, sUserID, entityID, logobj, hedgingType, dsUCP)[0];
                        if (oProductDetailsResponse != null)
                        {
                            LogExecution.debugMessage("UCP Deal data Imported successfully for row no." + (i + 1).ToString() + Environment.NewLine);
                        }
                        // Sec No is optional; when present, it is copied into both the response's
                        // OrderNo and the upload status's SecurityNo.
                        if (dtMaster.Columns.Contains("Sec No"))
                        {
                            oProductDetailsResponse[R].OrderNo = dtMaster.Rows[i]["Sec No"].ToString();
                            LstEqcLog[R].SecurityNo = dtMaster.Rows[i]["Sec No"].ToString();
                        }
                        // RowNumber counts sheet rows from 1, so the third row of the master table
                        // gets 3, even when the response array is shorter than the sheet.
                        oProductDetailsResponse[R].RowNumber = i + 1;
                        LogExecution.debugMessage("ImportGenericUCPDealData ended.");

                        LstEqcLog[R].NoteMasterId = oProductDetailsResponse[R].NoteMasterID;
                        LstEqcLog[R].Status = oProductDetailsResponse[R].WarningMessage;
                        // Ids accumulate newest first, for example "30,20,10", and feed the
                        // rollback if a later row hard-blocks.
                        sNoteMasterID = LstEqcLog[R].NoteMasterId + "," + sNoteMasterID;
                        // Trace: the first row gives "10" + "," + "" = "10,", which is trimmed to
                        // "10", and the next row then gives "20,10".
                        sNoteMasterID = sNoteMasterID.TrimEnd(',');
                        // The setting is read for each row using iEntityId, which was taken from
                        // the user's record just before the loop.
                        sAbortSubsequentRecordsOnError = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UCPMGRAbortSubsequentRecordsOnError", iEntityId);
                        sAbortSubsequentRecordsOnError = ValidateConfig("UCPMGRAbortSubsequentRecordsOnError", sAbortSubsequentRecordsOnError);
                        if (blnHardBlockError)
                        {
                            // With abort enabled, a hard-block deactivates every record saved so
                            // far in this upload and stops the loop; without it only the failing
                            // row is marked and the loop continues.
                            if (sAbortSubsequentRecordsOnError == "Y")
                            {
                                LstEqcLog[R].Status = oProductDetailsResponse[R].WarningMessage + ". " + "Aborting further upload."; ;
                                oProductDetailsResponse[R].WarningMessage = oProductDetailsResponse[R].WarningMessage + ". " + "Aborting further upload.";
                                break_on_error = true;
                                // The collected list already holds the failing row's own id, so
                                // the rollback covers that row together with every earlier row of
                                // this upload.
                                if (sNoteMasterID.Length > 0)
                                {
                                    LogExecution.debugMessage("Deactivating all records of current transaction because of issue in another tranchestarted.");
                                    oDB.DB_DeactiveImported_Records(sNoteMasterID, sUserID);
                                    LogExecution.debugMessage("Deactivating all records of current transaction because of issue in another tranche ended.");
                                }
                            }
                            else
                            {
                                // Without abort, nothing is deactivated; the row only gets the
                                // extra text, and the loop moves on to the next row.
                                LstEqcLog[R].Status = oProductDetailsResponse[R].WarningMessage + ". " + "Aborting further Migration for this record."; ;
                                oProductDetailsResponse[R].WarningMessage = oProductDetailsResponse[R].WarningMessage + ". " + "Aborting further Migration for this record.";
                            }
                        }
                        if (break_on_error == true)
                        {
                            // Breaking before R is incremented keeps the failing row as the last
                            // entry in both arrays, so its status is still logged.
                            break;
                        }
                        else
                        {
                            R++;
                        }
                    }
                }
                LogExecution.debugMessage("SaveEQCUploadLog started " + Environment.NewLine + "Execution Time:" + exTime.ToString() + " ms" + Environment.NewLine);
                // The upload log is written once after the loop, so an exception thrown before
                // this point leaves no status rows for the batch.
                saveEQCUploadLog(LstEqcLog, sUserID);
                LogExecution.debugMessage("SaveEQCUploadLog ended " + Environment.NewLine + "Execution Time:" + exTime.ToString() + " ms" + Environment.NewLine);
                LogExecution.debugMessage("SaveGenericUCP ended " + Environment.NewLine + "Execution Time:" + exTime.ToString() + " ms" + Environment.NewLine);
            }
            catch (Exception Excep)

            {
                if (LogExecution != null)
                {
                    LogExecution.errorMessage("Exception in SaveGenericUCP: " + Excep.Message.ToString());
                    LogExecution.CloseBufferLogFile();
                }
                throw new PelroRioServiceException(Excep);
            }
            finally
            {
                dtMaster = null;
                dsUCP = null;
                xmlMaster = null;

            }
            // Returns the per-row responses in processing order, or null when no row was
            // processed.
            return oProductDetailsResponse;
        }
        /// <summary>
        /// Imports one sheet row: it rejects unknown templates and prepares the row's data
        /// contracts. It then saves through InsertALL in UCPMGR mode with INSERT, and may go on to
        /// save schedules and basket entries. Each outcome comes back as an array whose first
        /// element carries the message, including exceptions, and the result is stored in the
        /// shared oProductDetailsResponse field before it is returned.
        /// </summary>
        private ProductDetailsResponse[] ImportGenericUCPDealData(DataRow drData, string sTemplateCode, string sSubTemplateCode, string sUserID, string entityID, MyLog logobj, string hedgingType, DataSet dataset)
        {
            DataSet dsUCP = null;
            string sUCPMode = "UCPQEN";
            string sIUMode = "INSERT";
            DataTable dtCustTableName = new DataTable();
            DateTime Begin = DateTime.Now;
            string enableDebugLogFlag = "";
            try
            {
                if (string.IsNullOrEmpty(globalUserId))
                {
                    globalUserId = sUserID;
                }
                if (LogExecution == null)
                {
                    enableDebugLogFlag = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UCPMGREnableDebugLog", iEntityId);
                    enableDebugLogFlag = ValidateConfig("UCPMGREnableDebugLog", enableDebugLogFlag);
                    LogExecution = new New_Log("MGRExecution", globalUserId, enableDebugLogFlag.ToUpper(), iEntityId);
                }
                double exTime = DateTime.Now.Subtract(Begin).TotalMilliseconds;
                // An unknown template is a hard-block, so the calling loop may abort the whole
                // upload.
                if (!isValidTemplate(sTemplateCode))
                {
                    oProductDetailsResponse = new ProductDetailsResponse[1];
                    oProductDetailsResponse[0] = new ProductDetailsResponse();
                    blnHardBlockError = true;
                    oProductDetailsResponse[0].WarningMessage = "Invalid Template Found. ";
                    LogExecution.debugMessage("Invalid Template Found while Importing Deal Data " + Environment.NewLine);
                    return oProductDetailsResponse;
                }

                LogExecution.debugMessage("SetDataContractForDealSAveGenericMigrationstarted.");
                // InsertALL and SaveSchedule read the request, app-table, grid, customer,
                // subscription and schedule objects from instance fields, not from locals of this
                // method.
                if (SetDataContractForDealSAveGenericMigration(drData, sTemplateCode, sSubTemplateCode, sUserID, entityID, logobj, hedgingType, sUCPMode, dataset))
                {
                    // The mode switches to UCPMGR only after the data contracts are built, so
                    // building uses UCPQEN and the save uses UCPMGR.
                    sUCPMode = "UCPMGR";
                    LogExecution.debugMessage("SetDataContractForDealSAveGenericMigration ended.");
                    LogExecution.debugMessage("InsertALL started.");
                    oProductDetailsResponse = InsertALL(oProductDetailsRequest, oUCPAppTablesData, oDynamicCustGridData, oStructCustomerInfo, oSubScriptionData, oMutatingSchedule, oRuleSchedule, oPackageSchedule, sUCPMode, sIUMode, "Yes", sUserID, null, null, null, "Y");
                    LogExecution.debugMessage("InsertALL ended.");
                    if (oProductDetailsResponse.Length > 0)
                    {
                        // Schedules are saved only when the template details return Y or YES, in
                        // any case.
                        String sScheduleToBecalled = oDB.GetTemplateDetails(int.Parse(iTemplateID));
                        if (sScheduleToBecalled.ToUpper() == "Y" || sScheduleToBecalled.ToUpper() == "YES")
                        {
                            LogExecution.debugMessage("SaveSchedulestarted.");
                            // The schedule save uses the first response's NoteMasterID; int.Parse
                            // throws on a non-numeric iTemplateID or entityID, and the catch below
                            // turns that into a warning response.
                            SaveSchedule(oMutatingSchedule, oRuleSchedule, oPackageSchedule, oUCPAppTablesData, oProductDetailsResponse[0].NoteMasterID, int.Parse(iTemplateID), int.Parse(entityID), sUCPMode, sIUMode, sUserID, null, null, "Y", "Y");
                            LogExecution.debugMessage("SaveSchedule ended.");
                        }
                        // Basket details are written for every basket size except "7".
                        if (sBasketSize != "7")
                        {
                            LogExecution.debugMessage("insertBasketEntryDetailsstarted.");
                            PelroRio.Service.BasketEntry.BasketArrayEntry busobj = new PelroRio.Service.BasketEntry.BasketArrayEntry();
                            // Basket rows come from the shared dtcustom field, are converted to
                            // BasketEntryDetails, and are tied to the note id returned by
                            // InsertALL.
                            busobj.insertBasketEntryDetails(oProductDetailsResponse[0].NoteMasterID, dtcustom.ToList<PelroRio.Service.BasketEntry.DataContracts.BasketEntryDetails>().ToArray(), sUserID);
                            LogExecution.debugMessage("insertBasketEntryDetails ended.");
                        }
                        // This replaces any warning InsertALL placed on the first response with
                        // the fixed success text.
                        oProductDetailsResponse[0].WarningMessage = "Record Imported Successfully.";
                        if (LogExecution != null)
                        {
                            LogExecution.CloseBufferLogFile();
                        }
                        return (oProductDetailsResponse);
                    }
                    else
                    {
                        // An empty InsertALL result is returned as it is, without the success text
                        // and without the schedule and basket steps.
                        if (LogExecution != null)
                        {
                            LogExecution.CloseBufferLogFile();
                        }
                        return (oProductDetailsResponse);
                    }
                }
                else
                {
                    LogExecution.debugMessage("SetDataContractForDealSAveGenericMigration ended.");
                    oProductDetailsResponse = new ProductDetailsResponse[1];
                    oProductDetailsResponse[0] = new ProductDetailsResponse();
                    // A hard-block failure keeps its specific warning text; only failures without
                    // one get the generic message.
                    if (blnHardBlockError == false)
                    {
                        sWarningText = "Error while importing Record.";
                        LogExecution.debugMessage("Error while importing Record. " + Environment.NewLine);
                    }
                    oProductDetailsResponse[0].WarningMessage = sWarningText;
                    if (LogExecution != null)
                    {
                        LogExecution.CloseBufferLogFile();
                    }
                    return oProductDetailsResponse;
                }

            }
            catch (Exception Excep)
            {
                // Exceptions, including a null result from InsertALL failing at the Length check,
                // are returned as a warning response and not rethrown. blnHardBlockError is not
                // set here, so an exception alone never triggers the caller's abort and rollback.
                oProductDetailsResponse = new ProductDetailsResponse[1];
                oProductDetailsResponse[0] = new ProductDetailsResponse();
                oProductDetailsResponse[0].WarningMessage = Excep.Message.ToString();
                if (LogExecution != null)
                {
                    LogExecution.errorMessage("Exception in ImportGenericUCPDealData: " + Excep.Message.ToString());
                    LogExecution.CloseBufferLogFile();
                }
                return oProductDetailsResponse;
            }
            finally
            {
            }
        }
        #endregion
    }
}
