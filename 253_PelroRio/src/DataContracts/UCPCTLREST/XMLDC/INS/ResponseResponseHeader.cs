/*
 * Defines the response header as two XmlSerializer data classes: ResponseResponseHeader wraps a
 * single ResponseContext element, and ResponseResponseHeaderResponseContext holds four strings
 * read from its child elements. Deserialization fills the outer object and then the nested
 * context, so a missing ResponseContext element leaves that property null.
 */
namespace PelroRio.DataContracts.UCPCTLREST.XMLDC.INS
{
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class ResponseResponseHeader
    {

        private ResponseResponseHeaderResponseContext responseContextField;

        public ResponseResponseHeaderResponseContext ResponseContext
        {
            get
            {
                return this.responseContextField;
            }
            set
            {
                this.responseContextField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class ResponseResponseHeaderResponseContext
    {

        private string svcReqIdField;

        private string responseCodeField;

        private string responseDescriptionField;

        private string responseTimeField;

        public string SvcReqId
        {
            get
            {
                return this.svcReqIdField;
            }
            set
            {
                this.svcReqIdField = value;
            }
        }

        /// <summary>
        /// Kept as a string, so any comparison against it is textual, with no numeric conversion.
        /// </summary>
        public string ResponseCode
        {
            get
            {
                return this.responseCodeField;
            }
            set
            {
                this.responseCodeField = value;
            }
        }

        public string ResponseDescription
        {
            get
            {
                return this.responseDescriptionField;
            }
            set
            {
                this.responseDescriptionField = value;
            }
        }

        /// <summary>
        /// Also kept as a string, so the time text passes through unparsed and no date format is
        /// checked during deserialization.
        /// </summary>
        public string ResponseTime
        {
            get
            {
                return this.responseTimeField;
            }
            set
            {
                this.responseTimeField = value;
            }
        }
    }
}
