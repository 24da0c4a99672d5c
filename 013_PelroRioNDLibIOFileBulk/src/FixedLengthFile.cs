/*
 * Writes fixed-width text from DataTables and reads it back into a DataSet, driven by a FileSchema
 * whose field lists give each field's width, order and type. Writing runs GenerateFileContent,
 * which checks the header and footer tables and then joins header, sub-header, body and footer
 * text, each record built field by field through the ExtensionMethods formatters. Reading runs
 * ReadFile, which counts lines into recordCount before GetDataTableFromFileContent sets
 * headerLineCount and footerLineCount. FillDataInTable relies on all three to pick the body lines,
 * so it must follow those steps. Both directions use FieldSchema.data as scratch space,
 * overwriting it for every record.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.NDLib.IO.File_Bulk.FixedLength.Structure;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Serialization;

namespace PelroRio.NDLib.IO.File_Bulk
{
    public class FixedLengthFile
    {
        /// <summary>
        /// Total line count of the file last read; it is set in ReadFile and used by
        /// FillDataInTable to locate the footer line.
        /// </summary>
        private long recordCount = new long();
        /// <summary>
        /// Number of leading lines treated as header on read; it is zero when the schema has no
        /// header.
        /// </summary>
        private long headerLineCount = 0;
        /// <summary>
        /// Either 0 or 1, because only the last line is ever read as footer.
        /// </summary>
        private long footerLineCount = 0;
        /// <summary>
        /// Path written by GenerateFileContent; when it is empty, nothing is written to disk.
        /// </summary>
        private string OutputFileName = string.Empty;

        #region "-: Public Variables :-"

            private DataTable _dtHeader;
            private DataTable _dtSubHeader;
            private DataTable _dtBody;
            private DataTable _dtFooter;

            private long EntityID { get; set; }
        #endregion

        /// <summary>
        /// Generate fixed length file forgiven schema.
        /// </summary>
        /// <param name="EntityId">Entity Id</param>
        public FixedLengthFile(long EntityId)
        {
            this.EntityID = EntityId;
        }

        #region "-: Public Methods :-"
            /// <summary>
            /// Read supplied input schema XML string and deserialize it into PelroRio.NDLib.IO.File_Bulk.FixedLength.Structure.FileSchema oject.
            /// </summary>
            /// <param name="xmlSchema">Input Schema XML</param>
            /// <returns>PelroRio.NDLib.IO.File_Bulk.FixedLength.Structure.FileSchema</returns>
            public FileSchema GetFileSchema(string xmlSchema)
            {
                try
                {
                    // Null or empty XML throws before deserializing. XmlSerializer errors, such as
                    // XML that does not fit FileSchema, reach the caller.
                    if (!string.IsNullOrEmpty(xmlSchema))
                    {
                        XmlSerializer serializer = new XmlSerializer(typeof(FileSchema));
                        TextReader reader = new StringReader(xmlSchema);
                        FileSchema fileStructure;

                        fileStructure = (FileSchema)serializer.Deserialize(reader);
                        reader.Close();

                        return fileStructure;
                    }
                    else
                        throw new Exception("Invalid file schema : '" + xmlSchema + "'.");
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }

            /// <summary>
            /// Read fixed length file content in DataTable.
            /// </summary>
            /// <param name="oFileStructre">Input File Schema</param>
            /// <param name="ReadFileName">Input file path to read content</param>
            /// <returns>System.Data.Dataset</returns>
            public DataSet ReadFile(FileSchema oFileStructre, string ReadFileName)
            {
                try
                {
                    if (File.Exists(ReadFileName))
                    {
                        // File.ReadLines is lazy: Count here and every later enumeration of
                        // fContent (Take, Last and the body loop) reads the file again from the
                        // start.
                        var fContent = File.ReadLines(ReadFileName);
                        // recordCount must be set before the body table is built, since
                        // FillDataInTable uses it to find the footer line. A file with no lines
                        // throws.
                        recordCount = fContent.Count();

                        if (recordCount > 0)
                            return GetDataTableFromFileContent(oFileStructre, fContent);
                        else
                            throw new Exception("Empty file data.");
                    }
                    else
                        throw new Exception("Invalid file path '" + ReadFileName + "'.");
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }

            /// <summary>
            /// Generate fixed length file content string forgiven File Schema object.
            /// </summary>
            /// <param name="oFileStructure">PelroRio.NDLib.IO.File_Bulk.FixedLength.Structure.FileSchema</param>
            /// <returns>string</returns>
            public string GenerateFileContent(FileSchema oFileStructure)
            {
                try
                {
                    // Throws when the schema declares a header or footer whose table is null or
                    // empty. An empty body is allowed and yields no body lines.
                    SetDataTable(oFileStructure);

                    // Sections are joined in a fixed order, and each record ends with a line
                    // break, so an absent section adds nothing.
                    string fileContent = GenerateHeader(oFileStructure) + GenerateSubHeader(oFileStructure) + GenerateBody(oFileStructure) + GenerateFooter(oFileStructure);

                    // Only the disk copy has trailing '\n' characters trimmed; the returned string
                    // keeps the final line break.
                    if (!string.IsNullOrEmpty(OutputFileName))
                        File.WriteAllText(OutputFileName, fileContent.TrimEnd('\n'));

                    return fileContent;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }

            /// <summary>
            /// Output file to generate.
            /// </summary>
            /// <value>FileName.xx</value>
            public string OutputFile
            {
                get { return OutputFileName; }
                set { this.OutputFileName = value; }
            }

            /// <summary>
            /// Source DataTable for Header of the fixed length file.
            /// </summary>
            /// <value>DataTable</value>
            public DataTable HeaderDataTable
            {
                get { return this._dtHeader; }
                set { this._dtHeader = value; }
            }

            /// <summary>
            /// Source rows for the sub-header, written only when the schema sets
            /// IsFileHasSubHeader. Reading never fills a sub-header table.
            /// </summary>
            public DataTable SubHeaderDataTable
            {
                get { return this._dtSubHeader; }
                set { this._dtSubHeader = value; }
            }

            /// <summary>
            /// Source DataTable for Body of the fixed length file.
            /// </summary>
            /// <value>DataTable</value>
            public DataTable BodyDataTable
            {
                get { return this._dtBody; }
                set { this._dtBody = value; }
            }

            /// <summary>
            /// Source DataTable for Footer of the fixed length file.
            /// </summary>
            /// <value>DataTable</value>
            public DataTable FooterDataTable
            {
                get { return this._dtFooter; }
                set { this._dtFooter = value; }
            }
        #endregion

        #region "-: Internal methods :-"
            #region "+: Common :+"
            /// <summary>
            /// Validation runs before any text is built, so a missing footer fails before body
            /// records are formatted.
            /// </summary>
            private void SetDataTable(FileSchema oFile)
            {
                SetHeaderDataTable(oFile);
                SetBodyDataTable(oFile);
                SetFooterDataTable(oFile);
            }

            /// <summary>
            /// A declared header needs at least one row; the sub-header is checked later, in
            /// GenerateSubHeader.
            /// </summary>
            private void SetHeaderDataTable(FileSchema oFile)
            {
                if (oFile.IsFileHasHeader)
                {
                    if (HeaderDataTable != null)
                    {
                        if (HeaderDataTable.Rows.Count == 0)
                            throw new Exception("Header DataTable can not be empty.");
                    }
                    else if (HeaderDataTable == null || HeaderDataTable.Rows.Count == 0)
                        throw new Exception("Header DataTable can not be empty.");
                }
            }

            /// <summary>
            /// Same rule as the header: a declared footer needs a non-empty FooterDataTable.
            /// </summary>
            private void SetFooterDataTable(FileSchema oFile)
            {
                if (oFile.IsFileHasFooter)
                {
                    if (FooterDataTable != null)
                    {
                        if (FooterDataTable.Rows.Count == 0)
                            throw new Exception("Footer DataTable can not be empty.");
                    }
                    else if (FooterDataTable == null || FooterDataTable.Rows.Count == 0)
                        throw new Exception("Footer DataTable can not be empty.");
                }
            }

            private void SetBodyDataTable(FileSchema oFile)
            {
                if (BodyDataTable != null)
                {
                    long l = BodyDataTable.Rows.Count;

                }
            }

            #endregion

            #region "+: Generate :+"

            /// <summary>
            /// Returns empty text when the schema has no header; otherwise each header row becomes
            /// one record line.
            /// </summary>
            private string GenerateHeader(FileSchema oFile)
            {
                string result = string.Empty;

                try
                {
                    if (oFile.IsFileHasHeader)
                    {
                        if (HeaderDataTable == null || HeaderDataTable.Rows.Count == 0)
                            throw new Exception("Header DataTable can not be empty.");

                        result = GenerateStringFromSchema(oFile.Header.Fields, HeaderDataTable);
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                return result;
            }

            /// <summary>
            /// A declared sub-header needs its own non-empty SubHeaderDataTable, which SetDataTable
            /// does not check.
            /// </summary>
            private string GenerateSubHeader(FileSchema oFile)
            {
                string result = string.Empty;

                try
                {
                    if (oFile.IsFileHasSubHeader)
                    {
                        if (SubHeaderDataTable == null || SubHeaderDataTable.Rows.Count == 0)
                            throw new Exception("Header DataTable can not be empty.");
                        result = GenerateStringFromSchema(oFile.SubHeader.Fields, SubHeaderDataTable);
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }

                return result;
            }

            /// <summary>
            /// There is no has-body flag: the body is written whenever BodyDataTable has rows and
            /// skipped without error otherwise.
            /// </summary>
            private string GenerateBody(FileSchema oFile)
            {
                string result = string.Empty;

                try
                {
                    if (BodyDataTable == null || BodyDataTable.Rows.Count == 0)
                        return string.Empty;

                    result = GenerateStringFromSchema(oFile.Body.Fields, BodyDataTable);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                return result;
            }

            private string GenerateFooter(FileSchema oFile)
            {
                string result = string.Empty;

                try
                {
                    if (oFile.IsFileHasFooter)
                    {
                        if (FooterDataTable == null || FooterDataTable.Rows.Count == 0)
                            throw new Exception("Footer DataTable can not be empty.");
                        result = GenerateStringFromSchema(oFile.Footer.Fields, FooterDataTable);
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                return result;
            }

            /// <summary>
            /// Each DataRow becomes one line through AppendLine, numbered from 1 in the debug log.
            /// The table's row count is passed down for RecordCount fields.
            /// </summary>
            private string GenerateStringFromSchema(List<FieldSchema> oFields, DataTable dtData)
            {
                int i = 1;
                StringBuilder sbContent = null;

                try
                {
                    sbContent = new StringBuilder();

                    // Rows are processed in table order, so the output line order matches the
                    // DataRow order.
                    foreach (DataRow dr in dtData.Rows)
                    {
                        LogDebugMessage("Processing record number : " + i.ToString() + ".");
                        sbContent.AppendLine(GetRecordStringFromDataRow(oFields, dr, dtData.Rows.Count));
                        i++;
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }

                return sbContent.ToString();
            }

            private string GetRecordStringFromDataRow(List<FieldSchema> oFields, DataRow dRow, long DataTableCount)
            {
                try
                {
                    // Deferred query over the shared FieldSchema objects. Both the loop below and
                    // ToList enumerate it, sorting the same objects each time, so the data set in
                    // the loop is what ToList returns.
                    var oList = from oSchema in oFields orderby (oSchema.sequence) ascending select oSchema;

                    foreach (FieldSchema field in oList)
                    {
                        // RecordCount fields get the row count of the table being written, not the
                        // body's, so a footer table with one row writes 1. A field whose
                        // fieldValueType matches none of these cases keeps whatever data it last
                        // held.
                        switch (field.fieldValueType)
                        {
                            case fieldValueType.HardCoded:
                                // Hard-coded fields use defaultValue with surrounding whitespace
                                // trimmed, identical on every row.
                                field.data = field.defaultValue.Trim();
                                break;
                            case fieldValueType.DatabaseField:
                                field.data = dRow.GetRecordValue(field.fieldName).ToString();
                                break;
                            case fieldValueType.RecordCount:
                                field.data = DataTableCount.ToString();
                                break;
                        }
                    }

                    // Fields are filled and joined in sequence order.
                    return GetFieldData(oList.ToList());
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }

            /// <summary>
            /// Concatenates formatted fields with no separator, so the record width is the sum of
            /// the totalLength values when each field fits its width exactly. A failing field is
            /// wrapped with its name, and both the outer and innermost messages are logged before
            /// rethrowing.
            /// </summary>
            private string GetFieldData(List<FieldSchema> oFields)
            {
                string result = string.Empty;

                try
                {
                    foreach (FieldSchema oSchema in oFields)
                    {
                        try
                        {
                            result += InterpretGenerationData(oSchema);
                        }
                        catch (Exception ex)
                        {
                            throw new Exception("Error file GetFieldData for field : " + oSchema.fieldName + ".", ex);
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogErrorMessage(ex.Message.ToString());
                    LogErrorMessage(ex.GetBaseException().Message.ToString());
                    throw ex;
                }

                return result;
            }

            /// <summary>
            /// Chooses the formatter by dataType, case-insensitive and trimmed. Any exception,
            /// including one for an unknown type, is wrapped with the field name and data.
            /// </summary>
            private string InterpretGenerationData(FieldSchema oSchema)
            {
                string result = string.Empty;

                try
                {
                    switch (oSchema.dataType.ToUpper().Trim())
                    {
                        case "TEXT":
                            result = oSchema.data.GetInterpretedString(oSchema.totalLength, oSchema.paddingDirection, oSchema.paddingCharacter);
                            break;
                        case "NUMBER":
                            result = oSchema.data.GetInterpretedNumber(oSchema.dataFormat, oSchema.totalLength, oSchema.integralLength, oSchema.fractionalLength, oSchema.paddingDirection, oSchema.paddingCharacter);
                            break;
                        case "NUMBER_WITHOUTDECIMAL":
                            // NUMBER_WITHOUTDECIMAL forces format N, so the point is dropped. For
                            // example, 12.5 with integralLength 2 and fractionalLength 2 becomes
                            // "1250" before width fitting.
                            result = oSchema.data.GetInterpretedNumber("N", oSchema.totalLength, oSchema.integralLength, oSchema.fractionalLength, oSchema.paddingDirection, oSchema.paddingCharacter);
                            break;
                        // DATE and DATETIME both go through GetDateTimeString with the field's
                        // dataFormat. TIME is accepted only on read.
                        case "DATE":
                            if (DateTime.TryParse(result, out DateTime value))
                                result = oSchema.data.GetDateTimeString(oSchema.dataFormat, oSchema.totalLength, oSchema.paddingDirection, oSchema.paddingCharacter);
                            else
                                result = oSchema.data.GetDateTimeString(oSchema.dataFormat, oSchema.totalLength, oSchema.paddingDirection, oSchema.paddingCharacter);
                            break;
                        case "DATETIME":                                                  
                            if (DateTime.TryParse(result, out DateTime value2))
                                result = oSchema.data.GetDateTimeString(oSchema.dataFormat, oSchema.totalLength, oSchema.paddingDirection, oSchema.paddingCharacter);
                            else
                                result = oSchema.data.GetDateTimeString(oSchema.dataFormat, oSchema.totalLength, oSchema.paddingDirection, oSchema.paddingCharacter);
                            break;
                        default:
                            throw new Exception("Invalid datat type for field : " + oSchema.fieldName + ".");
                    }
                }
                catch (Exception ex)
                {
                    if (ex.InnerException != null)
                        throw new Exception("Exception occured in InterpretGenerationData for field '" + oSchema.fieldName + "' with data '" + oSchema.data + "'.", ex);
                    else
                        throw new Exception("Exception occured in InterpretGenerationData for field '" + oSchema.fieldName + "' with data '" + oSchema.data + "'.", ex);
                }

                return result;
            }

            #endregion

            #region "+: Read+ "

            #region "+: Get Datatables :+"
            /// <summary>
            /// Adds the tables in the order Header, Footer, Body. Header and Footer are present
            /// only when declared with a positive record count, so callers should find tables by
            /// name rather than by index.
            /// </summary>
            private DataSet GetDataTableFromFileContent(FileSchema oFileStructure, IEnumerable<string> ReadFileName)
            {
                DataSet ds = null;

                try
                {
                    ds = new DataSet("FixedLengthDataset");

                    // These counts steer which lines FillDataInTable skips.
                    headerLineCount = (oFileStructure.IsFileHasHeader && oFileStructure.HeaderRecordsCount > 0) ? oFileStructure.HeaderRecordsCount : 0;
                    footerLineCount = (oFileStructure.IsFileHasFooter && oFileStructure.FooterRecordsCount > 0) ? 1 : 0;

                    // The header is taken as the first HeaderRecordsCount lines, and the footer as
                    // the last line only.
                    if (oFileStructure.IsFileHasHeader)
                        if (oFileStructure.HeaderRecordsCount > 0)
                        {
                            List<string> headerContent = new List<string>();
                            GC.Collect();
                            // HeaderRecordsCount is cast to int. Take stops early on a shorter
                            // file, giving fewer header rows.
                            headerContent.AddRange(ReadFileName.Take((int)oFileStructure.HeaderRecordsCount));
                            ds.Tables.Add(GetHeaderTable(oFileStructure.Header.Fields, headerContent, "Header"));
                        }

                    if (oFileStructure.IsFileHasFooter)
                        if (oFileStructure.FooterRecordsCount > 0)
                        {
                            List<string> footerContent = new List<string>();
                            GC.Collect();
                            // Last enumerates the whole file to reach the final line.
                            footerContent.Add(ReadFileName.Last());
                            ds.Tables.Add(GetFooterTable(oFileStructure.Footer.Fields, footerContent));
                        }

                    // The body gets every line in the file; FillDataInTable then skips the header
                    // and footer lines.
                    ds.Tables.Add(GetBodyTable(oFileStructure.Body.Fields, ReadFileName));
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                return ds;
            }

            /// <summary>
            /// Header and footer tables share one build path: columns come from the schema, then
            /// one row is added per supplied line.
            /// </summary>
            private DataTable GetHeaderTable(List<FieldSchema> oFields, List<string> HeaderData, string TableName = "Header")
            {
                DataTable dt = null;

                try
                {
                    LogDebugMessage("Processing Header Reocrd(s).");
                    dt = new DataTable(TableName);

                    PrepareDataTableFromFieldSchema(oFields, ref dt);

                    // An empty field list yields no columns and is reported here, instead of
                    // producing rows with no data.
                    if (dt.Columns.Count == 0)
                        throw new Exception("Column definition not found.");

                    FillDataInTableHeaderFooter(ref dt, oFields, HeaderData);
                }
                catch (Exception ex)
                {
                    throw ex;
                }

                return dt;
            }

            private DataTable GetFooterTable(List<FieldSchema> oFields, List<string> FooterData)
            {
                DataTable dt = null;

                try
                {
                    LogDebugMessage("Processing Footer Reocrd(s).");
                    dt = new DataTable("Footer");

                    PrepareDataTableFromFieldSchema(oFields, ref dt);

                    if (dt.Columns.Count == 0)
                        throw new Exception("Column definition not found.");

                    FillDataInTableHeaderFooter(ref dt, oFields, FooterData);
                }
                catch (Exception ex)
                {
                    throw ex;
                }

                return dt;
            }

            /// <summary>
            /// Lines of a sub-header are not skipped on read, since headerLineCount covers only the
            /// header, so they become body rows.
            /// </summary>
            private DataTable GetBodyTable(List<FieldSchema> oFields, IEnumerable<string> ReadFileName)
            {
                DataTable dt = null;

                try
                {
                    LogDebugMessage("Processing File Body Reocrd(s).");

                    dt = new DataTable("Body");

                    PrepareDataTableFromFieldSchema(oFields, ref dt);

                    if (dt.Columns.Count == 0)
                        throw new Exception("Column definition not found.");

                    FillDataInTable(ref dt, oFields, ReadFileName);
                }
                catch (Exception ex)
                {
                    throw ex;
                }

                return dt;
            }

            #endregion

            /// <summary>
            /// Columns follow sequence order and take their .NET type from dbDataType, compared
            /// case-insensitively; unknown types become strings. DATE, DATETIME, DATETIME2 and
            /// SMALLDATETIME become string columns, which hold the formatted text ToDateTime
            /// returns. A repeated fieldName makes Columns.Add throw DuplicateNameException.
            /// </summary>
            private void PrepareDataTableFromFieldSchema(List<FieldSchema> oFields, ref DataTable dt)
            {
                var oList = from oSchema in oFields orderby (oSchema.sequence) ascending select oSchema;

                GC.Collect();
                foreach (FieldSchema oField in oList)
                {
                    DataColumn dc = new DataColumn();

                    dc.ColumnName = oField.fieldName;
                    switch (oField.dbDataType.ToUpper().Trim())
                    {
                        case "FLOAT":
                        case "NUMERIC":
                            dc.DataType = typeof(decimal);
                            break;
                        case "INT":
                        case "BIGINT":
                            dc.DataType = typeof(long);
                            break;
                        case "BIT":
                            dc.DataType = typeof(bool);
                            break;
                        case "CHAR":
                        case "VARCHAR":
                        case "NVARCHAR":
                            dc.DataType = typeof(string);
                            break;
                        case "DATETIME":
                            dc.DataType = typeof(string);
                            break;
                        case "SMALLDATETIME":
                        case "DATETIME2":
                        case "DATE":
                            dc.DataType = typeof(string);
                            break;
                        case "TIME":
                            dc.DataType = typeof(DateTime);
                            break;
                        default:
                            dc.DataType = typeof(string);
                            break;
                    }

                    dt.Columns.Add(dc);
                }
            }

            private void FillDataInTable(ref DataTable dt, List<FieldSchema> oFields, IEnumerable<string> ReadFileName)
            {

                int i = 1;
                // Enumerating ReadLines here reads the file once more from the start.
                foreach (string FileRecord in ReadFileName)
                {
                    // Header and footer lines are skipped when the schema has them.
                    if (i <= headerLineCount || i > recordCount - footerLineCount)
                    {
                        i++;
                    }
                    else
                    {
                        LogDebugMessage("Processing record number " + i.ToString() + ".");
                        LogDebugMessage("Record Data : ");
                        LogDebugMessage(FileRecord);
                        dt.Rows.Add(GetDataRowFromRecord(oFields, FileRecord, dt.NewRow()));
                        i++;
                    }
                }
            }

            /// <summary>
            /// Adds every supplied line as a row with no skipping, because the caller has already
            /// picked the header or footer lines.
            /// </summary>
            private void FillDataInTableHeaderFooter(ref DataTable dt, List<FieldSchema> oFields, List<string> FileData)
            {

                int i = 1;
                foreach (string FileRecord in FileData)
                {
                    LogDebugMessage("Processing record number " + i.ToString() + ".");
                    LogDebugMessage("Record Data : ");
                    LogDebugMessage(FileRecord);
                    dt.Rows.Add(GetDataRowFromRecord(oFields, FileRecord, dt.NewRow()));
                    i++;
                }
            }

            /// <summary>
            /// Parsing overwrites data on the shared field objects, so each value is copied into
            /// the row before the next line is parsed.
            /// </summary>
            private DataRow GetDataRowFromRecord(List<FieldSchema> oFields, string FileRecord, DataRow dRow)
            {
                ParseFixedLengthRecord(ref oFields, FileRecord);

                foreach (FieldSchema oField in oFields)
                {
                    // Date columns store DBNull for empty text, such as the empty string
                    // ToDateTime returns for zero-filled dates. Other columns get the text, which
                    // the DataRow converts to the column's type, throwing if it cannot.
                    if (oField.dbDataType.ToUpper() == "DATE" || oField.dbDataType.ToUpper() == "DATETIME")
                        dRow[oField.fieldName] = !string.IsNullOrEmpty(oField.data) ? (object)oField.data : System.DBNull.Value;
                    else
                        dRow[oField.fieldName] = oField.data;
                }

                return dRow;
            }

            /// <summary>
            /// Slices the line left to right by totalLength, in sequence order. With widths 3 and
            /// 5, the fields take characters 0-2 and 3-7. A line shorter than the summed widths
            /// makes Substring throw; extra characters at the end are ignored.
            /// </summary>
            private void ParseFixedLengthRecord(ref List<FieldSchema> oFields, string FileRecord)
            {
                int i = 0;
                try
                {
                    var oList = from oSchema in oFields orderby (oSchema.sequence) ascending select oSchema;

                    foreach (FieldSchema oSchema in oList)
                    {
                        oSchema.data = FileRecord.Substring(i, oSchema.totalLength);
                        // data first holds the raw slice and is then replaced by its interpreted
                        // value.
                        oSchema.data = InterpretFieldData(oSchema);
                        i = i + oSchema.totalLength;
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }

            /// <summary>
            /// Works in the other direction from InterpretGenerationData: it strips padding, turns
            /// numbers into decimal-point text and reformats dates. Unlike generation, an unknown
            /// dataType throws without the field data attached.
            /// </summary>
            private string InterpretFieldData(FieldSchema oSchema)
            {
                string result = string.Empty;

                switch (oSchema.dataType.ToUpper().Trim())
                {
                    case "TEXT":
                        result = oSchema.data.RemovePadding(oSchema.paddingDirection, oSchema.paddingCharacter);
                        break;
                    case "NUMBER":
                        result = oSchema.data.ToNumber(oSchema.dataFormat, oSchema.integralLength, oSchema.fractionalLength, oSchema.paddingDirection, oSchema.paddingCharacter);
                        break;
                    case "NUMBER_WITHOUTDECIMAL":
                        result = oSchema.data.ToNumber("N", oSchema.integralLength, oSchema.fractionalLength, oSchema.paddingDirection, oSchema.paddingCharacter);
                        break;
                    case "DATE":
                        // The upper-cased dataType selects the display form ToDateTime returns.
                        result = oSchema.data.ToDateTime(oSchema.dataType.ToUpper().Trim(), oSchema.dataFormat, oSchema.totalLength, oSchema.paddingDirection, oSchema.paddingCharacter);
                        break;
                    case "DATETIME":
                        result = oSchema.data.ToDateTime(oSchema.dataType.ToUpper().Trim(), oSchema.dataFormat, oSchema.totalLength, oSchema.paddingDirection, oSchema.paddingCharacter);
                        break;
                    case "TIME":
                        result = oSchema.data.ToDateTime(oSchema.dataType.ToUpper().Trim(), oSchema.dataFormat, oSchema.totalLength, oSchema.paddingDirection, oSchema.paddingCharacter);
                        break;
                    default:
                        throw new Exception("Invalid datat type for field : " + oSchema.fieldName + ".");
                }

                return result;
            }
        #endregion

            /// <summary>
            /// Optional logger; when it is null, both logging helpers do nothing.
            /// </summary>
            public PelroRio.NDLib.Core.Com.Logger LogIt { get; set; }

            /// <summary>
            /// Logging failures are caught and dropped, so they never interrupt reading or writing.
            /// </summary>
            private void LogDebugMessage(string Message)
            {
                try
                {
                    if (LogIt != null)
                        LogIt.LogDebugMessage(Message);
                }
                catch (Exception ex)
                { }
            }

            /// <summary>
            /// Same dropping of failures as LogDebugMessage; only GetFieldData calls it.
            /// </summary>
            private void LogErrorMessage(string Message)
            {
                try
                {
                    if (LogIt != null)
                        LogIt.LogErrorMessage(Message);
                }
                catch (Exception ex)
                { }
            }

            #endregion
    }
}
