/*
 * Defines two serializable contracts: UserDetails, wrapping a single Users string, and
 * usergroupdetails, carrying one login user's status, name, group, contact details, role and
 * entity.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Static.Common_Data
{
    [DataContract]
    public class UserDetails
    {
        [DataMember]
        public String Users { get; set; }
    }
    [DataContract]
    public class usergroupdetails
    {
        [DataMember]
        public string LoginUsers { get; set; }
        [DataMember]
        public string U_Status { get; set; }
        [DataMember]
        public String Name { get; set; }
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
        /// <summary>
        /// Users_Entity_ID is the only int member, so an omitted value deserializes as 0 while the
        /// string members stay null.
        /// </summary>
        [DataMember]
        public int Users_Entity_ID { get; set; }

        [DataMember]
        public String Entity_Name { get; set; }
    }
}
