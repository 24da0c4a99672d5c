namespace PelroRio.DataContracts.Workflow.Blotter
{
    /// <summary>
    /// This will get CustomerID and its CustomerName
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class ClientDetails
    {
        /// <summary>
        /// CustomerID is a string, so ids with leading zeros keep them.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CustomerID { get; set; }        

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CustomerName { get; set; }      
    }
}
