/*
 * Holds one bond order's details as a flat data contract, with every public property marked as a
 * data member so a data contract serializer can write and read it. The class has no constructor,
 * methods or validation, so whatever code fills it decides every value, and any caller may
 * overwrite any member. Most members are strings, including prices, rates, amounts, counts and
 * several timestamps, so parsing and formatting happen wherever values are produced or consumed.
 * Only the DateTime members and the nullable double Ind_Fx_Rate carry typed values. Because no
 * member sets Name, Order or IsRequired, each property's exact name is its wire name, and an
 * absent member deserializes to its default without error.
 */
using System;
using System.Runtime.Serialization;
namespace PelroRio.Services.Bonds.OrderEntry.DataContract
{
    /// <summary>
    /// No Name or Namespace is given, so the contract name is the class name and the contract
    /// namespace is derived from the CLR namespace; renaming the class or moving it to another
    /// namespace changes what peers must send and expect.
    /// </summary>
    [DataContract]
    public class PelroRio_Bonds_Get_Bond_Order_Details
    {
        /// <summary>
        /// Without an Order value the serializer writes members alphabetically, not in declaration
        /// order. Rating is declared first but is written after Accrued_Interest and Asset.
        /// Renaming any property renames its serialized element, so a peer still sending the old
        /// name would leave the renamed property null.
        /// </summary>
        [DataMember]
        public string Rating { get; set; }

        [DataMember]
        public string DayCount_Conv { get; set; }

        [DataMember]
        public string RM_Employee_ID { get; set; }

        [DataMember]
        public string Exotic_type { get; set; }

        [DataMember]
        public string NORM_Customer_Tier { get; set; }

        [DataMember]
        public string RM_Addon_Info { get; set; }

        [DataMember]
        public string Bond_Trade_Type { get; set; }

        [DataMember]
        public string NORM_Interface_StatusFlags { get; set; }

        /// <summary>
        /// Accrued interest appears twice, here per bond and as Accrued_Interest below. Both are
        /// independent strings and nothing in this class keeps them consistent.
        /// </summary>
        [DataMember]
        public string AI_Per_Bond { get; set; }

        [DataMember]
        public string Note_Master_ID { get; set; }

        [DataMember]
        public string Note_Product_Name { get; set; }

        [DataMember]
        public string Order_Type { get; set; }

        [DataMember]
        public string Misc3 { get; set; }

        [DataMember]
        public string Misc5 { get; set; }

        /// <summary>
        /// Data member names are case-sensitive, so misc6 and the later Misc6 are two separate
        /// members serialized side by side. Setting one leaves the other untouched. The same holds
        /// for misc1 and Misc1.
        /// </summary>
        [DataMember]
        public string misc6 { get; set; }

        [DataMember]
        public string Misc11 { get; set; }

        [DataMember]
        public string Misc12 { get; set; }

        [DataMember]
        public string Misc13 { get; set; }

        /// <summary>
        /// Amounts like this are plain strings, so no numeric range, sign or decimal precision is
        /// enforced here. A value that was never set stays null and is still emitted, because
        /// EmitDefaultValue is left at its default of true.
        /// </summary>
        [DataMember]
        public string NORM_Tax_Amount { get; set; }

        [DataMember]
        public string Order_Entry_Type { get; set; }

        [DataMember]
        public string Interest_Rate { get; set; }

        /// <summary>
        /// This is distinct from Misc1 further down. A reader that wants the value must know which
        /// of the two casings the producer filled.
        /// </summary>
        [DataMember]
        public string misc1 { get; set; }

        [DataMember]
        public string Denomination { get; set; }

        [DataMember]
        public string Series_No { get; set; }

        [DataMember]
        public string ISIN { get; set; }

        [DataMember]
        public string Upfront { get; set; }

        [DataMember]
        public string RO_Id { get; set; }

        [DataMember]
        public string Parent_PO_ID { get; set; }

        /// <summary>
        /// The price members from here through Customer_Cost are independent strings. Nothing here
        /// derives Dirty_Price from Customer_Clean_Price and Accrued_Interest, or a cost from a
        /// price and nominal, so they agree only if the producer sets them together.
        /// </summary>
        [DataMember]
        public string Spot_Price { get; set; }

