namespace PelroRio.DataContracts.Events
{
    using System.Runtime.Serialization;

    /// <summary>
    /// This class defines the data contract for Fill Events View Tab
    /// </summary>
    public class FillGridEventViewer
    {
        /// <summary>
        /// Gets or sets customerId.
        /// </summary>
        [DataMember]
        public string customerId { get; set; }

        /// <summary>
        /// Gets or sets notemasterId.
        /// </summary>
        [DataMember]
        public string notemasterId { get; set; }

        /// <summary>
        /// Gets or sets logindId.
        /// </summary>
        [DataMember]
        public string loginId { get; set; }
    }
}
