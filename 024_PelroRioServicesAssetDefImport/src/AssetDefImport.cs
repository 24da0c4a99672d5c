/*
 * Imports asset definitions from one sheet of an Excel workbook into the database and reports a
 * numeric status code. Import_AssetDef_File looks up the template, builds a per-run logger through
 * InitializeLog, then calls Import_AssetDef_Excel. That method loads the template setting and its
 * fixed-length schema, reads the sheet through ImportDataFromExcelFile and GetValue_interface,
 * turns blank cells into DBNull, splits the rows into chunks with SplitTable and sends each chunk
 * to a stored procedure, then archives the source file. The outcome (0 or 100) goes into the
 * static ResponseMsg, which ReadResponse and CheckStatus hand back once and then clear. The web
 * entry point hands the whole import to Read_Import_File instead.
 */
using DocumentFormat.OpenXml.Packaging;
using PelroRio.DataContracts.Enums;
using PelroRio.DataContracts.INTMap;
using PelroRio.NDLib.Core.Com;
using static PelroRio.NDLib.Core.Com.Core_Log;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.NDLib.IO.File;
using PelroRio.NDLib.IO.File.FixedLength.Structure;
using PelroRio.Services.AssetDefImport.DataContract;
using PelroRio.Services.AssetDefImport.DB_Provider;
using PelroRio.Services.INTMAP;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.SVCLib.Core.Util;
using Microsoft.VisualBasic.FileIO;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.ServiceModel;
using System.Text.RegularExpressions;
using System.Threading;

namespace PelroRio.Services.AssetDefImport
{
    /// <summary>
    /// Keeps the state of one import run in instance fields, so Import_AssetDef_Excel must set
    /// oFileSchema and oINTMAPSetting before the spreadsheet readers run.
    /// </summary>
    public class AssetDefImport : IAssetDefImport
    {

        /// <summary>
        /// Created only on the web path, with that run's logger, so the reader writes to the same
        /// log.
        /// </summary>
        private Read_Import_File objReadImport;
        /// <summary>
        /// Starts as the default service logger from the constructor and is replaced by
        /// InitializeLog on each import call.
        /// </summary>
        private Logger oLogger;
        private FinIQINTMAPService oINTMAP;
        /// <summary>
        /// Used only to read the common asset import data.
        /// </summary>
        private DB_AssetDefImport dbObj = new DB_AssetDefImport();
        private DataTable dt_Intmap = new DataTable("dt_Intmap");
        /// <summary>
        /// Used for the template, event and product name lookup and for the stored procedure calls
        /// that insert each chunk.
        /// </summary>
        private DB_AssetDefImport objImportDB = new DB_AssetDefImport();
        private string I_TemplateName = string.Empty;
        private string I_EventName = string.Empty;
        private string I_ProductName = string.Empty;
        private DataTable dt_TagAlias = new DataTable("dt_TagAlias");
        private DataTable dt_Body = new DataTable("dt_Body");
        private String TextFileName = String.Empty;
        private string DestinationFile = String.Empty;
        private DataTable dt_Body_temp = new DataTable("dt_Body_temp");
        /// <summary>
        /// Log folder for the current run: the template's own folder if it exists, otherwise the
        /// folder of the configured ServiceLogPath.
        /// </summary>
        private String LogPath ;
        private Boolean ControlLogFileGrowth;
        private Int32 MaximumSizeAllowedForLogFileInKiloBytes;
        private FixedLengthFile oFixedLengthFile;
        private FileSchema oFileSchema;
        /// <summary>
        /// Template setting for the current import; GetValue_interface reads its
        /// TemplateDocumentPath for every cell, so it must be loaded first.
        /// </summary>
        private PelroRioCommunicationTemplateDetailDTO oINTMAPSetting;
        /// <summary>
        /// Set to HardDrive only when the template setting's runtime type is the hard-drive DTO;
        /// archiving depends on it.
        /// </summary>
        private ExportChannelType ExportChannel;
        /// <summary>
        /// Static, so all instances in the process share it: 0 means success, 100 means failure,
        /// and null means it has been read since the last import.
        /// </summary>
        private static int? ResponseMsg;

        public AssetDefImport()
        {
            InitializeClassObject();
        }