        [DataMember]
        public string Trader_Price { get; set; }

        [DataMember]
        public string NORM_Interface_Field3 { get; set; }

        [DataMember]
        public string NORM_Interface_Field4 { get; set; }

        [DataMember]
        public string Customer_Clean_Price { get; set; }

        [DataMember]
        public string Commission_PC { get; set; }

        [DataMember]
        public string Accrued_Interest { get; set; }

        [DataMember]
        public string YTC { get; set; }

        [DataMember]
        public string Dirty_Price { get; set; }

        [DataMember]
        public string Bank_Cost { get; set; }

        [DataMember]
        public string Margin_Price { get; set; }

        [DataMember]
        public string Customer_Price_NR { get; set; }

        [DataMember]
        public string Customer_Cost { get; set; }

        [DataMember]
        public string NORM_Main_RM_Margin_Amt { get; set; }

        [DataMember]
        public string Strike_Price { get; set; }

        [DataMember]
        public string Strike_Price_Percentage { get; set; }

        /// <summary>
        /// Tenor and YearBasis are free strings. Any day-count or period arithmetic that uses them
        /// must parse them first and handle a null or unparsable value.
        /// </summary>
        [DataMember]
        public string Tenor { get; set; }

        [DataMember]
        public string YearBasis { get; set; }

        /// <summary>
        /// Counts and sizes are also strings, so arithmetic on No_Of_Shares or Nominal_Amount needs
        /// an explicit parse, and a failed parse must be handled by the caller.
        /// </summary>
        [DataMember]
        public string No_Of_Shares { get; set; }

        [DataMember]
        public string Nominal_Amount { get; set; }

        [DataMember]
        public string Soft_Margin { get; set; }

        [DataMember]
        public string Issue_Price { get; set; }

        [DataMember]
        public string Customer_Price { get; set; }

        [DataMember]
        public string Dealer_Price { get; set; }

        [DataMember]
        public string Settlement_Amt { get; set; }

        [DataMember]
        public string Redemption_Amt { get; set; }

        [DataMember]
        public string Dealer_Cost_PA { get; set; }

        [DataMember]
        public string Customer_Yield { get; set; }

        [DataMember]
        public string Profit_PA { get; set; }

        [DataMember]
        public string Hard_Margin { get; set; }

        [DataMember]
        public string Asset { get; set; }

        [DataMember]
        public string Exchange { get; set; }

        [DataMember]
        public string Guarantor { get; set; }

        [DataMember]
        public string Issuer_Name { get; set; }

        [DataMember]
        public string Issuer_Code { get; set; }

        [DataMember]
        public string Currency { get; set; }

        [DataMember]
        public string Internal_Counterparty { get; set; }

        [DataMember]
        public string Published_Spot { get; set; }

        /// <summary>
        /// DateTime is a value type, so this and every other DateTime member can never be null. If
        /// a sender omits one, it deserializes as DateTime.MinValue, and a reader cannot tell an
        /// unset date from that value.
        /// </summary>
        [DataMember]
        public DateTime Published_DateTime { get; set; }

        [DataMember]
        public DateTime Trade_Date { get; set; }

        [DataMember]
        public DateTime Value_Date { get; set; }

        [DataMember]
        public DateTime Valuation_Date { get; set; }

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
        public string Type { get; set; }

        /// <summary>
        /// The Sent, Received, Filled, Created, Verified and Acknowledged timestamps below are
        /// strings, unlike Trade_Date and the other typed dates. Their format is whatever the
        /// producer writes, and sorting or comparing them needs parsing first.
        /// </summary>
        [DataMember]
        public string Sent_To { get; set; }

        [DataMember]
        public string Sent_At { get; set; }

        [DataMember]
        public string Received_At { get; set; }

        /// <summary>
        /// Each _By member pairs with the _At member that follows it. The class does not require a
        /// pair to be filled together, so either half may be null while the other is set.
        /// </summary>
        [DataMember]
        public string Filled_By { get; set; }

        [DataMember]
        public string Filled_At { get; set; }

        [DataMember]
        public string Filled_Status { get; set; }

        [DataMember]
        public string Created_By { get; set; }

        [DataMember]
        public string Created_At { get; set; }

