/*
 * Serializable data contract pairing an RFQ id with a response text, serialized in that member
 * order.
 */
namespace PelroRio.Services.WorkflowCallback.DataContract
{
    using System.Runtime.Serialization;

    [DataContract]
    public class RFQResponseContract
    {
        [DataMember(Order = 1)]
        public string RFQId { get; set; }

        [DataMember(Order = 2)]
        public string ResponseToWorkflow { get; set; }
    }
}
