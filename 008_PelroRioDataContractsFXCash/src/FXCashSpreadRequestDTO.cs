/*
 * Requests a spread of a given FXCashSpreadType for a currency pair, customer segment and notional
 * amount in a named currency. The request is scoped by entity and customer and carries a pips
 * flag.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FXCash
{
    [DataContract(Namespace = "http://PelroRio/DataContracts/16/MAY/2018/FXCashSpreadDTO")]
	public class FXCashSpreadRequestDTO
	{
        [DataMember(Order = 1)]
        public PelroRio.DataContracts.FXCash.Enums.FXCashSpreadType SpreadType { get; set; }
        [DataMember(Order = 2)]
        public string CustomerSegment { get; set; }
        [DataMember(Order = 3)]
        public string CurrencyPair { get; set; }
        [DataMember(Order = 4)]
        public string NotionalCurrency { get; set; }
        [DataMember(Order = 5)]
        public double Notional { get; set; }
        [DataMember(Order = 6)]
        public long EntityId { get; set; }
        /// <summary>
        /// IsRequiredInPips is a plain bool, so it deserializes as false when the element is
        /// omitted.
        /// </summary>
        [DataMember(Order = 7)]
        public bool IsRequiredInPips { get; set; }
        [DataMember(Order = 7)]
        public long CustomerId { get; set; }

    }
}
