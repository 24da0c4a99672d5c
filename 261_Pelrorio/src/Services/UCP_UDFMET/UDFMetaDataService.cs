using System;
using System.Linq;
using PelroRio.DB_Provider.UCP_UDFMET;
using PelroRio.DataContract.UCP_UDFMET;
using PelroRio.NDLib.Core;
using PelroRio.NDLib.Core.ExtendedMethods;
using System.Data;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.LSS;
using System.Data.OleDb;
using System.IO;
using DocumentFormat.OpenXml.Packaging;
using System.Text.RegularExpressions;
using DocumentFormat.OpenXml;


namespace PelroRio.Services.UCP_UDFMET
{
    public class UDFMetaDataService : IUDFMetaDataService
    {
        /// <summary>
        /// Created once per service instance. Most methods below create their own local instance
        /// instead.
        /// </summary>
        DB_UDFMetaDataService odb;

        public UDFMetaDataService()
        {
            odb = new DB_UDFMetaDataService();
        }
        #region "Function"



        /// <summary>
        /// Function to get field details for  Get Product Class dropdown.
        /// </summary>
        /// <param name="TemplateID"></param>
        /// <returns></returns>

        fieldAcronyms[] IUDFMetaDataService.GetFieldData(string TemplateID)
        {
            // Each call uses its own DB object. The local variable hides the instance field.
            DB_UDFMetaDataService odb = new DB_UDFMetaDataService();
            try
            {
                // parse the result to the array object(Contract Object).
                return DataExtendedMethods.ToList<fieldAcronyms>(odb.GetProductDetails(TemplateID)).ToArray();
            }
            catch (Exception ex)
            {
                // DB and mapping errors are wrapped in the service exception, so callers see one
                // fault type.
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Function to get field details for  my Product.
        /// </summary>
        /// <returns></returns>

        FieldforProduct[] IUDFMetaDataService.GetProductClass()
        {
            DB_UDFMetaDataService odb = new DB_UDFMetaDataService();
            try
            {
                // parse the result to the array object(Contract Object).
                return DataExtendedMethods.ToList<FieldforProduct>(odb.GetProductClass()).ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Function to get field details for  my Scheme Code.
        /// </summary>
        /// <param name="ModuleID"></param>
        /// <returns></returns>

        FieldForScheme[] IUDFMetaDataService.GetSchemeCodeFromModuleid(string ModuleID)
        {
            DB_UDFMetaDataService odb = new DB_UDFMetaDataService();
            try
            {
                // parse the result to the array object(Contract Object).
                return DataExtendedMethods.ToList<FieldForScheme>(odb.GetSchemeCode(ModuleID)).ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Function to get field details for  my TemplateName.
        /// </summary>
        /// <param name="SchemeID"></param>
        /// <returns></returns>

        FieldForTemplateName[] IUDFMetaDataService.GetTemplateNamebySchemeID(string SchemeID)
        {
            DB_UDFMetaDataService odb = new DB_UDFMetaDataService();
            try
            {
                // parse the result to the array object(Contract Object).
                return DataExtendedMethods.ToList<FieldForTemplateName>(odb.GetTemplateNamebySchemeID(SchemeID)).ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }


        /// <summary>
        /// Function to get InsertInto field details. 
        /// </summary>
        /// <param name="oChangedLayoutFields"></param>
        /// <param name="createdby"></param>
        /// <param name="s_templatecode"></param>
        /// <param name="EntityId"></param>
        /// <returns></returns>
        public UDFMET_OutputSQL[] SaveInto(UDT_UDFMET[] oChangedLayoutFields, string createdby, string s_templatecode, long EntityId)
        {
            DB_UDFMetaDataService odb = new DB_UDFMetaDataService();
            DataTable dt = null;
            try
            {
                // The DB layer returns the rows produced by the save, mapped to UDFMET_OutputSQL.
                dt = odb.DB_SaveInto(oChangedLayoutFields, createdby, s_templatecode, EntityId);
                // Both a null table and an empty table come back to the caller as null, not an
                // empty array.
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {

                        return dt.ToList<UDFMET_OutputSQL>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

        }



        /// <summary>
        /// Function to get field details for  Hide Function UI.
        /// </summary>
        /// <param name="TemplateName"></param>
        /// <param name="EntityID"></param>
        /// <param name="strTemplateCode"></param>
        /// <returns></returns>

        Fieldforgrid[] IUDFMetaDataService.GetUDFMetaDataFordatagrid(string TemplateName, long EntityID, string strTemplateCode)
        {
            DB_UDFMetaDataService odb = new DB_UDFMetaDataService();
            try
            {
                // parse the result to the array object(Contract Object).
                return DataExtendedMethods.ToList<Fieldforgrid>(odb.GetUDFMetaDatafordatagrid(TemplateName, EntityID, strTemplateCode)).ToArray();

            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Function to get field details for  Hide Function UI.
        /// </summary>
        /// <param name="TemplateName"></param>
        /// <param name="EntityID"></param>
        /// <param name="strTemplateCode"></param>
        /// <returns></returns>

        Fieldforgrid[] IUDFMetaDataService.GetUDFMetaDatafordatagrid_tableExists(string TemplateName, long EntityID, string strTemplateCode)
        {
            DB_UDFMetaDataService odb = new DB_UDFMetaDataService();
            try
            {
                // parse the result to the array object(Contract Object).
                return DataExtendedMethods.ToList<Fieldforgrid>(odb.GetUDFMetaDatafordatagrid_tableExists(TemplateName, EntityID, strTemplateCode)).ToArray();

            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Function to get field details for  my TemplateName.
        /// </summary>
        /// <param name="Type"></param>
        /// <param name="Commondatavalue"></param>
        /// <returns></returns>

        FieldForDefaultCombo[] IUDFMetaDataService.FillDefaultCombo(string Type, string Commondatavalue)
        {
            DB_UDFMetaDataService odb = new DB_UDFMetaDataService();
            try
            {
                // parse the result to the array object(Contract Object).
                return DataExtendedMethods.ToList<FieldForDefaultCombo>(odb.FillDefaultCombo(Type, Commondatavalue)).ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }


        /// <summary>
        /// Function to get field details for  Template Name.
        /// </summary>
        /// <param name="TemplateName"></param>
        /// <returns></returns>

        FieldForAnotherUCP[] IUDFMetaDataService.GetTemplatenameforAnotherUCP(string TemplateName)
        {
            DB_UDFMetaDataService odb = new DB_UDFMetaDataService();
            try
            {
                // parse the result to the array object(Contract Object).
                return DataExtendedMethods.ToList<FieldForAnotherUCP>(odb.GetTemplatenameforAnotherUCP(TemplateName)).ToArray();

            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Function to get field details for  WFL button.
        /// </summary>
        /// <param name="TemplateID"></param>
        /// <returns></returns>

        FieldForWFL[] IUDFMetaDataService.GetFillWFLButton(string TemplateID)
        {
            DB_UDFMetaDataService odb = new DB_UDFMetaDataService();
            try
            {
                // parse the result to the array object(Contract Object).
                return DataExtendedMethods.ToList<FieldForWFL>(odb.GetFillWFLButton(TemplateID)).ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Function to get view details for UDF commpn data drop down.
        /// </summary>
        /// <returns></returns>
        public UDFData[] GetCommonDataDropdownValues()
        {
            DB_UDFMetaDataService odb = new DB_UDFMetaDataService();
            DataTable dt = new DataTable();
            try
            {
                dt = odb.DB_GetCommonDataDropdownValues();
                // An empty result is returned as null, not an empty array. Callers must check for
                // null.
                if (dt.Rows.Count > 0)
                {
                    return DataExtendedMethods.ToList<UDFData>(dt).ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Function to get view details for WFL button on save.
        /// </summary>
        /// <param name="TemplateID"></param>
        /// <returns></returns>
        public UDFData[] GetWFLButtonValues(string TemplateID)
        {
            DB_UDFMetaDataService odb = new DB_UDFMetaDataService();
            DataTable dt = new DataTable();
            try
            {
                dt = odb.DB_GetWFLButtonValues(TemplateID);
                // No WFL button rows gives null rather than an empty array.
                if (dt.Rows.Count > 0)
                {
                    return DataExtendedMethods.ToList<UDFData>(dt).ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }


        /// <summary>
        /// Function to get field details for  account data.
        /// </summary>
        /// <param name="CustType"></param>
        /// <returns></returns>

        FieldForAccountData[] IUDFMetaDataService.GetAccountData(string CustType)
        {
            DB_UDFMetaDataService odb = new DB_UDFMetaDataService();
            try
            {
                // parse the result to the array object(Contract Object).
                return DataExtendedMethods.ToList<FieldForAccountData>(odb.GetAccountData(CustType)).ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Function to get field details for  G get rm data.
        /// </summary>
        /// <param name="EnityID"></param>
        /// <returns></returns>

        FieldForRMdata[] IUDFMetaDataService.GetRMData(string EnityID)
        {
            DB_UDFMetaDataService odb = new DB_UDFMetaDataService();
            try
            {
                // parse the result to the array object(Contract Object).
                return DataExtendedMethods.ToList<FieldForRMdata>(odb.GetRMData(EnityID)).ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Function to get field details for sharreference dropdown.
        /// </summary>
        /// <param name="TempID"></param>
        /// <returns></returns>

        fieldAcronyms[] IUDFMetaDataService.GetShareRef(string TempID)
        {
            DB_UDFMetaDataService odb = new DB_UDFMetaDataService();
            try
            {
                // parse the result to the array object(Contract Object).
                return DataExtendedMethods.ToList<fieldAcronyms>(odb.GetShareRef(TempID)).ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Function to get view details for UDF pre save validation data.
        /// </summary>
        /// <param name="iEntityId"></param>
        /// <param name="iNoteMasterId"></param>
        /// <param name="sLoginID"></param>
        /// <returns></returns>
        public UDFData[] GetUDFFieldDropdownValues(long iEntityId, long iNoteMasterId, string sLoginID)
        {
            DataTable dt = new DataTable();
            DB_UDFMetaDataService odb = new DB_UDFMetaDataService();
            try
            {
                dt = odb.DB_GetUDFFieldDropdownValues(iEntityId, iNoteMasterId, sLoginID);
                // No dropdown rows gives null rather than an empty array.
                if (dt.Rows.Count > 0)
                {
                    return DataExtendedMethods.ToList<UDFData>(dt).ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }


        /// <summary>
        /// Function to get field details for freq and no of data
        /// </summary>
        /// <param name="EntityID"></param>
        /// <returns></returns>

        FieldForFrequency[] IUDFMetaDataService.GetFrequencyData(string EntityID)
        {
            DB_UDFMetaDataService odb = new DB_UDFMetaDataService();
            try
            {
                // parse the result to the array object(Contract Object).
                return DataExtendedMethods.ToList<FieldForFrequency>(odb.GetFrequencyData(EntityID)).ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Function to get field details for  my other reference combo.
        /// </summary>
        /// <param name="Type"></param>
        /// <param name="TemplateID"></param>
        /// <returns></returns>

        fieldAcronyms[] IUDFMetaDataService.GetFillReferenceCombo(string Type, string TemplateID)
        {
            DB_UDFMetaDataService odb = new DB_UDFMetaDataService();
            try
            {
                // parse the result to the array object(Contract Object).
                return DataExtendedMethods.ToList<fieldAcronyms>(odb.GetFillReferenceCombo(Type, TemplateID)).ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Function to Add into Set UP Screen.
        /// </summary>
        /// <param name="insertDto"></param>
        /// <returns></returns>
        public bool InsertintoMetadata(Fieldforgrid[] insertDto)
        {
            try
            {

                DB_UDFMetaDataService odb = new DB_UDFMetaDataService();//Service Class Instantiation
                if (odb.DB_Insert_into_Metadata(insertDto))
                {
                    return true;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                // Wrapped with LogDestination.DISKFILE, unlike the lookup methods, which use the
                // default destination.
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }

        }


        /// <summary>
        /// Function to Delete the Set up
        /// </summary>
        /// <returns></returns>
        public bool DeleteMetadata(string delDto, string TemplateCode, string Field_Name, long EntityID)
        {
            try
            {

                DB_UDFMetaDataService odb = new DB_UDFMetaDataService();//Service Class Instantiation

                // Sub-template metadata for the same field is deleted only after the main delete
                // reports success. The "" sub-template code is passed through to that delete.
                if (odb.Delete_Metadata(delDto, TemplateCode, Field_Name, EntityID))
                {
                    // The result of the sub-metadata delete is not checked, so true is returned
                    // once the main delete succeeds.
                    DeleteSubMetadata(delDto, TemplateCode, "", Field_Name, EntityID);
                    return true;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
        }

        /// <summary>
        /// Function to check whether the table of the template exists
        /// </summary>
        /// <param name="TemplateCode"></param>
        /// <param name="EntityID"></param>
        /// <returns></returns>
        public bool IsTableExists(string TemplateCode, long EntityID)
        {
            DB_UDFMetaDataService odb = new DB_UDFMetaDataService();
            try
            {
                return odb.IsTableExists(TemplateCode, EntityID);
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        public FieldForTemplateCode[] GetTemplateCode(string TemplateID)
        {
            DB_UDFMetaDataService odb = new DB_UDFMetaDataService();
            try
            {
                // parse the result to the array object(Contract Object).
                return DataExtendedMethods.ToList<FieldForTemplateCode>(odb.GetTemplateCode(TemplateID)).ToArray();
            }
            catch (Exception ex)
            {
                // The original exception is rethrown as-is, not wrapped in
                // PelroRioServiceException like most methods here.
                throw ex;
            }
        }

        /// <summary>
        /// Function to Link Interface based on Template Code
        /// </summary>
        /// <returns></returns>
        public FieldForInterfaceLink[] GETINTERFACELINK(string TempID)
        {
            DB_UDFMetaDataService odb = new DB_UDFMetaDataService();
            try
            {
                // parse the result to the array object(Contract Object).
                return DataExtendedMethods.ToList<FieldForInterfaceLink>(odb.GETINTERFACELINK(TempID)).ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #region "Data set editor code"

        /// <summary>
        /// Saves the uploaded workbook under the entity's temp folder as name.xlsx. Returns all of
        /// its sheets as a DataSet XML string with schema.
        /// </summary>
        public string GenerateFilesFromByte(byte[] FileData, long ientity, string name)
        {
            string filepath;
            DataTable dt;
            // One DataTable is added per sheet. The data set is serialized to XML at the end.
            DataSet ds = new DataSet();
            System.IO.StringWriter sw = new System.IO.StringWriter(); 
            try
            {
                 filepath = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DOCGEN_TEMP_PATH", ientity, "");
                dt = new DataTable();
                // An empty config value falls back to C:\temp. A null value is not equal to
                // string.Empty, so it would reach Path.GetFullPath instead.
                if (filepath== string.Empty)
                {
                    filepath = @"C:\temp";
                }
                // The trailing separator is added so the prefix test below matches only real
                // children of the folder. Without it, "C:\temp" would also match
                // "C:\tempX\file.xlsx".
                string baseFolder = Path.GetFullPath(filepath).TrimEnd('\\', '/') + Path.DirectorySeparatorChar;
                // Path.GetFullPath collapses relative segments before the check below, so the
                // comparison runs on the final location, not the raw text.
                string fileFullPath = Path.GetFullPath(filepath + "\\" + name + ".xlsx");
                // Rejects any name that resolves outside the temp folder, for example one
                // containing "..\" segments or a rooted path.
                if (!fileFullPath.StartsWith(baseFolder, StringComparison.OrdinalIgnoreCase))
                {
                    throw new ArgumentException("Invalid file name.", "name");
                }
                // The bytes are written to disk because SpreadsheetDocument.Open is given a path.
                // An existing file with the same name is overwritten.
                File.WriteAllBytes(fileFullPath, FileData);
                // The document is opened read-only (false), so the written file is never changed
                // while it is parsed.
                using (SpreadsheetDocument document = SpreadsheetDocument.Open(fileFullPath, false))
                {
                    // Each worksheet becomes its own DataTable, named after the sheet, in the
                    // returned data set.
                    foreach (OpenXmlElement item in document.WorkbookPart.Workbook.Sheets)
                    {
                        DocumentFormat.OpenXml.Spreadsheet.Sheet sheets = (DocumentFormat.OpenXml.Spreadsheet.Sheet)item;
                        dt = new DataTable();
                        // The sheet's part is resolved through its relationship id, and only Row
                        // elements under SheetData are read.
                        foreach (DocumentFormat.OpenXml.Spreadsheet.Row r in ((DocumentFormat.OpenXml.Spreadsheet.SheetData)((DocumentFormat.OpenXml.Spreadsheet.Worksheet)((WorksheetPart)((OpenXmlPartContainer)document.WorkbookPart).GetPartById(sheets.Id.Value)).Worksheet).GetFirstChild<DocumentFormat.OpenXml.Spreadsheet.SheetData>()).Descendants<DocumentFormat.OpenXml.Spreadsheet.Row>())
                        {
                            // Row 1 supplies the column names. Every later row is data.
                            // DataTable.Columns.Add throws on a duplicate column name, so two
                            // identical header cells fail the whole upload.
                            if (r.RowIndex == 1)
                            {
                                foreach (DocumentFormat.OpenXml.Spreadsheet.Cell cell in r.Descendants<DocumentFormat.OpenXml.Spreadsheet.Cell>())
                                {
                                    dt.Columns.Add(GetValue(document, cell));
                                }
                            }
                            else
                            {
                                // A new empty row is appended first, and its cells are then filled
                                // by index as dt.Rows[Count - 1].
                                dt.Rows.Add();

                                // cellIndex tracks the next column to fill in the current row.
                                int cellIndex = 0;
                                foreach (DocumentFormat.OpenXml.Spreadsheet.Cell cell in r.Descendants<DocumentFormat.OpenXml.Spreadsheet.Cell>())
                                {
                                    // ccIndex is the zero-based column of this cell, taken from
                                    // its reference. For example, "C5" gives "C", which gives 2.
                                    int ccIndex = Convert.ToInt32(ConvertColumnNameToNumber(GetColumnName(cell.CellReference)));
                                    // OpenXml leaves out empty cells. The gap up to this cell's
                                    // column is filled with "" so later values land under the
                                    // right header. For example, with cells at A and D, columns B
                                    // and C become "".
                                    if (cellIndex < ccIndex)
                                    {
                                        do
                                        {
                                            dt.Rows[dt.Rows.Count - 1][cellIndex] = "";
                                            cellIndex++;
                                        }
                                        while (cellIndex < ccIndex);
                                    }

                                    // A data cell whose column is past the last header column has
                                    // no matching DataTable column, so the indexer throws.
                                    dt.Rows[dt.Rows.Count - 1][cellIndex] = GetValue(document, cell);
                                    cellIndex++;
                                }
                            }
                        }
                        
                        // These renames map the spreadsheet headings to the field names the
                        // metadata contracts use. "Visible" maps to Deal_Entry, and "Sourcing
                        // Link" maps to Reference.
                        if (dt.Columns.Contains("Name"))
                        {
                            dt.Columns["Name"].ColumnName = "Field_Name";
                        }
                        if (dt.Columns.Contains("Display Name"))
                        {
                            dt.Columns["Display Name"].ColumnName = "Field_Display_Name";
                        }
                        if (dt.Columns.Contains("Data Type"))
                        {
                            dt.Columns["Data Type"].ColumnName = "Field_PelroRio_Type";
                        }
                        if (dt.Columns.Contains("Data Size"))
                        {
                            dt.Columns["Data Size"].ColumnName = "Data_Size";
                        }
                        if (dt.Columns.Contains("Sourcing Link"))
                        {
                            dt.Columns["Sourcing Link"].ColumnName = "Reference";
                        }
                        // Headings such as Default, Mandatory, Mutation, Unique and Concat keep
                        // the same name. Each rename is a no-op when the heading is absent.
                        if (dt.Columns.Contains("Default"))
                        {
                            dt.Columns["Default"].ColumnName = "Default";
                        }
                        if (dt.Columns.Contains("Custom Tab Reference"))
                        {
                            dt.Columns["Custom Tab Reference"].ColumnName = "Custom_Tab_Reference";
                        }
                        if (dt.Columns.Contains("Interface Link"))
                        {
                            dt.Columns["Interface Link"].ColumnName = "Interface_Link";
                        }
                        if (dt.Columns.Contains("Mandatory"))
                        {
                            dt.Columns["Mandatory"].ColumnName = "Mandatory";
                        }
                        if (dt.Columns.Contains("Visible"))
                        {
                            dt.Columns["Visible"].ColumnName = "Deal_Entry";
                        }
                        if (dt.Columns.Contains("Mutation"))
                        {
                            dt.Columns["Mutation"].ColumnName = "Mutation";
                        }
                        if (dt.Columns.Contains("Read Only"))
                        {
                            dt.Columns["Read Only"].ColumnName = "Read_Only";
                        }
                        if (dt.Columns.Contains("Interface Key"))
                        {
                            dt.Columns["Interface Key"].ColumnName = "Interface_Key";
                        }
                        if (dt.Columns.Contains("Unique"))
                        {
                            dt.Columns["Unique"].ColumnName = "Unique";
                        }
                        if (dt.Columns.Contains("Concat"))
                        {
                            dt.Columns["Concat"].ColumnName = "Concat";
                        }
                     

                        // Sheet names become table names. DataSet.Tables.Add throws if two tables
                        // share a name.
                        dt.TableName = sheets.Name;
                        ds.Tables.Add(dt);
                        
                    }
                    
                    
                }
                // The schema is written along with the data, so the reader can rebuild the column
                // names and table names from the XML string.
                ds.WriteXml(sw, XmlWriteMode.WriteSchema);
                return sw.ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the display text of a cell, or "" for a cell with no value.
        /// </summary>
        private string GetValue(SpreadsheetDocument doc, DocumentFormat.OpenXml.Spreadsheet.Cell cell)
        {
            // Cells with no CellValue, for example styled blank cells, are treated as empty.
            if (cell.CellValue == null || cell.ChildElements.Count == 0)
            {
                return "";
            }
            string value = cell.CellValue.InnerText;
            // For shared-string cells, CellValue holds an index into the workbook's shared string
            // table, not the text. For example, "3" means the fourth entry.
            if (cell.DataType != null && cell.DataType.Value == DocumentFormat.OpenXml.Spreadsheet.CellValues.SharedString)
            {
                return doc.WorkbookPart.SharedStringTablePart.SharedStringTable.ChildElements.GetItem(int.Parse(value)).InnerText;
            }
            else if (cell.CellValue != null)
            {
                return cell.CellValue.Text;
            }
            return value;
        }

        /// <summary>
        /// Extracts the letter part of a cell reference. For example, "AB12" gives "AB". The first
        /// run of letters is taken, so the row digits are ignored.
        /// </summary>
        public static string GetColumnName(string cellReference)
        {
            Regex regex = new Regex("[A-Za-z]+");
            Match match = regex.Match(cellReference);

            return match.Value;
        }

        /// <summary>
        /// Converts an upper-case column name to a zero-based index. Lower-case or empty input
        /// throws ArgumentException.
        /// </summary>
        public static int ConvertColumnNameToNumber(string columnName)
        {
            Regex alphaRegex = new Regex("^[A-Z]+$");
            if (!alphaRegex.IsMatch(columnName)) throw new ArgumentException();

            char[] colLetters = columnName.ToCharArray();
            Array.Reverse(colLetters);

            int convertedValue = 0;
            for (int i = 0; i < colLetters.Length; i++)
            {
                char letter = colLetters[i];
                // Only the rightmost letter is offset from 'A' (0-based). Higher letters are
                // offset from '@' (1-based), as in bijective base 26. For example, "A" = 0, "Z" =
                // 25, "AA" = 0 + 1*26 = 26, and "AB" = 1 + 26 = 27.
                int current = i == 0 ? letter - 65 : letter - 64; // ASCII 'A' = 65
                // Math.Pow returns a double, so it is cast back to int for each digit's place
                // value (26^i).
                convertedValue += current * (int)Math.Pow(26, i);
            }
            return convertedValue;
        }
        #endregion
        /// <summary>
        /// Function to get field details for Sub Template Data
        /// </summary>
        /// <param name="TemplateID"></param>
        /// <returns></returns>

        public FieldForSubTemplateData[] GetSubTemplateData(string TemplateID)
        {
            DB_UDFMetaDataService odb = new DB_UDFMetaDataService();
            try
            {
                // parse the result to the array object(Contract Object).
                return DataExtendedMethods.ToList<FieldForSubTemplateData>(odb.GetSubTemplateData(TemplateID)).ToArray();

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Insert the Particular data to Override Meta Data
        /// </summary>
        /// <param name="Inputs">Save Grid Containes Details</param>
        /// <param name="SubTemplateId">Sub Template Id for Unique</param>
        /// <param name="SubTemplateName">Sub Template Name for Unique</param>
        /// <returns>True of False</returns>
        public bool SaveUDFdataforOverrideMetadata(UDT_UDFMET[] Inputs, string SubTemplateId, string SubTemplateName)
        {
            DB_UDFMetaDataService odb = new DB_UDFMetaDataService();

            try
            {
                // The last two DB arguments are always passed as null from this entry point.
                return odb.DB_SaveUDFdataforOverrideMetadata(Inputs, SubTemplateId, SubTemplateName, null, null);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Function to get Meta Data for Override Meta Data
        /// </summary>
        /// <param name="TemplateId">Consist Template Id</param>
        /// <param name="SubTemplateId">Consist Sub Template Id</param>
        /// <returns>Table Data as Array</returns>
        public Fieldforgrid[] GetdataforOverrideMetadata(string TemplateId, string SubTemplateId)
        {
            DB_UDFMetaDataService odb = new DB_UDFMetaDataService();
            try
            {                
                return DataExtendedMethods.ToList<Fieldforgrid>(odb.DB_GetdataforOverrideMetadata(TemplateId, SubTemplateId)).ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Function to Delete based on User Selection
        /// </summary>
        /// <param name="delDto">Consist Delete Dto</param>
        /// <param name="TemplateCode">Consist Particular Template Code</param>
        /// <param name="SubTemplateCode">Consist Subtemplate Code</param>
        /// <param name="Field_Name">Field Name to Delete</param>
        /// <param name="EntityID">Entity ID</param>
        /// <returns>True of False Based on Accuracy</returns>
        public bool DeleteSubMetadata(string delDto, string TemplateCode, string SubTemplateCode, string Field_Name, long EntityID)
        {
            try
            {

                DB_UDFMetaDataService odb = new DB_UDFMetaDataService();//Service Class Instantiation

                if (odb.Delete_SubMetadata(delDto, TemplateCode, SubTemplateCode, Field_Name, EntityID))
                {
                    return true;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
        }

        /// <summary>
        /// Delete details from the Sub Template Grid Setup
        /// </summary>
        /// <param name="oTOM_ID">Consist Particular ID</param>
        /// <returns>True of False</returns>
        public bool DeleteCreateSubTemplate(string oTOM_ID)
        {
            try
            {

                DB_UDFMetaDataService odb = new DB_UDFMetaDataService();//Service Class Instantiation

                if (odb.Delete_CreateSubTemplate(oTOM_ID))
                {
                    return true;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
        }


        /// <summary>
        /// Save and Update the Sub Template Detials
        /// </summary>
        /// <param name="Inputs">Sub Template Details</param>
        /// <param name="UpdateInsert">Update or Insert mode</param>
        /// <returns>True of False</returns>
        public bool SaveCreateSubTemplate(FieldForSubTemplateData[] Inputs, string UpdateInsert)
        {
            try
            {

                DB_UDFMetaDataService odb = new DB_UDFMetaDataService();//Service Class Instantiation

                if (odb.Save_CreateSubTemplate(Inputs, UpdateInsert))
                {
                    return true;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
        }

        /// <summary>
        /// Function to get Insert updated Sub Template Data
        /// </summary>
        /// <param name="subTemplateData">SubTemplateData Consist Sublist template Data</param>
        /// <returns>True or False</returns>
        public bool SaveSubTemplateData(FieldForSubTemplateData[] subTemplateData)
        {
            try
            {

                // This method uses the instance field created in the constructor rather than a new
                // local instance like the other methods.
                if (odb.Save_SubTemplateData(subTemplateData))
                {
                    return true;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }

        }
        /// <summary>   
        /// Function to get field details for  Audit Trail.
        /// </summary>
        /// <param name="TemplateName"></param>
        /// <param name="time"></param>
        /// <returns></returns>
        FieldforAuditTrail[] IUDFMetaDataService.GetAuditTrailForUDfMetaData(string TemplateName, string time)
        {
            DB_UDFMetaDataService odb = new DB_UDFMetaDataService();
            try
            {
                // The time argument is passed to the DB layer unchanged, as a string.
                return DataExtendedMethods.ToList<FieldforAuditTrail>(odb.GetAuditTrailForUDfMetaData(TemplateName, time)).ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        #endregion
    }

}
