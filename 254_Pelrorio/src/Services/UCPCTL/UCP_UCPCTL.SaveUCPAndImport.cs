/*
 * Imports deal records, supplied as an XML string built from a spreadsheet, into UCP products, and
 * normalises the configuration and cell values the import needs. SaveUCP and SaveUCP_Migration
 * both call SaveUCP_internal. That method splits the XML into master deal rows, an optional
 * customer grid table and an optional product schedule table, calls ImportUCPDealData once for
 * each row, and finally writes an upload status log. ImportUCPDealData runs
 * SetDataContractForDealSAveMigration, then InsertALL, SaveSchedule and the basket and recipe
 * steps, which read instance fields rather than locals. Per-row outcomes also travel through
 * shared fields such as blnHardBlockError, sWarningText and oProductDetailsResponse, so the order
 * of these calls on an instance matters.
 */
using System;
using System.IO;
using System.Collections;
using System.Linq;
using System.ServiceModel;
using System.Data;
using System.Data.SqlClient;
using System.Xml;
using System.Web;
using System.Web.Script.Services;
using System.Web.Script.Serialization;

using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.LSS;

using PelroRio.NDLib.Core;

using PelroRio.DataContracts.UCPCTL;

using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;

using PelroRio.Services.UCPCTL.Common;


using PelroRio.Service.BasketEntry;
using PelroRio.Service.BasketEntry.DataContracts;

namespace PelroRio.Services.UCPCTL
{
    public partial class UCP_UCPCTL : IUCP_UCPCTL
    {
        #region Formatting Dynamic columns related functions

        /// <summary>
        /// Normalises one customer grid cell value according to the column's Type in the
        /// dtCustomerGridDynamicColumnDetails instance field. When no metadata row matches, it uses
        /// name-based rules for Notional and Quantity. Any other unmatched column only loses its
        /// commas, so "1,000" becomes "1000".
        /// </summary>
        public string getFormatttedCustomerGridValuesGeneric(string sValue, string sColumnName)
        {
            DataRow[] rowFilter = null;
            // The comma stripping runs before the try block, so a null value throws without being
            // logged. The stripped value is also the result for any Type not handled below.
            string sReturnValue = sValue.Replace(",", "");
            try
            {

                // When the metadata field is null, no filter runs and rowFilter stays null, so
                // only the Notional and Quantity fallbacks can apply.
                if (dtCustomerGridDynamicColumnDetails != null)
                {
                    // Selects the metadata rows whose ColumnName equals the given name. Only the
                    // first match is consulted below.
                    rowFilter = dtCustomerGridDynamicColumnDetails.Select("ColumnName='" + sColumnName + "'");
                }
                if (rowFilter != null && rowFilter.Length > 0)
                {

                    // Type is compared upper-cased, so "Amount" and "AMOUNT" both select this
                    // branch.
                    if (rowFilter[0]["Type"].ToString().ToUpper() == "AMOUNT")
                    {
                        if (IsNumeric(sValue))
                        {
                            // SourcingLink becomes the string.Format argument, and 2 is used when
                            // SourcingLink is not numeric. The comma-stripped value is itself the
                            // format string, so a value without placeholders comes back unchanged
                            // apart from its commas: "1,234.5" yields "1234.5" whatever the
                            // argument. A value containing braces makes string.Format throw, and
                            // the catch below logs and rethrows that exception.
                            if (IsNumeric(rowFilter[0]["SourcingLink"]))
                            {
                                sReturnValue = string.Format(sValue.Replace(",", ""), rowFilter[0]["SourcingLink"]);
                            }
                            else
                            {
                                sReturnValue = string.Format(sValue.Replace(",", ""), 2);
                            }
                        }
                        else
                        {
                            // The non-numeric path formats exactly like the numeric one, so text
                            // in an amount column is also returned comma-stripped.
                            if (IsNumeric(rowFilter[0]["SourcingLink"]))
                            {
                                sReturnValue = string.Format(sValue.Replace(",", ""), rowFilter[0]["SourcingLink"]);
                            }
                            else
                            {
                                sReturnValue = string.Format(sValue.Replace(",", ""), 2);
                            }
                        }
                    }
                    else if (rowFilter[0]["Type"].ToString().ToUpper() == "NUMBER")
                    {
                        // NUMBER columns yield the comma-stripped value on both paths. No numeric
                        // conversion or rounding is attempted.
                        if (IsNumeric(sValue))
                        {
                            sReturnValue = sValue.Replace(",", "");
                        }
                        else
                        {
                            sReturnValue = sValue.Replace(",", "");
                        }
                    }
                    else if (rowFilter[0]["Type"].ToString().ToUpper() == "DATE")
                    {
                        // An empty DATE cell becomes today's date through Core_Date.PelroRioDate.
                        // Any other string is passed to the string overload of the same formatter.
                        if (sValue == "")
                        {
                            sReturnValue = Core_Date.PelroRioDate(Convert.ToDateTime(DateTime.Now));
                        }
                        else
                        {
                            sReturnValue = Core_Date.PelroRioDate(sValue);
                        }
                    }
                    else if (rowFilter[0]["Type"].ToString().ToUpper() == "DATETIME")
                    {
                        // Same rule as DATE but with the date-time formatter, so a blank cell
                        // becomes the current date and time.
                        if (sValue == "")
                        {
                            sReturnValue = Core_Date.PelroRioDateTime(Convert.ToDateTime(DateTime.Now));
                        }
                        else
                        {
                            sReturnValue = Core_Date.PelroRioDateTime(sValue);
                        }
                    }
                }
                else if (sColumnName == "Notional")
                {
                    if (IsNumeric(sValue))
                    {
                        sReturnValue = string.Format(sValue.Replace(",", ""), 2);
                    }
                    else
                    {
                        sReturnValue = string.Format(sValue.Replace(",", ""), 2);
                    }
                }
                else if (sColumnName == "Quantity")
                {
                    // Only numeric quantities are reformatted here, with commas removed after
                    // formatting. Non-numeric quantities keep the comma-stripped value set at the
                    // start.
                    if (IsNumeric(sValue))
                    {
                        sReturnValue = string.Format(sValue, 2).Replace(",", "");
                    }
                }
                return sReturnValue;

            }
            catch (Exception ex)
            {
                // The log call is guarded because LogExecution may not exist yet. The exception is
                // rethrown unwrapped, whereas ValidateConfig wraps it in PelroRioServiceException.
                if (LogExecution != null)
                {
                    LogExecution.errorMessage("Exception in getFormatttedCustomerGridValuesGeneric: " + ex.Message.ToString());
                }
                throw ex;

            }
        }
        #endregion

