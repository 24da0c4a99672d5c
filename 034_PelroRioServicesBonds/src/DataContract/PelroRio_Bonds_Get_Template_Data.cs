/*
 * Carries one flat record of named fields as public get/set auto-properties, in text,
 * single-precision, double, short and DateTime types. There is no constructor logic, validation or
 * method, so whatever a producer assigns is exactly what gets serialized, and no field depends on
 * another. Every property is opted in with DataMember and the class declares nothing else, so the
 * serializer moves all of them. Fields may be set and read in any order.
 */
using System;

namespace PelroRio.Services.Bonds.DataContract
{
    /// <summary>
    /// With no Name or Namespace given, the contract name is the class name and its XML namespace
    /// is built from the CLR namespace. Renaming or moving the class therefore changes the contract
    /// that clients bind to.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class PelroRio_Bonds_Get_Template_Data
    {
        /// <summary>
        /// No member sets Name or Order. Each element is named exactly as its property, and members
        /// are emitted in ordinal alphabetical order, not file order: ACUITE is written before
        /// AMT_ISSUED, and CALLED before CALLED_DT. Renaming any property renames its element on
        /// the wire.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TICKERCODE { get; set; }
        /// <summary>
        /// IsRequired is left false on every member, so a message that omits an element still
        /// deserializes. The property then keeps its default: null for strings, 0 for numbers,
        /// DateTime.MinValue for dates.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ID_BB_GLOBAL { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PRODUCTSUBTYPE { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string STATUS { get; set; }
        /// <summary>
        /// EmitDefaultValue keeps its default of true, so a null string is still written as a nil
        /// element rather than left out.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SECTOR { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ISSUER { get; set; }
        /// <summary>
        /// A float holds about seven significant digits, so 0.1 is stored as the nearest single
        /// value and reads as 0.100000001490116 once widened to double.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public float LTV_Perc { get; set; }
        /// <summary>
        /// A short limits this to -32768 through 32767. Assigning an int needs an explicit cast,
        /// which wraps in an unchecked context: 40000 becomes -25536.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public short PRR_LEV { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public float Reoffer_Price { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public float Rebate { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OptionDeferral { get; set; }
        /// <summary>
        /// Above 16,777,216, float spacing exceeds 1, so not every integer is exact. An amount of
        /// 123456789 is kept as 123456792, because the spacing there is 8.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public float AMT_ISSUED { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public float AMT_OUTSTANDING { get; set; }
        /// <summary>
        /// Held as text, so whatever string the sender supplies is passed through here unparsed and
        /// unchecked.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FLT_BENCH_MULTIPLIER { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string REFERENCE_INDEX { get; set; }
        /// <summary>
        /// DateTime is a non-nullable struct, so an unset date is DateTime.MinValue. A receiver
        /// cannot tell an absent date from one explicitly set to that value.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime NXT_REFIX_DT { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string REFIX_FREQ { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime FIRST_SETTLE_DT { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime FIRST_CPN_DT { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime INT_ACC_DT { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime GILTS_EX_DVD_DT { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime CALC_MATURITY { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime STEPUP_DT { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime WORKOUT_DT_BID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DAYS_TO_SETTLE { get; set; }
        /// <summary>
        /// Flag-like members such as this are strings, not bool. The class accepts any text,
        /// including null or empty, and gives no meaning to particular values.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CALLABLE { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CALL_FEATURE { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime NXT_CALL_DT { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public float NXT_CALL_PX { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime NXT_PAR_CALL_DT { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PCT_PAR_QUOTED { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PAR_AMT { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public float REDEMP_VAL { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public float STEPUP_CPN { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public float WORKOUT_PX_BID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PUTABLE { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PUT_FEATURE { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime NXT_PUT_DT { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public float NXT_PUT_PX { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime NXT_PAR_PUT_DT { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string REDEMP_CRNCY { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TRADE_CRNCY { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Subordinated_YN { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Convertible_YN { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IS_PERPETUAL { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EXCHANGEABLE { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EXTENDIBLE { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string US_Source_YN { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string High_Yield_YN { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Unrated_YN { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Deferred_Interest_Payment { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DUAL_CRNCY { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SINKABLE { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime NXT_SINK_DT { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public float NXT_SINK_AMT { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Remarks { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Geography { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string COLLAT_TYP { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CALC_TYP_DES { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CNTRY_OF_INCORPORATION { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string COUNTRY { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Product_risk_rating { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MIN_PIECE { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MIN_INCREMENT { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public float YLD_YTC_ASK { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public float YLD_YTP_ASK { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FITCH_RATE { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public float YLD_CNV_ASK { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CPN_TYP { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public float YLD_YTM_ASK { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public float YLD_YTM_BID { get; set; }
        /// <summary>
        /// Bid and ask prices are independent floats. Nothing keeps PX_BID at or below PX_ASK or
        /// ties either to the yield members.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public float PX_BID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public float PX_ASK { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MTY_TYP { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PX_DIRTY_CLEAN { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RESET_IDX { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BASIC_SPREAD { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CALLED { get; set; }
        /// <summary>
        /// Unlike the DateTime members, this date-named field is a string. Its format is whatever
        /// the producer writes, and no parsing happens here.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CALLED_DT { get; set; }

        /// <summary>
        /// A blank line does not group members on the wire. Without Order, these members merge into
        /// the same alphabetical sequence as the rest.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public float Sinking_Fund_Factor { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public float LTV2_Perc { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Product_Section { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Investment_Objective { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Execution_Only { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RMB { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Early_Call { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Pref_Capital_Sec { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CH_37 { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Loss_Absorption { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OPICS_Setup_Cmpltd { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Sharia_Compliance_Flag { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Restricted_Nations { get; set; }

        /// <summary>
        /// The rating and outlook members are separate free-form strings. Nothing pairs a rating
        /// with its outlook or checks that both are set together.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()] 
        public string IndiaRatings { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BrickworksRating { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SMERARating { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ACUITE { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OtherRating { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MoodysOutLook { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SPOutlook { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FitchOutlook { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IndiaOutlook { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BrickworksOutlook { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SMERAOutLook { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ACUITEOutlook { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Call_Notification_Time { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Put_Notification_Time { get; set; }
        /// <summary>
        /// DataContractSerializer writes a Utc value with a Z suffix, a Local one with its offset
        /// and an Unspecified one with neither. The Kind set by the producer therefore shapes what
        /// the receiver gets.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime Pay_In_date { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Coupon_Step_Up { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Step_Up_Coupon_Rate { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Step_Down_Coupon_Rate { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Registrar { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IssueMode { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TradingMode { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Depository { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Settlement_Through { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Record_Days { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Trustee { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Seniority { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Placement { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ListedYN { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TaxableYN { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime DeemAllotDate { get; set; }
        /// <summary>
        /// These two are double, not float, giving about 15 to 16 significant digits. 123456789.25
        /// is held exactly here, whereas a float would round it to 123456792.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double PrincipleRepaid { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double InterestRepaid { get; set; }
    }
}
