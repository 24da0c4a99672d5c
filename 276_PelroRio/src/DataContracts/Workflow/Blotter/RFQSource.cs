/*
 * Holds one RFQ source label with its count and status as a data contract; the count is a long and
 * reads as 0 when missing from the message.
 */
namespace PelroRio.DataContracts.Workflow.Blotter
{
    /// <summary>
    /// Contains RFQ Source and its count details.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class RFQSource
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RFQ_Source { get; set; }                  

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long RFQ_Source_count { get; set; }        
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Status { get; set; }
    }
}