        [DataMember]
        public string Verified_By { get; set; }

        [DataMember]
        public string Verified_At { get; set; }

        [DataMember]
        public string Acknowledged_By { get; set; }

        [DataMember]
        public string Acknowledged_At { get; set; }

        [DataMember]
        public string Remark { get; set; }

        [DataMember]
        public string Template_ID { get; set; }

        [DataMember]
        public string Misc1 { get; set; }

        [DataMember]
        public string Misc2 { get; set; }

        [DataMember]
        public string Misc4 { get; set; }

        /// <summary>
        /// This group of type, number, currency and amount recurs below for the Secondary, Payout
        /// and CR accounts. Each set is separate, so a change to one set's shape must be repeated
        /// by hand in the others. The names must keep their exact mixed casing, such as TYpe and
        /// ACC, because those spellings are the wire names.
        /// </summary>
        [DataMember]
        public string NA_Acc_TYpe { get; set; }

        [DataMember]
        public string NA_Acc_No { get; set; }

        [DataMember]
        public string NA_Acc_Ccy_Primary { get; set; }

        [DataMember]
        public string NA_Acc_Amt_Primary { get; set; }

        [DataMember]
        public string Note_Delta { get; set; }

        [DataMember]
        public string Y { get; set; }

        [DataMember]
        public string TSM_Employee_Name { get; set; }

        [DataMember]
        public string TSM_Employee_ID { get; set; }

        /// <summary>
        /// Members ending in YN are strings, not bools. The accepted values are agreed between
        /// producer and consumer, not checked here.
        /// </summary>
        [DataMember]
        public string Tranche_YN_Flag { get; set; }

        [DataMember]
        public string Deal_Closed_By { get; set; }

        [DataMember]
        public string Misc6 { get; set; }

        [DataMember]
        public string Misc14 { get; set; }

        [DataMember]
        public string Misc15 { get; set; }

        [DataMember]
        public string Misc16 { get; set; }

        [DataMember]
        public string Misc17 { get; set; }

        [DataMember]
        public string Misc18 { get; set; }

        [DataMember]
        public string Misc19 { get; set; }

        [DataMember]
        public string Misc20 { get; set; }

        [DataMember]
        public string NA_Acc_TYpe_Secondary { get; set; }

        [DataMember]
        public string NA_Acc_No_Secondary { get; set; }

        [DataMember]
        public string NA_Acc_Ccy_Secondary { get; set; }

        [DataMember]
        public string NA_Acc_Amt_Secondary { get; set; }

        [DataMember]
        public string NA_ACC_Type_Payout { get; set; }

        [DataMember]
        public string NA_ACC_No_Payout { get; set; }

        [DataMember]
        public string NA_Acc_Ccy_Payout { get; set; }

        [DataMember]
        public string NA_Acc_Amt_Payout { get; set; }

        [DataMember]
        public string NA_Acc_CR_TYpe { get; set; }

        [DataMember]
        public string NA_Acc_CR_No { get; set; }

        [DataMember]
        public string NA_Acc_CR_Ccy { get; set; }

        [DataMember]
        public string NA_Acc_CR_Amt { get; set; }

        [DataMember]
        public string NA_CDP_No { get; set; }

        [DataMember]
        public string NA_Notes_Acc_No { get; set; }

        [DataMember]
        public string NOR_Entity_ID { get; set; }

        /// <summary>
        /// Payable and receivable premiums each come as a percentage and an amount. The two halves
        /// are not linked, so updating PREM_PAYABLE_PC does not recompute PREM_PAYABLE_AMT.
        /// </summary>
        [DataMember]
        public string PREM_PAYABLE_PC { get; set; }

        [DataMember]
        public string PREM_PAYABLE_AMT { get; set; }

        [DataMember]
        public string PREM_RECEIVABLE_PC { get; set; }

        [DataMember]
        public string PREM_RECEIVABLE_AMT { get; set; }

        [DataMember]
        public string ORD_INTEREST_PC_PA { get; set; }

        [DataMember]
        public string ORD_INTEREST_AMT { get; set; }

        [DataMember]
        public string DEPO_INTEREST_PC_PA { get; set; }

        [DataMember]
        public string AMT_VOLATILITY_PC { get; set; }

