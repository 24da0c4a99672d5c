namespace PelroRio.DataContracts.Workflow.Blotter
{
    /// <summary>
    /// This will get the Underlying is Grouped based on the Templates.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class TopUnderlyings
    {
        /// <summary>
        /// Each instance is one underlying and its total. Absent members become null and 0.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Underlying { get; set; }              

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long TotalCount { get; set; }                
    }
}
