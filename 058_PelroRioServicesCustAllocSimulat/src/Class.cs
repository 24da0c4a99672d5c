/*
 * Defines data-contract classes that carry order, fund-trade, holding, template and proposal
 * records across a DataContractSerializer boundary. The classes hold no logic, share no state and
 * never reference one another, so no call order applies. Each object is filled by its caller or by
 * the serializer and read back one property at a time. Every public property carries DataMember,
 * so all of them go on the wire; a new property added without the attribute would be left out of
 * the contract. Most values are strings, so dates, amounts and flags travel as raw text that
 * nothing here parses or checks. Element names come from property names and the default contract
 * namespace comes from the CLR namespace, so renaming either changes what clients must send.
 */
namespace PelroRio.Services.CustAllocSimulation
{
    using System;
    using System.Xml.Serialization;
    using System.Runtime.Serialization;
    /// <summary>
    /// None of these members sets an Order, so the serializer writes them sorted by ordinal name
    /// rather than in declaration order, and reads them in that same sequence. An element that
    /// arrives out of sequence is not matched, and its property keeps its default. Uppercase sorts
    /// before lowercase: AI_Per_Bond comes before Active_YNFlag because 'I' (0x49) is lower than
    /// 'c' (0x63). The names that start with a lowercase letter, such as bond_RTD_flag, rebate and
    /// suïtability_reason, follow every capitalised one. Renaming a property can therefore move it.
    /// </summary>
    [DataContract]
    public class DC_IPOOrderDetails
    {
        [DataMember]
        public string Note_Master_Id { get; set; }

        [DataMember]
        public string No_Of_Shares { get; set; }

        [DataMember]
        public string Nominal_Amount { get; set; }

        [DataMember]
        public string Settlement_Amt { get; set; }

        [DataMember]
        public string Redemption_Amt { get; set; }

        [DataMember]
        public string Misc17 { get; set; }

        /// <summary>
        /// The dates are plain strings, so the serializer passes on whatever text the sender wrote
        /// and imposes no format.
        /// </summary>
        [DataMember]
        public string Trade_Date { get; set; }

        [DataMember]
        public string Start_Date { get; set; }

        [DataMember]
        public string Fixing_Date { get; set; }

        [DataMember]
        public string Maturity_Date { get; set; }

        [DataMember]
        public string Dealer_Name { get; set; }

        [DataMember]
        public string Filled_Status { get; set; }

        /// <summary>
        /// The pending amount and the pending share count are independent strings. Nothing here
        /// derives them from Nominal_Amount or No_Of_Shares, or keeps the two pairs consistent.
        /// </summary>
        [DataMember]
        public string NominalAmt_Pending { get; set; }

        [DataMember]
        public string NoOfShares_Pending { get; set; }

        [DataMember]
        public string Created_By { get; set; }

        [DataMember]
        public string Created_At { get; set; }

        [DataMember]
        public string Remark { get; set; }

        /// <summary>
        /// The YN and status flags are free text. The contract accepts any string or null, and does
        /// not restrict them to a fixed set of values.
        /// </summary>
        [DataMember]
        public string Active_YNFlag { get; set; }

        [DataMember] 
        public string Tranche_YN_Flag { get; set; }

        [DataMember] 
        public string Order_Status_Flag { get; set; }

        [DataMember] 
        public string Misc15 { get; set; }

        [DataMember] 
        public string NORM_Interface_StatusFlags { get; set; }

        [DataMember]
        public string Order_Type { get; set; }

        [DataMember]
        public string IPO_Order_Type { get; set; }

        [DataMember]
        public string Product_Category { get; set; }

        [DataMember]
        public string BS_Direction { get; set; }

        [DataMember]
        public string Note_Issuer_Type { get; set; }

        [DataMember]
        public string PC_Product_ID { get; set; }

        [DataMember]
        public string Customer_Price_NR { get; set; }

        [DataMember]
        public string Exotic_Type { get; set; }

