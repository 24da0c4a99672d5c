/*
 * Wraps a single RM_Group_Key string as a data contract.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Static
{
    [DataContract]
    public class RM_Child
    {
        [DataMember]
        public string RM_Group_Key
        {
            get;
            set;
        }
    }
}
