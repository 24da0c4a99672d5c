/*
 * Runs the chain of work that follows a field value change. For a changed column, it finds and
 * runs the custom-tab formulas and functions that depend on it. It copies values between UDF
 * fields (oFieldDetails) and the customer/counterparty grid (dtCustCpty) as the intersection
 * mapping rows direct, and reruns grid functions for cells that changed. Mapping and function rows
 * are picked from in-memory DataTables with Select filter strings built from the field name and
 * the screen mode. Inward copies re-enter the outward mapping, and outward copies re-enter the
 * grid functions, so one change can ripple through several fields, each hop gated by
 * bValueChanged. The public getters pass through to the oDB data layer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Xml.Linq;
using PelroRio.NDLib;
using PelroRio.DataContracts.UCPCTL;
using PelroRio.Services.UCPCTL.DB_Provider;
using System.Data;
using System.Data.SqlClient;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.DataContracts;
using PelroRio.NDLib.Core;
using PelroRio.NDLib.Core.ExtendedMethods;
using System.Collections.Concurrent;
using PelroRio.Services.UCPCTL.Common;
using PelroRio.SVCLib.Core;
using PelroRio.Service.BasketEntry.DataContracts;


namespace PelroRio.Services.UCPCTL
{
    #region Class "UCP_UCPCTL"

    public partial class UCP_UCPCTL : IUCP_UCPCTL
    {
        #region "Variable Declaration
        /// <summary>
        /// Static, so one dictionary is shared by every instance of the class in the process;
        /// ConcurrentDictionary lets concurrent requests read and add CodeDom compilation results
        /// keyed by string without extra locking.
        /// </summary>
        private static ConcurrentDictionary<string, System.CodeDom.Compiler.CompilerResults> dcFormulaAssembly = new ConcurrentDictionary<string, System.CodeDom.Compiler.CompilerResults>();
        /// <summary>
        /// Shared string-to-string map, also static and concurrent, so entries outlive any single
        /// instance.
        /// </summary>
        private static ConcurrentDictionary<string, string> dcCheckSum = new ConcurrentDictionary<string, string>();
        /// <summary>
        /// Static plain DataTable shared across instances; DataTable is not safe for concurrent
        /// writes, so writers have to coordinate, for example through objCommonDataSyncLock.
        /// </summary>
        private static DataTable dtUDFCommonData = new DataTable();
        /// <summary>
        /// Shared per-key DataTable cache; concurrent access to the dictionary itself is safe, but
        /// each stored DataTable is an ordinary DataTable.
        /// </summary>
        private static ConcurrentDictionary<string, DataTable> dcCustomersnUDF = new ConcurrentDictionary<string, DataTable>();
        /// <summary>
        /// Lock object, static so every instance locks on the same monitor.
        /// </summary>
        private static object objCommonDataSyncLock = new object();
        private static ConcurrentDictionary<string, string> dcoDSNFunctionExecution = new ConcurrentDictionary<string, string>();
        #endregion


        /// <summary>
        /// Uppercase A to Z followed by a space, 27 entries in that order, so a letter's index is
        /// its alphabet position minus one and the space sits at index 26.
        /// </summary>
        private static readonly List<char> Letters = new List<char>
        {
            'A', 'B', 'C', 'D', 'E', 'F', 'G', 'H', 'I', 'J', 'K', 'L', 'M', 'N',
            'O', 'P', 'Q', 'R', 'S', 'T', 'U', 'V', 'W', 'X', 'Y', 'Z', ' '
        };

        /// <summary>
        /// Runs everything that depends on column sColumName for row iRowIdex. With custom-tab
        /// details loaded, formula columns that list the column are evaluated first, then the
        /// custom-tab functions whose input list holds BA.&lt;column&gt;. Without them but with
        /// oCustomTabDetailsNBR, function definitions matching either the BA. or the bare form run
        /// instead. With neither loaded, nothing happens.
        /// </summary>
        private void InvokeCustomTabFunctions_Angular(string sColumName, int iRowIdex, MyLog objLog)
        {
            DataTable dtCustomTabValues = new DataTable();
            DataRow[] drUDFResult = null;
            try
            {
                /* Function Calls triggered from CustomTab after Set UDF/Customer grid Values */
                if (oCustomTabDetails != null)
                {
                    // Matching is by substring on a tilde-delimited list, so column Rate matches
                    // '~Amt~Rate~Ccy~' but not '~RateType~'; the column name is placed into the
                    // filter text as is.
                    drUDFResult = oCustomTabDetails.ToDataTable<BasketEntryUIColumns>().Select("tildaSepFormulaColumns LIKE '%~" + sColumName + "~%'");
                    if (drUDFResult.Length > 0)
                    {
                        executeFormula(drUDFResult, iRowIdex);
                    }

                    drUDFResult = dtCustomTabFunction.Select("UFD_Csv_Input LIKE '%~BA." + sColumName + "~%'");
                    if (drUDFResult.Length > 0)
                    {
                        ExecuteFunctionService_Angular(drUDFResult, iRowIdex, objLog);
                    }
                }
                else if (oCustomTabDetailsNBR !=null)
                {
                    // Either spelling of the input counts here, for example ~BA.Rate~ or ~Rate~.
                    DataRow[] drFunctions = dtFunctionDefinition.Select("UFD_Csv_Input LIKE '%~BA." + sColumName + "~%' OR UFD_Csv_Input LIKE '%~" + sColumName + "~%'");
                    if (drFunctions.Length > 0)
                    {
                        ExecuteFunctionService_Angular(drFunctions, iRowIdex, objLog);
                    }
                }
                
            }
            catch (Exception ex)
            {
                throw ex;
            }

            
        }
        /// <summary>
        /// Applies intersection mappings after a change. The screen mode sUCPMode is first reduced
        /// to a mapping label, then mapping rows for that label are chosen by CallingFieldType. UDF
        /// copies outward from that UDF; GRID runs the grid functions, copies inward from that
        /// column and re-sums; an empty type reapplies all mappings for the label. Any other type,
        /// or an empty or missing mapping table, does nothing. CallingFieldType must not be null,
        /// since ToUpper is called on it.
        /// </summary>
        private void InvokeIntersectionFieldMapping_Angular(string CallingFieldType,
                                        string CallingFieldName, int iCallingRowIndex, MyLog logObj)
        {
            DataRow[] drIntersectionFields = null;
            string strUCPMode = "";
            try
            {
                // Example: UCPWFL, FEDCHK and FEDREJ give 'Deal Details', UCPCHIL gives 'Recipe',
                // UCPMGR gives 'Interface', the amend and order modes give 'Amend', and UCPQEN,
                // UCPPRC or any unlisted mode fall back to 'Deal Entry'.
                switch (sUCPMode.ToUpper())
                {
                    case "UCPQEN":
                    case "UCPPRC":
                        strUCPMode = "Deal Entry";
                        break;
                    case "UCPWFL":
                        strUCPMode = "Deal Details";
                        break;
                    case "FEDCHK":
                        strUCPMode = "Deal Details";
                        break;
                    case "FEDREJ":
                        strUCPMode = "Deal Details";
                        break;
                    case "UCPCHIL":
                        strUCPMode = "Recipe";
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
                        strUCPMode = "Amend";
                        break;
                    case "UCPMGR":
                        strUCPMode = "Interface";
                        break;
                    default:
                        strUCPMode = "Deal Entry";
                        break;
                }
                if (dtIntersectionMapping != null)
                {
                    if (dtIntersectionMapping.Rows.Count > 0)
                    {
                        switch (CallingFieldType.ToUpper())
                        {
                            // The mode filter is a substring match, so a mapping row whose UCPMode
                            // text is, e.g., 'Deal Entry,Amend' is picked under either label.
                            case "UDF":
                                //Intersection_Mapping-Outward
                                drIntersectionFields = dtIntersectionMapping.Select("UCPMode like '%" + strUCPMode + "%' AND UCP_Field_Dir='Outward' and UCP_Clone_Field= '" + CallingFieldName + "'");
                                if ((drIntersectionFields != null) && (drIntersectionFields.Length > 0))
                                {
                                    SetIntersectionFieldValues_Angular(drIntersectionFields, iCallingRowIndex, logObj);
                                }
                                break;
                            // Grid functions for the changed column run before the inward copy, so
                            // values copied to UDFs reflect whatever those functions wrote into
                            // the row.
                            case "GRID":
                                InvokeCustomerGridFunction_Angular(CallingFieldType, CallingFieldName,
                                    iCallingRowIndex, logObj);
                                //Intersection_Mapping-Inward
                                drIntersectionFields = dtIntersectionMapping.Select("UCPMode like '%" + strUCPMode + "%' AND UCP_Field_Dir='Inward' and InterSection_Field= '" + CallingFieldName + "'");
                                if ((drIntersectionFields != null) && (drIntersectionFields.Length > 0))
                                {
                                    SetIntersectionFieldValues_Angular(drIntersectionFields, iCallingRowIndex, logObj);
                                }
                                DataRow[] drRows = null;
                                // Inward rows with a non-empty UCP_Clone_Sum are also handed to
                                // SumCustomerGridValues for the calling row.
                                drRows = dtIntersectionMapping.Select("UCPMode like '%" + strUCPMode + "%' AND UCP_Field_Dir='Inward' and InterSection_Field= '" + CallingFieldName + "' and UCP_Clone_Sum <> ''");
                                if ((drRows != null) && (drRows.Length > 0))
                                {
                                    SumCustomerGridValues(drRows, iCallingRowIndex, logObj);
                                }
                                break;
                            // Full refresh: outward mappings are applied with iCallingRowIndex as
                            // given, and inward mappings once per grid row.
                            case "":
                                //Intersection_Mapping-Outward
                                drIntersectionFields = dtIntersectionMapping.Select("UCPMode like '%" + strUCPMode + "%' AND UCP_Field_Dir='Outward' ");
                                if ((drIntersectionFields != null) && (drIntersectionFields.Length > 0))
                                {
                                    SetIntersectionFieldValues_Angular(drIntersectionFields, iCallingRowIndex, logObj);
                                }
                                //Intersection_Mapping-Inward
                                drIntersectionFields = dtIntersectionMapping.Select("UCPMode like '%" + strUCPMode + "%' AND UCP_Field_Dir='Inward'");
                                if ((drIntersectionFields != null) && (drIntersectionFields.Length > 0))
                                {
                                    // Inward copies need a concrete row, because
                                    // SetIntersectionFieldValues_Angular skips inward rows when
                                    // the index is -1, so each grid row index is passed in turn.
                                    for (int i = 0; i <= (dtCustCpty.Rows.Count - 1); i++)
                                    {
                                        SetIntersectionFieldValues_Angular(drIntersectionFields, i, logObj);
                                    }
                                }
                                drRows = dtIntersectionMapping.Select("UCPMode like '%" + strUCPMode + "%' AND UCP_Field_Dir='Inward' And UCP_Clone_Sum <> '' ");
                                if (drRows != null && drRows.Length > 0)
                                {
                                    SumCustomerGridValues(drRows, iCallingRowIndex, logObj);
                                }
                                break;
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Runs user-defined functions fed by grid column CallingFieldName (type GRID), or all grid
        /// functions (empty type). Only definitions with FunctionMode Market, Deal or Client are
        /// considered, and only if their output form is not VISIBLE, READONLY, INVISIBLE or Hard
        /// Block. Each list is sorted by Priority. Customer-leg rows get the Client list and every
        /// other row the Market list. With no definitions, or any other CallingFieldType, nothing
        /// runs.
        /// </summary>
        private void InvokeCustomerGridFunction_Angular(string CallingFieldType, string CallingFieldName,
                    Int32 icallingRowIndex, MyLog logObj)
        {
            string strCondition = string.Empty;
            DataRow[] drFunctionDetails = null;
            DataTable dtEntryFunction = new DataTable();
            DataRow[] drFunctionDetails_Client = null;
            DataRow[] drFunctionDetails_Market = null;

            try
            {
                if (dtFunctionDefinition == null) return;
                if (dtFunctionDefinition.Rows.Count <= 0) return;
                switch (CallingFieldType.ToUpper())
                {
                    case "GRID":
                        // This filter uses * wildcards where the mapping queries use %; DataTable
                        // expressions accept either at the ends of a pattern. Example: column
                        // Notional matches an input list '~Notional~Ccy~'.
                        strCondition = "FunctionMode in ('Market','Deal','Client') " +
                                 "AND UFD_CSV_INPUT LIKE '*~" + CallingFieldName + "~*'  " +
                                "AND UFD_Function_Output_Form <> 'VISIBLE' AND UFD_Function_Output_Form <> 'READONLY' AND UFD_Function_Output_Form <> 'INVISIBLE' AND UFD_Function_Output_Form <> 'Hard Block'";
                        drFunctionDetails = dtFunctionDefinition.Select(strCondition, "Priority");

                        // FunctionMode is already limited to the three values, so LIKE '*Client*'
                        // keeps only Client rows; the Market query below does the same for Market.
                        strCondition = "FunctionMode in ('Market','Deal','Client') AND " +
                                "UFD_CSV_INPUT LIKE '*~" + CallingFieldName + "~*' AND FunctionMode LIKE '*Client*'  " +
                                "AND UFD_Function_Output_Form <> 'VISIBLE' AND UFD_Function_Output_Form <> 'READONLY' AND UFD_Function_Output_Form <> 'INVISIBLE' AND UFD_Function_Output_Form <> 'Hard Block'";
                        drFunctionDetails_Client = dtFunctionDefinition.Select(strCondition, "Priority");
                        strCondition = "FunctionMode in ('Market','Deal','Client') AND " +
                                 "UFD_CSV_INPUT LIKE '*~" + CallingFieldName + "~*' AND FunctionMode LIKE '*Market*' " +
                                 "AND UFD_Function_Output_Form <> 'VISIBLE' AND UFD_Function_Output_Form <> 'READONLY' AND UFD_Function_Output_Form <> 'INVISIBLE' AND UFD_Function_Output_Form <> 'Hard Block'";
                        drFunctionDetails_Market = dtFunctionDefinition.Select(strCondition, "Priority");
                        break;

                    case "":
                        strCondition = "FunctionMode in ('Market','Deal','Client') " +
                                "AND UFD_Function_Output_Form <> 'VISIBLE' AND UFD_Function_Output_Form <> 'READONLY' AND UFD_Function_Output_Form <> 'INVISIBLE' AND UFD_Function_Output_Form <> 'Hard Block'";
                        drFunctionDetails = dtFunctionDefinition.Select(strCondition, "Priority");
                        strCondition = "FunctionMode in ('Market','Deal','Client') AND FunctionMode LIKE '*Client*' " +
                                "AND UFD_Function_Output_Form <> 'VISIBLE' AND UFD_Function_Output_Form <> 'READONLY' AND UFD_Function_Output_Form <> 'INVISIBLE' AND UFD_Function_Output_Form <> 'Hard Block'";
                        drFunctionDetails_Client = dtFunctionDefinition.Select(strCondition, "Priority");
                        strCondition = "FunctionMode in ('Market','Deal','Client') AND FunctionMode LIKE '*Market*' " +
                                 "AND UFD_Function_Output_Form <> 'VISIBLE' AND UFD_Function_Output_Form <> 'READONLY' AND UFD_Function_Output_Form <> 'INVISIBLE' AND UFD_Function_Output_Form <> 'Hard Block'";
                        drFunctionDetails_Market = dtFunctionDefinition.Select(strCondition, "Priority");
                        break;
                }

                // drFunctionDetails, which also includes Deal rows, only decides whether anything
                // runs; execution uses the Client or Market subset.
                if (drFunctionDetails != null && drFunctionDetails.Length > 0)
                {
                    // -1 means no calling row, so every grid row is processed with the list for
                    // its own leg.
                    if (icallingRowIndex == -1)
                    {
                        for (int i = 0; i <= (dtCustCpty.Rows.Count - 1); i++)
                        {
                            // Leg comparison ignores case; anything other than CUSTOMER, including
                            // an empty leg, takes the Market list.
                            if (dtCustCpty.Rows[i]["clmnCustomerLeg"].ToString().ToUpper() == "CUSTOMER")
                            {
                                ExecuteFunctionService(drFunctionDetails_Client, i, logObj, false);
                            }
                            else
                            {
                                ExecuteFunctionService(drFunctionDetails_Market, i, logObj, false);
                            }
                        }
                    }
                    else
                    {
                        //This piece is to identify which row is calling the grid. 
                        if (dtCustCpty.Rows[icallingRowIndex]["clmnCustomerLeg"].ToString().ToUpper() == "CUSTOMER")
                        {
                            ExecuteFunctionService(drFunctionDetails_Client, icallingRowIndex, logObj, false);
                        }
                        else
                        {
                            ExecuteFunctionService(drFunctionDetails_Market, icallingRowIndex, logObj, false);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Copies values along the given mapping rows. OUTWARD rows copy a UDF's current value into
        /// grid column Intersection_Field: into the calling row, or, with -1, into every row whose
        /// leg appears in DealDirection. A changed cell reruns grid functions. INWARD rows copy a
        /// grid cell back into the UDF, only for a calling row whose leg matches; a changed UDF
        /// reruns its functions and outward mappings. Rows whose UDF is not in oFieldDetails are
        /// skipped.
        /// </summary>
        private void SetIntersectionFieldValues_Angular(DataRow[] drAssignment, int iCallingRowIndex, MyLog logObj)
        {
            string strValue = string.Empty;
            string sFieldName = string.Empty;
            bool bValueChanged = false;
            string sDealDirection = string.Empty;
            int index = -1;

            DateTime start = DateTime.Now;
            double ExecutionTime = (DateTime.Now.Subtract(start)).TotalMilliseconds;

            try
            {
                // A missing user id is replaced before it is used to create the log.
                if (string.IsNullOrEmpty(globalUserId))
                {
                    globalUserId = "Deafault_Dealer";
                }
                // The log is created once, on first use, and kept in LogIntersection; whether it
                // writes comes from entity config key UCPMGRAllowIntersectionLog after
                // ValidateConfig.
                if (LogIntersection == null)
                {
                    string sLogEnableConfig = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UCPMGRAllowIntersectionLog", this.iEntityId, "");
                    sLogEnableConfig = ValidateConfig("UCPMGRAllowIntersectionLog", sLogEnableConfig);
                    LogIntersection = new New_Log("MGRIntersection", globalUserId, sLogEnableConfig.ToUpper(), this.iEntityId);
                }

                LogIntersection.infoMessage("SetIntersectionFieldValues started.");

                for (int i = 0; i <= drAssignment.Length - 1; i++)
                {
                    sDealDirection = drAssignment[i]["DealDirection"].ToString().ToUpper();

                    switch (drAssignment[i]["UCP_Field_Dir"].ToString().ToUpper())
                    {
                        case "OUTWARD":
                            //Eg. from UDF to Customer Grid
                            sFieldName = drAssignment[i]["UCP_Clone_Field"].ToString();
                            // UDF lookup ignores case and skips entries with no FieldName; the
                            // result is -1 when none matches.
                            index = Array.FindIndex(oFieldDetails,
                                                          x => x.FieldName != null
                                                          && x.FieldName.ToString().ToUpper() == sFieldName.ToUpper());
                            if (index > -1)
                            {
                                strValue = oFieldDetails[index].CurrentValue.Trim();
                                if (iCallingRowIndex != -1)//CustomerGrid row specific
                                {
                                    // DealDirection is matched by substring against the row's leg,
                                    // so a direction such as 'CUSTOMER/MARKET' covers both legs.
                                    if (sDealDirection.Contains(dtCustCpty.Rows[iCallingRowIndex]["clmnCustomerLeg"].ToString().ToUpper())
                                        && dtCustCpty.Columns.Contains(drAssignment[i]["Intersection_Field"].ToString()))
                                    {
                                        if (dtCustCpty.Rows[iCallingRowIndex][drAssignment[i]["Intersection_Field"].ToString()] == null)
                                        {
                                            bValueChanged = false;
                                        }
                                        else
                                        {
                                            // Commas are stripped from both sides before
                                            // comparing, so '1,000' in the UDF equals '1000' in
                                            // the grid and counts as unchanged.
                                            if (strValue.Replace(",", "") ==
                                            dtCustCpty.Rows[iCallingRowIndex][drAssignment[i]["Intersection_Field"].ToString()].ToString().Replace(",", ""))
                                            {
                                                bValueChanged = false;
                                            }
                                            else
                                            {
                                                bValueChanged = true;
                                            }
                                        }

                                        // The cell is written even when unchanged, formatted for
                                        // that column and row by getFormatttedCustomerGridValues.
                                        dtCustCpty.Rows[iCallingRowIndex][drAssignment[i]["Intersection_Field"].ToString()] = getFormatttedCustomerGridValues(strValue, drAssignment[i]["Intersection_Field"].ToString(), iCallingRowIndex);
                                    }
                                    // Only a changed value reruns the grid functions for that
                                    // column and row, which keeps the outward/inward ripple from
                                    // repeating for values already in place.
                                    if (bValueChanged)
                                    {
                                        LogIntersection.infoMessage("InvokeCustomerGridFunction started " 
                                        + Environment.NewLine + "Execution Time:" + ExecutionTime.ToString() + " ms" + Environment.NewLine);
                                        InvokeCustomerGridFunction_Angular(CallingFieldType: "GRID", CallingFieldName: drAssignment[i]["Intersection_Field"].ToString(),
                                            icallingRowIndex: iCallingRowIndex, logObj: logObj);
                                        LogIntersection.infoMessage("InvokeCustomerGridFunction ended " 
                                        + Environment.NewLine + "Execution Time:" + ExecutionTime.ToString() + " ms" + Environment.NewLine);
                                    }
                                    // Cascade_YN exactly 'N' moves to the next mapping row and
                                    // skips the detail log line below.
                                    if (drAssignment[i]["Cascade_YN"].ToString() == "N")
                                    {
                                        continue;
                                    }
                                }
                                else
                                {

                                    // With no calling row, each grid row whose leg is in
                                    // DealDirection receives the value.
                                    for (int j = 0; j <= (dtCustCpty.Rows.Count - 1); j++)
                                    {
                                        if (sDealDirection.Contains(dtCustCpty.Rows[j]["clmnCustomerLeg"].ToString().ToUpper())
                                            && dtCustCpty.Columns.Contains(drAssignment[i]["Intersection_Field"].ToString()))
                                        {
                                            if (dtCustCpty.Rows[j][drAssignment[i]["Intersection_Field"].ToString()] == null)
                                            {
                                                bValueChanged = false;
                                            }
                                            else
                                            {
                                                if (strValue.Replace(",", "") ==
                                                    dtCustCpty.Rows[j][drAssignment[i]["Intersection_Field"].ToString()].ToString().Replace(",", ""))
                                                {
                                                    bValueChanged = false;
                                                }
                                                else
                                                {
                                                    bValueChanged = true;
                                                }
                                            }
                                            dtCustCpty.Rows[j][drAssignment[i]["Intersection_Field"].ToString()] = getFormatttedCustomerGridValues(strValue, drAssignment[i]["Intersection_Field"].ToString(), j);
                                        }
                                        if (bValueChanged)
                                        {
                                            // iCallingRowIndex is -1 on this path, so each changed
                                            // row reruns the grid functions for all grid rows.
                                            InvokeCustomerGridFunction_Angular(CallingFieldType: "GRID", CallingFieldName: drAssignment[i]["Intersection_Field"].ToString(),
                                                icallingRowIndex: iCallingRowIndex, logObj: logObj);
                                        }
                                        if (drAssignment[i]["Cascade_YN"].ToString() == "N")
                                        {
                                            continue;
                                        }
                                    }

                                }

                            }
                            else
                            {
                                // UDF not found: move on to the next mapping row without logging.
                                continue;
                            }
                            break;
                        // Inward copies need a calling row whose leg appears in DealDirection;
                        // with -1 or a non-matching leg, the mapping row is skipped.
                        case "INWARD":
                            //Eg. from Customer Grid to UDF
                            if ((iCallingRowIndex != -1)
                                && drAssignment[i]["DealDirection"].ToString().ToUpper().Contains(dtCustCpty.Rows[iCallingRowIndex]["clmnCustomerLeg"].ToString().ToUpper()))
                            {
                                sFieldName = drAssignment[i]["UCP_Clone_Field"].ToString();
                                index = Array.FindIndex(oFieldDetails,
                                                        x => x.FieldName != null
                                                        && x.FieldName.ToString().ToUpper() == sFieldName.ToUpper());
                                if ((index > -1) && dtCustCpty.Columns.Contains(drAssignment[i]["Intersection_Field"].ToString()))
                                {
                                    strValue = dtCustCpty.Rows[iCallingRowIndex][drAssignment[i]["Intersection_Field"].ToString()].ToString();
                                    string sDataType = oFieldDetails[index].DataType.ToUpper();
                                    // Here only the UDF side has commas removed, e.g. UDF '2,500'
                                    // and cell '2500' match; the raw cell text is what gets stored
                                    // in the UDF.
                                    if (strValue == oFieldDetails[index].CurrentValue.ToString().Replace(",", ""))
                                    {
                                        bValueChanged = false;
                                    }
                                    else
                                    {
                                        bValueChanged = true;
                                    }
                                    oFieldDetails[index].CurrentValue = strValue;
                                    if (bValueChanged)
                                    {
                                        // A changed UDF first reruns its own functions and then
                                        // its outward mappings, which can write back into the grid
                                        // and re-enter this method.
                                        InvokeFunction_Angular(CallingFieldType: "UDF", CallingFieldName: sFieldName,
                                            iCallingRowIndex: iCallingRowIndex, objLog: logObj);
                                    }
                                    if (bValueChanged)
                                    {
                                        InvokeIntersectionFieldMapping_Angular(CallingFieldType: "UDF", CallingFieldName: sFieldName,
                                            iCallingRowIndex: iCallingRowIndex, logObj: logObj);
                                    }
                                    // Unlike the outward branch, Cascade_YN is compared ignoring
                                    // case here, so 'n' also skips the log line.
                                    if (drAssignment[i]["Cascade_YN"].ToString().ToUpper() == "N")
                                    {
                                        continue;
                                    }
                                }
                                else
                                {
                                    continue;
                                }
                            }
                            else
                            {
                                continue;
                            }
                            break;
                    }
                    // Reached only by mapping rows that did not continue above.
                    LogIntersection.infoMessage("UDF Field: " + sFieldName + " Intersection Field:- "
                       + drAssignment[i]["Intersection_Field"].ToString()
                       + " Deal Direction::" + sDealDirection + Environment.NewLine);
                }
                LogIntersection.infoMessage("SetIntersectionFieldValues ended.");
            }


            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns null in every case.
        /// </summary>
        public Dropdowns[] NullFunction()
        {
            try
            {
                return null;
            }
            catch(Exception ex)
            {
                throw ex;
            }
        }


        #region BAU Recipe

        #region getMethods

        /// <summary>
        /// Passes the id to oDB and returns its result; any failure is wrapped in
        /// PelroRioServiceException.
        /// </summary>
        public string GetTotalNominalAmount(string notemasterid)
        {
            try
            {
               return oDB.DB_GetTotalNominalAmount(notemasterid);
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Maps each row from oDB into a ZoneDetails and returns them as an array; an empty result
        /// gives null rather than an empty array, so callers must check for null. Failures are
        /// wrapped in PelroRioServiceException.
        /// </summary>
        public ZoneDetails[] GetUCPZoneDetails(string templateid, string strTempAppID)
        {
            DataTable dtZoneDetails = new DataTable();
            IList<ZoneDetails> objUCPZoneDetails;
            try
            {
                dtZoneDetails = oDB.DB_GetUCPZoneDetails(templateid, strTempAppID);
                if (dtZoneDetails.Rows.Count > 0)
                {
                    objUCPZoneDetails = dtZoneDetails.ToList<ZoneDetails>();
                    
                    return objUCPZoneDetails.ToArray();
                }
                else
                {
                    return null;
                }

            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Same row-to-array mapping for the workflow buttons of a queue and user group, with null
        /// when there are none; unlike the neighbouring getters, failures are rethrown without
        /// wrapping.
        /// </summary>
        public WFLDynamicButtons[] GetUCPWFLDynamicButtons(string QueueId, string QueueName, string UserGroup)
        {
            try
            {
                DataTable dt = oDB.DB_GetUCPWFLDynamicButtons(QueueId, QueueName, UserGroup);
                if (dt.Rows.Count > 0)
                {
                    IList<WFLDynamicButtons> objWflDynBtns = dt.ToList<WFLDynamicButtons>();
                    return objWflDynBtns.ToArray();
                }
                else
                {
                    return null;
                }

                
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Passes all six arguments straight to oDB.DB_GetLayoutStyle and returns its string;
        /// failures are wrapped in PelroRioServiceException.
        /// </summary>
        public string GetUCPLayoutStyle(Int64 iTemplateId, string sApplicationType, string LoginId, string sUserGroup, Int64 EntityID, string UCPMODE)
        {
            try
            {
                return oDB.DB_GetLayoutStyle(iTemplateId, sApplicationType, LoginId, sUserGroup, EntityID, UCPMODE);
            }
            catch(Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }
        #endregion


        #endregion
    }

    #endregion

}
