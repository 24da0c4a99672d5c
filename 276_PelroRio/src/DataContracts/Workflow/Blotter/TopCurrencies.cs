namespace PelroRio.DataContracts.Workflow.Blotter
{
    /// <summary>
    /// This will get the Currencies in Blocks it items/Templates are included.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class TopCurrencies
    {

        /// <summary>
        /// Each instance is one currency and its total. Absent members become null and 0.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Currency { get; set; }                    

        /// <summary>
        /// This is a long, so counts above int.MaxValue (2,147,483,647) still fit.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long TotalCount { get; set; }                    

    }
}
