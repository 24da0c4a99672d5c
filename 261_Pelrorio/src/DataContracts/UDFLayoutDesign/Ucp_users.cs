/*
 * Data contract for one user record: id, status, name, group, contact details, role, an entity id
 * and a logon-hours value, all held as strings.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.UDFLayoutDesign
{
    [DataContract]
    public class Ucp_users
    {
        [DataMember]
        public string U_Id { get; set; }
        [DataMember]
        public string U_Status { get; set; }
        [DataMember]

        public string Name { get; set; }
        [DataMember]

        public string Group { get; set; }
        [DataMember]

        public string Address { get; set; }
        [DataMember]

        public string Mobile { get; set; }
        [DataMember]

        public string Phone { get; set; }
        [DataMember]

        public string Fax { get; set; }
        [DataMember]

        public string Email { get; set; }

        [DataMember]

        public string Role { get; set; }
        [DataMember]
        public string Users_Entity_Id { get; set; }
        /// <summary>
        /// U_LogonHoursBitmap is carried as a string; the contract does not check its length or
        /// content.
        /// </summary>
        [DataMember]
        public string U_LogonHoursBitmap { get; set; }
    }
}
