/*
 * Holds one RFQ record as a flat serializable contract: identifiers, customer and deal attributes,
 * near and far leg amounts and dates, several parallel sets of rate figures, limits, pair-level
 * pricing inputs, spreads, campaign data and exception data. The class has no logic of its own,
 * and every member is an auto-property. The data contract serializer writes and reads each member
 * as an element named after the property, in the sequence set by its Order. Nothing is validated
 * or derived here, so nulls, empty strings and figures that contradict each other reach the
 * consumer exactly as the producer set them.
 */
namespace PelroRio.DataContracts.FXCash
{
    /// <summary>
    /// Elements on the wire are qualified by this contract namespace, not by the CLR namespace.
    /// Changing it means the serializer no longer matches messages from senders bound to the old
    /// value. No Name is set on the class or its members, so the type name and each property name
    /// become element names verbatim, case and underscores included. Renaming a property therefore
    /// renames its element.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Namespace = @"http://PelroRio/DataContracts/09/MAR/2018/RFQDetailsDTO")]
    public class RFQDetailsDTO
    {

        /// <summary>
        /// A plain long, not nullable, so it is always written. An incoming message that omits it
        /// deserializes with 0, because no member here is marked IsRequired and the serializer
        /// leaves unmatched members at their default. Order 1 puts it first in the element
        /// sequence.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 1)]
        public long RFQ_ID { get; set; }

        /// <summary>
        /// String members default to null. Under the default EmitDefaultValue a null string is
        /// still written, as a nil element, so a reader can tell null apart from an empty string.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 2)]
        public string Login_ID { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 3)]
        public string UserGroup { get; set; }

        /// <summary>
        /// Null is written as a nil element and comes back as null. A set value is written as
        /// xs:dateTime text whose suffix follows its DateTimeKind: Utc ends in Z, Local carries the
        /// local offset and Unspecified carries none. The receiver gets the same Kind back.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 4)]
        public global::System.Nullable<global::System.DateTime> Quoted_At { get; set; }

