/*
 * Holds one RM group row with its key, name and parent key, plus the RM's key, name and numeric
 * id.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Static.RM_RMGroupMap
{
    [DataContract]
    public class GetRMGrpsResponse
    {
        [DataMember]
        public string RM_Group_Key
        {
            get;
            set;
        }

        [DataMember]
        public string RM_Group_Name
        {
            get;
            set;
        }

        [DataMember]
        public string RM_Parent_Group_key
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

        [DataMember]
        public string Rel_Manager_Name
        {
            get;
            set;
        }

        /// <summary>
        /// RM_ID is a long here, while RM_Group and RM_Map carry RM_ID as a string. Moving a value
        /// between them needs a conversion that can fail on non-numeric text.
        /// </summary>
        [DataMember]
        public long RM_ID
        {
            get;
            set;
        }
    }
}