        #region CONFIG VALIDATION
        /// <summary>
        /// Reduces a configuration string to "Y" or "N". A blank value defaults to "Y" for the five
        /// log-related settings listed and to "N" for every other name. Any value starting with y
        /// or Y then becomes "Y", so "yes" gives "Y" while "true" or "no" gives "N". A null value
        /// skips the blank check, fails on ToUpper and surfaces as a PelroRioServiceException.
        /// </summary>
        public string ValidateConfig(string sConfigName, string sConfigValue)
        {
            try
            {

                if (sConfigValue == "")
                {
                    if (sConfigName == "UCPMGREnableDebugLog" || sConfigName == "UCPMGRAllowFunctionExecutionLog" || sConfigName == "UCPMGREnableBridgeLog" ||
                        sConfigName == "UCPMGRAllowIntersectionLog" || sConfigName == "UCPMGRAllowScheduleLog")
                    {
                        sConfigValue = "Y";
                    }
                    else
                    {
                        sConfigValue = "N";
                    }
                }
                // This check runs after the blank default, so a defaulted "Y" or "N" passes
                // through unchanged.
                if (sConfigValue.ToUpper().StartsWith("Y"))
                {
                    sConfigValue = "Y";
                }
                else
                {
                    sConfigValue = "N";
                }
                return sConfigValue;
            }
            catch (Exception ex)
            {
                if (LogExecution != null)
                {
                    LogExecution.errorMessage("Exception in ValidateConfig: " + ex.Message.ToString());
                    // Flushes the buffered execution log before the exception is wrapped and
                    // rethrown to the caller.
                    LogExecution.CloseBufferLogFile();
                }
                throw new PelroRioServiceException(ex);
            }

        }
        #endregion

        #region SaveUCP function
        /// <summary>
        /// Migration entry point that takes an array of requests. Only the first element is used:
        /// further elements are ignored, and an empty array throws before any processing. Unlike
        /// SaveUCP, it forwards the four Misc values.
        /// </summary>
        public ProductDetailsResponse[] SaveUCP_Migration(SaveUCPRequest[] orequest)

        {
            return SaveUCP_internal(orequest[0].sXMLExcel, orequest[0].sUserID, orequest[0].sTemplateCodeScreen, orequest[0].sMode, orequest[0].sNoteMasterId, orequest[0].migrationMode, orequest[0].entryType, orequest[0].Misc1, orequest[0].Misc2, orequest[0].Misc3, orequest[0].Misc4);
        }

        /// <summary>
        /// Entry point with plain parameters. migrationMode defaults to DOCGEN, entryType to empty,
        /// and the Misc values stay empty.
        /// </summary>
        public ProductDetailsResponse[] SaveUCP(string sXMLExcel, string sUserID, string sTemplateCodeScreen, string sMode, string sNoteMasterId, string migrationMode = "DOCGEN", string entryType = "")
        {
            return SaveUCP_internal(sXMLExcel, sUserID, sTemplateCodeScreen, sMode, sNoteMasterId, migrationMode, entryType);
        }