        [DataMember]
        public string Deal_Customer_Type { get; set; }

        [DataMember]
        public string Trigger_Amount_Warning { get; set; }

        /// <summary>
        /// The minimum and maximum tolerance are separate strings. Nothing checks that either one
        /// is numeric or that the minimum is below the maximum.
        /// </summary>
        [DataMember]
        public string Minimum_Tolerence_Amount  { get; set; }

        [DataMember]
        public string Maximum_Tolerence_Amount { get; set; }

        [DataMember]
        public string Reoffer_Price { get; set; }

        [DataMember]
        public string Total_Proceeds { get; set; }

        [DataMember]
        public string Ind_Fx_Rate { get; set; }

        [DataMember]
        public string Dealer_Price { get; set; }

        [DataMember]
        public string Filled_At { get; set; }

        [DataMember]
        public string ExecOrderId { get; set; }

        [DataMember]
        public string Commission_PC { get; set; }

        [DataMember]
        public string Customer_Name { get; set; }

        [DataMember]
        public string Customer_ID { get; set; }

        [DataMember]
        public string RM_Name { get; set; }

        [DataMember]
        public string Book_Name { get; set; }

        [DataMember]
        public string RM_Employee_ID { get; set; }

        [DataMember]
        public string TSM_Employee_Name { get; set; }

        [DataMember]
        public string TSM_Employee_ID { get; set; }

        [DataMember]
        public string Profit_PA { get; set; }

        [DataMember]
        public string Beneficiary_Book_Id { get; set; }

        [DataMember]
        public string Customer_Price { get; set; }

        [DataMember]
        public string NORM_Interface_Field1 { get; set; }

        [DataMember]
        public string NORM_Interface_Field2 { get; set; }

        [DataMember]
        public string AI_Per_Bond { get; set; }

        [DataMember]
        public string NA_Notes_Acc_No  { get; set; }

        [DataMember]
        public string NA_Customer_Acc_Name { get; set; }

        [DataMember]
        public string NA_Acc_Type  { get; set; }

        [DataMember]
        public string NA_Acc_No { get; set; }

        [DataMember]
        public string NA_Customer_Type { get; set; }

        [DataMember]
        public string NA_CDP_No { get; set; }

        [DataMember]
        public string NA_ACC_Type_Secondary  { get; set; }

        [DataMember]
        public string NA_ACC_No_Secondary  { get; set; }

        [DataMember]
        public string NA_ACC_Amt_Secondary  { get; set; }

        [DataMember]
        public string NA_ACC_Ccy_Secondary  { get; set; }

        [DataMember]
        public string NA_ACC_Type_Payout  { get; set; }

        [DataMember]
        public string NA_ACC_No_Payout  { get; set; }

        [DataMember]
        public string NA_ACC_Amt_Payout  { get; set; }

        [DataMember]
        public string NA_ACC_CR_Type  { get; set; }

        [DataMember]
        public string NA_ACC_CR_No  { get; set; }

        [DataMember]
        public string NA_ACC_CR_Amt  { get; set; }

        [DataMember]
        public string NA_ACC_CR_Ccy  { get; set; }

        [DataMember]
        public string NA_ACC_Amt_Primary { get; set; }

        [DataMember]
        public string NA_ACC_Ccy_Primary { get; set; }

        [DataMember]
        public string NA_ACC_Remark_Primary { get; set; }

        [DataMember]
        public string NA_ACC_Ccy_Payout  { get; set; }

        [DataMember]
        public string Note_Product_Rating { get; set; }

        [DataMember]
        public string Order_Entered_By { get; set; }

        [DataMember]
        public string Asset_Class { get; set; }

        [DataMember]
        public string NORM_Referral_RM_Margin { get; set; }

        [DataMember]
        public string NORM_Main_RM_Margin { get; set; }

        [DataMember]
        public string NORM_Domicile_Branch_Name { get; set; }

