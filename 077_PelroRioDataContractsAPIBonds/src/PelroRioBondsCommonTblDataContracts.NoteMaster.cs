/*
 * Defines two nested data-contract classes: a note master record and a mark-to-market price record
 * for a note, each a flat set of auto-properties marked [DataMember] with no logic of their own. A
 * serializer from System.Runtime.Serialization reads and writes the properties by name, so the
 * property names, exactly as spelled and cased, form the contract with whatever sends or receives
 * these objects. Both classes are partial, so other declarations of the same classes can add
 * members or attributes. Value-typed members (DateTime, double, long, int, char) can never be null
 * and hold their type defaults when unset, while string members stay null.
 */
using System;
using System.Data.SqlTypes;
using System.Runtime.Serialization;

using PelroRio.DataContracts.DataContracts;



namespace PelroRio.DataContracts.APIBonds
{
    public partial class PelroRioBondsCommonTblDataContracts
	{
		#region Note_Master :-
		 public partial class Note_Master
			{
		 
                /// <summary>
                /// No [DataMember] here sets a Name, so each property name is also its serialized
                /// element name; renaming this or any member below breaks peers that still exchange
                /// the old name.
                /// </summary>
                [DataMember]
                public string Exotic_Misc2 {get; set;}
                
                [DataMember]
                public string Exotic_Misc3 {get; set;}
                
                [DataMember]
                public string Exotic_Misc4 {get; set;}
                
                /// <summary>
                /// DateTime is a non-nullable struct, so a note with no restructuring offer carries
                /// DateTime.MinValue rather than null; readers must treat MinValue as no date, and
                /// this holds for every DateTime member in both classes.
                /// </summary>
                [DataMember]
                public System.DateTime Restructuring_Offer_start {get; set;}
                
                [DataMember]
                public System.DateTime Restructuring_Offer_end {get; set;}
                
                /// <summary>
                /// A long key with no validation here; an unset value is 0, which cannot be told
                /// apart from a real id of 0 once serialized.
                /// </summary>
                [DataMember]
                public long Restructure_Parent_NM_Id {get; set;}
                
                /// <summary>
                /// Paired with IPO_Bid_Price_Lower further down; nothing in this class keeps Lower
                /// at or below Upper, so consumers must check the range themselves.
                /// </summary>
                [DataMember]
                public double IPO_Bid_Price_Upper {get; set;}
                
                /// <summary>
                /// Time windows travel as free text; no format is enforced, so parsing and
                /// validation fall to the code that reads them.
                /// </summary>
                [DataMember]
                public string dealing_online_time_window {get; set;}
                
                [DataMember]
                public string dealing_phone_time_window {get; set;}
                
                [DataMember]
                public string Dealing_Phone_From {get; set;}
                
                [DataMember]
                public string Dealing_Phone_To {get; set;}
                
                /// <summary>
                /// Max and Min are separate doubles with no ordering check; both default to 0, so
                /// an unset limit looks the same as a real limit of zero.
                /// </summary>
                [DataMember]
                public double Dealing_Phone_Order_Max {get; set;}
                
                [DataMember]
                public double Dealing_Phone_Order_Min {get; set;}
                
                [DataMember]
                public string Dealing_Online_From {get; set;}
                
                [DataMember]
                public string Dealing_Online_To {get; set;}
                
                [DataMember]
                public double Dealing_Online_Order_Max {get; set;}
                
                [DataMember]
                public double Dealing_Online_Order_Min {get; set;}
                
                /// <summary>
                /// EmitDefaultValue is left at its default, so zero values are still written out; a
                /// receiver sees 0 for an amount that was never filled in, not an absent element.
                /// </summary>
                [DataMember]
                public double Base_Equivalent_Margin {get; set;}
                
                [DataMember]
                public double Base_Equivalent_Amount {get; set;}
                
                [DataMember]
                public double Latest_Spot_Traded {get; set;}
                
                [DataMember]
                public double Previous_Spot_Bid {get; set;}
                
                [DataMember]
                public double Previous_Spot_Ask {get; set;}
                
                [DataMember]
                public double Previous_Spot_Traded {get; set;}
                
                [DataMember]
                public double Daily_High {get; set;}
                
                [DataMember]
                public double Daily_Low {get; set;}
                
                [DataMember]
                public double Daily_Open {get; set;}
                
                [DataMember]
                public double Previous_Close {get; set;}
                
                [DataMember]
                public double Latest_Bid_Quantity {get; set;}
                
