/*
 * Log row for a deal that used a promotion code. It holds the deal, customer, pair, product,
 * promotion code and spread, the rate and amount, who entered the deal and when, and settlement,
 * book and reason fields.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.PromotionCode
{
    [DataContract]
    public class PromotionLogDetails
    {

        [DataMember]
        public Int64 BCFX_Deal_NO { get; set; }

        [DataMember]
        public DateTime Trade_Date { get; set; }

        [DataMember]
        public string Bank_Dir { get; set; }

        [DataMember]
        public Int64 Customer_Id { get; set; }

        [DataMember]
        public string Customer_Name { get; set; }

        [DataMember]
        public string Deal_Pair { get; set; }

        /// <summary>
        /// Amount_CCY1, OrgAmtCCY1 and Deal_Rate are strings, while DecimalAmount and DecimalRate
        /// are doubles, so the same kind of figure can arrive in both forms. This type does not
        /// keep the two forms in step.
        /// </summary>
        [DataMember]
        public string Amount_CCY1 { get; set; }

        [DataMember]
        public string Product_Type { get; set; }

        [DataMember]
        public string Product { get; set; }

        [DataMember]
        public string Promotion_Code { get; set; }

        [DataMember]
        public Double Spread { get; set; }

        [DataMember]
        public string Deal_Rate { get; set; }

        [DataMember]
        public string Entered_By { get; set; }

        [DataMember]
        public DateTime Entered_At { get; set; }

        [DataMember]
        public double DecimalAmount { get; set; }

        [DataMember]
        public double DecimalRate { get; set; }

        [DataMember]
        public string Code { get; set; }

        [DataMember]
        public string DFM_SettledYN { get; set; }

        [DataMember]
        public string Book_Name { get; set; }

        [DataMember]
        public string Reason_Code { get; set; }

        [DataMember]
        public string OrgAmtCCY1 { get; set; }

        [DataMember]
        public double Counter_rate { get; set; }

    }
}
