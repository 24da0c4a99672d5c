/*
 * Declares data-carrier types for rule configuration and for scheme, product, event, grid,
 * intersection, function, tab, queue and workflow settings. Every class is a bag of public
 * auto-properties with no logic, validation or shared state, so any rule about allowed values is
 * enforced wherever instances are filled or read. Nearly all values, including yes/no flags,
 * identifiers and several dates, travel as strings. Under DataContractSerializer, classes marked
 * DataContract write only their DataMember properties, ordered first by Order and then by name.
 * Classes without that attribute are handled as plain types.
 */
using System;


using System.Runtime.Remoting.Messaging;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.PelriVo
{
    #region RuleContract

    /// <summary>
    /// Holds one rule-detail row: a sequence number, a condition and formula pair, and asset,
    /// payment-type and active flag values. This class has no DataContract attribute, so
    /// DataContractSerializer serializes every public read/write property and does not apply these
    /// Order values. The same holds for every class in this region except Rules_isIndentity.
    /// </summary>
    public class Rules_RuleDetailRecords
    {

        [DataMember(Order = 1)]
        public string rd_id { get; set; }

        [DataMember(Order = 2)]
        public string RD_Seq_No { get; set; }

        /// <summary>
        /// The condition and formula are plain text here; nothing in this type parses or checks
        /// them.
        /// </summary>
        [DataMember(Order = 3)]
        public string condition { get; set; }

        [DataMember(Order = 4)]
        public string formula { get; set; }

        [DataMember(Order = 5)]
        public string RD_Asset { get; set; }

        [DataMember(Order = 6)]
        public string RD_Payment_Type { get; set; }

        [DataMember(Order = 7)]
        public string RD_Active_YN { get; set; }

    }

    /// <summary>
    /// Wraps a single display name so it can be returned as an element named Field_Display_Name.
    /// </summary>
    public class Rules_ScheduleDisplayName
    {
        [DataMember(Order = 1)]
        public string Field_Display_Name { get; set; }
        
    }

    /// <summary>
    /// Pairs an index name with a link id, both as text; neither is required to be non-null.
    /// </summary>
    public class Rules_IndexRulesDetails
    {
        [DataMember(Order = 1)]
        public string indexName { get; set; }

        [DataMember(Order = 2)]
        public string linkId { get; set; }
    }

    public class Rules_UASM_PlaceHolderName
    {

        [DataMember(Order = 1)]
        public string mappedIndex { get; set; }

    }

    
    /// <summary>
    /// The only class in this region marked DataContract, so its one member is written under the
    /// declared contract rules. Its value is a string rather than a bool, so callers must agree on
    /// the text used for true and false.
    /// </summary>
    [DataContract]
    public class Rules_isIndentity
    {

        [DataMember(Order = 1)]
        public string is_identity { get; set; }

        

    }

    /// <summary>
    /// Rules_RM_Id, Rules_UA_Field_Name and Rules_RD_RM_id are one-string wrappers that differ only
    /// in the property name, and that name becomes the serialized element name.
    /// </summary>
    public class Rules_RM_Id
    {

        [DataMember(Order = 1)]
        public string RM_Id { get; set; }

    }

    public class Rules_UA_Field_Name
    {

        [DataMember(Order = 1)]
        public string UA_Field_Name { get; set; }

    }

    public class Rules_RD_RM_id
    {

        [DataMember(Order = 1)]
        public string RD_ID { get; set; }

    }

    /// <summary>
    /// Carries one full rule-master record with 21 members. Dates, frequency, flags and codes are
    /// all strings, so no date format or flag value is checked at this level.
    /// </summary>
    public class Rules_EachRuleData
    {
        [DataMember(Order = 1)]
        public string RM_Id { get; set; }

        [DataMember(Order = 2)]
        public string RM_Seq_No { get; set; }

        [DataMember(Order = 3)]
        public string RM_Rule_Level { get; set; }

        [DataMember(Order = 4)]
        public string UA_Field_Name { get; set; }

        [DataMember(Order = 5)]
        public string RM_Description { get; set; }

        [DataMember(Order = 6)]
        public string RM_Payment_Type { get; set; }

        [DataMember(Order = 7)]
        public string RM_Asset { get; set; }

        [DataMember(Order = 8)]
        public string RM_Frequency { get; set; }

        /// <summary>
        /// Both override bounds are free text, and nothing here ensures the start is not after the
        /// end.
        /// </summary>
        [DataMember(Order = 9)]
        public string Override_StartDate { get; set; }

        [DataMember(Order = 10)]
        public string Override_EndDate { get; set; }

        [DataMember(Order =11)]
        public string RM_ACTION_CLASS { get; set; }

        [DataMember(Order =12)]
        public string User_Facing_event { get; set; }

        [DataMember(Order=13)]
        public string RM_Misc2 { get; set; }

        [DataMember(Order=14)]
        public string RM_Payment_YN { get; set; }

        [DataMember(Order =15)]
        public string RM_Active_YN { get; set; }

        [DataMember(Order = 16)]
        public string RM_RULE_BATCH { get; set; }

        [DataMember(Order =17)]
        public string UDF_Intersection_Field { get; set; }

        [DataMember(Order = 18)]
        public string Transaction_Code { get; set; }

        [DataMember(Order =19)]
        public string Sub_Transaction_Code { get; set; }

        [DataMember(Order=20)]
        public string RM_Frequency_Source { get; set; }

        /// <summary>
        /// Holds the rule's expression text as a whole string.
        /// </summary>
        [DataMember(Order=21)]
        public string RuleExpression { get; set; }

    }

    /// <summary>
    /// Result holder with a flag and two arrays. returnflag defaults to false and both arrays stay
    /// null until assigned. Nothing here requires the two arrays to have equal lengths.
    /// </summary>
    public class Rules_returnValue
    {
        [DataMember(Order =1)]
        public bool returnflag { get; set; }

        [DataMember(Order=2)]
        public string[] Rd_IdArray { get; set; }

        [DataMember(Order = 3)]
        public string[] indexNameArray { get; set; }

    }

    #endregion

    #region PELRORIO Fields

    /// <summary>
    /// Scheme settings row. Every _YN member is a string, so any text is accepted and interpreting
    /// it is left to callers.
    /// </summary>
    [DataContract]
    public class DC_SchemeDetails
    {
        [DataMember(Order = 1)]
        public string Scheme_Alias { get; set; }

        [DataMember(Order = 2)]
        public string Scheme_Name { get; set; }

        [DataMember(Order = 3)]
        public string Strategy_Prefix { get; set; }

        [DataMember(Order = 4)]
        public string Active_YN { get; set; }

        [DataMember(Order = 5)]
        public string Security_No_Type { get; set; }

        /// <summary>
        /// Visibility_Map is a single string and this type gives it no structure.
        /// </summary>
        [DataMember(Order = 6)]
        public string Visibility_Map { get; set; }

        [DataMember(Order = 7)]
        public string Flow_YN { get; set; }

        [DataMember(Order = 8)]
        public string Offering { get; set; }

        [DataMember(Order = 9)]
        public string Misc2 { get; set; }

        [DataMember(Order = 10)]
        public string WM_ActiveYN { get; set; }

        [DataMember(Order = 11)]
        public string WM_YN { get; set; }

    }
    [DataContract]
    public class DC_ProductDetails
    {
        [DataMember(Order = 1)]
        public string Product_Code { get; set; }

        [DataMember(Order = 2)]
        public string Product_Name { get; set; }

        [DataMember(Order = 3)]
        public string Product_Id { get; set; }

    }

    /// <summary>
    /// Its only member has no Order, so the name alone sets its place. It serializes under a
    /// different contract name than DC_GetSchemeAlias, even though both carry Scheme_Alias.
    /// </summary>
    [DataContract]
    public class DC_SchemeAlias
    {
        [DataMember]
        public string Scheme_Alias { get; set; }
    }

    /// <summary>
    /// No member has an Order, so DataContractSerializer writes them in ordinal name order. For
    /// example, ER_GroupUDF comes before ER_Group_ID, because 'U' sorts before '_'.
    /// </summary>
    [DataContract]
    public class ucp_get_group_data
    {
        /// <summary>
        /// Nullable, so a missing id stays null rather than becoming 0.
        /// </summary>
        [DataMember]
        public long? ER_ID { get; set; }

        [DataMember]
        public string ER_Group_Name { get; set; }

        [DataMember]
        public string ER_Active_YN { get; set; }

        [DataMember]
        public string ER_Group_Type { get; set; }

        [DataMember]
        public string ER_Queue { get; set; }

        [DataMember]
        public string ER_UDF_Field { get; set; }

        [DataMember]
        public string ER_Template_Id { get; set; }

        [DataMember]
        public string ER_Created_By { get; set; }

        /// <summary>
        /// A non-nullable DateTime, so if it is never set it serializes as DateTime.MinValue.
        /// </summary>
        [DataMember]
        public DateTime ER_Created_At { get; set; }

        [DataMember]
        public string ER_Misc1 { get; set; }

        [DataMember]
        public string ER_Misc2 { get; set; }

        [DataMember]
        public string ER_Misc3 { get; set; }

        [DataMember]
        public string ER_Misc4 { get; set; }

        [DataMember]
        public string ER_GroupUDF { get; set; }

        [DataMember]
        public string ER_Visible_YN { get; set; }

         [DataMember]
        public string ER_Group_ID { get; set; }



    }

    /// <summary>
    /// Full event row with ordered members. Event_Id defaults to 0 and both DateTime members
    /// default to DateTime.MinValue if unset.
    /// </summary>
    [DataContract]
    public class EventMasterData
    {
        [DataMember(Order = 1)]
        public int Event_Id { get; set; }

        [DataMember(Order = 2)]
        public string Event_Code { get; set; }

        [DataMember(Order = 3)]
        public string Event_Name { get; set; }

        [DataMember(Order = 4)]
        public string Misc1 { get; set; }

        [DataMember(Order = 5)]
        public string Misc2 { get; set; }

        [DataMember(Order = 6)]
        public string Misc3 { get; set; }

        [DataMember(Order = 7)]
        public string Misc4 { get; set; }

        [DataMember(Order = 8)]
        public string Misc5 { get; set; }

        [DataMember(Order = 9)]
        public string Created_By { get; set; }

        [DataMember(Order = 10)]
        public DateTime Created_At { get; set; }

        [DataMember(Order = 11)]
        public string Acknowledge_By { get; set; }

        /// <summary>
        /// Non-nullable, so an event that has not been acknowledged still carries a date, which is
        /// DateTime.MinValue unless one is assigned.
        /// </summary>
        [DataMember(Order = 12)]
        public DateTime Acknowledge_At { get; set; }
    }


    /// <summary>
    /// Event fields for an update, without Event_Id, Created_By or Created_At. Members have no
    /// Order, so they are written in name order rather than in declared order.
    /// </summary>
    [DataContract]
    public class EventMasterUpdateContract
    {
        [DataMember]
        public string Event_Code { get; set; }

        [DataMember]
        public string Event_Name { get; set; }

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
        public string Acknowledge_By { get; set; }

        [DataMember]
        public DateTime Acknowledge_At { get; set; }
    }

    /// <summary>
    /// Same shape as mulfix_Field except for the second property name. The element names therefore
    /// differ, and the two types cannot stand in for each other when serialized.
    /// </summary>
    [DataContract]
    public class mulfix_headers
    {

        [DataMember(Order = 1)]
        public string Field_Name { get; set; }

        [DataMember(Order = 2)]
        public string Unverified_Report_Sequence { get; set; }

    }

    /// <summary>
    /// Coordinates are one string and are not split or checked here.
    /// </summary>
    [DataContract]
    public class mulfix_rows_col
    {

        [DataMember(Order = 1)]
        public string Index_Coordinates { get; set; }

    }

    [DataContract]
    public class mulfix_Field
    {

        [DataMember(Order = 1)]
        public string Field_Name { get; set; }

        [DataMember(Order = 2)]
        public string REPORT_SEQUENCE { get; set; }

    }

    [DataContract]
    public class UDMType_Details
    {
        [DataMember(Order = 1)]
        public string UDM_Type { get; set; }

    }

    /// <summary>
    /// Grid mapping row; the mode, type, field and display names and the active flag are all
    /// strings.
    /// </summary>
    [DataContract]
    public class Customer_Grid_Mapping_Details
    {
        [DataMember(Order = 1)]
        public string UDM_Mode { get; set; }

        [DataMember(Order = 2)]
        public string UDM_Type { get; set; }

        [DataMember(Order = 3)]
        public string UDM_UCPMode { get; set; }

        [DataMember(Order = 4)]
        public string UDM_FieldName { get; set; }

        [DataMember(Order = 5)]
        public string UDM_DisplayName { get; set; }

        [DataMember(Order = 6)]
        public string UDM_Active_YN { get; set; }

        /// <summary>
        /// Shares Order 6 with UDM_Active_YN. Members with equal Order are written by name, so
        /// UDM_Active_YN comes before UDM_ID.
        /// </summary>
        [DataMember(Order = 6)]
        public string UDM_ID { get; set; }
    }

    [DataContract]
    public class UDMMode_Details
    {
        [DataMember(Order = 1)]
        public string Field_Name { get; set; }

    }

    /// <summary>
    /// Intersection mapping with 21 ordered members. Clone, sum, count and direction settings are
    /// all text, so numeric or direction meanings are not enforced here.
    /// </summary>
    [DataContract]
    public class Intersection_Mapping_Details
    {



        [DataMember(Order = 1)]
        public string Inter_ID { get; set; }

        [DataMember(Order = 2)]
        public string Intersection_Field { get; set; }

        [DataMember(Order = 3)]
        public string UCP_Clone_Field { get; set; }

        [DataMember(Order = 4)]
        public string Template_ID { get; set; }

        [DataMember(Order = 5)]
        public string UCP_Clone_Sum { get; set; }

        [DataMember(Order = 6)]
        public string UCP_Clone_Count { get; set; }

        [DataMember(Order = 7)]
        public string UCP_Field_Dir { get; set; }

        [DataMember(Order = 8)]
        public string UCP_Sum_Dir { get; set; }

        [DataMember(Order = 9)]
        public string UCP_Count_Dir { get; set; }

        [DataMember(Order = 10)]
        public string Deal_Dir { get; set; }

        [DataMember(Order = 11)]
        public string Field_Visible_YN { get; set; }

        [DataMember(Order = 12)]
        public string Misc1 { get; set; }

        [DataMember(Order = 13)]
        public string Misc2 { get; set; }

        [DataMember(Order = 14)]
        public string Misc3 { get; set; }

        [DataMember(Order = 15)]
        public string Misc4 { get; set; }

        [DataMember(Order = 16)]
        public string Misc5 { get; set; }

        [DataMember(Order = 17)]
        public string Active_YN { get; set; }

        /// <summary>
        /// UFD_Cascade_YN and Cascade_YN are separate members, and each carries its own value.
        /// </summary>
        [DataMember(Order = 18)]
        public string UFD_Cascade_YN { get; set; }

        [DataMember(Order = 19)]
        public string application { get; set; }


        [DataMember(Order = 20)]
        public string UCP_Mode { get; set; }

        [DataMember(Order = 21)]
        public string Cascade_YN { get; set; }
    }

    /// <summary>
    /// Function definition with 23 ordered members covering name, type, target field and its
    /// datatype, input, mode, database and class names, tab placement, execution and event
    /// settings, and owning template and scheme.
    /// </summary>
    [DataContract]
    public class FunctionDefinition_Details
    {
        [DataMember(Order = 1)]
        public string UFD_Function_Name { get; set; }

        [DataMember(Order = 2)]
        public string UFD_Function_Type { get; set; }

        [DataMember(Order = 3)]
        public string UFD_Target_Field { get; set; }

        [DataMember(Order = 4)]
        public string UFD_ID { get; set; }

        /// <summary>
        /// Comma-separated input kept as one string; this type does not split it.
        /// </summary>
        [DataMember(Order = 5)]
        public string UFD_CSV_Input { get; set; }

        [DataMember(Order = 6)]
        public string UFD_Mode { get; set; }

        [DataMember(Order = 7)]
        public string UFD_DB_Name { get; set; }

        [DataMember(Order = 8)]
        public string UFD_Class_Name { get; set; }

        [DataMember(Order = 9)]
        public string UFD_Function_Description { get; set; }

        [DataMember(Order = 10)]
        public string UFD_Function_Output_Form { get; set; }

        [DataMember(Order = 11)]
        public string UFD_Misc1 { get; set; }

        [DataMember(Order = 12)]
        public string UFD_Tab_Type { get; set; }

        [DataMember(Order = 13)]
        public string UFD_Tab_Name { get; set; }

        [DataMember(Order = 14)]
        public string UFD_Remote_Acnt_LogIN { get; set; }

        [DataMember(Order = 15)]
        public string UFD_Active_YN { get; set; }

        [DataMember(Order = 16)]
        public string UFD_Cascade_YN { get; set; }

        [DataMember(Order = 17)]
        public string UFD_Execution { get; set; }

        [DataMember(Order = 18)]
        public string UFD_Event { get; set; }

        [DataMember(Order = 19)]
        public string Restrict_WFL_Button { get; set; }


        [DataMember(Order = 20)]
        public string UFD_Template_Id { get; set; }

        [DataMember(Order = 21)]
        public string UFD_Scheme_Alias { get; set; }


        [DataMember(Order = 22)]
        public string UFD_Function_Prototype { get; set; }


        /// <summary>
        /// The target field's datatype is text, and nothing here ties it to the value of
        /// UFD_Target_Field.
        /// </summary>
        [DataMember(Order = 23)]
        public string UFD_Target_Field_Datatype { get; set; }

    }

    /// <summary>
    /// DC_GetSchCode, DC_GetSchName, DC_GetDataType and DC_FieldName each wrap one string, whose
    /// property name becomes the element name.
    /// </summary>
    [DataContract]
    public class DC_GetSchCode
    {
        [DataMember(Order = 1)]
        public string shcode { get; set; }

    }

    [DataContract]
    public class DC_GetSchName
    {

        [DataMember]
        public string schName { get; set; }

    }

    [DataContract]
    public class DC_GetDataType
    {

        [DataMember]
        public string Field_Pelrorio_Type { get; set; }

    }

    [DataContract]
    public class DC_FieldName
    {

        [DataMember]
        public string Field_Display_Name { get; set; }

    }

    /// <summary>
    /// exists_info is text rather than a bool, so the meaning of its values depends on whoever
    /// fills it.
    /// </summary>
    [DataContract]
    public class DC_checkFunctions
    {

        [DataMember]
        public string exists_info { get; set; }

    }

    /// <summary>
    /// Tab mapping row linking a group, tab, template, workflow and queue, all stored as strings.
    /// </summary>
    [DataContract]
    public class DC_TabMappingDetails
    {
        [DataMember(Order = 1)]
        public string UTC_Group_Name { get; set; }

        [DataMember(Order = 2)]
        public string UTC_Mode { get; set; }

        [DataMember(Order = 3)]
        public string UTC_Active_YN { get; set; }

        [DataMember(Order = 4)]
        public string UTC_Tab_ID { get; set; }

        [DataMember(Order = 5)]
        public string UTC_Tab_Name { get; set; }

        [DataMember(Order = 6)]
        public string UTC_Template_Id { get; set; }

        [DataMember(Order = 7)]
        public string UTC_Type { get; set; }

        [DataMember(Order = 8)]
        public string UTC_WFM_ID { get; set; }

        [DataMember(Order = 9)]
        public string UTC_QM_ID { get; set; }

        [DataMember(Order = 10)]
        public string UTC_ID { get; set; }

        [DataMember(Order = 11)]
        public string UTC_Created_By { get; set; }

        /// <summary>
        /// Shares Order 11 with UTC_Created_By. Equal orders are written by name, so UTC_Created_At
        /// is emitted before UTC_Created_By even though it is declared after it. Unlike
        /// ER_Created_At, it is a string.
        /// </summary>
        [DataMember(Order = 11)]
        public string UTC_Created_At { get; set; }

    }

    /// <summary>
    /// Pairs a display name with a field name.
    /// </summary>
    [DataContract]
    public class DC_TabDetails
    {
        [DataMember(Order = 1)]
        public string UCIF_Display_Name { get; set; }

        [DataMember(Order = 2)]
        public string UCIF_Field_Name { get; set; }

    }

    /// <summary>
    /// Queue name and id are both strings.
    /// </summary>
    [DataContract]
    public class DC_QueueDetails
    {
        [DataMember(Order = 1)]
        public string QM_Name { get; set; }

        [DataMember(Order = 2)]
        public string QM_ID { get; set; }

    }


    /// <summary>
    /// The id comes first (Order 1) and the name second.
    /// </summary>
    [DataContract]
    public class DC_GroupDetails
    {
        [DataMember(Order = 1)]
        public string u_id { get; set; }

        [DataMember(Order = 2)]
        public string Name { get; set; }

    }

    /// <summary>
    /// Workflow type id and code pair.
    /// </summary>
    [DataContract]
    public class DC_WorkflowType
    {
        [DataMember(Order = 1)]
        public string WTM_ID { get; set; }

        [DataMember(Order = 2)]
        public string WTM_Code { get; set; }
    }


    /// <summary>
    /// The scheme code is text, so comparing values as strings puts "9" after "10".
    /// </summary>
    [DataContract]
    public class DC_GetMaxSchemeCode
    {
        [DataMember(Order = 1)]
        public string Scheme_Code { get; set; }
    }

    [DataContract]
    public class DC_GetSchemeAlias
    {
        [DataMember(Order = 1)]
        public string Scheme_Alias { get; set; }
    }
    /// <summary>
    /// Wraps one Data_Value string.
    /// </summary>
    [DataContract]
    public class DC_GetAssetClass
    {
        [DataMember(Order = 1)]
        public string Data_Value { get; set; }
    }
    #endregion
}
