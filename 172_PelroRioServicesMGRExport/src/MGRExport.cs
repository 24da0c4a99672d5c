/*
 * Sends records to the SaveUCP product service and then marks the source data as processed. The
 * records come from database views, uploaded Excel workbooks or XML supplied by the caller. Most
 * imports follow the same path: they fetch the template settings, rebuild the logger, and load a
 * fixed-length file schema from the template document to define the target columns. They then copy
 * matching source columns into a table, serialize it with DataTable.WriteXml, call SaveUCP under
 * the UCP template name found for the template, event and product, and flag the rows through
 * DBMGRExport. Calls on one instance share the logger and the current template setting held in
 * fields, and each import replaces them. The class also runs pledge batches, migration batches,
 * script export and two fee computations.
 */
namespace PelroRio.Services.MGRExport
{
    using DocumentFormat.OpenXml;
    using DocumentFormat.OpenXml.Packaging;
    using DocumentFormat.OpenXml.Spreadsheet;
    using PelroRio.DataContracts.INTMap;
    using PelroRio.DataContracts.Enums;
    using PelroRio.DataContracts.UCPCTL;
    using PelroRio.NDLib.Core.Com;
    using PelroRio.NDLib.Core.ExtendedMethods;
    using PelroRio.NDLib.IO.File;
    using PelroRio.NDLib.IO.File.FixedLength.Structure;
    using PelroRio.Services.INTMAP;
    using PelroRio.Services.UCPCTL;
    using PelroRio.SVCLib.Core.Com;
    using PelroRio.SVCLib.Core.LSS;
    using PelroRio.SVCLib.Core.Util;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Text.RegularExpressions;

    /// <summary>
    /// Each public method is a separate entry point of IMGRExport. They share oDB and the fields
    /// below, so one instance carries the logger and template setting of whichever call ran last
    /// into later calls.
    /// </summary>
    public class MGRExport : IMGRExport
    {
        /// <summary>
        /// Created by the constructor through InitializeClassObject. InitializeLog then replaces it
        /// in the view, Excel-less and RIS imports, and InitializeClassObjectWithFileName replaces
        /// it in the pledge and migration batches. A replacement stays in place for every later
        /// call on the same instance.
        /// </summary>
        private Logger oLogger;
        /// <summary>
        /// All database reads and flag updates go through this object. It receives the logger built
        /// in the constructor, and this class never hands it any later replacement of oLogger.
        /// </summary>
        private DBMGRExport oDB;
        /// <summary>
        /// Assigned a new service instance at the start of each view import, ProcessData and
        /// ProcessData_RIS. It is used only to fetch the hard-drive template info whose log folder
        /// and debug flag drive InitializeLog.
        /// </summary>
        private FinIQINTMAPService oINTMAP;
        /// <summary>
        /// LogPath and the two growth settings below are written only by InitializeLog, which reads
        /// them back straight away to configure the new logger.
        /// </summary>
        private string LogPath;
        private bool ControlLogFileGrowth;
        /// <summary>
        /// Defaults to 1024 in InitializeLog when the ini value is missing or is not a whole
        /// number.
        /// </summary>
        private int MaximumSizeAllowedForLogFileInKiloBytes;

        /// <summary>
        /// Holds the template settings from the most recent GetINTMAPSetting call.
        /// GetValue_interface reads TemplateDocumentPath from it for every cell, so an Excel import
        /// must assign it before calling ImportDataFromExcelFile_interface. The Excel imports also
        /// take their archive folder, file name and extension from it.
        /// </summary>
        private PelroRioCommunicationTemplateDetailDTO oINTMAPSetting;

        public MGRExport()
        {
            // The field is still null at this point, so InitializeClassObject always builds a new
            // logger here. That logger must exist before the next step, because DBMGRExport takes
            // it as a constructor argument.
            oLogger = InitializeClassObject(oLogger);

            oDB = new DBMGRExport(oLogger);
        }

