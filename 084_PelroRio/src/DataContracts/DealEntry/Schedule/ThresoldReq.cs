/*
 * Carries an action type, product, login and trade ID, together with market costs in USD and THB
 * and a changed amount.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.DealEntry.Schedule
{
    [DataContract]
    public class ThresoldReq
    {
        [DataMember]
        public string ACTIONTYPE { get; set; }

        [DataMember]
        public string Product { get; set; }

        [DataMember]
        public string LoginID { get; set; }

        [DataMember]
        public string TradeID { get; set; }

        /// <summary>
        /// The three amounts are non-nullable doubles, so an unset cost serializes as 0.
        /// </summary>
        [DataMember]
        public double MarketCostUSD { get; set; }

        [DataMember]
        public double MarketCostTHB { get; set; }

        [DataMember]
        public double ChangedAmount { get; set; }
    }
}
