/*
 * Holds one row of per-hour error counts as a data contract; no member sets a Name or Order, so
 * each serializes under its property name in alphabetical order.
 */
namespace PelroRio.DataContracts.Workflow.Blotter
{
    /// <summary>
    /// Get the information about the Error Queue Per Hours
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class ErrorsPerHour
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RFQ_Source { get; set; }                       

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long RFQ_Source_count { get; set; }  

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QueueName { get; set; }                             

        /// <summary>
        /// An int, unlike the long counts, so values above 2,147,483,647 cannot be carried.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int DateF { get; set; }                       
        
    }
}
