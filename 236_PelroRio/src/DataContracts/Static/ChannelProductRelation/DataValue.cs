/*
 * Wraps a single string value as a serializable contract.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Static.ChannelProductRelation
{
    [DataContract]
    public class DataValue
    {
        [DataMember]
        public string Data_Value { get; set; }
    }
}
