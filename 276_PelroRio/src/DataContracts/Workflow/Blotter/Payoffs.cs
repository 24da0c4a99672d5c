/*
 * Pairs a template id and name with a total count in one data contract; both numbers are long, so
 * they read as 0 when absent from the message.
 */
namespace PelroRio.DataContracts.Workflow.Blotter
{
    /// <summary>
    /// Contains properties - Template details and count
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class Payoffs
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long Template_ID { get; set; }                       

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Template_Name { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long Total_Count { get; set; }                       
    }
}
