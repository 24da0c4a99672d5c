/*
 * Describes one product row, as returned in the ProductDetailsExcel[] result of
 * Get_Product_Details_ForExcel on IRMW_Bonds and sent over WCF by DataContractSerializer. Only
 * properties marked with DataMemberAttribute go on the wire, each under its exact property name.
 * Most fields are plain strings, including dates, yes/no flags and several numeric-looking values,
 * so they reach the client as text and nothing here parses them. Numeric fields are split between
 * nullable types, which can arrive as nil, and non-nullable ones, which arrive as 0 when unset.
 */
using System.Runtime.Serialization;
using System;


namespace PelroRio.Services.RMW.DataContract
{
    /// <summary>
    /// No member sets an Order, so DataContractSerializer writes the members in alphabetical order
    /// rather than in the order declared here. Moving a property therefore changes nothing on the
    /// wire, while renaming one does.
    /// </summary>
    [DataContractAttribute]
    public class ProductDetailsExcel
    {
        [DataMemberAttribute]
        public string Product_Name { set; get; }
        [DataMemberAttribute]
        public string Template_Name { set; get; }
        [DataMemberAttribute]
        public string ISIN { set; get; }
        [DataMemberAttribute]
        public string Recommandation_Direction { set; get; }
        [DataMemberAttribute]
        public string Asset { set; get; }
        [DataMemberAttribute]
        public string Equity_Risk_Score { set; get; }
        /// <summary>
        /// Tenor is a non-nullable long, so a row with no tenor still serializes as 0, and a client
        /// cannot tell that apart from a real zero.
        /// </summary>
        [DataMemberAttribute]
        public long Tenor { set; get; }
        /// <summary>
        /// Customer_Yield and the nullable doubles after it can be empty: a row with no WAC carries
        /// nil, not 0. Consumers that sum or format these values must handle the missing case.
        /// </summary>
        [DataMemberAttribute]
        public Nullable<double> Customer_Yield { set; get; }
        [DataMemberAttribute]
        public Nullable<double> Customer_Price { set; get; }
        [DataMemberAttribute]
        public Nullable<double> WAC { set; get; }
        [DataMemberAttribute]
        public Nullable<double> Reco_Price { set; get; }
        [DataMemberAttribute]
        public string Issuer_Code { set; get; }
        [DataMemberAttribute]
        public string Coupon_Frequency { set; get; }
        /// <summary>
        /// Target_Coupon is a string, while the coupon bounds in Get_Max_Values are doubles, so
        /// comparing a row against those bounds needs a parse on the caller's side.
        /// </summary>
        [DataMemberAttribute]
        public string Target_Coupon { set; get; }
        /// <summary>
        /// Every date in this type is a string except Close_Date, so the format of Value_Date,
        /// Maturity_Date and the others is whatever text the producer writes.
        /// </summary>
        [DataMemberAttribute]
        public string Value_Date { set; get; }
        [DataMemberAttribute]
        public string Maturity_Date { set; get; }
        [DataMemberAttribute]
        public string NM_Last_Coupon_Date { set; get; }
        [DataMemberAttribute]
        public string NM_Next_Coupon_Date { set; get; }
        [DataMemberAttribute]
        public string Product_Code { set; get; }
        [DataMemberAttribute]
        public string Valuation_Date { set; get; }
        [DataMemberAttribute]
        public string Misc6 { set; get; }
        [DataMemberAttribute]
        public Nullable<long> YearBasis { set; get; }

        [DataMemberAttribute]
        public string Note_Issuer_Date_offset { set; get; }

        /// <summary>
        /// Current_Order_Count is an int, while Total_Orders and Total_Deals are nullable doubles,
        /// so counts of this kind come back in two different numeric forms.
        /// </summary>
        [DataMemberAttribute]
        public int Current_Order_Count { set; get; }
        [DataMemberAttribute]
        public string Asset_Class { set; get; }
        /// <summary>
        /// Note_Master_ID is a non-nullable long, while the IRMW_Bonds operations take a note
        /// master ID as a string. A caller converts this value to text before passing it back in a
        /// like, folder or list call.
        /// </summary>
        [DataMemberAttribute]
        public long Note_Master_ID { set; get; }

        [DataMemberAttribute]
        public Nullable<long> Number_Of_Visits { set; get; }

        [DataMemberAttribute]
        public Nullable<long> Number_Of_Likes { set; get; }

        [DataMemberAttribute]
        public Nullable<long> Template_Id { set; get; }

