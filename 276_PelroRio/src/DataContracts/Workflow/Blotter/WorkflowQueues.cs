/*
 * Pairs a WTM id and title with a QM id and name plus a visibility value in one data contract.
 * Explicit Name and Order fix the element names and their order from 1 to 5, independent of
 * property renames.
 */
namespace PelroRio.DataContracts.Workflow.Blotter
{
    /// <summary>
    /// Contains Work flow information for SalesWorkQue.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class WorkflowQueues
    {
        [System.Runtime.Serialization.DataMemberAttribute(Name = "WTM_ID", Order = 1)]
        public int WTM_ID { get; set; }                         

        [System.Runtime.Serialization.DataMemberAttribute(Name = "WTM_Title", Order = 2)]
        public string WTM_Title { get; set; }                   

        [System.Runtime.Serialization.DataMemberAttribute(Name = "QM_ID", Order = 3)]
        public int QM_ID { get; set; }                          

        [System.Runtime.Serialization.DataMemberAttribute(Name = "QM_Name", Order = 4)]
        public string QM_Name { get; set; }                     

        /// <summary>
        /// Visibility travels as free text; the contract does not restrict its values.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "QueueVisibility", Order = 5)]
        public string QueueVisibility { get; set; }             
    }
}
