/*
 * Builds the data a client form needs for a template and saves or reads migration records, mostly
 * by calling the database provider oDB and filling fields of this partial class.
 * ReadFieldDetails_Wrapper_Angular is the main path: it stores request values in instance fields,
 * loads field definitions, builds a dropdown table for each common-data field, fills one row of
 * the custom tab table, filters the function definitions by UCP mode, runs them, then copies the
 * computed values back into the field arrays and packs the dropdowns as JSON strings. State such
 * as dropdowns, dtcustom, dtFunctionDefinition and LogExecution is held in instance fields, so
 * these methods depend on the order they run in on one object. The migration savers parse an XML
 * string into a DataTable, add status columns and pass the table to the database. Errors are
 * rethrown wrapped, either as the service exception type or as a FaultException carrying the
 * innermost message.
 */
using System;
using System.Collections.Generic;
using PelroRio.DataContracts.UCPCTL;
using PelroRio.Service.BasketEntry;
using PelroRio.Service.BasketEntry.DataContracts;
using PelroRio.Services.UCPCTL.Common;
using PelroRio.Services.UCPCTL.DB_Provider;
using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.LSS;
using Newtonsoft.Json;
using System.IO;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.CodeDom.Compiler;
using Microsoft.CSharp;
using System.Web;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Security;
using System.Web.Configuration;
using System.Web.UI;
using DocumentFormat.OpenXml.Packaging;
using System.Net.Http;
using PelroRio.NDLib.Core;
using PelroRio.NDLib.Core.ExtendedMethods;
using System.Xml.Linq;

namespace PelroRio.Services.UCPCTL
{
    public partial class UCP_UCPCTL : IUCP_UCPCTL
    {
        #region Variable Definitions

