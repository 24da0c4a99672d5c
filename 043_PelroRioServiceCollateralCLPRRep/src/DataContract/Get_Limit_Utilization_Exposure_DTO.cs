/*
 * Holds one limit, utilization and exposure row for the report as a data contract. Most figures
 * are strings, but a few amount and margin members are decimals that stay 0 when their element is
 * absent. Several members share a name that differs only in case, and because contract names are
 * case-sensitive each of them is serialized as its own element.
 */
using System.Runtime.Serialization;

namespace PelroRio.Service.CollateralCLPRReport.DataContract
{
    /// <summary>
    /// No DataMember sets Order or Name, so elements are named exactly after the properties. They
    /// are written in ordinal alphabetical order, where uppercase sorts before lowercase; for
    /// example, Exposure comes before exposure.
    /// </summary>
    [DataContract]
    public class Get_Limit_Utilization_Exposure_DTO
    {

        [DataMember]
        public string Ed_ID { get; set; }
        [DataMember]
        public string FacilityType { get; set; }
        [DataMember]
        public string FacilityType1 { get; set; }
        [DataMember]
        public string Limit { get; set; }
        [DataMember]
        public string CleanLimit { get; set; }
        /// <summary>
        /// exposureDescription and reference are distinct from ExposureDescription and Reference
        /// further down. A payload may fill one pair and leave the other null.
        /// </summary>
        [DataMember]
        public string exposureDescription { get; set; }
        [DataMember]
        public string reference { get; set; }
        [DataMember]
        public string Ccy { get; set; }
        [DataMember]
        public string exposure_code { get; set; }
        [DataMember]
        public string Num6 { get; set; }
        [DataMember]
        public string Exposure_chk { get; set; }
        /// <summary>
        /// exposure is text, while Exposure further down is a decimal; the two are separate members
        /// with separate elements.
        /// </summary>
        [DataMember]
        public string exposure { get; set; }
        [DataMember]
        public string FXRate1 { get; set; }
        /// <summary>
        /// totLimit and totlimit differ only in case and map to two separate elements.
        /// </summary>
        [DataMember]
        public string totLimit { get; set; }
        [DataMember]
        public string MarginCollateralRequired { get; set; }
        [DataMember]
        public string AvailLimit_dup { get; set; }
        /// <summary>
        /// This is a decimal member, so when its element is missing on deserialization it stays 0
        /// rather than null. A zero here cannot tell absent data from a real zero amount.
        /// </summary>
        [DataMember]
        public decimal GrdMargColl { get; set; }
        [DataMember]
        public decimal Limit_liq { get; set; }
        [DataMember]
        public string FXRate { get; set; }
        [DataMember]
        public string CurrOrder { get; set; }
        [DataMember]
        public decimal LimitUsed { get; set; }
        [DataMember]
        public string Limit_Expo_Map { get; set; }
        [DataMember]
        public string Exp_Source { get; set; }
        [DataMember]
        public string Limit_Source { get; set; }
        [DataMember]
        public string Priority { get; set; }
        [DataMember]
        public string ExposureOrigCcy { get; set; }
        [DataMember]
        public string LimitEarmark { get; set; }

        [DataMember]
        public string ExposureDescription { get; set; }
        [DataMember]
        public string Reference { get; set; }

        [DataMember]
        public string AvailableLimitOrLimitExcess { get; set; }
        [DataMember]
        public string LonableAmount { get; set; }

        [DataMember]
        public decimal Exposure { get; set; }

        [DataMember]
        public string MarginCollateralReq { get; set; }

        /// <summary>
        /// This is the decimal counterpart of the string AvailableLimitOrLimitExcess. Nothing in
        /// the contract keeps the two values in step.
        /// </summary>
        [DataMember]
        public decimal AvailableLimitOrLimitExcess1 { get; set; }

        [DataMember]
        public decimal FloatingPNL { get; set; }
        [DataMember]
        public decimal Initial_Margin { get; set; }

        [DataMember]
        public string PPD_Link_No { get; set; }

        [DataMember]
        public string totlimit { get; set; }
        [DataMember]
        public string AggregateIM { get; set; }
        [DataMember]
        public string AggregateMTM { get; set; }
        [DataMember]
        public string AggregateMM { get; set; }
        [DataMember]
        public string Desc { get; set; }

        [DataMember]
        public string ExpoAmt { get; set; }
        [DataMember]
        public string Char3 { get; set; }
        [DataMember]
        public string TotalNttededAMt { get; set; }
        /// <summary>
        /// NettedAmount is a decimal while TotalNttededAMt is a string; they are independent
        /// members.
        /// </summary>
        [DataMember]
        public decimal NettedAmount { get; set; }
        [DataMember]
        public string date3 { get; set; }
        [DataMember]
        public string Char2 { get; set; }
        [DataMember]
        public string CustomerGroupID { get; set; }
        /// <summary>
        /// The _NonLiq members sit alongside their unsuffixed counterparts as separate text values.
        /// Limit_NONliq is a string, while Limit_liq is a decimal.
        /// </summary>
        [DataMember]
        public string AvailableLimitOrLimitExcess_NonLiq { get; set; }
        [DataMember]
        public string MarginCollateralRequired_NonLiq { get; set; }
        [DataMember]
        public string TotExposure { get; set; }
        [DataMember]
        public string DataColumn2 { get; set; }
        [DataMember]
        public string TotalLimUsed { get; set; }
        [DataMember]
        public string Limit_NONliq { get; set; }

        [DataMember]
        public string MTMAfterCollOpt_HKD { get; set; }
        [DataMember]
        public string totLimit_NonLiq { get; set; }


        /// <summary>
        /// Customer_ID and custid, Ccy and expccy, and ExpoAmt and expamt are separate members, and
        /// nothing here links their values.
        /// </summary>
        [DataMember]
        public string Customer_ID { get; set; }
        [DataMember]
        public string IM { get; set; }
        [DataMember]
        public string eorc { get; set; }
        [DataMember]
        public string expid { get; set; }
        [DataMember]
        public string rawid { get; set; }
        [DataMember]
        public string custid { get; set; }
        [DataMember]
        public string custdir { get; set; }
        [DataMember]
        public string expccy { get; set; }
        [DataMember]
        public string expamt { get; set; }
        [DataMember]
        public string expenddate { get; set; }
        [DataMember]
        public string nettingresult { get; set; }
        [DataMember]
        public string FWC_Netted_YN { get; set; }
        [DataMember]
        public string char1 { get; set; }
        [DataMember]
        public string AccountNo { get; set; }
    }
}
