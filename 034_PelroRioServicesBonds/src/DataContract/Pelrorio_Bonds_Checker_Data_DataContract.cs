/*
 * Holds one flat record of product, order, account and bond reference fields so that it can cross
 * a service boundary through data-contract serialization. The class has no constructor, methods or
 * validation. Every member is an auto-property marked DataMember, so the serializer writes and
 * reads each one under its own property name. Prices, amounts, limits, ranks and flags are all
 * carried as strings, and only some of the date fields are DateTime. Code that fills or reads an
 * instance must do its own parsing, range checks and defaulting.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.Bonds.DataContract
{
	#region "Request Response DataContracts"

	/// <summary>
	/// DataContract is applied without a Name or Namespace, so the contract name is the class name
	/// and the XML namespace comes from the CLR namespace above. Renaming the class or moving it to
	/// another namespace changes the wire contract that existing senders and receivers must match.
	/// </summary>
	[DataContract]
	public class Pelrorio_Bonds_Checker_Data_DataContract
	{
		/// <summary>
		/// No DataMember in this class sets Order, Name, IsRequired or EmitDefaultValue. The
		/// serializer therefore emits members in alphabetical order rather than the order written
		/// here, uses each property name verbatim as the element name, tolerates any member being
		/// absent, and writes a null string as a nil element. Renaming any property changes the
		/// wire name of that field.
		/// </summary>
		[DataMember]
		public string Note_Master_Id { get; set; }

		/// <summary>
		/// DateTime is a value type, so an instance whose date is never assigned carries
		/// DateTime.MinValue rather than null, and that value is serialized like any real date. A
		/// reader can only recognise an unset date by comparing it with MinValue, and this applies
		/// to every DateTime member in the class.
		/// </summary>
		[DataMember]
		public DateTime Last_Updated_At { get; set; }

		[DataMember]
		public string Last_Updated_By { get; set; }

		/// <summary>
		/// This flag is a plain string, and nothing here limits it to particular values. Code that
		/// tests it must handle null, empty and differently cased input itself.
		/// </summary>
		[DataMember]
		public string ApprovedYN { get; set; }

		[DataMember]
		public string IUDType { get; set; }

		[DataMember]
		public string Product_Name { get; set; }

		[DataMember]
		public string Template_Sr_No { get; set; }

		[DataMember]
		public string PO_Id { get; set; }

		[DataMember]
		public string RO_Id { get; set; }

		[DataMember]
		public string CO_Id { get; set; }

		/// <summary>
		/// Price and amount fields such as this one are strings, so serialization imposes no
		/// numeric format or culture. A value such as "1,234.50" travels unchanged, and whether it
		/// parses as one thousand two hundred thirty-four and a half depends on the culture the
		/// reader uses.
		/// </summary>
		[DataMember]
		public string Spot_Price { get; set; }

		[DataMember]
		public string Strike_Price { get; set; }

		[DataMember]
		public string Strike_Price_Per { get; set; }

		[DataMember]
		public string Tenor { get; set; }

		[DataMember]
		public string YearBasis { get; set; }

		/// <summary>
		/// The share count is a string as well, so an integer-only rule is enforced only by whoever
		/// parses it. A value like "100.5" is carried without complaint.
		/// </summary>
		[DataMember]
		public string No_Of_Shares { get; set; }

		[DataMember]
		public string Nominal_Amount { get; set; }

		[DataMember]
		public string Issue_Price { get; set; }

		[DataMember]
		public string Dealer_Price { get; set; }

		[DataMember]
		public string Settlement_Amt { get; set; }

		[DataMember]
		public string Redemption_Amt { get; set; }

		[DataMember]
		public string Barrier1 { get; set; }

		[DataMember]
		public string Barrier2 { get; set; }

		[DataMember]
		public string Dealer_Cost_PA { get; set; }

		[DataMember]
		public string Asset { get; set; }

		[DataMember]
		public string Exchange { get; set; }

		[DataMember]
		public string Issuer_ID { get; set; }

		[DataMember]
		public string Currency { get; set; }

		[DataMember]
		public string Internal_Counterparty { get; set; }

		[DataMember]
		public string Published_Spot { get; set; }

		[DataMember]
		public string Current_Spot { get; set; }

		[DataMember]
		public string Customer_Yield { get; set; }

		/// <summary>
		/// Nothing here normalises DateTime Kind, so senders and readers must agree on whether
		/// trade, start, fixing and maturity dates are UTC or local. A Local value read in a
		/// different time zone can show a different clock time for the same instant.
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
		public string Customer_ID { get; set; }

		[DataMember]
		public string RM { get; set; }

		[DataMember]
		public string Book_Name { get; set; }

		[DataMember]
		public string Note_Type { get; set; }

		[DataMember]
		public string Filled_Status { get; set; }

		/// <summary>
		/// The pending amount and pending share count are independent strings. The class does not
		/// derive them from Nominal_Amount or No_Of_Shares, nor does it keep them in step with
		/// those fields.
		/// </summary>
		[DataMember]
		public string NominalAmt_Pending { get; set; }

		[DataMember]
		public string NoOfShares_Pending { get; set; }

		[DataMember]
		public string Soft_Margin { get; set; }

		[DataMember]
		public string Hard_Margin { get; set; }

		[DataMember]
		public string Created_By { get; set; }

		[DataMember]
		public DateTime Created_At { get; set; }

		[DataMember]
		public string Remark { get; set; }

		[DataMember]
		public string Active_YN_Flag { get; set; }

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

		/// <summary>
		/// This timestamp is set only by callers. No property setter updates it when other members
		/// change, so it reflects whatever value the sender assigned.
		/// </summary>
		[DataMember]
		public DateTime LastTimeWhenProductModified { get; set; }

		[DataMember]
		public string Order_Status_Flag { get; set; }

		[DataMember]
		public string Order_Source { get; set; }

		[DataMember]
		public string Beneficiary_Book_Id { get; set; }

		[DataMember]
		public string Lead_Generator_Name { get; set; }

		[DataMember]
		public string Lead_Generator_Id { get; set; }

		[DataMember]
		public string Lead_Generator_Branch_Id { get; set; }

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
		public string Maximum_Tolerence_Amount { get; set; }

		[DataMember]
		public string PerUnit_Equivalent_Amount { get; set; }

		[DataMember]
		public string PreHedged_YN { get; set; }

		[DataMember]
		public string Note_Price_Link { get; set; }

		[DataMember]
		public string Verify_YN_Flag { get; set; }

		[DataMember]
		public string NA_Notes_Acc_No { get; set; }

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
		public string NA_ACC_Type_Payout { get; set; }

		[DataMember]
		public string NA_ACC_No_Payout { get; set; }

		[DataMember]
		public string NA_ACC_CR_Type { get; set; }

		[DataMember]
		public string NA_ACC_CR_No { get; set; }

		[DataMember]
		public string NA_ACC_Amt_Primary { get; set; }

		[DataMember]
		public string NA_ACC_Ccy_Primary { get; set; }

		[DataMember]
		public string NA_ACC_Remark_Primary { get; set; }

		[DataMember]
		public string NA_ACC_Amt_Secondary { get; set; }

		[DataMember]
		public string NA_ACC_Ccy_Secondary { get; set; }

		[DataMember]
		public string NA_ACC_Amt_Payout { get; set; }

		[DataMember]
		public string NA_ACC_Ccy_Payout { get; set; }

		[DataMember]
		public string NA_ACC_CR_Amt { get; set; }

		[DataMember]
		public string NA_ACC_CR_Ccy { get; set; }

		[DataMember]
		public string Upfront { get; set; }

		[DataMember]
		public string Order_Type { get; set; }

		/// <summary>
		/// Product_Category and the later Product_Catagory are separate members that are serialized
		/// under their own names. A value set on one is not visible through the other.
		/// </summary>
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

		[DataMember]
		public string NORM_Referral_RM_Margin { get; set; }

		[DataMember]
		public string NORM_Referral_RM_Margin_Amt { get; set; }

		[DataMember]
		public string NORM_Main_RM_Margin { get; set; }

		[DataMember]
		public string NORM_Main_RM_Margin_Amt { get; set; }

		[DataMember]
		public string NORM_Referral_Branch { get; set; }

		[DataMember]
		public string NORM_Referral_Branch_ID { get; set; }

		[DataMember]
		public string NORM_Referral_Branch_Entity_ID { get; set; }

		[DataMember]
		public string Soft_Tenor { get; set; }

		[DataMember]
		public string PRICELIST_YN { get; set; }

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
		public string Issuer_Name { get; set; }

		[DataMember]
		public string LongName { get; set; }

		[DataMember]
		public string Lot_Size { get; set; }

		[DataMember]
		public string NM_Sn_Code_All { get; set; }

		[DataMember]
		public string Note_Fixing_Source { get; set; }

		[DataMember]
		public string Order_Entry_Type { get; set; }

		[DataMember]
		public string Denomination_Ccy { get; set; }

		[DataMember]
		public string NORM_Reference_Note { get; set; }

		/// <summary>
		/// Unlike the DateTime members, this expiry is a string. It keeps whatever text format the
		/// sender used, and when it is left unset it stays null instead of defaulting to MinValue.
		/// </summary>
		[DataMember]
		public string NORM_HoldExpiryDate { get; set; }

		[DataMember]
		public string Campaign_Code { get; set; }

		[DataMember]
		public string Fixing_frequency { get; set; }

		[DataMember]
		public string Callable_Frequency { get; set; }

		[DataMember]
		public string C_Fixing_Frequency { get; set; }

		[DataMember]
		public string Investment_Code { get; set; }

		[DataMember]
		public string CutOff_Time { get; set; }

		[DataMember]
		public string CutOff_Time_Offer { get; set; }

		[DataMember]
		public string Max_Orders_Per_Product { get; set; }

		[DataMember]
		public string Redemption_Basis { get; set; }

		/// <summary>
		/// No rule links Open_Date to Close_Date, so an instance can hold a close date earlier than
		/// its open date. Any check on their order belongs to the caller.
		/// </summary>
		[DataMember]
		public DateTime Open_Date { get; set; }

		[DataMember]
		public DateTime Close_Date { get; set; }

		[DataMember]
		public string Misc6 { get; set; }

		[DataMember]
		public string Misc1 { get; set; }

		/// <summary>
		/// Last and next coupon dates are unrelated DateTime values here. When neither is set, both
		/// equal MinValue, so a comparison like Next_Coupon_Date &gt; Last_Coupon_Date is false
		/// rather than signalling missing data.
		/// </summary>
		[DataMember]
		public DateTime Last_Coupon_Date { get; set; }

		[DataMember]
		public DateTime Next_Coupon_Date { get; set; }

		[DataMember]
		public DateTime C_Maturity_Date { get; set; }

		[DataMember]
		public string Misc5 { get; set; }

		/// <summary>
		/// Interest_Rate and Coupon_Rate are distinct members, and nothing copies one into the
		/// other. Readers must know which of the two the sender fills.
		/// </summary>
		[DataMember]
		public string Interest_Rate { get; set; }

		[DataMember]
		public string Denomination { get; set; }

		[DataMember]
		public string Type { get; set; }

		[DataMember]
		public string SoftLimit { get; set; }

		[DataMember]
		public string Note_Scheme_Type { get; set; }

		/// <summary>
		/// Value_Date is a string while most other dates are DateTime, so its format is not checked
		/// at serialization and an unset value is null.
		/// </summary>
		[DataMember]
		public string Value_Date { get; set; }

		[DataMember]
		public string Strategy_Code { get; set; }

		[DataMember]
		public string Secret_Key1 { get; set; }

		[DataMember]
		public string Note_Issuer_Date_Offset { get; set; }

		[DataMember]
		public string Misc3 { get; set; }

		[DataMember]
		public string Misc4 { get; set; }

		[DataMember]
		public string C_YN_Order_Input { get; set; }

		[DataMember]
		public string Guarantor { get; set; }

		[DataMember]
		public string Minimum_Subsequent_Amount { get; set; }

		[DataMember]
		public string Restructured_YN { get; set; }

		[DataMember]
		public string Curve_Code { get; set; }

		[DataMember]
		public string Coupon_PaymentType { get; set; }

		/// <summary>
		/// Customer buy and sell limits are strings with no numeric type. Comparing an order amount
		/// against them requires parsing both sides with the same culture first.
		/// </summary>
		[DataMember]
		public string Bond_Cust_Buy_Limit { get; set; }

		[DataMember]
		public string Bond_Cust_Sell_Limit { get; set; }

		[DataMember]
		public string CUSIP { get; set; }

		[DataMember]
		public string Recommandation_Direction { get; set; }

		[DataMember]
		public string Bond_Primary_Rating { get; set; }

		[DataMember]
		public string Bond_Fitch_Rating { get; set; }

		[DataMember]
		public string Bond_Local_Rating { get; set; }

		[DataMember]
		public string NM_FACE_VALUE { get; set; }

		[DataMember]
		public string Curve_Code_Rank { get; set; }

		/// <summary>
		/// Rank values are strings, so sorting them with string comparison puts "10" before "9".
		/// Ranking numerically means parsing each value to a number first.
		/// </summary>
		[DataMember]
		public string SP_Ratings_Rank { get; set; }

		[DataMember]
		public string Fitch_Rating_Rank { get; set; }

		[DataMember]
		public string Bond_Status { get; set; }

		[DataMember]
		public string HK_On_Shelf_YN { get; set; }

		[DataMember]
		public string Exotic_Misc3 { get; set; }

		[DataMember]
		public string Exotic_Misc5 { get; set; }

		[DataMember]
		public string AMT_ISSUED { get; set; }

		[DataMember]
		public string Callable_YN { get; set; }

		[DataMember]
		public string Subordinated_YN { get; set; }

		[DataMember]
		public string Convertible_YN { get; set; }

		[DataMember]
		public string High_Yield_YN { get; set; }

		[DataMember]
		public string Unrated_YN { get; set; }

		[DataMember]
		public string IS_PERPETUAL { get; set; }

		[DataMember]
		public string Hedging_Type { get; set; }

		[DataMember]
		public string NM_Bonds_LTV { get; set; }

		[DataMember]
		public string BBID { get; set; }

		[DataMember]
		public string NM_Bonds_LTV2 { get; set; }

		[DataMember]
		public string NM_Product_Section { get; set; }

		[DataMember]
		public string NM_Investment_Objective { get; set; }

		[DataMember]
		public string NM_Execution_only { get; set; }

		[DataMember]
		public string NM_RMB { get; set; }

		[DataMember]
		public string NM_Early_Call { get; set; }

		[DataMember]
		public string NM_Pref_Capital_Sec { get; set; }

		[DataMember]
		public string NM_CH_37 { get; set; }

		[DataMember]
		public string NM_Loss_Absorption { get; set; }

		[DataMember]
		public string Spread_bps { get; set; }

		/// <summary>
		/// The trader and sales inventory figures and their sell-side counterparts below are four
		/// independent strings. The class performs no netting or cross-check among them.
		/// </summary>
		[DataMember]
		public string Trader_Inventory { get; set; }

		[DataMember]
		public string Sales_Inventory { get; set; }

		[DataMember]
		public string Trader_Inventory_Sell { get; set; }

		[DataMember]
		public string Sales_Inventory_Sell { get; set; }

		[DataMember]
		public string NM_Bond_Type { get; set; }

		[DataMember]
		public string NM_Country { get; set; }

		[DataMember]
		public string Exotic_Misc4 { get; set; }

		[DataMember]
		public string Restricted_Nations { get; set; }

		[DataMember]
		public string Accrued_Int { get; set; }

		[DataMember]
		public string Prematured_YN { get; set; }

		[DataMember]
		public string Product_Bundle_Code { get; set; }

		[DataMember]
		public string Exotic_Misc1 { get; set; }

		[DataMember]
		public string Exotic_Misc2 { get; set; }

		[DataMember]
		public string C_YN_Auto_Rules { get; set; }

		[DataMember]
		public string Exotic_Misc7 { get; set; }

		[DataMember]
		public string IR_Callable_YN { get; set; }

		[DataMember]
		public string Misc2 { get; set; }

		[DataMember]
		public string Bid_Price { get; set; }

		[DataMember]
		public string Bid_Yield { get; set; }

		[DataMember]
		public string Ask_Price { get; set; }

		[DataMember]
		public string Ask_Yield { get; set; }

		[DataMember]
		public string Registrar { get; set; }

		[DataMember]
		public string IssueMode { get; set; }

		[DataMember]
		public string TradingMode { get; set; }

		[DataMember]
		public string Depository { get; set; }

		[DataMember]
		public string Settlement_Through { get; set; }

		[DataMember]
		public string Record_Days { get; set; }

		[DataMember]
		public string Trustee { get; set; }

		[DataMember]
		public string Seniority { get; set; }

		[DataMember]
		public string Placement { get; set; }

		[DataMember]
		public string ListedYN { get; set; }

		[DataMember]
		public string TaxableYN { get; set; }

		/// <summary>
		/// As with the other DateTime members, an unassigned allotment date serializes as
		/// DateTime.MinValue rather than being left out of the message.
		/// </summary>
		[DataMember]
		public DateTime DeemAllotDate { get; set; }

		[DataMember]
		public string InterestRepaid { get; set; }

		[DataMember]
		public string PrincipleRepaid { get; set; }

		[DataMember]
		public string IndiaRatings { get; set; }

		[DataMember]
		public string BrickworksRating { get; set; }

		[DataMember]
		public string SMERARating { get; set; }

		[DataMember]
		public string ACUITE { get; set; }

		[DataMember]
		public string OtherRating { get; set; }

		[DataMember]
		public string MoodysOutLook { get; set; }

		[DataMember]
		public string SPOutlook { get; set; }

		[DataMember]
		public string FitchOutlook { get; set; }

		[DataMember]
		public string IndiaOutlook { get; set; }

		[DataMember]
		public string BrickworksOutlook { get; set; }

		[DataMember]
		public string SMERAOutLook { get; set; }

		[DataMember]
		public string ACUITEOutlook { get; set; }

		[DataMember]
		public DateTime Call_Notification_Time { get; set; }

		[DataMember]
		public DateTime Put_Notification_Time { get; set; }

		[DataMember]
		public DateTime Pay_In_date { get; set; }

		[DataMember]
		public string Coupon_Step_Up { get; set; }

		[DataMember]
		public string Step_Up_Coupon_Rate { get; set; }

		[DataMember]
		public string Step_Down_Coupon_Rate { get; set; }

		[DataMember]
		public string Sinking_Fund_Factor { get; set; }

		[DataMember]
		public string PX_DIRTY_CLEAN { get; set; }

		[DataMember]
		public string CALC_TYP_DES { get; set; }

		/// <summary>
		/// NXT_SINK_DT is a string, while NXT_PUT_DT and NXT_PAR_PUT_DT further down are DateTime.
		/// Code that handles these dates together must parse this one and treat its null case
		/// separately from the MinValue default of the others.
		/// </summary>
		[DataMember]
		public string NXT_SINK_DT { get; set; }

		[DataMember]
		public string NXT_SINK_AMT { get; set; }

		[DataMember]
		public string SINKABLE { get; set; }

		[DataMember]
		public string Deferred_Interest_Payment { get; set; }

		[DataMember]
		public string US_Source_YN { get; set; }

		[DataMember]
		public string EXTENDIBLE { get; set; }

		[DataMember]
		public string EXCHANGEABLE { get; set; }

		[DataMember]
		public string TRADE_CRNCY { get; set; }

		[DataMember]
		public string REDEMP_CRNCY { get; set; }

		/// <summary>
		/// Par put, put, par call, call, workout and step-up dates from here on are DateTime. Each
		/// of them defaults to MinValue when the sender leaves it unset.
		/// </summary>
		[DataMember]
		public DateTime NXT_PAR_PUT_DT { get; set; }

		[DataMember]
		public string NXT_PUT_PX { get; set; }

		[DataMember]
		public DateTime NXT_PUT_DT { get; set; }

		[DataMember]
		public string Puttable_Frequency { get; set; }

		[DataMember]
		public string PUTABLE { get; set; }

		[DataMember]
		public string NMP_WORKOUT_PX { get; set; }

		[DataMember]
		public string STEPUP_CPN { get; set; }

		[DataMember]
		public string REDEMP_VAL { get; set; }

		[DataMember]
		public string PCT_PAR_QUOTED { get; set; }

		[DataMember]
		public DateTime NXT_PAR_CALL_DT { get; set; }

		[DataMember]
		public string NMP_NXT_CALL_PX { get; set; }

		[DataMember]
		public DateTime NMP_NXT_CALL_DT { get; set; }

		[DataMember]
		public DateTime NMP_WORKOUT_DT { get; set; }

		[DataMember]
		public DateTime STEPUP_DT { get; set; }

		[DataMember]
		public DateTime NMP_CALC_MATURITY { get; set; }

		[DataMember]
		public DateTime GILTS_EX_DVD_DT { get; set; }

		[DataMember]
		public DateTime NMP_Int_Acc_Date { get; set; }

		[DataMember]
		public DateTime NMP_FIRST_CPN_DT { get; set; }

		[DataMember]
		public string Index_Name { get; set; }

		[DataMember]
		public DateTime NMP_NXT_REFIX_DT { get; set; }

		[DataMember]
		public string REFIX_FREQ { get; set; }

		[DataMember]
		public string FLT_BENCH_MULTIPLIER { get; set; }

		/// <summary>
		/// AMT_OUTSTANDING and AMT_ISSUED are separate strings. Nothing here keeps the outstanding
		/// amount at or below the issued amount.
		/// </summary>
		[DataMember]
		public string AMT_OUTSTANDING { get; set; }

		[DataMember]
		public string OptionDeferral { get; set; }

		[DataMember]
		public string Rebate { get; set; }

		[DataMember]
		public string Reoffer_Price { get; set; }

		[DataMember]
		public string RESET_IDX { get; set; }

		[DataMember]
		public string ID_BB_GLOBAL { get; set; }

		[DataMember]
		public string TICKERCODE { get; set; }

		[DataMember]
		public string Accrued_Int_IND { get; set; }

		[DataMember]
		public string IPT { get; set; }

		[DataMember]
		public string Template_Name { get; set; }

		[DataMember]
		public string Dirty_price { get; set; }

		[DataMember]
		public string ISIN { get; set; }

		[DataMember]
		public string Counterparty { get; set; }

		[DataMember]
		public string NM_Fixing_Source { get; set; }

		/// <summary>
		/// This member is distinct from Product_Category declared earlier. Both appear in the
		/// serialized form, each under its own name.
		/// </summary>
		[DataMember]
		public string Product_Catagory { get; set; }

		[DataMember]
		public string Note_Asset_Class { get; set; }

		[DataMember]
		public string C_Settlement_Frequency { get; set; }

		[DataMember]
		public string Curve_Name { get; set; }

		/// <summary>
		/// Like the other rate fields, the coupon rate is free text. A reader cannot tell from the
		/// contract alone whether "5" means five percent or a fraction, so parsing and scaling
		/// rules must be agreed between sender and reader.
		/// </summary>
		[DataMember]
		public string Coupon_Rate { get; set; }
	}

	#endregion
}
