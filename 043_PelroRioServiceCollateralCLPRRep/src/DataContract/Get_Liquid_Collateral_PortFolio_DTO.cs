/*
 * Describes one holding in a customer's liquid collateral portfolio as a data contract. It covers
 * units and market price, then currency and FX rate, then HKD values after the lending ratio and
 * the concentration rules. Most members are strings, and the HKD value members are decimals that
 * default to 0 when absent.
 */
using System.Runtime.Serialization;

namespace PelroRio.Service.CollateralCLPRReport.DataContract
{
    [DataContract]
    public class Get_Liquid_Collateral_PortFolio_DTO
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
        /// <summary>
        /// MarketValueHKD is a decimal while MarketValue and FXRate are strings, so the contract
        /// does not tie MarketValueHKD to their product.
        /// </summary>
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
        /// UnitHeldforCoveredcallDQ above, and each pair serializes as two separate elements.
        /// </summary>
        [DataMember]
        public string AmountUnit { get; set; }
        [DataMember]
        public string UnitHeldforCoveredCallDQ { get; set; }
        [DataMember]
        public string ID3_rdparty { get; set; }
        /// <summary>
        /// ValueafterLendingRatioHKD and ValueafterConcRulesHKD differ from
        /// ValueAfterLendingRatioHKD and ValueAfterConcRulesHKD only in the case of one letter.
        /// That gives four independent decimal members, all 0 when absent.
        /// </summary>
        [DataMember]
        public decimal ValueafterLendingRatioHKD { get; set; }
        [DataMember]
        public decimal ValueafterConcRulesHKD { get; set; }
        [DataMember]
        public string LR_CustLevel { get; set; }
        [DataMember]
        public string CR_CustLevel { get; set; }
        [DataMember]
        public string CR_SPRate { get; set; }
        [DataMember]
        public string CR_MoodyRate { get; set; }
        [DataMember]
        public string Sec_GrpOrDesc { get; set; }
        [DataMember]
        public string StandardLendingRatio { get; set; }
        [DataMember]
        public string Collateral_Full_Name { get; set; }
    }
}
