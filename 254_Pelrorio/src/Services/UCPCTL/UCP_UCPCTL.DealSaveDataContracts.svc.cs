/*
 * Builds the data contracts for saving an imported deal: caller-supplied tag values are matched to
 * a template's fields, merged with any stored deal data, and then checked by the template's
 * configured functions. SetDataContractForDealSAve drives the flow. It maps tag aliases to field
 * names, fills the oUCPAppTablesData field from the template metadata returned by
 * CreateDataContractAppTable, picks insert or update handling from the import and refresh modes,
 * and calls CreateDataContractNoteMaster to fill oProductDetailsRequest. It then runs the bool
 * ExecuteFunction over the template's Hard Block and Warning functions, which build quoted
 * argument lists from field defaults, run each function and keep its first returned value.
 * Messages gather in the shared sWarningText field, and GetFunctionExecutionResults splits that
 * text into FunctionExecutionResults entries after every save attempt, including failed ones.
 */
using PelroRio.DataContracts.UCPCTL;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Com;
using PelroRio.Services.UCPCTL.Common;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;

namespace PelroRio.Services.UCPCTL
{
    public partial class UCP_UCPCTL : PelroRio.Services.UCPCTL.IUCP_UCPCTL
    {
        /// <summary>
        /// Fills the single-element oProductDetailsRequest field. It copies a stored product when
        /// NoteMasterID resolves to one, and otherwise starts a fresh equity product from
        /// TemplateID and the user's entity.
        /// </summary>
        public void CreateDataContractNoteMaster(string NoteMasterID, string sPelroRioUserID, string TemplateID, string strHedgingType)
        {
            ProductDetailsRequest[] arrProductDetailsRequest;

            try
            {
                // A non-null result is read only at index 0, so it must hold at least one element.
                arrProductDetailsRequest = oDB.DB_Fetch_ExistingNoteMasterIdDetails(NoteMasterID);

                if (arrProductDetailsRequest != null)
                {
                    oProductDetailsRequest = new ProductDetailsRequest[1];

                    oProductDetailsRequest[0] = new ProductDetailsRequest();
                    oProductDetailsRequest[0].Type = arrProductDetailsRequest[0].Type;
                    oProductDetailsRequest[0].TokenInsertionFlag = "True";
                    oProductDetailsRequest[0].AssetClass = arrProductDetailsRequest[0].AssetClass;

                    oProductDetailsRequest[0].Note_Asset_Class = arrProductDetailsRequest[0].Note_Asset_Class;
                    // Only the asset class EQBS is a basket; every other class, including an empty
                    // one, gives Single.
                    if (oProductDetailsRequest[0].Note_Asset_Class == "EQBS")
                    {
                        oProductDetailsRequest[0].Note_Scheme_Type = "Basket";
                    }
                    else
                    {
                        oProductDetailsRequest[0].Note_Scheme_Type = "Single";
                    }

                    oProductDetailsRequest[0].Note_Master_Id = arrProductDetailsRequest[0].Note_Master_Id;
                    oProductDetailsRequest[0].Product_Name = arrProductDetailsRequest[0].Product_Name;
                    oProductDetailsRequest[0].Template_Sr_No = 0;
                    oProductDetailsRequest[0].Template_ID = arrProductDetailsRequest[0].Template_ID;
                    oProductDetailsRequest[0].Link_No = arrProductDetailsRequest[0].Link_No;
                    oProductDetailsRequest[0].Entity_ID = arrProductDetailsRequest[0].Entity_ID;

                    oProductDetailsRequest[0].Product_Type_To_Automate = "";

                    oProductDetailsRequest[0].ThresholdAmountForNonAICustomer = decimal.Zero;
                    oProductDetailsRequest[0].Accredited_Investor_YN = '0';

                    oProductDetailsRequest[0].Remarks = arrProductDetailsRequest[0].Remarks;
                    // If GetHedgeType returns null or empty for the supplied text, Dynamic is
                    // used, which the switch below maps to PreHedged_YN 'N'.
                    oProductDetailsRequest[0].Hedging_Type = string.IsNullOrEmpty(GetHedgeType(strHedgingType))
                        ? "Dynamic"
                        : GetHedgeType(strHedgingType);

                    // In recipe saving mode the parent note master id becomes the reference
                    // number; otherwise the reference is blank.
                    if (IsRecipeSavingMode)
                    {
                        oProductDetailsRequest[0].Reference_Number = iRecipeParentNoteMasterId.ToString();
                    }
                    else
                    {
                        oProductDetailsRequest[0].Reference_Number = "";
                    }

                    oProductDetailsRequest[0].Template_Instance = 1;
                    oProductDetailsRequest[0].RecepieFlag = "NNNNNNNNNN";
                    oProductDetailsRequest[0].Created_By = sPelroRioUserID;
                    oProductDetailsRequest[0].Note_Order_Type = "Limit";
                    oProductDetailsRequest[0].Order_Entry_Type = "N";
                    oProductDetailsRequest[0].CreationMode = "Import";
                    // The hedging type is never null here because of the Dynamic fallback, so
                    // ToUpper cannot fail. Example: Product gives Y, RFQ or Dynamic give N, and
                    // any other value also gives Y.
                    switch (oProductDetailsRequest[0].Hedging_Type.ToUpper())
                    {
                        case "PRODUCT":
                            oProductDetailsRequest[0].PreHedged_YN = "Y";
                            break;
                        case "RFQ":
                        case "DYNAMIC":
                            oProductDetailsRequest[0].PreHedged_YN = "N";
                            break;
                        default:
                            oProductDetailsRequest[0].PreHedged_YN = "Y";
                            break;
                    }
                }
                else
                {
                    // The fresh-product path sets only the fields below. PreHedged_YN,
                    // Template_Instance, Created order fields and the rest set in the
                    // stored-product path are left as the new object holds them.
                    oProductDetailsRequest = new ProductDetailsRequest[1];

                    oProductDetailsRequest[0] = new ProductDetailsRequest();
                    // Convert.ToInt32 throws a FormatException for non-numeric text, and that
                    // exception is rethrown to the caller.
                    oProductDetailsRequest[0].Template_ID = Convert.ToInt32(TemplateID);
                    oProductDetailsRequest[0].TokenInsertionFlag = "True";
                    oProductDetailsRequest[0].AssetClass = "EQ";
                    oProductDetailsRequest[0].Created_By = sPelroRioUserID;
                    oProductDetailsRequest[0].Entity_ID = oDB.GetEntityIdForUser(sPelroRioUserID);

                    oProductDetailsRequest[0].Hedging_Type = string.IsNullOrEmpty(GetHedgeType(strHedgingType))
                        ? "Dynamic"
                        : GetHedgeType(strHedgingType);

                    oProductDetailsRequest[0].Note_Asset_Class = "EQ";
                    // The template lookup must return at least one row; the Scheme_Alias of its
                    // first row becomes the product type.
                    oProductDetailsRequest[0].Type = oDB.GetTempCodenSchemeAlias(TemplateID, "").Rows[0]["Scheme_Alias"].ToString();

                    // Note_Asset_Class was just set to EQ, so this check always yields Single on
                    // this path.
                    if (oProductDetailsRequest[0].Note_Asset_Class == "EQBS")
                    {
                        oProductDetailsRequest[0].Note_Scheme_Type = "Basket";
                    }
                    else
                    {
                        oProductDetailsRequest[0].Note_Scheme_Type = "Single";
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                arrProductDetailsRequest = null;
            }
        }

        /// <summary>
        /// Returns the field metadata rows for the template; only TemplateID is read, converted
        /// with Convert.ToInt32. Non-numeric text throws and is rethrown.
        /// </summary>
        public DataTable CreateDataContractAppTable(string Template_Sr_No, string Template_Code, string TemplateID)
        {
            try
            {
                return oDB.GetMetadataForTemplate(Convert.ToInt32(TemplateID));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Any failure is wrapped in PelroRioServiceException instead of being passed through raw.
        /// </summary>
        public UCPConditionData[] GetUCPConditionData(string sNoteMasterID)
        {
            try
            {
                return oDB.GetUCPConditionData(sNoteMasterID).ToList<UCPConditionData>().ToArray();
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);

            }
        }

        /// <summary>
        /// Walks the function definition rows in the given order and runs each FUNCTION-type row
        /// with arguments built from layout defaults. Non-empty results are appended to
        /// sWarningText. The first HARD BLOCK row that returns text replaces sWarningText with that
        /// text and returns false at once, so later rows do not run.
        /// </summary>
        private bool ExecuteFunction(DataRow[] dr, string iTemplateId, DataTable dgvRepriceData, DataTable dtFunctionDefinition, DataTable dtRepriceLayoutData, string PelroRioUserID, string sUserGroup, int iEntityId)
        {
            string strCSVInput = string.Empty;
            DataTable dtFunctionOutPut = new DataTable();
            string strFieldName = string.Empty;
            string strCSVinputValue = string.Empty;
            string strFunctionName = string.Empty;

            string[] arrCSVFields = null;
            string strFunctionXMLResult = string.Empty;
            string defaultValue = string.Empty;
            try
            {
                // One logger per call, tagged with the user, records each function's parameters
                // and elapsed time.
                MyLog myLog = new MyLog(PelroRioUserID);
                for (int i = 0; i <= dr.Length - 1; i++)
                {
                    // The argument list is rebuilt from scratch for every definition row.
                    strCSVInput = "";

                    strFieldName = dr[i]["UFD_Target_Field"].ToString().Trim();
                    // A row is skipped unless its output form is Hard Block, Warning or Prompt
                    // (compared upper-cased), or its target field is a column of dgvRepriceData.
                    if ((dr[i]["UFD_Function_Output_Form"].ToString().ToUpper() != "HARD BLOCK") && (dr[i]["UFD_Function_Output_Form"].ToString().ToUpper() != "WARNING") && (dr[i]["UFD_Function_Output_Form"].ToString().ToUpper() != "PROMPT") && (!dgvRepriceData.Columns.Contains(strFieldName)))
                    {
                        continue;
                    }
                    // Rows of any other function type pass the filter above but do nothing
                    // further.
                    if (dr[i]["UFD_Function_Type"].ToString().ToUpper() == "FUNCTION")
                    {
                        strCSVinputValue = dr[i]["UFD_CSV_Input"].ToString().ToUpper();
                        // UFD_CSV_Input is a '~'-separated list of argument names, upper-cased
                        // before splitting so the special names below match.
                        arrCSVFields = strCSVinputValue.Split('~');
                        // The first and last tokens are skipped, so the list is expected to start
                        // and end with '~'. Example: "~A~B~" splits into "", "A", "B", "", the
                        // upper bound is 3, and the loop reads only A and B.
                        for (int ICount = 1; ICount <= arrCSVFields.GetUpperBound(0) - 1; ICount++)
                        {
                            // Special names supply context values instead of field defaults; each
                            // one appends its quoted value and moves to the next token.
                            switch (arrCSVFields[ICount].ToUpper())
                            {
                                case "USER GROUP":
                                    strCSVInput += ToQuotedCsvLiteral(sUserGroup) + ",";
                                    continue;

                                case "TEMPLATEID":
                                    strCSVInput += ToQuotedCsvLiteral(iTemplateId) + ",";
                                    continue;

                                case "SUBTEMPLATEID":
                                    // SUBTEMPLATEID reads the class field iSubTemplateID.
                                    strCSVInput += ToQuotedCsvLiteral(Convert.ToString(iSubTemplateID)) + ",";
                                    continue;

                                case "RULESCHEDULE":
                                    // RULESCHEDULE and PRODUCTSCHEDULE rebuild schedules from the
                                    // class fields iTemplateID, iFunctionNoteMasterId and
                                    // globalUserId rather than from the iTemplateId argument. A
                                    // null or empty schedule is sent as ''.
                                    var strRuleSchedule = RegenerateRuleScheduleInPreviewMode(iTemplateID, iFunctionNoteMasterId, globalUserId);
                                    strCSVInput += ToQuotedCsvLiteral(!string.IsNullOrEmpty(strRuleSchedule) ? strRuleSchedule : "") + ",";
                                    continue;

                                case "PRODUCTSCHEDULE":
                                    var strProductSchedule = RegenerateProductScheduleInPreviewMode(iTemplateID, iFunctionNoteMasterId, globalUserId, iEntityId);
                                    strCSVInput += ToQuotedCsvLiteral(!string.IsNullOrEmpty(strProductSchedule) ? strProductSchedule : "") + ",";
                                    continue;

                                case "MUTATIONSCHEDULE":
                                    var strMutationSchedule = GetMutatingSchedule();
                                    strCSVInput += ToQuotedCsvLiteral(!string.IsNullOrEmpty(strMutationSchedule) ? strMutationSchedule : "") + ",";
                                    continue;

                                case "ENTITYID":
                                    // The entity id is an int, so its digits are wrapped in quotes
                                    // directly without escaping.
                                    strCSVInput += "'" + iEntityId.ToString() + "',";
                                    continue;

                                case "LOGINNAME":
                                    strCSVInput += ToQuotedCsvLiteral(PelroRioUserID) + ",";
                                    continue;
                            }

                            // Any other token names a layout field whose default value becomes the
                            // argument.
                            strCSVinputValue = arrCSVFields[ICount].ToUpper();
                            // An empty token, as from "~A~~B~", sends '' for that position,
                            // keeping later arguments in place.
                            if (string.IsNullOrEmpty(strCSVinputValue))
                            {
                                strCSVInput = strCSVInput + "'',";
                                continue;
                            }
                            defaultValue = string.Empty;
                            // The layout row is found by Field_Name. With no match, defaultValue
                            // stays empty and '' is sent.
                            DataRow[] rows = dtRepriceLayoutData.Select("Field_Name='" + strCSVinputValue.Trim() + "'");
                            if (rows.Length > 0)
                            {
                                switch (rows[0]["Field_PelroRio_Type"].ToString())
                                {
                                    case "NUMBER":
                                    case "EQ VALUES":
                                    case "COM VALUES":
                                    case "INTEREST RATE":
                                    case "FX RATE":
                                    case "FI VALUES":
                                    case "IX VALUES":
                                    case "AMOUNT":
                                    case "DOUBLE":
                                        // For numeric field types, thousands separators are
                                        // stripped from numeric defaults. Example: "1,234.5"
                                        // becomes "1234.5". Non-numeric text is passed unchanged.
                                        if (IsNumeric(rows[0]["Field_Default_Value"].ToString()))
                                        {
                                            defaultValue = rows[0]["Field_Default_Value"].ToString().Replace(",", "");
                                            break;
                                        }
                                        defaultValue = rows[0]["Field_Default_Value"].ToString();
                                        break;

                                    // Date defaults are passed through Core_Date.PelroRioDate
                                    // before quoting.
                                    case "DATE":
                                    case "DATETIME":
                                        defaultValue = Core_Date.PelroRioDate(rows[0]["Field_Default_Value"].ToString());
                                        break;

                                    default:
                                        defaultValue = rows[0]["Field_Default_Value"].ToString();
                                        break;
                                }
                            }
                            // Every argument is quoted and escaped the same way, followed by a
                            // comma.
                            strCSVInput = strCSVInput + ToQuotedCsvLiteral(defaultValue) + ",";
                        }
                        // The trailing comma is removed. Example: "'A','B'," becomes "'A','B'".
                        // Only FUNCTION rows reach this point, so an empty argument list always
                        // meets the FORMULA/PYTHON test and the row is skipped.
                        if (!string.IsNullOrEmpty(strCSVInput))
                        {
                            strCSVInput = strCSVInput.Remove(strCSVInput.Length - 1, 1);
                        }
                        else if (dr[i]["UFD_Function_Type"].ToString().ToUpper() != "FORMULA" && dr[i]["UFD_Function_Type"].ToString().ToUpper() != "PYTHON")
                        {
                            continue;
                        }
                        strFunctionName = dr[i]["UFD_Function_Name"].ToString();
                        // Only these output forms run the function; the rows sent in by
                        // SetDataContractForDealSAve are all Hard Block or Warning.
                        switch (dr[i]["UFD_Function_Output_Form"].ToString().ToUpper())
                        {
                            case "SINGLE VALUE":
                            case "VISIBLE":
                            case "INVISIBLE":
                            case "BUTTON":
                            case "READONLY":
                            case "PROMPT":
                            case "HARD BLOCK":
                            case "WARNING":
                                {
                                    // The output table is reset before each run, so a failed or
                                    // empty reply cannot carry a previous row's value into this
                                    // one.
                                    if (dr[i]["UFD_Function_Type"].ToString().ToUpper() == "FUNCTION")
                                    {
                                        dtFunctionOutPut = new DataTable();
                                        StringReader srXMLContent = null;
                                        DataSet dsHedgendactualsFromPocket = null;
                                        // Wall-clock time around the call is measured for the
                                        // debug log only.
                                        DateTime startTime = DateTime.Now;
                                        // The string-returning ExecuteFunction overload runs the
                                        // named function against the row's UFD_DB_Name and returns
                                        // its result as XML text.
                                        strFunctionXMLResult = ExecuteFunction(strFunctionName, dr[i]["UFD_DB_Name"].ToString(),
                                            dr[i]["UFD_Function_Output_Form"].ToString().ToUpper(), strCSVInput);
                                        double exeTime = DateTime.Now.Subtract(startTime).TotalMilliseconds;


                                        myLog.writelog(Core_Log.LogType.Debug_Log, "Function Execution:" + Environment.NewLine + "FunctionName: " + strFunctionName +
                                            Environment.NewLine + "Parameters:" + strCSVInput + Environment.NewLine + "Execution Time:" + exeTime.ToString()
                                            + " ms" + Environment.NewLine + " TargetField:" + dr[i]["UFD_Target_Field"].ToString().Trim());

                                        srXMLContent = new StringReader(strFunctionXMLResult);
                                        dsHedgendactualsFromPocket = new DataSet("FDS");
                                        // The reply is read with DTD processing prohibited and no
                                        // XmlResolver, so no external DTD or entity is fetched
                                        // while parsing.
                                        dsHedgendactualsFromPocket.ReadXml(XmlReader.Create(srXMLContent, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }));

                                        // A reply with no tables leaves the empty output table in
                                        // place.
                                        if (dsHedgendactualsFromPocket.Tables.Count > 0)
                                        {
                                            dtFunctionOutPut = dsHedgendactualsFromPocket.Tables[0];
                                        }
                                    }
                                    break;
                                }
                        }
                        // Only the first cell of the first row counts. No rows gives an empty
                        // value, which adds nothing to the messages.
                        if ((dtFunctionOutPut != null) && (dtFunctionOutPut.Rows.Count > 0))
                        {
                            defaultValue = dtFunctionOutPut.Rows[0][0].ToString();
                        }
                        else
                        {
                            defaultValue = "";
                        }
                        // The target field is read again because strFieldName was not reused by
                        // the argument loop, keeping the lookup tied to this row.
                        strFieldName = dr[i]["UFD_Target_Field"].ToString().Trim();

                        // The result is reshaped by the target field's layout type; fields absent
                        // from the layout keep the raw result.
                        DataRow[] drApplayout = dtRepriceLayoutData.Select("Field_Name='" + strFieldName + "'");
                        if (drApplayout.Length > 0)
                        {
                            switch (drApplayout[0]["Field_PelroRio_Type"].ToString())
                            {
                                case "AMOUNT":
                                    if (IsNumeric(defaultValue))
                                    {
                                        defaultValue = string.Format("{0:N2}", defaultValue);
                                    }
                                    break;

                                case "NUMBER":
                                case "EQ VALUES":
                                case "COM VALUES":
                                case "INTEREST RATE":
                                case "FX RATE":
                                case "FI VALUES":
                                case "IX VALUES":
                                    if (IsNumeric(defaultValue))
                                    {
                                        defaultValue = string.Format("{0:N4}", defaultValue);
                                    }
                                    break;

                                case "DOUBLE":
                                    if (IsNumeric(defaultValue))
                                    {
                                        defaultValue = string.Format("{0:R}", defaultValue);
                                    }
                                    break;

                                // Date results are normalized with Core_Date.PelroRioDate, the
                                // same call used for date arguments.
                                case "DATE":
                                case "DATETIME":
                                    defaultValue = Core_Date.PelroRioDate(defaultValue);
                                    break;
                            }
                        }
                        // Empty results are ignored, so a function signals success by returning
                        // nothing.
                        if (defaultValue != "")
                        {
                            // A hard block discards any warnings gathered so far; sWarningText
                            // holds only the blocking text.
                            if (dr[i]["UFD_Function_Output_Form"].ToString().ToUpper() == "HARD BLOCK")
                            {
                                sWarningText = defaultValue;
                                return false;
                            }
                            // Warnings are joined with a single space. Example: "" then "W1" then
                            // "W2" gives " W1 W2". GetFunctionExecutionResults splits only on '^',
                            // so separate entries appear only where the returned text itself
                            // contains '^'.
                            sWarningText = sWarningText + " " + defaultValue;
                        }
                    }
                }
                // Reached when every row ran without a blocking result.
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Wraps a value in single quotes and doubles any inner quote. Example: it's becomes
        /// 'it''s', and null becomes ''.
        /// </summary>
        private static string ToQuotedCsvLiteral(string value)
        {
            return "'" + (value ?? string.Empty).Replace("'", "''") + "'";
        }

        /// <summary>
        /// Null is never numeric. Other values are converted with the invariant culture before
        /// parsing.
        /// </summary>
        private bool IsNumeric(object expression)
        {
            if (expression == null)
            {
                return false;
            }
            double result;

            // NumberStyles.Any with invariant formatting accepts thousands separators, a decimal
            // point, signs, parentheses and exponents. Example: "1,000.50" and "1e3" both count as
            // numeric, while "1.000,50" fails.
            return Double.TryParse(Convert.ToString(expression, CultureInfo.InvariantCulture), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out result);
        }


        /// <summary>
        /// Prepares oUCPAppTablesData and oProductDetailsRequest for saving a deal from imported
        /// tag values. It returns false when the template has no metadata or a hard-block function
        /// fires, and true otherwise. Missing tags, a missing template or a missing update target
        /// throw. sUCPMode and sIUMode come back set for the chosen insert or update path.
        /// sWarningText is appended to here and is not reset first.
        /// </summary>
        public bool SetDataContractForDealSAve(string strTemplateCode, string PelroRioUserID, Dictionary<string, string> dcTagValue,
            string Import_Mode, string Refresh_Mode, ref string sUCPMode, ref string sIUMode)
        {
            bool returnVal;
            try
            {
                // Tag library rows link an import alias (DTI_ALIAS) to a template field name
                // (DTI_TAG_VALUE).
                var temppostData = oDB.GetDocgenTagAlias(strTemplateCode);
                DataTable dtAppTable;
                string tagValue = string.Empty;
                string strModeFlag = string.Empty;
                Dictionary<string, string> dcTagAlias = new Dictionary<string, string>();
                long lngNoteMasterId;
                DataTable docgenTemplateCodeNSchemeAlias;

                // iEntityId is a class field; the later database calls and function arguments read
                // the value set here.
                iEntityId = oDB.GetEntityIdForUser(PelroRioUserID);
                // The user group is sent to functions that ask for USER GROUP.
                strModeFlag = GetUserGroup(PelroRioUserID);

                // A null or empty tag library aborts the save with the same message.
                if (temppostData != null)
                {

                    if (temppostData.Rows.Count > 0)
                    {

                        foreach (DataRow dr in temppostData.Rows)
                        {

                            // Only aliases present in the caller's dcTagValue are mapped. Aliases
                            // the caller did not send are ignored.
                            if (dcTagValue.TryGetValue(dr["DTI_ALIAS"].ToString(), out tagValue))
                            {


                                // When two aliases point to the same field, the first one mapped
                                // wins and a duplicate note is appended to sWarningText with no
                                // separator before it.
                                if (dcTagAlias.ContainsKey(dr["DTI_TAG_VALUE"].ToString()))
                                {
                                    sWarningText = sWarningText + "Duplicate tag found: " + dr["DTI_TAG_VALUE"].ToString();
                                }
                                else
                                {
                                    dcTagAlias.Add(dr["DTI_TAG_VALUE"].ToString(), tagValue);
                                    tagValue = string.Empty;
                                }



                            }
                            else
                            {
                                tagValue = string.Empty;
                            }
                        }
                    }
                    else { throw new Exception("No tags Present for supplied template in tag library."); }
                }
                else
                {
                    throw new Exception("No tags Present for supplied template in tag library.");
                }


                // The template is looked up by code; its first row supplies the template id and
                // hedging type used for every later step.
                docgenTemplateCodeNSchemeAlias = oDB.GetTempCodenSchemeAlias("", strTemplateCode);
                string iTemplateIDFromAppTable = string.Empty;
                string HedgingTypeFromAppTable = string.Empty;
                if ((docgenTemplateCodeNSchemeAlias != null) && (docgenTemplateCodeNSchemeAlias.Rows.Count > 0))
                {
                    iTemplateIDFromAppTable = docgenTemplateCodeNSchemeAlias.Rows[0]["Template_ID"].ToString();
                    HedgingTypeFromAppTable = docgenTemplateCodeNSchemeAlias.Rows[0]["HedgingType"].ToString();
                }
                else
                { throw new Exception("Reference template not present in Template Master."); }

                //Get appTableMetadata from template and template_sr_no

                dtAppTable = CreateDataContractAppTable("0", strTemplateCode, iTemplateIDFromAppTable);

                // After the loop, appcount equals the metadata row count and is reused as the
                // index of the extra warning entry appended at the end.
                int appcount = -1;

                if (dtAppTable != null)
                {
                    appcount = 0;
                    for (; appcount <= dtAppTable.Rows.Count - 1; appcount++)
                    {

                        // The array is resized row by row; the first iteration truncates it to one
                        // entry, so for non-empty metadata it ends with exactly one entry per row.
                        Array.Resize(ref oUCPAppTablesData, appcount + 1);

                        oUCPAppTablesData[appcount] = new UCPAppTablesData();
                        oUCPAppTablesData[appcount].Template_Code = strTemplateCode;
                        oUCPAppTablesData[appcount].Template_ID = Convert.ToInt32(iTemplateIDFromAppTable);
                        oUCPAppTablesData[appcount].Field_Name = dtAppTable.Rows[appcount]["Field_Name"].ToString();

                        // For a field the import supplied, Field_Old_Value records the template
                        // default, and the imported value becomes Field_Value.
                        if (dcTagAlias.TryGetValue(oUCPAppTablesData[appcount].Field_Name, out tagValue))
                        {

                            // Date fields use the formatted default as the old value, or today's
                            // date when the default formats to empty.
                            if (dtAppTable.Rows[appcount]["Field_PelroRio_Type"].ToString().ToUpper() == "DATE" ||
                                dtAppTable.Rows[appcount]["Field_PelroRio_Type"].ToString().ToUpper() == "DATETIME")
                            {
                                oUCPAppTablesData[appcount].Field_Old_Value =
                                    String.IsNullOrEmpty(Core_Date.PelroRioDate(dtAppTable.Rows[appcount]["Field_Default_Value"].ToString()))
                                    ? Core_Date.PelroRioDate(DateTime.Now)
                                    : Core_Date.PelroRioDate(dtAppTable.Rows[appcount]["Field_Default_Value"].ToString());


                                DateTime tempdateValue;
                                // DateTime.TryParse uses the current culture. A parsed date is
                                // also written into the metadata row so that function arguments
                                // built later from Field_Default_Value see the imported date.
                                if (DateTime.TryParse(tagValue, out tempdateValue))
                                {
                                    oUCPAppTablesData[appcount].Field_Value = Core_Date.PelroRioDate(tempdateValue);
                                    dtAppTable.Rows[appcount]["Field_Default_Value"] = Core_Date.PelroRioDate(tempdateValue);
                                }
                                else
                                {
                                    // An unparseable imported date falls back to the default or
                                    // today, with no warning added.
                                    oUCPAppTablesData[appcount].Field_Value =
                                      String.IsNullOrEmpty(Core_Date.PelroRioDate(dtAppTable.Rows[appcount]["Field_Default_Value"].ToString()))
                                        ? Core_Date.PelroRioDate(DateTime.Now)
                                        : Core_Date.PelroRioDate(dtAppTable.Rows[appcount]["Field_Default_Value"].ToString());
                                }

                            }
                            else if (dtAppTable.Rows[appcount]["Field_PelroRio_Type"].ToString().ToUpper() == "NUMBER" ||
                                dtAppTable.Rows[appcount]["Field_PelroRio_Type"].ToString().ToUpper() == "INTEGER" ||
                                dtAppTable.Rows[appcount]["Field_PelroRio_Type"].ToString().ToUpper() == "AMOUNT" ||
                                dtAppTable.Rows[appcount]["Field_PelroRio_Type"].ToString().ToUpper() == "DOUBLE")
                            {

                                // Numeric types accept the imported text as given, without
                                // removing commas. Example: "abc" for an AMOUNT field stores "0"
                                // in both places and adds a format warning naming the field and
                                // its type.
                                if (IsNumeric(tagValue))
                                {
                                    oUCPAppTablesData[appcount].Field_Old_Value = dtAppTable.Rows[appcount]["Field_Default_Value"].ToString();
                                    oUCPAppTablesData[appcount].Field_Value = tagValue;
                                    dtAppTable.Rows[appcount]["Field_Default_Value"] = tagValue;
                                }
                                else
                                {
                                    oUCPAppTablesData[appcount].Field_Old_Value = dtAppTable.Rows[appcount]["Field_Default_Value"].ToString();
                                    oUCPAppTablesData[appcount].Field_Value = "0";
                                    dtAppTable.Rows[appcount]["Field_Default_Value"] = "0";
                                    sWarningText = sWarningText + "\n Value expected for the field " + oUCPAppTablesData[appcount].Field_Name + " should be in " + dtAppTable.Rows[appcount]["Field_PelroRio_Type"].ToString() + " format.";
                                }

                            }
                            else
                            {

                                // All other types take the imported text unchanged and also
                                // overwrite the row default.
                                oUCPAppTablesData[appcount].Field_Old_Value = dtAppTable.Rows[appcount]["Field_Default_Value"].ToString();
                                oUCPAppTablesData[appcount].Field_Value = tagValue;
                                dtAppTable.Rows[appcount]["Field_Default_Value"] = tagValue;
                            }

                            tagValue = string.Empty;
                        }
                        else
                        {
                            // Untagged fields keep the template default as both old and new value.
                            // Dates are formatted, with today's date used when the default formats
                            // to empty.
                            tagValue = string.Empty;
                            if (dtAppTable.Rows[appcount]["Field_PelroRio_Type"].ToString().ToUpper() == "DATE" ||
                                dtAppTable.Rows[appcount]["Field_PelroRio_Type"].ToString().ToUpper() == "DATETIME")
                            {

                                oUCPAppTablesData[appcount].Field_Old_Value =
                                    String.IsNullOrEmpty(Core_Date.PelroRioDate(dtAppTable.Rows[appcount]["Field_Default_Value"].ToString()))
                                        ? Core_Date.PelroRioDate(DateTime.Now)
                                        : Core_Date.PelroRioDate(dtAppTable.Rows[appcount]["Field_Default_Value"].ToString());
                                oUCPAppTablesData[appcount].Field_Value =
                                     String.IsNullOrEmpty(Core_Date.PelroRioDate(dtAppTable.Rows[appcount]["Field_Default_Value"].ToString()))
                                        ? Core_Date.PelroRioDate(DateTime.Now)
                                        : Core_Date.PelroRioDate(dtAppTable.Rows[appcount]["Field_Default_Value"].ToString());

                            }
                            else
                            {
                                oUCPAppTablesData[appcount].Field_Old_Value = dtAppTable.Rows[appcount]["Field_Default_Value"].ToString();
                                oUCPAppTablesData[appcount].Field_Value = dtAppTable.Rows[appcount]["Field_Default_Value"].ToString();
                            }
                        }


                    }
                }
                else
                {
                    // Without metadata nothing more is built, though the finally block still
                    // parses sWarningText.
                    returnVal = false;
                    return returnVal;

                }
                // -1 marks "no existing product"; Import_Mode values other than the three below
                // keep it.
                lngNoteMasterId = -1;

                //Setting DQB Mode based on request parameters.

                switch (Import_Mode)
                {
                    case "INSERTUPDATE":
                    case "UPDATE":
                    case "INSERT":

                        // CheckMigrationAmendMode receives the freshly built field list and
                        // sUCPMode and sIUMode by ref, and returns the matching note master id.
                        lngNoteMasterId = CheckMigrationAmendMode(oUCPAppTablesData, iTemplateIDFromAppTable, strTemplateCode, ref sUCPMode, ref sIUMode, iEntityId);
                        break;
                }


                switch (Import_Mode)
                {
                    case "UPDATE":
                        // An update needs an existing product; any negative id aborts.
                        if (lngNoteMasterId < 0)
                        {
                            throw new Exception("Update failed. Product does not exist for supplied parameters.");
                        }

                        UCPAppTablesData[] TrnappData;


                        // Stored field data is loaded through the Template_Sr_No on the first
                        // static-data row of the existing note master.
                        TrnappData = oDB.DB_GetAppTableDetails(Convert.ToInt64(oDB.DB_GetStaticData(lngNoteMasterId).Rows[0]["Template_Sr_No"]),
                    strTemplateCode,
                    Convert.ToInt16(iTemplateIDFromAppTable), iEntityId);

                        if (TrnappData != null)
                        {
                            // GetUpperBound(0) > 0 needs at least two stored entries; a single
                            // stored entry is treated like none and aborts.
                            if (TrnappData.GetUpperBound(0) > 0)
                            {
                                // The loop covers every element of oUCPAppTablesData.
                                for (int iAppIndex = 0; iAppIndex <= oUCPAppTablesData.GetUpperBound(0); iAppIndex++)
                                {
                                    // Stored entries are matched to current fields by Field_Name;
                                    // current fields with no stored match keep their imported or
                                    // default values.
                                    UCPAppTablesData tmpUCPAppTablesData = Array.Find(TrnappData, p => p.Field_Name == oUCPAppTablesData[iAppIndex].Field_Name);

                                    if (tmpUCPAppTablesData != null)
                                    {
                                        // The stored old value replaces the template default, so
                                        // the previous saved state is preserved as the old value.
                                        oUCPAppTablesData[iAppIndex].Field_Old_Value = tmpUCPAppTablesData.Field_Old_Value;

                                        // Fields the import did not supply keep their stored
                                        // value, so an update changes only supplied fields.
                                        if (!dcTagAlias.TryGetValue(tmpUCPAppTablesData.Field_Name, out tagValue))
                                        {
                                            oUCPAppTablesData[iAppIndex].Field_Value = tmpUCPAppTablesData.Field_Value;
                                        }
                                    }


                                }
                            }
                            else
                            {
                                throw new Exception("No records fetched from app table for NoteMasterID: " + lngNoteMasterId.ToString());
                            }
                        }
                        else
                        {
                            throw new Exception("No records fetched from app table for NoteMasterID: " + lngNoteMasterId.ToString());
                        }
                        break;

                    case "INSERT":
                        // A full refresh of an existing product deletes its deal data and then
                        // saves as a fresh insert.
                        if ((Refresh_Mode == "FULLREFRESH") && (lngNoteMasterId > 0L))
                        {
                            // A failed delete aborts the save rather than inserting alongside the
                            // old data.
                            if (oDB.DeleteDealData(lngNoteMasterId.ToString(), strTemplateCode, iEntityId))
                            {

                                sUCPMode = "UCPQEN";
                                sIUMode = "INSERT";

                            }
                            else
                            {
                                throw new Exception("Delete aborted. Product delete failed for NoteMaster: " + lngNoteMasterId.ToString());
                            }
                        }
                        else if (Refresh_Mode == "DELTA")
                        {
                            // A delta import merges into the existing product when one is found.
                            sUCPMode = "UCPQEN";

                            if (lngNoteMasterId > 0L)
                            {
                                TrnappData = oDB.DB_GetAppTableDetails(Convert.ToInt64(oDB.DB_GetStaticData(lngNoteMasterId).Rows[0]["Template_Sr_No"]),
                       strTemplateCode, Convert.ToInt16(iTemplateIDFromAppTable), iEntityId);


                                // Fields flagged DA_Dummy in the metadata accumulate values across
                                // delta imports instead of replacing them.
                                var dummyTagAlias = from o in dtAppTable.Select() where o.Field<bool>("DA_Dummy") == true select o;

                                // Merging runs only with at least two stored entries and at least
                                // one dummy field; otherwise the imported values stand, though
                                // sIUMode still becomes UPDATE.
                                if ((TrnappData != null) && (dummyTagAlias.Count() > 0) && (TrnappData.GetUpperBound(0) > 0))
                                {
                                    for (int iAppIndex = 0; iAppIndex <= oUCPAppTablesData.GetUpperBound(0); iAppIndex++)
                                    {
                                        UCPAppTablesData tmpUCPAppTablesData = Array.Find(TrnappData, p => p.Field_Name == oUCPAppTablesData[iAppIndex].Field_Name);

                                        if (tmpUCPAppTablesData != null)
                                        {
                                            oUCPAppTablesData[iAppIndex].Field_Old_Value = tmpUCPAppTablesData.Field_Old_Value;

                                            if (dcTagAlias.TryGetValue(tmpUCPAppTablesData.Field_Name, out tagValue))
                                            {
                                                if (Array.FindIndex(dummyTagAlias.ToArray(), o => o.Field<string>("Field_Name") == tmpUCPAppTablesData.Field_Name) > -1)
                                                {
                                                    // Example: a dummy field stored as "A" and imported
                                                    // as "B" becomes "A,B". Tagged fields that are not
                                                    // dummies keep the imported value.
                                                    oUCPAppTablesData[iAppIndex].Field_Value = tmpUCPAppTablesData.Field_Value + "," + oUCPAppTablesData[iAppIndex].Field_Value;
                                                }
                                            }
                                            else
                                            {
                                                // Untagged fields take the stored value, as in an
                                                // update.
                                                oUCPAppTablesData[iAppIndex].Field_Value = tmpUCPAppTablesData.Field_Value;
                                            }

                                        }

                                    }


                                }

                                // An existing product turns the delta insert into an update.
                                sIUMode = "UPDATE";
                            }
                            else
                            {
                                sIUMode = "INSERT";
                            }
                        }

                        break;
                }



                // When no existing product was found, "-1" is passed as the note master id.
                CreateDataContractNoteMaster(lngNoteMasterId.ToString(), PelroRioUserID, iTemplateIDFromAppTable, HedgingTypeFromAppTable);

                CreateDataContractOrder("0", "", "", "", "");

                // These contract fields are cleared so nothing from an earlier call is saved with
                // this deal.
                oDynamicCustGridData = null;
                oSubScriptionData = null;
                oMutatingSchedule = null;
                oPackageSchedule = null;

                // Function definitions for the template decide whether the save may proceed.
                FunctionData[] arrFunctionDefn = GetFunctionDetails(Convert.ToInt32(iTemplateIDFromAppTable));

                if (arrFunctionDefn != null)
                {
                    // At least one function definition is required. With none, no checks run
                    // and the save is accepted.
                    if (arrFunctionDefn.GetUpperBound(0) >= 0)
                    {
                        DataTable dtFunctionDefinition = arrFunctionDefn.ToDataTable<FunctionData>();
                        // Only functions whose Function_Execution ends with "Interface" and whose
                        // output form is Hard Block or Warning are run, in Priority order, so the
                        // lowest-priority value's block decides first.
                        DataRow[] dr = dtFunctionDefinition.Select("Function_Execution like '%Interface' AND ( UFD_Function_Output_Form = 'Hard Block' OR UFD_Function_Output_Form = 'Warning') ", "Priority");


                        // dtAppTable serves both as the column set and as the layout table, and
                        // its defaults now hold the imported values, so functions check the deal
                        // as imported.
                        bool executeFlag = ExecuteFunction(dr, iTemplateIDFromAppTable, dtAppTable, dtFunctionDefinition, dtAppTable, PelroRioUserID, strModeFlag, iEntityId);

                        if (executeFlag)
                        {
                            // On success one extra entry named WarningHardBlockMsgs is appended
                            // after the field entries, carrying all gathered warning text.
                            Array.Resize(ref oUCPAppTablesData, appcount + 1);

                            oUCPAppTablesData[appcount] = new UCPAppTablesData();
                            oUCPAppTablesData[appcount].Template_Code = strTemplateCode;
                            oUCPAppTablesData[appcount].Template_ID = Convert.ToInt32(iTemplateIDFromAppTable);
                            oUCPAppTablesData[appcount].Field_Name = "WarningHardBlockMsgs";
                            oUCPAppTablesData[appcount].Field_Value = sWarningText;
                            returnVal = true;

                        }
                        else
                        {
                            // A hard block leaves no warning entry; the blocking text stays in
                            // sWarningText for the results below.
                            returnVal = false;

                        }
                    }
                    else
                    {
                        returnVal = true;
                    }

                }
                else
                {
                    returnVal = true;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Runs on every exit, including exceptions and the early false return, so
                // arrFunctionExecutionResults always reflects the latest sWarningText.
                arrFunctionExecutionResults = GetFunctionExecutionResults(sWarningText);
            }
            return returnVal;
        }

        /// <summary>
        /// Splits warning text into entries on '^', and each entry into Field_Name, Field_Value and
        /// ExceptionMessage on '|'. Returns null for null or empty text.
        /// </summary>
        internal FunctionExecutionResults[] GetFunctionExecutionResults(string strWarningText)
        {
            FunctionExecutionResults[] arrWarning = null;

            try
            {
                if (string.IsNullOrEmpty(strWarningText))
                {
                    return null;
                }
                // Empty segments are dropped. Example: "A^^B" gives the two segments A and B.
                var arrWarningText = strWarningText.Split(new[] { Convert.ToChar("^") }, StringSplitOptions.RemoveEmptyEntries);

                // The array has one slot per non-empty segment, and since empty entries were
                // removed every slot is filled.
                arrWarning = new FunctionExecutionResults[arrWarningText.GetUpperBound(0) + 1];
                for (int i = 0; i <= arrWarningText.GetUpperBound(0); i++)
                {
                    if (!string.IsNullOrEmpty(arrWarningText[i]))
                    {
                        arrWarning[i] = new FunctionExecutionResults();
                        var arrWarningField = arrWarningText[i].Split(new[] { Convert.ToChar("|") }, StringSplitOptions.RemoveEmptyEntries);
                        // Three or more parts fill all three properties, and extra parts are
                        // ignored. Example: "F1|10|Too low" gives F1, 10 and "Too low".
                        if (arrWarningField.GetUpperBound(0) >= 2)
                        {
                            arrWarning[i].Field_Name = arrWarningField[0];
                            arrWarning[i].Field_Value = arrWarningField[1];
                            arrWarning[i].ExceptionMessage = arrWarningField[2];
                        }
                        else
                        {
                            // Fewer than three non-empty parts keep the whole segment as the
                            // message. Example: "F1||msg" splits into only F1 and msg, so the
                            // message is "F1||msg".
                            arrWarning[i].ExceptionMessage = arrWarningText[i];
                        }

                    }
                }


                return arrWarning;
            }
            catch (Exception)
            {
                // Any failure returns what was built so far, which may be null or partly filled.
                return arrWarning;
            }

        }


    }
}