                [DataMember]
                public double Latest_Ask_Quantity {get; set;}
                
                /// <summary>
                /// Order settings are strings, so any numeric value such as the trigger price must
                /// be parsed by the reader and is null, not 0, when never set.
                /// </summary>
                [DataMember]
                public string Order_Type {get; set;}
                
                [DataMember]
                public string Order_Expiry {get; set;}
                
                [DataMember]
                public string Order_Trigger_Price {get; set;}
                
                /// <summary>
                /// FIX messages are held as opaque strings; this contract neither parses nor checks
                /// them, it only carries the text.
                /// </summary>
                [DataMember]
                public string Outgoing_FIX_Message {get; set;}
                
                [DataMember]
                public string Incoming_FIX_Message {get; set;}
                
                [DataMember]
                public double NM_Watch_Level_Target {get; set;}
                
                [DataMember]
                public double NM_Watch_Level_Market {get; set;}
                
                [DataMember]
                public string NM_Watch_Underlying_Code {get; set;}
                
                [DataMember]
                public string NM_Pricing_Preference {get; set;}
                
                [DataMember]
                public string NM_Pricing_Response {get; set;}
                
                [DataMember]
                public string Option_cut {get; set;}
                
                [DataMember]
                public string Local_Business_Date {get; set;}
                
                [DataMember]
                public System.DateTime Local_Creation_Time {get; set;}
                
                /// <summary>
                /// An int score defaults to 0 when unset; no range is enforced here.
                /// </summary>
                [DataMember]
                public int Note_Risk_Score {get; set;}
                
                [DataMember]
                public double Rebate {get; set;}
                
                [DataMember]
                public double NM_Previous_Effective_Coupon {get; set;}
                
                [DataMember]
                public double NM_Effective_Coupon {get; set;}
                
                [DataMember]
                public double Ordinary_Int_Amt {get; set;}
                
                [DataMember]
                public string NM_Airbag_PC {get; set;}
                
                [DataMember]
                public string NM_Airbag_Type {get; set;}
                
                [DataMember]
                public string NM_Put_strike {get; set;}
                
                [DataMember]
                public string NM_Other_Features {get; set;}
                
                [DataMember]
                public string NM_KnockIn {get; set;}
                
                [DataMember]
                public string NM_Accrual_strike {get; set;}
                
                [DataMember]
                public string Rebate_Type {get; set;}
                
                /// <summary>
                /// This flag is a string, unlike the char flags further down, so an unset value is
                /// null here but '\0' on the char members; checks must match each member's type.
                /// </summary>
                [DataMember]
                public string IR_Callable_YN {get; set;}
                
                [DataMember]
                public double Fixed_Coupon {get; set;}
                
                [DataMember]
                public double Coupon_Factor {get; set;}
                
                [DataMember]
                public double Coupon_Floor {get; set;}
                
                [DataMember]
                public double Coupon_Cap {get; set;}
                
                [DataMember]
                public string Price_Updated_YN {get; set;}
                
                [DataMember]
                public string Note_KO_Frequency_Type {get; set;}
                
                /// <summary>
                /// The name is used as written for the serialized key, so the peer must spell it
                /// identically for the value to bind.
                /// </summary>
                [DataMember]
                public double Daily_Accumalation_Equities {get; set;}
                
                [DataMember]
                public double Guaranteed_Days {get; set;}
                
                [DataMember]
                public string Leverage_ratio {get; set;}
                
                [DataMember]
                public double MaxNoAcc_days {get; set;}
                
                /// <summary>
                /// A char, not a string: it holds one character and defaults to '\0' when never
                /// set.
                /// </summary>
                [DataMember]
                public char NORM_IF {get; set;}
                
                [DataMember]
                public string NORM_PAIR {get; set;}
                
                [DataMember]
                public double NORM_FXRate {get; set;}
                
                [DataMember]
                public string Product_Display_Name {get; set;}
                
                [DataMember]
                public double Accrued_Int {get; set;}
                
                [DataMember]
                public string Last_Active_YN_Flag {get; set;}
                
                /// <summary>
                /// Stored as a string, so sorting on it is textual; for example "10" sorts before
                /// "9" unless the reader converts to numbers first.
                /// </summary>
                [DataMember]
                public string Note_Tree_Display_Sequence {get; set;}
                
                [DataMember]
                public string SpotLimit {get; set;}
                
                /// <summary>
                /// The rejected-at time and the rejected-by user are independent properties;
                /// nothing here sets them together, so one can be filled while the other is empty.
                /// </summary>
                [DataMember]
                public System.DateTime LatestUnwindRejectedAt {get; set;}
                
