/*
 * Builds the data-contract arrays that the UCP service works with from database tables and
 * in-memory grids, and runs intersection mappings over them. getMetadataDetails fills the shared
 * oFieldDetails array, and CreateDataContractAppTable reads that array index for index, so the
 * metadata step must run first. CopyCustDatatoStruct, setDataContractForDynamciallyAddedCustGrid
 * and InvokeIntersectionFieldMapping all read the shared customer table dtCustCpty.
 * CreateDataContractRuleSchedule and CreateDataContractNoteMasterMigration each fill their own
 * field. No method returns its contract; each writes it into an instance field and rethrows any
 * exception to the caller.
 */
using System;
using System.Data;
using System.Data.Sql;
using System.ServiceModel;
using PelroRio.NDLib.Core;
using PelroRio.NDLib.Core.Com;
using PelroRio.Services.UCPCTL.Common;
using PelroRio.DataContracts.UCPCTL;

namespace PelroRio.Services.UCPCTL
{
    public partial class UCP_UCPCTL : IUCP_UCPCTL
    {
        /// <summary>
        /// Fills oFieldDetails with one element per metadata row, in row order. For the modes
        /// listed below, each field's DefaultValue comes from the saved application-table row. For
        /// any other mode it comes from the metadata's Field_Default_Value column. CurrentValue
        /// starts equal to that default. With no metadata rows, oFieldDetails keeps whatever it
        /// held before the call.
        /// </summary>
        public void getMetadataDetails(string Template_Sr_No, string Template_Code, string TemplateID, string SubTemplateID, int ientityID, string sUserGroup, string LoginId, string UCPMODE, string LayoutCode)
        {

            System.Data.DataTable dt;
            int iCnt = 0;
            // Stays null unless UCPMODE is one of the listed modes, and that null is what selects
            // the metadata-default branch further down.
            System.Data.DataTable dtAppTable = null;

            try
            {
                //Get Appropriate MetaData based on Template ID and Entity ID
                dt = oDB.GetMetadataForTemplateMigration(Convert.ToInt32(TemplateID), Convert.ToInt32(SubTemplateID), sUserGroup, LoginId, ientityID, LayoutCode);
                // The comparison is exact and case-sensitive, so "ucpwfl" does not load saved
                // values. Template_Sr_No must be integer text here, or Convert.ToInt32 throws
                // before any field is built.
                if (UCPMODE == "UCPWFL" || (UCPMODE == "UCPFED" || (UCPMODE == "UCPORD" || (UCPMODE == "UCPPRC" || (UCPMODE == "PRDMAK" || (UCPMODE == "PRDAMD" || (UCPMODE == "DLSADD" || (UCPMODE == "FEDMAK" || (UCPMODE == "FEDCHK" || (UCPMODE == "FEDREJ" || (UCPMODE == "UCPUNW" || (UCPMODE == "DLSAMD" || (UCPMODE == "UNWAMD" || (UCPMODE == "UCPREV" || (UCPMODE == "PRDCHK" || UCPMODE == "RECADD")))))))))))))))
                {
                    // Only the first row of this table is ever read, one column per field name.
                    dtAppTable = oDB.DB_GetAppTableData(Template_Code, Convert.ToInt32(Template_Sr_No), ientityID);
                }

                // The array is sized to the full row count before the loop, so every row,
                // including blank ones, has a slot at the same index.
                if (dt.Rows.Count > 0)
                {
                    //Populate MetaInfo Object
                    oFieldDetails = new PelroRio.DataContracts.UCPCTL.FieldDetails[dt.Rows.Count];
                    foreach (System.Data.DataRow row in dt.Rows)
                    {
                        // An element is created even for rows with a blank Field_Name, so the
                        // array never holds nulls. Such an element is left as newly constructed.
                        oFieldDetails[iCnt] = new PelroRio.DataContracts.UCPCTL.FieldDetails();
                        // Rows with an empty Field_Name skip all property assignment, but iCnt
                        // still advances at the end of the loop so later indexes stay aligned with
                        // rows.
                        if (row["Field_Name"].ToString() != "")
                        {
                            oFieldDetails[iCnt].DisplayName = row["Field_Display_Name"].ToString();
                            oFieldDetails[iCnt].FieldName = row["Field_Name"].ToString().Trim();
                            oFieldDetails[iCnt].DataType = row["Field_PelroRio_Type"].ToString();
                            oFieldDetails[iCnt].Mandatory = row["Mandatory"].ToString();
                            oFieldDetails[iCnt].ScheduleChk = row["ScheduleChk"].ToString();
                            oFieldDetails[iCnt].CustomTabReference = row["CustomTabReference"].ToString();
                            oFieldDetails[iCnt].UDF_Feature1 = row["UDF_Feature1"].ToString();

                            // Metadata-default branch: with no saved row, the default comes from
                            // the metadata row itself.
                            if (dtAppTable == null)
                            {
                                // Date types are compared in upper case, so "DateTime" and
                                // "DATETIME" are treated alike. The stored text is parsed with
                                // Convert.ToDateTime, which uses the current culture, and then
                                // reformatted by Core_Date.
                                if (oFieldDetails[iCnt].DataType.ToUpper() == "DATETIME")
                                {
                                    // A non-blank default that is not a parseable date makes
                                    // Convert.ToDateTime throw, which aborts the whole method.
                                    if (row["Field_Default_Value"].ToString() != "")
                                    {
                                        oFieldDetails[iCnt].DefaultValue = Core_Date.PelroRioDateTime(Convert.ToDateTime(row["Field_Default_Value"].ToString()));
                                    }
                                    else if (sConfgReplaceBlankDates.ToUpper() == "YES")
                                    {
                                        // A blank default is replaced with the current moment only
                                        // when the configuration value is "YES" in any letter
                                        // case. Otherwise the default stays empty.
                                        oFieldDetails[iCnt].DefaultValue = Core_Date.PelroRioDateTime(Convert.ToDateTime(System.DateTime.Now));
                                    }
                                    else
                                    {
                                        oFieldDetails[iCnt].DefaultValue = "";
                                    }
                                }
                                else if (oFieldDetails[iCnt].DataType.ToUpper() == "DATE")
                                {
                                    // DATE mirrors DATETIME but formats with the date-only
                                    // helpers, and uses PelroRioCurrentDate when a blank is
                                    // replaced.
                                    if (row["Field_Default_Value"].ToString() != "")
                                    {
                                        oFieldDetails[iCnt].DefaultValue = Core_Date.PelroRioDate(Convert.ToDateTime(row["Field_Default_Value"].ToString()));
                                    }
                                    else if (sConfgReplaceBlankDates.ToUpper() == "YES")
                                    {
                                        oFieldDetails[iCnt].DefaultValue = Core_Date.PelroRioCurrentDate();
                                    }
                                    else
                                    {
                                        oFieldDetails[iCnt].DefaultValue = "";
                                    }
                                }
                                else
                                {
                                    // Non-date types take the metadata default text unchanged.
                                    // Number formatting for NUMBER fields happens after
                                    // CurrentValue is set.
                                    oFieldDetails[iCnt].DefaultValue = row["Field_Default_Value"].ToString();
                                }
                            }
                            else
                            {
                                // Saved-value branch: the value is read from Rows[0] using the
                                // field name as the column name. The table must have at least one
                                // row and a column for every non-blank field name, or the DataRow
                                // indexer throws.
                                if (oFieldDetails[iCnt].DataType.ToUpper() == "DATETIME")
                                {
                                    // A blank saved date falls back in the same way as a blank
                                    // metadata default: the current date-time if configured to
                                    // "YES", otherwise empty.
                                    if (dtAppTable != null && dtAppTable.Rows[0][oFieldDetails[iCnt].FieldName].ToString() != "")
                                    {
                                        oFieldDetails[iCnt].DefaultValue = Core_Date.PelroRioDateTime(Convert.ToDateTime(dtAppTable.Rows[0][oFieldDetails[iCnt].FieldName].ToString()));
                                    }
                                    else if (sConfgReplaceBlankDates.ToUpper() == "YES")
                                    {
                                        oFieldDetails[iCnt].DefaultValue = Core_Date.PelroRioDateTime(Convert.ToDateTime(System.DateTime.Now));
                                    }
                                    else
                                    {
                                        oFieldDetails[iCnt].DefaultValue = "";
                                    }
                                }
                                else if (oFieldDetails[iCnt].DataType.ToUpper() == "DATE")
                                {
                                    if (dtAppTable != null && dtAppTable.Rows[0][oFieldDetails[iCnt].FieldName].ToString() != "")
                                    {
                                        // A saved DATE value is parsed and reformatted to
                                        // date-only text. It is not copied raw.
                                        oFieldDetails[iCnt].DefaultValue = Core_Date.PelroRioDate(Convert.ToDateTime(dtAppTable.Rows[0][oFieldDetails[iCnt].FieldName].ToString()));
                                    }
                                    else if (sConfgReplaceBlankDates.ToUpper() == "YES")
                                    {
                                        oFieldDetails[iCnt].DefaultValue = Core_Date.PelroRioCurrentDate();
                                    }
                                    else
                                    {
                                        oFieldDetails[iCnt].DefaultValue = "";
                                    }
                                }

                                else
                                {
                                    // Other types copy the saved column text as is, including any
                                    // thousands separators it holds.
                                    oFieldDetails[iCnt].DefaultValue = dtAppTable.Rows[0][oFieldDetails[iCnt].FieldName].ToString();
                                }
                            }

                            // CurrentValue is copied here, before the NUMBER formatting below. For
                            // a formatted number field, CurrentValue therefore keeps the
                            // unformatted text while only DefaultValue is padded.
                            oFieldDetails[iCnt].CurrentValue = oFieldDetails[iCnt].DefaultValue;
                            // 22682 - added to fetch the field-level Sourcing Link of the Product definition.
                            oFieldDetails[iCnt].SourcingLink = row["Reference"].ToString();

                            // Start - Intersection Mapping Fields

                            oFieldDetails[iCnt].FunctionInputParam = row["Misc5"].ToString();
                            // Misc3 feeds both InterScetionParam and Misc3, so both always hold
                            // the same text.
                            oFieldDetails[iCnt].InterScetionParam = row["Misc3"].ToString();
                            oFieldDetails[iCnt].InterFaceLInk = row["InterFace_LInk"].ToString();
                            oFieldDetails[iCnt].Misc3 = row["Misc3"].ToString();

                            // 22682 - UDF float field to decimal for the digit count as defined in the sourcing link
                            if (oFieldDetails[iCnt].DataType.ToUpper() == "NUMBER" && (!string.IsNullOrEmpty(oFieldDetails[iCnt].DefaultValue)) && IsNumeric(oFieldDetails[iCnt].SourcingLink))
                            {
                                // When the sourcing link is numeric it is read as a digit count.
                                // For example, a link of "3" builds the format "{0:F3}", and a
                                // default of "12.5" becomes "12.500", with the decimal separator
                                // of the current culture.
                                int iDigit = Convert.ToInt32(oFieldDetails[iCnt].SourcingLink);
                                string sFormatString = "{0:F" + iDigit + "}";
                                // Convert.ToDecimal parses with the current culture, so the
                                // default must be a valid number in that culture or the method
                                // throws.
                                oFieldDetails[iCnt].DefaultValue = string.Format(sFormatString, Convert.ToDecimal(oFieldDetails[iCnt].DefaultValue));
                            }

                            // End - Intersection Mapping Fields
                        }
                        // Advanced for every row, blank or not, so oFieldDetails[i] always
                        // corresponds to dt.Rows[i].
                        iCnt = iCnt + 1;
                    }
                }
            }

            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Reads the schedule rows for the given note master id (parsed as an integer) and builds
        /// oRuleSchedule with one element per row, in row order. With no rows, or a null table,
        /// oRuleSchedule is left as it was. The table is disposed in the finally block whether or
        /// not the copy succeeds.
        /// </summary>
        public void CreateDataContractRuleSchedule(string strNoteMasterId)
        {
            int iCnt = 0;
            int iCount = 0;
            System.Data.DataTable dt = new System.Data.DataTable("dtTemp");
            try
            {

                // Convert.ToInt32 requires strNoteMasterId to be integer text. Otherwise a
                // FormatException is raised before any query result is used.
                dt = oDB.DB_GetScheduleData(Convert.ToInt32(strNoteMasterId), true);
                if (dt != null && dt.Rows.Count > 0)
                {
                    // The array starts with one slot and is grown by one each pass, so its length
                    // always equals iCount + 1 inside the loop. For 3 rows it goes 1, 1, 2, 3,
                    // ending at exactly 3.
                    oRuleSchedule = new PelroRio.DataContracts.UCPCTL.RuleScheduleDetails[1];
                    // iCnt drives the loop but rows are read through iCount. The two advance
                    // together, so both address the same row.
                    for (iCnt = 0; iCnt <= dt.Rows.Count - 1; iCnt++)
                    {
                        Array.Resize(ref oRuleSchedule, iCount + 1);
                        oRuleSchedule[iCount] = new PelroRio.DataContracts.UCPCTL.RuleScheduleDetails();
                        // The four schedule date columns must hold dates. Convert.ToDateTime on a
                        // DBNull value throws InvalidCastException.
                        oRuleSchedule[iCount].RS_Schedule_Date = Convert.ToDateTime(dt.Rows[iCount]["RS_Schedule_Date"]);
                        oRuleSchedule[iCount].RS_Schedule_PreDate = Convert.ToDateTime(dt.Rows[iCount]["RS_Schedule_PreDate"]);
                        oRuleSchedule[iCount].RS_Accrual_EndDate = Convert.ToDateTime(dt.Rows[iCount]["RS_Accrual_EndDate"]);
                        oRuleSchedule[iCount].RS_Accrual_StartDate = Convert.ToDateTime(dt.Rows[iCount]["RS_Accrual_StartDate"]);
                        // The integer columns go through ToString first. A DBNull becomes "", and
                        // Convert.ToInt32("") throws FormatException.
                        oRuleSchedule[iCount].RS_RM_ID = Convert.ToInt32(dt.Rows[iCount]["RS_RM_ID"].ToString());
                        oRuleSchedule[iCount].RM_Action_Class = dt.Rows[iCount]["RM_Action_Class"].ToString();
                        oRuleSchedule[iCount].RM_Description = dt.Rows[iCount]["RM_Description"].ToString();
                        oRuleSchedule[iCount].RS_Message_Format = dt.Rows[iCount]["RS_Message_Format"].ToString();
                        oRuleSchedule[iCount].RM_Frequency = dt.Rows[iCount]["RM_Frequency"].ToString();
                        oRuleSchedule[iCount].RM_Misc2 = dt.Rows[iCount]["RM_Misc2"].ToString();
                        oRuleSchedule[iCount].RM_Seq_No = Convert.ToInt32(dt.Rows[iCount]["RM_Seq_No"].ToString());
                        oRuleSchedule[iCount].RS_Id = Convert.ToInt32(dt.Rows[iCount]["RS_Id"].ToString());
                        oRuleSchedule[iCount].RM_RMDSRC_ID = Convert.ToInt32(dt.Rows[iCount]["RM_RMDSRC_ID"].ToString());
                        iCount++;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            { if (dt != null) dt.Dispose(); }
        }


        /// <summary>
        /// Builds a single-element oProductDetailsRequest for an import. When a record for
        /// NoteMasterID exists, most fields are copied from it and the rest are set to fixed import
        /// values. Otherwise the request is assembled from the template's asset class and scheme
        /// alias plus the user's entity. In both paths CreationMode is "IMPORT" and Link_No comes
        /// from SubTemplateID.
        /// </summary>
        public void CreateDataContractNoteMasterMigration(string NoteMasterID, string sPelroRioUserID, string TemplateID, string SubTemplateID, string sHedgingType, string iTemplateSrNo)
        {
            PelroRio.DataContracts.UCPCTL.ProductDetailsRequest[] oResult;

            try
            {
                oResult = oDB.DB_Fetch_ExistingNoteMasterIdDetails(NoteMasterID);
                // Only null is treated as "not found". A non-null result must hold at least one
                // element, because element 0 is read unconditionally.
                if (oResult != null)
                {
                    oProductDetailsRequest = new PelroRio.DataContracts.UCPCTL.ProductDetailsRequest[1];
                    oProductDetailsRequest[0] = new PelroRio.DataContracts.UCPCTL.ProductDetailsRequest();
                    oProductDetailsRequest[0].Type = oResult[0].Type;
                    oProductDetailsRequest[0].TokenInsertionFlag = "True";
                    oProductDetailsRequest[0].AssetClass = oResult[0].AssetClass;
                    oProductDetailsRequest[0].Note_Asset_Class = oResult[0].Note_Asset_Class;

                    // Only the exact asset class "EQBS" maps to a basket scheme. Every other
                    // value, including a differently cased one, becomes "Single".
                    if (oProductDetailsRequest[0].Note_Asset_Class == "EQBS")
                    {
                        oProductDetailsRequest[0].Note_Scheme_Type = "Basket";
                    }
                    else
                    {
                        oProductDetailsRequest[0].Note_Scheme_Type = "Single";
                    }
                    oProductDetailsRequest[0].Note_Master_Id = oResult[0].Note_Master_Id;
                    oProductDetailsRequest[0].Product_Name = oResult[0].Product_Name;
                    // Starts at 0 and is replaced below only when the hedging type is exactly
                    // "UDF".
                    oProductDetailsRequest[0].Template_Sr_No = 0;
                    oProductDetailsRequest[0].Template_ID = oResult[0].Template_ID;
                    // This copied Link_No is overwritten further down by the parsed SubTemplateID,
                    // so the stored link number never survives.
                    oProductDetailsRequest[0].Link_No = oResult[0].Link_No;
                    oProductDetailsRequest[0].Entity_ID = oResult[0].Entity_ID;
                    oProductDetailsRequest[0].Product_Type_To_Automate = "";
                    oProductDetailsRequest[0].ThresholdAmountForNonAICustomer = 0;
                    oProductDetailsRequest[0].Accredited_Investor_YN = '0';
                    oProductDetailsRequest[0].Remarks = oResult[0].Remarks;
                    oProductDetailsRequest[0].Hedging_Type = sHedgingType;
                    // In recipe-saving mode the reference number is the parent note master id as
                    // text. Otherwise it is the empty string.
                    if (IsRecipeSavingMode == true)
                    {
                        oProductDetailsRequest[0].Reference_Number = Convert.ToString(iRecipeParentNoteMasterId);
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
                    oProductDetailsRequest[0].CreationMode = "IMPORT";
                    int imp_SubTmp = 0;
                    // TryParse leaves 0 when SubTemplateID is null or not an integer. For example,
                    // "7" gives 7 and "abc" gives 0.
                    int.TryParse(SubTemplateID, out imp_SubTmp);
                    oProductDetailsRequest[0].Link_No = imp_SubTmp;

                    // Hedging_Type must not be null here because ToUpper is called on it. PRODUCT,
                    // RFQ and DYNAMIC in any case give "N". Every other value, including "UDF",
                    // gives "Y".
                    switch (oProductDetailsRequest[0].Hedging_Type.ToUpper())
                    {
                        case "PRODUCT":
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
                    // Fallback when no existing record is found. The template lookup must return
                    // at least one row, because Rows[0] is read directly. The fixed fields set in
                    // the other branch (order type, recipe flag, pre-hedged flag and others) are
                    // not assigned here.
                    System.Data.DataTable dtFetchNoteMaster = null;
                    dtFetchNoteMaster = oDB.GetTempCodenSchemeAlias(TemplateID, "");
                    oProductDetailsRequest = new PelroRio.DataContracts.UCPCTL.ProductDetailsRequest[1];
                    oProductDetailsRequest[0] = new PelroRio.DataContracts.UCPCTL.ProductDetailsRequest();
                    // TemplateID must be integer text in this branch, or Convert.ToInt32 throws.
                    oProductDetailsRequest[0].Template_ID = Convert.ToInt32(TemplateID);
                    oProductDetailsRequest[0].TokenInsertionFlag = "True";
                    oProductDetailsRequest[0].AssetClass = dtFetchNoteMaster.Rows[0]["Template_Asset_Class"].ToString();
                    oProductDetailsRequest[0].Created_By = sPelroRioUserID;
                    // The entity comes from the importing user rather than from a stored record,
                    // because there is none in this branch.
                    oProductDetailsRequest[0].Entity_ID = oDB.GetEntityIdForUser(sPelroRioUserID);
                    oProductDetailsRequest[0].Hedging_Type = sHedgingType;
                    oProductDetailsRequest[0].Note_Asset_Class = dtFetchNoteMaster.Rows[0]["Template_Asset_Class"].ToString();
                    oProductDetailsRequest[0].Type = dtFetchNoteMaster.Rows[0]["Scheme_Alias"].ToString();
                    if (oProductDetailsRequest[0].Note_Asset_Class == "EQBS")
                    {
                        oProductDetailsRequest[0].Note_Scheme_Type = "Basket";
                    }
                    else
                    {
                        oProductDetailsRequest[0].Note_Scheme_Type = "Single";
                    }
                    oProductDetailsRequest[0].CreationMode = "IMPORT";
                    if (IsRecipeSavingMode == true)
                    {
                        oProductDetailsRequest[0].Reference_Number = Convert.ToString(iRecipeParentNoteMasterId);
                    }
                    else
                    {
                        oProductDetailsRequest[0].Reference_Number = "";
                    }
                    int imp_SubTmp = 0;
                    int.TryParse(SubTemplateID, out imp_SubTmp);
                    oProductDetailsRequest[0].Link_No = imp_SubTmp;
                }

                // Applies to both branches. The check is case-sensitive, so only "UDF" exactly
                // replaces the serial number, and iTemplateSrNo must then be integer text.
                if (sHedgingType == "UDF")
                {
                    oProductDetailsRequest[0].Template_Sr_No = Convert.ToInt32(iTemplateSrNo);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oResult = null;
            }
        }

        /// <summary>
        /// Turns each element of oFieldDetails into a UCPAppTablesData entry at the same index.
        /// Field_Value comes from CurrentValue, Field_Old_Value comes from DefaultValue, and blank
        /// values are replaced with markers that depend on isAmend. When oFieldDetails is null or
        /// empty, oUCPAppTablesData is left untouched. Otherwise its final length equals the field
        /// count.
        /// </summary>
        public void CreateDataContractAppTable(string sTemplateCode, string sTemplateId, bool isAmend)
        {
            int iUDFCnt = 0;
            try
            {
                // Resize Object array 
                if (oFieldDetails != null)
                {
                    // Loop through each field detail collected from MetaData 
                    for (iUDFCnt = 0; iUDFCnt <= oFieldDetails.Length - 1; iUDFCnt++)
                    {
                        // The first pass resizes to 1, so any entries left from an earlier call
                        // beyond index 0 are dropped. The array then grows in step with the loop.
                        Array.Resize(ref oUCPAppTablesData, iUDFCnt + 1);
                        oUCPAppTablesData[iUDFCnt] = new PelroRio.DataContracts.UCPCTL.UCPAppTablesData();
                        oUCPAppTablesData[iUDFCnt].Template_Code = sTemplateCode;
                        oUCPAppTablesData[iUDFCnt].Template_ID = Convert.ToInt32(sTemplateId);
                        oUCPAppTablesData[iUDFCnt].Field_Name = oFieldDetails[iUDFCnt].FieldName;
                        // A null or empty type is stored as is so that ToUpper is never called on
                        // null. Otherwise the type is stored in upper case.
                        oUCPAppTablesData[iUDFCnt].Field_Data_Type = string.IsNullOrEmpty(oFieldDetails[iUDFCnt].DataType) ? oFieldDetails[iUDFCnt].DataType : oFieldDetails[iUDFCnt].DataType.ToUpper();
                        if (!string.IsNullOrEmpty(oFieldDetails[iUDFCnt].DataType))
                        {
                            // Numeric types have commas stripped before storing. For example,
                            // "1,234.50 " becomes "1234.50" before gFixSQLString is applied. A
                            // null or empty current value is passed through unchanged.
                            if (oFieldDetails[iUDFCnt].DataType.ToUpper() == "NUMBER" || oFieldDetails[iUDFCnt].DataType.ToUpper() == "AMOUNT")
                            {
                                oUCPAppTablesData[iUDFCnt].Field_Value = string.IsNullOrEmpty(oFieldDetails[iUDFCnt].CurrentValue) ? oFieldDetails[iUDFCnt].CurrentValue : Core_String.gFixSQLString(oFieldDetails[iUDFCnt].CurrentValue.Replace(",", "").Trim());
                                oUCPAppTablesData[iUDFCnt].Field_Data_Type = oFieldDetails[iUDFCnt].DataType.ToUpper();
                                
                                // Added regionalized processing for numerical fields
                                if (!IsNumeric(oFieldDetails[iUDFCnt].SourcingLink)){
                                    // Array.Find returns the first field whose name matches, or
                                    // null. Without a match, UDF_Format stays unset.
                                    PelroRio.DataContracts.UCPCTL.FieldDetails obj = Array.Find(oFieldDetails, x => x.FieldName == oFieldDetails[iUDFCnt].SourcingLink);
                                    if (obj != null){
                                        // The referenced field must have a non-null DataType.
                                        // AMOUNT fields linked to a CURRENCY take that currency's
                                        // amount decimals. NUMBER fields linked to a CURRENCY take
                                        // its rate decimals.
                                        if (obj.DataType.ToUpper() == "CURRENCY" && oFieldDetails[iUDFCnt].DataType.ToUpper() == "AMOUNT")
                                        {
                                            oUCPAppTablesData[iUDFCnt].UDF_Format = GetCurrencyRounding_AmountDecimalPlaces(obj.CurrentValue).ToString();
                                        }
                                        else if (obj.DataType.ToUpper() == "CURRENCY" && oFieldDetails[iUDFCnt].DataType.ToUpper() == "NUMBER")
                                        {
                                            oUCPAppTablesData[iUDFCnt].UDF_Format = GetCurrencyRounding_RateDecimalPlaces(obj.CurrentValue).ToString();
                                        }
                                        else if (obj.DataType.ToUpper() == "CURRENCY PAIR")
                                        {
                                            // A CURRENCY PAIR link uses the pair's rate decimals
                                            // for both AMOUNT and NUMBER fields.
                                            oUCPAppTablesData[iUDFCnt].UDF_Format = GetCurrencyPairRounding_RateDecimalPlaces(obj.CurrentValue).ToString();
                                        }
                                    }
                                   
                                }
                                // The old value gets the same comma stripping as the new value, so
                                // the two compare on equal terms. DefaultValue must be non-null
                                // here, because ToString is called on it.
                                oUCPAppTablesData[iUDFCnt].Field_Old_Value = Core_String.gFixSQLString(oFieldDetails[iUDFCnt].DefaultValue.ToString().Replace(",", "").Trim());
                            }
                            else
                            {
                                // Non-numeric types are only trimmed before gFixSQLString. Commas
                                // inside text are kept.
                                oUCPAppTablesData[iUDFCnt].Field_Value = string.IsNullOrEmpty(oFieldDetails[iUDFCnt].CurrentValue) ? oFieldDetails[iUDFCnt].CurrentValue : Core_String.gFixSQLString(oFieldDetails[iUDFCnt].CurrentValue.ToString().Trim());
                                oUCPAppTablesData[iUDFCnt].Field_Old_Value = Core_String.gFixSQLString(oFieldDetails[iUDFCnt].DefaultValue.ToString().Trim());
                            }
                        }
                        else
                        {
                            // With no data type, both values are copied raw, with no trimming or
                            // gFixSQLString.
                            oUCPAppTablesData[iUDFCnt].Field_Value = oFieldDetails[iUDFCnt].CurrentValue;
                            oUCPAppTablesData[iUDFCnt].Field_Old_Value = oFieldDetails[iUDFCnt].DefaultValue;
                        }
                        
                        // Blank handling depends on mode. In amend mode a value that is blank both
                        // before and after is marked "NULLVALUE". A value that was cleared by the
                        // user is written as an explicit "0" or "". In non-amend mode any blank
                        // value is marked "NULLVALUE".
                        if (isAmend == true)
                        {
                            if ((string.IsNullOrEmpty(oUCPAppTablesData[iUDFCnt].Field_Value) || string.IsNullOrWhiteSpace(oUCPAppTablesData[iUDFCnt].Field_Value)) && string.IsNullOrEmpty(oUCPAppTablesData[iUDFCnt].Field_Old_Value))
                            {
                                oUCPAppTablesData[iUDFCnt].Field_Value = "NULLVALUE";
                            }
                            else if ((string.IsNullOrEmpty(oUCPAppTablesData[iUDFCnt].Field_Value) || string.IsNullOrWhiteSpace(oUCPAppTablesData[iUDFCnt].Field_Value)) && (!string.IsNullOrEmpty(oUCPAppTablesData[iUDFCnt].Field_Old_Value)))
                            {
                                // Example of a cleared value: an AMOUNT whose old value is "500"
                                // and whose new value is blank becomes "0". A TEXT field in the
                                // same state becomes "".
                                if (oUCPAppTablesData[iUDFCnt].Field_Data_Type.ToUpper() == "NUMBER" || oUCPAppTablesData[iUDFCnt].Field_Data_Type.ToUpper() == "AMOUNT" || oUCPAppTablesData[iUDFCnt].Field_Data_Type.ToUpper() == "DOUBLE")
                                {
                                    oUCPAppTablesData[iUDFCnt].Field_Value = "0";
                                }
                                else
                                {
                                    oUCPAppTablesData[iUDFCnt].Field_Value = "";
                                }
                            }
                        }
                        else
                        {
                            if (string.IsNullOrEmpty(oUCPAppTablesData[iUDFCnt].Field_Value) || string.IsNullOrWhiteSpace(oUCPAppTablesData[iUDFCnt].Field_Value))
                            {
                                oUCPAppTablesData[iUDFCnt].Field_Value = "NULLVALUE";
                            }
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
        /// Rebuilds oStructCustomerInfo from dtCustCpty with one LegDetails per grid row, in row
        /// order. The array is resized to exactly the row count, so it shrinks or grows to match
        /// the grid. Deal_Type and Order_Status depend on the amend and pooling flags.
        /// </summary>
        private void CopyCustDatatoStruct(bool isAmendMode, bool isPoolingMode)
        {
            try
            {
                //Resizing Structure based on the Customer Datatable's rows in the array selected for the Selected Template
                Array.Resize(ref oStructCustomerInfo, dtCustCpty.Rows.Count);

                //Copying Customer Datatable records to Structure Object for each customer present in the grid.
                for (int i = 0; i <= dtCustCpty.Rows.Count - 1; i++)
                {
                    oStructCustomerInfo[i] = new PelroRio.DataContracts.UCPCTL.LegDetails();
                    oStructCustomerInfo[i].Nominal_Amount = Convert.ToDouble(string.IsNullOrEmpty(dtCustCpty.Rows[i]["clmnCustomerNotional"].ToString().Replace(",", "")) ? "0" : dtCustCpty.Rows[i]["clmnCustomerNotional"].ToString().Replace(",", ""));
                    oStructCustomerInfo[i].Customer_Name = Core_String.gFixSQLString(dtCustCpty.Rows[i]["clmnCustomerName"].ToString());
                    oStructCustomerInfo[i].RM_Name = Core_String.gFixSQLString(dtCustCpty.Rows[i]["clmnRMName"].ToString());
                    oStructCustomerInfo[i].RM_Employee_ID = dtCustCpty.Rows[i]["clmnCustomerRMId"].ToString();
                    // clmnCustomerID must hold integer text. A blank value is not defaulted and
                    // makes Convert.ToInt32 throw.
                    oStructCustomerInfo[i].CustomerID = Convert.ToInt32(dtCustCpty.Rows[i]["clmnCustomerID"].ToString());
                    // Quantity and strike default to "0.00" when blank, which parses to the same 0
                    // as the notional's "0".
                    oStructCustomerInfo[i].No_Of_Shares = Convert.ToDouble(string.IsNullOrEmpty(dtCustCpty.Rows[i]["clmnCustomerQuantity"].ToString().Replace(",", "")) ? "0.00" : dtCustCpty.Rows[i]["clmnCustomerQuantity"].ToString().Replace(",", ""));
                    oStructCustomerInfo[i].Strike_Price = Convert.ToDouble(string.IsNullOrEmpty(dtCustCpty.Rows[i]["clmnCustomerStrike"].ToString().Replace(",", "")) ? "0.00" : dtCustCpty.Rows[i]["clmnCustomerStrike"].ToString().Replace(",", ""));
                    oStructCustomerInfo[i].BS_Direction = dtCustCpty.Rows[i]["clmnCustomerDealDirection"].ToString();
                    oStructCustomerInfo[i].Deal_Customer_Type = dtCustCpty.Rows[i]["clmnCustomerLeg"].ToString();
                    oStructCustomerInfo[i].Note_Deal_Id = dtCustCpty.Rows[i]["Note_Deal_Id"].ToString();

                    // add leg id
                    oStructCustomerInfo[i].LegCount = dtCustCpty.Rows[i]["Note_Ref"].ToString();
                    //** migration mode - amend 
                    if (isAmendMode)
                    {
                        // In pooling amend mode a row with no Note_Deal_Id is a customer without a
                        // saved deal and is marked "Add on". Rows with a deal id carry their saved
                        // Order_Status into both fields.
                        if (isPoolingMode)
                        {
                            if (oStructCustomerInfo[i].Note_Deal_Id == "")
                            {
                                // for adding customers after hedging.
                                oStructCustomerInfo[i].Deal_Type = "Add on";
                                oStructCustomerInfo[i].Order_Status = "Add on";
                            }
                            else
                            {
                                // for existing customers, pass saved state to deal type
                                oStructCustomerInfo[i].Deal_Type = dtCustCpty.Rows[i]["Order_Status"].ToString();
                                oStructCustomerInfo[i].Order_Status = dtCustCpty.Rows[i]["Order_Status"].ToString();
                            }
                        }
                        else
                        {
                            // In non-pooling amend mode every row is marked "Amend", whether or
                            // not it has a deal id.
                            oStructCustomerInfo[i].Deal_Type = "Amend";
                            oStructCustomerInfo[i].Order_Status = "Amend";
                        }
                    }
                    else{
                        // Outside amend mode every row is a new electronic order, whatever
                        // Note_Deal_Id holds.
                        oStructCustomerInfo[i].Deal_Type = "Electronic Order";
                        oStructCustomerInfo[i].Order_Status = "New";
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Appends one DynamicCustGridData entry for each pair of customer row and mapped dynamic
        /// column, in customer-major order. For example, 2 customers and 3 qualifying columns give
        /// 6 entries: customer 0's three columns, then customer 1's three. It returns true whenever
        /// no exception occurs, including when the column-definition table is null and nothing is
        /// done.
        /// </summary>
        private bool setDataContractForDynamciallyAddedCustGrid(string migrationMode)
        {
            int iCnt = 0;
            try
            {
                if (dtCustomerGridDynamicColumnDetails != null)
                {
                    // The mode check ignores case. In "UDFMET" mode the shared column-definition
                    // table itself is replaced by its filtered subset, so later readers of
                    // dtCustomerGridDynamicColumnDetails also see only the kept rows. Running the
                    // filter again keeps the same rows.
                    if(migrationMode.ToUpper() == "UDFMET"){
                        System.Data.DataRow[] resultRows;
                        System.Data.DataTable sortdt = new System.Data.DataTable();
                        sortdt = dtCustomerGridDynamicColumnDetails.Copy();
                        // Keeps only definitions whose UCGM_ColumnType is exactly 'Dynamic' or the
                        // empty string. Select works on the copy, so the source rows are never
                        // altered while the field is being replaced.
                        resultRows = sortdt.Select("UCGM_ColumnType = 'Dynamic' Or UCGM_ColumnType = '' ");
                        if (resultRows.Length > 0 ){
                            dtCustomerGridDynamicColumnDetails = new System.Data.DataTable();
                            // Clone copies the schema without rows, so the ImportRow calls below
                            // add the selected rows under the same columns.
                            dtCustomerGridDynamicColumnDetails = sortdt.Clone();
                            foreach(System.Data.DataRow row in resultRows){
                                dtCustomerGridDynamicColumnDetails.ImportRow(row);
                            }
                        }else{
                            // With no matching rows the field becomes an empty table, so the loops
                            // below run zero times and no entries are added.
                            dtCustomerGridDynamicColumnDetails = new System.Data.DataTable();
                        }
                    }

                    // dtCustCpty must be non-null whenever column definitions exist.
                    for (int iLoop1 = 0; iLoop1 <= dtCustCpty.Rows.Count - 1; iLoop1++)
                    {
                        for (int iLoop2 = 0; iLoop2 <= dtCustomerGridDynamicColumnDetails.Rows.Count - 1; iLoop2++)
                        {
                            // A definition is used only when the grid actually has a column of
                            // that name and the definition names a non-blank target column. Other
                            // definitions are skipped without advancing iCnt.
                            if (dtCustCpty.Columns.Contains(dtCustomerGridDynamicColumnDetails.Rows[iLoop2]["ColumnName"].ToString()) == true
                                && dtCustomerGridDynamicColumnDetails.Rows[iLoop2]["NoteDealsColumn"].ToString().Trim() != "")
                            {
                                // The first match resizes the array to 1, dropping any earlier
                                // contents. With no matches at all, oDynamicCustGridData keeps its
                                // previous value.
                                Array.Resize(ref oDynamicCustGridData, iCnt + 1);
                                oDynamicCustGridData[iCnt] = new PelroRio.DataContracts.UCPCTL.DynamicCustGridData();
                                // Convert.ToInt32 on the raw cell throws if clmnCustomerID holds
                                // DBNull or non-integer text.
                                oDynamicCustGridData[iCnt].customerID = Convert.ToInt32(dtCustCpty.Rows[iLoop1]["clmnCustomerID"]);
                                oDynamicCustGridData[iCnt].LegCount = dtCustCpty.Rows[iLoop1]["Note_Ref"].ToString();
                                oDynamicCustGridData[iCnt].Note_deal_Id = dtCustCpty.Rows[iLoop1]["Note_Deal_ID"].ToString();
                                oDynamicCustGridData[iCnt].Field_Name = dtCustomerGridDynamicColumnDetails.Rows[iLoop2]["NoteDealsColumn"].ToString();
                                // Blank DATETIME cells are filled with the current date-time.
                                // Non-blank cells are reformatted by Core_Date from their text.
                                if (dtCustomerGridDynamicColumnDetails.Rows[iLoop2]["Type"].ToString().ToUpper() == "DATETIME")
                                {
                                    string sFieldValue = dtCustCpty.Rows[iLoop1][dtCustomerGridDynamicColumnDetails.Rows[iLoop2]["ColumnName"].ToString()].ToString();
                                    if (sFieldValue == "")
                                    {
                                        sFieldValue = Core_Date.PelroRioCurrentDateTime();
                                    }
                                    else
                                    {
                                        sFieldValue = Core_Date.PelroRioDateTime(sFieldValue);
                                    }
                                    oDynamicCustGridData[iCnt].Field_Value = sFieldValue.Trim();
                                }
                                else if (dtCustomerGridDynamicColumnDetails.Rows[iLoop2]["Type"].ToString().ToUpper() == "DATE")
                                {
                                    string sFieldValue = dtCustCpty.Rows[iLoop1][dtCustomerGridDynamicColumnDetails.Rows[iLoop2]["ColumnName"].ToString()].ToString();
                                    if (sFieldValue == "")
                                    {
                                        sFieldValue = Core_Date.PelroRioCurrentDate();
                                    }
                                    else
                                    {
                                        sFieldValue = Core_Date.PelroRioDate(sFieldValue);
                                    }
                                    oDynamicCustGridData[iCnt].Field_Value = sFieldValue.Trim();
                                }
                                else
                                {
                                    // Every other type is stored trimmed and passed through
                                    // gFixSQLString. No empty-value substitution is done.
                                    oDynamicCustGridData[iCnt].Field_Value = Core_String.gFixSQLString(dtCustCpty.Rows[iLoop1][dtCustomerGridDynamicColumnDetails.Rows[iLoop2]["ColumnName"].ToString()].ToString().Trim());
                                }
                                iCnt = iCnt + 1;
                            }
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        // Intersection Mapping : Starts
        private void InvokeIntersectionFieldMapping(string CallingFieldType, string CallingFieldName, int iCallingRowIndex, MyLog logObj, bool isAmendMode, bool isfunctionTransitive)
        {
            // Selects intersection-mapping rows by mode and direction and passes them to the
            // setter, sum and grid-function helpers. The LIKE pattern is chosen once: '*MGRAMD*'
            // in amend mode and '*Interface*' otherwise. The * wildcards in DataTable expressions
            // match any UCPMode text that contains the word.
            string sModetoUse;
            sModetoUse = "";
            if (isAmendMode == true)
            {
                // ** Amendment
                sModetoUse = "'*MGRAMD*'";
            }
            else
            {
                // ** Migration
                sModetoUse = "'*Interface*'";
            }

            System.Data.DataRow[] resultRows = null;

            try
            {
                // A null or empty mapping table ends the call before CallingFieldType is read, so
                // no helper runs.
                if (dtIntersectionMapping == null || dtIntersectionMapping.Rows.Count <= 0){
                    return;
                }else{

                    // The type is matched in upper case. Any value other than UDF, GRID or the
                    // empty string does nothing.
                    switch (CallingFieldType.ToUpper())
                    {
                        case "UDF":
                            // For a changed UDF only the outward rows whose clone field equals the
                            // calling field are applied, at the calling row index.
                            resultRows = dtIntersectionMapping.Select("UCPMode like " + sModetoUse + " AND UCP_Field_Dir='Outward' and UCP_Clone_Field= '" + CallingFieldName + "'");
                            if (resultRows != null && resultRows.Length > 0)
                            {
                                // ** Outward Function to get Inward
                                SetIntersectionFieldValues(resultRows, iCallingRowIndex, logObj, isAmendMode, isfunctionTransitive);
                            }
                            break;

                        case "GRID":
                            // ** Inward Function to get Outward
                            InvokeCustomerGridFunction("GRID", CallingFieldName, iCallingRowIndex, logObj, isAmendMode, isfunctionTransitive); // Calling field could be an outward field also.

                            // Function for the row position
                            resultRows = dtIntersectionMapping.Select("UCPMode like " + sModetoUse + " AND UCP_Field_Dir='Inward' and InterSection_Field= '" + CallingFieldName + "'");
                            if (resultRows != null && resultRows.Length > 0)
                            {
                                // ** Outward Function to get Inward
                                SetIntersectionFieldValues(resultRows, iCallingRowIndex, logObj, isAmendMode, isfunctionTransitive);
                            }

                            // Sum Function
                            System.Data.DataRow[] resultRows2 = null;
                            // A subset of the rows above, limited to mappings with a non-empty
                            // UCP_Clone_Sum. These are passed to the sum helper after the per-row
                            // values are set.
                            resultRows2 = dtIntersectionMapping.Select("UCPMode like " + sModetoUse + " AND UCP_Field_Dir='Inward' and InterSection_Field= '" + CallingFieldName + "' and UCP_Clone_Sum <> ''");
                            if (resultRows2 != null && resultRows2.Length > 0)
                            {
                                // ** Outward Function to get Inward
                                SumCustomerGridValues(resultRows2, iCallingRowIndex, logObj, isAmendMode, isfunctionTransitive);
                            }
                            break;

                        case "":
                            // The empty type means a full recalculation: every outward mapping for
                            // the mode is applied once, with the calling row index.
                            resultRows = dtIntersectionMapping.Select("UCPMode like " + sModetoUse + " AND UCP_Field_Dir='Outward' ");
                            if (resultRows != null && resultRows.Length > 0)
                            {
                                SetIntersectionFieldValues(resultRows, iCallingRowIndex, logObj, isAmendMode, isfunctionTransitive);
                            }

                            resultRows = dtIntersectionMapping.Select("UCPMode like " + sModetoUse + " AND UCP_Field_Dir='Inward'");
                            if (resultRows != null && resultRows.Length > 0)
                            {
                                // Inward mappings are applied to every customer row by its own
                                // index. For example, 4 grid rows mean 4 calls with indexes 0 to
                                // 3. dtCustCpty must be non-null here.
                                for (int iCnt = 0; iCnt <= dtCustCpty.Rows.Count - 1; iCnt++)
                                {
                                    SetIntersectionFieldValues(resultRows, iCnt, logObj, isAmendMode, isfunctionTransitive);
                                }
                            }

                            System.Data.DataRow[] resultRows3 = null;
                            // Sums run last, after all rows have been set. They receive the
                            // calling row index, not a loop index.
                            resultRows3 = dtIntersectionMapping.Select("UCPMode like " + sModetoUse + " AND UCP_Field_Dir='Inward' And UCP_Clone_Sum <> '' ");
                            if (resultRows3 != null && resultRows3.Length > 0)
                            {
                                SumCustomerGridValues(resultRows3, iCallingRowIndex, logObj, isAmendMode, isfunctionTransitive);
                            }

                            break;

                        default:
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        // Intersection Mapping : Ends


    }
}
