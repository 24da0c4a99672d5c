/*
 * Input contract for a credit limit operation, carrying an Int64 entity ID and limit identifiers
 * as strings. Its members set no Order, so DataContractSerializer writes them in alphabetical
 * order of property name. The property names, prefixes included, are the element names on the
 * wire, so renaming a property breaks existing messages.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.LimitServices
{
    [DataContract]
    public class Inp_CreditLimitData
    {
        [DataMember]
        public Int64 intEntityID { get; set; }
        [DataMember]
        public string strCustomer { get; set; }
        [DataMember]
        public string strLimitID { get; set; }
        [DataMember]
        public string strLimitType { get; set; }
        [DataMember]
        public string strCA_Number { get; set; }
        [DataMember]
        public string strFacility_ID { get; set; }
        [DataMember]
        public string strProject_Code { get; set; }
        [DataMember]
        public string strSpecial_Lending_Code { get; set; }
        [DataMember]
        public string strLimit_Owner { get; set; }
        [DataMember]
        public string strVerifiedYN { get; set; }
    }
}
