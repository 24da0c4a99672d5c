/*
 * Data contract for one tab-control record: the tab name and id, mode, group, template, queue and
 * workflow ids, mapping type, and created/updated audit fields.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.UDFLayoutDesign
{
    [DataContract]
    public class UCP_TabControl
    {
        [DataMember]
        public int UTC_ID { get; set; }
        [DataMember]
        public string UTC_Tab_Name { get; set; }
        [DataMember]
        public string UTC_Tab_ID { get; set; }
        [DataMember]
        public string UTC_Mode { get; set; }
        [DataMember]
        public string UTC_Created_By { get; set; }
        /// <summary>
        /// UTC_Created_At is nullable, so an absent creation time travels as null rather than as
        /// DateTime.MinValue; the same holds for UTC_Updated_At.
        /// </summary>
        [DataMember]
        public Nullable<DateTime> UTC_Created_At { get; set; }
        [DataMember]
        public string UTC_Active_YN { get; set; }
        /// <summary>
        /// The five misc members are spelled UTC_Mics1 to UTC_Mics5, and these exact names are the
        /// serialized element names.
        /// </summary>
        [DataMember]
        public string UTC_Mics1 { get; set; }
        [DataMember]
        public string UTC_Mics2 { get; set; }
        [DataMember]
        public string UTC_Mics3 { get; set; }
        [DataMember]
        public string UTC_Mics4 { get; set; }
        [DataMember]
        public string UTC_Mics5 { get; set; }
        [DataMember]
        public string UTC_Group_Name { get; set; }
        [DataMember]
        public int UTC_Template_Id { get; set; }
        [DataMember]
        public string UTC_Type { get; set; }
        /// <summary>
        /// UTC_QM_ID and UTC_WFM_ID are 64-bit, while UTC_ID and UTC_Template_Id are int.
        /// </summary>
        [DataMember]
        public Int64 UTC_QM_ID { get; set; }
        [DataMember]
        public Int64 UTC_WFM_ID { get; set; }
        [DataMember]
        public string UTC_Mapping_Type { get; set; }
        [DataMember]
        public string UTC_Updated_By { get; set; }
        [DataMember]
        public Nullable<DateTime> UTC_Updated_At { get; set; }
    }
}
