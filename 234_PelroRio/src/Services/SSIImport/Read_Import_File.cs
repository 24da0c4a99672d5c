/*
 * Loads the worksheet named Sheet1 of an .xlsx file into a DataTable, then copies the first nine
 * columns of each row into a portfolio table and sends it, with the entity id, to stored procedure
 * Usp_Portfolio_Upload in one call. import_file_functions drives the run. ImportDataFromExcelFile
 * walks the sheet's XML, using GetColumnName and ConvertColumnNameToNumber to place each cell by
 * its reference and GetValue_interface to turn a cell into text. Every instance method logs
 * through the logger given to the constructor, which is the only constructor.
 */
using System;
using System.Collections.Generic;
using System.Data;
using PelroRio.DataContracts.DC_SSIImport;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;

using DocumentFormat.OpenXml.Spreadsheet;
using DocumentFormat.OpenXml.Packaging;
using x = DocumentFormat.OpenXml.Spreadsheet;
using System.IO;
using System.Text.RegularExpressions;


namespace PelroRio.Services.SSIImport
{
    public class Read_Import_File
    {
        #region Class Global Variables
        public string strImport_File = string.Empty;

        string UserName = string.Empty;
        string Password = string.Empty;
        string strServerName = string.Empty;
        string strRemotePath = string.Empty;
        public string P_strArchiveFileName = string.Empty;
        string strErrorMsg = string.Empty;
        public string P_strArchiveLocation = string.Empty;

        string strFTPDirectoryName = string.Empty;

        string strDealsExportFileName = string.Empty;
        string strDealsExportRegFileName = string.Empty;

        string strtemp = string.Empty;

        string Export_Archive_Path = string.Empty;
        string strTotalProfitInUSD = string.Empty;
        string strTempInwardInsFileName = string.Empty;
        string strFTPImportFilePath = string.Empty;

        string strTempInwardRegFileName = string.Empty;

        Import_Header_Records Header_Records = new Import_Header_Records();
        /// <summary>
        /// Replaced in the constructor by an instance that carries the logger.
        /// </summary>
        DB_SSIImport objDBSSIImport = new DB_SSIImport();
        #endregion

        #region Constructors
        public Read_Import_File(Logger oLogger1)
        {
            oLogger = oLogger1;
            objDBSSIImport = new DB_SSIImport(oLogger1);
        }
        #endregion

        #region Header Records and Data Details Fields
        /// <summary>
        /// Fixed-width layout given as 1-based start position and length. Each detail field starts
        /// where the previous one ends: CIF at 1 for 19 puts Channel_Code at 20, 20+10 puts
        /// Add_Subtract at 30, and Error_Description runs from 53 to 72. The header has Date at 1
        /// for 8 characters and Window at 9 for 10, and the trailer count sits at 1 for 9.
        /// </summary>
        public const Int32 H_Date = 1;
        public const Int32 HL_Date = 8;
        public string H_strDate = null;


        public const Int32 H_Window = 9;
        public const Int32 HL_Window = 10;
        public string H_strWindow = null;

        public const Int32 D_CIF_No = 1;
        public const Int32 DL_CIF_No = 19;
        public string D_strCIF_No = null;

        public const Int32 D_Channel_Code = 20;
        public const Int32 DL_Channel_Code = 10;
        public string D_strChannel_Code = null;

        public const Int32 D_Add_Subtract = 30;
        public const Int32 DL_Add_Subtract = 1;
        public string D_strAdd_Subtract = null;

        public const Int32 D_Equivalent_amount = 31;
        public const Int32 DL_Equivalent_amount = 17;
        public string D_strEquivalent_amount = null;

        public const Int32 D_Equivalent_currency = 48;
        public const Int32 DL_Equivalent_currency = 4;
        public string D_strEquivalent_currency = null;

        public const Int32 D_Status = 52;
        public const Int32 DL_Status = 1;
        public string D_strStatus = null;

        public const Int32 D_Error_Description = 53;
        public const Int32 DL_Error_Description = 20;
        public string D_strError_Description = null;

        public const Int32 F_Number_of_record = 1;
        public const Int32 FL_Number_of_record = 9;
        public string F_strNumber_of_record = null;
        public string[] strFileData;

        

        #endregion

        IFINIQDBAccess oCon = null;
        Logger oLogger = null;
        public bool blnImport_Success = true;
        string strLogFile = string.Empty;

        /// <summary>
        /// Account-level fields of one record, all held as strings.
        /// </summary>
        public struct Details
        {
            public String D_Account;
            public String D_CIF;
            public String D_AccountOpenDate;
            public String D_AccountCloseDate;
            public String D_PostingRestrictionID;
            public String D_PostingRestrictionDesc;
            public String D_RestrictionType;
            public String D_PortfolioNo;
            public String D_AccountCurrency;
            public String D_X_CLOSURE_DATE;
        }

