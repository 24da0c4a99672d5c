/*
 * Loads an asset-definition workbook into a DataTable and sends it to the database in chunks.
 * Import_AssetDef_Excel_Web drives the flow. It fetches the INTMAP template setting and parses its
 * template document into a fixed-length file schema. It then picks the workbook path and calls
 * ImportDataFromExcelFile to read the configured sheet, cleans the rows, splits them with
 * SplitTable and passes each chunk to DB_AssetDefImport.Call_SP. oINTMAPSetting and oFileSchema
 * are shared instance state, so ImportDataFromExcelFile and GetValue_interface work only after
 * Import_AssetDef_Excel_Web has set them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;

using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using DocumentFormat.OpenXml;
using System.Threading;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.IO.File;
using System.Data.OleDb;
using PelroRio.DataContracts.INTMap;
using System.Globalization;
using System.Linq;
using PelroRio.SVCLib.Core.LSS;
using System.Diagnostics;
using System.Text.RegularExpressions;
using PelroRio.Services.INTMAP;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.AssetDefImport.DB_Provider
{
    public class Read_Import_File
    {
        #region Declaration

        /// <summary>
        /// Replaced in the constructor by an instance built with the caller's logger, so this
        /// parameterless instance is not the one the import uses.
        /// </summary>
        DB_AssetDefImport objImportDB = new DB_AssetDefImport();
        /// <summary>
        /// Set by Import_AssetDef_Excel_Web; GetValue_interface reads its TemplateDocumentPath on
        /// every call, so it must be assigned before any cell is read.
        /// </summary>
        private PelroRioCommunicationTemplateDetailDTO oINTMAPSetting;
        private PelroRioCommunicationTemplateDetailDTO oINTMAP;
        /// <summary>
        /// Null until Import_AssetDef_Excel_Web or GetValue_interface assigns it;
        /// ImportDataFromExcelFile dereferences its Body first thing, so calling that method
        /// earlier throws.
        /// </summary>
        private PelroRio.NDLib.IO.File.FixedLength.Structure.FileSchema oFileSchema;
        public string[] strFileData;

        private string strFileContent = string.Empty;

        private Logger oLogger;

        private string OutputFilePath = string.Empty;
        PelroRio.SVCLib.Core.DB.IFINIQDBAccess oDBAccess = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

        string strLogFile = string.Empty;
        CultureInfo culture;
        DateTimeStyles styles;
        DateTime dateResult;
        public bool blnDB_Succcess = true;
        #endregion

        public Read_Import_File(Logger oLogger1)
        {
            oLogger = oLogger1;
            objImportDB = new DB_AssetDefImport(oLogger1);

        }






        /// <summary>
        /// Wraps FinIQINTMAPService.GetTemplateInfo. The 64-bit entity id is narrowed with
        /// Convert.ToInt32, which throws OverflowException outside Int32 range. Any failure is
        /// logged at debug level and rethrown with its stack intact, and
        /// Import_AssetDef_Excel_Web's outer catch turns it into a false result.
        /// </summary>
        internal PelroRioCommunicationTemplateDetailDTO GetINTMAPSetting(string TemplateCode, string EventCode, string ProductCode, Int64 EntityId)
        {
            try
            {
              return new FinIQINTMAPService().GetTemplateInfo(TemplateCode, Convert.ToInt32(EntityId), ProductCode, EventCode);
              
            }
            catch (Exception expGetINTMAPSetting)
            {
                oLogger.LogDebugMessage("Error : " + expGetINTMAPSetting.GetBaseException().ToString());
                oLogger.LogDebugMessage("Stack : " + expGetINTMAPSetting.StackTrace);
                throw;

            }
        }







        #region Excel cell helpers
        /// <summary>
        /// Turns the letter part of a cell reference into a zero-based column index. It reads the
        /// letters right to left as base-26 digits, counting the rightmost letter from 0 and the
        /// others from 1. For example, "A" gives 0, "Z" gives 25, "AA" gives 0 + 1*26 = 26 and "AB"
        /// gives 1 + 1*26 = 27. Empty input, or anything other than uppercase A to Z, throws
        /// ArgumentException.
        /// </summary>
        public static int ConvertColumnNameToNumber(string columnName)
        {
            try
            {
                Regex alpha = new Regex("^[A-Z]+$");
                if (!alpha.IsMatch(columnName)) throw new ArgumentException();

                char[] columnLettersArray = columnName.ToCharArray();
                Array.Reverse(columnLettersArray);

                int convertedValue = 0;
                for (int i = 0; i < columnLettersArray.Length; i++)
                {
                    char letter = columnLettersArray[i];
                    int current = i == 0 ? letter - 65 : letter - 64; // ASCII 'A' = 65
                    convertedValue += current * (int)Math.Pow(26, i);
                }
                return convertedValue;
            }
            catch (Exception expConvertColumnNameToNumber)
            {
                throw expConvertColumnNameToNumber;
            }
        }


        /// <summary>
        /// Returns the first run of letters in a reference, so "C12" gives "C". A reference with no
        /// letters yields an empty string, which ConvertColumnNameToNumber then rejects. Lowercase
        /// letters match here but not in the converter.
        /// </summary>
        public static string GetColumnName(string cellReference)
        {
            try
            {
                Regex regex = new Regex("[A-Za-z]+");
                return regex.Match(cellReference).Value;
            }
            catch (Exception expGetColumnName)
            {
                throw expGetColumnName;
            }
        }

        /// <summary>
        /// Returns the text of one cell. i is the zero-based column position, and it is compared
        /// with a schema field's 1-based sequence as i + 1.
        /// </summary>
        private string GetValue_interface(SpreadsheetDocument doc, Cell cell, int i, long EntityId)
        {


            // Every call reads the template document from disk again and re-parses it into the
            // shared oFileSchema field, so the schema is rebuilt once per cell.
            oFileSchema = new PelroRio.NDLib.IO.File.FixedLength.Structure.FileSchema();
            PelroRio.NDLib.IO.File.FixedLengthFile objEngine = new PelroRio.NDLib.IO.File.FixedLengthFile(Convert.ToInt64(EntityId));
            oFileSchema = objEngine.GetFileSchema(System.IO.File.ReadAllText(oINTMAPSetting.TemplateDocumentPath));



            // Date fields are schema fields with a non-empty dataFormat whose dbDataType equals
            // DATE after trimming, compared case-insensitively.
            PelroRio.NDLib.IO.File.FixedLength.Structure.FieldSchema[] obj_FieldSchema_date = ((PelroRio.NDLib.IO.File.FixedLength.Structure.Schema)oFileSchema.Body).Fields.FindAll((PelroRio.NDLib.IO.File.FixedLength.Structure.FieldSchema x) => { return x.dataFormat != "" && x.dbDataType.ToUpper().ToString().Trim() == "DATE"; }).ToArray();

            PelroRio.NDLib.IO.File.FixedLength.Structure.FieldSchema[] obj_FieldSchema_decimal = ((PelroRio.NDLib.IO.File.FixedLength.Structure.Schema)oFileSchema.Body).Fields.FindAll((PelroRio.NDLib.IO.File.FixedLength.Structure.FieldSchema x) => { return x.fractionalLength != 0; }).ToArray();
            string shortdate = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
            SharedStringTablePart stringTablePart = doc.WorkbookPart.SharedStringTablePart;

            // A cell with no value element yields an empty string, which the caller later turns
            // into DBNull.
            if (cell.CellValue == null || cell.ChildElements.Count == 0)
            {
                return "";
            }
            string nn = cell.CellValue.Text;
            // For shared-string cells the stored text is an index into the workbook's shared
            // string table, and the result is that entry's inner text.
            if (cell.DataType != null && cell.DataType.Value == CellValues.SharedString)
            {
                return doc.WorkbookPart.SharedStringTablePart.SharedStringTable.ChildElements.GetItem(int.Parse(nn)).InnerText;
            }
            else
            {
                if (cell.CellValue != null)
                {

                    // A column whose 1-based position matches a date field's sequence is treated
                    // as a spreadsheet serial date.
                    if (obj_FieldSchema_date.Where((PelroRio.NDLib.IO.File.FixedLength.Structure.FieldSchema stringToCheck) => { return stringToCheck.sequence == i + 1; }).ToArray().Length > 0)
                    {
                        try
                        {
                            // The number is an OLE Automation date counted in days from 30 Dec
                            // 1899, so 2.0 becomes 1 Jan 1900.
                            DateTime sss = DateTime.FromOADate(double.Parse(cell.CellValue.Text));

                            // Round-tripping through the current culture's short date pattern
                            // drops the time of day. The thread culture set by
                            // Import_AssetDef_Excel_Web decides that pattern.
                            sss = (DateTime.ParseExact(sss.ToShortDateString(), shortdate, CultureInfo.InvariantCulture));

                            // For example, serial 2.0 comes out as "01-Jan-1900".
                            return sss.ToString("dd-MMM-yyy", CultureInfo.InvariantCulture);
                        }
                        catch (Exception)
                        {
                            // A non-numeric or unparsable date cell yields null instead of
                            // stopping the import.
                            return null;
                        }
                    }
                    else
                    {
                        // Other non-shared cells return their raw stored text passed through
                        // Core_String.gFixSQLString.
                        return Core_String.gFixSQLString(cell.CellValue.Text);
                    }
                }
                else
                {
                    return Core_String.gFixSQLString(nn);
                }
            }
        }
        #endregion

        /// <summary>
        /// Reads one sheet of the workbook at name into a DataTable; the sheet is the one named by
        /// the entity's SheetNameForAssetDef setting. Row 1 supplies the column names and later
        /// rows supply the data. Sheets with other names are skipped, so if none matches, the
        /// result is an empty table with no columns. Errors are logged and rethrown.
        /// </summary>
        internal DataTable ImportDataFromExcelFile(Int64 ientity, string name)
        {
            try
            {
                oLogger.LogInformationMessage("Prepare datatable inside function call started at: " + DateTime.Now.ToString());
                PelroRio.NDLib.IO.File.FixedLength.Structure.FieldSchema[] obj_FieldSchema_decimal = ((PelroRio.NDLib.IO.File.FixedLength.Structure.Schema)oFileSchema.Body).Fields.FindAll((PelroRio.NDLib.IO.File.FixedLength.Structure.FieldSchema x) => { return x.fractionalLength != 0; }).ToArray();

                string strDatatypes = string.Empty;
                string strColumns = string.Empty;
                DataTable objDT = new DataTable();


                string strExcelSheetName = PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("SheetNameForAssetDef", ientity);
                int isheetnotmatchcount = 0; int isheetmatchcount = 0;
                // Opened read-only; the using block closes the package before the table is
                // returned.
                using (SpreadsheetDocument document = SpreadsheetDocument.Open(name, false))
                {
                    objDT = new DataTable();


                    foreach (OpenXmlElement element in document.WorkbookPart.Workbook.Sheets)
                    {
                        DocumentFormat.OpenXml.Spreadsheet.Sheet sheet = (DocumentFormat.OpenXml.Spreadsheet.Sheet)element;
                        // Sheet names are compared after trimming both sides, and the comparison
                        // is case-sensitive.
                        if (sheet.Name.ToString().Trim() != strExcelSheetName.ToString().Trim())
                        {
                            isheetnotmatchcount = isheetnotmatchcount + 1;
                            continue;
                        }
                        else
                        {
                            isheetmatchcount = isheetmatchcount + 1;
                        }

                        foreach (Row row in ((WorksheetPart)document.WorkbookPart.GetPartById(sheet.Id.Value)).Worksheet.GetFirstChild<SheetData>().Descendants<Row>())
                        {
                            // Header cells are taken in document order without gap filling, so
                            // column positions follow the count of header cells present.
                            // DataTable.Columns.Add throws DuplicateNameException on a repeated
                            // name and gives a default name to an empty one.
                            if (row.RowIndex.Value == 1)
                            {
                                int icolumncounter = 0;
                                foreach (Cell cell in row.Descendants<Cell>())
                                {

                                    objDT.Columns.Add(GetValue_interface(document, cell, icolumncounter, ientity));
                                    icolumncounter = icolumncounter + 1;
                                }
                                continue;
                            }
                            else if (row.RowIndex.Value > 1)
                            {
                                // The new row starts with every column DBNull, and columns after
                                // the last stored cell stay that way.
                                objDT.Rows.Add();
                                int cellIndex = 0;
                                foreach (Cell cell in row.Elements<Cell>())
                                {
                                    // Excel omits empty cells, so the target index comes from the
                                    // cell reference rather than from the loop counter.
                                    int columnIndex = Convert.ToInt32(ConvertColumnNameToNumber(GetColumnName(cell.CellReference)));

                                    // Skipped columns before this cell are filled with "". For
                                    // example, cells in A and D put A's value at index 0, "" at 1
                                    // and 2, and D's value at 3. A cell beyond the header's column
                                    // count makes the row indexer throw.
                                    if (cellIndex < columnIndex)
                                    {
                                        do
                                        {
                                            objDT.Rows[objDT.Rows.Count - 1][cellIndex] = "";
                                            cellIndex++;
                                        } while (cellIndex < columnIndex);
                                    }
                                    objDT.Rows[objDT.Rows.Count - 1][cellIndex] = GetValue_interface(document, cell, cellIndex, ientity);
                                    cellIndex++;
                                }
                            }
                        }
                    }
                }



                oLogger.LogInformationMessage("Prepare datatable inside function call completed at: " + DateTime.Now.ToString());
                return objDT;
            }
            catch (Exception expImportDataFromExcelFile)
            {
                oLogger.LogErrorMessage("Error : " + expImportDataFromExcelFile.GetBaseException().ToString());
                oLogger.LogErrorMessage("Message : " + expImportDataFromExcelFile.Message.ToString());
                oLogger.LogErrorMessage("Stack : " + expImportDataFromExcelFile.StackTrace);
                throw expImportDataFromExcelFile;
            }
        }



        /// <summary>
        /// Copies mainTable's rows into new tables with the same schema, each holding up to
        /// batchSize rows and named ChunkDataTable1, ChunkDataTable2 and so on. For example, 5 rows
        /// with batchSize 2 give chunks of 2, 2 and 1. An empty table gives an empty list. A
        /// batchSize of zero or below never equals i, so every row lands in one chunk that closes
        /// at the last row.
        /// </summary>
        private static List<DataTable> SplitTable(DataTable mainTable, int batchSize)
        {

            try
            {
                List<DataTable> lstDataTables = new List<DataTable>();

                int i = 0;
                int j = 1;
                int iCurRows = 0;

                DataTable chunkdataTable = mainTable.Clone();
                chunkdataTable.TableName = "ChunkDataTable" + j;
                chunkdataTable.Clear();


                foreach (DataRow dr in mainTable.Rows)
                {
                    iCurRows++;
                    DataRow dr1 = chunkdataTable.NewRow();
                    dr1.ItemArray = dr.ItemArray;
                    chunkdataTable.Rows.Add(dr1);
                    i++;
                    // The row-count test closes the final, partly filled chunk so its rows are not
                    // dropped.
                    if (i == batchSize || (iCurRows == mainTable.Rows.Count))
                    {
                        lstDataTables.Add(chunkdataTable);
                        j++;
                        chunkdataTable = mainTable.Clone();
                        chunkdataTable.TableName = "ChunkDataTable" + j;
                        chunkdataTable.Clear();
                        i = 0;
                    }
                }
                return lstDataTables;
            }
            catch (Exception expSplitTable)
            {
                throw expSplitTable;
            }
        }



        #region For web
        /// <summary>
        /// Runs one web import and returns true only when Call_SP accepts every chunk. It returns
        /// false when no data rows remain, at the first rejected chunk, or on any exception, which
        /// is logged rather than propagated. obj_ProductDetailsResponse_Web is replaced with one
        /// slot per chunk, and the slots for a rejected chunk and any later ones stay null.
        /// </summary>
        internal bool Import_AssetDef_Excel_Web(string EntityName, Int64 EntityId, string g_AP_User, string P_Mode, string strImportFilePath, string strExportFilePath, string str_Template_Code, string str_Product, string str_Event, string R_mode, string ConfigChunkCount, ref DataContract.ProductDetailsResponse_Web[] obj_ProductDetailsResponse_Web)
        {
            try
            {

                DataTable dt_TemplateIntmap = new DataTable("dt_Intmap");
                DataTable dt_Body = new DataTable("dt_Body");
                DataTable dt_Tag_Name = new DataTable("dt_Tag_Name");






                #region Declaraion

                culture = CultureInfo.CreateSpecificCulture("en-US");
                styles = System.Globalization.DateTimeStyles.None;

                string strFileName = string.Empty;
                string strFilePath = string.Empty;
                string strDatatypes = string.Empty;
                string strColumns = string.Empty;

                string selectVaule = string.Empty;

                DataTable dt_Body_temp = new DataTable("dt_Body_temp");
                oINTMAPSetting = new PelroRioCommunicationTemplateDetailDTO();
                PelroRio.NDLib.IO.File.FixedLengthFile ofile;


                DataTable dt_body_data = new DataTable();


                // Sets the calling thread's culture to neutral English and leaves it set after
                // return; GetValue_interface's date round trip depends on this culture's short
                // date pattern.
                System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo("en");


                ofile = new PelroRio.NDLib.IO.File.FixedLengthFile(Convert.ToInt64(EntityId));
                oFileSchema = new PelroRio.NDLib.IO.File.FixedLength.Structure.FileSchema();


                oLogger.LogInformationMessage("Get INTMAP details function started at: " + DateTime.Now.ToString());
                // Must come before the schema load, which reads the template document path from
                // this setting.
                oINTMAPSetting = GetINTMAPSetting(str_Template_Code, str_Event, str_Product, Convert.ToInt64(EntityId));
                oLogger.LogInformationMessage("Get INTMAP details function completed at: " + DateTime.Now.ToString());

                oLogger.LogInformationMessage("Get INTMAP file schema details function started at: " + DateTime.Now.ToString());
                // Fills the shared oFileSchema that ImportDataFromExcelFile and GetValue_interface
                // rely on.
                oFileSchema = ofile.GetFileSchema(System.IO.File.ReadAllText(oINTMAPSetting.TemplateDocumentPath));
                oLogger.LogInformationMessage("Get INTMAP file schema details function completed at: " + DateTime.Now.ToString());

                oLogger.LogInformationMessage("Get INTMAP template,event details function started at: " + DateTime.Now.ToString());
                dt_TemplateIntmap = objImportDB.GetTemplate_Event_ProductName(str_Template_Code, str_Event, str_Product);

                // After the loop, EntityName and str_Template_Code hold only the values from the
                // last returned row.
                for (int i = 0; i <= dt_TemplateIntmap.Rows.Count - 1; i++)
                {
                    EntityName = dt_TemplateIntmap.Rows[i][1].ToString();
                    str_Template_Code = dt_TemplateIntmap.Rows[i][2].ToString();
                    string strTemplateName = dt_TemplateIntmap.Rows[i][3].ToString();
                }
                oLogger.LogInformationMessage("Get INTMAP template,event details function completed at: " + DateTime.Now.ToString());



                #endregion

                ofile.LogIt = oLogger;


                oLogger.LogInformationMessage("Prepare datatable from excel file function started at: " + DateTime.Now.ToString());
                // By default the path is LocalFolderName joined with LocalFileName plus
                // SourceFileExtension.
                strFilePath = System.IO.Path.Combine(oINTMAPSetting.LocalFolderName, oINTMAPSetting.LocalFileName + oINTMAPSetting.SourceFileExtension);

                // The caller's path is used only when the template gives neither a local folder
                // nor a local file name.
                if (string.IsNullOrEmpty(oINTMAPSetting.LocalFolderName) && string.IsNullOrEmpty(oINTMAPSetting.LocalFileName))
                {
                    strFilePath = strImportFilePath;
                }

                strColumns = string.Empty;

                dt_Body = ImportDataFromExcelFile(EntityId, strFilePath);


                oLogger.LogInformationMessage("Prepare datatable from excel file function completed at: " + DateTime.Now.ToString());

                // Remove rows whose fields are all empty
                var rowsToDelete = dt_Body.AsEnumerable().Where(row => row.ItemArray.All(field => field.ToString().Equals(""))).ToArray();

                // The rows are collected into an array first, so removing them does not change the
                // collection being queried. DBNull converts to "", so columns the reader never
                // filled also count as empty.
                for (int DeleteCount = 0; DeleteCount < rowsToDelete.Length; DeleteCount++)
                {
                    dt_Body.Rows.Remove(rowsToDelete[DeleteCount]);
                }

                foreach (DataColumn col in dt_Body.Columns)
                { 

                  // Blank or whitespace-only cells and the literal text "null" become DBNull, so
                  // they reach Call_SP as DBNull rather than as text.
                  dt_Body.Rows.Cast<DataRow>().Where(r1 => (r1[col].ToString().Trim() == "" || r1[col].ToString().Trim() == "null")).ToList().ForEach(r2 => r2.SetField(col, DBNull.Value));
                }
                // Marks every remaining row Unchanged before the table is chunked.
                dt_Body.AcceptChanges();
                

                oLogger.LogInformationMessage("Total Rows Count: " + dt_Body.Rows.Count.ToString());


                oLogger.LogInformationMessage("Insert/Update function call started at: " + DateTime.Now.ToString());
                try
                {
                    if (dt_Body.Rows.Count > 0)
                    {
                    
                        oLogger.LogInformationMessage("ConfigChunkCount Value: " + ConfigChunkCount);


                        // Convert.ToInt32 returns 0 for a null ConfigChunkCount, which gives a
                        // single chunk. Non-numeric text throws FormatException and ends in a
                        // false result.
                        List<DataTable> lstDataTables = SplitTable(dt_Body, Convert.ToInt32(ConfigChunkCount));
                      
                        obj_ProductDetailsResponse_Web = new DataContract.ProductDetailsResponse_Web[lstDataTables.Count];

                        for (int iCount = 0; iCount <= lstDataTables.Count - 1; iCount++)
                        {
                            oLogger.LogInformationMessage("Total split datatable Count: " + lstDataTables.Count.ToString());
                            lstDataTables[iCount].AcceptChanges();
                            DataContract.ProductDetailsResponse_Web obj = new DataContract.ProductDetailsResponse_Web();
                            // Chunks are sent in order and the loop stops at the first rejection,
                            // so earlier chunks have already been passed to Call_SP and later ones
                            // are never sent.
                            if (objImportDB.Call_SP(lstDataTables[iCount], g_AP_User))
                            {
                                obj.O_Success = true;
                                obj_ProductDetailsResponse_Web[iCount] = obj;
                                oLogger.LogInformationMessage("Records inserted into main table succesfully for chunk count: " + (iCount + 1).ToString() + " of " + lstDataTables.Count.ToString());
                            }
                            else
                            {
                                oLogger.LogErrorMessage("Records insert into MAIN table unsuccesful for chunk no:" + (iCount + 1).ToString() + " of " + lstDataTables.Count.ToString() + ".");
                                return false;
                            }
                        }
                    }
                    else
                    {
                        // Having no data rows left after cleaning counts as a failed import.
                        return false;
                    }
                }
                catch (Exception ex)
                {

                    throw ex;
                }
              




                oLogger.LogInformationMessage("Insert/Update function call completed at: " + DateTime.Now.ToString());
                return true;
            }

            catch (Exception exp)
            {


                oLogger.LogErrorMessage(exp.Message.ToString());
                oLogger.LogErrorMessage(exp.GetBaseException().Message);
                oLogger.LogErrorMessage(exp.StackTrace);
                if (exp.GetBaseException().InnerException != null)
                {
                    oLogger.LogErrorMessage(exp.GetBaseException().InnerException.ToString());
                }
                return false;

            }
        }
        #endregion
    }
}
