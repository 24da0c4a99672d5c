/*
 * Carries a field name, its display name and a type as three required strings, which
 * DataContractSerializer writes in that fixed order.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.UCPCTL
{
    [DataContract]
    public class CustomTab
    {
        [DataMember(Order = 1, IsRequired = true)]
        public string FieldName { get; set; }
        [DataMember(Order = 2, IsRequired = true)]
        public string DisplayName { get; set; }
        [DataMember(Order = 3, IsRequired = true)]
        public string Type { get; set; }
    }
}
