/*
 * Holds the data contracts that the general-ledger tab uses to send rule masters, rule legs,
 * system state, the output-entry update and the note's value date and product across the service
 * boundary. Each class is plain, with public get/set properties marked as data members and no
 * logic. Most property names match the columns produced by the queries in DB_UCP_GLTab. Some
 * properties are Int64 where the query returns text, so any code that fills these classes must
 * convert the values.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Runtime.Serialization;

namespace PelroRio.Services.UCP_GL
{
    /// <summary>
    /// Carries one row of the rule grid built by DB_Fill_Grid_GL_Rule_Master.
    /// </summary>
    [DataContract]
    public class GL_Grid_Rule_Master
    {
        /// <summary>
        /// The grid query always fills this column with '+'.
        /// </summary>
        [DataMember]
        public string Collapsable { get; set; }
        [DataMember]
        public Int64 GRM_Rule_Id { get; set; }
        [DataMember]
        public string GRM_Batch_Title { get; set; }
        [DataMember]
        public string GRM_Narration { get; set; }
        /// <summary>
        /// Typed as string, although the query returns this column as a BIGINT, with -1 standing
        /// for empty or NULL.
        /// </summary>
        [DataMember]
        public string GRM_Misc2 { get; set; }
        [DataMember]
        public string GRM_Event_Type { get; set; }
        [DataMember]
        public Int64 GRM_Sequence_No { get; set; }
        [DataMember]
        public string GRM_Sequence_Text { get; set; }
        [DataMember]
        public DateTime GRM_Applicable_From { get; set; }
        [DataMember]
        public DateTime GRM_Applicable_To { get; set; }
        [DataMember]
        public string GRM_Active_YN { get; set; }
        [DataMember]
        public string GRM_Created_By { get; set; }
        [DataMember]
        public DateTime GRM_Created_At { get; set; }
        [DataMember]
        public string GRM_Updated_By { get; set; }
        [DataMember]
        public DateTime GRM_Updated_At { get; set; }
        [DataMember]
        public Int64 GRM_Entity_Id { get; set; }
        [DataMember]
        public string GRM_Reversal_YN { get; set; }
        /// <summary>
        /// The query gives only 'Leg' or 'Group' here, not the stored flag.
        /// </summary>
        [DataMember]
        public string GRM_Export_AS_PL_FLAG { get; set; }
        [DataMember]
        public string GRM_Deal_Facing_Type { get; set; }
        [DataMember]
        public string GRM_Counterparty_Id { get; set; }
        [DataMember]
        public string GRM_Internal_Counterparty_Export_Flag { get; set; }
        [DataMember]
        public string GRM_ExchangeEntry_YN { get; set; }
        [DataMember]
        public string GRM_Note_Issuer_Type { get; set; }
        [DataMember]
        public string GRM_Note_Payment_Type { get; set; }
        [DataMember]
        public string GRM_Note_Delivery_Type { get; set; }
        [DataMember]
        public string GRM_Note_Discounted_YN { get; set; }
        [DataMember]
        public string GRM_Note_Level { get; set; }
        [DataMember]
        public string GRM_Referral_YN { get; set; }
        /// <summary>
        /// The query always returns an empty string for this and for the export, additional-entries
        /// and ad-hoc columns.
        /// </summary>
        [DataMember]
        public string GRM_DBU_OBU_Type { get; set; }
        [DataMember]
        public string GRM_On_Balance_Sheet_Item { get; set; }
        [DataMember]
        public string GRM_Group_Type { get; set; }
        [DataMember]
        public string GRM_Misc4 { get; set; }
        [DataMember]
        public string GRM_Export_Entries_YN { get; set; }
        [DataMember]
        public string GRM_Additional_Entries_YNs { get; set; }
        [DataMember]
        public string GRM_Ad_Hoc_Type { get; set; }
        [DataMember]
        public string GRM_Interface_Type { get; set; }
    }

    /// <summary>
    /// Carries one rule leg returned by DB_Get_Rule_Details, including the lookup codes from the
    /// outer joins.
    /// </summary>
    [DataContract]
    public class Rule_Details
    {
        [DataMember]
        public Int64 GRD_Rule_ID { get; set; }
        [DataMember]
        public Int64 GRD_GRM_Id { get; set; }
        /// <summary>
        /// A string, while the query returns the leg number as BIGINT for numeric sorting.
        /// </summary>
        [DataMember]
        public string GRD_Leg_No { get; set; }
        [DataMember]
        public string GRD_Dr_Cr { get; set; }
        [DataMember]
        public string GRD_Amount_Code { get; set; }
        [DataMember]
        public string GRD_Narration { get; set; }
        [DataMember]
        public string GRD_Condition_Type { get; set; }
        [DataMember]
        public string GRD_Condition_Value { get; set; }
        [DataMember]
        public Int64 GRD_AM_Account_Id { get; set; }
        /// <summary>
        /// Int64, while the query casts the product id to VARCHAR(100), and the operating unit id
        /// is handled the same way.
        /// </summary>
        [DataMember]
        public Int64 GRD_PM_Product_Id { get; set; }
        [DataMember]
        public Int64 GRD_DI_Department_Id { get; set; }
        [DataMember]
        public Int64 GRD_OU_Operating_Unit_Id { get; set; }
        [DataMember]
        public Int64 GRD_Customer_Class_Id { get; set; }
        [DataMember]
        public string GRD_Remark { get; set; }
        [DataMember]
        public Int64 GRD_Reverse_Rule_ID { get; set; }
        [DataMember]
        public string GRD_Reversal_YN { get; set; }
        [DataMember]
        public string GRD_Reverse_Leg_No { get; set; }
        [DataMember]
        public string GRD_Reversal_Event { get; set; }
        /// <summary>
        /// These codes come from left outer joins, so they can be NULL when the linked id has no
        /// lookup row.
        /// </summary>
        [DataMember]
        public string PM_Code { get; set; }
        [DataMember]
        public string DI_Code { get; set; }
        [DataMember]
        public string OU_Code { get; set; }
        [DataMember]
        public string AM_Account_No { get; set; }
        [DataMember]
        public string CC_Code { get; set; }
        [DataMember]
        public string GRD_Active_YN { get; set; }
        [DataMember]
        public Int64 GRM_Entity_Id { get; set; }
    }



    /// <summary>
    /// Field names follow the columns of Entity_System_State, the table the online status check
    /// selects with SELECT *.
    /// </summary>
    [DataContract]
    public class Entity_System_State
    {
        [DataMember]
        public string Entity_Id { get; set; }
        [DataMember]
        public string System_Object { get; set; }
        [DataMember]
        public string Key_Field { get; set; }
        [DataMember]
        public string Key_Value { get; set; }
        /// <summary>
        /// The online check only returns rows where this value is 'ONLINE'.
        /// </summary>
        [DataMember]
        public string Current_Value { get; set; }
        [DataMember]
        public string Prev_Value { get; set; }
        [DataMember]
        public string Action_Type { get; set; }
        [DataMember]
        public string Action_Prompt { get; set; }
        [DataMember]
        public string Updated_At { get; set; }
        [DataMember]
        public string Updated_By { get; set; }
        [DataMember]
        public string Reason { get; set; }
        [DataMember]
        public string Misc1 { get; set; }
        [DataMember]
        public string Misc2 { get; set; }
        [DataMember]
        public string Misc3 { get; set; }
        [DataMember]
        public string System_State_Manual_YN { get; set; }
    }

    /// <summary>
    /// Carries the key fields and new amount for the update in DB_Save_GL_Entries. The amount is
    /// written and the other five fields pick the row.
    /// </summary>
    [DataContract]
    public class Save_GL_Ooutput_Entries
    {
        /// <summary>
        /// Held and bound as a string, so the database does the conversion to the column type.
        /// </summary>
        [DataMember]
        public string GOE_Transaction_Amt { get; set; }
        [DataMember]
        public string GOE_Deal_No { get; set; }
        [DataMember]
        public string GOE_Event_Type { get; set; }
        /// <summary>
        /// Int64 here, but narrowed with Convert.ToInt32 when bound, so values above Int32.MaxValue
        /// make the update throw. The leg number below is handled the same way.
        /// </summary>
        [DataMember]
        public Int64 GOE_Rule_No { get; set; }
        [DataMember]
        public string GOE_Event_Date { get; set; }
        [DataMember]
        public Int64 GOE_Rule_Leg_No { get; set; }
    }

    /// <summary>
    /// Carries the value date and product id that DB_Get_GLSONL_Params selects for a note.
    /// </summary>
    [DataContract]
    public class Get_GLSONL_Parameters
    {
        [DataMember]
        public string Value_Date { get; set; }
        [DataMember]
        public string Product_Id { get; set; }
    }
}
