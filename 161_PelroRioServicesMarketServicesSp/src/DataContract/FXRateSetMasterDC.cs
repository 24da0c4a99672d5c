/*
 * Defines serializable data contracts that carry rate-set settings, per-pair spread rows, and
 * spot, cross and viewer rate rows across a service boundary. Each class is a flat set of public
 * auto-properties marked [DataMember] with no behaviour, so nothing here validates, parses or
 * converts a value. The serializer maps each property to an element of exactly the same name. Many
 * numeric-looking values travel as strings, while some classes use long, double, float or
 * DateTime, and those typed members fall back to 0 or DateTime.MinValue when the element is
 * absent. Renaming, retyping or reordering members, or moving the namespace, changes the contract
 * that both ends must share.
 */
using System;
using System.Runtime.Serialization;


namespace PelroRio.Services.MarketServices.SpreadEngine.DataContract
{
    /// <summary>
    /// Every member of this class is a string, including FXMAX, FXMIN and the *At stamps. A null
    /// therefore means the element was absent on the wire, and any range or date logic has to parse
    /// text first.
    /// </summary>
    [DataContract]
    public class DCRateSetMaster
    {
        [DataMember]
        public String FXRateSet_Id { get; set; }
        [DataMember]
        public String FXRateSet_Name { get; set; }
        [DataMember]
        public String FXActiveYN { get; set; }
        /// <summary>
        /// Because FXMAX and FXMIN are text, comparing them as strings is lexical: "9" sorts after
        /// "10". Parse both to numbers before checking that a value lies between them.
        /// </summary>
        [DataMember]
        public String FXMAX { get; set; }
        [DataMember]
        public String FXMIN { get; set; }
        [DataMember]
        public String FXEdit_Flag_NEBW { get; set; }
        [DataMember]
        public String FXApproval_Needed_YN { get; set; }
        [DataMember]
        public String FXPublished_or_Live_Rates { get; set; }
        [DataMember]
        public String FXChild { get; set; }
        [DataMember]
        public String FXParent { get; set; }
        [DataMember]
        public String RFQYN { get; set; }
        [DataMember]
        public String DenominationCurrency { get; set; }
        [DataMember]
        public String ThresholdCheckYN { get; set; }
        [DataMember]
        public String FXCustSeg { get; set; }
        [DataMember]
        public String FXStickyness { get; set; }
        [DataMember]
        public String FXTTS_or_Fwd { get; set; }
        [DataMember]
        public String FXTT_Type { get; set; }
        [DataMember]
        public String FXVerifyYN { get; set; }
        [DataMember]
        public String FXCreatedBy { get; set; }
        /// <summary>
        /// These timestamp members are strings, unlike the DateTime members in the spot-rate
        /// classes further down. Their format is whatever the sender wrote, and no date parsing
        /// happens on deserialization.
        /// </summary>
        [DataMember]
        public String FXCreatedAt { get; set; }
        [DataMember]
        public String FXUpdatedBy { get; set; }
        [DataMember]
        public String FXUpdatedAt { get; set; }
        [DataMember]
        public String FXVerifiedBy { get; set; }
        [DataMember]
        public String FXVerifiedAt { get; set; }
        [DataMember]
        public String FXDeactivatedBy { get; set; }
        [DataMember]
        public String FXDeactivatedAt { get; set; }
        [DataMember]
        public String FXMisc1 { get; set; }
        [DataMember]
        public String FXMisc2 { get; set; }
        [DataMember]
        public String FXMisc3 { get; set; }
        [DataMember]
        public String FXMisc4 { get; set; }
        [DataMember]
        public String FXMisc5 { get; set; }
        [DataMember]
        public String FXRateSet_DisplayName { get; set; }
        [DataMember]
        public String RateType { get; set; }
        [DataMember]
        public String TRDS_Code { get; set; }
        [DataMember]
        public String CustomerType { get; set; }
        [DataMember]
        public String TreasuryYN { get; set; }
        [DataMember]
        public String NonTreasuryYN { get; set; }
        [DataMember]
        public String TraderSpreadGroup { get; set; }
        /// <summary>
        /// Entity_ID is declared last but is not serialized last, because no DataMember here sets
        /// Order and the serializer then sorts members by name. For example, DenominationCurrency
        /// is written before Entity_ID, which is written before FXActiveYN.
        /// </summary>
        [DataMember]
        public String Entity_ID { get; set; }
    }

