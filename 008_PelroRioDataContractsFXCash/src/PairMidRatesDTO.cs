using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FXCash
{
    /// <summary>
    /// PelroRio FXCash  MidRates DTO
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://PelroRio/DataContracts/30/APR/2018/PairMidRatesDTO")]
    public class PairMidRatesDTO
    {
        /// <remarks>
        /// Attribute Currency Pair Name
        ///</remarks>
        [DataMember(Order = 1)]
        public string Code { get; set; }

        /// <remarks>
        /// Attribute Mid Rate
        /// </remarks>
        [DataMember(Order = 2)]
        public decimal MidRate { get; set; }

        /// <remarks>
        /// Attribute SpotFactor
        /// </remarks>
        [DataMember(Order = 3)]
        public int SpotFactor { get; set; }
    }
}
