/*
 * Holds an RFQ count for one hour and queue as a data contract; all three numbers are long and
 * read as 0 when absent.
 */
namespace PelroRio.DataContracts.Workflow.Blotter
{
    /// <summary>
    /// This will get the information - RFQ Count Per Hours 
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class RfqsPerHour
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long RFQCount { get; set; }             
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long QI_ID_Current { get; set; }      
        
        /// <summary>
        /// The contract does not check the range, so any long value passes through unchanged.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long Hour { get; set; }          
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QM_Name { get; set; }
    }
}
