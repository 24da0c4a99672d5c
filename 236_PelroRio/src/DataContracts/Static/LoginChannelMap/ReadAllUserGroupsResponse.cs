/*
 * Holds one user row of a group listing as strings: login, status, name, group, address, phone,
 * fax, email, role and entity id. The class does no validation, and with no Order the members
 * serialize alphabetically, so Address comes first.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Static.LoginChannelMap
{
    [DataContract]
    public class ReadAllUserGroupsResponse
    {
        [DataMember]
        public string LoginUsers
        {
            get;
            set;
        }

        [DataMember]
        public string U_Status
        {
            get;
            set;
        }

        [DataMember]
        public string Name
        {
            get;
            set;
        }

        /// <summary>
        /// Group is plain text; nothing in this type links it to any group contract.
        /// </summary>
        [DataMember]
        public string Group
        {
            get;
            set;
        }

        [DataMember]
        public string Address
        {
            get;
            set;
        }

        [DataMember]
        public string Mobile
        {
            get;
            set;
        }

        [DataMember]
        public string Fax
        {
            get;
            set;
        }

        [DataMember]
        public string Email
        {
            get;
            set;
        }

        [DataMember]
        public string Role
        {
            get;
            set;
        }

        /// <summary>
        /// Users_Entity_ID is a string, unlike the long entity_id of
        /// Entity_Master_DB_Get_No_Of_Entity, so no numeric conversion happens here.
        /// </summary>
        [DataMember]
        public string Users_Entity_ID
        {
            get;
            set;
        }
    }
}
