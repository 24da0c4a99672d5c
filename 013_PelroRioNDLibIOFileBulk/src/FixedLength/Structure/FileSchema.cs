/*
 * Holds the layout of a fixed-length file as a header, an optional subheader, a body and a footer,
 * each carrying a field list and a data source. The constructor creates the header, body and
 * footer and turns on the header and footer flags, leaving the subheader unset. The IsFileHas
 * flags gate the section getters: a cleared flag makes the getter return null while the stored
 * section is kept, so setting the flag again brings it back.
 */
using System.Collections.Generic;


namespace PelroRio.NDLib.IO.File_Bulk.FixedLength.Structure
{
    public class FileSchema
    {

        Header _header;
        Header _subheader;
        Body _body;
        Footer _footer;

        /// <summary>
        /// No subheader is created here, so SubHeader returns null even with IsFileHasSubHeader
        /// true until a Header is assigned to it.
        /// </summary>
        public FileSchema()
        {
            _header = new Header();
            _body = new Body();
            _footer = new Footer();
            IsFileHasHeader = true;
            IsFileHasFooter = true;
        }

        public bool IsFileHasHeader { get; set; }
        public bool IsFileHasSubHeader { get; set; }
        public bool IsFileHasFooter { get; set; }

        public int HeaderRecordsCount { get; set; }
        public int SubHeaderRecordsCount { get; set; }
        public int FooterRecordsCount { get; set; }

        public Header Header
        {
            get
            {
                if (IsFileHasHeader)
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
        public Header SubHeader
        {
            get
            {
                if (IsFileHasSubHeader)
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
        public Body Body
        {
            get { return _body; }
            set { _body = value; }
        }
        public Footer Footer
        {
            get
            {
                if (IsFileHasFooter)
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
    }

    public class Footer : Schema
    {
        public Footer()
        {
            Fields = new List<FieldSchema>();
            dataSource = new DataSource();
        }
    }

    public class Header : Schema
    {
        public Header()
        {
            Fields = new List<FieldSchema>();
            dataSource = new DataSource();
        }
    }

    public abstract class Schema
    {
        /// <summary>
        /// The Header and Footer constructors fill both public fields, so those sections start with
        /// an empty field list rather than null.
        /// </summary>
        public List<FieldSchema> Fields;
        public DataSource dataSource;
    }
}
