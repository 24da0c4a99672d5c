/*
 * Data contract for the subscription outcome of a fund IPO deal: bank and client allocated
 * quantities, issue price, trade and settlement dates, subscription units and counterparty.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.Clientwiseportfolioholding
{
    [DataContract]
    public class DC_FundIPOSubscriptionDetails
    {
        [DataMember]
        public string Note_Deal_Id { get; set; }

        [DataMember]
        public string AllocQtyBank { get; set; }

        [DataMember]
        public string AllocQtyClient { get; set; }

        [DataMember]
        public string IssuePrice { get; set; }

        [DataMember]
        public string TradeDate { get; set; }

        [DataMember]
        public string SettlementDate { get; set; }

        /// <summary>
        /// Unit counts are strings here, as in DC_FundAllocSubscriptionUnits, whose member names
        /// differ only by the plural.
        /// </summary>
        [DataMember]
        public string TotalsubscriptionUnits { get; set; }

        [DataMember]
        public string RemSubscriptionUnits { get; set; }

        [DataMember]
        public string Counterparty { get; set; }
    }
}
