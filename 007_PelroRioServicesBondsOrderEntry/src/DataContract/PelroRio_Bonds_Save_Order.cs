/*
 * Flat data contract holding the many fields of one bond order, nearly all as strings. Only
 * Trade_Date, Start_Date, Fixing_Date, Maturity_Date, Created_At, TSOX_Expiry_date and
 * Call_timedata are DateTime, and Ind_Fx_Rate is the only Nullable<double>. Every other member
 * accepts any text, so prices, amounts, rates and flags get no parsing or checking from this type.
 * Because no DataMember sets Name or Order, DataContractSerializer writes elements under the
 * property names in ordinal alphabetical order, so renaming or re-casing a property changes the
 * wire contract, while moving a declaration does not.
 */
using System;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Runtime.Serialization;

namespace PelroRio.Services.Bonds.OrderEntry.DataContract
{
    [DataContract]
    public class PelroRio_Bonds_Save_Order
    {
        /// <summary>
        /// Held as a string, so any identifier format the caller supplies passes through unchanged;
        /// it is null when the element is not sent.
        /// </summary>
        [DataMember]
        public string Note_Master_Id { get; set; }

        [DataMember]
        public string Product_Name { get; set; }

        [DataMember]
        public string Template_Sr_No { get; set; }

        /// <summary>
        /// Spot_Price, Strike_Price and Strike_Price_Per are independent strings; nothing here
        /// derives one from another or checks that they agree.
        /// </summary>
        [DataMember]
        public string Spot_Price { get; set; }

        [DataMember]
        public string Strike_Price { get; set; }

        [DataMember]
        public string Strike_Price_Per { get; set; }

        /// <summary>
        /// Tenor and YearBasis travel as text; no period or day-count parsing happens in this
        /// contract.
        /// </summary>
        [DataMember]
        public string Tenor { get; set; }

        [DataMember]
        public string YearBasis { get; set; }

        /// <summary>
        /// Sits apart from NoOfShares_Pending further down; the contract does not keep the two
        /// consistent, so whoever fills the object must.
        /// </summary>
        [DataMember]
        public string No_Of_Shares { get; set; }

        /// <summary>
        /// Sits apart from NominalAmt_Pending; the type stores both as given and never computes one
        /// from the other.
        /// </summary>
        [DataMember]
        public string Nominal_Amount { get; set; }

        [DataMember]
        public string Issue_Price { get; set; }

        /// <summary>
        /// Also a string under the same name in PelroRio_Bonds_Staic_Data_bulk, so a value can be
        /// copied between the two without conversion.
        /// </summary>
        [DataMember]
        public string Settlement_Amt { get; set; }

        [DataMember]
        public string Redemption_Amt { get; set; }

        [DataMember]
        public string Barrier1 { get; set; }

        [DataMember]
        public string Dealer_Cost_PA { get; set; }

        [DataMember]
        public string RM_Addon_Info { get; set; }

        [DataMember]
        public string Note_Issuer { get; set; }

        [DataMember]
        public string Asset { get; set; }

        [DataMember]
        public string Exchange { get; set; }

        [DataMember]
        public string Internal_Counterparty { get; set; }

        [DataMember]
        public string Base_Equivalent_Amount { get; set; }

        [DataMember]
        public string Published_Spot { get; set; }

        [DataMember]
        public string Customer_Yield { get; set; }

        /// <summary>
        /// Non-nullable DateTime: an order deserialized without this element gets
        /// DateTime.MinValue, and the same holds for every other DateTime member below.
        /// </summary>
        [DataMember]
        public DateTime Trade_Date { get; set; }

        [DataMember]
        public string Commission_PC { get; set; }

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
        public string Customer_ID { get; set; }

        [DataMember]
        public string RM_Name { get; set; }

        [DataMember]
        public string Book_Name { get; set; }

        [DataMember]
        public string Note_Type { get; set; }

        [DataMember]
        public string Filled_Status { get; set; }

