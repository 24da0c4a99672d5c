/*
 * Declares plain data shapes that WCF's DataContractSerializer moves between service operations
 * and callers in this namespace. None of them holds logic or state beyond its own properties. Only
 * members marked DataMember cross the wire, and because no Name is given, each element takes its
 * property's name, so renaming a property changes the serialized form that callers see. Several
 * types come in pairs: a read shape with numeric ids and audit fields, and a write shape that
 * carries ids as text and leaves audit values out. The rule and evtfix types pin element order
 * with Order, while the rest use the serializer's default alphabetical order.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.PelriVo
{
    /// <summary>
    /// Read shape of a template document mapping row, holding numeric ids, file names and paths,
    /// and audit and verification stamps. No member sets IsRequired, so a message without an
    /// element leaves ints at 0, strings null and DateTime members at DateTime.MinValue. Code
    /// reading Created_At or VerifiedAt can only tell an absent value from a real one by checking
    /// for MinValue.
    /// </summary>
    [DataContract]
    public class DocMapContract
    {
        [DataMember]
        public int TDP_Id { get; set; }

        [DataMember]
        public int TDP_Entity_Id { get; set; }

        [DataMember]
        public int TDP_Language_Id { get; set; }

        [DataMember]
        public int TDP_Template_Id { get; set; }

        [DataMember]
        public int TDP_Event_Id { get; set; }

        [DataMember]
        public int TDP_Product_ID { get; set; }

        [DataMember]
        public string Exe_Name { get; set; }

        [DataMember]
        public string Source_File_Extension { get; set; }

        [DataMember]
        public string Output_File_Extension { get; set; }

        [DataMember]
        public string Template_Document_Path { get; set; }

        [DataMember]
        public string Output_Document_Path { get; set; }

        [DataMember]
        public string Created_By { get; set; }

        [DataMember]
        public DateTime Created_At { get; set; }

        [DataMember]
        public string Acknowledge_By { get; set; }

        [DataMember]
        public DateTime Acknowledge_At { get; set; }

        [DataMember]
        public string TDP_Misc1 { get; set; }

        [DataMember]
        public string TDP_Misc2 { get; set; }

        [DataMember]
        public string TDP_Misc3 { get; set; }

        [DataMember]
        public string TDP_Misc4 { get; set; }

        [DataMember]
        public string TDP_Misc5 { get; set; }

        [DataMember]
        public string Order_Entry_Type { get; set; }

        [DataMember]
        public int External_Source_ID { get; set; }

        /// <summary>
        /// Verified_YN is free text, and nothing in this contract limits it to a yes or no value,
        /// so any check of the flag has to happen where it is read.
        /// </summary>
        [DataMember]
        public string Verified_YN { get; set; }

        [DataMember]
        public string UnVerifiedBy { get; set; }

        [DataMember]
        public DateTime UnVerifiedAt { get; set; }

        [DataMember]
        public string VerifiedBy { get; set; }

        [DataMember]
        public DateTime VerifiedAt { get; set; }

        [DataMember]
        public string UnVerifiedComment { get; set; }

        [DataMember]
        public string VerifiedComment { get; set; }
    }

    /// <summary>
    /// Write shape for the same mapping. Id, Language_Id, Event_Id and ProductID are strings rather
    /// than the ints of DocMapContract, so a caller copying between the two must convert, and text
    /// such as an empty string passes serialization untouched. It carries no entity or template id
    /// and none of the created, acknowledged or verified-by/at stamps, so those values cannot be
    /// supplied through this contract.
    /// </summary>
    [DataContract]
    public class InsertUpdateDocMapContract
    {
        [DataMember]
        public string Id { get; set; }

        [DataMember]
        public string Language_Id { get; set; }

        [DataMember]
        public string Event_Id { get; set; }

        [DataMember]
        public string ProductID { get; set; }

        [DataMember]
        public string Exe_Name { get; set; }

        [DataMember]
        public string Source_File_Extension { get; set; }

        [DataMember]
        public string Output_File_Extension { get; set; }

        [DataMember]
        public string Template_Document_Path { get; set; }

        [DataMember]
        public string Output_Document_Path { get; set; }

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
        public string Order_Entry_Type { get; set; }

        /// <summary>
        /// External_Source_ID stays an int here, unlike the other ids of this type, so an omitted
        /// element arrives as 0 rather than null.
        /// </summary>
        [DataMember]
        public int External_Source_ID { get; set; }

        [DataMember]
        public string Verified_YN { get; set; }

        [DataMember]
        public string UnVerifiedComment { get; set; }

        [DataMember]
        public string VerifiedComment { get; set; }

    }

    /// <summary>
    /// Five flags whose names line up one to one with the verification members of DocMapContract:
    /// UnVerifiedBy, VerifiedBy, UnVerifiedComment, VerifiedComment and Verified_YN. Each is a
    /// plain bool, so a missing element deserializes as false.
    /// </summary>
    [DataContract]
    public class CheckColumnContract
    {
        [DataMember]
        public bool UnVerifiedByCol { get; set; }
        [DataMember]
        public bool VerifiedByCol { get; set; }
        [DataMember]
        public bool UnVerifiedCommentCol { get; set; }
        [DataMember]
        public bool VerifiedCommentCol { get; set; }
        [DataMember]
        public bool Verified_YNCol { get; set; }
    }
    /// <summary>
    /// Grid column mapping row. Yes/no settings such as UCGM_MandatoryYN, UCGM_ReadOnlyYN,
    /// UCGM_Active_YN and UCGM_VisibleYN are strings, so the contract does not enforce their
    /// allowed values.
    /// </summary>
    [DataContract]
    public class UCP_Customer_Grid_Mapping
    {
        [DataMember]
        public long UCGM_Id { get; set; }
        [DataMember]
        public string UCGM_Display_Name { get; set; }
        [DataMember]
        public string UCGM_Type { get; set; }
        [DataMember]
        public string UCGM_NoteDeal_Clmn { get; set; }
        [DataMember]
        public string UCGM_NoteMaster_Clmn { get; set; }
        [DataMember]
        public string UCGM_MandatoryYN { get; set; }
        [DataMember]
        public string UCGM_ReadOnlyYN { get; set; }
        [DataMember]
        public string UCGM_Cpy_UDF_Field { get; set; }
        [DataMember]
        public string UCGM_Template_Id { get; set; }
        [DataMember]
        public string UCGM_Active_YN { get; set; }
        [DataMember]
        public string UCGM_Misc1 { get; set; }
        [DataMember]
        public string UCGM_Misc2 { get; set; }
        [DataMember]
        public string UCGM_Misc3 { get; set; }
        [DataMember]
        public string UCGM_Misc4 { get; set; }
        [DataMember]
        public string UCGM_Misc5 { get; set; }
        [DataMember]
        public string UCGM_CreatedBy { get; set; }
        /// <summary>
        /// Unlike DocMapContract's Created_At, this creation time is a string, so the serializer
        /// neither parses nor validates it, and its format is whatever the sender writes.
        /// </summary>
        [DataMember]
        public string UCGM_CreatedAt { get; set; }
        [DataMember]
        public string UCGM_VisibleYN { get; set; }
        [DataMember]
        public string UCG_Grid_Type { get; set; }
        [DataMember]
        public string UCGM_Sourcing_Link { get; set; }
        [DataMember]
        public string UCGM_Field_Name { get; set; }
        /// <summary>
        /// Sequence and width are non-nullable ints, so an omitted element gives 0, which cannot be
        /// told apart from an explicit 0.
        /// </summary>
        [DataMember]
        public int UCGM_Column_Sequence { get; set; }
        [DataMember]
        public int UCGM_Column_Width { get; set; }
    }

    /// <summary>
    /// Order = 1 and Order = 2 fix Field_Name ahead of Unverified_Report_Sequence. The sequence is
    /// kept as a string, here and in evtfix_Field, so any ordering by it as text puts "10" before
    /// "2".
    /// </summary>
    [DataContract]
    public class evtfix_headers
    {
        [DataMember(Order = 1)]
        public string Field_Name { get; set; }
        [DataMember(Order = 2)]
        public string Unverified_Report_Sequence { get; set; }
    }

    /// <summary>
    /// Wrapping the one string in a contract gives it a named Index_Coordinates element in the
    /// serialized output instead of a bare string value.
    /// </summary>
    [DataContract]
    public class evtfix_rows_col
    {
        [DataMember(Order = 1)]
        public string Index_Coordinates { get; set; }
    }
    /// <summary>
    /// Same two-member pattern as evtfix_headers, with Field_Name pinned first and REPORT_SEQUENCE
    /// second, also held as a string.
    /// </summary>
    [DataContract]
    public class evtfix_Field
    {
        [DataMember(Order = 1)]
        public string Field_Name { get; set; }
        [DataMember(Order = 2)]
        public string REPORT_SEQUENCE { get; set; }
    }

    /// <summary>
    /// Data_Value is the only element and it is a string, so any typed value must be formatted to
    /// text by the sender.
    /// </summary>
    [DataContract]
    public class Layoutdesign_data
    {
        [DataMember]
        public string Data_Value { get; set; }
    }

    /// <summary>
    /// Layout override row. ULOM_Template_Id and ULOM_ID are long?, so unlike the int ids of
    /// DocMapContract they arrive as null when the element is missing or nil.
    /// </summary>
    [DataContract]
    public class LayoutOverrideMapping_GetDefaultLogins
    {
        [DataMember]
        public long? ULOM_Template_Id { get; set; }
        [DataMember]
        public string ULOM_Level { get; set; }
        [DataMember]
        public string ULOM_Target_Value { get; set; }
        [DataMember]
        public string ULOM_Layout_Code { get; set; }
        [DataMember]
        public string ULOM_Active_YN { get; set; }
        [DataMember]
        public long? ULOM_ID { get; set; }
        [DataMember]
        public string ULOM_Application { get; set; }
    }

    /// <summary>
    /// The DataContract attribute still applies to the class below, since the blank line between
    /// them does not matter to the compiler. Entity_ID is a non-nullable long, so a missing element
    /// becomes 0.
    /// </summary>
    [DataContract]

    public class LayoutOverrideMapping_EntityDetails
    {
        [DataMember]
        public long Entity_ID { get; set; }
        [DataMember]
        public string Entity_Name { get; set; }
    }
    /// <summary>
    /// User record in which every member is a string, including U_Id, U_Status and Users_Entity_Id,
    /// so numeric-looking values are not range-checked during deserialization.
    /// </summary>
    [DataContract]
    public class Users
    {
        [DataMember]
        public string U_Id { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string U_Status { get; set; }
        [DataMember]
        public string Group { get; set; }
        [DataMember]
        public string Address { get; set; }
        [DataMember]
        public string Mobile { get; set; }
        [DataMember]
        public string Phone { get; set; }
        [DataMember]
        public string Fax { get; set; }
        [DataMember]
        public string Email { get; set; }

        [DataMember]
        public string Role { get; set; }
        [DataMember]
        public string Users_Entity_Id { get; set; }
        /// <summary>
        /// U_LogonHoursBitmap is carried as text, not as a byte array, so its encoding is left to
        /// whichever side builds and reads it.
        /// </summary>
        [DataMember]
        public string U_LogonHoursBitmap { get; set; }
    }
    /// <summary>
    /// Two string members, Code and ID. With no Order set they serialize alphabetically, Code
    /// before ID.
    /// </summary>
    [DataContract]
    public class Logins
    {
        [DataMember]
        public string Code { get; set; }
        [DataMember]
        public string ID { get; set; }
    }

    //Schama Rules
    [DataContract]
    public class UCP_Building_Blocks_Get_Data
    {
        /// <summary>
        /// Building block read shape. Its ids, scheme id and child count are long?, so null stays
        /// distinguishable from 0. UBB_Created_At is a string, unlike the DateTime stamps of
        /// DocMapContract.
        /// </summary>
        [DataMember]
        public long? UBB_ID { get; set; }
        [DataMember]
        public long? UBB_Parent_Template_Id { get; set; }
        [DataMember]
        public long? UBB_BB_Template_Id { get; set; }
        [DataMember]
        public string UBB_UDF_Pointer { get; set; }
        [DataMember]
        public string UBB_Active_YN { get; set; }
        [DataMember]
        public string UBB_Created_By { get; set; }
        [DataMember]
        public string UBB_Created_At { get; set; }
        [DataMember]
        public string UBB_Misc1 { get; set; }
        [DataMember]
        public string UBB_Misc2 { get; set; }
        [DataMember]
        public string UBB_Misc3 { get; set; }
        [DataMember]
        public string UBB_Misc4 { get; set; }
        /// <summary>
        /// UBB_Scheme_Id is numeric here, while the insert/update shape names the scheme by its
        /// UBB_Scheme_Alias text instead.
        /// </summary>
        [DataMember]
        public long? UBB_Scheme_Id { get; set; }
        [DataMember]
        public string UBB_Mode { get; set; }
        [DataMember]
        public string UBB_UDF_Parent { get; set; }
        [DataMember]
        public string UBB_Type { get; set; }
        /// <summary>
        /// UBB_Child_Template_Count is long? in this read shape but a string in
        /// UCP_Building_Blocks_Insert_Update_Data, so a value such as 3 goes out as "3" when
        /// written back.
        /// </summary>
        [DataMember]
        public long? UBB_Child_Template_Count { get; set; }
        [DataMember]
        public string UBB_Action_Class { get; set; }
        [DataMember]
        public string UBB_Field_Type { get; set; }
        [DataMember]
        public string UBB_ROH_Mode { get; set; }
        [DataMember]
        public string UBB_Rule_Level { get; set; }
        [DataMember]
        public string UBB_Recipe_Type { get; set; }
        [DataMember]
        public string UBB_Aggr_Unit { get; set; }

    }

    /// <summary>
    /// Trimmed building block view. UBB_ID is a string here but long? in
    /// UCP_Building_Blocks_Get_Data, so comparing ids across the two needs a conversion, for
    /// example "42" against 42.
    /// </summary>
    [DataContract]
    public class DC_GetMappedFieldsOfPR
    {
        [DataMember]
        public string UBB_ID { get; set; }
        [DataMember]
        public string UBB_Field_Type { get; set; }
        [DataMember]
        public string UBB_Type { get; set; }
        [DataMember]
        public string UBB_Aggr_Unit { get; set; }
        [DataMember]
        public string UBB_Active_YN { get; set; }
        [DataMember]
        public string UBB_Misc1 { get; set; }
        [DataMember]
        public string UBB_ROH_Mode { get; set; }
    }

    /// <summary>
    /// UBB_ID is again a string, matching DC_GetMappedFieldsOfPR rather than the long? of
    /// UCP_Building_Blocks_Get_Data. Field_Display_Name and Field_Name sit beside the pointer and
    /// parent values in the same row.
    /// </summary>
    [DataContract]
    public class DC_GetMappedChildUDFFieldOfPR
    {
        [DataMember]
        public string UBB_ID { get; set; }
        [DataMember]
        public string UBB_UDF_Pointer { get; set; }
        [DataMember]
        public string Field_Display_Name { get; set; }
        [DataMember]
        public string Field_Name { get; set; }
        [DataMember]
        public string UBB_UDF_Parent { get; set; }
        [DataMember]
        public string UBB_Misc1 { get; set; }
    }

    /// <summary>
    /// Scheme lookup entry: Scheme_Code is long?, while Scheme_Name and Scheme_Alias are text.
    /// UCP_Building_Blocks_Insert_Update_Data refers to a scheme through its UBB_Scheme_Alias
    /// string rather than by code.
    /// </summary>
    [DataContract]
    public class ucp_Scheme_codes
    {
        [DataMember]
        public long? Scheme_Code { get; set; }
        [DataMember]
        public string Scheme_Name { get; set; }
        [DataMember]
        public string Scheme_Alias { get; set; }
    }

    /// <summary>
    /// Field metadata row. Mandatory, DealEntry and ReadOnly are strings rather than bools, so
    /// their meaning depends on the text values agreed between sender and reader.
    /// </summary>
    [DataContract]
    public class ucp_meta_data1
    {
        [DataMember]
        public long? Sr_No { get; set; }
        [DataMember]
        public string Display_Name { get; set; }
        [DataMember]
        public string Field_Name { get; set; }
        [DataMember]
        public string Field_PelroRio_Type { get; set; }
        [DataMember]
        public string Mandatory { get; set; }
        [DataMember]
        public string DealEntry { get; set; }
        [DataMember]
        public string ReadOnly { get; set; }
    }


    /// <summary>
    /// One row carries both numeric ids (UBB_BB_Template_Id, UBB_Scheme_Id) and their text
    /// counterparts (Template_Code, Scheme_Alias). UBB_ID is a string here.
    /// </summary>
    [DataContract]
    public class UCP_Db_Get_CM_Templ_Scheme
    {
        [DataMember]
        public string UBB_ID { get; set; }
        [DataMember]
        public long? UBB_BB_Template_Id { get; set; }
        [DataMember]
        public long? UBB_Scheme_Id { get; set; }
        [DataMember]
        public long? UBB_Child_Template_Count { get; set; }
        [DataMember]
        public string UBB_Rule_Level { get; set; }
        [DataMember]
        public string UBB_Action_Class { get; set; }
        [DataMember]
        public string UBB_Recipe_Type { get; set; }
        [DataMember]
        public string Scheme_Alias { get; set; }
        [DataMember]
        public string Template_Code { get; set; }
        [DataMember]
        public string UBB_Active_YN { get; set; }
    }
    /// <summary>
    /// Template summary in which Template_Id and the YN flags are all strings, so none of them is
    /// type-checked on deserialization.
    /// </summary>
    [DataContract]
    public class UCPTMBuildingBlock
    {
        [DataMember]
        public string Template_Id { get; set; }
        [DataMember]
        public string Template_Code { get; set; }
        [DataMember]
        public string Template_Name { get; set; }
        [DataMember]
        public string Misc1 { get; set; }
        [DataMember]
        public string Template_Asset_Class { get; set; }
        [DataMember]
        public string Price_Yield_Calc_YN { get; set; }
        [DataMember]
        public string Pricelist_YN { get; set; }
        [DataMember]
        public string Layout_Size { get; set; }
        [DataMember]
        public string Layout_Style { get; set; }
    }

    /// <summary>
    /// Write shape for a building block. Template and scheme are named by UBB_BB_Template_Code and
    /// UBB_Scheme_Alias text rather than the numeric ids of the read shape, and
    /// UBB_Child_Template_Count is a string. Only UBB_ID stays long?.
    /// </summary>
    [DataContract]
    public class UCP_Building_Blocks_Insert_Update_Data
    {
        [DataMember]
        public string UBB_Parent_Template_Id { get; set; }
        [DataMember]
        public string UBB_Scheme_Alias { get; set; }
        [DataMember]
        public string UBB_BB_Template_Code { get; set; }
        [DataMember]
        public string UBB_UDF_Pointer { get; set; }
        [DataMember]
        public string UBB_Active_YN { get; set; }
        [DataMember]
        public string UBB_Mode { get; set; }
        [DataMember]
        public string UBB_UDF_Parent { get; set; }
        [DataMember]
        public string UBB_Type { get; set; }
        [DataMember]
        public string UBB_Child_Template_Count { get; set; }
        [DataMember]
        public string UBB_Rule_Level { get; set; }
        [DataMember]
        public string UBB_Action_Class { get; set; }
        [DataMember]
        public string UBB_Field_Type { get; set; }
        [DataMember]
        public string UBB_ROH_Mode { get; set; }
        [DataMember]
        public string UBB_Recipe_Type { get; set; }
        [DataMember]
        public string UBB_Aggr_Unit { get; set; }
        /// <summary>
        /// UBB_ID is the only numeric member of this type. Leaving it null writes a nil element,
        /// since EmitDefaultValue is not turned off, so the receiver sees null rather than 0.
        /// </summary>
        [DataMember]
        public long? UBB_ID { get; set; }
        [DataMember]
        public string UBB_Created_By { get; set; }
        [DataMember]
        public string UBB_Misc1 { get; set; }
    }

    /// <summary>
    /// Child variant of the write shape. It drops UBB_Scheme_Alias, UBB_BB_Template_Code,
    /// UBB_Child_Template_Count and UBB_Recipe_Type, so those values cannot be sent for a child,
    /// while the remaining members keep the same names and types.
    /// </summary>
    [DataContract]
    public class UCP_Building_Blocks_Insert_Update_Data_Child
    {
        [DataMember]
        public string UBB_Parent_Template_Id { get; set; }
        [DataMember]
        public string UBB_UDF_Pointer { get; set; }
        [DataMember]
        public string UBB_Active_YN { get; set; }
        [DataMember]
        public string UBB_Mode { get; set; }
        [DataMember]
        public string UBB_UDF_Parent { get; set; }
        [DataMember]
        public string UBB_Type { get; set; }
        [DataMember]
        public string UBB_Rule_Level { get; set; }
        [DataMember]
        public string UBB_Action_Class { get; set; }
        [DataMember]
        public string UBB_Field_Type { get; set; }
        [DataMember]
        public string UBB_ROH_Mode { get; set; }
        [DataMember]
        public string UBB_Aggr_Unit { get; set; }
        [DataMember]
        public long? UBB_ID { get; set; }
        [DataMember]
        public string UBB_Created_By { get; set; }
        [DataMember]
        public string UBB_Misc1 { get; set; }


    }

    /// <summary>
    /// Single-member wrapper for a distinct frequency value. Order = 1 on the only member has no
    /// effect on element order.
    /// </summary>
    [DataContract]
    public class Rules_DistinctFrequencies
    {
        [DataMember(Order = 1)]
        public string frequency { get; set; }
    }

    /// <summary>
    /// Same one-member pattern as Rules_DistinctFrequencies, wrapping freq_source as a named string
    /// element.
    /// </summary>
    [DataContract]
    public class Rules_DistinctSchedules
    {
        [DataMember(Order = 1)]
        public string freq_source { get; set; }
    }

    /// <summary>
    /// Rule master row with members pinned by Order from 1 to 22. The serializer sorts by the Order
    /// value and only needs the values to rise, so the jump from 19 to 21 gives the same output as
    /// a continuous run, and a new member given Order 20 would be written between rmActiveYN and
    /// rmTransactionCode. Every member is a string, including seqNo, StartDate and EndDate, so
    /// dates and sequences are not parsed.
    /// </summary>
    [DataContract]
    public class Rules_RuleMasterRecords
    {
        [DataMember(Order = 1)]
        public string ruleDescription { get; set; }
        [DataMember(Order = 2)]
        public string rmScheme { get; set; }
        [DataMember(Order = 3)]
        public string rmId { get; set; }
        [DataMember(Order = 4)]
        public string seqNo { get; set; }
        [DataMember(Order = 5)]
        public string ruleLevel { get; set; }
        [DataMember(Order = 6)]
        public string frequency { get; set; }
        [DataMember(Order = 7)]
        public string actionClass { get; set; }
        [DataMember(Order = 8)]
        public string formula { get; set; }
        [DataMember(Order = 9)]
        public string assetType { get; set; }
        [DataMember(Order = 10)]
        public string paymentType { get; set; }
        [DataMember(Order = 11)]
        public string FrequencySource { get; set; }
        [DataMember(Order = 12)]
        public string StartDate { get; set; }
        [DataMember(Order = 13)]
        public string EndDate { get; set; }
        [DataMember(Order = 14)]
        public string rmPaymentYN { get; set; }
        [DataMember(Order = 15)]
        public string udfIntersection { get; set; }
        [DataMember(Order = 16)]
        public string facingEvent { get; set; }
        [DataMember(Order = 17)]
        public string facingSequence { get; set; }
        [DataMember(Order = 18)]
        public string ruleBatch { get; set; }
        [DataMember(Order = 19)]
        public string rmActiveYN { get; set; }
        [DataMember(Order = 21)]
        public string rmTransactionCode { get; set; }
        [DataMember(Order = 22)]
        public string rmSubTransactionCode { get; set; }

    }

    /// <summary>
    /// One string member, fieldName, wrapped so it serializes as a named element with Order = 1.
    /// </summary>
    [DataContract]
    public class Rules_UDFASFieldName
    {
        [DataMember(Order = 1)]
        public string fieldName { get; set; }
    }
}
