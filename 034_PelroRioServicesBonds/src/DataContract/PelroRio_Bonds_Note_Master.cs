/*
 * Holds one note record as a flat set of properties for data contract serialization. The class is
 * marked [DataContract] and every property carries [DataMember], so all of them are serialized and
 * nothing else is. There is no constructor, method or validation, and no property reads another,
 * so values can be set in any order and read back exactly as stored. Identifiers and counts are
 * Int64, amounts, prices and rates are double, dates are non-nullable DateTime, and flags, codes,
 * times and free text are strings that default to null.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.Bonds.DataContract
{
    /// <summary>
    /// No DataMember sets Name or Order, so each member is serialized under its exact property
    /// name, letter case included. DataContractSerializer writes such members in alphabetical
    /// order, not declaration order, so moving a property in this list changes nothing on the wire.
    /// Renaming one changes its member name, and payloads written under the old name then no longer
    /// fill it.
    /// </summary>
    [DataContract]
    internal class PelroRio_Bonds_Note_Master
    {
        /// <summary>
        /// IsRequired is left false on every member, so a payload that omits this key deserializes
        /// without error and leaves it at 0. A stored 0 and an omitted value look the same once
        /// read.
        /// </summary>
        [DataMember]
        public Int64 Note_Master_Id { get; set; }
        [DataMember]
        public string Product_Name { get; set; }
        [DataMember]
        public Int64 Template_Sr_No { get; set; }
        [DataMember]
        public string Issuer { get; set; }
        [DataMember]
        public string Asset { get; set; }
        [DataMember]
        public string Exchange { get; set; }
        [DataMember]
        public string Counterparty { get; set; }
        [DataMember]
        public string Type { get; set; }
        [DataMember]
        public string Guarantor { get; set; }
        [DataMember]
        public string RM { get; set; }
        /// <summary>
        /// Number_Of_Units is a double, so fractional unit counts such as 2.5 are kept as given;
        /// nothing here rounds them to whole units.
        /// </summary>
        [DataMember]
        public double Number_Of_Units { get; set; }
        [DataMember]
        public string Currency { get; set; }
        /// <summary>
        /// Amounts are binary floating point, so a decimal figure such as 0.1 is held only
        /// approximately, and sums of these fields can differ from exact decimal totals in the last
        /// digits.
        /// </summary>
        [DataMember]
        public double Nominal_Amount { get; set; }
        /// <summary>
        /// DateTime is a value type, so a date the payload does not carry reads back as
        /// DateTime.MinValue rather than null. Readers must treat that value as unset, and this
        /// applies to every DateTime member in the class.
        /// </summary>
        [DataMember]
        public DateTime Trade_Date { get; set; }
        [DataMember]
        public DateTime Strike_Date { get; set; }
        [DataMember]
        public DateTime Valuation_Date { get; set; }
        [DataMember]
        public DateTime Value_Date { get; set; }
        [DataMember]
        public DateTime Maturity_Date { get; set; }
        [DataMember]
        public DateTime Published_DateTime { get; set; }
        /// <summary>
        /// The type gives Tenor no unit, and nothing here converts it or links it to the Trade_Date
        /// and Maturity_Date values.
        /// </summary>
        [DataMember]
        public Int64 Tenor { get; set; }
        /// <summary>
        /// Any Int64 is accepted, including 0 and negative numbers, because the setter stores the
        /// value without checks.
        /// </summary>
        [DataMember]
        public Int64 YearBasis { get; set; }
        [DataMember]
        public double Settlement_Amount { get; set; }
        /// <summary>
        /// The formula is kept as plain text; this class neither parses it nor evaluates it against
        /// any price field.
        /// </summary>
        [DataMember]
        public string Redemption_Formula { get; set; }
        [DataMember]
        public double Profit { get; set; }
        [DataMember]
        public double Cost { get; set; }
        [DataMember]
        public double Issue_Price { get; set; }
        [DataMember]
        public double Strike_Price { get; set; }
        [DataMember]
        public double Dealer_Price { get; set; }
        [DataMember]
        public double Customer_Price { get; set; }
        [DataMember]
        public double Current_Spot { get; set; }
        [DataMember]
        public double Published_Spot { get; set; }
        /// <summary>
        /// Percentage-style doubles, here and in the _PC members, carry no fixed scale in the type,
        /// so 5 and 0.05 are both stored unchanged. Producer and reader have to agree on the scale
        /// themselves.
        /// </summary>
        [DataMember]
        public double Strike_Price_Percentage { get; set; }
        [DataMember]
        public double Interest_Rate { get; set; }
        [DataMember]
        public double Participation_Rate { get; set; }
        /// <summary>
        /// The minimum and maximum issue sizes are independent setters, so a record can hold a
        /// minimum above its maximum; this class never compares the pair.
        /// </summary>
        [DataMember]
        public double Minimum_Issue_Size { get; set; }
        [DataMember]
        public double Maximum_Issue_Size { get; set; }
        [DataMember]
        public double Minimum_Investment_Amount { get; set; }
        [DataMember]
        public double Minimum_Subsequent_Amount { get; set; }
        [DataMember]
        public double Denomination { get; set; }
        [DataMember]
        public double Capital_Guaranteed_Amount { get; set; }
        [DataMember]
        public double Principal_Protected_Amount { get; set; }
        [DataMember]
        public double Note_Delta { get; set; }
        /// <summary>
        /// Yes/no flags ending in _YN or _YN_Flag are strings, not bool. Any text, in any case, or
        /// null is stored as sent, so a reader that compares against one spelling will not match
        /// another.
        /// </summary>
        [DataMember]
        public string Tranche_YN_Flag { get; set; }
        [DataMember]
        public DateTime Launch_Date { get; set; }
        [DataMember]
        public string Launched_By { get; set; }
        /// <summary>
        /// Open_Date and Close_Date are set separately and nothing keeps Open_Date before
        /// Close_Date; an unset one reads as DateTime.MinValue.
        /// </summary>
        [DataMember]
        public DateTime Open_Date { get; set; }
        [DataMember]
        public DateTime Close_Date { get; set; }
        [DataMember]
        public double Capital_Protected_PC { get; set; }
        [DataMember]
        public double Indicative_Participation_Rate { get; set; }
        [DataMember]
        public double Actual_Participation_Rate { get; set; }
        [DataMember]
        public string AllowExtensionOfOffer_YN { get; set; }
        [DataMember]
        public string Callable_YN { get; set; }
        [DataMember]
        public double Customer_Yield { get; set; }
        [DataMember]
        public double Internal_Cost { get; set; }
        [DataMember]
        public string GFM_Distributors { get; set; }
        [DataMember]
        public string Discounted_YN { get; set; }
        [DataMember]
        public string PreHedged_YN { get; set; }
        [DataMember]
        public string AssetClass { get; set; }
        /// <summary>
        /// Entity_ID and NM_Entity_ID further down are separate Int64 members, each serialized
        /// under its own name, and this class does not copy one into the other.
        /// </summary>
        [DataMember]
        public Int64 Entity_ID { get; set; }
        [DataMember]
        public double Trigger_Amount_Warning { get; set; }
        [DataMember]
        public double Minimum_Tolerence_Amount { get; set; }
        [DataMember]
        public double Maximum_Tolerence_Amount { get; set; }
        [DataMember]
        public Int64 Template_ID { get; set; }
        [DataMember]
        public string Remarks { get; set; }
        /// <summary>
        /// Each audit pair pairs a string actor with a DateTime stamp. Because they are separate
        /// members, a payload can carry one half without the other, leaving a null name or a
        /// MinValue time.
        /// </summary>
        [DataMember]
        public string Active_YN_Flag { get; set; }
        [DataMember]
        public string Verify_YN_Flag { get; set; }
        [DataMember]
        public string Created_By { get; set; }
        [DataMember]
        public DateTime Created_At { get; set; }
        [DataMember]
        public string Verified_By { get; set; }
        [DataMember]
        public DateTime Verified_At { get; set; }
        [DataMember]
        public string Deactivated_By { get; set; }
        [DataMember]
        public DateTime Deactivated_At { get; set; }
        /// <summary>
        /// The numbered Misc members are free-text slots. The class attaches no meaning or format
        /// to them and serializes them like any other string.
        /// </summary>
        [DataMember]
        public string Misc1 { get; set; }
        [DataMember]
        public string Misc2 { get; set; }
        [DataMember]
        public string Misc3 { get; set; }
        [DataMember]
        public string Misc4 { get; set; }
        [DataMember]
        public string Misc5 { get; set; }
        [DataMember]
        public double ThresholdAmountForNonAICustomer { get; set; }
        [DataMember]
        public string Accredited_Investor_YN { get; set; }
        [DataMember]
        public double PerUnit_Equivalent_Amount { get; set; }
        [DataMember]
        public string Misc6 { get; set; }
        [DataMember]
        public string Product_Type_To_Automate { get; set; }
        [DataMember]
        public string Certificate_YN { get; set; }
        [DataMember]
        public string Sub_Entity_Code { get; set; }
        [DataMember]
        public string Principal_Exchange_YN { get; set; }
        [DataMember]
        public double Maximum_Certificate_Amount { get; set; }
        [DataMember]
        public string Secret_Key2 { get; set; }
        [DataMember]
        public string Secret_key1 { get; set; }
        [DataMember]
        public string Organization_Code1 { get; set; }
        [DataMember]
        public string Organization_Code2 { get; set; }
        [DataMember]
        public DateTime Date_Of_SC_Approval { get; set; }
        [DataMember]
        public string Transferable_YN_Flag { get; set; }
        [DataMember]
        public string Strategy_Code { get; set; }
        [DataMember]
        public string Product_Type { get; set; }
        [DataMember]
        public DateTime Debit_CutOff_Date { get; set; }
        [DataMember]
        public string Withholding_Tax_Applicable_YN { get; set; }
        /// <summary>
        /// The offset and frequency values are strings, so numeric content such as a day count is
        /// not parsed or range-checked when a payload is read.
        /// </summary>
        [DataMember]
        public string Callable_Offset_Days { get; set; }
        [DataMember]
        public string Puttable_Offset_Days { get; set; }
        [DataMember]
        public string Callable_Frequency { get; set; }
        [DataMember]
        public string Puttable_Frequency { get; set; }
        /// <summary>
        /// The callable and puttable schedule start and end dates are four independent members, and
        /// the order of start before end is not enforced here.
        /// </summary>
        [DataMember]
        public DateTime Callable_Schedule_StartDate { get; set; }
        [DataMember]
        public DateTime Puttable_Schedule_StartDate { get; set; }
        [DataMember]
        public DateTime Callable_Schedule_EndDate { get; set; }
        [DataMember]
        public DateTime Puttable_Schedule_EndDate { get; set; }
        [DataMember]
        public string Prematured_YN { get; set; }
        [DataMember]
        public string Coupon_Payment_YN { get; set; }
        [DataMember]
        public string Coupon_PaymentType { get; set; }
        [DataMember]
        public DateTime Holding_Date { get; set; }
        [DataMember]
        public string Product_Risk_Profile { get; set; }
        [DataMember]
        public DateTime Product_Risk_Profile_UpdateAt { get; set; }
        [DataMember]
        public string Product_Risk_Profile_UpdateBy { get; set; }
        [DataMember]
        public string Product_Bundle_Code { get; set; }
        [DataMember]
        public string Product_Bundle_Name { get; set; }
        [DataMember]
        public string Product_Bundle_by { get; set; }
        [DataMember]
        public DateTime Product_Bundle_At { get; set; }
        [DataMember]
        public double Rocommended_Price { get; set; }
        [DataMember]
        public double volatility { get; set; }
        [DataMember]
        public double returns { get; set; }
        [DataMember]
        public string Flow_YN { get; set; }
        [DataMember]
        public string Rocommended_By { get; set; }
        [DataMember]
        public string Benchmark_ID { get; set; }
        /// <summary>
        /// Unlike the other audit times, this member is a string, so its content passes through as
        /// text with no DateTime conversion on read or write.
        /// </summary>
        [DataMember]
        public string Rocommended_at { get; set; }
        [DataMember]
        public string ScenarioParameters { get; set; }
        [DataMember]
        public DateTime LatestUnwindCreatedAt { get; set; }
        [DataMember]
        public string LatestUnwindCreatedBy { get; set; }
        [DataMember]
        public string LatestUnwindSerialNo { get; set; }
        [DataMember]
        public string LatestUnwindActiveYN { get; set; }
        [DataMember]
        public string denomination_Ccy { get; set; }
        [DataMember]
        public double Note_Product_Rating { get; set; }
        [DataMember]
        public string ISIN { get; set; }
        [DataMember]
        public string C_Note_Currency { get; set; }
        [DataMember]
        public double C_Interest_Rate_PA { get; set; }
        [DataMember]
        public double C_Lot_Size { get; set; }
        [DataMember]
        public string C_Note_Delivery { get; set; }
        [DataMember]
        public double C_Note_Strike_PC { get; set; }
        [DataMember]
        public double C_Note_Barrier_PC { get; set; }
        [DataMember]
        public string C_YN_Direct_Deal { get; set; }
        [DataMember]
        public string C_YN_Order_Input { get; set; }
        [DataMember]
        public string C_YN_Note_Master { get; set; }
        [DataMember]
        public string C_YN_Auto_Rules { get; set; }
        [DataMember]
        public string C_Settled_IN { get; set; }
        [DataMember]
        public Int64 C_Fixing_Start_Point64 { get; set; }
        [DataMember]
        public Int64 C_Fixing_End_Point64 { get; set; }
        [DataMember]
        public DateTime C_Fixing_Start_Date { get; set; }
        [DataMember]
        public DateTime C_Fixing_End_Date { get; set; }
        [DataMember]
        public double ORD_INTEREST_PC_PA { get; set; }
        [DataMember]
        public double DEPO_INTEREST_PC_PA { get; set; }
        [DataMember]
        public double AMT_VOLATILITY_PC { get; set; }
        [DataMember]
        public double STRIKE_VOLATILITY_PC { get; set; }
        [DataMember]
        public double AMT_VOLATILITY2_PC { get; set; }
        [DataMember]
        public double Dividend_PC { get; set; }
        [DataMember]
        public Int64 OptionDays { get; set; }
        [DataMember]
        public string Exotic_Type { get; set; }
        [DataMember]
        public string Exotic_Remark { get; set; }
        [DataMember]
        public string Exotic_Misc1 { get; set; }
        [DataMember]
        public string Exotic_Misc2 { get; set; }
        [DataMember]
        public string Exotic_Misc3 { get; set; }
        [DataMember]
        public string Exotic_Misc4 { get; set; }
        [DataMember]
        public DateTime Restructuring_Offer_start { get; set; }
        [DataMember]
        public DateTime Restructuring_Offer_end { get; set; }
        [DataMember]
        public Int64 Restructure_Parent_NM_Id { get; set; }
        [DataMember]
        public double IPO_Bid_Price_Upper { get; set; }
        /// <summary>
        /// Time windows and their From/To bounds are strings, so the serializer accepts any text
        /// for them and imposes no time format.
        /// </summary>
        [DataMember]
        public string dealing_online_time_window { get; set; }
        [DataMember]
        public string dealing_phone_time_window { get; set; }
        [DataMember]
        public string Dealing_Phone_From { get; set; }
        [DataMember]
        public string Dealing_Phone_To { get; set; }
        /// <summary>
        /// Max is declared before Min here, but the wire order is alphabetical, so declaration
        /// order has no effect on the serialized output.
        /// </summary>
        [DataMember]
        public double Dealing_Phone_Order_Max { get; set; }
        [DataMember]
        public double Dealing_Phone_Order_Min { get; set; }
        [DataMember]
        public string Dealing_Online_From { get; set; }
        [DataMember]
        public string Dealing_Online_To { get; set; }
        [DataMember]
        public double Dealing_Online_Order_Max { get; set; }
        [DataMember]
        public double Dealing_Online_Order_Min { get; set; }
        [DataMember]
        public double Base_Equivalent_Margin { get; set; }
        [DataMember]
        public double Base_Equivalent_Amount { get; set; }
        [DataMember]
        public double Latest_Spot_Traded { get; set; }
        [DataMember]
        public double Previous_Spot_Bid { get; set; }
        [DataMember]
        public double Previous_Spot_Ask { get; set; }
        [DataMember]
        public double Previous_Spot_Traded { get; set; }
        [DataMember]
        public double Daily_High { get; set; }
        [DataMember]
        public double Daily_Low { get; set; }
        [DataMember]
        public double Daily_Open { get; set; }
        [DataMember]
        public double Previous_Close { get; set; }
        [DataMember]
        public double Latest_Bid_Quantity { get; set; }
        [DataMember]
        public double Latest_Ask_Quantity { get; set; }
        [DataMember]
        public string Order_Type { get; set; }
        [DataMember]
        public string Order_Expiry { get; set; }
        [DataMember]
        public string Order_Trigger_Price { get; set; }
        /// <summary>
        /// Both protocol messages are carried as raw strings; nothing in this class parses, splits
        /// or checks their fields.
        /// </summary>
        [DataMember]
        public string Outgoing_FIX_Message { get; set; }
        [DataMember]
        public string Incoming_FIX_Message { get; set; }
        [DataMember]
        public double NM_Watch_Level_Target { get; set; }
        [DataMember]
        public double NM_Watch_Level_Market { get; set; }
        [DataMember]
        public string NM_Watch_Underlying_Code { get; set; }
        [DataMember]
        public string NM_Pricing_Preference { get; set; }
        [DataMember]
        public string NM_Pricing_Response { get; set; }
        [DataMember]
        public string Option_cut { get; set; }
        /// <summary>
        /// The class does not convert between local time and UTC. Each DateTime is serialized with
        /// whatever Kind the producer gave it, and reads back with that same Kind.
        /// </summary>
        [DataMember]
        public DateTime Local_Business_Date { get; set; }
        [DataMember]
        public DateTime Local_Creation_Time { get; set; }
        [DataMember]
        public Int64 Note_Risk_Score { get; set; }
        [DataMember]
        public double Rebate { get; set; }
        [DataMember]
        public double NM_Previous_Effective_Coupon { get; set; }
        [DataMember]
        public double NM_Effective_Coupon { get; set; }
        [DataMember]
        public double Ordinary_Int_Amt { get; set; }
        [DataMember]
        public string NM_Airbag_PC { get; set; }
        [DataMember]
        public string NM_Airbag_Type { get; set; }
        [DataMember]
        public string NM_Put_strike { get; set; }
        [DataMember]
        public string NM_Other_Features { get; set; }
        [DataMember]
        public string NM_KnockIn { get; set; }
        [DataMember]
        public string NM_Accrual_strike { get; set; }
        [DataMember]
        public string Rebate_Type { get; set; }
        [DataMember]
        public string IR_Callable_YN { get; set; }
        [DataMember]
        public double Fixed_Coupon { get; set; }
        [DataMember]
        public double Coupon_Factor { get; set; }
        [DataMember]
        public double Coupon_Floor { get; set; }
        [DataMember]
        public double Coupon_Cap { get; set; }
        [DataMember]
        public string Price_Updated_YN { get; set; }
        [DataMember]
        public string Note_KO_Frequency_Type { get; set; }
        [DataMember]
        public double Daily_Accumalation_Equities { get; set; }
        /// <summary>
        /// Guaranteed_Days is a double, so it can hold a fractional day count, unlike the Int64 day
        /// and count members such as OptionDays.
        /// </summary>
        [DataMember]
        public double Guaranteed_Days { get; set; }
        /// <summary>
        /// A ratio stored as a string is not numeric-checked; readers have to parse it themselves
        /// and handle text that is not a number.
        /// </summary>
        [DataMember]
        public string Leverage_ratio { get; set; }
        [DataMember]
        public double MaxNoAcc_days { get; set; }
        [DataMember]
        public string NORM_IF { get; set; }
        [DataMember]
        public string NORM_PAIR { get; set; }
        [DataMember]
        public double NORM_FXRate { get; set; }
        [DataMember]
        public string Product_Display_Name { get; set; }
        [DataMember]
        public DateTime times { get; set; }
        [DataMember]
        public double Accrued_Int { get; set; }
        [DataMember]
        public string Last_Active_YN_Flag { get; set; }
        [DataMember]
        public string Note_Tree_Display_Sequence { get; set; }
        [DataMember]
        public string SpotLimit { get; set; }
        [DataMember]
        public DateTime LatestUnwindRejectedAt { get; set; }
        [DataMember]
        public string LatestUnwindRejectedBy { get; set; }
        [DataMember]
        public string FX1 { get; set; }
        [DataMember]
        public string Recommend_YN { get; set; }
        [DataMember]
        public Int64 Note_Price_Link { get; set; }
        [DataMember]
        public string C_Fixing_Frequency { get; set; }
        [DataMember]
        public DateTime C_Fixing_Date { get; set; }
        /// <summary>
        /// Member names are case-sensitive on the wire. Latest_Spot_Bid and latest_spot_ask are
        /// matched by exactly the casing shown, so a payload using another casing leaves them at 0.
        /// </summary>
        [DataMember]
        public double Latest_Spot_Bid { get; set; }
        [DataMember]
        public double latest_spot_ask { get; set; }
        [DataMember]
        public Int64 Freq_Count { get; set; }
        [DataMember]
        public string Series_No { get; set; }
        [DataMember]
        public double Target_Coupon { get; set; }
        [DataMember]
        public double Upfront { get; set; }
        [DataMember]
        public string Coupon_Frequency { get; set; }
        [DataMember]
        public string Note_Issuer_Type { get; set; }
        [DataMember]
        public string CutOff_Time { get; set; }
        [DataMember]
        public string Note_Hedged_YN { get; set; }
        [DataMember]
        public DateTime record_date { get; set; }
        [DataMember]
        public string Curve_Code { get; set; }
        [DataMember]
        public double Credit_Spread { get; set; }
        [DataMember]
        public string PromotionYN { get; set; }
        [DataMember]
        public DateTime Last_Updated_At { get; set; }
        [DataMember]
        public string Last_Updated_By { get; set; }
        [DataMember]
        public string C_Settlement_Frequency { get; set; }
        [DataMember]
        public string SoftLimit { get; set; }
        [DataMember]
        public DateTime NM_Last_Coupon_Date { get; set; }
        [DataMember]
        public DateTime NM_Next_Coupon_Date { get; set; }
        [DataMember]
        public string Note_Issuer_Date_Offset { get; set; }
        [DataMember]
        public string Restructured_YN { get; set; }
        [DataMember]
        public string NM_Custodian { get; set; }
        [DataMember]
        public string NM_Country { get; set; }
        [DataMember]
        public string Index_Name { get; set; }
        [DataMember]
        public string Curve_Name { get; set; }
        /// <summary>
        /// Spread_bps is text, while Credit_Spread above is a double. They are separate members,
        /// and nothing here converts or reconciles one against the other.
        /// </summary>
        [DataMember]
        public string Spread_bps { get; set; }
        [DataMember]
        public string VariablePriceYN { get; set; }
        [DataMember]
        public string Recommandation_Direction { get; set; }
        /// <summary>
        /// CUSIP, like ISIN above, is stored as plain text with no length or check-digit
        /// validation.
        /// </summary>
        [DataMember]
        public string CUSIP { get; set; }
        [DataMember]
        public double Bond_Cust_Sell_Limit { get; set; }
        [DataMember]
        public double Bond_Cust_Buy_Limit { get; set; }
        [DataMember]
        public string Holiday_CCY { get; set; }
        [DataMember]
        public string Reference_Number { get; set; }
        [DataMember]
        public double Note_Board_Rate { get; set; }
        [DataMember]
        public string AllowOfferExtension { get; set; }
        [DataMember]
        public DateTime LatestUnwindVerifiedAt { get; set; }
        [DataMember]
        public string LatestUnwindVerifiedBy { get; set; }
        [DataMember]
        public string Soft_Tenor { get; set; }
        [DataMember]
        public string Termsheet_Name { get; set; }
        [DataMember]
        public Int64 Link_No { get; set; }
        [DataMember]
        public string NM_Sn_Code_All { get; set; }
        [DataMember]
        public string NM_NOTE_SOURCE { get; set; }
        [DataMember]
        public string Hedging_Type { get; set; }
        [DataMember]
        public string Redemption_Basis { get; set; }
        [DataMember]
        public double Max_Orders_Per_Product { get; set; }
        [DataMember]
        public Int64 NM_Entity_ID { get; set; }
        [DataMember]
        public DateTime C_Trade_Date { get; set; }
        [DataMember]
        public DateTime C_Value_Date { get; set; }
        [DataMember]
        public DateTime C_Maturity_Date { get; set; }
        [DataMember]
        public string Product_Catagory { get; set; }
        [DataMember]
        public string Note_Asset_Class { get; set; }
        [DataMember]
        public string Pricelist_YN { get; set; }
        [DataMember]
        public Int64 NM_Fixing_Source { get; set; }
        [DataMember]
        public string Order_Entry_Type { get; set; }
        [DataMember]
        public string Note_Scheme_Type { get; set; }
        [DataMember]
        public string Note_Order_Type { get; set; }
        [DataMember]
        public DateTime Exotic_Date1 { get; set; }
        [DataMember]
        public DateTime Exotic_Date2 { get; set; }
        [DataMember]
        public DateTime Exotic_Date3 { get; set; }
        [DataMember]
        public string Exotic_Misc5 { get; set; }
        [DataMember]
        public double NM_Counterparty_Upfront { get; set; }
        [DataMember]
        public Int64 C_Document_Template_ID { get; set; }
        [DataMember]
        public string RecepieFlag { get; set; }
        [DataMember]
        public string ZeroCost_YN { get; set; }
        [DataMember]
        public double Note_Hedge_Amount { get; set; }
        [DataMember]
        public double Note_Hedge_Quantity { get; set; }
        /// <summary>
        /// IPO_Bid_Price_Lower pairs with IPO_Bid_Price_Upper declared far above. The class does
        /// not compare the two, so lower above upper is stored as given.
        /// </summary>
        [DataMember]
        public double IPO_Bid_Price_Lower { get; set; }
        [DataMember]
        public string Document_Uploaded_YN { get; set; }
        [DataMember]
        public DateTime Document_Uploaded_At { get; set; }
        [DataMember]
        public string Document_Uploaded_By { get; set; }
        [DataMember]
        public Byte Document_File { get; set; }
        [DataMember]
        public string Document_File_Name { get; set; }
        [DataMember]
        public string Document_File_Path { get; set; }
        [DataMember]
        public string Document_File_Extension { get; set; }
        [DataMember]
        public string Yield_Rounding { get; set; }
        [DataMember]
        public string Corr_China_Mkt_Crash { get; set; }
        [DataMember]
        public string Corr_Fed_Interest_Hike { get; set; }
        [DataMember]
        public string Corr_Greece_Default { get; set; }
        [DataMember]
        public string Hedge_Position { get; set; }
        [DataMember]
        public string Inventory_type { get; set; }
        [DataMember]
        public string LipperFeed_YN { get; set; }
        [DataMember]
        public string MarketScenario { get; set; }
        [DataMember]
        public double MarketScenario_Correlarion { get; set; }
        [DataMember]
        public string NM_CUSTOMER_TIER { get; set; }
        [DataMember]
        public string Notional_band { get; set; }
        [DataMember]
        public double PREM_PAYABLE_PC { get; set; }
        [DataMember]
        public double PREM_RECEIVABLE_PC { get; set; }
        /// <summary>
        /// Rm_id is an Int64 and RM is a string. They are unrelated members in this class, and
        /// neither is derived from the other.
        /// </summary>
        [DataMember]
        public Int64 Rm_id { get; set; }
        [DataMember]
        public Int64 Template_Instance { get; set; }
        [DataMember]
        public string Redemption_CutoffTime { get; set; }
        [DataMember]
        public string CustomTypeTradability { get; set; }
        [DataMember]
        public string Minimum_Redemption { get; set; }
        /// <summary>
        /// A member added after this one stays compatible in both directions. Older payloads lack
        /// it and leave it at its default, and DataContractSerializer readers built without it skip
        /// the unknown element. The class does not implement IExtensibleDataObject, so such unknown
        /// data is dropped rather than kept for a round trip.
        /// </summary>
        [DataMember]
        public string Redemption_Settlement { get; set; }
    }
}