        [DataMemberAttribute]
        public Nullable<long> Template_Sr_No { set; get; }

        [DataMemberAttribute]
        public Nullable<double> Remaining_Launch_Amount { set; get; }
        [DataMemberAttribute]
        public string Record_type { set; get; }
        [DataMemberAttribute]
        public string issuer_category { set; get; }
        [DataMemberAttribute]
        public string Type { set; get; }
        [DataMemberAttribute]
        public string Restructured_YN { set; get; }
        [DataMemberAttribute]
        public string PromotionYN { set; get; }
        [DataMemberAttribute]
        public Nullable<double> NMP_Ask_Yield { set; get; }
        [DataMemberAttribute]
        public Nullable<double> NMP_Bid_Yield { set; get; }
        [DataMemberAttribute]
        public Nullable<double> NMP_Ask_Price { set; get; }
        [DataMemberAttribute]
        public string Scheme_Name { set; get; }
        [DataMemberAttribute]
        public string Hedge_Position { set; get; }
        [DataMemberAttribute]
        public string LipperFeed_Yn { set; get; }
        [DataMemberAttribute]
        public string Alert_Direction { set; get; }
        [DataMemberAttribute]
        public Nullable<double> Total_Deals { set; get; }
        [DataMemberAttribute]
        public Nullable<double> PNL_Current_PC { set; get; }
        [DataMemberAttribute]
        public Nullable<double> Alert_PC { set; get; }
        [DataMemberAttribute]
        public Nullable<double> NMP_Bid_Price { set; get; }
        [DataMemberAttribute]
        public string Underlying { set; get; }
        [DataMemberAttribute]
        public string Exchange { set; get; }
        [DataMemberAttribute]
        public string Currency { set; get; }
        [DataMemberAttribute]
        public string Soft_Tenor { set; get; }
        [DataMemberAttribute]
        public string Flow_YN { set; get; }
        [DataMemberAttribute]
        public string Template_Code { set; get; }
        [DataMemberAttribute]
        public string Reminder_Date { set; get; }
        [DataMemberAttribute]
        public string Payoff_SQL { set; get; }
        [DataMemberAttribute]
        public string Payoff_SQL2 { set; get; }
        [DataMemberAttribute]
        public string Blockly_Image_YN { set; get; }
        [DataMemberAttribute]
        public Nullable<double> Total_Orders { set; get; }
        [DataMemberAttribute]
        public string Denomination_CCY { set; get; }
        [DataMemberAttribute]
        public Nullable<double> Strike_Price_Percentage { set; get; }



        [DataMemberAttribute]
        public string Open_Date { set; get; }
        /// <summary>
        /// Close_Date is the only DateTime-typed member. Its serialized form depends on its
        /// DateTimeKind, so a Local or Unspecified value can be read as a different instant by a
        /// client in another time zone.
        /// </summary>
        [DataMemberAttribute]
        public Nullable<DateTime> Close_Date { set; get; }