        /// <summary>
        /// Returns false when the file is missing, when the sheet yields no data rows, or when any
        /// step throws; in the throwing case strEmail is set to a generic error text. On success
        /// strEmail carries the record count, and true is returned only after the stored procedure
        /// call completes.
        /// </summary>
        public bool import_file_functions(string EntityName, string EntityId, string g_AP_User, string P_Mode, string strImportFilePath, string strRetryCount, ref string strEmail)
        {
            DataTable dtImport_File_Details = new DataTable();
            DataTable dtExcel = new DataTable();
            try
            {
                // Obtained before parsing because the same accessor builds the parameters and runs
                // the stored procedure below.
                oCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                
                if (File.Exists(strImportFilePath))
                {
                    // long.Parse throws on a non-numeric EntityId, and the outer catch turns that
                    // into a false return.
                    dtImport_File_Details = ImportDataFromExcelFile(long.Parse(EntityId), strImportFilePath);
                }
                else
                {
                    oLogger.LogErrorMessage("File is not present for import.");
                    return false;
                }
                // Zero rows results when the workbook has no Sheet1 or when Sheet1 holds only its
                // header row.
                if (dtImport_File_Details.Rows.Count ==0)
                {
                    oLogger.LogInformationMessage("Imported file is empty!"); 
                    return false;
                }

                // Values are copied by position, not by header name, so these nine columns take
                // the first nine spreadsheet columns in order. Any further spreadsheet columns are
                // dropped.
                DataTable dtToDB = new DataTable();
                dtToDB.Columns.Add("CIF_Number");
                dtToDB.Columns.Add("Portfolio");
                dtToDB.Columns.Add("Portfolio_Name");
                dtToDB.Columns.Add("Portfolio_Ccy");
                dtToDB.Columns.Add("Portfolio_Creation_Date");
                dtToDB.Columns.Add("Portfolio_Created_By");
                dtToDB.Columns.Add("Investment_Account");
                dtToDB.Columns.Add("Investment_Account_Type");
                dtToDB.Columns.Add("Investment_Account_Ccy");

                for (int rowcount = 0; dtImport_File_Details.Rows.Count > rowcount; rowcount++)
                {
                    // A failure here skips only this row. For example, if the sheet has fewer than
                    // nine header columns, indexing the source row throws, the row is logged and
                    // left out, and the count below includes only rows that were added.
                    try
                    {
                        DataRow dr = dtToDB.NewRow();

                        for (int colcount = 0; colcount <= dtToDB.Columns.Count - 1; colcount++) {
                            dr[colcount] = dtImport_File_Details.Rows[rowcount][colcount];
                        }
                        dtToDB.Rows.Add(dr);
                    }
                    catch (Exception ex)
                    {
                        oLogger.LogErrorMessage("Error occured at record No" + rowcount + ex);
                    }
                }
                oLogger.LogInformationMessage("File parsed successfully");
                oLogger.LogInformationMessage("File record count : " + dtToDB.Rows.Count);
                // Handed back through the ref parameter as well as logged.
                strEmail = "File record count : " + dtToDB.Rows.Count;
                
                oLogger.LogInformationMessage("Processing file data start...");
                List<IDbDataParameter> lstOracleParams = new List<IDbDataParameter>();
                // The whole table goes as one user-defined-type parameter, so all rows reach the
                // procedure in a single call.
                lstOracleParams.Add(oCon.GetUdtParameter("@PortfolioDetails", dtToDB, ParameterDirection.Input));
                lstOracleParams.Add(oCon.GetINParameter("@EntityID", EntityId, DbType.String));
                // The returned table is not read; success means only that the call did not throw.
                oCon.GetDataTableFromStProc("Usp_Portfolio_Upload", lstOracleParams.ToArray());

                oLogger.LogInformationMessage("Processing file data end...");
                return true;
            }
            catch (Exception ex)
            {
                // Logs the inner exception's message when there is one, otherwise the exception's
                // own message.
                oLogger.LogErrorMessage("Error:" + (ex.InnerException ?? ex).Message);
                strEmail = ("Error occurred during portfolio import ");
                    return false;
            }
        }

