/*
 * Groups the dates for a currency pair under one trade date, holding separate DateInfoDTO objects
 * for the pair and for its left and right sides.
 */
namespace PelroRio.DataContracts.FXCash
{
    using System;

    [Serializable]
    [System.Runtime.Serialization.DataContractAttribute(Namespace = "http://PelroRio/DataContracts/20/MAR/2018/PairDateInfoDTO")]
    public class PairDateInfoDTO
    {
        /// <summary>
        /// DataContractSerializer creates instances without running this constructor, so after
        /// deserialization any of the three date objects missing from the input is null.
        /// </summary>
        public PairDateInfoDTO(string CurrencyPair, DateTime TradeDate)
        {
            this.TradeDate = TradeDate;
            PairDateInfo = new DateInfoDTO();
            LHSPairDateInfo = new DateInfoDTO();
            RHSPairDateInfo = new DateInfoDTO();
        }

        [System.Runtime.Serialization.DataMember(Order = 1)]
        public DateTime TradeDate
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMember(Order = 2)]
        public DateInfoDTO PairDateInfo
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMember(Order = 5)]
        public DateInfoDTO LHSPairDateInfo
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMember(Order = 8)]
        public DateInfoDTO RHSPairDateInfo
        {
            get;
            set;
        }
    }
}