        [DataMemberAttribute]
        public string Issuer { set; get; }
        [DataMemberAttribute]
        public Nullable<double> Minimum_Investment_Amount { set; get; }
        [DataMemberAttribute]
        public Nullable<double> Maximum_Issue_Size { set; get; }
        [DataMemberAttribute]
        public string Certificate_YN { set; get; }
        /// <summary>
        /// PerUnit_Equivalent_Amount, Net_Trade_Hedged, Nominal_Amount and
        /// Maximum_Certificate_Amount are non-nullable doubles, so missing values show as 0.
        /// Minimum_Investment_Amount and Maximum_Issue_Size just above are nullable.
        /// </summary>
        [DataMemberAttribute]
        public double PerUnit_Equivalent_Amount { set; get; }
        [DataMemberAttribute]
        public string PreHedged_YN { set; get; }
        [DataMemberAttribute]
        public double Net_Trade_Hedged { set; get; }
        [DataMemberAttribute]
        public double Nominal_Amount { set; get; }
        [DataMemberAttribute]
        public double Maximum_Certificate_Amount { set; get; }
        [DataMemberAttribute]
        public string Product_Type { set; get; }
        /// <summary>
        /// MAX_Orders is text while Total_Orders is numeric, so comparing the two needs a parse
        /// first.
        /// </summary>
        [DataMemberAttribute]
        public string MAX_Orders { set; get; }
        [DataMemberAttribute]
        public string Exotic_Misc5 { set; get; }
        [DataMemberAttribute]
        public string Product_Risk_Profile { set; get; }
        [DataMemberAttribute]
        public string OfferStartTime { set; get; }
        [DataMemberAttribute]
        public string CutOffTime_OnCloseDate { set; get; }
        [DataMemberAttribute]
        public string CutOffTime_DuringOfferPeriod { set; get; }
        [DataMemberAttribute]
        public string Trigger_Amount_Warning { set; get; }
        [DataMemberAttribute]
        public string CustomTypeTradability { set; get; }
        [DataMemberAttribute]
        public string Minimum_Redemption { set; get; }
        [DataMemberAttribute]
        public string Inventory { set; get; }
        [DataMemberAttribute]
        public string WFLURL { set; get; }
        [DataMemberAttribute]
        public string PRDURL { set; get; }
        [DataMemberAttribute]
        public string Curve_Code { set; get; }
        [DataMemberAttribute]
        public string Misc1 { set; get; }
        [DataMemberAttribute]
        public string Issuer_Name { set; get; }
        [DataMemberAttribute]
        public string HK_On_Shelf_YN { set; get; }
        /// <summary>
        /// NM_Bonds_LTV is a nullable double, unlike the non-nullable LTV bounds in Get_Max_Values,
        /// so a range check against those bounds must handle null before comparing.
        /// </summary>
        [DataMemberAttribute]
        public Nullable<double> NM_Bonds_LTV { set; get; }
        [DataMemberAttribute]
        public string Curve_Code_Rank { set; get; }
        [DataMemberAttribute]
        public string SP_Ratings_Rank { set; get; }
        /// <summary>
        /// AMT_ISSUED is a non-nullable double and is sent as 0 when unset.
        /// </summary>
        [DataMemberAttribute]
        public double AMT_ISSUED { set; get; }
        [DataMemberAttribute]
        public string Subordinated_YN { set; get; }
        [DataMemberAttribute]
        public string Convertible_YN { set; get; }
        [DataMemberAttribute]
        public string High_Yield_YN { set; get; }
        [DataMemberAttribute]
        public string Unrated_YN { set; get; }
        [DataMemberAttribute]
        public string IS_PERPETUAL { set; get; }
        [DataMemberAttribute]
        public string Deferred_Interest_Payment { set; get; }
        [DataMemberAttribute]
        public string Callable_YN { set; get; }
        [DataMemberAttribute]
        public string Issuer_Country { set; get; }
        [DataMemberAttribute]
        public string Coupon_PaymentType { set; get; }
        [DataMemberAttribute]
        public string CocoYN { set; get; }
        [DataMemberAttribute]
        public string Hybrid_PoNV { set; get; }
        [DataMemberAttribute]
        public string Bond_Fitch_Rating { set; get; }
        [DataMemberAttribute]
        public string Guarantor { set; get; }

        [DataMemberAttribute]
        public string NMP_NXT_CALL_DT { set; get; }

        [DataMemberAttribute]
        public string NMP_NXT_CALL_PX { set; get; }

        [DataMemberAttribute]
        public string NMP_NXT_PUT_DT { set; get; }
        [DataMemberAttribute]
        public string SPRating_Grntr { set; get; }
        [DataMemberAttribute]
        public string MoodyRating_Grntr { set; get; }

        [DataMemberAttribute]
        public string FitchRating_Grntr { set; get; }
        /// <summary>
        /// MIN_PIECE and MIN_INCREMENT are strings, so any arithmetic on them, such as checking
        /// that an amount is a multiple of the increment, needs parsing on the caller's side.
        /// </summary>
        [DataMemberAttribute]
        public string MIN_PIECE { set; get; }
        [DataMemberAttribute]
        public string MIN_INCREMENT { set; get; }

        [DataMemberAttribute]
        public string STEPUP_DT { set; get; }

        [DataMemberAttribute]
        public string STEPUP_CPN { set; get; }

        [DataMemberAttribute]
        public string EXTENDIBLE { set; get; }

        [DataMemberAttribute]
        public string US_Source_YN { set; get; }
        [DataMemberAttribute]
        public string EXCHANGEABLE { set; get; }
        [DataMemberAttribute]
        public string VariableInterestPayment { set; get; }
        [DataMemberAttribute]
        public string PrimaryMkt { set; get; }
        /// <summary>
        /// Any new member needs DataMemberAttribute to be serialized. Without it the property stays
        /// on the server and clients never see it.
        /// </summary>
        [DataMemberAttribute]
        public string Fitch_Rating_Rank { set; get; }
    }
}
