/*
 * Carries one amendment audit record as a before-and-after pair of the same option deal fields,
 * with Old_ values from the prior image and New_ values from the amended one, all as strings for
 * DataContractSerializer. Every member is required and has an explicit Name and Order, so element
 * names and sequence on the wire do not depend on the property names. Elements are written in
 * ascending Order, with ties broken by ordinal name. That puts the two option identifiers first,
 * then the Old_ block, the New_ block, and finally the old and new fee fields.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.AuditTrail.DataContract
{
    /// <summary>
    /// IsRequired=true on every member means that if an incoming message lacks any one of these
    /// elements, deserialization throws a SerializationException instead of leaving the property
    /// null. On output a null string is still written, as an element marked nil, because
    /// EmitDefaultValue stays at its default of true.
    /// </summary>
    [DataContract]
    public class DC_FinancialAmendment_Rpt
    {
        /// <summary>
        /// Orders 0 and 1 put both option identifiers at the head of the element sequence, ahead of
        /// the Old_ block that starts at 2.
        /// </summary>
        [DataMember(Name="Old_OptionID", IsRequired=true, Order=0)]
		public string Old_OptionID {get;set;}
		[DataMember(Name="New_OptionID", IsRequired=true, Order=1)]
		public string New_OptionID {get;set;}
		[DataMember(Name="Old_RecSID", IsRequired=true, Order=2)]
		public string Old_RecSID {get;set;}
		[DataMember(Name="Old_OptionDate", IsRequired=true, Order=3)]
		public string Old_OptionDate {get;set;}
		[DataMember(Name="Old_Customer", IsRequired=true, Order=4)]
		public string Old_Customer {get;set;}
		[DataMember(Name="Old_CurrencyPairMnemonic", IsRequired=true, Order=5)]
		public string Old_CurrencyPairMnemonic {get;set;}
		/// <summary>
		/// Notional, rates and dates are typed as string, so the contract checks no number or date
		/// format. Whatever text is assigned is sent unchanged, and an empty string is written as
		/// an empty element while null becomes a nil element.
		/// </summary>
		[DataMember(Name="Old_OptionNotional", IsRequired=true, Order=6)]
		public string Old_OptionNotional {get;set;}
		[DataMember(Name="Old_OptionSpotRate", IsRequired=true, Order=7)]
		public string Old_OptionSpotRate {get;set;}
		[DataMember(Name="Old_OptionStrikeRate", IsRequired=true, Order=8)]
		public string Old_OptionStrikeRate {get;set;}
		[DataMember(Name="Old_OptionValueDate", IsRequired=true, Order=9)]
		public string Old_OptionValueDate {get;set;}
		[DataMember(Name="Old_OptionMaturityDate", IsRequired=true, Order=10)]
		public string Old_OptionMaturityDate {get;set;}
		[DataMember(Name="Old_DealerName", IsRequired=true, Order=11)]
		public string Old_DealerName {get;set;}
		[DataMember(Name="Old_BookName", IsRequired=true, Order=12)]
		public string Old_BookName {get;set;}
		[DataMember(Name="Old_MktPremium", IsRequired=true, Order=13)]
		public string Old_MktPremium {get;set;}
		[DataMember(Name="Old_PremSpread", IsRequired=true, Order=14)]
		public string Old_PremSpread {get;set;}
		[DataMember(Name="Old_MktYield", IsRequired=true, Order=15)]
		public string Old_MktYield {get;set;}
		[DataMember(Name="Old_MMSpread", IsRequired=true, Order=16)]
		public string Old_MMSpread {get;set;}
		[DataMember(Name="Old_TotalPremium", IsRequired=true, Order=17)]
		public string Old_TotalPremium {get;set;}
		/// <summary>
		/// Old_AnnualPremium and Old_RoundingFactor share Order 18, and the serializer breaks the
		/// tie by ordinal name. Old_AnnualPremium is therefore written first, then
		/// Old_RoundingFactor, then Old_TotalYield at 19.
		/// </summary>
		[DataMember(Name="Old_AnnualPremium", IsRequired=true, Order=18)]
		public string Old_AnnualPremium {get;set;}
		[DataMember(Name="Old_RoundingFactor", IsRequired=true, Order=18)]
		public string Old_RoundingFactor {get;set;}
		[DataMember(Name="Old_TotalYield", IsRequired=true, Order=19)]
		public string Old_TotalYield {get;set;}
		[DataMember(Name="Old_OptionEnhancedYield", IsRequired=true, Order=20)]
		public string Old_OptionEnhancedYield {get;set;}
		[DataMember(Name="Old_OptionFixingDate", IsRequired=true, Order=21)]
		public string Old_OptionFixingDate {get;set;}
		[DataMember(Name="Old_Repayment1", IsRequired=true, Order=22)]
		public string Old_Repayment1 {get;set;}
		[DataMember(Name="Old_Repayment2", IsRequired=true, Order=23)]
		public string Old_Repayment2 {get;set;}
		[DataMember(Name="Old_InterestAtMat", IsRequired=true, Order=24)]
		public string Old_InterestAtMat {get;set;}
		/// <summary>
		/// Three members share Order 25, and sorted ordinally by name they go Old_OptionCut,
		/// Old_OptionType, Old_Spot_Date. On the wire Old_OptionCut therefore precedes
		/// Old_OptionType even though it is declared after it.
		/// </summary>
		[DataMember(Name="Old_OptionType", IsRequired=true, Order=25)]
		public string Old_OptionType {get;set;}
		[DataMember(Name="Old_Spot_Date", IsRequired=true, Order=25)]
		public string Old_Spot_Date {get;set;}
		[DataMember(Name="Old_OptionCut", IsRequired=true, Order=25)]
		public string Old_OptionCut {get;set;}
		[DataMember(Name="Old_BaseMargin", IsRequired=true, Order=26)]
		public string Old_BaseMargin {get;set;}
		[DataMember(Name="Old_Audit_Action_By", IsRequired=true, Order=27)]
		public string Old_Audit_Action_By {get;set;}
		[DataMember(Name="Old_AuditActionAt", IsRequired=true, Order=28)]
		public string Old_AuditActionAt {get;set;}
		[DataMember(Name="Old_Action", IsRequired=true, Order=29)]
		public string Old_Action {get;set;}
		[DataMember(Name="Old_Image", IsRequired=true, Order=30)]
		public string Old_Image {get;set;}
		[DataMember(Name="Old_OptionActivation", IsRequired=true, Order=31)]
		public string Old_OptionActivation {get;set;}
		[DataMember(Name="Old_Parent_Deal_Num", IsRequired=true, Order=32)]
		public string Old_Parent_Deal_Num {get;set;}
		/// <summary>
		/// Only the relative size of Order values matters, so New_RecSID at 34 directly follows
		/// Old_Parent_Deal_Num at 32 and opens the New_ block. That block holds the same 34 fields
		/// as the Old_ block from Old_RecSID onward, each with its own Order from 34 to 67.
		/// </summary>
		[DataMember(Name="New_RecSID", IsRequired=true, Order=34)]
		public string New_RecSID {get;set;}
		[DataMember(Name="New_OptionDate", IsRequired=true, Order=35)]
		public string New_OptionDate {get;set;}
		[DataMember(Name="New_Customer", IsRequired=true, Order=36)]
		public string New_Customer {get;set;}
		[DataMember(Name="New_CurrencyPairMnemonic", IsRequired=true, Order=37)]
		public string New_CurrencyPairMnemonic {get;set;}
		[DataMember(Name="New_OptionNotional", IsRequired=true, Order=38)]
		public string New_OptionNotional {get;set;}
		[DataMember(Name="New_OptionSpotRate", IsRequired=true, Order=39)]
		public string New_OptionSpotRate {get;set;}
		[DataMember(Name="New_OptionStrikeRate", IsRequired=true, Order=40)]
		public string New_OptionStrikeRate {get;set;}
		[DataMember(Name="New_OptionValueDate", IsRequired=true, Order=41)]
		public string New_OptionValueDate {get;set;}
		[DataMember(Name="New_OptionMaturityDate", IsRequired=true, Order=42)]
		public string New_OptionMaturityDate {get;set;}
		[DataMember(Name="New_DealerName", IsRequired=true, Order=43)]
		public string New_DealerName {get;set;}
		[DataMember(Name="New_BookName", IsRequired=true, Order=44)]
		public string New_BookName {get;set;}
		[DataMember(Name="New_MktPremium", IsRequired=true, Order=45)]
		public string New_MktPremium {get;set;}
		[DataMember(Name="New_PremSpread", IsRequired=true, Order=46)]
		public string New_PremSpread {get;set;}
		[DataMember(Name="New_MktYield", IsRequired=true, Order=47)]
		public string New_MktYield {get;set;}
		[DataMember(Name="New_MMSpread", IsRequired=true, Order=48)]
		public string New_MMSpread {get;set;}
		[DataMember(Name="New_TotalPremium", IsRequired=true, Order=49)]
		public string New_TotalPremium {get;set;}
		[DataMember(Name="New_AnnualPremium", IsRequired=true, Order=50)]
		public string New_AnnualPremium {get;set;}
		[DataMember(Name="New_RoundingFactor", IsRequired=true, Order=51)]
		public string New_RoundingFactor {get;set;}
		[DataMember(Name="New_TotalYield", IsRequired=true, Order=52)]
		public string New_TotalYield {get;set;}
		[DataMember(Name="New_OptionEnhancedYield", IsRequired=true, Order=53)]
		public string New_OptionEnhancedYield {get;set;}
		[DataMember(Name="New_OptionFixingDate", IsRequired=true, Order=54)]
		public string New_OptionFixingDate {get;set;}
		[DataMember(Name="New_Repayment1", IsRequired=true, Order=55)]
		public string New_Repayment1 {get;set;}
		[DataMember(Name="New_Repayment2", IsRequired=true, Order=56)]
		public string New_Repayment2 {get;set;}
		[DataMember(Name="New_InterestAtMat", IsRequired=true, Order=57)]
		public string New_InterestAtMat {get;set;}
		/// <summary>
		/// With distinct Orders 58 to 60, these three keep their declared sequence of
		/// New_OptionType, New_Spot_Date, New_OptionCut. That differs from the tie-sorted sequence
		/// of the matching Old_ members.
		/// </summary>
		[DataMember(Name="New_OptionType", IsRequired=true, Order=58)]
		public string New_OptionType {get;set;}
		[DataMember(Name="New_Spot_Date", IsRequired=true, Order=59)]
		public string New_Spot_Date {get;set;}
		[DataMember(Name="New_OptionCut", IsRequired=true, Order=60)]
		public string New_OptionCut {get;set;}
		[DataMember(Name="New_BaseMargin", IsRequired=true, Order=61)]
		public string New_BaseMargin {get;set;}
		[DataMember(Name="New_Audit_Action_By", IsRequired=true, Order=62)]
		public string New_Audit_Action_By {get;set;}
		[DataMember(Name="New_AuditActionAt", IsRequired=true, Order=63)]
		public string New_AuditActionAt {get;set;}
		[DataMember(Name="New_Action", IsRequired=true, Order=64)]
		public string New_Action {get;set;}
		[DataMember(Name="New_Image", IsRequired=true, Order=65)]
		public string New_Image {get;set;}
		[DataMember(Name="New_OptionActivation", IsRequired=true, Order=66)]
		public string New_OptionActivation {get;set;}
		[DataMember(Name="New_Parent_Deal_Num", IsRequired=true, Order=67)]
		public string New_Parent_Deal_Num {get;set;}
		/// <summary>
		/// The fee fields sit after the whole New_ block, at Orders 68 to 75. A serialized record
		/// therefore ends with the four Old_ fee values followed by the four New_ ones, rather than
		/// placing each fee inside its own image block.
		/// </summary>
		[DataMember(Name="Old_PenaltyFee", IsRequired=true, Order=68)]
		public string Old_PenaltyFee {get;set;}
		[DataMember(Name="Old_BuyBankPrice", IsRequired=true, Order=69)]
		public string Old_BuyBankPrice {get;set;}
		[DataMember(Name="Old_PenaltyApplicable", IsRequired=true, Order=70)]
		public string Old_PenaltyApplicable {get;set;}
		[DataMember(Name="Old_CancellationFee", IsRequired=true, Order=71)]
		public string Old_CancellationFee {get;set;}
		[DataMember(Name="New_PenaltyFee", IsRequired=true, Order=72)]
		public string New_PenaltyFee {get;set;}
		[DataMember(Name="New_BuyBankPrice", IsRequired=true, Order=73)]
		public string New_BuyBankPrice {get;set;}
		[DataMember(Name="New_PenaltyApplicable", IsRequired=true, Order=74)]
		public string New_PenaltyApplicable {get;set;}
		/// <summary>
		/// A new member needs an Order above 75 to land at the end. Reusing an existing value
		/// places it among the tied members by ordinal name, and changing any Name or Order changes
		/// the contract that clients exchange.
		/// </summary>
		[DataMember(Name="New_CancellationFee", IsRequired=true, Order=75)]
		public string New_CancellationFee {get;set;}
    }
}
