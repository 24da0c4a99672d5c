/*
 * Defines data-contract shapes for entities, products, schemes, templates, sub-templates,
 * functions, intersection mappings, custom grid columns and UDF lookups, serialized with
 * DataContractSerializer. On the wire, elements follow each member's Order value rather than
 * declaration order, and each element takes its name from its property, so renaming a property
 * changes what callers must send. Every member outside SubTemplateData is marked IsRequired, so
 * deserializing a message that lacks one of those elements throws a SerializationException. The
 * classes have no logic and share no state, so any validation or conversion between them happens
 * in the code that fills or reads them.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.UCPCTL
{
    /// <summary>
    /// Entity_ID is an int, so IsRequired rejects a message without it instead of letting it arrive
    /// as 0. The two string members must also be present as elements, but an element marked nil
    /// still deserializes to null.
    /// </summary>
    [DataContract]
    public class EntityData
    {        
        [DataMember(Order = 1, IsRequired = true)]
        public int Entity_ID { get; set; }

        [DataMember(Order = 2, IsRequired = true)]
        public string Entity_Name { get; set; }

        /// <summary>
        /// The element name is the property name as written, including the lowercase code, so
        /// changing its casing changes the name callers must send.
        /// </summary>
        [DataMember(Order = 3, IsRequired = true)]
        public string  Entity_code { get; set; }
    }

    /// <summary>
    /// Product_Id is a string here, while SchemeData declares its Product_Id as an int. Moving a
    /// value from this contract into SchemeData therefore needs a parse, which fails on non-numeric
    /// text.
    /// </summary>
    [DataContract]
    public class ProductClassData
    {
        [DataMember(Order = 1, IsRequired=true)]
        public string Product_Name { get; set; }

        [DataMember(Order = 2, IsRequired=true)]
        public string Product_Id { get; set; }
    }

    [DataContract]
    public class SchemeData
    {
        /// <summary>
        /// Only Scheme_Code and Product_Id are ints; the other seven members are strings. The Order
        /// values run 1 to 9 in declaration order, so the element sequence matches the source.
        /// </summary>
        [DataMember(Order = 1, IsRequired = true)]
        public string Scheme_Alias { get; set; }
        [DataMember(Order = 2, IsRequired = true)]
        public int Scheme_Code { get; set; }
        [DataMember(Order = 3, IsRequired = true)]
        public string Scheme_Name { get; set; }
        [DataMember(Order = 4, IsRequired = true)]
        public string Product_Name { get; set; }
        /// <summary>
        /// This is an int, unlike ProductClassData.Product_Id, so a scheme message cannot carry a
        /// non-numeric product id.
        /// </summary>
        [DataMember(Order = 5, IsRequired = true)]
        public int Product_Id { get; set; }
        [DataMember(Order = 6, IsRequired = true)]
        public string Product_Code { get; set; }
        [DataMember(Order = 7, IsRequired = true)]
        public string PC_Misc1 { get; set; }
        [DataMember(Order = 8, IsRequired = true)]
        public string Strategy_Prefix { get; set; }
        [DataMember(Order = 9, IsRequired = true)]
        public string Misc5 { get; set; }
    }

    /// <summary>
    /// Template_Id is the only int. Every other member is a string, so values that look numeric,
    /// such as Max_Client_Legs, Basket_Size or Layout_Size, arrive as text and are not
    /// range-checked by this contract.
    /// </summary>
    [DataContract]
    public class TemplateData
    {
        /// <summary>
        /// This is required and typed int, so a template message without it fails to deserialize
        /// instead of defaulting to 0.
        /// </summary>
        [DataMember(Order = 1, IsRequired = true)]
        public int Template_Id { get; set; }
        [DataMember(Order = 2, IsRequired = true)]
        public string Template_Code { get; set; }
        [DataMember(Order = 3, IsRequired = true)]
        public string Template_Name { get; set; }
        [DataMember(Order = 4, IsRequired = true)]
        public string Misc1 { get; set; }
        [DataMember(Order = 5, IsRequired = true)]
        public string Template_Asset_Class { get; set; }
        [DataMember(Order = 6, IsRequired = true)]
        public string Price_Yield_Calc_YN { get; set; }
        [DataMember(Order = 7, IsRequired = true)]
        public string Pricelist_YN { get; set; }
        [DataMember(Order = 8, IsRequired = true)]
        public string Beneficiary { get; set; }
        [DataMember(Order = 9, IsRequired = true)]
        public string UCP_CollaterExposure { get; set; }
        [DataMember(Order = 10, IsRequired = true)]
        public string Layout_Style { get; set; }
        [DataMember(Order = 11, IsRequired = true)]
        public string Layout_Size { get; set; }
        [DataMember(Order = 12, IsRequired = true)]
        public string Hedging_Type { get; set; }
        [DataMember(Order = 13, IsRequired = true)]
        public string MarketBuy { get; set; }
        [DataMember(Order = 14, IsRequired = true)]
        public string MarketSell { get; set; }
        [DataMember(Order = 15, IsRequired = true)]
        public string ClientBuy { get; set; }
        [DataMember(Order = 16, IsRequired = true)]
        public string ClientSell { get; set; }
        [DataMember(Order = 17, IsRequired = true)]
        public string Product_FinderYN { get; set; }
        [DataMember(Order = 18, IsRequired = true)]
        public string MarketLeg { get; set; }
        [DataMember(Order = 19, IsRequired = true)]
        public string ClientLeg { get; set; }
        [DataMember(Order = 20, IsRequired = true)]
        public string Client_Only { get; set; }
        [DataMember(Order = 21, IsRequired = true)]
        public string Max_Client_Legs { get; set; }
        [DataMember(Order = 22, IsRequired = true)]
        public string ShowClientGrid { get; set; }
        [DataMember(Order = 23, IsRequired = true)]
        public string UCP_Schema { get; set; }
        [DataMember(Order = 24, IsRequired = true)]
        public string UCP_TableName { get; set; }
        [DataMember(Order = 25, IsRequired = true)]
        public string UCP_DbName { get; set; }
        [DataMember(Order = 26, IsRequired = true)]
        public string Control_type { get; set; }
        [DataMember(Order = 27, IsRequired = true)]
        public string LayoutSequence { get; set; }
        [DataMember(Order = 28, IsRequired = true)]
        public string TM_HideMarketLeg { get; set; }
        [DataMember(Order = 29, IsRequired = true)]
        public string DealEntryControlSequence { get; set; }
        [DataMember(Order = 30, IsRequired = true)]
        public string DealEntryControlsVisibility { get; set; }
        [DataMember(Order = 31, IsRequired = true)]
        public string Basket_Size { get; set; }
        [DataMember(Order = 32, IsRequired = true)]
        public string BlankNotionalYN { get; set; }
        [DataMember(Order = 33, IsRequired = true)]
        public string SaveChild_YN { get; set; }
        [DataMember(Order = 34, IsRequired = true)]
        public string AllowScheduleFireAndForget { get; set; }
        [DataMember(Order = 34, IsRequired = true)]
        public string FollowUserFacingSeqinSchedule { get; set; }
        [DataMember(Order = 35, IsRequired = true)]
        public string UCPOpenWFLAfterDealSave { get; set; }
        [DataMember(Order = 36, IsRequired = true)]
        public string TM_AppUserName { get; set; }

        /// <summary>
        /// With Order 37 this member is written last. It is still marked IsRequired, so its element
        /// has to be present even though it sits apart from the other members.
        /// </summary>
        [DataMember(Order = 37, IsRequired = true)]
        public string ScheduleLogic { get; set; }
    }

    /// <summary>
    /// None of these members sets IsRequired. A message may omit any of them: missing strings
    /// become null and a missing TOM_ID becomes 0. TOM_Template_ID is a string, whereas
    /// InterSectionMapping.Template_ID is an int.
    /// </summary>
    [DataContract]
    public class SubTemplateData
    {
        [DataMember(Order = 1)]
        public string TOM_Sub_Template_Name { get; set; }
        [DataMember(Order = 2)]
        public int TOM_ID { get; set; }
        [DataMember(Order = 3)]
        public string TOM_Template_ID { get; set; }
    }

    /// <summary>
    /// Most members are strings. The exceptions are Priority (int), UFD_ID (long) and
    /// UFD_Remote_Acnt_LogIN (string array). UFD_Template_ID is a string here, so matching it
    /// against the int template ids of TemplateData or InterSectionMapping needs a conversion.
    /// </summary>
    [DataContract]
    public class FunctionData
    {
        [DataMember(Order = 1, IsRequired = true)]
        public string UFD_Template_ID { get; set; }
        [DataMember(Order = 2, IsRequired = true)]
        public string UFD_Function_TYpe { get; set; }
        [DataMember(Order = 3, IsRequired = true)]
        public string UFD_Function_Name { get; set; }
        [DataMember(Order = 4, IsRequired = true)]
        public string UFD_Function_Output_Form { get; set; }
        [DataMember(Order = 5, IsRequired = true)]
        public string UFD_Target_Field { get; set; }
        [DataMember(Order = 6, IsRequired = true)]
        public string UFD_DB_Name { get; set; }
        [DataMember(Order = 7, IsRequired = true)]
        public string UFD_Class_Name { get; set; }
        [DataMember(Order = 8, IsRequired = true)]
        public string Event { get; set; }
        [DataMember(Order = 9, IsRequired = true)]
        public string UFD_CSV_Input { get; set; }
        [DataMember(Order = 10, IsRequired = true)]
        public string UFD_Tab_Name { get; set; }
        [DataMember(Order = 11, IsRequired = true)]
        public string UFD_Tab_Type { get; set; }
        [DataMember(Order = 12, IsRequired = true)]
        public string FunctionMode { get; set; }
        [DataMember(Order = 13, IsRequired = true)]
        public string UFD_Cascade_YN { get; set; }
        [DataMember(Order = 14, IsRequired = true)]
        public string Tab_Type { get; set; }
        [DataMember(Order = 15, IsRequired = true)]
        public string Function_Execution { get; set; }
        /// <summary>
        /// IsRequired only demands that the array element exists. It can still hold zero items, so
        /// callers must handle an empty array.
        /// </summary>
        [DataMember(Order = 16, IsRequired = true)]
        public string[] UFD_Remote_Acnt_LogIN { get; set; }
        [DataMember(Order = 17, IsRequired = true)]
        public string Restrict_WFL_Button { get; set; }
        [DataMember(Order = 18, IsRequired = true)]
        public int Priority { get; set; }
        /// <summary>
        /// UFD_ID is a long, while the other ids in these contracts are ints. Values above
        /// 2,147,483,647 cannot be copied into an int id without overflowing.
        /// </summary>
        [DataMember(Order = 19, IsRequired = true)]
        public long UFD_ID { get; set; }
        [DataMember(Order = 20, IsRequired = true)]
        public string UFD_cacheYN { get; set; }
        [DataMember(Order = 21, IsRequired = true)]
        public string UFD_Reference_Pointer { get; set; }  
        [DataMember(Order = 22, IsRequired = true)]
        public string Circular_UDF_Field { get; set; }
        [DataMember(Order = 23, IsRequired = true)]
        public string UFD_CSV_Output { get; set; }
        [DataMember(Order = 24, IsRequired = true)]
        public string UFD_Reference_Object_CSV { get; set; }
        [DataMember(Order = 25, IsRequired = true)]
        public string UFD_SampleRequest { get; set; }
        [DataMember(Order = 26, IsRequired = true)]
        public string UFD_SampleResponse { get; set; }
        [DataMember(Order = 27, IsRequired = true)]
        public string UFD_Parameter_CSV { get; set; }
        [DataMember(Order = 28, IsRequired = true)]
        public string OverrideEditRightsYN { get; set; }
        [DataMember(Order = 29, IsRequired = true)]
        public string UFD_Mandatory_CSV { get; set; }
        [DataMember(Order = 30, IsRequired = true)]
        public string PageCycle { get; set; }
    }

    /// <summary>
    /// Inter_ID, Template_ID and UCP_Clone_Count are ints; the other nineteen members are strings.
    /// All members are required, so a mapping message must supply all 22 elements, though string
    /// elements may be nil.
    /// </summary>
    [DataContract]
    public class InterSectionMapping
    {
          [DataMember(Order = 1, IsRequired = true)]
          public string Value { get; set; }
          [DataMember(Order = 2, IsRequired = true)]
          public string TriggerYN { get; set; }
          [DataMember(Order = 3, IsRequired = true)]
          public int Inter_ID { get; set; }
          [DataMember(Order = 4, IsRequired = true)]
          public string Intersection_Field { get; set; }
          [DataMember(Order = 5, IsRequired = true)]
          public string UCP_Clone_Field { get; set; }
          [DataMember(Order = 6, IsRequired = true)]
          public int Template_ID { get; set; }
          /// <summary>
          /// UCP_Clone_Sum is a string while the neighbouring UCP_Clone_Count is an int. Any
          /// arithmetic on the sum needs a parse first, for example turning "12.5" into 12.5.
          /// </summary>
          [DataMember(Order = 7, IsRequired = true)]
          public string UCP_Clone_Sum { get; set; }
          [DataMember(Order = 8, IsRequired = true)]
          public int UCP_Clone_Count { get; set; }
          [DataMember(Order = 9, IsRequired = true)]
          public string UCP_Field_Dir { get; set; }
          [DataMember(Order = 10, IsRequired = true)]
          public string UCP_Sum_Dir { get; set; }
          [DataMember(Order = 11, IsRequired = true)]
          public string UCP_Count_Dir { get; set; }
          [DataMember(Order = 12, IsRequired = true)]
          public string DealDirection { get; set; }
          [DataMember(Order = 13, IsRequired = true)]
          public string Field_Visible_YN { get; set; }
          [DataMember(Order = 14, IsRequired = true)]
          public string Misc1 { get; set; }
          [DataMember(Order = 15, IsRequired = true)]
          public string Misc2 { get; set; }
          [DataMember(Order = 16, IsRequired = true)]
          public string Misc3 { get; set; }
          [DataMember(Order = 17, IsRequired = true)]
          public string Misc4 { get; set; }
          [DataMember(Order = 18, IsRequired = true)]
          public string Misc5 { get; set; }
          [DataMember(Order = 19, IsRequired = true)]
          public string Active_YN { get; set; }
          [DataMember(Order = 20, IsRequired = true)]
          public string Application { get; set; }
          [DataMember(Order = 21, IsRequired = true)]
          public string Cascade_YN { get; set; }
          [DataMember(Order = 22, IsRequired = true)]
          public string UCPMode { get; set; }
    }

    /// <summary>
    /// Every member is a string, including Visible, ReadOnly, Mandatory and UCGM_Column_Width. This
    /// contract enforces no allowed values or numeric format for them.
    /// </summary>
    [DataContract]
    public class CustGridDynamicColumnDetails
    {
        [DataMember(Order = 1, IsRequired = true)]
        public string DisplayName { get; set; }

        [DataMember(Order = 2, IsRequired = true)]
        public string ColumnName { get; set; }

        // add for enabling custom grid datasource mapping with ucpclonefield
        [DataMember(Order = 3, IsRequired = true)]
        public string UCP_Clone_Field { get; set; }

        [DataMember(Order = 4, IsRequired = true)]
        public string Type { get; set; }

        [DataMember(Order = 5, IsRequired = true)]
        public string NoteDealsColumn { get; set; }

        [DataMember(Order = 6, IsRequired = true)]
        public string NoteMasterColumn { get; set; }

        [DataMember(Order = 7, IsRequired = true)]
        public string SourcingLink { get; set; }

        [DataMember(Order = 8, IsRequired = true)]
        public string Visible { get; set; }

        [DataMember(Order = 9, IsRequired = true)]
        public string ReadOnly { get; set; }

        [DataMember(Order = 10, IsRequired = true)]
        public string Mandatory { get; set; }

        /// <summary>
        /// The width arrives as text, so a value such as "120" has to be parsed before it can be
        /// used as a number. Empty text or nil fails that parse.
        /// </summary>
        [DataMember(Order = 11, IsRequired = true)]
        public string UCGM_Column_Width { get; set; }

        [DataMember(Order = 12, IsRequired = true)]
        public string DefaultValue { get; set; }

        [DataMember(Order = 13, IsRequired = true)]
        public string NoteAccount_Clmn { get; set; }

        [DataMember(Order = 14, IsRequired = true)]
        public string NoteOrders_Clmn { get; set; }

        [DataMember(Order = 15, IsRequired = true)]
        public string NoteDealsMisc_Clmn { get; set; }

        [DataMember(Order = 16, IsRequired = true)]
        public string UCGM_FLAG_CSV { get; set; }

        [DataMember(Order = 17, IsRequired = true)]
        public string UCGM_Feature1 { get; set; }

        [DataMember(Order = 18, IsRequired = true)]
        public string UCGM_Feature2 { get; set; }

        [DataMember(Order = 19, IsRequired = true)]
        public string DDVisibility { get; set; }

        [DataMember(Order = 20, IsRequired = true)]
        public string DDMandatory { get; set; }

        [DataMember(Order = 21, IsRequired = true)]
        public string DDReadOnly { get; set; }

        [DataMember(Order = 21, IsRequired = true)]
        public string UCGM_format { get; set; }
    }

    /// <summary>
    /// ID is the only int. DecimalAmount and DecimalRate are strings, so they carry no numeric type
    /// or precision in the contract itself.
    /// </summary>
    [DataContract]
    public class UDFData
    {
        [DataMember(Order = 1, IsRequired = true)]
        public int ID { get; set; }

        [DataMember(Order = 2, IsRequired = true)]
        public string Code { get; set; }

        [DataMember(Order = 3, IsRequired = true)]
        public string Type { get; set; }

        [DataMember(Order = 4, IsRequired = true)]
        public string Misc1 { get; set; }

        [DataMember(Order = 5, IsRequired = true)]
        public string DecimalAmount { get; set; }

        [DataMember(Order = 6, IsRequired = true)]
        public string DecimalRate { get; set; }

        [DataMember(Order = 7, IsRequired = true)]
        public string CustomSort { get; set; }
    }


    /// <summary>
    /// The first three members repeat UDFData's names, types and Order values, so copying from
    /// UDFData is a member-for-member assignment. Misc1, DecimalAmount, DecimalRate and CustomSort
    /// have no counterpart here and are dropped.
    /// </summary>
    [DataContract]
    public class UDFDataForUNWIND
    {
        [DataMember(Order = 1, IsRequired = true)]
        public int ID { get; set; }

        [DataMember(Order = 2, IsRequired = true)]
        public string Code { get; set; }

        [DataMember(Order = 3, IsRequired = true)]
        public string Type { get; set; }
    }
}
