/*
 * Declares plain serializable records for DataContractSerializer-style transport. Every class
 * carries [DataContract] and every property is an auto-implemented [DataMember], so the file has
 * no behaviour, no shared state and no required call order. The classes fall into small lookup
 * shapes of one to three members, a wide field-definition record in four variants (UDT_UDFMET,
 * Fieldforgrid, FieldforAuditTrail, FieldForExcelImport), a sub-template row and a one-string
 * script holder. The variants reuse many property names but differ in casing, in whether a value
 * is long, string or DateTime, and in whether member order is explicit, so data moved between them
 * has to be mapped property by property.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContract.UCP_UDFMET
{
    /// <summary>
    /// Id and name pair. With no Order set, the serializer writes members alphabetically, so the
    /// declaration sequence of properties here and in the other unordered classes has no effect on
    /// the wire format.
    /// </summary>
    [DataContract]
    public class FieldforProduct
    {
        /// <summary>
        /// long is a value type, so a Product_Id missing from incoming data deserializes as 0
        /// rather than null, and that 0 cannot be told apart from a zero that was actually sent.
        /// </summary>
        [DataMember]
        public long Product_Id { get; set; }

        [DataMember]
        public string Product_Name { get; set; }
    }

    /// <summary>
    /// The contract name defaults to the class name and its namespace is built from the CLR
    /// namespace, so renaming the class or the namespace breaks the contract with peers that still
    /// use the old names.
    /// </summary>
    [DataContract]
    public class FieldForScheme
    {
        /// <summary>
        /// Scheme_Code is numeric here, while other lookups in this file carry their codes as
        /// strings, for example FieldForDefaultCombo.Code and FieldForFrequency.FM_Code.
        /// </summary>
        [DataMember]
        public long Scheme_Code { get; set; }

        [DataMember]
        public string Scheme_Name { get; set; }

        [DataMember]
        public string Scheme_Alias { get; set; }
    }

    /// <summary>
    /// One field-definition row that shares most member names with Fieldforgrid. Here CreatedAt is
    /// a DateTime, and Template_Id and Tab_Sequence are cased differently, so their element names
    /// on the wire do not line up with Fieldforgrid's.
    /// </summary>
    [DataContract]
    public class UDT_UDFMET
    {
        /// <summary>
        /// Sr_No is a long here but arrives as the string sr_no in FieldForExcelImport, so moving
        /// it between the two means parsing, and empty text has no long equivalent.
        /// </summary>
        [DataMember]
        public long Sr_No { get; set; }

        [DataMember]
        public long Template_Id { get; set; }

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
        public string Reference { get; set; }

        /// <summary>
        /// Member names are case-sensitive on the wire. Tab_Sequence here and Tab_sequence in
        /// Fieldforgrid, FieldforAuditTrail and FieldForExcelImport are different elements.
        /// </summary>
        [DataMember]
        public string Tab_Sequence { get; set; }

        [DataMember]
        public string UDF_HelpText { get; set; }

        [DataMember]
        public string UDF_Color { get; set; }

        [DataMember]
        public string UDF_CustomTab_Reference { get; set; }

        [DataMember]
        public string InterFace_Link { get; set; }

        [DataMember]
        public string Data_Size { get; set; }

        [DataMember]
        public string UDF_Feature1 { get; set; }

        [DataMember]
        public string UDF_Feature2 { get; set; }

        [DataMember]
        public string UDF_FontSize { get; set; }

        /// <summary>
        /// byte[] members are written as base64 text in XML. A null array is written as a nil
        /// element and is read back as null.
        /// </summary>
        [DataMember]
        public byte[] Image_Data { get; set; }

        [DataMember]
        public string Field_Height { get; set; }

        [DataMember]
        public string UDF_Format { get; set; }

        /// <summary>
        /// Label_Width and Column_Width are long, while the other sizes in this class (Data_Size,
        /// Field_Height, UDF_FontSize) are strings. Only these two are checked as numbers on read,
        /// and absent values become 0.
        /// </summary>
        [DataMember]
        public long Label_Width { get; set; }

        [DataMember]
        public long Column_Width { get; set; }

        [DataMember]
        public string Active_YN { get; set; }

        [DataMember]
        public string CreatedBy { get; set; }

        /// <summary>
        /// The serializer builds objects without running constructors, so an absent CreatedAt comes
        /// back as DateTime.MinValue rather than any current time.
        /// </summary>
        [DataMember]
        public DateTime CreatedAt { get; set; }

        [DataMember]
        public string UDF_FontName { get; set; }

        [DataMember]
        public string UDF_FontStyle { get; set; }

        [DataMember]
        public string UDF_InterfaceLink_DataType { get; set; }

        [DataMember]
        public string UDF_InterfaceLink_SourcingLink { get; set; }
    }

    /// <summary>
    /// Template lookup row. Template_Id is long and matches UDT_UDFMET.Template_Id by name and
    /// type, while Fieldforgrid and FieldforAuditTrail spell it Template_ID.
    /// </summary>
    [DataContract]
    public class FieldForTemplateName
    {
        [DataMember]
        public long Template_Id { get; set; }

        [DataMember]
        public string Template_Code { get; set; }

        [DataMember]
        public string Template_Name { get; set; }
    }

    /// <summary>
    /// Field-definition row that adds report, copy and behaviour columns to the display properties
    /// of UDT_UDFMET. Flags such as Mandatory, Clone, Read_Only, Unique, Bold and Italic are
    /// strings, so whatever reads them decides which text counts as set.
    /// </summary>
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

        /// <summary>
        /// Report_Sequence is a long here but a string (Report_sequence) in FieldForExcelImport, so
        /// copying between the two needs a parse that copes with empty or non-numeric text.
        /// </summary>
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

        /// <summary>
        /// Template_ID differs in casing from UDT_UDFMET.Template_Id, so a case-sensitive,
        /// name-based mapper will not pair them.
        /// </summary>
        [DataMember]
        public long Template_ID { get; set; }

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
        public long Report_Sequence_RFQ { get; set; }

        /// <summary>
        /// Report_Column_Width is a long here but a string in FieldForExcelImport, and absent input
        /// leaves it at 0.
        /// </summary>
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
        /// character_maximum_length is the only member of this class that FieldforAuditTrail lacks.
        /// It is a string held separately from the Data_Size string.
        /// </summary>
        [DataMember]
        public string character_maximum_length { get; set; }

        [DataMember]
        public string Mandatory { get; set; }

        [DataMember]
        public string Clone { get; set; }

        [DataMember]
        public string Deal_Entry { get; set; }

        [DataMember]
        public string EmailMapper { get; set; }

        [DataMember]
        public string Read_Only { get; set; }

        [DataMember]
        public string Mutation { get; set; }

        [DataMember]
        public string Interface_key { get; set; }

        [DataMember]
        public string Unique { get; set; }

        [DataMember]
        public string Concat { get; set; }

        [DataMember]
        public string UDF_Feature1 { get; set; }

        [DataMember]
        public string UDF_Feature2 { get; set; }

        [DataMember]
        public string Data_Size { get; set; }

        [DataMember]
        public string UDF_FontSize { get; set; }

        [DataMember]
        public byte[] Image_Data { get; set; }

        [DataMember]
        public string Field_Height { get; set; }

        [DataMember]
        public string UDF_Format { get; set; }

        [DataMember]
        public long Label_Width { get; set; }

        [DataMember]
        public long Column_Width { get; set; }

        [DataMember]
        public string UDF_FontName { get; set; }

        [DataMember]
        public string UDF_FontStyle { get; set; }

        [DataMember]
        public string Bold { get; set; }

        [DataMember]
        public string Italic { get; set; }

        [DataMember]
        public string Underline { get; set; }

        [DataMember]
        public string CreatedBy { get; set; }

        /// <summary>
        /// CreatedAt is a string in this class, unlike the DateTime in UDT_UDFMET and
        /// FieldForExcelImport. Copying between them means formatting or parsing a date, and the
        /// text form is whatever the producer wrote.
        /// </summary>
        [DataMember]
        public string CreatedAt { get; set; }

        [DataMember]
        public string ScheduleChk { get; set; }

        [DataMember]
        public string Active_YN { get; set; }

        [DataMember]
        public string UDF_InterfaceLink_DataType { get; set; }

        [DataMember]
        public string UDF_InterfaceLink_SourcingLink { get; set; }
    }

    /// <summary>
    /// Lookup row whose ID is an int, the only int id in this file. Values above int.MaxValue
    /// (2,147,483,647) cannot be held, whereas the long ids elsewhere can.
    /// </summary>
    [DataContract]
    public class UDFData
    {
        [DataMember]
        public int ID { get; set; }

        [DataMember]
        public string Code { get; set; }

        [DataMember]
        public string Type { get; set; }

        [DataMember]
        public string Misc1 { get; set; }

        /// <summary>
        /// DecimalAmount and DecimalRate are carried as strings, so any numeric use has to parse
        /// them and handle null or empty text.
        /// </summary>
        [DataMember]
        public string DecimalAmount { get; set; }

        [DataMember]
        public string DecimalRate { get; set; }

        [DataMember]
        public string CustomSort { get; set; }
    }

    /// <summary>
    /// Here ID is a string. Code is declared first, and because there is no Order, alphabetical
    /// ordering still writes Code before ID.
    /// </summary>
    [DataContract]
    public class FieldForDefaultCombo
    {
        [DataMember]
        public string Code { get; set; }

        [DataMember]
        public string ID { get; set; }
    }

    /// <summary>
    /// Holds a template name only, with no id.
    /// </summary>
    [DataContract]
    public class FieldForAnotherUCP
    {
        [DataMember]
        public string Template_Name { get; set; }
    }

    /// <summary>
    /// Three string columns. WB_ID is text rather than a number, so comparisons on it are textual.
    /// </summary>
    [DataContract]
    public class FieldForWFL
    {
        [DataMember]
        public string WB_ID { get; set; }

        [DataMember]
        public string WB_Caption { get; set; }

        [DataMember]
        public string WT_Workflow_Name { get; set; }
    }

    /// <summary>
    /// CustomerID is a string, so ids keep any leading zeros or non-digit characters exactly as
    /// sent.
    /// </summary>
    [DataContract]
    public class FieldForAccountData
    {
        [DataMember]
        public string CustomerID { get; set; }

        [DataMember]
        public string CustomerName { get; set; }
    }

    /// <summary>
    /// Pairs a display name with an id string.
    /// </summary>
    [DataContract]
    public class FieldForRMdata
    {
        [DataMember]
        public string Rel_Manager_Name { get; set; }

        [DataMember]
        public string RM_ID { get; set; }
    }

    /// <summary>
    /// Maps a field name to its display name. These are the same two string members that open
    /// Fieldforgrid and FieldforAuditTrail's field section.
    /// </summary>
    [DataContract]
    public class fieldAcronyms
    {
        [DataMember]
        public string Field_Name { get; set; }

        [DataMember]
        public string Field_Display_Name { get; set; }
    }

    /// <summary>
    /// Display name and code pair, both strings.
    /// </summary>
    [DataContract]
    public class FieldForFrequency
    {
        [DataMember]
        public string FM_DisplayName { get; set; }

        [DataMember]
        public string FM_Code { get; set; }
    }

    /// <summary>
    /// Two string settings with no typed validation; an absent value reads as null.
    /// </summary>
    [DataContract]
    public class FieldForTemplateCode
    {
        [DataMember]
        public string FTDP_Export_Trade_ID_Format { get; set; }

        [DataMember]
        public string FTDP_Template_Document_Path { get; set; }
    }

    /// <summary>
    /// Wraps a single InterFace_Link string, the same name used on the field-definition records.
    /// </summary>
    [DataContract]
    public class FieldForInterfaceLink
    {
        [DataMember]
        public string InterFace_Link { get; set; }
    }

    /// <summary>
    /// Explicit Order values fix the element sequence to 1 through 47 instead of alphabetical
    /// order, and the serializer expects incoming elements in that sequence. Inserting a member in
    /// the middle means renumbering those after it, while a new last member can take 48. Most
    /// values are strings, but Label_Width, Column_Width and CreatedAt are typed, so non-numeric or
    /// non-date text in them makes deserialization throw.
    /// </summary>
    [DataContract]
    public class FieldForExcelImport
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
        public string Report_sequence { get; set; }

        [DataMember(Order = 12)]
        public string Tab_sequence { get; set; }

        [DataMember(Order = 13)]
        public string Share_ref { get; set; }

        [DataMember(Order = 14)]
        public string sr_no { get; set; }

        [DataMember(Order = 15)]
        public string Copy_Direction { get; set; }

        [DataMember(Order = 16)]
        public string LHS_Shadow_Field { get; set; }

        [DataMember(Order = 17)]
        public string Report_sequence_rfq { get; set; }

        [DataMember(Order = 18)]
        public string UMD_Log_Display_YN { get; set; }

        [DataMember(Order = 19)]
        public string Merge_YN { get; set; }

        [DataMember(Order = 20)]
        public string Report_Column_Width { get; set; }

        [DataMember(Order = 21)]
        public string FPML_Identifier { get; set; }

        [DataMember(Order = 22)]
        public string Report_Header_Filter { get; set; }

        [DataMember(Order = 23)]
        public string Field_Visible_YN { get; set; }

        [DataMember(Order = 24)]
        public string Interface_Key { get; set; }

        [DataMember(Order = 25)]
        public string Mandatory { get; set; }

        [DataMember(Order = 26)]
        public string Visible { get; set; }

        [DataMember(Order = 27)]
        public string Read_Only { get; set; }

        [DataMember(Order = 28)]
        public string Unique { get; set; }

        [DataMember(Order = 29)]
        public string Mutation { get; set; }

        [DataMember(Order = 30)]
        public string Concat { get; set; }

        [DataMember(Order = 31)]
        public string UDF_Feature1 { get; set; }

        [DataMember(Order = 32)]
        public string UDF_Feature2 { get; set; }

        [DataMember(Order = 33)]
        public string UDF_FontSize { get; set; }

        [DataMember(Order = 34)]
        public byte[] Image_Data { get; set; }

        [DataMember(Order = 35)]
        public string Field_Height { get; set; }

        [DataMember(Order = 36)]
        public string UDF_Format { get; set; }

        [DataMember(Order = 37)]
        public long Label_Width { get; set; }

        [DataMember(Order = 38)]
        public long Column_Width { get; set; }

        [DataMember(Order = 39)]
        public string UDF_FontName { get; set; }

        [DataMember(Order = 40)]
        public string UDF_FontStyle { get; set; }

        [DataMember(Order = 41)]
        public string Bold { get; set; }

        [DataMember(Order = 42)]
        public string Italic { get; set; }

        [DataMember(Order = 43)]
        public string Underline { get; set; }

        [DataMember(Order = 44)]
        public string CreatedBy { get; set; }

        /// <summary>
        /// An absent CreatedAt reads as DateTime.MinValue here too, because no constructor runs.
        /// </summary>
        [DataMember(Order = 45)]
        public DateTime CreatedAt { get; set; }

        [DataMember(Order = 46)]
        public string UDF_InterfaceLink_DataType { get; set; }

        [DataMember(Order = 47)]
        public string UDF_InterfaceLink_SourcingLink { get; set; }
    }

    /// <summary>
    /// Wraps one SQL text in Script. Order = 1 on a lone member does not change its output.
    /// </summary>
    [DataContract]
    public class UDFMET_OutputSQL
    {
        [DataMember(Order = 1)]
        public string Script { get; set; }

    }

    /// <summary>
    /// Sub-template row. TOM_ID and TOM_Template_ID are long, while the code, name and active flag
    /// are strings.
    /// </summary>
    [DataContract]
    public class FieldForSubTemplateData
    {
        [DataMember]
        public long TOM_ID { get; set; }

        [DataMember]
        public long TOM_Template_ID { get; set; }

        [DataMember]
        public string TOM_Sub_Template_Code { get; set; }

        [DataMember]
        public string TOM_Sub_Template_Name { get; set; }

        [DataMember]
        public string TOM_Active_YN { get; set; }
    }

    /// <summary>
    /// Audit copy of a Fieldforgrid row with the same members, types and casing, minus
    /// character_maximum_length, plus four UMDL_ members that describe the audit entry itself.
    /// </summary>
    [DataContract]
    public class FieldforAuditTrail
    {
        /// <summary>
        /// The audit id and the action time are strings, so sorting entries by time depends on the
        /// text format the producer used rather than on a date type.
        /// </summary>
        [DataMember]
        public string UMDL_AuditID { get; set; }

        [DataMember]
        public string UMDL_ActionDoneAt { get; set; }

        [DataMember]
        public string UMDL_ActionDoneBy { get; set; }

        /// <summary>
        /// UMDL_OldNewFlag is free text, and this type does not limit its values.
        /// </summary>
        [DataMember]
        public string UMDL_OldNewFlag { get; set; }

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

        [DataMember]
        public string Mandatory { get; set; }

        [DataMember]
        public string Clone { get; set; }

        [DataMember]
        public string Deal_Entry { get; set; }

        [DataMember]
        public string EmailMapper { get; set; }

        [DataMember]
        public string Read_Only { get; set; }

        [DataMember]
        public string Mutation { get; set; }

        [DataMember]
        public string Interface_key { get; set; }

        [DataMember]
        public string Unique { get; set; }

        [DataMember]
        public string Concat { get; set; }

        [DataMember]
        public string UDF_Feature1 { get; set; }

        [DataMember]
        public string UDF_Feature2 { get; set; }

        [DataMember]
        public string Data_Size { get; set; }

        [DataMember]
        public string UDF_FontSize { get; set; }

        [DataMember]
        public byte[] Image_Data { get; set; }

        [DataMember]
        public string Field_Height { get; set; }

        [DataMember]
        public string UDF_Format { get; set; }

        [DataMember]
        public long Label_Width { get; set; }

        [DataMember]
        public long Column_Width { get; set; }

        [DataMember]
        public string UDF_FontName { get; set; }

        [DataMember]
        public string UDF_FontStyle { get; set; }

        [DataMember]
        public string Bold { get; set; }

        [DataMember]
        public string Italic { get; set; }

        [DataMember]
        public string Underline { get; set; }

        [DataMember]
        public string CreatedBy { get; set; }

        /// <summary>
        /// As in Fieldforgrid, CreatedAt is text here, so audit rows filled from UDT_UDFMET need
        /// its DateTime formatted first.
        /// </summary>
        [DataMember]
        public string CreatedAt { get; set; }

        [DataMember]
        public string ScheduleChk { get; set; }

        [DataMember]
        public string Active_YN { get; set; }

        [DataMember]
        public string UDF_InterfaceLink_DataType { get; set; }

        [DataMember]
        public string UDF_InterfaceLink_SourcingLink { get; set; }
    }
}
