/*
 * Carries one row of aggregation-monitor data across a data contract boundary. The class holds no
 * logic, and every public auto-property is marked DataMember, so DataContractSerializer writes and
 * reads each one under its property name. No member sets Order, so the serializer emits members
 * sorted by ordinal name rather than in declaration order: moving a property within the file
 * leaves the wire format unchanged, but renaming one changes it. Most values, including prices,
 * amounts, counts and some dates, are strings, so whoever fills or reads the object does the
 * parsing and formatting; only a few members are typed as int, decimal or nullable DateTime.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.MultiBlotterHedgeEntry.DataContract
{
    /// <summary>
    /// With no Name or Namespace given, the contract name is the class name and the contract
    /// namespace comes from the CLR namespace, so renaming the class or moving it changes the
    /// contract that peers must match.
    /// </summary>
    [DataContractAttribute]
    public class DC_Get_Aggregation_Monitor
    {
        /// <summary>
        /// Non-nullable int: if the element is missing when a message is read, the property stays
        /// 0, so a zero here cannot be told apart from an absent value.
        /// </summary>
        [DataMember]
        public int Note_Master_Id { get; set; }

        [DataMember]
        public string Template_Code { get; set; }

        [DataMember]
        public string PO_ID { get; set; }

        [DataMember]
        public string Product_Name { get; set; }

        [DataMember]
        public string Secret_Key1 { get; set; }

        [DataMember]
        public string Template_ID { get; set; }

        [DataMember]
        public string Template_Sr_No { get; set; }

        [DataMember]
        public string Asset { get; set; }

        [DataMember]
        public string Exchange { get; set; }

        [DataMember]
        public string Type { get; set; }

        [DataMember]
        public string Currency { get; set; }

        [DataMember]
        public string Note_Asset { get; set; }

        /// <summary>
        /// Nullable, so an unset date is written as a nil element and read back as null rather than
        /// DateTime.MinValue; the same holds for every other DateTime? member below.
        /// </summary>
        [DataMember]
        public DateTime? Trade_Date { get; set; }

        [DataMember]
        public DateTime? Value_Date { get; set; }

        /// <summary>
        /// Unlike the neighbouring dates, this one is a string, so no date parsing or checking
        /// happens during serialization and any text is accepted.
        /// </summary>
        [DataMember]
        public string Valuation_Date { get; set; }

        [DataMember]
        public DateTime? Maturity_Date { get; set; }

        /// <summary>
        /// A plain int like Note_Master_Id, so an absent value reads back as 0.
        /// </summary>
        [DataMember]
        public int Tenor { get; set; }

        /// <summary>
        /// Under ordinal sorting, lower-case names sort after every name that starts with an
        /// upper-case letter, so misc6 is written near the end of the message even though it is
        /// declared early.
        /// </summary>
        [DataMember]
        public string misc6 { get; set; }

        /// <summary>
        /// The only decimal member: decimal keeps exact base-10 digits, so a value like 102.5
        /// round-trips without binary rounding, while the string price members that follow carry
        /// whatever text they were given.
        /// </summary>
        [DataMember]
        public decimal Strike_Price_Percentage { get; set; }

        /// <summary>
        /// Prices and yields are strings, so a value such as "101.25" passes through verbatim, and
        /// this class does not normalise culture-dependent formatting such as a comma versus a dot
        /// decimal separator.
        /// </summary>
        [DataMember]
        public string Customer_Price { get; set; }

        [DataMember]
        public string Dealer_Price { get; set; }

        [DataMember]
        public string Customer_Yield { get; set; }

        [DataMember]
        public string Dealer_Yield { get; set; }

        [DataMember]
        public string Internal_Cost { get; set; }

        [DataMember]
        public string Minimum_Issue_Size { get; set; }

        [DataMember]
        public string Maximum_Issue_Size { get; set; }

        [DataMember]
        public string Minimum_Tolerence_Amount { get; set; }

        [DataMember]
        public string Maximum_Tolerence_Amount { get; set; }

        [DataMember]
        public string Trigger_Amount_Warning { get; set; }

        [DataMember]
        public string PerUnit_Equivalent_Amount { get; set; }

        /// <summary>
        /// Members ending in YN or YN_Flag are plain strings with no restriction on their content,
        /// so any value, including null or empty, serializes without error.
        /// </summary>
        [DataMember]
        public string Active_YN_Flag { get; set; }

        [DataMember]
        public string Verify_YN_Flag { get; set; }

        [DataMember]
        public string Tranche_YN_Flag { get; set; }

        [DataMember]
        public DateTime? Launch_Date { get; set; }

        [DataMember]
        public DateTime? Open_Date { get; set; }

        [DataMember]
        public DateTime? Close_Date { get; set; }

        [DataMember]
        public string PreHedged_YN { get; set; }

        [DataMember]
        public string Created_By { get; set; }

        /// <summary>
        /// Nullable timestamp; Created_By beside it is a separate string, and nothing in the class
        /// keeps the two set together.
        /// </summary>
        [DataMember]
        public DateTime? Created_At { get; set; }

        [DataMember]
        public DateTime? Verified_At { get; set; }

        [DataMember]
        public string Verified_By { get; set; }

        [DataMember]
        public string ISIN { get; set; }

        [DataMember]
        public string Issuer { get; set; }

        [DataMember]
        public string Product_Category { get; set; }

        /// <summary>
        /// Distinct from the lower-case issuer_category further down. The serializer matches names
        /// case-sensitively, so the two travel as separate elements, and under ordinal sorting
        /// Issuer_Category is written first because 'I' (73) precedes 'i' (105).
        /// </summary>
        [DataMember]
        public string Issuer_Category { get; set; }

        [DataMember]
        public string Series_No { get; set; }

        [DataMember]
        public string Minimum_Investment_Amount { get; set; }

        [DataMember]
        public string Note_Price_Misc1 { get; set; }

        /// <summary>
        /// A modification time held as text rather than DateTime?, so no date conversion happens on
        /// either side of the wire.
        /// </summary>
        [DataMember]
        public string LastTimeWhenProductModified { get; set; }

        /// <summary>
        /// Buy and sell figures are separate members, here and in similar pairs below; the class
        /// does no arithmetic between them, so each value must be filled in on its own.
        /// </summary>
        [DataMember]
        public string Current_Issue_Size { get; set; }

        [DataMember]
        public string Current_Issue_SizeSell { get; set; }

        [DataMember]
        public string Filled_Status { get; set; }

        [DataMember]
        public string Internal_Counterparty { get; set; }

        [DataMember]
        public string SoftLimit { get; set; }

        [DataMember]
        public string AllowOfferExtension { get; set; }

        [DataMember]
        public string Confirmed_Amount { get; set; }

        [DataMember]
        public string Confirmed_Shares { get; set; }

        [DataMember]
        public string Live_Deals { get; set; }

        [DataMember]
        public string Net_Trade_Hedged { get; set; }

        [DataMember]
        public string Net_Trade_HedgedSell { get; set; }

        [DataMember]
        public string Net_Trade_Outstanding { get; set; }

        [DataMember]
        public string Hedged_Nominal_BUY { get; set; }

        [DataMember]
        public string Hedged_Nominal_SELL { get; set; }

        [DataMember]
        public string Outstanding_Nominal_BUY { get; set; }

        [DataMember]
        public string Outstanding_Nominal_SELL { get; set; }

        [DataMember]
        public string Launch_Status { get; set; }

        [DataMember]
        public string Issuer_Code { get; set; }

        [DataMember]
        public string Upfront { get; set; }

        [DataMember]
        public string ReadyToHedge { get; set; }

        [DataMember]
        public string ReadyToHedgeSell { get; set; }

        [DataMember]
        public string Margin_Amount { get; set; }

        [DataMember]
        public string YearBasis { get; set; }

        [DataMember]
        public string Equity_Risk_Score { get; set; }

        [DataMember]
        public string Equity_Asset_Class { get; set; }

        [DataMember]
        public string Product_Rating { get; set; }

        [DataMember]
        public string Lot_Size { get; set; }

        [DataMember]
        public string MAX_Orders { get; set; }

        /// <summary>
        /// Order counts and limits are strings, so comparing this with MAX_Orders as text gives
        /// wrong results, for example "10" sorts before "9"; they must be parsed first.
        /// </summary>
        [DataMember]
        public string Current_Order_Count { get; set; }

        [DataMember]
        public string Denomination_Ccy { get; set; }

        [DataMember]
        public string Underlying_Type { get; set; }

        [DataMember]
        public string Asset_Class { get; set; }

        [DataMember]
        public string Product_Created_YN { get; set; }

        [DataMember]
        public string Product_Created_ID { get; set; }

        [DataMember]
        public string Order_Type { get; set; }

        [DataMember]
        public string Spot_Price { get; set; }

        [DataMember]
        public string Note_Price_Link { get; set; }

        [DataMember]
        public string Strike_Price { get; set; }

        [DataMember]
        public string Fixing_Frequency { get; set; }

        [DataMember]
        public string Document_Uploaded_YN { get; set; }

        [DataMember]
        public string Document_Uploaded_At { get; set; }

        [DataMember]
        public string Document_Uploaded_By { get; set; }

        [DataMember]
        public string Document_File_Name { get; set; }

        [DataMember]
        public string Document_File_Extension { get; set; }

        [DataMember]
        public string Document_File_Path { get; set; }

        [DataMember]
        public string CutOff_Time { get; set; }

        [DataMember]
        public string Soft_Tenor { get; set; }

        [DataMember]
        public string NM_Sn_Code_All { get; set; }

        [DataMember]
        public string Note_Price_Source { get; set; }

        [DataMember]
        public string LongName { get; set; }

        [DataMember]
        public string Pricelist_YN { get; set; }

        [DataMember]
        public string Underlying { get; set; }

        [DataMember]
        public string Note_Issuer_Date_Offset { get; set; }

        [DataMember]
        public string Note_Counter_Party { get; set; }

        [DataMember]
        public string Note_Premium_PC { get; set; }

        /// <summary>
        /// A worked example of ordinal ordering for this family of names: ISIN, Is_PctTraded,
        /// Issued_Deals, Issuer, Issuer_Category, Issuer_Code, Issuer_Id, Issuer_Name. 'S' (83) is
        /// below '_' (95), which is below 's' (115), and a name that is a prefix of another comes
        /// first.
        /// </summary>
        [DataMember]
        public string Issuer_Name { get; set; }

        [DataMember]
        public string Note_Type { get; set; }

        [DataMember]
        public string Issuer_Id { get; set; }

        [DataMember]
        public string Broad_Cash { get; set; }

        [DataMember]
        public string Odd_Cash { get; set; }

        [DataMember]
        public string Account_Note { get; set; }

        [DataMember]
        public string Rounding { get; set; }

        [DataMember]
        public string Decimal_Truncate { get; set; }

        [DataMember]
        public string Recidual_YN { get; set; }

        [DataMember]
        public string Note_Issuer_Type { get; set; }

        [DataMember]
        public string Target_Coupon { get; set; }

        [DataMember]
        public string C_Fixing_Frequency { get; set; }

        [DataMember]
        public string Callable_Frequency { get; set; }

        [DataMember]
        public string C_Note_Strike_PC { get; set; }

        [DataMember]
        public string Airbag_PC { get; set; }

        [DataMember]
        public string C_Note_Barrier_PC { get; set; }

        [DataMember]
        public string Template_Name { get; set; }

        /// <summary>
        /// stringRecord_Type and Record_type are separate members with different wire names, so a
        /// peer that sends one leaves the other unset.
        /// </summary>
        [DataMember]
        public string stringRecord_Type { get; set; }

        [DataMember]
        public string C_Settlement_Frequency { get; set; }

        [DataMember]
        public string Coupon_Frequency { get; set; }

        [DataMember]
        public string Note_Fixing_Source { get; set; }

        [DataMember]
        public string Order_Entry_Type { get; set; }

        [DataMember]
        public string Remaining_Launch_Amount { get; set; }

        [DataMember]
        public string C_Fixing_Start_Point { get; set; }

        [DataMember]
        public string C_Fixing_End_Point { get; set; }

        [DataMember]
        public string Scheme_Alias { get; set; }

        [DataMember]
        public string Scheme_Name { get; set; }

        [DataMember]
        public string CM_ID { get; set; }

        [DataMember]
        public string Counterparty_Name { get; set; }

        [DataMember]
        public string Other_Features { get; set; }

        [DataMember]
        public string Accrual_Strike { get; set; }

        [DataMember]
        public string KnockIn { get; set; }

        [DataMember]
        public string NM_Airbag_Type { get; set; }

        [DataMember]
        public string Put_Strike { get; set; }

        [DataMember]
        public string NM_Accrual_Strike { get; set; }

        [DataMember]
        public string NM_Counterparty_Upfront { get; set; }

        [DataMember]
        public string Prices_Updated_YN { get; set; }

        [DataMember]
        public string Asset_Name { get; set; }

        [DataMember]
        public string KO_FREQ_TYPE { get; set; }

        [DataMember]
        public string Daily_Accumalation_Equities { get; set; }

        [DataMember]
        public string MaxNoAcc_days { get; set; }

        [DataMember]
        public string Guaranteed_Days { get; set; }

        [DataMember]
        public string Leverage_ratio { get; set; }

        [DataMember]
        public string NORM_IF { get; set; }

        [DataMember]
        public string NORM_PAIR { get; set; }

        [DataMember]
        public string NORM_FXRate { get; set; }

        [DataMember]
        public string Note_Delta { get; set; }

        [DataMember]
        public string Product_Code { get; set; }

        [DataMember]
        public string MultiCounterparty_YN { get; set; }

        [DataMember]
        public string Remarks { get; set; }

        [DataMember]
        public string NM_Last_Coupon_Date { get; set; }

        [DataMember]
        public string NM_Next_Coupon_Date { get; set; }

        [DataMember]
        public string NMP_Ask_Price { get; set; }

        [DataMember]
        public string Reference_Number { get; set; }

        [DataMember]
        public string Weighted_Avg_Price_BUY { get; set; }

        [DataMember]
        public string Weighted_Avg_Price_SELL { get; set; }

        [DataMember]
        public string Bank_P_L { get; set; }

        [DataMember]
        public string Strategy_Code { get; set; }

        [DataMember]
        public string Customer_Tier { get; set; }

        [DataMember]
        public string Misc1 { get; set; }

        [DataMember]
        public string Curve_Code { get; set; }

        [DataMember]
        public string Recommend_YN { get; set; }

        [DataMember]
        public string Price_Yield_Calc_YN { get; set; }

        [DataMember]
        public string Last_Updated_At { get; set; }

        [DataMember]
        public string Restructured_YN { get; set; }

        [DataMember]
        public string Premium { get; set; }

        [DataMember]
        public string Volatility { get; set; }

        [DataMember]
        public string Pooling_YN { get; set; }

        [DataMember]
        public string NMP_Ask_Yield { get; set; }

        /// <summary>
        /// Wire names keep the exact casing written here (Number_Of_Visits but Number_of_Likes), so
        /// a peer must match each spelling exactly.
        /// </summary>
        [DataMember]
        public string Number_Of_Visits { get; set; }

        [DataMember]
        public string Number_of_Likes { get; set; }

        [DataMember]
        public string No_Of_Shares { get; set; }

        [DataMember]
        public string Current_Spot { get; set; }

        [DataMember]
        public string Note_Order_Type { get; set; }

        [DataMember]
        public string Notional_Band { get; set; }

        [DataMember]
        public string Hold_Fund_Share { get; set; }

        [DataMember]
        public string Call_CoreBankYN { get; set; }

        [DataMember]
        public string Published_Spot { get; set; }

        [DataMember]
        public string Unconfirmed_Amount { get; set; }

        [DataMember]
        public string Record_type { get; set; }

        /// <summary>
        /// Among the lower-case names this one sorts first, giving the tail order issuer_category,
        /// misc6, series, stringRecord_Type.
        /// </summary>
        [DataMember]
        public string issuer_category { get; set; }

        [DataMember]
        public string Funds_Verified { get; set; }

        [DataMember]
        public string Funds_Rejected { get; set; }

        [DataMember]
        public string Fund_Verification_pending { get; set; }

        [DataMember]
        public string Issued_Deals { get; set; }

        /// <summary>
        /// A count carried as a string, so a peer must parse it, and an absent element leaves it
        /// null rather than 0, unlike the int members.
        /// </summary>
        [DataMember]
        public string RESULTCOUNT { get; set; }

        [DataMember]
        public string Bond_Trader_Inventory { get; set; }

        [DataMember]
        public string Reserve_inventory { get; set; }

        [DataMember]
        public string Inventory { get; set; }

        [DataMember]
        public string Pending_Amount { get; set; }

        [DataMember]
        public string Tsox_Filled { get; set; }

        [DataMember]
        public string RoutedToTSOX { get; set; }

        [DataMember]
        public string Denomination { get; set; }

        [DataMember]
        public string Coupon_PaymentType { get; set; }

        /// <summary>
        /// Also appears, with the same name and string type, on UnitedTradedBondDetails. There
        /// ParValue is a double, while ParValue below in this class is a string, so values copied
        /// between the two need conversion.
        /// </summary>
        [DataMember]
        public string Is_PctTraded { get; set; }

        [DataMember]
        public string Dual_Ccy { get; set; }

        [DataMember]
        public string ParValue { get; set; }

        [DataMember]
        public string Dirty_Clean { get; set; }

        [DataMember]
        public string FIRST_SETTLE_DT { get; set; }

        [DataMember]
        public string BBID { get; set; }

        [DataMember]
        public string series { get; set; }

        [DataMember]
        public string REDEMP_CRNCY { get; set; }
        /// <summary>
        /// Last in the file but not last on the wire: as an upper-case name it sorts among the
        /// other upper-case-initial names, ahead of every lower-case one.
        /// </summary>
        [DataMember]
        public string MARKET_SECTOR_DES { get; set; }

    }
}