        [DataMember]
        public string NORM_Domicile_Branch_ID { get; set; }

        [DataMember]
        public string NORM_Referral_Branch { get; set; }

        [DataMember]
        public string NORM_Referral_Branch_ID { get; set; }

        [DataMember]
        public string NORM_Referral_Branch_Entity_ID { get; set; }

        [DataMember]
        public string NORM_Interface_Field4 { get; set; }

        [DataMember]
        public string Soft_Tenor { get; set; }

        [DataMember]
        public string Original_Dealer_Price { get; set; }

        [DataMember]
        public string Original_Dealer_Cost { get; set; }

        [DataMember]
        public string Misc19 { get; set; }

        [DataMember]
        public string NORM_Main_RM_Margin_Amt { get; set; }

        [DataMember]
        public string Misc20 { get; set; }

        [DataMember]
        public string Order_Source { get; set; }

        [DataMember]
        public string Bond_Trade_Type { get; set; }

        [DataMember]
        public string bond_inventoryYN_Flag { get; set; }

        [DataMember]
        public string bond_RTD_flag { get; set; }

        /// <summary>
        /// The element name is the property name exactly as spelled, including its non-ASCII
        /// letter. A sender using any other spelling would not match, and the property would stay
        /// null.
        /// </summary>
        [DataMember]
        public string suïtability_reason { get; set; }

        [DataMember]
        public string suïtability_override_YN { get; set; }

        [DataMember]
        public string TSOX_settlement_type { get; set; }

        [DataMember]
        public string TSOX_Partial_YN { get; set; }

        [DataMember]
        public string TSOX_Time_in_Force { get; set; }

        [DataMember]
        public string NORM_Limit_price { get; set; }

        [DataMember]
        public string Portfolio { get; set; }

        [DataMember]
        public string NORM_UNHW_YN { get; set; }

        [DataMember]
        public string rebate { get; set; }

        [DataMember]
        public string NORM_Benchmark_spread { get; set; }

        [DataMember]
        public string NORM_minimum_issue_size { get; set; }

        [DataMember]
        public string Ind_Yield_Type { get; set; }
    }

    /// <summary>
    /// Element names are case-sensitive and copy the property names, so senders must use
    /// scheme_code and Template_id exactly. Under ordinal sorting the wire order is Template_id,
    /// scheme_code, template_code, because 'T' (0x54) sorts before 's' (0x73), which sorts before
    /// 't' (0x74).
    /// </summary>
    [DataContract]
    public class GetUTDetails
    {
        [DataMember]
        public string scheme_code { get; set; }

        [DataMember]
        public string template_code { get; set; }

        [DataMember]
        public string Template_id { get; set; }
    }

    /// <summary>
    /// Uppercase initials sort first, so the wire order is ISIN, NoteMasterId, fundCcy, fundCode,
    /// fundName. Between fundCcy and fundCode the sort is decided at the sixth letter, where 'c'
    /// comes before 'o'.
    /// </summary>
    [DataContract]
    public class DC_GetFundList
    {
        [DataMember]
        public string fundCode { get; set; }

        [DataMember]
        public string fundName { get; set; }

        [DataMember]
        public string fundCcy { get; set; }

        [DataMember]
        public string NoteMasterId { get; set; }

        [DataMember]
        public string ISIN { get; set; }
    }

    /// <summary>
    /// Members are ordered ordinally here as well. ORDERBASIS comes before OrderPlacementMode,
    /// which comes before OwnershipType, because at the second letter 'R' (0x52) is lower than 'r'
    /// (0x72), which is lower than 'w'. All-caps names such as KYCSTATUS are placed by the same
    /// byte comparison as the mixed-case names.
    /// </summary>
    [DataContract]
    public class DC_FundTradeDetails
    {
        [DataMember]
        public string FundCode { get; set; }

        [DataMember]
        public string FundName { get; set; }

        [DataMember]
        public string ORDERBASIS { get; set; }

