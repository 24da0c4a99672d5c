/*
 * Defines two serializable record shapes, nested in the shared PelroRioBondsCommonTblDataContracts
 * container, that carry note deal rows and note order requests. Both are plain property bags.
 * Every member is an auto-implemented get/set property with no validation, defaulting or
 * cross-field logic, so whatever a caller assigns is exactly what gets serialized. Each property
 * is marked [DataMember] with no Name or Order, so its C# name is its wire name and the serializer
 * emits members alphabetically, not in declaration order. There is no shared state and no required
 * call order: an instance is filled by setting properties in any order before serialization.
 */
using System;
using System.Runtime.Serialization;


namespace PelroRio.DataContracts.APIBonds
{
    public partial class PelroRioBondsCommonTblDataContracts
    {
        #region "DataContracts RePublishLTNote"


        #region "Note_Deals"
        public partial class Note_Deals
        {
            /// <summary>
            /// Because DataMember gives no Name, renaming any property here changes its serialized
            /// element name, and peers still sending the old name stop binding to it. Reordering
            /// declarations is harmless because wire order is alphabetical.
            /// </summary>
            [DataMember]
            public string NDL_Customer_Credit_Cash_AC_Remark { get; set; }
            /// <summary>
            /// The NDL_Customer_ members form per-purpose cash account groups (Credit, Sec, Payout,
            /// Residual), scattered through the class. Credit, Sec and Payout each have Type,
            /// Number, Ccy, Amount and Remark; Residual has Number, Amount, Ccy and Remark but no
            /// Type member.
            /// </summary>
            [DataMember]
            public string NDL_Customer_Residual_Cash_AC_Remark { get; set; }
            [DataMember]
            public string NDL_Collateralised_By { get; set; }
            [DataMember]
            public string NDL_Customer_Sec_Cash_AC_Type { get; set; }
            [DataMember]
            public string NDL_Customer_Sec_Cash_AC_Number { get; set; }
            [DataMember]
            public string NDL_Customer_Sec_Cash_AC_Ccy { get; set; }
            /// <summary>
            /// Account amounts in these groups are strings, not doubles, so no numeric check or
            /// format is applied here. Text such as "1,000.50" passes through unchanged, and any
            /// parsing, including culture-specific separators, happens wherever the value is read.
            /// </summary>
            [DataMember]
            public string NDL_Customer_Sec_Cash_AC_Amount { get; set; }
            [DataMember]
            public string NDL_Customer_Sec_Cash_AC_Remark { get; set; }
            [DataMember]
            public string NDL_Customer_Payout_Cash_AC_Type { get; set; }
            [DataMember]
            public string NDL_Customer_Payout_Cash_AC_Number { get; set; }
            [DataMember]
            public string NDL_Customer_Payout_Cash_AC_Ccy { get; set; }
            [DataMember]
            public string NDL_Customer_Payout_Cash_AC_Amount { get; set; }
            [DataMember]
            public string NDL_Customer_Payout_Cash_AC_Remark { get; set; }
            [DataMember]
            public string NDL_Customer_Credit_Cash_AC_Type { get; set; }
            [DataMember]
            public string NDL_Customer_Credit_Cash_AC_Number { get; set; }
            [DataMember]
            public string NDL_Customer_Credit_Cash_AC_Ccy { get; set; }
            [DataMember]
            public string NDL_Customer_Credit_Cash_AC_Amount { get; set; }
            [DataMember]
            public string NDL_Customer_Residual_Cash_AC_Number { get; set; }
            [DataMember]
            public string NDL_Customer_Residual_Cash_AC_Amount { get; set; }
            /// <summary>
            /// From here on, percentage and amount fields are double, which is 0 when never set or
            /// absent from the payload, so a real zero cannot be told apart from a missing value.
            /// Nothing in this class scales the _PC or _PC_PA values.
            /// </summary>
            [DataMember]
            public double ORD_INTEREST_PC_PA { get; set; }
            [DataMember]
            public double ORD_INTEREST_AMT { get; set; }
            [DataMember]
            public double DEPO_INTEREST_PC_PA { get; set; }
            [DataMember]
            public double AMT_VOLATILITY_PC { get; set; }
            [DataMember]
            public double STRIKE_VOLATILITY_PC { get; set; }
            [DataMember]
            public double AMT_VOLATILITY2_PC { get; set; }
            /// <summary>
            /// DEPO_DAYS, Link_No and the ID fields are Int64 and stay 0 when unset.
            /// </summary>
            [DataMember]
            public Int64 DEPO_DAYS { get; set; }
            /// <summary>
            /// The _YN flags in this class are strings, so nothing limits them to two values; null,
            /// empty or lower-case text is accepted and carried as given.
            /// </summary>
            [DataMember]
            public string PAYMENT_APPROVED_YN { get; set; }
            [DataMember]
            public double Note_Unverified_Amount { get; set; }
            [DataMember]
            public string Note_Cash_Verified_YN { get; set; }
            /// <summary>
            /// Last_Updated_At and the other DateTime members are non-nullable, so an unset value
            /// is serialized as DateTime.MinValue rather than omitted, and a reader sees that
            /// value, not an absent field.
            /// </summary>
            [DataMember]
            public DateTime Last_Updated_At { get; set; }
            [DataMember]
            public string MTM_Asset { get; set; }
            [DataMember]
            public double MTM_Value { get; set; }
            [DataMember]
            public string MTM_Status { get; set; }
            [DataMember]
            public string Deleted_YN_Flag { get; set; }
            /// <summary>
            /// Link_No also appears, with the same Int64 type, on Note_Order_RM_Request; nothing in
            /// these classes connects or copies the two.
            /// </summary>
            [DataMember]
            public Int64 Link_No { get; set; }
            [DataMember]
            public double Interest_Amount { get; set; }
            [DataMember]
            public double Base_Equivalent_Margin { get; set; }
            [DataMember]
            public double Base_Equivalent_Amount { get; set; }
            [DataMember]
            public double USD_Margin { get; set; }
            [DataMember]
            public string Option_cut { get; set; }
            [DataMember]
            public string Note_Issuer_Type { get; set; }
            [DataMember]
            public Int64 ND_PC_Product_ID { get; set; }
            [DataMember]
            public string Referral_Branch { get; set; }
            /// <summary>
            /// The margin figures come in parallel sets for the main and referral RM: a margin, a
            /// margin amount, and a base-currency margin amount. Each is set independently; none is
            /// computed from another here.
            /// </summary>
            [DataMember]
            public double ND_Referral_RM_Margin_Amt_Base_Ccy { get; set; }
            [DataMember]
            public double ND_Main_RM_Margin_Amt_Base_Ccy { get; set; }
            /// <summary>
            /// Referral_Branch and ND_Referral_Branch are separate string members with distinct
            /// wire names; the numeric ND_Referral_Branch_ID and ND_Referral_Branch_Entity_ID
            /// values below are likewise set on their own.
            /// </summary>
            [DataMember]
            public string ND_Referral_Branch { get; set; }
            [DataMember]
            public double PREM_PAYABLE_PC { get; set; }
            [DataMember]
            public double PREM_PAYABLE_AMT { get; set; }
            [DataMember]
            public double PREM_RECEIVABLE_PC { get; set; }
            [DataMember]
            public double PREM_RECEIVABLE_AMT { get; set; }
            [DataMember]
            public string NDL_Customer_Residual_Cash_AC_Ccy { get; set; }
            [DataMember]
            public Int64 ND_Referral_Branch_ID { get; set; }
            [DataMember]
            public Int64 ND_Referral_Branch_Entity_ID { get; set; }
            [DataMember]
            public Int64 ND_Fixing_Source { get; set; }
            /// <summary>
            /// ND_IF is a char, unlike the string flags. It is '\0' when unset, and
            /// DataContractSerializer writes a char as its numeric code, so 'Y' travels as 89.
            /// </summary>
            [DataMember]
            public char ND_IF { get; set; }
            [DataMember]
            public string ND_PAIR { get; set; }
            [DataMember]
            public double ND_FXRate { get; set; }
            [DataMember]
            public string Customer_FD_AC_Type { get; set; }
            [DataMember]
            public string Customer_FD_AC_Sub_Type { get; set; }
            [DataMember]
            public string Customer_FD_AC_Name { get; set; }
            [DataMember]
            public string Customer_FD_AC_Number { get; set; }
            [DataMember]
            public string Customer_FD_AC_Ccy { get; set; }
            /// <summary>
            /// Customer_FD_AC_Amount is a string like the NDL_ account amounts, so the
            /// fixed-deposit amount is not checked as a number either.
            /// </summary>
            [DataMember]
            public string Customer_FD_AC_Amount { get; set; }
            [DataMember]
            public string Customer_FD_AC_FI_Bank { get; set; }
            [DataMember]
            public DateTime Customer_FD_Posted_At { get; set; }
            [DataMember]
            public string Customer_FD_NO { get; set; }
            /// <summary>
            /// tax_Amount and Proceed_After_tax are stored separately; this class does not derive
            /// one from the other, so a producer that sets only tax_Amount = 50 leaves
            /// Proceed_After_tax at 0.
            /// </summary>
            [DataMember]
            public double tax_Amount { get; set; }
            [DataMember]
            public double Proceed_After_tax { get; set; }
            [DataMember]
            public string C_Best_AccNo { get; set; }
            [DataMember]
            public string HoldAmt_YN { get; set; }
            [DataMember]
            public string Confirm_verify_YN { get; set; }
            [DataMember]
            public string Hedging_Type { get; set; }
            [DataMember]
            public string Deal_Type { get; set; }
            [DataMember]
            public double Fee1_Amt { get; set; }
            /// <summary>
            /// Initial_Notional and Current_Notional are independent; changing one never updates
            /// the other.
            /// </summary>
            [DataMember]
            public double Initial_Notional { get; set; }
            [DataMember]
            public double Current_Notional { get; set; }
            [DataMember]
            public string Fee1_Ccy { get; set; }
            /// <summary>
            /// Initial_MR_Pct and Initial_MR are not linked here; a percentage of 10 does not fill
            /// Initial_MR, which stays 0 unless assigned.
            /// </summary>
            [DataMember]
            public double Initial_MR_Pct { get; set; }
            [DataMember]
            public double Initial_MR { get; set; }
            [DataMember]
            public string Solicited_YN { get; set; }
            [DataMember]
            public double Total_Prem { get; set; }
            [DataMember]
            public Int64 SubTemplate_ID { get; set; }
            [DataMember]
            public string PB_Entity { get; set; }
            [DataMember]
            public double CVA_Amt { get; set; }
            [DataMember]
            public double PLE_Amt { get; set; }
            [DataMember]
            public double IFFT_Amt { get; set; }
            [DataMember]
            public double RDR_Amt { get; set; }
            [DataMember]
            public string AuditType { get; set; }
            [DataMember]
            public DateTime AuditTimestamp { get; set; }
            [DataMember]
            public double ND_Accrued_Int { get; set; }
            [DataMember]
            public string RateSource { get; set; }
            [DataMember]
            public DateTime ExecutionDateTime { get; set; }
            [DataMember]
            public string region { get; set; }
            /// <summary>
            /// Ccy1_Notional and Ccy2_Notional are declared apart from ccy1 and ccy2 further down;
            /// only the property names decide how they appear on the wire.
            /// </summary>
            [DataMember]
            public double Ccy1_Notional { get; set; }
            [DataMember]
            public double Ccy2_Notional { get; set; }
            [DataMember]
            public string Verified_YN { get; set; }
            [DataMember]
            public string Deal_Customer_Type { get; set; }
            [DataMember]
            public string BS_Direction { get; set; }
            [DataMember]
            public Int64 reversal_code_Id { get; set; }
            [DataMember]
            public string Fill_Reference_No { get; set; }
            [DataMember]
            public double ND_Main_RM_Margin { get; set; }
            [DataMember]
            public string Referral_RM { get; set; }
            [DataMember]
            public double ND_Referral_RM_Margin { get; set; }
            [DataMember]
            public string ND_NORM_Reference_No { get; set; }
            [DataMember]
            public double ND_Main_RM_Margin_Amt { get; set; }
            [DataMember]
            public double ND_Referral_RM_Margin_Amt { get; set; }
            /// <summary>
            /// ccy1, ccy2, region, convexity and the other lower-case names keep that case on the
            /// wire, and XML element matching is case-sensitive, so an element named Ccy1 would not
            /// bind to ccy1.
            /// </summary>
            [DataMember]
            public string ccy1 { get; set; }
            [DataMember]
            public string ccy2 { get; set; }
            [DataMember]
            public string AuditorInteractionType { get; set; }
            /// <summary>
            /// Indicative_Yield, Indicative_Price, minimum_Coupon, minimumyield and MaximumPrice
            /// are strings, while Reoffer_Price, convexity and Modified_Duration are doubles. The
            /// type decides whether a missing value arrives as null or as 0.
            /// </summary>
            [DataMember]
            public string Indicative_Yield { get; set; }
            [DataMember]
            public string Indicative_Price { get; set; }
            [DataMember]
            public string minimum_Coupon { get; set; }
            [DataMember]
            public string minimumyield { get; set; }
            [DataMember]
            public string MaximumPrice { get; set; }
            /// <summary>
            /// The daily external MTM group holds a current and a previous value, each with its own
            /// currency, plus who updated it and when. Nothing here moves the current value into
            /// the previous slot on update.
            /// </summary>
            [DataMember]
            public string Daily_EXTERNAL_MTM { get; set; }
            [DataMember]
            public string Daily_EXTERNAL_MTM_UPDATED_BY { get; set; }
            [DataMember]
            public DateTime Daily_EXTERNAL_MTM_UPDATED_AT { get; set; }
            [DataMember]
            public string Daily_PREVIOUS_EXTERNAL_MTM { get; set; }
            [DataMember]
            public string Daily_Previous_External_MTM_Ccy { get; set; }
            [DataMember]
            public string Daily_External_Mtm_Ccy { get; set; }
            /// <summary>
            /// AUTO_INC_ID is not assigned anywhere in this class, so it stays 0 unless a producer
            /// sets it.
            /// </summary>
            [DataMember]
            public Int64 AUTO_INC_ID { get; set; }
            [DataMember]
            public string Deal_Amend_YN { get; set; }
            [DataMember]
            public string reversal_code { get; set; }
            [DataMember]
            public string Indicative_Coupon_Rate { get; set; }
            [DataMember]
            public string Lead_Generator_Name { get; set; }
            [DataMember]
            public string Lead_Generator_Id { get; set; }
            [DataMember]
            public string NORM_Customer_Tier { get; set; }
            [DataMember]
            public string BookId { get; set; }
            [DataMember]
            public string AI_Per_Bond { get; set; }
            [DataMember]
            public string RM_Addon_Info { get; set; }
            [DataMember]
            public double Commission_PC { get; set; }
            [DataMember]
            public double Hard_Margin { get; set; }
            [DataMember]
            public double Dealer_Cost_PA { get; set; }
            [DataMember]
            public double convexity { get; set; }
            [DataMember]
            public double discount_margin { get; set; }
            [DataMember]
            public double Modified_Duration { get; set; }
            [DataMember]
            public string Deal_Status { get; set; }
            /// <summary>
            /// Deal_Reference_Number is a 32-bit int, unlike the Int64 identifiers around it, so it
            /// holds at most 2,147,483,647. Assigning a long needs an explicit cast, and an
            /// unchecked cast of 3,000,000,000 wraps to -1,294,967,296.
            /// </summary>
            [DataMember]
            public int Deal_Reference_Number { get; set; }
            [DataMember]
            public double IND_FX_Rate { get; set; }
            [DataMember]
            public string Broker_code { get; set; }
            [DataMember]
            public string ND_Portfolio_ID { get; set; }
            [DataMember]
            public double Reoffer_Price { get; set; }
            [DataMember]
            public double Rebate { get; set; }
            [DataMember]
            public double ND_YieldToPut { get; set; }
            /// <summary>
            /// IND_FX_Rate_MD is a string kept alongside the double IND_FX_Rate; the two are not
            /// converted into each other here.
            /// </summary>
            [DataMember]
            public string IND_FX_Rate_MD { get; set; }
            [DataMember]
            public string External_Order_Id { get; set; }
            [DataMember]
            public string External_Exec_Id { get; set; }
            [DataMember]
            public string DoneTrade_YN { get; set; }
            /// <summary>
            /// DoneTrade_At is a string, unlike the DateTime _At members, so no date format is
            /// enforced, and it is null rather than DateTime.MinValue when unset.
            /// </summary>
            [DataMember]
            public string DoneTrade_At { get; set; }
            [DataMember]
            public string DoneTrade_By { get; set; }
            /// <summary>
            /// ND_YieldToWorst is a string while ND_YieldToPut above is a double, so the two yields
            /// are not handled the same way when absent.
            /// </summary>
            [DataMember]
            public string ND_YieldToWorst { get; set; }
            /// <summary>
            /// Entity_Created_At follows the same non-nullable DateTime rule as the other
            /// timestamps.
            /// </summary>
            [DataMember]
            public DateTime Entity_Created_At { get; set; }


        }
        #endregion Note_Deals

