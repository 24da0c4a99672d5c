namespace PelroRio.DataContracts.Events
{
    using System.Runtime.Serialization;

    /// <summary>
    /// This class defines the data contract for Fill Events View Tab
    /// </summary>
    public class SetCustomerCptyName
    {
        /// <summary>
        /// Gets or sets noteMasterId.
        /// </summary>
        [DataMember]
        public string noteMasterId { get; set; }

        /// <summary>
        /// Only the exact value "Y" adds customers taken from Rule_Output_History. Any other value,
        /// null included, leaves that union out.
        /// </summary>
        [DataMember]
        public string UCP_UseCustomerFromROHinEventTab { get; set; }
    }
}
