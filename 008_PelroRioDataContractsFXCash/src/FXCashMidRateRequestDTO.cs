/*
 * Asks for the mid rate of one currency pair for a given tenor and product, stating the login and
 * the entity the request is made for.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FXCash
{
    [DataContract(Namespace = "http://PelroRio/DataContracts/19/JUL/2018/FXCashMidRateRequestDTO")]
    public class FXCashMidRateRequestDTO
    {
        [DataMember(Order = 1)]
        public string CurrencyPair { get; set; }
        [DataMember(Order = 2)]
        public string TenorCode { get; set; }
        [DataMember(Order = 3)]
        public string ProductCode { get; set; }
        [DataMember(Order = 4)]
        public string LoginID { get; set; }
        [DataMember(Order = 5)]
        public long EntityID { get; set; }
    }
}
