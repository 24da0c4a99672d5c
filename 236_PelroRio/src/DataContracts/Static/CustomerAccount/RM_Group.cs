/*
 * Describes one RM group entry for serialization: group name and key, parent group key, manager
 * name, entity id, RM key and id, and two yes/no flags, all as strings.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Static.CustomerAccount
{
    [DataContract]
    public class RM_Group
    {
        [DataMember]
        public String RM_Group_Name { get; set; }
        [DataMember]
        public String RM_Group_Key { get; set; }
        /// <summary>
        /// RM_Parent_Group_key refers to another group by key, letting groups nest; nothing here
        /// checks that the parent exists.
        /// </summary>
        [DataMember]
        public String RM_Parent_Group_key { get; set; }
        [DataMember]
        public String Rel_Manager_Name { get; set; }
        [DataMember]
        public String RM_Entity_Id { get; set; }
        [DataMember]
        public String RM_Key { get; set; }
        [DataMember]
        public String strTempValue { get; set; }
        [DataMember]
        public String strMainRMGroup_YN { get; set; }
        [DataMember]
        public String AutoMap_YN { get; set; }
        [DataMember]
        public String RM_ID { get; set; }
    }
}
