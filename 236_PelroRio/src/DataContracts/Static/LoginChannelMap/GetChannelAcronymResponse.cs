/*
 * Wraps one string, data_value, as the whole response contract, and keeps that lower-case element
 * name on the wire.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Static.LoginChannelMap
{
    [DataContract]
    public class GetChannelAcronymResponse
    {
        [DataMember]
        public string data_value
        {
            get;
            set;
        }
    }
}