        [DataMember]
        public string NominalAmt_Pending { get; set; }

        [DataMember]
        public string NoOfShares_Pending { get; set; }

        /// <summary>
        /// Soft_Margin and Hard_Margin are separate strings; nothing here enforces any ordering
        /// between them.
        /// </summary>
        [DataMember]
        public string Soft_Margin { get; set; }

        [DataMember]
        public string Hard_Margin { get; set; }

        [DataMember]
        public string Created_By { get; set; }

        /// <summary>
        /// Defaults to DateTime.MinValue when not sent, which is a valid value, so an absent
        /// timestamp cannot be told from an explicit minimum.
        /// </summary>
        [DataMember]
        public DateTime Created_At { get; set; }

        [DataMember]
        public string Remark { get; set; }

        /// <summary>
        /// Flag kept as free text rather than bool; this type does not restrict it to any set of
        /// values, and the same is true of every other YN-named member.
        /// </summary>
        [DataMember]
        public string Active_YNFlag { get; set; }

        [DataMember]
        public string Template_ID { get; set; }

        [DataMember]
        public string Note_Delta { get; set; }

        [DataMember]
        public string RM_Employee_ID { get; set; }

        [DataMember]
        public string TSM_Employee_Name { get; set; }

        [DataMember]
        public string TSM_Employee_ID { get; set; }

        [DataMember]
        public string Tranche_YN_Flag { get; set; }

        [DataMember]
        public string Lead_Generator_Name { get; set; }

        [DataMember]
        public string Lead_Generator_Id { get; set; }

        [DataMember]
        public string Lead_Generator_Branch_Id { get; set; }

        [DataMember]
        public string Profit_PA { get; set; }

        [DataMember]
        public string Order_Status_Flag { get; set; }

        /// <summary>
        /// A plain string, not an enum, so the contract accepts any mode text without checking.
        /// </summary>
        [DataMember]
        public string AmendCancelMode { get; set; }

        [DataMember]
        public string Beneficiary_Book_Id { get; set; }

        [DataMember]
        public string Entity_ID { get; set; }

        [DataMember]
        public string Customer_Price { get; set; }

        [DataMember]
        public string Minimum_Issue_Size { get; set; }

        [DataMember]
        public string Maximum_Issue_Size { get; set; }

        [DataMember]
        public string Minimum_Investment_Amount { get; set; }

        [DataMember]
        public string Trigger_Amount_Warning { get; set; }

        [DataMember]
        public string Minimum_Tolerence_Amount { get; set; }

        [DataMember]
        public string PerUnit_Equivalent_Amount { get; set; }

        [DataMember]
        public string PreHedged_YN { get; set; }

        /// <summary>
        /// The Misc members are generic string slots; their names are the serialized element names,
        /// so they must stay exactly as written.
        /// </summary>
        [DataMember]
        public string Misc15 { get; set; }

        [DataMember]
        public string Verify_YN_Flag { get; set; }

        /// <summary>
        /// Treated by this type as a single opaque string.
        /// </summary>
        [DataMember]
        public string NORM_Interface_StatusFlags { get; set; }

        /// <summary>
        /// NORM_Interface_Field3 and NORM_Interface_Field4 are declared much further down; that gap
        /// has no effect on the wire, since members are written alphabetically.
        /// </summary>
        [DataMember]
        public string NORM_Interface_Field1 { get; set; }

        [DataMember]
        public string NORM_Interface_Field2 { get; set; }

        [DataMember]
        public string AI_Per_Bond { get; set; }

        /// <summary>
        /// The NA_ members hold primary, secondary, payout and CR account entries as separate type,
        /// number, amount and currency strings with no collection, so another account entry would
        /// need new members. Their names mix Acc and ACC, and each exact casing is its own element
        /// name.
        /// </summary>
        [DataMember]
        public string NA_Customer_Acc_Name { get; set; }

