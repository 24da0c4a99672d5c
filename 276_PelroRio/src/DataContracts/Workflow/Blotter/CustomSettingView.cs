/*
 * Holds one saved custom view as a data contract; every property is an opt-in DataMember,
 * serialized under its property name with elements in alphabetical order.
 */
namespace PelroRio.DataContracts.Workflow.Blotter
{
    /// <summary>
    /// Contains Custom setting Views - Parameters
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class CustomSettingView
    {
        /// <summary>
        /// Value-typed ids such as this one read as 0, not null, when the element is missing from
        /// the message.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PCS_ID { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PCS_FilterString { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PCS_WfID { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PCS_ViewName { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PCS_LoginId { get; set; }
    }
}
