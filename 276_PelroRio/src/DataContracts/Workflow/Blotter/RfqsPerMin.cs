using System.Runtime.Serialization;
namespace PelroRio.DataContracts.Workflow.Blotter
{
    /// <summary>
    /// This will get the information - RFQ Count Per Minutes 
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class RfqsPerMin
    {
        /// <summary>
        /// The short DataMember attribute resolves through the using directive to the same
        /// DataMemberAttribute used elsewhere.
        /// </summary>
        [DataMember]
        public long RFQCount { get; set; }             

        [DataMember]
        public long QI_ID_Current { get; set; }       

        /// <summary>
        /// Minutes is a long with no range enforced by this contract.
        /// </summary>
        [DataMember]
        public long Minutes { get; set; }            

        [DataMember]
        public string QM_Name { get; set; }            
    }
}
