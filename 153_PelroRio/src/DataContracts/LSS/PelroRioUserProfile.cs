/*
 * Carries a user's profile across the service boundary as a data contract. All ten properties are
 * data members and are serialized under the namespace given in the attribute. The class holds no
 * logic of its own.
 */
using System;
using System.Runtime.Serialization;
namespace PelroRio.DataContracts.LSS
{
    /// <summary>
    /// The logged-in user's profile returned with a logon: IDs, role, group, home entity and the
    /// previous session's times.
    /// </summary>
    [DataContractAttribute(Namespace = "http://PelroRio/DataContracts/LSS/09/SEP/2015/PelroRioUserProfile/")]
    public class PelroRioUserProfile
    {
        [DataMemberAttribute]
        public string PelroRioUserID { get; set; }
        [DataMemberAttribute]
        public string ExternalUserID { get; set; }
        [DataMemberAttribute]
        public string PelroRioUserName { get; set; }
        [DataMemberAttribute]
        public string PelroRioUserRole { get; set; }
        [DataMemberAttribute]
        public string PelroRioGroupID { get; set; }
        /// <summary>
        /// HomeEntityID is the only integer ID here; the other IDs are carried as strings.
        /// </summary>
        [DataMemberAttribute]
        public int HomeEntityID { get; set; }
        [DataMemberAttribute]
        public string HomeEntityName { get; set; }
        [DataMemberAttribute]
        public string CSVOfMappedEntityIDs { get; set; }
        /// <summary>
        /// Both login times are value types, so a profile that never sets them serializes
        /// DateTime.MinValue instead of an empty value.
        /// </summary>
        [DataMemberAttribute]
        public DateTime PreviousLoginTime { get; set; }
        [DataMemberAttribute]
        public DateTime PreviousLogoutTime { get; set; }
    }
}
