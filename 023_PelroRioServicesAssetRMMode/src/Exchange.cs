/*
 * Pairs a SettlementMode with a Long_Name for each row GetExchange returns, serialized in that
 * order.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.Asset_RMMode
{
    [DataContract]
    public class Exchange
    {
        [DataMember(Order = 1)]
        public string SettlementMode { get; set; }
        [DataMember(Order = 2)]
        public string Long_Name { get; set; }
        
    }
}
