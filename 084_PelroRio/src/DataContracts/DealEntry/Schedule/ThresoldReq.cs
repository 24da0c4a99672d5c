using System.Runtime.Serialization;

namespace PelroRio.DataContracts.DealEntry.Schedule
{
    /// <summary>
    /// All members are private, yet DataContractSerializer still serializes them because they carry
    /// DataMember. They cannot be set or read from outside the class, though.
    /// </summary>
    [DataContract]
    public class ThresoldReq
    {
        [DataMember]
        private string ACTIONTYPE { get; set; }

        [DataMember]
        private string Product { get; set; }

        [DataMember]
        private string LoginID { get; set; }

        [DataMember]
        private string TradeID { get; set; }

        /// <summary>
        /// The cost and amount doubles default to 0 on the wire when not set.
        /// </summary>
        [DataMember]
        private double MarketCostUSD { get; set; }

        [DataMember]
        private double MarketCostTHB { get; set; }

        [DataMember]
        private double ChangedAmount { get; set; }
    }
}
