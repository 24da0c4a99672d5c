/*
 * Parses fixed-width text into a DataSet, following a FileSchema deserialized from XML. ReadFile
 * loads the lines, and GetDataTableFromFileContent removes the header, sub-header and footer lines
 * by their configured counts, leaving the rest as the body. Each section becomes a DataTable whose
 * columns follow the field schemas, ordered by sequence. Every record is sliced by each field's
 * totalLength; the slice is stored in that FieldSchema's data, interpreted by the ExtensionMethods
 * readers and copied into a new row. The same FieldSchema objects are reused for every record, and
 * debug output goes to LogIt only when one is set.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using System.Collections.Generic;
using PelroRio.Services.INTGEN.FixedLength.Structure;
using PelroRio.NDLib.Core.Com;

namespace PelroRio.Services.INTGEN.FixedLength
{
    public class FixedLengthFile
    {
        private long EntityID { get; set; }
        string OutputFileName = string.Empty;

        /// <summary>
        /// Backing fields for the table properties. The reading methods build and return a new
        /// DataSet rather than filling these fields.
        /// </summary>
        private DataTable _dtHeader, _dtSubHeader, _dtBody, _dtFooter;

        #region "Constructors"

        public FixedLengthFile(long EntityId)
        {
            this.EntityID = EntityId;
        }

        #endregion

        #region "Public Methods"

        /// <summary>
        /// Null or empty XML throws. Any other text goes to XmlSerializer, which throws
        /// InvalidOperationException when the text does not match FileSchema.
        /// </summary>
        public FileSchema GetFileSchema(string xmlSchema)
        {
            try
            {
                if (!string.IsNullOrEmpty(xmlSchema))
                {
                    XmlSerializer oSerializer = new XmlSerializer(typeof(FileSchema));
                    TextReader readXML = new StringReader(xmlSchema);
                    FileSchema oFileStructre = (FileSchema)oSerializer.Deserialize(readXML);
                    readXML.Close();
                    return oFileStructre;
                }
                throw new Exception("Invalid file schema : '" + xmlSchema + "'.");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// File.ReadAllLines reads the whole file at once, so each line, without its line
        /// terminator, becomes one record.
        /// </summary>
        public DataSet ReadFile(FileSchema oFileStructre, string ReadFileName)
        {
            string[] arrFileData = null;
            try
            {
                if (File.Exists(ReadFileName))
                {
                    arrFileData = File.ReadAllLines(ReadFileName);
                }
                else
                {
                    throw new Exception("Invalid file path '" + ReadFileName + "'.");
                }
                return ReadFile(oFileStructre, arrFileData);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// ToList passes on a new list, so the lines removed while splitting sections leave the
        /// caller's array untouched. An empty array throws.
        /// </summary>
        public DataSet ReadFile(FileSchema oFileStructre, string[] FileData)
        {
            try
            {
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

        #endregion

        #region "private methods"

        /// <summary>
        /// Tables are added in the order Header, SubHeader, Footer, Body, so the footer comes
        /// before the body in the DataSet. A section is read only when its flag is set and its
        /// count is above zero. Having fewer lines than the counts need makes the list indexing
        /// throw ArgumentOutOfRangeException.
        /// </summary>
        private DataSet GetDataTableFromFileContent(FileSchema oFileStructure, List<string> FileData)
        {
            DataSet dsfixedWidthFile = null;
            try
            {
                dsfixedWidthFile = new DataSet("FixedLengthDataset");
                List<string> Header = null;
                if (oFileStructure.IsFileHasHeader && oFileStructure.HeaderRecordsCount > 0)
                {
                    Header = new List<string>();
                    for (int i = 0; i < oFileStructure.HeaderRecordsCount; i++)
                    {
                        // Header lines always come from the front, so repeated RemoveAt(0) walks
                        // through them in file order.
                        Header.Add(FileData[0]);
                        FileData.RemoveAt(0);
                    }
                    dsfixedWidthFile.Tables.Add(GetHeaderTable(oFileStructure.Header.Fields, Header, "Header"));
                }
                
                if (oFileStructure.IsFileHasSubHeader && oFileStructure.SubHeaderRecordsCount > 0)
                {
                    Header = new List<string>();
                    for (int i = 0; i < oFileStructure.SubHeaderRecordsCount; i++)
                    {
                        Header.Add(FileData[0]);
                        FileData.RemoveAt(0);
                    }
                    dsfixedWidthFile.Tables.Add(GetHeaderTable(oFileStructure.SubHeader.Fields, Header, "SubHeader"));
                }

                if (oFileStructure.IsFileHasFooter && oFileStructure.FooterRecordsCount > 0)
                {
                    List<string> Footer = new List<string>();
                    // Counting i down while the list shrinks keeps index Count - i on the next
                    // footer line. With 10 lines and 2 footer lines, i = 2 takes index 8, the list
                    // drops to 9 lines, and i = 1 takes index 8 again, the former last line, so
                    // footer order is kept.
                    for (int i = oFileStructure.FooterRecordsCount; i > 0; i--)
                    {
                        Footer.Add(FileData[FileData.Count - i]);
                        FileData.RemoveAt(FileData.Count - i);
                    }
                    dsfixedWidthFile.Tables.Add(GetFooterTable(oFileStructure.Footer.Fields, Footer));
                }
                // Whatever is left after the other sections is the body. If no lines are left, the
                // body table has columns but no rows.
                dsfixedWidthFile.Tables.Add(GetBodyTable(oFileStructure.Body.Fields, FileData));
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dsfixedWidthFile;
        }

        /// <summary>
        /// Builds the columns and fills one row per line. The public overload with the same name
        /// builds only the empty table.
        /// </summary>
        private DataTable GetHeaderTable(List<FieldSchema> oFields, List<string> HeaderData, string TableName = "Header")
        {
            DataTable dtHeader = null;
            try
            {
                LogDebugMessage("Processing Header Reocrd(s).");
                dtHeader = new DataTable(TableName);
                PrepareDataTableFromFieldSchema(oFields, ref dtHeader);
                if (dtHeader.Columns.Count == 0)
                {
                    throw new Exception("Column definition not found.");
                }
                FillDataInTable(ref dtHeader, oFields, HeaderData);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dtHeader;
        }


        /// <summary>
        /// Returns a table with columns and no rows, for callers that need the section layout
        /// without any data.
        /// </summary>
        public DataTable GetHeaderTable(List<FieldSchema> oFields, string TableName = "Header")
        {
            DataTable dtHeader = null;
            try
            {
                LogDebugMessage("Processing Header Reocrd(s).");
                dtHeader = new DataTable(TableName);
                PrepareDataTableFromFieldSchema(oFields, ref dtHeader);
                if (dtHeader.Columns.Count == 0)
                {
                    throw new Exception("Column definition not found.");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dtHeader;
        }

        /// <summary>
        /// Follows the same pattern as the header table, with the name fixed as "Footer".
        /// </summary>
        private DataTable GetFooterTable(List<FieldSchema> oFields, List<string> FooterData)
        {
            DataTable dtFooter = null;
            try
            {
                LogDebugMessage("Processing Footer Reocrd(s).");
                dtFooter = new DataTable("Footer");
                PrepareDataTableFromFieldSchema(oFields, ref dtFooter);
                if (dtFooter.Columns.Count == 0)
                {
                    throw new Exception("Column definition not found.");
                }
                FillDataInTable(ref dtFooter, oFields, FooterData);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dtFooter;
        }

        public DataTable GetFooterTable(List<FieldSchema> oFields)
        {
            DataTable dtFooter = null;
            try
            {
                LogDebugMessage("Processing Footer Reocrd(s).");
                dtFooter = new DataTable("Footer");
                PrepareDataTableFromFieldSchema(oFields, ref dtFooter);
                if (dtFooter.Columns.Count == 0)
                {
                    throw new Exception("Column definition not found.");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dtFooter;
        }

        /// <summary>
        /// Follows the same pattern with the name "Body"; every remaining line becomes one row.
        /// </summary>
        private DataTable GetBodyTable(List<FieldSchema> oFields, List<string> FileData)
        {
            DataTable dtBoday = null;
            try
            {
                LogDebugMessage("Processing File Body Reocrd(s).");
                dtBoday = new DataTable("Body");
                PrepareDataTableFromFieldSchema(oFields, ref dtBoday);
                if (dtBoday.Columns.Count == 0)
                {
                    throw new Exception("Column definition not found.");
                }
                FillDataInTable(ref dtBoday, oFields, FileData);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dtBoday;
        }

        public DataTable GetBodyTable(List<FieldSchema> oFields)
        {
            DataTable dtBoday = null;
            try
            {
                LogDebugMessage("Processing File Body Reocrd(s).");
                dtBoday = new DataTable("Body");
                PrepareDataTableFromFieldSchema(oFields, ref dtBoday);
                if (dtBoday.Columns.Count == 0)
                {
                    throw new Exception("Column definition not found.");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dtBoday;
        }
        /// <summary>
        /// Adds one column per field in sequence order, typed from dbDataType. Every date and time
        /// type stays a string because ToDateTime returns formatted text, and unknown types also
        /// default to string. Two fields with the same name make Columns.Add throw
        /// DuplicateNameException.
        /// </summary>
        private void PrepareDataTableFromFieldSchema(List<FieldSchema> oFields, ref DataTable dt)
        {
            foreach (FieldSchema oSchema in oFields.OrderBy(oSchema => oSchema.sequence))
            {
                DataColumn dcSchemaCols = new DataColumn();
                dcSchemaCols.ColumnName = oSchema.fieldName;
                switch (oSchema.dbDataType.ToUpper().Trim())
                {
                    case "FLOAT":
                    case "NUMERIC":
                        dcSchemaCols.DataType = typeof(decimal);
                        break;
                    case "INT":
                    case "BIGINT":
                        dcSchemaCols.DataType = typeof(long);
                        break;
                    case "BIT":
                        dcSchemaCols.DataType = typeof(bool);
                        break;
                    case "CHAR":
                    case "VARCHAR":
                    case "NVARCHAR":
                        dcSchemaCols.DataType = typeof(string);
                        break;
                    case "DATETIME":
                        dcSchemaCols.DataType = typeof(string);
                        break;
                    case "SMALLDATETIME":
                    case "DATETIME2":
                    case "DATE":
                        dcSchemaCols.DataType = typeof(string);
                        break;
                    case "TIME":
                        // TIME columns are string, as ToDateTime returns a string like
                        // "HHmmss".
                        dcSchemaCols.DataType = typeof(string);
                        break;
                    default:
                        dcSchemaCols.DataType = typeof(string);
                        break;
                }
                dt.Columns.Add(dcSchemaCols);
            }
        }


        private void FillDataInTable(ref DataTable dt, List<FieldSchema> oFields, List<string> FileData)
        {
            // The counter starts at one and is used only for the log; each raw record is logged
            // before it is parsed.
            int dataeRowIndex = 1;
            foreach (string record in FileData)
            {
                LogDebugMessage("Processing record number " + dataeRowIndex.ToString() + ".");
                LogDebugMessage("Record Data : ");
                LogDebugMessage(record);
                dt.Rows.Add(GetDataRowFromRecord(oFields, record, dt.NewRow()));
                dataeRowIndex++;
            }
        }

        /// <summary>
        /// Values are assigned as strings, so the DataRow converts each one to its column type and
        /// throws when it cannot, for example for a non-numeric string in a decimal column. Because
        /// every record reuses the same FieldSchema objects, after the loop each field's data holds
        /// only the last record's value.
        /// </summary>
        private DataRow GetDataRowFromRecord(List<FieldSchema> oFields, string FileRecord, DataRow dRow)
        {
            ParseFixedLengthRecord(ref oFields, FileRecord);
            foreach (FieldSchema oSchema in oFields)
            {
                dRow[oSchema.fieldName] = oSchema.data;
            }
            return dRow;
        }

        /// <summary>
        /// Slices the record by position in sequence order: lengths 3, 8 and 5 take substrings
        /// starting at 0, 3 and 11. A record shorter than the sum of the lengths throws from
        /// Substring, and characters after the last field are ignored.
        /// </summary>
        private void ParseFixedLengthRecord(ref List<FieldSchema> oFields, string FileRecord)
        {
            int startIndex = 0;
            try
            {
                foreach (FieldSchema oSchema in oFields.OrderBy(oSchema => oSchema.sequence))
                {
                    oSchema.data = FileRecord.Substring(startIndex, oSchema.totalLength);
                    // The raw slice is stored in data first, because InterpretFieldData reads its
                    // input from there.
                    oSchema.data = InterpretFieldData(oSchema);
                    startIndex = startIndex + oSchema.totalLength;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Picks the reader by dataType. NUMBER_WITHOUTDECIMAL forces format "N", so the fraction
        /// is split off by position. The date types pass their own upper-cased name, which
        /// ToDateTime uses to pick the output layout. Any other type throws with the field name.
        /// </summary>
        private string InterpretFieldData(FieldSchema oSchema)
        {
            string strReturn = string.Empty;
            switch (oSchema.dataType.ToUpper().Trim())
            {
                case "TEXT":
                    strReturn = oSchema.data.RemovePadding(oSchema.paddingDirection, oSchema.paddingCharacter);
                    break;
                case "NUMBER":
                    strReturn = oSchema.data.ToNumber(oSchema.dataFormat, oSchema.integralLength, oSchema.fractionalLength, oSchema.paddingDirection, oSchema.paddingCharacter);
                    break;
                case "NUMBER_WITHOUTDECIMAL":
                    strReturn = oSchema.data.ToNumber("N", oSchema.integralLength, oSchema.fractionalLength, oSchema.paddingDirection, oSchema.paddingCharacter);
                    break;
                case "DATE":
                    strReturn = oSchema.data.ToDateTime(oSchema.dataType.ToUpper().Trim(), oSchema.dataFormat, oSchema.totalLength, oSchema.paddingDirection, oSchema.paddingCharacter);
                    break;
                case "DATETIME":
                    strReturn = oSchema.data.ToDateTime(oSchema.dataType.ToUpper().Trim(), oSchema.dataFormat, oSchema.totalLength, oSchema.paddingDirection, oSchema.paddingCharacter);
                    break;
                case "TIME":
                    strReturn = oSchema.data.ToDateTime(oSchema.dataType.ToUpper().Trim(), oSchema.dataFormat, oSchema.totalLength, oSchema.paddingDirection, oSchema.paddingCharacter);
                    break;
                default:
                    throw new Exception("Invalid datat type for field : " + oSchema.fieldName + ".");
            }
            return strReturn;
        }

        #endregion





        #region "Public Props"

        public string OutputFile
        {
            get
            {
                return OutputFileName;
            }
            set
            {
                OutputFileName = value;
            }
        }

        public DataTable HeaderDataTable
        {
            get { return _dtHeader; }
            set { _dtHeader = value; }
        }

        /// <summary>
        /// SubHeaderDataTable has its own backing field, separate from HeaderDataTable.
        /// </summary>
        public DataTable SubHeaderDataTable
        {
            get { return _dtSubHeader; }
            set { _dtSubHeader = value; }
        }

        public DataTable BodyDataTable
        {
            get { return _dtBody; }
            set { _dtBody = value; }
        }

        public DataTable FooterDataTable
        {
            get { return _dtFooter; }
            set { _dtFooter = value; }
        }
        /// <summary>
        /// Optional; when it is null, debug messages are dropped.
        /// </summary>
        public Logger LogIt { get; set; }
        #endregion

        #region "Private Methods"

        /// <summary>
        /// Forwards the message to LogIt when one is set and otherwise does nothing.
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
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion
    }
}
