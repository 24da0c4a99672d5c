/*
 * Serializable grid row describing one field. Most members are strings; Sr_No, Report_Sequence,
 * Template_ID, Report_Sequence_RFQ and Report_Column_Width are long. No member sets Order or
 * IsRequired, so missing elements deserialize as null or 0. Members serialize in ordinal name
 * order rather than declaration order.
 */
using System.Runtime.Serialization;
namespace PelroRio.DataContracts.UDFMetadata
{
    [DataContract]
    public class Fieldforgrid
    {
        [DataMember]
        public string Field_Name { get; set; }
        [DataMember]
        public string Field_Display_Name { get; set; }
        [DataMember]
        public string Field_PelroRio_Type { get; set; }
        [DataMember]
        public long Sr_No { get; set; }
        [DataMember]
        public string Field_Default_Value { get; set; }
        [DataMember]
        public long Report_Sequence { get; set; }
        [DataMember]
        public string UDF_HelpText { get; set; }
        [DataMember]
        public string Tab_sequence { get; set; }
        [DataMember]
        public string UMD_Log_Display_YN { get; set; }
        [DataMember]
        public string Field_Visible_YN { get; set; }
        [DataMember]
        public string Misc1 { get; set; }
        [DataMember]
        public string Misc2 { get; set; }
        [DataMember]
        public string Misc3 { get; set; }
        [DataMember]
        public string Misc4 { get; set; }
        [DataMember]
        public string Misc5 { get; set; }
        [DataMember]
        public string Share_Ref { get; set; }
        [DataMember]
        public long Template_ID { get; set; }
        /// <summary>
        /// In ordinal order "FPML_Identifier" sorts before "Field_Default_Value" because 'P' (80)
        /// precedes 'i' (105), so it is written ahead of every Field_* member.
        /// </summary>
        [DataMember]
        public string FPML_Identifier { get; set; }
        [DataMember]
        public string Index_CoOrdinates { get; set; }
        [DataMember]
        public string Reference { get; set; }
        [DataMember]
        public string Copy_Direction { get; set; }
        [DataMember]
        public string LHS_Shadow_Field { get; set; }
        [DataMember]
        public string InterFace_Link { get; set; }
        [DataMember]
        public string Service_Interface { get; set; }
        [DataMember]
        public long Report_Sequence_RFQ { get; set; }
        [DataMember]
        public long Report_Column_Width { get; set; }
        [DataMember]
        public string Merge_YN { get; set; }
        [DataMember]
        public string Report_Header_Filter { get; set; }
        [DataMember]
        public string UDF_Color { get; set; }
        [DataMember]
        public string UDF_CustomTab_Reference { get; set; }

        /// <summary>
        /// Its lowercase first letter sorts after every capitalized name in ordinal order. It
        /// therefore stays last on the wire even if capitalized members are added after it.
        /// </summary>
        [DataMember]
        public string character_maximum_length { get; set; }
    }
}