        #region "Note_Order_RM_Request"

        [DataContract]
        public partial class Note_Order_RM_Request
        {

            /// <summary>
            /// [DataContract] on this class means only members carrying [DataMember] are
            /// serialized. A property added to any part of this partial class without the attribute
            /// is left out of the payload. The NORMR_-prefixed members group audit details ahead of
            /// the order fields.
            /// </summary>
            [DataMember]
            public Int64 NORMR_Audit_Id { get; set; }
            [DataMember]
            public string NORMR_IUDType { get; set; }
            /// <summary>
            /// NORMR_IUDType and NORMR_Old_New_Flag are free strings; no allowed values are defined
            /// in this class.
            /// </summary>
            [DataMember]
            public string NORMR_Old_New_Flag { get; set; }
            [DataMember]
            public string NORMR_Audit_Action_By { get; set; }
            /// <summary>
            /// NORMR_Audit_Action_At is a non-nullable DateTime, so an audit row built without it
            /// carries DateTime.MinValue.
            /// </summary>
            [DataMember]
            public DateTime NORMR_Audit_Action_At { get; set; }
            [DataMember]
            public Int64 NORMR_Sequence_Id { get; set; }
            [DataMember]
            public string NORMR_Audit_Ip { get; set; }
            [DataMember]
            public string NORMR_Audit_Misc1 { get; set; }
            [DataMember]
            public string NORMR_Audit_Misc2 { get; set; }
            [DataMember]
            public string NORMR_Audit_Misc3 { get; set; }
            [DataMember]
            public string NORMR_Audit_Misc4 { get; set; }
            [DataMember]
            public string NORMR_Audit_Misc5 { get; set; }
            [DataMember]
            public Int64 Note_Master_ID { get; set; }
            [DataMember]
            public string Note_Product_Name { get; set; }
            [DataMember]
            public string Parent_PO_ID { get; set; }
            [DataMember]
            public string RO_Id { get; set; }
            [DataMember]
            public double Spot_Price { get; set; }
            /// <summary>
            /// Strike_Price and Strike_Price_Per are independent. With Spot_Price 100 and
            /// Strike_Price 95, Strike_Price_Per still stays 0 unless assigned.
            /// </summary>
            [DataMember]
            public double Strike_Price { get; set; }
            [DataMember]
            public double Strike_Price_Per { get; set; }
            [DataMember]
            public string Tenor { get; set; }
            /// <summary>
            /// YearBasis is an int with no range check, so any value, including the default 0, is
            /// accepted.
            /// </summary>
            [DataMember]
            public int YearBasis { get; set; }
            [DataMember]
            public double No_Of_Shares { get; set; }
            [DataMember]
            public double Nominal_Amount { get; set; }
            [DataMember]
            public double Issue_Price { get; set; }
            [DataMember]
            public double Dealer_Price { get; set; }
            /// <summary>
            /// Settlement_Amt and Redemption_Amt are not computed from Nominal_Amount, Issue_Price
            /// or Dealer_Price here; each must be set explicitly.
            /// </summary>
            [DataMember]
            public double Settlement_Amt { get; set; }
            [DataMember]
            public double Redemption_Amt { get; set; }
            /// <summary>
            /// Barrier, Barrier1 and Barrier2 are three separate doubles with no ordering enforced
            /// between them.
            /// </summary>
            [DataMember]
            public double Barrier { get; set; }
            [DataMember]
            public double Barrier1 { get; set; }
            [DataMember]
            public double Barrier2 { get; set; }
            [DataMember]
            public double Dealer_Cost_PA { get; set; }
            [DataMember]
            public double Profit_PA { get; set; }
            [DataMember]
            public string Asset { get; set; }
            [DataMember]
            public string Exchange { get; set; }
            [DataMember]
            public string Guarantor { get; set; }
            [DataMember]
            public string Note_Issuer { get; set; }
            [DataMember]
            public string Currency { get; set; }
            [DataMember]
            public string Internal_Counterparty { get; set; }
            [DataMember]
            public double Published_Spot { get; set; }
            [DataMember]
            public double Customer_Yield { get; set; }
            [DataMember]
            public DateTime Published_DateTime { get; set; }
            /// <summary>
            /// Trade_Date, Start_Date, Fixing_Date and Maturity_Date are not checked against each
            /// other. A Maturity_Date earlier than Start_Date is carried as given, and any date
            /// left unset is DateTime.MinValue.
            /// </summary>
            [DataMember]
            public DateTime Trade_Date { get; set; }
            [DataMember]
            public DateTime Start_Date { get; set; }
            [DataMember]
            public DateTime Fixing_Date { get; set; }
            [DataMember]
            public DateTime Maturity_Date { get; set; }
            [DataMember]
            public string Dealer_Name { get; set; }
            [DataMember]
            public string Customer_Name { get; set; }
            [DataMember]
            public string RM_Name { get; set; }
            [DataMember]
            public string Book_Name { get; set; }
            [DataMember]
            public string Included_In_Position { get; set; }
            [DataMember]
            public string Note_Type { get; set; }
            [DataMember]
            public string Sent_To { get; set; }
            [DataMember]
            public DateTime Sent_At { get; set; }
            [DataMember]
            public DateTime Received_At { get; set; }
            [DataMember]
            public string Filled_By { get; set; }
            [DataMember]
            public DateTime Filled_At { get; set; }
            [DataMember]
            public string Filled_Status { get; set; }
            /// <summary>
            /// NominalAmt_Pending and NoOfShares_Pending are not derived from Nominal_Amount,
            /// No_Of_Shares or Filled_Status; they hold only what the producer assigns.
            /// </summary>
            [DataMember]
            public double NominalAmt_Pending { get; set; }
            [DataMember]
            public double NoOfShares_Pending { get; set; }
            [DataMember]
            public double Soft_Margin { get; set; }
            /// <summary>
            /// Hard_Margin and Dealer_Cost_PA also exist on Note_Deals with the same double type,
            /// but the two classes do not share or sync them.
            /// </summary>
            [DataMember]
            public double Hard_Margin { get; set; }
            [DataMember]
            public string Created_By { get; set; }
            [DataMember]
            public DateTime Created_At { get; set; }
            [DataMember]
            public string Verified_By { get; set; }
            [DataMember]
            public DateTime Verified_At { get; set; }
            [DataMember]
            public string Acknowledged_By { get; set; }
            [DataMember]
            public DateTime Acknowledged_At { get; set; }
            [DataMember]
            public string Remark { get; set; }
            /// <summary>
            /// Active_YNFlag is a char, as is Tranche_YN_Flag below. Both are '\0' when unset,
            /// unlike the string flags, which are null.
            /// </summary>
            [DataMember]
            public char Active_YNFlag { get; set; }
            [DataMember]
            public Int64 Template_ID { get; set; }
            [DataMember]
            public string Misc1 { get; set; }
            [DataMember]
            public string Misc2 { get; set; }
            [DataMember]
            public string Misc3 { get; set; }
            [DataMember]
            public string Misc4 { get; set; }
            [DataMember]
            public string Misc5 { get; set; }
            [DataMember]
            public double Note_Delta { get; set; }
            [DataMember]
            public DateTime DoneDeal_Locked_At { get; set; }
            [DataMember]
            public string DoneDeal_Locked_By { get; set; }
            [DataMember]
            public string Tag_Status { get; set; }
            [DataMember]
            public string RM_Employee_ID { get; set; }
            [DataMember]
            public string TSM_Employee_Name { get; set; }
            [DataMember]
            public string TSM_Employee_ID { get; set; }
            [DataMember]
            public char Tranche_YN_Flag { get; set; }
            [DataMember]
            public Int64 Link_No { get; set; }
            [DataMember]
            public string Deal_Closed_By { get; set; }
            [DataMember]
            public string Misc6 { get; set; }
            /// <summary>
            /// The Misc series has Misc1 to Misc6 and Misc11 to Misc20, and no Misc7 to Misc10.
            /// Misc16 and Misc20 are doubles; the rest are strings.
            /// </summary>
            [DataMember]
            public string Misc11 { get; set; }
            [DataMember]
            public string Misc12 { get; set; }
            [DataMember]
            public string Misc13 { get; set; }
            [DataMember]
            public string Misc14 { get; set; }
            [DataMember]
            public string Misc15 { get; set; }
            [DataMember]
            public double Misc16 { get; set; }
            [DataMember]
            public string Misc17 { get; set; }
            [DataMember]
            public string Misc18 { get; set; }
            [DataMember]
            public string Misc19 { get; set; }
            [DataMember]
            public double Misc20 { get; set; }
            /// <summary>
            /// NOR_Entity_ID, Beneficiary_Book_Id and Lead_Generator_Branch_Id are Int64 and
            /// default to 0.
            /// </summary>
            [DataMember]
            public Int64 NOR_Entity_ID { get; set; }
            [DataMember]
            public string Parent_Deal_ID { get; set; }
            [DataMember]
            public string Order_Status_Flag { get; set; }
            [DataMember]
            public string Beneficiary_Party { get; set; }
            /// <summary>
            /// Beneficiary_Book_Id is numeric while Beneficiary_Party is a string; nothing here
            /// checks that they belong together.
            /// </summary>
            [DataMember]
            public Int64 Beneficiary_Book_Id { get; set; }
            [DataMember]
            public string Lead_Generator_Name { get; set; }
            /// <summary>
            /// Lead_Generator_Id is a string here, as on Note_Deals, while Lead_Generator_Branch_Id
            /// below is Int64.
            /// </summary>
            [DataMember]
            public string Lead_Generator_Id { get; set; }
            [DataMember]
            public Int64 Lead_Generator_Branch_Id { get; set; }
            /// <summary>
            /// Documents_Received_At is a non-nullable DateTime like the other timestamps, so an
            /// order with no documents yet still carries DateTime.MinValue.
            /// </summary>
            [DataMember]
            public DateTime Documents_Received_At { get; set; }
        }

        #endregion Note_Order_RM_Request


        #endregion
    };


}
