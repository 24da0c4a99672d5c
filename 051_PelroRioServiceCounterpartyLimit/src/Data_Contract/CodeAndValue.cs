/*
 * Pairs a code string with a value string as a WCF data contract; the constructor sets both, and
 * either may be null.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Service.CounterpartyLimit.Data_Contract
{
    [DataContract]
    public class CodeAndValue 
    {
        public CodeAndValue(String C, String V)
        {
            Code = C;
            Value = V;
        }

        [DataMember]
        public String Code { get; set; }
        [DataMember]
        public String Value { get; set; }
    }

}
