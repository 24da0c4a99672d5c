/*
 * Reads and saves rule-schedule rows through the DB_UCP_ViewSchedule kept in objRuleDetails. It
 * also counts business days through ScheduleGeneration and turns an uploaded Excel workbook into
 * DataSet XML. For the upload, GenerateFilesFromByte writes the bytes to a temp file, opens it
 * with OpenXml, and builds one DataTable per sheet with row 1 as headers. GetColumnIndex places
 * each cell and GetValue reads it. Most data-layer failures reach the client as FaultException
 * with the innermost message.
 */
using PelroRio.SVCLib.Core.Com;
using PelroRio.DataContracts.UCP_ViewSchedule;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using System.Data;
using PelroRio.DB_Provider.UCP_ViewSchedule;
using PelroRio.NDLib.Core.ExtendedMethods;
using System;
using System.IO;
using System.ServiceModel;
using PelroRio.SVCLib.Core.LSS;

namespace PelroRio.Services.UCP_ViewSchedule
{
  public class UCP_ViewSchedule : IUCP_ViewSchedule
    {
        DB_UCP_ViewSchedule objRuleDetails = null;
        /// <summary>
        /// constructor
        /// </summary>
        public UCP_ViewSchedule()
        {
            objRuleDetails = new DB_UCP_ViewSchedule();
        }