        /// <summary>
        /// No order among Quoted_At, Valid_Till and Saved_At is enforced, so a Valid_Till earlier
        /// than Quoted_At passes through unchanged.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 5)]
        public global::System.Nullable<global::System.DateTime> Valid_Till { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 6)]
        public global::System.Nullable<global::System.DateTime> Saved_At { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 7)]
        public string Deal_Class { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 8)]
        public string Deal_Product { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 9)]
        public string Deal_Type_Code { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 10)]
        public string Deal_Type { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 11)]
        public string Deal_Dir { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 12)]
        public string Transaction_Type { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 13)]
        public string Rate_Type { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 14)]
        public string Deal_Pair { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 15)]
        public string CCy1 { get; set; }

        /// <summary>
        /// Nullable double, so null (no amount supplied) stays distinct from an explicit 0. Doubles
        /// are written in round-trip form, so 1234567.89 reads back as the same double. NaN and the
        /// infinities are written as the tokens NaN, INF and -INF.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 16)]
        public global::System.Nullable<double> CCY1_Amt { get; set; }

        /// <summary>
        /// Unlike Quoted_At or Maturity_Date, this date travels as a string, so its format is
        /// whatever the sender writes. Nothing here parses or checks it, and comparing it with the
        /// DateTime members means parsing it first.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 17)]
        public string CCY1_ValueDate { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 18)]
        public global::System.Nullable<double> Deal_Rate { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 19)]
        public string CCY2 { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 20)]
        public global::System.Nullable<double> CCY2_Amt { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 21)]
        public global::System.Nullable<long> Option_Days { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 22)]
        public global::System.Nullable<long> Fwd_Days { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 23)]
        public global::System.Nullable<double> Mkt_Spot { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 24)]
        public global::System.Nullable<double> Mkt_Pts { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 25)]
        public global::System.Nullable<double> Mkt_Fwd { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 26)]
        public global::System.Nullable<double> Profit_Pts { get; set; }

        /// <summary>
        /// Trade_Date, Value_Date and Fixing_Date are strings, while Maturity_Date and Spot_Date
        /// right after them are nullable DateTime. Changing any of these types changes the
        /// element's schema type, so readers built against the current contract stop reading it.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 27)]
        public string Trade_Date { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 28)]
        public string Value_Date { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 29)]
        public string Fixing_Date { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 30)]
        public global::System.Nullable<global::System.DateTime> Maturity_Date { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 31)]
        public global::System.Nullable<global::System.DateTime> Spot_Date { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 32)]
        public global::System.Nullable<long> Book_ID { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 33)]
        public string Profit_Centre { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 34)]
        public global::System.Nullable<long> MRM_ID { get; set; }

        /// <summary>
        /// Flags with the YN suffix (this one, UnderlyingYN, NDF_YN, Campaign_YN, DigitalYN and
        /// Released_YN) are strings, not bool. The class therefore does not limit them to two
        /// values: any text, empty or null, is carried as is, and the consumer decides how to read
        /// it.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 35)]
        public string Time_Option_YN { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 36)]
        public global::System.Nullable<global::System.DateTime> Window_Start_Date { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 37)]
        public global::System.Nullable<global::System.DateTime> Window_End_Date { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 38)]
        public global::System.Nullable<long> Cust_PAN { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 39)]
        public string Cust_Name { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 40)]
        public string RM_ID { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 41)]
        public string Product_Acronym { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 42)]
        public string GU_ID { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 43)]
        public string DealonPhone_Type { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 44)]
        public string DealonPhone_Name { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 45)]
        public string Remarks { get; set; }

        /// <summary>
        /// Cust_, CNTR_ and CVR_ each open a block of five members with the same suffixes (Rate,
        /// SBSPOT, TTSPOT, ALLinFarSwap and ALLinNearSwap) at Orders 46–50, 51–55 and 56–60. The
        /// SM_ block at 61–65 uses Margin names instead. The numbering has no gaps, so a member
        /// added inside a block either shares an Order with a neighbour or forces renumbering of
        /// everything after it.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 46)]
        public global::System.Nullable<double> Cust_Rate { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 47)]
        public global::System.Nullable<double> Cust_SBSPOT { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 48)]
        public global::System.Nullable<double> Cust_TTSPOT { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 49)]
        public global::System.Nullable<double> Cust_ALLinFarSwap { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 50)]
        public global::System.Nullable<double> Cust_ALLinNearSwap { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 51)]
        public global::System.Nullable<double> CNTR_Rate { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 52)]
        public global::System.Nullable<double> CNTR_SBSPOT { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 53)]
        public global::System.Nullable<double> CNTR_TTSPOT { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 54)]
        public global::System.Nullable<double> CNTR_ALLinFarSwap { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 55)]
        public global::System.Nullable<double> CNTR_ALLinNearSwap { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 56)]
        public global::System.Nullable<double> CVR_Rate { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 57)]
        public global::System.Nullable<double> CVR_SBSPOT { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 58)]
        public global::System.Nullable<double> CVR_TTSPOT { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 59)]
        public global::System.Nullable<double> CVR_ALLinFarSwap { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 60)]
        public global::System.Nullable<double> CVR_ALLinNearSwap { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 61)]
        public global::System.Nullable<double> SM_Rate { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 62)]
        public global::System.Nullable<double> SM_SBMargin { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 63)]
        public global::System.Nullable<double> SM_SPOTMargin { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 64)]
        public global::System.Nullable<double> SM_FarSwapMargin { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 65)]
        public global::System.Nullable<double> SM_NearSwapMargin { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 66)]
        public global::System.Nullable<double> SB_Funding { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 67)]
        public global::System.Nullable<long> Trxn_ID { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 68)]
        public global::System.Nullable<long> Package_ID { get; set; }

        /// <summary>
        /// Limit_AfterDeal, Limit_Assigned and Limit_BeforeDeal are independent nullable doubles.
        /// The class computes none of them from the others or from the deal amounts, so the three
        /// are carried exactly as sent.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 69)]
        public global::System.Nullable<double> Limit_AfterDeal { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 70)]
        public global::System.Nullable<long> Limit_ID { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 71)]
        public global::System.Nullable<double> Limit_Assigned { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 72)]
        public global::System.Nullable<double> Limit_BeforeDeal { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 73)]
        public global::System.Nullable<double> USD_Eqvi { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 74)]
        public global::System.Nullable<double> BankBase_Eqvi { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 75)]
        public global::System.Nullable<long> Entity_ID { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 76)]
        public string UnderlyingYN { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 77)]
        public string UderlyingPurpose { get; set; }

        /// <summary>
        /// Orders 78–101 form a grid keyed by CCY_PAIR_1, CCY_PAIR_2 or CROSS_CCY; by COVER,
        /// COUNTER or ACCOUNTING; and by SB, TT, NEARSWAP or FARSWAP. Not every combination exists.
        /// CROSS_CCY has only COUNTER and ACCOUNTING, each with SB and TT, and none of the
        /// ACCOUNTING entries has swap members.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 78)]
        public global::System.Nullable<double> CCY_PAIR_1_COVER_SB { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 79)]
        public global::System.Nullable<double> CCY_PAIR_1_COVER_TT { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 80)]
        public global::System.Nullable<double> CCY_PAIR_1_COVER_NEARSWAP { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 81)]
        public global::System.Nullable<double> CCY_PAIR_1_COVER_FARSWAP { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 82)]
        public global::System.Nullable<double> CCY_PAIR_1_COUNTER_SB { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 83)]
        public global::System.Nullable<double> CCY_PAIR_1_COUNTER_TT { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 84)]
        public global::System.Nullable<double> CCY_PAIR_1_COUNTER_NEARSWAP { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 85)]
        public global::System.Nullable<double> CCY_PAIR_1_COUNTER_FARSWAP { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 86)]
        public global::System.Nullable<double> CCY_PAIR_2_COVER_SB { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 87)]
        public global::System.Nullable<double> CCY_PAIR_2_COVER_TT { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 88)]
        public global::System.Nullable<double> CCY_PAIR_2_COVER_NEARSWAP { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 89)]
        public global::System.Nullable<double> CCY_PAIR_2_COVER_FARSWAP { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 90)]
        public global::System.Nullable<double> CCY_PAIR_2_COUNTER_SB { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 91)]
        public global::System.Nullable<double> CCY_PAIR_2_COUNTER_TT { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 92)]
        public global::System.Nullable<double> CCY_PAIR_2_COUNTER_NEARSWAP { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 93)]
        public global::System.Nullable<double> CCY_PAIR_2_COUNTER_FARSWAP { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 94)]
        public global::System.Nullable<double> CROSS_CCY_COUNTER_SB { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 95)]
        public global::System.Nullable<double> CROSS_CCY_COUNTER_TT { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 96)]
        public global::System.Nullable<double> CCY_PAIR_1_ACCOUNTING_SB { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 97)]
        public global::System.Nullable<double> CCY_PAIR_1_ACCOUNTING_TT { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 98)]
        public global::System.Nullable<double> CCY_PAIR_2_ACCOUNTING_SB { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 99)]
        public global::System.Nullable<double> CCY_PAIR_2_ACCOUNTING_TT { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 100)]
        public global::System.Nullable<double> CROSS_CCY_ACCOUNTING_SB { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 101)]
        public global::System.Nullable<double> CROSS_CCY_ACCOUNTING_TT { get; set; }

        /// <summary>
        /// CustomerAllinRate, CoverAllinRate and CounterAllinRate are separate members from
        /// Cust_Rate, CVR_Rate and CNTR_Rate. Neither set is computed from the other, so the
        /// producer must fill each one it wants the consumer to see.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 102)]
        public global::System.Nullable<double> CustomerAllinRate { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 103)]
        public global::System.Nullable<double> CoverAllinRate { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 104)]
        public global::System.Nullable<double> CounterAllinRate { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 105)]
        public string AllocationCode { get; set; }

        /// <summary>
        /// ExceptionMode, ExceptionDescription, ExceptionType and ExceptionOverrideYN are four
        /// independent strings. No rule links them, so a description may arrive without a mode, or
        /// an override flag without any exception.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 106)]
        public string ExceptionMode { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 107)]
        public string ExceptionDescription { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 108)]
        public string ExceptionType { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 109)]
        public string ExceptionOverrideYN { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 110)]
        public string Deal_Audit { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 111)]
        public global::System.Nullable<long> Deal_No { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 112)]
        public string Quoted_Ccy { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 113)]
        public global::System.Nullable<double> Quoted_Amt { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 114)]
        public string Quoted_By { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 115)]
        public string Soft_Tenor { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 116)]
        public global::System.Nullable<long> Product_Id { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 117)]
        public string Customer_Segment { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 118)]
        public string Source_System { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 119)]
        public string Product_Type { get; set; }

        /// <summary>
        /// Members with the Far_ prefix, from here to Far_Fwd_Days and again at Far_Quoted_Ccy and
        /// Far_Quoted_Amt, have the same types as their unprefixed counterparts. Far_Value_Date and
        /// Far_Fixing_Date stay strings, Far_Maturity_Date stays a nullable DateTime, and the
        /// amounts and rates stay nullable doubles. All are nullable or reference types, so they
        /// can be left null.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 120)]
        public global::System.Nullable<double> Far_CCY1_Amt { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 121)]
        public global::System.Nullable<double> Far_CCY2_Amt { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 122)]
        public global::System.Nullable<double> Far_Deal_Rate { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 123)]
        public global::System.Nullable<double> Far_Mkt_Pts { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 124)]
        public global::System.Nullable<double> Far_Mkt_Fwd { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 125)]
        public string Far_Value_Date { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 126)]
        public string Far_Fixing_Date { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 127)]
        public global::System.Nullable<global::System.DateTime> Far_Maturity_Date { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 128)]
        public string Far_Soft_Tenor { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 129)]
        public global::System.Nullable<long> Far_Fwd_Days { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 130)]
        public string FX_Product_Code { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 131)]
        public global::System.Nullable<long> Price_Provider_Id { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 132)]
        public string Pricing_Ref_1 { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 133)]
        public string Far_Quoted_Ccy { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 134)]
        public global::System.Nullable<double> Far_Quoted_Amt { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 135)]
        public string NDF_YN { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 136)]
        public string Data_Input { get; set; }

        /// <summary>
        /// Quoted_Pair and Quoted_Dir are separate from Deal_Pair and Deal_Dir, and nothing ties
        /// them together, so the two pairs may hold different values.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 137)]
        public string Quoted_Pair { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 138)]
        public string Quoted_Dir { get; set; }

        /// <summary>
        /// The LeftPair members take Orders 139–149, and the RightPair members below reuse the same
        /// numbers. The serializer sorts by Order and breaks ties by member name, so the wire
        /// sequence interleaves them: LeftPairCode, RightPairCode, LeftPairSpotRate,
        /// RightPairSpotRate, and so on to LeftPairValueDate, RightPairValueDate. A reader
        /// expecting any other arrangement skips the elements that arrive out of sequence and
        /// leaves those members at default.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 139)]
        public string LeftPairCode { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 140)]
        public global::System.Nullable<double> LeftPairSpotRate { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 141)]
        public global::System.Nullable<double> LeftPairSwapPoints { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 142)]
        public global::System.Nullable<double> LeftPairForwardRate { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 143)]
        public global::System.Nullable<double> LeftPairMidForwardRate { get; set; }

        /// <summary>
        /// For each side, the lower and upper pillar members pair swap points (double) with a day
        /// count (long), all nullable. PairLowerPillar and PairUpperPillar at 150–153 repeat the
        /// pattern without a side prefix.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 144)]
        public global::System.Nullable<double> LeftPairLowerPillarSwapPoints { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 145)]
        public global::System.Nullable<long> LeftPairLowerPillarDayCount { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 146)]
        public global::System.Nullable<double> LeftPairUpperPillarSwapPoints { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 147)]
        public global::System.Nullable<long> LeftPairUpperPillarDayCount { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 148)]
        public global::System.Nullable<global::System.DateTime> LeftPairSpotDate { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 149)]
        public global::System.Nullable<global::System.DateTime> LeftPairValueDate { get; set; }

        /// <summary>
        /// Shares Order 139 with LeftPairCode. Giving either block its own numbers, or renaming a
        /// member so the alphabetical tie-break flips, changes the element sequence that current
        /// readers expect.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 139)]
        public string RightPairCode { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 140)]
        public global::System.Nullable<double> RightPairSpotRate { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 141)]
        public global::System.Nullable<double> RightPairSwapPoints { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 142)]
        public global::System.Nullable<double> RightPairForwardRate { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 143)]
        public global::System.Nullable<double> RightPairMidForwardRate { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 144)]
        public global::System.Nullable<double> RightPairLowerPillarSwapPoints { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 145)]
        public global::System.Nullable<long> RightPairLowerPillarDayCount { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 146)]
        public global::System.Nullable<double> RightPairUpperPillarSwapPoints { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 147)]
        public global::System.Nullable<long> RightPairUpperPillarDayCount { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 148)]
        public global::System.Nullable<global::System.DateTime> RightPairSpotDate { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 149)]
        public global::System.Nullable<global::System.DateTime> RightPairValueDate { get; set; }

        /// <summary>
        /// Numbering resumes at 150 after the shared 139–149 range. The tie between the left and
        /// right blocks therefore does not affect the position of any member from here to the end.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 150)]
        public global::System.Nullable<double> PairLowerPillarSwapPoints { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 151)]
        public global::System.Nullable<long> PairLowerPillarDayCount { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 152)]
        public global::System.Nullable<double> PairUpperPillarSwapPoints { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 153)]
        public global::System.Nullable<long> PairUpperPillarDayCount { get; set; }

        /// <summary>
        /// BankSpread and RMSpread each have Min_ and Max_ companions. No rule keeps the value
        /// between them, so BankSpread 5 with Max_BankSpread 3 is carried unchanged.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 154)]
        public global::System.Nullable<double> BankSpread { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 155)]
        public global::System.Nullable<double> Min_BankSpread { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 156)]
        public global::System.Nullable<double> Max_BankSpread { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 157)]
        public global::System.Nullable<double> RMSpread { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 158)]
        public global::System.Nullable<double> Min_RMSpread { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 159)]
        public global::System.Nullable<double> Max_RMSpread { get; set; }

        /// <summary>
        /// The customer and account identifiers from here to CreditAccountNumber are strings, so
        /// leading zeros and non-digit characters survive the round trip. Identifiers typed as
        /// long, such as Cust_PAN or Book_ID, hold only a number.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 160)]
        public string CustomerCIF { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 161)]
        public string CustomerPortfolio { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 162)]
        public string CSAAccount { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 163)]
        public string RMName { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 164)]
        public string DebitAccountNumber { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 165)]
        public string CreditAccountNumber { get; set; }

        /// <summary>
        /// A non-nullable double, unlike most figures here, as is RevenueInGlobalCurrency. It is
        /// always written, and a 0 cannot be told apart from a revenue that was never set or an
        /// element missing from the incoming message.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 166)]
        public double RevenueInBaseCurrency { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 167)]
        public double RevenueInGlobalCurrency { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 168)]
        public string CommunicationMedium { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 169)]
        public string CommunicationDetails { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 170)]
        public string ClientType { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 171)]
        public global::System.Nullable<double> Max_Premium { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 172)]
        public global::System.Nullable<double> Max_Discount { get; set; }

        /// <summary>
        /// Discount is not checked against Max_Discount or Max_Premium, so no cap is applied here.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 173)]
        public global::System.Nullable<double> Discount { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 174)]
        public string BookingMode { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 175)]
        public string Campaign_YN { get; set; }

        /// <summary>
        /// A plain long next to the string Campaign_YN and CampaignCode and the nullable
        /// CampaignDiscount. An RFQ with no campaign data still sends CampaignId, as 0.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 176)]
        public long CampaignId { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 177)]
        public string CampaignCode { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 178)]
        public global::System.Nullable<double> CampaignDiscount { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 179)]
        public long BusinessRuleAuditId { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 180)]
        public string RateCalculationType { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 181)]
        public global::System.Nullable<double> BoardRate { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 182)]
        public string Deal_Branch { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 183)]
        public string DigitalYN { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 184)]
        public string Released_YN { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 185)]
        public string REMARKS1 { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 186)]
        public string Underlying_Type { get; set; }

        /// <summary>
        /// A long rather than a string code like most classifying members here. As a non-nullable
        /// value it defaults to 0 when not set, as BusinessRuleAuditId does.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 187)]
        public long StickyType { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 188)]
        public string Manual_RFQ { get; set; }

        /// <summary>
        /// A non-nullable double, independent of the nullable Cust_Rate and CustomerAllinRate. Of
        /// the three, only this one reads back as 0 when unset or missing.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 189)]
        public double CustomerRate { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 190)]
        public string PurposeCode { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 191)]
        public string PurposeCode_Description { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 192)]
        public string Customer_SettlementCcy { get; set; }

        /// <summary>
        /// Order 193 is the highest in use. A new member given a larger number is appended after
        /// this element and leaves the position of every existing element unchanged.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order = 193)]
        public string Cover_SettlementCcy { get; set; }
    }
}
