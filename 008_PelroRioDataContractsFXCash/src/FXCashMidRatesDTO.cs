using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FXCash
{
    /// <summary>
    /// PelroRio FXCash All MidRates DTO
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://PelroRio/DataContracts/30/APR/2018/FXCashMidRatesDTO")]
    public class FXCashMidRatesDTO
    {
        /// <remarks>
        /// Attribute This contains the currency pair rates information.
        /// </remarks>
        [DataMember(Order = 1)]
        public PairMidRatesDTO CurrencyPairRates { get; set; }

        /// <remarks>
        ///Attribute This contains Ccy1 USD information.
        /// </remarks>
        [DataMember(Order = 2)]
        public PairMidRatesDTO Ccy1USDPairRates { get; set; }

        /// <remarks>
        ///Attribute This contains Ccy2 USD information.
        /// </remarks>
        [DataMember(Order = 3)]
        public PairMidRatesDTO Ccy2USDPairRates { get; set; }

        /// <remarks>
        ///Attribute This contains Ccy1 Local CCY pair rates information.
        /// </remarks>
        [DataMember(Order = 2)]
        public PairMidRatesDTO Ccy1LocalCcyPairRates { get; set; }

        /// <remarks>
        ///Attribute This contains Ccy2 Local CCY pair rates information.
        /// </remarks>
        [DataMember(Order = 3)]
        public PairMidRatesDTO Ccy2LocalCcyPairRates { get; set; }
    }
}
