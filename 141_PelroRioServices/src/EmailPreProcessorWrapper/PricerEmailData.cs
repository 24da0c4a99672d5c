/*
 * Holds one pricer email record as eight serializable strings. Values that look numeric, such as
 * RowSequence, travel as text, so callers must parse them themselves; element names match property
 * names exactly.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.EmailPreProcessorWrapper
{
    [DataContract]
    public class PricerEmailData
    {
        [DataMember]
        public string QuoteXML { get; set; }

        [DataMember]
        public string RowSequence { get; set; }

        [DataMember]
        public string Product { get; set; }

        [DataMember]
        public string PP_ID { get; set; }

        [DataMember]
        public string EmailData { get; set; }


        [DataMember]
        public string SolveFor { get; set; }

        [DataMember]
        public string OBO { get; set; }

        [DataMember]
        public string RFQ { get; set; }
    }
}
