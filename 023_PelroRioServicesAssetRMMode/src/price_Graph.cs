/*
 * Describes one row returned by Get_PricegraphData: id, blbEQID and updatedat plus six
 * _Audit-suffixed feed and quote fields, all strings. Order keeps the serialized sequence the same
 * as the declaration, from id to FeedCcy_Audit.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.Asset_RMMode
{
    [DataContract]
    public class price_Graph
    {
        [DataMember(Order = 1)]
        public string id { get; set; }
        [DataMember(Order = 2)]
        public string blbEQID { get; set; }
        [DataMember(Order = 3)]
        public string paircode_Audit { get; set; }
        [DataMember(Order = 4)]
        public string spotbidquote_Audit { get; set; }
        [DataMember(Order = 5)]
        public string spotaskquote_Audit { get; set; }
        [DataMember(Order = 6)]
        public string updatedat { get; set; }
        [DataMember(Order = 7)]
        public string feedsource_Audit { get; set; }
        [DataMember(Order = 8)]
        public string feedcode_Audit { get; set; }
        [DataMember(Order = 9)]
        public string FeedCcy_Audit { get; set; }
    }
}
