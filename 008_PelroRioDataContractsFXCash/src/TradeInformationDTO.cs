namespace PelroRio.DataContracts.FXCash
{
    /// <summary>
    /// Orders jump from 7 to 29. Since only relative order matters on the wire, new members can
    /// take any unused number that keeps the sequence intended.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace = "http://PelroRio/DataContracts/26/JUN/2018/TradeInformationDTO")]
    public class TradeInformationDTO
    {
        /// <summary>
        /// Gets or sets the PelroRio generated unique reference number for the price quote.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Order = 1)]
        public long PriceQuoteRef
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the product code for the trade.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Order = 2)]
        public string ProductCode
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the currency pair for the trade.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Order = 3)]
        public string CurrencyPair
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the currency pair buy or sell for the trade.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Order = 4)]
        public string Direction
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the PelroRio entity code of the purpose of the trade.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Order = 5)]
        public string PurposeCode
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the trade near leg details
        /// </summary>
        [System.Runtime.Serialization.DataMember(Order = 6)]
        public DealLegDTO NearLeg
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the trade far leg details
        /// </summary>
        [System.Runtime.Serialization.DataMember(Order = 7)]
        public DealLegDTO FarLeg
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMember(Order = 29)]
        public double Standard_Cost { get; set; }

        [System.Runtime.Serialization.DataMember(Order = 30)]
        public string Standard_SettlementCcy { get; set; }

        [System.Runtime.Serialization.DataMember(Order = 31)]
        public string Customer_SettlementCcy { get; set; }

        [System.Runtime.Serialization.DataMember(Order = 32)]
        public string Cover_SettlementCcy { get; set; }

        /// <summary>
        /// Nullable, so null means no take-up cost was given, which differs from a cost of zero.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Order = 33)]
        public double? Takeup_Cost { get; set; }
    }
}
