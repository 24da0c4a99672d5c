/*
 * Returns the currency pair rates for both the far leg and the near leg, under the response
 * header.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FXCash
{
	public class PelroRioRolloverResponseDTO
	{
        [DataMember(Order = 1)]
        public PelroRioResponseHeaderDTO PelroRioResponseHeader { get; set; }
        [DataMember(Order = 2)]
        public RatesFarLegCurrencyPairRates FarLegPairRates { get; set; }
        [DataMember(Order = 3)]
        public RatesNearLegCurrencyPairRates NearLegPairRates { get; set; }
	}
}
