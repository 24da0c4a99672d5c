/*
 * Declares a flat WCF data contract for a deal record. Each property is an auto-property marked
 * [DataMember], so DataContractSerializer can carry the object's values across a service boundary.
 * The class has no constructors, methods or checks, so every value goes out exactly as it was set.
 * Name prefixes such as Deals_, DealsMisc_, DealsInfo_, DealsOutput_, Pair2_ and p_ group the
 * members. Each member's type (string, double, int, Int64, long or bool) fixes what its wire form
 * can hold. Many amounts, rates and dates are strings that callers must format and parse
 * themselves.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.DealsFreeFormat.DataContract
{
    /// <summary>
    /// The attribute sets neither Name nor Namespace, so the contract name is the class name and
    /// the XML namespace comes from the CLR namespace. Renaming the class or moving it to another
    /// namespace therefore changes the wire contract that both sides must share. The class does not
    /// implement IExtensibleDataObject, so elements the receiver does not recognise are dropped on
    /// read rather than kept for a round trip.
    /// </summary>
    [DataContract()]
    public class SaveDealDataDataContract
    {
        /// <summary>
        /// No member sets Name, so each element is named exactly after its property, and matching
        /// is case-sensitive. Deals_OptionId, DealsOutput_OptionID and O_lngOptionID are three
        /// separate elements. A value sent under one of these names never fills the others. An
        /// Int64 left unset or missing from the payload reads back as 0, the same as an explicit
        /// zero.
        /// </summary>
        [DataMember()]
        public Int64 Deals_OptionId { get; set; }
        /// <summary>
        /// The date and time travel as plain strings. Nothing here parses them, checks their format
        /// or ties them to the DT-named date fields further down. No member sets EmitDefaultValue,
        /// so a null string is still written, as an empty element flagged nil, instead of being
        /// left out.
        /// </summary>
        [DataMember()]
        public string Deals_OptionDate { get; set; }
        [DataMember()]
        public string Deals_OptionTime { get; set; }
        /// <summary>
        /// The customer id is a string here, while Old_Customer_ID lower down is an Int64. Copying
        /// a value between the two needs an explicit conversion, and a non-numeric id cannot be
        /// placed in the Int64 member.
        /// </summary>
        [DataMember()]
        public string Deals_CustomerId { get; set; }
        [DataMember()]
        public string Deals_Customer { get; set; }
        /// <summary>
        /// The numeric pair id and its mnemonic are set independently. Nothing in the class keeps
        /// them consistent, so a caller that changes one must update the other itself.
        /// </summary>
        [DataMember()]
        public Int64 Deals_CurrencyPairId { get; set; }
        [DataMember()]
        public string Deals_CurrencyPairMnemonic { get; set; }
        [DataMember()]
        public string Deals_DepositCurrency { get; set; }
        [DataMember()]
        public string Deals_AlternateCurrency { get; set; }
        /// <summary>
        /// The notional is a string, unlike the spot and strike rates below, which are doubles. A
        /// sender writing 1,000,000.50 and a receiver parsing with a culture that uses a comma as
        /// the decimal separator would read different numbers. Both sides therefore need to agree
        /// on a format.
        /// </summary>
        [DataMember()]
        public string Deals_OptionNotional { get; set; }
        /// <summary>
        /// The double members serialize as XML doubles. An unset rate arrives as 0.0, which cannot
        /// be told apart from a real zero. NaN or infinity values are written as the XML forms NaN
        /// and INF rather than failing.
        /// </summary>
        [DataMember()]
        public double Deals_OptionSpotRate { get; set; }
        [DataMember()]
        public double Deals_OptionStrikeRate { get; set; }
        /// <summary>
        /// Day counts in this class are 32-bit ints: Deals_ValueDays, DealsMisc_Spot_Days and
        /// ForwardDays. Maturity days, by contrast, is a string at Deals_MaturityDays, so the two
        /// kinds of count cannot be compared without parsing.
        /// </summary>
        [DataMember()]
        public int Deals_ValueDays { get; set; }
        [DataMember()]
        public string Deals_OptionValueDate { get; set; }
        [DataMember()]
        public string Deals_MaturityDays { get; set; }
        [DataMember()]
        public string Deals_OptionMaturity { get; set; }
        /// <summary>
        /// The dealer id is an Int64 and the dealer name a string. A second name member,
        /// DealerMisc_DealerName, exists under a different prefix, and nothing copies one name into
        /// the other.
        /// </summary>
        [DataMember()]
        public Int64 Deals_DealerId { get; set; }
        [DataMember()]
        public string Deals_DealerName { get; set; }
        [DataMember()]
        public Int64 Deals_BookId { get; set; }
        [DataMember()]
        public string Deals_BookName { get; set; }
        /// <summary>
        /// These doubles hold the working premium, spread and yield figures. The
        /// DealsMisc_Original* members hold separate copies of similarly named values. Nothing in
        /// the class computes totals from them, so Deals_TotalPremium and Deals_TotalYield are
        /// whatever the caller sets.
        /// </summary>
        [DataMember()]
        public double Deals_MktPremium { get; set; }
        [DataMember()]
        public double Deals_PremSpread { get; set; }
        [DataMember()]
        public double Deals_MktYield { get; set; }
        [DataMember()]
        public double Deals_MMSpread { get; set; }
        [DataMember()]
        public double Deals_TotalPremium { get; set; }
        [DataMember()]
        public double Deals_AnnualPremium { get; set; }
        /// <summary>
        /// The class applies no rounding, and this factor is carried only as data. Rounded and
        /// NonRounded variants of other amounts appear later as separate string members.
        /// </summary>
        [DataMember()]
        public double Deals_RoundingFactor { get; set; }
        [DataMember()]
        public double Deals_TotalYield { get; set; }
        [DataMember()]
        public double Deals_OptionEnhancedYield { get; set; }
        /// <summary>
        /// The counter is a string, so any incrementing has to happen outside the class after
        /// parsing.
        /// </summary>
        [DataMember()]
        public string Deals_OptionEmailCounter { get; set; }
        /// <summary>
        /// Only these first lower and upper barriers are doubles. Deals_OptionUpperBarrier_2 to _4
        /// and Deals_OptionLowerBarrier_2 to _4 further down are strings, so code looping over all
        /// four levels must parse those three and read these two directly.
        /// </summary>
        [DataMember()]
        public double Deals_OptionLowerBarrier { get; set; }
        [DataMember()]
        public double Deals_OptionUpperBarrier { get; set; }
        [DataMember()]
        public string Deals_OptionBarrierCrossDate { get; set; }
        /// <summary>
        /// The PI type and account pairs are numbered 1 to 4 here. Pair 5 is declared much later as
        /// Deals_PI_Type5 and Deals_PI_Account5. Elements go on the wire in ordinal alphabetical
        /// order of their names, not declaration order, so where a member sits in this file does
        /// not change the serialized output.
        /// </summary>
        [DataMember()]
        public string Deals_PI_Type1 { get; set; }
        [DataMember()]
        public string Deals_PI_Account1 { get; set; }
        [DataMember()]
        public string Deals_PI_Type2 { get; set; }
        [DataMember()]
        public string Deals_PI_Account2 { get; set; }
        [DataMember()]
        public string Deals_PI_Type3 { get; set; }
        [DataMember()]
        public string Deals_PI_Account3 { get; set; }
        [DataMember()]
        public string Deals_PI_Type4 { get; set; }
        [DataMember()]
        public string Deals_PI_Account4 { get; set; }
        /// <summary>
        /// Flags are strings with no allowed set of values enforced. A receiver must accept
        /// whatever text the sender put in, including null.
        /// </summary>
        [DataMember()]
        public string Deals_OptionActivationFlag { get; set; }
        [DataMember()]
        public string Deals_Value_Days_Type { get; set; }
        /// <summary>
        /// The DealsMisc_ group begins here. On the wire, ordinal sorting puts every DealsMisc_
        /// element ahead of every Deals_ element, because an uppercase letter such as M (77) sorts
        /// before an underscore (95).
        /// </summary>
        [DataMember()]
        public string DealsMisc_OptionFixingDate { get; set; }
        [DataMember()]
        public string DealsMisc_Remarks { get; set; }
        [DataMember()]
        public string DealsMisc_OptionNotionalBasis { get; set; }
        /// <summary>
        /// The percentage is an unbounded double. The class does not check that it lies between 0
        /// and 100 or between 0 and 1.
        /// </summary>
        [DataMember()]
        public double DealsMisc_OptionNotionalPercent { get; set; }
        /// <summary>
        /// The repayment and accrual doubles are stored independently. For example,
        /// DealsMisc_FullRepayment is not derived from Repayment1 and Repayment2, so each must be
        /// set explicitly or it arrives as 0.0.
        /// </summary>
        [DataMember()]
        public double DealsMisc_Repayment1 { get; set; }
        [DataMember()]
        public double DealsMisc_Repayment2 { get; set; }
        [DataMember()]
        public double DealsMisc_ResidualAtMat { get; set; }
        [DataMember()]
        public double DealsMisc_FullRepayment { get; set; }
        [DataMember()]
        public double DealsMisc_InterestAtMat { get; set; }
        [DataMember()]
        public double DealsMisc_DailyAccrual { get; set; }
        [DataMember()]
        public double DealsMisc_NotionalCcy2 { get; set; }
        [DataMember()]
        public double DealsMisc_MMInterestAmount1 { get; set; }
        [DataMember()]
        public double DealsMisc_MMInterestAmount2 { get; set; }
        [DataMember()]
        public double DealsMisc_OptionPremiumAmount1 { get; set; }
        [DataMember()]
        public double DealsMisc_OptionPremiumAmount2 { get; set; }
        [DataMember()]
        public double DealsMisc_TotalMarginAmount { get; set; }
        [DataMember()]
        public double DealsMisc_ResidualNotional { get; set; }
        [DataMember()]
        public double DealsMisc_TaxAmount { get; set; }
        [DataMember()]
        public string DealsMisc_UnderlyingPair { get; set; }
        [DataMember()]
        public string DealsMisc_UnderlyingText { get; set; }
        [DataMember()]
        public string DealsMisc_OptionType { get; set; }
        /// <summary>
        /// The Original* doubles sit beside current values such as Deals_OptionSpotRate and
        /// Deals_MktPremium as distinct members. Overwriting a current value leaves its original
        /// counterpart unchanged.
        /// </summary>
        [DataMember()]
        public double DealsMisc_OriginalSpotRate { get; set; }
        [DataMember()]
        public double DealsMisc_OriginalDelta { get; set; }
        [DataMember()]
        public double DealsMisc_EnteredDelta { get; set; }
        [DataMember()]
        public double DealsMisc_OriginalMktPremium { get; set; }
        [DataMember()]
        public double DealsMisc_OriginalPremSpread { get; set; }
        [DataMember()]
        public double DealsMisc_OriginalMktYield { get; set; }
        [DataMember()]
        public double DealsMisc_OriginalMMSpread { get; set; }
        [DataMember()]
        public double DealsMisc_OriginalMktYieldCcy2 { get; set; }
        [DataMember()]
        public double DealsMisc_OriginalSalesSpread { get; set; }
        [DataMember()]
        public double DealsMisc_OriginalVol { get; set; }
        [DataMember()]
        public double DealsMisc_BestQuotedYld { get; set; }
        /// <summary>
        /// The reference number is a string, whereas the parent, child and old-parent deal numbers
        /// below are Int64. A missing deal number reads back as 0, so 0 cannot serve as a real deal
        /// number if absence must be detected.
        /// </summary>
        [DataMember()]
        public string DealsMisc_Reference_Number { get; set; }
        [DataMember()]
        public Int64 DealsMisc_Parent_Deal_Num { get; set; }
        [DataMember()]
        public Int64 DealsMisc_Old_Deals_Parent_Deal_Num { get; set; }
        [DataMember()]
        public Int64 DealsMisc_Child_Deal_Num { get; set; }
        /// <summary>
        /// Spot days is an int and the spot date a string. DealsMisc_DT_Spot_Date is another string
        /// member with a similar name, and nothing keeps the two dates in step.
        /// </summary>
        [DataMember()]
        public int DealsMisc_Spot_Days { get; set; }
        [DataMember()]
        public string DealsMisc_Spot_Date { get; set; }
        [DataMember()]
        public string DealsMisc_Customer_Type { get; set; }
        [DataMember()]
        public string DealsMisc_Contracted_Person { get; set; }
        [DataMember()]
        public string DealsMisc_Contracted_Tel_Num { get; set; }
        [DataMember()]
        public string DealsMisc_Authoriser_ID { get; set; }
        [DataMember()]
        public string DealsMisc_Authoriser_Name { get; set; }
        /// <summary>
        /// Confirmation, authorisation and the lifecycle flags that follow are strings.
        /// DealsMisc_STP_Flag is the exception: an Int64 set with a number rather than text.
        /// </summary>
        [DataMember()]
        public string DealsMisc_Confirmation_YN_Flag { get; set; }
        [DataMember()]
        public string DealsMisc_Profit_Centre { get; set; }
        [DataMember()]
        public string DealsMisc_Business_Unit { get; set; }
        [DataMember()]
        public string DealsMisc_Authorised_Flag { get; set; }
        /// <summary>
        /// Being an Int64, this flag reads back as 0 when absent. A numeric code is therefore
        /// needed to tell "not set" apart from a meaningful value.
        /// </summary>
        [DataMember()]
        public Int64 DealsMisc_STP_Flag { get; set; }
        [DataMember()]
        public string DealsMisc_First_Deal_Flag { get; set; }
        [DataMember()]
        public string DealsMisc_Discounted_YN_Flag { get; set; }
        [DataMember()]
        public string DealsMisc_Deal_Direction { get; set; }
        [DataMember()]
        public string DealsMisc_Matured_Flag { get; set; }
        [DataMember()]
        public string DealsMisc_Reversed_Flag { get; set; }
        [DataMember()]
        public string DealsMisc_Reinvested_Flag { get; set; }
        [DataMember()]
        public string DealsMisc_Completed_Flag { get; set; }
        [DataMember()]
        public string DealsMisc_Converted_Flag { get; set; }
        /// <summary>
        /// All good-order fields are strings, including the spot and strike rates. Unlike the
        /// double rates above, they keep the sender's exact text, trailing zeros included.
        /// </summary>
        [DataMember()]
        public string DealsMisc_GoodOrderYN { get; set; }
        [DataMember()]
        public string DealsMisc_GoodOrderLabel { get; set; }
        [DataMember()]
        public string DealsMisc_GoodOrderSpotRate { get; set; }
        [DataMember()]
        public string DealsMisc_GoodOrderStrikeRate { get; set; }
        [DataMember()]
        public string DealsMisc_GoodOrderCcy1 { get; set; }
        [DataMember()]
        public string DealsMisc_GoodOrderCcy2 { get; set; }
        [DataMember()]
        public string DealsMisc_GoodOrderInfo { get; set; }
        /// <summary>
        /// The external keys are opaque strings, one per key kind named in the suffix. The class
        /// neither generates nor checks them.
        /// </summary>
        [DataMember()]
        public string DealsMisc_ExtKey_MM_WithCustomer { get; set; }
        [DataMember()]
        public string DealsMisc_ExtKey_OPT_WithCustomer { get; set; }
        [DataMember()]
        public string DealsMisc_ExtKey_MM_WithInternal { get; set; }
        [DataMember()]
        public string DealsMisc_ExtKey_PREM_WithInternal { get; set; }
        [DataMember()]
        public string DealsMisc_ExtKey_OPT_WithInternal { get; set; }
        [DataMember()]
        public string DealsMisc_ExtKey_RCF_WithCustomer { get; set; }
        [DataMember()]
        public string DealsMisc_ExtKey_MCF_WithCustomer { get; set; }
        /// <summary>
        /// The five numbered misc strings have no fixed meaning in this class. Callers agree among
        /// themselves what each slot holds.
        /// </summary>
        [DataMember()]
        public string DealsMisc_Misc1 { get; set; }
        [DataMember()]
        public string DealsMisc_Misc2 { get; set; }
        [DataMember()]
        public string DealsMisc_Misc3 { get; set; }
        [DataMember()]
        public string DealsMisc_Misc4 { get; set; }
        [DataMember()]
        public string DealsMisc_Misc5 { get; set; }
        /// <summary>
        /// The DealsAudit_ members carry amendment mode and parent and child deal references as
        /// strings. These are separate from the Int64 deal numbers in the DealsMisc_ group.
        /// </summary>
        [DataMember()]
        public string DealsAudit_AmendmentMode { get; set; }
        [DataMember()]
        public string DealsAudit_Parent_Deal_Ref { get; set; }
        [DataMember()]
        public string DealsAudit_Child_Deal_Ref { get; set; }
        /// <summary>
        /// On the wire, ordinal sorting places DealLifeCycle* names first, then DealerMisc_, then
        /// the DealsAudit_, DealsFX_, DealsInfo_, DealsMisc_ and DealsOutput_ groups, and finally
        /// Deals_. For example, L (76) sorts before e (101), which sorts before s (115).
        /// </summary>
        [DataMember()]
        public string DealerMisc_DealerName { get; set; }
        /// <summary>
        /// Only the Misc numbers 1, 3, 4, 8, 9, 10 and 12 exist in the DealsInfo_ misc set, each
        /// with its suffix in the name. Their types differ: the first three are doubles, the rest
        /// strings.
        /// </summary>
        [DataMember()]
        public double DealsInfo_Misc1_InterestAtMat_AltCcy { get; set; }
        [DataMember()]
        public double DealsInfo_Misc3_InterestAtMat_BeforeTax { get; set; }
        [DataMember()]
        public double DealsInfo_Misc4_InterestBeforeTax_AltCcy { get; set; }
        [DataMember()]
        public string DealsInfo_Misc8_ReferralSourceClosingID { get; set; }
        [DataMember()]
        public string DealsInfo_Misc9_ARMCode { get; set; }
        [DataMember()]
        public string DealsInfo_Misc10_OldReasonPIDLogin { get; set; }
        [DataMember()]
        public string DealsInfo_Misc12_TaxRate { get; set; }
        /// <summary>
        /// These delta amounts are doubles. Deals_DC_Delta_Amount, Deals_AC_Delta_Amount and the
        /// DealsMisc_Delta* members further down are strings, so mixing them in arithmetic needs
        /// parsing.
        /// </summary>
        [DataMember()]
        public double DealsInfo_Delta_Amount1 { get; set; }
        [DataMember()]
        public double DealsInfo_Delta_Amount2 { get; set; }
        [DataMember()]
        public double DealsInfo_Ordinary_Interest_Amount { get; set; }
        [DataMember()]
        public double DealsInfo_Premium_Payable { get; set; }
        [DataMember()]
        public double DealsInfo_Premium_Receivable { get; set; }
        [DataMember()]
        public double DealsInfo_PPlusOrdinaryInterest { get; set; }
        [DataMember()]
        public string DealsInfo_Solicited_Flag { get; set; }
        /// <summary>
        /// GO_IR1 and GO_IR2 are doubles. The related DealsInfo_Depo_Base_Pair_GO_Rate and
        /// DealsMisc_Depo_Base_Pair_GO_Rate are separate string members under different prefixes,
        /// and a value set on one does not appear on the other.
        /// </summary>
        [DataMember()]
        public double DealsInfo_GO_IR1 { get; set; }
        [DataMember()]
        public double DealsInfo_GO_IR2 { get; set; }
        /// <summary>
        /// The base-equivalent amounts are doubles under DealsInfo_. Members with the same suffix
        /// under DealsMisc_ are strings, so the same figure can travel in two forms that the class
        /// never reconciles.
        /// </summary>
        [DataMember()]
        public double DealsInfo_Base_Equivalent_Deposit_Amount { get; set; }
        [DataMember()]
        public double DealsInfo_Base_Equivalent_Option_Amount { get; set; }
        [DataMember()]
        public string DealsInfo_GO_Hedge_Direction { get; set; }
        [DataMember()]
        public double DealsInfo_Unwinding_Cost_Percent { get; set; }
        [DataMember()]
        public string DealsInfo_Unwinding_PL_Amount { get; set; }
        [DataMember()]
        public string DealsInfo_Unwinding_PL_Currency { get; set; }
        [DataMember()]
        public string DealsInfo_Unwinding_Remark { get; set; }
        /// <summary>
        /// The USD rates, positions and pair names are all strings.
        /// DealsInfo_LCY_To_RCY_Divide_Multiply is also free text, so the class does no conversion
        /// between the currencies.
        /// </summary>
        [DataMember()]
        public string DealsInfo_LCY_USD_Rate { get; set; }
        [DataMember()]
        public string DealsInfo_LCY_USD_Position { get; set; }
        [DataMember()]
        public string DealsInfo_RCY_USD_Rate { get; set; }
        [DataMember()]
        public string DealsInfo_RCY_USD_Position { get; set; }
        [DataMember()]
        public string DealsInfo_LCY_To_RCY_Divide_Multiply { get; set; }
        [DataMember()]
        public string DealsInfo_LCY_USD_Pair { get; set; }
        [DataMember()]
        public string DealsInfo_RCY_USD_Pair { get; set; }
        [DataMember()]
        public string DealsInfo_LCY_USD_Hedge_Buy_Sell { get; set; }
        [DataMember()]
        public string DealsInfo_RCY_USD_Hedge_Buy_Sell { get; set; }
        [DataMember()]
        public string DealsInfo_USD_Equivalent_Delta_Amount { get; set; }
        [DataMember()]
        public string DealsInfo_Hedge_Remark { get; set; }
        [DataMember()]
        public string DealsInfo_Pre_Hedge_YN { get; set; }
        [DataMember()]
        public string DealsInfo_Pre_Hedge_External_Ref { get; set; }
        [DataMember()]
        public string DealsInfo_Hedge_Misc1 { get; set; }
        [DataMember()]
        public string DealsInfo_Hedge_Misc2 { get; set; }
        [DataMember()]
        public string DealsInfo_Hedge_Misc3 { get; set; }
        [DataMember()]
        public string DealsInfo_Hedge_Misc4 { get; set; }
        [DataMember()]
        public string DealsInfo_Hedge_Misc5 { get; set; }
        [DataMember()]
        public string DealsInfo_GO_LCY_Pair_YN { get; set; }
        [DataMember()]
        public string DealsInfo_GO_RCY_Pair_YN { get; set; }
        [DataMember()]
        public string DealsInfo_Result_Bid_Ask { get; set; }
        [DataMember()]
        public string DealsInfo_Support_Net_Margin_BaseCcy { get; set; }
        [DataMember()]
        public string DealsInfo_Home_Net_Margin_BaseCcy { get; set; }
        [DataMember()]
        public string DealsInfo_Support_Net_Margin_DepoCcy { get; set; }
        [DataMember()]
        public string DealsInfo_Home_Net_Margin_DepoCcy { get; set; }
        [DataMember()]
        public string DealsInfo_Depo_Base_Pair_GO_Rate { get; set; }
        [DataMember()]
        public string DealsInfo_Depo_Base_Pair_GO_YN { get; set; }
        /// <summary>
        /// The price provider id appears twice as an Int64, here and as O_lngPriceProviderID near
        /// the end. Each has its own element and default of 0.
        /// </summary>
        [DataMember()]
        public Int64 DealsInfo_PriceProvider_ID { get; set; }
        /// <summary>
        /// ForwardDays and RM_ID have no group prefix. Uppercase first letters sort them among the
        /// other capitalised names, ahead of every name that starts with a lowercase letter.
        /// </summary>
        [DataMember()]
        public int ForwardDays { get; set; }
        [DataMember()]
        public Int64 RM_ID { get; set; }
        [DataMember()]
        public string DealsInfo_Option_Link_No { get; set; }
        /// <summary>
        /// The DealsFX_ premium payable is a string, while DealsInfo_Premium_Payable is a double,
        /// so the two forms of the figure are kept apart.
        /// </summary>
        [DataMember()]
        public string DealsFX_Premium_Payable { get; set; }
        [DataMember()]
        public string DepoCcyYearBasis { get; set; }
        [DataMember()]
        public string Deals_Loan_To_Value { get; set; }
        /// <summary>
        /// Hub and local business dates and creation times are four independent strings. No time
        /// zone or offset logic exists in the class.
        /// </summary>
        [DataMember()]
        public string Deals_Hub_Business_Date { get; set; }
        [DataMember()]
        public string Deals_Hub_Deal_Creation_Time { get; set; }
        [DataMember()]
        public string Deals_Local_Business_Date { get; set; }
        [DataMember()]
        public string Deals_Local_Deal_Creation_Time { get; set; }
        [DataMember()]
        public string Deals_DepoCcyMetalYN { get; set; }
        [DataMember()]
        public string Deals_AltCcyMetalYN { get; set; }
        [DataMember()]
        public string Deals_ProductCode { get; set; }
        [DataMember()]
        public string Deals_SubProductCode { get; set; }
        /// <summary>
        /// The DRM and customer book ids are Int64 values with string names, alongside the original
        /// Deals_BookId and Deals_BookName. Each pair is set separately.
        /// </summary>
        [DataMember()]
        public Int64 Deals_DRM_BookId { get; set; }
        [DataMember()]
        public Int64 Deals_Customer_BookId { get; set; }
        [DataMember()]
        public string Deals_DRM_BookName { get; set; }
        [DataMember()]
        public string Deals_Customer_BookName { get; set; }
        /// <summary>
        /// NonRounded repayments are strings, presumably to keep digits a double might alter. The
        /// class itself only stores whatever text is given.
        /// </summary>
        [DataMember()]
        public string DealsMisc_Repayment1_AfterTax_NonRounded { get; set; }
        [DataMember()]
        public string DealsMisc_Repayment2_AfterTax_NonRounded { get; set; }
        [DataMember()]
        public string Deals_Customer_Tax_Status { get; set; }
        [DataMember()]
        public string Deals_SoftTenor_WithMonthDays { get; set; }
        /// <summary>
        /// The spread amounts come in DC, BC and LC variants for each spread kind. Each is its own
        /// string, and nothing here converts between them.
        /// </summary>
        [DataMember()]
        public string DealsMisc_DC_MM_Spread_Amt { get; set; }
        [DataMember()]
        public string DealsMisc_BC_MM_Spread_Amt { get; set; }
        [DataMember()]
        public string DealsMisc_LC_MM_Spread_Amt { get; set; }
        [DataMember()]
        public string DealsMisc_DC_RM_Spread_Amt { get; set; }
        [DataMember()]
        public string DealsMisc_BC_RM_Spread_Amt { get; set; }
        [DataMember()]
        public string DealsMisc_LC_RM_Spread_Amt { get; set; }
        [DataMember()]
        public string DealsMisc_DC_Prem_Spread_Amt { get; set; }
        [DataMember()]
        public string DealsMisc_BC_Prem_Spread_Amt { get; set; }
        [DataMember()]
        public string DealsMisc_LC_Prem_Spread_Amt { get; set; }
        [DataMember()]
        public string DealsMisc_BC_TotalMarginAmount { get; set; }
        [DataMember()]
        public string DealsMisc_LC_TotalMarginAmount { get; set; }
        [DataMember()]
        public string DealsMisc_Depo_Base_Pair_GO_Rate { get; set; }
        [DataMember()]
        public string DealsMisc_Depo_Base_Pair_GO_YN { get; set; }
        [DataMember()]
        public string DealsMisc_Depo_Local_Pair_GO_Rate { get; set; }
        [DataMember()]
        public string DealsMisc_Depo_Local_Pair_GO_YN { get; set; }
        [DataMember()]
        public string DealsMisc_Base_Equivalent_Deposit_Amount { get; set; }
        [DataMember()]
        public string DealsMisc_Base_Equivalent_Option_Amount { get; set; }
        [DataMember()]
        public string DealsMisc_Base_Equivalent_Repayment1_Amount { get; set; }
        [DataMember()]
        public string DealsMisc_Base_Equivalent_Repayment2_Amount { get; set; }
        [DataMember()]
        public string DealsMisc_Local_Equivalent_Deposit_Amount { get; set; }
        [DataMember()]
        public string DealsMisc_Local_Equivalent_Option_Amount { get; set; }
        [DataMember()]
        public string DealsMisc_Local_Equivalent_Repayment1_Amount { get; set; }
        [DataMember()]
        public string DealsMisc_Local_Equivalent_Repayment2_Amount { get; set; }
        [DataMember()]
        public string Deals_DC_Delta_Amount { get; set; }
        [DataMember()]
        public string Deals_AC_Delta_Amount { get; set; }
        /// <summary>
        /// Old_Customer_ID is numeric while Deals_CustomerId is a string. Copying between them
        /// needs an explicit conversion, and a non-numeric customer id cannot be stored here.
        /// </summary>
        [DataMember()]
        public Int64 Old_Customer_ID { get; set; }
        [DataMember()]
        public string Deals_Cust_Dormancy_State { get; set; }
        /// <summary>
        /// Deals_Info_Product_Type, DealsInfo_Product_ID, Product_Type and Product_SubType are four
        /// distinct elements. The underscore in Deals_Info_ makes it a different name from the
        /// DealsInfo_ prefix.
        /// </summary>
        [DataMember()]
        public string Deals_Info_Product_Type { get; set; }
        /// <summary>
        /// Before-tax and after-tax yields, premiums and rates are separate strings. No tax is
        /// applied between them in this class.
        /// </summary>
        [DataMember()]
        public string Deals_CustYield_BeforeTax { get; set; }
        [DataMember()]
        public string Deals_CustPremiumPct_BeforeTax { get; set; }
        [DataMember()]
        public string Deals_CustAnnPremium_BeforeTax { get; set; }
        [DataMember()]
        public string Deals_CustPremiumPct { get; set; }
        [DataMember()]
        public string Deals_CustAnnPremium { get; set; }
        [DataMember()]
        public string Deals_MktYield_AfterTax { get; set; }
        [DataMember()]
        public string Deals_NetFDRate_BeforeTax { get; set; }
        [DataMember()]
        public string Deals_NetFDRate_AfterTax { get; set; }
        [DataMember()]
        public string Deals_CustYield_AfterTax { get; set; }
        [DataMember()]
        public string DealsMisc_Repayment1_BeforeTax { get; set; }
        [DataMember()]
        public string DealsMisc_Repayment2_BeforeTax { get; set; }
        [DataMember()]
        public string DealsInfo_AC_OrdIntAmt_BeforeTax { get; set; }
        [DataMember()]
        public string DealsInfo_DC_OrdIntAmt_AfterTax { get; set; }
        [DataMember()]
        public string DealsInfo_AC_OrdIntAmt_AfterTax { get; set; }
        [DataMember()]
        public string DealsInfo_Break_Even_Rate { get; set; }
        [DataMember()]
        public string Deals_Cust_Age_DocGen_Info1 { get; set; }
        [DataMember()]
        public string Deals_PrincipalProtected_YN { get; set; }
        [DataMember()]
        public string Deals_Actual_RM_Margin_Pct { get; set; }
        [DataMember()]
        public string Deals_Principal_Protection_Pct { get; set; }
        [DataMember()]
        public string Deals_Principal_Protection_Cost { get; set; }
        [DataMember()]
        public string Deals_Principal_Protection_Cost_Amt { get; set; }
        /// <summary>
        /// The _FS members are string copies of figures that also exist elsewhere under other names
        /// and types. For example, DealsMisc_GoodOrderStrikeRate and
        /// DealsMisc_GoodOrderStrikeRate_FS_NonRounded coexist as separate elements.
        /// </summary>
        [DataMember()]
        public string DealsMisc_GoodOrderStrikeRate_FS { get; set; }
        [DataMember()]
        public string DealsMisc_RepaymentFS { get; set; }
        [DataMember()]
        public string DealsMisc_Converted_Flag_FS { get; set; }
        [DataMember()]
        public string DealsMisc_DC_Actual_RM_Margin_Amt { get; set; }
        [DataMember()]
        public string DealsMisc_BC_Actual_RM_Margin_Amt { get; set; }
        [DataMember()]
        public string DealsMisc_Notional_FS { get; set; }
        [DataMember()]
        public string DealsMisc_InterestAmount_FS { get; set; }
        [DataMember()]
        public string DealsMisc_OrdinaryIntAmount_FS { get; set; }
        [DataMember()]
        public string DealsMisc_PremiumReceivable_FS { get; set; }
        [DataMember()]
        public string DealsMisc_PremiumPayable_FS { get; set; }
        [DataMember()]
        public string DealsInfo_Product_ID { get; set; }
        [DataMember()]
        public string Product_Type { get; set; }
        /// <summary>
        /// The DT date members are strings parallel to other date strings such as Deals_OptionDate
        /// and DealsMisc_OptionFixingDate. Both sets travel unchanged and may differ.
        /// </summary>
        [DataMember()]
        public string Deals_DT_Trade_Date { get; set; }
        [DataMember()]
        public string Deals_DT_Value_Date { get; set; }
        [DataMember()]
        public string Deals_DT_Maturity_Date { get; set; }
        [DataMember()]
        public string DealsMisc_DT_Fixing_Date { get; set; }
        [DataMember()]
        public string DealsMisc_DT_Spot_Date { get; set; }
        [DataMember()]
        public string DealsMisc_Volatility_FS { get; set; }      
        /// <summary>
        /// DealsOutput_OptionID is an Int64 distinct from Deals_OptionId. Case matters in element
        /// names, so ID and Id never match each other.
        /// </summary>
        [DataMember()]
        public Int64 DealsOutput_OptionID { get; set; }
        /// <summary>
        /// The five DocGen info strings are numbered slots with no structure imposed. An unset slot
        /// arrives as null.
        /// </summary>
        [DataMember()]
        public string DealsOutput_Cust_Age_DocGen_Info1 { get; set; }
        [DataMember()]
        public string DealsOutput_Cust_Age_DocGen_Info2 { get; set; }
        [DataMember()]
        public string DealsOutput_Cust_Age_DocGen_Info3 { get; set; }
        [DataMember()]
        public string DealsOutput_Cust_Age_DocGen_Info4 { get; set; }
        [DataMember()]
        public string DealsOutput_Cust_Age_DocGen_Info5 { get; set; }
        /// <summary>
        /// Each greek has two string members, a _Value_Amt and a _Value, which are set and sent
        /// independently.
        /// </summary>
        [DataMember()]
        public string Deals_Vega_Value_Amt { get; set; }
        [DataMember()]
        public string Deals_Gamma_Value_Amt { get; set; }
        [DataMember()]
        public string Deals_Theta_Value_Amt { get; set; }
        [DataMember()]
        public string Deals_Rho_Value_Amt { get; set; }
        [DataMember()]
        public string Deals_PI_Type5 { get; set; }
        [DataMember()]
        public string Deals_PI_Account5 { get; set; }
        [DataMember()]
        public string Deals_Vega_Value { get; set; }
        [DataMember()]
        public string Deals_Gamma_Value { get; set; }
        [DataMember()]
        public string Deals_Theta_Value { get; set; }
        [DataMember()]
        public string Deals_Rho_Value { get; set; }
        [DataMember()]
        public string Deals_Static_Field1 { get; set; }
        /// <summary>
        /// The DI_ export fields are strings, including the ready and exported flags and the
        /// exported-at stamp. No export state change is performed by the class.
        /// </summary>
        [DataMember()]
        public string DealsInfo_DI_OPB2B_Deal_Dir { get; set; }
        [DataMember()]
        public string DealsInfo_DI_OPB2B_Prem_Ccy { get; set; }
        [DataMember()]
        public string DealsInfo_DI_DHISPT_Deal_Dir { get; set; }
        [DataMember()]
        public string DealsInfo_DI_DHUSPT_Deal_Dir { get; set; }
        [DataMember()]
        public string DealsInfo_DI_DHI_SpotRate { get; set; }
        [DataMember()]
        public string DealsInfo_DI_DHU_Ccy2_Amount { get; set; }
        [DataMember()]
        public string DealsInfo_DI_B2C_CounterpartyName { get; set; }
        [DataMember()]
        public string DealsInfo_DI_DHI_Export_Ready_YN { get; set; }
        [DataMember()]
        public string DealsInfo_DI_DHI_Exported_YN { get; set; }
        [DataMember()]
        public string DealsInfo_DI_DHI_Exported_By { get; set; }
        [DataMember()]
        public string DealsInfo_DI_DHI_Exported_At { get; set; }
        [DataMember()]
        public string DealsInfo_DI_DHU_Export_Ready_YN { get; set; }
        [DataMember()]
        public string DealsInfo_DI_DHU_Exported_YN { get; set; }
        [DataMember()]
        public string DealsInfo_DI_DHU_Exported_By { get; set; }
        [DataMember()]
        public string DealsInfo_DI_DHU_Exported_At { get; set; }
        [DataMember()]
        public string Deals_NewToDCI { get; set; }
        [DataMember()]
        public string DealsInfo_Source_Screen { get; set; }
        /// <summary>
        /// DealLifeCycle_ members are strings, but DealLifeCycleID below is an int. A 32-bit id
        /// tops out at 2,147,483,647, unlike the Int64 ids elsewhere.
        /// </summary>
        [DataMember()]
        public string DealLifeCycle_DLC_DR_CashFlow_Transaction_Reference_CR { get; set; }
        [DataMember()]
        public string DealLifeCycle_DLC_DR_CashFlow_Transaction_Reference_DR { get; set; }
        [DataMember()]
        public string DealLifeCycle_RFQID { get; set; }
        [DataMember()]
        public string DealsInfo_DI_DHU_Ccy1_Amount { get; set; }
        /// <summary>
        /// The penalty, buy-back price and desk fee members are doubles, while the admin fees and
        /// unwinding penalties that follow are strings.
        /// </summary>
        [DataMember()]
        public double DealsInfo_DI_CP_Penalty_Fee_For_Old_Deal { get; set; }
        [DataMember()]
        public int DealLifeCycleID { get; set; }
        [DataMember()]
        public string DealsFX_External_Ref_No { get; set; }
        [DataMember()]
        public string DealsFX_CounterParty { get; set; }
        [DataMember()]
        public double DealsInfo_DI_Buy_Back_Price_For_Old_Deal { get; set; }
        [DataMember()]
        public string DealsInfo_DI_Penalty_Applicable { get; set; }
        [DataMember()]
        public string DealsInfo_DI_Financial_Position_Impact_For_Old_Deal { get; set; }
        [DataMember()]
        public double DealsInfo_DI_MMDeskFee { get; set; }
        [DataMember()]
        public double DealsInfo_DI_OptionDeskFee { get; set; }
        [DataMember()]
        public double DealsInfo_DI_SalesDesk_AdminFee1 { get; set; }
        [DataMember()]
        public double DealsInfo_DI_PriorityBanking_AdminFee2 { get; set; }
        /// <summary>
        /// The profit-sharing percentage and amounts are strings. Nothing computes the amounts from
        /// the percentage.
        /// </summary>
        [DataMember()]
        public string DealsInfo_Profit_Sharing_Pct { get; set; }
        [DataMember()]
        public string DealsInfo_Profit_Sharing1_Amt { get; set; }
        [DataMember()]
        public string DealsInfo_Profit_Sharing2_Amt { get; set; }
        [DataMember()]
        public string DealsInfo_DI_UW_Opt_Penalty { get; set; }
        [DataMember()]
        public string DealsInfo_DI_UW_Depo_Penalty { get; set; }
        [DataMember()]
        public string DealsInfo_DI_Admin_Fee_1 { get; set; }
        [DataMember()]
        public string DealsInfo_DI_Admin_Fee_2 { get; set; }
        [DataMember()]
        public string DealsInfo_Unwinding_Cost_Amount { get; set; }
        [DataMember()]
        public string DealsInfo_DI_UW_Customer_Penalty { get; set; }
        /// <summary>
        /// The Pair2_ members describe a second pair as strings, and the Pair12_ members hold
        /// values named for both pairs. None of them is linked to the first pair's double rates.
        /// </summary>
        [DataMember()]
        public string Pair2_CurrencyPair { get; set; }
        [DataMember()]
        public string Pair2_CallPut { get; set; }
        [DataMember()]
        public string Pair2_GoodOrderYN { get; set; }
        [DataMember()]
        public string Pair2_Spot { get; set; }
        [DataMember()]
        public string Pair2_Strike { get; set; }        
        [DataMember()]
        public string Product_SubType { get; set; }
        [DataMember()]
        public string Pair2_Repayment2 { get; set; }
        [DataMember()]
        public string Pair12_Corelation { get; set; }
        [DataMember()]
        public string Pair2_GoodOrderLabel { get; set; }
        [DataMember()]
        public string Pair2_Volatility { get; set; }
        [DataMember()]
        public string Pair2_Ccy2_IR { get; set; }
        [DataMember()]
        public string Pair12_CrossVolatility { get; set; }
        [DataMember()]
        public string Pair12_Input_CV_CR_Flag { get; set; }
        [DataMember()]
        public string Deals_MktPrem_FS_BankBuy_Option { get; set; }
        [DataMember()]
        public string Deals_MktPrem_FS_BankSell_Option { get; set; }
        [DataMember()]
        public string DealsMisc_GoodOrderStrikeRate_FS_NonRounded { get; set; }
        /// <summary>
        /// Each CIP DocGen info string has a matching _Id string, and the DocGen1 set repeats the
        /// pattern. The class does not require both members of a pair to be set.
        /// </summary>
        [DataMember()]
        public string DealsOutput_Cust_CIP_DocGen_Info1 { get; set; }
        [DataMember()]
        public string DealsOutput_Cust_CIP_DocGen_Info1_Id { get; set; }
        [DataMember()]
        public string DealsOutput_Cust_CIP_DocGen_Info2 { get; set; }
        [DataMember()]
        public string DealsOutput_Cust_CIP_DocGen_Info2_Id { get; set; }
        [DataMember()]
        public string DealsOutput_Cust_CIP_DocGen_Info3 { get; set; }
        [DataMember()]
        public string DealsOutput_Cust_CIP_DocGen_Info3_Id { get; set; }
        [DataMember()]
        public string DealsOutput_Cust_CIP_DocGen_Info4 { get; set; }
        [DataMember()]
        public string DealsOutput_Cust_CIP_DocGen_Info4_Id { get; set; }
        [DataMember()]
        public string DealsOutput_Cust_CIP_DocGen_Info5 { get; set; }
        [DataMember()]
        public string DealsOutput_Cust_CIP_DocGen_Info5_Id { get; set; }
        [DataMember()]
        public string DealsOutput_Cust_CIP_DocGen1_Info1 { get; set; }
        [DataMember()]
        public string DealsOutput_Cust_CIP_DocGen1_Info1_Id { get; set; }
        [DataMember()]
        public string DealsOutput_Cust_CIP_DocGen1_Info2 { get; set; }
        [DataMember()]
        public string DealsOutput_Cust_CIP_DocGen1_Info2_Id { get; set; }
        [DataMember()]
        public string DealsOutput_Cust_CIP_DocGen1_Info3 { get; set; }
        [DataMember()]
        public string DealsOutput_Cust_CIP_DocGen1_Info3_Id { get; set; }
        [DataMember()]
        public string DealsOutput_Cust_CIP_DocGen1_Info4 { get; set; }
        [DataMember()]
        public string DealsOutput_Cust_CIP_DocGen1_Info4_Id { get; set; }
        [DataMember()]
        public string DealsOutput_Cust_CIP_DocGen1_Info5 { get; set; }
        [DataMember()]
        public string DealsOutput_Cust_CIP_DocGen1_Info5_Id { get; set; }
        /// <summary>
        /// Renaming any member, even to change its spelling, changes the element name. Old payloads
        /// would then no longer fill it.
        /// </summary>
        [DataMember()]
        public string DealsInfo_Cust_CIP_Liquidity_Concertration1 { get; set; }
        [DataMember()]
        public string DealsInfo_Cust_CIP_Liquidity_Concertration2 { get; set; }
        [DataMember()]
        public string DealsMisc_Spot_Spread { get; set; }
        [DataMember()]
        public string DealsMisc_PRS_Mkt_Spot { get; set; }
        [DataMember()]
        public string DealsMisc_PRS_Deal_Vol { get; set; }
        [DataMember()]
        public string DealsMisc_PRS_Mkt_Prem { get; set; }
        [DataMember()]
        public string DealsMisc_PRS_Premium_Receivable { get; set; }
        [DataMember()]
        public string DealsMisc_GoodOrderSpotRate_SF { get; set; }
        [DataMember()]
        public string DealsMisc_GoodOrderStrikeRate_SF { get; set; }
        [DataMember()]
        public string DealsMisc_Spot_Factor { get; set; }
        /// <summary>
        /// Deals_Exotic_DigitalRiskYN is a string, while Deals_Exotic_Original_DigitalRiskYN below
        /// is a long. Copying the current value into the original one requires converting text to a
        /// number.
        /// </summary>
        [DataMember()]
        public string Deals_Exotic_DigitalRiskYN { get; set; }
        [DataMember()]
        public long Deals_Exotic_Original_DigitalRiskYN { get; set; }
        [DataMember()]
        public string Deals_Exotic_Spreading_Method { get; set; }
        [DataMember()]
        public string Deals_Exotic_PremSpread_In_Vol { get; set; }
        [DataMember()]
        public string Deals_Exotic_Spread_Multipler { get; set; }
        [DataMember()]
        public string Deals_Exotic_Fixed_PremSpread { get; set; }
        [DataMember()]
        public string Deals_Exotic_Stealth_Factor { get; set; }
        [DataMember()]
        public string Deals_Exotic_Stealth_Charge { get; set; }
        [DataMember()]
        public string Deals_Exotic_Fixed_Stealth_Charge { get; set; }
        /// <summary>
        /// The barrier-type members suffixed _DCX are separate from Deals_OptionUpperBarrierType
        /// and Deals_OptionLowerBarrierType declared later. All four are independent strings.
        /// </summary>
        [DataMember()]
        public string Deals_OptionUpperBarrierType_DCX { get; set; }
        [DataMember()]
        public string Deals_OptionLowerBarrierType_DCX { get; set; }
        /// <summary>
        /// The calculated volatility is a double, while DealsMisc_OriginalVol is also a double and
        /// DealsMisc_Volatility_FS a string. Three forms of volatility coexist.
        /// </summary>
        [DataMember()]
        public double DealsMisc_CalculatedVol { get; set; }
        [DataMember()]
        public string Deals_D_Alternate_Ccy2 { get; set; }
        [DataMember()]
        public string Deals_Pair2_ForwardRate { get; set; }
        [DataMember()]
        public string DealsMisc_Pair2_UnderlyingPair { get; set; }
        [DataMember()]
        public string DealsMisc_Repayment3_AfterTax_NonRounded { get; set; }
        /// <summary>
        /// Delta 1 and 2 each have DepoCcy, AltCcy, Pct and Amt members in both deposit and
        /// alternate forms, all strings. Nothing here derives the amounts from the percentages.
        /// </summary>
        [DataMember()]
        public string DealsMisc_Delta1_DepoCcy { get; set; }
        [DataMember()]
        public string DealsMisc_Delta1_AltCcy { get; set; }
        [DataMember()]
        public string DealsMisc_Delta2_DepoCcy { get; set; }
        [DataMember()]
        public string DealsMisc_Delta2_AltCcy { get; set; }
        [DataMember()]
        public string DealsMisc_Delta1_DepoPct { get; set; }
        [DataMember()]
        public string DealsMisc_Delta1_AltPct { get; set; }
        [DataMember()]
        public string DealsMisc_Delta2_DepoPct { get; set; }
        [DataMember()]
        public string DealsMisc_Delta2_AltPct { get; set; }
        [DataMember()]
        public string DealsMisc_Delta1_DepoAmt { get; set; }
        [DataMember()]
        public string DealsMisc_Delta1_AltAmt { get; set; }
        [DataMember()]
        public string DealsMisc_Delta2_DepoAmt { get; set; }
        [DataMember()]
        public string DealsMisc_Delta2_AltAmt { get; set; }
        [DataMember()]
        public string DealsMisc_DC_Spot_Spread_Amt { get; set; }
        [DataMember()]
        public string DealsMisc_BC_Spot_Spread_Amt { get; set; }
        [DataMember()]
        public string DealsMisc_LC_Spot_Spread_Amt { get; set; }
        /// <summary>
        /// The tower, funding and minimum members are strings. Numbered range members further down
        /// extend the tower premium and payout with _Range_2 to _Range_4 suffixes.
        /// </summary>
        [DataMember()]
        public string DealsMisc_Funding_Percentage { get; set; }
        [DataMember()]
        public string DealsMisc_Tower_ATM_Vol { get; set; }
        [DataMember()]
        public string DealsMisc_Minimum_Yield { get; set; }
        [DataMember()]
        public string DealsMisc_Tower_Payout { get; set; }
        [DataMember()]
        public string DealsMisc_Tower_Premium { get; set; }
        [DataMember()]
        public string DealsMisc_Minimum_Repay { get; set; }
        [DataMember()]
        public string Deals_OptionUpperBarrierType { get; set; }
        [DataMember()]
        public string Deals_OptionLowerBarrierType { get; set; }
        /// <summary>
        /// Range count and type are strings. Up to four ranges have dedicated members, and range 1
        /// uses the unsuffixed barrier, tower and yield names.
        /// </summary>
        [DataMember()]
        public string DealsMisc_TotalRanges { get; set; }
        [DataMember()]
        public string DealsMisc_Range_Type { get; set; }
        [DataMember()]
        public string Deals_OptionUpperBarrier_2 { get; set; }
        [DataMember()]
        public string Deals_OptionUpperBarrier_3 { get; set; }
        [DataMember()]
        public string Deals_OptionUpperBarrier_4 { get; set; }
        [DataMember()]
        public string Deals_OptionLowerBarrier_2 { get; set; }
        [DataMember()]
        public string Deals_OptionLowerBarrier_3 { get; set; }
        [DataMember()]
        public string Deals_OptionLowerBarrier_4 { get; set; }
        [DataMember()]
        public string DealsMisc_FundingPerRange { get; set; }
        [DataMember()]
        public string DealsMisc_Tower_Premium_Range_2 { get; set; }
        [DataMember()]
        public string DealsMisc_Tower_Premium_Range_3 { get; set; }
        [DataMember()]
        public string DealsMisc_Tower_Premium_Range_4 { get; set; }
        [DataMember()]
        public string DealsMisc_Tower_Payout_Range_2 { get; set; }
        [DataMember()]
        public string DealsMisc_Tower_Payout_Range_3 { get; set; }
        [DataMember()]
        public string DealsMisc_Tower_Payout_Range_4 { get; set; }
        /// <summary>
        /// Repayment ranges are numbered 1 to 4, while the yield ranges use an unsuffixed first
        /// member followed by _2 to _4. Code indexing the ranges must map these names by hand.
        /// </summary>
        [DataMember()]
        public string DealsMisc_Repayment_Range_1 { get; set; }
        [DataMember()]
        public string DealsMisc_Repayment_Range_2 { get; set; }
        [DataMember()]
        public string DealsMisc_Repayment_Range_3 { get; set; }
        [DataMember()]
        public string DealsMisc_Repayment_Range_4 { get; set; }
        [DataMember()]
        public string DealsMisc_Yield_Range { get; set; }
        [DataMember()]
        public string DealsMisc_Yield_Range_2 { get; set; }
        [DataMember()]
        public string DealsMisc_Yield_Range_3 { get; set; }
        [DataMember()]
        public string DealsMisc_Yield_Range_4 { get; set; }
        [DataMember()]
        public string DealsMisc_MaximumRepayment { get; set; }
        /// <summary>
        /// The global business date and the post-offset server date are plain strings, with no
        /// offset applied here.
        /// </summary>
        [DataMember()]
        public string Global_Business_Date { get; set; }
        [DataMember()]
        public string Global_Server_Date_PostOffSet { get; set; }
        /// <summary>
        /// Names starting with a lowercase letter, such as p_strCustomerType and strMurexString,
        /// sort after all capitalised names on the wire. O_lngOptionID and O_lngPriceProviderID
        /// sort just before the Pair2_ members, because O (79) comes before P (80).
        /// </summary>
        [DataMember()]
        public Int64 O_lngOptionID { get; set; }
        [DataMember()]
        public string p_strCustomerType { get; set; }
        [DataMember()]
        public Int64 O_lngPriceProviderID { get; set; }
        [DataMember()]
        public string strBookLevelPortfolio { get; set; }
        /// <summary>
        /// This is the only bool member. It reads back as false when absent, so "not set" and "no"
        /// look the same.
        /// </summary>
        [DataMember()]
        public bool P_blnIsMetalPairSetupExists { get; set; }
        /// <summary>
        /// The short-term year basis is a double, while the long-term basis below is an int. Mixing
        /// them in one formula promotes the int to double.
        /// </summary>
        [DataMember()]
        public double p_dblDepoShortTermYearBasis { get; set; }
        [DataMember()]
        public string p_ValueDate { get; set; }
        [DataMember()]
        public string p_MaturityDate { get; set; }
        [DataMember()]
        public int p_intLongTermYearBasis { get; set; }
        /// <summary>
        /// The string is carried as-is, with no length limit or encoding applied by the class.
        /// </summary>
        [DataMember()]
        public string strMurexString { get; set; }
        /// <summary>
        /// Despite the int in its name, this member holds a string. Any decimal-place count must be
        /// parsed before use, as with its Alt counterpart at the end.
        /// </summary>
        [DataMember()]
        public string p_intAssetDefDecimalAmountDepo { get; set; }
        [DataMember()]
        public Int64 p_lngDealNo { get; set; }
        /// <summary>
        /// The spot factor is a double here but a string in DealsMisc_Spot_Factor. The two are
        /// separate elements with no link between them.
        /// </summary>
        [DataMember()]
        public double p_dblSpotFactor { get; set; }
        [DataMember()]
        public string strGoodOrderCcyPair { get; set; }
        /// <summary>
        /// As with the Depo variant, this is a string. An unset value arrives as null rather than
        /// 0.
        /// </summary>
        [DataMember()]
        public string p_intAssetDefDecimalAmountAlt { get; set; }
    }
}
