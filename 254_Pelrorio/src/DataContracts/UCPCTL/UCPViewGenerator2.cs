/*
 * Declares plain data contracts that the DataContractSerializer reads and writes as service
 * messages. Each class is a flat set of public auto-properties with no behavior, so data moves
 * through them only as serialized elements. Every member outside RuleSchedule has an explicit
 * Order and IsRequired = true. Order fixes where each element sits on the wire, and a missing
 * required element makes deserialization throw. No class refers to another or shares state, and
 * callers may set properties in any order before sending.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.UCPCTL
{
    /// <summary>
    /// No Name is set on the contract or its members, so the wire names are the class and property
    /// names themselves. Renaming either one breaks any peer already using the contract.
    /// </summary>
    [DataContract]
    public class ProductScheduleDetails
    {
        [DataMember(Order = 1, IsRequired = true)]
        public int PS_TSM_Id { get; set; }
        [DataMember(Order = 2, IsRequired = true)]
        public int PS_NM_Id { get; set; }
        [DataMember(Order = 3, IsRequired = true)]
        public DateTime PS_Fixing_Date { get; set; }
        [DataMember(Order = 4, IsRequired = true)]
        public DateTime PS_Settlement_Date { get; set; }
        [DataMember(Order = 5, IsRequired = true)]
        public string PS_Status { get; set; }
        [DataMember(Order = 6, IsRequired = true)]
        public string PS_Active_YN { get; set; }
        [DataMember(Order = 7, IsRequired = true)]
        public DateTime PS_Accrual_StartDate { get; set; }
        [DataMember(Order = 8, IsRequired = true)]
        public DateTime PS_Accrual_EndDate { get; set; }
        [DataMember(Order = 9, IsRequired = true)]
        public string PS_Message_Format { get; set; }
        [DataMember(Order = 10, IsRequired = true)]
        public DateTime PS_Created_AT { get; set; }
        [DataMember(Order = 11, IsRequired = true)]
        public string PS_Created_By { get; set; }
        [DataMember(Order = 12, IsRequired = true)]
        public DateTime PS_Updated_AT { get; set; }
        [DataMember(Order = 13, IsRequired = true)]
        public string PS_Updated_By { get; set; }
        [DataMember(Order = 14, IsRequired = true)]
        public string PS_Remark { get; set; }
        [DataMember(Order = 15, IsRequired = true)]
        public string PS_Misc1 { get; set; }
        [DataMember(Order = 16, IsRequired = true)]
        public string PS_Misc2 { get; set; }
        [DataMember(Order = 17, IsRequired = true)]
        public string PS_Misc3 { get; set; }
        [DataMember(Order = 18, IsRequired = true)]
        public string PS_TSM_Code { get; set; }
        [DataMember(Order = 19, IsRequired = true)]
        public int PS_Id { get; set; }
        [DataMember(Order = 20, IsRequired = true)]
        public string PS_Color_YN { get; set; }
    }
    /// <summary>
    /// Unlike the other contracts here, these members have neither Order nor IsRequired. They are
    /// written alphabetically by name: RM_Description, RM_Id, RM_Message_Format, RM_Misc2. Any of
    /// them may be absent on read, which leaves the property at 0 or null.
    /// </summary>
    [DataContract]
    public class RuleSchedule
    {
        [DataMember]
        public int RM_Id { get; set; }
        [DataMember]
        public string RM_Description { get; set; }
        [DataMember]
        public string RM_Message_Format { get; set; }
        [DataMember]
        public string RM_Misc2 { get; set; }
    }
    /// <summary>
    /// The three int identifiers lead the order. Because Scheme_code is an int, a non-numeric value
    /// from the peer makes deserialization fail instead of arriving as text.
    /// </summary>
    [DataContract]
    public class StaticData
    {
        [DataMember(Order = 1, IsRequired = true)]
        public int Template_ID { get; set; }
        [DataMember(Order = 2, IsRequired = true)]
        public int Product_Id { get; set; }
        [DataMember(Order = 3, IsRequired = true)]
        public int Scheme_code { get; set; }
        [DataMember(Order = 4, IsRequired = true)]
        public string Template_Name { get; set; }
        [DataMember(Order = 5, IsRequired = true)]
        public string Template_Code { get; set; }
        [DataMember(Order = 6, IsRequired = true)]
        public string Scheme_Alias { get; set; }
        [DataMember(Order = 7, IsRequired = true)]
        public string Product_Name { get; set; }
        [DataMember(Order = 8, IsRequired = true)]
        public string Scheme_Name { get; set; }
        /// <summary>
        /// SubTemplateId and Template_Sr_No are required ints. An unset value is sent as 0 and
        /// still satisfies IsRequired on the receiving side.
        /// </summary>
        [DataMember(Order = 9, IsRequired = true)]
        public int SubTemplateId { get; set; }
        [DataMember(Order = 10, IsRequired = true)]
        public string Hedging_Type { get; set; }
        [DataMember(Order = 11, IsRequired = true)]
        public int Template_Sr_No { get; set; }
        [DataMember(Order = 12, IsRequired = true)]
        public string TM_AppUserName { get; set; }
    }
    /// <summary>
    /// All twelve members are required, so a sender must emit every element, even ones it leaves
    /// empty. A null string is written as a nil element and still counts as present.
    /// </summary>
    [DataContract]
    public class PushTokenRequest
    {
        [DataMember(Order = 1, IsRequired = true)]
        public string UserID { get; set; }
        [DataMember(Order = 2, IsRequired = true)]
        public string NoteDealId { get; set; }
        [DataMember(Order = 3, IsRequired = true)]
        public int NoteMasterID { get; set; }
        [DataMember(Order = 4, IsRequired = true)]
        public int TokenId { get; set; }
        [DataMember(Order = 5, IsRequired = true)]
        public int QueueId { get; set; }
        [DataMember(Order = 6, IsRequired = true)]
        public string Remark { get; set; }
        [DataMember(Order = 7, IsRequired = true)]
        public string UserGroup { get; set; }
        [DataMember(Order = 8, IsRequired = true)]
        public int GroupID { get; set; }
        [DataMember(Order = 9, IsRequired = true)]
        public string ButtonName { get; set; }
        [DataMember(Order = 10, IsRequired = true)]
        public string ButtonID { get; set; }
        /// <summary>
        /// SPName is an ordinary string member. This class does nothing with it beyond carrying it.
        /// </summary>
        [DataMember(Order = 11, IsRequired = true)]
        public string SPName { get; set; }
        [DataMember(Order = 12, IsRequired = true)]
        public int TemplateId { get; set; }
    }
    /// <summary>
    /// QueueId matches the request's QueueId in name and type, but the two contracts are
    /// independent. Nothing here copies one into the other.
    /// </summary>
    [DataContract]
    public class PushTokenResponse
    {
        [DataMember(Order = 1, IsRequired = true)]
        public string Message { get; set; }
        [DataMember(Order = 2, IsRequired = true)]
        public string QueueName { get; set; }
        [DataMember(Order = 3, IsRequired = true)]
        public int QueueId { get; set; }
    }
    /// <summary>
    /// Code is written before Id because of Order. Without Order, alphabetical ordering would still
    /// place Code first, since C sorts before I.
    /// </summary>
    [DataContract]
    public class RMDetails
    {
        [DataMember(Order = 1, IsRequired = true)]
        public string Code { get; set; }
        [DataMember(Order = 2, IsRequired = true)]
        public int Id { get; set; }
    }
    [DataContract]
    public class BookData
    {
        [DataMember(Order = 1, IsRequired = true)]
        public string BookName { get; set; }
        [DataMember(Order = 2, IsRequired = true)]
        public int BookId { get; set; }
    }
    /// <summary>
    /// The identifier-like fields are mixed. ER_ID and ER_Created_By are int, while ER_Template_Id
    /// and ER_Group_ID are strings. Template and group values therefore pass through as text with
    /// no numeric check on read.
    /// </summary>
    [DataContract]
    public class EditRights
    {
        [DataMember(Order = 1, IsRequired = true)]
        public int ER_ID { get; set; }
        [DataMember(Order = 2, IsRequired = true)]
        public string ER_Group_Name { get; set; }
        [DataMember(Order = 3, IsRequired = true)]
        public string ER_UDF_Field { get; set; }
        [DataMember(Order = 4, IsRequired = true)]
        public string ER_Template_Id { get; set; }
        [DataMember(Order = 5, IsRequired = true)]
        public string ER_Active_YN { get; set; }
        [DataMember(Order = 6, IsRequired = true)]
        public int ER_Created_By { get; set; }
        /// <summary>
        /// ER_Created_At is a string, unlike the DateTime stamps in ProductScheduleDetails. Its
        /// format is whatever the sender writes, and deserialization performs no date validation on
        /// it.
        /// </summary>
        [DataMember(Order = 7, IsRequired = true)]
        public string ER_Created_At { get; set; }
        [DataMember(Order = 8, IsRequired = true)]
        public string ER_Misc1 { get; set; }
        [DataMember(Order = 9, IsRequired = true)]
        public string ER_Misc2 { get; set; }
        [DataMember(Order = 10, IsRequired = true)]
        public string ER_Misc3 { get; set; }
        [DataMember(Order = 11, IsRequired = true)]
        public string ER_Misc4 { get; set; }
        [DataMember(Order = 12, IsRequired = true)]
        public string ER_GroupUDF { get; set; }
        [DataMember(Order = 13, IsRequired = true)]
        public string ER_Group_ID { get; set; }
        [DataMember(Order = 14, IsRequired = true)]
        public string ER_Group_Type { get; set; }
        [DataMember(Order = 15, IsRequired = true)]
        public string ER_Visible_YN { get; set; }
        [DataMember(Order = 16, IsRequired = true)]
        public string ER_Queue { get; set; }
    }
    /// <summary>
    /// Both members are required. PAN is an int, so only a whole number within int range
    /// deserializes; anything longer or non-numeric fails the whole read.
    /// </summary>
    [DataContract]
    public class ucpctl_counetrpartyExists_data
    {
        [DataMember(Order = 1, IsRequired = true)]
        public int PAN { get; set; }
        [DataMember(Order = 2, IsRequired = true)]
        public string Name { get; set; }
    }
    /// <summary>
    /// is_output is an int rather than a bool, so the contract accepts any int value. Nothing in
    /// this class restricts it.
    /// </summary>
    [DataContract]
    public class FunctionNameProtoType
    {
        [DataMember(Order = 1, IsRequired = true)]
        public string Name { get; set; }
        [DataMember(Order = 2, IsRequired = true)]
        public int is_output { get; set; }
        [DataMember(Order = 3, IsRequired = true)]
        public string datatype { get; set; }
    }
    /// <summary>
    /// All six members are required strings. UFD_CSV_Input travels as one string, and this class
    /// does no splitting or parsing of it.
    /// </summary>
    [DataContract]
    public class StaticButtonFunctionsMapping
    {
        [DataMember(Order = 1, IsRequired = true)]
        public string UFD_Target_Field { get; set; }
        [DataMember(Order = 2, IsRequired = true)]
        public string UFD_Tab_Name { get; set; }
        [DataMember(Order = 3, IsRequired = true)]
        public string UFD_Tab_Type { get; set; }
        [DataMember(Order = 4, IsRequired = true)]
        public string UFD_DB_Name { get; set; }
        [DataMember(Order = 5, IsRequired = true)]
        public string UFD_CSV_Input { get; set; }
        [DataMember(Order = 6, IsRequired = true)]
        public string UFD_Function_Name { get; set; }
    }
    /// <summary>
    /// Holds a single required member. As its own contract it gets its own root element name,
    /// distinct from RMDetails even though both expose a Code string.
    /// </summary>
    [DataContract]
    public class UCPCTLDataforCustGridCurrency
    {
        [DataMember(Order = 1, IsRequired = true)]
        public string Code { get; set; }

    }
    /// <summary>
    /// Both dates are strings, so deserialization does no date parsing or validation. Nothing here
    /// checks Maturity_Date against Trade_Date.
    /// </summary>
    [DataContract]
    public class UCPCTLDataforTradeMaturityDate
    {
        [DataMember(Order = 1, IsRequired = true)]
        public string Trade_Date { get; set; }
        [DataMember(Order = 2, IsRequired = true)]
        public string Maturity_Date { get; set; }
    }
    /// <summary>
    /// Every member here is a string, including flags and WB_Display_Priority. Ordering by priority
    /// needs numeric parsing first, because a string comparison puts "10" before "9".
    /// </summary>
    [DataContract]
    public class WFLDynamicButtons
    {
        [DataMember(Order = 1, IsRequired = true)]
        public string WB_ID { get; set; }
        [DataMember(Order = 2, IsRequired = true)]
        public string Caption { get; set; }
        [DataMember(Order = 3, IsRequired = true)]
        public string Mode { get; set; }
        [DataMember(Order = 4, IsRequired = true)]
        public string ModeValue { get; set; }
        [DataMember(Order = 5, IsRequired = true)]
        public string WB_Process_SP_Name { get; set; }
        [DataMember(Order = 6, IsRequired = true)]
        public string WB_execution_object_type_sec { get; set; }
        [DataMember(Order = 7, IsRequired = true)]
        public string WB_execution_object_subtype_sec { get; set; }
        [DataMember(Order = 8, IsRequired = true)]
        public string WB_Display_Priority { get; set; }
        [DataMember(Order = 9, IsRequired = true)]
        public string QBM_WB_ID { get; set; }
        [DataMember(Order = 10, IsRequired = true)]
        public string QBM_Enabled_YN { get; set; }
        [DataMember(Order = 11, IsRequired = true)]
        public string WB_Color_YN { get; set; }
        [DataMember(Order = 12, IsRequired = true)]
        public string WB_Visible_YN { get; set; }
        /// <summary>
        /// WB_Process_Success_Queue_ID is a string, while PushTokenRequest and PushTokenResponse
        /// carry QueueId as an int. Matching the two means converting explicitly.
        /// </summary>
        [DataMember(Order = 13, IsRequired = true)]
        public string WB_Process_Success_Queue_ID { get; set; }
        [DataMember(Order = 14, IsRequired = true)]
        public string WB_Enable_YN { get; set; }
        [DataMember(Order = 15, IsRequired = true)]
        public string WB_Misc5 { get; set; }
        [DataMember(Order = 16, IsRequired = true)]
        public string WB_Remark3 { get; set; }
        [DataMember(Order = 17, IsRequired = true)]
        public string WB_Misc2 { get; set; }
        /// <summary>
        /// Condition and UDFCondition are carried as opaque text. This class neither parses nor
        /// evaluates them.
        /// </summary>
        [DataMember(Order = 18, IsRequired = true)]
        public string Condition { get; set; }
        [DataMember(Order = 19, IsRequired = true)]
        public string UDFCondition { get; set; }
        [DataMember(Order = 20, IsRequired = true)]
        public string WB_UDFConditionRemark { get; set; }
        [DataMember(Order = 20, IsRequired = true)]
        public string WB_Code { get; set; }
    }
}
