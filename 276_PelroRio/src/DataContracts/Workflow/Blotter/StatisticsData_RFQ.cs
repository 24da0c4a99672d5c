/*
 * Pairs a template name with its count as a data contract.
 */
namespace PelroRio.DataContracts.Workflow.Blotter
{
    /// <summary>
    /// Gets the Statistics Information.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class StatisticsData_RFQ
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Template_Name { get; set; }      

        /// <summary>
        /// Counts is a string, so the number crosses the wire as text and needs parsing before
        /// arithmetic.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Counts { get; set; }             
    }
}