        [DataMember]
        public string ISIN { get; set; }

        [DataMember]
        public string APPLICATION_TYPE { get; set; }

        [DataMember]
        public string IP1 { get; set; }

        [DataMember]
        public string Purchase_Amount { get; set; }

        [DataMember]
        public string Currency_Denominated { get; set; }

        [DataMember]
        public string Realised_Amount_Units { get; set; }

        [DataMember]
        public string Load_Perc { get; set; }

        [DataMember]
        public string Sales_Charge { get; set; }

        [DataMember]
        public string LTV { get; set; }

        [DataMember]
        public string TRADE_DATE { get; set; }

        [DataMember]
        public string Product_Risk_Rating { get; set; }

        [DataMember]
        public string FundBankingType { get; set; }

        [DataMember]
        public string OwnershipType { get; set; }

        [DataMember]
        public string RegulatoryCompliant { get; set; }

        [DataMember]
        public string Salesperson_Employee_ID { get; set; }

        [DataMember]
        public string CustomerID { get; set; }

        [DataMember]
        public string ApplicantName1 { get; set; }

        [DataMember]
        public string CIF_Number { get; set; }

        [DataMember]
        public string AH_RISK_PROFILE_RATING { get; set; }

        [DataMember]
        public string AH_COUNTRY_NATIONALITY { get; set; }

        [DataMember]
        public string KYCSTATUS { get; set; }

        [DataMember]
        public string AH_Risk_Score_Next_review_date { get; set; }

        [DataMember]
        public string ISLAMICINDICATOR { get; set; }

        [DataMember]
        public string IMA { get; set; }

        [DataMember]
        public string UDA { get; set; }

        [DataMember]
        public string Facility_Type { get; set; }

        [DataMember]
        public string Existing_Subscriber_AC_no { get; set; }

        [DataMember]
        public string Account_Type { get; set; }

        [DataMember]
        public string Fund_Mode { get; set; }

        [DataMember]
        public string Freeze_Amount { get; set; }

        [DataMember]
        public string OrderPlacementMode { get; set; }

        [DataMember]
        public string Place_Email_ExtensionNo { get; set; }

        [DataMember]
        public string Time { get; set; }

        [DataMember]
        public string OrderConfirmationRemark { get; set; }

        [DataMember]
        public string Switch_To { get; set; }

        [DataMember]
        public string ToFundCCy { get; set; }

        [DataMember]
        public string ToFundNav { get; set; }

        [DataMember]
        public string DealerName { get; set; }

        [DataMember]
        public string AH_AGE { get; set; }

        [DataMember]
        public string QualifiedInvestor { get; set; }

        [DataMember]
        public string ExitLoadFee { get; set; }

        [DataMember]
        public string EntryLoadFee { get; set; }

        [DataMember]
        public string SameFundHouseFlag { get; set; }

        [DataMember]
        public string VAT { get; set; }

        [DataMember]
        public string ChargesApplicability { get; set; }

        [DataMember]
        public string Segment { get; set; }

        [DataMember]
        public string AM { get; set; }

        [DataMember]
        public string Contact { get; set; }

        [DataMember]
        public string Email { get; set; }

        [DataMember]
        public string LastCPRAUpdate { get; set; }

        [DataMember]
        public string CIFStatus { get; set; }

        [DataMember]
        public string ApplicationId { get; set; }

        [DataMember]
        public string KYCExpiryDate { get; set; }

        [DataMember]
        public string ClientContribution { get; set; }

        [DataMember]
        public string BankContribution { get; set; }

        /// <summary>
        /// The loan fields are independent strings. For example, LoanFeeYN does not gate
        /// LoanFeeAmount or LoanFeePerc in this contract, so a sender can supply any combination of
        /// them.
        /// </summary>
        [DataMember]
        public string LoanAmountActual { get; set; }

        [DataMember]
        public string LoanCurrency { get; set; }

        [DataMember]
        public string LoanTenor { get; set; }

