/*
 * Carries a count per queue and template as a data contract; members serialize by property name in
 * alphabetical order.
 */
namespace PelroRio.DataContracts.Workflow.Blotter
{
    /// <summary>
    /// This get RFQ and Order Ticket and there count.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class RfqOrderTicketCount
    {
        /// <summary>
        /// A float, unlike the long counts in the other contracts, so integer counts above
        /// 16,777,216 may lose precision.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public float TotalCount { get; set; }                     

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long QI_ID_Current { get; set; }             
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QM_Name { get; set; }                 
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WTM_Title { get; set; }		
    }
}
