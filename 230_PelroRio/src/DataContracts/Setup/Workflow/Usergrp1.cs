/*
 * Collects small payload types for DataContractSerializer: group names, a workflow id/code/title
 * triple, entity-mapping audit rows, queue density inputs and results, products, access and
 * transaction logs, sequence settings, blotter column metadata and queue counts. None of them has
 * behavior; each is a set of auto-properties. Only WorkflowEntityMappingLog and
 * WorkflowQueueStatistics fix an Order and Name. In the other [DataContract] classes, plain
 * [DataMember] members are written in alphabetical order of property name, so renaming one moves
 * it on the wire while reordering declarations does not. No member here is DateTime; times such as
 * Audited_At or TS_TimeStamp travel as unparsed strings.
 */
using System;
using System.Runtime.Serialization;


namespace PelroRio.DataContracts.Setup.Workflow
{
    public class Usergrp1
    {
        #region Data Members

        [DataMember]
        public string Logingrp { get; set; }

        [DataMember]
        public string Usergrp { get; set; }

        [DataMember]
        public string entity_name { get; set; }
       
        [DataMember]
        public string SystemName { get; set; }
        #endregion
    }

    /// <summary>
    /// Without Order, the three members go out alphabetically as WTM_Code, WTM_ID, WTM_Title, not
    /// in declaration order.
    /// </summary>
    [DataContract]
    public class Workflow_ID_Name_Combo
    {
        #region Data Members

        [DataMember]
        public int WTM_ID { get; set; }

        [DataMember]
        public string WTM_Code { get; set; }

        [DataMember]
        public string WTM_Title { get; set; }

        #endregion
    }

    [DataContract]
    public class WorkflowEntityMappingLog
    {
        #region Data Members
        /// <summary>
        /// The identifiers and priority are long here, unlike the int WTM_ID in
        /// Workflow_ID_Name_Combo and QueueDensityInputDC. Copying into those types needs a
        /// narrowing cast, which can overflow above 2,147,483,647.
        /// </summary>
        [DataMember(Order = 1, Name = "WEM_ID")]
        public long WEM_ID { get; set; }

        [DataMember(Order = 2, Name = "WEM_WTM_ID")]
        public long WEM_WTM_ID { get; set; }

        [DataMember(Order = 3, Name = "WEM_Entity_ID")]
        public long WEM_Entity_ID { get; set; }

        [DataMember(Order = 4, Name = "WEM_Display_Priority")]
        public long WEM_Display_Priority { get; set; }

        /// <summary>
        /// From here down the audit columns are plain strings, except Audit_id and Sequence_No,
        /// which are long.
        /// </summary>
        [DataMember(Order = 5, Name = "Audit_ip")]
        public string Audit_ip { get; set; }

        [DataMember(Order = 6, Name = "Audit_id")]
        public long Audit_id { get; set; }

        [DataMember(Order = 7, Name = "Sequence_No")]
        public long Sequence_No { get; set; }

        [DataMember(Order = 8, Name = "IUD_Type")]
        public string IUD_Type { get; set; }

        [DataMember(Order = 9, Name = "Old_New_Audit")]
        public string Old_New_Audit { get; set; }

        [DataMember(Order = 10, Name = "Audited_By")]
        public string Audited_By { get; set; }

        [DataMember(Order = 11, Name = "Audited_At")]
        public string Audited_At { get; set; }

        [DataMember(Order = 12, Name = "Created_At")]
        public string Created_At { get; set; }

        [DataMember(Order = 13, Name = "Created_By")]
        public string Created_By { get; set; }

        [DataMember(Order = 14, Name = "Updated_At")]
        public string Updated_At { get; set; }

        [DataMember(Order = 15, Name = "Updated_By")]
        public string Updated_By { get; set; }
        #endregion
    }

    [DataContract]
    public class QueueDensityDC
   {
        #region Data Mambers
        /// <summary>
        /// This member is a short, so the value must stay within -32,768 to 32,767 or the incoming
        /// number fails to deserialize.
        /// </summary>
        [DataMember]
        public short TimeValuesToPlot { get; set; }

        [DataMember]
        public string TimePeriod { get; set; }

        [DataMember]
        public int QS_ID { get; set; }

        [DataMember]
        public string QueueName { get; set; }

        [DataMember]
        public int QuantumWiseCount { get; set; }

        [DataMember]
        public string TS_TimeStamp { get; set; }
        #endregion
    }
    [DataContract]
    public class QueueDensityInputDC
    {
        #region Data Members
        [DataMember]
        public int WTM_ID { get; set; }