        [DataMember]
        public string STRIKE_VOLATILITY_PC { get; set; }

        [DataMember]
        public string AMT_VOLATILITY2_PC { get; set; }


        /// <summary>
        /// USD and base equivalents are stored beside the order values rather than computed from a
        /// rate here. A consumer that changes an amount must also refresh these members itself.
        /// </summary>
        [DataMember]
        public string USD_Equivalent { get; set; }

        [DataMember]
        public string BS_Direction { get; set; }

        [DataMember]
        public string Interest_Amount { get; set; }

        [DataMember]
        public string Base_Equivalent_Margin { get; set; }

        [DataMember]
        public string Base_Equivalent_Amount { get; set; }

        [DataMember]
        public string Margin_PC { get; set; }

        [DataMember]
        public string PerUnit_Equivalent_Amount { get; set; }

        /// <summary>
        /// Open_Date and Close_Date follow the DateTime rule: an unset window reads as
        /// DateTime.MinValue for both, not as missing.
        /// </summary>
        [DataMember]
        public DateTime Open_Date { get; set; }

        [DataMember]
        public DateTime Close_Date { get; set; }

        [DataMember]
        public string Current_Issue_Size { get; set; }

        [DataMember]
        public string Launch_Status { get; set; }

        [DataMember]
        public string Product_Status { get; set; }

        [DataMember]
        public string Note_Product_Rating { get; set; }

        [DataMember]
        public string Product_Category { get; set; }

        [DataMember]
        public string Amt_Short_Launched { get; set; }

        /// <summary>
        /// Both are strings, so checking Order_Count against Max_Orders_Per_Product requires
        /// parsing them. Comparing the raw strings would rank "9" above "10", because the first
        /// characters '9' and '1' decide the result.
        /// </summary>
        [DataMember]
        public string Max_Orders_Per_Product { get; set; }

        [DataMember]
        public string Order_Count { get; set; }

        [DataMember]
        public string denomination_Ccy { get; set; }

        [DataMember]
        public string Trigger_Amount_Warning { get; set; }

        [DataMember]
        public string Minimum_Investment_Amount { get; set; }

        [DataMember]
        public string Issuer_Category { get; set; }

        /// <summary>
        /// Minimum and maximum issue sizes are unvalidated strings, so nothing stops a minimum
        /// above the maximum. NORM_minimum_Issue_size further down is another separate member.
        /// </summary>
        [DataMember]
        public string Minimum_Issue_Size { get; set; }

        [DataMember]
        public string Maximum_Issue_Size { get; set; }

        [DataMember]
        public string Issuer { get; set; }

        [DataMember]
        public string Note_Issuer_Type { get; set; }

        [DataMember]
        public string Order_Status_Flag { get; set; }

        /// <summary>
        /// Customer identifiers appear in several members here, CustomerID, CIF_Number and the ND_
        /// set. The class does not link or reconcile them.
        /// </summary>
        [DataMember]
        public string NA_Customer_ID { get; set; }

        [DataMember]
        public string NA_Customer_Type { get; set; }

        [DataMember]
        public string Pricelist_YN { get; set; }

        [DataMember]
        public string LongName { get; set; }

        [DataMember]
        public string Record_Type { get; set; }

        [DataMember]
        public string Soft_Tenor { get; set; }

        [DataMember]
        public string Product_Rating { get; set; }

        [DataMember]
        public string Equity_Risk_Score { get; set; }

        [DataMember]
        public string Asset_Class { get; set; }

        [DataMember]
        public string Lot_Size { get; set; }

        [DataMember]
        public string Target_Coupon { get; set; }

        [DataMember]
        public string C_Fixing_Frequency { get; set; }

        [DataMember]
        public string Airbag_PC { get; set; }

        [DataMember]
        public string Callable_Frequency { get; set; }

        [DataMember]
        public string C_Note_Barrier_PC { get; set; }

        [DataMember]
        public string Coupon_Frequency { get; set; }

        [DataMember]
        public string NM_Sn_Code_All { get; set; }

        [DataMember]
        public string NM_KnockIn { get; set; }

        [DataMember]
        public string NM_Accrual_strike { get; set; }

