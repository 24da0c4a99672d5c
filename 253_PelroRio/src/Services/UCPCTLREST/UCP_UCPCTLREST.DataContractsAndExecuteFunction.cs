/*
 * Builds the request objects this service class keeps in its fields and runs template-defined
 * database functions against a reprice layout. CreateDataContractOrder fills one leg in
 * oLegDetails, and CreateDataContractNoteMaster fills one product request in
 * oProductDetailsRequest, either copied from an existing note master or built from the template.
 * ExecuteFunction walks function-definition rows in order, builds quoted arguments from layout
 * default values, calls the database through oDBCTL and parses the XML reply. The result goes into
 * the layout table, the app table array, the warning text or a dictionary of tables. Each written
 * result can feed a later row, so row order matters.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel.Activation;
using System.Linq;
using System.Data;
using PelroRio.DataContracts.UCPCTLREST;
using PelroRio.DataContracts.Common;
using PelroRio.NDLib.Core.Com;
using PelroRio.Services.UCPCTLREST;
using System.Xml;
using System.Xml.XPath;
using System.ServiceModel.Web;
using PelroRio.Services.ScheduleGeneration;
namespace PelroRio.Services.UCPCTLREST
{
    /// <summary>
    /// Class containing the methods used to operate template functions
    /// </summary>
    public partial class UCP_UCPCTLREST : IUCP_UCPCTLREST
    {
        /// <summary>
        /// method CreateDataContractOrder
        /// description : create KickOff Data Contract using properties parameter passed
        /// parameter : transaction propeties 
        /// </summary>
        public void CreateDataContractOrder(string txtNominalAmount, string txtCustName, string txtCustID, string strSpotRate, string strDomicileBranch)
        {
            int iIndex = 0;
            try
            {
                // iIndex stays 0, so the resize leaves oLegDetails with exactly one element: it
                // creates the array when it is null and drops any extra legs a previous call left
                // there.
                Array.Resize(ref oLegDetails, iIndex + 1);
                oLegDetails[iIndex] = new LegDetails();

                oLegDetails[iIndex].Nominal_Amount = Convert.ToDouble(string.IsNullOrEmpty(txtNominalAmount.Trim()) ? "0" : txtNominalAmount.Trim());
                // Customer type and direction are fixed, so every leg built here is a customer buy
                // whatever the inputs are.
                oLegDetails[iIndex].Customer_Name = txtCustName;                oLegDetails[iIndex].Deal_Customer_Type = "Customer";
                oLegDetails[iIndex].BS_Direction = "Buy";
                oLegDetails[iIndex].Book_Name = strDomicileBranch;
                // Commas are stripped before parsing, so "1,234.5" gives 1234.5 and "" gives 0. A
                // null spot rate throws on Replace.
                oLegDetails[iIndex].Spot_Price = Convert.ToDouble(string.IsNullOrEmpty(strSpotRate.Replace(",", "")) ? "0" : strSpotRate.Replace(",", ""));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// method CreateDataContractNoteMaster
        /// description : create Note Master Data Contract using properties parameter passed
        /// parameter : transaction propeties 
        /// </summary>
        public void CreateDataContractNoteMaster(string NoteMasterID, string sPelroRioUserID, string TemplateID, string strHedgingType)
        {
            ProductDetailsRequest[] oProductDetailsRequestTemp;
            try
            {
                // A null reply means no existing note master was found, and the else branch builds
                // the request from the template instead. A non-null reply is read only at index 0,
                // so it must hold at least one element.
                oProductDetailsRequestTemp = oDB.DB_Fetch_ExistingNoteMasterIdDetails(NoteMasterID);
                if (oProductDetailsRequestTemp != null)
                {
                    // The field is replaced by a new one-element array on each call, so any
                    // earlier request is discarded rather than merged.
                    oProductDetailsRequest = new ProductDetailsRequest[1];
                    oProductDetailsRequest[0] = new ProductDetailsRequest();
                    oProductDetailsRequest[0].Type = oProductDetailsRequestTemp[0].Type;
                    oProductDetailsRequest[0].AssetClass = oProductDetailsRequestTemp[0].AssetClass;
                    oProductDetailsRequest[0].Note_Asset_Class = oProductDetailsRequestTemp[0].Note_Asset_Class;
                    // Only the exact value "EQBS" gives a Basket scheme; any other value,
                    // including null, gives Single.
                    if (oProductDetailsRequest[0].Note_Asset_Class == "EQBS")
                    {
                        oProductDetailsRequest[0].Note_Scheme_Type = "Basket";
                    }
                    else
                    {
                        oProductDetailsRequest[0].Note_Scheme_Type = "Single";
                    }
                    oProductDetailsRequest[0].Note_Master_Id = oProductDetailsRequestTemp[0].Note_Master_Id;
                    oProductDetailsRequest[0].Product_Name = oProductDetailsRequestTemp[0].Product_Name;
                    // Serial number, instance, flags and order types are set to fixed values here
                    // rather than copied from the stored note master.
                    oProductDetailsRequest[0].Template_Sr_No = 0;
                    oProductDetailsRequest[0].Template_ID = oProductDetailsRequestTemp[0].Template_ID;
                    oProductDetailsRequest[0].Link_No = oProductDetailsRequestTemp[0].Link_No;
                    oProductDetailsRequest[0].Entity_ID = oProductDetailsRequestTemp[0].Entity_ID;
                    oProductDetailsRequest[0].Product_Type_To_Automate = "";
                    oProductDetailsRequest[0].ThresholdAmountForNonAICustomer = 0;
                    oProductDetailsRequest[0].Accredited_Investor_YN = '0';
                    oProductDetailsRequest[0].Remarks = oProductDetailsRequestTemp[0].Remarks;
                    // GetHedgeType is called twice. A null or empty result falls back to
                    // "Dynamic", which the switch below then maps to PreHedged_YN "N".
                    oProductDetailsRequest[0].Hedging_Type = string.IsNullOrEmpty(GetHedgeType(strHedgingType))? "Dynamic" : GetHedgeType(strHedgingType);
                    oProductDetailsRequest[0].Reference_Number = "";
                    oProductDetailsRequest[0].Template_Instance = 1;
                    oProductDetailsRequest[0].RecepieFlag = "NNNNNNNNNN";
                    oProductDetailsRequest[0].Created_By = sPelroRioUserID;
                    oProductDetailsRequest[0].Note_Order_Type = "Limit";
                    // The switch compares the upper-cased hedging type: "Product" gives "Y", "RFQ"
                    // or "Dynamic" gives "N", and any other value gives "Y".
                    oProductDetailsRequest[0].Order_Entry_Type = "N";                    switch (oProductDetailsRequest[0].Hedging_Type.ToUpper())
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
                    // The template path sets fewer fields. Note_Master_Id, PreHedged_YN, Remarks
                    // and the other fields set only on the copy path keep their default values.
                    oProductDetailsRequest = new ProductDetailsRequest[1];
                    oProductDetailsRequest[0] = new ProductDetailsRequest();
                    // TemplateID must be integer text or Convert.ToInt32 throws FormatException; a
                    // null string converts to 0.
                    oProductDetailsRequest[0].Template_ID = Convert.ToInt32(TemplateID);
                    oProductDetailsRequest[0].AssetClass = "EQ";
                    oProductDetailsRequest[0].Created_By = sPelroRioUserID;
                    oProductDetailsRequest[0].Entity_ID = oDB.GetEntityIdForUser(sPelroRioUserID);
                    oProductDetailsRequest[0].Hedging_Type = string.IsNullOrEmpty(GetHedgeType(strHedgingType)) ? "Dynamic" : GetHedgeType(strHedgingType);
                    oProductDetailsRequest[0].Note_Asset_Class = "EQ";
                    // Type comes from the Scheme_Alias column of the first row returned. An empty
                    // table throws here, and the catch rethrows it.
                    oProductDetailsRequest[0].Type = oDB.GetTempCodenSchemeAlias(TemplateID, "").Rows[0]["Scheme_Alias"].ToString();
                    // Note_Asset_Class was set to "EQ" just above, so on this path the scheme type
                    // comes out as Single.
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
                oProductDetailsRequestTemp = null;
            }
        }

        public DataTable CreateDataContractAppTable(string Template_Sr_No, string Template_Code, int TemplateID, String userGroup, String LoginId, int EntityId)
        {
            try
            {
                // Passes the template id, user group, login and entity to oDB, with -1 as the
                // fixed second argument, and returns its table as is.
                return oDB.GetMetadataForTemplateMigration(TemplateID, -1, userGroup, LoginId, EntityId);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Runs each definition row in array order and returns false the moment a HARD BLOCK
        /// function yields a non-empty value, leaving that text in sWarningText. Otherwise it
        /// returns true after all rows. Results go into dtRepriceLayoutData, oUCPAppTablesData,
        /// sWarningText and DiscDataSetFunction, so these are changed even when false is returned.
        /// </summary>
        private bool ExecuteFunction(DataRow[] dr, string iTemplateId, DataTable dgvRepriceData, DataTable dtFunctionDefinition, DataTable dtRepriceLayoutData, ref Dictionary<string, DataTable> DiscDataSetFunction)
        {
            string sValue = string.Empty;
            DataTable dt = new DataTable();
            string sTargetField = string.Empty;
            string tmpFuncName = string.Empty;
            string tmpTemplateId = string.Empty;
            String[] srow = null;
            string tmpresult = string.Empty;
            string result = string.Empty;
            string sUCPFieldValue = string.Empty;
            string sDBName = string.Empty;
            string sFunctionResultType = string.Empty;

            try
            {
                sUCPFieldValue = "";
                for (int i = 0; i <= dr.Length - 1; i++)
                {
                    // The argument list is reset per row so one function's arguments never leak
                    // into the next.
                    sValue = "";
                    sTargetField = string.IsNullOrEmpty(dr[i]["UFD_Target_Field"].ToString().Trim())?"": dr[i]["UFD_Target_Field"].ToString().Trim();


                    sDBName = dr[i]["UFD_DB_Name"].ToString().ToUpper();
                    sFunctionResultType = dr[i]["UFD_Function_Output_Form"].ToString().ToUpper();
                    // Only rows typed FUNCTION do anything; every other row is passed over
                    // untouched.
                    if (dr[i]["UFD_Function_Type"].ToString().ToUpper() == "FUNCTION")
                    {
                        tmpFuncName = dr[i]["UFD_CSV_Input"].ToString().ToUpper();
                        // The upper-cased input is split on '~', and the loop below reads only the
                        // middle tokens. For "X~STRIKE~TEMPLATEID~" the tokens are X, STRIKE,
                        // TEMPLATEID and an empty string, so only STRIKE and TEMPLATEID become
                        // arguments.
                        srow = tmpFuncName.Split('~');

                        for (int sRowNum = 1; sRowNum < srow.Length - 1; sRowNum++)
                        {
                            switch (srow[sRowNum].ToUpper())
                            {
                                // ENTITYID and LOGINNAME tokens add no argument at all, so they
                                // take no position in the list.
                                case "ENTITYID":
                                    break;
                                case "LOGINNAME":
                                    break;

                                case "TEMPLATEID":

                                    // The template id is quoted as given and its quotes are not
                                    // doubled.
                                    sValue = sValue + "'" + iTemplateId + "',";
                                    break;
                                default:
                                    tmpFuncName = srow[sRowNum].ToUpper();
                                    if (!string.IsNullOrEmpty(tmpFuncName))
                                    {
                                        sUCPFieldValue = "";
                                        // Looks the token up by field name in the layout.
                                        // DataTable filters are case-insensitive unless
                                        // CaseSensitive is set, so the upper-cased token still
                                        // matches mixed-case names.
                                        DataRow[] dr1 = dtRepriceLayoutData.Select("Field_Name='" + tmpFuncName.Trim() + "'");
                                        if (dr1.Length != 0)
                                        {
                                            // The field's layout type decides how its default
                                            // value is turned into argument text.
                                            switch (dr1[0]["Field_PelroRio_Type"].ToString())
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
                                                    // A numeric default loses its thousands separators,
                                                    // so "1,250.75" is sent as 1250.75. Text IsNumeric
                                                    // rejects is passed unchanged.
                                                    if (IsNumeric(dr1[0]["Field_Default_Value"].ToString()))
                                                    {
                                                        sUCPFieldValue = dr1[0]["Field_Default_Value"].ToString().Replace(",", "");
                                                    }
                                                    else
                                                    {
                                                        sUCPFieldValue = dr1[0]["Field_Default_Value"].ToString();
                                                    }
                                                    break;
                                                case "DATE":
                                                    // DATE and DATETIME defaults are converted through
                                                    // Core_Date before they are quoted.
                                                    sUCPFieldValue = PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(dr1[0]["Field_Default_Value"].ToString());
                                                    break;
                                                case "DATETIME":
                                                    sUCPFieldValue = PelroRio.NDLib.Core.Com.Core_Date.PelroRioDateTime(dr1[0]["Field_Default_Value"].ToString());
                                                    break;
                                                default:
                                                    sUCPFieldValue = dr1[0]["Field_Default_Value"].ToString();
                                                    break;
                                            }
                                        }
                                        // Quotes inside the value are doubled so the value stays a
                                        // single quoted SQL literal. If no layout row matched, an
                                        // empty value is sent.
                                        sValue = sValue + "'" + (sUCPFieldValue ?? "").Replace("'", "''") + "',";
                                    }
                                    else
                                    {
                                        // A blank token still adds an empty quoted argument, so
                                        // the positions of the later arguments stay the same.
                                        sValue = sValue + "'',";
                                    }
                                    break;
                            }
                        }

                        // Drops the trailing comma: "'1250.75','42'," becomes "'1250.75','42'".
                        if (!string.IsNullOrEmpty(sValue))
                        {
                            sValue = sValue.Remove(sValue.Length - 1, 1);
                        }
                        else if (dr[i]["UFD_Function_Type"].ToString().ToUpper() == "FORMULA" || dr[i]["UFD_Function_Type"].ToString().ToUpper() == "PYTHON")
                        {
                        }
                        else
                        {
                            // A row that yields no arguments is skipped without calling the
                            // function. This happens when it has fewer than three tokens or only
                            // ENTITYID and LOGINNAME tokens.
                            continue;
                        }
                        oLogger.LogInformationMessage("function <" + tmpTemplateId + ">  Param<" + sValue + ">");
                        // tmpTemplateId now holds the function name that the calls below pass to
                        // oDBCTL.
                        tmpTemplateId = dr[i]["UFD_Function_Name"].ToString();

                        #region switch
                        // The first switch runs the function and loads its XML reply into dt
                        // according to the output form. Forms not listed leave dt as the previous
                        // row set it.
                        switch (sFunctionResultType)
                        {
                            case "SINGLE VALUE":
                                if (dr[i]["UFD_Function_Type"].ToString().ToUpper() == "FUNCTION")
                                {
                                    dt = new DataTable();
                                    System.IO.StringReader sr = null;
                                    DataSet myDataSet = null;
                                    oLogger.LogInformationMessage("Before Execution function <" + tmpTemplateId + ">  Param<" + sValue + ">Target Field<" + sTargetField + ">");
                                    // The reply string is read as an XML DataSet. When it holds a
                                    // table, the first table becomes dt and its first column is
                                    // renamed "Code". Otherwise dt stays the empty table created
                                    // above.
                                    tmpresult = oDBCTL.ExecuteFunction(tmpTemplateId, dr[i]["UFD_DB_Name"].ToString(), dr[i]["UFD_Function_Output_Form"].ToString().ToUpper(), sValue);
                                    oLogger.LogInformationMessage("After  Execution function  <" + tmpTemplateId + ">  Param<" + sValue + "> Target Field<" + sTargetField + "> FunctionOutput<" + tmpresult + ">");
                                    sr = new System.IO.StringReader(tmpresult);
                                    myDataSet = new DataSet("FDS");
                                    myDataSet.ReadXml(sr);
                                    if (myDataSet.Tables.Count > 0)
                                    {
                                        oLogger.LogInformationMessage("Function Executed succesfully and returns <" + myDataSet.Tables.Count.ToString() + "> tables");
                                        dt = myDataSet.Tables[0];
                                        dt.Columns[0].ColumnName = "Code";
                                    }
                                }
                                break;
                            case "DATASET":
                                // For DATASET, any exception from the call or the XML parsing is
                                // swallowed, so a failed call leaves dt as an empty table and the
                                // loop goes on.
                                try
                                {
                                    dt = new DataTable();
                                    result = oDBCTL.ExecuteFunction(tmpTemplateId, sDBName, sFunctionResultType, sValue);
                                    if (!string.IsNullOrEmpty(result))
                                    {
                                        DataSet myDataSet = new DataSet("FDS");
                                        System.Xml.XmlTextReader oReader = null;
                                        oReader = new System.Xml.XmlTextReader(new System.IO.StringReader(result.ToString()));
                                        // DTD processing is prohibited, so a reply carrying a DTD
                                        // throws and the catch below swallows it.
                                        oReader.DtdProcessing = System.Xml.DtdProcessing.Prohibit;
                                        myDataSet.ReadXml(oReader);
                                        if (myDataSet.Tables.Count > 0)
                                        {
                                            dt = myDataSet.Tables[0];
                                            if (dt.Columns.Count > 0)
                                            {
                                                dt.Columns[0].ColumnName = "Code";
                                            }

                                        }
                                    }
                                }
                                catch (Exception) { }
                                break;
                            // The flag and message forms load the first table without renaming any
                            // column; the second switch reads only cell [0][0].
                            case "READONLY":
                            case "VISIBLE":
                            case "BUTTON":
                            case "PROMPT":
                            case "INVISIBLE":
                            case "HARD BLOCK":
                            case "WARNING":
                                if (dr[i]["UFD_Function_Type"].ToString().ToUpper() == "FUNCTION")
                                {
                                    dt = new DataTable();
                                    System.IO.StringReader sr = null;
                                    DataSet myDataSet = null;


                                    tmpresult = oDBCTL.ExecuteFunction(tmpTemplateId, dr[i]["UFD_DB_Name"].ToString(), dr[i]["UFD_Function_Output_Form"].ToString().ToUpper(), sValue);
                                    sr = new System.IO.StringReader(tmpresult);
                                    myDataSet = new DataSet("FDS");
                                    myDataSet.ReadXml(sr);
                                    if (myDataSet.Tables.Count > 0)
                                    {
                                        dt = myDataSet.Tables[0];
                                    }
                                }
                                break;
                            default:
                                break;
                        }
                        #endregion

                        #region switch
                        // Scalar and flag forms take the first cell of the first row, or "" when
                        // dt has no rows. DATASET leaves sUCPFieldValue as it was.
                        switch (sFunctionResultType)
                        {
                            case "SINGLE VALUE":
                            case "READONLY":
                            case "VISIBLE":
                            case "BUTTON":
                            case "PROMPT":
                            case "INVISIBLE":
                            case "HARD BLOCK":
                            case "WARNING":
                                if (dt != null)
                                {
                                    if (dt.Rows.Count > 0)
                                    {
                                        sUCPFieldValue = dt.Rows[0][0].ToString();
                                    }
                                    else
                                    {
                                        sUCPFieldValue = "";
                                    }
                                }
                                else { sUCPFieldValue = ""; }
                                break;

                            default:
                                break;
                        }
                        #endregion
                        // The target field is found in the layout again so that its type can
                        // decide how the result is reshaped.
                        sTargetField = string.IsNullOrEmpty(dr[i]["UFD_Target_Field"].ToString().Trim()) ? "" : dr[i]["UFD_Target_Field"].ToString().Trim();
                        DataRow[] sRow = dtRepriceLayoutData.Select("Field_Name='" + sTargetField + "'");
                        if (sRow.Length != 0)
                        {
                            // DATE and DATETIME results go through Core_Date. The numeric types
                            // are reformatted only when IsNumeric accepts the text, and any other
                            // type is left as it is.
                            switch (sRow[0]["Field_PelroRio_Type"].ToString())
                            {
                                case "AMOUNT":
                                    if (IsNumeric(sUCPFieldValue))
                                    {
                                        sUCPFieldValue = string.Format("{0:N2}", sUCPFieldValue);
                                    }
                                    break;
                                case "NUMBER":
                                case "EQ VALUES":
                                case "COM VALUES":
                                case "INTEREST RATE":
                                case "FX RATE":
                                case "FI VALUES":
                                case "IX VALUES":
                                    if (IsNumeric(sUCPFieldValue))
                                    {
                                        sUCPFieldValue = string.Format("{0:N4}", sUCPFieldValue);
                                    }
                                    break;

                                case "DOUBLE":
                                    if (IsNumeric(sUCPFieldValue))
                                    {
                                        sUCPFieldValue = string.Format("{0:R}", sUCPFieldValue);
                                    }
                                    break;

                                case "DATE":
                                    sUCPFieldValue = PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(sUCPFieldValue);
                                    break;

                                case "DATETIME":
                                    sUCPFieldValue = PelroRio.NDLib.Core.Com.Core_Date.PelroRioDateTime(sUCPFieldValue);
                                    break;

                                default:
                                    break;
                            }
                        }
                        // An empty HARD BLOCK result means the check passed, so the loop moves to
                        // the next row. Any text is stored as sWarningText, and the method returns
                        // false without running the remaining rows.
                        if (sFunctionResultType == "HARD BLOCK")
                        {
                            if (string.IsNullOrEmpty(sUCPFieldValue) && string.IsNullOrWhiteSpace(sUCPFieldValue))
                            {
                                continue;
                            }
                            else
                            {
                                sWarningText = sUCPFieldValue;
                                return false;
                            }
                        }
                        else if (sFunctionResultType == "WARNING")
                        {
                            // Warnings are appended after a space and never cleared in this
                            // method, so they build up across rows and across calls.
                            sWarningText = sWarningText + " " + sUCPFieldValue;
                        }
                        else if (sFunctionResultType == "DATASET")
                        {
                            // Only the first table for a target field is kept; a later DATASET row
                            // with the same target is ignored.
                            if (!DiscDataSetFunction.ContainsKey(sTargetField))
                            {
                                DiscDataSetFunction.Add(sTargetField, dt);
                            }
                        }
                        else
                        {
                            // All other forms, including READONLY, VISIBLE and PROMPT, write the
                            // result as the target field's default value. AcceptChanges commits
                            // the edit, and a later row that reads this field as an argument sees
                            // the new value.
                            DataRow[] drs = dtRepriceLayoutData.Select("Field_Name='" + sTargetField.Trim() + "'");
                            if (drs.Length != 0)
                            {
                                drs[0]["Field_Default_Value"] = sUCPFieldValue;
                                dtRepriceLayoutData.AcceptChanges();
                            }
                            //update App Table Value

                            int iLayoutSeqNo = -1;
                            // Finds the app table entry whose trimmed, upper-cased name equals the
                            // target field; entries with a null name are skipped, and -1 means
                            // none matched.
                            iLayoutSeqNo = Array.FindIndex(oUCPAppTablesData, x => x.Field_Name != null ? (x.Field_Name.ToString().ToUpper().Trim() == sTargetField.ToUpper()) : false);
                            oLogger.LogInformationMessage("Layout sequence <" + iLayoutSeqNo.ToString() + ">");
                            if (iLayoutSeqNo > -1)
                            {

                                // Old and new value are both set to the same result, so the entry
                                // holds the function output in both places.
                                oLogger.LogInformationMessage("Assign Function result to UCP App Table Fields  for function <" + tmpTemplateId + "> <" + sUCPFieldValue + ">");
                                //data of results
                                oUCPAppTablesData[iLayoutSeqNo].Field_Old_Value = sUCPFieldValue;

                                oUCPAppTablesData[iLayoutSeqNo].Field_Value = sUCPFieldValue;
                                oLogger.LogInformationMessage("Assigned Function result to UCP App Table Fields  for function <" + tmpTemplateId + "> <" + sUCPFieldValue + ">");
                            }
                        }

                    }
                }
                // Reached only when no HARD BLOCK returned early, including when no row ran a
                // function.
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Parses with the invariant culture and NumberStyles.Any, which allows thousands
        /// separators, currency symbols, signs, parentheses and exponents. So "1,250.75" and "(5)"
        /// are numeric, "abc" is not, and null returns false.
        /// </summary>
        private bool IsNumeric(object expression)
        {

            if (expression == null)
            {
                return false;
            }

            double number;
            return Double.TryParse(
              Convert.ToString(expression, System.Globalization.CultureInfo.InvariantCulture),
                System.Globalization.NumberStyles.Any,
                System.Globalization.NumberFormatInfo.InvariantInfo,
                out number);
        }
    }
}
