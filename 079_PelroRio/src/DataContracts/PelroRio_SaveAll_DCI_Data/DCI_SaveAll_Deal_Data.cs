/*
 * Carries one deal record across a service boundary as a flat set of settable properties for the
 * data contract serializer. Every property is a DataMember with default settings, so each travels
 * under its own property name, is optional on input, and is written out even when null or zero.
 * Most values are strings, including amounts, rates and dates. Only Deal_Number, Counterparty,
 * CcyPair_ID, RFQ_No, RM_Id, DRM_BookId and Customer_BookId are long, and FV_Sales_Profit is
 * double. The class holds no logic, validation or shared state: callers fill it, and the
 * serializer reads and writes it whole.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.PelroRio_SaveAll_DCI_Data
{
    /// <summary>
    /// Opting in with DataContract means only members marked DataMember are serialized. With no
    /// Name or Namespace given, the contract takes the class name and a namespace built from the
    /// CLR namespace, so renaming either changes what peers see on the wire. No member sets Order,
    /// so the serializer writes members in alphabetical order of their names rather than in
    /// declaration order. Moving properties around in the source therefore leaves the payload
    /// unchanged, while renaming any of them does not.
    /// </summary>
    [DataContract]
    public class DCI_SaveAll_Deal_Data
    {
        /// <summary>
        /// One of only seven long members. When the payload lacks it, it comes back as 0, which a
        /// reader cannot tell apart from a deal number that really was 0. A non-numeric value in
        /// the payload makes deserialization fail instead of being stored.
        /// </summary>
        [DataMember]
        public long Deal_Number { get; set; }

        /// <summary>
        /// Classification fields such as this are plain strings, so the type accepts any value,
        /// including null or empty. Checking against a known list is left to the code that fills or
        /// reads the object.
        /// </summary>
        [DataMember]
        public string Deal_Class { get; set; }

        [DataMember]
        public string Deal_Product { get; set; }

        [DataMember]
        public string Deal_Dir { get; set; }

        [DataMember]
        public string Deal_Type_Code { get; set; }

        [DataMember]
        public string Deal_Type { get; set; }

        /// <summary>
        /// Flag held as text rather than bool, so any string passes through. A reader comparing it
        /// to a fixed value must decide what to do with null, empty or unexpected text.
        /// </summary>
        [DataMember]
        public string GoodOrderYN { get; set; }

        [DataMember]
        public string Deal_Pair { get; set; }

        /// <summary>
        /// Amounts and rates are carried as strings, not decimal, so nothing here parses, rounds or
        /// validates them. The digits, separators and precision the sender writes reach the
        /// receiver unchanged. Any conversion, with its culture and format choice, happens outside
        /// this class.
        /// </summary>
        [DataMember]
        public string Ccy1_Amt { get; set; }

        [DataMember]
        public string Deal_Rate { get; set; }

        [DataMember]
        public string Ccy2_Amt { get; set; }

        [DataMember]
        public string Prem_Pts { get; set; }

        [DataMember]
        public string Prem_Ccy2_Amt { get; set; }

        /// <summary>
        /// Dates are text too, so no DateTime conversion occurs and an unparseable or differently
        /// formatted date is accepted on both ends. Sender and reader must agree on the format
        /// themselves.
        /// </summary>
        [DataMember]
        public string Value_Date { get; set; }

        [DataMember]
        public string Option_Days { get; set; }

        [DataMember]
        public string Fixing_Date { get; set; }

        [DataMember]
        public string Fwd_Days { get; set; }

        [DataMember]
        public string Maturity_Date { get; set; }

        /// <summary>
        /// Market values captured on the deal. The Current_ prefixed members further down are
        /// separate properties, and nothing here copies or compares the two sets.
        /// </summary>
        [DataMember]
        public string Mkt_Spot { get; set; }

        [DataMember]
        public string Mkt_Pts { get; set; }

        [DataMember]
        public string Mkt_Fwd { get; set; }

        [DataMember]
        public string Mkt_Prem { get; set; }

        [DataMember]
        public string Profit_Pts { get; set; }

        [DataMember]
        public string Profit_Ccy2_Amt { get; set; }

        [DataMember]
        public string Base_FX_Rate { get; set; }

        [DataMember]
        public string Profit_USD { get; set; }

        [DataMember]
        public string Notional_USD_Eqv { get; set; }

        /// <summary>
        /// Delta appears here and again as Delta_Amount1, Delta_Amount2 and
        /// USD_Equivalent_Delta_Amount further down. These are separate members with no derivation
        /// between them.
        /// </summary>
        [DataMember]
        public string Delta_Amt { get; set; }

        [DataMember]
        public string Deal_Vol { get; set; }

        [DataMember]
        public string Ccy1_IR { get; set; }

        [DataMember]
        public string Ccy2_IR { get; set; }

        [DataMember]
        public string Depo_IR { get; set; }

        [DataMember]
        public string Btb_FX_Rate { get; set; }

        [DataMember]
        public string Btb_IR { get; set; }

        /// <summary>
        /// Current and previous values sit side by side with no link between them. This class does
        /// not shift one into the other when a new value is set.
        /// </summary>
        [DataMember]
        public string Mtm_Current { get; set; }

        [DataMember]
        public string Mtm_Previous { get; set; }

        [DataMember]
        public string Mtm_At { get; set; }

        [DataMember]
        public string Pnl_Realised { get; set; }

        [DataMember]
        public string Pnl_Unrealised { get; set; }

        [DataMember]
        public string Carry_Cost_Amt { get; set; }

        [DataMember]
        public string Carry_Cost_Ccy { get; set; }

        [DataMember]
        public string Carry_Cost_At { get; set; }

        [DataMember]
        public string Security_Code { get; set; }

        [DataMember]
        public string Security_Price { get; set; }

        [DataMember]
        public string Security_Yield { get; set; }

        [DataMember]
        public string Broker_Code { get; set; }

        [DataMember]
        public string Brokerage_Ccy { get; set; }

        [DataMember]
        public string Brokerage_Amt { get; set; }

        /// <summary>
        /// Numbered slots like these five accounts are independent properties, and the class
        /// enforces no filling order. A reader cannot assume that a null slot means the later ones
        /// are null.
        /// </summary>
        [DataMember]
        public string Debit_Acc1 { get; set; }

        [DataMember]
        public string Debit_Acc2 { get; set; }

        [DataMember]
        public string Debit_Acc3 { get; set; }

        [DataMember]
        public string Debit_Acc4 { get; set; }

        [DataMember]
        public string Debit_Acc5 { get; set; }

        [DataMember]
        public string Debit_Bank1 { get; set; }

        [DataMember]
        public string Debit_Bank2 { get; set; }

        [DataMember]
        public string Depo_From { get; set; }

        [DataMember]
        public string Depo_To { get; set; }

        [DataMember]
        public string Alt_From { get; set; }

        [DataMember]
        public string Alt_To { get; set; }

        [DataMember]
        public string Deal_Book { get; set; }

        [DataMember]
        public string Deal_RM { get; set; }

        [DataMember]
        public string Deal_Dealer { get; set; }

        [DataMember]
        public string Deal_Customer { get; set; }

        [DataMember]
        public string Deal_Remark1 { get; set; }

        [DataMember]
        public string Deal_Remark2 { get; set; }

        /// <summary>
        /// Held as long while most other references are strings, so an absent value deserializes to
        /// 0.
        /// </summary>
        [DataMember]
        public long Counterparty { get; set; }

        [DataMember]
        public string Deal_Branch { get; set; }

        [DataMember]
        public string Deal_Country { get; set; }

        [DataMember]
        public string Reason_Code { get; set; }

        [DataMember]
        public string Acc_Unit { get; set; }

        [DataMember]
        public string Acc_Ccy { get; set; }

        [DataMember]
        public string Alt_Ref { get; set; }

        /// <summary>
        /// Reference fields that point at other records are free text; the class does not resolve
        /// or validate them.
        /// </summary>
        [DataMember]
        public string Parent_Ref { get; set; }

        [DataMember]
        public string Child_Ref { get; set; }

        [DataMember]
        public string Order_Ref { get; set; }

        [DataMember]
        public string Match_Ref { get; set; }

        [DataMember]
        public string Matched_Amt { get; set; }

        /// <summary>
        /// Each audit pair of a time and a user is two strings with public setters. Any code
        /// holding the object can change them, and nothing ties the By value to the At value.
        /// </summary>
        [DataMember]
        public string Entered_At { get; set; }

        [DataMember]
        public string Entered_By { get; set; }

        [DataMember]
        public string Completed_By { get; set; }

        [DataMember]
        public string Completed_At { get; set; }

        [DataMember]
        public string Verified_At { get; set; }

        [DataMember]
        public string Verified_By { get; set; }

        /// <summary>
        /// The version number travels as text; this type adds no concurrency check or version
        /// comparison of its own.
        /// </summary>
        [DataMember]
        public string Version_No { get; set; }

        [DataMember]
        public string Source_System { get; set; }

        /// <summary>
        /// Five generic short, five long and five date slots carry values whose meaning is set by
        /// the callers. The class treats them all as opaque strings.
        /// </summary>
        [DataMember]
        public string Misc_Short1 { get; set; }

        [DataMember]
        public string Misc_Short2 { get; set; }

        [DataMember]
        public string Misc_Short3 { get; set; }

        [DataMember]
        public string Misc_Short4 { get; set; }

        [DataMember]
        public string Misc_Short5 { get; set; }

        [DataMember]
        public string Misc_Long1 { get; set; }

        [DataMember]
        public string Misc_Long2 { get; set; }

        [DataMember]
        public string Misc_Long3 { get; set; }

        [DataMember]
        public string Misc_Long4 { get; set; }

        [DataMember]
        public string Misc_Long5 { get; set; }

        [DataMember]
        public string Misc_Date1 { get; set; }

        [DataMember]
        public string Misc_Date2 { get; set; }

        [DataMember]
        public string Misc_Date3 { get; set; }

        [DataMember]
        public string Misc_Date4 { get; set; }

        [DataMember]
        public string Misc_Date5 { get; set; }

        [DataMember]
        public string External_Ref_No { get; set; }

        [DataMember]
        public string Pricing_Ref1 { get; set; }

        [DataMember]
        public string Pricing_Ref2 { get; set; }

        [DataMember]
        public string Option_Type { get; set; }

        [DataMember]
        public string Exercise_Type { get; set; }

        [DataMember]
        public string Underlying_Type { get; set; }

        [DataMember]
        public string Underlying_Contract { get; set; }

        [DataMember]
        public string Window_Start_Date { get; set; }

        [DataMember]
        public string Window_End_Date { get; set; }

        [DataMember]
        public string RM_Name { get; set; }

        [DataMember]
        public string Cust_PAN { get; set; }

        [DataMember]
        public string Cust_Name { get; set; }

        [DataMember]
        public string Remark_RM { get; set; }

        [DataMember]
        public string Remark_Dealer { get; set; }

        [DataMember]
        public string Remark_Customer { get; set; }

        /// <summary>
        /// The active flag, the status and the delete and close audit fields are independent
        /// members. Setting one does not update the others, so keeping them consistent is up to the
        /// caller.
        /// </summary>
        [DataMember]
        public string ActiveYN_Flag { get; set; }

        [DataMember]
        public string Deal_Status { get; set; }

        [DataMember]
        public string Deleted_At { get; set; }

        [DataMember]
        public string Deleted_By { get; set; }

        [DataMember]
        public string Closed_At { get; set; }

        [DataMember]
        public string Closed_By { get; set; }

        [DataMember]
        public string Parent_Code { get; set; }

        /// <summary>
        /// Values taken again at a later point sit beside the originals Mkt_Spot, Base_FX_Rate,
        /// Profit_Ccy2_Amt and Profit_USD, and both sets are serialized.
        /// </summary>
        [DataMember]
        public string Current_Mkt_Spot { get; set; }

        [DataMember]
        public string Current_Base_FX_Rate { get; set; }

        [DataMember]
        public string Current_Profit_Ccy2_Amt { get; set; }

        [DataMember]
        public string Current_Profit_USD { get; set; }

        [DataMember]
        public string Updated_At { get; set; }

        [DataMember]
        public string Updated_By { get; set; }

        [DataMember]
        public string Lower_Barrier { get; set; }

        [DataMember]
        public string Upper_Barrier { get; set; }
        /// <summary>
        /// Data member names are case-sensitive and default to the property name. These lowercase
        /// members must therefore appear with exactly this casing in any payload, unlike their
        /// mixed-case neighbours.
        /// </summary>
        [DataMember]
        public string board_rate { get; set; }
        [DataMember]
        public string premium_per_annum { get; set; }
        [DataMember]
        public string enhanced_yield { get; set; }
        [DataMember]
        public string margin_per_annum { get; set; }
        [DataMember]
        public string customer_yield { get; set; }
        [DataMember]
        public string margin_in_USD { get; set; }
        [DataMember]
        public string product_type { get; set; }
        [DataMember]
        public string product_id { get; set; }
        [DataMember]
        public string Spot_Date { get; set; }
        [DataMember]
        public string Book_ID { get; set; }
        [DataMember]
        public string Book_Name { get; set; }
        /// <summary>
        /// Deal_Amt is separate from Ccy1_Amt and Ccy2_Amt near the top, and nothing keeps them
        /// equal.
        /// </summary>
        [DataMember]
        public string Deal_Amt { get; set; }
        [DataMember]
        public string Option_Notional_Basic { get; set; }
        [DataMember]
        public string Daily_Accrual { get; set; }
        [DataMember]
        public string Profit_Centre { get; set; }
        [DataMember]
        public string Good_Order_Spot_Rate { get; set; }
        [DataMember]
        public string Good_Order_Strike_Rate { get; set; }
        [DataMember]
        public string Prem_Spread { get; set; }
        [DataMember]
        public string MM_Spread { get; set; }
        [DataMember]
        public string OriginalRM_Spread { get; set; }
        [DataMember]
        public string RM_Spread { get; set; }
        /// <summary>
        /// Held as a string even though Deal_Number itself is a long, so a parent reference is
        /// compared as text unless a reader converts it. Nothing here checks that it names an
        /// existing deal.
        /// </summary>
        [DataMember]
        public string Parent_Deal_Num { get; set; }
        [DataMember]
        public string TotalMarginAmount { get; set; }
        [DataMember]
        public string Notional_Ccy2 { get; set; }
        [DataMember]
        public string Total_Yield { get; set; }
        [DataMember]
        public string Option_Cut { get; set; }
        [DataMember]
        public string MMIntAmt1 { get; set; }
        [DataMember]
        public string MMIntAmt2 { get; set; }
        [DataMember]
        public string OptPremAmt1 { get; set; }
        [DataMember]
        public string OptPremAmt2 { get; set; }
        [DataMember]
        public string TaxAmt { get; set; }
        /// <summary>
        /// Another long identifier, where 0 stands for both a missing value and an explicit 0.
        /// </summary>
        [DataMember]
        public long CcyPair_ID { get; set; }
        [DataMember]
        public string BestquotedYld { get; set; }
        [DataMember]
        public string GoodOrderPair { get; set; }
        [DataMember]
        public string GoodOrderCcy1 { get; set; }
        [DataMember]
        public string GoodOrderCcy2 { get; set; }
        [DataMember]
        public string Underlying_text { get; set; }
        /// <summary>
        /// An arbitrary string; the class neither parses nor limits its content or length.
        /// </summary>
        [DataMember]
        public string SaveAdditionalFields { get; set; }
        /// <summary>
        /// Spelled Misc_short with a lowercase s, unlike Misc_Short1 to Misc_Short5 above. Because
        /// member names are case-sensitive, these serialize under distinct keys and a payload must
        /// match each spelling exactly.
        /// </summary>
        [DataMember]
        public string Misc_short7 { get; set; }
        [DataMember]
        public string Misc_short8 { get; set; }
        [DataMember]
        public string Misc_short9 { get; set; }
        [DataMember]
        public string Misc_short12 { get; set; }
        [DataMember]
        public string Ordinary_Interest_Amount { get; set; }
        [DataMember]
        public string Premium_Payable { get; set; }
        [DataMember]
        public string PPlusOrdinaryInterest { get; set; }
        [DataMember]
        public string Solicited_Flag { get; set; }
        [DataMember]
        public string Delta_Amount1 { get; set; }
        [DataMember]
        public string Delta_Amount2 { get; set; }
        [DataMember]
        public string GO_IR1 { get; set; }
        [DataMember]
        public string GO_IR2 { get; set; }
        [DataMember]
        public string Base_Equivalent_Deposit_Amount { get; set; }
        [DataMember]
        public string Base_Equivalent_Option_Amount { get; set; }
        [DataMember]
        public string GO_Hedge_Direction { get; set; }
        [DataMember]
        public string LCY_USD_Pair { get; set; }
        [DataMember]
        public string LCY_USD_Rate { get; set; }
        [DataMember]
        public string LCY_USD_Position { get; set; }
        [DataMember]
        public string RCY_USD_Rate { get; set; }
        [DataMember]
        public string RCY_USD_Position { get; set; }
        /// <summary>
        /// Stored as text only. The class does not apply a divide or multiply step or convert any
        /// amount using the rates beside it.
        /// </summary>
        [DataMember]
        public string LCY_To_RCY_Divide_Multiply { get; set; }
        [DataMember]
        public string RCY_USD_Hedge_Buy_Sell { get; set; }
        [DataMember]
        public string RCY_USD_Pair { get; set; }
        [DataMember]
        public string LCY_USD_Hedge_Buy_Sell { get; set; }
        [DataMember]
        public string USD_Equivalent_Delta_Amount { get; set; }
        [DataMember]
        public string Hedge_Remark { get; set; }
        [DataMember]
        public string Pre_Hedge_YN { get; set; }
        [DataMember]
        public string Pre_Hedge_External_Ref { get; set; }
        [DataMember]
        public string Hedge_Misc1 { get; set; }
        [DataMember]
        public string Hedge_Misc2 { get; set; }
        [DataMember]
        public string Hedge_Misc3 { get; set; }
        [DataMember]
        public string Hedge_Misc4 { get; set; }
        [DataMember]
        public string Hedge_Misc5 { get; set; }
        [DataMember]
        public string GO_LCY_Pair_YN { get; set; }
        [DataMember]
        public string GO_RCY_Pair_YN { get; set; }
        [DataMember]
        public string Result_Bid_Ask { get; set; }
        [DataMember]
        public string Rollover_Root { get; set; }
        /// <summary>
        /// A long member like Deal_Number: a missing value maps to 0, and non-numeric input fails
        /// deserialization.
        /// </summary>
        [DataMember]
        public long RFQ_No { get; set; }
        [DataMember]
        public string Alternate_Ccy1 { get; set; }
        [DataMember]
        public string Alternate_Ccy2 { get; set; }
        [DataMember]
        public string Alternate_Ccy3 { get; set; }
        [DataMember]
        public string Alternate_Ccy4 { get; set; }
        [DataMember]
        public string Alternate_Ccy5 { get; set; }
        [DataMember]
        public string Alternate_Ccy6 { get; set; }
        /// <summary>
        /// The six Alternate_Ccy members and the six FX_Ratio members are numbered alike but are
        /// separate properties. Nothing here requires a ratio to be present when its currency is,
        /// or the reverse.
        /// </summary>
        [DataMember]
        public string FX_Ratio1 { get; set; }
        [DataMember]
        public string FX_Ratio2 { get; set; }
        [DataMember]
        public string FX_Ratio3 { get; set; }
        [DataMember]
        public string FX_Ratio4 { get; set; }
        [DataMember]
        public string FX_Ratio5 { get; set; }
        [DataMember]
        public string FX_Ratio6 { get; set; }
        [DataMember]
        public string Call_Put_Flag { get; set; }
        [DataMember]
        public string Exotic_Type { get; set; }
        /// <summary>
        /// Numeric counterpart to the string fields Deal_RM and RM_Name. The class keeps no link
        /// between them, so a caller can set one without the other.
        /// </summary>
        [DataMember]
        public long RM_Id { get; set; }
        [DataMember]
        public string AutoGenOptionExportDetails_YN { get; set; }
        [DataMember]
        public string OptionExportReady_YN { get; set; }
        [DataMember]
        public string OptionMXExport_YN { get; set; }
        [DataMember]
        public string OptionExportCustomerPremiumValue { get; set; }
        [DataMember]
        public string EntityBaseCurrency { get; set; }
        [DataMember]
        public string EntityLocalCurrency { get; set; }
        [DataMember]
        public string Deposit_Days { get; set; }
        [DataMember]
        public string Hybrid_Source_Screen { get; set; }
        /// <summary>
        /// The id and name of each of the two books are set separately. Nothing checks that a name
        /// matches its long id, and an absent id reads as 0.
        /// </summary>
        [DataMember]
        public long DRM_BookId { get; set; }
        [DataMember]
        public string DRM_BookName { get; set; }
        [DataMember]
        public long Customer_BookId { get; set; }
        [DataMember]
        public string Customer_BookName { get; set; }
        [DataMember]
        public string Depo_Base_Pair_GO_Rate { get; set; }
        [DataMember]
        public string Depo_Base_Pair_GO_YN { get; set; }
        [DataMember]
        public string Depo_Local_Pair_GO_Rate { get; set; }
        [DataMember]
        public string Depo_Local_Pair_GO_YN { get; set; }
        /// <summary>
        /// The DC_, BC_ and LC_ prefixed amounts come in parallel sets for each spread kind. The
        /// class computes none of them from another, so each must be filled by the caller that
        /// knows the values.
        /// </summary>
        [DataMember]
        public string DC_MM_Spread_Amt { get; set; }
        [DataMember]
        public string BC_MM_Spread_Amt { get; set; }
        [DataMember]
        public string LC_MM_Spread_Amt { get; set; }
        [DataMember]
        public string DC_RM_Spread_Amt { get; set; }
        [DataMember]
        public string BC_RM_Spread_Amt { get; set; }
        [DataMember]
        public string LC_RM_Spread_Amt { get; set; }
        [DataMember]
        public string DC_Prem_Spread_Amt { get; set; }
        [DataMember]
        public string BC_Prem_Spread_Amt { get; set; }
        [DataMember]
        public string LC_Prem_Spread_Amt { get; set; }
        [DataMember]
        public string BC_TotalMarginAmount { get; set; }
        [DataMember]
        public string LC_TotalMarginAmount { get; set; }
        /// <summary>
        /// A distinct member from Base_Equivalent_Deposit_Amount, and the same holds for
        /// Base_Equivalent_Option_Amount_N. Both names serialize independently, and neither value
        /// is copied into the other.
        /// </summary>
        [DataMember]
        public string Base_Equivalent_Deposit_Amount_N { get; set; }
        [DataMember]
        public string Local_Equivalent_Deposit_Amount { get; set; }
        [DataMember]
        public string Base_Equivalent_Option_Amount_N { get; set; }
        [DataMember]
        public string Base_Equivalent_Repayment1_Amount { get; set; }
        [DataMember]
        public string Base_Equivalent_Repayment2_Amount { get; set; }
        [DataMember]
        public string Local_Equivalent_Option_Amount { get; set; }
        [DataMember]
        public string Local_Equivalent_Repayment1_Amount { get; set; }
        [DataMember]
        public string Local_Equivalent_Repayment2_Amount { get; set; }
        /// <summary>
        /// Settlement values, including the currency and the separate interest and odd lot
        /// settlements, are plain text, and the type does no arithmetic between them.
        /// </summary>
        [DataMember]
        public string Settlement { get; set; }
        [DataMember]
        public string InterestSettlement { get; set; }
        [DataMember]
        public string OddLot_Settlement { get; set; }
        [DataMember]
        public string Settlement_Ccy { get; set; }
        [DataMember]
        public string SpotFactor { get; set; }
        [DataMember]
        public string Conversion_Factor { get; set; }
        [DataMember]
        public string FX_Ordinary_Interest_Amount { get; set; }
        [DataMember]
        public string Debit_Acc_Int { get; set; }
        [DataMember]
        public string Debit_Acc_OddInt { get; set; }
        [DataMember]
        public string Alt_To_Int { get; set; }
        [DataMember]
        public string Alt_To_OddInt { get; set; }
        [DataMember]
        public string Value_Days_Type { get; set; }
        [DataMember]
        public string Rollover_Root_Depo_Ccy { get; set; }
        [DataMember]
        public string Rollover_Root_Depo_Amount { get; set; }
        [DataMember]
        public string Root_Deal_Int { get; set; }
        [DataMember]
        public string Template_ID { get; set; }
        [DataMember]
        public string AnnualisedPremium { get; set; }
        [DataMember]
        public string Mkt_PremNR { get; set; }
        [DataMember]
        public string BreakEvenRate { get; set; }
        [DataMember]
        public string Depo_Global_Pair_GO_Rate { get; set; }
        [DataMember]
        public string Depo_Global_Pair_GO_YN { get; set; }
        [DataMember]
        public string GC_TotalMarginAmount { get; set; }
        [DataMember]
        public string GC_DepositAmount { get; set; }
        [DataMember]
        public string CAI_ID { get; set; }
        [DataMember]
        public string LP_Trade_Done_At { get; set; }
        [DataMember]
        public string Actual_Margin_Per_Annum { get; set; }
        [DataMember]
        public string ClientType { get; set; }
        [DataMember]
        public string PrincipalProtected_YN { get; set; }
        [DataMember]
        public string Principal_Protection_Cost { get; set; }
        [DataMember]
        public string Actual_RM_Margin_Pct { get; set; }
        [DataMember]
        public string Principal_Protection_Pct { get; set; }
        [DataMember]
        public string Principal_Protection_Cost_Amt { get; set; }
        [DataMember]
        public string GoodOrderStrikeRate_FS { get; set; }
        [DataMember]
        public string DC_Actual_RM_Margin_Amt { get; set; }
        [DataMember]
        public string BC_Actual_RM_Margin_Amt { get; set; }
        [DataMember]
        public string Notional_FS { get; set; }
        [DataMember]
        public string InterestAmount_FS { get; set; }
        [DataMember]
        public string OrdinaryIntAmount_FS { get; set; }
        [DataMember]
        public string RepaymentFS { get; set; }
        [DataMember]
        public string MktPrem_FS_BankBuy_Option { get; set; }
        [DataMember]
        public string MktPrem_FS_BankSell_Option { get; set; }
        [DataMember]
        public string PremiumReceivable_FS { get; set; }
        [DataMember]
        public string PremiumPayable_FS { get; set; }
        /// <summary>
        /// FX_Product_Type and FX_Internal_Product_Type sit alongside product_type higher up. Each
        /// serializes under its own name, and none is derived from another.
        /// </summary>
        [DataMember]
        public string FX_Product_Type { get; set; }
        [DataMember]
        public string FX_Far_Strike_Flag_YN { get; set; }
        [DataMember]
        public string FX_Far_Strike { get; set; }
        [DataMember]
        public string Ccy3_Amt { get; set; }
        [DataMember]
        public string Volatility_FS { get; set; }
        [DataMember]
        public string FX_Internal_Product_Type { get; set; }
        [DataMember]
        public string TaxRate { get; set; }
        [DataMember]
        public string SegmentId { get; set; }
        [DataMember]
        public string RWM_Container_ID { get; set; }
        /// <summary>
        /// Because the value is a string, whatever digits the sender supplies pass through
        /// unrounded, and no precision limit applies here.
        /// </summary>
        [DataMember]
        public string Repayment1_AfterTax_NonRounded { get; set; }
        [DataMember]
        public string Repayment2_AfterTax_NonRounded { get; set; }
        /// <summary>
        /// Both date-time members are strings, so no time zone or calendar handling happens in this
        /// class.
        /// </summary>
        [DataMember]
        public string BusinessDate { get; set; }
        [DataMember]
        public string LocalDateTime { get; set; }
        [DataMember]
        public string New_To_DCI { get; set; }
        /// <summary>
        /// Most DI_ prefixed members have a DFM_ partner with the same suffix, but they are
        /// independent strings. Setting one leaves its partner unchanged, and the export flags at
        /// the end do not pair up fully.
        /// </summary>
        [DataMember]
        public string DI_DHI_SpotRate { get; set; }
        [DataMember]
        public string DFM_DHI_SpotRate { get; set; }
        [DataMember]
        public string DI_DHU_Ccy1_Amount { get; set; }
        [DataMember]
        public string DFM_DHU_Ccy1_Amount { get; set; }
        [DataMember]
        public string DI_OPB2B_Deal_Dir { get; set; }
        [DataMember]
        public string DFM_OPB2B_Deal_Dir { get; set; }
        [DataMember]
        public string DI_OPB2B_Prem_Ccy { get; set; }
        [DataMember]
        public string DFM_OPB2B_Prem_Ccy { get; set; }
        [DataMember]
        public string DI_DHISPT_Deal_Dir { get; set; }
        [DataMember]
        public string DFM_DHISPT_Deal_Dir { get; set; }
        [DataMember]
        public string DI_DHUSPT_Deal_Dir { get; set; }
        [DataMember]
        public string DFM_DHUSPT_Deal_Dir { get; set; }
        [DataMember]
        public string DI_B2C_CounterpartyName { get; set; }
        [DataMember]
        public string DFM_B2C_CounterpartyName { get; set; }
        [DataMember]
        public string DI_DHI_Export_Ready_YN { get; set; }
        [DataMember]
        public string DI_DHU_Exported_YN { get; set; }
        [DataMember]
        public string DFM_DHI_Export_Ready_YN { get; set; }
        /// <summary>
        /// The one double member and the last one declared; when absent, it deserializes to 0. As a
        /// binary floating-point value it cannot hold every decimal exactly, so a figure like 0.1
        /// is stored as the nearest double, unlike the string amounts above, which keep their
        /// digits as written.
        /// </summary>
        [DataMember]
        public double FV_Sales_Profit { get; set; }
    }
}
