using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.MarketServices.SpreadEngine.DataContract
{
    /// <summary>
    /// A segment's streaming time (SegmentSettings_RFQ.Streaming_Time).
    /// </summary>
    [DataContract]
    public class DCGetSegmentStreamingTime
    {
        [DataMember]
        public string Streaming_Time { get; set; }
    }
}
