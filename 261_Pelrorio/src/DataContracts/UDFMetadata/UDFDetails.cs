/*
 * Declares the contracts that describe user-defined fields and their sub-templates. UDFDetails and
 * FieldForOptionStrategy hold a field's full attribute set, while FieldForSubTemplateData and
 * SubTemplate hold sub-template rows. The two FieldForExcelImport contracts carry similar
 * attributes in a fixed member order. The classes have no behavior or shared state. Only the two
 * import contracts set Order; the rest serialize in ordinal name order. No member is marked
 * IsRequired, so absent elements come back as null or 0.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.UDFMetadata
{
    /// <summary>
    /// Nearly every attribute is a string, including numeric-looking ones such as ReportSequence,
    /// DataSize and TemplateID; only SrNo is long. Converting these strings to numbers, and
    /// handling empty strings, falls to the code that fills or reads them.
    /// </summary>
    [DataContract]
    public class UDFDetails
    {
        /// <summary>
        /// The only numeric member. A missing SrNo deserializes as 0, which cannot be told apart
        /// from an explicit 0.
        /// </summary>
        [DataMember]
        public long SrNo { get; set; }
        [DataMember]
        public string FieldName { get; set; }
        [DataMember]
        public string FieldDisplayName { get; set; }
        [DataMember]
        public string PelroRioDataType { get; set; }
        [DataMember]
        public string Default { get; set; }
        [DataMember]
        public string DataType { get; set; }
        [DataMember]
        public string DataSize { get; set; }
        [DataMember]
        public string FieldDefaultValue { get; set; }
        [DataMember]
        public string ReportSequence { get; set; }
        /// <summary>
        /// Lowercase first letter: in ordinal order "helptext" and "logDisplay" sort after every
        /// capitalized member, so both are written last despite their declared positions.
        /// </summary>
        [DataMember]
        public string logDisplay { get; set; }
        [DataMember]
        public string FieldVisibility { get; set; }
        [DataMember]
        public string ShareRef { get; set; }
        [DataMember]
        public string Reference { get; set; }
        [DataMember]
        public string helptext { get; set; }
        [DataMember]
        public string FPML { get; set; }
        /// <summary>
        /// Inside this class the simple name Decimal resolves to this property. Code here that
        /// needs the numeric type must write decimal or System.Decimal.
        /// </summary>
        [DataMember]
        public string Decimal { get; set; }
        /// <summary>
        /// A string here but long in Fieldforgrid.Template_ID and
        /// FieldForSubTemplateData.TOM_Template_ID, so moving values between them needs parsing or
        /// formatting.
        /// </summary>
        [DataMember]
        public string TemplateID { get; set; }
        /// <summary>
        /// SubTemplateCode, SubTemplateLongName and SubTemplateId mirror SubTemplate's members.
        /// However, SubTemplateId is a string here while SubTemplate.SubTemplateID is long. The two
        /// also differ in the casing of Id, which changes the serialized element name.
        /// </summary>
        [DataMember]
        public string SubTemplateCode { get; set; }
        [DataMember]
        public string SubTemplateLongName { get; set; }
        [DataMember]
        public string SubTemplateId { get; set; }
        [DataMember]
        public string Copy_Direction { get; set; }
        [DataMember]
        public string LHS_Shadow_Field { get; set; }
        [DataMember]
        public string ExistingFlag { get; set; }
        [DataMember]
        public string Misc1 { get; set; }
        [DataMember]
        public string Misc2 { get; set; }
        [DataMember]
        public string TabName { get; set; }
        [DataMember]
        public string Interface { get; set; }
        [DataMember]
        public string Service_Interface { get; set; }
        [DataMember]
        public string Color { get; set; }
        [DataMember]
        public string ReportSeqNew { get; set; }
        [DataMember]
        public string RFQReqRepl { get; set; }
        [DataMember]
        public string ReportWidth { get; set; }
        [DataMember]
        public string MergeYN { get; set; }
        [DataMember]
        public string ReportHeaderFilter { get; set; }
        [DataMember]
        public string CustomTabReference { get; set; }

    }


    /// <summary>
    /// Sub-template row with long TOM_ID and TOM_Template_ID. FieldForOptionStrategy declares the
    /// same TOM_ names as strings, so the two share element names but not value types.
    /// </summary>
    [DataContract]
    public class FieldForSubTemplateData
    {
        [DataMember]
        public long TOM_ID { get; set; }
        [DataMember]
        public long TOM_Template_ID { get; set; }
        [DataMember]
        public string TOM_Template_Name { get; set; }
        [DataMember]
        public string TOM_SubTemplate_Code { get; set; }
        [DataMember]
        public string TOM_SubTemplate_LongName { get; set; }
        [DataMember]
        public string TOM_Active_YN { get; set; }
        [DataMember]
        public string Field_Visible_YN { get; set; }

    }
    /// <summary>
    /// TemplateID is a string while SubTemplateID is long, so absent elements deserialize as null
    /// and 0 respectively.
    /// </summary>
    [DataContract]
    public class SubTemplate
    {
        [DataMember]
        public string TemplateID { get; set; }
        [DataMember]
        public string TemplateName { get; set; }
        [DataMember]
        public string SubTemplateCode { get; set; }
        [DataMember]
        public string SubTemplateLongName { get; set; }
        [DataMember]
        public long SubTemplateID { get; set; }
        [DataMember]
        public string Field_Visible_YN { get; set; }
    }

    /// <summary>
    /// Combines the TOM_ sub-template members with per-field attributes in one flat row, all as
    /// strings; String and string are the same type. In ordinal order REPORT_SEQUENCE sorts before
    /// Reference because 'E' (69) precedes 'e' (101).
    /// </summary>
    [DataContract]
    public class FieldForOptionStrategy
    {
        [DataMember]
        public String TOM_ID { get; set; }
        [DataMember]
        public String TOM_Template_ID { get; set; }
        [DataMember]
        public String TOM_Template_Name { get; set; }
        [DataMember]
        public String TOM_SubTemplate_Code { get; set; }
        [DataMember]
        public String TOM_SubTemplate_LongName { get; set; }
        [DataMember]
        public String TOM_Active_YN { get; set; }
        [DataMember]
        public string Sr_No { get; set; }
        [DataMember]
        public string Template_ID { get; set; }
        [DataMember]
        public string Field_Name { get; set; }
        [DataMember]
        public string Field_PelroRio_Type { get; set; }
        [DataMember]
        public string Field_Display_Name { get; set; }
        [DataMember]
        public string Field_Default_Value { get; set; }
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
        public string REPORT_SEQUENCE { get; set; }
        [DataMember]
        public string UMD_Log_Display_YN { get; set; }
        [DataMember]
        public string Share_Ref { get; set; }
        [DataMember]
        public string FPML_Identifier { get; set; }
        [DataMember]
        public string Link_Sequence { get; set; }
        [DataMember]
        public string Reference { get; set; }
        [DataMember]
        public string Index_Coordinates { get; set; }
    }

    [DataContract]
    public class FieldForInterfaceLink
    {
        [DataMember]
        public string InterFace_Link { get; set; }
    }


    /// <summary>
    /// Carries Data_Value under the same element name as ucp_layoutdesign_data, plus Misc1 to
    /// Misc3, all optional.
    /// </summary>
    [DataContract]
    public class DefaultFieldData
    {
        [DataMember]
        public string Data_Value { get; set; }

        [DataMember]
        public string Misc1 { get; set; }

        [DataMember]
        public string Misc2 { get; set; }

        [DataMember]
        public string Misc3 { get; set; }
    }


    /// <summary>
    /// Sr_No travels as a string here, whereas Fieldforgrid.Sr_No is long.
    /// </summary>
    [DataContract]
    public class TemplateSrData
    {
        [DataMember]
        public string Sr_No { get; set; }
    }

    /// <summary>
    /// Members are ordered 1 to 17 but not required, so they are written in that sequence and any
    /// absent member is left null. Mandatory, Visible, Read_Only and Mutation are plain strings, so
    /// this class does not constrain their values.
    /// </summary>
    [DataContract]
    public class FieldForExcelImport
    {
        [DataMember(Order = 1)]
        public string FieldName { get; set; }
        [DataMember(Order = 2)]
        public string DataType { get; set; }
        [DataMember(Order = 3)]
        public string Values { get; set; }
        [DataMember(Order = 4)]
        public string DisplayName { get; set; }
        [DataMember(Order = 5)]
        public string Visibility { get; set; }
        [DataMember(Order = 6)]
        public string Reference { get; set; }
        [DataMember(Order = 7)]
        public string Custom_Tab_Reference { get; set; }
        [DataMember(Order = 8)]
        public string Default { get; set; }
        [DataMember(Order = 9)]
        public string Helptext { get; set; }
        [DataMember(Order = 10)]
        public string Color { get; set; }
        [DataMember(Order = 11)]
        public string Interface_Link { get; set; }
        [DataMember(Order = 12)]
        public string Mandatory { get; set; }
        [DataMember(Order = 13)]
        public string Visible { get; set; }
        [DataMember(Order = 14)]
        public string Read_Only { get; set; }
        [DataMember(Order = 15)]
        public string Mutation { get; set; }
        [DataMember(Order = 16)]
        public string Interface_Key { get; set; }
        [DataMember(Order = 17)]
        public string Service_Interface { get; set; }

    }

    /// <summary>
    /// Ordered 1 to 30 with no IsRequired. Compared with FieldForExcelImport, it adds sizing,
    /// sequencing and reporting members and Unique. It also names some shared members differently,
    /// such as InterFace_Link against Interface_Link and Data_Type against DataType, so the two
    /// contracts do not map onto each other by element name.
    /// </summary>
    [DataContract]
    public class FieldForExcelImport_UDFMET
    {

        [DataMember(Order = 1)]
        public string Name { get; set; }
        [DataMember(Order = 2)]
        public string Display_Name { get; set; }
        [DataMember(Order = 3)]
        public string Data_Type { get; set; }
        [DataMember(Order = 4)]
        public string Data_Size { get; set; }
        [DataMember(Order = 5)]
        public string Sourcing_Link { get; set; }
        [DataMember(Order = 6)]
        public string Default { get; set; }
        [DataMember(Order = 7)]
        public string Custom_Tab_Reference { get; set; }
        [DataMember(Order = 8)]
        public string Helptext { get; set; }
        [DataMember(Order = 9)]
        public string Color { get; set; }
        [DataMember(Order = 10)]
        public string InterFace_Link { get; set; }
        [DataMember(Order = 11)]
        public string Service_Interface { get; set; }
        [DataMember(Order = 12)]
        public string Report_sequence { get; set; }
        [DataMember(Order = 13)]
        public string Tab_sequence { get; set; }
        [DataMember(Order = 14)]
        public string Share_ref { get; set; }
        /// <summary>
        /// Element names are case-sensitive, so this lowercase sr_no does not match an Sr_No
        /// element.
        /// </summary>
        [DataMember(Order = 15)]
        public string sr_no { get; set; }
        [DataMember(Order = 16)]
        public string Copy_Direction { get; set; }
        [DataMember(Order = 17)]
        public string LHS_Shadow_Field { get; set; }
        [DataMember(Order = 18)]
        public string Report_sequence_rfq { get; set; }
        [DataMember(Order = 19)]
        public string UMD_Log_Display_YN { get; set; }
        [DataMember(Order = 20)]
        public string Merge_YN { get; set; }
        [DataMember(Order = 21)]
        public string Report_Column_Width { get; set; }
        [DataMember(Order = 22)]
        public string FPML_Identifier { get; set; }
        [DataMember(Order = 23)]
        public string Report_Header_Filter { get; set; }
        [DataMember(Order = 24)]
        public string Field_Visible_YN { get; set; }
        [DataMember(Order = 25)]
        public string Interface_Key { get; set; }
        [DataMember(Order = 26)]
        public string Mandatory { get; set; }
        [DataMember(Order = 27)]
        public string Visible { get; set; }
        [DataMember(Order = 28)]
        public string Read_Only { get; set; }
        [DataMember(Order = 29)]
        public string Unique { get; set; }
        [DataMember(Order = 30)]
        public string Mutation { get; set; }
    }
}
