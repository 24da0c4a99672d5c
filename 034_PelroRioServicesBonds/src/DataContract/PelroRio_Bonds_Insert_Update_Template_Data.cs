/*
 * A single wide data contract that carries one record, mixing string, int, double, float and
 * non-nullable DateTime members, with no logic of its own. DataContractSerializer writes each
 * member under its exact property name, so any rename, including a change of case, changes what
 * callers send and receive. Members missing from an incoming message keep their type default: null
 * for strings, 0 for numbers and DateTime.MinValue for dates. An unset date therefore cannot be
 * told apart from that value.
 */
using System;
using System.Runtime.Serialization;
namespace PelroRio.Services.Bonds.DataContract
{
    /// <summary>
    /// No Name or Namespace is set, so the contract takes the class name and a namespace built from
    /// the CLR namespace; moving or renaming the class changes the contract. No member sets Order,
    /// so members are written in alphabetical order rather than declaration order: Template_SR_No,
    /// declared first, comes after Status in the serialized output.
    /// </summary>
    [DataContract]
   public class PelroRio_Bonds_Insert_Update_Template_Data
    {
        /// <summary>
        /// Both int members read 0 when absent, which looks the same as an explicit zero.
        /// </summary>
        [DataMember]
        public int Template_SR_No { get; set; }
        [DataMember]
        public int Template_ID { get; set; }
        [DataMember]
        public string PRODUCTSUBTYPE { get; set; }
        [DataMember]
        public string Product_Name { get; set; }
        [DataMember]
        public string ISINCode { get; set; }
        [DataMember]
       public string ISSUER { get; set; }
        [DataMember]
        public string Basis { get; set; }
        /// <summary>
        /// Issue_Date is a separate member from ISSUE_DT further down; the class does not keep the
        /// two equal, so each must be set on its own.
        /// </summary>
        [DataMember]
        public DateTime Issue_Date { get; set; }
        /// <summary>
        /// Offer_Start and Offer_End are strings, unlike the DateTime members nearby, so their text
        /// is carried without parsing or range checks.
        /// </summary>
        [DataMember]
        public string Offer_Start { get; set; }
        [DataMember]
        public DateTime Maturity_Date { get; set; }
        /// <summary>
        /// Previous_Coupon_Date is a string while Next_Coupon_Date is a DateTime, so code that
        /// compares them must convert one of them first.
        /// </summary>
        [DataMember]
        public string Previous_Coupon_Date { get; set; }
        [DataMember]
        public DateTime Next_Coupon_Date { get; set; }
        [DataMember]
        public string Offer_End { get; set; }
        [DataMember]
       public string Frequency { get; set; }
        /// <summary>
        /// Limit_Amount and the two members after it are doubles, with about 15 to 16 significant
        /// digits, so an amount in the billions still keeps its cents.
        /// </summary>
        [DataMember]
        public double Limit_Amount { get; set; }
        [DataMember]
        public double Bid_YTC { get; set; }
        [DataMember]
        public double Offer_YTC { get; set; }
        /// <summary>
        /// Initial_Spread, Step_Up_Margin and Swap_Offer_Rate are strings, not numbers; any text is
        /// accepted, including an empty one, and nothing here converts it.
        /// </summary>
        [DataMember]
        public string Initial_Spread { get; set; }
        [DataMember]
        public string Step_Up_Margin { get; set; }
        [DataMember]
        public string Swap_Offer_Rate { get; set; }
        [DataMember]
        public DateTime First_Call_Date { get; set; }
        [DataMember]
        public DateTime Step_Up_Date { get; set; }
        [DataMember]
        public string Initial_Distribution_Rate { get; set; }
        [DataMember]
        public DateTime Distribution_Payment_Date { get; set; }
        [DataMember]
        public string Reference_Share_Price { get; set; }
        /// <summary>
        /// The serialized name is the property name exactly as spelled here, so a client must match
        /// Coversion_Premium letter for letter.
        /// </summary>
        [DataMember]
        public string Coversion_Premium { get; set; }
        [DataMember]
        public string Conversion_Ratio { get; set; }
        [DataMember]
        public string Conversion_Price { get; set; }
        [DataMember]
        public double Face_Value { get; set; }
        [DataMember]
        public string Underlying_Asset { get; set; }
        [DataMember]
        public string Call_Price { get; set; }
        /// <summary>
        /// No_of_Shares is a double, so a fractional quantity such as 10.5 is kept, while
        /// Number_Of_Units below is a string.
        /// </summary>
        [DataMember]
        public double No_of_Shares { get; set; }
        [DataMember]
       public string CFix_Day_Basis { get; set; }
        [DataMember]
        public string C_Fixing_Frequency { get; set; }
        [DataMember]
        public string Number_Of_Units { get; set; }
        [DataMember]
        public string Misc6 { get; set; }
        /// <summary>
        /// Issuer_Name is distinct from ISSUER above; nothing in the class links them.
        /// </summary>
        [DataMember]
        public string Issuer_Name { get; set; }
        [DataMember]
        public string InstruType { get; set; }
        [DataMember]
        public DateTime Trade_Date { get; set; }
        [DataMember]
        public DateTime Value_Date { get; set; }
        [DataMember]
        public string Tenor { get; set; }
        [DataMember]
        public string Convexity { get; set; }
        [DataMember]
        public string Duration { get; set; }
        [DataMember]
       public string Mod_Duration { get; set; }
        [DataMember]
        public string Market_Ref { get; set; }
        [DataMember]
        public string WithholdingTAX { get; set; }
        [DataMember]
        public string DayBasis { get; set; }
        [DataMember]
        public string Scheme_code { get; set; }
        [DataMember]
        public string Fixing_Source { get; set; }
        [DataMember]
        public string Minimum_Issue_Size_NM { get; set; }
        [DataMember]
        public string Maximum_Issue_Size_NM { get; set; }
        /// <summary>
        /// Active_yn_flag and the other flag members ending in YN are strings rather than bool, so
        /// any text passes through unchecked instead of being limited to true and false.
        /// </summary>
        [DataMember]
        public string Active_yn_flag { get; set; }
        [DataMember]
        public string C_YN_Note_Master { get; set; }
        [DataMember]
        public DateTime Open_Date { get; set; }
        [DataMember]
        public DateTime Close_Date { get; set; }
        [DataMember]
        public string Misc1 { get; set; }
        [DataMember]
        public string YearBasis { get; set; }
        [DataMember]
        public string Misc5 { get; set; }
        [DataMember]
        public string CutOff_Time { get; set; }
        [DataMember]
        public string Denomination { get; set; }
        /// <summary>
        /// UserID and EntityID are plain strings that the sender sets; the contract itself does not
        /// fill them.
        /// </summary>
        [DataMember]
        public string UserID { get; set; }
        [DataMember]
        public string EntityID { get; set; }
        [DataMember]
        public string TICKERCODE { get; set; }
        [DataMember]
        public string ID_BB_GLOBAL { get; set; }
        [DataMember]
        public string MTY_TYP { get; set; }
        [DataMember]
        public string Status { get; set; }
        [DataMember]
        public string SECTOR { get; set; }
        /// <summary>
        /// LTV_Perc is a float with about seven significant digits, and every float member here
        /// rounds the same way: 16777217 is stored as 16777216, and 1234567.89 as 1234567.875.
        /// </summary>
        [DataMember]
        public float LTV_Perc { get; set; }
        [DataMember]
        public string PRR_LEV { get; set; }
        [DataMember]
        public string Primary_Market_YN { get; set; }
        /// <summary>
        /// Offer_end_date is a DateTime separate from the string Offer_End; serialized names are
        /// case-sensitive, so the two never collide.
        /// </summary>
        [DataMember]
        public DateTime Offer_end_date { get; set; }
        [DataMember]
        public string OptionDeferral { get; set; }
        /// <summary>
        /// Reoffer_Price and Rebate are floats while Face_Value is a double, so a value copied from
        /// the double into them can lose precision.
        /// </summary>
        [DataMember]
        public float Reoffer_Price { get; set; }
        [DataMember]
        public float Rebate { get; set; }
        /// <summary>
        /// The rating and outlook members from here through ACUITEOutlook are free text; nothing
        /// restricts them to a list of grades.
        /// </summary>
        [DataMember]
        public string MoodysRating { get; set; }
        [DataMember]
        public string SP_RATE { get; set; }
        [DataMember]
        public string FITCH_RATE { get; set; }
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
        public string GUARANTOR_NAME { get; set; }
        /// <summary>
        /// AMT_ISSUED and AMT_OUTSTANDING are doubles, but BASIC_SPREAD below is a float; using
        /// them together in arithmetic widens the float to double without restoring the digits it
        /// lost when it was stored.
        /// </summary>
        [DataMember]
        public double AMT_ISSUED { get; set; }
        [DataMember]
        public double AMT_OUTSTANDING { get; set; }
        [DataMember]
        public string RESET_IDX { get; set; }
        [DataMember]
        public float BASIC_SPREAD { get; set; }
        [DataMember]
        public string FLT_BENCH_MULTIPLIER { get; set; }
        [DataMember]
        public string REFIX_FREQ { get; set; }
        /// <summary>
        /// NXT_REFIX_DT and the DateTime members after it cannot be null, so a record with no such
        /// date still carries DateTime.MinValue for it.
        /// </summary>
        [DataMember]
        public DateTime NXT_REFIX_DT { get; set; }
        [DataMember]
        public string REFERENCE_INDEX { get; set; }
        [DataMember]
        public DateTime ISSUE_DT { get; set; }
        [DataMember]
        public DateTime FIRST_SETTLE_DT { get; set; }
        [DataMember]
        public DateTime FIRST_CPN_DT { get; set; }
        [DataMember]
        public DateTime INT_ACC_DT { get; set; }
        [DataMember]
       public DateTime GILTS_EX_DVD_DT { get; set; }
        /// <summary>
        /// NXT_CPN_DT and PREV_CPN_DT sit beside Next_Coupon_Date and Previous_Coupon_Date above
        /// but have different types; the class leaves it to callers to choose which one they read.
        /// </summary>
        [DataMember]
        public DateTime NXT_CPN_DT { get; set; }
        [DataMember]
        public DateTime PREV_CPN_DT { get; set; }
        [DataMember]
        public DateTime CALC_MATURITY { get; set; }
        [DataMember]
        public DateTime STEPUP_DT { get; set; }
        [DataMember]
        public DateTime WORKOUT_DT_BID { get; set; }
        [DataMember]
        public string DAY_CNT_DES { get; set; }
        /// <summary>
        /// DAYS_TO_SETTLE is a string, so any numeric use of it needs parsing first.
        /// </summary>
        [DataMember]
        public string DAYS_TO_SETTLE { get; set; }
        [DataMember]
        public string CALLABLE { get; set; }
        [DataMember]
        public string CALL_FEATURE { get; set; }
        [DataMember]
        public DateTime NXT_CALL_DT { get; set; }
        [DataMember]
        public DateTime NXT_PAR_CALL_DT { get; set; }
        /// <summary>
        /// NXT_CALL_PX is a float while Call_Price above is a string, and this class never compares
        /// the two or keeps them in step.
        /// </summary>
        [DataMember]
        public float NXT_CALL_PX { get; set; }
        /// <summary>
        /// PAR_AMT is text, while REDEMP_VAL, MIN_PIECE and MIN_INCREMENT are floats.
        /// </summary>
        [DataMember]
        public string PAR_AMT { get; set; }
        [DataMember]
        public float REDEMP_VAL { get; set; }
        [DataMember]
        public float MIN_PIECE { get; set; }
        [DataMember]
        public float MIN_INCREMENT { get; set; }
        [DataMember]
        public float STEPUP_CPN { get; set; }
        [DataMember]
        public float WORKOUT_PX_BID { get; set; }
        [DataMember]
        public string AI_Rounding { get; set; }
        [DataMember]
        public string PUTABLE { get; set; }
        [DataMember]
        public string PUT_FEATURE { get; set; }
        [DataMember]
        public DateTime NXT_PUT_DT { get; set; }
        [DataMember]
        public float NXT_PUT_PX { get; set; }
        [DataMember]
        public DateTime NXT_PAR_PUT_DT { get; set; }
        [DataMember]
        public string REDEMP_CRNCY { get; set; }
        [DataMember]
        public string TRADE_CRNCY { get; set; }
        [DataMember]
        public string Subordinated_YN { get; set; }
        [DataMember]
        public string Convertible_YN { get; set; }
        [DataMember]
        public string IS_PERPETUAL { get; set; }
        [DataMember]
        public string EXCHANGEABLE { get; set; }
        [DataMember]
        public string EXTENDIBLE { get; set; }
        [DataMember]
       public string US_Source_YN { get; set; }
        [DataMember]
        public string High_Yield_YN { get; set; }
        [DataMember]
        public string Unrated_YN { get; set; }
        [DataMember]
        public string Deferred_Interest_Payment { get; set; }
        [DataMember]
        public string DUAL_CRNCY { get; set; }
        [DataMember]
        public string SINKABLE { get; set; }
        [DataMember]
        public string Remarks { get; set; }
        [DataMember]
        public string MoodysGrntr { get; set; }
        [DataMember]
        public string FitchGrntr { get; set; }
        [DataMember]
        public string SPGrntr { get; set; }
        /// <summary>
        /// CPN is a float: a value such as 4.375 is stored exactly, but 4.1 is stored as about
        /// 4.0999999.
        /// </summary>
        [DataMember]
        public float CPN { get; set; }
        [DataMember]
        public string CPN_FREQ { get; set; }
        [DataMember]
        public string CPN_TYP { get; set; }
        [DataMember]
        public float PX_BID { get; set; }
        [DataMember]
        public float PX_ASK { get; set; }
        [DataMember]
        public float YLD_YTM_BID { get; set; }
        [DataMember]
        public float YLD_YTM_ASK { get; set; }
        [DataMember]
        public string PCT_PAR_QUOTED { get; set; }
        [DataMember]
        public string CRNCY { get; set; }
        [DataMember]
        public DateTime Validity_Date { get; set; }
        [DataMember]
        public DateTime NXT_SINK_DT { get; set; }
        [DataMember]
        public float NXT_SINK_AMT { get; set; }
        [DataMember]
        public string CNTRY_OF_INCORPORATION { get; set; }
        [DataMember]
        public string CALC_TYP_DES { get; set; }
        /// <summary>
        /// Created_At and Created_By are ordinary settable members, so the receiver gets whatever
        /// the sender put there.
        /// </summary>
        [DataMember]
        public DateTime Created_At { get; set; }
        [DataMember]
        public string Created_By { get; set; }
        [DataMember]
        public string HK_On_Shelf { get; set; }
        [DataMember]
        public string COUNTRY { get; set; }
        [DataMember]
        public string PX_DIRTY_CLEAN { get; set; }
        [DataMember]
        public string COLLAT_TYP { get; set; }
        /// <summary>
        /// Sinking_Fund_Factor and Ltv2_Perc are floats and round like the other float members.
        /// </summary>
        [DataMember]
        public float Sinking_Fund_Factor { get; set; }
        [DataMember]
        public float Ltv2_Perc { get; set; }
        [DataMember]
        public string Product_Section { get; set; }
        [DataMember]
        public string Investment_Objective { get; set; }
        [DataMember]
        public string NM_Execution_Only { get; set; }
        [DataMember]
        public string RMB { get; set; }
        [DataMember]
        public string Early_Call { get; set; }
        [DataMember]
        public string Pref_Capital_Sec { get; set; }
        [DataMember]
        public string CH_37 { get; set; }
        [DataMember]
        public string Loss_Absorption { get; set; }
        [DataMember]
        public string OPICS_Setup_Cmpltd { get; set; }
        [DataMember]
        public string Sharia_Compliance_Flag { get; set; }
        [DataMember]
        public string Restricted_Nation { get; set; }
        [DataMember]
        public string Bond_Type { get; set; }
        [DataMember]
        public string Call_Notification_Time { get; set; }
        [DataMember]
        public string Put_Notification_Time { get; set; }
        [DataMember]
        public DateTime Pay_In_date { get; set; }
        [DataMember]
        public string Coupon_Step_Up { get; set; }
        [DataMember]
        public string Step_Up_Coupon_Rate { get; set; }
        [DataMember]
        public string Step_Down_Coupon_Rate { get; set; }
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
        [DataMember]
        public DateTime DeemAllotDate { get; set; }
        /// <summary>
        /// PrincipleRepaid and InterestRepaid are doubles that read 0 when absent, the same value
        /// as a real zero repayment.
        /// </summary>
        [DataMember]
        public double PrincipleRepaid { get; set; }
        [DataMember]
        public double InterestRepaid { get; set; }
        /// <summary>
        /// VerificationStatus is the last declared member, but a member added after it is not
        /// appended at the end of the output, because position follows name order.
        /// </summary>
        [DataMember]
        public string VerificationStatus { get; set; }
    }
}