        #region INIT_Varls
        /// <summary>
        /// Builds the default logger from the LOG section of the INI file and creates the INTMAP
        /// service once per instance.
        /// </summary>
        private void InitializeClassObject()
        {
            try
            {
                if (oLogger == null)
                {
                    try
                    {
                        oLogger = new Logger("", "AssetDefImport", "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel"), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat"));
                        // The match is exact and case-sensitive here, so only "YES" or "Y" turns
                        // on size control; the size defaults to 1024 KB.
                        if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES" || PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
                        {
                            oLogger.SetLogSizeControlParams(true, Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024")));
                        }
                    }
                    catch (Exception ex)
                    {
                        // If reading the log settings fails, the logger is still created, with
                        // DEBUG level and INTERNAL format, so later logging calls have a target.
                        oLogger = new Logger("", "AssetDefImport", "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, "DEBUG", "INTERNAL");
                    }
                }
                if (oINTMAP == null)
                    oINTMAP = new FinIQINTMAPService();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Replaces the logger with one tagged with the user, calling mode and entity, and takes
        /// its folder, size limit and level from the template and the INI file.
        /// </summary>
        private void InitializeLog(PelroRioHardDriveTemplateDetailsDTO oFTPINTMAP, string UserID, string p_strCallingMode, string EntityName)
        {
            try
            {
                if (FileSystem.DirectoryExists(oFTPINTMAP.LogFilePath))
                {
                    LogPath = oFTPINTMAP.LogFilePath;
                }
                else
                {
                    LogPath = Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", ""));
                }
                oLogger = new Logger(UserID, p_strCallingMode, EntityName, LogPath, false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel"), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat"));
                // This reads trims and uppercases the value and accepts anything that starts with
                // Y, so "yes" and "Y " both enable size control.
                ControlLogFileGrowth = PELRORIO_INI_READER.Instance().Read("Log", "ControlLogFileGrowth").Trim().ToUpper().StartsWith("Y");
                // If the setting is missing or not a number, the limit falls back to 1024 KB.
                if (!int.TryParse(PELRORIO_INI_READER.Instance().Read("Log", "MaximumSizeAllowedForLogFileInKiloBytes"), out MaximumSizeAllowedForLogFileInKiloBytes))
                {
                    MaximumSizeAllowedForLogFileInKiloBytes = 1024;
                }
                oLogger.SetLogSizeControlParams(ControlLogFileGrowth, MaximumSizeAllowedForLogFileInKiloBytes);
                // The template's debug flag overrides the INI level: Debug_Log when it is set,
                // Info_Log when it is not.
                if (oFTPINTMAP.EnableDebugLog)
                {
                    oLogger.SystemDefinedLogLevel = LogType.Debug_Log;
                }
                else
                {
                    oLogger.SystemDefinedLogLevel = LogType.Info_Log;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        #endregion

        #region META_Import_functions


        /// <summary>
        /// Returns nothing to the caller; the result is read afterwards through CheckStatus.
        /// Exceptions thrown during template lookup or log setup are logged and swallowed here.
        /// </summary>
        public void Import_AssetDef_File(string UserID, string Product, string Event, string Template, string EntityName, long EntityId, string P_Mode, string strImportFilePath, string strExportFilePath, string R_mode, string ConfigChunkCount)
        {
            oINTMAP = new FinIQINTMAPService();
            DataTable dt = new DataTable("dt");
            try
            {
                // EntityId is narrowed to Int32, and Convert.ToInt32 throws OverflowException for
                // values outside the int range.
                var oXMLData = oINTMAP.GetHardDriveTemplateInfo(Template, Convert.ToInt32(EntityId), Product, Event);
                InitializeLog(oXMLData, UserID, Template, EntityName);
                oLogger.LogInformationMessage("p_strCallingMode : " + P_Mode);
                oLogger.LogInformationMessage("ImportFilePathWIthName: " + strImportFilePath);
                oLogger.LogInformationMessage("EntityID : " + EntityId.ToString());
                oLogger.LogInformationMessage("Log Path : " + oXMLData.LogFilePath);
                oLogger.LogInformationMessage("UserID : " + UserID);
                oLogger.LogInformationMessage("Refresh Mode : " + R_mode);

                var GUIIsON = oXMLData.GUIModeIsOn;

                // The return code is dropped here because Import_AssetDef_Excel also stores it in
                // ResponseMsg.
                Import_AssetDef_Excel(EntityName, EntityId, UserID, P_Mode, strImportFilePath, strExportFilePath, Template, Product, Event, R_mode, ConfigChunkCount);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function import_file_functions");
                oLogger.LogErrorMessage(ex.Message.ToString());
            }
        }

        /// <summary>
        /// Does the same setup as Import_AssetDef_File but hands the import to Read_Import_File and
        /// returns the responses it fills in. Unlike the non-web path, it rethrows after logging.
        /// </summary>
        public ProductDetailsResponse_Web[] Import_AssetDef_File_Web(string UserID, string Product, string Event, string Template, string EntityName, long EntityId, string P_Mode, string strImportFilePath, string strExportFilePath, string R_mode, string ConfigChunkCount)
        {
            oINTMAP = new FinIQINTMAPService();
            DataTable dt = new DataTable("dt");
            try
            {
                var oXMLData = oINTMAP.GetHardDriveTemplateInfo(Template, Convert.ToInt32(EntityId), Product, Event);
                InitializeLog(oXMLData, UserID, Template, EntityName);
                oLogger.LogInformationMessage("Input Mode : " + P_Mode);
                oLogger.LogInformationMessage("Import File Name: " + strImportFilePath);
                oLogger.LogInformationMessage("EntityID : " + EntityId.ToString());
                oLogger.LogInformationMessage("Log Path : " + oXMLData.LogFilePath);
                oLogger.LogInformationMessage("UserID : " + UserID);
                oLogger.LogInformationMessage("Refresh Mode : " + R_mode);

                objReadImport = new Read_Import_File(oLogger);

                var GUIIsON = oXMLData.GUIModeIsOn;

                oLogger.LogInformationMessage("Calling Service side function started at: " + DateTime.Now.ToString());
                // A one-element array is passed by ref, so the reader can fill it or replace it
                // with an array of another length.
                ProductDetailsResponse_Web[] Response = new ProductDetailsResponse_Web[1];
                objReadImport.Import_AssetDef_Excel_Web(EntityName, EntityId, UserID, P_Mode, strImportFilePath, strExportFilePath, Template, Product, Event, R_mode, ConfigChunkCount, ref Response);

                return Response;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function import_file_functions");
                oLogger.LogErrorMessage(ex.Message.ToString());
                throw ex;
            }
        }

        #endregion

        #region Excel Import

        /// <summary>
        /// Wraps any failure in a FaultException that carries the base exception's message, so
        /// service clients see the root cause and not a generic fault.
        /// </summary>
        public Read_Common_Data[] Read_AssetImport_Commondata()
        {
            DataTable dt_CommonData_Details = new DataTable("dt_CommonData_Details");
            try
            {
                return dbObj.DB_Read_AssetImport_Commondata().ToList<Read_Common_Data>().ToArray();
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }


        /// <summary>
        /// Runs one import and returns 0 on success or 100 on failure, writing the same value to
        /// ResponseMsg. Every exception is caught at the end and turned into 100.
        /// </summary>
        internal int Import_AssetDef_Excel(string EntityName, long EntityId, string g_AP_User, string P_Mode, string strImportFilePath, string strExportFilePath, string str_Template_Code, string str_Product, string str_Event, string R_mode, string ConfigChunkCount)
        {
            try
            {
                PelroRioCommunicationTemplateDetailDTO oINTMAPCfg = new PelroRioCommunicationTemplateDetailDTO();
                DataTable dtCfg = new DataTable();
                // Fixing the thread culture to "en" fixes the short date pattern that
                // GetValue_interface uses to round-trip dates, and the culture used to format the
                // archive timestamp.
                Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en");

                oFixedLengthFile = new FixedLengthFile(Convert.ToInt64(EntityId));
                oFileSchema = new FileSchema();
                // The runtime type of the returned setting decides the export channel below.
                oINTMAPSetting = GetINTMAPSetting(str_Template_Code, str_Event, str_Product, Convert.ToInt64(EntityId));
                if (oINTMAPSetting.GetType() == typeof(PelroRioHardDriveTemplateDetailsDTO))
                {
                    ExportChannel = ExportChannelType.HardDrive;
                }


                // The body schema parsed from the template document gives the column sequences and
                // formats that the cell reader uses.
                oFileSchema = oFixedLengthFile.GetFileSchema(File.ReadAllText(oINTMAPSetting.TemplateDocumentPath));

                // REad TemplateCode, TemplateName, Event, Product from Intmap Table

                dt_Intmap = objImportDB.GetTemplate_Event_ProductName(str_Template_Code, str_Event, str_Product);

                // The names come from the last row returned; if no row comes back, the previous
                // values stay.
                for (int i = 0; i <= dt_Intmap.Rows.Count - 1; i++)
                {
                    I_TemplateName = dt_Intmap.Rows[i][1].ToString();
                    I_EventName = dt_Intmap.Rows[i][2].ToString();
                    I_ProductName = dt_Intmap.Rows[i][3].ToString();
                }

                oFixedLengthFile.LogIt = oLogger;

                string strEntityName = Path.Combine(oINTMAPSetting.LocalFileName, oINTMAPSetting.SourceFileExtension);

                // Builds the workbook path from folder, file name and extension, e.g. folder
                // C:\in, name assets, extension .xlsx gives C:\in\assets.xlsx.
                TextFileName = Path.Combine(oINTMAPSetting.LocalFolderName, oINTMAPSetting.LocalFileName + oINTMAPSetting.SourceFileExtension);


                object ReturnCode = string.Empty;
                dt_Body = ImportDataFromExcelFile(EntityId, TextFileName);


                // Replace blank cell values with DBNull to avoid the issue of converting blank string values into Double and int.
                foreach (DataColumn col in dt_Body.Columns)
                {
                    // Blank cells, whitespace-only cells and the exact lowercase text "null" all
                    // become DBNull, so the database does not get empty strings in numeric
                    // columns.
                    dt_Body.Rows.Cast<DataRow>().Where(r1 => r1[col].ToString().Trim() == "" || r1[col].ToString().Trim() == "null")
                      .ToList().ForEach(r2 => r2.SetField(col, DBNull.Value));
                }
                // Commits the edits so rows report Unchanged rather than Modified.
                dt_Body.AcceptChanges();

                try
                {
                    // If ConfigChunkCount is null it converts to 0, and SplitTable then gives a
                    // single chunk holding every row; text that is not a number throws
                    // FormatException, which ends as status 100.
                    List<DataTable> chunkDataTables = SplitTable(dt_Body, Convert.ToInt32(ConfigChunkCount));

                    for (int i = 0; i <= chunkDataTables.Count - 1; i++)
                    {
                        dt_Body_temp = chunkDataTables[i];
                        dt_Body_temp.AcceptChanges();

                        // Chunks go in order. The first chunk that fails stops the loop and
                        // returns 100 without archiving, and chunks already sent are not
                        // revisited.
                        if (objImportDB.Call_SP(dt_Body_temp, g_AP_User))
                        {

                            oLogger.LogInformationMessage("Records inserted into main table succesfully for chunk count: " + (i + 1).ToString() + " of " + chunkDataTables.Count.ToString());
                        }
                        else
                        {
                            oLogger.LogErrorMessage("Records insert into MAIN table unsuccesful for chunk no:" + (i + 1) + " of " + chunkDataTables.Count + ".");
                            ResponseMsg = 100;
                            return 100;

                        }

                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                // Archiving happens only for the hard-drive channel; other channels go straight to
                // success.
                if (ExportChannel == ExportChannelType.HardDrive)
                {
                    // With no archive path configured, the run reports 100 even though every chunk
                    // was inserted.
                    if (oINTMAPSetting.ArchiveFilePath != "")
                    {
                        if (!Directory.Exists(oINTMAPSetting.ArchiveFilePath))
                        {
                            oLogger.LogInformationMessage("Archive path does not exist. Creating arhive path.");
                            Directory.CreateDirectory(oINTMAPSetting.ArchiveFilePath);
                        }
                        if (oINTMAPSetting.SourceFileExtension != "")
                        {
                            // hh is a 12-hour clock, so the tt designator (AM or PM) is what keeps
                            // morning and afternoon runs with the same clock reading apart.
                            DestinationFile = oINTMAPSetting.ArchiveFilePath + @"\" + oINTMAPSetting.LocalFileName + DateTime.Now.ToString("_yyyyMMdd_hhmmss-tt") + oINTMAPSetting.SourceFileExtension;
                        }
                        else
                        {
                            DestinationFile = oINTMAPSetting.ArchiveFilePath + @"\" + oINTMAPSetting.LocalFileName + DateTime.Now.ToString("_yyyyMMdd_hhmmss-tt");
                        }
                        // The file is copied by its bytes and then deleted. WriteAllBytes
                        // overwrites an archive file of the same name.
                        byte[] cntFile = File.ReadAllBytes(TextFileName);
                        File.WriteAllBytes(DestinationFile, cntFile);
                        File.Delete(TextFileName);
                        oLogger.LogInformationMessage("File archived in: " + oINTMAPSetting.ArchiveFilePath + ".");
                    }
                    else
                    {
                        ResponseMsg = 100;
                        return 100;
                    }

                }
                ResponseMsg = 0;
                return 0;

            }
            catch (Exception ex1)
            {
                oLogger.LogErrorMessage(ex1.Message.ToString());
                oLogger.LogErrorMessage(ex1.GetBaseException().Message);
                oLogger.LogErrorMessage(ex1.StackTrace);
                if (ex1.GetBaseException().InnerException != null)
                {
                    oLogger.LogErrorMessage(ex1.GetBaseException().InnerException.ToString());
                }
                ResponseMsg = 100;
                return 100;
            }
        }




        /// <summary>
        /// Reads only the sheet whose trimmed name matches the entity's SheetNameForAssetDef config
        /// value. Row 1 supplies the column names and later rows supply the data. If no sheet
        /// matches, the result is an empty table with no columns.
        /// </summary>
        internal DataTable ImportDataFromExcelFile(long ientity, string name)
        {
            try
            {
                string[] BodyDataColumns = null, BodyDataTypes = null;
                FieldSchema[] BdyColumnSchema = ((Schema)oFileSchema.Body).Fields.FindAll(x => x.fractionalLength != 0).ToArray();
                string strPriKey = string.Empty;
                DataTable dt = new DataTable();
                var sheetToBeExtracted = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("SheetNameForAssetDef", ientity, "");
                int LoadCount = 0;
                int LoadAndSaveCount = 0;
                // Opens the workbook read-only; the using block closes it before the file is
                // archived.
                using (SpreadsheetDocument doc = SpreadsheetDocument.Open(name, false))
                {
                    dt = new DataTable();
                    foreach (var item in doc.WorkbookPart.Workbook.Sheets)
                    {
                        DocumentFormat.OpenXml.Spreadsheet.Sheet sheet = (DocumentFormat.OpenXml.Spreadsheet.Sheet)item;

                        if (sheet.Name.ToString().Trim() != sheetToBeExtracted.ToString().Trim())
                        {
                            LoadCount += 1;
                            continue;
                        }
                        else
                            LoadAndSaveCount += 1;
                        foreach (DocumentFormat.OpenXml.Spreadsheet.Row row in ((DocumentFormat.OpenXml.Packaging.WorksheetPart)doc.WorkbookPart.GetPartById(sheet.Id)).Worksheet.GetFirstChild<DocumentFormat.OpenXml.Spreadsheet.SheetData>().Descendants<DocumentFormat.OpenXml.Spreadsheet.Row>())
                        {
                            if (row.RowIndex == 1)
                            {
                                int colCount = 0;
                                foreach (DocumentFormat.OpenXml.Spreadsheet.Cell cell in row.Descendants<DocumentFormat.OpenXml.Spreadsheet.Cell>())
                                {
                                    // Header texts go through the same cell reader. A repeated
                                    // header name makes Columns.Add throw DuplicateNameException,
                                    // which ends the import as 100.
                                    dt.Columns.Add(GetValue_interface(doc, cell, colCount, ientity));
                                    colCount += 1;
                                }
                            }
                            else if (row.RowIndex > 1)
                            {
                                // The row starts with every field DBNull, so missing cells at the
                                // end of a row stay DBNull.
                                dt.Rows.Add();
                                int cnt = 0;
                                foreach (DocumentFormat.OpenXml.Spreadsheet.Cell cell in row.Elements<DocumentFormat.OpenXml.Spreadsheet.Cell>())
                                {
                                    // Turns the cell reference into a zero-based column index,
                                    // e.g. "D5" gives "D" and then 3.
                                    int colnum = Convert.ToInt32(ConvertColumnNameToNumber(GetColumnName(cell.CellReference)));
                                    // Excel omits empty cells, so the gap is padded with "". For
                                    // example, cells A5 and D5 write index 0, then fill 1 and 2
                                    // with "", then write 3. A cell to the right of the last
                                    // header column throws.
                                    if (cnt < colnum)
                                    {
                                        do
                                        {
                                            dt.Rows[dt.Rows.Count - 1][cnt] = "";
                                            cnt += 1;
                                        } while (cnt < colnum);
                                    }

                                    dt.Rows[dt.Rows.Count - 1][cnt] = GetValue_interface(doc, cell, cnt, ientity);
                                    cnt += 1;
                                }

                            }
                        }
                    }
                }
                return dt;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error : " + ex.GetBaseException().ToString());
                oLogger.LogErrorMessage("Message : " + ex.Message.ToString());
                oLogger.LogErrorMessage("Stack : " + ex.StackTrace);
                throw ex;

            }

        }

        /// <summary>
        /// Method to read the cell value.
        /// </summary>
        /// <param name="doc">Global SpreadsheetDocument.</param>
        /// <param name="cell">Cell of which value is asked for.</param>
        private string GetValue_interface(DocumentFormat.OpenXml.Packaging.SpreadsheetDocument doc, DocumentFormat.OpenXml.Spreadsheet.Cell cell, int i, long EntityId)
        {
            // Parses the template schema again for every cell and reads the current
            // oINTMAPSetting, so that setting must already be loaded.
            FixedLengthFile fl = new FixedLengthFile(Convert.ToInt64(EntityId));
            FileSchema fileschema = new FileSchema();
            fileschema = fl.GetFileSchema(File.ReadAllText(oINTMAPSetting.TemplateDocumentPath));
            // Date columns are the fields that have a data format and a DATE database type.
            FieldSchema[] LoadFields = ((Schema)fileschema.Body).Fields.FindAll(x => x.dataFormat != "" && x.dbDataType.ToUpper().ToString().Trim().Equals("DATE")).ToArray();
            FieldSchema[] columnSchema = ((Schema)fileschema.Body).Fields.FindAll(x => x.fractionalLength != 0).ToArray();
            string dateFormat = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern.ToString();
            SharedStringTablePart stringTablePart = doc.WorkbookPart.SharedStringTablePart;
            // Cells with no value are returned as "".
            if (cell.CellValue == null || cell.ChildElements.Count == 0)
            {
                return "";
            }
            var value = cell.CellValue.Text;
            // Shared-string cells hold an index into the workbook's string table, so their text
            // comes from there; this runs before the date check, so text in a date column is
            // returned unchanged.
            if (cell.DataType != null && cell.DataType.Value == DocumentFormat.OpenXml.Spreadsheet.CellValues.SharedString)
            {
                return doc.WorkbookPart.SharedStringTablePart.SharedStringTable.ChildElements.GetItem(int.Parse(value)).InnerText;
            }
            else if (cell.CellValue != null)
            {
                // i is the zero-based column index and schema sequences start at 1, so column 0
                // matches sequence 1.
                if (LoadFields.Where(stringToCheck => stringToCheck.sequence == i + 1).ToArray().Length > 0)
                {
                    DateTime d1;
                    string s1;
                    try
                    {
                        // The numeric OLE Automation serial becomes a DateTime. Passing it through
                        // the culture's short date string drops the time part, so a serial ending
                        // in .5 (noon) gives just the day. It is then written as dd-MMM-yyy, where
                        // yyy still prints a four-digit year in full.
                        d1 = DateTime.FromOADate(double.Parse(cell.CellValue.Text));
                        d1 = DateTime.ParseExact(d1.ToShortDateString(), dateFormat, CultureInfo.InvariantCulture);
                        s1 = d1.ToString("dd-MMM-yyy", CultureInfo.InvariantCulture);
                    }
                    catch (Exception ex)
                    {
                        // A value that does not parse as a date serial becomes null, which the
                        // caller later treats as DBNull.
                        s1 = null;
                    }
                    return s1;
                }
                else
                {
                    // Cells that are not dates keep their raw text, passed through
                    // Core_String.gFixSQLString.
                    return Core_String.gFixSQLString(cell.CellValue.Text);
                }
            }
            return Core_String.gFixSQLString(value);
        }

        /// <summary>
        /// Turns an uppercase column name into a zero-based index. Lowercase or empty input throws
        /// ArgumentException.
        /// </summary>
        public static int ConvertColumnNameToNumber(string columnName)
        {
            try
            {
                Regex rx = new Regex("^[A-Z]+$");

                if (!rx.IsMatch(columnName))
                {
                    throw new ArgumentException();
                }

                char[] ch = columnName.ToCharArray();
                Array.Reverse(ch);
                int num = 0;
                for (int i = 0; i < ch.Length; i++)
                {
                    char c = ch[i];
                    // Only the lowest digit is zero-based. For "AB" reversed to "BA": B gives 1,
                    // then A gives 1 times 26, so the total is 27 (A=0, Z=25, AA=26).
                    int p = (i == 0) ? (int)c - 65 : (int)c - 64;

                    num += p * (int)Math.Pow(26, i);
                }

                return num;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Gets the column Name, removing the number part from the full cell reference.
        /// </summary>
        /// <param name="cellReference">Cell reference, ex. A1 or BC545.</param>
        /// <returns>Column name, ex. A or BC.</returns>
        public static string GetColumnName(string cellReference)
        {
            try
            {
                // Takes the first run of letters, so "BC545" gives "BC"; a reference with no
                // letters gives "", which ConvertColumnNameToNumber then rejects.
                Regex regex = new Regex("[A-Za-z]+");
                return regex.Match(cellReference).Value;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Splits rows into tables of at most batchSize rows, keeping the schema through Clone. For
        /// example, 5 rows with batch 2 give chunks of 2, 2 and 1. An empty table gives an empty
        /// list, so the import then goes straight to archiving.
        /// </summary>
        private static List<DataTable> SplitTable(DataTable mainTable, int batchSize)
        {
            try
            {
                List<DataTable> groups = new List<DataTable>();
                int rowCount = 0, j = 1, PutGroupTableinList = 0;
                DataTable GroupTable = mainTable.Clone();
                GroupTable.TableName = "ChunkDataTable" + j.ToString();
                GroupTable.Clear();

                foreach (DataRow innerrow in mainTable.Rows)
                {
                    PutGroupTableinList += 1;
                    DataRow childRow = GroupTable.NewRow();
                    childRow.ItemArray = innerrow.ItemArray; // child row copy main datatale all item row
                    GroupTable.Rows.Add(childRow);
                    rowCount += 1;
                    // The second test closes the last partial chunk. When batchSize is zero or
                    // negative, only this test ever fires, so every row ends up in one chunk.
                    if (rowCount == batchSize || PutGroupTableinList == mainTable.Rows.Count)
                    {
                        groups.Add(GroupTable);
                        j += 1;
                        GroupTable = mainTable.Clone();
                        GroupTable.TableName = "ChunkDataTable" + j.ToString();
                        GroupTable.Clear();
                        rowCount = 0;
                    }
                }
                return groups;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region INTMAP_functions
        /// <summary>
        /// Asks a new INTMAP service for the template configuration; the concrete type returned
        /// selects the export channel.
        /// </summary>
        internal PelroRioCommunicationTemplateDetailDTO GetINTMAPSetting(string TemplateCode, string EventCode, string ProductCode, long EntityId)
        {

            try
            {
                return new FinIQINTMAPService().GetTemplateInfo(TemplateCode, Convert.ToInt32(EntityId), ProductCode, EventCode);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region interface method
        /// <summary>
        /// Service check for the import param validation from gui.
        /// </summary>
        /// <returns>the status code of the last import, or null if none is pending</returns>
        public int? CheckStatus()
        {
            try
            {

                // Delegates to ReadResponse, so checking the status also clears it.
                return ReadResponse();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Method to return the status code from the Excel import and reset it.
        /// </summary>
        public int? ReadResponse()
        {
            try
            {
                // Because the field is static, a read by any instance clears the status for all of
                // them, and a second call returns null until another import finishes.
                return ResponseMsg;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.GetBaseException().Message);
                oLogger.LogErrorMessage(ex.StackTrace);
                if (ex.GetBaseException().InnerException != null)
                {
                    oLogger.LogErrorMessage(ex.GetBaseException().InnerException.ToString());
                }

                throw ex;
            }
            finally
            {
                // Runs after the value has been read, so the caller still receives the code before
                // it is reset.
                ResponseMsg = null;
            }
        }

        /// <summary>
        /// Converts the field records to a DataTable and sends them through one stored procedure
        /// call, returning 1 on success and 0 on failure. Exceptions are logged with the instance's
        /// current logger and reported as 0.
        /// </summary>
        public int AssetImport_withFields(DataContract.DC_AssetImport_Fields[] ImportData_DC_AssetImport_Fields)
        {
            try
            {
                DataTable dt = ImportData_DC_AssetImport_Fields.ToDataTable<DataContract.DC_AssetImport_Fields>();
                if (objImportDB.Call_SP_AssetImport(dt))
                    return 1;
                else
                    return 0;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message.ToString());
                return 0;
            }
        }

        #endregion



    }
}
