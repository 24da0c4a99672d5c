/*
 * Carries a quote-request payload across a data-contract boundary. Every property is a string, and
 * since no DataMember sets a Name, each serialized element takes the exact, case-sensitive
 * property name, so renaming a property changes the wire contract.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.EmailPreProcessorWrapper
{
    [DataContract]
    public class EmailRFQReqestData
    {
        [DataMember]
        public string XMLString { set; get; }

        [DataMember]
        public string HedgingType { set; get; }

        [DataMember]
        public string UserID { set; get; }

        [DataMember]
        public string PriceProviders { set; get; }

        [DataMember]
        public string buyerEntityID { set; get; }

        [DataMember]
        public string buySideQuoteRequestID { set; get; }

        [DataMember]
        public string ExternalQuoteID { set; get; }
    }
}
