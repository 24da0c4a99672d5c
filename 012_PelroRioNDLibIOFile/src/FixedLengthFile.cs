using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Data;
using System.Text;
using System.Xml.Serialization;


using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.IO.File.FixedLength;
using PelroRio.NDLib.IO.File.FixedLength.Structure;
using PelroRio.NDLib.Core.ExtendedMethods;

namespace PelroRio.NDLib.IO.File
{
    /// <summary>
    /// Builds and parses fixed-width text made of header, optional sub-header, body and footer
    /// sections, each described by a FieldSchema list.
    /// </summary>
    public class FixedLengthFile
    {
        #region Private Variables

        DataTable _dtHeader = null;
        DataTable _dtSubHeader = null;
        DataTable _dtBody = null;
        DataTable _dtFooter = null;

        //Define the output file path...
        string OutputFileName = string.Empty;

        #endregion

        #region Properties

        long EntityID { get; set; }

        //Define the output file path...
        public string OutputFile { get { return OutputFileName; } set { OutputFileName = value; } }

        /// <summary>
        /// Get or set the header DataTable
        /// </summary>
        public DataTable HeaderDataTable { get { return _dtHeader; } set { _dtHeader = value; } }

        /// <summary>
        /// Get or set the sub header DataTable
        /// </summary>
        public DataTable SubHeaderDataTable { get { return _dtSubHeader; } set { _dtSubHeader = value; } }

        /// <summary>
        /// Get or set the body DataTable
        /// </summary>
        public DataTable BodyDataTable { get { return _dtBody; } set { _dtBody = value; } }

        /// <summary>
        /// Get or set the footer DataTable
        /// </summary>
        public DataTable FooterDataTable { get { return _dtFooter; } set { _dtFooter = value; } }

        /// <summary>
        /// Get or set logging object that is to be used by the file operations
        /// </summary>
        public Logger LogIt { get; set; }

        #endregion

        #region Constructor

        /// <summary>
        /// EntityId is only stored; nothing shown here reads it.
        /// </summary>
        public FixedLengthFile(long EntityId)
        {
            EntityID = EntityId;
        }

        #endregion

        #region File Structure Functions...