        /// <summary>
        /// Processes every master deal row in the XML. For each row it resolves the template code
        /// and hedging type, imports the row through ImportUCPDealData and keeps one response and
        /// one upload status. The status log is saved once at the end. Returns null when no row had
        /// a template code, because the result arrays only grow inside the loop.
        /// </summary>
        public ProductDetailsResponse[] SaveUCP_internal(string sXMLExcel, string sUserID, string sTemplateCodeScreen, string sMode, string sNoteMasterId, string migrationMode = "DOCGEN", string entryType = "", string Misc1 = "", string Misc2 = "", string Misc3 = "", string Misc4 = "")
        {
            DataTable dtMasterDeal = new DataTable();
            DataTable dtCustomerGridExcel = new DataTable();
            DataTable dtProductScheduleExcel = new DataTable();
            string sCustomergridData = null;
            String strProductScheduleData = null;
            DataSet dsGridData = null;

            ProductDetailsResponse[] arrProductDetailsResponse = null;
            // Both result arrays start null and grow by one element per row that reaches the
            // import, so their indexes stay aligned.
            EQCUploadStatus[] EQCUploadStatusData = null; DataSet dsMaster = null; string sTemplateCode = "";
            MyLog logobj = new MyLog(sUserID);
            DateTime dtNow = DateTime.Now; string sConfigEnableDebugLog = ""; string sAbortSubsequentRecordsOnError = "";
            string sScheme = "";
            // gID is declared outside the row loop. A row without a Subtemplate_Id column
            // therefore reuses the previous row's value, or 0 for the first row.
            string gID = "0";
            try
            {
                double diff = DateTime.Now.Subtract(dtNow).TotalMilliseconds;
                // globalUserId is instance state filled only when blank, so the first user id seen
                // by this instance is the one the execution log is created with.
                if (globalUserId == "" || globalUserId == null)
                {
                    globalUserId = sUserID;
                }
                // The entity id and code go into instance fields that the entity config lookups
                // below and the import steps read.
                iEntityId = oDB.GetEntityIdForUser(sUserID);
                sEntityCode = oDB.GetEntityCodeFromID(iEntityId);

                // The execution log is created once per instance. Its debug level comes from the
                // entity's UCPMGREnableDebugLog setting, which ValidateConfig turns into Y when
                // blank.
                if (LogExecution == null)
                {
                    sConfigEnableDebugLog = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UCPMGREnableDebugLog", iEntityId, "");
                    sConfigEnableDebugLog = ValidateConfig("UCPMGREnableDebugLog", sConfigEnableDebugLog);
                    LogExecution = new New_Log("MGRExecution", globalUserId, sConfigEnableDebugLog.ToUpper(), iEntityId);
                }


                LogExecution.debugMessage("Date:-" + System.DateTime.Now.ToString("dd-MMM-yyyy HH:mm:ss:ffffff") + System.Environment.NewLine);
                LogExecution.debugMessage("SaveUCP started.");

                sTemplateCode = sTemplateCodeScreen;


                LogExecution.debugMessage("XML string:" + sXMLExcel + System.Environment.NewLine);

                XmlNodeList customergridinfonodes;
                XmlNodeList okparameters;
                XmlDocument doc;

                // The master deals are the first table the DataSet infers from the XML. XML that
                // yields no tables leaves an empty table, so the row loop does nothing.
                if (sXMLExcel != null)
                {
                    dsMaster = new DataSet();
                    TextReader stringReader = new StringReader(sXMLExcel);
                    dsMaster.ReadXml(stringReader);
                    if (dsMaster.Tables.Count > 0)
                    {
                        dtMasterDeal = dsMaster.Tables[0];
                    }
                    else
                    {
                        dtMasterDeal = new DataTable();
                    }

                }
                else
                {
                    dtMasterDeal = new DataTable();
                }
                // The XML is parsed again as a document so the nested CustomerGridInfo and
                // ProductScheduleInfo sections can be cut out. dsMaster was already read from the
                // unmodified string, so removing nodes here does not change dtMasterDeal.
                doc = new XmlDocument();
                doc.LoadXml(sXMLExcel);
                // Only the first CustomerGridInfo element anywhere in the document is used. Its
                // outer XML is kept for a separate DataSet, and the node is removed from doc.
                customergridinfonodes = doc.DocumentElement.SelectNodes("//CustomerGridInfo");
                if (customergridinfonodes.Count > 0)
                {
                    XmlNode xd = customergridinfonodes[0];
                    sCustomergridData = xd.OuterXml;
                    xd.ParentNode.RemoveChild(xd);
                    sXMLExcel = doc.OuterXml;
                }
                // The customer grid table stays empty when the section is missing or the section
                // yields no tables.
                if (sCustomergridData != null && sCustomergridData != "")
                {
                    dsGridData = new DataSet();
                    TextReader stringReader = new StringReader(sCustomergridData);
                    dsGridData.ReadXml(stringReader);
                    if (dsGridData.Tables.Count > 0)
                    {
                        dtCustomerGridExcel = dsGridData.Tables[0];
                    }
                    else
                    {
                        dtCustomerGridExcel = new DataTable();
                    }

                }

                // The same extraction is repeated for the first ProductScheduleInfo element, and
                // dsGridData is reused for the schedule DataSet.
                okparameters = doc.DocumentElement.SelectNodes("//ProductScheduleInfo");
                if (okparameters.Count > 0)
                {
                    XmlNode xd = okparameters[0];
                    strProductScheduleData = xd.OuterXml;
                    xd.ParentNode.RemoveChild(xd);
                    sXMLExcel = doc.OuterXml;
                }
                if (strProductScheduleData != null && strProductScheduleData != "")
                {
                    dsGridData = new DataSet();
                    TextReader stringReader = new StringReader(strProductScheduleData);
                    dsGridData.ReadXml(stringReader);
                    if (dsGridData.Tables.Count > 0)
                    {
                        dtProductScheduleExcel = dsGridData.Tables[0];
                    }
                    else
                    {
                        dtProductScheduleExcel = new DataTable();
                    }

                }


                // The user's group code feeds the access matrix lookup that can supply a default
                // hedging type.
                string sGroupCode = oDB.DB_GetUserGroup(sUserID);

                // When this setting is enabled, earlier imported records are deactivated once,
                // before any row is processed. Here the id list is empty, whereas the abort path
                // later passes the ids imported in this call.
                string sConfigDeactivateImportedRecordsOnTradeDate = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UCPMGRDeactivateImportedRecordsOnTradeDate", iEntityId, "");
                sConfigDeactivateImportedRecordsOnTradeDate = ValidateConfig("UCPMGRDeactivateImportedRecordsOnTradeDate", sConfigDeactivateImportedRecordsOnTradeDate);
                if (sConfigDeactivateImportedRecordsOnTradeDate == "Y")
                {
                    LogExecution.debugMessage("Deactivating records of same Trade date started.");
                    oDB.DB_DeactiveImported_Records("", sUserID);
                    LogExecution.debugMessage("Deactivating records of same Trade date ended.");
                }

                // Comma-separated note master ids of rows imported in this call, newest first. If
                // a later row aborts the run, these ids are deactivated.
                string sNoteMasterIds = "";

                // Index into the result arrays. It does not advance for rows skipped for a missing
                // template code, so it can lag behind iCount.
                int iRowIndex = 0;


                // Rows are processed in sheet order. The abort setting is read again on every
                // pass.
                for (int iCount = 0; iCount <= dtMasterDeal.Rows.Count - 1; iCount++)
                {
                    bool bSaveFailed = false;
                    string sHedgType = "";

                    sAbortSubsequentRecordsOnError = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UCPMGRAbortSubsequentRecordsOnError", iEntityId, "");
                    sAbortSubsequentRecordsOnError = ValidateConfig("UCPMGRAbortSubsequentRecordsOnError", sAbortSubsequentRecordsOnError);
                    // A template code from the screen applies to every row. Otherwise each row
                    // supplies its own in its first column.
                    if (sTemplateCodeScreen == "" || sTemplateCodeScreen == null)
                    {
                        sTemplateCode = dtMasterDeal.Rows[iCount][0].ToString();
                    }
                    else
                    {
                        sTemplateCode = sTemplateCodeScreen;
                    }

                    // A row without a template code produces no result entry. It ends the whole
                    // loop when aborting on error is enabled, and is skipped otherwise.
                    if (sTemplateCode == "")
                    {
                        LogExecution.debugMessage("Template code does not found." + System.Environment.NewLine);
                        if (sAbortSubsequentRecordsOnError == "Y")
                        {
                            break;
                        }
                        else
                        {
                            continue;
                        }
                    }
                    else
                    {
                        LogExecution.debugMessage("Template Code:- " + sTemplateCode);
                    }
                    // The starting hedging type comes from the note master's static data when a
                    // real id is given. Blank, -1 and 0 mean no note master and give Product, as
                    // does an id with no static data. A non-numeric id makes Convert.ToInt64
                    // throw, which ends the whole call through the outer catch.
                    if (sNoteMasterId == "" || sNoteMasterId == "-1" || sNoteMasterId == "0")
                    {
                        sHedgType = "Product";
                    }
                    else
                    {
                        DataTable dtStaticData = oDB.DB_GetStaticData(Convert.ToInt64(sNoteMasterId));
                        if (dtStaticData.Rows.Count > 0)
                        {
                            sHedgType = dtStaticData.Rows[0]["Hedging_Type"].ToString();
                        }
                        else
                        {
                            sHedgType = "Product";
                        }
                    }

                    // Only sheets with more than two columns can override the hedging type: first
                    // from a HEDGING TYPE or HEDGING_TYPE column, otherwise from the template's
                    // scheme string.
                    if (dtMasterDeal.Columns.Count > 2)
                    {
                        if (dtMasterDeal.Columns.Contains("HEDGING TYPE"))
                        {
                            sHedgType = dtMasterDeal.Rows[iCount]["HEDGING TYPE"].ToString();
                        }
                        else if (dtMasterDeal.Columns.Contains("HEDGING_TYPE"))
                        {
                            sHedgType = dtMasterDeal.Rows[iCount]["HEDGING_TYPE"].ToString();
                        }
                        else
                        {
                            // The ten names map to scheme positions 1 to 10, so the name at index
                            // n is enabled by the character at position n + 1.
                            string[] sTypes = new[] { "Back to Back", "Dynamic", "Order", "Pooling", "Product", "RFQ", "Market", "Recipe Mode", "UDF", "Price" };
                            ArrayList arMapping = new ArrayList();
                            DataTable dt1 = oDB.GetTempCodenSchemeAlias("", sTemplateCode);
                            sHedgType = "";
                            if (dt1.Rows.Count > 0)
                            {
                                // sScheme is declared outside the loop, so when the template
                                // lookup returns no rows the previous row's scheme is kept. For a
                                // scheme of at least 12 characters, any character other than Y at
                                // position 11 discards the scheme and takes the user's default
                                // hedging type from the access matrix instead.
                                sScheme = dt1.Rows[0]["HedgingType"].ToString();
                                if (sScheme != "" && sScheme.Length >= 12)
                                {
                                    if (sScheme.Substring(11, 1).ToString() != "Y")
                                    {
                                        sScheme = "";
                                        DataTable dt2 = oDB.DB_GetStaticAccessMatrixData(sGroupCode, sUserID, iEntityId.ToString());
                                        if (dt2.Rows.Count > 0)
                                        {
                                            sHedgType = dt2.Rows[0]["USAM_DefaultHedgingType"].ToString();
                                        }
                                    }
                                }
                            }

                            // With no usable scheme, every one of the ten types is treated as
                            // enabled.
                            if (sScheme == "")
                            {
                                sScheme = "NYYYYYYYYYYN";
                            }

                            // Collects the enabled names, skipping the first and last scheme
                            // characters, then picks the alphabetically first. With the default
                            // NYYYYYYYYYYN all ten qualify and the sort yields Back to Back. A
                            // scheme enabling only positions 5 and 6 gives Pooling and Product, so
                            // Pooling is chosen. The loop relies on schemes of at most 12
                            // characters, since only ten names exist.
                            if (sHedgType == "")
                            {
                                char[] arr = sScheme.ToCharArray();
                                for (int cntr = 1; cntr < sScheme.Length - 1; cntr++)
                                {
                                    if (arr[cntr] == 'Y' && sTypes[cntr - 1] != "")
                                    {
                                        arMapping.Add(sTypes[cntr - 1]);
                                    }
                                }
                                // When no position is enabled, the type falls back to Product.
                                if (arMapping.Count > 0)
                                {
                                    arMapping.Sort();
                                    sHedgType = arMapping[0].ToString();
                                }
                                else
                                {
                                    sHedgType = "Product";
                                }
                            }
                        }
                        // Subtemplate_Id is only read on sheets with more than two columns.
                        if (dtMasterDeal.Columns.Contains("Subtemplate_Id"))
                        {
                            gID = dtMasterDeal.Rows[iCount]["Subtemplate_Id"].ToString();
                        }
                    }


                    // The chosen type is also stored in the sHedgingType1 instance field before
                    // the import runs.
                    sHedgingType1 = sHedgType;

                    LogExecution.debugMessage("Selected Hedging Type:  " + sHedgType);
                    LogExecution.debugMessage("Subtemplate Id:  " + gID);

                    if (sTemplateCode != "")
                    {
                        // Both arrays grow by one before the import so this row's slot exists.
                        // Array.Resize keeps the earlier entries.
                        Array.Resize(ref arrProductDetailsResponse, iRowIndex + 1);
                        Array.Resize(ref EQCUploadStatusData, iRowIndex + 1);
                        arrProductDetailsResponse[iRowIndex] = new ProductDetailsResponse();
                        EQCUploadStatusData[iRowIndex] = new EQCUploadStatus();

                        // These shared fields are reset for each row, because the import path sets
                        // them to report a blocking error and its message.
                        blnHardBlockError = false; sWarningText = "";
                        LogExecution.debugMessage("ImportUCPDealData started.");

                        // ImportUCPDealData returns a one-element array on each of its error
                        // paths. Only the first element is kept as this row's response.
                        arrProductDetailsResponse[iRowIndex] = ImportUCPDealData(sTemplateCode, gID, sUserID, dtMasterDeal.Rows[iCount], sHedgType, sUserID, logobj, sMode, sNoteMasterId, dtMasterDeal, migrationMode, entryType, dtCustomerGridExcel, dtProductScheduleExcel, dsMaster)[0];

                        LogExecution.debugMessage("ImportUCPDealData ended.");
                        if (arrProductDetailsResponse != null)
                        {
                            // An empty warning counts as a successful import. Any warning text
                            // sends the row to the not-saved branch.
                            if (arrProductDetailsResponse[iRowIndex].WarningMessage.Trim() == "")
                            {
                                LogExecution.debugMessage("UCP Deal data Imported successfully for row no: " + Convert.ToString(iCount + 1));
                                // When present, the Sec No column is copied as both the order
                                // number of the response and the security number of the status
                                // entry.
                                if (dtMasterDeal.Columns.Contains("Sec No"))
                                {
                                    arrProductDetailsResponse[iRowIndex].OrderNo = dtMasterDeal.Rows[iCount]["Sec No"].ToString();
                                    EQCUploadStatusData[iRowIndex].SecurityNo = dtMasterDeal.Rows[iCount]["Sec No"].ToString();

                                }
                                // Row numbers are reported one-based, so the first data row is 1.
                                arrProductDetailsResponse[iRowIndex].RowNumber = iCount + 1;
                                EQCUploadStatusData[iRowIndex].NoteMasterId = arrProductDetailsResponse[iRowIndex].NoteMasterID;
                                EQCUploadStatusData[iRowIndex].Status = arrProductDetailsResponse[iRowIndex].WarningMessage;
                                // Each new id is prepended and trailing commas are trimmed: after
                                // ids 101 and then 102, the list reads "102,101".
                                sNoteMasterIds = Convert.ToString(EQCUploadStatusData[iRowIndex].NoteMasterId) + "," + sNoteMasterIds;
                                sNoteMasterIds = sNoteMasterIds.TrimEnd(',');
                            }
                            else
                            {
                                // Only hard block errors change the status text. With abort
                                // enabled, the run stops after this row and every row already
                                // imported in this call is deactivated. Otherwise only this record
                                // is marked and the loop continues. Rows with a warning but no
                                // hard block leave their status entry untouched.
                                if (blnHardBlockError == true)
                                {
                                    if (sAbortSubsequentRecordsOnError == "Y")
                                    {
                                        EQCUploadStatusData[iRowIndex].Status = arrProductDetailsResponse[iRowIndex].WarningMessage + ". Aborting further upload.";
                                        arrProductDetailsResponse[iRowIndex].WarningMessage = arrProductDetailsResponse[iRowIndex].WarningMessage + ". Aborting further upload.";
                                        bSaveFailed = true;
                                        if (sNoteMasterIds.Length > 0)
                                        {
                                            LogExecution.debugMessage("Deactivating all records of current transaction because of issue in another tranchestarted.");
                                            oDB.DB_DeactiveImported_Records(sNoteMasterIds, sUserID);
                                            LogExecution.debugMessage("Deactivating all records of current transaction because of issue in another tranche ended.");
                                        }
                                    }
                                    else
                                    {
                                        EQCUploadStatusData[iRowIndex].Status = arrProductDetailsResponse[iRowIndex].WarningMessage + ". Aborting further Migration for this record.";
                                        arrProductDetailsResponse[iRowIndex].WarningMessage = arrProductDetailsResponse[iRowIndex].WarningMessage + ". Aborting further Migration for this record.";

                                    }
                                }
                                // The logged warning comes from the oProductDetailsResponse field
                                // that ImportUCPDealData last assigned, not from the result array.
                                LogExecution.debugMessage("Record not saved." + oProductDetailsResponse[0].WarningMessage + System.Environment.NewLine);
                            }
                        }
                        else
                        {
                            LogExecution.debugMessage("Error while creating oProductDetailsResponse." + System.Environment.NewLine);
                        }
                        // Breaking before the index increment still leaves the failed row's
                        // entries in both arrays, so they reach the status log and the caller.
                        if (bSaveFailed == true)
                        {
                            break;
                        }
                        iRowIndex += 1;

                    }
                }
                // The status log is written once for all processed rows. When no row reached the
                // import, the array passed is null.
                LogExecution.debugMessage("SaveEQCUploadLog started.");
                saveEQCUploadLog(EQCUploadStatusData, sUserID);
                LogExecution.debugMessage("SaveEQCUploadLog ended.");


                LogExecution.debugMessage("SaveUCP ended.");

                // Both log buffers are flushed here on success, and again in the catch, since
                // either exit ends the run.
                if (LogExecution != null)
                {
                    LogExecution.CloseBufferLogFile();
                }

                if (LogFunction != null)
                {
                    LogFunction.CloseBufferLogFile();
                }
                // Returns one response per imported row in sheet order, or null when no row was
                // imported.
                return arrProductDetailsResponse;
            }
            catch (Exception ex)
            {
                if (LogExecution != null)
                {
                    LogExecution.errorMessage("Exception in SaveUCP: " + ex.Message.ToString());
                    LogExecution.CloseBufferLogFile();
                }

                if (LogFunction != null)
                {
                    LogFunction.CloseBufferLogFile();
                }
                // Any failure, including one from saving the status log, is logged and rethrown
                // wrapped in PelroRioServiceException. Results for rows already imported are then
                // not returned.
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Delegates bulk creation to DB_UCP_BULKProductCreation and turns the returned rows into
        /// ProductDetailsResponse objects. An empty or null table gives null rather than an empty
        /// array. The debug-log level is read for the iEntityId field; the sEntityID argument only
        /// goes to the database call.
        /// </summary>
        public ProductDetailsResponse[] UCP_BULKProductCreation(int iChunkCount, string sTemplateCode, string sHedging_Type, int sEntityID, string sUserID, string sIUMode, string sEntryMode)
        {
            MyLog logobj = new MyLog(sUserID);
            DateTime dtNow = DateTime.Now; string sConfigEnableDebugLog = "";
            DataTable CreateTable_ProductDetails = null;
            try
            {
                // diff is measured once, before the database call, so both log lines below report
                // the same near-zero value.
                double diff = DateTime.Now.Subtract(dtNow).TotalMilliseconds;

                if (LogExecution == null)
                {
                    sConfigEnableDebugLog = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UCPMGREnableDebugLog", iEntityId, "");
                    sConfigEnableDebugLog = ValidateConfig("UCPMGREnableDebugLog", sConfigEnableDebugLog);
                    LogExecution = new New_Log("MGRExecution", sUserID, sConfigEnableDebugLog.ToUpper(), iEntityId);
                }
                LogExecution.debugMessage("UCP_BULK ProductCreation started " + System.Environment.NewLine + "Execution Time:" + diff + " ms" + System.Environment.NewLine);
                CreateTable_ProductDetails = oDB.DB_UCP_BULKProductCreation(iChunkCount, sTemplateCode, sHedging_Type, sEntityID, sUserID, sIUMode, sEntryMode);
                LogExecution.debugMessage("UCP_BULK ProductCreation  Ended " + System.Environment.NewLine + "Execution Time:" + diff + " ms" + System.Environment.NewLine);

                if (CreateTable_ProductDetails != null)
                {
                    if (CreateTable_ProductDetails.Rows.Count > 0)
                    {
                        return CreateTable_ProductDetails.ToList<ProductDetailsResponse>().ToArray();
                    }
                    else
                    { return null; }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                if (LogExecution != null)
                {
                    LogExecution.errorMessage("Exception in UCP_BULKProductCreation: " + ex.Message.ToString());
                    LogExecution.CloseBufferLogFile();
                }
                throw new PelroRioServiceException(ex);

            }

        }


        #endregion

        #region  EQCUploadLog Functions
        /// <summary>
        /// Converts the status entries to a DataTable and stores them through DB_SaveEQCUploadData.
        /// Exceptions propagate to SaveUCP_internal, whose catch logs them and wraps them.
        /// </summary>
        private void saveEQCUploadLog(DataContracts.UCPCTL.EQCUploadStatus[] eqcUploadStatusData, string sUserID)
        {
            DataTable dt = new DataTable();
            try
            {
                dt = eqcUploadStatusData.ToDataTable<EQCUploadStatus>();
                oDB.DB_SaveEQCUploadData(dt, sUserID);

            }
            catch (Exception ex)
            {
                throw ex;

            }

        }
        #endregion

        #region Save UCP(Import) Code

        #region  SaveUCP from Excel C#
        /// <summary>
        /// Imports one master deal row. It checks the template, builds the data contracts through
        /// SetDataContractForDealSAveMigration, inserts the product with InsertALL, then runs the
        /// optional schedule, basket and recipe steps. Failures are caught and come back as a
        /// one-element array whose WarningMessage holds the reason. An invalid template or an
        /// exception also sets blnHardBlockError.
        /// </summary>
        private ProductDetailsResponse[] ImportUCPDealData(string sTemplateCode, string Subtemplate_Id, string PelroRioUserID, DataRow drData, string sHedgType, string sUserID, MyLog logobj, string sIUMode, string sNoteMasterId, DataTable dtExcel, string migrationMode, string entryType, DataTable dtCustomergridExcel, DataTable dtScheduleExcel, DataSet dataSet)
        {
            // Action code passed to contract setup. After setup it becomes UCPFED for amendments
            // or UCPMGR for inserts, and that value goes to InsertALL.
            string sIUModeActionMigration = "UCPQEN";
            // ReceiptAmend is passed by reference to contract setup, so setup can switch the row
            // between insert and amendment before the action codes are chosen.
            bool ReceiptAmend = false; string iNoteMasterIdAmend = "0"; bool bPoolMode = false;
            DateTime dtNow = DateTime.Now;
            string sConfigEnableDebugLog = "";


            try
            {
                if (globalUserId == "" || globalUserId == null)
                {
                    globalUserId = sUserID;
                }
                // Refreshes the shared iEntityId from the importing user before any configuration
                // lookup.
                iEntityId = oDB.GetEntityIdForUser(PelroRioUserID);
                if (LogExecution == null)
                {
                    sConfigEnableDebugLog = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UCPMGREnableDebugLog", iEntityId, "");
                    sConfigEnableDebugLog = ValidateConfig("UCPMGREnableDebugLog", sConfigEnableDebugLog);
                    LogExecution = new New_Log("MGRExecution", globalUserId, sConfigEnableDebugLog.ToUpper(), iEntityId);
                }
                double diff = DateTime.Now.Subtract(dtNow).TotalMilliseconds;




                // An invalid template is a hard block, so with abort enabled SaveUCP_internal
                // stops the run after this row.
                if (!isValidTemplate(sTemplateCode))
                {
                    oProductDetailsResponse = new ProductDetailsResponse[1];
                    oProductDetailsResponse[0] = new ProductDetailsResponse();

                    blnHardBlockError = true;
                    oProductDetailsResponse[0].WarningMessage = "Invalid Template Found. ";
                    LogExecution.debugMessage("Invalid Template Found while Importing Deal Data " + System.Environment.NewLine);
                    return oProductDetailsResponse;
                }


                // The shared iFunctionNoteMasterId becomes 0 for inserts, or the given note master
                // id when sIUMode equals UPDATE in any letter case.
                iFunctionNoteMasterId = "0";
                if (sIUMode.ToUpper() == "UPDATE")
                {
                    iNoteMasterIdAmend = sNoteMasterId;
                    ReceiptAmend = true;
                }

                iFunctionNoteMasterId = iNoteMasterIdAmend;
                // The schedule table is stored in the dtProductScheduleExcel field before contract
                // setup runs.
                dtProductScheduleExcel = dtScheduleExcel;
                LogExecution.debugMessage("SetDataContractForDealSAveMigration started.");
                // InsertALL and SaveSchedule take their inputs from instance fields such as
                // oProductDetailsRequest, oUCPAppTablesData and oMutatingSchedule, so they depend
                // on the state present after contract setup succeeds.
                if (SetDataContractForDealSAveMigration(sTemplateCode, Subtemplate_Id, PelroRioUserID, drData, ref ReceiptAmend, iNoteMasterIdAmend, bPoolMode, sHedgType, logobj, dtExcel, migrationMode, sIUModeActionMigration, dtCustomergridExcel, dataSet))
                {
                    if (ReceiptAmend)
                    {
                        sIUMode = "UPDATE";
                        sIUModeActionMigration = "UCPFED";
                    }
                    else
                    {

                        sIUModeActionMigration = "UCPMGR";
                        sIUMode = "INSERT";

                    }

                    LogExecution.debugMessage("SetDataContractForDealSAveMigration ended.");
                    // The shared blnTransitiveError flag turns a successful setup into a
                    // setup-error result. This path does not set blnHardBlockError itself, so
                    // unless setup set it, SaveUCP_internal records the warning without aborting.
                    if (blnTransitiveError)
                    {
                        LogExecution.debugMessage("SETUP ERROR, CONTACT SUPPORT.");
                        oProductDetailsResponse = new ProductDetailsResponse[1];
                        oProductDetailsResponse[0] = new ProductDetailsResponse();

                        sWarningText = "SETUP ERROR, CONTACT SUPPORT.";

                        LogExecution.debugMessage("SETUP ERROR, CONTACT SUPPORT." + System.Environment.NewLine);
                        LogExecution.debugMessage("SetDataContractForDealSAveMigration ended.");
                        oProductDetailsResponse[0].WarningMessage = sWarningText;
                        return oProductDetailsResponse;

                    }
                    else
                    {
                        oProductDetailsResponse = InsertALL(oProductDetailsRequest, oUCPAppTablesData, oDynamicCustGridData, oStructCustomerInfo, oSubScriptionData, oMutatingSchedule, oRuleSchedule, oPackageSchedule, sIUModeActionMigration, sIUMode, "Yes", sUserID, null, null, dtScheduleExcel, "Y");


                        if (oProductDetailsResponse.Length > 0)
                        {
                            // Schedules are saved only when the template flag reads Y or YES in
                            // any letter case. They use the note master id that InsertALL
                            // returned.
                            string MandatoryFLag = oDB.GetTemplateDetails(Int32.Parse(iTemplateID));


                            if (MandatoryFLag.ToUpper() == "Y" || MandatoryFLag.ToUpper() == "YES")
                            {
                                LogExecution.debugMessage("SaveSchedulestarted.");

                                SaveSchedule(oMutatingSchedule, oRuleSchedule, oPackageSchedule, oUCPAppTablesData, oProductDetailsResponse[0].NoteMasterID, Int32.Parse(iTemplateID), iEntityId, sIUModeActionMigration, sIUMode, sUserID, null, dtScheduleExcel, "Y", "Y");

                                LogExecution.debugMessage("SaveSchedule ended.");
                            }

                            // Basket entries from dtcustom are inserted for every basket size
                            // except "7".
                            if (sBasketSize != "7")
                            {
                                BasketArrayEntry basketObj = new BasketArrayEntry();
                                basketObj.insertBasketEntryDetails(oProductDetailsResponse[0].NoteMasterID, dtcustom.ToList<BasketEntryDetails>().ToArray(), PelroRioUserID);
                            }

                            if (ReceiptAmend)
                            {
                                if (bPoolMode)
                                {
                                    oProductDetailsResponse[0].SavingMessage = "Pool Added Successfully";
                                    LogExecution.debugMessage("Pool Added Successfully " + System.Environment.NewLine);
                                }
                                else
                                {
                                    oProductDetailsResponse[0].SavingMessage = "Record Amended Successfully";
                                    LogExecution.debugMessage("Record Amended Successfully " + System.Environment.NewLine);
                                }
                            }
                            else
                            {
                                oProductDetailsResponse[0].SavingMessage = "Record Imported Successfully.";
                            }

                            // New records in PRICING entry mode get a note appended to
                            // WarningMessage. The non-empty warning makes SaveUCP_internal treat
                            // the row as not saved.
                            if (ReceiptAmend == false && entryType.ToUpper() == "PRICING")
                            {
                                oProductDetailsResponse[0].WarningMessage = oProductDetailsResponse[0].WarningMessage + "Token not inserted (PRICING mode) for note master id " + oProductDetailsResponse[0].NoteMasterID;
                            }


                            // Child templates also load recipe details. The action code depends on
                            // whether the row was an amendment.
                            if (oDB.GetTemplateChildYN(oProductDetailsRequest[0].Template_ID) == "Y")
                            {
                                LogExecution.debugMessage("GetRecipeDetailsstarted.");
                                GetRecipeDetails((ReceiptAmend) ? "UCPFED" : "UCPQEN", oProductDetailsRequest[0].Template_ID.ToString(), PelroRioUserID, oProductDetailsResponse[0].TemplateSrNo.ToString(), sTemplateCode, oProductDetailsResponse[0].NoteMasterID.ToString(), logobj);
                                LogExecution.debugMessage("GetRecipeDetails ended.");
                            }



                            return oProductDetailsResponse;
                        }
                        else
                        {
                            // An empty InsertALL result is returned as is, with no saving message
                            // set.
                            return oProductDetailsResponse;
                        }
                    }

                }
                else
                {
                    oProductDetailsResponse = new ProductDetailsResponse[1];
                    oProductDetailsResponse[0] = new ProductDetailsResponse();

                    // A hard block raised during contract setup keeps the sWarningText that setup
                    // set. Otherwise a generic import error message is used.
                    if (!blnHardBlockError)
                    {
                        sWarningText = "Error while importing Record.";
                        LogExecution.debugMessage("Error while importing Record. " + System.Environment.NewLine);
                    }

                    LogExecution.debugMessage("SetDataContractForDealSAveMigration ended.");
                    oProductDetailsResponse[0].WarningMessage = sWarningText;
                    return oProductDetailsResponse;
                }
            }
            catch (Exception ex)
            {
                LogExecution.debugMessage("SetDataContractForDealSAveMigration ended.");

                // Exceptions become a hard-block result carrying the exception message, so the
                // caller handles them like an invalid template rather than receiving an exception.
                oProductDetailsResponse = new ProductDetailsResponse[1];
                oProductDetailsResponse[0] = new ProductDetailsResponse();

                blnHardBlockError = true;
                oProductDetailsResponse[0].WarningMessage = ex.Message.ToString();
                return oProductDetailsResponse;

            }
        }
        #endregion

        #endregion

        #region AddCustomergridRowWithDefaultAndMigratedValues
        /// <summary>
        /// Appends one counterparty row to dtCustCpty and fills it in stages: fixed defaults, then
        /// non-empty metadata defaults, then today's date for blank date columns when
        /// sConfgReplaceBlankDates is YES, then values mapped from the Excel row. Later stages
        /// overwrite earlier ones. Mapped blanks for leg, direction and RM id are restored to their
        /// defaults. Returns the same table it received.
        /// </summary>
        private DataTable AddCustomergridRowWithDefaultAndMigratedValues(DataTable dtCustomerGridDynamicColumnDetails, DataTable dtCustCpty, DataTable dtMapping, DataRow drELNOrderDetails, string iNoteMasterIdAmend, int iAddOnLegCount)
        {

            try
            {

                LogExecution.errorMessage("AddCustomergridRowWithDefaultAndMigratedValues function started." + System.Environment.NewLine);

                // Rows.Add with no arguments appends a row of column defaults. LastRow indexes
                // that row for every later write.
                dtCustCpty.Rows.Add();
                int LastRow = dtCustCpty.Rows.Count - 1;

                // Fixed starting values for every new row: a Customer leg that buys, customer and
                // RM ids of 0, and empty note references.
                dtCustCpty.Rows[LastRow]["clmnCustomerLeg"] = "Customer";
                dtCustCpty.Rows[LastRow]["clmnCustomerDealDirection"] = "Buy";
                dtCustCpty.Rows[LastRow]["clmnCustomerId"] = "0";
                dtCustCpty.Rows[LastRow]["clmnCustomerRMId"] = 0;


                dtCustCpty.Rows[LastRow]["Note_Ref"] = "";
                dtCustCpty.Rows[LastRow]["Note_Deal_Id"] = "";

                DataRow CGDRDR = null;

                if (dtCustomerGridDynamicColumnDetails != null)
                {
                    if (dtCustomerGridDynamicColumnDetails.Columns.Count > 0)
                    {
                        if (dtCustomerGridDynamicColumnDetails.Rows.Count > 0)
                        {
                            if (dtCustomerGridDynamicColumnDetails.Select("DefaultValue<>''").Length > 0)
                            {
                                // Only metadata rows with a non-empty DefaultValue are applied,
                                // and only to columns that exist in the grid. Default values are
                                // trimmed.
                                foreach (DataRow dr1 in dtCustomerGridDynamicColumnDetails.Select("DefaultValue<>''"))
                                {
                                    CGDRDR = dr1;
                                    if (dtCustCpty.Columns.Contains(CGDRDR["ColumnName"].ToString()))
                                    {
                                        dtCustCpty.Rows[LastRow][CGDRDR["ColumnName"].ToString()] = CGDRDR["DefaultValue"].ToString().Trim();
                                    }
                                }
                            }
                        }
                    }
                }

                // The setting is compared with YES ignoring case. Because this step runs after the
                // defaults, a configured default date is kept, and only still-empty DATE or
                // DATETIME cells get the current date or date-time.
                if (sConfgReplaceBlankDates.ToUpper() == "YES")
                {
                    if (dtCustomerGridDynamicColumnDetails != null)
                    {
                        for (int iFieldCounter = 0; iFieldCounter <= dtCustomerGridDynamicColumnDetails.Rows.Count - 1; iFieldCounter++)
                        {
                            if (dtCustomerGridDynamicColumnDetails.Rows[iFieldCounter]["Type"].ToString().ToUpper() == "DATE")
                            {

                                if (dtCustCpty.Rows[LastRow][dtCustomerGridDynamicColumnDetails.Rows[iFieldCounter]["ColumnName"].ToString()].ToString() == "")
                                {
                                    dtCustCpty.Rows[LastRow][dtCustomerGridDynamicColumnDetails.Rows[iFieldCounter]["ColumnName"].ToString()] = Core_Date.PelroRioDate(Convert.ToDateTime(DateTime.Now));
                                }

                            }
                            else if (dtCustomerGridDynamicColumnDetails.Rows[iFieldCounter]["Type"].ToString().ToUpper() == "DATETIME")
                            {

                                if (dtCustCpty.Rows[LastRow][dtCustomerGridDynamicColumnDetails.Rows[iFieldCounter]["ColumnName"].ToString()].ToString() == "")
                                {
                                    dtCustCpty.Rows[LastRow][dtCustomerGridDynamicColumnDetails.Rows[iFieldCounter]["ColumnName"].ToString()] = Core_Date.PelroRioDateTime(Convert.ToDateTime(DateTime.Now));
                                }

                            }
                        }

                    }

                }

                #region If the excel sheet contains the parameters then set them to the perticular rows in cpty grid
                // dtMapping pairs Excel column names with grid field names. A pair is applied only
                // when both columns exist, and the cell value goes through
                // getFormatttedCustomerGridValues together with the row index.
                for (int i = 0; i < dtMapping.Rows.Count; i++)
                {
                    string sExcelColumnName = dtMapping.Rows[i]["ExcelColumnName"].ToString();
                    string sUDFFieldName = dtMapping.Rows[i]["UDFFieldName"].ToString();
                    if ((dtCustCpty.Columns.Contains(sUDFFieldName)) && (drELNOrderDetails.Table.Columns.Contains(sExcelColumnName)))
                    {
                        string sValue = drELNOrderDetails[sExcelColumnName].ToString();
                        dtCustCpty.Rows[LastRow][sUDFFieldName] = getFormatttedCustomerGridValues(sValue, sUDFFieldName, LastRow);
                        // A blank Excel value for the leg, direction or RM id overwrites the
                        // starting default, so each one is set back to Customer, Buy or 0.
                        if (dtMapping.Rows[i]["UDFFieldName"].ToString().ToUpper() == "CLMNCUSTOMERLEG")
                        {
                            if (((drELNOrderDetails[dtMapping.Rows[i]["ExcelColumnName"].ToString()].ToString() == "")))
                            {
                                dtCustCpty.Rows[LastRow]["clmnCustomerLeg"] = "Customer";
                            }
                        }

                        if (dtMapping.Rows[i]["UDFFieldName"].ToString().ToUpper() == "CLMNCUSTOMERDEALDIRECTION")
                        {
                            if ((drELNOrderDetails[dtMapping.Rows[i]["ExcelColumnName"].ToString()].ToString() == ""))
                            {
                                dtCustCpty.Rows[LastRow]["clmnCustomerDealDirection"] = "Buy";
                            }
                        }

                        if ((dtMapping.Rows[i]["UDFFieldName"].ToString().ToUpper() == "CLMNCUSTOMERRMID"))
                        {
                            if ((drELNOrderDetails[dtMapping.Rows[i]["ExcelColumnName"].ToString()].ToString() == ""))
                            {
                                dtCustCpty.Rows[LastRow]["clmnCustomerRMId"] = 0;
                            }
                        }

                    }
                }
                #endregion

                return dtCustCpty;
            }
            catch (Exception ex)
            {
                LogExecution.errorMessage("Error in AddCustomergridRowWithDefaultAndMigratedValues: " + ex.Message + System.Environment.NewLine);
                throw ex;

            }
        }
        #endregion
    }
}
