/*
 * Wraps a single RM_Key string so it can travel as a data contract.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Static
{
    [DataContract]
    public class GetRM_Key
    {
        [DataMember]
        public string RM_Key
        {
            get;
            set;
        }
    }
}