        /// <summary>
        /// Rebuilds the product schedule for preview and returns it as DataTable XML, with internal
        /// columns stripped, also storing it in ProductSchedule_xml; returns null when the schedule
        /// has no rows. The template code is looked up from the iTemplateID field.
        /// </summary>
        private string RegenerateProductScheduleInPreviewMode(string sTemplateID, string sNoteMasterID, string sUserID, int iEntityId)
        {
            string V_Return = String.Empty, iTemplateCode = string.Empty;
            // Collects the XML text written by WriteXml below.
            StringWriter sw = new StringWriter();
            DataTable dtProductSchduleAngular = new DataTable();
            ProductScheduleDetails[] oProductScheduleAngular = null;
            DataTable dtUDFDataCopy = new DataTable();

            try
            {
                iTemplateCode = oDB.DB_GetTemplateCodeFromID(iTemplateID);
                CreateDataContractAppTable(iTemplateCode, sTemplateID, false);
                // Reads oUCPAppTablesData after CreateDataContractAppTable has run, so these two
                // calls must stay in this order.
                dtUDFDataCopy = oUCPAppTablesData.ToDataTable();
                // Both IDs go through long.Parse, so a non-numeric template or note id throws
                // FormatException, which the catch below wraps. The mode is fixed to UCPQEN here,
                // and the dtProductScheduleExcel field is passed through.
                oProductScheduleAngular = GetProductSchedule(long.Parse(sTemplateID), "", dtUDFDataCopy, true, oProductScheduleAngular, false, "", iEntityId, "UCPQEN", long.Parse(sNoteMasterID), sUserID, dtProductScheduleExcel);
                if (oProductScheduleAngular != null)
                {
                    dtProductSchduleAngular = oProductScheduleAngular.ToDataTable();
                }
                // When GetProductSchedule returns null, dtProductSchduleAngular is still the empty
                // table created above, so Rows.Count is 0 and the else branch returns null.
                if (dtProductSchduleAngular.Rows.Count > 0)
                {
                    DataTable dtProdSch = new DataTable();
                    dtProdSch = dtProductSchduleAngular.Clone();
                    // Works on a copy so removing columns leaves dtProductSchduleAngular
                    // untouched; DataColumnCollection.Remove throws ArgumentException if any
                    // listed column is absent, and that is wrapped by the catch.
                    DataTable dtProdScheduleCopy = dtProductSchduleAngular.Copy();
                    dtProdScheduleCopy.Columns.Remove("PS_Id");
                    dtProdScheduleCopy.Columns.Remove("PS_Misc1");
                    dtProdScheduleCopy.Columns.Remove("PS_Misc2");
                    dtProdScheduleCopy.Columns.Remove("PS_Misc3");
                    dtProdScheduleCopy.Columns.Remove("PS_Remark");
                    dtProdScheduleCopy.Columns.Remove("PS_Updated_By");
                    dtProdScheduleCopy.Columns.Remove("PS_Created_By");
                    dtProdScheduleCopy.Columns.Remove("PS_Message_Format");
                    dtProdScheduleCopy.Columns.Remove("PS_Status");

                    dtProdScheduleCopy.WriteXml(sw);
                    V_Return = sw.ToString();
                    // Kept in the ProductSchedule_xml field as well as returned, so other members
                    // of this class can read the last generated schedule.
                    ProductSchedule_xml = V_Return;
                    return V_Return;
                }
                else
                {
                    if (LogExecution != null)
                        LogExecution.debugMessage("Product Schedule XML Generated in the RegenerateProductScheduleInPreviewMode method.");
                    return null;
                }
            }

            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Builds the mutation schedule from the dtProductScheduleExcel field, stores it in
        /// oMutatingSchedule and returns it as DataTable XML. With no schedule it returns an empty
        /// string rather than null, unlike RegenerateProductScheduleInPreviewMode.
        /// </summary>
        private string GetMutatingSchedule()
        {
            string V_Return = string.Empty;

            try
            {
                oMutatingSchedule = CreateMutationScheduleContract(dtProductScheduleExcel);

                DataTable dtMutationAngular = new DataTable();
                StringWriter sw = new StringWriter();
                if (oMutatingSchedule != null)
                {
                    dtMutationAngular = oMutatingSchedule.ToDataTable();
                    dtMutationAngular.WriteXml(sw);
                    V_Return = sw.ToString();
                    if (LogExecution != null)
                        LogExecution.debugMessage("Mutation Schedule XML Generated:" + V_Return);
                    return V_Return;
                }
                else
                {
                    if (LogExecution != null)
                        LogExecution.debugMessage("Mutation Schedule XML Generated: ");
                    return "";
                }


            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }
        #endregion
        #region UCP Contract Functions
        /// <summary>
        /// On 15/05/14 - CHANGELOG 
        /// Description: Added Check_DCDDealSaveYN
        /// </summary>
        /// <param name="ProductID"></param>
        /// <param name="EntityID"></param>
        /// <param name="ProductCode"></param>
        /// <param name="TemplateID"></param>
        /// <param name="TemplateCode"></param>
        /// <param name="NoteMaster"></param>
        /// <returns></returns>
        public bool Check_DCDDealSaveYN(string ProductID, string EntityID, string ProductCode, string TemplateID, string TemplateCode, string NoteMaster)
        {
            try
            {
                return oDB.DB_Check_DCDDealSaveYN(ProductID, EntityID, ProductCode, TemplateID, TemplateCode, NoteMaster);
            }
            catch (Exception ex) { throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex); }

        }
        /// <summary>
        /// Parses order-migration XML, stamps each row with the acknowledging user, drops rows
        /// whose ContractID already has a TRUE status among successful migrations, deletes the
        /// earlier record for a ContractID with any other status, then saves the remaining rows.
        /// </summary>
        public void SaveOrderMigration(string sXMLExcel, string sUserID)
        {
            DataSet oDataset = null;

            DataTable dtXMLTable = new DataTable();
            try
            {

                // A null input still reaches DB_SaveOrderMigration, as an empty table holding only
                // the two columns added below.
                if (sXMLExcel != null)
                {
                    var stringReaader = new StringReader(sXMLExcel);
                    oDataset = new DataSet();
                    StringReader MyXMLReader = new StringReader(sXMLExcel);
                    // ReadXml infers the schema from the XML; only the first table is used and any
                    // others are ignored.
                    oDataset.ReadXml(MyXMLReader);
                    if (oDataset.Tables.Count > 0)
                    {
                        dtXMLTable = oDataset.Tables[0];
                    }
                    else
                    {
                        dtXMLTable = new DataTable();
                    }
                }
                else
                {
                    dtXMLTable = new DataTable();
                }
                // DataColumnCollection.Add throws DuplicateNameException if the XML already has a
                // Status or Acknowledged_By column.
                dtXMLTable.Columns.Add("Status");
                dtXMLTable.Columns.Add("Acknowledged_By");

                DataTable dtunprocessedDeals = oDB.DB_GetSuccessfullOrderMigrations();

                // When the lookup returns null, no row is filtered and Acknowledged_By is left
                // unset on every row before saving.
                if (dtunprocessedDeals != null)
                {
                    // Walks backwards so RemoveAt(i) only shifts rows already visited; with rows
                    // 0..2, removing row 2 leaves rows 0 and 1 at the same indexes.
                    for (int i = dtXMLTable.Rows.Count - 1; i >= 0; i--)
                    {
                        dtXMLTable.Rows[i]["Acknowledged_By"] = sUserID;
                        // Rows with a blank ContractID are stamped and saved without any duplicate
                        // check. A missing ContractID column makes the indexer throw, which
                        // becomes a FaultException.
                        if (dtXMLTable.Rows[i]["ContractID"].ToString().Trim() != "")
                        {
                            // The filter is built with no quotes, so a ContractID of 1045 gives
                            // the expression ContractID=1045. Only the first matching row is
                            // checked below.
                            if (dtunprocessedDeals.Select("ContractID=" + dtXMLTable.Rows[i]["ContractID"]?.ToString()).Length > 0)
                            {
                                DataRow[] dr = dtunprocessedDeals.Select("ContractID=" + dtXMLTable.Rows[i]["ContractID"]?.ToString());
                                // The comparison is exact and case-sensitive after trimming: only
                                // TRUE removes the row, so a contract already migrated
                                // successfully is not saved again.
                                if (dr[0]["Status"].ToString().Trim() == "TRUE")
                                {
                                    dtXMLTable.Rows.RemoveAt(i);
                                }
                                else
                                {
                                    // Any other status clears the stored migration for that
                                    // ContractID, so the row saved below replaces it.
                                    oDB.DB_DeleteDuplicateMigrations(dr[0]["ContractID"].ToString());
                                }
                            }
                        }
                    }
                }

                oDB.DB_SaveOrderMigration(dtXMLTable);
            }
            catch (Exception ex)
            {
                // Only the innermost exception's message reaches the client in the fault.
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Parses schedule-migration XML the same way as SaveOrderMigration, adds a Success column
        /// and saves every row with no filtering; a null input saves an empty table with only that
        /// column.
        /// </summary>
        public void SaveScheduleMigration(string sXMLExcel)
        {
            DataSet oDataset = null;

            DataTable dtXMLTable = new DataTable();
            try
            {

                if (sXMLExcel != null)
                {
                    var stringReaader = new StringReader(sXMLExcel);
                    oDataset = new DataSet();
                    StringReader MyXMLReader = new StringReader(sXMLExcel);
                    oDataset.ReadXml(MyXMLReader);
                    if (oDataset.Tables.Count > 0)
                    {
                        dtXMLTable = oDataset.Tables[0];
                    }
                    else
                    {
                        dtXMLTable = new DataTable();
                    }
                }
                else
                {
                    dtXMLTable = new DataTable();
                }
                dtXMLTable.Columns.Add("Success");

                oDB.DB_SaveScheduleMigration(dtXMLTable);
            }
            catch (Exception ex)
            {
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        public UCPOrderMigration[] GetSuccessfullOrderMigrations()
        {
            try
            {
                DataTable dt = new DataTable();
                // Maps each row of the successful order migrations onto UCPOrderMigration through
                // the ToList extension.
                return oDB.DB_GetSuccessfullOrderMigrations().ToList<UCPOrderMigration>().ToArray();
            }
            catch (Exception ex)
            {
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        public UCPScheduleMigration[] GetSuccessfullScheduleMigrations()
        {
            try
            {
                DataTable dt = new DataTable();
                // Same mapping as GetSuccessfullOrderMigrations, for schedule migrations.
                return oDB.DB_GetSuccessfullScheduleMigrations().ToList<UCPScheduleMigration>().ToArray();
            }
            catch (Exception ex)
            {
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        public string GetScheduleLogicFlag(long iTemplateId)
        {
            try
            {
                return oDB.GetScheduleLogicFlag(iTemplateId);
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Returns true when the precheck query yields at least one row for this note and button,
        /// and false when it yields none.
        /// </summary>
        public bool VerifyWorkflowButtonPreCheck(string NoteMasterId, string iButtonID)
        {
            DataTable dtPreCheckForButton = new DataTable();
            try
            {
                dtPreCheckForButton = oDB.DB_VerifyWorkflowButtonPreCheck(NoteMasterId, iButtonID);
                if (dtPreCheckForButton.Rows.Count > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }
        #endregion
        #region Angular functions
        /// <summary>
        /// Returns null rather than an empty array when the query has no rows, so callers must
        /// check for null.
        /// </summary>
        public Mod_Schem_Template_StaticData[] GetStaticData_dropdown(string EntityID, string UserGroup, string LoginId, string Application,string UCPMode)
        {
            DataTable dt = new DataTable();
            try
            {
                dt = oDB.DB_GetStaticData_dropdown(EntityID, UserGroup, LoginId, Application, UCPMode);

                if (dt.Rows.Count > 0)
                {
                    return dt.ToList<Mod_Schem_Template_StaticData>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex) { throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex); }

        }
        /// <summary>
        /// Stores the request's user, entity, template, note id and mode in instance fields that
        /// the helper calls read, resets the dropdown dictionaries and schedule XML fields, and
        /// returns a ReadFieldDetails holding the fields, custom tab, basket array, customer grid
        /// and JSON-encoded dropdowns.
        /// </summary>
        public ReadFieldDetails ReadFieldDetails_Wrapper_Angular(ReadDataRequest iDataRequest, string sHedging_type, string NoteMasterId)
        {
            // Shared instance state is reset at the start, because the same fields are reused
            // across calls on this object.
            oFieldDetails = null;
            MyLog objLog = new MyLog(iDataRequest.LoginId);
            globalUserId = iDataRequest.LoginId;
            iEntityId = iDataRequest.EntityID;
            iTemplateID = "" + iDataRequest.TemplateID;
            iFunctionNoteMasterId = NoteMasterId;
            UDFData[] uDF_CommonData = null;
            string sDefaultValue = "";
            ReadFieldDetails Angular_oFieldDetails = new ReadFieldDetails();


            // Fresh dictionaries for each call. Dictionary.Add below throws ArgumentException on a
            // repeated field name, so two common-data fields with the same name fail the whole
            // call.
            dropdowns = new Dictionary<string, DataTable>();
            dropdowns_custgrid = new Dictionary<string, DataTable>();

            DataTable dtDealDetails = new DataTable();
            DataTable dtDynamicNoteDealsValues = new DataTable();
            sUCPMode = iDataRequest.UCPMODE;

            RuleSchedule_xml = "";
            ProductSchedule_xml = "";
            try
            {
                // The execution logger is created once from entity config and then reused,
                // including by InvokeFunction_Angular.
                if (LogExecution == null)
                {
                    string EnableDebugLog = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UCPMGREnableDebugLog", iEntityId, "");
                    EnableDebugLog = ValidateConfig("UCPMGREnableDebugLog", EnableDebugLog);
                    LogExecution = new New_Log("MGRExecution", globalUserId, EnableDebugLog.ToUpper(), iEntityId);
                }
                
                LogExecution.debugMessage("ReadFieldDetails_Wrapper_Angular started.");
                // Newly added for to get the Basket Size 
                DataTable dt = oDB.GetTempCodenSchemeAlias(iDataRequest.TemplateID.ToString(), iDataRequest.TemplateCode);
                // Reads Basket_Size from the first row; an empty result throws
                // IndexOutOfRangeException. The value 7 selects the custom-tab path below, and any
                // other value selects the basket-entry path.
                sBasketSize = dt.Rows[0]["Basket_Size"].ToString();
                uDF_CommonData = GetCommonDataDropdownValues();
                dtcommon_data = uDF_CommonData.ToDataTable();

                // An empty hedging type becomes DYNAMIC; null is not equal to an empty string, so
                // it passes through unchanged.
                sHedging_type = sHedging_type != "" ? sHedging_type : "DYNAMIC";

                oFieldDetails = oDB.DB_ReadFieldDetails(iDataRequest.TemplateCode, iDataRequest.TemplateID, iDataRequest.TemplateSrNo, iDataRequest.SubTemplateId, iDataRequest.EditModeMappedTOWFBMST, iDataRequest.UserGroup, iDataRequest.QueueId, iDataRequest.UCPMODE,iDataRequest.LoginId,iDataRequest.EntityID, iDataRequest.Application, iDataRequest.LayoutCode);
                if (oFieldDetails != null)
                {
                    foreach (FieldDetails fd in oFieldDetails)
                    {
                        if (fd.DataType != null)
                        {
                            // For a common-data field, SourcingLink is used as the Type to filter
                            // the shared common-data table, and the matching rows become that
                            // field's dropdown.
                            if (fd.DataType.ToUpper() == "COMMON DATA" && fd.SourcingLink != "")
                            {
                                DataRow[] dr = dtcommon_data.Select("Type='" + fd.SourcingLink + "'");
                                // Clone copies only the columns, so the matching rows are copied
                                // value by value into the new table.
                                DataTable dt_dropdown = dtcommon_data.Clone();
                                if (dr.Length > 0)
                                {
                                    foreach (DataRow dr_dropdown_row in dr)
                                    {
                                        DataRow nrow = dt_dropdown.NewRow();
                                        nrow["ID"] = dr_dropdown_row["ID"];
                                        nrow["CODE"] = dr_dropdown_row["CODE"];
                                        nrow["Type"] = dr_dropdown_row["Type"];
                                        nrow["Misc1"] = dr_dropdown_row["Misc1"];
                                        nrow["CustomSort"] = dr_dropdown_row["CustomSort"];
                                        nrow["DecimalAmount"] = dr_dropdown_row["DecimalAmount"];
                                        nrow["DecimalRate"] = dr_dropdown_row["DecimalRate"];
                                        dt_dropdown.Rows.Add(nrow);
                                    }
                                }

                                // The dropdown is added even when it is empty, so the client gets
                                // an entry for every common-data field that has a sourcing link.
                                dropdowns.Add(fd.FieldName, dt_dropdown);
                                if (fd.DefaultValue.Trim() == "" && dr.Length > 0)
                                {
                                    // Skipped if the common data has no row of this Type, because
                                    // the dropdown built above may be empty. With a match, the
                                    // first row's Code becomes the field's current value.
                                    sDefaultValue = dtcommon_data.Select("Type='" + fd.SourcingLink + "'")[0]["Code"].ToString();
                                    fd.CurrentValue = sDefaultValue != "" ? sDefaultValue : "";
                                }
                            }
                        }
                    }
                }
                // The custom-tab path uses oCustomTabDetailsNBR, keyed by FieldName, and puts
                // computed defaults in CurrentValue.
                if (sBasketSize == "7")
                {
                    oCustomTabDetailsNBR = ReadCustomTabDetails(iDataRequest.TemplateID, iDataRequest.UCPMODE, iDataRequest.EditModeMappedTOWFBMST, iDataRequest.UserGroup, iDataRequest.QueueId, iDataRequest.LoginId, iDataRequest.EntityID.ToString(), iDataRequest.SubTemplateId.ToString(), iDataRequest.LayoutCode);
                    getCustomTabData(sBasketSize);

                    // Adds one blank row to dtcustom to hold the form's initial values. rowindex
                    // points at that last row, and dtcustom must have a column for every field
                    // name, or the assignment below throws.
                    dtcustom.Rows.Add();
                    int rowindex = dtcustom.Rows.Count - 1;
                    for (int i = 0; i <= oCustomTabDetailsNBR.Length - 1; i++)
                    {
                        if (oCustomTabDetailsNBR[i].DataType.ToUpper() == "COMMON DATA" && oCustomTabDetailsNBR[i].SourcingLink != "")
                        {
                            DataRow[] dr = dtcommon_data.Select("Type='" + oCustomTabDetailsNBR[i].SourcingLink + "'");
                            DataTable dt_dropdown = dtcommon_data.Clone();
                            if (dr.Length > 0)
                            {
                                foreach (DataRow dr_dropdown_row in dr)
                                {
                                    DataRow nrow = dt_dropdown.NewRow();
                                    nrow["ID"] = dr_dropdown_row["ID"];
                                    nrow["CODE"] = dr_dropdown_row["CODE"];
                                    nrow["Type"] = dr_dropdown_row["Type"];
                                    nrow["Misc1"] = dr_dropdown_row["Misc1"];
                                    nrow["CustomSort"] = dr_dropdown_row["CustomSort"];
                                    nrow["DecimalAmount"] = dr_dropdown_row["DecimalAmount"];
                                    nrow["DecimalRate"] = dr_dropdown_row["DecimalRate"];
                                    dt_dropdown.Rows.Add(nrow);
                                }
                            }

                            dropdowns.Add(oCustomTabDetailsNBR[i].FieldName, dt_dropdown);
                            if (oCustomTabDetailsNBR[i].DefaultValue.Trim() == "" && dr.Length > 0)
                            {
                                // Same first-row default as for the main fields. It is skipped
                                // when the sourcing link has no common-data rows.
                                sDefaultValue = dtcommon_data.Select("Type='" + oCustomTabDetailsNBR[i].SourcingLink + "'")[0]["Code"].ToString();
                                oCustomTabDetailsNBR[i].CurrentValue = sDefaultValue != "" ? sDefaultValue : "";
                            }
                        }

                        // A common-data field without a configured default writes the
                        // CurrentValue set just above; other fields write DefaultValue.
                        dtcustom.Rows[rowindex][oCustomTabDetailsNBR[i].FieldName] = (oCustomTabDetailsNBR[i].DataType.ToUpper() == "COMMON DATA" && oCustomTabDetailsNBR[i].SourcingLink != "" && oCustomTabDetailsNBR[i].DefaultValue.Trim() == "") ? oCustomTabDetailsNBR[i].CurrentValue : oCustomTabDetailsNBR[i].DefaultValue;
                    }

                }
                else
                {
                    // The basket-entry path uses oCustomTabDetails, keyed by ColumnName. Unlike
                    // the custom-tab path, a derived default overwrites DefaultValue, and
                    // DefaultValue is always what is written to the row.
                    LogExecution.debugMessage("getBasketEntryColumnDetails started.");
                    BasketArrayEntry oBkArrayEntry = new BasketArrayEntry();
                    oCustomTabDetails = oBkArrayEntry.getBasketEntryColumnDetails(Convert.ToInt32(iDataRequest.TemplateID));
                    LogExecution.debugMessage("getBasketEntryColumnDetails ended.");
                    getCustomTabData(sBasketSize);
                    dtcustom.Rows.Add();
                    int rowindex = dtcustom.Rows.Count - 1;
                    for (int i = 0; i <= oCustomTabDetails.Length - 1; i++)
                    {

                        if (oCustomTabDetails[i].DataType.ToUpper() == "COMMON DATA" && oCustomTabDetails[i].SourcingLink != "")
                        {
                            DataRow[] dr = dtcommon_data.Select("Type='" + oCustomTabDetails[i].SourcingLink + "'");
                            DataTable dt_dropdown = dtcommon_data.Clone();
                            if (dr.Length > 0)
                            {

                                foreach (DataRow dr_dropdown_row in dr)
                                {
                                    DataRow nrow = dt_dropdown.NewRow();
                                    nrow["ID"] = dr_dropdown_row["ID"];
                                    nrow["CODE"] = dr_dropdown_row["CODE"];
                                    nrow["Type"] = dr_dropdown_row["Type"];
                                    nrow["Misc1"] = dr_dropdown_row["Misc1"];
                                    nrow["CustomSort"] = dr_dropdown_row["CustomSort"];
                                    nrow["DecimalAmount"] = dr_dropdown_row["DecimalAmount"];
                                    nrow["DecimalRate"] = dr_dropdown_row["DecimalRate"];
                                    dt_dropdown.Rows.Add(nrow);
                                }
                            }

                            dropdowns.Add(oCustomTabDetails[i].ColumnName, dt_dropdown);
                            if (oCustomTabDetails[i].DefaultValue.Trim() == "" && dr.Length > 0)
                            {
                                sDefaultValue = dtcommon_data.Select("Type='" + oCustomTabDetails[i].SourcingLink + "'")[0]["Code"].ToString();
                                oCustomTabDetails[i].DefaultValue = sDefaultValue != "" ? sDefaultValue : "";

                            }
                        }

                        dtcustom.Rows[rowindex][oCustomTabDetails[i].ColumnName] = oCustomTabDetails[i].DefaultValue;
                    }
                }

                // Loads the customer-grid column layout and intersection mapping for the template;
                // both are read later, by createCustomerGridData and the intersection mapping
                // calls.
                dtCustomerGridDynamicColumnDetails = oDB.DB_GetCustomerGridDynamicColumnDetails_Angular(Convert.ToInt32(iDataRequest.TemplateID));
                dtIntersectionMapping = oDB.DB_GetIntersectionMappingDetails(Convert.ToInt32(iDataRequest.TemplateID));

                // Outside UCPQEN, existing deal data is loaded for the note. Convert.ToInt32
                // throws on a non-numeric note id. In UCPQEN both tables stay empty.
                if (iDataRequest.UCPMODE.ToUpper() != "UCPQEN")
                {
                    dtDealDetails = oDB.DB_GetDealDetails(iFunctionNoteMasterId, "", "");
                    dtDynamicNoteDealsValues = oDB.DB_GetDynamicNoteDealsValues(Convert.ToInt32(iFunctionNoteMasterId), "");
                }
                // The comparison is case-sensitive, so only the exact values Product and UDF skip
                // building the customer grid; the first argument is true for every mode except
                // UCPQEN.
                if (sHedging_type != "Product" && sHedging_type != "UDF")
                {
                    createCustomerGridData(iDataRequest.UCPMODE.ToUpper() != "UCPQEN" ? true : false, dtDealDetails, dtDynamicNoteDealsValues,false,sHedging_type,"UDFMET", null, null);
                }
                dtCustomTabFunction = oDB.DB_getBasketEntryFunctionDetails(Convert.ToInt32(iDataRequest.TemplateID));

                // GetFunctionDetails is called twice, once to test for null and once to build the
                // table.
                if (GetFunctionDetails(Convert.ToInt32(iDataRequest.TemplateID)) != null)
                {
                    dtFunctionDefinition = GetFunctionDetails(Convert.ToInt32(iDataRequest.TemplateID)).ToDataTable();
                    DataRow[] drFunctionDefinition = null;
                    DataRow[] drCustomFunctionDefinition = null;

                    // The mode picks which function definitions run. Entry modes filter by
                    // Application and exclude Prompt and Hard block outputs; workflow and check
                    // modes also take every Dataset output; any mode not listed leaves both row
                    // arrays null.
                    switch (iDataRequest.UCPMODE.ToUpper())
                    {
                        case "UCPQEN":
                        case "UCPPRC":
                            if (iDataRequest.Application.ToUpper() == "MULTIUCP")
                            {
                                drFunctionDefinition = dtFunctionDefinition.Select("Function_Execution like '%Multiucp%' AND UFD_Function_Output_Form <> 'Prompt' AND UFD_Function_Output_Form <> 'Hard block' ");
                                if (dtCustomTabFunction.Rows.Count > 0)
                                {
                                    drCustomFunctionDefinition = dtCustomTabFunction.Select("Function_Execution like '%Multiucp%' AND UFD_Function_Output_Form <> 'Prompt' AND UFD_Function_Output_Form <> 'Hard block' "); ;
                                }
                            }
                            else if (iDataRequest.Application.ToUpper() == "POSTCARD")
                            {
                                drFunctionDefinition = dtFunctionDefinition.Select("Function_Execution like '%Postcard%' AND UFD_Function_Output_Form <> 'Prompt' AND UFD_Function_Output_Form <> 'Hard block' ");
                                if (dtCustomTabFunction.Rows.Count > 0)
                                {
                                    drCustomFunctionDefinition = dtCustomTabFunction.Select("Function_Execution like '%Postcard%' AND UFD_Function_Output_Form <> 'Prompt' AND UFD_Function_Output_Form <> 'Hard block' ");
                                }
                            }
                            else
                            {
                                drFunctionDefinition = dtFunctionDefinition.Select("Function_Execution like '%Deal Entry%' AND UFD_Function_Output_Form <> 'Prompt' AND UFD_Function_Output_Form <> 'Hard block' ");
                                if (dtCustomTabFunction.Rows.Count > 0)
                                {
                                    drCustomFunctionDefinition = dtCustomTabFunction.Select("Function_Execution like '%Deal Entry%' AND UFD_Function_Output_Form <> 'Prompt' AND UFD_Function_Output_Form <> 'Hard block' ");
                                }
                            }
                            break;
                        case "UCPWFL":
                        case "FEDCHK":
                        case "FEDREJ":
                            drFunctionDefinition = dtFunctionDefinition.Select("UFD_Function_Output_Form = 'Dataset' OR (Function_Execution like '%Deal Details%' AND UFD_Function_Output_Form <> 'Prompt' AND UFD_Function_Output_Form <> 'Hard block')");
                            if (dtCustomTabFunction.Rows.Count > 0)
                            {
                                drCustomFunctionDefinition = dtCustomTabFunction.Select("UFD_Function_Output_Form = 'Dataset' OR (Function_Execution like '%Deal Details%' AND UFD_Function_Output_Form <> 'Prompt' AND UFD_Function_Output_Form <> 'Hard block')");
                            }
                            break;
                        case "UCPCHIL":
                            drFunctionDefinition = dtFunctionDefinition.Select("Function_Execution like '%Recipe%'");
                            if (dtCustomTabFunction.Rows.Count > 0)
                            {
                                drCustomFunctionDefinition = dtCustomTabFunction.Select("Function_Execution like '%Recipe%'");
                            }
                            break;
                        case "UCPFED":
                        case "PRDAMD":
                        case "PRDMAK":
                        case "FEDCHIL":
                        case "FEDMAK":
                        case "DLSAMD":
                        case "DLSADD":
                        case "UCPUNW":
                        case "UNWAMD":
                        case "UCPORD":
                        case "UCPREV":
                        case "UNWFUL":
                        case "RECADD":

                            drFunctionDefinition = dtFunctionDefinition.Select("Function_Execution like '%Amend%'");
                            if (dtCustomTabFunction.Rows.Count > 0)
                            {
                                drCustomFunctionDefinition = dtCustomTabFunction.Select("Function_Execution like '%Amend%'");
                            }
                            break;
                        case "UCPMGR":
                            drFunctionDefinition = dtFunctionDefinition.Select("Function_Execution like '%Interface%'");
                            if (dtCustomTabFunction.Rows.Count > 0)
                            {
                                drCustomFunctionDefinition = dtCustomTabFunction.Select("Function_Execution like '%Interface%'");
                            }

                            break;
                    }
                    // Matching rows are copied into a clone of the table. When none match,
                    // dtFunctionDefinition keeps all its rows unfiltered.
                    DataTable dtFinalFunctionDefinition = dtFunctionDefinition.Clone();
                    if (drFunctionDefinition.Length > 0)
                    {
                        foreach (DataRow dr in drFunctionDefinition)
                        {
                            DataRow nrow = dtFinalFunctionDefinition.NewRow();
                            for (int i = 0; i < dtFinalFunctionDefinition.Columns.Count; i++)
                            {
                                nrow[i] = dr[i];
                            }
                            dtFinalFunctionDefinition.Rows.Add(nrow);
                        }
                        dtFunctionDefinition = dtFinalFunctionDefinition;
                    }
                    // The custom tab array is null when its table is empty or the mode is not
                    // listed, and the table then also stays unfiltered.
                    DataTable dtCustomFunctionDefinition = dtCustomTabFunction.Clone();
                    if (drCustomFunctionDefinition != null)
                    {
                        if (drCustomFunctionDefinition.Length > 0)
                        {
                            foreach (DataRow dr in drCustomFunctionDefinition)
                            {
                                DataRow nrow = dtCustomFunctionDefinition.NewRow();
                                for (int i = 0; i < dtCustomFunctionDefinition.Columns.Count; i++)
                                {
                                    nrow[i] = dr[i];
                                }
                                dtCustomFunctionDefinition.Rows.Add(nrow);
                            }
                            dtCustomTabFunction = dtCustomFunctionDefinition;
                        }
                    }
                    // Runs before InvokeFunction_Angular, which executes the filtered
                    // dtFunctionDefinition rows set above.
                    GenerateFunctionAssembly(objLog, iDataRequest.TemplateCode, true, false);
                    // An empty calling type and row index -1 select the case that runs every
                    // definition in Priority order.
                    InvokeFunction_Angular("", "", -1, objLog);
                    if (dtCustomTabFunction.Rows.Count > 0)
                    {
                        // Runs the custom tab functions once for every column of every dtcustom
                        // row; with the single row added above, that is once per column of row 0.
                        for (int n = 0; n <= dtcustom.Rows.Count - 1; n++)
                        {
                            for (int j = 0; j <= dtcustom.Columns.Count - 1; j++)
                            {
                                InvokeCustomTabFunctions_Angular(dtcustom.Columns[j].ColumnName, n, objLog);
                            }
                        }
                    }
                }
                // Runs intersection mapping once for each customer-grid row in dtCustCpty.
                for (int n = 0; n <= dtCustCpty.Rows.Count - 1; n++)
                {
                    InvokeIntersectionFieldMapping_Angular("", "", n, objLog);
                }
                // Copies the values the functions computed in row 0 back into the arrays, into
                // CurrentValue for the custom tab and DefaultValue for the basket array, matching
                // where each path stored its defaults.
                if (dtcustom.Rows.Count > 0)
                {
                    if (sBasketSize == "7")
                    {
                        for (int n = 0; n <= oCustomTabDetailsNBR.Length - 1; n++)
                        {
                            oCustomTabDetailsNBR[n].CurrentValue = dtcustom.Rows[0][oCustomTabDetailsNBR[n].FieldName].ToString();
                        }
                    }
                    else
                    {
                        for (int n = 0; n <= oCustomTabDetails.Length - 1; n++)
                        {
                            oCustomTabDetails[n].DefaultValue = dtcustom.Rows[0][oCustomTabDetails[n].ColumnName].ToString();
                        }
                    }
                }
                if (dtCustCpty.Rows.Count > 0)
                {
                    for (int i = 0; i < dtCustCpty.Rows.Count; i++)
                    {

                        // oCustgrid is indexed by dtCustCpty row, so it needs a field array for
                        // each of those rows.
                        for (int j = 0; j < oCustgrid[i].Length; j++)
                        {
                            oCustgrid[i][j].DefaultValue = dtCustCpty.Rows[i][oCustgrid[i][j].ColumnName].ToString();
                        }
                    }
                    Angular_oFieldDetails.CustGrid = oCustgrid;
                }
                // Sized to hold both dictionaries, main dropdowns first and grid dropdowns after
                // them. Each DataTable is serialized by Newtonsoft.Json as an array of row objects
                // keyed by column name.
                Dropdowns[] oDropdowns = new Dropdowns[dropdowns.Count + dropdowns_custgrid.Count];
                int ind = 0;
                foreach (string fieldname in dropdowns.Keys)
                {
                    oDropdowns[ind] = new Dropdowns();
                    oDropdowns[ind].fieldname = fieldname;
                    oDropdowns[ind].value = JsonConvert.SerializeObject(dropdowns[fieldname]);
                    ind++;
                }

                foreach (string fieldname in dropdowns_custgrid.Keys)
                {
                    oDropdowns[ind] = new Dropdowns();
                    oDropdowns[ind].fieldname = fieldname;
                    oDropdowns[ind].value = JsonConvert.SerializeObject(dropdowns_custgrid[fieldname]);
                    ind++;
                }
                Angular_oFieldDetails.UDFFields = oFieldDetails;
                // Only one of these two arrays is filled in this call; the other keeps whatever
                // its field already held.
                Angular_oFieldDetails.CustomTab = oCustomTabDetailsNBR;
                Angular_oFieldDetails.oBaksetArray = oCustomTabDetails;
                Angular_oFieldDetails.Dropdowns = oDropdowns;

                
                LogExecution.debugMessage("ReadFieldDetails_Wrapper_Angular ended.");
                // Flushes the buffered logs. LogExecution stays set, so the next call on this
                // instance reuses it.
                LogExecution.CloseBufferLogFile();
                if (LogFunction != null)
                {
                    LogFunction.CloseBufferLogFile();
                }
                return Angular_oFieldDetails;
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }

        }
        #region private methods
        /// <summary>
        /// Executes function definitions ordered by Priority. An empty calling type runs them all;
        /// UDF runs only those whose UFD_CSV_INPUT lists the field between tildes (a field named
        /// Notional matches ~Notional~) and excludes Prompt and Hard block outputs; any other type
        /// only logs.
        /// </summary>
        void InvokeFunction_Angular(string CallingFieldType, string CallingFieldName, Int32 iCallingRowIndex, MyLog objLog)
        {
            #region Variables
            DataRow[] drFunctionDefinition = null;

            string sConditionField = string.Empty;
            #endregion
            try
            {
                if (LogExecution == null)
                {
                    string EnableDebugLog = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UCPMGREnableDebugLog", iEntityId, "");
                    EnableDebugLog = ValidateConfig("UCPMGREnableDebugLog", EnableDebugLog);
                    LogExecution = new New_Log("MGRExecution", globalUserId, EnableDebugLog.ToUpper(), iEntityId);
                }
                
                LogExecution.debugMessage("InvokeFunction_Angular started.");
                // With no definitions loaded, the method returns before logging that it ended.
                if (dtFunctionDefinition == null || dtFunctionDefinition.Rows.Count == 0 || dtFunctionDefinition.Columns.Count == 0)
                    return;
                // sConditionField is still empty here, so Select returns every row sorted by
                // Priority; the UDF case replaces this result with a filtered one.
                drFunctionDefinition = dtFunctionDefinition.Select(sConditionField, "Priority");
                switch (CallingFieldType.ToUpper())
                {
                    case "":
                        if ((drFunctionDefinition != null) && (drFunctionDefinition.Length > 0))
                        {
                            // A false result returns at once and skips the closing log line.
                            if (!ExecuteFunctionService_Angular(drFunctionDefinition, iCallingRowIndex, objLog))
                            {
                                return;
                            }
                        }
                        break;
                    case "UDF":
                    sConditionField = "UFD_CSV_INPUT LIKE '%~" + CallingFieldName + "~%'  AND UFD_Function_Output_Form <> 'Prompt' AND UFD_Function_Output_Form <> 'Hard block' ";
                    drFunctionDefinition = dtFunctionDefinition.Select(sConditionField, "Priority");
                    if ((drFunctionDefinition != null) && (drFunctionDefinition.Length > 0))
                    {
                        ExecuteFunctionService_Angular(drFunctionDefinition, iCallingRowIndex, objLog);
                    }
                    break;
                }
                LogExecution.debugMessage("InvokeFunction_Angular ended.");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
        #endregion
    }
}
