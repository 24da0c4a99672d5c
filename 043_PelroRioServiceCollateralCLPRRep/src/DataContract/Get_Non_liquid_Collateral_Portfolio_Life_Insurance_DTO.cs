/*
 * Describes one life insurance holding in a customer's non-liquid collateral portfolio as a data
 * contract. It carries the same unit, price, FX and HKD value fields as the other non-liquid
 * contract in this document, plus a customer group identifier. Unlike that contract, it has no
 * StandardLendingRatio member.
 */
using System.Runtime.Serialization;

namespace PelroRio.Service.CollateralCLPRReport.DataContract
{
    [DataContract]
    public class Get_Non_liquid_Collateral_Portfolio_Life_Insurance_DTO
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
        /// UnitHeldforCoveredcallDQ above, so each pair yields two elements.
        /// </summary>
        [DataMember]
        public string AmountUnit { get; set; }
        [DataMember]
        public string UnitHeldforCoveredCallDQ { get; set; }
        /// <summary>
        /// Mkt_PriceOrg is declared before Mkt_ValueOrg here, but the serialized order is
        /// alphabetical, so declaration order does not change the output.
        /// </summary>
        [DataMember]
        public string Mkt_PriceOrg { get; set; }
        [DataMember]
        public string Mkt_ValueOrg { get; set; }
        /// <summary>
        /// ValueafterLendingRatioHKD is a decimal separate from ValueAfterLendingRatioHKD and
        /// defaults to 0 when its element is missing.
        /// </summary>
        [DataMember]
        public decimal ValueafterLendingRatioHKD { get; set; }
        [DataMember]
        public string ID3_rdparty { get; set; }
        [DataMember]
        public string LR_CustLevel { get; set; }
        [DataMember]
        public string CR_CustLevel { get; set; }
        [DataMember]
        public string CR_MoodyRate { get; set; }
        [DataMember]
        public string CR_SPRate { get; set; }
        [DataMember]
        public string Sec_GrpOrDesc { get; set; }
        [DataMember]
        public decimal ValueafterConcRulesHKD { get; set; }
        /// <summary>
        /// CustomerGroupID is a plain string, and the contract does not relate it to Customer_ID.
        /// </summary>
        [DataMember]
        public string CustomerGroupID { get; set; }
    }
}
