/*
 * Has the same three required members in the same order as CustomTab, so both produce matching
 * member elements under their own contract names.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.UCPCTL
{
    [DataContract]
    public class InterSectionFieldsStaticData
    {
        [DataMember(Order = 1, IsRequired = true)]
        public string FieldName { get; set; }
        [DataMember(Order = 2, IsRequired = true)]
        public string DisplayName { get; set; }
        [DataMember(Order = 3, IsRequired = true)]
        public string Type { get; set; }
    }
}
