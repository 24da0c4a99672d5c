/*
 * Holds an RM group's key and name, both as strings, for transfer through DataContractSerializer.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Static
{
    [DataContract]
    public class FindRMGroup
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
    }
}