    /// <summary>
    /// A flat row made entirely of strings. IsPending and IsVerify are text rather than bool, so a
    /// missing element leaves them null rather than false, and any text is accepted.
    /// </summary>
    [DataContract]
    public class DCGetCurrencyRSSP
    {
        [DataMember]
        public string RateSetID { get; set; }
        [DataMember]
        public string ID { get; set; }
        [DataMember]
        public string Code { get; set; }
        [DataMember]
        public string BidSpread { get; set; }
        [DataMember]
        public string TTBidSpread { get; set; }
        [DataMember]
        public string AskSpread { get; set; }
        [DataMember]
        public string IsPending { get; set; }
        [DataMember]
        public string IsVerify { get; set; }
    }
    /// <summary>
    /// This class holds a current and an _UnVerified copy of each spread (bid, offer, mid, TT bid),
    /// all as strings. Nothing in the class ties the two copies together, so whoever fills the
    /// object must keep them consistent.
    /// </summary>
    [DataContract]
    public class DCInsertRateSetData
    {
        [DataMember]
        public String FRS_ID { get; set; }
        [DataMember]
        public String FRS_Entity_ID { get; set; }
        [DataMember]
        public String FRS_Pair_ID { get; set; }
        [DataMember]
        public String FRS_Rateset_ID { get; set; }
        [DataMember]
        public String FRS_Bid_Spread { get; set; }
        [DataMember]
        public String FRS_Pair_Code { get; set; }
        [DataMember]
        public String FRS_TransactionType { get; set; }
        /// <summary>
        /// TTBidSpread and FRS_TT_Bid_Spread are separate members with separate wire names, so
        /// setting one leaves the other null.
        /// </summary>
        [DataMember]
        public String TTBidSpread { get; set; }
        [DataMember]
        public String FRS_Offer_Spread { get; set; }
        [DataMember]
        public String FRS_Mid_Spread { get; set; }
        [DataMember]
        public String FRS_Bid_Spread_UnVerified { get; set; }
        [DataMember]
        public String FRS_Offer_Spread_UnVerified { get; set; }
        [DataMember]
        public String FRS_Mid_Spread_UnVerified { get; set; }
        [DataMember]
        public String FRS_Misc1 { get; set; }
        [DataMember]
        public String FRS_Misc2 { get; set; }
        [DataMember]
        public String FRS_Misc3 { get; set; }
        [DataMember]
        public String FRS_Misc4 { get; set; }
        [DataMember]
        public String FRS_Misc5 { get; set; }
        [DataMember]
        public String FRS_Created_By { get; set; }
        [DataMember]
        public String FRS_Verified_By { get; set; }
        [DataMember]
        public String FRS_Updated_By { get; set; }
        [DataMember]
        public String FRS_TT_Bid_Spread { get; set; }
        [DataMember]
        public String FRS_TT_Bid_Spread_UnVerified { get; set; }
        /// <summary>
        /// Like the other *_At members in this class, the creation stamp is a string, and the
        /// serializer does not check its format.
        /// </summary>
        [DataMember]
        public String FRS_Created_At { get; set; }
        [DataMember]
        public String FRS_Verified_At { get; set; }
        [DataMember]
        public String FRS_Updated_At { get; set; }
    }

    /// <summary>
    /// This class mixes value kinds: LastRate, NewRate, SpotBidQuote, SpotAskQuote, CloseRate and
    /// OpenRate are double, while PervDiff, PreviousClose, DayHigh and DayLow are strings. A
    /// missing double reads as 0.0, which cannot be told apart from a real zero, whereas a missing
    /// string reads as null.
    /// </summary>
    [DataContract]
    public class DCSpotRatesReq
    {
        /// <summary>
        /// This is a non-nullable long, so it deserializes as 0 when the element is missing.
        /// </summary>
        [DataMember]
        public long CurrencyPairID { get; set; }

        [DataMember]
        public string CurrencyPairMnemonic { get; set; }
        [DataMember]
        public double LastRate { get; set; }
        [DataMember]
        public string PervDiff { get; set; }
        [DataMember]
        public double NewRate { get; set; }
        [DataMember]
        public string CurrencyDate { get; set; }

        [DataMember]
        public string CurrencyTime { get; set; }

        [DataMember]
        public string UpdatedBy { get; set; }

        [DataMember]
        public string DisplayPriority { get; set; }
        [DataMember]
        public double SpotBidQuote { get; set; }
        [DataMember]
        public double SpotAskQuote { get; set; }
        [DataMember]
        public string QuoteType { get; set; }
        /// <summary>
        /// The wire name is lower-case "user", and member names are matched case-sensitively, so an
        /// element named "User" would not fill this property.
        /// </summary>
        [DataMember]
        public string user { get; set; }

