/*
 * Describes one row of grid field settings as fifteen required members. Their wire order follows
 * Order 1 to 15, not their names. Because every member is IsRequired, reading data that lacks any
 * one element fails instead of filling in a default.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.UCPCTL
{
    [DataContract]
    public class CustomerGridProperties
    {
        [DataMember(Order = 1, IsRequired = true)]
        public int UDM_ID { get; set; }
        [DataMember(Order = 2, IsRequired = true)]
        public string UDM_Template_ID { get; set; }
        [DataMember(Order = 3, IsRequired = true)]
        public string UDM_Type { get; set; }
        [DataMember(Order = 4, IsRequired = true)]
        public string UDM_FieldName { get; set; }
        [DataMember(Order = 5, IsRequired = true)]
        public string UDM_DisplayName { get; set; }
        [DataMember(Order = 6, IsRequired = true)]
        public string UDM_Misc1 { get; set; }
        [DataMember(Order = 7, IsRequired = true)]
        public string UDM_Misc2 { get; set; }
        [DataMember(Order = 8, IsRequired = true)]
        public string UDM_Misc3 { get; set; }
        [DataMember(Order = 9, IsRequired = true)]
        public string UDM_Misc4 { get; set; }
        [DataMember(Order = 10, IsRequired = true)]
        public string UDM_Misc5 { get; set; }
        /// <summary>
        /// UDM_Active_YN is stored as text, and the contract does not limit it to any set of
        /// values.
        /// </summary>
        [DataMember(Order = 11, IsRequired = true)]
        public string UDM_Active_YN { get; set; }
        /// <summary>
        /// DateTime is a value type, so an unset UDM_Created_At is still written as
        /// DateTime.MinValue and meets IsRequired.
        /// </summary>
        [DataMember(Order = 12, IsRequired = true)]
        public DateTime UDM_Created_At { get; set; }
        [DataMember(Order = 13, IsRequired = true)]
        public string UDM_Created_By { get; set; }
        [DataMember(Order = 14, IsRequired = true)]
        public string UDM_Mode { get; set; }
        [DataMember(Order = 15, IsRequired = true)]
        public string UDM_UCPMode { get; set; }
    }
}
