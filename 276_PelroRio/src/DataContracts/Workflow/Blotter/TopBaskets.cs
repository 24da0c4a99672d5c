namespace PelroRio.DataContracts.Workflow.Blotter
{
    /// <summary>
    /// This will have the informmation about the Mini Basket With its info.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class TopBaskets
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Basket { get; set; }                  

        /// <summary>
        /// BasketCount is a string, so counts need parsing before sorting or summing.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BasketCount { get; set; }             
    }
}