        /// <summary>
        /// The quantum and the From and To bounds are free text. This type does not check their
        /// format or that From precedes To.
        /// </summary>
        [DataMember]
        public string TimeQuantum { get; set; }

        [DataMember]
        public string From { get; set; }

        [DataMember]
        public string To { get; set; }

        [DataMember]
        public string User { get; set; }
        #endregion
    }

    [DataContract]
    public class AllProducts
    {
        #region Data Contracts

        /// <summary>
        /// Every member, the ids included, is a string, so numeric ids arrive as text.
        /// </summary>
        [DataMember]
        public string Product_Id { get; set; }

        [DataMember]
        public string Scheme_Code { get; set; }

        [DataMember]
        public string Template_Name { get; set; }

        [DataMember]
        public string Template_ID { get; set; }

        [DataMember]
        public string Template_Code { get; set; }

        #endregion
    }

    [DataContract]
    public class UserAccessLogDC
    {
        # region Data Members

        /// <summary>
        /// The first two ids are int and the last two are string, so the four are not
        /// interchangeable.
        /// </summary>
        [DataMember]
        public int UAL_ID1 { get; set; }

        [DataMember]
        public int UAL_ID2 { get; set; }

        [DataMember]
        public string UAL_ID3 { get; set; }

        [DataMember]
        public string UAL_ID4 { get; set; }


        [DataMember]
        public string User_ID { get; set; }

        [DataMember]
        public string Action_At { get; set; }

        [DataMember]
        public string colour { get; set; }


        #endregion
    }

    [DataContract]
    public class WFTransactionLog
    {
        #region Data Members

        [DataMember]
        public int workflowID { get; set; }

        [DataMember]
        public int queueID { get; set; }

        /// <summary>
        /// String and string name the same System.String type, so mixing them has no effect on
        /// serialization.
        /// </summary>
        [DataMember]
        public String queueName { get; set; }

        [DataMember]
        public string noteMasterID { get; set; }

        [DataMember]
        public String ts_lastModified { get; set; }

        [DataMember]
        public int TI_ID { get; set; }

        [DataMember]
        public String Note_Asset_Class { get; set; }

        [DataMember]
        public String colour { get; set; }

        #endregion
    }

    public class Workflow_Sequence_Master
    {
        #region Data Contracts

        [DataMember]
        public int WSM_Id { get; set; }

        /// <summary>
        /// The rank is int here but string in Workflow_Sequence_Master_Checker. Copying between the
        /// two types needs a conversion, and non-numeric text cannot be parsed back into this int.
        /// </summary>
        [DataMember]
        public int WSM_Selection_rank { get; set; }

        /// <summary>
        /// The selection key and level are strings here, as in the checker type.
        /// </summary>
        [DataMember]
        public string WSM_Selection_key { get; set; }

        [DataMember]
        public string WSM_Selection_level { get; set; }

        [DataMember]
        public int WSM_WTM_ID { get; set; }

        [DataMember]
        public string WSM_Display_Priority { get; set; }

        #endregion
    }
    /// <summary>
    /// Repeats the sequence fields. It adds verification, rejection and deletion flags, each a YN
    /// string with matching At and By strings, plus the action, the checker id and the requester.
    /// </summary>
    public class Workflow_Sequence_Master_Checker
    {
        #region Data Contracts

        [DataMember]
        public int WSM_Id { get; set; }

        [DataMember]
        public string WSM_Selection_rank { get; set; }

        [DataMember]
        public string WSM_Selection_key { get; set; }

        [DataMember]
        public string WSM_Selection_level { get; set; }

        [DataMember]
        public int WSM_WTM_ID { get; set; }

        [DataMember]
        public string WSM_Display_Priority { get; set; }


        [DataMember]
        public string WSM_VerifiedYN { get; set; }

        [DataMember]
        public string WSM_RejectedYN { get; set; }

        [DataMember]
        public string WSM_DeletedYN { get; set; }
        [DataMember]
        public string WSM_Verified_At { get; set; }

        [DataMember]
        public string WSM_Verified_By { get; set; }

        [DataMember]
        public string WSM_Rejected_At { get; set; }

        [DataMember]
        public string WSM_Rejected_By { get; set; }

        [DataMember]
        public string WSM_Deleted_At { get; set; }

        [DataMember]
        public string WSM_Deleted_By { get; set; }

        [DataMember]
        public string WSM_Action { get; set; }


        [DataMember]
        public int WSM_Checker_ID { get; set; }

        [DataMember]
        public string WSM_Requested_By { get; set; }

        #endregion
    }

    /// <summary>
    /// Shares its first five members with BlotterMetaDataWSS. The two types differ only in the
    /// trailing members: a string filter flag here versus two int fields there.
    /// </summary>
    [DataContract]
    public class BlotterMetaData
    {
        #region Data Members

