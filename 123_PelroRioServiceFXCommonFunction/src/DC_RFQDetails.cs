/*
 * Carries one RFQ record. It holds currencies, rates and tenor, principal and spread inputs,
 * option and deposit dates, interest rates and volatility, premiums in percent, amounts and pips,
 * barriers and their styles, strike limits, party and staff names, remarks, and links to a parent
 * RFQ and a deal. Every member is text and none sets Order, so DataContractSerializer writes them
 * alphabetically by name. A sender must keep that sequence. A member that is not sent arrives as
 * null.
 */
using System.Runtime.Serialization;
namespace PelroRio.Service.FXCommonFunction
{
    [DataContract]
    public class DC_RFQDetails
    {
        [DataMember]
        public string RFQ_ID { get; set; }
        [DataMember]
        public string Deposit_Ccy { get; set; }
        [DataMember]
        public string Alternate_Ccy { get; set; }
        [DataMember]
        public string Strike_Rate { get; set; }
        [DataMember]
        public string Spot_Rate { get; set; }
        [DataMember]
        public string Input_Tenure { get; set; }
        [DataMember]
        public string Deposit_Days { get; set; }
        [DataMember]
        public string Option_Class { get; set; }
        [DataMember]
        public string Input_Principal { get; set; }
        [DataMember]
        public string Principal_Amt { get; set; }
        /// <summary>
        /// Default_Spread_YN is plain text. No rule here limits it to two values, and Spread_PA and
        /// Spread_Amt are filled independently of it.
        /// </summary>
        [DataMember]
        public string Default_Spread_YN { get; set; }
        [DataMember]
        public string Spread_PA { get; set; }
        [DataMember]
        public string Spread_Amt { get; set; }
        /// <summary>
        /// Target_Solve_Field is a free string. Which figure a reader solves for is not fixed by
        /// this type.
        /// </summary>
        [DataMember]
        public string Target_Solve_Field { get; set; }
        [DataMember]
        public string Deal_Pair { get; set; }
        [DataMember]
        public string Option_Start_Date { get; set; }
        [DataMember]
        public string Option_Expiry_Date { get; set; }
        [DataMember]
        public string Deposit_Start_Date { get; set; }
        [DataMember]
        public string Deposit_End_Date { get; set; }
        /// <summary>
        /// The per-annum rates for each side, the volatility and the premium percentage all travel
        /// as text. Decimal separators and precision therefore pass through unchanged.
        /// </summary>
        [DataMember]
        public string IR1_Call_Ccy_PA { get; set; }
        [DataMember]
        public string IR2_Put_Ccy_PA { get; set; }
        [DataMember]
        public string Volatility_PA { get; set; }
        [DataMember]
        public string Premium_PC { get; set; }
        [DataMember]
        public string Option_Days { get; set; }
        [DataMember]
        public string Repayment1_Amt { get; set; }
        [DataMember]
        public string Repayment2_Amt { get; set; }
        [DataMember]
        public string Entity_ID { get; set; }
        [DataMember]
        public string Entity_Name { get; set; }
        [DataMember]
        public string Customer_ID { get; set; }
        [DataMember]
        public string Customer_Name { get; set; }
        [DataMember]
        public string User_Action { get; set; }
        [DataMember]
        public string OptionNotional { get; set; }
        [DataMember]
        public string OptionUpperBarrier { get; set; }
        [DataMember]
        public string OptionLowerBarrier { get; set; }
        [DataMember]
        public string Product_Id { get; set; }
        [DataMember]
        public string OptionCut { get; set; }
        [DataMember]
        public string RFQ_Cust_Prem_Pct1 { get; set; }
        [DataMember]
        public string RFQ_Cust_Prem_Amt1 { get; set; }
        /// <summary>
        /// These pips members lack the leading s used by the matching members of
        /// DC_OPTPremiumCalculationResp. Because the names differ on the wire, a value moves
        /// between the two types only by explicit copying.
        /// </summary>
        [DataMember]
        public string CptyPremiumInPips { get; set; }
        [DataMember]
        public string CustPremiumInPips { get; set; }
        [DataMember]
        public string SpreadInPips { get; set; }
        [DataMember]
        public string RFQ_KI_Style { get; set; }
        [DataMember]
        public string RFQ_KO_Style { get; set; }
        [DataMember]
        public string Market_Premium_PC { get; set; }
        [DataMember]
        public string RFQ_Mkt_Prem_Amt1 { get; set; }
        [DataMember]
        public string RFQ_Mkt_Prem_Amt2 { get; set; }
        [DataMember]
        public string Contract_Summary { get; set; }
        [DataMember]
        public string PayReceiveDirection { get; set; }
        [DataMember]
        public string CustPayReceiveDir { get; set; }
        /// <summary>
        /// Minimum and maximum strikes for calls and for puts are stored side by side. This type
        /// does not check that a minimum lies below its maximum.
        /// </summary>
        [DataMember]
        public string MinimumStrikeRate { get; set; }
        [DataMember]
        public string MaximumStrikeRate { get; set; }
        [DataMember]
        public string PutMinimumStrikeRate { get; set; }
        [DataMember]
        public string PutMaximumStrikeRate { get; set; }
        [DataMember]
        public string RFQ_Price_Provider_ID { get; set; }
        [DataMember]
        public string Product_Code { get; set; }
        [DataMember]
        public string RFQ_Deal_Dir { get; set; }
        [DataMember]
        public string RFQ_Prem_Ccy { get; set; }
        [DataMember]
        public string Book_Name { get; set; }
        [DataMember]
        public string Dealer_Name { get; set; }
        [DataMember]
        public string Officer_Name { get; set; }
        [DataMember]
        public string RM_Name { get; set; }
        [DataMember]
        public string Remark_Txt { get; set; }
        [DataMember]
        public string Dealer_Remark { get; set; }
        [DataMember]
        public string Product_Name { get; set; }
        [DataMember]
        public string Profit_USD_Amt { get; set; }
        /// <summary>
        /// ParentRFQNumber and ParentRFQIBPremium relate this RFQ to a parent, and DealNum holds a
        /// deal number. Any of them may be null when not sent.
        /// </summary>
        [DataMember]
        public string ParentRFQNumber { get; set; }
        [DataMember]
        public string DealNum { get; set; }
        [DataMember]
        public string DI_YN { get; set; }
        [DataMember]
        public string AutoManual_Type { get; set; }
        [DataMember]
        public string CAI_ID { get; set; }
        [DataMember]
        public string RM_Remark { get; set; }
        /// <summary>
        /// Bid and ask rates are separate text members. Any spread between them is not computed
        /// here.
        /// </summary>
        [DataMember]
        public string Bid_Rate { get; set; }
        [DataMember]
        public string Ask_Rate { get; set; }
        /// <summary>
        /// LockStatusMsg is text rather than a flag, so readers must interpret the message itself.
        /// </summary>
        [DataMember]
        public string LockStatusMsg { get; set; }
        [DataMember]
        public string ParentRFQIBPremium { get; set; }
    }

}
