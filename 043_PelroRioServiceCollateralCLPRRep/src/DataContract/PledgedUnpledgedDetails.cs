/*
 * Lists one pledged or unpledged collateral holding with its deal status, units, currency, market
 * price and value, FX rate, lending ratio and HKD values.
 */
using System.Runtime.Serialization;

namespace PelroRio.Service.CollateralCLPRReport.DataContract
{
    [DataContract]
    public class PledgedUnpledgedDetails
    {
        [DataMember]
        public string DealStatus { get; set; }
        [DataMember]
        public string CollateralType { get; set; }
        [DataMember]
        public string StockCode { get; set; }
        [DataMember]
        public string CollateralName { get; set; }
        [DataMember]
        public string AmountUnit { get; set; }
        [DataMember]
        public string CCY { get; set; }
        [DataMember]
        public string MarketPrice { get; set; }
        [DataMember]
        public string Marketvalue { get; set; }
        [DataMember]
        public string FXRate { get; set; }
        /// <summary>
        /// Only MarketValueHKD and ValueafterLendingRatioHKD are decimals, and they stay 0 when
        /// absent. Every other member is text, including Marketvalue, whose element name keeps its
        /// lowercase v.
        /// </summary>
        [DataMember]
        public decimal MarketValueHKD { get; set; }
        [DataMember]
        public string LendingRatio { get; set; }

        [DataMember]
        public decimal ValueafterLendingRatioHKD { get; set; }
    }
}