        [DataMember]
        public string NA_Acc_Type { get; set; }

        [DataMember]
        public string NA_Acc_No { get; set; }

        [DataMember]
        public string NA_Customer_Type { get; set; }

        [DataMember]
        public string NA_CDP_No { get; set; }

        [DataMember]
        public string NA_ACC_Type_Secondary { get; set; }

        [DataMember]
        public string NA_ACC_No_Secondary { get; set; }

        [DataMember]
        public string NA_ACC_Amt_Secondary { get; set; }

        [DataMember]
        public string NA_ACC_Ccy_Secondary { get; set; }

        [DataMember]
        public string NA_ACC_Type_Payout { get; set; }

        [DataMember]
        public string NA_ACC_No_Payout { get; set; }

        [DataMember]
        public string NA_ACC_Amt_Payout { get; set; }

        [DataMember]
        public string NA_ACC_CR_Type { get; set; }

        [DataMember]
        public string NA_ACC_CR_No { get; set; }

        [DataMember]
        public string NA_ACC_CR_Amt { get; set; }

        [DataMember]
        public string NA_ACC_CR_Ccy { get; set; }

        /// <summary>
        /// The primary amount, currency and remark are declared here, away from NA_Acc_Type and
        /// NA_Acc_No above; declaration position does not affect serialization.
        /// </summary>
        [DataMember]
        public string NA_ACC_Amt_Primary { get; set; }

        [DataMember]
        public string NA_ACC_Ccy_Primary { get; set; }

        [DataMember]
        public string NA_ACC_Remark_Primary { get; set; }

        [DataMember]
        public string NA_ACC_Ccy_Payout { get; set; }

        [DataMember]
        public string Upfront { get; set; }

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
        public string Note_Product_Rating { get; set; }

        [DataMember]
        public string Order_Entered_By { get; set; }

        [DataMember]
        public string Asset_Class { get; set; }

        [DataMember]
        public string PC_Product_ID { get; set; }

        /// <summary>
        /// Referral and main margins are separate strings, and NORM_Main_RM_Margin_Amt below is
        /// stored independently; no member is derived from another.
        /// </summary>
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
        public string NORM_Interface_Field3 { get; set; }

        [DataMember]
        public string NORM_Interface_Field4 { get; set; }

        [DataMember]
        public string Soft_Tenor { get; set; }

        /// <summary>
        /// Dealer_Price and Original_Dealer_Price, and likewise Dealer_Cost_PA and
        /// Original_Dealer_Cost, are kept as separate members; nothing here copies one into the
        /// other.
        /// </summary>
        [DataMember]
        public string Dealer_Price { get; set; }

        [DataMember]
        public string Misc17 { get; set; }

        [DataMember]
        public string NORM_Acc_Int { get; set; }

        [DataMember]
        public string Misc18 { get; set; }

        [DataMember]
        public string Original_Dealer_Price { get; set; }

        [DataMember]
        public string Original_Dealer_Cost { get; set; }

        [DataMember]
        public string Misc19 { get; set; }

        [DataMember]
        public string NORM_Main_RM_Margin_Amt { get; set; }

        /// <summary>
        /// Stored independently of Customer_Price; the contract does not relate the two.
        /// </summary>
        [DataMember]
        public string Customer_Price_NR { get; set; }

        [DataMember]
        public string Misc20 { get; set; }

        /// <summary>
        /// Also a string in PelroRio_Bonds_Get_Filled_Leaves_QTY, so it can be copied across
        /// directly.
        /// </summary>
        [DataMember]
        public string Exotic_Type { get; set; }

        [DataMember]
        public string Misc16 { get; set; }

        [DataMember]
        public string Misc14 { get; set; }

        [DataMember]
        public string Misc1 { get; set; }

        [DataMember]
        public string Interest_Amount { get; set; }

        [DataMember]
        public string Misc4 { get; set; }

        [DataMember]
        public string Order_Source { get; set; }