                [DataMember]
                public string LatestUnwindRejectedBy {get; set;}
                
                [DataMember]
                public string FX1 {get; set;}
                
                /// <summary>
                /// Another single-character flag; like the other char members it defaults to '\0'
                /// rather than null.
                /// </summary>
                [DataMember]
                public char Recommend_YN {get; set;}
                
                [DataMember]
                public long Note_Price_Link {get; set;}
                
                [DataMember]
                public string C_Fixing_Frequency {get; set;}
                
                [DataMember]
                public System.DateTime C_Fixing_Date {get; set;}
                
                /// <summary>
                /// Latest_Spot_Bid and latest_spot_ask differ in casing; serialized member names
                /// are case-sensitive, so each casing is part of the contract and must be matched
                /// exactly by the peer.
                /// </summary>
                [DataMember]
                public double Latest_Spot_Bid {get; set;}
                
                [DataMember]
                public double latest_spot_ask {get; set;}
                
                /// <summary>
                /// An int count that defaults to 0; nothing here ties it to the frequency strings
                /// on other members.
                /// </summary>
                [DataMember]
                public int Freq_Count {get; set;}
                
                [DataMember]
                public string Series_No {get; set;}
                
                [DataMember]
                public double Target_Coupon {get; set;}
                
                [DataMember]
                public double Upfront {get; set;}
                
                [DataMember]
                public string Coupon_Frequency {get; set;}
                
                [DataMember]
                public string Note_Issuer_Type {get; set;}
                
                [DataMember]
                public string CutOff_Time {get; set;}
                
                [DataMember]
                public string Note_Hedged_YN {get; set;}
                
                [DataMember]
                public System.DateTime record_date {get; set;}
                
                [DataMember]
                public string Curve_Code {get; set;}
                
                /// <summary>
                /// Credit_Spread is a double while Spread_bps below is a string; the two are
                /// separate members and nothing keeps them consistent.
                /// </summary>
                [DataMember]
                public double Credit_Spread {get; set;}
                
                [DataMember]
                public string PromotionYN {get; set;}
                
                /// <summary>
                /// The audit fields are plain properties; nothing in this class stamps them, so
                /// callers must set the time and the user before sending.
                /// </summary>
                [DataMember]
                public System.DateTime Last_Updated_At {get; set;}
                
                [DataMember]
                public string Last_Updated_By {get; set;}
                
                [DataMember]
                public string C_Settlement_Frequency {get; set;}
                
                [DataMember]
                public string SoftLimit {get; set;}
                
                [DataMember]
                public System.DateTime NM_Last_Coupon_Date {get; set;}
                
                [DataMember]
                public System.DateTime NM_Next_Coupon_Date {get; set;}
                
                [DataMember]
                public string Note_Issuer_Date_Offset {get; set;}
                
                [DataMember]
                public string Restructured_YN {get; set;}
                
                [DataMember]
                public string NM_Custodian {get; set;}
                
                [DataMember]
                public string NM_Country {get; set;}
                
                [DataMember]
                public string Index_Name {get; set;}
                
                [DataMember]
                public string Curve_Name {get; set;}
                
                [DataMember]
                public string Spread_bps {get; set;}
                
                [DataMember]
                public string VariablePriceYN {get; set;}
                
                [DataMember]
                public string Recommandation_Direction {get; set;}
                
                [DataMember]
                public string CUSIP {get; set;}
                
                /// <summary>
                /// Sell and buy limits are independent doubles defaulting to 0; no check compares
                /// them to each other or to any order amount.
                /// </summary>
                [DataMember]
                public double Bond_Cust_Sell_Limit {get; set;}
                
                [DataMember]
                public double Bond_Cust_Buy_Limit {get; set;}
                
                [DataMember]
                public string Holiday_CCY {get; set;}
                
                [DataMember]
                public string Reference_Number {get; set;}
                
                [DataMember]
                public double Note_Board_Rate {get; set;}
                
                [DataMember]
                public string AllowOfferExtension {get; set;}
                
                [DataMember]
                public System.DateTime LatestUnwindVerifiedAt {get; set;}
                
                [DataMember]
                public string LatestUnwindVerifiedBy {get; set;}
                
                [DataMember]
                public string Soft_Tenor {get; set;}
                
                [DataMember]
                public string Termsheet_Name {get; set;}
                
                [DataMember]
                public long Link_No {get; set;}
                
