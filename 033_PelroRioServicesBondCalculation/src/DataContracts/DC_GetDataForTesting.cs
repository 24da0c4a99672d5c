/*
 * Holds one record of bond reference and market data as a WCF data contract. The record covers
 * identifiers, coupon type and frequency, last and next coupon dates, day count, maturity and call
 * dates, ask and bid prices and yields, accrued interest and days accrued, rounding and par
 * amount. The uppercase, underscored member names become the serialized element names unchanged
 * and case-sensitive, so renaming a property changes the wire format. Every field, including dates
 * and numbers, is a string, so the class neither parses nor validates any value, and a missing
 * entry arrives as null.
 */
using System.Data.SqlClient;
using System.Runtime.Serialization;

namespace PelroRio.Services.BondCalculation.DataContracts
{
    [DataContract]
    public class DC_GetDataForTesting
    {
        [DataMember]
        public string Note_Master_Id { get; set; }
        [DataMember]
        public string ISIN { get; set; }
        [DataMember]
        public string Coupon_PaymentType { get; set; }
        [DataMember]
        public string Template_ID { get; set; }
        [DataMember]
        public string Currency { get; set; }
        /// <summary>
        /// Ask-side and bid-side prices and yields are separate members, YLD_*_ASK and PX_ASK here
        /// and their _BID counterparts further down. A consumer comparing against one side must
        /// read the matching set.
        /// </summary>
        [DataMember]
        public string YLD_YTP_ASK { get; set; }
        [DataMember]
        public string YLD_YTM_ASK { get; set; }
        [DataMember]
        public string YLD_CNV_ASK { get; set; }
        [DataMember]
        public string YLD_YTC_ASK { get; set; }
        [DataMember]
        public string INT_ACC { get; set; }
        [DataMember]
        public string DAYS_ACC { get; set; }
        [DataMember]
        public string CALC_TYP_DES { get; set; }
        [DataMember]
        public string PX_ASK { get; set; }
        [DataMember]
        public string SETTLE_DT { get; set; }
        [DataMember]
        public string DAY_CNT { get; set; }
        [DataMember]
        public string Coupon_Frequency { get; set; }
        [DataMember]
        public string NM_Last_Coupon_Date { get; set; }
        [DataMember]
        public string NM_Next_Coupon_Date { get; set; }
        [DataMember]
        public string CNTRY_OF_DOMICILE { get; set; }
        [DataMember]
        public string Interest_Rate { get; set; }
        [DataMember]
        public string Maturity_Date { get; set; }
        [DataMember]
        public string NXT_CALL_DT { get; set; }
        [DataMember]
        public string PENULTIMATE_CPN_DT { get; set; }
        [DataMember]
        public string PCT_PAR_QUOTED { get; set; }
        [DataMember]
        public string PX_BID { get; set; }
        [DataMember]
        public string YLD_YTP_BID { get; set; }
        [DataMember]
        public string YLD_YTM_BID { get; set; }
        [DataMember]
        public string YLD_CNV_BID { get; set; }
        [DataMember]
        public string YLD_YTC_BID { get; set; }
        [DataMember]
        public string Rounding { get; set; }
        [DataMember]
        public string PAR_AMT { get; set; }
    }
}