        [DataMember]
        public string NM_Other_Features { get; set; }

        [DataMember]
        public string NORM_Referral_Branch_Entity_ID { get; set; }

        [DataMember]
        public string NORM_Referral_Branch_ID { get; set; }

        [DataMember]
        public string Lead_Generator_Id { get; set; }

        [DataMember]
        public string Lead_Generator_Name { get; set; }

        [DataMember]
        public string Beneficiary_Book_Id { get; set; }

        [DataMember]
        public string CustomerID { get; set; }

        [DataMember]
        public string AccountNo { get; set; }

        /// <summary>
        /// The referral and main margins are separate from NORM_Main_RM_Margin_Amt above. A
        /// percentage-style member and an amount member can therefore disagree unless the producer
        /// keeps them aligned.
        /// </summary>
        [DataMember]
        public string NORM_Referral_RM_Margin { get; set; }

        

        

        [DataMember]
        public string NORM_Main_RM_Margin { get; set; }

        [DataMember]
        public string EitherToSign { get; set; }

        [DataMember]
        public string CutOff_Time { get; set; }

        [DataMember]
        public string Template_Name { get; set; }

        [DataMember]
        public string Issuer_Id { get; set; }

        [DataMember]
        public string Note_Price_Link { get; set; }

        [DataMember]
        public string NORM_Fixing_Source { get; set; }

        [DataMember]
        public string CustomerType { get; set; }

        [DataMember]
        public string Broad_Cash { get; set; }

        [DataMember]
        public string Odd_Cash { get; set; }

        [DataMember]
        public string Account_Note { get; set; }

        [DataMember]
        public string Rounding { get; set; }

        [DataMember]
        public string Decimal_Truncate { get; set; }

        [DataMember]
        public string Recidual_YN { get; set; }

        [DataMember]
        public string Reference_Code { get; set; }

        [DataMember]
        public string Rejection_remark { get; set; }

        [DataMember]
        public string NORM_Reference_Note { get; set; }

        /// <summary>
        /// A hold with no expiry cannot be expressed as null here. It arrives as DateTime.MinValue
        /// like the other DateTime members.
        /// </summary>
        [DataMember]
        public DateTime NORM_HoldExpiryDate { get; set; }

        [DataMember]
        public string Campaign_Code { get; set; }

        [DataMember]
        public string duration { get; set; }

        [DataMember]
        public string convexity { get; set; }

        [DataMember]
        public string discount_margin { get; set; }

        [DataMember]
        public string Stripped_Yield { get; set; }

        [DataMember]
        public string Template_Sr_No { get; set; }

        [DataMember]
        public string NORM_Domicile_Branch_Name { get; set; }

        [DataMember]
        public string NORM_Domicile_Branch_ID { get; set; }

        [DataMember]
        public string NORM_Domicile_RM_Name { get; set; }

        [DataMember]
        public string NORM_Domicile_RM_ID { get; set; }

        [DataMember]
        public string PICOP { get; set; }

        [DataMember]
        public string NORM_AddOnSettlementAmount { get; set; }

        [DataMember]
        public string NORM_Price_Updated_YN { get; set; }

        [DataMember]
        public string Indicative_Coupon_Rate { get; set; }

        [DataMember]
        public string Indicative_Yield { get; set; }

        [DataMember]
        public string Indicative_Price { get; set; }

        /// <summary>
        /// Lowercase names such as minimum_Coupon and minimumyield are serialized exactly as
        /// written, so a peer using other casing will not populate them.
        /// </summary>
        [DataMember]
        public string minimum_Coupon {get;set;}

        [DataMember]
        public string minimumyield {get;set;}

        [DataMember]
        public string MaximumPrice { get; set; }

        [DataMember]
        public string IPO_Order_Type { get; set; }

        /// <summary>
        /// The ND_ members are a separate customer, RM, book and branch set. They are not copied
        /// from Customer_Name, RM_Name or Book_Name, so either set can be filled alone.
        /// </summary>
        [DataMember]
        public string ND_CustomerName { get; set; }

        [DataMember]
        public string ND_RM_ID { get; set; }

        [DataMember]
        public string ND_Book_Name { get; set; }

        [DataMember]
        public string ND_Branch_ID { get; set; }

