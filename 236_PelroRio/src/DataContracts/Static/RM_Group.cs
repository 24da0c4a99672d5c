/*
 * Holds one RM group row as strings: its key, name and parent key, the relationship manager's
 * name, entity id, RM key and id, strTempValue, and two flags. It passes through
 * DataContractSerializer with no logic.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Static
{
    [DataContract]
    public class RM_Group
    {
        [DataMember]
        public string RM_Group_Name
        {
            get;
            set;
        }

        [DataMember]
        public string RM_Group_Key
        {
            get;
            set;
        }

        /// <summary>
        /// RM_Parent_Group_key ends in a lower-case k, matching RM_Map and GetAllRMGroupsResponse.
        /// Contract names are case-sensitive, so a sender must use this exact spelling for the
        /// element to bind.
        /// </summary>
        [DataMember]
        public string RM_Parent_Group_key
        {
            get;
            set;
        }

        [DataMember]
        public string Rel_Manager_Name
        {
            get;
            set;
        }

        [DataMember]
        public string RM_Entity_Id
        {
            get;
            set;
        }

        [DataMember]
        public string RM_Key
        {
            get;
            set;
        }

        /// <summary>
        /// strTempValue is serialized like every other member, so whatever a caller puts in it
        /// crosses the wire.
        /// </summary>
        [DataMember]
        public string strTempValue
        {
            get;
            set;
        }

        [DataMember]
        public string strMainRMGroup_YN
        {
            get;
            set;
        }

        [DataMember]
        public string AutoMap_YN
        {
            get;
            set;
        }

        [DataMember]
        public string RM_ID
        {
            get;
            set;
        }
    }
}
