/*
 * Queue entry contract whose three members are required and serialized in the order QM_ID,
 * QM_Name, QM_Workflow_Type_ID; deserializing data that lacks any of them throws.
 */
using System;
using System.Runtime.Serialization;
namespace PelroRio.DataContracts.UDFLayoutDesign
{
    [DataContract]
    public class ucp_QueueName
    {
        [DataMember(IsRequired = true, Order = 1)]
        public int QM_ID { get; set; }
        [DataMember(IsRequired = true, Order = 2)]
        public String QM_Name { get; set; }
        [DataMember(IsRequired = true, Order = 3)]
        public String QM_Workflow_Type_ID { get; set; }
    }
}