        [DataMember]
        public string Source { get; set; }

        [DataMember]
        public string PreviousClose { get; set; }

        [DataMember]
        public double CloseRate { get; set; }
        [DataMember]
        public string DayHigh { get; set; }
        [DataMember]
        public string DayLow { get; set; }
        [DataMember]
        public double OpenRate { get; set; }

        [DataMember]
        public string Rateset { get; set; }
    }

    /// <summary>
    /// Pairs a long id with a display name. The wire names Fxrateset_id and fxrateset_DisplayName
    /// must match exactly in case, and they differ from DCRateSetMaster's FXRateSet_Id, which is
    /// also a string rather than a long.
    /// </summary>
    [DataContract]
    public class DCGetRateSetCodeDetails
    {
        [DataMember]
        public long Fxrateset_id { get; set; }

        [DataMember]
        public string fxrateset_DisplayName { get; set; }
    }

    /// <summary>
    /// This class has the same members as DCGetSpotRatesDetails, except that its update stamp is
    /// named RBR_Updated_At and RBR_Updated_By instead of Updated_At and Updated_By. Because of
    /// that, one class's data does not fill the other's update fields on the wire.
    /// </summary>
    [DataContract]
    public class DCGetSpotRatesTHBDetails
    {
        [DataMember]
        public long ID { get; set; }

        [DataMember]
        public string RESULT_BID_ASK { get; set; }

        [DataMember]
        public string LCY_RATE { get; set; }

        [DataMember]
        public string RCY_RATE { get; set; }

        [DataMember]
        public string Bid_Flip { get; set; }

        /// <summary>
        /// The wire name is the literal spelling Ask_Filp, which differs from its sibling Bid_Flip,
        /// so a sender must use this exact spelling for the value to arrive.
        /// </summary>
        [DataMember]
        public string Ask_Filp { get; set; }

        [DataMember]
        public string Code { get; set; }

        [DataMember]
        public string Assetorder { get; set; }

        [DataMember]
        public string QuoteType { get; set; }

        [DataMember]
        public string DisplayPriority { get; set; }

        [DataMember]
        public string Misc3 { get; set; }
        /// <summary>
        /// This is a non-nullable DateTime, so a missing element deserializes as DateTime.MinValue.
        /// A test for "no update recorded" must compare against that value, not null.
        /// </summary>
        [DataMember]
        public DateTime RBR_Updated_At { get; set; }

        [DataMember]
        public string RBR_Updated_By { get; set; }
        [DataMember]
        public string RBR_RateSetName { get; set; }

        [DataMember]
        public string RBR_Mid_Unverified { get; set; }

        [DataMember]
        public string PAIR_BID_RATE { get; set; }

        [DataMember]
        public string PAIR_ASK_RATE { get; set; }

        [DataMember]
        public string LEFT_BID_RATE { get; set; }

        [DataMember]
        public string RIGHT_BID_RATE { get; set; }

        [DataMember]
        public string LEFT_ASK_RATE { get; set; }

        [DataMember]
        public string RIGHT_ASK_RATE { get; set; }

        [DataMember]
        public string Left_USD_Pair { get; set; }
        /// <summary>
        /// Both calculation members are plain strings rather than an enum, so nothing restricts
        /// them to a fixed set of values.
        /// </summary>
        [DataMember]
        public string Bid_Calculation_Divide_Multiply { get; set; }
        [DataMember]
        public string ASK_Calculation_Divide_Multiply { get; set; }
        [DataMember]
        public string Right_USD_Pair { get; set; }

    }
    [DataContract]
    public class DCGetSpotRatesDetails
    {
        [DataMember]
        public long ID { get; set; }

        [DataMember]
        public string RESULT_BID_ASK { get; set; }

        [DataMember]
        public string LCY_RATE { get; set; }

        [DataMember]
        public string RCY_RATE { get; set; }

        [DataMember]
        public string Bid_Flip { get; set; }

        [DataMember]
        public string Ask_Filp { get; set; }

        [DataMember]
        public string Code { get; set; }

        [DataMember]
        public string Assetorder { get; set; }

        [DataMember]
        public string QuoteType { get; set; }

        [DataMember]
        public string DisplayPriority { get; set; }

        [DataMember]
        public string Misc3 { get; set; }
        /// <summary>
        /// Same fallback as the THB class: when Updated_At is absent it holds DateTime.MinValue.
        /// </summary>
        [DataMember]
        public DateTime Updated_At { get; set; }

