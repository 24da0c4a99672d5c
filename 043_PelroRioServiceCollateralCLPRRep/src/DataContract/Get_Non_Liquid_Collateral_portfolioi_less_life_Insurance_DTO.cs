/*
 * Describes one holding in a customer's non-liquid collateral portfolio, excluding life insurance,
 * as a data contract. It covers units, price, currency and FX rate, then HKD values after the
 * lending ratio and the concentration rules. It also carries Mkt_ValueOrg and Mkt_PriceOrg and a
 * customer group identifier. Strings dominate, and the HKD value members are decimals.
 */
using System.Runtime.Serialization;

namespace PelroRio.Service.CollateralCLPRReport.DataContract
{
    [DataContract]
    public class Get_Non_Liquid_Collateral_portfolioi_less_life_Insurance_DTO
    {
        [DataMember]
        public string collateral_code { get; set; }
        [DataMember]
        public string Customer_ID { get; set; }
        [DataMember]
        public string CD_Id { get; set; }
        [DataMember]
        public string CollateralType { get; set; }
        [DataMember]
        public string StockCode { get; set; }
        [DataMember]
        public string CollateralName { get; set; }
        [DataMember]
        public string Amountunit { get; set; }
        [DataMember]
        public string UnitHeldforCoveredcallDQ { get; set; }
        [DataMember]
        public string LendingRatio { get; set; }
        [DataMember]
        public string MarketPrice { get; set; }
        [DataMember]
        public string MarketValue { get; set; }
        [DataMember]
        public string Ccy { get; set; }
        [DataMember]
        public string FXRate { get; set; }
        [DataMember]
        public decimal MarketValueHKD { get; set; }
        [DataMember]
        public decimal ValueAfterLendingRatioHKD { get; set; }
        [DataMember]
        public decimal ValueAfterConcRulesHKD { get; set; }
        [DataMember]
        public string thirdrdparty { get; set; }
        [DataMember]
        public string coll_source { get; set; }
        [DataMember]
        public string Weighting { get; set; }
        [DataMember]
        public string IL_Conc_Last_Updated_Rule_ID { get; set; }
        [DataMember]
        public string Lending_ratio_ID { get; set; }
        /// <summary>
        /// AmountUnit and UnitHeldforCoveredCallDQ differ only in case from Amountunit and
        /// UnitHeldforCoveredcallDQ, so each serializes as a separate element.
        /// </summary>
        [DataMember]
        public string AmountUnit { get; set; }
        [DataMember]
        public string UnitHeldforCoveredCallDQ { get; set; }
        /// <summary>
        /// Mkt_ValueOrg and Mkt_PriceOrg are text members independent of MarketValue and
        /// MarketPrice; nothing here relates their values.
        /// </summary>
        [DataMember]
        public string Mkt_ValueOrg { get; set; }
        [DataMember]
        public string Mkt_PriceOrg { get; set; }
        /// <summary>
        /// ValueafterLendingRatioHKD is a separate decimal from ValueAfterLendingRatioHKD, since
        /// only the case of one letter differs. Both default to 0 when absent.
        /// </summary>
        [DataMember]
        public decimal ValueafterLendingRatioHKD { get; set; }
        [DataMember]
        public string ID3_rdparty { get; set; }
        [DataMember]
        public string CR_CustLevel { get; set; }
        [DataMember]
        public string LR_CustLevel { get; set; }
        [DataMember]
        public string CR_SPRate { get; set; }
        [DataMember]
        public string CR_MoodyRate { get; set; }
        [DataMember]
        public string StandardLendingRatio { get; set; }
        [DataMember]
        public string Sec_GrpOrDesc { get; set; }
        /// <summary>
        /// ValueafterConcRulesHKD is likewise separate from ValueAfterConcRulesHKD, and both are
        /// decimals.
        /// </summary>
        [DataMember]
        public decimal ValueafterConcRulesHKD { get; set; }
        [DataMember]
        public string CustomerGroupID { get; set; }
    }
}
