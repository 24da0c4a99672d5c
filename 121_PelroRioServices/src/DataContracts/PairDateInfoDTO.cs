/*
 * Groups a trade date with three DateInfoDTO records: one for the pair and one each for its left
 * and right sides.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.DataContracts
{
    [Serializable]
    [DataContract(Namespace = "http://PelroRio/DataContracts/20/MAR/2018/PairDateInfoDTO")]
    public class PairDateInfoDTO
    {
        /// <summary>
        /// Sets the trade date and an empty DateInfoDTO in each holder, so callers can fill them
        /// directly. Deserialization skips this constructor, so absent members stay null.
        /// </summary>
        public PairDateInfoDTO(string CurrencyPair,DateTime TradeDate)
        {
            this.TradeDate = TradeDate;
            this.PairDateInfo = new DateInfoDTO();
            this.LHSPairDateInfo = new DateInfoDTO();
            this.RHSPairDateInfo = new DateInfoDTO();
            
        }

        [DataMember(Order = 1)]
        public DateTime TradeDate { get; set; }

        [DataMember(Order = 2)]
        public DateInfoDTO PairDateInfo { get; set; }



        [DataMember(Order = 5)]
        public DateInfoDTO LHSPairDateInfo { get; set; }


        [DataMember(Order = 8)]
        public DateInfoDTO RHSPairDateInfo { get; set; }


       
    }
}