        [DataMember]
        public string Updated_By { get; set; }
        [DataMember]
        public string RBR_RateSetName { get; set; }

        [DataMember]
        public string RBR_Mid_Unverified { get; set; }

        [DataMember]
        public string PAIR_BID_RATE { get; set; }

        [DataMember]
        public string PAIR_ASK_RATE { get; set; }

        [DataMember]
        public string LEFT_BID_RATE { get; set; }

        [DataMember]
        public string RIGHT_BID_RATE { get; set; }

        [DataMember]
        public string LEFT_ASK_RATE { get; set; }

        [DataMember]
        public string RIGHT_ASK_RATE { get; set; }

        [DataMember]
        public string Left_USD_Pair { get; set; }
        [DataMember]
        public string Bid_Calculation_Divide_Multiply { get; set; }
        [DataMember]
        public string ASK_Calculation_Divide_Multiply { get; set; }
        [DataMember]
        public string Right_USD_Pair { get; set; }

    }

    /// <summary>
    /// Here every rate is a string, and CurrencyDate and CurrencyTime are strings too, while
    /// UpdatedAt is a DateTime. DCUSDGetSpotRatesCrossDetails types the date and time members as
    /// DateTime instead.
    /// </summary>
    [DataContract]
    public class DCUSDGetSpotRatesDetails
    {
        [DataMember]
        public long ID { get; set; }

        [DataMember]
        public string Code { get; set; }

        [DataMember]
        public string TypeMarket { get; set; }

        [DataMember]
        public string TypeAsset { get; set; }

        [DataMember]
        public string CurrencySpotRate { get; set; }

        [DataMember]
        public string PreviousClose { get; set; }

        [DataMember]
        public string CloseRate { get; set; }

        [DataMember]
        public string DayHigh { get; set; }

        [DataMember]
        public string DayLow { get; set; }

        [DataMember]
        public string OpenRate { get; set; }

        [DataMember]
        public string SpotBidQuote { get; set; }

        [DataMember]
        public string SpotAskQuote { get; set; }

        [DataMember]
        public string CurrencyDate { get; set; }

        [DataMember]
        public string CurrencyTime { get; set; }

        [DataMember]
        public string DisplayPriority { get; set; }

        [DataMember]
        public string Misc3 { get; set; }

        [DataMember]
        public string QuoteType { get; set; }

        [DataMember]
        public string SpotRateId { get; set; }

        [DataMember]
        public DateTime UpdatedAt { get; set; }

        [DataMember]
        public string UpdatedBy { get; set; }

        [DataMember]
        public string LastRate { get; set; }

        /// <summary>
        /// PerDiff here and PervDiff in DCSpotRatesReq are distinct wire names, and they hold
        /// different types (both strings, but matched by name), so data does not carry across by
        /// name between the two classes.
        /// </summary>
        [DataMember]
        public string PerDiff { get; set; }
    }

    /// <summary>
    /// Holds current and previous bid, ask and mid as strings, plus two DateTime stamps (UpdatedAt
    /// and TRDSS_Last_Updated_At). Each stamp reads as DateTime.MinValue when absent.
    /// </summary>
    [DataContract]
    public class DCGetRatesViewerDetails
    {
        [DataMember]
        public string Code { get; set; }

        [DataMember]
        public long ID { get; set; }

        [DataMember]
        public string QuoteType { get; set; }

        [DataMember]
        public string PairBidRate { get; set; }

        [DataMember]
        public string PairAskRate { get; set; }

        [DataMember]
        public string PairMidRate { get; set; }

        [DataMember]
        public string PairPreviousBidRate { get; set; }

        [DataMember]
        public string PairPreviousAskRate { get; set; }

        [DataMember]
        public string PairPreviousMidRate { get; set; }

        [DataMember]
        public DateTime UpdatedAt { get; set; }

        [DataMember]
        public string UpdatedBy { get; set; }

        /// <summary>
        /// DecimalRate is text like the rates beside it, so it is not a numeric precision the
        /// serializer enforces.
        /// </summary>
        [DataMember]
        public string DecimalRate { get; set; }

        [DataMember]
        public string Asset1 { get; set; }

        [DataMember]
        public string Asset2 { get; set; }
        [DataMember]
        public string Status { get; set; }
        [DataMember]
        public DateTime TRDSS_Last_Updated_At { get; set; }
    }