        /// <summary>
        /// This function will retrieve FileSchema object for the given schema xml.
        /// </summary>
        /// <param name="xmlSchema">Schema xml...</param>
        /// <returns>File schema object if successful, else throws exception...</returns>
        public FileSchema GetFileSchema(string xmlSchema)
        {
            try
            {
                // Null or empty XML is rejected before deserializing.
                if (!string.IsNullOrEmpty(xmlSchema))
                {
                    XmlSerializer ser = new XmlSerializer(typeof(FileSchema));
                    TextReader textReader = new StringReader(xmlSchema);
                    FileSchema oSchema = (FileSchema)ser.Deserialize(textReader);
                    textReader.Close();
                    return oSchema;
                }
                else
                {
                    throw new Exception("Invalid file schema : '" + xmlSchema + "'.");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region File Generation Functions...

        /// <summary>
        /// This function will generate fixed length file content from the file schema provided and the DataTable...
        /// set in class properties...
        /// </summary>
        /// <param name="oFileStructure">Schema of the file to be generated...</param>
        /// <returns>File content string if successful, else throws exception...</returns>
        public string GenerateFileContent(FileSchema oFileStructure)
        {
            try
            {
                //Validate and set the datatables...
                SetDataTable(oFileStructure);

                // Sections are joined in file order; every generated record line ends with a
                // newline.
                string sContent = GenerateHeader(oFileStructure) +
                                  GenerateSubHeader(oFileStructure) +
                                  GenerateBody(oFileStructure) +
                                  GenerateFooter(oFileStructure);

                //Write content to file...
                if (!string.IsNullOrEmpty(OutputFileName))
                {
                    // Only the trailing '\n' is trimmed, so with a CRLF newline a final '\r' stays
                    // in the file; the returned string keeps all line endings.
                    System.IO.File.WriteAllText(OutputFileName, sContent.TrimEnd('\n'));
                }

                return sContent;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Checks that header and footer tables have rows when the schema declares those sections,
        /// before any text is built.
        /// </summary>
        private void SetDataTable(FileSchema oFile)
        {
            SetHeaderDataTable(oFile);
            SetBodyDataTable(oFile);
            SetFooterDataTable(oFile);
        }

        private void SetHeaderDataTable(FileSchema oFile)
        {
            if (oFile.IsFileHasHeader)
            {
                if ((HeaderDataTable == null) || (HeaderDataTable.Rows.Count == 0))
                {
                    throw new Exception("Header DataTable can not be empty.");
                }
            }
        }

        private void SetFooterDataTable(FileSchema oFile)
        {
            if (oFile.IsFileHasFooter)
            {
                if ((FooterDataTable == null) || (FooterDataTable.Rows.Count == 0))
                {
                    throw new Exception("Footer DataTable can not be empty.");
                }
            }
        }

        private void SetBodyDataTable(FileSchema oFile)
        {
            // Reading the row count has no effect on generation.
            if (BodyDataTable != null)
            {
                long totalRecords = BodyDataTable.Rows.Count;
            }
        }

        /// <summary>
        /// This function will generate header section for fixed level schema file...
        /// </summary>
        /// <param name="oFile">File schema object...</param>
        /// <returns>File header section if successful, else throws exception...</returns>
        private string GenerateHeader(FileSchema oFile)
        {
            string sHeader = string.Empty;

            try
            {
                if (oFile.IsFileHasHeader)
                {
                    if ((HeaderDataTable == null) || (HeaderDataTable.Rows.Count == 0))
                    {
                        throw new Exception("Header DataTable can not be empty.");
                    }

                    sHeader = GenerateStringFromSchema(oFile.Header.Fields, HeaderDataTable);
                }
                else if ((HeaderDataTable != null) && (HeaderDataTable.Rows.Count > 0))
                {
                    // Without a schema header, the first row of HeaderDataTable, when given, must
                    // still hold a "Header" column.
                    sHeader = HeaderDataTable.Rows[0]["Header"].ToString() + Environment.NewLine;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return sHeader;
        }

        /// <summary>
        /// This function will generate subheader section for fixed level schema file...
        /// </summary>
        /// <param name="oFile">File schema object...</param>
        /// <returns>File subheader section if successful, else throws exception...</returns>
        private string GenerateSubHeader(FileSchema oFile)
        {
            string sSubHeader = string.Empty;

            try
            {
                if (oFile.IsFileHasSubHeader)
                {
                    if ((SubHeaderDataTable == null) || (SubHeaderDataTable.Rows.Count == 0))
                    {
                        // The sub-header check reports the header message, so a missing sub-header
                        // table shows as a header error.
                        throw new Exception("Header DataTable can not be empty.");
                    }

                    sSubHeader = GenerateStringFromSchema(oFile.SubHeader.Fields, SubHeaderDataTable);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return sSubHeader;
        }

        /// <summary>
        /// This function will generate body section for fixed level schema file...
        /// </summary>
        /// <param name="oFile">File schema object...</param>
        /// <returns>File body section if successful, else throws exception...</returns>
        private string GenerateBody(FileSchema oFile)
        {
            string sBody = string.Empty;

            try
            {
                // A null or empty body table gives an empty body rather than an error.
                if ((BodyDataTable == null) || (BodyDataTable.Rows.Count == 0))
                {
                    return string.Empty; ;
                }

                sBody = GenerateStringFromSchema(oFile.Body.Fields, BodyDataTable);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return sBody;
        }

        /// <summary>
        /// This function will generate footer section for fixed level schema file...
        /// </summary>
        /// <param name="oFile">File schema object...</param>
        /// <returns>File footer section if successful, else throws exception...</returns>
        private string GenerateFooter(FileSchema oFile)
        {
            string sFooter = string.Empty;

            try
            {
                if (oFile.IsFileHasFooter)
                {
                    if ((FooterDataTable == null) || (FooterDataTable.Rows.Count == 0))
                    {
                        throw new Exception("Footer DataTable can not be empty.");
                    }

                    sFooter = GenerateStringFromSchema(oFile.Footer.Fields, FooterDataTable);
                }
                else if ((FooterDataTable != null) && (FooterDataTable.Rows.Count > 0))
                {
                    // Without a schema footer, the first row of FooterDataTable, when given, must
                    // supply a "footer" column.
                    sFooter = FooterDataTable.Rows[0]["footer"].ToString() + Environment.NewLine;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return sFooter;
        }

        /// <summary>
        /// This function will convert the input DataTable in to a string of fixed length...
        /// </summary>
        /// <param name="oFields">Fields schema object...</param>
        /// <param name="dtData">-->DataTable to read data from...</param>
        /// <returns>Fixed length string if successful, else throws exception...</returns>
        private string GenerateStringFromSchema(List<FieldSchema> oFields, DataTable dtData)
        {
            int lCount = 1;
            StringBuilder sb = null;

            try
            {
                sb = new StringBuilder();
                GC.Collect();

                //Iterate thru each DataRow and generate file content
                foreach (DataRow dRow in dtData.Rows)
                {
                    LogDebugMessage("Processing record number : " + lCount.ToString() + ".");
                    // Each record line is built from the same schema objects, so field data from
                    // the previous row is overwritten, not kept.
                    sb.AppendLine(GetRecordStringFromDataRow(oFields, dRow, dtData.Rows.Count));
                    lCount++;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return sb.ToString();
        }

        private string GetRecordStringFromDataRow(List<FieldSchema> oFields, DataRow dRow, long DataTableCount)
        {
            try
            {
                // Values are assigned and joined in sequence order, matching the parsing layout.
                var sorted = from oSchema in oFields
                             orderby oSchema.sequence ascending
                             select oSchema;
                GC.Collect();

                //Iterate through the list and prepare data as per it's type...
                foreach (FieldSchema oSchema in sorted)
                {
                    if (oSchema.fieldValueType == fieldValueType.HardCoded)
                    {
                        // Hard-coded values are trimmed before padding, so leading or trailing
                        // spaces in defaultValue never reach the file.
                        oSchema.data = oSchema.defaultValue.Trim();
                    }
                    else if (oSchema.fieldValueType == fieldValueType.DatabaseField)
                    {
                        oSchema.data = dRow.GetRecordValue(oSchema.fieldName).ToString();
                    }
                    else if (oSchema.fieldValueType == fieldValueType.RecordCount)
                    {
                        // RecordCount fields take the row count of the table being written, so a
                        // footer count is the footer rows, not the body rows.
                        oSchema.data = DataTableCount.ToString();
                    }
                }

                // Field types not handled above keep whatever data the schema object held before.
                return GetFieldData(sorted.ToList());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// This function will retrieve the field data from the file data source and prepare field data for file generation...
        /// </summary>
        /// <param name="oFields">Fields schema object for file generation...</param>
        /// <returns>Formatted field data if successful, else throws exception...</returns>
        private string GetFieldData(List<FieldSchema> oFields)
        {
            string sFieldData = string.Empty;

            try
            {
                foreach (FieldSchema oSchema in oFields)
                {
                    try
                    {
                        sFieldData += InterpretGenerationData(oSchema);
                    }
                    catch (Exception ex)
                    {
                        // Wraps with the field name so a failure shows which column broke the
                        // record.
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

            return sFieldData;
        }

        /// <summary>
        /// This function will transform the inout field data as per the provided field property...
        /// </summary>
        /// <param name="oSchema">Field property...</param>
        /// <returns>String if successfuly, else throws exception...</returns>
        private string InterpretGenerationData(FieldSchema oSchema)
        {
            string sData = string.Empty;

            try
            {
                // The data type is matched ignoring case and surrounding spaces; an unknown type
                // aborts the whole record.
                switch (oSchema.dataType.ToUpper().Trim())
                {
                    case "TEXT":
                        sData = oSchema.data.GetInterpretedString(oSchema.totalLength, oSchema.paddingDirection, oSchema.paddingCharacter);
                        break;
                    case "NUMBER":
                        sData = oSchema.data.GetInterpretedNumber(oSchema.dataFormat, oSchema.totalLength, oSchema.integralLength,
                            oSchema.fractionalLength, oSchema.paddingDirection, oSchema.paddingCharacter);
                        break;
                    // Always uses the implied-decimal "N" format, whatever dataFormat says.
                    case "NUMBER_WITHOUTDECIMAL":
                        sData = oSchema.data.GetInterpretedNumber("N", oSchema.totalLength, oSchema.integralLength,
                            oSchema.fractionalLength, oSchema.paddingDirection, oSchema.paddingCharacter);
                        break;
                    case "DATE":
                        sData = oSchema.data.GetDateTimeString(oSchema.dataFormat, oSchema.totalLength, oSchema.paddingDirection,
                            oSchema.paddingCharacter);
                        break;
                    case "DATETIME":
                        sData = oSchema.data.GetDateTimeString(oSchema.dataFormat, oSchema.totalLength, oSchema.paddingDirection,
                            oSchema.paddingCharacter);
                        break;
                    default:
                        throw new Exception("Invalid datat type for field : " + oSchema.fieldName + ".");
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Exception occured in InterpretGenerationData for field '" + oSchema.fieldName + "' with data '" + oSchema.data + "'.", ex);
            }

            return sData;
        }

        #endregion

        #region File Reading Functions...

        /// <summary>
        /// This function will read the fixed length file as per the schema structure provided...
        /// </summary>
        /// <param name="oFileStructre">File schema for data parsing...</param>
        /// <param name="ReadFileName">File to be read...</param>
        /// <returns>DataSet if successful, else throws an exception...</returns>
        public DataSet ReadFile(FileSchema oFileStructre, string ReadFileName)
        {
            string[] FileData = null;

            try
            {
                // A missing file is reported as an invalid path instead of letting ReadAllLines
                // throw.
                if (System.IO.File.Exists(ReadFileName))
                {
                    GC.Collect();
                    FileData = System.IO.File.ReadAllLines(ReadFileName);
                }
                else
                {
                    throw new Exception("Invalid file path '" + ReadFileName + "'.");
                }

                return ReadFile(oFileStructre, FileData);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// This function will read the fixed length file as per the schema structure provided...
        /// </summary>
        /// <param name="oFileStructre">File schema for data parsing...</param>
        /// <param name="FileData">Lines of the file to be read...</param>
        /// <returns>DataSet if successful, else throws an exception...</returns>
        public DataSet ReadFile(FileSchema oFileStructre, string[] FileData)
        {
            try
            {
                // An empty line array is rejected, so an empty file never yields an empty DataSet.
                if (FileData.Length != 0)
                {
                    return GetDataTableFromFileContent(oFileStructre, FileData.ToList());
                }
                else
                {
                    throw new Exception("Empty file data.");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private DataSet GetDataTableFromFileContent(FileSchema oFileStructure, List<string> FileData)
        {
            DataSet dsData = null;

            try
            {
                dsData = new DataSet("FixedLengthDataset");
                List<string> lstData = null;

                // Header lines come off the top of the list first, then sub-header lines, then
                // footer lines from the bottom; whatever remains is the body.
                if (oFileStructure.IsFileHasHeader && (oFileStructure.HeaderRecordsCount > 0))
                {
                    lstData = new List<string>();

                    GC.Collect();
                    // Fewer lines than the header count throws ArgumentOutOfRangeException here.
                    for (int i = 0; i < oFileStructure.HeaderRecordsCount; i++)
                    {
                        lstData.Add(FileData[0]);
                        FileData.RemoveAt(0);
                    }

                    dsData.Tables.Add(GetHeaderTable(oFileStructure.Header.Fields, lstData));
                }

                if (oFileStructure.IsFileHasSubHeader && (oFileStructure.SubHeaderRecordsCount > 0))
                {
                    lstData = new List<string>();

                    GC.Collect();
                    for (int i = 0; i < oFileStructure.SubHeaderRecordsCount; i++)
                    {
                        lstData.Add(FileData[0]);
                        FileData.RemoveAt(0);
                    }

                    dsData.Tables.Add(GetHeaderTable(oFileStructure.SubHeader.Fields, lstData, "SubHeader"));
                }

                if (oFileStructure.IsFileHasFooter && (oFileStructure.FooterRecordsCount > 0))
                {
                    lstData = new List<string>();

                    GC.Collect();
                    // Takes footer lines in file order: with a count of 2 and 10 lines, it removes
                    // index 8, then index 8 again, which was formerly index 9.
                    for (int i = oFileStructure.FooterRecordsCount; i > 0; i--)
                    {
                        lstData.Add(FileData[FileData.Count - i]);
                        FileData.RemoveAt(FileData.Count - i);
                    }

                    dsData.Tables.Add(GetFooterTable(oFileStructure.Footer.Fields, lstData));
                }

                //Process body records
                dsData.Tables.Add(GetBodyTable(oFileStructure.Body.Fields, FileData));
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return dsData;
        }

        /// <summary>
        /// This function will convert list of string data in to DataTable as per the schema provided...
        /// </summary>
        /// <param name="oFields">Schema of the Header to be used to convert data in to DataTable...</param>
        /// <param name="FileData">List of data for Header records...</param>
        /// <returns>DataTable if successful, else throws exception...</returns>
        private DataTable GetHeaderTable(List<FieldSchema> oFields, List<string> HeaderData, string TableName = "Header")
        {
            DataTable dt = null;

            try
            {
                LogDebugMessage("Processing Header Reocrd(s).");
                dt = new DataTable(TableName);

                //Prepare datatable as per file schema...
                PrepareDataTableFromFieldSchema(oFields, ref dt);

                //Check whether column is defined in the data table...
                if (dt.Columns.Count == 0)
                {
                    throw new Exception("Column definition not found.");
                }
                FillDataInTable(ref dt, oFields, HeaderData);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return dt;
        }

        /// <summary>
        /// This function will convert list of string data in to DataTable as per the schema provided...
        /// </summary>
        /// <param name="oFields">Schema of the Footer to be used to convert data in to DataTable...</param>
        /// <param name="FileData">List of data for Footer records...</param>
        /// <returns>DataTable if successful, else throws exception...</returns>
        private DataTable GetFooterTable(List<FieldSchema> oFields, List<string> FooterData)
        {
            DataTable dt = null;

            try
            {
                LogDebugMessage("Processing Footer Reocrd(s).");
                dt = new DataTable("Footer");

                //Prepare datatable as per file schema...
                PrepareDataTableFromFieldSchema(oFields, ref dt);

                //Check whether column is defined in the data table...
                if (dt.Columns.Count == 0)
                {
                    throw new Exception("Column definition not found.");
                }
                FillDataInTable(ref dt, oFields, FooterData);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return dt;
        }

        /// <summary>
        /// This function will convert list of string data in to DataTable as per the schema provided...
        /// </summary>
        /// <param name="oFields">Schema of the Body to be used to convert data in to DataTable...</param>
        /// <param name="FileData">List of data for file body records...</param>
        /// <returns>DataTable if successful, else throws exception...</returns>
        private DataTable GetBodyTable(List<FieldSchema> oFields, List<string> FileData)
        {
            DataTable dt = null;

            try
            {
                LogDebugMessage("Processing File Body Reocrd(s).");
                dt = new DataTable("Body");

                //Prepare datatable as per file schema...
                PrepareDataTableFromFieldSchema(oFields, ref dt);

                //Check whether column is defined in the data table...
                if (dt.Columns.Count == 0)
                {
                    throw new Exception("Column definition not found.");
                }
                FillDataInTable(ref dt, oFields, FileData);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return dt;
        }

        /// <summary>
        /// This function will define DataTable columns as per the Header, Body and Footer schema...
        /// </summary>
        /// <param name="oFields">Schema of the file component...</param>
        /// <param name="dt">-->DataTable object...</param>
        private void PrepareDataTableFromFieldSchema(List<FieldSchema> oFields, ref DataTable dt)
        {
            var sorted = from oSchema in oFields
                         orderby oSchema.sequence ascending
                         select oSchema;
            GC.Collect();

            //Iterate through the list and define then er column in data table...
            foreach (FieldSchema oSchema in sorted)
            {
                DataColumn dc = new DataColumn();
                dc.ColumnName = oSchema.fieldName;

                // Column types come from dbDataType; date types other than TIME stay strings,
                // because parsed dates are returned in the display format "dd-MMM-yyyy".
                switch (oSchema.dbDataType.ToUpper().Trim())
                {
                    case "FLOAT":
                    case "NUMERIC":
                        dc.DataType = typeof(decimal);
                        break;
                    case "INT":
                    case "BIGINT":
                        dc.DataType = typeof(Int64);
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
                        // A TIME column is typed DateTime, so the parsed time text is converted
                        // when the row value is set.
                        dc.DataType = typeof(DateTime);
                        break;
                    default:
                        dc.DataType = typeof(string);
                        break;
                }

                dt.Columns.Add(dc);
            }
        }

        /// <summary>
        /// This function will convert list of string data in to DataTable as per the schema provided...
        /// </summary>
        /// <param name="dt">-->DataTable to update data...</param>
        /// <param name="oFields">Schema of the file...</param>
        /// <param name="FileData">Data to be converted in to rows...</param>
        private void FillDataInTable(ref DataTable dt, List<FieldSchema> oFields, List<string> FileData)
        {
            int Count = 1;
            GC.Collect();

            //Iterate though the all records in the given list of data and fill values in table...
            foreach (string FileRecord in FileData)
            {
                LogDebugMessage("Processing record number " + Count.ToString() + ".");
                LogDebugMessage("Record Data : ");
                LogDebugMessage(FileRecord);
                // Typed columns convert the parsed strings when values are set, so a number or
                // boolean that cannot convert fails here.
                dt.Rows.Add(GetDataRowFromRecord(oFields, FileRecord, dt.NewRow()));
                Count++;
            }
        }

        private DataRow GetDataRowFromRecord(List<FieldSchema> oFields, string FileRecord, DataRow dRow)
        {
            // Parsing writes into the shared schema objects, so each row must be copied out before
            // the next line is parsed.
            ParseFixedLengthRecord(ref oFields, FileRecord);

            GC.Collect();

            //Iterate through the list and prepare data as per it's type...
            foreach (FieldSchema oSchema in oFields)
            {
                dRow[oSchema.fieldName] = oSchema.data;
            }

            return dRow;
        }

        /// <summary>
        /// This function will retrieve the fixed length field data from the given fixed length string...
        /// </summary>
        /// <param name="oFields">Fields schema container for string to be parsed...</param>
        /// <param name="FileRecord">Data to be parsed...</param>
        private void ParseFixedLengthRecord(ref List<FieldSchema> oFields, string FileRecord)
        {
            int StartLocation = 0;

            try
            {
                var sorted = from oSchema in oFields
                             orderby oSchema.sequence ascending
                             select oSchema;

                //Iterate through the list and prepare data as per it's type...
                foreach (FieldSchema oSchema in sorted)
                {
                    // Fields are cut one after another in sequence order; a line shorter than the
                    // total width throws here, and extra characters at the end are ignored.
                    oSchema.data = FileRecord.Substring(StartLocation, oSchema.totalLength);
                    oSchema.data = InterpretFieldData(oSchema);
                    StartLocation += oSchema.totalLength;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// This function will interpret the field data based on the field schema...
        /// </summary>
        /// <param name="oSchema">Field schema to interpret data...</param>
        /// <returns>Interpreted data if successful, else throws an exception...</returns>
        private string InterpretFieldData(FieldSchema oSchema)
        {
            string sData = string.Empty;

            switch (oSchema.dataType.ToUpper().Trim())
            {
                case "TEXT":
                    sData = oSchema.data.RemovePadding(oSchema.paddingDirection, oSchema.paddingCharacter);
                    break;
                case "NUMBER":
                    sData = oSchema.data.ToNumber(oSchema.dataFormat, oSchema.integralLength, oSchema.fractionalLength, oSchema.paddingDirection,
                        oSchema.paddingCharacter);
                    break;
                case "NUMBER_WITHOUTDECIMAL":
                    sData = oSchema.data.ToNumber("N", oSchema.integralLength, oSchema.fractionalLength, oSchema.paddingDirection,
                        oSchema.paddingCharacter);
                    break;
                case "DATE":
                    // The upper-cased data type tells ToDateTime which output format to use.
                    sData = oSchema.data.ToDateTime(oSchema.dataType.ToUpper().Trim(), oSchema.dataFormat, oSchema.totalLength, oSchema.paddingDirection,
                        oSchema.paddingCharacter);
                    break;
                case "DATETIME":
                    sData = oSchema.data.ToDateTime(oSchema.dataType.ToUpper().Trim(), oSchema.dataFormat, oSchema.totalLength, oSchema.paddingDirection,
                        oSchema.paddingCharacter);
                    break;
                case "TIME":
                    sData = oSchema.data.ToDateTime(oSchema.dataType.ToUpper().Trim(), oSchema.dataFormat, oSchema.totalLength, oSchema.paddingDirection,
                        oSchema.paddingCharacter);
                    break;
                default:
                    throw new Exception("Invalid datat type for field : " + oSchema.fieldName + ".");
            }

            return sData;
        }

        #endregion

        #region Common Functions...

        /// <summary>
        /// Logging failures are ignored so that diagnostic output can never stop file processing.
        /// </summary>
        private void LogDebugMessage(string Message)
        {
            try
            {
                if (LogIt != null)
                {
                    LogIt.LogDebugMessage(Message);
                }
            }
            catch (Exception)
            {
                //No exception is thrown as this function is to be used for error logging.
            }
        }

        private void LogInformationMessage(string Message)
        {
            try
            {
                if (LogIt != null)
                {
                    LogIt.LogInformationMessage(Message);
                }
            }
            catch (Exception)
            {
                //No exception is thrown as this function is to be used for error logging.
            }
        }

        private void LogWarningMessage(string Message)
        {
            try
            {
                if (LogIt != null)
                {
                    LogIt.LogWarningMessage(Message);
                }
            }
            catch (Exception)
            {
                //No exception is thrown as this function is to be used for error logging.
            }
        }

        private void LogErrorMessage(string Message)
        {
            try
            {
                if (LogIt != null)
                {
                    LogIt.LogErrorMessage(Message);
                }
            }
            catch (Exception)
            {
                //No exception is thrown as this function is to be used for error logging.
            }
        }

        #endregion
    }
}
