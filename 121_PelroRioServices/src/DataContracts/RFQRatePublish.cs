
/*
 * Defines string holders for rates: an internal record of spot, forward and swap points for a pair
 * and its left and right sides. Two data contracts carry bid, ask and mid quotes, for spot rates
 * by pair and for swap points by currency and tenor.
 */
namespace PelroRio.Services.DataContracts
{
    /// <summary>
    /// Unlike the two classes below, it carries no serialization attributes.
    /// </summary>
    internal class RFQRatePublish
    {
        internal string SpotRate { get; set; }

        internal string ForwardRate { get; set; }

        internal string SwapPoints { get; set; }

        internal string CurrencyPair { get; set; }

        internal string LeftCurrencyPair { get; set; }

        internal string RightCurrencyPair { get; set; }
    }

    /// <summary>
    /// To Hold Spot Rate Details
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public class RateSpotRate
    {
        [System.Runtime.Serialization.DataMember]
        public string Pair { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string Bid { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string Ask { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string Mid { get; set; }
    }

    /// <summary>
    /// To Hold Swap Point Details
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public class RateSwapPoints
    {
        /// <summary>
        /// Bid, ask and mid are independent strings; nothing here checks that mid lies between bid
        /// and ask.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string Currency { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string TenorCode { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string Bid { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string Ask { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string Mid { get; set; }
    }
}
