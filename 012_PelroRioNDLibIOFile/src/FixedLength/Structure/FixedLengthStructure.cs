using System.Collections.Generic;
using System.Data;

namespace PelroRio.NDLib.IO.File.FixedLength.Structure
{
    public class Body : Schema
    {
        public Body()
            : base()
        {
            this.Fields = new List<FieldSchema>();
            this.dataSource = new DataSource();
        }
    }

    public class DataSource
    {
        /// <summary>
        /// These source settings are only stored; nothing here reads them.
        /// </summary>
        public DbSource dbSourceType { get; set; }

        public string dbName { get; set; }

        public string dbOperationSourceName { get; set; }

        public DataSource() : base(){ }
    }

    /// <summary>
    /// This class defines the fixed length filed schema and the properties required for data processing...
    /// </summary>
    public class FieldSchema
    {
        public string fieldName { get; set; }

        public string fieldDescription { get; set; }

        public string dataType { get; set; }

        public string dbDataType { get; set; }

        public fieldValueType fieldValueType { get; set; }

        public int totalLength { get; set; }

        public string dataFormat { get; set; }

        public int integralLength { get; set; }

        public int fractionalLength { get; set; }

        public padDirection paddingDirection { get; set; }

        public string paddingCharacter { get; set; }

        public string defaultValue { get; set; }

        public int sequence { get; set; }

        /// <summary>
        /// Holds the working value of one field for the record being processed, both when
        /// generating and when parsing, so a FieldSchema instance must not be shared by concurrent
        /// operations.
        /// </summary>
        public string data { get; set; }

        public string Misc1 { get; set; }
        public string Misc2 { get; set; }
        public string Misc3 { get; set; }
        public string Misc4 { get; set; }
        public string Misc5 { get; set; }
        public string Misc6 { get; set; }
        public string Misc7 { get; set; }
        public string Misc8 { get; set; }
        public string Misc9 { get; set; }
        public string Misc10 { get; set; }
    }

    /// <summary>
    /// This class represents the object holding DataTable input and output file formats...
    /// </summary>
    public class FileSchema
    {
        #region Class members...

        private Header _header;
        private Header _subheader;
        private Body _body;
        private Footer _footer;

        #endregion

        #region Constructor...

        /// <summary>
        /// Header and footer default to on, so a schema that omits these flags still needs header
        /// and footer tables. Sub-header defaults to off and has no instance until the XML supplies
        /// one.
        /// </summary>
        public FileSchema()
        {
            _header = new Header();
            _body = new Body();
            _footer = new Footer();
            IsFileHasHeader = true;
            IsFileHasFooter = true;
        }

        #endregion

        #region Properties...

        /// <summary>
        /// Get or set whether the file has header...
        /// </summary>
        public bool IsFileHasHeader { get; set; }

        /// <summary>
        /// Get or set whether the file has subheader...
        /// </summary>
        public bool IsFileHasSubHeader { get; set; }

        /// <summary>
        /// Get or set whether the file has footer...
        /// </summary>
        public bool IsFileHasFooter { get; set; }

        /// <summary>
        /// Get or set the total number of records in header section, for iterative processing...
        /// </summary>
        public int HeaderRecordsCount { get; set; }

        /// <summary>
        /// Get or set the total number of records in sub header section, for iterative processing...
        /// </summary>
        public int SubHeaderRecordsCount { get; set; }

        /// <summary>
        /// Get or set the total number of records in footer section, for iterative processing...
        /// </summary>
        public int FooterRecordsCount { get; set; }

        /// <summary>
        /// Get or set the header section properties object of the file...
        /// </summary>
        public Header Header
        {
            // Returns null while IsFileHasHeader is false, so callers must check the flag before
            // using Fields.
            get
            {
                if (this.IsFileHasHeader)
                {
                    return _header;
                }
                return null;
            }
            set
            {
                _header = value;
            }
        }

        /// <summary>
        /// Get or set the sub header section properties object of the file...
        /// </summary>
        public Header SubHeader
        {
            get
            {
                // Null when the flag is off, and also when it is on but no sub-header was set.
                if (this.IsFileHasSubHeader)
                {
                    return _subheader;
                }
                return null;
            }
            set
            {
                _subheader = value;
            }
        }

        /// <summary>
        /// Get or set the body section properties object of the file...
        /// </summary>
        public Body Body
        {
            get { return _body; }
            set { _body = value; }
        }

        /// <summary>
        /// Get or set the footer section properties object of the file...
        /// </summary>
        public Footer Footer
        {
            get
            {
                if (this.IsFileHasFooter)
                {
                    return _footer;
                }
                return null;
            }
            set
            {
                _footer = value;
            }
        }

        #endregion
    }

    public class Footer : Schema
    {
        public Footer()
            : base()
        {
            this.Fields = new List<FieldSchema>();
            this.dataSource = new DataSource();
        }
    }

    public class Header : Schema
    {
        public Header()
            : base()
        {
            this.Fields = new List<FieldSchema>();
            this.dataSource = new DataSource();
        }
    }

    public abstract class Schema
    {
        /// <summary>
        /// A public field, so XmlSerializer reads and writes it; field order in the XML should
        /// follow sequence.
        /// </summary>
        public List<FieldSchema> Fields;
        public DataSource dataSource;
    }
}