        /// <summary>
        /// Batch import from GetData. The filtered rows are sent to SaveUCP in a single XML
        /// document. Each created product then has its Rule_Output_History row flagged, and the
        /// method either flags the bonds or deletes the created note master ids, depending on
        /// whether SaveUCP returned one result per row sent. It returns false on the first failed
        /// database flag. Any thrown error is logged by its inner exception and rethrown as
        /// PelroRioServiceException.
        /// </summary>
        public bool ImportDataFromViewOldBeforeOneByOneChange09052019(string UserID, string Product, string Event, string Template, long EntityId, string EntityName)
        {
            PelroRioHardDriveTemplateDetailsDTO oFTPINTMAP;
            FileSchema oFileSchema;
            DataTable dtData;
            DataTable dtDataFromXML;
            string sNoteMasterIds = string.Empty;
            string Ucp_Template_Name = String.Empty;
            string strTemplateId = String.Empty;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                oINTMAP = new FinIQINTMAPService();
                // Fetched before InitializeLog because it supplies the log folder and the debug
                // flag. Convert.ToInt32 throws OverflowException for an entity id outside the int
                // range, which the catch below wraps like any other error.
                oFTPINTMAP = oINTMAP.GetHardDriveTemplateInfo(Template, Convert.ToInt32(EntityId), Product, Event);

                var hardDriveTemplateSettingDTO = new PelroRioHardDriveTemplateDetailsDTO();

                oFileSchema = new FileSchema();
                FixedLengthFile fLFile = new FixedLengthFile(Convert.ToInt64(EntityId));

                InitializeLog(oFTPINTMAP, UserID, "", EntityName);

                // Stores the communication template in the shared field. Its TemplateDocumentPath
                // names the schema document that is read two steps later.
                oINTMAPSetting = GetINTMAPSetting(Template, Event, Product, Convert.ToInt64(EntityId));

                // The test compares exact runtime types, so a subclass of the hard-drive DTO would
                // not match. Convert.ChangeType to the object's own type returns the same
                // instance.
                if (oINTMAPSetting.GetType() == typeof(PelroRioHardDriveTemplateDetailsDTO))
                {
                    hardDriveTemplateSettingDTO = (PelroRioHardDriveTemplateDetailsDTO)Convert.ChangeType(oINTMAPSetting, typeof(PelroRioHardDriveTemplateDetailsDTO));
                }

                // The whole template document is read as text. Its Body.Fields give the names and
                // order of the columns sent to SaveUCP.
                oFileSchema = fLFile.GetFileSchema(File.ReadAllText(oINTMAPSetting.TemplateDocumentPath));

                // Only column 0 of the mapping rows is kept, as the UCP template name. With
                // several rows the last one wins. With no rows the name stays empty, which later
                // clears all data in the branch that handles other templates.
                DataTable dtTemplate_Event_ProductName = oDB.GetTemplate_Event_ProductName(Template, Event, Product);

                for (int int_row = 0; int_row <= dtTemplate_Event_ProductName.Rows.Count - 1; int_row++)
                {
                    Ucp_Template_Name = dtTemplate_Event_ProductName.Rows[int_row][0].ToString();
                    dtTemplate_Event_ProductName.Rows[int_row][1].ToString();
                    dtTemplate_Event_ProductName.Rows[int_row][2].ToString();
                    dtTemplate_Event_ProductName.Rows[int_row][3].ToString();
                }

                // The table name becomes the element name of every row in the WriteXml output, so
                // SaveUCP receives dtDataFromXML elements. PledgeUnpledgeSecurities builds the
                // same element name by hand.
                dtDataFromXML = new DataTable("dtDataFromXML");

                dtData = new DataTable("dtData");
                DataTable dtData_forNoteDealID = new DataTable("dtData_forNoteDealID");

                // One string column is added per schema field, in schema order. Duplicate field
                // names in the schema would make Columns.Add throw DuplicateNameException.
                for (int int_Fld = 0; int_Fld < oFileSchema.Body.Fields.Count(); int_Fld++)
                {
                    dtDataFromXML.Columns.Add(oFileSchema.Body.Fields[int_Fld].fieldName);
                }

                dtData = oDB.GetData();

                // The template id is inserted unquoted into the filter expressions below, so it
                // must read as a value the DataTable expression parser accepts, such as a number.
                strTemplateId = oDB.DB_GetTemplateId(Template);

                // For cash adjustments the method keeps cash payment rows plus this template's
                // WITHDRAWAL and DEPOSIT rows. The second table keeps only the template rows,
                // whose Note_Deal_Id values are flagged in bonds later. Each Select is checked for
                // Length > 0 first because CopyToDataTable throws InvalidOperationException on an
                // empty sequence. An empty result becomes a new empty table instead.
                if (Ucp_Template_Name.ToUpper() == "CASH_ADJUSTMENT")
                {
                    if (dtData.Rows.Count > 0)
                        dtData = dtData.Select("RH_Payment_Type = 'CASH' or (Template_Id = " + strTemplateId + " and (transaction_code = 'WITHDRAWAL' or transaction_code = 'DEPOSIT'))").Length > 0 ? dtData.Select("RH_Payment_Type = 'CASH' or (Template_Id = " + strTemplateId + " and (transaction_code = 'WITHDRAWAL' or transaction_code = 'DEPOSIT'))").CopyToDataTable() : new DataTable("dtData");

                    if (dtData.Rows.Count > 0)
                        dtData_forNoteDealID = dtData.Select(" Template_Id = " + strTemplateId + " and (transaction_code = 'WITHDRAWAL' or transaction_code = 'DEPOSIT')").Length > 0 ? dtData.Select("Template_Id = " + strTemplateId + " and (transaction_code = 'WITHDRAWAL' or transaction_code = 'DEPOSIT')").CopyToDataTable() : new DataTable("dtData");
                }
                else if (Ucp_Template_Name.ToUpper() == "SHARE_ADJUSTMENT")
                {
                    if (dtData.Rows.Count > 0)
                        dtData = dtData.Select("RH_Payment_Type = 'SHARE' or (Template_Id = " + strTemplateId + " and (transaction_code = 'SCRAD' or transaction_code = 'SDRAD'))").Length > 0 ? dtData.Select("RH_Payment_Type = 'SHARE' or (Template_Id = " + strTemplateId + " and (transaction_code = 'SCRAD' or transaction_code = 'SDRAD'))").CopyToDataTable() : new DataTable("dtData");

                    if (dtData.Rows.Count > 0)
                        dtData_forNoteDealID = dtData.Select(" Template_Id = " + strTemplateId + " and (transaction_code = 'SCRAD' or transaction_code = 'SDRAD')").Length > 0 ? dtData.Select(" Template_Id = " + strTemplateId + " and (transaction_code = 'SCRAD' or transaction_code = 'SDRAD')").CopyToDataTable() : new DataTable("dtData");
                }
                else
                {
                    dtData = new DataTable("dtData");
                }

                if (dtData.Rows.Count > 0)
                {
                    // One target row is added per source row. Only columns whose names exist in
                    // both tables are copied, as strings, and the other schema columns stay
                    // DBNull. For example, with schema fields A, B and C and view columns A, C and
                    // D, the method copies A and C, leaves B null and drops D.
                    for (int int_row = 0; int_row < dtData.Rows.Count; int_row++)
                    {
                        dtDataFromXML.Rows.Add();

                        for (int int_Col = 0; int_Col < dtDataFromXML.Columns.Count; int_Col++)
                        {
                            if (dtData.Columns.Contains(dtDataFromXML.Columns[int_Col].ColumnName))
                            {
                                dtDataFromXML.Rows[dtDataFromXML.Rows.Count - 1].SetField(dtDataFromXML.Columns[int_Col].ColumnName, dtData.Rows[int_row][dtDataFromXML.Columns[int_Col].ColumnName].ToString());
                            }
                        }
                    }

                    // Marks the added rows Unchanged before serialization.
                    dtDataFromXML.AcceptChanges();

                    // WriteXml encodes the space in this column name when it writes the element
                    // name, so SaveUCP receives an encoded HEDGING TYPE element.
                    if (dtDataFromXML.Columns.Contains("Hedging_Type1"))
                        dtDataFromXML.Columns["Hedging_Type1"].ColumnName = "HEDGING TYPE";

                    ProductDetailsResponse[] arrProductCreated = null;

                    StringWriter sw = new StringWriter();
                    // Because the table belongs to no DataSet, WriteXml wraps all rows in a
                    // DocumentElement root and writes one dtDataFromXML child per row.
                    dtDataFromXML.WriteXml(sw);

                    string xmlDataContent = sw.ToString();

                    IUCP_UCPCTL oUCP = new UCP_UCPCTL();
                    // A single call covers every row. The loop below reads the results by position
                    // and treats result n as belonging to dtData row n.
                    arrProductCreated = oUCP.SaveUCP(xmlDataContent, UserID, Ucp_Template_Name, "INSERT", "-1", "", "");
                    // A non-zero NoteMasterID counts as created, and the RH_ID at the same
                    // position is flagged in Rule_Output_History. If that update fails the method
                    // returns false at once, and products and flags made for earlier results
                    // remain. A zero id only logs a warning and leaves its row unflagged.
                    for (int int_product = 0; int_product < arrProductCreated.Length; int_product++)
                    {
                        if (arrProductCreated[int_product].NoteMasterID != 0)
                        {
                            if (!oDB.DB_UpdateFlagROH(dtData.Rows[int_product]["RH_ID"].ToString(), UserID))
                            {
                                oLogger.LogErrorMessage("Error occured while updating Rule_Output_History. Check SQLErrors.");
                                return false;
                            }

                            // The separator is appended after every id, so the string always ends
                            // with a spare "','" while it is being built.
                            sNoteMasterIds = sNoteMasterIds + arrProductCreated[int_product].NoteMasterID.ToString() + "','";
                        }
                        else
                        {
                            oLogger.LogWarningMessage("Record not processed. " + arrProductCreated[int_product].WarningMessage);
                        }
                    }

                    if (sNoteMasterIds.Length > 0)
                    {
                        // Removes the trailing three-character separator. For example, ids 11 and
                        // 12 give "11','12','", which is cut to "11','12".
                        sNoteMasterIds = sNoteMasterIds.Substring(0, sNoteMasterIds.Length - 3);
                    }

                    // Compares the number of results with the number of rows sent, not the number
                    // of non-zero ids, so a full-length result array containing warnings still
                    // takes the bonds branch.
                    if (arrProductCreated.Length == dtDataFromXML.Rows.Count)
                    {
                        // The note-deal table holds only this template's WITHDRAWAL, DEPOSIT,
                        // SCRAD or SDRAD rows. When it has no rows the join gives an empty string,
                        // which is still passed to DB_UpdateFlagBonds.
                        string[] oStringArray = dtData_forNoteDealID.AsEnumerable().Select(s => s.Field<string>("Note_Deal_Id")).ToArray();
                        string sNoteDealIds = string.Join("','", oStringArray);

                        if (!oDB.DB_UpdateFlagBonds(sNoteDealIds, Ucp_Template_Name))
                        {
                            oLogger.LogErrorMessage("Error occured while updating flag in Bonds. Check SQLErrors.");
                            return false;
                        }

                        oLogger.LogInformationMessage("NoteMasterIds generated : '" + sNoteMasterIds + "'");
                    }
                    else
                    {
                        // When fewer results came back than rows were sent, the note master ids
                        // created in this run are deleted again.
                        if (!oDB.DB_DeleteNoteMasterIds(sNoteMasterIds))
                        {
                            oLogger.LogErrorMessage("Error occured while updating flag in Bonds. Check SQLErrors.");
                            return false;
                        }

                        oLogger.LogInformationMessage("No NotemasterIds generated.");
                    }
                }
                else
                {
                    oLogger.LogInformationMessage("No NotemasterIds generated.");
                }

                return true;
            }
            catch (Exception ex)
            {
                if (ex.InnerException != null)
                    oLogger.LogErrorMessage("Error in function 'ImportData' " + ex.InnerException.ToString());

                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Imports every row from GetDataForTemplateSecurities without a template filter, sends
        /// them in one SaveUCP call, and flags each created product's source row through DealRef at
        /// the same position. It returns false on the first failed flag update. An empty query
        /// result returns true and writes nothing to the log.
        /// </summary>
        public bool ImportDataFromViewForTemplateSecurities(string UserID, string Product, string Event, string Template, long EntityId, string EntityName)
        {
            PelroRioHardDriveTemplateDetailsDTO oFTPINTMAP;
            FileSchema oFileSchema;
            DataTable dtData;
            DataTable dtDataFromXML;
            string Ucp_Template_Name = String.Empty;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                oINTMAP = new FinIQINTMAPService();
                oFTPINTMAP = oINTMAP.GetHardDriveTemplateInfo(Template, Convert.ToInt32(EntityId), Product, Event);

                var hardDriveTemplateSettingDTO = new PelroRioHardDriveTemplateDetailsDTO();

                oFileSchema = new FileSchema();
                FixedLengthFile fLFile = new FixedLengthFile(Convert.ToInt64(EntityId));

                InitializeLog(oFTPINTMAP, UserID, "", EntityName);

                oINTMAPSetting = GetINTMAPSetting(Template, Event, Product, Convert.ToInt64(EntityId));

                if (oINTMAPSetting.GetType() == typeof(PelroRioHardDriveTemplateDetailsDTO))
                {
                    hardDriveTemplateSettingDTO = (PelroRioHardDriveTemplateDetailsDTO)Convert.ChangeType(oINTMAPSetting, typeof(PelroRioHardDriveTemplateDetailsDTO));
                }

                oFileSchema = fLFile.GetFileSchema(File.ReadAllText(oINTMAPSetting.TemplateDocumentPath));

                DataTable dtTemplate_Event_ProductName = oDB.GetTemplate_Event_ProductName(Template, Event, Product);

                for (int int_row = 0; int_row <= dtTemplate_Event_ProductName.Rows.Count - 1; int_row++)
                {
                    Ucp_Template_Name = dtTemplate_Event_ProductName.Rows[int_row][0].ToString();
                    dtTemplate_Event_ProductName.Rows[int_row][1].ToString();
                    dtTemplate_Event_ProductName.Rows[int_row][2].ToString();
                    dtTemplate_Event_ProductName.Rows[int_row][3].ToString();
                }

                dtDataFromXML = new DataTable("dtDataFromXML");

                dtData = new DataTable("dtData");

                for (int int_Fld = 0; int_Fld < oFileSchema.Body.Fields.Count(); int_Fld++)
                {
                    dtDataFromXML.Columns.Add(oFileSchema.Body.Fields[int_Fld].fieldName);
                }

                // This query's rows go straight into the column copy below. Only columns whose
                // names match schema fields reach SaveUCP.
                dtData = oDB.GetDataForTemplateSecurities();

                if (dtData.Rows.Count > 0)
                {
                    for (int int_row = 0; int_row < dtData.Rows.Count; int_row++)
                    {
                        dtDataFromXML.Rows.Add();

                        for (int int_Col = 0; int_Col < dtDataFromXML.Columns.Count; int_Col++)
                        {
                            if (dtData.Columns.Contains(dtDataFromXML.Columns[int_Col].ColumnName))
                            {
                                dtDataFromXML.Rows[dtDataFromXML.Rows.Count - 1].SetField(dtDataFromXML.Columns[int_Col].ColumnName, dtData.Rows[int_row][dtDataFromXML.Columns[int_Col].ColumnName].ToString());
                            }
                        }
                    }

                    dtDataFromXML.AcceptChanges();

                    if (dtDataFromXML.Columns.Contains("Hedging_Type1"))
                        dtDataFromXML.Columns["Hedging_Type1"].ColumnName = "HEDGING TYPE";

                    ProductDetailsResponse[] arrProductCreated = null;

                    StringWriter sw = new StringWriter();
                    dtDataFromXML.WriteXml(sw);

                    string xmlDataContent = sw.ToString();

                    IUCP_UCPCTL oUCP = new UCP_UCPCTL();
                    arrProductCreated = oUCP.SaveUCP(xmlDataContent, UserID, Ucp_Template_Name, "INSERT", "-1", "", "");
                    for (int int_product = 0; int_product < arrProductCreated.Length; int_product++)
                    {
                        if (arrProductCreated[int_product].NoteMasterID != 0)
                        {
                            // The result index is used as the dtData row index, so result n flags
                            // the DealRef of source row n.
                            if (!oDB.DB_UpdateFlagForTemplateSecurities(dtData.Rows[int_product]["DealRef"].ToString()))
                            {
                                oLogger.LogErrorMessage("Error occured while updating Note_Master. Check SQLErrors.");
                                return false;
                            }
                        }
                        else
                        {
                            oLogger.LogWarningMessage("Record not processed. " + arrProductCreated[int_product].WarningMessage);
                        }
                    }

                }

                return true;
            }
            catch (Exception ex)
            {
                if (ex.InnerException != null)
                    oLogger.LogErrorMessage("Error in function 'ImportData' " + ex.InnerException.ToString());

                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Imports the first sheet of an uploaded workbook. The method removes blank rows,
        /// normalizes date columns, sends every row to SaveUCP in one call, then moves the source
        /// file into the archive folder. Any exception is logged with its innermost error and stack
        /// trace and turns into a false return rather than a thrown error. Rows that SaveUCP
        /// rejects are logged but do not change the result.
        /// </summary>
        public bool ImportDataFromExcel(string UserID, string Product, string Event, string Template, string EntityId, byte[] FileData)
        {
            try
            {
                DataTable dt_UCP = new DataTable("dt_UCP");
                FixedLengthFile fLFile;
                FileSchema oFileSchema;
                PelroRioHardDriveTemplateDetailsDTO hardDriveTemplateSettingDTO = new PelroRioHardDriveTemplateDetailsDTO();
                ExportChannelType eExportChannel;

                DateTime dt;

                StringWriter sw;
                string xmlDataContent;

                ProductDetailsResponse[] arrProductCreated = null;

                String Ucp_Template_Name = String.Empty;
                string ArchiveFilePath = string.Empty;

                oLogger.WriteMethodBeginDebugSymbol();
                // The channel is fixed to HardDrive here and below, so the switch after SaveUCP
                // always takes the hard-drive branch.
                eExportChannel = ExportChannelType.HardDrive;
                // EntityId arrives as a string. A non-numeric value throws FormatException, which
                // the outer catch turns into false.
                fLFile = new FixedLengthFile(Convert.ToInt64(EntityId));
                oFileSchema = new FileSchema();

                oLogger.LogDebugMessage("Start of function for Getting INTMapping Setting in Readfile service function");

                oINTMAPSetting = GetINTMAPSetting(Template, Event, Product, Convert.ToInt64(EntityId));

                if (oINTMAPSetting.GetType() == typeof(PelroRioHardDriveTemplateDetailsDTO))
                {
                    eExportChannel = ExportChannelType.HardDrive;
                    hardDriveTemplateSettingDTO = (PelroRioHardDriveTemplateDetailsDTO)Convert.ChangeType(oINTMAPSetting, typeof(PelroRioHardDriveTemplateDetailsDTO));
                }

                oLogger.LogDebugMessage("End of function for Getting INTMapping Setting in Readfile service function");

                oLogger.LogDebugMessage("Start of function for FileSchema in ReadFile Service Function");

                oFileSchema = fLFile.GetFileSchema(File.ReadAllText(oINTMAPSetting.TemplateDocumentPath));

                oLogger.LogDebugMessage("End of function for FileSchema in ReadFile Service Function");

                DataTable dtTemplate_Event_ProductName = oDB.GetTemplate_Event_ProductName(Template, Event, Product);

                for (int int_row = 0; int_row <= dtTemplate_Event_ProductName.Rows.Count - 1; int_row++)
                {
                    Ucp_Template_Name = dtTemplate_Event_ProductName.Rows[int_row][0].ToString();
                    dtTemplate_Event_ProductName.Rows[int_row][1].ToString();
                    dtTemplate_Event_ProductName.Rows[int_row][2].ToString();
                    dtTemplate_Event_ProductName.Rows[int_row][3].ToString();
                }

                // Gives the fixed-length file helper the current logger before the workbook is
                // read.
                fLFile.LogIt = oLogger;
                // The local file name from the hard-drive settings becomes the temporary
                // workbook's file name. When the setting is not exactly the hard-drive DTO type,
                // the value comes from the empty DTO created above.
                ArchiveFilePath = hardDriveTemplateSettingDTO.LocalFileName;
                dt_UCP = ImportDataFromExcelFile_interface(FileData, Convert.ToInt32(EntityId), ArchiveFilePath);
                // Renaming the table sets the element name of every row in the XML sent to
                // SaveUCP.
                dt_UCP.TableName = "dt_UCP";

                // Delete blank rows
                DataRow[] blankRows = dt_UCP.AsEnumerable().Where(row => row.ItemArray.All(field => field.ToString().Equals(""))).ToArray();
                // The blank rows were collected into an array first because removing rows from
                // Rows while enumerating it would throw. DBNull.ToString() returns an empty
                // string, so null cells count as blank, but a cell holding spaces does not.
                for (int int_row = 0; int_row < blankRows.Length; int_row++)
                {
                    dt_UCP.Rows.Remove(blankRows[int_row]);
                }



                // A field counts as a date field when its dataFormat is non-empty. The format text
                // itself is not applied: every date is rewritten to the fixed pattern below.
                FieldSchema[] arrDateFields = oFileSchema.Body.Fields.FindAll(x => x.dataFormat != "").ToArray();

                // Intersect uses ordinal, case-sensitive string comparison. A date field whose
                // workbook column is spelt differently, or is missing, is skipped.
                string[] commonFieldsBetweenDatatableAndUCP = dt_UCP.Columns.Cast<DataColumn>().Select(x => x.ColumnName).ToArray().Intersect(arrDateFields.Select(x => x.fieldName).ToArray()).ToArray();

                for (int int_row = 0; int_row < dt_UCP.Rows.Count; int_row++)
                {
                    for (int int_Col = 0; int_Col < commonFieldsBetweenDatatableAndUCP.Length; int_Col++)
                    {
                        try
                        {
                            // TryParse uses the current culture. A parsed value is rewritten as a
                            // two-digit day, the culture's abbreviated month name and the year,
                            // where yyy prints at least three digits, so four-digit years stay
                            // whole. Values that GetValue_interface already converted from serial
                            // numbers are parsed again here.
                            if (DateTime.TryParse(dt_UCP.Rows[int_row][commonFieldsBetweenDatatableAndUCP[int_Col]].ToString(), out dt))
                            {
                                dt_UCP.Rows[int_row][commonFieldsBetweenDatatableAndUCP[int_Col]] = dt.ToString("dd-MMM-yyy");
                            }
                            else if (dt_UCP.Rows[int_row][commonFieldsBetweenDatatableAndUCP[int_Col]].ToString().Equals("00000000") ||
                                dt_UCP.Rows[int_row][commonFieldsBetweenDatatableAndUCP[int_Col]].ToString().Equals("00/00/0000") ||
                                dt_UCP.Rows[int_row][commonFieldsBetweenDatatableAndUCP[int_Col]].ToString().Trim() == "")
                            {
                                // The placeholder values 00000000 and 00/00/0000 and blank cells
                                // are replaced by the current date from Core_Date. Any other
                                // unparseable text is left as it is and sent to SaveUCP unchanged.
                                dt_UCP.Rows[int_row][commonFieldsBetweenDatatableAndUCP[int_Col]] = Core_Date.PelroRioCurrentDate();
                            }
                        }
                        catch
                        {
                            // If reading or writing the cell throws, only the 00000000 placeholder
                            // is still replaced, and the loop moves on to the next cell.
                            if (dt_UCP.Rows[int_row][commonFieldsBetweenDatatableAndUCP[int_Col]].ToString().Equals("00000000"))
                            {
                                dt_UCP.Rows[int_row][commonFieldsBetweenDatatableAndUCP[int_Col]] = Core_Date.PelroRioCurrentDate();
                            }
                        }
                    }
                }

                sw = new StringWriter();
                dt_UCP.WriteXml(sw);

                xmlDataContent = sw.ToString();

                IUCP_UCPCTL oUCP = new UCP_UCPCTL();

                // Every row goes in one call. Created ids are logged and zero ids produce
                // warnings, but neither outcome affects the return value.
                arrProductCreated = oUCP.SaveUCP(xmlDataContent, UserID, Ucp_Template_Name, "INSERT", "-1", "", "");
                for (int int_product = 0; int_product < arrProductCreated.Length; int_product++)
                {
                    if (arrProductCreated[int_product].NoteMasterID != 0)
                    {
                        oLogger.LogInformationMessage(arrProductCreated[int_product].NoteMasterID.ToString());
                    }
                    else
                    {
                        oLogger.LogWarningMessage("Record not processed. " + arrProductCreated[int_product].WarningMessage);
                    }
                }

                switch (eExportChannel)
                {
                    case ExportChannelType.HardDrive:
                        // Archiving runs only when an archive folder is configured. The folder is
                        // created if it does not exist yet.
                        if (oINTMAPSetting.ArchiveFilePath != string.Empty)
                        {
                            if (!Directory.Exists(oINTMAPSetting.ArchiveFilePath))
                            {
                                oLogger.LogInformationMessage("Archive path does not exist. Creating archive path.");
                                Directory.CreateDirectory(oINTMAPSetting.ArchiveFilePath);
                            }

                            // The archive name is the local file name plus a timestamp with a
                            // 12-hour clock and an AM/PM designator, followed by the source
                            // extension. For example, ORD with xlsx gives
                            // ORD_<yyyyMMdd>_<hh-mm-ss>-PM.xlsx.
                            ArchiveFilePath = oINTMAPSetting.ArchiveFilePath + "\\" + oINTMAPSetting.LocalFileName + DateTime.Now.ToString("_yyyyMMdd_hh-mm-ss-tt") + "." + oINTMAPSetting.SourceFileExtension;
                            // The source file is read from the hard-drive settings' local folder.
                            // If it is missing, ReadAllBytes throws and the method returns false
                            // even though SaveUCP has already saved the rows.
                            string ProcessedFileFullPath = hardDriveTemplateSettingDTO.LocalFolderName + "\\" + oINTMAPSetting.LocalFileName + "." + oINTMAPSetting.SourceFileExtension;
                            byte[] sMessageContent = File.ReadAllBytes(ProcessedFileFullPath);
                            // WriteAllBytes replaces the file if the same name already exists
                            // within the same second.
                            File.WriteAllBytes(ArchiveFilePath, sMessageContent);

                            // The source file is removed only after its content has been written
                            // to the archive.
                            File.Delete(ProcessedFileFullPath);
                        }
                        else
                        {
                            oLogger.LogInformationMessage("Archive path not defined. File will not be archived.");
                        }

                        break;
                }

                oLogger.LogInformationMessage("****************File Data import successful.*****************");
                return true;
            }
            catch (Exception ex)
            {
                // GetBaseException walks to the innermost exception, so the logged error is the
                // root cause rather than any wrapper.
                oLogger.LogErrorMessage("Error : " + ex.GetBaseException().ToString());
                oLogger.LogErrorMessage("Stack : " + ex.StackTrace.ToString());
                return false;
            }
        }

        /// <summary>
        /// Runs the same steps as ImportDataFromExcel with the same inputs. The difference is at
        /// the end: the archive step copies the source file into the archive folder and leaves the
        /// source file where it is.
        /// </summary>
        public bool ImportDataFromExcel_Web(string UserID, string Product, string Event, string Template, string EntityId, byte[] FileData)
        {
            try
            {
                DataTable dt_UCP = new DataTable("dt_UCP");
                FixedLengthFile fLFile;
                FileSchema oFileSchema;
                PelroRioHardDriveTemplateDetailsDTO hardDriveTemplateSettingDTO = new PelroRioHardDriveTemplateDetailsDTO();
                ExportChannelType eExportChannel;

                DateTime dt;

                StringWriter sw;
                string xmlDataContent;

                ProductDetailsResponse[] arrProductCreated = null;

                String Ucp_Template_Name = String.Empty;
                string ArchiveFilePath = string.Empty;

                oLogger.WriteMethodBeginDebugSymbol();
                eExportChannel = ExportChannelType.HardDrive;
                fLFile = new FixedLengthFile(Convert.ToInt64(EntityId));
                oFileSchema = new FileSchema();

                oLogger.LogDebugMessage("Start of function for Getting INTMapping Setting in Readfile service function");

                oINTMAPSetting = GetINTMAPSetting(Template, Event, Product, Convert.ToInt64(EntityId));

                if (oINTMAPSetting.GetType() == typeof(PelroRioHardDriveTemplateDetailsDTO))
                {
                    eExportChannel = ExportChannelType.HardDrive;
                    hardDriveTemplateSettingDTO = (PelroRioHardDriveTemplateDetailsDTO)Convert.ChangeType(oINTMAPSetting, typeof(PelroRioHardDriveTemplateDetailsDTO));
                }

                oLogger.LogDebugMessage("End of function for Getting INTMapping Setting in Readfile service function");

                oLogger.LogDebugMessage("Start of function for FileSchema in ReadFile Service Function");

                oFileSchema = fLFile.GetFileSchema(File.ReadAllText(oINTMAPSetting.TemplateDocumentPath));

                oLogger.LogDebugMessage("End of function for FileSchema in ReadFile Service Function");

                DataTable dtTemplate_Event_ProductName = oDB.GetTemplate_Event_ProductName(Template, Event, Product);

                for (int int_row = 0; int_row <= dtTemplate_Event_ProductName.Rows.Count - 1; int_row++)
                {
                    Ucp_Template_Name = dtTemplate_Event_ProductName.Rows[int_row][0].ToString();
                    dtTemplate_Event_ProductName.Rows[int_row][1].ToString();
                    dtTemplate_Event_ProductName.Rows[int_row][2].ToString();
                    dtTemplate_Event_ProductName.Rows[int_row][3].ToString();
                }

                fLFile.LogIt = oLogger;
                ArchiveFilePath = hardDriveTemplateSettingDTO.LocalFileName;
                // As in ImportDataFromExcel, oINTMAPSetting has just been assigned, which
                // GetValue_interface needs while reading the workbook.
                dt_UCP = ImportDataFromExcelFile_interface(FileData, Convert.ToInt32(EntityId), ArchiveFilePath);
                dt_UCP.TableName = "dt_UCP";

                // Delete blank rows
                DataRow[] blankRows = dt_UCP.AsEnumerable().Where(row => row.ItemArray.All(field => field.ToString().Equals(""))).ToArray();
                for (int int_row = 0; int_row < blankRows.Length; int_row++)
                {
                    dt_UCP.Rows.Remove(blankRows[int_row]);
                }



                FieldSchema[] arrDateFields = oFileSchema.Body.Fields.FindAll(x => x.dataFormat != "").ToArray();

                string[] commonFieldsBetweenDatatableAndUCP = dt_UCP.Columns.Cast<DataColumn>().Select(x => x.ColumnName).ToArray().Intersect(arrDateFields.Select(x => x.fieldName).ToArray()).ToArray();

                for (int int_row = 0; int_row < dt_UCP.Rows.Count; int_row++)
                {
                    for (int int_Col = 0; int_Col < commonFieldsBetweenDatatableAndUCP.Length; int_Col++)
                    {
                        try
                        {
                            if (DateTime.TryParse(dt_UCP.Rows[int_row][commonFieldsBetweenDatatableAndUCP[int_Col]].ToString(), out dt))
                            {
                                dt_UCP.Rows[int_row][commonFieldsBetweenDatatableAndUCP[int_Col]] = dt.ToString("dd-MMM-yyy");
                            }
                            else if (dt_UCP.Rows[int_row][commonFieldsBetweenDatatableAndUCP[int_Col]].ToString().Equals("00000000") ||
                                dt_UCP.Rows[int_row][commonFieldsBetweenDatatableAndUCP[int_Col]].ToString().Equals("00/00/0000") ||
                                dt_UCP.Rows[int_row][commonFieldsBetweenDatatableAndUCP[int_Col]].ToString().Trim() == "")
                            {
                                dt_UCP.Rows[int_row][commonFieldsBetweenDatatableAndUCP[int_Col]] = Core_Date.PelroRioCurrentDate();
                            }
                        }
                        catch
                        {
                            if (dt_UCP.Rows[int_row][commonFieldsBetweenDatatableAndUCP[int_Col]].ToString().Equals("00000000"))
                            {
                                dt_UCP.Rows[int_row][commonFieldsBetweenDatatableAndUCP[int_Col]] = Core_Date.PelroRioCurrentDate();
                            }
                        }
                    }
                }

                sw = new StringWriter();
                dt_UCP.WriteXml(sw);

                xmlDataContent = sw.ToString();

                IUCP_UCPCTL oUCP = new UCP_UCPCTL();

                // One call for all rows. Warnings are logged and the method still reports success.
                arrProductCreated = oUCP.SaveUCP(xmlDataContent, UserID, Ucp_Template_Name, "INSERT", "-1", "", "");
                for (int int_product = 0; int_product < arrProductCreated.Length; int_product++)
                {
                    if (arrProductCreated[int_product].NoteMasterID != 0)
                    {
                        oLogger.LogInformationMessage(arrProductCreated[int_product].NoteMasterID.ToString());
                    }
                    else
                    {
                        oLogger.LogWarningMessage("Record not processed. " + arrProductCreated[int_product].WarningMessage);
                    }
                }

                switch (eExportChannel)
                {
                    case ExportChannelType.HardDrive:
                        if (oINTMAPSetting.ArchiveFilePath != string.Empty)
                        {
                            if (!Directory.Exists(oINTMAPSetting.ArchiveFilePath))
                            {
                                oLogger.LogInformationMessage("Archive path does not exist. Creating archive path.");
                                Directory.CreateDirectory(oINTMAPSetting.ArchiveFilePath);
                            }

                            // Uses the same timestamped archive name as ImportDataFromExcel, so
                            // two runs within the same second write the same archive path.
                            ArchiveFilePath = oINTMAPSetting.ArchiveFilePath + "\\" + oINTMAPSetting.LocalFileName + DateTime.Now.ToString("_yyyyMMdd_hh-mm-ss-tt") + "." + oINTMAPSetting.SourceFileExtension;
                            string ProcessedFileFullPath = hardDriveTemplateSettingDTO.LocalFolderName + "\\" + oINTMAPSetting.LocalFileName + "." + oINTMAPSetting.SourceFileExtension;
                            byte[] sMessageContent = File.ReadAllBytes(ProcessedFileFullPath);
                            File.WriteAllBytes(ArchiveFilePath, sMessageContent);
                        }
                        else
                        {
                            oLogger.LogInformationMessage("Archive path not defined. File will not be archived.");
                        }

                        break;
                }

                oLogger.LogInformationMessage("****************File Data import successful.*****************");
                return true;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error : " + ex.GetBaseException().ToString());
                oLogger.LogErrorMessage("Stack : " + ex.StackTrace.ToString());
                return false;
            }
        }

        /// <summary>
        /// Imports rows from GetData one at a time. Each row becomes its own SaveUCP call, so a
        /// rejected row does not affect the others. After each created product the method flags
        /// Rule_Output_History. For note-deal rows it also flags bonds or funds, runs switch
        /// processing for SW rows, and finally flags Note_Deals. Failed flag updates are logged and
        /// processing continues, so the method returns true unless an exception is thrown.
        /// </summary>
        public bool ImportDataFromView(string UserID, string Product, string Event, string Template, long EntityId, string EntityName)
        {
            PelroRioHardDriveTemplateDetailsDTO oFTPINTMAP;
            FileSchema oFileSchema;
            DataTable dtData;
            DataTable dtTemplateData = new DataTable("dtTemp");
            DataTable dtDataFromXML;
            string Ucp_Template_Name = String.Empty;
            string strTemplateId = String.Empty;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                oINTMAP = new FinIQINTMAPService();
                oFTPINTMAP = oINTMAP.GetHardDriveTemplateInfo(Template, Convert.ToInt32(EntityId), Product, Event);

                var hardDriveTemplateSettingDTO = new PelroRioHardDriveTemplateDetailsDTO();

                oFileSchema = new FileSchema();
                FixedLengthFile fLFile = new FixedLengthFile(Convert.ToInt64(EntityId));

                InitializeLog(oFTPINTMAP, UserID, "", EntityName);

                oINTMAPSetting = GetINTMAPSetting(Template, Event, Product, Convert.ToInt64(EntityId));

                if (oINTMAPSetting.GetType() == typeof(PelroRioHardDriveTemplateDetailsDTO))
                {
                    hardDriveTemplateSettingDTO = (PelroRioHardDriveTemplateDetailsDTO)Convert.ChangeType(oINTMAPSetting, typeof(PelroRioHardDriveTemplateDetailsDTO));
                }

                oFileSchema = fLFile.GetFileSchema(File.ReadAllText(oINTMAPSetting.TemplateDocumentPath));
                DataTable dtTemplate_Event_ProductName = oDB.GetTemplate_Event_ProductName(Template, Event, Product);

                for (int int_row = 0; int_row <= dtTemplate_Event_ProductName.Rows.Count - 1; int_row++)
                {
                    Ucp_Template_Name = dtTemplate_Event_ProductName.Rows[int_row][0].ToString();
                    dtTemplate_Event_ProductName.Rows[int_row][1].ToString();
                    dtTemplate_Event_ProductName.Rows[int_row][2].ToString();
                    dtTemplate_Event_ProductName.Rows[int_row][3].ToString();
                }

                dtDataFromXML = new DataTable("dtDataFromXML");

                dtData = new DataTable("dtData");

                for (int int_Fld = 0; int_Fld < oFileSchema.Body.Fields.Count(); int_Fld++)
                {
                    dtDataFromXML.Columns.Add(oFileSchema.Body.Fields[int_Fld].fieldName);
                }

                dtData = oDB.GetData();

                strTemplateId = oDB.DB_GetTemplateId(Template);

                // Unlike the batch version, note-deal rows are picked by RH_Id = 0 rather than by
                // template id. There is also no branch for other templates, so any other UCP
                // template name keeps every row from GetData.
                if (Ucp_Template_Name.ToUpper() == "CASH_ADJUSTMENT")
                {
                    if (dtData.Rows.Count > 0)
                        dtData = dtData.Select("RH_Payment_Type = 'CASH' or (RH_Id = 0 and (transaction_code = 'WITHDRAWAL' or transaction_code = 'DEPOSIT'))").Length > 0 ? dtData.Select("RH_Payment_Type = 'CASH' or (RH_Id = 0 and (transaction_code = 'WITHDRAWAL' or transaction_code = 'DEPOSIT'))").CopyToDataTable() : new DataTable("dtData");
                }
                else if (Ucp_Template_Name.ToUpper() == "SHARE_ADJUSTMENT")
                {
                    if (dtData.Rows.Count > 0)
                        dtData = dtData.Select("RH_Payment_Type = 'SHARE' or (RH_Id = 0 and (transaction_code = 'SCRAD' or transaction_code = 'SDRAD'))").Length > 0 ? dtData.Select("RH_Payment_Type = 'SHARE' or (RH_Id = 0 and (transaction_code = 'SCRAD' or transaction_code = 'SDRAD'))").CopyToDataTable() : new DataTable("dtData");
                }

                if (dtData.Rows.Count > 0)
                {
                    for (int int_row = 0; int_row < dtData.Rows.Count; int_row++)
                    {
                        dtDataFromXML.Rows.Add();

                        for (int int_Col = 0; int_Col < dtDataFromXML.Columns.Count; int_Col++)
                        {
                            if (dtData.Columns.Contains(dtDataFromXML.Columns[int_Col].ColumnName))
                            {
                                dtDataFromXML.Rows[dtDataFromXML.Rows.Count - 1].SetField(dtDataFromXML.Columns[int_Col].ColumnName, dtData.Rows[int_row][dtDataFromXML.Columns[int_Col].ColumnName].ToString());
                            }
                        }
                    }

                    dtDataFromXML.AcceptChanges();

                    if (dtDataFromXML.Columns.Contains("Hedging_Type1"))
                        dtDataFromXML.Columns["Hedging_Type1"].ColumnName = "HEDGING TYPE";

                    // Clone copies only the schema, including the renamed HEDGING TYPE column.
                    // Each pass clears the copy and imports one row, so every XML document holds
                    // exactly one row.
                    dtTemplateData = dtDataFromXML.Clone();

                    for (int int_row = 0; int_row < dtDataFromXML.Rows.Count; int_row++)
                    {
                        dtTemplateData.Clear();
                        dtTemplateData.ImportRow(dtDataFromXML.Rows[int_row]);

                        ProductDetailsResponse[] arrProductCreated = null;

                        StringWriter sw = new StringWriter();
                        dtTemplateData.WriteXml(sw);
                        string xmlDataContent = sw.ToString();

                        // The full single-row XML is logged at information level before it is
                        // sent.
                        oLogger.LogInformationMessage(xmlDataContent);

                        IUCP_UCPCTL oUCP = new UCP_UCPCTL();
                        // The results apply to one source row, so int_row, not the result index,
                        // ties them back to dtData.
                        arrProductCreated = oUCP.SaveUCP(xmlDataContent, UserID, Ucp_Template_Name, "INSERT", "-1", "", "");
                        for (int int_product = 0; int_product < arrProductCreated.Length; int_product++)
                        {

                            if (arrProductCreated[int_product].NoteMasterID != 0)
                            {
                                // Rule_Output_History is flagged even for note-deal rows whose
                                // RH_ID is 0. A failure is only logged.
                                if (!oDB.DB_UpdateFlagROH(dtData.Rows[int_row]["RH_ID"].ToString(), UserID))
                                {
                                    oLogger.LogErrorMessage("Error occured while updating Rule_Output_History for RH_Id " + dtData.Rows[int_row]["RH_ID"].ToString() + ". Check SQLErrors.");
                                }
                                // An RH_ID of 0 marks a row that came from the note-deal part of
                                // the filter. The single & and | evaluate every comparison but
                                // give the same outcome as && and ||. The method flags bonds when
                                // the row has this template and one of the four codes. Otherwise
                                // it flags funds, and for Application_Type SW it also runs switch
                                // processing.
                                if (dtData.Rows[int_row]["RH_ID"].ToString() == "0")
                                {
                                    if (dtData.Rows[int_row]["Template_Id"].ToString() == strTemplateId &
                                        (dtData.Rows[int_row]["transaction_code"].ToString() == "SCRAD" |
                                        dtData.Rows[int_row]["transaction_code"].ToString() == "SDRAD" |
                                        dtData.Rows[int_row]["transaction_code"].ToString() == "WITHDRAWAL" |
                                        dtData.Rows[int_row]["transaction_code"].ToString() == "DEPOSIT"))
                                    {
                                        if (!oDB.DB_UpdateFlagBonds(dtData.Rows[int_row]["Note_Deal_Id"].ToString(), Ucp_Template_Name))
                                        {
                                            oLogger.LogErrorMessage("Error occured while updating flag in Bonds for Note Deal Id " + dtData.Rows[int_row]["Note_Deal_Id"].ToString() + ". Check SQLErrors.");
                                        }
                                    }
                                    else
                                    {
                                        if (!oDB.DB_UpdateFlagFunds(dtData.Rows[int_row]["Note_Deal_Id"].ToString(), Ucp_Template_Name))
                                        {
                                            oLogger.LogErrorMessage("Error occured while updating flag in Funds for Note Master Id " + dtData.Rows[int_row]["Note_Deal_Id"].ToString() + ". Check SQLErrors.");
                                        }
                                        if (dtData.Rows[int_row]["Application_Type"].ToString() == "SW")
                                        {
                                            // Switch processing runs its own query and processes
                                            // all switch rows it returns, once for each SW row met
                                            // here.
                                            ProcessRecordsForSW(oFileSchema, strTemplateId, Ucp_Template_Name, UserID);
                                        }
                                    }
                                }
                                // Note-deal rows are identified in the log by Note_Deal_Id, and
                                // other rows by RH_ID.
                                if (dtData.Rows[int_row]["RH_ID"].ToString() == "0")
                                    oLogger.LogInformationMessage(dtData.Rows[int_row]["Note_Deal_Id"].ToString() + " : Deal inserted successfully with Note Master Id " + arrProductCreated[int_product].NoteMasterID.ToString());
                                else
                                    oLogger.LogInformationMessage(dtData.Rows[int_row]["RH_ID"].ToString() + " : Deal inserted successfully with Note Master Id " + arrProductCreated[int_product].NoteMasterID.ToString());

                                // Every product created here also gets its Note_Deals flag, keyed
                                // by the new note master id.
                                if (!oDB.DB_UpdateFlagNoteDeals(arrProductCreated[int_product].NoteMasterID.ToString()))
                                {
                                    oLogger.LogErrorMessage("Error occured while updating Note_Deals for Note_Master_Id " + arrProductCreated[int_product].NoteMasterID.ToString() + ". Check SQLErrors.");
                                }
                            }
                            else
                            {
                                if (dtData.Rows[int_row]["RH_ID"].ToString() == "0")
                                    oLogger.LogWarningMessage(dtData.Rows[int_row]["Note_Deal_Id"].ToString() + " : Record not processed. " + arrProductCreated[int_product].WarningMessage);
                                else
                                    oLogger.LogWarningMessage(dtData.Rows[int_row]["RH_ID"].ToString() + " : Record not processed. " + arrProductCreated[int_product].WarningMessage);
                            }
                        }

                    }
                }
                else
                {
                    oLogger.LogInformationMessage("No NotemasterIds generated.");
                }

                return true;
            }
            catch (Exception ex)
            {
                if (ex.InnerException != null)
                    oLogger.LogErrorMessage("Error in function 'ImportData' " + ex.InnerException.ToString());

                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Routes the call by template. Any non-empty template other than EQC, in any letter case,
        /// goes to ImportDataFromView. A null or empty template and EQC stay here: each row from
        /// GetDataFromView is sent to SaveUCP on its own after MOID and OrderQuantity checks, and
        /// results are logged at debug level only.
        /// </summary>
        public bool ProcessData(string UserID, string Product, string Event, string Template, long EntityId, string EntityName)
        {
            try
            {
                // For example, "Eqc" upper-cases to EQC and stays on this path, while "FUND" goes
                // to ImportDataFromView.
                if (!string.IsNullOrEmpty(Template) && Template.ToUpper() != "EQC")
                {
                    return ImportDataFromView(UserID, Product, Event, Template, EntityId, EntityName);
                }

                oINTMAP = new FinIQINTMAPService();
                var oFTPINTMAP = oINTMAP.GetHardDriveTemplateInfo(Template, Convert.ToInt32(EntityId), Product, Event);

                InitializeLog(oFTPINTMAP, UserID, "", EntityName);

                // The setting is stored in the shared field even though this path reads no schema
                // document.
                oINTMAPSetting = GetINTMAPSetting(Template, Event, Product, Convert.ToInt64(EntityId));

                DataTable dtData;
                DataTable dtTemplate_Event_ProductName = oDB.GetTemplate_Event_ProductName(Template, Event, Product);
                string Ucp_Template_Name = String.Empty;
                ProductDetailsResponse[] arrProductCreated = null;

                for (int int_row = 0; int_row <= dtTemplate_Event_ProductName.Rows.Count - 1; int_row++)
                {
                    Ucp_Template_Name = dtTemplate_Event_ProductName.Rows[int_row][0].ToString();
                }

                dtData = new DataTable("dtData");

                // Rows go to SaveUCP with the view's own column names, without the schema mapping
                // used by the other imports.
                dtData = oDB.GetDataFromView();

                if (dtData.Rows.Count > 0)
                {
                    DataTable dtTemp = new DataTable("dtTemp");
                    // The empty copy of the schema is reused: each pass clears it and imports one
                    // row, so each SaveUCP call carries a single row.
                    dtTemp = dtData.Clone();

                    for (int int_row = 0; int_row < dtData.Rows.Count; int_row++)
                    {
                        dtTemp.Clear();
                        dtTemp.ImportRow(dtData.Rows[int_row]);

                        try
                        {
                            if (dtTemp.Columns.Contains("MOID"))
                            {
                                // A blank MOID, or one that parses to zero such as 0.00, skips the
                                // row. Double.Parse uses the current culture. If parsing throws,
                                // for example on letters, the catch below logs the error, the
                                // continue is never reached, and the row is still sent.
                                if (string.IsNullOrEmpty(dtTemp.Rows[0]["MOID"].ToString()) || Double.Parse(dtTemp.Rows[0]["MOID"].ToString()) == 0)
                                {
                                    oLogger.LogDebugMessage("MOID is blank or 0 for ParentID - " + dtTemp.Rows[0]["ParentID"].ToString());
                                    continue;
                                }
                            }

                            if (dtTemp.Columns.Contains("OrderQuantity"))
                            {
                                // Rows with a blank or zero OrderQuantity are skipped in the same
                                // way, after the MOID check has passed.
                                if (string.IsNullOrEmpty(dtTemp.Rows[0]["OrderQuantity"].ToString()) || Double.Parse(dtTemp.Rows[0]["OrderQuantity"].ToString()) == 0)
                                {
                                    oLogger.LogDebugMessage("OrderQuantity is blank or 0 for MO Id - " + dtTemp.Rows[0]["MOID"].ToString());
                                    continue;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            oLogger.LogErrorMessage("Error in checking blank or 0 MOID or OrderQuantity.");
                            oLogger.LogErrorMessage(ex.Message);
                            oLogger.LogErrorMessage(ex.StackTrace);
                            if (ex.InnerException != null)
                            {
                                oLogger.LogErrorMessage(ex.InnerException.Message);
                            }

                        }

                        arrProductCreated = null;

                        StringWriter sw = new StringWriter();
                        dtTemp.WriteXml(sw);
                        string xmlDataContent = sw.ToString();

                        oLogger.LogDebugMessage(xmlDataContent);
                        IUCP_UCPCTL oUCP = new UCP_UCPCTL();
                        // Each call carries one row. Created ids and warnings are written at debug
                        // level and never stop the loop.
                        arrProductCreated = oUCP.SaveUCP(xmlDataContent, UserID, Ucp_Template_Name, "INSERT", "-1", "", "");
                        for (int int_product = 0; int_product < arrProductCreated.Length; int_product++)
                        {
                            if (arrProductCreated[int_product].NoteMasterID != 0)
                            {
                                oLogger.LogDebugMessage("Record processed successfully with note master id : " + arrProductCreated[int_product].NoteMasterID);
                            }
                            else
                            {
                                oLogger.LogDebugMessage(arrProductCreated[int_product].WarningMessage);
                            }
                        }
                    }
                }
                else
                {
                    oLogger.LogDebugMessage("No NotemasterIds generated.");
                }

                return true;
            }
            catch (Exception ex)
            {
                // This method has no finally block, so no end debug symbol is written on this
                // path.
                if (ex.InnerException != null)
                    oLogger.LogErrorMessage("Error in function 'ImportData' " + ex.InnerException.ToString());

                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Sends XML supplied by the caller to SaveUCP under the UCP template name mapped from the
        /// template, event and product. It returns a text message about the outcome.
        /// PledgeUnpledgeSecurities builds its XML and calls this method.
        /// </summary>
        public string ProcessData_RIS(string UserID, string Product, string Event, string Template, long EntityId, string EntityName, string dataXML)
        {
            PelroRioHardDriveTemplateDetailsDTO oFTPINTMAP;

            ProductDetailsResponse[] arrProductCreated = null;
            string Ucp_Template_Name = String.Empty;

            string RetunMessage = string.Empty;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oINTMAP = new FinIQINTMAPService();
                oFTPINTMAP = oINTMAP.GetHardDriveTemplateInfo(Template, Convert.ToInt32(EntityId), Product, Event);

                InitializeLog(oFTPINTMAP, UserID, "", EntityName);

                DataTable dtTemplate_Event_ProductName = oDB.GetTemplate_Event_ProductName(Template, Event, Product);

                for (int int_row = 0; int_row <= dtTemplate_Event_ProductName.Rows.Count - 1; int_row++)
                {
                    Ucp_Template_Name = dtTemplate_Event_ProductName.Rows[int_row][0].ToString();
                }

                DataSet ds = new DataSet();
                StringReader theReader;
                theReader = new StringReader(dataXML);
                // The DataSet is used only to count tables, and malformed XML throws here and is
                // wrapped. Zero tables, as with an empty root element, only produce a log line:
                // SaveUCP is still called with the same text.
                ds.ReadXml(theReader);
                int dsCount = ds.Tables.Count;
                if (dsCount == 0)
                {
                    oLogger.LogInformationMessage("No data to process.");
                }


                arrProductCreated = null;
                IUCP_UCPCTL objUCP = new UCP_UCPCTL();
                oLogger.LogInformationMessage(dataXML);
                // The caller's original string is sent, not a re-serialized form of the DataSet.
                arrProductCreated = objUCP.SaveUCP(dataXML, UserID, Ucp_Template_Name, "INSERT", "-1", "", "");
                // The message is overwritten for each result, so the last result decides the
                // return value. For example, an order 501 followed by a warning "X" returns "X".
                // An empty result array returns an empty string.
                for (int int_product = 0; int_product < arrProductCreated.Length; int_product++)
                {
                    if (arrProductCreated[int_product].NoteMasterID != 0)
                    {
                        oLogger.LogInformationMessage("Record processed successfully with note master id : " + arrProductCreated[int_product].NoteMasterID);
                        RetunMessage = "Order " + arrProductCreated[int_product].NoteMasterID + " placed successfully.";
                    }
                    else
                    {
                        oLogger.LogErrorMessage("Record not processed. " + arrProductCreated[int_product].WarningMessage);
                        RetunMessage = arrProductCreated[int_product].WarningMessage;
                    }
                }
                return RetunMessage;
            }
            catch (Exception ex)
            {
                if (ex.InnerException != null)
                    oLogger.LogErrorMessage("Error in function 'ProcessData' " + ex.InnerException.ToString());

                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// The FaultException carries only the innermost exception message back to the service
        /// client.
        /// </summary>
        public Read_Common_Data[] ReadOrgCode_Product_OneTime()
        {
            try
            {
                return oDB.DB_ReadOrgCode_ProductOneTime().ToList<Read_Common_Data>().ToArray();
            }
            catch (Exception e)
            {
                throw new System.ServiceModel.FaultException(e.GetBaseException().Message);
            }
        }

        /// <summary>
        /// The template code goes straight to the database query, and the rows come back as an
        /// array.
        /// </summary>
        public Read_Common_Data[] BOProcessing_CommonData(string template_code)
        {
            try
            {
                return oDB.DB_BOProcessing_CommonData(template_code).ToList<Read_Common_Data>().ToArray();

            }
            catch (Exception e)
            {
                throw new System.ServiceModel.FaultException(e.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Writes the uploaded bytes to a workbook in the temp folder, overwriting any file of the
        /// same name. It opens the workbook read-only, reads the first sheet in workbook order, and
        /// builds an all-string table. Spreadsheet row 1 supplies the column names and every later
        /// row becomes a data row. Errors are logged and rethrown so the calling import's catch
        /// handles them.
        /// </summary>
        internal DataTable ImportDataFromExcelFile_interface(byte[] FileData, long ientity, string name)
        {
            try
            {
                DataTable tbl;

                String sPath = String.Empty;
                tbl = new DataTable();

                // The temp folder comes from the DOCGEN_TEMP_PATH entity setting and falls back to
                // C:\temp when that setting is empty. The folder must already exist for the write
                // below to succeed.
                sPath = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DOCGEN_TEMP_PATH", ientity, "");
                if (sPath == string.Empty)
                {
                    sPath = @"C:\temp";
                }

                File.WriteAllBytes(sPath + "\\" + name + ".xlsx", FileData);
                using (SpreadsheetDocument doc = SpreadsheetDocument.Open(sPath + "\\" + name + ".xlsx", false))
                {
                    tbl = new DataTable();
                    // GetFirstChild takes the first sheet listed in the workbook, whatever its
                    // name.
                    Sheet theSheet = doc.WorkbookPart.Workbook.Sheets.GetFirstChild<Sheet>();
                    WorksheetPart wsPart = (WorksheetPart)(doc.WorkbookPart.GetPartById(theSheet.Id));
                    SheetData data = wsPart.Worksheet.GetFirstChild<SheetData>();
                    foreach (Row row in data.Descendants<Row>())
                    {
                        // Header cells become column names. A repeated header text makes
                        // Columns.Add throw DuplicateNameException, and an empty header gets a
                        // default name such as Column1. Only cells present in the XML are
                        // enumerated, so a missing header cell shifts later names one place left.
                        if (row.RowIndex == 1)
                        {
                            int int_column = 0;
                            foreach (Cell cell in row.Descendants<Cell>())
                            {
                                tbl.Columns.Add(GetValue_interface(doc, cell, int_column, ientity));
                                int_column++;
                            }
                        }
                        else
                        {
                            // Data rows follow the order of the row elements, and spreadsheet rows
                            // absent from the file simply produce no table row.
                            tbl.Rows.Add();
                            int int_Row = 0;
                            foreach (Cell cell in row.Elements<Cell>())
                            {
                                // Cells missing inside a row are filled with empty strings up to
                                // the cell's own column. For example, cells in A and C give column
                                // 0 the A value, column 1 an empty string and column 2 the C
                                // value. A cell to the right of the last header column has no
                                // table column and throws.
                                int int_ColValue = Convert.ToInt32(ConvertColumnNameToNumber(GetColumnName(cell.CellReference)));

                                if (int_Row < int_ColValue)
                                {
                                    do
                                    {
                                        tbl.Rows[tbl.Rows.Count - 1][int_Row] = "";
                                        int_Row++;
                                    } while (int_Row < int_ColValue);
                                }

                                tbl.Rows[tbl.Rows.Count - 1][int_Row] = GetValue_interface(doc, cell, int_Row, ientity);
                                int_Row++;
                            }
                        }
                    }

                    return tbl;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error : " + ex.GetBaseException().ToString());
                oLogger.LogDebugMessage("Stack : " + ex.StackTrace);
                throw ex;
            }
        }

        /// <summary>
        /// Returns one cell's text for column index i. The method re-reads the schema from
        /// oINTMAPSetting's TemplateDocumentPath on every call and treats a column as a date when a
        /// field with a non-empty dataFormat has a sequence equal to i + 1, because schema sequence
        /// is one-based and i is zero-based. Header cells pass through here as well.
        /// </summary>
        private string GetValue_interface(SpreadsheetDocument doc, Cell cell, int i, Int64 EntityId)
        {
            FixedLengthFile fLFile = new FixedLengthFile(Convert.ToInt64(EntityId));
            FieldSchema[] arrDateFields = fLFile.GetFileSchema(File.ReadAllText(oINTMAPSetting.TemplateDocumentPath)).Body.Fields.FindAll(x => x.dataFormat != "").ToArray();

            SharedStringTablePart stringTablePart = doc.WorkbookPart.SharedStringTablePart;

            // A cell with no value, or with no child elements, gives an empty string.
            if (cell.CellValue == null || cell.ChildElements.Count == 0)
            {
                return "";
            }

            string value = cell.CellValue.Text;

            // A shared-string cell stores an index into the workbook's string table, and the
            // string at that index is returned.
            if (cell.DataType != null && cell.DataType.Value == CellValues.SharedString)
                return stringTablePart.SharedStringTable.ChildElements.GetItem(int.Parse(value)).InnerText;
            else if (cell.CellValue != null)
            {
                // Other cells in a date column must hold an OLE Automation serial number. It is
                // converted with FromOADate and formatted in the current culture, while
                // non-numeric text there makes double.Parse throw. Cells outside date columns
                // return their raw stored text.
                if (arrDateFields.Where(stringToCheck => stringToCheck.sequence == i + 1).ToArray().Length != 0)
                {
                    return DateTime.FromOADate(double.Parse(cell.CellValue.Text)).ToString();
                }
                else
                {
                    return cell.CellValue.Text;
                }
            }
            else
            {
                return value;
            }
        }

        /// <summary>
        /// Turns column letters into a zero-based column index. The loop walks the letters from
        /// last to first. The last letter counts A as 0 and earlier letters count A as 1, which
        /// gives Z = 25, AA = 26, AZ = 51, BA = 52 and ZZ = 701. Anything other than one or more
        /// upper-case letters, including an empty string, throws ArgumentException.
        /// </summary>
        public static int ConvertColumnNameToNumber(string columnName)
        {
            Regex alpha = new Regex("^[A-Z]+$");
            if (!alpha.IsMatch(columnName)) throw new ArgumentException();

            char[] characters = columnName.ToCharArray();
            Array.Reverse(characters);

            int sum = 0;
            for (int i = 0; i < characters.Length; i++)
            {
                char letter = characters[i];
                int current = i == 0 ? letter - 65 : letter - 64; // ASCII 'A' = 65
                sum += current * (int)Math.Pow(26, i);
            }
            return sum;
        }

        /// <summary>
        /// Returns the first run of letters in a cell reference, for example AB from AB12. A
        /// reference without letters gives an empty string, which ConvertColumnNameToNumber then
        /// rejects. Lower-case letters pass here but are rejected there.
        /// </summary>
        public static string GetColumnName(string cellReference)
        {
            Regex regex = new Regex("[A-Za-z]+");
            var match = regex.Match(cellReference);
            return match.Value;
        }

        /// <summary>
        /// Fetches the communication template settings from a new FinIQINTMAPService on each call,
        /// with the entity id narrowed to int. Any error propagates to the caller.
        /// </summary>
        internal PelroRioCommunicationTemplateDetailDTO GetINTMAPSetting(string TemplateCode, string EventCode, string ProductCode, long EntityId)
        {
            try
            {
                var templateInfo = new PelroRioCommunicationTemplateDetailDTO();

                FinIQINTMAPService objser = new FinIQINTMAPService();

                templateInfo = objser.GetTemplateInfo(TemplateCode, Convert.ToInt32(EntityId), ProductCode, EventCode);

                return templateInfo;


            }
            catch (Exception ErrException)
            {
                throw ErrException;
            }
        }

        private void InitializeLog(PelroRioHardDriveTemplateDetailsDTO oFTPINTMAP, string UserID, string p_strCallingMode, string EntityName)
        {
            // The log folder from the template is used when it exists. Otherwise the folder part
            // of the ini ServiceLogPath setting is used.
            if (Microsoft.VisualBasic.FileIO.FileSystem.DirectoryExists(oFTPINTMAP.LogFilePath))
            {
                LogPath = oFTPINTMAP.LogFilePath;
            }
            else
            {
                LogPath = Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", ""));
            }

            // Replaces the shared logger, so every later message from this instance, including
            // those from methods called afterwards, goes to the new log.
            oLogger = new Logger(UserID, p_strCallingMode, EntityName, LogPath, false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));
            // Growth control is on when the trimmed, upper-cased value starts with Y. For example
            // " yes" turns it on and "No" leaves it off.
            ControlLogFileGrowth = PELRORIO_INI_READER.Instance().Read("Log", "ControlLogFileGrowth", "").Trim().ToUpper().StartsWith("Y");
            // A missing or non-numeric maximum falls back to 1024 kilobytes.
            if (!int.TryParse(PELRORIO_INI_READER.Instance().Read("Log", "MaximumSizeAllowedForLogFileInKiloBytes", ""), out MaximumSizeAllowedForLogFileInKiloBytes))
            {
                MaximumSizeAllowedForLogFileInKiloBytes = 1024;
            }
            oLogger.SetLogSizeControlParams(ControlLogFileGrowth, MaximumSizeAllowedForLogFileInKiloBytes);

            // The template's debug flag overrides the ini LogLevel, choosing either Debug or Info
            // logging.
            if (oFTPINTMAP.EnableDebugLog)
            {
                oLogger.SystemDefinedLogLevel = Core_Log.LogType.Debug_Log;
            }
            else
            {
                oLogger.SystemDefinedLogLevel = Core_Log.LogType.Info_Log;
            }
        }

        /// <summary>
        /// Builds a logger only when the one passed in is null, and returns a non-null logger
        /// unchanged. Growth control turns on only for exactly YES or Y, so "yes" is ignored here
        /// although InitializeLog would accept it. If construction or the size conversion throws,
        /// for example on a non-numeric maximum, a plain DEBUG logger is returned with no size
        /// control.
        /// </summary>
        internal static Logger InitializeClassObject(Logger oLogger)
        {
            if (oLogger == null)
            {
                try
                {
                    oLogger = new Logger("", "Migration", "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));

                    if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES" || PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
                    {
                        oLogger.SetLogSizeControlParams(true, Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024")));

                    }
                }
                catch (Exception)
                {
                    oLogger = new Logger("", "", "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, "DEBUG", "INTERNAL");
                }
            }
            return oLogger;
        }

        #region BackOffice

        #region Common_Functions

        /// <summary>
        /// Returns the database computation's own result. Errors reach the client as a
        /// FaultException with the innermost message.
        /// </summary>
        public bool AUMComputation()
        {
            try
            {
                if (oDB.DB_AUMComputation())
                    return true;
                else
                    return false;
            }
            catch (Exception e)
            {
                throw new System.ServiceModel.FaultException(e.GetBaseException().Message);
            }
        }

        /// <summary>
        /// The login id goes to the database computation unchanged, and errors are reported the
        /// same way as in AUMComputation.
        /// </summary>
        public bool TrailerFeeComputation(string LoginID)
        {
            try
            {
                if (oDB.DB_TrailerFeeComputation(LoginID))
                    return true;
                else
                    return false;
            }
            catch (Exception e)
            {
                throw new System.ServiceModel.FaultException(e.GetBaseException().Message);
            }
        }

        #endregion

        //added for switch
        public bool ProcessRecordsForSW(FileSchema oFileSchema, string I_TemplateId, string I_UCPTemplateName, string UserID)
        {
            // Imports switch data one row per SaveUCP call, using the schema, template id and UCP
            // template name passed in by ImportDataFromView. DB_GetDataForSwitch ignores the row
            // that triggered the call, so each call processes every switch row its query returns.
            // Flag failures are logged and processing continues. Exceptions are wrapped in
            // PelroRioServiceException.
            DataTable dtDataFromXML;
            DataTable dtData;
            DataTable dtTemp = new DataTable("dtTemp");

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                dtDataFromXML = new DataTable("dtDataFromXML");
                dtData = new DataTable("dtData");

                for (int int_Fld = 0; int_Fld < oFileSchema.Body.Fields.Count(); int_Fld++)
                {
                    dtDataFromXML.Columns.Add(oFileSchema.Body.Fields[int_Fld].fieldName);
                }

                dtData = oDB.DB_GetDataForSwitch();

                // Uses the same cash and share filters as ImportDataFromView. Any other template
                // name empties the data and only logs that no ids were generated.
                if (I_UCPTemplateName.ToUpper() == "CASH_ADJUSTMENT")
                {
                    if (dtData.Rows.Count > 0)
                        dtData = dtData.Select("RH_Payment_Type = 'CASH' or (RH_Id = 0 and (transaction_code = 'WITHDRAWAL' or transaction_code = 'DEPOSIT'))").Length > 0 ? dtData.Select("RH_Payment_Type = 'CASH' or (RH_Id = 0 and (transaction_code = 'WITHDRAWAL' or transaction_code = 'DEPOSIT'))").CopyToDataTable() : new DataTable("dtData");
                }
                else if (I_UCPTemplateName.ToUpper() == "SHARE_ADJUSTMENT")
                {
                    if (dtData.Rows.Count > 0)
                        dtData = dtData.Select("RH_Payment_Type = 'SHARE' or (RH_Id = 0 and (transaction_code = 'SCRAD' or transaction_code = 'SDRAD'))").Length > 0 ? dtData.Select("RH_Payment_Type = 'SHARE' or (RH_Id = 0 and (transaction_code = 'SCRAD' or transaction_code = 'SDRAD'))").CopyToDataTable() : new DataTable("dtData");
                }
                else
                {
                    dtData = new DataTable("dtData");
                }

                if (dtData.Rows.Count > 0)
                {
                    for (int int_row = 0; int_row < dtData.Rows.Count; int_row++)
                    {
                        dtDataFromXML.Rows.Add();

                        for (int int_Col = 0; int_Col < dtDataFromXML.Columns.Count; int_Col++)
                        {

                            if (dtData.Columns.Contains(dtDataFromXML.Columns[int_Col].ColumnName))
                            {
                                dtDataFromXML.Rows[dtDataFromXML.Rows.Count - 1].SetField(dtDataFromXML.Columns[int_Col].ColumnName, dtData.Rows[int_row][dtDataFromXML.Columns[int_Col].ColumnName].ToString());
                            }
                        }
                    }

                    dtDataFromXML.AcceptChanges();

                    if (dtDataFromXML.Columns.Contains("Hedging_Type1"))
                        dtDataFromXML.Columns["Hedging_Type1"].ColumnName = "HEDGING TYPE";

                    // The schema copy is cleared and refilled for each row, so each SaveUCP call
                    // carries a single switch row.
                    dtTemp = dtDataFromXML.Clone();

                    for (int int_row = 0; int_row < dtDataFromXML.Rows.Count; int_row++)
                    {
                        dtTemp.Clear();
                        dtTemp.ImportRow(dtDataFromXML.Rows[int_row]);

                        ProductDetailsResponse[] arrProductCreated = null;

                        StringWriter sw = new StringWriter();
                        dtTemp.WriteXml(sw);
                        string xmlDataContent = sw.ToString();

                        IUCP_UCPCTL oUCP = new UCP_UCPCTL();
                        arrProductCreated = oUCP.SaveUCP(xmlDataContent, UserID, I_UCPTemplateName, "INSERT", "-1", "", "");
                        for (int int_product = 0; int_product < arrProductCreated.Length; int_product++)
                        {
                            if (arrProductCreated[int_product].NoteMasterID != 0)
                            {
                                // Rule_Output_History is flagged for every created product, and a
                                // failure is only logged.
                                if (!oDB.DB_UpdateFlagROH(dtData.Rows[int_row]["RH_ID"].ToString(), UserID))
                                {
                                    oLogger.LogErrorMessage("Error occured while updating Rule_Output_History for RH_Id " + dtData.Rows[int_row]["RH_ID"].ToString() + ". Check SQLErrors.");
                                }

                                if (dtData.Rows[int_row]["RH_ID"].ToString() == "0")
                                {
                                    if (dtData.Rows[int_row]["Template_Id"].ToString() == I_TemplateId &
                                        (dtData.Rows[int_row]["transaction_code"].ToString() == "SCRAD" |
                                        dtData.Rows[int_row]["transaction_code"].ToString() == "SDRAD" |
                                        dtData.Rows[int_row]["transaction_code"].ToString() == "WITHDRAWAL" |
                                        dtData.Rows[int_row]["transaction_code"].ToString() == "DEPOSIT"))
                                    {
                                        if (!oDB.DB_UpdateFlagBonds(dtData.Rows[int_row]["Note_Deal_Id"].ToString(), I_UCPTemplateName))
                                        {
                                            oLogger.LogErrorMessage("Error occured while updating flag in Bonds for Note Deal Id " + dtData.Rows[int_row]["Note_Deal_Id"].ToString() + ". Check SQLErrors.");
                                        }
                                    }
                                    else if (dtData.Rows[int_row]["Application_Type"].ToString() == "SW")
                                    {
                                        // A note-deal SW row that does not match the bond
                                        // condition gets the switch-specific funds flag. There is
                                        // no further nested switch processing.
                                        if (!oDB.DB_UpdateFlagFundsForSwitch(dtData.Rows[int_row]["Note_Deal_Id"].ToString()))
                                        {
                                            oLogger.LogErrorMessage("Error occured while updating Norm_Pair flag for Note Master Id " + dtData.Rows[int_row]["Note_Deal_Id"].ToString() + ". Check SQLErrors.");
                                        }
                                    }
                                }
                                if (dtData.Rows[int_row]["RH_ID"].ToString() == "0")
                                    oLogger.LogInformationMessage(dtData.Rows[int_row]["Note_Deal_Id"].ToString() + " : Deal inserted successfully with Note Master Id " + arrProductCreated[int_product].NoteMasterID.ToString());
                                else
                                    oLogger.LogInformationMessage(dtData.Rows[int_row]["RH_ID"].ToString() + " : Deal inserted successfully with Note Master Id " + arrProductCreated[int_product].NoteMasterID.ToString());

                                // As in ImportDataFromView, the new note master id's Note_Deals
                                // flag is set after each successful insert.
                                if (!oDB.DB_UpdateFlagNoteDeals(arrProductCreated[int_product].NoteMasterID.ToString()))
                                {
                                    oLogger.LogErrorMessage("Error occured while updating Note_Deals for Note_Master_Id " + arrProductCreated[int_product].NoteMasterID.ToString() + ". Check SQLErrors.");
                                }
                            }
                            else
                            {
                                if (dtData.Rows[int_row]["RH_ID"].ToString() == "0")
                                    oLogger.LogWarningMessage(dtData.Rows[int_row]["Note_Deal_Id"].ToString() + " : Record not processed. " + arrProductCreated[int_product].WarningMessage);
                                else
                                    oLogger.LogWarningMessage(dtData.Rows[int_row]["RH_ID"].ToString() + " : Record not processed. " + arrProductCreated[int_product].WarningMessage);
                            }
                        }
                    }
                }
                else
                {
                    oLogger.LogInformationMessage("No NotemasterIds generated.");
                }

                return true;
            }
            catch (Exception ex)
            {
                if (ex.InnerException != null)
                    oLogger.LogErrorMessage("Error in function 'ImportData' " + ex.InnerException.ToString());

                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        #region Pledge_Securities

        /// <summary>
        /// Builds one pledge or release record per holding in a customer's facility portfolio. The
        /// records go into a hand-written XML document shaped like WriteXml output, which is passed
        /// to ProcessData_RIS using product, template and event codes stored in the
        /// Pledge_Import_Parameters data. It returns false for an unknown transaction code, a
        /// missing portfolio or missing parameters, and true once ProcessData_RIS returns, whatever
        /// its message.
        /// </summary>
        public bool PledgeUnpledgeSecurities(string sCustomerId, string sFacilityType, string sTransactionCode, string sUserId, long lEntityId, string sEntityName)
        {
            // Pass TransactionCode for Pledgeing and Unpledgeing
            #region Variables
            DataTable dtImport;
            DataTable dtIMPArameter;
            string ProductCode = string.Empty;
            string ProductName = string.Empty;
            string Group = string.Empty;
            StringBuilder str_xml_builder;
            double pledgeAmt = 0;
            #endregion
            try
            {
                // Clearing the field makes InitializeClassObjectWithFileName build a new logger
                // named PledgeEntirePortfolioWeb. That logger then stays in the field for later
                // calls.
                oLogger = null;
                oLogger = InitializeClassObjectWithFileName(oLogger, "PledgeEntirePortfolioWeb");
                oLogger.WriteMethodBeginDebugSymbol();

                // Only PLEDGEOUT-SHR, for pledging, and PLEDGEOUT-SHRREL, for release, are
                // accepted, and the comparison is case-sensitive.
                if (sTransactionCode != "PLEDGEOUT-SHR" && sTransactionCode != "PLEDGEOUT-SHRREL")
                {
                    oLogger.LogErrorMessage("Invalid transaction code : " + sTransactionCode);
                    return false;
                }

                dtImport = oDB.DB_Get_CustomerDetailsPortfolio(sFacilityType, sCustomerId);

                if (dtImport != null)
                {
                    if (dtImport.Rows.Count > 0)
                    {
                        #region Retrive_XML_Data

                        dtIMPArameter = oDB.DB_BOProcessing_CommonData("Pledge_Import_Parameters");

                        if (dtIMPArameter != null)
                        {
                            if (dtIMPArameter.Rows.Count > 0)
                            {
                                // The second column of the first parameter row must hold at least
                                // three colon-separated parts: product code, product name and
                                // group. For example A:B:C gives A, B and C. Fewer parts throw
                                // IndexOutOfRangeException, which is wrapped below, and extra
                                // parts are ignored.
                                string[] splitParameter = dtIMPArameter.Rows[0][1].ToString().Split(':');
                                ProductCode = splitParameter[0];
                                ProductName = splitParameter[1];
                                Group = splitParameter[2];

                                str_xml_builder = new StringBuilder();
                                // The root element has one dtDataFromXML child per holding, the
                                // same shape as DataTable.WriteXml output. If every holding is
                                // skipped, only an empty root remains.
                                str_xml_builder.AppendLine("<root>");
                                foreach (DataRow drSelectedRow in dtImport.Rows)
                                {
                                    pledgeAmt = 0;

                                    #region ForPledgeOut
                                    if (sTransactionCode == "PLEDGEOUT-SHR")
                                    {
                                        pledgeAmt = Convert.ToDouble(string.IsNullOrEmpty(drSelectedRow["CEHD_Available_Qty"].ToString().Trim()) ? "0" : drSelectedRow["CEHD_Available_Qty"].ToString().Trim()) - Convert.ToDouble(string.IsNullOrEmpty(drSelectedRow["CEHD_PledgedOut_Qty"].ToString().Trim()) ? "0" : drSelectedRow["CEHD_PledgedOut_Qty"].ToString().Trim());
                                    }
                                    #endregion
                                    #region ForPledgeOutRelease
                                    else if (sTransactionCode == "PLEDGEOUT-SHRREL")
                                    {
                                        // A release uses the whole pledged-out quantity. Holdings
                                        // with none pledged out are logged and skipped.
                                        pledgeAmt = Convert.ToDouble(string.IsNullOrEmpty(drSelectedRow["CEHD_PledgedOut_Qty"].ToString().Trim()) ? "0" : drSelectedRow["CEHD_PledgedOut_Qty"].ToString().Trim());
                                        if (pledgeAmt == 0)
                                        {
                                            oLogger.LogInformationMessage("No CEHD_PledgedOut_Qty for " + drSelectedRow["longName"].ToString().Trim());
                                            continue;
                                        }
                                    }
                                    #endregion

                                    str_xml_builder.AppendLine(@"<dtDataFromXML>");
                                    // The name is trimmed, its last five characters are dropped,
                                    // and it is trimmed again, so a 12-character name keeps its
                                    // first 7. A name shorter than five characters makes Substring
                                    // throw. SecurityElement.Escape replaces the characters <, >,
                                    // &, " and ' with XML entities.
                                    str_xml_builder.AppendLine(@"<SN1>").Append(System.Security.SecurityElement.Escape(drSelectedRow["longName"].ToString().Trim().Substring(0, (drSelectedRow["longName"].ToString().Trim().Length - 5)).Trim())).Append("</SN1>");
                                    str_xml_builder.AppendLine(@"<HEDGING_TYPE>BACK TO BACK</HEDGING_TYPE>");
                                    str_xml_builder.AppendLine(@"<SN1_LN>").Append(System.Security.SecurityElement.Escape(drSelectedRow["CEHD_Stock_Code"].ToString().Trim())).Append("</SN1_LN>");
                                    str_xml_builder.AppendLine(@"<Base_ccy>").Append(System.Security.SecurityElement.Escape(drSelectedRow["QuotedAgainst"].ToString().Trim())).Append("</Base_ccy>");
                                    // The quantity is appended with the double's default
                                    // formatting, so the current culture decides the decimal
                                    // separator.
                                    str_xml_builder.AppendLine(@"<Order_Quantity>").Append(pledgeAmt).Append("</Order_Quantity>");
                                    str_xml_builder.AppendLine(@"<Client_Name>").Append(System.Security.SecurityElement.Escape(drSelectedRow["CustomerName"].ToString().Trim())).Append("</Client_Name>");
                                    str_xml_builder.AppendLine(@"<Transaction_Code>").Append(System.Security.SecurityElement.Escape(sTransactionCode.ToUpper())).Append("</Transaction_Code>");
                                    str_xml_builder.AppendLine(@"<Facility_Type>").Append(System.Security.SecurityElement.Escape(sFacilityType.Trim())).Append("</Facility_Type>");
                                    // Both start dates are today. Both end dates are 99 years from
                                    // now, and Core_Date formats all four.
                                    str_xml_builder.AppendLine(@"<Share_Pledge_Start_Date>").Append(Core_Date.PelroRioCurrentDate()).Append("</Share_Pledge_Start_Date>");
                                    str_xml_builder.AppendLine(@"<Share_Pledge_End_Date_From>").Append(Core_Date.PelroRioDate(DateTime.Now.AddYears(99))).Append("</Share_Pledge_End_Date_From>");
                                    str_xml_builder.AppendLine(@"<Share_Pledge_Start_Date_To>").Append(Core_Date.PelroRioCurrentDate()).Append("</Share_Pledge_Start_Date_To>");
                                    str_xml_builder.AppendLine(@"<Share_Pledge_End_Date_To>").Append(Core_Date.PelroRioDate(DateTime.Now.AddYears(99))).Append("</Share_Pledge_End_Date_To>");
                                    str_xml_builder.AppendLine(@"<Broker_Name>NOMINEE ACCOUNT|32348</Broker_Name>");
                                    str_xml_builder.AppendLine(@"</dtDataFromXML>");
                                }
                                str_xml_builder.AppendLine("</root>");

                                oLogger.LogInformationMessage(str_xml_builder.ToString());
                                // The arguments map by position: ProductCode is passed as Product,
                                // Group as Event and ProductName as Template. The returned message
                                // is only logged, and true follows regardless.
                                oLogger.LogInformationMessage(ProcessData_RIS(sUserId, ProductCode, Group, ProductName, lEntityId, sEntityName, str_xml_builder.ToString()));

                                return true;

                            }
                            else
                            {
                                oLogger.LogWarningMessage("INTMAP settings not found.");
                                return false;
                            }
                        }
                        else
                        {
                            oLogger.LogWarningMessage("INTMAP settings not found.");
                            return false;
                        }
                        #endregion
                    }
                    else
                    {
                        oLogger.LogWarningMessage("No data found.");
                        return false;
                    }
                }
                else
                {
                    oLogger.LogWarningMessage("No data found.");
                    return false;
                }
            }
            catch (Exception ex)
            {
                if (ex.InnerException != null)
                    oLogger.LogErrorMessage("Error in function 'PledgeUnpledgeSecurities' " + ex.InnerException.ToString());

                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Reads pending pledge records in SELECT mode and sends each one to SaveUCP under the
        /// Pledge template. It then sends the ids that succeeded back in UPDATE mode. A failing
        /// record is logged and the batch continues. The method returns false when no records are
        /// found, and otherwise returns whether the UPDATE query returned a table.
        /// </summary>
        public bool AutoPledgeSecurities(string sTransactionCode, string sUserId)
        {
            DataTable dtImport;
            string sCEHDFHIds = string.Empty;
            DataTable dtTemp = null;

            try
            {
                oLogger = null;
                // A fresh logger named AutoPledgeBatch replaces the shared field for this and
                // later calls.
                oLogger = InitializeClassObjectWithFileName(oLogger, "AutoPledgeBatch");
                oLogger.WriteMethodBeginDebugSymbol();

                dtImport = new DataTable("dtData");
                dtTemp = new DataTable("dtTemp");

                dtImport = oDB.DB_AutoPledgeSecurities(sTransactionCode, "SELECT", "", sUserId);
                // Clone copies only columns, so the empty copy can be reused to serialize one
                // record at a time.
                dtTemp = dtImport.Clone();

                if (dtImport != null)
                {
                    if (dtImport.Rows.Count > 0)
                    {
                        #region Record_Processing

                        for (int intRow = 0; intRow < dtImport.Rows.Count; intRow++)
                        {
                            // Each record has its own try block, so an error is logged with its
                            // message, inner and base messages and stack trace, and the loop moves
                            // on.
                            try
                            {
                                IUCP_UCPCTL oUCP = new UCP_UCPCTL();
                                ProductDetailsResponse[] arrProductCreated = null;

                                StringWriter sw = new StringWriter();
                                dtTemp.Clear();
                                dtTemp.ImportRow(dtImport.Rows[intRow]);
                                dtTemp.WriteXml(sw);
                                string xmlDataContent = sw.ToString();

                                oLogger.LogInformationMessage(xmlDataContent.ToString());

                                // Only the first result is checked. A null or empty result array
                                // counts as a failed record.
                                arrProductCreated = oUCP.SaveUCP(xmlDataContent, sUserId, "Pledge", "INSERT", "-1", "", "");
                                if (arrProductCreated != null)
                                {
                                    if (arrProductCreated.Length > 0)
                                    {
                                        if (arrProductCreated[0].NoteMasterID != 0)
                                        {
                                            // A comma is written before each successful id, so the
                                            // list starts with a comma.
                                            sCEHDFHIds = sCEHDFHIds + "," + dtImport.Rows[intRow]["CEHDFH_ID"].ToString();

                                            oLogger.LogInformationMessage("Record with CEHDFH_ID " + dtImport.Rows[intRow]["CEHDFH_ID"].ToString() + " processed successfully with note master id " + arrProductCreated[0].NoteMasterID.ToString());
                                        }
                                        else
                                        {
                                            oLogger.LogWarningMessage("Record with CEHDFH_ID " + dtImport.Rows[intRow]["CEHDFH_ID"].ToString() + " failed to process." + arrProductCreated[0].WarningMessage);
                                        }
                                    }
                                    else
                                    {
                                        oLogger.LogWarningMessage("Record with CEHDFH_ID " + dtImport.Rows[intRow]["CEHDFH_ID"].ToString() + " failed to process.");
                                    }
                                }
                                else
                                {
                                    oLogger.LogWarningMessage("Record with CEHDFH_ID " + dtImport.Rows[intRow]["CEHDFH_ID"].ToString() + " failed to process.");
                                }
                            }
                            catch (Exception ex)
                            {
                                oLogger.LogWarningMessage("Record with CEHDFH_ID " + dtImport.Rows[intRow]["CEHDFH_ID"].ToString() + " failed to process.");
                                oLogger.LogWarningMessage(ex.Message);
                                if (ex.InnerException != null)
                                {
                                    oLogger.LogWarningMessage(ex.InnerException.Message);
                                }
                                if (ex.GetBaseException() != null)
                                {
                                    oLogger.LogWarningMessage(ex.GetBaseException().Message);
                                }
                                oLogger.LogWarningMessage(ex.StackTrace);
                            }
                        }

                        if (sCEHDFHIds.StartsWith(","))
                        {
                            // For example, successes 12 and 15 give ",12,15", which becomes
                            // "12,15". With no successes the list is empty.
                            sCEHDFHIds = sCEHDFHIds.TrimStart(',');
                        }

                        oLogger.LogInformationMessage("CEHDFH_IDs sent to update : " + sCEHDFHIds);
                        // The UPDATE runs even when the list is empty, and its result replaces
                        // dtImport for the return test.
                        dtImport = oDB.DB_AutoPledgeSecurities("", "UPDATE", sCEHDFHIds, sUserId);

                        if (dtImport != null)
                            return true;
                        else
                            return false;

                        #endregion
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                if (ex.InnerException != null)
                    oLogger.LogErrorMessage("Error in function 'AutoPledgeSecurities' " + ex.InnerException.ToString());

                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        #endregion

        #region MPG_Extract
        /// <summary>
        /// Collects three SQL scripts for export: the data script for a BPLM code plus the
        /// definitions of a stored procedure and a view. They are returned under relative file
        /// paths inside a single dictionary stored at key 0, together with a DB_Response marker.
        /// Exceptions are logged by their inner exception and wrapped.
        /// </summary>
        public Dictionary<int,Dictionary<string,string>> MPGExportScripts(string BPLMCode, string spName,string viewName)
        {
            string strSPScript = "";
            string strViewScript = "";
            string strDataScript;

            Dictionary<string,string> item = new Dictionary<string, string>();
            Dictionary<int, Dictionary<string, string>> result = new Dictionary<int, Dictionary<string,string>>();

            try
            {
                strDataScript = oDB.GetMPGDataScript(BPLMCode);
                // The second argument tells GetDetailScript the object type, P for the procedure
                // and V for the view.
                strSPScript = oDB.GetDetailScript(spName, "P");
                strViewScript = oDB.GetDetailScript(viewName, "V");

                if (strSPScript != null)
                {
                    // A carriage return not already followed by a line feed becomes CRLF. For
                    // example "a\rb\r\nc" becomes "a\r\nb\r\nc", and existing CRLF pairs stay as
                    // they are.
                    strSPScript = Regex.Replace(strSPScript, "\r(?!\n)", "\r\n");
                }

                if (strViewScript != null)
                {
                    strViewScript = Regex.Replace(strViewScript, "\r(?!\n)", "\r\n");
                }

                //Add Item to The Dictionary
                item.Add(@"\Stored Procedure\" + spName + ".sql", strSPScript);
                // The keys have distinct folder prefixes, so they cannot collide even when the
                // procedure and view share a name. A script that came back null is stored as a
                // null value.
                item.Add(@"\View\" + viewName + ".sql", strViewScript);
                item.Add(@"\Data script\" + BPLMCode + ".sql", strDataScript);

                item.Add("DB_Response", "Db_Successful");
                result.Add(0, item);
                return result;
            }
            catch (Exception ex)
            {
                if (ex.InnerException != null)
                    oLogger.LogErrorMessage("Error in function 'MPGExportScripts' " + ex.InnerException.ToString());

                throw new PelroRioServiceException(ex);
            }
        }

        #endregion

        #region Migration_Batch_Automation
        /// <summary>
        /// Takes migration rows from DB_MigrationData_CD and sends each one to SaveUCP under the
        /// template named in its own Template_Name column. Each created product sets the processed
        /// flag for the source Note_Master_Id. An exception stops the whole batch, and rows flagged
        /// before it stay flagged.
        /// </summary>
        public bool Migration_Cpn_Mat_CD(string UserID)
        {
            DataTable dtData;
            DataTable dtTemp = new DataTable("dtTemp");

            try
            {
                oLogger = null;
                oLogger = InitializeClassObjectWithFileName(oLogger, "CDMigrationBatch");
                oLogger.WriteMethodBeginDebugSymbol();

                dtData = new DataTable("dtData");

                dtData = oDB.DB_MigrationData_CD(UserID);

                if (dtData.Rows.Count > 0)
                {
                    #region Record_Processing

                    // An empty copy of the schema carries one row at a time. The whole row,
                    // including Template_Name and Note_Master_Id, is serialized into the XML.
                    dtTemp = dtData.Clone();

                    for (int intRow = 0; intRow < dtData.Rows.Count; intRow++)
                    {
                        dtTemp.Clear();
                        dtTemp.ImportRow(dtData.Rows[intRow]);
                        ProductDetailsResponse[] arrProductCreated = null;

                        StringWriter sw = new StringWriter();
                        dtTemp.WriteXml(sw);
                        string xmlDataContent = sw.ToString();
                        oLogger.LogInformationMessage(xmlDataContent);

                        IUCP_UCPCTL oUCP = new UCP_UCPCTL();
                        string Ucp_Template_Name = dtData.Rows[intRow]["Template_Name"].ToString();
                        string Note_Master_id = dtData.Rows[intRow]["Note_Master_Id"].ToString();

                        oLogger.LogInformationMessage("Record Processing started fror note master id : " + Note_Master_id);
                        oLogger.LogInformationMessage("Template_name :" + Ucp_Template_Name);

                        arrProductCreated = oUCP.SaveUCP(xmlDataContent, UserID, Ucp_Template_Name, "INSERT", "-1", "", "");
                        for (int int_product = 0; int_product < arrProductCreated.Length; int_product++)
                        {
                            if (arrProductCreated[int_product].NoteMasterID != 0)
                            {
                                oLogger.LogInformationMessage("Record processed successfully with note master id : " + Convert.ToString(arrProductCreated[int_product].NoteMasterID));

                                // The flag call's result is not checked, and the next line logs
                                // the update as done either way.
                                oDB.DB_SetFlagProcessData_CD(Note_Master_id, UserID);
                                oLogger.LogInformationMessage("ProcessedYN flag updated for note master id : " + Note_Master_id);
                            }
                            else
                            {
                                oLogger.LogInformationMessage(arrProductCreated[int_product].WarningMessage);
                            }
                        }
                    }

                    #endregion
                }
                else
                {
                    oLogger.LogInformationMessage("No NotemasterIds generated.");
                }

                return true;
            }
            catch (Exception ex)
            {
                if (ex.InnerException != null)
                    oLogger.LogErrorMessage("Error in function 'Migration_Cpn_Mat_CD' " + ex.InnerException.ToString());

                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Runs the same per-row flow as Migration_Cpn_Mat_CD over T-bill maturity data. Here the
        /// source key is Note_Deal_ID, held in the variable Note_Master_id, and flags are set
        /// through DB_SetFlagProcessData_TBills.
        /// </summary>
        public bool Migration_Mat_TBills(string UserID)
        {
            DataTable dtData;
            DataTable dtTemp = new DataTable("dtTemp");

            try
            {
                oLogger = null;
                oLogger = InitializeClassObjectWithFileName(oLogger, "TBillsMaturityMigrationBatch");
                oLogger.WriteMethodBeginDebugSymbol();

                dtData = new DataTable("dtData");

                dtData = oDB.DB_MigrationData_TBills(UserID);

                if (dtData.Rows.Count > 0)
                {
                    #region Record_Processing

                    dtTemp = dtData.Clone();

                    for (int intRow = 0; intRow < dtData.Rows.Count; intRow++)
                    {
                        dtTemp.Clear();
                        dtTemp.ImportRow(dtData.Rows[intRow]);

                        ProductDetailsResponse[] arrProductCreated = null;

                        StringWriter sw = new StringWriter();
                        dtTemp.WriteXml(sw);
                        string xmlDataContent = sw.ToString();
                        oLogger.LogInformationMessage(xmlDataContent);

                        IUCP_UCPCTL oUCP = new UCP_UCPCTL();
                        string Ucp_Template_Name = dtData.Rows[intRow]["Template_Name"].ToString();
                        // This value is the note deal id. It is logged and passed to the flag
                        // update, while the new note master id is logged separately.
                        string Note_Master_id = dtData.Rows[intRow]["Note_Deal_ID"].ToString();

                        oLogger.LogInformationMessage("Record Processing started fror Note_Deal_ID : " + Note_Master_id);
                        oLogger.LogInformationMessage("Template_name :" + Ucp_Template_Name);

                        arrProductCreated = oUCP.SaveUCP(xmlDataContent, UserID, Ucp_Template_Name, "INSERT", "-1", "", "");
                        for (int int_product = 0; int_product < arrProductCreated.Length; int_product++)
                        {
                            if (arrProductCreated[int_product].NoteMasterID != 0)
                            {
                                oLogger.LogInformationMessage("Record processed successfully with Note_Deal_ID : " + Note_Master_id);
                                oLogger.LogInformationMessage("Newly generated Note_master_ID  : " + Convert.ToString(arrProductCreated[int_product].NoteMasterID));

                                oDB.DB_SetFlagProcessData_TBills(Note_Master_id, UserID);
                                oLogger.LogInformationMessage("ProcessedYN flag updated for Note_Deal_ID : " + Note_Master_id);
                            }
                            else
                            {
                                oLogger.LogInformationMessage(arrProductCreated[int_product].WarningMessage);
                            }
                        }
                    }
                    #endregion
                }
                else
                {
                    oLogger.LogInformationMessage("No NotemasterIds generated.");
                }

                return true;
            }
            catch (Exception ex)
            {
                if (ex.InnerException != null)
                    oLogger.LogErrorMessage("Error in function 'Migration_Mat_TBills' " + ex.InnerException.ToString());

                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// Works like InitializeClassObject but passes LogFileName where InitializeClassObject
        /// passes "Migration". It returns a non-null logger unchanged, which is why the batch
        /// methods set the field to null before calling. Growth control needs exactly YES or Y, and
        /// any construction error produces a plain DEBUG logger.
        /// </summary>
        internal Logger InitializeClassObjectWithFileName(Logger oLogger, string LogFileName)
        {
            if (oLogger == null)
            {
                try
                {
                    oLogger = new Logger("", LogFileName, "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));

                    if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES" || PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
                    {
                        oLogger.SetLogSizeControlParams(true, Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024")));
                    }
                }
                catch (Exception)
                {
                    oLogger = new Logger("", "", "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, "DEBUG", "INTERNAL");
                }
            }
            else
            {
                return oLogger;
            }

            return oLogger;
        }

    }
}