    /// <summary>
    /// Compared with DCUSDGetSpotRatesDetails, this class adds paircode, Pair_Bid_Rate and
    /// Pair_ASK_Rate and drops SpotBidQuote and SpotAskQuote. It also types CurrencyDate and
    /// CurrencyTime as DateTime.
    /// </summary>
    [DataContract]
    public class DCUSDGetSpotRatesCrossDetails
    {
        [DataMember]
        public long ID { get; set; }

        [DataMember]
        public string Code { get; set; }

        [DataMember]
        public string paircode { get; set; }

        [DataMember]
        public string TypeMarket { get; set; }

        [DataMember]
        public string TypeAsset { get; set; }

        [DataMember]
        public string CurrencySpotRate { get; set; }

        [DataMember]
        public string PreviousClose { get; set; }

        [DataMember]
        public string CloseRate { get; set; }

        [DataMember]
        public string DayHigh { get; set; }

        [DataMember]
        public string DayLow { get; set; }

        [DataMember]
        public string OpenRate { get; set; }

        [DataMember]
        public string Pair_Bid_Rate { get; set; }

        [DataMember]
        public string Pair_ASK_Rate { get; set; }

        [DataMember]
        public DateTime CurrencyDate { get; set; }

        /// <summary>
        /// CurrencyDate and CurrencyTime are both full DateTime values, so a time-only value still
        /// carries a date part and a date-only value still carries a time of day. Combining them
        /// means taking the date from one and the time of day from the other.
        /// </summary>
        [DataMember]
        public DateTime CurrencyTime { get; set; }

        [DataMember]
        public string DisplayPriority { get; set; }

        [DataMember]
        public string Misc3 { get; set; }

        [DataMember]
        public string QuoteType { get; set; }

        [DataMember]
        public string SpotRateId { get; set; }

        [DataMember]
        public DateTime UpdatedAt { get; set; }

        [DataMember]
        public string UpdatedBy { get; set; }

        [DataMember]
        public string LastRate { get; set; }

        [DataMember]
        public string PerDiff { get; set; }
    }

    /// <summary>
    /// This class uses float for every rate member and adds NAV plus the spot bid and ask quotes.
    /// It keeps UpdatedAt as a string while CurrencyDate and CurrencyTime are DateTime, the reverse
    /// of DCUSDGetSpotRatesDetails.
    /// </summary>
    [DataContract]
    public class DCUSDGetSpotRatesCrossDetails_Fund
    {
        [DataMember]
        public long ID { get; set; }

        [DataMember]
        public string Code { get; set; }

        [DataMember]
        public string paircode { get; set; }

        [DataMember]
        public string TypeMarket { get; set; }

        [DataMember]
        public string TypeAsset { get; set; }

        /// <summary>
        /// A float keeps about seven significant digits. For example, a rate of 1234.56789 is held
        /// as about 1234.5679, and 0.1 widened to double shows as about 0.100000001.
        /// </summary>
        [DataMember]
        public float CurrencySpotRate { get; set; }

        [DataMember]
        public float PreviousClose { get; set; }

        [DataMember]
        public float CloseRate { get; set; }

        [DataMember]
        public float DayHigh { get; set; }

        [DataMember]
        public float DayLow { get; set; }

        [DataMember]
        public float OpenRate { get; set; }

        /// <summary>
        /// NAV appears only in this class, and it is a float like the rate members.
        /// </summary>
        [DataMember]
        public float NAV { get; set; }

        [DataMember]
        public float SpotBidQuote { get; set; }

        [DataMember]
        public float SpotAskQuote { get; set; }

        [DataMember]
        public DateTime CurrencyDate { get; set; }

        [DataMember]
        public DateTime CurrencyTime { get; set; }

        [DataMember]
        public string DisplayPriority { get; set; }

        [DataMember]
        public string Misc3 { get; set; }

        [DataMember]
        public string QuoteType { get; set; }

        [DataMember]
        public string SpotRateId { get; set; }

        /// <summary>
        /// Unlike the DateTime UpdatedAt in the other USD classes, this one is a string, so its
        /// format is whatever the sender supplies.
        /// </summary>
        [DataMember]
        public string UpdatedAt { get; set; }

        [DataMember]
        public string UpdatedBy { get; set; }

        /// <summary>
        /// As non-nullable floats, LastRate and PerDiff read 0 when missing, the same as a genuine
        /// zero value or change.
        /// </summary>
        [DataMember]
        public float LastRate { get; set; }

        [DataMember]
        public float PerDiff { get; set; }
    }
}
