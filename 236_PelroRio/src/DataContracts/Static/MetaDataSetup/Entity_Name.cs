/*
 * Wraps a single entity-name string, strEntity_Name, as a data contract.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Static.MetaDataSetup
{
    [DataContract]
    public class Entity_Name
    {
        [DataMember]
        public string strEntity_Name
        {
            get;
            set;
        }
    }
}
