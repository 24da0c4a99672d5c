namespace PelroRio.DataContracts.UCP_Amend
{
    using System.Runtime.Serialization;

    /// <summary>
    /// This class defines the data contract for Mapping Inside Page Tab Management. 
    /// </summary> 
    public class SetAuditDetails
    {
        [DataMember]
        public string NoteMasterID { get; set; }

        /// <summary>
        /// templateID is an int because the DB layer writes it straight into the override and
        /// layout query text.
        /// </summary>
        [DataMember]
        public int templateID { get; set; }

        [DataMember]
        public string sUserGroup { get; set; }

        /// <summary>
        /// A serial of "0" means every amendment serial; any other value must parse as an int on
        /// the server.
        /// </summary>
        [DataMember]
        public string serialNo { get; set; }

        [DataMember]
        public string LoginId { get; set; }

        [DataMember]
        public string EntityID { get; set; }
    }
}
