/*
 * Bundles request XML, several identifier and code lists, email header fields and an ErrorMessage
 * slot into one serializable object. The csv-prefixed members hold their lists as single strings
 * rather than collections, so producer and consumer must agree on the delimiter and the order of
 * entries. All thirteen members are strings and serialize under their property names.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.EmailPreProcessorWrapper
{
    [DataContract]
    public class RFQDetails
    {
        [DataMember]
        public string strRfqXml { get; set; }
        [DataMember]
        public string csvRfqIds { get; set; }
        [DataMember]
        public string NoteMasterID { get; set; }
        [DataMember]
        public string csvPpCodes { get; set; }
        [DataMember]
        public string csvPPIDs { get; set; }
        [DataMember]
        public string csvPpCodes1 { get; set; }
        [DataMember]
        public string strProduct { get; set; }
        [DataMember]
        public string csvParentRfqIds { get; set; }

        [DataMember]
        public string emailSubject { set; get; }

        [DataMember]
        public string emailTo { set; get; }

        [DataMember]
        public string emailCc { set; get; }

        [DataMember]
        public string emailBcc { set; get; }

        [DataMember]
        public string ErrorMessage { set; get; }
    }
}
