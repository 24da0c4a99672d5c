/*
 * Declares Note_Deals_log, a partial class nested in PelroRioBondsCommonTblDataContracts, which
 * holds only auto-properties marked [DataMember] and has no constructors, checks or methods. Each
 * value is whatever a caller or a deserializer assigns. Value-typed members (double, long,
 * DateTime, char) can never be null and fall back to 0, DateTime.MinValue or '\0', so an unset
 * member looks the same as one set to that default. With DataContractSerializer, when the type is
 * marked [DataContract] and no Name or Order is given, each wire name is the property name and
 * members are written in ordinal name order. Renaming a property therefore changes both its wire
 * name and its position.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.APIBonds
{
    public partial class PelroRioBondsCommonTblDataContracts
    {
        public partial class Note_Deals_log
        {
            /// <summary>
            /// Amount is kept as text, while other money members such as NDL_Unwind_Amount are
            /// double. Nothing here parses or formats it, so number format and culture are up to
            /// whoever fills or reads it.
            /// </summary>
            [DataMember]
            public string NDL_Bank_Cash_AC_Amount { get; set; }
            [DataMember]
            public string NDL_Bank_Cash_AC_FI_Bank { get; set; }
            /// <summary>
            /// DateTime is a value type, so an unset posting time reads DateTime.MinValue.
            /// EmitDefaultValue is left at true, so the serializer still writes it, as
            /// 0001-01-01T00:00:00. The DateTime Kind also travels on the wire: Utc adds a Z
            /// suffix, Local adds an offset and Unspecified adds neither.
            /// </summary>
            [DataMember]
            public DateTime NDL_Bank_Cash_Posted_At { get; set; }
            [DataMember]
            public string NDL_Bank_Sec_AC_Type { get; set; }
            [DataMember]
            public string NDL_Bank_Sec_AC_Sub_Type { get; set; }
            [DataMember]
            public string NDL_Bank_Sec_AC_Name { get; set; }
            [DataMember]
            public string NDL_Bank_Sec_AC_Number { get; set; }
            [DataMember]
            public string NDL_Bank_Sec_AC_Ccy { get; set; }
            [DataMember]
            public string NDL_Bank_Sec_AC_Amount { get; set; }
            [DataMember]
            public string NDL_Bank_Sec_AC_FI_Bank { get; set; }
            [DataMember]
            public DateTime NDL_Bank_Sec_Posted_At { get; set; }
            [DataMember]
            public string NDL_Customer_Remarks { get; set; }
            [DataMember]
            public double NDL_Note_Delta { get; set; }
            [DataMember]
            public string NDL_Notes_AC_No { get; set; }
            /// <summary>
            /// Typed as char, unlike string flags such as NDL_Matured_YN_Flag, so an unset value
            /// reads '\0' rather than null. DataContractSerializer writes a char as its numeric
            /// code, so 'Y' goes out as 89, not as the letter.
            /// </summary>
            [DataMember]
            public char NDL_Active_YNFlag { get; set; }
            [DataMember]
            public string NDL_TSM_Employee_Name { get; set; }
            [DataMember]
            public string NDL_TSM_Employee_ID { get; set; }
            /// <summary>
            /// The unwind cost, amount and bank P&amp;L members are separate doubles. No code here
            /// derives NDL_Unwind_Bank_PL from the other two, so each must be set on its own.
            /// </summary>
            [DataMember]
            public double NDL_Unwind_Cost { get; set; }
            [DataMember]
            public double NDL_Unwind_Amount { get; set; }
            [DataMember]
            public string NDL_Deletion_Reason { get; set; }
            [DataMember]
            public double NDL_Unwind_Bank_PL { get; set; }
            /// <summary>
            /// Link numbers are text here and in NDL_Deal_Link_No, but NDL_Link_No further down is
            /// a long, so comparing them needs a conversion.
            /// </summary>
            [DataMember]
            public string NDL_Unwind_Link_No { get; set; }
            [DataMember]
            public string NDL_Deal_Link_No { get; set; }
            [DataMember]
            public string NDL_Deletion_Remark { get; set; }
            [DataMember]
            public string NDL_Deleted_By { get; set; }
            /// <summary>
            /// NDL_Deleted_At, NDL_Deleted_By, NDL_Deletion_Reason and NDL_Deleted_YN_Flag are
            /// independent. Nothing keeps them consistent, so a flag can be set while the timestamp
            /// is still DateTime.MinValue.
            /// </summary>
            [DataMember]
            public DateTime NDL_Deleted_At { get; set; }
            [DataMember]
            public string NDL_Amended_By { get; set; }
            [DataMember]
            public DateTime NDL_Amended_At { get; set; }
            [DataMember]
            public string NDL_RM_ID { get; set; }
            /// <summary>
            /// Another char flag, so it defaults to '\0' and serializes as a numeric code, as
            /// NDL_Active_YNFlag does.
            /// </summary>
            [DataMember]
            public char NDL_Tranche_YN_Flag { get; set; }
            [DataMember]
            public DateTime NDL_Rollover_AT { get; set; }
            [DataMember]
            public string NDL_Deal_Closed_By { get; set; }
            /// <summary>
            /// NDL_Misc6 and the NDL_Misc11 to NDL_Misc20 slots are plain strings whose meaning no
            /// code here defines. In ordinal order NDL_Misc11 sorts before NDL_Misc6, because '1'
            /// (49) is lower than '6' (54).
            /// </summary>
            [DataMember]
            public string NDL_Misc6 { get; set; }
            [DataMember]
            public string NDL_Collateralised_YN { get; set; }
            [DataMember]
            public string NDL_Prematured_YN_Flag { get; set; }
            /// <summary>
            /// NDL_Prematurity_Date, NDL_Prematured_At and the double NDL_Prematurity_Amt are set
            /// independently. An unset date of either kind reads DateTime.MinValue.
            /// </summary>
            [DataMember]
            public DateTime NDL_Prematurity_Date { get; set; }
            [DataMember]
            public string NDL_Prematured_By { get; set; }
            [DataMember]
            public DateTime NDL_Prematured_At { get; set; }
            [DataMember]
            public string NDL_Misc11 { get; set; }
            [DataMember]
            public string NDL_Misc12 { get; set; }
            [DataMember]
            public string NDL_Misc13 { get; set; }
            [DataMember]
            public string NDL_Misc14 { get; set; }
            [DataMember]
            public string NDL_Misc15 { get; set; }
            [DataMember]
            public string NDL_Misc16 { get; set; }
            [DataMember]
            public string NDL_Misc17 { get; set; }
            [DataMember]
            public string NDL_Misc18 { get; set; }
            [DataMember]
            public string NDL_Misc19 { get; set; }
            [DataMember]
            public string NDL_Misc20 { get; set; }
            [DataMember]
            public string NDL_Matured_YN_Flag { get; set; }
            [DataMember]
            public string NDL_Matured_By { get; set; }
            [DataMember]
            public DateTime NDL_Matured_At { get; set; }
            [DataMember]
            public string NDL_Customer_Cash_AC_Remark { get; set; }
            [DataMember]
            public string NDL_Customer_Sec_Cash_AC_Type { get; set; }
            [DataMember]
            public string NDL_Customer_Sec_Cash_AC_Number { get; set; }
            [DataMember]
            public string NDL_Customer_Sec_Cash_AC_Ccy { get; set; }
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
            public string NDL_Customer_Credit_Cash_AC_Remark { get; set; }
            [DataMember]
            public string NDL_Customer_Residual_Cash_AC_Type { get; set; }
            [DataMember]
            public string NDL_Customer_Residual_Cash_AC_Number { get; set; }
            /// <summary>
            /// Amount is declared before Ccy here but after it in the other customer account
            /// groups. Declaration order has no effect on the wire, which follows ordinal name
            /// order.
            /// </summary>
            [DataMember]
            public string NDL_Customer_Residual_Cash_AC_Amount { get; set; }
            [DataMember]
            public string NDL_Customer_Residual_Cash_AC_Ccy { get; set; }
            [DataMember]
            public string NDL_Customer_Residual_Cash_AC_Remark { get; set; }
            [DataMember]
            public DateTime NDL_Collateralised_At { get; set; }
            [DataMember]
            public string NDL_Collateralised_By { get; set; }
            /// <summary>
            /// An unset entity id reads 0, the same as an explicit 0.
            /// </summary>
            [DataMember]
            public long NDL_ND_Entity_ID { get; set; }
            [DataMember]
            public string NDL_Parent_Deal_ID { get; set; }
            [DataMember]
            public string NDL_Customer_Credit_Cash_AC_Tenor { get; set; }
            [DataMember]
            public string NDL_Primary_Debit_Uplift_Instruction { get; set; }
            [DataMember]
            public string NDL_Secondary_Debit_Uplift_Instruction { get; set; }
            [DataMember]
            public double NDL_Prematurity_Amt { get; set; }
            [DataMember]
            public string NDL_Principal_Exchange_YN { get; set; }
            [DataMember]
            public string NDL_Sub_Entity_Code { get; set; }
            [DataMember]
            public string NDL_AutoExport_CRB_YN { get; set; }
            [DataMember]
            public string NDL_Pledge_Remarks { get; set; }
            /// <summary>
            /// Both USD equivalent members are strings, while NDL_USD_Margin further down is a
            /// double. Nothing converts between them.
            /// </summary>
            [DataMember]
            public string NDL_USD_Equivalent_Amt { get; set; }
            [DataMember]
            public string NDL_USD_Equivalent { get; set; }
            [DataMember]
            public string NDL_PaymentType { get; set; }
            [DataMember]
            public string NDL_Product_Risk_profile { get; set; }
            [DataMember]
            public string NDL_Customer_Risk_profile { get; set; }
            [DataMember]
            public string NDL_Suspend_YN { get; set; }
            [DataMember]
            public string NDL_Suspend_Reason { get; set; }
            [DataMember]
            public string NDL_Suspend_Release_Remark { get; set; }
            [DataMember]
            public DateTime NDL_Suspend_At { get; set; }
            [DataMember]
            public string NDL_Suspend_By { get; set; }
            [DataMember]
            public string NDL_Release_Remark { get; set; }
            [DataMember]
            public DateTime NDL_Release_At { get; set; }
            [DataMember]
            public string NDL_Release_By { get; set; }
            [DataMember]
            public string NDL_Allow_Coupon_Payment_YN { get; set; }
            [DataMember]
            public DateTime NDL_Aggregated_At { get; set; }
            [DataMember]
            public string NDL_UseForPayment { get; set; }
            [DataMember]
            public string NDL_ND_New_Agg_Type { get; set; }
            /// <summary>
            /// Ordinal ordering puts lowercase names after uppercase ones. "NDL_before_value_Date"
            /// is written after "NDL_USD_Margin" because 'b' (98) is higher than 'U' (85).
            /// </summary>
            [DataMember]
            public DateTime NDL_before_value_Date { get; set; }
            [DataMember]
            public string NDL_Agg_Mirror { get; set; }
            /// <summary>
            /// The XML names are case-sensitive, so NDL_AGG_Deal_Type and NDL_Agg_Mirror are
            /// distinct elements. NDL_AGG_Deal_Type is written first because 'G' (71) sorts below
            /// 'g' (103).
            /// </summary>
            [DataMember]
            public string NDL_AGG_Deal_Type { get; set; }
            [DataMember]
            public string NDL_IPO_Order_Type { get; set; }
            /// <summary>
            /// The NDL_NDL_ members are separate properties with their own wire names, distinct
            /// from the similarly named NDL_Customer_... members. No code here copies a value
            /// between the two sets.
            /// </summary>
            [DataMember]
            public string NDL_NDL_Customer_Credit_Cash_AC_Remark { get; set; }
            [DataMember]
            public string NDL_NDL_Customer_Residual_Cash_AC_Remark { get; set; }
            [DataMember]
            public string NDL_NDL_Collateralised_By { get; set; }
            [DataMember]
            public string NDL_NDL_Customer_Sec_Cash_AC_Type { get; set; }
            [DataMember]
            public string NDL_NDL_Customer_Sec_Cash_AC_Number { get; set; }
            [DataMember]
            public string NDL_NDL_Customer_Sec_Cash_AC_Ccy { get; set; }
            [DataMember]
            public string NDL_NDL_Customer_Sec_Cash_AC_Amount { get; set; }
            [DataMember]
            public string NDL_NDL_Customer_Sec_Cash_AC_Remark { get; set; }
            [DataMember]
            public string NDL_NDL_Customer_Payout_Cash_AC_Type { get; set; }
            [DataMember]
            public string NDL_NDL_Customer_Payout_Cash_AC_Number { get; set; }
            [DataMember]
            public string NDL_NDL_Customer_Payout_Cash_AC_Ccy { get; set; }
            [DataMember]
            public string NDL_NDL_Customer_Payout_Cash_AC_Amount { get; set; }
            [DataMember]
            public string NDL_NDL_Customer_Payout_Cash_AC_Remark { get; set; }
            [DataMember]
            public string NDL_NDL_Customer_Credit_Cash_AC_Type { get; set; }
            [DataMember]
            public string NDL_NDL_Customer_Credit_Cash_AC_Number { get; set; }
            [DataMember]
            public string NDL_NDL_Customer_Credit_Cash_AC_Ccy { get; set; }
            [DataMember]
            public string NDL_NDL_Customer_Credit_Cash_AC_Amount { get; set; }
            /// <summary>
            /// The NDL_NDL_ residual group is NDL_NDL_Customer_Residual_Cash_AC_Number,
            /// NDL_NDL_Customer_Residual_Cash_AC_Amount and NDL_NDL_Customer_Residual_Cash_AC_Ccy,
            /// which is declared further down.
            /// </summary>
            [DataMember]
            public string NDL_NDL_Customer_Residual_Cash_AC_Number { get; set; }
            [DataMember]
            public string NDL_NDL_Customer_Residual_Cash_AC_Amount { get; set; }
            /// <summary>
            /// Rate and amount members are independent doubles. Neither is computed from the other
            /// or from NDL_DEPO_DAYS.
            /// </summary>
            [DataMember]
            public double NDL_ORD_INTEREST_PC_PA { get; set; }
            [DataMember]
            public double NDL_ORD_INTEREST_AMT { get; set; }
            [DataMember]
            public double NDL_DEPO_INTEREST_PC_PA { get; set; }
            [DataMember]
            public double NDL_AMT_VOLATILITY_PC { get; set; }
            [DataMember]
            public double NDL_STRIKE_VOLATILITY_PC { get; set; }
            [DataMember]
            public double NDL_AMT_VOLATILITY2_PC { get; set; }
            /// <summary>
            /// Day count is a long. An unset value reads 0, the same as an explicit 0.
            /// </summary>
            [DataMember]
            public long NDL_DEPO_DAYS { get; set; }
            [DataMember]
            public string NDL_PAYMENT_APPROVED_YN { get; set; }
            [DataMember]
            public string NDL_Principal_Exchange { get; set; }
            [DataMember]
            public double NDL_Note_Unverified_Amount { get; set; }
            [DataMember]
            public string NDL_Note_Cash_Verified_YN { get; set; }
            /// <summary>
            /// Nothing here stamps this time on change. It holds only what a caller assigns.
            /// </summary>
            [DataMember]
            public DateTime NDL_Last_Updated_At { get; set; }
            [DataMember]
            public string NDL_MTM_Asset { get; set; }
            [DataMember]
            public double NDL_MTM_Value { get; set; }
            [DataMember]
            public string NDL_MTM_Status { get; set; }
            [DataMember]
            public string NDL_Deleted_YN_Flag { get; set; }
            [DataMember]
            public long NDL_Link_No { get; set; }
            /// <summary>
            /// Text, unlike the double NDL_ORD_INTEREST_AMT, so the two can differ in format and
            /// nothing relates them.
            /// </summary>
            [DataMember]
            public string NDL_Interest_Amount { get; set; }
            [DataMember]
            public double NDL_Base_Equivalent_Margin { get; set; }
            [DataMember]
            public double NDL_Base_Equivalent_Amount { get; set; }
            [DataMember]
            public double NDL_USD_Margin { get; set; }
            [DataMember]
            public string NDL_Option_cut { get; set; }
            [DataMember]
            public string NDL_Note_Issuer_Type { get; set; }
            [DataMember]
            public long NDL_ND_PC_Product_ID { get; set; }
            [DataMember]
            public string NDL_Referral_Branch { get; set; }
            /// <summary>
            /// The base-currency margin amounts are separate from NDL_ND_Main_RM_Margin_Amt and
            /// NDL_ND_Referral_RM_Margin_Amt further down. No conversion links them.
            /// </summary>
            [DataMember]
            public double NDL_ND_Referral_RM_Margin_Amt_Base_Ccy { get; set; }
            [DataMember]
            public double NDL_ND_Main_RM_Margin_Amt_Base_Ccy { get; set; }
            /// <summary>
            /// A separate string from NDL_Referral_Branch. The two can hold different values, and
            /// the numeric branch ids further down are also unlinked.
            /// </summary>
            [DataMember]
            public string NDL_ND_Referral_Branch { get; set; }
            [DataMember]
            public double NDL_PREM_PAYABLE_PC { get; set; }
            [DataMember]
            public double NDL_PREM_PAYABLE_AMT { get; set; }
            [DataMember]
            public double NDL_PREM_RECEIVABLE_PC { get; set; }
            [DataMember]
            public double NDL_PREM_RECEIVABLE_AMT { get; set; }
            [DataMember]
            public string NDL_NDL_Customer_Residual_Cash_AC_Ccy { get; set; }
            [DataMember]
            public long NDL_ND_Referral_Branch_ID { get; set; }
            [DataMember]
            public long NDL_ND_Referral_Branch_Entity_ID { get; set; }
            [DataMember]
            public long NDL_ND_Fixing_Source { get; set; }
            /// <summary>
            /// A char, so it defaults to '\0' and serializes as a numeric code.
            /// </summary>
            [DataMember]
            public char NDL_ND_IF { get; set; }
            [DataMember]
            public string NDL_ND_PAIR { get; set; }
            /// <summary>
            /// The rate is a double and the pair is text. Nothing parses the pair or checks the
            /// rate against it.
            /// </summary>
            [DataMember]
            public double NDL_ND_FXRate { get; set; }
            [DataMember]
            public string NDL_Customer_FD_AC_Type { get; set; }
            [DataMember]
            public string NDL_Customer_FD_AC_Sub_Type { get; set; }
            [DataMember]
            public string NDL_Customer_FD_AC_Name { get; set; }
            [DataMember]
            public string NDL_Customer_FD_AC_Number { get; set; }
            [DataMember]
            public string NDL_Customer_FD_AC_Ccy { get; set; }
            [DataMember]
            public string NDL_Customer_FD_AC_Amount { get; set; }
            [DataMember]
            public string NDL_Customer_FD_AC_FI_Bank { get; set; }
            [DataMember]
            public DateTime NDL_Customer_FD_Posted_At { get; set; }
            [DataMember]
            public string NDL_Customer_FD_NO { get; set; }
            /// <summary>
            /// Tax and after-tax proceeds are stored, not computed, so NDL_Proceed_After_tax is not
            /// derived from NDL_tax_Amount here.
            /// </summary>
            [DataMember]
            public double NDL_tax_Amount { get; set; }
            [DataMember]
            public double NDL_Proceed_After_tax { get; set; }
            [DataMember]
            public string NDL_C_Best_AccNo { get; set; }
            [DataMember]
            public string NDL_HoldAmt_YN { get; set; }
            [DataMember]
            public string NDL_Confirm_verify_YN { get; set; }
            [DataMember]
            public string NDL_Hedging_Type { get; set; }
            [DataMember]
            public string NDL_Deal_Type { get; set; }
            [DataMember]
            public double NDL_Fee1_Amt { get; set; }
            [DataMember]
            public double NDL_Initial_Notional { get; set; }
            [DataMember]
            public double NDL_Current_Notional { get; set; }
            [DataMember]
            public string NDL_Fee1_Ccy { get; set; }
            [DataMember]
            public double NDL_Initial_MR_Pct { get; set; }
            [DataMember]
            public double NDL_Initial_MR { get; set; }
            [DataMember]
            public string NDL_Solicited_YN { get; set; }
            [DataMember]
            public double NDL_Total_Prem { get; set; }
            [DataMember]
            public long NDL_SubTemplate_ID { get; set; }
            [DataMember]
            public string NDL_PB_Entity { get; set; }
            [DataMember]
            public double NDL_CVA_Amt { get; set; }
            [DataMember]
            public double NDL_PLE_Amt { get; set; }
            [DataMember]
            public double NDL_IFFT_Amt { get; set; }
            [DataMember]
            public double NDL_RDR_Amt { get; set; }
            [DataMember]
            public string NDL_AuditType { get; set; }
            /// <summary>
            /// The audit timestamp keeps its DateTime Kind through serialization. Mixing Utc and
            /// Local values across records therefore shows up on the wire.
            /// </summary>
            [DataMember]
            public DateTime NDL_AuditTimestamp { get; set; }
            [DataMember]
            public string NDL_STP { get; set; }
            [DataMember]
            public string NDL_Recommended { get; set; }
            [DataMember]
            public double NDL_ND_Accrued_Int { get; set; }
            [DataMember]
            public string NDL_RateSource { get; set; }
            [DataMember]
            public DateTime NDL_ExecutionDateTime { get; set; }
            /// <summary>
            /// The lowercase start sorts this member after every NDL_ name that begins with an
            /// uppercase letter, as with NDL_before_value_Date.
            /// </summary>
            [DataMember]
            public string NDL_region { get; set; }
            /// <summary>
            /// The two notionals pair by name with NDL_ccy1 and NDL_ccy2, but nothing here ties a
            /// notional to its currency.
            /// </summary>
            [DataMember]
            public double NDL_Ccy1_Notional { get; set; }
            [DataMember]
            public double NDL_Ccy2_Notional { get; set; }
            [DataMember]
            public string NDL_Verified_YN { get; set; }
            [DataMember]
            public string NDL_Deal_Customer_Type { get; set; }
            [DataMember]
            public string NDL_BS_Direction { get; set; }
            /// <summary>
            /// A long id, alongside the string NDL_reversal_code further down. The two are set
            /// independently.
            /// </summary>
            [DataMember]
            public long NDL_reversal_code_Id { get; set; }
            [DataMember]
            public string NDL_Fill_Reference_No { get; set; }
            [DataMember]
            public double NDL_ND_Main_RM_Margin { get; set; }
            [DataMember]
            public string NDL_Referral_RM { get; set; }
            [DataMember]
            public double NDL_ND_Referral_RM_Margin { get; set; }
            [DataMember]
            public string NDL_ND_NORM_Reference_No { get; set; }
            [DataMember]
            public double NDL_ND_Main_RM_Margin_Amt { get; set; }
            [DataMember]
            public double NDL_ND_Referral_RM_Margin_Amt { get; set; }
            [DataMember]
            public string NDL_ccy1 { get; set; }
            [DataMember]
            public string NDL_ccy2 { get; set; }
            [DataMember]
            public string NDL_AuditorInteractionType { get; set; }
            /// <summary>
            /// The indicative yield, price, minimum coupon, minimum yield and maximum price are
            /// text. No parsing or range check applies to them here.
            /// </summary>
            [DataMember]
            public string NDL_Indicative_Yield { get; set; }
            [DataMember]
            public string NDL_Indicative_Price { get; set; }
            [DataMember]
            public string NDL_minimum_Coupon { get; set; }
            [DataMember]
            public string NDL_minimumyield { get; set; }
            [DataMember]
            public string NDL_MaximumPrice { get; set; }
            [DataMember]
            public string NDL_Daily_EXTERNAL_MTM { get; set; }
            [DataMember]
            public string NDL_Daily_EXTERNAL_MTM_UPDATED_BY { get; set; }
            /// <summary>
            /// An unset update time reads DateTime.MinValue, even when NDL_Daily_EXTERNAL_MTM holds
            /// a value.
            /// </summary>
            [DataMember]
            public DateTime NDL_Daily_EXTERNAL_MTM_UPDATED_AT { get; set; }
            [DataMember]
            public string NDL_Daily_PREVIOUS_EXTERNAL_MTM { get; set; }
            [DataMember]
            public string NDL_Daily_Previous_External_MTM_Ccy { get; set; }
            [DataMember]
            public string NDL_Daily_External_Mtm_Ccy { get; set; }
            /// <summary>
            /// Nothing in this class assigns this id. An object built without it carries 0.
            /// </summary>
            [DataMember]
            public long NDL_AUTO_INC_ID { get; set; }
            [DataMember]
            public string NDL_Deal_Amend_YN { get; set; }
            [DataMember]
            public string NDL_reversal_code { get; set; }
            /// <summary>
            /// Text like the other indicative members. Nothing in this class checks its format or
            /// range.
            /// </summary>
            [DataMember]
            public string NDL_Indicative_Coupon_Rate { get; set; }
        }
    }
}
