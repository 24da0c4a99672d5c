/*
 * Contracts for maintaining PFESTD entries: an insert-or-update input, a response that returns the
 * database reply as a single string, and a delete input. Every field is a string, including the ID
 * and the tenor. The delete input omits CCF but keeps the other keys.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.PFESTD
{
    [DataContract]
    public class PFESTDInputDetailsForInsertUpdate

    {
        [DataMember]
        public string ID { get; set; }

        [DataMember]
        public string CurrencyPair { get; set; }
        [DataMember]
        public string BankDirection { get; set; }
        [DataMember]
        public string CCF { get; set; }
        [DataMember]
        public string CCFType { get; set; }
        [DataMember]
        public string TenorInDays { get; set; }
    }

    [DataContract]
    public class PFESTDInputDetailsForInsertUpdateResponse
    {

        [DataMember]
        public string DBResponse { get; set; }
    }

    [DataContract]
    public class PFESTDInputDetailsForDelete

    {
        [DataMember]
        public string ID { get; set; }

        [DataMember]
        public string CurrencyPair { get; set; }
        [DataMember]
        public string BankDirection { get; set; }
        [DataMember]
        public string TenorInDays { get; set; }
        [DataMember]
        public string CCFType { get; set; }


    }
}
