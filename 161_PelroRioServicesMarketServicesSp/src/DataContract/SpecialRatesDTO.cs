/*
 * Carries one special rate between the service and its clients, with two bid/ask legs and bid and
 * offer spreads as doubles, keyed by the long RBR_Id.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.MarketData.SpreadEngine.DataContract
{
    /// <summary>
    /// A rates board special rate (RatesBoardRates, as LimitSetUp_DB.DB_GetSpecialRates reads it); VerifySpecialRates writes its legs back.
    /// </summary>
    [DataContract]
    public class SpecialRatesDTO
    {
        [DataMember]
        public string CurrencyPairMnemonic { get; set; }
        [DataMember]
        public double RBR_Bid { get; set; }
        [DataMember]
        public double RBR_Ask { get; set; }
        [DataMember]
        public double RBR_Bid_2 { get; set; }
        [DataMember]
        public double RBR_Ask_2 { get; set; }
        [DataMember]
        public double RBR_Bid_Spread { get; set; }
        [DataMember]
        public double RBR_Offer_Spread { get; set; }
        [DataMember]
        public long RBR_Id { get; set; }
        /// <summary>
        /// RBR_Updated_At is a non-nullable DateTime, so when it is never set it is sent as
        /// DateTime.MinValue rather than left out.
        /// </summary>
        [DataMember]
        public DateTime RBR_Updated_At { get; set; }
        [DataMember]
        public string RBR_Updated_By { get; set; }
    }
}
