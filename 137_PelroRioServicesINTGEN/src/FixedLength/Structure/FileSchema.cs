/*
 * XML-bound description of a fixed-width file: section flags, line counts and the field layouts
 * for header, sub-header, body and footer. The Header, SubHeader and Footer getters return null
 * whenever their flag is off.
 */
namespace PelroRio.Services.INTGEN.FixedLength.Structure
{
    public class FileSchema
    {
        #region Private Members

        Header _header;
        Header _subheader;
        Body _body;
        Footer _footer;

        #endregion

        /// <summary>
        /// Header and footer start enabled with empty schemas. The sub-header starts disabled with
        /// no schema object, so turning on IsFileHasSubHeader without assigning SubHeader leaves it
        /// null.
        /// </summary>
        public FileSchema()
        {
            _header = new Header();
            _body = new Body();
            _footer = new Footer();
            IsFileHasHeader = true;
            IsFileHasFooter = true;
        }

        #region Properties

        public bool IsFileHasHeader { get; set; }

        public bool IsFileHasSubHeader { get; set; }

        public bool IsFileHasFooter { get; set; }

        public bool IsBodyhasColumns{ get; set; }

        /// <summary>
        /// The counts default to zero, and a zero count skips its section even when its flag is
        /// set.
        /// </summary>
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
                else
                {
                    return null;
                }
            }
            // The setters store the value whatever the flag says; only the getters check the flag.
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
                else
                {
                    return null;
                }
            }
            set
            {
                _subheader = value;
            }
        }

        public Body Body
        {
            get
            {
                return _body;
            }
            set
            {
                _body = value;
            }
        }

        public Footer Footer
        {
            get
            {
                if (IsFileHasFooter)
                {
                    return _footer;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                _footer = value;
            }
        }

        #endregion

    }
}