                [DataMember]
                public string NM_Sn_Code_All {get; set;}
                
                [DataMember]
                public string NM_NOTE_SOURCE {get; set;}
                
                [DataMember]
                public string Hedging_Type {get; set;}
                
                [DataMember]
                public string Redemption_Basis {get; set;}
                
                [DataMember]
                public double Max_Orders_Per_Product {get; set;}
                
                [DataMember]
                public long NM_Entity_ID {get; set;}
                
                /// <summary>
                /// Trade, value and maturity dates are stored separately with no ordering check, so
                /// a value date before the trade date passes through unchanged.
                /// </summary>
                [DataMember]
                public System.DateTime C_Trade_Date {get; set;}
                
                [DataMember]
                public System.DateTime C_Value_Date {get; set;}
                
                [DataMember]
                public System.DateTime C_Maturity_Date {get; set;}
                
                [DataMember]
                public string Product_Catagory {get; set;}
                
                [DataMember]
                public string Note_Asset_Class {get; set;}
                
                [DataMember]
                public char Pricelist_YN {get; set;}
                
                [DataMember]
                public long NM_Fixing_Source {get; set;}
                
                [DataMember]
                public string Order_Entry_Type {get; set;}
                
                [DataMember]
                public string Note_Scheme_Type {get; set;}
                
                [DataMember]
                public string Note_Order_Type {get; set;}
                
                /// <summary>
                /// Unset generic dates carry DateTime.MinValue, so code reading Exotic_Date1 to
                /// Exotic_Date3 must test for it before using a date.
                /// </summary>
                [DataMember]
                public System.DateTime Exotic_Date1 {get; set;}
                
                [DataMember]
                public System.DateTime Exotic_Date2 {get; set;}
                
                [DataMember]
                public System.DateTime Exotic_Date3 {get; set;}
                
                [DataMember]
                public string Exotic_Misc5 {get; set;}
                
                [DataMember]
                public double NM_Counterparty_Upfront {get; set;}
                
                [DataMember]
                public long C_Document_Template_ID {get; set;}
                
                [DataMember]
                public string RecepieFlag {get; set;}
                
                [DataMember]
                public char ZeroCost_YN {get; set;}
                
                [DataMember]
                public double Note_Hedge_Amount {get; set;}
                
                [DataMember]
                public double Note_Hedge_Quantity {get; set;}
                
                [DataMember]
                public double IPO_Bid_Price_Lower {get; set;}
                
                /// <summary>
                /// The upload flag, time, user and file details are separate members; nothing here
                /// keeps them in step, so a "Y" flag can arrive with a null file name.
                /// </summary>
                [DataMember]
                public string Document_Uploaded_YN {get; set;}
                
                [DataMember]
                public System.DateTime Document_Uploaded_At {get; set;}
                
                [DataMember]
                public string Document_Uploaded_By {get; set;}
                
                [DataMember]
                public string Document_File_Name {get; set;}
                
                [DataMember]
                public string Document_File_Path {get; set;}
                
                [DataMember]
                public string Document_File_Extension {get; set;}
                
                [DataMember]
                public string Yield_Rounding {get; set;}
                
                [DataMember]
                public string Corr_China_Mkt_Crash {get; set;}
                
                [DataMember]
                public string Corr_Fed_Interest_Hike {get; set;}
                
                [DataMember]
                public string Corr_Greece_Default {get; set;}
                
                [DataMember]
                public string Hedge_Position {get; set;}
                
                [DataMember]
                public string Inventory_type {get; set;}
                
                [DataMember]
                public char LipperFeed_YN {get; set;}
                
                [DataMember]
                public string MarketScenario {get; set;}
                
                /// <summary>
                /// The name is used exactly as written for binding, so the peer must use the same
                /// spelling.
                /// </summary>
                [DataMember]
                public double MarketScenario_Correlarion {get; set;}
                
                [DataMember]
                public string NM_CUSTOMER_TIER {get; set;}
                
                [DataMember]
                public string Notional_band {get; set;}
                
                /// <summary>
                /// Payable and receivable percentages are independent doubles; no rule here links
                /// their values.
                /// </summary>
                [DataMember]
                public double PREM_PAYABLE_PC {get; set;}
                
                [DataMember]
                public double PREM_RECEIVABLE_PC {get; set;}
                
                [DataMember]
                public long Rm_id {get; set;}
                
                [DataMember]
                public long Template_Instance {get; set;}
                
                [DataMember]
                public string Redemption_CutoffTime {get; set;}
                
