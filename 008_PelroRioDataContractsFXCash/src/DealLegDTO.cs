namespace PelroRio.DataContracts.FXCash
{
    /// <summary>
    /// Namespace is part of the wire contract.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace = "http://PelroRio/DataContracts/12/APR/2018/DealLegDTO")]
    public class DealLegDTO
    {

        /// <summary>
        /// Gets or sets the bought currency amount for this deal leg
        /// </summary>
        [System.Runtime.Serialization.DataMember(Order = 1)]
        public decimal CCY1Amount { get; set; }

        /// <summary>
        /// Gets or sets the sold currency amount for this deal leg.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Order = 2)]
        public decimal CCY2Amount { get; set; }

        /// <summary>
        /// Gets or sets the rate used between the banking institution and it's correspondent bank for this deal leg.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Order = 3)]
        public decimal BankRate { get; set; }

        /// <summary>
        /// Gets or sets the rate for this deal leg
        /// </summary>

        [System.Runtime.Serialization.DataMember(Order = 5)]
        public decimal CustomerRate { get; set; }

        /// <summary>
        /// Gets or sets the fixing date for this deal leg
        /// </summary>
        [System.Runtime.Serialization.DataMember(Order = 6)]
        public string FixingDate { get; set; }

        /// <summary>
        /// Gets or sets the value date for this deal leg
        /// </summary>
        [System.Runtime.Serialization.DataMember(Order = 7)]
        public string ValueDate { get; set; }

        /// <summary>
        /// Gets or sets the tenor code for this deal leg
        /// </summary>
        [System.Runtime.Serialization.DataMember(Order = 8)]
        public string TenorCode { get; set; }

        /// <summary>
        /// Gets or sets the spread of the rate between the banking institution and it's correspondent bank for this deal leg.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Order = 9)]
        public decimal RMSpread { get; set; }

        /// <summary>
        /// Gets or sets the spread of the rate between the RM and the customer for this deal leg.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Order = 10)]
        public decimal BankSpread { get; set; }

        /// <summary>
        /// Gets or sets the Spot rate of the rate between the RM and the customer for this deal leg.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Order = 11)]
        public double? SpotRate { get; set; }

        /// <summary>
        /// Gets or sets the Swap Point of the rate between the RM and the customer for this deal leg.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Order = 12)]
        public double? SwapPoint { get; set; }

        /// <summary>
        /// Gets or sets the tenor for this deal leg.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Order = 13)]
        public string Tenor { get; set; }
    }
}
