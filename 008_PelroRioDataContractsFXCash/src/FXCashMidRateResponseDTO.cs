/*
 * Returns a currency pair's mid rate as a decimal together with an integer SpotFactor. Either
 * value deserializes as 0 when its element is missing.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FXCash
{
    [DataContract(Namespace = "http://PelroRio/DataContracts/19/JUL/2018/FXCashMidRateResponseDTO")]
    public class FXCashMidRateResponseDTO
    {
        [DataMember(Order = 1)]
        public string CurrencyPair { get; set; }
        [DataMember(Order = 2)]
        public decimal MidRate { get; set; }
        [DataMember(Order = 3)]
        public int SpotFactor { get; set; }
    }
}
