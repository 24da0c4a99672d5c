/*
 * Defines the serializable shapes passed between the rule detail service and its callers: rows
 * returned by the rule, rule detail and asset queries, the arguments of the existence check, and
 * the rows and options of the save and import calls. Each property carries a DataMember with an
 * explicit name, a required flag and an order.
 */
using System;
using System.Runtime.Serialization;

namespace Pelrorio.Services.RuleEngineDetails.DataContract
{
    /// <summary>
    /// One rule entry. DB_Get_Rule returns the columns Name and ID, where Name holds the id and
    /// description joined by a pipe.
    /// </summary>
    public class DC_Get_Rule
    {
        [DataMember(Name = "RM_ID", IsRequired = true, Order = 0)]
        public int RM_ID { get; set; }
        [DataMember(Name = "NAME", IsRequired = true, Order = 1)]
        public string NAME { get; set; }
        [DataMember(Name = "ID", IsRequired = true, Order = 2)]
        public int ID { get; set; }
    }

    /// <summary>
    /// One Rule_Details row as read by DB_Get_Rule_Engine_Details.
    /// </summary>
    public class DC_Get_Rule_Details
    {
        [DataMember(Name = "RD_ID", IsRequired = true, Order = 0)]
        public string RD_ID { get; set; }
        [DataMember(Name = "RD_RM_ID", IsRequired = true, Order = 1)]
        public string RD_RM_ID { get; set; }
        /// <summary>
        /// The sequence number is a double here, while the save contract carries it as a string.
        /// </summary>
        [DataMember(Name = "RD_SEQ_NO", IsRequired = true, Order = 2)]
        public double RD_SEQ_NO { get; set; }
        [DataMember(Name = "RD_CONDITION_TEXT", IsRequired = true, Order = 3)]
        public string RD_CONDITION_TEXT { get; set; }
        [DataMember(Name = "RD_RESULT_TEXT", IsRequired = true, Order = 4)]
        public string RD_RESULT_TEXT { get; set; }

        #region

        [DataMember(Name = "RD_PAYMENT_TYPE", IsRequired = true, Order =5)]
        public string RD_PAYMENT_TYPE { get; set; }
        [DataMember(Name = "RD_ASSET", IsRequired = true, Order =6)]
        public string RD_ASSET { get; set; }

        #endregion
        /// <summary>
        /// Nullable, so a row without a start or end date can still be represented.
        /// </summary>
        [DataMember(Name = "RD_START_DATE", IsRequired = true, Order =7)]
        public DateTime? RD_START_DATE { get; set; }
        [DataMember(Name = "RD_END_DATE", IsRequired = true, Order =8)]
        public DateTime? RD_END_DATE { get; set; }
        /// <summary>
        /// The query supplies YES or NO here, not the stored Y/N flag.
        /// </summary>
        [DataMember(Name = "ACTIVE_YN", IsRequired = true, Order =9)]
        public string ACTIVE_YN { get; set; }

        [DataMember(Name = "RD_Formula", IsRequired = true, Order = 10)]
        public string RD_Formula { get; set; }
        
    }

    /// <summary>
    /// Arguments of IsValueExist_InRule_Details: the table and field names are bracket-quoted into
    /// the SQL, and the values become parameters.
    /// </summary>
    [DataContract]
    public class DC_IsValueExist_Parm
    {
        [DataMember(Name = "I_STRTABLENAME", IsRequired = true, Order = 0)]
        public string I_STRTABLENAME { get; set; }
        [DataMember(Name = "I_STRFIELDNAME", IsRequired = true, Order = 1)]
        public string I_STRFIELDNAME { get; set; }
        /// <summary>
        /// Trimmed and upper-cased before the comparison; the other two values are sent as given.
        /// </summary>
        [DataMember(Name = "I_STRFIELDVALUE", IsRequired = true, Order = 2)]
        public string I_STRFIELDVALUE { get; set; }
        [DataMember(Name = "I_STRFIELDNAME1", IsRequired = true, Order = 3)]
        public string I_STRFIELDNAME1 { get; set; }
        [DataMember(Name = "I_STRFIELDVALUE1", IsRequired = true, Order = 4)]
        public string I_STRFIELDVALUE1 { get; set; }
        [DataMember(Name = "I_STRFIELDNAME2", IsRequired = true, Order = 5)]
        public string I_STRFIELDNAME2 { get; set; }
        [DataMember(Name = "I_STRFIELDVALUE2", IsRequired = true, Order = 6)]
        public string I_STRFIELDVALUE2 { get; set; }
        /// <summary>
        /// A blank MODE adds the inequality test on I_STRFIELDNAME2 and I_STRFIELDVALUE2; any
        /// non-blank value uses only the first two fields.
        /// </summary>
        [DataMember(Name = "MODE", IsRequired = true, Order =7)]
        public string MODE { get; set; }

    }

