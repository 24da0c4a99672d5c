/*
 * Pairs a channel name with a product name as one response row; the wire names keep the casing
 * Channel_name and product_name.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Static.LoginChannelMap
{
    [DataContract]
    public class ReadGroupMappedChannelProductResponse
    {
        [DataMember]
        public string Channel_name
        {
            get;
            set;
        }

        [DataMember]
        public string product_name
        {
            get;
            set;
        }
    }
}
