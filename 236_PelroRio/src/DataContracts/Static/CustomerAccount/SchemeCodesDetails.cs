/*
 * Describes one scheme mapping: a numeric scheme code, its name, offering type, eligibility and
 * either-to-sign values as text, and a mapping date. SchemeCode and MappingDate are non-nullable,
 * so missing elements read as 0 and DateTime.MinValue.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Static.CustomerAccount
{
    [DataContract]
    public class SchemeCodesDetails 
    {
        [DataMember]
        public Int64 SchemeCode { get; set; }
        [DataMember]
        public String Scheme { get; set; }
        [DataMember]
        public String OfferingType { get; set; }
        [DataMember]
        public String EligibleYN { get; set; }
        [DataMember]
        public String EitherToSign { get; set; }
        [DataMember]
        public DateTime MappingDate { get; set; }
    }
}
