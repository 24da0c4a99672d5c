/*
 * Carries a minimum and a maximum notional as two serialized strings; nothing here parses or
 * compares them.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.ELNRFQ
{
    [DataContract]
    public class MinMaxLimit
    {
        [DataMember]
        public string EP_MinNotional { get; set; }
        [DataMember]
        public string EP_MaxNotional { get; set; }
    }
}