        [DataMember]
        public string PRICELIST_YN { get; set; }

        [DataMember]
        public string NORM_Tax_Amount { get; set; }

        [DataMember]
        public string Denomination_Ccy { get; set; }

        [DataMember]
        public string Currency { get; set; }

        [DataMember]
        public string NORM_Customer_Tier { get; set; }

        [DataMember]
        public string Deal_Customer_Type { get; set; }

        [DataMember]
        public string Bond_Trade_Type { get; set; }

        /// <summary>
        /// The lowercase start is part of the element name; this member, duration, convexity and
        /// discount_margin must be matched by clients with that exact casing.
        /// </summary>
        [DataMember]
        public string bond_inventoryYN_Flag { get; set; }

        [DataMember]
        public string duration { get; set; }

        [DataMember]
        public string convexity { get; set; }

        [DataMember]
        public string discount_margin { get; set; }

        [DataMember]
        public string Current_yield { get; set; }

        [DataMember]
        public string Stripped_Yield { get; set; }

        [DataMember]
        public string bond_RTD_flag { get; set; }

        [DataMember]
        public string Face_Value { get; set; }

        [DataMember]
        public string Market_Yield { get; set; }

        [DataMember]
        public string Maximum_Tolerence_Amount { get; set; }

        [DataMember]
        public string NA_Notes_Acc_No { get; set; }

        /// <summary>
        /// The member name, including its non-ASCII letter, is the element name a client must
        /// match; an element spelled any other way leaves this null, and the same goes for
        /// suïtability_reason.
        /// </summary>
        [DataMember]
        public string suïtability_override_YN { get; set; }

        [DataMember]
        public string suïtability_reason { get; set; }

        [DataMember]
        public string TSOX_Time_in_Force { get; set; }

        /// <summary>
        /// DateTime here as in PelroRio_Bonds_Get_Filled_Leaves_QTY, so the value copies across
        /// without conversion, and an absent element gives DateTime.MinValue.
        /// </summary>
        [DataMember]
        public DateTime TSOX_Expiry_date { get; set; }

        [DataMember]
        public string TSOX_settlement_type { get; set; }

        [DataMember]
        public string TSOX_Partial_YN { get; set; }

        [DataMember]
        public string Total_Proceeds { get; set; }

        /// <summary>
        /// Nullable&lt;double&gt;, so an absent or nil element yields null rather than 0 and
        /// readers must check HasValue; NORM_fxrate below is a separate string member.
        /// </summary>
        [DataMember]
        public Nullable<double> Ind_Fx_Rate { get; set; }

        /// <summary>
        /// Capital P here, while PelroRio_Bonds_Cust_Portfolio uses lowercase portfolio; data
        /// contract names are case-sensitive, so the two are distinct elements.
        /// </summary>
        [DataMember]
        public string Portfolio { get; set; }

        /// <summary>
        /// A string here but a double in PelroRio_Bonds_Get_Filled_Leaves_QTY, so moving the value
        /// between them needs formatting or parsing.
        /// </summary>
        [DataMember]
        public string NORM_Limit_price { get; set; }

        [DataMember]
        public string rebate { get; set; }

        [DataMember]
        public string NORM_UNHW_YN { get; set; }

        [DataMember]
        public string Reoffer_Price { get; set; }

        [DataMember]
        public string Ind_Yield_Type { get; set; }

        [DataMember]
        public string NORM_Benchmark_spread { get; set; }

        /// <summary>
        /// A separate member from Minimum_Issue_Size above; the two names produce different
        /// elements and are never reconciled here.
        /// </summary>
        [DataMember]
        public string NORM_minimum_issue_size { get; set; }

        [DataMember]
        public string Order_Rejection_Remark { get; set; }

        /// <summary>
        /// The rejection time is a string, unlike Created_At, so no DateTime default or format
        /// applies to it.
        /// </summary>
        [DataMember]
        public string Order_Rejected_At { get; set; }

