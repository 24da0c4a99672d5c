/*
 * Turns one migration input row into a saved-deal data contract for the template given by the
 * template code. The main method maps the row's columns onto the template's field metadata
 * (oFieldDetails). It then calls createCustomerGridDataGeneric to rebuild the customer grid table
 * dtCustCpty and the field-to-tag dictionary dcGlobalCustomerData, and fills that grid from the
 * row. Next it runs the template's load, per-row, intersection and unload functions and the
 * hard-block checks, and stops with false when blnHardBlockError or sWarningText is set. Only
 * after those checks do CopyCustDatatoStructGeneric and
 * setDataContractForDynamciallyAddedCustGridGeneric copy dtCustCpty into oStructCustomerInfo and
 * oDynamicCustGridData, ahead of the note master build.
 */
using PelroRio.DataContract;
using PelroRio.DataContract.UCP;
using Pelrorio.DataContract.UCP_Subscription;
using PelroRio.DataContracts.UCPCTL;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.Service.BasketEntry;
using PelroRio.Service.BasketEntry.DataContracts;
using PelroRio.Services.UCPCTL.Common;
using PelroRio.Services.UCPCTL.DB_Provider;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.Security.Cryptography;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.ServiceModel.Web;

namespace PelroRio.Services.UCPCTL
{
    public partial class UCP_UCPCTL : IUCP_UCPCTL
    {
        #region Migration

        //<summary>
        //This method is called to set the Data Contract.
        //Two transaction of the deal will be saved when hedging type is pooling 
        //Two transaction of the deal will be saved when hedging type is Back to Back and RFQ         Mapper
        //One transaction of the deal will be save when hedging type is Dynamic
        //</summary>
        //<createdDate>2018-12-27</createdDate>
        //<modifiedDate>2019-01-10</modifiedDate>
        //<version>UPC 7-UCP-2.7</version>
        //<param name="drData">DataRow</param>
        //<param name="strTemplateCode">string</param>
        //<param name="strSubTemplateCode">string</param>
        //<param name="PelroRioUserID">string</param>
        //<param name="entityID">string</param>
        //<param name="logobj1">MyLog</param>
        //<param name="hedgingType">string</param>
        //<param name="sUCPMode">string</param>
        //<param name="dataSet">DataSet</param>

