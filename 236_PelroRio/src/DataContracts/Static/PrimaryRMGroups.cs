/*
 * Holds an RM group's numeric key and name, a relationship manager name and a Primary_Group_YN
 * string flag.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Static
{
    [DataContract]
    public class PrimaryRMGroups
    {
        /// <summary>
        /// RM_Group_Key is a long here, while FindRMGroup, RM_Group and RM_Child carry it as a
        /// string.
        /// </summary>
        [DataMember]
        public long RM_Group_Key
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
        public string Primary_Group_YN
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
    }
}
