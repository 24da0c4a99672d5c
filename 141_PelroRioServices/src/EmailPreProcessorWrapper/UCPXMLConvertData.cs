/*
 * Pairs an XML payload and its template codes with an error flag and message, so one serializable
 * object carries both a conversion's input and its outcome. The misspelled SubTempalateCode is the
 * serialized name.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.EmailPreProcessorWrapper
{
    [DataContract]
    public class UCPXMLConvertData
    {
        [DataMember]
        public string UCPXML { set; get; }
        [DataMember]
        public string TemplateCode { set; get; }
        [DataMember]
        public string SubTempalateCode { set; get; }
        [DataMember]
        public string SolveFor { set; get; }

        [DataMember]
        public bool errorFlag { get; set; }
        [DataMember]
        public string errorMessage { get; set; }
    }
}
