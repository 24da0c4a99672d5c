/*
 * Describes one deal row returned as an array by DB_Get_Data and the four deletion operations, as
 * a flat data contract of 172 members. Most values, amounts, rates and most dates included, travel
 * as strings, so consumers must parse them; only OptionID and CustomerID are long and four
 * timestamps DateTime. Members with an Order run from 0 to 151 in declaration order, with 138 used
 * twice. The nineteen members at the end have no Order and, under DataContractSerializer's rules,
 * are written before every ordered member, sorted by name.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.LogDetails.DataContract
{
    [DataContract]
    public class DC_GetData
    {
        /// <summary>
        /// The serializer reads elements in Order sequence, so a peer that sends them in a
        /// different sequence leaves the out-of-place members at their defaults. OptionID and
        /// CustomerID are the only long members; if either element is missing it stays 0,
        /// indistinguishable from a real zero.
        /// </summary>
        [DataMember(Order = 0)]
        public long OptionID { get; set; }
        /// <summary>
        /// Property names double as XML element names, case and underscores included, so mixed
        /// styles such as Branch_Book, optionStrikeRate and STATE must be matched exactly by the
        /// other side.
        /// </summary>
        [DataMember(Order = 1)]
        public string Branch_Book { get; set; }
        [DataMember(Order = 2)]
        public string DepositCurrency { get; set; }
        /// <summary>
        /// Amounts such as OptionNotional are strings, so the contract imposes no numeric format or
        /// culture; whatever text the producer writes is what the consumer has to parse.
        /// </summary>
        [DataMember(Order = 3)]
        public string OptionNotional { get; set; }
        [DataMember(Order = 4)]
        public string AlternateCurrency { get; set; }
        [DataMember(Order = 5)]
        public string OptionEnhancedYield { get; set; }
        /// <summary>
        /// OptionValueDate and OptionMaturity are DateTime, unlike most date-like members here, so
        /// they can never be null and a missing element leaves DateTime.MinValue. Their
        /// DateTimeKind changes the written text: Utc gets a Z suffix, Local an offset, Unspecified
        /// neither.
        /// </summary>
        [DataMember(Order = 6)]
        public DateTime OptionValueDate { get; set; }
        [DataMember(Order = 7)]
        public DateTime OptionMaturity { get; set; }
        /// <summary>
        /// MaturityDays is independent text, not derived from OptionValueDate and OptionMaturity;
        /// nothing in this class keeps the three consistent.
        /// </summary>
        [DataMember(Order = 8)]
        public string MaturityDays { get; set; }
        [DataMember(Order = 9)]
        public string Business_unit { get; set; }
        [DataMember(Order = 10)]
        public long CustomerID { get; set; }
        [DataMember(Order = 11)]
        public DateTime CashIn_At { get; set; }
        /// <summary>
        /// CashIn_At and BOSIAttached_At are the other two DateTime members; the remaining
        /// timestamps, such as Deleted_At, Amended_At and Confirmed_At, are strings and may arrive
        /// null or in any format.
        /// </summary>
        [DataMember(Order = 12)]
        public DateTime BOSIAttached_At { get; set; }
        [DataMember(Order = 13)]
        public string Premium_Payable { get; set; }
        /// <summary>
        /// Numbered sets recur: CreditRating and SMS 1 and 2, JointAccountName 1 and 2 with
        /// JAH_Name 3 and 4, JAH_ID_Type and JAH_ID_No 3 and 4, Repayment 1 and 2. Each is a
        /// separate scalar member; the contract has no collection for them.
        /// </summary>
        [DataMember(Order = 14)]
        public string CreditRating1 { get; set; }
        [DataMember(Order = 15)]
        public string SMS1 { get; set; }
        [DataMember(Order = 16)]
        public string CreditRating2 { get; set; }
        [DataMember(Order = 17)]
        public string SMS2 { get; set; }
        [DataMember(Order = 18)]
        public string ZipCode { get; set; }
        [DataMember(Order = 19)]
        public string AccountNo { get; set; }
        [DataMember(Order = 20)]
        public string OptionDate { get; set; }
        [DataMember(Order = 21)]
        public string MktYield { get; set; }
        [DataMember(Order = 22)]
        public string MMSpread { get; set; }
        /// <summary>
        /// The Misc members (2, 3, 4, 5, 10) are scattered through the order rather than grouped,
        /// so their wire positions follow their Order values, not their numeric suffixes.
        /// </summary>
        [DataMember(Order = 23)]
        public string Misc5 { get; set; }
        [DataMember(Order = 24)]
        public string OriginalMktYield { get; set; }
        /// <summary>
        /// Flag-like members such as GoodOrderYN, Converted_Flag, ODFlag, OptionActivationFlag and
        /// DIPENALTYAPPLICABLE are strings rather than bool, so the contract accepts any text and a
        /// missing one arrives as null.
        /// </summary>
        [DataMember(Order = 25)]
        public string GoodOrderYN { get; set; }
        [DataMember(Order = 26)]
        public string OptionNotionalBasis { get; set; }
        [DataMember(Order = 27)]
        public string OptionFixingDate { get; set; }
        [DataMember(Order = 28)]
        public string Converted_Flag { get; set; }
        [DataMember(Order = 29)]
        public string NotionalCcy2 { get; set; }
        [DataMember(Order = 30)]
        public string InterestAtMat { get; set; }
        [DataMember(Order = 31)]
        public string DailyAccrual { get; set; }
        [DataMember(Order = 32)]
        public string Child_Deal_Num { get; set; }
        [DataMember(Order = 33)]
        public string MMInterestAmount1 { get; set; }
        [DataMember(Order = 34)]
        public string OptionPremiumAmount1 { get; set; }
        [DataMember(Order = 35)]
        public string Repayment1 { get; set; }
        [DataMember(Order = 36)]
        public string Repayment2 { get; set; }
        [DataMember(Order = 37)]
        public string GoodOrderStrikeRate { get; set; }
        [DataMember(Order = 38)]
        public string Server_Date { get; set; }
        [DataMember(Order = 39)]
        public string CustomerName { get; set; }
        [DataMember(Order = 40)]
        public string LongName { get; set; }
        [DataMember(Order = 41)]
        public string JointAccountName1 { get; set; }
        [DataMember(Order = 42)]
        public string JointAccountName2 { get; set; }
        [DataMember(Order = 43)]
        public string JAH_Name3 { get; set; }
        [DataMember(Order = 44)]
        public string JAH_Name4 { get; set; }
        [DataMember(Order = 45)]
        public string PrintName_Line2 { get; set; }
        [DataMember(Order = 46)]
        public string PrintName { get; set; }
        [DataMember(Order = 47)]
        public string Address { get; set; }
        [DataMember(Order = 48)]
        public string Building { get; set; }
        [DataMember(Order = 49)]
        public string Street { get; set; }
        [DataMember(Order = 50)]
        public string City { get; set; }
        [DataMember(Order = 51)]
        public string STATE { get; set; }
        [DataMember(Order = 52)]
        public string JAH_ID_Type3 { get; set; }
        [DataMember(Order = 53)]
        public string JAH_ID_No3 { get; set; }
        [DataMember(Order = 54)]
        public string JAH_ID_Type4 { get; set; }
        [DataMember(Order = 55)]
        public string JAH_ID_No4 { get; set; }
        [DataMember(Order = 56)]
        public string CustomerType { get; set; }
        [DataMember(Order = 57)]
        public string Cust_Book { get; set; }
        [DataMember(Order = 58)]
        public string Externalkey { get; set; }
        [DataMember(Order = 59)]
        public string ExternalId { get; set; }
        [DataMember(Order = 60)]
        public string customerstatus { get; set; }
        [DataMember(Order = 61)]
        public string CONVERT { get; set; }
        [DataMember(Order = 62)]
        public string TaxAmount { get; set; }
        [DataMember(Order = 63)]
        public string Barrier_Option_Type { get; set; }
        [DataMember(Order = 64)]
        public string Link { get; set; }
        [DataMember(Order = 65)]
        public string Barrier_Lower { get; set; }
        [DataMember(Order = 66)]
        public string Barrier_Upper { get; set; }
        [DataMember(Order = 67)]
        public string PremiumPayableRate { get; set; }
        [DataMember(Order = 68)]
        public string mktPremium { get; set; }
        [DataMember(Order = 69)]
        public string premSpread { get; set; }
        [DataMember(Order = 70)]
        public string AnnualPremium { get; set; }
        [DataMember(Order = 71)]
        public string CurrencyPairMnemonic { get; set; }
        [DataMember(Order = 72)]
        public string DealerName { get; set; }
        [DataMember(Order = 73)]
        public string OptionSpotRate { get; set; }
        [DataMember(Order = 74)]
        public string optionStrikeRate { get; set; }
        [DataMember(Order = 75)]
        public string UnderlyingPair { get; set; }
        [DataMember(Order = 76)]
        public string Spot_Date { get; set; }
        [DataMember(Order = 77)]
        public string Spot_Days { get; set; }
        [DataMember(Order = 78)]
        public string ValueDays { get; set; }
        [DataMember(Order = 79)]
        public string GoodOrderSpotRate { get; set; }
        [DataMember(Order = 80)]
        public string FullRePayment { get; set; }
        [DataMember(Order = 81)]
        public string Misc3 { get; set; }
        [DataMember(Order = 82)]
        public string Parent_Deal_Num { get; set; }
        [DataMember(Order = 83)]
        public string Misc4 { get; set; }
        /// <summary>
        /// There are exactly four fixed PI_Type and PI_Account pairs; a fifth would need new
        /// members with fresh Order values, since no list type holds them.
        /// </summary>
        [DataMember(Order = 84)]
        public string PI_Type1 { get; set; }
        [DataMember(Order = 85)]
        public string PI_Account1 { get; set; }
        [DataMember(Order = 86)]
        public string PI_Type2 { get; set; }
        [DataMember(Order = 87)]
        public string PI_Account2 { get; set; }
        [DataMember(Order = 88)]
        public string PI_Type3 { get; set; }
        [DataMember(Order = 89)]
        public string PI_Account3 { get; set; }
        [DataMember(Order = 90)]
        public string PI_Type4 { get; set; }
        [DataMember(Order = 91)]
        public string PI_Account4 { get; set; }
        [DataMember(Order = 92)]
        public string Product_Type { get; set; }
        [DataMember(Order = 93)]
        public string OptionType { get; set; }
        [DataMember(Order = 94)]
        public string OptionLowerBarrier { get; set; }
        [DataMember(Order = 95)]
        public string optionUpperBarrier { get; set; }
        [DataMember(Order = 96)]
        public string TotalYield { get; set; }
        [DataMember(Order = 97)]
        public string RoundingFactor { get; set; }
        [DataMember(Order = 98)]
        public string Remarks { get; set; }
        [DataMember(Order = 99)]
        public string D_Alternate_Ccy2 { get; set; }
        [DataMember(Order = 100)]
        public string Pair2_Strike { get; set; }
        [DataMember(Order = 101)]
        public string Pair2_Spot { get; set; }
        [DataMember(Order = 102)]
        public string Pair2_Repayment2 { get; set; }
        [DataMember(Order = 103)]
        public string ResidualAtMat { get; set; }
        [DataMember(Order = 104)]
        public string SubReason { get; set; }
        [DataMember(Order = 105)]
        public string PenaltyCharges { get; set; }
        /// <summary>
        /// Deleted_At and Deleted_By are plain strings, and nothing in this class requires them to
        /// be set together.
        /// </summary>
        [DataMember(Order = 106)]
        public string Deleted_At { get; set; }
        [DataMember(Order = 107)]
        public string Deleted_By { get; set; }
        [DataMember(Order = 108)]
        public string Local_Equivalent_Deposit_Amount { get; set; }
        [DataMember(Order = 109)]
        public string PenaltyPerc { get; set; }
        [DataMember(Order = 110)]
        public string PLAmt { get; set; }
        [DataMember(Order = 111)]
        public string PLCcy { get; set; }
        [DataMember(Order = 112)]
        public string OriginalVol { get; set; }
        [DataMember(Order = 113)]
        public string ExtKey_OPT_WithInternal_At { get; set; }
        [DataMember(Order = 114)]
        public string PremAmount { get; set; }
        [DataMember(Order = 115)]
        public string Entity_Name { get; set; }
        [DataMember(Order = 116)]
        public string Entity_ID { get; set; }
        [DataMember(Order = 117)]
        public string LockedAt { get; set; }
        [DataMember(Order = 118)]
        public string LockedBy { get; set; }
        [DataMember(Order = 119)]
        public string OldReasonPIDLogin { get; set; }
        [DataMember(Order = 120)]
        public string Product_Name { get; set; }
        [DataMember(Order = 121)]
        public string OptionActivationFlag { get; set; }
        [DataMember(Order = 122)]
        public string BookName { get; set; }
        [DataMember(Order = 123)]
        public string ARMCode { get; set; }
        [DataMember(Order = 124)]
        public string Referral_ID { get; set; }
        [DataMember(Order = 125)]
        public string Sourcing_ID { get; set; }
        [DataMember(Order = 126)]
        public string Closing_ID { get; set; }
        [DataMember(Order = 127)]
        public string ODFlag { get; set; }
        [DataMember(Order = 128)]
        public string EnteredDelta { get; set; }
        [DataMember(Order = 129)]
        public string USD_Notional { get; set; }
        [DataMember(Order = 130)]
        public string ProfitPercent { get; set; }
        [DataMember(Order = 131)]
        public string Base_Equivalent_Deposit_Amount { get; set; }
        [DataMember(Order = 132)]
        public string USD_Profit { get; set; }
        [DataMember(Order = 133)]
        public string SEG_Code { get; set; }
        [DataMember(Order = 134)]
        public string DIPENALTYAPPLICABLE { get; set; }
        [DataMember(Order = 135)]
        public string TotalMarginAmount { get; set; }
        [DataMember(Order = 136)]
        public string Cancellation_Status { get; set; }
        [DataMember(Order = 137)]
        public string Profit_Centre { get; set; }
        [DataMember(Order = 138)]
        public string Misc10 { get; set; }
        /// <summary>
        /// This shares Order 138 with Misc10; ties are broken by comparing names, so Misc10 (M) is
        /// written before Unwinding_PL_AMOUNT (U), and both precede Unwinding_Amt at 139.
        /// </summary>
        [DataMember(Order = 138)]
        public string Unwinding_PL_AMOUNT { get; set; }
        [DataMember(Order = 139)]
        public string Unwinding_Amt { get; set; }
        [DataMember(Order = 140)]
        public string Unwinding_Cost { get; set; }
        [DataMember(Order = 141)]
        public string Alternate_Delta_Amt { get; set; }
        [DataMember(Order = 142)]
        public string Deposit_Delta_Amt { get; set; }
        [DataMember(Order = 143)]
        public string Misc2 { get; set; }
        [DataMember(Order = 144)]
        public string Amended_At { get; set; }
        [DataMember(Order = 145)]
        public string Customer { get; set; }
        [DataMember(Order = 146)]
        public string OptionNotionalProductWise { get; set; }
        [DataMember(Order = 147)]
        public string option_link_no { get; set; }
        [DataMember(Order = 148)]
        public string Reason { get; set; }
        [DataMember(Order = 149)]
        public string Deal_Type { get; set; }
        [DataMember(Order = 150)]
        public string Confirmed_At { get; set; }
        /// <summary>
        /// OD_Link carries the highest Order, 151. A new member meant to follow it on the wire
        /// needs an Order of 152 or more, while one declared without Order joins the unordered
        /// group written first.
        /// </summary>
        [DataMember(Order = 151)]
        public string OD_Link { get; set; }
        /// <summary>
        /// Structure_Name and the members after it have no Order, so they go out before OptionID,
        /// sorted by ordinal name: Bank_Premium_Percentage comes first, and Status precedes
        /// Structure_Name because after the shared St, a sorts before r.
        /// </summary>
        [DataMember]
        public string Structure_Name { get; set; }
        [DataMember]
        public string Instrument_Type_Deposit { get; set; }
        [DataMember]
        public string Status { get; set; }
        [DataMember]
        public string Premium_Ccy { get; set; }
        [DataMember]
        public string Premium_Percentage { get; set; }
        [DataMember]
        public string Total_Premium { get; set; }
        [DataMember]
        public string Bank_Premium_Percentage { get; set; }
        [DataMember]
        public string Interest_Rate { get; set; }
        [DataMember]
        public string Instrument_Type_Option { get; set; }
        /// <summary>
        /// Rebate_Ccy and Rebate_Amount are declared currency first, but as unordered members they
        /// are written amount first, because Amount sorts before Ccy.
        /// </summary>
        [DataMember]
        public string Rebate_Ccy { get; set; }
        [DataMember]
        public string Rebate_Amount { get; set; }
        [DataMember]
        public string Deal_Protection_Ref { get; set; }
        [DataMember]
        public string Protection_Percentage { get; set; }
        [DataMember]
        public string Protection_Amount { get; set; }
        [DataMember]
        public string Protection_Call_Strike { get; set; }
        [DataMember]
        public string Principal_Amount_USD_Equivalent { get; set; }
        [DataMember]
        public string Protection_Option_Premium_Amount { get; set; }
        [DataMember]
        public string Protection_Option_Premium_Ccy { get; set; }
        /// <summary>
        /// Declared last but written third: among the unordered members only
        /// Bank_Premium_Percentage and Deal_Protection_Ref sort before it, and Total_Premium is the
        /// last of the group, directly ahead of OptionID.
        /// </summary>
        [DataMember]
        public string FV_Sales_Profit { get; set; }
    }
}
