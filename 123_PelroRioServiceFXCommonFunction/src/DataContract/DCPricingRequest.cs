/*
 * Defines the WCF data contracts used by the pricing service. A request envelope pairs a pricing
 * body with a message header, and a response envelope pairs a result body with a message footer.
 * Smaller request and result shapes cover spot, other-rate, swap-point, forward-rate and tiered
 * board-rate lookups, plus a few single-purpose holder types. The classes hold no logic: for every
 * [DataContract] class, DataContractSerializer writes each [DataMember] property under its own
 * name in ascending Order and reads the elements back in that sequence. A rename, reorder or type
 * change therefore alters the wire format that both sides of the contract depend on.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Policy;
using System.ServiceModel;

namespace PelroRio.Service.FXCommonFunction.DataContract
{
    /// <summary>
    /// Carries the inputs for one pricing call: the currency pair and CallPut flag, strike, deposit
    /// notional, the dates and day counts, customer, book and RM identifiers, and optional market
    /// inputs. The date members are plain strings that are neither parsed nor checked here, so
    /// their format is whatever the sender and the pricing code agree on.
    /// </summary>
    [DataContract]
    public class DCIPricingInternalRequest
    {
        /// <summary>
        /// SolveFor, DepoCcy, AltCcy and CallPut are free strings; nothing in this class limits
        /// them to a fixed set of values.
        /// </summary>
        [DataMember(Order = 1)]
        public string SolveFor { get; set; }
        [DataMember(Order = 2)]
        public string DepoCcy { get; set; }
        [DataMember(Order = 3)]
        public string AltCcy { get; set; }
        [DataMember(Order = 4)]
        public string CallPut { get; set; }
        [DataMember(Order = 5)]
        public decimal Strike { get; set; }
        [DataMember(Order = 6)]
        public int StrikePoints { get; set; }
        [DataMember(Order = 7)]
        public decimal NotionalDepo { get; set; }
        [DataMember(Order = 8)]
        public string InputTenor { get; set; }
        [DataMember(Order = 9)]
        public string TradeDate { get; set; }
        [DataMember(Order = 10)]
        public string ValueDate { get; set; }
        [DataMember(Order = 11)]
        public string SpotDate { get; set; }
        [DataMember(Order = 12)]
        public string FixingDate { get; set; }
        [DataMember(Order = 13)]
        public string MaturityDate { get; set; }
        /// <summary>
        /// With EmitDefaultValue = false, a value of 0 is left out of the message, and IsRequired =
        /// false lets the reader accept it as missing, so the receiver sees 0 either way. For
        /// example, RMMargin = 0m produces no element, while 0.25m is written.
        /// </summary>
        [DataMember(Order = 14, IsRequired = false, EmitDefaultValue = false)]
        public decimal RMMargin { get; set; }
        [DataMember(Order = 15, IsRequired = false, EmitDefaultValue = false)]
        public decimal InputYield { get; set; }
        [DataMember(Order = 16)]
        public int CustPAN { get; set; }
        [DataMember(Order = 17)]
        public string CustomerName { get; set; }
        [DataMember(Order = 18)]
        public string BookName { get; set; }
        [DataMember(Order = 19)]
        public string RMName { get; set; }
        [DataMember(Order = 20)]
        public string DealingRM { get; set; }
        [DataMember(Order = 21)]
        public int BookID { get; set; }
        [DataMember(Order = 22)]
        public int RMID { get; set; }
        [DataMember(Order = 23)]
        public int DealingID { get; set; }
        [DataMember(Order = 24, IsRequired = false, EmitDefaultValue = false)]
        public string ISStanderPair { get; set; }
        [DataMember(Order = 25)]
        public string BidAskTypeRate { get; set; }
        [DataMember(Order = 26)]
        public int EntityID { get; set; }
        [DataMember(Order = 27)]
        public string SpotRateMode { get; set; }
        /// <summary>
        /// Spot, Vol, IRDepo and IRAlt are optional market inputs. Whenever one of them is 0 it is
        /// not sent, so the receiving side cannot tell an explicit zero from an absent value.
        /// </summary>
        [DataMember(Order = 28, IsRequired = false, EmitDefaultValue = false)]
        public decimal Spot { get; set; }
        [DataMember(Order = 29, IsRequired = false, EmitDefaultValue = false)]
        public decimal Vol { get; set; }
        [DataMember(Order = 30, IsRequired = false, EmitDefaultValue = false)]
        public decimal IRDepo { get; set; }
        [DataMember(Order = 31, IsRequired = false, EmitDefaultValue = false)]
        public decimal IRAlt { get; set; }
        /// <summary>
        /// PremiumBasedOn and TaxOn are omitted when null, and TaxRates is omitted when 0,
        /// following the same rule as the optional decimals above.
        /// </summary>
        [DataMember(Order = 32, IsRequired = false, EmitDefaultValue = false)]
        public string PremiumBasedOn { get; set; }
        [DataMember(Order = 33, IsRequired = false, EmitDefaultValue = false)]
        public string TaxOn { get; set; }
        [DataMember(Order = 34, IsRequired = false, EmitDefaultValue = false)]
        public decimal TaxRates { get; set; }
        [DataMember(Order = 35)]
        public string ValueDays { get; set; }
        [DataMember(Order = 36)]
        public string RateSetName { get; set; }
        /// <summary>
        /// These day counts have no EmitDefaultValue setting, so a 0 is written explicitly rather
        /// than dropped.
        /// </summary>
        [DataMember(Order = 37)]
        public int HardMaturityDays { get; set; }
        [DataMember(Order = 38)]
        public int ExpiryDays { get; set; }
        [DataMember(Order = 39)]
        public int MaturityDays { get; set; }
        [DataMember(Order = 40)]
        public int ForwardDays { get; set; }
        [DataMember(Order = 41)]
        public string CcyPairIsMetal { get; set; }
        /// <summary>
        /// SpotFactor and SpotSpread are double, while the other rates in this class are decimal.
        /// Moving a value between the two types by a cast can change its last digits.
        /// </summary>
        [DataMember(Order = 42)]
        public double SpotFactor { get; set; }
        [DataMember(Order = 43)]
        public double SpotSpread { get; set; }
    }

    /// <summary>
    /// Pricing result for one request. Several figures are carried twice, once rounded and once as
    /// _NonRounded or _NR. This class does no rounding itself, so keeping each pair consistent is
    /// up to the code that fills it.
    /// </summary>
    [DataContract]
    public class DCIPricingInternalResponse
    {
        [DataMember(Order = 1)]
        public decimal CustomerYield { get; set; }
        [DataMember(Order = 2)]
        public decimal TotalYield { get; set; }
        [DataMember(Order = 3)]
        public decimal TotalYield_NonRounded { get; set; }
        [DataMember(Order = 4)]
        public decimal CustomerYield_NonRounded { get; set; }
        [DataMember(Order = 5)]
        public decimal RMMargin { get; set; }
        [DataMember(Order = 6)]
        public decimal Spot { get; set; }
        [DataMember(Order = 7)]
        public decimal Strike { get; set; }
        /// <summary>
        /// StrikePoints is decimal here but int in DCIPricingInternalRequest, so a value read back
        /// from this member needs an explicit conversion before it fits the request field.
        /// </summary>
        [DataMember(Order = 8)]
        public decimal StrikePoints { get; set; }
        [DataMember(Order = 9)]
        public decimal Boardrate { get; set; }
        [DataMember(Order = 10)]
        public decimal MMSpread { get; set; }
        [DataMember(Order = 11)]
        public decimal PremiumSpread { get; set; }
        [DataMember(Order = 12)]
        public decimal Premium { get; set; }
        [DataMember(Order = 13)]
        public decimal PremiumAnnualised { get; set; }
        [DataMember(Order = 14)]
        public decimal Premium_NonRounded { get; set; }
        [DataMember(Order = 15)]
        public decimal PremiumAnnualised_NonRounded { get; set; }
        [DataMember(Order = 16)]
        public decimal Vol { get; set; }
        [DataMember(Order = 17)]
        public decimal IR1 { get; set; }
        [DataMember(Order = 18)]
        public decimal IR2 { get; set; }
        /// <summary>
        /// Element names follow the property spelling exactly, so IR1_Compunded and IR2_Compunded
        /// must keep this spelling on both sides of the contract.
        /// </summary>
        [DataMember(Order = 19)]
        public decimal IR1_Compunded { get; set; }
        [DataMember(Order = 20)]
        public decimal IR2_Compunded { get; set; }
        [DataMember(Order = 21)]
        public decimal RawDelta { get; set; }
        [DataMember(Order = 22)]
        public decimal SwapPoints { get; set; }
        [DataMember(Order = 23)]
        public decimal SwapPoints_NR { get; set; }
        [DataMember(Order = 24)]
        public decimal ForwardRate { get; set; }
        [DataMember(Order = 25)]
        public decimal ForwardRate_NR { get; set; }
        [DataMember(Order = 26)]
        public decimal BreakEvenRate { get; set; }
        /// <summary>
        /// Error details travel inside the body as strings. They are separate from the ErrorCode
        /// and FailedReason members of the DC_PelroRio_MsgFooter that sits beside this body in
        /// DCIPricingResponse.
        /// </summary>
        [DataMember(Order = 27)]
        public string ExceptionType { get; set; }
        [DataMember(Order = 28)]
        public string ErrorMsg { get; set; }
        [DataMember(Order = 29)]
        public string RFQID { get; set; }
    }

    /// <summary>
    /// Amount-level results: interest, principal-plus-interest, tax, premium, margin, delta and
    /// premium-spread figures, again mostly in rounded and non-rounded pairs. Every member is
    /// decimal with default emission, so zero amounts are still written.
    /// </summary>
    [DataContract]
    public class DCIPricingAmtInternalResponse
    {
        [DataMember(Order = 1)]
        public decimal Alt_Investment_Amount { get; set; }
        [DataMember(Order = 2)]
        public decimal InterestRateDepo_NonRounded { get; set; }
        [DataMember(Order = 3)]
        public decimal InterestRateDepo_Rounded { get; set; }
        [DataMember(Order = 4)]
        public decimal InterestRateAlt_NonRounded { get; set; }
        [DataMember(Order = 5)]
        public decimal InterestRateAlt_Rounded { get; set; }
        [DataMember(Order = 6)]
        public decimal PrincipleIntDepo { get; set; }
        [DataMember(Order = 7)]
        public decimal PrincipleIntDepo_NonRounded { get; set; }
        [DataMember(Order = 8)]
        public decimal PrincipleIntAlt { get; set; }
        [DataMember(Order = 9)]
        public decimal OrdInterestAmount_NonRounded { get; set; }
        [DataMember(Order = 10)]
        public decimal OrdInterestAmount_Rounded { get; set; }
        [DataMember(Order = 11)]
        public decimal TaxAmount { get; set; }
        [DataMember(Order = 12)]
        public decimal InterestRateDepo_Rounded_AfterTax { get; set; }
        [DataMember(Order = 13)]
        public decimal InterestRateDepo_NonRounded_AfterTax { get; set; }
        [DataMember(Order = 14)]
        public decimal InterestRateAlt_Rounded_AfterTax { get; set; }
        [DataMember(Order = 15)]
        public decimal PremiumPayable { get; set; }
        [DataMember(Order = 16)]
        public decimal PremiumReceivable { get; set; }
        [DataMember(Order = 17)]
        public decimal PremiumPayable_NonRounded { get; set; }
        [DataMember(Order = 18)]
        public decimal PremiumReceivable_NonRounded { get; set; }
        [DataMember(Order = 19)]
        public decimal MarginDepo_NonRounded { get; set; }
        [DataMember(Order = 20)]
        public decimal MarginDepo_Rounded { get; set; }
        [DataMember(Order = 21)]
        public decimal MarginBase_Rounded { get; set; }
        [DataMember(Order = 22)]
        public decimal DeltaAmount_NonRounded { get; set; }
        [DataMember(Order = 23)]
        public decimal DeltaAmount_Rounded { get; set; }
        [DataMember(Order = 24)]
        public decimal PremiumSpreadDepo_NonRounded { get; set; }
        [DataMember(Order = 25)]
        public decimal PremiumSpreadDepo_Rounded { get; set; }
    }

    /// <summary>
    /// Envelope returned to callers, with the body first on the wire and the footer after it.
    /// Because EmitDefaultValue is left true, a null body or footer is still written, as a nil
    /// element.
    /// </summary>
    [DataContract]
    public class DCIPricingResponse
    {
        [DataMember(Order = 1)]
        public DCIPricingInternalResponse PricingResponseBody { get; set; }
        [DataMember(Order = 2)]
        public DC_PelroRio_MsgFooter MsgFooter { get; set; }
    }
    /// <summary>
    /// Inbound envelope. The body precedes the header in Order, so an XML message must list
    /// DCIPricingRequestBody before MsgHeader.
    /// </summary>
    [DataContract]
    public class DCIPricingRequest
    {
        [DataMember(Order = 1)]
        public DCIPricingInternalRequest DCIPricingRequestBody { get; set; }
        [DataMember(Order = 2)]
        public DC_PelroRio_MsgHeader MsgHeader { get; set; }

    }

    /// <summary>
    /// Status block carried in DCIPricingResponse. Its members are plain values filled by the
    /// sender, and none is marked optional, so the booleans and Count are written even when false
    /// or 0.
    /// </summary>
    [DataContract]
    public class DC_PelroRio_MsgFooter
    {
        [DataMember(Order = 1)]
        public string Checksum { get; set; }
        [DataMember(Order = 2)]
        public int Count { get; set; }
        [DataMember(Order = 3)]
        public string ErrorCode { get; set; }
        [DataMember(Order = 4)]
        public bool ErrorStatus { get; set; }
        [DataMember(Order = 5)]
        public string FailedReason { get; set; }
        [DataMember(Order = 6)]
        public bool ResponseStatus { get; set; }
        [DataMember(Order = 7)]
        public string ResponseGeneratedAt { get; set; }
    }

    /// <summary>
    /// Caller identity and context for a DCIPricingRequest. EntityID also appears in the request
    /// body, and nothing in these classes keeps the two values equal.
    /// </summary>
    [DataContract]
    public class DC_PelroRio_MsgHeader
    {
        [DataMember(Order = 1)]
        public int EntityID { get; set; }
        [DataMember(Order = 2)]
        public string EntityCode { get; set; }
        [DataMember(Order = 3, IsRequired = false, EmitDefaultValue = false)]
        public string LoginGroup { get; set; }
        [DataMember(Order = 4)]
        public string LoginID { get; set; }
        [DataMember(Order = 5)]
        public string MachineIP { get; set; }
        [DataMember(Order = 6)]
        public string Mode { get; set; }
        /// <summary>
        /// ProductCode has no [DataMember], so the serializer neither writes nor reads it. It is
        /// null after deserialization and exists only inside the process that sets it, while the
        /// Order numbering continues past it from 7 to 10.
        /// </summary>
        public string ProductCode { get; set; }
        [DataMember(Order = 7)]
        public int ProductID { get; set; }
        /// <summary>
        /// Written as xsd:dateTime. The DateTime.Kind set by the sender decides whether a time-zone
        /// offset is included.
        /// </summary>
        [DataMember(Order = 8)]
        public DateTime RequestAt { get; set; }
        [DataMember(Order = 9)]
        public string SourceSystem { get; set; }
        [DataMember(Order = 10)]
        public string RequestID { get; set; }
    }

    /// <summary>
    /// Inputs for a spot-rate lookup. IsRequired = false on IsGoodOrderPair, SpotFactor and
    /// ORG_SpotSpread matches the attribute's default, and EmitDefaultValue is not turned off, so
    /// null strings and 0.0 doubles are still written. The flags are strings rather than bools. The
    /// pair flag is spelled ISStandardPair here but ISStanderPair in the pricing request, so the
    /// two are distinct elements and must be copied over explicitly.
    /// </summary>
    [DataContract]
    public class DCReq_SpotRate
    {
        [DataMember(Order = 1)]
        public string Depoccy { get; set; }
        [DataMember(Order = 2)]
        public string AltCcy { get; set; }
        [DataMember(Order = 3)]
        public string ISStandardPair { get; set; }
        [DataMember(Order = 4)]
        public string ProductCode { get; set; }
        [DataMember(Order = 5)]
        public string Mode { get; set; }
        [DataMember(Order = 6)]
        public string CallPutFlag { get; set; }
        [DataMember(Order = 7, IsRequired = false)]
        public string IsGoodOrderPair { get; set; }
        [DataMember(Order = 8)]
        public string IsMetal { get; set; }
        [DataMember(Order = 9)]
        public string RateType { get; set; }
        [DataMember(Order = 10, IsRequired = false)]
        public double SpotFactor { get; set; }
        [DataMember(Order = 11, IsRequired = false)]
        public double ORG_SpotSpread { get; set; }
        [DataMember(Order = 12)]
        public int EntityID { get; set; }
        [DataMember(Order = 13)]
        public int ProductId { get; set; }
    }

    /// <summary>
    /// Request paired by name with DCRes_OtherRates. CurrencyPair is a single string rather than
    /// separate deposit and alternate currencies, and DepoAmt and Days are double, whereas the
    /// pricing request keeps NotionalDepo as decimal.
    /// </summary>
    [DataContract]
    public class DCReq_OtherRates
    {
        [DataMember(Order = 1)]
        public string CurrencyPair { get; set; }
        [DataMember(Order = 2)]
        public string RateSetName { get; set; }
        [DataMember(Order = 3)]
        public string RateInterpolationMethod { get; set; }
        [DataMember(Order = 4)]
        public string ProductCode { get; set; }
        [DataMember(Order = 5)]
        public string Mode { get; set; }
        [DataMember(Order = 6)]
        public double DepoAmt { get; set; }
        [DataMember(Order = 7)]
        public int ProductId { get; set; }
        [DataMember(Order = 8)]
        public int EntityID { get; set; }
        [DataMember(Order = 9)]
        public int CustomerID { get; set; }
        [DataMember(Order = 10)]
        public double Days { get; set; }
    }

    /// <summary>
    /// Four decimal values. BoardRate differs only in case from Boardrate in
    /// DCIPricingInternalResponse, and because XML element names are case-sensitive, the two are
    /// different elements.
    /// </summary>
    [DataContract]
    public class DCRes_OtherRates
    {
        [DataMember(Order = 1)]
        public decimal BoardRate { get; set; }
        [DataMember(Order = 2)]
        public decimal MMSpread { get; set; }
        [DataMember(Order = 3)]
        public decimal OptionSpread { get; set; }
        [DataMember(Order = 4)]
        public decimal SalesSpread { get; set; }
    }

    /// <summary>
    /// Inputs for a swap-point calculation: a spot rate, the two interest rates, forward days, each
    /// side's year basis, and the integer DecimalRate and PointShift settings. All rates here are
    /// double, unlike the decimal values in the pricing contracts. DCReq_Fwdrate repeats these nine
    /// members with the same Order values and adds currency, mode, interpolation and id members
    /// from Order 10 on.
    /// </summary>
    [DataContract]
    public class DCReq_SwapPoint
    {
        [DataMember(Order = 1)]
        public double Spotrate { get; set; }
        [DataMember(Order = 2)]
        public double IR1 { get; set; }//DepoRate
        [DataMember(Order = 3)]
        public double IR2 { get; set; }//Alt rate
        [DataMember(Order = 4)]
        public int ForwardDays { get; set; } //Forward days of product 
        [DataMember(Order = 5)]
        public double DepoYearBasis { get; set; }
        [DataMember(Order = 6)]
        public double AltYearBasis { get; set; }
        [DataMember(Order = 7)]
        public int DecimalRate { get; set; }
        [DataMember(Order = 8)]
        public int PointShift { get; set; }
        [DataMember(Order = 9)]
        public string CPFlag { get; set; } //CP1stOrder
    }

    [DataContract]
    public class DCReq_Fwdrate
    {
        [DataMember(Order = 1)]
        public double Spotrate { get; set; }
        [DataMember(Order = 2)]
        public double IR1 { get; set; }//DepoRate
        [DataMember(Order = 3)]
        public double IR2 { get; set; }//Alt rate
        [DataMember(Order = 4)]
        public int ForwardDays { get; set; } //Forward days of product 
        [DataMember(Order = 5)]
        public double DepoYearBasis { get; set; }
        [DataMember(Order = 6)]
        public double AltYearBasis { get; set; }
        [DataMember(Order = 7)]
        public int DecimalRate { get; set; }
        [DataMember(Order = 8)]
        public int PointShift { get; set; }
        [DataMember(Order = 9)]
        public string CPFlag { get; set; }
        [DataMember(Order = 10)]
        public string DepoCcy { get; set; }
        [DataMember(Order = 11)]
        public string AltCcy { get; set; }
        [DataMember(Order = 12)]
        public string Mode { get; set; }
        [DataMember(Order = 13)]
        public string RateInterpolationMethod { get; set; }
        [DataMember(Order = 14)]
        public int EntityID { get; set; }
        [DataMember(Order = 15)]
        public int ProductID { get; set; }
        /// <summary>
        /// Is_Metal_Deal is a bool, whereas CcyPairIsMetal in the request body and IsMetal in
        /// DCReq_SpotRate are strings, so moving the flag between them needs an explicit
        /// conversion.
        /// </summary>
        [DataMember(Order = 16)]
        public bool Is_Metal_Deal { get; set; }
    }

    /// <summary>
    /// Inputs for a tiered board-rate lookup, keyed by one currency, the customer PAN, a deposit
    /// amount and a day count.
    /// </summary>
    public class DCReq_TieredBoardRate
    {
        [DataMember(Order = 1)]
        public string Ccy1 { get; set; }
        [DataMember(Order = 2)]
        public int CustomerPan { get; set; }
        [DataMember(Order = 3)]
        public string TieredBoardRateInterpolationMethod { get; set; }
        [DataMember(Order = 4)]
        public double DepoAmt { get; set; }
        [DataMember(Order = 5)]
        public double DepoDays { get; set; }
        [DataMember(Order = 6)]
        public string Mode { get; set; }
        [DataMember(Order = 7)]
        public string ProductCode { get; set; }
        [DataMember(Order = 8)]
        public int ProductID { get; set; }
        [DataMember(Order = 9)]
        public int EntityID { get; set; }
    }
    /// <summary>
    /// Result of a tiered board-rate lookup: the rate plus Band and Maturity values, all as double.
    /// </summary>
    public class DCRes_TieredBoardRate
    {
        [DataMember(Order = 1)]
        public double BoardRate { get; set; }
        [DataMember(Order = 2)]
        public double Band { get; set; }
        [DataMember(Order = 3)]
        public double Maturity { get; set; }
    }


    /// <summary>
    /// Product attributes, all held as strings. This includes Product_Id, which other contracts
    /// here carry as an int ProductID or ProductId. The bitmap and rating members are passed
    /// through unparsed.
    /// </summary>
    [DataContract]
    public class ProductDetails
    {
        [DataMember(Order = 1)]
        public string Product_Id { get; set; }
        [DataMember(Order = 2)]
        public string Product_Name { get; set; }
        [DataMember(Order = 3)]
        public string Internal_Product_Class { get; set; }
        [DataMember(Order = 4)]
        public string Customer_Include_Exclude { get; set; }
        [DataMember(Order = 5)]
        public string VisibilityBitMap { get; set; }
        [DataMember(Order = 6)]
        public string Buy_Product_Rating { get; set; }
        [DataMember(Order = 7)]
        public string Sell_Product_Rating { get; set; }
        [DataMember(Order = 8)]
        public string Product_Code { get; set; }
        [DataMember(Order = 9)]
        public string Internal_Product_code { get; set; }
    }

    /// <summary>
    /// Single-member holder. Value_Days below has the same shape but a different contract name, so
    /// the two are not interchangeable on the wire.
    /// </summary>
    [DataContract]
    public class Entity_MemberData
    {
        [DataMember(Order = 1)]
        public string Member_ID { get; set; }
    }

    [DataContract]
    public class Value_Days
    {
        [DataMember(Order = 1)]
        public string Member_ID { get; set; }
    }
    /// <summary>
    /// Pairs an option cut with its Cut_Time_AMPM string. Both are free text here, with no time
    /// parsing.
    /// </summary>
    [DataContract]
    public class D_OptionCut
    {
        [DataMember(Order = 1)]
        public string OptionCut { get; set; }
        [DataMember(Order = 2)]
        public string Cut_Time_AMPM { get; set; }
    }
}