        [DataMember]
        public string ND_CustomerID { get; set; }

        [DataMember]
        public string ND_Cust_Type { get; set; }

        /// <summary>
        /// This is a typed date like Trade_Date, unlike the string Issue_Date further down.
        /// </summary>
        [DataMember]
        public DateTime Start_Date { get; set; }

        [DataMember]
        public string Verify_YN_Flag { get; set; }

        [DataMember]
        public string NORM_Referral_Branch { get; set; }

        /// <summary>
        /// This is the only nullable numeric member. Unlike NORM_fxrate, which is a string, it is a
        /// double?, so an absent rate deserializes as null rather than zero, and readers must check
        /// HasValue before using it.
        /// </summary>
        [DataMember]
        public double? Ind_Fx_Rate { get; set; }

        [DataMember]
        public string Total_proceeds { get; set; }

        [DataMember]
        public string Portfolio { get; set; }

        [DataMember]
        public string CIF_Number { get; set; }

        [DataMember]
        public string TSOX_Partial_YN { get; set; }

        [DataMember]
        public string NORM_Limit_price { get; set; }

        [DataMember]
        public string NORM_UNHW_YN { get; set; }

        [DataMember]
        public string rebate { get; set; }

        [DataMember]
        public string Reoffer_Price { get; set; }

        [DataMember]
        public string Ind_Yield_Type { get; set; }

        [DataMember]
        public string NORM_Benchmark_spread { get; set; }

        [DataMember]
        public string NORM_minimum_Issue_size { get; set; }

        [DataMember]
        public string NORM_YieldToPut { get; set; }

        [DataMember]
        public string TSOX_settlement_type { get; set; }

        /// <summary>
        /// The time in force is a string while TSOX_Expiry_date below is a DateTime. An order with
        /// no expiry therefore carries DateTime.MinValue there, not null.
        /// </summary>
        [DataMember]
        public string tsox_time_in_force { get; set; }

        [DataMember]
        public DateTime TSOX_Expiry_date { get; set; }

        [DataMember]
        public string NORM_YieldToWorst { get; set; }

        /// <summary>
        /// Issue_Date and Last_Updated_At are strings even though most other order dates are
        /// DateTime. Code that compares them with Value_Date or Maturity_Date must parse them
        /// first.
        /// </summary>
        [DataMember]
        public string Issue_Date { get; set; }

        [DataMember]
        public string Last_Updated_At { get; set; }

        [DataMember]
        public string Bond_Fitch_Rating { get; set; }

        [DataMember]
        public string Order_LTV { get; set; }

        [DataMember]
        public string Voice_log_by { get; set; }

        [DataMember]
        public string Extension { get; set; }

        /// <summary>
        /// This follows the DateTime default rule. A missing call time reads as DateTime.MinValue.
        /// </summary>
        [DataMember]
        public DateTime Call_Time_Data { get; set; }

        [DataMember]
        public string Client_contribution { get; set; }

        [DataMember]
        public string Bank_contribution { get; set; }

        /// <summary>
        /// The loan members, including tenor, rates, fees, VAT and an alternate-currency amount,
        /// are all independent strings. Nothing here recomputes Loan_Fee_PCT_Amt from Loan_Fee_PCT
        /// or checks that Loan_Alt_CCY matches Loan_Amount_Alt_CCY.
        /// </summary>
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

        /// <summary>
        /// VAT and VAT_PCT are separate strings, so the amount is not derived from the percentage
        /// in this class.
        /// </summary>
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

        /// <summary>
        /// This rate is a string, separate from the typed Ind_Fx_Rate. The two can hold different
        /// values, and a null here says nothing about Ind_Fx_Rate.
        /// </summary>
        [DataMember]
        public string NORM_fxrate { get; set; }

        [DataMember]
        public string NORM_Suitability_Rule_Count { get; set; }

        [DataMember]
        public string Cust_Tax_Amt { get; set; }

        [DataMember]
        public string NORM_Shariah_Compliant { get; set; }

        /// <summary>
        /// Members added at the end still serialize in their alphabetical position, so Channel is
        /// written near the start of the output rather than last.
        /// </summary>
        [DataMember]
        public string Channel { get; set; }

    }
}
