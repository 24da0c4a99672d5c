/*
 * Describes a request for tradable currency pairs by currency option, currency, product code and
 * entity, plus a mode string. EntityID is a non-nullable long, so an omitted value arrives as
 * zero.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FXCash
{
    #region Request

    [DataContract(Namespace = "http://PelroRio/DataContracts/11/APR/2018/EntityTradablePairsRequestDTO")]
    public class EntityTradablePairsRequestDTO
    {
        [DataMember(Order = 1)]
        public string CCYOption { set; get; }

        [DataMember(Order = 2)]
        public string Currency { set; get; }

        [DataMember(Order = 3)]
        public string ProductCode { set; get; }

        [DataMember(Order = 4)]
        public long EntityID { set; get; }

        [DataMember(Order = 5)]
        public string Mode { set; get; }
    }

    #endregion
}
