/*
 * Carries a response email's quote XML and email XML together with row, product and email fields.
 * It also carries the settings named DefaultMapping and TableOrientation. All ten members are
 * strings, serialized under their exact property names, so numeric or flag-like values must be
 * parsed by the receiver.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.EmailPreProcessorWrapper
{
    [DataContract]
    public class ResponseEmailData
    {
        [DataMember]
        public string QuoteXML { get; set; }

        [DataMember]
        public string EmailXML { get; set; }

        [DataMember]
        public string RowSequence { get; set; }

        [DataMember]
        public string Product { get; set; }

        [DataMember]
        public string PP_CODE { get; set; }

        [DataMember]
        public string EmailData { get; set; }

        [DataMember]
        public string SolveFor { get; set; }

        [DataMember]
        public string Email_CC { get; set; }

        [DataMember]
        public string DefaultMapping { get; set; }

        [DataMember]
        public string TableOrientation { get; set; }
    }
}
