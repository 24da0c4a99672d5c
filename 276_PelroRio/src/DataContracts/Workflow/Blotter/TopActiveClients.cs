namespace PelroRio.DataContracts.Workflow.Blotter
{
    /// <summary>
    /// This will gets the Top Actvie cleints with its informatio stored. Or Gets current active clients based on the Templates.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class TopActiveClients
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Counterparty { get; set; }             

        /// <summary>
        /// RFQCount is a string here but a long in RfqsPerHour and RfqsPerMin.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RFQCount { get; set; }               
        
        /// <summary>
        /// Queue details travel as one string. The contract gives it no structure.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QueueDetails { get; set; }             
    }
}
