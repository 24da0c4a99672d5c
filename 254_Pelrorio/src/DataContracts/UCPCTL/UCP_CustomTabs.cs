/*
 * Describes one custom tab record as thirteen required members in Order 1 to 13, mixing string
 * flags and ids with int ids and a DateTime creation stamp. The wire sequence follows these Order
 * values, not the member names, so CT_UCP_CloneInward at 10 is written well after
 * CT_UCP_CloneOutward at 3.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.UCPCTL
{
    [DataContract]
    public class UCP_CustomTabs
    {
        [DataMember(Order = 1, IsRequired = true)]
        public int CT_ID { get; set; }
        [DataMember(Order = 2, IsRequired = true)]
        public string CT_TabName { get; set; }
        [DataMember(Order = 3, IsRequired = true)]
        public string CT_UCP_CloneOutward { get; set; }
        [DataMember(Order = 4, IsRequired = true)]
        public string CT_ActiveYN { get; set; }
        [DataMember(Order = 5, IsRequired = true)]
        public string CT_CreatedBy { get; set; }
        [DataMember(Order = 6, IsRequired = true)]
        public DateTime CT_CreatedAt { get; set; }
        /// <summary>
        /// CT_TabId is a string while CT_ID and CT_Template_Id are ints, so unset ints go out as
        /// zero but an unset CT_TabId goes out as nil.
        /// </summary>
        [DataMember(Order = 7, IsRequired = true)]
        public string CT_TabId { get; set; }
        [DataMember(Order = 8, IsRequired = true)]
        public int CT_Template_Id { get; set; }
        [DataMember(Order = 9, IsRequired = true)]
        public string Tab_Type { get; set; }
        [DataMember(Order = 10, IsRequired = true)]
        public string CT_UCP_CloneInward { get; set; }
        [DataMember(Order = 11, IsRequired = true)]
        public string CT_Tab_Field_Name { get; set; }
        [DataMember(Order = 12, IsRequired = true)]
        public string CT_WebServicePath { get; set; }
        [DataMember(Order = 13, IsRequired = true)]
        public string CT_UDF_Clone_Field { get; set; }
    }
}
