/*
 * Declares three plain classes: a wide per-field record, a schedule subcode row and a schedule
 * code row. Every member in all three classes is a string, so numeric, date and flag handling is
 * left entirely to the code that fills and reads them. Each class has its own template ID member
 * (Template_ID, TSS_Template_ID, TSM_Template_ID), also held as text. Any matching between rows of
 * different classes on those members happens outside these classes. None of them performs
 * validation or conversion.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.DataContracts.UCP_Mutation
{
    public class MutatingFieldsData
    {
        [DataMember(Order = 1)]
        public string Sr_No { get; set; }
        [DataMember(Order = 2)]
        public string Template_ID { get; set; }
        [DataMember(Order = 3)]
        public string Field_Name { get; set; }
        [DataMember(Order = 4)]
        public string Field_PelroRio_Type { get; set; }
        [DataMember(Order = 5)]
        public string Field_Display_Name { get; set; }
        [DataMember(Order = 6)]
        public string Field_Default_Value { get; set; }
        [DataMember(Order = 7)]
        public string Field_Visible_YN { get; set; }
        /// <summary>
        /// Misc1 to Misc5 are free string slots whose content this class does not define. Any use
        /// must match whatever the producing code puts there.
        /// </summary>
        [DataMember(Order = 8)]
        public string Misc1 { get; set; }
        [DataMember(Order = 9)]
        public string Misc2 { get; set; }
        [DataMember(Order = 10)]
        public string Misc3 { get; set; }
        [DataMember(Order = 11)]
        public string Misc4 { get; set; }
        [DataMember(Order = 12)]
        public string Misc5 { get; set; }
        [DataMember(Order = 13)]
        public string REPORT_SEQUENCE { get; set; }
        [DataMember(Order = 14)]
        public string UMD_Log_Display_YN { get; set; }
        [DataMember(Order = 15)]
        public string Share_Ref { get; set; }
        [DataMember(Order = 16)]
        public string FPML_Identifier { get; set; }
        [DataMember(Order = 17)]
        public string Link_Sequence { get; set; }
        [DataMember(Order = 18)]
        public string Reference { get; set; }
        /// <summary>
        /// Index_Coordinates is a single string, so any structure inside it is parsed by its
        /// readers, not by the serializer.
        /// </summary>
        [DataMember(Order = 19)]
        public string Index_Coordinates { get; set; }
        [DataMember(Order = 20)]
        public string Copy_Direction { get; set; }
        [DataMember(Order = 21)]
        public string LHS_Shadow_Field { get; set; }
        [DataMember(Order = 22)]
        public string ExistingFlag { get; set; }
        [DataMember(Order = 23)]
        public string Report_Sequence_WEBRFQ { get; set; }
        [DataMember(Order = 24)]
        public string Unverified_Report_Sequence { get; set; }
        [DataMember(Order = 25)]
        public string Image_Data { get; set; }
        [DataMember(Order = 26)]
        public string Tab_Sequence { get; set; }
        [DataMember(Order = 27)]
        public string RFQ_YN { get; set; }
        [DataMember(Order = 28)]
        public string InterFace_Link { get; set; }
        [DataMember(Order = 29)]
        public string Report_Sequence_RFQ { get; set; }
        [DataMember(Order = 30)]
        public string Report_Column_Width { get; set; }
        [DataMember(Order = 31)]
        public string Report_Header_Filter { get; set; }
        [DataMember(Order = 32)]
        public string UDF_Color { get; set; }
        [DataMember(Order = 33)]
        public string Fixing_Report_Sequence { get; set; }
        /// <summary>
        /// UDF_Validation and UDF_Format are also just strings. Nothing here applies them to
        /// Field_Default_Value or any other member.
        /// </summary>
        [DataMember(Order = 34)]
        public string UDF_Validation { get; set; }
        [DataMember(Order = 35)]
        public string UDF_Format { get; set; }
    }

    public class Schedule_SubCodes
    {
        [DataMember(Order = 1)]
        public string TSS_Id { get; set; }
        [DataMember(Order = 2)]
        public string TSS_Template_ID { get; set; }
        [DataMember(Order = 3)]
        public string TSS_ParentCode { get; set; }
        [DataMember(Order = 4)]
        public string TSS_SubCode { get; set; }
        [DataMember(Order = 5)]
        public string TSS_SaveDateScheduleYN { get; set; }
        [DataMember(Order = 6)]
        public string TSS_Active_YN { get; set; }
        [DataMember(Order = 7)]
        public string TSS_Fixing_Offset { get; set; }
        [DataMember(Order = 8)]
        public string TSS_Settlement_Offset { get; set; }
        [DataMember(Order = 9)]
        public string TSS_UDF_FieldName { get; set; }
        [DataMember(Order = 10)]
        public string TSS_Subcode_Type { get; set; }
        [DataMember(Order = 11)]
        public string MutationStep { get; set; }
        [DataMember(Order = 12)]
        public string MinValueofMutation { get; set; }
    }

    public class Mutation_Schedule_Codes
    {
        [DataMember(Order = 1)]
        public string TSM_Id { get; set; }
        [DataMember(Order = 2)]
        public string TSM_Template_ID { get; set; }
        [DataMember(Order = 3)]
        public string TSM_ScheduleCode { get; set; }
        [DataMember(Order = 4)]
        public string TSM_Frequency { get; set; }
        [DataMember(Order = 5)]
        public string TSM_Active_YN { get; set; }
        [DataMember(Order = 6)]
        public string TSM_User_Facing_event { get; set; }
        [DataMember(Order = 7)]
        public string DateVisibilityYN { get; set; }
        [DataMember(Order = 8)]
        public string TSM_Misc3 { get; set; }
    }
    
}
