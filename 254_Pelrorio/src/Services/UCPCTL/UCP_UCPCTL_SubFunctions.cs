/*
 * Helpers on the partial UCP_UCPCTL service class that build grid and custom-tab data and keep it
 * in shared instance fields for the rest of the class. Two validators pass a share name or a
 * template code to oDB and return its answer. getCustomTabData resets dtcustom to an empty table
 * with columns from one of two custom-tab detail arrays, and generateCustomTabXML serializes a
 * custom table to XML and stores it as the CurrentValue of a matching entry in oFieldDetails.
 * createCustomerGridData rebuilds dtCustCpty and dcGlobalCustomerData, filling rows from existing
 * product rows in amend mode or seeding default legs by hedging type otherwise. It then sizes
 * oCustgrid to one entry per grid row. LogExecution is created lazily by whichever logging method
 * runs first, and callers read the rebuilt fields only after the builder returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;

using PelroRio.DataContracts.UCPCTL;

using PelroRio.Services.UCPCTL.Common;

using PelroRio.SVCLib.Core.LSS;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using System.IO;
using PelroRio.Service.BasketEntry.DataContracts;
using PelroRio.NDLib.Core.ExtendedMethods;



namespace PelroRio.Services.UCPCTL
{
    public partial class UCP_UCPCTL : IUCP_UCPCTL
    {

        #region isValidShare
        /// <summary>
        /// method to validate the Share Name
        /// </summary>
        /// <param name="sShareName">Contains the Share Name</param>
        /// <returns>True or False</returns>
        bool isValidShare(string sShareName)
        {
            try
            {
                // Validation is left entirely to oDB.CheckIfValidShare; its result is returned
                // unchanged, and any exception it raises reaches the caller through the catch
                // below.
                return oDB.CheckIfValidShare(sShareName);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region isValidTemplate
        /// <summary>
        /// method to check if the Tempate Code is Valid
        /// </summary>
        /// <param name="sTemplatecode">Contains the Template code</param>
        /// <returns>True or False</returns>
        bool isValidTemplate(string sTemplatecode)
        {
            try
            {
                // Same pattern as isValidShare: oDB.CheckIfValidTemplate decides, and its result
                // and any exception pass straight through to the caller.
                return oDB.CheckIfValidTemplate(sTemplatecode);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region generateCustomTabXML
        /// <summary>
        /// method to generate the Custom tab XML in the format specified
        /// </summary>
        /// <param name="scustomTabName">Contains the Custom Tab Name</param>
        /// <param name="dtcustom">Contains the Custom Data Table</param>
        private void generateCustomTabXML(string scustomTabName,DataTable dtcustom)
            {
            // Stays empty unless the guarded block below runs; the XML string is the only value
            // this method writes back, into oFieldDetails.
            string sCustomValue = string.Empty;

            // A new writer is made on each call, so the XML from an earlier call never carries
            // over into this one.
            StringWriter writer = new StringWriter();

            System.Text.StringBuilder strXML = new System.Text.StringBuilder();

            DataTable temptable = new DataTable();

            int iIndex = -1;

            DataSet dscustomxml = new DataSet();

            try
            {
                // The whole step depends on oCustomTabDetailsNBR being non-null, not on the table
                // passed in. When it is null the method returns without touching oFieldDetails.
                // Inside this method the parameter dtcustom hides the field of the same name that
                // getCustomTabData fills.
                if (oCustomTabDetailsNBR != null)
                {
                            temptable = new DataTable();

                        temptable = dtcustom;

                        // Copy gives an independent table, so the renaming and AcceptChanges below
                        // never change the caller's table. A DataTable can belong to only one
                        // DataSet, so adding the caller's table directly would throw if it already
                        // sits in another DataSet.
                        dscustomxml.Tables.Add(temptable.Copy());

                        if (dscustomxml.Tables.Count > 0)
                        {
                            // Points temptable at the copy now held by the DataSet, so every later
                            // step works on the copy.
                            temptable = dscustomxml.Tables[0];
                        }

                        // The table name becomes the element name of each serialized row, so every
                        // row is written as a CustomTab1 element.
                        temptable.TableName = "CustomTab1";

                        // Commits pending row states on the copy, so all rows are in the Unchanged
                        // state when they are serialized.
                        temptable.AcceptChanges();

                        // WriteXml to a TextWriter writes the data without an inline schema, and
                        // the text is read back out of the writer right after.
                        temptable.WriteXml(writer);
                        sCustomValue = writer.ToString();

                // The last column of the table chooses the target field. Every "_Id" is removed,
                // and case counts: "Basket_Id" becomes "Basket", but "Basket_ID" stays as it is. A
                // table with no columns gives index -1 here and throws.
                string customtabcolumnname = temptable.Columns[temptable.Columns.Count- 1].ColumnName;

                customtabcolumnname = customtabcolumnname.Replace("_Id", "");

                    // The match ignores case because both sides are upper-cased, but only the
                    // field name is trimmed. The first matching index is used. If oFieldDetails is
                    // null, Array.FindIndex throws ArgumentNullException, which reaches the caller
                    // through the rethrow.
                    if (Array.FindIndex(oFieldDetails, x => x.FieldName != null && x.FieldName.ToString().ToUpper().Trim() == customtabcolumnname.ToUpper()) > -1)
                    {
                        iIndex = Array.FindIndex(oFieldDetails, x => x.FieldName != null && x.FieldName.ToString().ToUpper().Trim() == customtabcolumnname.ToUpper());
                    }
                    else if (dtCustomDetails != null && dtCustomDetails.Rows.Count > 0)
                    {
                        // Fallback when no field matches the column name: the target field name is
                        // read from CA_UCP_Clone_Xml_Field in the first row of dtCustomDetails.
                        // Later rows of that table are never consulted.
                        iIndex = Array.FindIndex(oFieldDetails, x => x.FieldName != null && x.FieldName.ToString().ToUpper().Trim() == dtCustomDetails.Rows[0]["CA_UCP_Clone_Xml_Field"].ToString().ToUpper()); ;

                    }

                        // When neither lookup finds a field, iIndex stays -1 and the generated XML
                        // is discarded without error.
                        if (iIndex > -1)
                    {
                        // The whole XML text of the custom table is stored as that field's current
                        // value.
                        oFieldDetails[iIndex].CurrentValue = sCustomValue;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        #endregion

        #region getCustomTabData
        /// <summary>
        /// Resets dtcustom to a table that has columns only, one per custom-tab detail and no rows,
        /// for later code to fill. Basket size "7" takes the columns from FieldName of
        /// oCustomTabDetailsNBR. Any other value, including null, takes them from ColumnName of
        /// oCustomTabDetails.
        /// </summary>
        private void getCustomTabData(string sBasketSize)
        {
            // Assigned before the try block, so even when a step below throws, dtcustom already
            // holds the new table, possibly with only some of its columns.
            dtcustom = new DataTable();

            try
            {
                // The logger is created once per instance. Its enabled flag comes from the entity
                // setting UCPMGREnableDebugLog, is passed through ValidateConfig and is then
                // upper-cased. createCustomerGridData holds the same block, so whichever method
                // runs first creates the logger.
                if (LogExecution == null)
                {
                    string LogEnabled = PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UCPMGREnableDebugLog", iEntityId, "");
                    LogEnabled = ValidateConfig("UCPMGREnableDebugLog", LogEnabled);

                    LogExecution = new New_Log("MGRExecution", globalUserId, LogEnabled.ToUpper(), iEntityId);
                }

                LogExecution.debugMessage("getCustomTabDatastarted.");


                // This is an exact string comparison, so "07" or " 7" goes to the else branch.
                if(sBasketSize == "7")
                { 
                    
                    if (oCustomTabDetailsNBR != null)
                    {
                        for (int i = 0; i <= oCustomTabDetailsNBR.Length - 1; i++)
                        {
                            // DataColumnCollection.Add throws DuplicateNameException when two
                            // details carry the same name, ignoring case. The exception is
                            // rethrown and leaves dtcustom with only the columns added so far.
                            dtcustom.Columns.Add(oCustomTabDetailsNBR[i].FieldName);
                        }
                    }
                }

                else
                { 
                    if (oCustomTabDetails != null)
                    {
                        for (int i = 0; i <= oCustomTabDetails.Length - 1; i++)
                        {
                            // This branch names the columns by ColumnName, where the basket-size-7
                            // branch uses FieldName.
                            dtcustom.Columns.Add(oCustomTabDetails[i].ColumnName);
                        }
                    }
                }



            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        #endregion

        #region createCustomerGridData
        /// <summary>
        /// Rebuilds dtCustCpty, the customer grid, and dcGlobalCustomerData, which maps each grid
        /// column to its source column. Amend mode copies one row per dtProduct row, and
        /// dtDynamicCustGridWFLData must be row-aligned with dtProduct because both are read at
        /// index i. Otherwise default legs are seeded from sHedgingType, and in POOLING from the
        /// rows of dtCustomergridExcel whose ReferenceNumber matches drData. The method ends by
        /// sizing oCustgrid to match.
        /// </summary>
        private void createCustomerGridData(bool isAmendMode, DataTable dtProduct, DataTable dtDynamicCustGridWFLData, bool isPoolingMode, string sHedgingType, string migrationMode, DataRow drData, DataTable dtCustomergridExcel)
        {
            // Both fields are replaced on every call. Dictionary.Add throws on a repeated column
            // name, and that exception reaches the caller through the rethrow.
            dtCustCpty = new DataTable();
            dcGlobalCustomerData = new Dictionary<string, string>();
            try
            {
                if (LogExecution == null)
                {
                    string LogEnabled = PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UCPMGREnableDebugLog", iEntityId, "");
                    LogEnabled = ValidateConfig("UCPMGREnableDebugLog", LogEnabled);

                    LogExecution = new New_Log("MGRExecution", globalUserId, LogEnabled.ToUpper(), iEntityId);
                }

                LogExecution.debugMessage("createCustomerGridDatastarted.");

                // In UDFMET mode the grid gets only the dynamic columns, mapped to
                // UCGM_Free_Format_Tag. The fixed columns are absent, so amend mode adds them
                // below, and the non-amend branch seeds no rows because it requires
                // clmnCustomerLeg.
                if (migrationMode.ToUpper() == "UDFMET")
                {
                    if (dtCustomerGridDynamicColumnDetails != null)
                    {
                        for (int j = 0; j <= dtCustomerGridDynamicColumnDetails.Rows.Count - 1; j++)
                        {
                            dtCustCpty.Columns.Add(dtCustomerGridDynamicColumnDetails.Rows[j]["ColumnName"].ToString());
                            dcGlobalCustomerData.Add(dtCustomerGridDynamicColumnDetails.Rows[j]["ColumnName"].ToString(), dtCustomerGridDynamicColumnDetails.Rows[j]["UCGM_Free_Format_Tag"].ToString());

                            // Columns of type COMMON DATA get a dropdown source built from the
                            // dtcommon_data rows whose Type equals the column's SourcingLink. The
                            // dropdown is built only when dropdowns_custgrid exists.
                            if (dtCustomerGridDynamicColumnDetails.Rows[j]["Type"].ToString().ToUpper() == "COMMON DATA")
                            {
                                if (dropdowns_custgrid != null)
                                {
                                    DataRow[] foundRows;

                                    // Single quotes are doubled to escape them inside the Select
                                    // filter, so a SourcingLink of O'Neil becomes Type='O''Neil'.
                                    foundRows = dtcommon_data.Select("Type='" + dtCustomerGridDynamicColumnDetails.Rows[j]["SourcingLink"].ToString().Replace("'", "''") + "'");

                                    // Clone copies the schema only. The seven fields below are
                                    // copied one by one, so dtcommon_data must have all of those
                                    // columns or the assignment throws.
                                    DataTable tbldrop = dtcommon_data.Clone();

                                    if (foundRows.Length > 0)
                                    {
                                        foreach (DataRow trows in foundRows)
                                        {
                                            DataRow drow = tbldrop.NewRow();
                                            drow["ID"] = trows["ID"];
                                            drow["CODE"] = trows["CODE"];
                                            drow["Type"] = trows["Type"];
                                            drow["Misc1"] = trows["Misc1"];
                                            drow["CustomSort"] = trows["CustomSort"];
                                            drow["DecimalAmount"] = trows["DecimalAmount"];
                                            drow["DecimalRate"] = trows["DecimalRate"];

                                            tbldrop.Rows.Add(drow);
                                        }
                                    }

                                    // A dropdown table is added even when no rows matched, so the
                                    // column then gets an empty list. The key is the grid column
                                    // name.
                                    dropdowns_custgrid.Add(dtCustomerGridDynamicColumnDetails.Rows[j]["ColumnName"].ToString(), tbldrop);
                                }

                            }
                        }
                    }
                 }
                else
                {
                    // Standard mode begins with the fixed columns. clmnCustomerStrike,
                    // clmnCustomerYield and clmnCustomerRemark get no mapping entry, so anything
                    // that walks dcGlobalCustomerData skips them.
                    dtCustCpty.Columns.Add("clmnCustomerLeg");
                    dcGlobalCustomerData.Add("clmnCustomerLeg", "Deal_Customer_Type");

                    dtCustCpty.Columns.Add("clmnCustomerDealDirection");
                    dcGlobalCustomerData.Add("clmnCustomerDealDirection", "BS_Direction");

                    dtCustCpty.Columns.Add("clmnCustomerName");
                    dcGlobalCustomerData.Add("clmnCustomerName", "Customer_Name");

                    dtCustCpty.Columns.Add("clmnCustomerId");
                    dcGlobalCustomerData.Add("clmnCustomerId", "Customer_Id");

                    dtCustCpty.Columns.Add("clmnRMName");
                    dcGlobalCustomerData.Add("clmnRMName", "RM_Name");

                    dtCustCpty.Columns.Add("clmnCustomerRMId");
                    dcGlobalCustomerData.Add("clmnCustomerRMId", "RM_Id");

                    dtCustCpty.Columns.Add("clmnBookName");
                    dcGlobalCustomerData.Add("clmnBookName", "Book_Name");

                    dtCustCpty.Columns.Add("clmnCustomerQuantity");
                    dcGlobalCustomerData.Add("clmnCustomerQuantity", "No_Of_Shares");


                    dtCustCpty.Columns.Add("clmnCustomerNotional");
                    dcGlobalCustomerData.Add("clmnCustomerNotional", "Nominal_Amt");

                    dtCustCpty.Columns.Add("clmnCustomerStrike");

                    dtCustCpty.Columns.Add("clmnCustomerPrice");
                    dcGlobalCustomerData.Add("clmnCustomerPrice", "Customer_Price");

                    dtCustCpty.Columns.Add("clmnCustomerYield");

                    dtCustCpty.Columns.Add("clmnCustomerRemark");
                    dtCustCpty.Columns.Add("clmnCustomerCurrency");

                    dcGlobalCustomerData.Add("clmnCustomerCurrency", "Currency");

                    dtCustCpty.Columns.Add("Note_Deal_Id");
                    dcGlobalCustomerData.Add("Note_Deal_Id", "Note_Deal_Id");

                    dtCustCpty.Columns.Add("Deal_Type");
                    dcGlobalCustomerData.Add("Deal_Type", "Deal_Type");

                    dtCustCpty.Columns.Add("Parent_Deal_ID");
                    dcGlobalCustomerData.Add("Parent_Deal_ID", "Parent_Deal_ID");

                    dtCustCpty.Columns.Add("Verified_YN");
                    dcGlobalCustomerData.Add("Verified_YN", "Verified_YN");

                    dtCustCpty.Columns.Add("Active_YNFlag");
                    dcGlobalCustomerData.Add("Active_YNFlag", "Active_YNFlag");
                    
                    dtCustCpty.Columns.Add("Note_Ref");
                    dcGlobalCustomerData.Add("Note_Ref", "Note_Ref");
                    
                    dtCustCpty.Columns.Add("Order_Status");
                    dcGlobalCustomerData.Add("Order_Status", "Order_Status");


                    // Dynamic columns come after the fixed ones and map to NoteDealsColumn. A
                    // dynamic column named like a fixed one throws DuplicateNameException.
                    if (dtCustomerGridDynamicColumnDetails != null)
                    {
                        for (int j = 0; j <= dtCustomerGridDynamicColumnDetails.Rows.Count - 1; j++)
                        {
                            dtCustCpty.Columns.Add(dtCustomerGridDynamicColumnDetails.Rows[j]["ColumnName"].ToString());
                            dcGlobalCustomerData.Add(dtCustomerGridDynamicColumnDetails.Rows[j]["ColumnName"].ToString(), dtCustomerGridDynamicColumnDetails.Rows[j]["NoteDealsColumn"].ToString());
                        }
                    }
                }

                // Amend mode rebuilds the grid from the existing deal rows in dtProduct instead of
                // seeding default legs.
                if (isAmendMode)
                {
                    //Customer Grid

                    if (!dtCustCpty.Columns.Contains("clmnCustomerLeg"))
                    {
                        // The fixed columns are missing only when UDFMET mode built the columns,
                        // and this set matches the standard-mode set so that the row filling below
                        // can reach them.
                        dtCustCpty.Columns.Add("clmnCustomerLeg");
                        dcGlobalCustomerData.Add("clmnCustomerLeg", "Deal_Customer_Type");

                        dtCustCpty.Columns.Add("clmnCustomerDealDirection");
                        dcGlobalCustomerData.Add("clmnCustomerDealDirection", "BS_Direction");

                        dtCustCpty.Columns.Add("clmnCustomerName");
                        dcGlobalCustomerData.Add("clmnCustomerName", "Customer_Name");

                        dtCustCpty.Columns.Add("clmnCustomerId");
                        dcGlobalCustomerData.Add("clmnCustomerId", "Customer_Id");

                        dtCustCpty.Columns.Add("clmnRMName");
                        dcGlobalCustomerData.Add("clmnRMName", "RM_Name");

                        dtCustCpty.Columns.Add("clmnCustomerRMId");
                        dcGlobalCustomerData.Add("clmnCustomerRMId", "RM_Id");

                        dtCustCpty.Columns.Add("clmnBookName");
                        dcGlobalCustomerData.Add("clmnBookName", "Book_Name");

                        dtCustCpty.Columns.Add("clmnCustomerQuantity");
                        dcGlobalCustomerData.Add("clmnCustomerQuantity", "No_Of_Shares");


                        dtCustCpty.Columns.Add("clmnCustomerNotional");
                        dcGlobalCustomerData.Add("clmnCustomerNotional", "Nominal_Amt");

                        dtCustCpty.Columns.Add("clmnCustomerStrike");

                        dtCustCpty.Columns.Add("clmnCustomerPrice");
                        dcGlobalCustomerData.Add("clmnCustomerPrice", "Customer_Price");

                        dtCustCpty.Columns.Add("clmnCustomerYield");

                        dtCustCpty.Columns.Add("clmnCustomerRemark");
                        dtCustCpty.Columns.Add("clmnCustomerCurrency");

                        dcGlobalCustomerData.Add("clmnCustomerCurrency", "Currency");

                        dtCustCpty.Columns.Add("Note_Deal_Id");
                        dcGlobalCustomerData.Add("Note_Deal_Id", "Note_Deal_Id");

                        dtCustCpty.Columns.Add("Deal_Type");
                        dcGlobalCustomerData.Add("Deal_Type", "Deal_Type");

                        dtCustCpty.Columns.Add("Parent_Deal_ID");
                        dcGlobalCustomerData.Add("Parent_Deal_ID", "Parent_Deal_ID");

                        dtCustCpty.Columns.Add("Verified_YN");
                        dcGlobalCustomerData.Add("Verified_YN", "Verified_YN");

                        dtCustCpty.Columns.Add("Active_YNFlag");
                        dcGlobalCustomerData.Add("Active_YNFlag", "Active_YNFlag");

                        dtCustCpty.Columns.Add("Note_Ref");
                        dcGlobalCustomerData.Add("Note_Ref", "Note_Ref");

                        dtCustCpty.Columns.Add("Order_Status");
                        dcGlobalCustomerData.Add("Order_Status", "Order_Status");

                    }
                    // One grid row is added per dtProduct row at the same index. The grid was
                    // emptied at the start, so Rows[i] is always the row that was just added.
                    // Rows.Add() with no values starts every cell as DBNull.
                    for (int i = 0; i <= dtProduct.Rows.Count - 1; i++)
                    {
                        dtCustCpty.Rows.Add();

                        // Leg and direction are trimmed; the other fields are copied exactly as
                        // stored.
                        dtCustCpty.Rows[i]["clmnCustomerLeg"] = dtProduct.Rows[i]["Deal_Customer_Type"].ToString().Trim();
                        dtCustCpty.Rows[i]["clmnCustomerDealDirection"] = dtProduct.Rows[i]["BS_Direction"].ToString().Trim();
                        dtCustCpty.Rows[i]["clmnCustomerName"] = dtProduct.Rows[i]["Customer_Name"];
                        dtCustCpty.Rows[i]["clmnCustomerId"] = dtProduct.Rows[i]["Customer_Id"];
                        dtCustCpty.Rows[i]["clmnRMName"] = dtProduct.Rows[i]["RM_Name"];
                        dtCustCpty.Rows[i]["clmnCustomerRMId"] = dtProduct.Rows[i]["RM_Id"];
                        dtCustCpty.Rows[i]["clmnBookName"] = dtProduct.Rows[i]["Book_Name"];
                        dtCustCpty.Rows[i]["Verified_YN"] = dtProduct.Rows[i]["Verified_YN"];
                        dtCustCpty.Rows[i]["Active_YNFlag"] = dtProduct.Rows[i]["Active_YNFlag"];
                        dtCustCpty.Rows[i]["Order_Status"] = dtProduct.Rows[i]["Order_Status"];

                        try
                        {
                            // A value that IsNumeric rejects becomes 0. If the conversion still
                            // fails, for example for a value outside the Int32 range, the empty
                            // catch swallows it and the cell stays empty while the loop goes on.
                            if (IsNumeric(dtProduct.Rows[i]["No_Of_Shares"]))
                            {
                                dtCustCpty.Rows[i]["clmnCustomerQuantity"] = Convert.ToInt32(dtProduct.Rows[i]["No_Of_Shares"]);
                            }
                            else
                            {
                                dtCustCpty.Rows[i]["clmnCustomerQuantity"] = 0;
                            }
                        }
                        catch (Exception caste)
                        {
                        }

                        try
                        {
                            // Notional is always formatted as text with two decimals, so 1234.5
                            // becomes "1234.50", using the current culture's decimal separator. A
                            // DBNull amount makes Convert.ToDecimal throw InvalidCastException,
                            // which is swallowed and leaves the cell empty.
                            int iNoofDecimals = 2; // Maintaining 2 digit for Customer Gird for Notional

                            string sNoofDecimalFormat = "{0:F" + iNoofDecimals + "}";

                            dtCustCpty.Rows[i]["clmnCustomerNotional"] = string.Format(sNoofDecimalFormat, Convert.ToDecimal(dtProduct.Rows[i]["Nominal_Amt"]));


                        }
                        catch (Exception caste)
                        {
                        }

                        try
                        {
                            int iNoofDecimals = 2; // Maintaining 2 digit for Customer Gird for Customer Price

                            string sNoofDecimalFormat = "{0:F" + iNoofDecimals + "}";

                            // Same two-decimal formatting as the notional: a Customer_Price of
                            // 99.125 gives "99.13" under the default rounding of the F format. A
                            // value that cannot be converted leaves the cell empty.
                            dtCustCpty.Rows[i]["clmnCustomerPrice"] = string.Format(sNoofDecimalFormat, Convert.ToDecimal(dtProduct.Rows[i]["Customer_Price"]));
                        }
                        catch (Exception caste)
                        {
                        }

                        dtCustCpty.Rows[i]["clmnCustomerCurrency"] = dtProduct.Rows[i]["Currency"];

                        if (dtCustomerGridDynamicColumnDetails != null)
                        {
                            for (int j = 0; j <= dtCustomerGridDynamicColumnDetails.Rows.Count - 1; j++)
                            {
                                try
                                {
                                    // The value is read from the workflow table by the column's
                                    // NoteDealsColumn name at the same row index. A missing column
                                    // or a missing row throws, and only this one field is skipped.
                                    string sValue = dtDynamicCustGridWFLData.Rows[i][dtCustomerGridDynamicColumnDetails.Rows[j]["NoteDealsColumn"].ToString().Trim()].ToString();
                                    // Only AMOUNT columns with numeric text are reformatted. A
                                    // numeric SourcingLink sets the number of decimals, so "4"
                                    // with a value of 12.5 gives "12.5000". Without it two
                                    // decimals are used. Values of every other type are stored as
                                    // read.
                                    if (dtCustomerGridDynamicColumnDetails.Rows[j]["Type"].ToString().ToUpper() == "AMOUNT" && sValue != null && IsNumeric(sValue))
                                    {
                                        if (IsNumeric(dtCustomerGridDynamicColumnDetails.Rows[j]["SourcingLink"]))
                                        {
                                            int iNoofDecimals = Convert.ToInt32(dtCustomerGridDynamicColumnDetails.Rows[j]["SourcingLink"].ToString());
                                            sValue = string.Format("{0:F" + iNoofDecimals + "}", Convert.ToDecimal(sValue));

                                        }
                                        else
                                        {
                                            int iNoofDecimals = 2; // Maintaining 2 digit for Customer Gird for Dynamic Fields

                                            string sNoofDecimalFormat = "{0:F" + iNoofDecimals + "}";

                                            sValue = string.Format(sNoofDecimalFormat, Convert.ToDecimal(sValue));
                                        }
                                    }
                                    dtCustCpty.Rows[i][dtCustomerGridDynamicColumnDetails.Rows[j]["ColumnName"].ToString()] = sValue;
                                }
                                catch (Exception ext)
                                {
                                }
                            }
                        }

                        // Note_Ref is taken from Reference_Number, not from a Note_Ref column in
                        // dtProduct.
                        dtCustCpty.Rows[i]["Note_Deal_Id"] = dtProduct.Rows[i]["Note_Deal_Id"];
                        dtCustCpty.Rows[i]["Deal_Type"] = dtProduct.Rows[i]["Deal_Type"];
                        dtCustCpty.Rows[i]["Parent_Deal_ID"] = dtProduct.Rows[i]["Parent_Deal_ID"];
                        dtCustCpty.Rows[i]["Note_Ref"] = dtProduct.Rows[i]["Reference_Number"];
                    }

                    // In pooling mode an extra blank Customer/Buy row is appended after the copied
                    // deals. Its Note_Ref is the row count after the add, so with three product
                    // rows it gets 4.
                    if (isPoolingMode)
                    {
                        dtCustCpty.Rows.Add();
                        dtCustCpty.Rows[dtCustCpty.Rows.Count - 1]["clmnCustomerLeg"] = "Customer";
                        dtCustCpty.Rows[dtCustCpty.Rows.Count - 1]["clmnCustomerDealDirection"] = "Buy";

                        dtCustCpty.Rows[dtCustCpty.Rows.Count - 1]["clmnCustomerId"] = "0";
                        dtCustCpty.Rows[dtCustCpty.Rows.Count - 1]["clmnCustomerRMId"] = 0;
                        dtCustCpty.Rows[dtCustCpty.Rows.Count - 1]["Note_Ref"] = dtCustCpty.Rows.Count;
                        dtCustCpty.Rows[dtCustCpty.Rows.Count - 1]["Note_Deal_Id"] = "";

                        DataRow drowdyn = null;

                        if (dtCustomerGridDynamicColumnDetails != null)
                        {
                            if (dtCustomerGridDynamicColumnDetails.Columns.Count > 0 && dtCustomerGridDynamicColumnDetails.Rows.Count > 0)
                            {
                                // Configured default values go only into this appended row, and
                                // only for columns the grid actually has, so rows copied from
                                // existing deals keep their values.
                                if (dtCustomerGridDynamicColumnDetails.Select("DefaultValue<>''").Length > 0)
                                {
                                    foreach (DataRow drow in dtCustomerGridDynamicColumnDetails.Select("DefaultValue<>''"))
                                    {
                                        drowdyn = drow;
                                        if (dtCustCpty.Columns.Contains(drowdyn["ColumnName"].ToString()))
                                        {
                                            dtCustCpty.Rows[dtCustCpty.Rows.Count - 1][drowdyn["ColumnName"].ToString()] = drowdyn["DefaultValue"].ToString().Trim();
                                        }

                                    }
                                }
                            }

                            // Empty DATE or DATETIME cells in the appended row are set to the
                            // current date or date-time, formatted by Core_Date. This happens only
                            // when sConfgReplaceBlankDates is "YES" in any letter case.
                            for (int j = 0; j <= dtCustomerGridDynamicColumnDetails.Rows.Count - 1; j++)
                            {
                                if (dtCustomerGridDynamicColumnDetails.Rows[j]["Type"].ToString().ToUpper() == "DATE")
                                {
                                    if (dtCustCpty.Rows[dtCustCpty.Rows.Count - 1][dtCustomerGridDynamicColumnDetails.Rows[j]["ColumnName"].ToString()].ToString() == "")
                                    {
                                        if (sConfgReplaceBlankDates.ToUpper() == "YES")
                                            dtCustCpty.Rows[dtCustCpty.Rows.Count - 1][dtCustomerGridDynamicColumnDetails.Rows[j]["ColumnName"].ToString()] = PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(Convert.ToDateTime(DateTime.Now));
                                    }
                                }
                                else if (dtCustomerGridDynamicColumnDetails.Rows[j]["Type"].ToString().ToUpper() == "DATETIME")
                                {
                                    if (dtCustCpty.Rows[dtCustCpty.Rows.Count - 1][dtCustomerGridDynamicColumnDetails.Rows[j]["ColumnName"].ToString()].ToString() == "")
                                    {
                                        if (sConfgReplaceBlankDates.ToUpper() == "YES")
                                            dtCustCpty.Rows[dtCustCpty.Rows.Count - 1][dtCustomerGridDynamicColumnDetails.Rows[j]["ColumnName"].ToString()] = PelroRio.NDLib.Core.Com.Core_Date.PelroRioDateTime(Convert.ToDateTime(DateTime.Now));
                                    }
                                }

                            }

                        }

                    }


                }
                else
                {

                    // For a new deal, default rows are seeded only when the standard fixed columns
                    // exist. In UDFMET mode without amend the grid therefore stays empty and
                    // oCustgrid is not reassigned.
                    if (dtCustCpty.Columns.Count > 0 && dtCustCpty.Columns.Contains("clmnCustomerLeg"))
                    {
                        //Create 2 default rows for CounterParty and Customer row if  dtCustCpty is empty
                        if (sHedgingType.ToUpper() == "BACK TO BACK")
                        {
                            // BACK TO BACK seeds two rows in a fixed order: CounterParty/Sell with
                            // Note_Ref 1, then Customer/Buy with Note_Ref 2. Both start with zero
                            // customer and RM ids. A hedging type that matches none of the
                            // branches seeds no rows.
                            dtCustCpty.Rows.Add();
                            dtCustCpty.Rows[0]["clmnCustomerLeg"] = "CounterParty";
                            dtCustCpty.Rows[0]["clmnCustomerDealDirection"] = "Sell";
                            dtCustCpty.Rows[0]["clmnCustomerId"] = "0";
                            dtCustCpty.Rows[0]["clmnCustomerRMId"] = 0;
                            dtCustCpty.Rows[0]["Note_Ref"] = 1;
                            dtCustCpty.Rows[0]["Note_Deal_Id"] = "";

                            dtCustCpty.Rows.Add();
                            dtCustCpty.Rows[1]["clmnCustomerLeg"] = "Customer";
                            dtCustCpty.Rows[1]["clmnCustomerDealDirection"] = "Buy";
                            dtCustCpty.Rows[1]["clmnCustomerId"] = "0";
                            dtCustCpty.Rows[1]["clmnCustomerRMId"] = 0;
                            dtCustCpty.Rows[1]["Note_Ref"] = 2;
                            dtCustCpty.Rows[1]["Note_Deal_Id"] = "";
                        }
                        else if (sHedgingType.ToUpper() == "POOLING")
                        {
                            if (dtCustomergridExcel != null && dtCustomergridExcel.Rows.Count > 0)
                            {
                                // Only the excel rows whose ReferenceNumber equals this deal's
                                // reference are used, with quotes escaped as for the dropdown
                                // filter.
                                DataRow[] deal = dtCustomergridExcel.Select("ReferenceNumber ='" + drData["ReferenceNumber"].ToString().Replace("'", "''") + "'");

                                int iCounter = 1;

                                // When the excel data exists but no row matches this reference, no
                                // rows are seeded at all, not the default pair.
                                if (deal.Length > 0)
                                {
                                    foreach (DataRow item in deal)
                                    {
                                        dtCustCpty.Rows.Add();

                                        // Leg and direction are copied only if the excel table has
                                        // those columns; otherwise the cells stay empty.
                                        if (dtCustomergridExcel.Columns.Contains("Deal_Customer_Type"))
                                            dtCustCpty.Rows[dtCustCpty.Rows.Count - 1]["clmnCustomerLeg"] = item["Deal_Customer_Type"].ToString(); 
                                            
                                        
                                        if (dtCustomergridExcel.Columns.Contains("DealDirection"))
                                            dtCustCpty.Rows[dtCustCpty.Rows.Count - 1]["clmnCustomerDealDirection"] = item["DealDirection"].ToString(); 
                                        
                                        dtCustCpty.Rows[dtCustCpty.Rows.Count - 1]["clmnCustomerId"] = "0";
                                        dtCustCpty.Rows[dtCustCpty.Rows.Count - 1]["clmnCustomerRMId"] = 0;
                                        // Note_Ref numbers the matched rows 1, 2, 3… in the order
                                        // Select returned them.
                                        dtCustCpty.Rows[dtCustCpty.Rows.Count - 1]["Note_Ref"] = iCounter;
                                        dtCustCpty.Rows[dtCustCpty.Rows.Count - 1]["Note_Deal_Id"] = "";

                                        iCounter += 1;
                                    }
                                }
                            }
                            else
                            {
                                // With no excel data, POOLING falls back to the same
                                // CounterParty/Sell and Customer/Buy pair as BACK TO BACK.
                                dtCustCpty.Rows.Add();
                                dtCustCpty.Rows[0]["clmnCustomerLeg"] = "CounterParty";
                                dtCustCpty.Rows[0]["clmnCustomerDealDirection"] = "Sell";
                                dtCustCpty.Rows[0]["clmnCustomerId"] = "0";
                                dtCustCpty.Rows[0]["clmnCustomerRMId"] = 0;
                                dtCustCpty.Rows[0]["Note_Ref"] = 1;
                                dtCustCpty.Rows[0]["Note_Deal_Id"] = "";


                                dtCustCpty.Rows.Add();
                                dtCustCpty.Rows[1]["clmnCustomerLeg"] = "Customer";
                                dtCustCpty.Rows[1]["clmnCustomerDealDirection"] = "Buy";
                                dtCustCpty.Rows[1]["clmnCustomerId"] = "0";
                                dtCustCpty.Rows[1]["clmnCustomerRMId"] = 0;
                                dtCustCpty.Rows[1]["Note_Ref"] = 2;
                                dtCustCpty.Rows[1]["Note_Deal_Id"] = "";
                            }
                        }
                        else if (sHedgingType.ToUpper() == "DYNAMIC")
                        {
                                // DYNAMIC seeds a single Customer/Buy row with Note_Ref 1.
                                dtCustCpty.Rows.Add();
                                dtCustCpty.Rows[0]["clmnCustomerLeg"] = "Customer";
                                dtCustCpty.Rows[0]["clmnCustomerDealDirection"] = "Buy";
                                dtCustCpty.Rows[0]["clmnCustomerId"] = "0";
                                dtCustCpty.Rows[0]["clmnCustomerRMId"] = 0;
                                dtCustCpty.Rows[0]["Note_Ref"] = 1;
                                dtCustCpty.Rows[0]["Note_Deal_Id"] = "";
                        }
                        else if (sHedgingType.ToUpper() == "MARKET")
                        {
                            // MARKET seeds a single CounterParty/Sell row with Note_Ref 1.
                            dtCustCpty.Rows.Add();
                            dtCustCpty.Rows[0]["clmnCustomerLeg"] = "CounterParty";
                            dtCustCpty.Rows[0]["clmnCustomerDealDirection"] = "Sell";
                            dtCustCpty.Rows[0]["clmnCustomerId"] = "0";
                            dtCustCpty.Rows[0]["clmnCustomerRMId"] = 0;
                            dtCustCpty.Rows[0]["Note_Ref"] = 1;
                            dtCustCpty.Rows[0]["Note_Deal_Id"] = "";


                        }

                        DataRow drowdyn = null;

                        if (dtCustomerGridDynamicColumnDetails != null)
                        {
                            if (dtCustomerGridDynamicColumnDetails.Columns.Count > 0 && dtCustomerGridDynamicColumnDetails.Rows.Count > 0)
                            {
                                if (dtCustomerGridDynamicColumnDetails.Select("DefaultValue<>''").Length>0)
                                {
                                    // Unlike the amend pooling path, defaults here are written
                                    // into every seeded row. A default whose column is missing
                                    // from the grid is skipped.
                                    foreach (DataRow drow in dtCustomerGridDynamicColumnDetails.Select("DefaultValue<>''"))
                                    {
                                        drowdyn = drow;
                                        if (dtCustCpty.Columns.Contains(drowdyn["ColumnName"].ToString()))
                                        {
                                            for (int k = 0; k <= dtCustCpty.Rows.Count - 1; k++)
                                            {
                                                dtCustCpty.Rows[k][drowdyn["ColumnName"].ToString()] = drowdyn["DefaultValue"].ToString().Trim();
                                            }
                                        }

                                    }
                                }

                            }


                            // Blank DATE and DATETIME cells in every seeded row get the current
                            // date or date-time when sConfgReplaceBlankDates is "YES". This runs
                            // after the defaults above, so a configured default date is never
                            // overwritten.
                            if (sConfgReplaceBlankDates.ToUpper() == "YES" && dtCustomerGridDynamicColumnDetails != null)
                            {

                                for (int j = 0; j <= dtCustomerGridDynamicColumnDetails.Rows.Count - 1; j++)
                                {

                                    if (dtCustomerGridDynamicColumnDetails.Rows[j]["Type"].ToString().ToUpper() == "DATE")
                                    {
                                        for (int k = 0; k <= dtCustCpty.Rows.Count - 1; k++)
                                        {

                                            if (dtCustCpty.Rows[k][dtCustomerGridDynamicColumnDetails.Rows[j]["ColumnName"].ToString()].ToString() == "")
                                            {
                                                dtCustCpty.Rows[k][dtCustomerGridDynamicColumnDetails.Rows[j]["ColumnName"].ToString()] = PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(Convert.ToDateTime(DateTime.Now));
                                            }
                                        }
                                    }
                                    else if (dtCustomerGridDynamicColumnDetails.Rows[j]["Type"].ToString().ToUpper() == "DATETIME")
                                    {
                                        for (int k = 0; k <= dtCustCpty.Rows.Count - 1; k++)
                                        {

                                            if (dtCustCpty.Rows[k][dtCustomerGridDynamicColumnDetails.Rows[j]["ColumnName"].ToString()].ToString() == "")
                                            {
                                                dtCustCpty.Rows[k][dtCustomerGridDynamicColumnDetails.Rows[j]["ColumnName"].ToString()] = PelroRio.NDLib.Core.Com.Core_Date.PelroRioDateTime(Convert.ToDateTime(DateTime.Now));
                                            }
                                        }
                                    }


                                }


                            }


                        }



                    }

                }


                // oCustgrid is reassigned only when the grid has rows; with zero rows it keeps
                // whatever value it held before. It has one entry per grid row.
                if (dtCustCpty.Rows.Count > 0)
                {
                    oCustgrid = new CustGridDynamicColumnDetails[dtCustCpty.Rows.Count][];
                    for (int i = 0; i < dtCustCpty.Rows.Count; i++)
                    {

                        // The conversion runs again on each pass, so each grid row gets its own
                        // array of dynamic column details.
                        CustGridDynamicColumnDetails[] local = dtCustomerGridDynamicColumnDetails.ToList<CustGridDynamicColumnDetails>().ToArray();
                        oCustgrid[i] = local;
                    }
                }

                // The end message is logged only when every step succeeded; a failure skips it and
                // goes straight to the rethrow.
                LogExecution.debugMessage("createCustomerGridData ended.");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

    }
}
