/*
 * One leg of a price request: the amount in each currency of the pair plus tenor code and tenor;
 * QuoteRequestParamsDTO holds a near and a far leg of this type.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FXCash
{
    [DataContract(Namespace = "http://PelroRio/DataContracts/02/APR/2018/PricingLegDTO")]
    public class PriceRequestLegDTO
    {     
        [DataMember(Order = 1)]
        public decimal CCY1Amount { get; set; }
        [DataMember(Order = 2)]
        public decimal CCY2Amount { get; set; }

        [DataMember(Order = 3)]
        public string TenorCode { get; set; }

        [DataMember(Order = 4)]
        public string Tenor { get; set; }
    }
}
