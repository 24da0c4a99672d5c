/*
 * Carries one franchise amount row as a data contract with every member typed as string, so
 * amounts and timestamps cross the wire as text and any parsing is left to the caller.
 */
namespace PelroRio.DataContracts.Workflow.Blotter
{
    /// <summary>
    /// This will get the Information- FranchiseAmtDetails along with its Templates.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class FranchiseAmtDetails
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FranchiseAmt { get; set; }                        

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MonthOrWeekDay { get; set; }                    
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Customer { get; set; }                     
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NotionalAmt { get; set; }                      
        
        /// <summary>
        /// A string, not DateTime, so no date format is checked when the contract is deserialized.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Created_At { get; set; }                    
    }
}