                [DataMember]
                public string CustomTypeTradability {get; set;}
                
                [DataMember]
                public string Minimum_Redemption {get; set;}
                
                [DataMember]
                public string Redemption_Settlement {get; set;}
                
                [DataMember]
                public string Bond_Contingent_Condition {get; set;}
                
                [DataMember]
                public string Bond_Fitch_Rating {get; set;}
                
                [DataMember]
                public string Bond_Primary_Rating {get; set;}
                
                [DataMember]
                public string Bond_Local_Rating {get; set;}
                
                [DataMember]
                public double Bond_Trader_Inventory {get; set;}
                
                /// <summary>
                /// Note_Master and Note_MTM_Price each declare their own NMP_Price_Provider; they
                /// are separate properties and nothing copies one into the other.
                /// </summary>
                [DataMember]
                public string NMP_Price_Provider {get; set;}
                
                [DataMember]
                public string Research_Coverage {get; set;}
                
                [DataMember]
                public double NM_FACE_VALUE {get; set;}
                
                [DataMember]
                public string HK_On_Shelf_YN {get; set;}
                
                [DataMember]
                public double NM_Bonds_LTV {get; set;}
                
                /// <summary>
                /// Rank members are longs defaulting to 0, so an unranked bond and a bond with rank
                /// 0 serialize the same way.
                /// </summary>
                [DataMember]
                public long Curve_Code_Rank {get; set;}
                
                [DataMember]
                public long SP_Ratings_Rank {get; set;}
                
                [DataMember]
                public string Bond_Status {get; set;}
                
                [DataMember]
                public string CPN_TYP {get; set;}
                
                [DataMember]
                public double AMT_ISSUED {get; set;}
                
                [DataMember]
                public string Subordinated_YN {get; set;}
                
                [DataMember]
                public string Convertible_YN {get; set;}
                
                [DataMember]
                public string High_Yield_YN {get; set;}
                
                [DataMember]
                public string Unrated_YN {get; set;}
                
                /// <summary>
                /// Boolean-like bond flags are strings, so any value, including null, passes
                /// through; readers decide what counts as yes.
                /// </summary>
                [DataMember]
                public string IS_PERPETUAL {get; set;}
                
                [DataMember]
                public string Deferred_Interest_Payment {get; set;}
                
                [DataMember]
                public long Fitch_Rating_Rank {get; set;}
                
                [DataMember]
                public string BBID {get; set;}
                
                [DataMember]
                public string DUAL_CRNCY_YN {get; set;}
                
                [DataMember]
                public string Called_YN {get; set;}
            }
		#endregion
		
		#region Note_MTM_Price :-
		   [DataContract] 
		   public partial class Note_MTM_Price
			{
		 
                /// <summary>
                /// This class is marked [DataContract], which makes serialization opt-in: only
                /// members carrying [DataMember] are written, so a new property added without the
                /// attribute is silently left out.
                /// </summary>
                [DataMember]
                public long NMP_Id {get; set;}
                
                /// <summary>
                /// A long link to a note master row; it defaults to 0 and nothing here checks that
                /// the referenced note exists.
                /// </summary>
                [DataMember]
                public long NMP_Note_Master_Id {get; set;}
                
                [DataMember]
                public string NMP_Note_Deal_Id {get; set;}
                
                [DataMember]
                public string NMP_Note_Product_Name {get; set;}
                
                /// <summary>
                /// Bid, mid and ask are stored independently, not derived; for example bid 99.5 and
                /// ask 100.5 give no mid of 100 unless the producer sets NMP_Mid_Price itself.
                /// </summary>
                [DataMember]
                public double NMP_Bid_Price {get; set;}
                
                [DataMember]
                public double NMP_Mid_Price {get; set;}
                
                [DataMember]
                public double NMP_Ask_Price {get; set;}
                
                [DataMember]
                public double NMP_Bid_Yield {get; set;}
                
                [DataMember]
                public double NMP_Mid_Yield {get; set;}
                
                [DataMember]
                public double NMP_Ask_Yield {get; set;}
                
                [DataMember]
                public double NMP_Last_Price {get; set;}
                
                [DataMember]
                public double NMP_Last_Yield {get; set;}
                
                [DataMember]
                public string NMP_Price_Provider {get; set;}
                
                [DataMember]
                public string NMP_Price_Time_Reference {get; set;}
                
                [DataMember]
                public string NMP_Created_By {get; set;}
                
                [DataMember]
                public System.DateTime NMP_Created_At {get; set;}
                