        /// <summary>
        /// Method to Get the ViewSchedule columns
        /// </summary>
        public ViewScheduleDetails[] GetSchedule(int iNoteMasterId, string ScheduleTab)
        {
            try
            {
                return objRuleDetails.DB_GetSchedule(iNoteMasterId, ScheduleTab).ToList<ViewScheduleDetails>().ToArray();
            }
            catch (Exception ex)
            {
                // GetBaseException walks to the innermost exception, so only that message is sent
                // and the outer wrapper messages are lost.
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// To get value from excel cell
        /// </summary>
        /// <param name="doc"></param> Spreadsheetdoc
        /// <param name="cell"></param> Excel Cell
        /// <param name="sType"></param> Celltype
        private string GetValue(SpreadsheetDocument doc, Cell cell, string sType)
        {
            string value = "";

            if (cell.CellValue == null)
            {
                value = "";
            }
            else if (sType == "Date")
            {
                // A "Date" cell typed as a shared string is read as an index into the shared string
                // table. Any other cell's text is treated as an OLE Automation date. For example,
                // 45000 becomes a DateTime formatted with the server culture.
                try
                {
                    value = cell.CellValue.InnerText;
                    // The text of a shared-string cell is an index into the workbook's shared
                    // string table. For example, "3" returns the fourth entry.
                    if (cell.DataType != null && cell.DataType.Value == CellValues.SharedString)
                    {
                        return doc.WorkbookPart.SharedStringTablePart.SharedStringTable.ChildElements.GetItem(int.Parse(value)).InnerText;
                    }
                    return DateTime.FromOADate(Convert.ToDouble(value)).ToString();
                }
                catch (Exception ex)
                {
                    // On any failure the raw text is converted as an OLE Automation date, so text
                    // that is not a number throws out of GetValue.
                    return DateTime.FromOADate(Convert.ToDouble(cell.CellValue.InnerText)).ToString();
                }
            }
            else
            {
                value = cell.CellValue.InnerText;
            }

            if (cell.DataType != null && cell.DataType.Value == CellValues.SharedString)
            {
                return doc.WorkbookPart.SharedStringTablePart.SharedStringTable.ChildElements.GetItem(int.Parse(value)).InnerText;
            }
            return value;

        }

        /// <summary>
        /// Zero-based column index from a cell reference such as "C5".
        /// </summary>
        private static int GetColumnIndex(string sReference)
        {
            // Letters are read as base-26 digits until the first non-letter. For example, "AB12"
            // gives 1, then 1*26+2 = 28, returned as 27. A reference with no leading letter
            // returns -1.
            int iIndex = 0;
            foreach (char c in sReference)
            {
                if (!char.IsLetter(c)) break;
                iIndex = iIndex * 26 + (char.ToUpperInvariant(c) - 'A' + 1);
            }
            return iIndex - 1;
        }

        /// <summary>
        /// Method to get preview worksheet from excel
        /// </summary>
        /// <param name="FileData"></param> file bytestream
        /// <returns></returns> preview worksheet dataset
        public string GenerateFilesFromByte(byte[] FileData, long ientity,string name)
        {
            DataSet oResultSet = new DataSet();
            StringWriter sWriter = new StringWriter();
            System.Data.DataTable oTable = new DataTable();

            string ExcelLocation = string.Empty;
            try
            {
                // The temp folder is read per entity from DOCGEN_TEMP_PATH, and an empty value
                // falls back to C:\temp. WriteAllBytes below needs that folder to exist already.
                ExcelLocation = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DOCGEN_TEMP_PATH",ientity,"");
                if (ExcelLocation == string.Empty)
                {
                    ExcelLocation = "C:\\temp";
                }
                
                string sFilePath = ExcelLocation + @"\" + name + ".xlsx";
                // The base path is normalised to end with exactly one separator, so a sibling
                // folder such as C:\temp2 does not pass the prefix test below.
                string sBaseFullPath = Path.GetFullPath(ExcelLocation).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
                // The resolved file path must sit inside the base folder, compared without case. A
                // name such as "..\x" resolves outside it and is rejected with ArgumentException
                // before anything is written.
                if (!Path.GetFullPath(sFilePath).StartsWith(sBaseFullPath, StringComparison.OrdinalIgnoreCase))
                {
                    throw new ArgumentException("Invalid file name.", "name");
                }

                File.WriteAllBytes(sFilePath, FileData);

                //Open the Excel file in Read Mode using OpenXml.
                using (DocumentFormat.OpenXml.Packaging.SpreadsheetDocument doc = DocumentFormat.OpenXml.Packaging.SpreadsheetDocument.Open(sFilePath, false))
                {
                    // Each sheet becomes its own DataTable. The table variable is reset so that
                    // columns from one sheet do not carry into the next.
                    foreach (Sheet theSheet in doc.WorkbookPart.Workbook.Sheets)
                    {
                        oTable = new DataTable();
                        foreach (Row oRow in (((DocumentFormat.OpenXml.Packaging.WorksheetPart)(doc.WorkbookPart.GetPartById(theSheet.Id.Value))).Worksheet).GetFirstChild<DocumentFormat.OpenXml.Spreadsheet.SheetData>().Descendants<Row>())
                        {
                            // Only row 1 supplies column names. If a sheet has no row 1, the table
                            // has no columns and the bounds check below drops every data cell.
                            if (oRow.RowIndex.Value == 1)
                            {
                                foreach (DocumentFormat.OpenXml.OpenXmlElement oCell in oRow.Descendants<Cell>())
                                {
                                    // Duplicate header text makes Columns.Add throw a
                                    // DuplicateNameException.
                                    oTable.Columns.Add(GetValue(doc, (Cell)oCell, "Header"));
                                }
                            }
                            else
                            {
                                // An empty row is appended first and then filled by column index,
                                // so columns left unset stay DBNull.
                                oTable.Rows.Add();

                                int i = 0;
                                // Cells are placed by their cell reference when present, otherwise
                                // by position. Cells beyond the header count are dropped.
                                foreach (DocumentFormat.OpenXml.OpenXmlElement oCell in oRow.Descendants<Cell>())
                                {
                                    if (((Cell)oCell).CellReference != null)
                                    {
                                        // For example, a cell at "D7" goes to index 3, and a
                                        // following cell without a reference goes to index 4.
                                        i = GetColumnIndex(((Cell)oCell).CellReference.Value);
                                    }
                                    if (i >= 0 && i <= oTable.Columns.Count - 1)
                                    {
                                        // Every data cell is read as "Date", so numeric cells
                                        // become date strings and non-numeric text that is not a
                                        // shared string throws.
                                        oTable.Rows[oTable.Rows.Count - 1][i] = GetValue(doc, (Cell)oCell, "Date");
                                        i++;
                                    }
                                }
                            }
                        }
                        // Each sheet must have header columns named Fixing and Settlement.
                        // Otherwise the column lookup returns null and the rename throws.
                        oTable.Columns["Fixing"].ColumnName = "RS_Schedule_Date";
                        oTable.Columns["Settlement"].ColumnName = "RS_Schedule_PreDate";

                        oTable.TableName = theSheet.Name;
                        oResultSet.Tables.Add(oTable);
                    }
                }
                oResultSet.WriteXml(sWriter, XmlWriteMode.WriteSchema);

                return sWriter.ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Method to Save Rule Schedule
        /// </summary>
        public bool DB_SaveViewSchedule(ViewScheduleDetails[] oRuleSchedule, int iTemplateID, int iNoteMasterId, string sUserId)
        {
            DataTable oTable = null;
            try
            {
                // The contract array becomes a DataTable, so all schedule rows go to the data
                // layer in one save call along with the template id, note master id and user id.
                oTable = oRuleSchedule.ToDataTable<ViewScheduleDetails>();
                return objRuleDetails.DB_SaveViewSchedule(oTable,iTemplateID, iNoteMasterId, sUserId);

            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }

        }


        /// <summary>
        /// Method to get common data
        /// </summary>
        public DC_CommonData[] CommonDataActionClass()
        {
            try
            {
                return objRuleDetails.GET_CommonDataActionClass().ToList<DC_CommonData>().ToArray();
               
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }

        }


        /// <summary>
        /// Method to get number of business days between start date and end date
        /// </summary>
        public string DateDiff(string startDate, string enddate, string currency)
        {
           
            try
            {
                // A new ScheduleGeneration is created on each call, and the business-day count for
                // the given currency comes back as a string.
                ScheduleGeneration.ScheduleGeneration oScheduleGeneration = new ScheduleGeneration.ScheduleGeneration();
                return (oScheduleGeneration.GetNumberOfBusinessDays(startDate, enddate, currency));
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
           
        }
        /// <summary>
        /// Method to get rule schedule insert status
        /// </summary>
        public string RuleScheduleInsertStatus(int iNoteMasterId)
        {
            // There is no try block here, so a data-layer error reaches the caller as is rather
            // than as a FaultException.
            return objRuleDetails.DB_RuleScheduleInsertStatus(iNoteMasterId);
        }
    }
}