        [DataMember]
        public string Order_Rejected_By { get; set; }

        [DataMember]
        public string NORM_YieldToPut { get; set; }

        [DataMember]
        public string minimumyield { get; set; }

        [DataMember]
        public string NORM_YieldToWorst { get; set; }

        /// <summary>
        /// Also a string under this name in PelroRio_Bonds_Staic_Data_bulk.
        /// </summary>
        [DataMember]
        public string Order_LTV { get; set; }

        [DataMember]
        public string collateral_id { get; set; }

        [DataMember]
        public string Order_placement_mode { get; set; }

        [DataMember]
        public string PlaceNumberEmail_value { get; set; }

        /// <summary>
        /// Like the other DateTime members, it reads as DateTime.MinValue when absent.
        /// </summary>
        [DataMember]
        public DateTime Call_timedata { get; set; }

        [DataMember]
        public string Client_contribution { get; set; }

        [DataMember]
        public string Bank_contribution { get; set; }

        [DataMember]
        public string Loan_Tenor { get; set; }

        [DataMember]
        public string Req_Special_rate { get; set; }

        [DataMember]
        public string Funding_Interest_rate { get; set; }

        [DataMember]
        public string Auto_rollover { get; set; }

        [DataMember]
        public string Freeze_amount { get; set; }

        [DataMember]
        public string Order_Ipt { get; set; }

        [DataMember]
        public string Order_Onr { get; set; }

        [DataMember]
        public string Order_BookingType { get; set; }

        [DataMember]
        public string Exotic_Misc3 { get; set; }

        [DataMember]
        public string Legacy_Order_No { get; set; }

        [DataMember]
        public string IPO_FundConf { get; set; }

        [DataMember]
        public string Pre_Approved_FeeWaiver_YN { get; set; }

        [DataMember]
        public string Pre_Signed_Disclaimer_YN { get; set; }

        [DataMember]
        public string Pre_Approved_KYC_YN { get; set; }

        [DataMember]
        public string Redemption_Reason { get; set; }

        [DataMember]
        public string DealerRef_ID { get; set; }

        [DataMember]
        public string DealerRef_Name { get; set; }

        [DataMember]
        public string ExtensionNo { get; set; }

        [DataMember]
        public string UnauthorisedNo_YN { get; set; }

        [DataMember]
        public string ContactNo { get; set; }

        [DataMember]
        public string BackDatedYN { get; set; }

        [DataMember]
        public string VAT { get; set; }

        [DataMember]
        public string VAT_PCT { get; set; }

        [DataMember]
        public string Loan_VAT { get; set; }

        [DataMember]
        public string Loan_Processing_type { get; set; }

        [DataMember]
        public string Loan_Fee_PCT { get; set; }

        [DataMember]
        public string Loan_Fee_PCT_Amt { get; set; }

        [DataMember]
        public string Loan_Amount_Alt_CCY { get; set; }

        [DataMember]
        public string Loan_Alt_CCY { get; set; }
        [DataMember]
        public string Insufficient_Funds_YN { get; set; }

        [DataMember]
        public string SETTLEMENT_OPS_REMARK { get; set; }

        [DataMember]
        public string NORM_fxrate { get; set; }

        /// <summary>
        /// A count held as a string, so this type does not constrain it to a non-negative integer.
        /// </summary>
        [DataMember]
        public string NORM_Suitability_Rule_Count { get; set; }

        [DataMember]
        public string Cust_Tax_Amt { get; set; }

        [DataMember]
        public string NORM_Shariah_Compliant { get; set; }

        [DataMember]
        public string Channel { get; set; }

        /// <summary>
        /// A date kept as a string, not DateTime, so an absent value is null rather than
        /// DateTime.MinValue and no date format is enforced.
        /// </summary>
        [DataMember]
        public string CoolingOffDate { get; set; }

        [DataMember]
        public string WaiveCoolOffRightsYN { get; set; }
    }
}
