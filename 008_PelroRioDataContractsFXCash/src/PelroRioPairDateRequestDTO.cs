/*
 * Asks about dates for a currency pair: pair and tenor code, entity, product by both code and id,
 * trade date, near-leg value date, source system and mode.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FXCash
{
    [DataContract(Namespace = "http://PelroRio/DataContracts/26/APR/2018/PelroRioPairDateRequestDTO")]
    public class PelroRioPairDateRequestDTO
    {
        #region Private

        #endregion

        #region "Properties"
        [DataMember(Order = 1)]
        public string CurrencyPair { set; get; }

        [DataMember(Order = 2)]
        public string TenorCode { set; get; }

        [DataMember(Order = 3)]
        public long EntityId { set; get; }

        [DataMember(Order = 4)]
        public string ProductCode { set; get; }

        [DataMember(Order = 5)]
        public long ProductId { set; get; }

        /// <summary>
        /// Dates travel as strings, so their format is settled between caller and service rather
        /// than enforced here.
        /// </summary>
        [DataMember(Order = 6)]
        public string TradeDate { set; get; }

        [DataMember(Order = 7)]
        public string NearLegValueDate { set; get; }


        [DataMember(Order = 8)]
        public string SourceSystem { set; get; }


        [DataMember(Order = 9)]
        public string ModeType { set; get; }



        #endregion


    }
}
