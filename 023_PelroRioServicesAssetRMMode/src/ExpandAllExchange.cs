/*
 * Describes one row from AllExchanges with eight string members. Order fixes their serialized
 * sequence to the declared one, so SettlementMode is written first and LongName last, rather than
 * alphabetically.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.Asset_RMMode
{
    [DataContract]
    public class ExpandAllExchange
    {

        [DataMember(Order = 1)]
        public string SettlementMode { get; set; }
        [DataMember(Order = 2)]
        public string IM_Index_Code { get; set; }
        [DataMember(Order = 3)]
        public string FeedCcy { get; set; }
        [DataMember(Order = 4)]
        public string spotbidquote { get; set; }
        [DataMember(Order = 5)]
        public string spotaskquote { get; set; }
        [DataMember(Order = 6)]
        public string id { get; set; }
        [DataMember(Order = 7)]
        public string industry_sector { get; set; }
        [DataMember(Order = 8)]
        public string LongName { get; set; }
    }
}
