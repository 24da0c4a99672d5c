/*
 * Holds one RM group with its key, name and parent key, plus a profit target given as a frequency
 * string and a long value.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Static.RM_RMGroupMap
{
    [DataContract]
    public class GetAllRMGroupsResponse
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
        public string RGM_Target_Profit_Frequency
        {
            get;
            set;
        }

        /// <summary>
        /// RGM_Target_Profit_Value is a non-nullable long, so a group without a target arrives as
        /// 0, and fractional amounts cannot be carried.
        /// </summary>
        [DataMember]
        public long RGM_Target_Profit_Value
        {
            get;
            set;
        }
    }
}
