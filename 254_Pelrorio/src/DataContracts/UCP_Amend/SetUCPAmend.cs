/*
 * Carries one amendment request as string properties marked DataMember, naming the note, template
 * and user context plus a serial number.
 */
namespace PelroRio.DataContracts.UCP_Amend
{
    using System.Runtime.Serialization;

    /// <summary>
    /// This class defines the data contract for Get Amendment
    /// </summary>
    public class SetUCPAmend
    {
        [DataMember]
        public string noteMasterId { get; set; }

        [DataMember]
        public string ucpMode { get; set; }

        [DataMember]
        public string templateId { get; set; }

        [DataMember]
        public string loginId { get; set; }

        [DataMember]
        public string w_UserGroup { get; set; }

        [DataMember]
        public string w_EntityId { get; set; }

        [DataMember]
        public string w_CustomerId { get; set; }

        [DataMember]
        public string w_CustomerName { get; set; }

        [DataMember]
        public string w_Seq { get; set; }

        /// <summary>
        /// Kept as text like every other member, so no numeric range is enforced here.
        /// </summary>
        [DataMember]
        public string SerialNo { get; set; }
    }
}
