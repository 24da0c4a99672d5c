/*
 * Groups the identifiers and settings sent with a quote request into nine serializable strings.
 * The member names mix casing, and because no DataMember sets a Name, serialized element names
 * keep that casing. The class itself is spelled RFQdata with a lowercase d, which matters to any
 * code that names the type.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.EmailPreProcessorWrapper
{
    [DataContract]
    public class RFQdata
    {
        [DataMember]
        public string NoteMasterID { get; set; }

        [DataMember]
        public string solveFor { get; set; }

        [DataMember]
        public string subTemplateCode { get; set; }

        [DataMember]
        public string loginID { get; set; }

        [DataMember]
        public string PriceProviders { get; set; }

        [DataMember]
        public string buyerEntityID { get; set; }

        [DataMember]
        public string buySideQuoteRequestID { get; set; }

        [DataMember]
        public string FIXSessionID { get; set; }

        [DataMember]
        public string ExternalQuoteID { get; set; }
    }
}
