/*
 * Carries per-template ticket statistics as a data contract, splitting each figure into a Me and a
 * Sales variant. Every member, counts included, is a string, so totals arrive as text and must be
 * parsed before any sum or ratio.
 */
namespace PelroRio.DataContracts.Workflow.Blotter
{
    /// <summary>
    /// This helps to get the information about the Tickets Counts 
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class WorkflowStats
    {
        /// <summary>
        /// Template_ID is a string here though Payoffs types it as long, so matching the two
        /// contracts needs conversion.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Template_ID { get; set; }               

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Template_Name { get; set; }            

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TotalCountMe { get; set; }             

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TotalCountSales { get; set; }         
        
        /// <summary>
        /// Success counts sit beside totals; nothing in the contract keeps a success count at or
        /// below its total.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TotalCountMeSuccess { get; set; }      
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TotalCountSalesSuccess { get; set; }      
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TicketsRaisedMe { get; set; }        
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TicketsRaisedSales { get; set; } 

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BookingDoneMe { get; set; }                 
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BookingDoneSales { get; set; }      
    }
}