        [DataMember]
        public string WBM_Target_Value { get; set; }

        [DataMember]
        public string WBM_Blotter_Header { get; set; }

        [DataMember]
        public string WBM_Column_Data_type { get; set; }

        [DataMember]
        public string Size { get; set; }

        [DataMember]
        public string WBM_Sequence { get; set; }

        [DataMember]
        public string WSS_UseForFilter { get; set; }

        #endregion
    }

    [DataContract]
    public class BlotterMetaDataWSS
    {
        #region Data Members

        [DataMember]
        public string WBM_Target_Value { get; set; }

        [DataMember]
        public string WBM_Blotter_Header { get; set; }

        [DataMember]
        public string WBM_Column_Data_type { get; set; }

        [DataMember]
        public string Size { get; set; }

        [DataMember]
        public string WBM_Sequence { get; set; }

        /// <summary>
        /// These two int members take the place of BlotterMetaData's string WSS_UseForFilter.
        /// </summary>
        [DataMember]
        public int WSS_Display_Priority { get; set; }

        [DataMember]
        public int WSS_WBM_Col_Id { get; set; }

        #endregion
    }

    /// <summary>
    /// The members are written alphabetically: column_name, display_Priority, selection_Key,
    /// selection_Level, use_as_filter, wtm_Id.
    /// </summary>
    [DataContract]
    public class Workflow_Sequence_Master_MultiEdit
    {
        #region Data Members

        [DataMember]
        public string column_name { get; set; }

        [DataMember]
        public int display_Priority { get; set; }

        [DataMember]
        public int wtm_Id { get; set; }

        [DataMember]
        public string selection_Key { get; set; }

        [DataMember]
        public string selection_Level { get; set; }

        [DataMember]
        public string use_as_filter { get; set; }

        #endregion
    }

    /// <summary>
    /// Only the id and the workflow type id are int. The paths and the three expressions are
    /// strings, which this type stores without evaluating.
    /// </summary>
    [DataContract]
    public class WBPelriVoData
    {
        #region Data Contracts

        [DataMember]
        public int WB_Id { get; set; }

        [DataMember]
        public string WB_Caption { get; set; }

        [DataMember]
        public int WB_workflow_type_ID { get; set; }

        [DataMember]
        public string WB_SuccessPath { get; set; }

        [DataMember]
        public string WB_FailPath { get; set; }

        [DataMember]
        public string WB_InitExpression { get; set; }

        [DataMember]
        public string WB_PathExpression { get; set; }

        [DataMember]
        public string WB_OutputExpression { get; set; }

        #endregion
    }


    /// <summary>
    /// The nested regions only fold code in the editor and do not affect the contract. Every member
    /// is a string.
    /// </summary>
    [DataContract]
    public class MAPLEContractGetData
    {
        #region Data Contracts
        #region Data Members

        [DataMember]
        public string Product_Template_ID { get; set; }

        [DataMember]
        public string License_Purchased { get; set; }

        [DataMember]
        public string Products { get; set; }

        [DataMember]
        public string Active_YN { get; set; }

        [DataMember]
        public string Created_At { get; set; }

        [DataMember]
        public string Created_By { get; set; }

        [DataMember]
        public string ProductCode { get; set; }

        [DataMember]
        public string Product_BG { get; set; }

        [DataMember]
        public string Misc2 { get; set; }

        #endregion

        #endregion
    }

    [DataContract]
    public class WorkflowQueueStatistics
    {
        #region Data Contracts
        /// <summary>
        /// The explicit Order 1 to 7 matches declaration order, so the elements run from WTM_ID
        /// first to WorkflowGraph last.
        /// </summary>
        [DataMember(Order = 1, Name = "WTM_ID")]
        public int WTM_ID { get; set; }

        [DataMember(Order = 2, Name = "WTM_Title")]
        public string WTM_Title { get; set; }

        [DataMember(Order = 3, Name = "QM_ID")]
        public int QM_ID { get; set; }

        [DataMember(Order = 4, Name = "QM_Name")]
        public string QM_Name { get; set; }

        [DataMember(Order = 5, Name = "Count")]
        public int Count { get; set; }

        /// <summary>
        /// QueueChart and WorkflowGraph are strings, and this type carries whatever text the
        /// producer puts in them.
        /// </summary>
        [DataMember(Order = 6, Name = "QueueChart")]
        public string QueueChart { get; set; }

        [DataMember(Order = 7, Name = "WorkflowGraph")]
        public string WorkflowGraph { get; set; }

        #endregion
    }
}