                [DataMember]
                public string NMP_Updated_By {get; set;}
                
                [DataMember]
                public System.DateTime NMP_Updated_At {get; set;}
                
                /// <summary>
                /// Current and last variable prices are both stored as given; this class does not
                /// move one into the other when a new price arrives.
                /// </summary>
                [DataMember]
                public double NMP_Variable_Price {get; set;}
                
                [DataMember]
                public double NMP_Last_Variable_Price {get; set;}
                
                [DataMember]
                public System.DateTime NMP_VP_Updated_At {get; set;}
                
                [DataMember]
                public string NMP_VP_Updated_By {get; set;}
                
                /// <summary>
                /// The active flag is a string, so an unset record carries null rather than a
                /// default of "N".
                /// </summary>
                [DataMember]
                public string NMP_Active_YN {get; set;}
                
                [DataMember]
                public string NMP_Activated_By {get; set;}
                
                [DataMember]
                public System.DateTime NMP_Activated_At {get; set;}
                
                [DataMember]
                public double NMP_Adv_Modified_Duration {get; set;}
                
                [DataMember]
                public double MTM_Price {get; set;}
                
                [DataMember]
                public double MTM_Prem {get; set;}
                
                [DataMember]
                public double MTM_IR2 {get; set;}
                
                [DataMember]
                public double MTM_Yield {get; set;}
                
                /// <summary>
                /// Day counts are ints defaulting to 0; nothing computes them from MTM_Date or any
                /// maturity here.
                /// </summary>
                [DataMember]
                public int Days_Left {get; set;}
                
                [DataMember]
                public double Orig_Prem {get; set;}
                
                /// <summary>
                /// Amounts ending in _Amt are strings while FD_PnL, Prem_PnL and MTM_PnL are
                /// doubles; each string form and its numeric form are set separately.
                /// </summary>
                [DataMember]
                public string FD_PnL_Amt {get; set;}
                
                [DataMember]
                public double MTM_Vol {get; set;}
                
                [DataMember]
                public double MTM_IR1 {get; set;}
                
                [DataMember]
                public double MTM_FD {get; set;}
                
                [DataMember]
                public double Orig_Price {get; set;}
                
                /// <summary>
                /// The date and the time of the mark are split across a DateTime and a string, so a
                /// full timestamp must be rebuilt by the reader.
                /// </summary>
                [DataMember]
                public System.DateTime MTM_Date {get; set;}
                
                [DataMember]
                public double Orig_Yield {get; set;}
                
                [DataMember]
                public int Depo_Days {get; set;}
                
                [DataMember]
                public string MTM_Time {get; set;}
                
                [DataMember]
                public double Orig_Vol {get; set;}
                
                [DataMember]
                public double MTM_PnL {get; set;}
                
                [DataMember]
                public string Prem_PnL_Amt {get; set;}
                
                [DataMember]
                public double NMP_Duration {get; set;}
                
                [DataMember]
                public double Prem_PnL {get; set;}
                
                [DataMember]
                public double Orig_FD {get; set;}
                
                [DataMember]
                public string PnL_Amt {get; set;}
                
                [DataMember]
                public double MTM_Spot {get; set;}
                
                [DataMember]
                public double FD_PnL {get; set;}
                
                [DataMember]
                public double NMP_Issuer_Bid_Price {get; set;}
                
                [DataMember]
                public double NMP_Issuer_Ask_Price {get; set;}
                
                /// <summary>
                /// A single-character setting that defaults to '\0' when unset.
                /// </summary>
                [DataMember]
                public char Yield_Calc {get; set;}
                
                [DataMember]
                public string NMP_Issuer {get; set;}
                
                [DataMember]
                public double Last_Offer_Price {get; set;}
                
                [DataMember]
                public double last_bid_Price {get; set;}
                
                [DataMember]
                public double NMP_Dirty_Price {get; set;}
                
                [DataMember]
                public System.DateTime NMP_Authorised_At {get; set;}
                
                [DataMember]
                public string NMP_Authorised_By {get; set;}
                
                /// <summary>
                /// The authorised flag, time and user are separate members that callers must set
                /// together; nothing here enforces it.
                /// </summary>
                [DataMember]
                public string NMP_Authorised_YN {get; set;}
                
                /// <summary>
                /// NMP_Issuer_Type is independent of Note_Master.Note_Issuer_Type; the two are
                /// never synchronised by this code.
                /// </summary>
                [DataMember]
                public string NMP_Issuer_Type {get; set;}
            }
		#endregion
	}
}
