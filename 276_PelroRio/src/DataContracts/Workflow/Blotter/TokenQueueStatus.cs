/*
 * Carries a queue name and QM_ID together with the current and previous QI ids and a workflow
 * type, as a data contract serialized by property name.
 */
namespace PelroRio.DataContracts.Workflow.Blotter
{
    /// <summary>
    /// Contains the Token queue status as a parameter to pass QI_ID_Current, QI_ID_Previous
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class TokenQueueStatus
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QM_Name { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int QM_ID { get; set; }

        /// <summary>
        /// These ids are strings here, while RfqsPerHour carries QI_ID_Current as a long, so moving
        /// values between the contracts needs parsing.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QI_ID_Current { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QI_ID_Previous { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TI_Workflow_type { get; set; }

    }
}