        [DataMember]
        public string LoanRequestSpecialRateYN { get; set; }

        [DataMember]
        public string LoanIntRateBenchmark { get; set; }

        [DataMember]
        public string LoanInterestRate { get; set; }

        [DataMember]
        public string LoanRolloverYN { get; set; }

        [DataMember]
        public string LoanFeeYN { get; set; }

        [DataMember]
        public string LoanFeePerc { get; set; }

        [DataMember]
        public string LoanFeeAmount { get; set; }

        [DataMember]
        public string LoanFeeVAT { get; set; }

        [DataMember]
        public string LoanFeeMethod { get; set; }

        [DataMember]
        public string ProductNoteMasterId { get; set; }

        [DataMember]
        public string CDSCFeeApplicable { get; set; }

        [DataMember]
        public string SCAApproved { get; set; }

        [DataMember]
        public string RedemptionAction { get; set; }

        [DataMember]
        public string LoanODRefId { get; set; }

        [DataMember]
        public string BackdatedYN { get; set; }
    }

    /// <summary>
    /// CashbackPerc and CashbackAmount are doubles, so when their elements are absent they read as
    /// 0.0, which cannot be told apart from an explicit zero. The string members read as null
    /// instead. Neither amount is computed from the other here.
    /// </summary>
    [DataContract]
    public class DC_CampaignCashback
    {
        [DataMember]
        public string ActiveCampaign { get; set; }

        [DataMember]
        public double CashbackPerc { get; set; }

        [DataMember]
        public double CashbackAmount { get; set; }

        [DataMember]
        public string Message { get; set; }
    }

    /// <summary>
    /// This type mixes value types and strings. CEHDC_Customer_ID is a long, so non-numeric text in
    /// that element makes deserialization throw, while CEHDC_ID, being a string, accepts any text.
    /// Missing numeric elements read as 0 rather than null.
    /// </summary>
    [DataContract]
    public class DC_CustomerHoldingDetails
    {
        [DataMember]
        public string CEHDC_ID { get; set; }

        [DataMember]
        public string CustomerName { get; set; }

        [DataMember]
        public long CEHDC_Customer_ID { get; set; }

        [DataMember]
        public string CEHDC_Active_YN_Flag { get; set; }

        [DataMember]
        public string CEHDC_LastUpdated_By { get; set; }

        [DataMember]
        public string CEHDC_LastUpdated_At { get; set; }

        [DataMember]
        public float CEHDC_Earmark_Amt { get; set; }

        [DataMember]
        public float CEHDC_PledgedIn_Amt { get; set; }

        [DataMember]
        public float CEHDC_PledgedOut_Amt { get; set; }

        /// <summary>
        /// The available amount is stored as received. Nothing in this type computes it from the
        /// earmarked, pledged-in, pledged-out or pending amounts.
        /// </summary>
        [DataMember]
        public float CEHDC_Available_Amt { get; set; }

        [DataMember]
        public float Market_Value_LCYE { get; set; }

        /// <summary>
        /// The market value and the exchange rate are held side by side. No conversion between them
        /// happens in this type.
        /// </summary>
        [DataMember]
        public float Exchange_rate { get; set; }

        [DataMember]
        public float CEHDC_Pending_receive_Amt { get; set; }

        [DataMember]
        public float CEHDC_Pending_pay_Amt { get; set; }

        [DataMember]
        public string CEHDC_Currency { get; set; }

        [DataMember]
        public string CEHDC_Facility_Type { get; set; }

        [DataMember]
        public string CEHDC_Account_Type { get; set; }

        [DataMember]
        public string CEHDC_Account_No { get; set; }

        /// <summary>
        /// Unlike the float amounts above, the two external balances are strings. They can
        /// therefore carry non-numeric text or null without failing deserialization.
        /// </summary>
        [DataMember]
        public string CEHDC_External_available_balance { get; set; }

