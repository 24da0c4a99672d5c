/*
 * Defines four WCF data contracts that carry rule-engine records between service and client:
 * schedule entries, rule headers, rule condition lines and index fixing records. The types hold
 * only properties, with no logic. They share columns such as RM_ID, RS_ID, Note_Master_ID,
 * Template_Sr_No and Template_Code, so a consumer can match records across types by these values.
 * No member sets an Order, so DataContractSerializer writes members in alphabetical name order.
 * Renaming a property therefore changes both its wire name and its position.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.RuleEngine
{
    [DataContract]
    public class ScheduleDetails
    {
            [DataMember]
        public long RM_ID { get; set; }
            [DataMember]
        public string RM_Description { get; set; }
            [DataMember]
        public long RM_Seq_No { get; set; }
            [DataMember]
        public long RS_ID { get; set; }
            [DataMember]
        public string RM_Rule_level { get; set; }
            [DataMember]
        public string RM_Frequency { get; set; }
            [DataMember]
        public string Template_Name { get; set; }
            /// <summary>
            /// Non-nullable, so if this member is absent from a received payload it stays at
            /// default(DateTime) instead of null, and that value cannot be told apart from a real
            /// date of 0001-01-01.
            /// </summary>
            [DataMember]
        public DateTime RS_Schedule_PreDate { get; set; }
            [DataMember]
        public DateTime RS_Schedule_Date { get; set; }
            [DataMember]
        public string RS_Status { get; set; }
            [DataMember]
        public string RM_Otherwise_Text { get; set; }
            [DataMember]
        public long RM_Template_ID { get; set; }
            [DataMember]
        public string Template_Code { get; set; }
            [DataMember]
        public long Note_Master_ID { get; set; }   
            [DataMember]
        public string Product_Name { get; set; }
            [DataMember]
        public long Template_Sr_No { get; set; }
    }

    /// <summary>
    /// Repeats most ScheduleDetails members under the same names and adds template, UA_, payment,
    /// formula, transaction and message members, so one flat instance holds everything about a rule
    /// row.
    /// </summary>
    [DataContract]
    public class RuleMaster
    {
        [DataMember]
        public string RM_RULE_BATCH { get; set; }
        [DataMember]
        public string Token_InsertYN { get; set; }
        [DataMember]
        public string RM_Rule_Level { get; set; }
        [DataMember]
        public long UA_ID { get; set; }
        [DataMember]
        public long RM_ID { get; set; }
        [DataMember]
        public long RM_Seq_No { get; set; }
        [DataMember]
        public long UA_Template_ID { get; set; }
        [DataMember]
        public string Template_Code { get; set; }
        [DataMember]
        public string Template_Name { get; set; }
        [DataMember]
        public long RS_ID { get; set; }
        [DataMember]
        public string RM_Payment_YN { get; set; }
        [DataMember]
        public DateTime RS_Schedule_PreDate { get; set; }
        [DataMember]
        public DateTime RS_Schedule_Date { get; set; }
        [DataMember]
        public string RS_Status { get; set; }
        [DataMember]
        public string RM_Otherwise_Text { get; set; }
        [DataMember]
        public string UA_Field_Name { get; set; }
        [DataMember]
        public long Note_Master_ID { get; set; }
        [DataMember]
        public string Product_Name { get; set; }
        [DataMember]
        public long Template_Sr_No { get; set; }
        [DataMember]
        public string RM_Action_Class { get; set; }
        [DataMember]
        public string Reference_Table { get; set; }
        [DataMember]
        public string Reference_Field { get; set; }
        [DataMember]
        public string RM_Payment_Type { get; set; }
        [DataMember]
        public string RM_Formula { get; set; }      
        [DataMember]
        public string RM_Asset { get; set; }
        [DataMember]
        public string RM_Misc1 { get; set; }
        [DataMember]
        public string RM_Insert_Condition { get; set; }
        [DataMember]
        public string RM_Description { get; set; }
        [DataMember]
        public string RM_Reference_Event { get; set; }
        [DataMember]
        public string Transaction_Code { get; set; }
        [DataMember]
        public string Sub_Transaction_Code { get; set; }
        [DataMember]
        public string UDF_Intersection_Field { get; set; }
        [DataMember]
        public string User_Facing_Event { get; set; }
        [DataMember]
        public string RM_Message_Format { get; set; }
        [DataMember]
        public string RM_Default_Rounding { get; set; }
        [DataMember]
        public string RM_Deal_Type { get; set; }
        /// <summary>
        /// Has no [DataMember] and the class opts in with [DataContract], so this property and the
        /// next two are never serialized. They only hold values inside the process that sets them
        /// and arrive at the other side as null or false.
        /// </summary>
        public string RM_Old_New_Flag { get; set; }
        public string RM_AppUser { get; set; }
        public bool RM_Fail_Status { get; set; }
    }

    /// <summary>
    /// Holds one condition/result line. RD_Seq_No is a plain long, and nothing here enforces
    /// ordering or uniqueness, so sorting lines is left to the consumer.
    /// </summary>
    [DataContract]
    public class RuleDetails
    {
        [DataMember]
        public long RD_ID { get; set; }
        [DataMember]
        public long RD_RM_ID { get; set; }
        [DataMember]
        public long RD_Seq_No { get; set; }
        [DataMember]
        public string RD_Condition_Text { get; set; }
        [DataMember]
        public string RD_Result_Text { get; set; }
        /// <summary>
        /// Start and end are plain DateTime values with no check that start comes before end. Like
        /// the schedule dates, they fall back to default(DateTime) when absent from the payload.
        /// </summary>
        [DataMember]
        public DateTime RD_Start_Date { get; set; }
        [DataMember]
        public DateTime RD_End_Date { get; set; }
        [DataMember]
        public string RD_Active_YN { get; set; }
        [DataMember]
        public string RD_Misc1 { get; set; }
        [DataMember]
        public string RD_Misc2 { get; set; }
        [DataMember]
        public string RD_Misc3 { get; set; }
        [DataMember]
        public string RD_Payment_Type { get; set; }
        [DataMember]
        public string RD_Asset { get; set; }
        [DataMember]
        public string RD_Formula { get; set; }
        
    }

    /// <summary>
    /// Combines UA_, IM_ and IH_ members in one flat record, with a single IH_Fixing_Date and
    /// IH_Fixing_Value pair per instance.
    /// </summary>
    [DataContract]
    public class IndexDetails
    {
        [DataMember]
        public long UA_ID { get; set; }
        [DataMember]
        public DateTime IH_Fixing_Date { get; set; }
        [DataMember]
        public long UA_Note_Master_ID { get; set; }
        [DataMember]
        public long Template_Sr_No { get; set; }
        [DataMember]
        public long UA_Template_ID { get; set; }
        [DataMember]
        public string Template_Code { get; set; }
        [DataMember]
        public string Template_Name { get; set; }
        [DataMember]
        public string UA_Field_Name { get; set; }
        [DataMember]
        public long IM_ID { get; set; }
        [DataMember]
        public string IM_Index_Code { get; set; }
        [DataMember]
        public string IM_Fixing_Source { get; set; }
        [DataMember]
        public string IM_Fixing_Lookup { get; set; }
        /// <summary>
        /// Kept as text, unlike IH_Fixing_Value, so any numeric use needs parsing by the consumer.
        /// </summary>
        [DataMember]
        public string IM_Default_Fixing { get; set; }
        [DataMember]
        public string IM_Fixing_Current { get; set; }
        /// <summary>
        /// A double stores values in binary floating point, so 0.1 is not held exactly. This
        /// matters when values are compared for equality or rounded.
        /// </summary>
        [DataMember]
        public double IH_Fixing_Value { get; set; }
        [DataMember]
        public string IH_Old_New_Flag { get; set; }
    }
}
