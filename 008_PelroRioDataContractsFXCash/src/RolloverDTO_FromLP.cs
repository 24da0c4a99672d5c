/*
 * Defines a rollover request contract and a reply holding NewRate and PLAmount, each in its own
 * XML namespace. Rates, amounts and tenor days are non-nullable decimals, so an omitted one
 * arrives as 0. TradeDate and MaturityDate are plain strings with no format fixed here. No member
 * sets Order, so DataContractSerializer writes members alphabetically, for example BuyAmount
 * before Closerate.
 */
using System;
using System.Runtime;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FXCash
{
    [DataContract(Namespace = "http://PelroRio/DataContracts/29/JAN/2019/RolloverDTO_FromLP")]
    public class RolloverDTO_FromLP
    {
        [DataMember]
        public Decimal DealRate { get; set; }

        [DataMember]
        public String ProductCode { get; set; }

        [DataMember]
        public Decimal CoverSwap { get; set; }

        [DataMember]
        public Decimal Closerate { get; set; }
        [DataMember]
        public Decimal Spread { get; set; }

        [DataMember]
        public String PLCcy { get; set; }

        [DataMember]
        public String BuyCcy { get; set; }

        [DataMember]
        public String SellCcy { get; set; }

        [DataMember]
        public Decimal BuyAmount { get; set; }

        [DataMember]
        public Decimal SellAmount { get; set; }

        [DataMember]
        public String StandardCcyPair { get; set; }//rates ccy
        
        [DataMember]
        public Decimal CoverRate { get; set; }

        [DataMember]
        public Decimal TenorDays { get; set; }

        [DataMember]
        public String TradeDate { get; set; }
        [DataMember]
        public String MaturityDate { get; set; } //VDate

        /// <summary>
        /// OrgBuyAmt and OrgSellAmt are held apart from BuyAmount and SellAmount, and nothing here
        /// derives one pair from the other.
        /// </summary>
        [DataMember]
        public Decimal OrgBuyAmt { get; set; }

        [DataMember]
        public Decimal OrgSellAmt { get; set; }
    }

    [DataContract(Namespace = "http://PelroRio/DataContracts/29/JAN/2019/RolloverDTO_FromLPResponse")]
    public class RolloverDTO_FromLPResponse
    {
        [DataMember]
        public Decimal NewRate { get; set; }

        [DataMember]
        public Decimal PLAmount { get; set; }
    }
}