        [DataMember]
        public string CEHDC_External_ledger_balance { get; set; }
    }

    /// <summary>
    /// The portfolio metrics travel as strings. The contract does no numeric conversion, rounding
    /// or range check on them.
    /// </summary>
    [DataContract]
    public class DC_portfolio
    {
        [DataMember]
        public string portfolio_beta { get; set; }

        [DataMember]
        public string portfolio_treynor_ratio { get; set; }

        [DataMember]
        public string portfolio_volatility { get; set; }
    }

    /// <summary>
    /// The explicit Order values fix the wire sequence as Scheme, CurrentAllocation,
    /// TargetAllocation. Without them the ordinal sort would emit CurrentAllocation, Scheme,
    /// TargetAllocation, so removing or changing an Order changes what clients must send.
    /// </summary>
    [DataContract]
    public class DC_CurrentTargetAllocation
    {
        [DataMember(Order = 0)]
        public string Scheme { get; set; }

        [DataMember(Order = 1)]
        public string CurrentAllocation { get; set; }

        [DataMember(Order = 2)]
        public string TargetAllocation { get; set; }
    }

    /// <summary>
    /// This type carries the same kinds of identifiers as GetUTDetails, but under different names:
    /// TemplateId versus Template_id and SchemeCode versus scheme_code. The two types are therefore
    /// not interchangeable on the wire, even when their values are equal.
    /// </summary>
    [DataContract]
    public class DCTemplateDetails
    {
        [DataMember]
        public string TemplateId { get; set; }

        [DataMember]
        public string TemplateCode { get; set; }

        [DataMember]
        public string TemplateName { get; set; }

        [DataMember]
        public string SchemeCode { get; set; }
    }

    /// <summary>
    /// The allocation levels, from security up to scheme, are separate strings. Nothing checks that
    /// they are numeric or that they add up across levels, and BuySell accepts any text.
    /// </summary>
    [DataContract]
    public class DCProposalDetails
    {
        [DataMember]
        public string ProposalId { get; set; }

        [DataMember]
        public string ProposalName { get; set; }

        [DataMember]
        public string Scheme { get; set; }

        [DataMember]
        public string Template { get; set; }

        [DataMember]
        public string SubTemplate { get; set; }

        [DataMember]
        public string Category { get; set; }

        [DataMember]
        public string SecurityCode { get; set; }

        [DataMember]
        public string Nominal { get; set; }

        [DataMember]
        public string SecurityAllocation { get; set; }

        [DataMember]
        public string CategoryAllocation { get; set; }

        [DataMember]
        public string SubTemplateAllocation { get; set; }

        [DataMember]
        public string TemplateAllocation { get; set; }

        [DataMember]
        public string SchemeAllocation { get; set; }

        [DataMember]
        public string TargetNotional { get; set; }

        [DataMember]
        public string Currency { get; set; }

        [DataMember]
        public string Security { get; set; }

        [DataMember]
        public string BuySell { get; set; }
    }

    /// <summary>
    /// The one-line attribute style works the same as the stacked form used elsewhere. On the wire,
    /// ID, ISIN, LongName, Nominal, Price and Qty come in that order and the lowercase code comes
    /// last, because ordinal sorting puts lowercase after uppercase.
    /// </summary>
    [DataContract]
    public class DC_GridData
    {
        [DataMember] public string ID { get; set; }
        [DataMember] public string code { get; set; }
        [DataMember] public string LongName { get; set; }
        [DataMember] public string ISIN { get; set; }
        [DataMember] public string Nominal { get; set; }
        [DataMember] public string Price { get; set; }
        [DataMember] public string Qty { get; set; }
    }

    /// <summary>
    /// Allocation is serialized before Sub_Template under the ordinal sort, even though
    /// Sub_Template is declared first.
    /// </summary>
    [DataContract]
    public class DC_Poster
    {
        [DataMember] public string Sub_Template { get; set; }
        [DataMember] public string Allocation { get; set; }
    }
}