        //<returns>True/False</returns>
        private bool SetDataContractForDealSAveGenericMigration(DataRow drData, string strTemplateCode, string strSubTemplateCode, string PelroRioUserID, string entityID, MyLog logobj1, string hedgingType, string sUCPMode, DataSet dataSet)
        {
            // Every exception is caught by the outer handler at the end, which logs it when
            // LogExecution exists and rethrows it.
            try
            {

                DateTime dtStart = DateTime.Now;

                double appSpecificExecutionTime;
                // This per-user log is passed to each function invocation below, separate from the
                // shared LogExecution and LogIntersection logs.
                MyLog MyLogobj = new MyLog(PelroRioUserID);
                // Each mapping row pairs a template field name (UDFFieldName) with the column of
                // the input row (ExcelColumnName) that supplies its value. The same variable is
                // reused later for the customer grid tag mapping.
                DataTable dtDealEntryExcelMapping = oDB.GetMetadataForMigration(strTemplateCode, "");
                string strWarning = string.Empty;


                String uploadcode;
                uploadcode = string.Empty;
                // Keyed by template field name, with the input column name as the value. A
                // duplicate UDFFieldName in the mapping makes Add throw; the loop below wraps that
                // in a PelroRioServiceException.
                Dictionary<string, string> dcufficustomdata = new Dictionary<string, string>();
                Dictionary<string, string> dadditionalInfo = new Dictionary<string, string>();
                // "0" is passed both to the metadata load and to the note master build, so both
                // treat the deal as having no existing transaction.
                string sTransactionID = "0";
                DataTable dttomeditingmove = new DataTable();
                DataTable dtDynamicCustGridWFLData = new DataTable();
                // This stays "Mandatory" unless the basket size is "N". That decides whether a
                // customer leg with no customer ID causes a hard block or is dropped in the leg
                // check near the end.
                string mandatory = "Mandatory";
                DataTable templatecodeandschemealias = new DataTable();
                DataTable dtMappingDetails = new DataTable();
                string EnableDebugLogForJSONData;

                // An existing globalUserId is kept, so the log owner set by an earlier call is not
                // replaced.
                if (globalUserId == null || globalUserId == "")
                {
                    globalUserId = PelroRioUserID;
                }
                // The execution log is created once and reused on later calls. Its debug flag is
                // read here with iEntityId as it stands before the reassignment from the user's
                // entity further down.
                if (LogExecution == null)
                {
                    EnableDebugLogForJSONData = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UCPMGREnableDebugLog", iEntityId, "");
                    EnableDebugLogForJSONData = ValidateConfig("UCPMGREnableDebugLog", EnableDebugLogForJSONData);
                    LogExecution = new New_Log("MGRExecution", globalUserId, EnableDebugLogForJSONData.ToUpper(), iEntityId);
                }
                // The unload step below writes to the intersection log, which no intersection may have made.
                if (LogIntersection == null)
                    LogIntersection = new New_Log("MGRIntersection", globalUserId, ValidateConfig("UCPMGRAllowIntersectionLog", PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UCPMGRAllowIntersectionLog", iEntityId, "")).ToUpper(), iEntityId);

                // A null mapping table and an empty one end the same way: with no field mapping,
                // no template field could be filled from the row.
                if (dtDealEntryExcelMapping != null)
                {
                    if (dtDealEntryExcelMapping.Rows.Count > 0)
                    {
                        foreach (DataRow dr in dtDealEntryExcelMapping.Rows)
                        {
                            try
                            {
                                dcufficustomdata.Add(dr["UDFFieldName"].ToString().Trim(), dr["ExcelColumnName"].ToString().Trim());
                                uploadcode = string.Empty;
                            }
                            catch (Exception ex)
                            {
                                LogExecution.errorMessage("Error in SetDataContractForDealSAveGenericMigration : " + ex.Message.ToString());
                                throw new PelroRioServiceException(ex);
                            }
                        }
                    }
                    else
                    {
                        LogExecution.debugMessage("Mapping not present for template code = " + strTemplateCode + "." + Environment.NewLine);
                        throw new Exception("Mapping not present for template code = " + strTemplateCode + ".");
                    }
                }
                else
                {
                    LogExecution.debugMessage("Mapping not present for template code = " + strTemplateCode + "." + Environment.NewLine);
                    throw new Exception("Mapping not present for template code = " + strTemplateCode + ".");
                }

                // If no row comes back for the template code, Rows[0] throws and the outer handler
                // logs and rethrows the error.
                templatecodeandschemealias = oDB.GetTempCodenSchemeAlias("", strTemplateCode);
                string sTemplateID = templatecodeandschemealias.Rows[0]["Template_ID"].ToString();
                sBasketSize = templatecodeandschemealias.Rows[0]["Basket_Size"].ToString();  // 1 or 2 or 7

                iTemplateID = sTemplateID;
                // From here on, every configuration lookup and database call uses the entity of
                // the supplied user.
                iEntityId =  oDB.GetEntityIdForUser(PelroRioUserID);

                string userGroup = "";
                userGroup = GetUserGroup(PelroRioUserID);
                DataTable dtUserPermission = new DataTable();

                // An empty configuration value becomes "Yes" just below. Blank or unparsable dates
                // are then replaced with the current date, unless the entity sets this value
                // explicitly to something else.
                sConfgReplaceBlankDates = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UCPReplaceBlankDatesWithSystemDateMigration", iEntityId, "");

                DataTable dtSubtemplateid = new DataTable();
                dtSubtemplateid = oDB.DB_GetSubTemplate(sTemplateID.ToString());
                // Single quotes are doubled so that a quote in the sub-template code cannot break
                // the Select filter expression, and a null code is searched as "". With no match,
                // iSubTemplateID keeps the value it already had.
                if (dtSubtemplateid.Select("TOM_Sub_Template_Code='" + (strSubTemplateCode ?? "").Replace("'", "''") + "'").Length > 0)
                {
                    iSubTemplateID = dtSubtemplateid.Select("TOM_Sub_Template_Code='" + (strSubTemplateCode ?? "").Replace("'", "''") + "'")[0]["TOM_ID"].ToString();
                }

                if (sConfgReplaceBlankDates == "")
                {
                    sConfgReplaceBlankDates = "Yes";
                }

                if (sBasketSize == "N")
                {
                    mandatory = "OPTIONAL";
                }

                string sLayoutStyle = "";
                // The layout style of the "DEAL ENTRY" screen for this user group, entity and mode
                // is passed into the metadata load.
                sLayoutStyle = oDB.DB_GetLayoutStyle(Convert.ToInt32(sTemplateID), "DEAL ENTRY", userGroup, PelroRioUserID, iEntityId, sUCPMode);
                getMetadataDetails(sTransactionID, strTemplateCode, sTemplateID, iSubTemplateID, iEntityId, "", PelroRioUserID, sUCPMode, sLayoutStyle);

                // oFieldDetails is read right after the metadata call. If it is null, the method
                // returns false without throwing.
                if (oFieldDetails != null)
                {
                    // Only fields with a mapping entry whose column exists in the input row
                    // change. For example, a DATE field mapped to "Trade Date" holding
                    // "2019-01-10" gets that date through PelroRioDate. If it holds "abc" or
                    // nothing, it gets today's date when replacement is on, and otherwise keeps
                    // its previous value.
                    for (int i = 0; i <= oFieldDetails.Length - 1; i++)
                    {
                        if (dcufficustomdata.TryGetValue(oFieldDetails[i].FieldName, out uploadcode))
                        {
                            if (oFieldDetails[i].DataType.ToUpper() == "DATETIME")
                            {
                                if (drData.Table.Columns.Contains(uploadcode.Trim()))
                                {
                                    DateTime dtTempDateTime;
                                    if (DateTime.TryParse(drData[uploadcode.Trim()].ToString(), out dtTempDateTime))
                                        oFieldDetails[i].CurrentValue = Core_Date.PelroRioDateTime(dtTempDateTime);
                                    else if (sConfgReplaceBlankDates.ToUpper() == "YES")
                                        oFieldDetails[i].CurrentValue = Core_Date.PelroRioDateTime(Convert.ToDateTime(DateTime.Now));
                                }
                            }
                            else if (oFieldDetails[i].DataType.ToUpper() == "DATE")
                            {
                                if (drData.Table.Columns.Contains(uploadcode.Trim()))
                                {
                                    DateTime dtTempDateTime;
                                    if (DateTime.TryParse(drData[uploadcode.Trim()].ToString(), out dtTempDateTime))
                                        oFieldDetails[i].CurrentValue = Core_Date.PelroRioDate(dtTempDateTime);
                                    else if (sConfgReplaceBlankDates.ToUpper() == "YES")
                                        oFieldDetails[i].CurrentValue = Core_Date.PelroRioDate(Convert.ToDateTime(DateTime.Now));
                                }
                            }
                            else
                            {
                                // Fields that are neither dates nor datetimes take the raw cell
                                // text without any formatting.
                                if (drData.Table.Columns.Contains(uploadcode.Trim()))
                                    oFieldDetails[i].CurrentValue = drData[uploadcode.Trim()].ToString();
                            }
                        }
                    }
                }
                else
                {
                    return false;
                }

                // Basket size "7" reads its custom tab layout into oCustomTabDetailsNBR. Every
                // other size reads basket entry columns into oCustomTabDetails instead.
                if (sBasketSize == "7")
                {
                    oCustomTabDetailsNBR = ReadCustomTabDetails(Convert.ToInt32(sTemplateID), "UCPQEN", "", "", 0, "", "", "", "SYSTEM");
                }
                else
                {
                    BasketArrayEntry baskDetails = new BasketArrayEntry();
                    oCustomTabDetails = baskDetails.getBasketEntryColumnDetails(Convert.ToInt32(sTemplateID));
                }

                if (GetFunctionDetails(Convert.ToInt32(sTemplateID)) != null)
                {
                    dtFunctionDefinition = GetFunctionDetails(Convert.ToInt32(sTemplateID)).ToDataTable<FunctionData>();
                    // Unload functions are copied to dtFunctionUnload. CopyToDataTable throws on
                    // an empty sequence, so the Count check falls back to an empty table.
                    var items = dtFunctionDefinition.Select().AsEnumerable().Where(rows => rows["PageCycle"].ToString() == "Unload");

                    if (items.Count() > 0)
                        dtFunctionUnload = items.CopyToDataTable();
                    else
                        dtFunctionUnload = new DataTable();

                    // From here on, dtFunctionDefinition holds only "Load" functions and functions
                    // with a blank page cycle. The "Unload" functions were split out first,
                    // because this step overwrites the source table. If no row matches, the table
                    // keeps its columns but has no rows.
                    var loadItems = dtFunctionDefinition.Select().AsEnumerable().Where(rows => rows["PageCycle"].ToString() == "Load" || rows["PageCycle"].ToString().Trim() == "");
                    dtFunctionDefinition = loadItems.Count() > 0 ? loadItems.CopyToDataTable() : dtFunctionDefinition.Clone();
                }
                else
                    LogExecution.debugMessage("No Functions found for template ID: " + sTemplateID + Environment.NewLine);

                // The intersection mapping is stored for the per-row
                // InvokeIntersectionFieldMapping calls below. An empty result is only logged and
                // does not stop the migration.
                dtIntersectionMapping = oDB.DB_GetIntersectionMappingDetails(Convert.ToInt32(sTemplateID));
                if (dtIntersectionMapping.Rows.Count <= 0)
                {
                    LogExecution.debugMessage("No Intersections found for template ID: " + sTemplateID + Environment.NewLine);
                }

                // This must be loaded before createCustomerGridDataGeneric runs, because that
                // method applies default values and blank-date fills from this table.
                dtCustomerGridDynamicColumnDetails = oDB.DB_GetCustomerGridDynamicColumnDetails(Convert.ToInt32(sTemplateID));
                if (dtCustomerGridDynamicColumnDetails.Rows.Count <= 0)
                {
                    LogExecution.debugMessage("No Customer grid columns found for template ID: " + sTemplateID + Environment.NewLine);
                }

                // This call replaces dtCustCpty and dcGlobalCustomerData, so the tag mapping that
                // follows writes into the freshly created leg rows.
                createCustomerGridDataGeneric(dttomeditingmove, dtDynamicCustGridWFLData, hedgingType, strTemplateCode);

                // Each mapping row names an input column. The reverse lookup finds the grid field
                // whose free-format tag equals that column name. For example, with
                // {"Notional":"NTNL"} and ExcelColumnName "NTNL", the value of drData["NTNL"] is
                // formatted and written into the Notional column.
                dtDealEntryExcelMapping = oDB.GetCustomerGridMappingMigration(strTemplateCode);
                if (dtDealEntryExcelMapping != null)
                {
                    if (dtDealEntryExcelMapping.Rows.Count > 0)
                    {
                        MyLogobj.writelog(Core_Log.LogType.Info_Log, "Free format Tag mapping started.");

                        foreach (DataRow dr in dtDealEntryExcelMapping.Rows)
                        {
                            // FirstOrDefault over a dictionary returns a default pair with a null
                            // Key when nothing matches, which the null check catches.
                            string sLocObject = dcGlobalCustomerData.FirstOrDefault(x => x.Value == dr["ExcelColumnName"].ToString().Trim()).Key;
                            if (sLocObject != null && sLocObject != "")
                            {

                                // The same input value goes into every leg row, so both legs of a
                                // two-row hedge receive it.
                                for (int i = 0; i <= dtCustCpty.Rows.Count - 1; i++)
                                {
                                    if (drData.Table.Columns.Contains(dr["ExcelColumnName"].ToString().Trim()))
                                    {
                                        dtCustCpty.Rows[i][sLocObject] = getFormatttedCustomerGridValuesGeneric(drData[dr["ExcelColumnName"].ToString().Trim()].ToString().Trim(), sLocObject);
                                    }
                                }

                            }
                        }
                    }
                }

                if (sBasketSize == "7")
                {
                    #region CustomStab
                    LogExecution.debugMessage("generateCustomTabXMLstarted.");
                    // This runs only when the data set has more than one table and one of them is
                    // named CustomTab1.
                    if (dataSet.Tables.Count > 1 && dataSet.Tables.Contains("CustomTab1"))
                    {

                        // Both removal loops run backward, because Remove shifts later items down
                        // and a forward index would skip entries.
                        for (int i = dataSet.Tables["CustomTab1"].Constraints.Count - 1; i >= 0; i--)
                        {
                            if (dataSet.Tables["CustomTab1"].Constraints[i] is ForeignKeyConstraint)
                            {
                                dataSet.Tables["CustomTab1"].Constraints.Remove(dataSet.Tables["CustomTab1"].Constraints[i]);
                            }
                        }
                        for (int i = dataSet.Relations.Count - 1; i >= 0; i--)
                        {
                            dataSet.Relations.Remove(dataSet.Relations[i]);
                        }
                        generateCustomTabXML("CustomTab1", dataSet.Tables["CustomTab1"]);

                    }
                    LogExecution.debugMessage("generateCustomTabXML ended.");
                    #endregion
                }

                // Product-level functions run once with row index -1. Customer grid functions and
                // intersection mappings then run once for each leg row, indexed 0 to n-1.
                GenerateFunctionAssembly(logobj1, strTemplateCode, false, false);
                InvokeFunction("", "", -1, MyLogobj, false, false);

                for (int iSinglecount = 0; iSinglecount <= dtCustCpty.Rows.Count - 1; iSinglecount++)
                {
                    InvokeCustomerGridFunction("", "", iSinglecount, MyLogobj, false, false);
                }

                for (int iSinglecount = 0; iSinglecount <= dtCustCpty.Rows.Count - 1; iSinglecount++)
                {
                    InvokeIntersectionFieldMapping("", "", iSinglecount, MyLogobj, false, false);
                }

                // LogIntersection is never null here, because it was created near the top of the
                // method.
                LogIntersection.infoMessage("InvokeUnloadFunctions started  " + Environment.NewLine);

                LogExecution.debugMessage("InvokeUnloadFunctionsstarted.");
                InvokeUnloadFunctions( false, false);
                LogIntersection.infoMessage("InvokeUnloadFunctions ended.");

                LogExecution.debugMessage("InvokeUnloadFunctions ended.");

                // Product-mode hard-block functions run once at row -1, in ascending Priority
                // order. The like pattern matches any Function_Execution value that contains
                // "Interface".
                if (dtFunctionDefinition != null && dtFunctionDefinition.Rows.Count > 0 && dtFunctionDefinition.Columns.Count > 0)
                {
                    string rowExpression = "Function_Execution like '*Interface*' AND functionMode='Product' AND UFD_Function_Output_Form = 'Hard block' ";
                    DataRow[] drNoLoop = dtFunctionDefinition.Select(rowExpression, "Priority");
                    ExecuteFunctionWithTransitivity(drNoLoop, -1, MyLogobj, false, false);
                    if (blnHardBlockError)
                        return false;
                }

                if (dtFunctionDefinition != null && dtFunctionDefinition.Rows.Count > 0 && dtFunctionDefinition.Columns.Count > 0)
                {
                    string rowExpression = "Function_Execution like '*Interface*' AND FunctionMode in ('Market','Deal','Client') AND UFD_Function_Output_Form = 'Hard block' ";
                    DataRow[] drNoLoop = dtFunctionDefinition.Select(rowExpression, "Priority");
                    // Each leg runs its Market, Deal and Client hard-block functions before the
                    // flag is checked. A block on the first leg therefore does not stop the later
                    // legs from executing.
                    for (int i = 0; i <= dtCustCpty.Rows.Count - 1; i++)
                    {
                        ExecuteFunctionWithTransitivity(drNoLoop, i, MyLogobj, false, false);
                    }
                    if (blnHardBlockError)
                        return false;
                }


                getCustomTabData(sBasketSize);

                #region OTHER TAB CALCULATION

                // The maximum custom row count defaults to 3. A stored value of "5" gives 5, while
                // a non-numeric value or 0 gives 3.
                dtCustomDetails = oDB.DB_GetCustomTabCount(Convert.ToInt32(sTemplateID));


                InvokeCustomTabMapping(-1);

                int iMaxCount = 3;
                if (dtCustomDetails != null && dtCustomDetails.Rows.Count > 0 && IsNumeric(dtCustomDetails.Rows[0]["CA_MaxCustomRowCount"].ToString()))
                {
                    iMaxCount = Convert.ToInt32(dtCustomDetails.Rows[0]["CA_MaxCustomRowCount"]);
                }
                if (iMaxCount == 0)
                {
                    iMaxCount = 3;
                }

                // Outside basket size "7", each basket cell gets its function run, and only when
                // basket functions exist. For example, 2 rows and 4 columns in dtcustom give 8
                // calls.
                if(sBasketSize != "7")
                {
                    dtCustomTabFunction = oDB.DB_getBasketEntryFunctionDetails(Convert.ToInt32(sTemplateID));

                    if (dtCustomTabFunction.Rows.Count > 0)
                    {
                        for (int iCnt = 0; iCnt <= dtcustom.Rows.Count - 1; iCnt++)
                        {
                            for (int iCol = 0; iCol <= dtcustom.Columns.Count - 1; iCol++)
                            {
                                InvokeCustomTabFunctions(dtcustom.Columns[iCol].ColumnName, iCnt, MyLogobj, false, false);
                            }
                        }
                    }
                }
                

                #endregion

                // A leg with a blank or "0" CustomerID blocks the deal if it is the counterparty
                // leg. For an optional template it is removed instead, and the hedging type
                // becomes "Market". The loop then breaks, because RemoveAt shifts later rows down.
                // So with a back-to-back deal whose customer leg has ID "0", the counterparty leg
                // survives alone.
                for (int icount = 0; icount <= dtCustCpty.Rows.Count - 1; icount++)
                {
                    if (dtCustCpty.Rows[icount]["CustomerID"].ToString() == "" || dtCustCpty.Rows[icount]["CustomerID"].ToString() == "0")
                    {
                        if (dtCustCpty.Rows[icount]["clmnCustomerLeg"].ToString().ToUpper().Trim() == "COUNTERPARTY")
                        {
                            blnHardBlockError = true;
                            sWarningText = "Counterparty not selected or counterparty ID is not valid";
                            return false;
                        }
                        else if (mandatory.ToUpper() == "OPTIONAL")
                        {
                            dtCustCpty.Rows.RemoveAt(icount);
                            hedgingType = "Market";
                            break;
                        }
                        else
                        {
                            blnHardBlockError = true;
                            sWarningText = "Customer not selected or Customer ID is not valid";
                            return false;
                        }
                    }
                }

                FieldDetails[] fieldDetails = null;
                string sErrMsg = "";
                string sEmptyCols = "";
                // The non-short-circuit & evaluates both sides, selecting fields marked "Y" whose
                // current value is null or empty.
                fieldDetails = oFieldDetails.Where(ofdata => ofdata.Mandatory == "Y" & string.IsNullOrEmpty(ofdata.CurrentValue)).ToArray();
                if (fieldDetails != null && fieldDetails.Length > 0)
                {
                    // For blank "Trade Date" and "Notional" fields, the warning becomes "Error or
                    // Blank value in mandatory field(s) :  'Trade Date','Notional'". The Remove
                    // call drops the trailing comma.
                    sErrMsg = "Error or Blank value in mandatory field(s) : ";
                    for (int count = 0; count <= fieldDetails.Length - 1; count++)
                    {
                        sEmptyCols = sEmptyCols + "'" + fieldDetails[count].DisplayName + "',";
                    }
                    sEmptyCols = sEmptyCols.Remove(sEmptyCols.Length - 1, 1);
                    blnHardBlockError = true;
                    sWarningText = sErrMsg + " " + sEmptyCols;
                    return false;
                }

                // The data contract steps run only after every hard-block and mandatory check has
                // passed.
                CreateDataContractAppTable(strTemplateCode, sTemplateID, false);

                this.CopyCustDatatoStructGeneric();

                #region others
                setDataContractForDynamciallyAddedCustGridGeneric();
                #endregion

                // hedgingType may have been changed to "Market" by the leg check above, so the
                // note master sees the reduced leg set.
                this.CreateDataContractNoteMasterMigration("0", PelroRioUserID, sTemplateID, iSubTemplateID, hedgingType, sTransactionID);
                oSubScriptionData = null;
                oMutatingSchedule = null;
                oPackageSchedule = null;
                return true;
            }
            catch (Exception ex)
            {
                // LogExecution can still be null here, because the metadata read at the top runs
                // before the log is created.
                if (LogExecution != null)
                {
                    LogExecution.errorMessage("Exception in SetDataContractForDealSAveGenericMigration: " + ex.Message.ToString());
                }
                throw ex;
            }
        }

        //<summary>
        //This function is to create data table(dtCustCpty) which is used by CopyCustDatatoStructGeneric function.
        // One transaction row will be added when hedging type is Market,Dynamic
        // Two transaction row will be added when hedging type is pooling, back to back
        //</summary>
        //<createdDate>2018-12-21</createdDate>
        //<modifiedDate>2018-12-28</modifiedDate>
        //<version>UPC6.5-UCP2.6</version>
        //<param name="dtProduct">DataTable</param>        
        //<param name="dtDynamicCustGridWFLData">DataTable</param>
        //<param name="sHedgingType">string</param>
        //<param name="strTemplateCode">string</param>

        //<return>None</return>
        private void createCustomerGridDataGeneric(DataTable dtProduct, DataTable dtDynamicCustGridWFLData, string sHedgingType, string strTemplateCode)
        {

            // Each call discards the previous grid rows and the field-to-tag dictionary and starts
            // them empty.
            dtCustCpty = new DataTable();
            DataTable dttempInterval = null;

            dcGlobalCustomerData = new Dictionary<string, string>();

            try
            {
                // Each static field becomes a grid column, and a dictionary entry from field name
                // to free-format tag. A repeated field name throws on both Columns.Add and
                // Dictionary.Add.
                dttempInterval = oDB.DB_GetCustomerGridStaticFields(strTemplateCode);

                if (dttempInterval.Rows.Count > 0)
                {
                    for (int i = 0; i < dttempInterval.Rows.Count; i++)
                    {
                        dtCustCpty.Columns.Add(dttempInterval.Rows[i]["UCGM_Field_Name"].ToString());
                        dcGlobalCustomerData.Add(dttempInterval.Rows[i]["UCGM_Field_Name"].ToString(), dttempInterval.Rows[i]["UCGM_Free_Format_Tag"].ToString());
                    }
                }

                // The hedging type is compared upper-cased, so "Back To Back" matches too. Pooling
                // and back to back add a counterparty sell leg 1 and a customer buy leg 2. Dynamic
                // adds one customer buy leg and Market adds one counterparty sell leg. Any other
                // type adds no rows, so the later per-row loops do nothing.
                if (sHedgingType.ToUpper() == "POOLING" || sHedgingType.ToUpper() == "BACK TO BACK")
                {
                    dtCustCpty.Rows.Add();
                    // Each assignment throws if the static field list lacks that column name, and
                    // the catch block below logs and rethrows that error.
                    dtCustCpty.Rows[0]["clmnCustomerLeg"] = "CounterParty";
                    dtCustCpty.Rows[0]["Direction"] = "Sell";
                    dtCustCpty.Rows[0]["CustomerID"] = "0";
                    dtCustCpty.Rows[0]["RMID"] = 0;
                    dtCustCpty.Rows[0]["LegCount"] = 1;

                    dtCustCpty.Rows.Add();
                    dtCustCpty.Rows[1]["clmnCustomerLeg"] = "Customer";
                    dtCustCpty.Rows[1]["Direction"] = "Buy";
                    dtCustCpty.Rows[1]["CustomerID"] = "0";
                    dtCustCpty.Rows[1]["RMID"] = 0;
                    dtCustCpty.Rows[1]["LegCount"] = 2;
                }
                else if (sHedgingType.ToUpper() == "DYNAMIC")
                {
                    dtCustCpty.Rows.Add();
                    dtCustCpty.Rows[0]["CustomerLeg"] = "Customer";
                    dtCustCpty.Rows[0]["Direction"] = "Buy";
                    dtCustCpty.Rows[0]["CustomerID"] = "0";
                    dtCustCpty.Rows[0]["RMID"] = 0;
                    dtCustCpty.Rows[0]["LegCount"] = 1;
                    dtCustCpty.Rows[0]["Note_Deal_Id"] = "";
                }
                else if (sHedgingType.ToUpper() == "MARKET")
                {
                    dtCustCpty.Rows.Add();
                    dtCustCpty.Rows[0]["CustomerLeg"] = "CounterParty";
                    dtCustCpty.Rows[0]["Direction"] = "Sell";
                    dtCustCpty.Rows[0]["CustomerID"] = "0";
                    dtCustCpty.Rows[0]["RMID"] = 0;
                    dtCustCpty.Rows[0]["LegCount"] = 1;
                    dtCustCpty.Rows[0]["Note_Deal_Id"] = "";
                }

                DataRow drRow = null;
                // A default value is copied into every leg row, but only for columns the static
                // field list created. Defaults for other columns are skipped.
                if (dtCustomerGridDynamicColumnDetails != null && dtCustomerGridDynamicColumnDetails.Columns.Count > 0 && dtCustomerGridDynamicColumnDetails.Rows.Count > 0 && dtCustomerGridDynamicColumnDetails.Select("DefaultValue<>''").Length > 0)
                {
                    foreach (DataRow drRow_loopVariable in dtCustomerGridDynamicColumnDetails.Select("DefaultValue<>''"))
                    {
                        drRow = drRow_loopVariable;
                        if (dtCustCpty.Columns.Contains(drRow["ColumnName"].ToString()))
                        {
                            for (int i = 0; i <= dtCustCpty.Rows.Count - 1; i++)
                            {
                                dtCustCpty.Rows[i][drRow["ColumnName"].ToString()] = drRow["DefaultValue"].ToString().Trim();
                            }
                        }
                    }
                }

                // This runs after the defaults, so only date columns still blank get today's date.
                // It relies on the caller having set sConfgReplaceBlankDates first.
                if (sConfgReplaceBlankDates.ToUpper() == "YES" && dtCustomerGridDynamicColumnDetails != null)
                {
                    for (int i = 0; i <= dtCustomerGridDynamicColumnDetails.Rows.Count - 1; i++)
                    {
                        if (dtCustomerGridDynamicColumnDetails.Rows[i]["Type"].ToString().ToUpper() == "DATE" && dtCustCpty.Columns.Contains(dtCustomerGridDynamicColumnDetails.Rows[i]["ColumnName"].ToString()))
                        {
                            for (int j = 0; j <= dtCustCpty.Rows.Count - 1; j++)
                            {
                                if (dtCustCpty.Rows[j][dtCustomerGridDynamicColumnDetails.Rows[i]["ColumnName"].ToString()].ToString() == "")
                                    dtCustCpty.Rows[j][dtCustomerGridDynamicColumnDetails.Rows[i]["ColumnName"].ToString()] = Core_Date.PelroRioDate(Convert.ToDateTime(DateTime.Now));
                            }
                        }
                        else if (dtCustomerGridDynamicColumnDetails.Rows[i]["Type"].ToString().ToUpper() == "DATETIME" && dtCustCpty.Columns.Contains(dtCustomerGridDynamicColumnDetails.Rows[i]["ColumnName"].ToString()))
                        {
                            for (int j = 0; j <= dtCustCpty.Rows.Count - 1; j++)
                            {
                                if (dtCustCpty.Rows[j][dtCustomerGridDynamicColumnDetails.Rows[i]["ColumnName"].ToString()].ToString() == "")
                                    dtCustCpty.Rows[j][dtCustomerGridDynamicColumnDetails.Rows[i]["ColumnName"].ToString()] = Core_Date.PelroRioDateTime(Convert.ToDateTime(DateTime.Now));
                            }
                        }
                    }
                }
                //====END OF DYNAMIC SECTION FOR CUSTOMER TABLE=====
            }
            catch (Exception ex)
            {
                if (LogExecution != null)
                {
                    LogExecution.errorMessage("Exception in createCustomerGridDataGeneric: " + ex.Message.ToString());
                }
                throw ex;
            }
        }

        //<summary>
        // This function is call to copy data table values to the LegDetails data contract
        // </summary>
        // <createdDate>2018-12-21</createdDate>
        //<modifiedDate>2018-12-28</modifiedDate>
        //<version>UPC6.5-UCP2.6</version>
        ////<param name="NA"></param>
        ////<returns>NA</returns>
        private void CopyCustDatatoStructGeneric()
        {
            try
            {
                // The array is resized to one slot per leg row and each slot is replaced with a
                // new LegDetails. Array.Resize creates the array if it is null.
                Array.Resize(ref oStructCustomerInfo, dtCustCpty.Rows.Count);
                for (int iSinglecount = 0; iSinglecount <= dtCustCpty.Rows.Count - 1; iSinglecount++)
                {
                    oStructCustomerInfo[iSinglecount] = new LegDetails();
                    oStructCustomerInfo[iSinglecount].Nominal_Amount = Convert.ToDouble(string.IsNullOrEmpty(dtCustCpty.Rows[iSinglecount]["Notional"].ToString().Replace(",", "")) ? "0" : dtCustCpty.Rows[iSinglecount]["Notional"].ToString().Replace(",", ""));
                    oStructCustomerInfo[iSinglecount].Customer_Name = Core_String.gFixSQLString(dtCustCpty.Rows[iSinglecount]["CustomerName"].ToString());
                    oStructCustomerInfo[iSinglecount].RM_Name = Core_String.gFixSQLString(dtCustCpty.Rows[iSinglecount]["RMName"].ToString());
                    oStructCustomerInfo[iSinglecount].RM_Employee_ID = dtCustCpty.Rows[iSinglecount]["RMID"].ToString();
                    // Blank or non-integer CustomerID text makes Convert.ToInt32 throw.
                    oStructCustomerInfo[iSinglecount].CustomerID = Convert.ToInt32(dtCustCpty.Rows[iSinglecount]["CustomerID"].ToString());
                    oStructCustomerInfo[iSinglecount].No_Of_Shares = Convert.ToDouble(string.IsNullOrEmpty(dtCustCpty.Rows[iSinglecount]["Quantity"].ToString().Replace(",", "")) ? "0.00" : dtCustCpty.Rows[iSinglecount]["Quantity"].ToString().Replace(",", ""));
                    oStructCustomerInfo[iSinglecount].Strike_Price = Convert.ToDouble(string.IsNullOrEmpty(dtCustCpty.Rows[iSinglecount]["Strike"].ToString().Replace(",", "")) ? "0.00" : dtCustCpty.Rows[iSinglecount]["Strike"].ToString().Replace(",", ""));
                    oStructCustomerInfo[iSinglecount].BS_Direction = dtCustCpty.Rows[iSinglecount]["Direction"].ToString();
                    // The leg type comes from clmnCustomerLeg, the same column the caller checks
                    // when deciding whether a missing ID is a hard block.
                    oStructCustomerInfo[iSinglecount].Deal_Customer_Type = dtCustCpty.Rows[iSinglecount]["clmnCustomerLeg"].ToString();
                    oStructCustomerInfo[iSinglecount].LegCount = dtCustCpty.Rows[iSinglecount]["LegCount"].ToString();
                    oStructCustomerInfo[iSinglecount].Deal_Type = "Electronic Order";
                    oStructCustomerInfo[iSinglecount].Order_Status = "New";
                }
            }
            catch (Exception ex)
            {
                if (LogExecution != null)
                {
                    LogExecution.errorMessage("Exception in CopyCustDatatoStructGeneric: " + ex.Message.ToString());
                }
                throw ex;
            }
        }

        //<summary>
        // Fill Data Contract For Dynamically added Customer Grid Columns(other then default columns from configuration seetings table)
        // </summary>
        // <createdDate>2018-12-21</createdDate>
        //<modifiedDate>2018-12-28</modifiedDate>
        //<version>UPC6.5-UCP2.6</version>
        ////<param name="NA"></param>
        ////<returns>True/False</returns>
        private bool setDataContractForDynamciallyAddedCustGridGeneric()
        {
            // i counts entries across all legs, and the array grows by one entry at a time with
            // earlier entries kept. For example, 2 legs and 3 qualifying columns give 6 entries,
            // ordered leg by leg. If nothing qualifies, the array is left as it was.
            int i = 0;
            try
            {
                if (dtCustomerGridDynamicColumnDetails != null)
                {
                    for (int j = 0; j <= dtCustCpty.Rows.Count - 1; j++)
                    {
                        for (int count = 0; count <= dtCustomerGridDynamicColumnDetails.Rows.Count - 1; count++)
                        {
                            // A dynamic column is sent only if the grid has it and it names a
                            // target NoteDealsColumn.
                            if (dtCustCpty.Columns.Contains(dtCustomerGridDynamicColumnDetails.Rows[count]["ColumnName"].ToString()) && dtCustomerGridDynamicColumnDetails.Rows[count]["NoteDealsColumn"].ToString().Trim() != "")
                            {
                                Array.Resize(ref oDynamicCustGridData, i + 1);
                                oDynamicCustGridData[i] = new DynamicCustGridData();
                                oDynamicCustGridData[i].customerID = Convert.ToInt32(dtCustCpty.Rows[j]["CustomerID"]);
                                oDynamicCustGridData[i].LegCount = dtCustCpty.Rows[j]["LegCount"].ToString();
                                oDynamicCustGridData[i].Field_Name = dtCustomerGridDynamicColumnDetails.Rows[count]["NoteDealsColumn"].ToString();


                                // A blank datetime cell becomes the current date and time. A
                                // filled one is reformatted from its text through
                                // PelroRioDateTime.
                                if (dtCustomerGridDynamicColumnDetails.Rows[count]["Type"].ToString().ToUpper() == "DATETIME")
                                {
                                    string dateTimeVal = dtCustCpty.Rows[j][dtCustomerGridDynamicColumnDetails.Rows[count]["ColumnName"].ToString()].ToString();
                                    if (dateTimeVal == "")
                                        dateTimeVal = Core_Date.PelroRioCurrentDateTime();
                                    else
                                        dateTimeVal = Core_Date.PelroRioDateTime(dateTimeVal);
                                    oDynamicCustGridData[i].Field_Value = dateTimeVal.Trim();
                                }
                                else if (dtCustomerGridDynamicColumnDetails.Rows[count]["Type"].ToString().ToUpper() == "DATE")
                                {
                                    string dateVal = dtCustCpty.Rows[j][dtCustomerGridDynamicColumnDetails.Rows[count]["ColumnName"].ToString()].ToString();
                                    if (dateVal == "")
                                        dateVal = Core_Date.PelroRioCurrentDate();
                                    else
                                        dateVal = Core_Date.PelroRioDate(dateVal);
                                    oDynamicCustGridData[i].Field_Value = dateVal.Trim();
                                }
                                else
                                    oDynamicCustGridData[i].Field_Value = Core_String.gFixSQLString(dtCustCpty.Rows[j][dtCustomerGridDynamicColumnDetails.Rows[count]["ColumnName"].ToString()].ToString().Trim());
                                i += 1;
                            }
                        }
                    }
                }
                // The method reaches true whenever no exception occurs; every failure is rethrown
                // instead of returning false.
                return true;
            }
            catch (Exception ex)
            {
                if (LogExecution != null)
                {
                    LogExecution.errorMessage("Exception in setDataContractForDynamciallyAddedCustGridGeneric: " + ex.Message.ToString());
                }
                throw ex;
            }
        }

        #endregion
    }
}
