/*
 * Carries a price-provider query: product code, entity id, pair code and a best-price-only flag.
 * The flag is a plain bool, so an omitted value reads as false.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FXCash
{
    #region Provider Request

    [DataContract(Namespace = "http://PelroRio/DataContracts/04/May/2018/PriceProviderRequestDTO")]
    public class PriceProviderRequestDTO
    {

        [DataMember(Order = 1)]
        public string ProductCode { set; get; }

        [DataMember(Order = 2)]
        public long EntityId { set; get; }

        [DataMember(Order = 3)]
        public bool ConsideredForBestPriceOnly { set; get; }

        [DataMember(Order = 4)]
        public string PairCode { set; get; }
    }

    #endregion

}