    /// <summary>
    /// One row to save or import. Every field, dates included, is a string and is written into the
    /// SQL as quoted text. strID picks the row to change in update mode, and strRMID names the rule
    /// master.
    /// </summary>
    public class DC_Save_RM_Master_data
    {
        [DataMember(Name = "strID", IsRequired = true, Order = 0)]
        public string strID { get; set; }
        [DataMember(Name = "strRMID", IsRequired = true, Order = 1)]
        public string strRMID { get; set; }
        [DataMember(Name = "strSEQNO", IsRequired = true, Order = 2)]
        public string strSEQNO { get; set; }
        [DataMember(Name = "strCONTEXT", IsRequired = true, Order = 3)]
        public string strCONTEXT { get; set; }
        [DataMember(Name = "strRESTEXT", IsRequired = true, Order = 4)]
        public string strRESTEXT { get; set; }
        [DataMember(Name = "dtSTDATE", IsRequired = true, Order = 5)]
        public string dtSTDATE { get; set; }
        [DataMember(Name = "dtENDDATE", IsRequired = true, Order =6)]
        public string dtENDDATE { get; set; }
        [DataMember(Name = "strACTIVE", IsRequired = true, Order =7)]
        public string strACTIVE { get; set; }

        //NEW FIELDS FOR RULE ENGINE FLOW
        [DataMember(Name = "str_Payment_Type", IsRequired = true, Order = 8)]
        public string str_Payment_Type { get; set; }

        /// <summary>
        /// Written, together with payment type and formula, only when strNewRuleEngineFlow_YN is Y.
        /// </summary>
        [DataMember(Name = "str_Asset", IsRequired = true, Order =9)]
        public string str_Asset { get; set; }

        [DataMember(Name = "str_Formula", IsRequired = true, Order =10)]
        public string str_Formula { get; set; }

    }

    /// <summary>
    /// Options for a save. strUpdateInsertMode U updates existing rows and any other value inserts
    /// new ones. strNewRuleEngineFlow_YN Y, in either case, adds payment type, asset and formula to
    /// the statements. The import path reads only the flag.
    /// </summary>
    public class DC_Save_Data
    {
        [DataMember(Name = "strUpdateInsertMode", IsRequired = true, Order = 0)]
        public string strUpdateInsertMode { get; set; }

        [DataMember(Name = "strNewRuleEngineFlow_YN", IsRequired = true, Order =1)]
        public string strNewRuleEngineFlow_YN { get; set; }

    }

    /// <summary>
    /// One asset definition; DB_Get_CCy_Share selects LongName, id, code, YearBasisShortTerm and
    /// lotSize for it.
    /// </summary>
    public class DC_CCy_Share
    {
        [DataMember(Name = "LONGNAME", IsRequired = true, Order = 0)]
        public string LONGNAME { get; set; }
        
        [DataMember(Name = "ID", IsRequired = true, Order = 1)]
        public int ID { get; set; }
        
        [DataMember(Name = "CODE", IsRequired = true, Order = 2)]
        public string CODE { get; set; }

        [DataMember(Name = "YEARBASISSHORTTERM", IsRequired = true, Order = 3)]
        public double YEARBASISSHORTTERM { get; set; }

        [DataMember(Name = "LOTSIZE", IsRequired = true, Order = 4)]
        public double LOTSIZE { get; set; }


    }
}
