/*
 * Builds the in-memory deal contract for one migrated source row (drData) and decides whether it
 * may be saved. It loads template metadata and cached lookup tables, then maps UCP fields to
 * source columns according to the migration mode. It detects amend mode and fills each field's
 * CurrentValue with type-specific validation. It then builds the customer grid (from order XML for
 * RFQ), runs the template's function hooks with hard-block checks, adds underlying rows to the
 * custom tab, and validates customer and mandatory fields. Most state is held in instance fields
 * shared with other partial-class methods, so the order of calls matters.
 */
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Office2010.Excel;
using DocumentFormat.OpenXml.Spreadsheet;
using PelroRio.DataContracts.UCPCTL;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Service.BasketEntry;
using PelroRio.Services.UCPCTL.Common;
using PelroRio.SVCLib.Core.LSS;
using Microsoft.CSharp;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Runtime.Serialization.Json;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Security.Cryptography;
using System.Timers;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.UI.WebControls;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;

using System.Collections.Concurrent;
namespace PelroRio.Services.UCPCTL
{
    public partial class UCP_UCPCTL : IUCP_UCPCTL
    {
		/// <summary>
		/// Returns true once the contract builders have run, and false when a hard block stops the
		/// save or no field metadata is loaded. Any exception reaches the caller. isAmendMode is
		/// passed by ref: on entry it only picks the RFQ intersection rows; CheckAmendMode
		/// overwrites it, and the caller sees the final value. dataSet may be changed in place:
		/// CustomTab1 columns get renamed and its constraints and relations removed.
		/// </summary>
		private bool SetDataContractForDealSAveMigration(string strTemplateCode, string Subtemplate_Id, string PelroRioUserID, DataRow drData,ref bool isAmendMode ,string iNoteMasterIdAmend, bool isPoolingMode, string sHedgingType, MyLog logobj1, DataTable dtExcel, string migrationMode, string sUCPMode, DataTable dtCustomergridExcel, DataSet dataSet)
        {
            // logobj is a fresh per-call logger passed to the Invoke* and
            // ExecuteFunctionWithTransitivity hooks; the logobj1 parameter is used only for
            // GenerateFunctionAssembly.
            MyLog logobj = new MyLog(PelroRioUserID);
            string sColumnname = string.Empty;           
            long iNoteMasterIDNew = -1;
		
            // Maps a UCP field name (key) to the source column name (value) that supplies its
            // value. The deal-level field loop reads it, and it is filled differently in
            // recipe-saving mode and in the other migration modes.
            Dictionary<String, String> dcFieldMappingsDeal = new Dictionary<String, String>();
			
            DataTable dtDealDetails = new DataTable();
            DataTable dtDynamicDetails = new DataTable();

            // Stays "Mandatory" unless the template's basket size is "N". The customer-ID check
            // near the end reads this value to choose between dropping a customer row and blocking
            // the save.
            string sMandatoryChecks = "Mandatory";

            DataTable dtTemplateDetails = new DataTable();
            DataTable dtGetMigratedField = new DataTable();
			
            // Loaded only in RFQ mode and kept for the second, customer-grid phase. There the same
            // mapping is filtered again for the EQC DEAL application.
            InterSectionMapping[] oInterSectionMapping = null;
            string LayoutStyle = "";
            string sUserGroup="";
            try
            {
                // The two clock reads run back to back, so timediff1 is fixed here once and reused
                // unchanged in later intersection log messages.
                DateTime dBeforeprocess = DateTime.Now;
                DateTime dAfterprocess = DateTime.Now;
                TimeSpan diff1 = dAfterprocess.Subtract(dBeforeprocess);
                Double timediff1 = diff1.TotalMilliseconds;

                // Looks up the template and copies its ID, basket size, code and name into shared
                // fields that later helpers read. If the lookup returns no rows, Rows[0] throws
                // and the method ends with that exception.
                dtTemplateDetails = oDB.GetTempCodenSchemeAlias("", strTemplateCode);
                string UCPtemplateId = dtTemplateDetails.Rows[0]["Template_ID"].ToString();
                sBasketSize = dtTemplateDetails.Rows[0]["Basket_Size"].ToString();
                iTemplateID = UCPtemplateId;
                sTemplateCode = dtTemplateDetails.Rows[0]["Template_Code"].ToString();
                sTemplateName = dtTemplateDetails.Rows[0]["Template_Name"].ToString();



                // globalUserId is set only when it is still empty. Once set, the user ID it holds
                // keeps labelling the function and intersection logs created below.
                if (string.IsNullOrEmpty(globalUserId))
                {
                    globalUserId = PelroRioUserID;
                }

                // The entity ID feeds the entity config lookups, the layout and customer queries,
                // and the cache keys built below.
                iEntityId = oDB.GetEntityIdForUser(PelroRioUserID);
                sUserGroup = GetUserGroup(PelroRioUserID);//To FETCH USER GROUP
				
				
				
                // Both loggers are rebuilt together when either one is missing. Each logger's
                // on/off flag comes from entity config and is normalised by ValidateConfig, then
                // uppercased.
                if (LogFunction == null || LogIntersection == null)
                {
                    string sFlg = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UCPMGRAllowFunctionExecutionLog", iEntityId, "");
                    sFlg = ValidateConfig("UCPMGRAllowFunctionExecutionLog", sFlg);
                    LogFunction = new New_Log("MGRFunction", globalUserId, sFlg.ToUpper(), iEntityId);

                    string sFlg1 = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UCPMGRAllowIntersectionLog", iEntityId, "");
                    sFlg1 = ValidateConfig("UCPMGRAllowIntersectionLog", sFlg1);
                    LogIntersection = new New_Log("MGRIntersection", globalUserId, sFlg1.ToUpper(), iEntityId);
                }

                // For getting common Data from database...
                if (dtUDFCommonData == null || dtUDFCommonData.Rows.Count <= 0)
                {
                    // Double-checked lock: the unlocked test skips locking once the common-data
                    // table is filled, and the second test inside the lock stops two threads from
                    // both loading it. The table is not keyed by entity, so all callers share one
                    // copy.
                    lock (objCommonDataSyncLock)
                    {
                        if (dtUDFCommonData == null || dtUDFCommonData.Rows.Count <= 0)
                            dtUDFCommonData = oDB.DB_GetCommonDataDropdownValues("");
                    }
                }


                LogExecution.debugMessage("EntityId " + iEntityId.ToString());
                LogExecution.debugMessage("LoginId " + PelroRioUserID);
                LogExecution.debugMessage("UserId " + sUserGroup);

                // For getting UDF dropdown and customer data from database or dictionary...
                string sDictKey = "UDFDropdown" + iEntityId.ToString();
                // UDF dropdown values are cached per entity, and customers per entity and login,
                // so two users of one entity get separate customer lists.
                string sDictkeyCustomers = "Customer" + iEntityId.ToString() + PelroRioUserID;    //append entity id and loginId in case we need multi-user customers for multi-user in UI.

                // Any failure here, from the database call or from the cache, surfaces only as
                // this one generic exception message.
                try
                {
                    // Cache hit: the shared table is taken from dcCustomersnUDF without a database
                    // round trip.
                    if (dcCustomersnUDF.ContainsKey(sDictKey))
                    {
                        LogExecution.debugMessage("UDFDropdown data present in cache,taking from dictionary.");
                        dcCustomersnUDF.TryGetValue(sDictKey, out dtUDFDropDown);
                    }
                    else
                    {
                        dtUDFDropDown = oDB.DB_GetUDFFieldDropdownValues(iEntityId);

                        // The key is checked again after the slow database read, so an entry
                        // another caller stored in the meantime is used instead of this call's
                        // copy.
                        if (dcCustomersnUDF.ContainsKey(sDictKey))
                        {
                            LogExecution.debugMessage("UDFDropdown data present in cache,taking from dictionary.");
                            dcCustomersnUDF.TryGetValue(sDictKey, out dtUDFDropDown);
                        }
                        else
                        {
                            // TryAdd does not overwrite an existing key, so the first table stored
                            // for a key stays in the cache.
                            dcCustomersnUDF.TryAdd(sDictKey, dtUDFDropDown);
                            LogExecution.debugMessage("UDFDropDown data fetched from database.Rows count: " + dtUDFDropDown.Rows.Count.ToString());
                        }
                    }
                }
                catch { throw new Exception("Error fetching udf dropdown data from database/dictionary."); }

                try
                {
                    // Same cache-then-database pattern as the dropdown block, using the per-user
                    // customer key.
                    if (dcCustomersnUDF.ContainsKey(sDictkeyCustomers))
                    {
                        LogExecution.debugMessage("Customer data present in cache,taking from dictionary.");
                        dcCustomersnUDF.TryGetValue(sDictkeyCustomers, out dtCustomers);
                    }
                    else
                    {
                        dtCustomers = oDB.DB_GetUCPCustomers(iEntityId, PelroRioUserID);

                        if (dcCustomersnUDF.ContainsKey(sDictkeyCustomers))
                        {
                            LogExecution.debugMessage("Customer data present in cache,taking from dictionary.");
                            dcCustomersnUDF.TryGetValue(sDictkeyCustomers, out dtCustomers);
                        }
                        else
                        {
                            dcCustomersnUDF.TryAdd(sDictkeyCustomers, dtCustomers);
                            LogExecution.debugMessage("Customer data fetched from database.Rows count: " + dtCustomers.Rows.Count.ToString());
                        }
                    }
                }
                catch { throw new Exception("Error fetching customer data from database/dictionary."); }

                // In recipe-saving mode, the field-to-column mapping comes straight from the Excel
                // table's pointer/parent columns, and the migration-mode lookup and its "no tags"
                // check are skipped.
                if (IsRecipeSavingMode)
                {
                    foreach (DataRow drow in dtExcel.Rows)
                    {
                        try
                        {
                            // A repeated UBB_UDF_Pointer makes Dictionary.Add throw, and the empty
                            // catch skips that row, so the first mapping for a field wins. For
                            // example, pointer F1→ColA and then F1→ColB leaves F1 mapped to ColA.
                            dcFieldMappingsDeal.Add(drow["UBB_UDF_Pointer"].ToString().Trim(), drow["UBB_UDF_Parent"].ToString().Trim());
                            sColumnname = string.Empty;
                        }
                        catch { }
                    }
                }
                else
                {
                    // Picks the table of UDFFieldName/ExcelColumnName pairs for the migration
                    // mode. The comparison is case-insensitive because of ToUpper. An unknown mode
                    // falls back to the docgen tag aliases of the template.
                    switch (migrationMode.ToUpper())
                    {
                        case "DOCGEN":
                            dtGetMigratedField = oDB.GetDocgenTagAliasMigration(strTemplateCode);
                            break;
                        case "RFQ":
                            // Asks for the template's intersections with the EQC and EQC DEAL
                            // applications. int.Parse throws if Template_ID is not numeric.
                            oInterSectionMapping = GetUCPToOtherControlIntersectionMapping(int.Parse(UCPtemplateId), "EQC,EQC DEAL");

                            // With no mapping, the break leaves dtGetMigratedField empty and
                            // without columns, so the row-count check below throws "No tags
                            // Present".
                            if (oInterSectionMapping == null || oInterSectionMapping.Length == 0)
                            {
                                break;
                            }

                            // These three columns give the RFQ table the same shape as the
                            // database-sourced mapping tables, plus an application column that the
                            // mapping loop below tests.
                            dtGetMigratedField.Columns.Add("UDFFieldName");
                            dtGetMigratedField.Columns.Add("ExcelColumnName");
                            dtGetMigratedField.Columns.Add("application");

                            DataTable TableintersectionMapping = oInterSectionMapping.ToDataTable();

                            {

                                DataRow[] rows;
                                // isAmendMode here is the value passed in, because CheckAmendMode
                                // has not run yet. Amend picks rows whose UCPMode contains MGRAMD,
                                // otherwise rows containing Interface, and both are limited to the
                                // EQC application.
                                if (isAmendMode)
                                    rows = TableintersectionMapping.Select("Application='EQC' And UCPMode like '%MGRAMD%'");
                                else
                                    rows = TableintersectionMapping.Select("Application='EQC' And UCPMode like '%Interface%'");

                                foreach (DataRow dr in rows)
                                {
                                    DataRow drnew = dtGetMigratedField.NewRow();
                                    // The UCP clone field becomes the target field and the
                                    // intersection field becomes the source column, so clone
                                    // fields take their values from the intersection column.
                                    drnew["UDFFieldName"] = dr["UCP_Clone_Field"];
                                    drnew["ExcelColumnName"] = dr["Intersection_Field"];
                                    drnew["application"] = dr["application"];
                                    dtGetMigratedField.Rows.Add(drnew);
                                }
                            }
                            break;
                        // UDFMET takes the mapping from template metadata, narrowed by the
                        // subtemplate ID.
                        case "UDFMET":
                            dtGetMigratedField = oDB.GetMetadataForMigration(strTemplateCode, Subtemplate_Id);
                            break;
                        // Uses the same pointer/parent loop as recipe-saving mode, with repeated
                        // pointers skipped. dtGetMigratedField stays the empty table created at
                        // the start.
                        case "RECIPE":
                            foreach (DataRow drow in dtExcel.Rows)
                            {
                                try
                                {
                                    dcFieldMappingsDeal.Add(drow["UBB_UDF_Pointer"].ToString().Trim(), drow["UBB_UDF_Parent"].ToString().Trim());
                                    sColumnname = string.Empty;
                                }
                                catch { }
                            }
                            break;
                        // Any other mode uses the template's docgen tag aliases, the same as
                        // DOCGEN.
                        default:
                            dtGetMigratedField = oDB.GetDocgenTagAliasMigration(strTemplateCode);
                            break;
                    }

                    // This is for Intersection control, when CLONE FIELD Is present in interface ,
                    //the values were not populated so this logic overwrite cloned field values with intersection field.
                    //Now it is regidrected to Excel column so values will be come for cloned field in intersection.
                    if (dtGetMigratedField!=null)
                    {
                        // An empty mapping table aborts the migration with "No tags Present" (else
                        // branch below). A null table fails the same way in the outer else.
                        if (dtGetMigratedField.Rows.Count > 0)
                        {
                            foreach (DataRow dr in dtGetMigratedField.Rows)
                            {
                                // A pair joins the deal mapping only when its source column exists
                                // in the Excel table. Dictionary.Add is not guarded here, so a
                                // repeated UDFFieldName throws and ends the method.
                                if (dtExcel.Columns.Contains(dr["ExcelColumnName"].ToString().Trim()))
                                {
                                    if (dtGetMigratedField.Columns.Contains("application"))
                                    {
                                        // Only the RFQ-built table has an application column.
                                        // There, EQC DEAL pairs are left out of the deal-level
                                        // mapping, because the customer-grid phase handles them.
                                        if (dr["application"].ToString() != "EQC DEAL")
                                        {
                                            dcFieldMappingsDeal.Add(dr["UDFFieldName"].ToString().Trim(), dr["ExcelColumnName"].ToString().Trim());
                                            sColumnname = string.Empty;
                                        }
                                    }
                                    else
                                    {
                                        dcFieldMappingsDeal.Add(dr["UDFFieldName"].ToString().Trim(), dr["ExcelColumnName"].ToString().Trim());
                                        sColumnname = string.Empty;
                                    }
                                }
                                // The rename runs for every mapping row, whether or not the Excel
                                // table has the column. A CustomTab1 column named after the source
                                // column is renamed to the UDF field name, so generateCustomTabXML
                                // later sees UCP names.
                                if (dataSet.Tables.Count > 1 && dataSet.Tables.Contains("CustomTab1") && dataSet.Tables["CustomTab1"].Columns.Contains(dr["ExcelColumnName"].ToString().Trim()))
                                {
                                    dataSet.Tables["CustomTab1"].Columns[dr["ExcelColumnName"].ToString().Trim()].ColumnName = dr["UDFFieldName"].ToString().Trim();
                                }
                                LogIntersection.infoMessage("UDF Field name: " + dr["UDFFieldName"].ToString().Trim() + " ::  Excel Column name: " + dr["ExcelColumnName"].ToString().Trim());
                            }
                        }
                        else
                        {
                            // Throwing here stops the migration before amend detection or any
                            // field mapping; the caller receives the exception.
                            LogIntersection.infoMessage("No tags Present for supplied template in tag library." + Environment.NewLine + "Execution Time:" + timediff1.ToString() + " ms" + Environment.NewLine);
                            throw new Exception("No tags Present for supplied template in tag library.");
                        }

                    }
                    else
                    {
                        LogIntersection.infoMessage("No tags Present for supplied template in tag library " + Environment.NewLine + "Execution Time:" + timediff1.ToString() + " ms" + Environment.NewLine);
                        throw new Exception("No tags Present for supplied template in tag library.");
                    }
                }
                // Empty config falls back to "No". Only "YES", compared case-insensitively,
                // replaces an unparsable source date with the current system date.
                sConfgReplaceBlankDates = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UCPReplaceBlankDatesWithSystemDateMigration", iEntityId, "");


                if (sConfgReplaceBlankDates == "")
                {
                    sConfgReplaceBlankDates = "No";
                }

                // Basket size "N" relaxes the customer check: a customer row without an ID is
                // dropped instead of blocking the save.
                if (sBasketSize == "N")
                    sMandatoryChecks = "OPTIONAL";

                long iDealIdAmend = -1;
                string iN8notetype = "-1";
				

                /* Amend mode Starts*/
                iDealIdAmend = CheckAmendMode(dtGetMigratedField, drData, UCPtemplateId, strTemplateCode, iEntityId, sHedgingType, iNoteMasterIdAmend);
                // CheckAmendMode returns an existing deal ID or -1. A found deal switches to amend
                // mode and sets sUCPMode to "UCPFED", which the layout-style and metadata calls
                // below then receive.
                if (iDealIdAmend != -1)
                {
                    isAmendMode = true;
                    sUCPMode = "UCPFED";
                }
                else
                {
                    isAmendMode = false;
                }

                // Resolves the note type and, outside UDF hedging, the master ID used for amend.
                // The match is case-insensitive because of ToUpper.
                switch (sHedgingType.ToUpper())
                {
                    // For UDF hedging, the amend deal ID itself, or "-1", is passed on as the note
                    // type, and iNoteMasterIdAmend keeps its incoming value.
                    case "UDF":
                        iN8notetype = iDealIdAmend.ToString();
                        break;
                    // iNoteMasterIdAmend is overwritten with the detected deal ID even when it is
                    // -1, so deal details are queried with "-1". The note type is taken only if a
                    // row comes back, otherwise it stays "-1".
                    case "PRODUCT":
                        iNoteMasterIDNew = iDealIdAmend;
                        iNoteMasterIdAmend = iNoteMasterIDNew.ToString();
                        dtDealDetails = oDB.DB_GetDealDetails(iNoteMasterIdAmend, "", "");
                        if (dtDealDetails.Rows.Count > 0)
                        {
                            iN8notetype = dtDealDetails.Rows[0]["Template_Sr_No"].ToString();


                        }

                        break;
                    // Same as PRODUCT, but it also loads the dynamic deal values. Those and the
                    // deal details are later passed to createCustomerGridData.
                    default:
                        iNoteMasterIDNew = iDealIdAmend;
                        iNoteMasterIdAmend = iNoteMasterIDNew.ToString();
                        dtDealDetails = oDB.DB_GetDealDetails(iNoteMasterIdAmend, "", "");
                        dtDynamicDetails = oDB.DB_GetDynamicNoteDealsValues(Convert.ToInt32(iNoteMasterIdAmend), "");
                        if (dtDealDetails.Rows.Count > 0)
                        {
                            iN8notetype = dtDealDetails.Rows[0]["Template_Sr_No"].ToString();
                        }
                        break;
                }
				
				// get Style details
                LayoutStyle = oDB.DB_GetLayoutStyle(Convert.ToInt32(UCPtemplateId), "DEAL ENTRY", sUserGroup, PelroRioUserID, iEntityId, sUCPMode);
                LogExecution.debugMessage("getMetadataDetails started.");
                // getMetadataDetails is passed the note type, template, user group, mode and
                // layout style. The loop below then reads the shared oFieldDetails array.
                getMetadataDetails(iN8notetype, strTemplateCode, UCPtemplateId, Subtemplate_Id, iEntityId,sUserGroup,PelroRioUserID, sUCPMode, LayoutStyle);
                LogExecution.debugMessage("getMetadataDetails ended.");

                // A null oFieldDetails makes the method return false without setting
                // blnHardBlockError or sWarningText.
                if (oFieldDetails != null)
                {
                    for (int iStart = 0; iStart <= oFieldDetails.Length - 1; iStart++)
                    {
                        // Only fields with a mapping are touched. Unmapped fields, and mapped ones
                        // whose source column is missing from drData, keep whatever CurrentValue
                        // they already had.
                        if (dcFieldMappingsDeal.TryGetValue(oFieldDetails[iStart].FieldName, out sColumnname))
                        {
                            switch (oFieldDetails[iStart].DataType.ToUpper())
                            {
                                // Parsed with DateTime.TryParse, which uses the current culture,
                                // and formatted through Core_Date.PelroRioDateTime. An unparsable
                                // or blank value is left unchanged unless the blank-date config is
                                // YES.
                                case "DATETIME":
                                    if (drData.Table.Columns.Contains(sColumnname.Trim()))
                                    {
                                        DateTime myTime;
                                        if (DateTime.TryParse(drData[sColumnname.Trim()].ToString(), out myTime))
                                            oFieldDetails[iStart].CurrentValue = Core_Date.PelroRioDateTime(myTime);
                                        else
                                        {
                                            // With the config set to YES, a blank or bad date
                                            // becomes the current system time instead of staying
                                            // unset.
                                            if (sConfgReplaceBlankDates.ToUpper() == "YES")
                                                oFieldDetails[iStart].CurrentValue = Core_Date.PelroRioDateTime(Convert.ToDateTime(DateTime.Now));
                                        }
                                    }
                                    break;
                                // Same as DATETIME, but formatted with the PelroRioDate extension.
                                case "DATE":
                                    if (drData.Table.Columns.Contains(sColumnname.Trim()))
                                    {
                                        DateTime myTime;
                                        if (DateTime.TryParse(drData[sColumnname.Trim()].ToString(), out myTime))
                                            oFieldDetails[iStart].CurrentValue = myTime.PelroRioDate();
                                        else
                                        {
                                            if (sConfgReplaceBlankDates.ToUpper() == "YES")
                                                oFieldDetails[iStart].CurrentValue = Convert.ToDateTime(DateTime.Now).PelroRioDate();
                                        }
                                    }
                                    break;
                                // Common-data fields are looked up by Code and by type equal to
                                // the field's SourcingLink. There are three fallbacks: a BLANK
                                // sourcing link copies the raw value, a multiselect dropdown is
                                // checked value by value, and anything else is blanked.
                                case "COMMON DATA":
                                    if (drData.Table.Columns.Contains(sColumnname.Trim()))
                                    {
                                        // On an exact match, the Code stored in the table becomes
                                        // the field value, not the raw source text.
                                        if (dtUDFCommonData.Select("Code='" + drData[sColumnname.Trim()].ToString() + "' and type='" + oFieldDetails[iStart].SourcingLink + "'").Length != 0)
                                        {
                                            DataRow[] drow = dtUDFCommonData.Select("Code='" + drData[sColumnname.Trim()].ToString() + "' and type='" + oFieldDetails[iStart].SourcingLink + "'");

                                            if (drow != null && drow.Length != 0)
                                                oFieldDetails[iStart].CurrentValue = drow[0]["Code"].ToString();
                                        }
                                        else if (oFieldDetails[iStart].SourcingLink.ToUpper() == "BLANK")//if sourcing link is blank assigning excel value directly to newly added control.
                                            oFieldDetails[iStart].CurrentValue = drData[sColumnname.Trim()].ToString();
                                        else if (oFieldDetails[iStart].UDF_Feature1.ToUpper() == "MULTISELECT DROPDOWN")
                                        {
                                            string sDropValue = "";
                                            string sDropValueFinal = "";
                                            string[] TempDrpvar = null;
                                            // The value is split only if it contains '~'. A single
                                            // value such as "A" gives a null array, and the
                                            // continue below skips the field, leaving its
                                            // CurrentValue as it was.
                                            if (drData[sColumnname.Trim()].ToString().Contains("~")) { TempDrpvar = drData[sColumnname.Trim()].ToString().Split('~'); }

                                            if (TempDrpvar == null || TempDrpvar.Length == 0) { continue; }
                                            for (int i = 0; i < TempDrpvar.Length; i++)
                                            {
                                                // For "A~B" this builds "'A','B'", which is used
                                                // below as the IN list of the filter.
                                                sDropValue = sDropValue + "'" + TempDrpvar[i].ToString().Trim() + "',";
                                            }
                                            if (sDropValue.Length > 0)
                                            {
                                                sDropValue = sDropValue.Remove(sDropValue.Length - 1, 1);
                                            }

                                            // Every part must be a known code of the field's
                                            // SourcingLink type. For "A~B", the result holds both
                                            // codes joined by '~' in the table's row order. If
                                            // only A is found, the field is blanked.
                                            if (dtUDFCommonData.Select("Code in (" + sDropValue + ") and type='" + oFieldDetails[iStart].SourcingLink + "'").Length != 0)
                                            {
                                                DataRow[] drow = dtUDFCommonData.Select("Code in (" + sDropValue + ") and type='" + oFieldDetails[iStart].SourcingLink + "'");
                                                // Repeated parts fail this count check. For example,
                                                // "A~A" has two parts but matches one row, so the
                                                // field is blanked.
                                                if (drow != null && drow.Length == TempDrpvar.Length)
                                                {
                                                    for (int i = 0; i < drow.Length; i++)
                                                    { sDropValueFinal = sDropValueFinal + drow[i]["Code"].ToString() + "~"; }
                                                    sDropValueFinal = sDropValueFinal.Remove(sDropValueFinal.Length - 1, 1);
                                                    oFieldDetails[iStart].CurrentValue = sDropValueFinal;
                                                }
                                                else
                                                {
                                                    oFieldDetails[iStart].CurrentValue = "";
                                                    LogExecution.debugMessage("Inputs not valid for:" + drData[sColumnname.Trim()].ToString());
                                                }
                                            }
                                            else
                                            {
                                                oFieldDetails[iStart].CurrentValue = "";
                                                LogExecution.debugMessage("Input is not valid for:" + drData[sColumnname.Trim()].ToString());
                                            }
                                        }
                                        else
                                        {
                                            // An unmatched common-data value is logged and the
                                            // field is cleared, so a mandatory field then fails
                                            // the mandatory check near the end.
                                            LogExecution.debugMessage(oFieldDetails[iStart].DisplayName + " field value is not present in datasource which is provided in XML.");
                                            oFieldDetails[iStart].CurrentValue = "";
                                        }
                                    }
                                    break;
                                // Customer and counterparty values are uppercased and matched
                                // against the cached customer table, using the field's data type
                                // as the type column. On a match, the stored Code is used; a miss
                                // clears the field.
                                case "CUSTOMER":
                                case "COUNTERPARTY":
                                    if (drData.Table.Columns.Contains(sColumnname.Trim()))
                                    {
                                        if (dtCustomers.Select("Code='" + drData[sColumnname.Trim()].ToString().ToUpper() + "' and type='" + oFieldDetails[iStart].DataType.ToUpper() + "'").Length != 0)
                                        {
                                            DataRow[] drow = dtCustomers.Select("Code='" + drData[sColumnname.Trim()].ToString().ToUpper() + "' and type='" + oFieldDetails[iStart].DataType.ToUpper() + "'");

                                            if (drow != null && drow.Length != 0)
                                                oFieldDetails[iStart].CurrentValue = drow[0]["Code"].ToString();
                                            else
                                            {
                                                oFieldDetails[iStart].CurrentValue = "";
                                                LogExecution.debugMessage("Input is not valid for:" + drData[sColumnname.Trim()].ToString());
                                            }
                                        }
                                        else
                                        {
                                            oFieldDetails[iStart].CurrentValue = "";
                                            LogExecution.debugMessage("Input is not valid for:" + drData[sColumnname.Trim()].ToString());
                                        }
                                    }
                                    break;
                                // These data types are validated against the cached UDF dropdown
                                // table, with the uppercased value as Code and the data type as
                                // type. A miss clears the field and logs the input.
                                case "OPTION STRATEGY":
                                case "CURRENCY":
                                case "INDEX":
                                case "CURRENCY PAIR":
                                case "EXCHANGE":
                                case "COMMODITY":
                                case "YES/NO":
                                case "Y/N":
                                case "BOOK":
                                case "FREQUENCY":
                                case "RM":
                                case "LOGIN":
                                case "NOTEDEALID":
                                case "ISSUER":
                                case "SHARE":
                                    if (drData.Table.Columns.Contains(sColumnname.Trim()))
                                    {
                                        if (dtUDFDropDown.Select("Code='" + drData[sColumnname.Trim()].ToString().ToUpper() + "' and type='" + oFieldDetails[iStart].DataType.ToUpper() + "'").Length != 0)
                                        {
                                            DataRow[] drow = dtUDFDropDown.Select("Code='" + drData[sColumnname.Trim()].ToString().ToUpper() + "' and type='" + oFieldDetails[iStart].DataType.ToUpper() + "'");

                                            if (drow != null && drow.Length != 0)
                                                oFieldDetails[iStart].CurrentValue = drow[0]["Code"].ToString();
                                            else
                                            {
                                                oFieldDetails[iStart].CurrentValue = "";
                                                LogExecution.debugMessage("Input is not valid for:" + drData[sColumnname.Trim()].ToString());
                                            }
                                        }
                                        else
                                        {
                                            oFieldDetails[iStart].CurrentValue = "";
                                            LogExecution.debugMessage("Input is not valid for:" + drData[sColumnname.Trim()].ToString());
                                        }
                                    }
                                    break;
                                // Any other data type takes the source text as it is, with no
                                // validation.
                                default:
                                    if (drData.Table.Columns.Contains(sColumnname.Trim()))
                                    {
                                        oFieldDetails[iStart].CurrentValue = drData[sColumnname.Trim()].ToString();
                                    }
                                    break;
                            }
                        }
                    }
                }
                else
                {
                    // With no field metadata there is nothing to map, so the save stops here.
                    return false;
                }

                // Basket size "7" reads custom-tab field definitions into oCustomTabDetailsNBR.
                // Other sizes read basket-entry column definitions into oCustomTabDetails. Later
                // loops choose the array by the same test.
                if (sBasketSize == "7")
                {
                    LogExecution.debugMessage("ReadCustomTabDetails started.");
                    oCustomTabDetailsNBR = ReadCustomTabDetails(Convert.ToInt32(UCPtemplateId), "UCPQEN", "", "", 0, "", "", "", "SYSTEM");
                    LogExecution.debugMessage("ReadCustomTabDetails ended.");
                }
                else
                {
                    LogExecution.debugMessage("getBasketEntryColumnDetails started.");
                    BasketArrayEntry oBAentry = new BasketArrayEntry();
                    oCustomTabDetails = oBAentry.getBasketEntryColumnDetails(Convert.ToInt32(UCPtemplateId));
                    LogExecution.debugMessage("getBasketEntryColumnDetails ended.");
                }

                LogExecution.debugMessage("Function details fetching started.");
                // Splits the template functions by PageCycle: "Unload" rows go to
                // dtFunctionUnload, and "Load" or blank rows replace dtFunctionDefinition. If no
                // functions come back, both tables keep their previous values.
                FunctionData[] arrFunctionDataDetails = GetFunctionDetails(Convert.ToInt32(UCPtemplateId));
                if (arrFunctionDataDetails != null)
                {
                    dtFunctionDefinition = arrFunctionDataDetails.ToDataTable();
                    var rows = dtFunctionDefinition.Select().AsEnumerable().Where(rows1 => rows1["PageCycle"].ToString() == "Unload");
                    if (rows.Count() > 0)
                        dtFunctionUnload = rows.CopyToDataTable();
                    else
                        dtFunctionUnload = new DataTable();// we are adding blank table , as afterwards .Rows.Count will fail if no Unload functions are present as dtfunctionload will be null
                    var loadRows = dtFunctionDefinition.Select().AsEnumerable().Where(rows1 => rows1["PageCycle"].ToString() == "Load" || rows1["PageCycle"].ToString().Trim() == "");
                    // Clone keeps the schema with no rows when there are no load functions, so
                    // later column and row checks still work.
                    dtFunctionDefinition = loadRows.Any() ? loadRows.CopyToDataTable() : dtFunctionDefinition.Clone();
                }
                else
                {
                    LogFunction.infoMessage("No Functions found for template ID: " + UCPtemplateId);
                }
                LogExecution.debugMessage("Function details fetching ended.");

                // Loads grid intersection field metadata and the template's intersection mappings.
                // Missing mappings are only logged; they do not stop the migration.
                dtCGColumnDetails = oDB.DB_GetIntersectionFieldMasterDetails("GRID");
                dtIntersectionMapping = oDB.DB_GetIntersectionMappingDetails(Convert.ToInt32(UCPtemplateId));
                if (dtIntersectionMapping.Rows.Count <= 0)
                {
                    LogIntersection.infoMessage("No Intersections found for template ID: " + UCPtemplateId);
                }
                // UDFMET reads the customer-grid column definitions through the _Angular query;
                // other modes use the standard one.
                if (migrationMode.ToUpper() == "UDFMET")
                {

                    dtCustomerGridDynamicColumnDetails = oDB.DB_GetCustomerGridDynamicColumnDetails_Angular(Convert.ToInt32(UCPtemplateId));

                }
                else
                {

                    dtCustomerGridDynamicColumnDetails = oDB.DB_GetCustomerGridDynamicColumnDetails(Convert.ToInt32(UCPtemplateId));
                }

                if (dtCustomerGridDynamicColumnDetails.Rows.Count <= 0)
                {
                    LogIntersection.infoMessage("No Customer grid columns found for template ID: " + UCPtemplateId);
                }
                // The customer grid (dtCustCpty) is built here only for hedging types other than
                // PRODUCT and UDF. Later steps index into its rows.
                if (sHedgingType.ToUpper() != "PRODUCT" && sHedgingType.ToUpper() != "UDF")
                {
                    LogExecution.debugMessage("createCustomerGridData started.");
                    createCustomerGridData(isAmendMode, dtDealDetails, dtDynamicDetails, isPoolingMode, sHedgingType, migrationMode, drData, dtCustomergridExcel);
                    LogExecution.debugMessage("createCustomerGridData ended.");
                }

                // Second pass: dtGetMigratedField is replaced with the customer-grid mapping for
                // the mode, and the RFQ case also fills the grid from the order XML. Recipe-saving
                // mode skips it and keeps the deal-level table.
                if (!IsRecipeSavingMode)
                {
                    switch (migrationMode.ToUpper())
                    {
                        case "DOCGEN":
                            dtGetMigratedField = oDB.GetDocgenTagAliasMigration("Note_Deals");
                            break;
                        case "RFQ":
                            // Clear removes only the rows, so the three columns created in the
                            // first RFQ pass stay for the EQC DEAL pairs added below.
                            dtGetMigratedField.Clear();

                            if (oInterSectionMapping == null)
                            {
                                break;
                            }

                            if (oInterSectionMapping.Length != 0)
                            {
                                DataTable TableintersectionMapping = oInterSectionMapping.ToDataTable();
                                DataRow[] rows;
                                // Uses the same MGRAMD/Interface rule as the first pass, but
                                // isAmendMode now holds the result of CheckAmendMode, and the rows
                                // are limited to EQC DEAL. The application column is left unset on
                                // these rows.
                                if (isAmendMode)
                                    rows = TableintersectionMapping.Select("Application='EQC DEAL' And UCPMode like '%MGRAMD%'");
                                else
                                    rows = TableintersectionMapping.Select("Application='EQC DEAL' And UCPMode like '%Interface%'");

                                if (rows != null && rows.Length != 0)
                                {
                                    foreach (DataRow dr in rows)
                                    {
                                        DataRow drnew = dtGetMigratedField.NewRow();
                                        drnew["UDFFieldName"] = dr["UCP_Clone_Field"];
                                        drnew["ExcelColumnName"] = dr["Intersection_Field"];
                                        dtGetMigratedField.Rows.Add(drnew);
                                    }
                                }
                            }
                            // dtCustCpty.Clear() removes all grid rows before the order details
                            // are applied.
                            dtCustCpty.Clear();

                            // The order XML is fetched by the row's ER_QuoteRequestId. long.Parse
                            // throws if the value is blank or not numeric.
                            string EQCOrderDetails = GetELNOrderDetails(long.Parse(drData["ER_QuoteRequestId"].ToString()));
                            DataTable targetTable = new DataTable();
                            DataSet dsOrderDetails = new DataSet("RQFOrderDetails");
                            XmlTextReader orderDetailsReader = new XmlTextReader(new StringReader(EQCOrderDetails.ToString()));
                            // Setting XmlResolver to null stops the reader from resolving external
                            // resources referenced in the order XML.
                            orderDetailsReader.XmlResolver = null;
                            dsOrderDetails.ReadXml(orderDetailsReader);
                            // Only the first table of the XML is used. If there is none,
                            // targetTable stays empty and no orders are applied.
                            if (dsOrderDetails.Tables.Count > 0)
                                targetTable = dsOrderDetails.Tables[0];
                            if (isAmendMode)
                            {
                                DataRow[] drsl = null;
                                DataRow[] drDynamicColumns = null;
                                // The grid column holding the dealer reference is the one whose
                                // NoteDealsColumn is DealerRef_ID. If no such column is defined,
                                // the literal name DealerRef_ID is used.
                                drDynamicColumns = dtCustomerGridDynamicColumnDetails.Select("NoteDealsColumn ='DealerRef_ID'");
                                string mappingColumn;
                                if (drDynamicColumns.Length != 0)
                                {
                                    mappingColumn = drDynamicColumns[0]["ColumnName"].ToString();
                                }
                                else
                                {
                                    mappingColumn = "DealerRef_ID";
                                }
                                for (int iStart = 0; iStart < dtCustCpty.Rows.Count; iStart++)
                                {
                                    String dealerRefID;
                                    try
                                    {
                                        // A blank reference becomes "0" for the lookup. An
                                        // exception from the column access or the filter is logged
                                        // and rethrown.
                                        dealerRefID = dtCustCpty.Rows[iStart][mappingColumn].ToString() == "" ? "0" : dtCustCpty.Rows[iStart][mappingColumn].ToString();
                                        drsl = targetTable.Select("EPOF_OrderId='" + dealerRefID + "' And CustomerLeg = 'Customer'");
                                    }
                                    catch (Exception ex)
                                    {
                                        LogExecution.errorMessage("Error while finding DealerRef_ID from EPOF Order id: " + ex.Message + Environment.NewLine);
                                        throw;
                                    }
                                    // A row is updated only if an order matches, the stored
                                    // reference equals the lookup value and the row's leg is
                                    // Customer. A blank stored reference never satisfies this,
                                    // because "" differs from "0".
                                    if (drsl.Length != 0 && dtCustCpty.Rows[iStart][mappingColumn].ToString() == dealerRefID && dtCustCpty.Rows[iStart]["clmnCustomerLeg"].ToString() == "Customer")
                                    {
                                        for (int j = 0; j < dtGetMigratedField.Rows.Count; j++)
                                        {
                                            string document = dtGetMigratedField.Rows[j]["ExcelColumnName"].ToString();
                                            string MappedField = dtGetMigratedField.Rows[j]["UDFFieldName"].ToString();
                                            if (dtCustCpty.Columns.Contains(MappedField) && targetTable.Columns.Contains(document))
                                            {
                                                string sfinalValue = drsl[0][document].ToString();
                                                dtCustCpty.Rows[iStart][MappedField] = getFormatttedCustomerGridValues(sfinalValue, MappedField, iStart);
                                                LogIntersection.infoMessage(MappedField + ":" + document + ":-" + sfinalValue + "." + Environment.NewLine + "Execution Time:" + timediff1.ToString() + " ms" + Environment.NewLine);
                                                // A mapped leg, direction or RM ID left blank by the
                                                // order falls back to Customer, Buy or "0" after
                                                // formatting.
                                                if ((dtGetMigratedField.Rows[j]["UDFFieldName"].ToString().ToUpper() == "CLMNCUSTOMERLEG") && drsl[0][dtGetMigratedField.Rows[j]["ExcelColumnName"].ToString()].ToString() == "")
                                                { dtCustCpty.Rows[iStart]["clmnCustomerLeg"] = "Customer"; }

                                                if ((dtGetMigratedField.Rows[j]["UDFFieldName"].ToString().ToUpper() == "CLMNCUSTOMERDEALDIRECTION") && drsl[0][dtGetMigratedField.Rows[j]["ExcelColumnName"].ToString()].ToString() == "")
                                                { dtCustCpty.Rows[iStart]["clmnCustomerDealDirection"] = "Buy"; }

                                                if ((dtGetMigratedField.Rows[j]["UDFFieldName"].ToString().ToUpper() == "CLMNCUSTOMERRMID") && drsl[0][dtGetMigratedField.Rows[j]["ExcelColumnName"].ToString()].ToString() == "")
                                                { dtCustCpty.Rows[iStart]["clmnCustomerRMId"] = "0"; }
                                            }
                                        }
                                        // The matched order row is removed, so the rows left after
                                        // this loop are the orders not yet in the grid.
                                        targetTable.Rows.Remove(drsl[0]);
                                        targetTable.AcceptChanges();
                                    }

                                }
                                // The first CounterParty row among the remaining orders is
                                // dropped, and each remaining row is appended as a new grid row.
                                // For example, with orders C1, C2 and CP left, CP is removed and
                                // C1 and C2 are added with indexes 0 and 1.
                                if (targetTable.Rows.Count > 0)
                                {
                                    drsl = targetTable.Select("CustomerLeg = 'CounterParty'");
                                    targetTable.Rows.Remove(drsl[0]);
                                    targetTable.AcceptChanges();
                                    for (int i = 0; i < targetTable.Rows.Count; i++)
                                    {
                                        dtCustCpty = AddCustomergridRowWithDefaultAndMigratedValues(dtCustomerGridDynamicColumnDetails, dtCustCpty, dtGetMigratedField, targetTable.Rows[i], iNoteMasterIdAmend, i);
                                    }
                                }
                                // targetTable is reset to the first table of the XML; no later
                                // step here reads it.
                                if (dsOrderDetails.Tables.Count > 0)
                                    targetTable = dsOrderDetails.Tables[0];
                            }
                            else
                            {
                                // New deals: the grid is rebuilt with one row per order row,
                                // including counterparty rows.
                                dtCustCpty.Clear();
                                for (int i = 0; i < targetTable.Rows.Count; i++)
                                {
                                    if (dtGetMigratedField.Select("UDFFieldName='clmnCustomerId'").Length == 0)
                                    {
                                        LogIntersection.infoMessage("No mapping present for Customer ID.  template ID: " + UCPtemplateId);
                                    }
                                    if (dtGetMigratedField.Select("UDFFieldName='clmnCustomerId'").Length == 0)
                                    {
                                        LogIntersection.infoMessage("No mapping present for Customer Name.  template ID: " + UCPtemplateId);
                                    }

                                    // The grid was cleared, so Rows[i] is the row just added.
                                    dtCustCpty.Rows.Add();
                                    dtCustCpty.Rows[i]["Note_Ref"] = "";

                                    // loop for default value
                                    if (dtCustomerGridDynamicColumnDetails != null && dtCustomerGridDynamicColumnDetails.Columns.Count > 0 && dtCustomerGridDynamicColumnDetails.Columns.Count > 0)
                                    {
                                        DataRow[] drDynamicColumns = null;
                                        // Column defaults from the grid definition (DefaultValue
                                        // not blank) are formatted and applied first, so mapped
                                        // order values below can overwrite them.
                                        drDynamicColumns = dtCustomerGridDynamicColumnDetails.Select("DefaultValue<>''");
                                        if (drDynamicColumns != null && drDynamicColumns.Length != 0)
                                        {
                                            for (int j = 0; j < drDynamicColumns.Count(); j++)
                                            {
                                                if (dtCustCpty.Columns.Contains(drDynamicColumns[j]["ColumnName"].ToString()))
                                                    dtCustCpty.Rows[i][drDynamicColumns[j]["ColumnName"].ToString()] = getFormatttedCustomerGridValues(drDynamicColumns[j]["DefaultValue"].ToString().Trim(), drDynamicColumns[j]["ColumnName"].ToString(), i);
                                            }
                                        }
                                    }

                                    //For handling null default column of clmncustomerLeg,clmnCustomerDealDirecton,clmnCustomerRMId
                                    if (dtGetMigratedField.Select("UDFFieldName='clmnCustomerLeg'").Length == 0)
                                        dtCustCpty.Rows[i]["clmnCustomerLeg"] = "Customer";
                                    // As for the leg above, an unmapped direction defaults to Buy
                                    // and an unmapped RM ID to "0".
                                    if (dtGetMigratedField.Select("UDFFieldName='clmnCustomerDealDirection'").Length == 0)
                                        dtCustCpty.Rows[i]["clmnCustomerDealDirection"] = "Buy";
                                    if (dtGetMigratedField.Select("UDFFieldName='clmnCustomerRMId'").Length == 0)
                                        dtCustCpty.Rows[i]["clmnCustomerRMId"] = "0";

                                    // Copies every mapping whose target grid column and order
                                    // column both exist, formatting each value with the row index.
                                    for (int j = 0; j < dtGetMigratedField.Rows.Count; j++)
                                    {
                                        string document = dtGetMigratedField.Rows[j]["ExcelColumnName"].ToString();
                                        string MappedField = dtGetMigratedField.Rows[j]["UDFFieldName"].ToString();
                                        if (dtCustCpty.Columns.Contains(MappedField) && targetTable.Columns.Contains(document))
                                        {
                                            string sfinalValue = targetTable.Rows[i][document].ToString();
                                            dtCustCpty.Rows[dtCustCpty.Rows.Count - 1][MappedField] = getFormatttedCustomerGridValues(sfinalValue, MappedField, i);
                                            LogIntersection.infoMessage(MappedField + ":" + document + ":-" + sfinalValue + ".");

                                            // A mapped leg, direction or RM ID that is blank in
                                            // the order gets the same Customer/Buy/"0" fallback as
                                            // an unmapped one.
                                            if ((dtGetMigratedField.Rows[j]["UDFFieldName"].ToString().ToUpper() == "CLMNCUSTOMERLEG") && targetTable.Rows[i][dtGetMigratedField.Rows[j]["ExcelColumnName"].ToString()].ToString() == "")
                                            { dtCustCpty.Rows[i]["clmnCustomerLeg"] = "Customer"; }
                                            if ((dtGetMigratedField.Rows[j]["UDFFieldName"].ToString().ToUpper() == "CLMNCUSTOMERDEALDIRECTION") && targetTable.Rows[i][dtGetMigratedField.Rows[j]["ExcelColumnName"].ToString()].ToString() == "")
                                            { dtCustCpty.Rows[i]["clmnCustomerDealDirection"] = "Buy"; }
                                            if ((dtGetMigratedField.Rows[j]["UDFFieldName"].ToString().ToUpper() == "CLMNCUSTOMERRMID") && targetTable.Rows[i][dtGetMigratedField.Rows[j]["ExcelColumnName"].ToString()].ToString() == "")
                                            { dtCustCpty.Rows[i]["clmnCustomerRMId"] = "0"; }
                                        }
                                    }
                                }
                            }
                            break;
                        case "UDFMET":
                            // UDFMET uses the customer-grid mapping of the template; RECIPE and
                            // other modes use the Note_Deals docgen aliases.
                            dtGetMigratedField = oDB.GetCustomerGridMappingMigration(strTemplateCode);
                            break;
                        case "RECIPE":
                            dtGetMigratedField = oDB.GetDocgenTagAliasMigration("Note_Deals");
                            break;
                        default:
                            dtGetMigratedField = oDB.GetDocgenTagAliasMigration("Note_Deals");
                            break;
                    }

                    // A missing customer-grid mapping is only logged; the grid simply gets no
                    // migrated values.
                    if (dtGetMigratedField.Rows.Count <= 0)
                    {
                        LogIntersection.infoMessage("Docgen Table Alias not found for template ID: " + UCPtemplateId);
                    }
                }


                // Pooling mode works only on the last grid row: mapped values are written there,
                // and each function hook is run for that row index.
                if (isPoolingMode == true)
                {
                    if (dtGetMigratedField != null && dtGetMigratedField.Rows.Count > 0)
                    {
                        foreach (DataRow dr in dtGetMigratedField.Rows)
                        {
                            // dcGlobalCustomerData maps grid column names to UDF field names, so
                            // the key is found by matching the value. If nothing matches, the key
                            // is null and the mapping is skipped.
                            var item = dcGlobalCustomerData.FirstOrDefault(x => x.Value == dr["UDFFieldName"].ToString().Trim());
                            string fieldname = item.Key;
                            if (fieldname != null && fieldname != "" && drData.Table.Columns.Contains(dr["ExcelColumnName"].ToString().Trim()))
                            {
                                // Writes the formatted source value into the last grid row only.
                                // If the grid has no rows, the index is -1 and the write throws.
                                dtCustCpty.Rows[dtCustCpty.Rows.Count - 1][fieldname] = getFormatttedCustomerGridValues(drData[dr["ExcelColumnName"].ToString()].ToString().Trim(), fieldname, dtCustCpty.Rows.Count - 1);
                            }
                        }
                    }

                    LogExecution.debugMessage("GenerateFunctionAssembly started.");
                    // The order is fixed: build the function assembly, run deal functions, then
                    // customer-grid functions, intersection mappings and unload functions. Each
                    // step sees the values set by the earlier ones.
                    GenerateFunctionAssembly(logobj1, strTemplateCode, false, isAmendMode);
                    LogExecution.debugMessage("GenerateFunctionAssembly ended.");

                    LogExecution.debugMessage("InvokeFunction started.");
                    InvokeFunction("", "", dtCustCpty.Rows.Count - 1, logobj, isAmendMode, false);
                    LogExecution.debugMessage("InvokeFunction ended.");

                    LogExecution.debugMessage("InvokeCustomerGridFunctionstarted.");
                    LogIntersection.infoMessage("InvokeCustomerGridFunction started  " + Environment.NewLine);
                    InvokeCustomerGridFunction("", "", dtCustCpty.Rows.Count - 1, logobj, isAmendMode, false);
                    LogIntersection.infoMessage("InvokeCustomerGridFunction ended  " + Environment.NewLine);
                    LogExecution.debugMessage("InvokeCustomerGridFunction ended.");

                    LogIntersection.infoMessage("InvokeIntersectionFieldMapping started  " + Environment.NewLine);
                    LogExecution.debugMessage("InvokeIntersectionFieldMappingstarted.");
                    InvokeIntersectionFieldMapping("", "", dtCustCpty.Rows.Count - 1, logobj, isAmendMode, false);
                    LogIntersection.infoMessage("InvokeIntersectionFieldMapping ended  " + Environment.NewLine);
                    LogExecution.debugMessage("InvokeIntersectionFieldMapping ended.");


                    LogIntersection.infoMessage("InvokeUnloadFunctions started  " + Environment.NewLine);
                    LogExecution.debugMessage("InvokeUnloadFunctionsstarted.");
                    InvokeUnloadFunctions(isAmendMode, false);
                    LogIntersection.infoMessage("InvokeUnloadFunctions ended  " + Environment.NewLine);
                    LogExecution.debugMessage("InvokeUnloadFunctions ended.");

                    // Hard-block validations run in two groups: Product-mode functions first, then
                    // Market, Deal and Client ones. Each group is filtered by the Interface or
                    // MGRAMD execution tag.
                    if (dtFunctionDefinition != null && dtFunctionDefinition.Rows.Count > 0 && dtFunctionDefinition.Columns.Count > 0)
                    {
                        string sSearchfunction = "Function_Execution like '*Interface*' AND functionMode='Product' AND UFD_Function_Output_Form = 'Hard block' ";

                        if (isAmendMode == true)
                            sSearchfunction = "Function_Execution like '*MGRAMD*' AND functionMode='Product' AND UFD_Function_Output_Form = 'Hard block' ";

                        // Select with "Priority" runs the matching functions in ascending priority
                        // order.
                        DataRow[] oUICPfunctions = dtFunctionDefinition.Select(sSearchfunction, "Priority");
                        ExecuteFunctionWithTransitivity(oUICPfunctions, dtCustCpty.Rows.Count - 1, logobj, isAmendMode, false);
                        // blnHardBlockError is set by the function hooks. It stops the save after
                        // the Product group, before the second group runs.
                        if (blnHardBlockError)
                        {
                            return false;
                        }
                    }

                    if (dtFunctionDefinition != null && dtFunctionDefinition.Rows.Count > 0 && dtFunctionDefinition.Columns.Count > 0)
                    {
                        string sSearchfunction = "Function_Execution like '*Interface*' AND FunctionMode in ('Market','Deal','Client') AND UFD_Function_Output_Form = 'Hard block' ";
                        if (isAmendMode == true)
                            sSearchfunction = "Function_Execution like '*MGRAMD*' AND FunctionMode in ('Market','Deal','Client') AND UFD_Function_Output_Form = 'Hard block' ";
                        DataRow[] oUICPfunctions = dtFunctionDefinition.Select(sSearchfunction, "Priority");
                            ExecuteFunctionWithTransitivity(oUICPfunctions, dtCustCpty.Rows.Count - 1, logobj, isAmendMode, false);
                        if (blnHardBlockError)
                        {
                            return false;
                        }
                    }

                }
                else
                {

                    // Non-pooling mode copies mapped values into every grid row, then runs the
                    // hooks for the deal and for each grid row.
                    if (migrationMode.ToUpper() == "UDFMET")
                    {
                        if (dtGetMigratedField != null && dtGetMigratedField.Rows.Count > 0)
                        {
                            foreach (DataRow dr in dtGetMigratedField.Rows)
                            {
                                // For UDFMET, the grid column is found by matching the source
                                // column name, where other modes match the UDF field name.
                                var item = dcGlobalCustomerData.FirstOrDefault(x => x.Value == dr["ExcelColumnName"].ToString().Trim());
                                string sfieldname = item.Key;
                                if (sfieldname != null && sfieldname != "")
                                {
                                    // For POOLING hedging with a customer-grid sheet, the sheet
                                    // rows sharing drData's ReferenceNumber fill the grid rows in
                                    // order. Otherwise the single drData value is copied into
                                    // every grid row.
                                    if (sHedgingType.ToUpper() == "POOLING" && dtCustomergridExcel != null && dtCustomergridExcel.Rows.Count > 0)
                                    {
                                        if (dtCustomergridExcel.Select("ReferenceNumber ='" + drData["ReferenceNumber"].ToString() + "'").Length != 0)
                                        {
                                            DataRow[] dtrow = dtCustomergridExcel.Select("ReferenceNumber ='" + drData["ReferenceNumber"].ToString() + "'");
                                            // itemp advances once per sheet row, so the n-th
                                            // matching sheet row fills grid row n. A sheet with
                                            // more matches than grid rows makes the indexer throw.
                                            int itemp = 0;
                                            foreach (DataRow dr1 in dtrow)
                                            {
                                                if (dr1[dr["ExcelColumnName"].ToString()] != null)
                                                {
                                                    dtCustCpty.Rows[itemp][sfieldname] = getFormatttedCustomerGridValuesGeneric(dr1[dr["ExcelColumnName"].ToString()].ToString().Trim(), sfieldname);
                                                    itemp++;
                                                }
                                                else if (dr1[dr["ExcelColumnName"].ToString()] == null)
                                                { itemp++; }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // The same source value goes into every grid row,
                                        // formatted with the generic formatter without a row
                                        // index.
                                        for (int istart = 0; istart <= dtCustCpty.Rows.Count - 1; istart++)
                                        {
                                            if (drData.Table.Columns.Contains(dr["ExcelColumnName"].ToString().Trim()))
                                            {
                                                dtCustCpty.Rows[istart][sfieldname] = getFormatttedCustomerGridValuesGeneric(drData[dr["ExcelColumnName"].ToString()].ToString().Trim(), sfieldname);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        if (dtGetMigratedField != null && dtGetMigratedField.Rows.Count > 0)
                        {
                            foreach (DataRow dr in dtGetMigratedField.Rows)
                            {
                                var item = dcGlobalCustomerData.FirstOrDefault(x => x.Value == dr["UDFFieldName"].ToString().Trim());
                                string sfieldname = item.Key;
                                if (sfieldname != null && sfieldname != "")
                                {
                                    if (sHedgingType.ToUpper() == "POOLING" && dtCustomergridExcel != null && dtCustomergridExcel.Rows.Count > 0)
                                    {
                                        if (dtCustomergridExcel.Select("ReferenceNumber ='" + drData["ReferenceNumber"].ToString() + "'").Length != 0)
                                        {
                                            DataRow[] dtrow = dtCustomergridExcel.Select("ReferenceNumber ='" + drData["ReferenceNumber"].ToString() + "'");
                                            int itemp = 0;
                                            foreach (DataRow dr1 in dtrow)
                                            {
                                                if (dr1[dr["ExcelColumnName"].ToString()] != null)
                                                {
                                                    dtCustCpty.Rows[itemp][sfieldname] = getFormatttedCustomerGridValuesGeneric(dr1[dr["ExcelColumnName"].ToString()].ToString().Trim(), sfieldname);
                                                    itemp++;
                                                }
                                                else if (dr1[dr["ExcelColumnName"].ToString()] == null)
                                                { itemp++; }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        for (int istart = 0; istart <= dtCustCpty.Rows.Count - 1; istart++)
                                        {
                                            if (drData.Table.Columns.Contains(dr["ExcelColumnName"].ToString().Trim()))
                                            {
                                                // Unlike UDFMET, this formatter is given the row
                                                // index istart.
                                                dtCustCpty.Rows[istart][sfieldname] = getFormatttedCustomerGridValues(drData[dr["ExcelColumnName"].ToString()].ToString().Trim(), sfieldname, istart);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    //To Populate DtcustomTabDetails 
                    dtCustomDetails = oDB.DB_GetCustomTabCount(Convert.ToInt32(UCPtemplateId));

                    // Before the XML is generated from CustomTab1, its foreign-key constraints and
                    // all relations of the dataSet are removed. This changes the caller's dataSet.
                    if (sBasketSize == "7")
                    {
                        LogExecution.debugMessage("generateCustomTabXML started.");
                        if (dataSet.Tables.Count > 1 && dataSet.Tables.Contains("CustomTab1"))
                        {
                            // The loop runs backwards because each Remove shifts the later indexes
                            // down.
                            for (int i = dataSet.Tables["CustomTab1"].Constraints.Count - 1; i >= 0; i--)
                            {
                                if (dataSet.Tables["CustomTab1"].Constraints[i] is System.Data.ForeignKeyConstraint)
                                    dataSet.Tables["CustomTab1"].Constraints.Remove(dataSet.Tables["CustomTab1"].Constraints[i]);
                            }

                            for (int i = dataSet.Relations.Count - 1; i >= 0; i--)
                            {
                                dataSet.Relations.Remove(dataSet.Relations[i]);
                            }
                            generateCustomTabXML("CustomTab1", dataSet.Tables["CustomTab1"]);
                        }
                        LogExecution.debugMessage("generateCustomTabXML ended.");
                    }

                    LogExecution.debugMessage("GenerateFunctionAssembly started.");
                    // The assembly is built before any hook runs in this branch. It is rebuilt
                    // again after the underlying rows are added.
                    GenerateFunctionAssembly(logobj1, strTemplateCode, false, isAmendMode);
                    LogExecution.debugMessage("GenerateFunctionAssembly ended.");

                    //// invoke UCP functions
                    LogExecution.debugMessage("InvokeFunction started.");
                    // Row index -1 runs the deal-level functions, not those of a grid row.
                    InvokeFunction("", "", -1, logobj, isAmendMode, false);
                    LogExecution.debugMessage("InvokeFunction ended.");
                    //// invoke Customergrid functions

                    LogExecution.debugMessage("InvokeCustomerGridFunction started.");
                    // Customer-grid and intersection functions run once per grid row, using the
                    // grid as filled above.
                    for (int iStart = 0; iStart <= dtCustCpty.Rows.Count - 1; iStart++)
                    {
                        InvokeCustomerGridFunction("", "", iStart, logobj, isAmendMode, false);
                    }

                    LogExecution.debugMessage("InvokeCustomerGridFunction ended.");

                    LogExecution.debugMessage("InvokeIntersectionFieldMapping started.");
                    //// invoke controlintersectionMapping functions
                    for (int iStart = 0; iStart <= dtCustCpty.Rows.Count - 1; iStart++)
                    {
                        InvokeIntersectionFieldMapping("", "", iStart, logobj, isAmendMode, false);
                    }
                    LogExecution.debugMessage("InvokeIntersectionFieldMapping ended.");

                    LogExecution.debugMessage("InvokeUnloadFunctions started.");

                    //to invoke functions kept as unload in Function Definition
                    InvokeUnloadFunctions(isAmendMode, false);
                    LogExecution.debugMessage("InvokeUnloadFunctions ended.");
                    if (dtFunctionDefinition != null && dtFunctionDefinition.Rows.Count > 0 && dtFunctionDefinition.Columns.Count > 0)
                    {
                        string sSearchfunction = "Function_Execution like '*Interface*' AND functionMode='Product' AND UFD_Function_Output_Form = 'Hard block' ";
                        if (isAmendMode == true)
                            sSearchfunction = "Function_Execution like '*MGRAMD*' AND functionMode='Product' AND UFD_Function_Output_Form = 'Hard block' ";
                        DataRow[] oUICPfunctions = dtFunctionDefinition.Select(sSearchfunction, "Priority");
                            // Product hard blocks run once at deal level (index -1).
                            ExecuteFunctionWithTransitivity(oUICPfunctions, -1, logobj, isAmendMode, false);
                        if (blnHardBlockError)
                        {
                            return false;
                        }
                    }

                    if (dtFunctionDefinition != null && dtFunctionDefinition.Rows.Count > 0 && dtFunctionDefinition.Columns.Count > 0)
                    {
                        string sSearchfunction;
                        if (isAmendMode == true)
                            sSearchfunction = "Function_Execution like '*MGRAMD*' AND FunctionMode in ('Market','Deal','Client') AND UFD_Function_Output_Form = 'Hard block' ";
                        else
                            sSearchfunction = "Function_Execution like '*Interface*' AND FunctionMode in ('Market','Deal','Client') AND UFD_Function_Output_Form = 'Hard block' ";

                        DataRow[] oUICPfunctions = dtFunctionDefinition.Select(sSearchfunction, "Priority");
                        // Market, Deal and Client hard blocks run for every grid row, and the flag
                        // is checked only after the last row, so all rows are evaluated before the
                        // method returns false.
                        for (int iStart = 0; iStart <= dtCustCpty.Rows.Count - 1; iStart++)
                        {
                                ExecuteFunctionWithTransitivity(oUICPfunctions, iStart, logobj, isAmendMode, false);
                        }
                        if (blnHardBlockError)
                        {
                            return false;
                        }
                    }
                }

                /* Amend mode Ends*/
                LogExecution.debugMessage("getCustomTabData started.");
                // getCustomTabData and InvokeCustomTabMapping(-1) prepare dtcustom, to which the
                // underlying rows below are appended.
                getCustomTabData(sBasketSize);
                LogExecution.debugMessage("getCustomTabData ended.");

                LogExecution.debugMessage("InvokeCustomTabMappingstarted.");
                InvokeCustomTabMapping(-1);
                LogExecution.debugMessage("InvokeCustomTabMapping ended.");

                // irow caps how many underlying rows are added. It comes from CA_MaxCustomRowCount
                // when numeric, and 3 is used when the value is missing, not numeric or 0.
                int irow = 3;

                if (dtCustomDetails != null && dtCustomDetails.Rows.Count > 0 && IsNumeric(dtCustomDetails.Rows[0]["CA_MaxCustomRowCount"].ToString()))
                {
                    irow = Convert.ToInt32(dtCustomDetails.Rows[0]["CA_MaxCustomRowCount"]);
                }

                if (irow == 0)
                {
                    irow = 3;
                }

                int irowNumber = 0;

                // The highest-numbered non-empty underlying picks the branch, and all
                // lower-numbered underlyings are validated. In this branch, Underlying 2 and 1 are
                // read without checking that their columns exist.
                if (drData.Table.Columns.Contains("Underlying 3") && drData["Underlying 3"].ToString() != "")
                {
                    // An invalid share sets the hard-block flag and warning text and returns
                    // before any custom row is added.
                    if (!isValidShare(drData["Underlying 3"].ToString()))
                    {
                        blnHardBlockError = true;
                        sWarningText = "Selected Underlying is not valid.";
                        return false;
                    }

                    if (!isValidShare(drData["Underlying 2"].ToString()))
                    {
                        blnHardBlockError = true;
                        sWarningText = "Selected Underlying is not valid.";
                        return false;
                    }

                    if (!isValidShare(drData["Underlying 1"].ToString()))
                    {
                        blnHardBlockError = true;
                        sWarningText = "Selected Underlying is not valid.";
                        return false;
                    }

                    // Each added row is first filled with the default of every custom-tab column,
                    // then overwritten with this underlying's values.
                    dtcustom.Rows.Add();
                    irowNumber = dtcustom.Rows.Count - 1;
                    // The upper bound comes from oCustomTabDetailsNBR for basket size "7",
                    // otherwise from oCustomTabDetails, matching the array loaded earlier.
                    for (int iStart = 0; iStart <= (sBasketSize == "7" ? oCustomTabDetailsNBR.Length : oCustomTabDetails.Length) - 1; iStart++)
                    {
                        if (sBasketSize == "7")
                        {
                            dtcustom.Rows[irowNumber][oCustomTabDetailsNBR[iStart].FieldName] = oCustomTabDetailsNBR[iStart].DefaultValue;
                        }
                        else
                        {
                            dtcustom.Rows[irowNumber][oCustomTabDetails[iStart].ColumnName] = oCustomTabDetails[iStart].DefaultValue;
                        }

                    }
                    // B takes the underlying, D the limit price, E the done-at value and C the
                    // order type. D, E and C are set only when their source columns exist.
                    dtcustom.Rows[irowNumber]["B"] = drData["Underlying 1"];
                    if (drData.Table.Columns.Contains("Limit Prc1"))
                    {
                        dtcustom.Rows[irowNumber]["D"] = drData["Limit Prc1"].ToString();
                    }
                    if (drData.Table.Columns.Contains("Done At 1"))
                    {
                        dtcustom.Rows[irowNumber]["E"] = drData["Done At 1"].ToString();
                    }
                    if (drData.Table.Columns.Contains("Order Type 1"))
                    {
                        dtcustom.Rows[irowNumber]["C"] = drData["Order Type 1"].ToString();
                    }
                    // irow limits the rows. For example, with CA_MaxCustomRowCount 2 and three
                    // underlyings, all three are validated but only the rows for underlyings 1 and
                    // 2 are added.
                    if (irow > 1)
                    {
                        dtcustom.Rows.Add();
                        irowNumber = dtcustom.Rows.Count - 1;
                        for (int iStart = 0; iStart <= (sBasketSize == "7" ? oCustomTabDetailsNBR.Length : oCustomTabDetails.Length) - 1; iStart++)
                        {
                            if (sBasketSize == "7")
                            {
                                dtcustom.Rows[irowNumber][oCustomTabDetailsNBR[iStart].FieldName] = oCustomTabDetailsNBR[iStart].DefaultValue;
                            }
                            else
                            {
                                dtcustom.Rows[irowNumber][oCustomTabDetails[iStart].ColumnName] = oCustomTabDetails[iStart].DefaultValue;
                            }
                        }
                        dtcustom.Rows[irowNumber]["B"] = drData["Underlying 2"];
                        if (drData.Table.Columns.Contains("Limit Prc2"))
                        {
                            dtcustom.Rows[irowNumber]["D"] = drData["Limit Prc2"].ToString();
                        }
                        if (drData.Table.Columns.Contains("Done At 2"))
                        {
                            dtcustom.Rows[irowNumber]["E"] = drData["Done At 2"].ToString();
                        }
                        if (drData.Table.Columns.Contains("Order Type 2"))
                        {
                            dtcustom.Rows[irowNumber]["C"] = drData["Order Type 2"].ToString();
                        }
                        // The third row is added only when irow is at least 3, the default.
                        if (irow > 2)
                        {
                            dtcustom.Rows.Add();
                            irowNumber = dtcustom.Rows.Count - 1;
                            for (int iStart = 0; iStart <= (sBasketSize == "7" ? oCustomTabDetailsNBR.Length : oCustomTabDetails.Length) - 1; iStart++)
                            {
                                if (sBasketSize == "7")
                                {
                                    dtcustom.Rows[irowNumber][oCustomTabDetailsNBR[iStart].FieldName] = oCustomTabDetailsNBR[iStart].DefaultValue;
                                }
                                else
                                {
                                    dtcustom.Rows[irowNumber][oCustomTabDetails[iStart].ColumnName] = oCustomTabDetails[iStart].DefaultValue;
                                }
                            }
                            dtcustom.Rows[irowNumber]["B"] = drData["Underlying 3"];
                            if (drData.Table.Columns.Contains("Limit Prc3"))
                            {
                                dtcustom.Rows[irowNumber]["D"] = drData["Limit Prc3"].ToString();
                            }
                            if (drData.Table.Columns.Contains("Done At 3"))
                            {
                                dtcustom.Rows[irowNumber]["E"] = drData["Done At 3"].ToString();

                            }
                            if (drData.Table.Columns.Contains("Order Type 3"))
                            {
                                dtcustom.Rows[irowNumber]["C"] = drData["Order Type 3"].ToString();
                            }
                        }

                    }
                }
                else if (drData.Table.Columns.Contains("Underlying 2") && drData["Underlying 2"].ToString() != "")
                {
                    // Two underlyings: both are validated, and the second row is added only when
                    // irow allows more than one.
                    if (!isValidShare(drData["Underlying 2"].ToString()))
                    {
                        blnHardBlockError = true;
                        sWarningText = "Selected Underlying is not valid.";
                        return false;
                    }

                    if (!isValidShare(drData["Underlying 1"].ToString()))
                    {
                        blnHardBlockError = true;
                        sWarningText = "Selected Underlying is not valid.";
                        return false;
                    }

                    dtcustom.Rows.Add();
                    irowNumber = dtcustom.Rows.Count - 1;
                    for (int iStart = 0; iStart <= (sBasketSize == "7" ? oCustomTabDetailsNBR.Length : oCustomTabDetails.Length) - 1; iStart++)
                    {
                        if (sBasketSize == "7")
                        {
                            dtcustom.Rows[irowNumber][oCustomTabDetailsNBR[iStart].FieldName] = oCustomTabDetailsNBR[iStart].DefaultValue;
                        }
                        else
                        {
                            dtcustom.Rows[irowNumber][oCustomTabDetails[iStart].ColumnName] = oCustomTabDetails[iStart].DefaultValue;
                        }
                    }
                    dtcustom.Rows[irowNumber]["B"] = drData["Underlying 1"];
                    if (drData.Table.Columns.Contains("Limit Prc1"))
                    {
                        dtcustom.Rows[irowNumber]["D"] = drData["Limit Prc1"].ToString();
                    }
                    if (drData.Table.Columns.Contains("Done At 1"))
                    {
                        dtcustom.Rows[irowNumber]["E"] = drData["Done At 1"].ToString();
                    }
                    if (drData.Table.Columns.Contains("Order Type 1"))
                    {
                        dtcustom.Rows[irowNumber]["C"] = drData["Order Type 1"].ToString();
                    }
                    if (irow > 1)
                    {
                        dtcustom.Rows.Add();
                        irowNumber = dtcustom.Rows.Count - 1;
                        for (int iStart = 0; iStart <= (sBasketSize == "7" ? oCustomTabDetailsNBR.Length : oCustomTabDetails.Length) - 1; iStart++)
                        {
                            if (sBasketSize == "7")
                            {
                                dtcustom.Rows[irowNumber][oCustomTabDetailsNBR[iStart].FieldName] = oCustomTabDetailsNBR[iStart].DefaultValue;
                            }
                            else
                            {
                                dtcustom.Rows[irowNumber][oCustomTabDetails[iStart].ColumnName] = oCustomTabDetails[iStart].DefaultValue;
                            }
                        }
                        dtcustom.Rows[irowNumber]["B"] = drData["Underlying 2"];
                        if (drData.Table.Columns.Contains("Limit Prc2"))
                        {
                            dtcustom.Rows[irowNumber]["D"] = drData["Limit Prc2"].ToString();
                        }
                        if (drData.Table.Columns.Contains("Done At 2"))
                        {
                            dtcustom.Rows[irowNumber]["E"] = drData["Done At 2"].ToString();
                        }
                        if (drData.Table.Columns.Contains("Order Type 2"))
                        {
                            dtcustom.Rows[irowNumber]["C"] = drData["Order Type 2"].ToString();
                        }
                    }
                }
                else if (drData.Table.Columns.Contains("Underlying 1") && drData["Underlying 1"].ToString() != "")
                {
                    // A single underlying gives one custom row whatever irow is.
                    if (!isValidShare(drData["Underlying 1"].ToString()))
                    {
                        blnHardBlockError = true;
                        sWarningText = "Selected Underlying is not valid.";
                        return false;
                    }

                    dtcustom.Rows.Add();
                    irowNumber = dtcustom.Rows.Count - 1;
                    for (int iStart = 0; iStart <= (sBasketSize == "7" ? oCustomTabDetailsNBR.Length : oCustomTabDetails.Length) - 1; iStart++)
                    {
                        if (sBasketSize == "7")
                        {
                            dtcustom.Rows[irowNumber][oCustomTabDetailsNBR[iStart].FieldName] = oCustomTabDetailsNBR[iStart].DefaultValue;
                        }
                        else { dtcustom.Rows[irowNumber][oCustomTabDetails[iStart].ColumnName] = oCustomTabDetails[iStart].DefaultValue; }
                    }
                    dtcustom.Rows[irowNumber]["B"] = drData["Underlying 1"];
                    if (drData.Table.Columns.Contains("Limit Prc1"))
                    {
                        dtcustom.Rows[irowNumber]["D"] = drData["Limit Prc1"].ToString();
                    }
                    if (drData.Table.Columns.Contains("Done At 1"))
                    {
                        dtcustom.Rows[irowNumber]["E"] = drData["Done At 1"].ToString();
                    }
                    if (drData.Table.Columns.Contains("Order Type 1"))
                    {
                        dtcustom.Rows[irowNumber]["C"] = drData["Order Type 1"].ToString();
                    }
                }

                LogExecution.debugMessage("GenerateFunctionAssembly started.");
                // The assembly is rebuilt after the underlying rows are added, before the
                // custom-tab functions run.
                GenerateFunctionAssembly(logobj1, strTemplateCode, false, isAmendMode);
                LogExecution.debugMessage("GenerateFunctionAssembly ended.");

                // invoke CustomTab tab mapping functions
                if (sBasketSize != "7")
                {
                    // For basket sizes other than "7", each custom-tab function is run for every
                    // cell of dtcustom, by column name and row index.
                    dtCustomTabFunction = oDB.DB_getBasketEntryFunctionDetails(Convert.ToInt32(UCPtemplateId));
                    if (dtCustomTabFunction.Rows.Count > 0)
                    {
                        LogExecution.debugMessage("InvokeCustomTabFunctions started.");
                        for (int iStart = 0; iStart <= dtcustom.Rows.Count - 1; iStart++)
                        {
                            for (int iCalColumn = 0; iCalColumn <= dtcustom.Columns.Count - 1; iCalColumn++)
                            {
                                // For example, 3 rows and 5 columns make 15 calls.
                                InvokeCustomTabFunctions(dtcustom.Columns[iCalColumn].ColumnName, iStart, logobj, isAmendMode, false);
                            }
                        }
                        LogExecution.debugMessage("InvokeCustomTabFunctions ended.");
                    }
                }

                // Only the first grid row whose customer ID is blank or "0" is examined: the
                // method either returns false or breaks out of the loop.
                for (int iTemp = 0; iTemp <= dtCustCpty.Rows.Count - 1; iTemp++)
                {
                    // A blank or zero counterparty always blocks the save. A blank customer blocks
                    // it too unless mandatory checks are OPTIONAL.
                    if (dtCustCpty.Rows[iTemp]["clmnCustomerId"].ToString() == "" || dtCustCpty.Rows[iTemp]["clmnCustomerId"].ToString() == "0")
                    {
                        if ((dtCustCpty.Rows[iTemp]["clmnCustomerLeg"].ToString().ToUpper().Trim() == "COUNTERPARTY"))
                        {
                            blnHardBlockError = true;
                            sWarningText = "Counterparty not selected or counterparty ID is not valid";
                        }
                        else
                        {
                            // In OPTIONAL mode, the customer row is dropped and the deal goes on
                            // as a Market hedge. The break skips the return false below.
                            if (sMandatoryChecks.ToUpper() == "OPTIONAL")
                            {
                                dtCustCpty.Rows.RemoveAt(iTemp);
                                // The changed hedging type reaches
                                // CreateDataContractNoteMasterMigration at the end of the method.
                                sHedgingType = "Market";
                                break;
                            }
                            else
                            {
                                blnHardBlockError = true;
                                sWarningText = "Customer not selected or Customer ID is not valid";
                            }
                        }

                        // Reached after either hard block; both set the warning text first.
                        return false;
                    }
                }

                FieldDetails[] MissingMandatoryfields = null;
                string strMissingMandatoryfields = "";
                string strMissingMandatoryFieldsDispNames = "";
                // Collects fields flagged Mandatory "Y" whose CurrentValue is null or empty,
                // including values cleared by a failed lookup above.
                MissingMandatoryfields = oFieldDetails.Where(ofdata => ((ofdata.Mandatory == "Y") & string.IsNullOrEmpty(ofdata.CurrentValue))).ToArray();
                if (MissingMandatoryfields != null && MissingMandatoryfields.Length != 0)
                {
                    strMissingMandatoryfields = "Error or Blank value in mandatory field(s) : ";
                    for (int k = 0; k <= MissingMandatoryfields.Length - 1; k++)
                    {
                        // Builds a comma-separated list of quoted display names. For fields "A"
                        // and "B", the warning becomes "Error or Blank value in mandatory field(s)
                        // :  'A','B'" (two spaces, because the prefix ends with a space and
                        // another is added).
                        strMissingMandatoryFieldsDispNames = strMissingMandatoryFieldsDispNames + "'" + MissingMandatoryfields[k].DisplayName + "',";
                    }
                    // Removes the trailing comma left by the loop; the list is never empty here.
                    strMissingMandatoryFieldsDispNames = strMissingMandatoryFieldsDispNames.Remove(strMissingMandatoryFieldsDispNames.Length - 1, 1);
                    blnHardBlockError = true;
                    sWarningText = strMissingMandatoryfields + " " + strMissingMandatoryFieldsDispNames;

                     return false;
                }

                LogExecution.debugMessage("CreateDataContractAppTable started.");
                // The contract builders run only after every validation has passed. They read the
                // shared field, grid and custom-tab state filled above.
                CreateDataContractAppTable(strTemplateCode, UCPtemplateId, isAmendMode);
                LogExecution.debugMessage("CreateDataContractAppTable ended.");

                LogExecution.debugMessage("CopyCustDatatoStruct started.");                
                CopyCustDatatoStruct(isAmendMode, isPoolingMode);
                LogExecution.debugMessage("CopyCustDatatoStruct ended.");

                LogExecution.debugMessage("setDataContractForDynamciallyAddedCustGrid started.");
                setDataContractForDynamciallyAddedCustGrid(migrationMode);
                LogExecution.debugMessage("setDataContractForDynamciallyAddedCustGrid ended.");

                LogExecution.debugMessage("CreateDataContractNoteMasterMigration started.");
                // Gets the possibly overwritten iNoteMasterIdAmend and sHedgingType, and the note
                // type found during amend detection.
                CreateDataContractNoteMasterMigration(iNoteMasterIdAmend, PelroRioUserID, UCPtemplateId, Subtemplate_Id, sHedgingType, iN8notetype);
                LogExecution.debugMessage("CreateDataContractNoteMasterMigration ended.");
                // These three shared fields are set to null once the contract is built.
                oSubScriptionData = null;
                oMutatingSchedule = null;
                oPackageSchedule = null;

            }
            catch (Exception ex)
            {
                // Exceptions from every step, including the cache and "No tags Present" failures,
                // are rethrown to the caller.
                throw ex;
            }

            // True means every validation passed and all contract builders have run.
            return true;
        }
    }
}
