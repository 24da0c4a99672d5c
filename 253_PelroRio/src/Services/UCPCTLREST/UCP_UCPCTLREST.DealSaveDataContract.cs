/*
 * Builds the per-field data contract for saving a deal from a dictionary of incoming tag values.
 * The tag-alias table maps each incoming template column to a field name, and those pairs fill
 * dcIntersection. Each row of the application table then becomes an entry in the shared
 * oUCPAppTablesData array, typed as date, number or text. Problems are appended to the instance
 * field sWarningText. The import and refresh modes then decide whether stored values of an
 * existing deal are merged in or the deal is deleted, and interface functions run in priority
 * order before the note master and order contracts are built. The finally block turns the
 * accumulated warning text into arrFunctionExecutionResults through GetFunctionExecutionResults.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Services.UCPCTLREST.Common;
using PelroRio.SVCLib.Core.Com;

namespace PelroRio.Services.UCPCTLREST
{
    /// <summary>
    /// The service class to provide all UCP operations.
    /// </summary>
    public partial class UCP_UCPCTLREST : IUCP_UCPCTLREST
    {
        /// <summary>
        /// Returns true when there are no functions for the template, or when the
        /// hard-block/warning function run reports true; returns false when the application table
        /// is null or that run reports false. Import_Mode, sUCPMode and sIUMode are ref parameters
        /// because CheckMigrationAmendMode and the refresh logic below may rewrite them for the
        /// caller.
        /// </summary>
        public bool SetDataContractForDealSAve(string strTemplateCode, string PelroRioUserID, Dictionary<string, string> dcTagValue, ref string Import_Mode, string Refresh_Mode, string Validate_Mode,
            ref string sUCPMode, ref string sIUMode, string CallFrom = "", String RISMode = "", string CRMPIBRisProcessMode = "")
        {
            MyLog theLogger = null;
            DataTable dtTagAlias = null;
            // Stays -1 unless CheckMigrationAmendMode returns an existing record number; later
            // checks treat values above 0 as an existing deal.
            long lNoteMasterSrNo = -1;
            Dictionary<string, DataTable> DataTables = null;
            string sFunctionExecutionOutput = string.Empty;
            string sTagValue = string.Empty;
            bool bSuccess = false;    // Flag indicating success / Failure of operation
            try
            {
                theLogger = new MyLog(PelroRioUserID);
                // Each alias row links a key of dcTagValue (column templatecolumn) to the field
                // name used by the application table (column DTI_TAG_VALUE).
                dtTagAlias = oDB.GetDocgenTagAlias(strTemplateCode);
                #region Build Field-Value
                // Keyed by the trimmed field name and holding the trimmed incoming value; later
                // steps use membership in this dictionary to tell which fields were supplied by
                // the caller.
                var dcIntersection = new Dictionary<string, string>();
                if (dtTagAlias != null)
                {
                    if (dtTagAlias.Rows.Count > 0)
                    {
                        foreach (DataRow drTagAlias in dtTagAlias.Rows)
                        {
                            // The lookup uses templatecolumn untrimmed, so keys must match
                            // exactly. Example: dcTagValue {"Notional":" 100 "} with a row
                            // templatecolumn "Notional", DTI_TAG_VALUE "NOTIONAL_AMT" adds
                            // NOTIONAL_AMT = "100".
                            if (dcTagValue.TryGetValue(drTagAlias["templatecolumn"].ToString(), out sTagValue))
                            {
                                // The first alias for a field name wins and later ones are
                                // skipped. The warning starts with "^||", so
                                // GetFunctionExecutionResults yields an entry with empty field
                                // name and value and this text as the message.
                                if(dcIntersection.ContainsKey(drTagAlias["DTI_TAG_VALUE"].ToString().Trim()))
                                {
                                    sWarningText += "^||" + "Duplicate tag found: " + drTagAlias["DTI_TAG_VALUE"].ToString();
                                    continue;
                                }                                
                                theLogger.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.DEBUG, "Start Adding key: "+ drTagAlias["DTI_TAG_VALUE"].ToString() + " to dictionary");
                                dcIntersection.Add(drTagAlias["DTI_TAG_VALUE"].ToString().Trim(), sTagValue.Trim());
                                theLogger.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.DEBUG, "End Adding key: " + drTagAlias["DTI_TAG_VALUE"].ToString() + " to dictionary");
                                // Cleared so a stale value from this row cannot leak into the next
                                // TryGetValue miss.
                                sTagValue = string.Empty;
                            }
                            else
                            {
                                sTagValue = string.Empty;
                            }
                        }
                    }
                    else
                        throw new Exception("No tags Present for supplied template in tag library.");
                }
                else
                    throw new Exception("No tags Present for supplied template in tag library.");
                #endregion Build Field-Value

                #region Application Data
                // Only the first matching row is read; its Template_ID is converted to int in
                // several later calls, so a non-numeric value fails there.
                DataTable dtTable = oDB.GetTempCodenSchemeAlias("", strTemplateCode);
                string sTempID = string.Empty;
                string sHedgingType = string.Empty;
                if (dtTable != null && dtTable.Rows.Count > 0)
                {
                    sTempID = dtTable.Rows[0]["Template_ID"].ToString();
                    sHedgingType = dtTable.Rows[0]["HedgingType"].ToString();
                }
                else
                {
                    throw new Exception("Reference template not present in Template Master.");
                }

                string sUserGroup = GetUserGroup(PelroRioUserID);
                int iEntityID = oDB.GetEntityIdForUser(PelroRioUserID);
                DataTable dtAppTable = CreateDataContractAppTable("0", strTemplateCode, Convert.ToInt32(sTempID), sUserGroup, PelroRioUserID, iEntityID);
                int iTag = -1;

                if (dtAppTable != null)
                {
                    iTag = 0;
                    // The array is resized on each pass to iTag + 1, so after the loop it has
                    // exactly one entry per application-table row in the same order. With zero
                    // rows the loop does not run and oUCPAppTablesData keeps its earlier contents.
                    for (; iTag <= dtAppTable.Rows.Count - 1; iTag++)
                    {
                        Array.Resize(ref this.oUCPAppTablesData, iTag + 1);
                        this.oUCPAppTablesData[iTag] = new PelroRio.DataContracts.UCPCTLREST.UCPAppTablesData();
                        this.oUCPAppTablesData[iTag].Template_Code = strTemplateCode;
                        this.oUCPAppTablesData[iTag].Template_ID = Convert.ToInt32(sTempID);
                        this.oUCPAppTablesData[iTag].Field_Name = dtAppTable.Rows[iTag]["Field_Name"].ToString();

                        // Fields the caller supplied take this branch; the else branch below fills
                        // the rest from their stored defaults.
                        if (dcIntersection.TryGetValue(this.oUCPAppTablesData[iTag].Field_Name, out sTagValue))
                        {
                            // For date types the old value is the default reformatted by
                            // Core_Date, or null when that formatting yields an empty string.
                            if (dtAppTable.Rows[iTag]["Field_PelroRio_Type"].ToString().ToUpper() == "DATE" || dtAppTable.Rows[iTag]["Field_PelroRio_Type"].ToString().ToUpper() == "DATETIME")
                            {
                                if (dtAppTable.Rows[iTag]["Field_PelroRio_Type"].ToString().ToUpper() == "DATE")
                                    this.oUCPAppTablesData[iTag].Field_Old_Value = string.IsNullOrEmpty(PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(dtAppTable.Rows[iTag]["Field_Default_Value"].ToString())) ? null : PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(dtAppTable.Rows[iTag]["Field_Default_Value"].ToString());
                                if (dtAppTable.Rows[iTag]["Field_PelroRio_Type"].ToString().ToUpper() == "DATETIME")
                                    this.oUCPAppTablesData[iTag].Field_Old_Value = string.IsNullOrEmpty(PelroRio.NDLib.Core.Com.Core_Date.PelroRioDateTime(dtAppTable.Rows[iTag]["Field_Default_Value"].ToString())) ? null : PelroRio.NDLib.Core.Com.Core_Date.PelroRioDateTime(dtAppTable.Rows[iTag]["Field_Default_Value"].ToString());
                                // A blank incoming value becomes the literal marker "NULLVALUE"
                                // and the default in dtAppTable is left untouched.
                                if (string.IsNullOrEmpty(sTagValue) || string.IsNullOrWhiteSpace(sTagValue))
                                {
                                    this.oUCPAppTablesData[iTag].Field_Value = "NULLVALUE";
                                }
                                else if (DateTime.TryParse(sTagValue, out DateTime dOrgVal))
                                {
                                    if (dtAppTable.Rows[iTag]["Field_PelroRio_Type"].ToString().ToUpper() == "DATE")
                                    {
                                        this.oUCPAppTablesData[iTag].Field_Value = PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(dOrgVal);
                                        dtAppTable.Rows[iTag]["Field_Default_Value"] = PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(dOrgVal);
                                    }
                                    if (dtAppTable.Rows[iTag]["Field_PelroRio_Type"].ToString().ToUpper() == "DATETIME")
                                    {
                                        this.oUCPAppTablesData[iTag].Field_Value = PelroRio.NDLib.Core.Com.Core_Date.PelroRioDateTime(dOrgVal);
                                        dtAppTable.Rows[iTag]["Field_Default_Value"] = PelroRio.NDLib.Core.Com.Core_Date.PelroRioDateTime(dOrgVal);
                                    }
                                    // oLogger is created on first use here; later informational
                                    // logging in this method reuses it.
                                    if(oLogger==null)
                                    InitializeLogger();
                                    oLogger.LogDebugMessage("Original Val=" + Convert.ToString(dOrgVal) + ":"  + dtAppTable.Rows[iTag]["Field_PelroRio_Type"].ToString().ToUpper() +":Column Name="+ this.oUCPAppTablesData[iTag].Field_Name + ":PelroRio Val=" + Convert.ToString(this.oUCPAppTablesData[iTag].Field_Value));
                                }
                                else
                                {
                                    // An unparsable date yields a null value and a warning in the
                                    // form "^Field|Value|Message", e.g. field TRADE_DATE with
                                    // "abc" gives "^TRADE_DATE|abc|Value expected for the field
                                    // TRADE_DATE should be in DATE format.".
                                    this.oUCPAppTablesData[iTag].Field_Value = null;
                                    sWarningText += "^" + this.oUCPAppTablesData[iTag].Field_Name + "|" + sTagValue + "|" + ("Value expected for the field " + this.oUCPAppTablesData[iTag].Field_Name + " should be in " + dtAppTable.Rows[iTag]["Field_PelroRio_Type"].ToString() + " format.");
                                }
                            }
                            else if (dtAppTable.Rows[iTag]["Field_PelroRio_Type"].ToString().ToUpper() == "NUMBER" || dtAppTable.Rows[iTag]["Field_PelroRio_Type"].ToString().ToUpper() == "INTEGER" || dtAppTable.Rows[iTag]["Field_PelroRio_Type"].ToString().ToUpper() == "AMOUNT" || dtAppTable.Rows[iTag]["Field_PelroRio_Type"].ToString().ToUpper() == "DOUBLE")
                            {
                                // The blank case sets only Field_Value; Field_Old_Value is not
                                // assigned on this path.
                                if (string.IsNullOrEmpty(sTagValue) || string.IsNullOrWhiteSpace(sTagValue))
                                {
                                    this.oUCPAppTablesData[iTag].Field_Value = "NULLVALUE";
                                }
                                else if (IsNumeric(sTagValue))
                                {
                                    this.oUCPAppTablesData[iTag].Field_Old_Value = dtAppTable.Rows[iTag]["Field_Default_Value"].ToString();
                                    this.oUCPAppTablesData[iTag].Field_Value = sTagValue;
                                    dtAppTable.Rows[iTag]["Field_Default_Value"] = sTagValue;
                                }
                                else
                                {
                                    // A non-numeric value keeps the old default as
                                    // Field_Old_Value, sends "NULLVALUE" and clears the default in
                                    // dtAppTable so functions run below see no value.
                                    this.oUCPAppTablesData[iTag].Field_Old_Value = dtAppTable.Rows[iTag]["Field_Default_Value"].ToString();
                                    this.oUCPAppTablesData[iTag].Field_Value = "NULLVALUE";
                                    dtAppTable.Rows[iTag]["Field_Default_Value"] = null;
                                    sWarningText += "^" + this.oUCPAppTablesData[iTag].Field_Name + "|" + sTagValue + "|" + ("Value expected for the field " + this.oUCPAppTablesData[iTag].Field_Name + " should be in " + dtAppTable.Rows[iTag]["Field_PelroRio_Type"].ToString() + " format.");
                                }
                            }
                            else
                            {
                                // Every other type is passed through gFixSQLString and written to
                                // both the contract and dtAppTable.
                                this.oUCPAppTablesData[iTag].Field_Old_Value = dtAppTable.Rows[iTag]["Field_Default_Value"].ToString();
                                this.oUCPAppTablesData[iTag].Field_Value = PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(sTagValue);
                                dtAppTable.Rows[iTag]["Field_Default_Value"] = PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(sTagValue);
                            }
                            sTagValue = string.Empty;
                        }
                        else
                        {
                            // With no incoming value both old and new values come from the
                            // default, formatted by type; a numeric default that fails IsNumeric,
                            // or a date that formats to empty, becomes null.
                            sTagValue = string.Empty;
                            if (dtAppTable.Rows[iTag]["Field_PelroRio_Type"].ToString().ToUpper() == "DATE")
                            {
                                this.oUCPAppTablesData[iTag].Field_Old_Value = string.IsNullOrEmpty(PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(dtAppTable.Rows[iTag]["Field_Default_Value"].ToString())) ? null : PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(dtAppTable.Rows[iTag]["Field_Default_Value"].ToString());
                                this.oUCPAppTablesData[iTag].Field_Value = string.IsNullOrEmpty(PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(dtAppTable.Rows[iTag]["Field_Default_Value"].ToString())) ? null : PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(dtAppTable.Rows[iTag]["Field_Default_Value"].ToString());
                            }
                            else if (dtAppTable.Rows[iTag]["Field_PelroRio_Type"].ToString().ToUpper() == "DATETIME")
                            {
                                this.oUCPAppTablesData[iTag].Field_Old_Value = string.IsNullOrEmpty(PelroRio.NDLib.Core.Com.Core_Date.PelroRioDateTime(dtAppTable.Rows[iTag]["Field_Default_Value"].ToString())) ? null : PelroRio.NDLib.Core.Com.Core_Date.PelroRioDateTime(dtAppTable.Rows[iTag]["Field_Default_Value"].ToString());
                                this.oUCPAppTablesData[iTag].Field_Value = string.IsNullOrEmpty(PelroRio.NDLib.Core.Com.Core_Date.PelroRioDateTime(dtAppTable.Rows[iTag]["Field_Default_Value"].ToString())) ? null : PelroRio.NDLib.Core.Com.Core_Date.PelroRioDateTime(dtAppTable.Rows[iTag]["Field_Default_Value"].ToString());
                            }
                            else if (dtAppTable.Rows[iTag]["Field_PelroRio_Type"].ToString().ToUpper() == "NUMBER" || dtAppTable.Rows[iTag]["Field_PelroRio_Type"].ToString().ToUpper() == "INTEGER" || dtAppTable.Rows[iTag]["Field_PelroRio_Type"].ToString().ToUpper() == "AMOUNT" || dtAppTable.Rows[iTag]["Field_PelroRio_Type"].ToString().ToUpper() == "DOUBLE")
                            {
                                this.oUCPAppTablesData[iTag].Field_Old_Value = IsNumeric(dtAppTable.Rows[iTag]["Field_Default_Value"].ToString()) ? dtAppTable.Rows[iTag]["Field_Default_Value"].ToString() : null;
                                this.oUCPAppTablesData[iTag].Field_Value = IsNumeric(dtAppTable.Rows[iTag]["Field_Default_Value"].ToString()) ? dtAppTable.Rows[iTag]["Field_Default_Value"].ToString() : null;
                            }
                            else
                            {
                                this.oUCPAppTablesData[iTag].Field_Old_Value = PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(dtAppTable.Rows[iTag]["Field_Default_Value"].ToString());
                                this.oUCPAppTablesData[iTag].Field_Value = PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(dtAppTable.Rows[iTag]["Field_Default_Value"].ToString());
                            }
                        }
                    }
                }
                else
                    return false;
                #endregion Application Data

                #region IU + UCP MODE

                // Only these three modes consult CheckMigrationAmendMode, which returns the
                // existing record number and may rewrite Import_Mode, sUCPMode and sIUMode through
                // ref.
                if (Import_Mode == "INSERTUPDATE" || Import_Mode == "UPDATE" || Import_Mode == "INSERT")
                {
                    lNoteMasterSrNo = CheckMigrationAmendMode(this.oUCPAppTablesData, sTempID, strTemplateCode, ref sUCPMode, ref sIUMode, oDB.GetEntityIdForUser(PelroRioUserID), ref Import_Mode, CallFrom, RISMode,CRMPIBRisProcessMode);
                }

                // XMLSERVICE skips the check above and is then handled as INSERT.
                if (Import_Mode == "XMLSERVICE")
                    Import_Mode = "INSERT";

                if (Import_Mode == "UPDATE")
                {
                    // Only negative numbers are rejected here, so -1 from the default stops the
                    // update.
                    if (lNoteMasterSrNo < 0)
                        throw new Exception("Update failed. Product does not exist for supplied parameters.");

                    // Stored field values are located through the Template_Sr_No of the first
                    // static-data row for the record.
                    var tmpoUCPAppTablesData = oDB.DB_GetAppTableDetails(Convert.ToInt64(oDB.DB_GetStaticData(lNoteMasterSrNo).Rows[0]["Template_Sr_No"]), strTemplateCode, Convert.ToInt32(sTempID), oDB.GetEntityIdForUser(PelroRioUserID));

                    if (tmpoUCPAppTablesData != null)
                    {
                        if (tmpoUCPAppTablesData.Length > 0)
                        {
                            Int32 appcount = 0;
                            // For each field also found in the stored data, the stored old value
                            // is taken; fields the caller did not supply keep the stored value,
                            // and blank results become "NULLVALUE". Fields missing from the stored
                            // data keep what the first loop built.
                            while (appcount < this.oUCPAppTablesData.Length)
                            {
                                PelroRio.DataContracts.UCPCTLREST.UCPAppTablesData oUCPAppTablesDataTmp = Array.Find(tmpoUCPAppTablesData, (s) => s.Field_Name.Equals(this.oUCPAppTablesData[appcount].Field_Name));
                                if (oUCPAppTablesDataTmp != null)
                                {
                                    this.oUCPAppTablesData[appcount].Field_Old_Value = oUCPAppTablesDataTmp.Field_Old_Value;
                                    if (!dcIntersection.TryGetValue(oUCPAppTablesDataTmp.Field_Name, out sTagValue))
                                    {
                                        this.oUCPAppTablesData[appcount].Field_Value = oUCPAppTablesDataTmp.Field_Value;
                                    }
                                    if (string.IsNullOrEmpty(this.oUCPAppTablesData[appcount].Field_Value) || string.IsNullOrWhiteSpace(this.oUCPAppTablesData[appcount].Field_Value))
                                        this.oUCPAppTablesData[appcount].Field_Value = "NULLVALUE";
                                }
                                appcount++;
                            }
                        }
                        else
                            throw new Exception("No records fetched from app table for NoteMasterID: " + lNoteMasterSrNo.ToString());
                    }
                    else
                        throw new Exception("No records fetched from app table for NoteMasterID: " + lNoteMasterSrNo.ToString());
                }
                else if (Import_Mode == "INSERT")
                {
                    // With an existing deal a full refresh deletes it and switches to a fresh
                    // insert (UCPQEN / INSERT). In VALIDATE mode nothing is deleted and the modes
                    // are left as they are.
                    if (Refresh_Mode == "FULLREFRESH" && lNoteMasterSrNo > 0)
                    {
                        if (Validate_Mode != "VALIDATE")
                        {
                            if (oDB.DeleteDealData(lNoteMasterSrNo.ToString(), strTemplateCode, oDB.GetEntityIdForUser(PelroRioUserID)))
                            {
                                sUCPMode = "UCPQEN";
                                sIUMode = "INSERT";
                            }
                            else
                                throw new Exception("Delete aborted. Product delete failed for NoteMaster: " + lNoteMasterSrNo.ToString());
                        }
                    }
                    else if (Refresh_Mode == "DELTA")
                    {
                        // A delta refresh always uses UCPQEN; the insert/update mode depends on
                        // whether a deal exists.
                        sUCPMode = "UCPQEN";
                        if (lNoteMasterSrNo > 0)
                        {
                            var tmpoUCPAppTablesData_Ref = oDB.DB_GetAppTableDetails(Convert.ToInt64(oDB.DB_GetStaticData(lNoteMasterSrNo).Rows[0]["Template_Sr_No"]), strTemplateCode, Convert.ToInt32(sTempID), oDB.GetEntityIdForUser(PelroRioUserID));
                            IEnumerable<DataRow> refresh_fields;
                            try
                            {
                                // Selects the REFRESHVISIBILITYFLAG row only when it is an input,
                                // not read-only and not of field type I/E/P; only a field in this
                                // set gets the concatenation below.
                                refresh_fields = dtAppTable.Select().AsEnumerable().Where(s => s["Field_Name"].ToString().ToUpper() == "REFRESHVISIBILITYFLAG" && s["Input_y_n_"].ToString().ToUpper() != "N" && s["Read_only_y_n_"].ToString().ToUpper() != "Y" && s["Field_Type"].ToString().ToUpper() != "I/E/P");
                            }
                            catch (Exception exVisibility)
                            {
                                throw new Exception("Improper visiblity flag. Recommended length is 10.", exVisibility);
                            }
                            if (tmpoUCPAppTablesData_Ref != null && refresh_fields.Count() > 0)
                            {
                                if (tmpoUCPAppTablesData_Ref.Length > 0)
                                {
                                    Int32 appcount = 0;
                                    while (appcount < this.oUCPAppTablesData.Length)
                                    {
                                        PelroRio.DataContracts.UCPCTLREST.UCPAppTablesData oUCPAppTablesDataTmp = Array.Find(tmpoUCPAppTablesData_Ref, (s) => s.Field_Name.Equals(this.oUCPAppTablesData[appcount].Field_Name));
                                        if (oUCPAppTablesDataTmp != null)
                                        {
                                            this.oUCPAppTablesData[appcount].Field_Old_Value = oUCPAppTablesDataTmp.Field_Old_Value;
                                            if (dcIntersection.TryGetValue(oUCPAppTablesDataTmp.Field_Name, out sTagValue))
                                            {
                                                // For the refresh flag the stored value is prefixed
                                                // to the incoming one with ";", e.g. stored "Y" and
                                                // incoming "N" give "Y;N". Other supplied fields
                                                // keep the incoming value; unsupplied ones take the
                                                // stored value.
                                                if (Array.FindIndex(refresh_fields.ToArray(), (t) => t["Field_Name"].ToString().ToUpper().Equals(oUCPAppTablesDataTmp.Field_Name.ToUpper())) > -1)
                                                {
                                                    this.oUCPAppTablesData[appcount].Field_Value = oUCPAppTablesDataTmp.Field_Value + ";" + this.oUCPAppTablesData[appcount].Field_Value;
                                                }
                                            }
                                            else
                                                this.oUCPAppTablesData[appcount].Field_Value = oUCPAppTablesDataTmp.Field_Value;
                                            if (string.IsNullOrEmpty(this.oUCPAppTablesData[appcount].Field_Value) || string.IsNullOrWhiteSpace(this.oUCPAppTablesData[appcount].Field_Value))
                                                this.oUCPAppTablesData[appcount].Field_Value = "NULLVALUE";
                                        }
                                        appcount++;
                                    }
                                }
                            }
                            // An existing deal in delta mode is saved as an update of its merged
                            // values; otherwise it is inserted.
                            sIUMode = "UPDATE";
                        }
                        else
                        {
                            sIUMode = "INSERT";
                        }
                    }
                }
                #endregion IU + UCP MODE                

                #region Full Schedule Mode

                DataTables = new Dictionary<string, DataTable>();

                PelroRio.DataContracts.UCPCTLREST.FunctionData[] m_colFunctionsValidateMode = oDBCTL.GetFunctionDetails(Convert.ToInt32(sTempID));
                if (m_colFunctionsValidateMode != null && m_colFunctionsValidateMode.Length > 0)
                {
                    DataTable dtFunction = m_colFunctionsValidateMode.ToDataTable<PelroRio.DataContracts.UCPCTLREST.FunctionData>();
                    foreach (var dr in dtFunction.Select("Function_Execution like '%Interface' AND ( UFD_Function_Output_Form in( 'Single Value','DataSet'))", "Priority"))
                    {
                        if(!dcIntersection.ContainsKey(dr["UFD_Target_Field"].ToString()))
                            dcIntersection.Add(dr["UFD_Target_Field"].ToString(), "");
                    }
                }


                if (sIUMode == "UPDATE")
                {
                    // In update mode the refresh flag field is removed from the array, matched
                    // case-insensitively, so it is not sent with the update.
                    oUCPAppTablesData = oUCPAppTablesData.Where(e => e.Field_Name.ToLower() != "refreshvisibilityflag").ToArray();
                }

                // The record number is passed as text, so a new deal is sent as "-1".
                CreateDataContractNoteMaster(lNoteMasterSrNo.ToString(), PelroRioUserID, sTempID, sHedgingType);

                CreateDataContractOrder("0", "", "", "", "");

                // These contract sections are cleared so the save carries only the application
                // data, note master and order built here.
                this.oDynamicCustGridData = null;
                this.oSubScriptionData = null;
                this.oMutatingSchedule = null;
                this.oPackageSchedule = null;

                // DataTables is recreated and passed by ref to both ExecuteFunction calls below,
                // so both calls share the same instance.
                DataTables = new Dictionary<string, DataTable>();
                PelroRio.DataContracts.UCPCTLREST.FunctionData[] m_colFunctionsINT = oDBCTL.GetFunctionDetails(Convert.ToInt32(sTempID));
                if (m_colFunctionsINT != null && m_colFunctionsINT.Length > 0)
                {
                    DataTable dtFunction = m_colFunctionsINT.ToDataTable<PelroRio.DataContracts.UCPCTLREST.FunctionData>();
                    // Interface functions producing a single value or a dataset run first, ordered
                    // by Priority, against dtAppTable with the values written above.
                    DataRow[] Functions_Int = dtFunction.Select("Function_Execution like '%Interface' AND ( UFD_Function_Output_Form in( 'Single Value','DataSet'))", "Priority");
                    oLogger.LogInformationMessage("Function execution start");
                    ExecuteFunction(Functions_Int, sTempID, dtAppTable, dtFunction, dtAppTable, ref DataTables);
                    oLogger.LogInformationMessage("Function execution end");
                }
                if (m_colFunctionsINT != null)
                {
                    if (m_colFunctionsINT.Length > 0)
                    {
                        DataTable dtFunction = m_colFunctionsINT.ToDataTable<PelroRio.DataContracts.UCPCTLREST.FunctionData>();
                        // Hard-block and warning functions run next; their boolean result decides
                        // bSuccess.
                        DataRow[] Functions_Int_Hard = dtFunction.Select("Function_Execution like '%Interface' AND ( UFD_Function_Output_Form = 'Hard Block' OR UFD_Function_Output_Form = 'Warning') ", "Priority");
                        if (ExecuteFunction(Functions_Int_Hard, sTempID, dtAppTable, dtFunction, dtAppTable, ref DataTables))
                        {
                            // Adds one entry (upper bound + 2 equals current length + 1) named
                            // WarningHardBlockMsgs carrying the raw warning text, placed last in
                            // the array.
                            Array.Resize(ref this.oUCPAppTablesData, this.oUCPAppTablesData.GetUpperBound(0) + 2);
                            this.oUCPAppTablesData[this.oUCPAppTablesData.GetUpperBound(0)] = new PelroRio.DataContracts.UCPCTLREST.UCPAppTablesData();
                            this.oUCPAppTablesData[this.oUCPAppTablesData.GetUpperBound(0)].Template_Code = strTemplateCode;
                            this.oUCPAppTablesData[this.oUCPAppTablesData.GetUpperBound(0)].Template_ID = Convert.ToInt32(sTempID);
                            this.oUCPAppTablesData[this.oUCPAppTablesData.GetUpperBound(0)].Field_Name = "WarningHardBlockMsgs";
                            this.oUCPAppTablesData[this.oUCPAppTablesData.GetUpperBound(0)].Field_Value = sWarningText;
                            bSuccess = true;
                        }
                        else
                            bSuccess = false;
                    }
                    else
                        bSuccess = true;
                }
                else
                    bSuccess = true;
                #endregion Full Schedule Mode
            }
            catch (Exception ex)
            {
                // Rethrows the caught exception to the caller; the finally block still runs first.
                throw ex;
            }
            finally
            {
                // Runs on success and on failure, so arrFunctionExecutionResults always reflects
                // the warnings collected up to that point.
                arrFunctionExecutionResults = GetFunctionExecutionResults(sWarningText);
                theLogger = null;
            }
            return bSuccess;
        }

        /// <summary>
        /// Any failure reading the mandatory fields is rethrown wrapped in
        /// PelroRioServiceException.
        /// </summary>
        private DataTable getMandatoryFields(string sTemplateID)
        {
            // The empty table is replaced by the database result; it is never returned on the
            // failure path, which throws instead.
            DataTable dtMandatoryFields = new DataTable();
            try
            {
                dtMandatoryFields = this.oDB.DB_GetMandatoryFields(sTemplateID);
                return dtMandatoryFields;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }


        /// <summary>
        /// Parses warning text of the form "^Name|Value|Message^..." into one result per "^" entry.
        /// Example: "^A|1|bad^^B" splits into "A|1|bad" and "B"; the first gives name A, value 1,
        /// message bad, the second has fewer than three parts so its whole text becomes the
        /// message.
        /// </summary>
        internal PelroRio.DataContracts.UCPCTLREST.FunctionExecutionResults[] GetFunctionExecutionResults(string strWarningText)
        {
            PelroRio.DataContracts.UCPCTLREST.FunctionExecutionResults[] arrFunctionExecutionResults = null;
            try
            {
                // Null or empty text returns null instead of an empty array.
                if (string.IsNullOrEmpty(strWarningText))
                    return null;

                // Empty segments such as those from "^^" or a leading "^" are dropped, so the
                // result length equals the count of non-empty entries.
                var arrWarningText = strWarningText.Split(new char[] { Convert.ToChar("^") }, StringSplitOptions.RemoveEmptyEntries);
                arrFunctionExecutionResults = new PelroRio.DataContracts.UCPCTLREST.FunctionExecutionResults[arrWarningText.GetUpperBound(0) + 1];
                for (int iFunctionExecutionResults = 0; iFunctionExecutionResults <= arrWarningText.GetUpperBound(0); iFunctionExecutionResults++)
                {
                    if (!string.IsNullOrEmpty(arrWarningText[iFunctionExecutionResults]))
                    {
                        arrFunctionExecutionResults[iFunctionExecutionResults] = new PelroRio.DataContracts.UCPCTLREST.FunctionExecutionResults();
                        var arrWarningTextDetails = arrWarningText[iFunctionExecutionResults].Split(Convert.ToChar("|"));
                        // Only the first three "|" parts are read; any text after a further "|" in
                        // the message is not kept.
                        if (arrWarningTextDetails.GetUpperBound(0) >= 2)
                        {
                            arrFunctionExecutionResults[iFunctionExecutionResults].Field_Name = arrWarningTextDetails[0];
                            arrFunctionExecutionResults[iFunctionExecutionResults].Field_Value = arrWarningTextDetails[1];
                            arrFunctionExecutionResults[iFunctionExecutionResults].ExceptionMessage = arrWarningTextDetails[2];
                        }
                        else
                            arrFunctionExecutionResults[iFunctionExecutionResults].ExceptionMessage = arrWarningText[iFunctionExecutionResults];

                    }
                }
                return arrFunctionExecutionResults;
            }
            catch (Exception)
            {
                // Any exception returns whatever was filled so far, which may be null or partly
                // populated, instead of propagating.
                return arrFunctionExecutionResults;
            }
        }
    }
}