        /// <summary>
        /// Reads only the sheet whose trimmed name is exactly Sheet1. Row 1 supplies the column
        /// names, and each later row becomes one DataTable row, with cells placed by the column
        /// letters in their reference. Errors such as a file that is not a valid package are logged
        /// in detail and rethrown to the caller.
        /// </summary>
        internal DataTable ImportDataFromExcelFile(long ientity, string name)
        {
            try
            {
                oLogger.LogInformationMessage("Prepare datatable inside function call started at: " + DateTime.Now);

                DataTable dt = new DataTable();
                string fileName = name;
                string sheetname = "Sheet1";
                int itemcount = 0;
                int SkipHeader = 0;
                // Opened read-only; the using block closes the package even when parsing throws.
                using (SpreadsheetDocument myWorkbook = SpreadsheetDocument.Open(fileName, false))
                {
                    dt = new DataTable();
                    foreach (Sheet mysheet in myWorkbook.WorkbookPart.Workbook.Sheets)
                    {
                        x.Sheet x = (x.Sheet)mysheet;
                        if (x.Name.ToString().Trim() != sheetname.ToString().Trim())
                        {
                            itemcount++;
                            continue;
                        }
                        SkipHeader++;
                        WorksheetPart myWorksheetPart = (WorksheetPart)myWorkbook.WorkbookPart.GetPartById(x.Id.Value);
                        Worksheet myWorksheet = myWorksheetPart.Worksheet;
                        SheetData mySheetData = myWorksheet.GetFirstChild<SheetData>();
                        foreach (x.Row myRow in mySheetData.Descendants<x.Row>())
                        {
                            if (myRow.RowIndex == 1)
                            {
                                int ihead = 0;

                                foreach (x.Cell myCell in myRow.Descendants<x.Cell>())
                                {
                                    // Column names come from the header text. An empty header cell
                                    // gives the name "", which DataTable replaces with a default
                                    // ColumnN name. Two equal header texts make Add throw, which
                                    // fails the whole import.
                                    dt.Columns.Add(GetValue_interface(myWorkbook, myCell, ihead, ientity));
                                    ihead++;
                                }
                            }
                            else if (myRow.RowIndex > 1)
                            {
                                dt.Rows.Add();
                                int icount = 0;
                                foreach (x.Cell myCell in myRow.Elements<x.Cell>())
                                {
                                    // Zero-based column index taken from the cell reference; for
                                    // example, "C5" gives "C" and then 2.
                                    int intcol = Convert.ToInt32(ConvertColumnNameToNumber(GetColumnName(myCell.CellReference)));
                                    // Empty cells are often absent from the XML, so the gap up to
                                    // this cell is filled with "". With cells at A and D, A's
                                    // value goes to index 0, "" to indexes 1 and 2, and D's value
                                    // to 3. Missing cells after the last present one stay DBNull.
                                    // A cell beyond the last header column throws, which ends the
                                    // import.
                                    if (icount < intcol)
                                    {
                                        while (icount < intcol)
                                        {
                                            dt.Rows[dt.Rows.Count - 1][icount] = "";
                                            icount++;
                                        }
                                    }
                                    dt.Rows[dt.Rows.Count - 1][icount] = GetValue_interface(myWorkbook, myCell, icount, ientity);
                                    icount++;
                                }
                            }
                        }
                    }
                }
                oLogger.LogInformationMessage("Prepare datatable inside function call completed at: " + DateTime.Now);
                return dt;
            }
            catch (Exception ex)
            {
                // Logs the root cause, message and stack before rethrowing, so the catch in
                // import_file_functions returns false.
                oLogger.LogErrorMessage("Error : " + ex.GetBaseException().ToString());
                oLogger.LogErrorMessage("Message : " + ex.Message.ToString());
                oLogger.LogErrorMessage("Stack : " + ex.StackTrace);
                throw ex;
            }
        }

        /// <summary>
        /// Returns the first run of letters in a cell reference: "AB12" gives "AB". A reference
        /// with no letters gives "", which ConvertColumnNameToNumber then rejects.
        /// </summary>
        public static string GetColumnName(string cellReference)
        {
            try
            {
                Regex regex = new Regex("[A-Za-z]+");
                return regex.Match(cellReference).Value;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Turns an upper-case column name into a zero-based index. The rightmost letter counts
        /// 0–25, and each letter to its left counts 1–26 times a power of 26. "A" gives 0, "Z" 25,
        /// "AA" 26 (1×26 + 0) and "AB" 27. Lower-case letters, digits or an empty string throw
        /// ArgumentException.
        /// </summary>
        public static int ConvertColumnNameToNumber(string columnName)
        {
            try
            {
                Regex alpha = new Regex("^[A-Z]+$");
                if (!alpha.IsMatch(columnName)) throw new ArgumentException();

                char[] colLetters = columnName.ToCharArray();
                Array.Reverse(colLetters);

                int convertedValue = 0;
                for (int i = 0; i < colLetters.Length; i++)
                {
                    char letter = colLetters[i];
                    int current = i == 0 ? letter - 65 : letter - 64; // ASCII 'A' = 65
                    convertedValue += current * (int)Math.Pow(26, i);
                }

                return convertedValue;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// A cell with no value yields "". For a shared-string cell the stored value is an index
        /// into the workbook's shared string table, and the text at that index is returned
        /// unchanged. For any other cell, the raw stored text, with no number format applied, is
        /// passed through Core_String.gFixSQLString.
        /// </summary>
        string GetValue_interface(SpreadsheetDocument doc, x.Cell cell, int i, long EntityId)
        {
            if (cell.CellValue == null || cell.ChildElements.Count == 0)
            {
                return "";
            }
            string value = cell.CellValue.Text;
            if (cell.DataType != null && cell.DataType.Value == CellValues.SharedString)
            {
                return doc.WorkbookPart.SharedStringTablePart.SharedStringTable.ChildElements.GetItem(Int32.Parse(value)).InnerText;
            }
            else
            {
                if (cell.CellValue != null)
                    return Core_String.gFixSQLString(cell.CellValue.Text);
                else
                    return Core_String.gFixSQLString(value);
            }
        }
    }
}
