/*
 * Describes one deal leg in full: its deal numbers, direction and type, rates, notional, barriers
 * and premiums, its option and investment terms, dates, accounts, staff, customer and product
 * codes. Every member is a string, so amounts, rates and dates pass through as text. Parsing and
 * format checks fall to the code that reads them. No member sets Order, so the serialized sequence
 * is alphabetical by name.
 */
using System.Runtime.Serialization;
namespace PelroRio.Service.FXCommonFunction
{
    [DataContract]
    public class DC_LegDetails
    {
        [DataMember]
        public string misc_long4 { get; set; }
        /// <summary>
        /// Deal_No and FXD_Deal_No are separate members, so one can be set without the other. A
        /// reader must pick the number it needs.
        /// </summary>
        [DataMember]
        public string Deal_No { get; set; }
        [DataMember]
        public string Deal_Dir { get; set; }
        [DataMember]
        public string Deal_type { get; set; }
        [DataMember]
        public string Mkt_Spot { get; set; }
        [DataMember]
        public string Deal_rate { get; set; }
        [DataMember]
        public string FX_Notional_Amt { get; set; }
        [DataMember]
        public string FX_Base_Ccy { get; set; }
        /// <summary>
        /// Market and customer premium amounts are kept apart. Any difference between them is left
        /// to whoever reads both.
        /// </summary>
        [DataMember]
        public string Mkt_Prem_Amt { get; set; }
        [DataMember]
        public string Customer_Prem_Amt { get; set; }
        [DataMember]
        public string Lower_Barrier { get; set; }
        [DataMember]
        public string Upper_Barrier { get; set; }
        /// <summary>
        /// The client and IB premium directions are independent strings. Nothing here ties one to
        /// the other or limits their values.
        /// </summary>
        [DataMember]
        public string ClientPremDir { get; set; }
        [DataMember]
        public string Prem_Ccy { get; set; }
        [DataMember]
        public string IBPremDir { get; set; }
        [DataMember]
        public string FXD_Deal_No { get; set; }
        [DataMember]
        public string Booking_Center { get; set; }
        [DataMember]
        public string Option_Type { get; set; }
        [DataMember]
        public string Investment_Currency { get; set; }
        [DataMember]
        public string Notional { get; set; }
        [DataMember]
        public string Investment_Period_Days { get; set; }
        [DataMember]
        public string Spot_Rate { get; set; }
        [DataMember]
        public string Strike_Rate { get; set; }
        [DataMember]
        public string Strike_Points { get; set; }
        [DataMember]
        public string Board_Rate { get; set; }
        [DataMember]
        public string Premium_Percentage { get; set; }
        [DataMember]
        public string Enhanced_Yield { get; set; }
        [DataMember]
        public string Margin_PA { get; set; }
        [DataMember]
        public string Option_Cut { get; set; }
        [DataMember]
        public string Price_Provider { get; set; }
        [DataMember]
        public string Trade_Date { get; set; }
        [DataMember]
        public string Value_Date { get; set; }
        /// <summary>
        /// There are three account members: a debit in the investment currency, and credits in the
        /// investment and the alternate currency.
        /// </summary>
        [DataMember]
        public string Debit_Account_InvCcy { get; set; }
        [DataMember]
        public string Credit_Account_InvCcy { get; set; }
        [DataMember]
        public string Credit_Account_AltCcy { get; set; }

        [DataMember]
        public string Branch { get; set; }
        [DataMember]
        public string RM_Main { get; set; }
        [DataMember]
        public string RM_Dealing { get; set; }
        [DataMember]
        public string Remark { get; set; }
        [DataMember]
        public string Customer_Name { get; set; }
        [DataMember]
        public string CIF_Code { get; set; }
        [DataMember]
        public string Client_Type { get; set; }
        [DataMember]
        public string Deal_Pair { get; set; }
        [DataMember]
        public string Margin_In_USD { get; set; }
        /// <summary>
        /// The dates are text like the amounts, so their format is whatever the sender writes.
        /// </summary>
        [DataMember]
        public string Fixing_Date { get; set; }
        [DataMember]
        public string Maturity_Date { get; set; }
        [DataMember]
        public string MX_Trade_ID { get; set; }
        [DataMember]
        public string FX_Product_Code { get; set; }
    }
}
