/*
 * Defines the serializable shapes for product rows, like and visit counts, and price enquiry rows.
 * Each class is a plain set of auto-properties with no logic. Only members marked [DataMember] are
 * written by DataContractSerializer. ProductDetails and PriceEnquiry share many member names but
 * not always their types, so code that moves data from one to the other must convert values rather
 * than assign them. SelfLikes, VisitLikesCount, Check_AlreadyLiked_NotLiked_Products and
 * NotionalBands are small contracts with one or two members. Nothing here validates values, so
 * nulls and defaults pass through as given.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.RMW.DataContract
{
    /// <summary>
    /// No [DataMember] sets Name or Order, so each element is named after its property and the
    /// serializer writes the elements in alphabetical order. Renaming a property therefore changes
    /// the wire contract for every client.
    /// </summary>
    [DataContract]
    public class ProductDetails
    {
        #region all ColumnList for Application Form making
        /// <summary>
        /// Product Name
        /// </summary>
        [DataMember]
        public string Product_Name { get; set; }
        [DataMember]
        public string Template_Name { get; set; }
        /// <summary>
        /// ISIN
        /// </summary>
        [DataMember]
        public string ISIN { get; set; }
        [DataMember]
        public string Recommandation_Direction { get; set; }
        [DataMember]
        public string Asset { get; set; }
        [DataMember]
        public string Equity_Risk_Score { get; set; }
        [DataMember]
        public string Tenor { get; set; }
        /// <summary>
        /// Customer_Yield is a string here, while PriceEnquiry carries it as
        /// Nullable&lt;double&gt;, so copying it between the two needs parsing.
        /// </summary>
        [DataMember]
        public string Customer_Yield { get; set; }
        /// <summary>
        /// Nullable&lt;double&gt; members serialize as a nil element when unset, which keeps a
        /// missing value distinct from 0. The plain double members further down lose that
        /// distinction.
        /// </summary>
        [DataMember]
        public Nullable<double> Customer_Price { get; set; }
        [DataMember]
        public Nullable<double> WAC { get; set; }
        [DataMember]
        public Nullable<double> Reco_Price { get; set; }
        [DataMember]
        public string Issuer_Code { get; set; }
        [DataMember]
        public string Coupon_Frequency { get; set; }
        [DataMember]
        public Nullable<double> Target_Coupon { get; set; }
        /// <summary>
        /// Only Value_Date and Close_Date are Nullable&lt;DateTime&gt;, so the serializer checks
        /// them as dates. Maturity_Date, Valuation_Date and the coupon dates are strings and pass
        /// through in whatever format the sender wrote.
        /// </summary>
        [DataMember]
        public Nullable<DateTime> Value_Date { get; set; }
        [DataMember]
        public string Maturity_Date { get; set; }
        [DataMember]
        public string NM_Last_Coupon_Date { get; set; }
        [DataMember]
        public string NM_Next_Coupon_Date { get; set; }
        [DataMember]
        public string Product_Code { get; set; }
        [DataMember]
        public string Valuation_Date { get; set; }
        [DataMember]
        public string Misc6 { get; set; }
        /// <summary>
        /// YearBasis is Nullable&lt;long&gt; here but a string in PriceEnquiry.
        /// </summary>
        [DataMember]
        public Nullable<long> YearBasis { get; set; }

        [DataMember]
        public string Note_Issuer_Date_offset { get; set; }
        /// <summary>
        /// Current_Order_Count is a non-nullable Int32. If its element is absent on
        /// deserialization, it keeps 0, which looks the same as a real count of zero.
        /// </summary>
        [DataMember]
        public Int32 Current_Order_Count { get; set; }
        [DataMember]
        public string Asset_Class { get; set; }
        /// <summary>
        /// Note_Master_ID is Int64 here but int in PriceEnquiry. An ID such as 3,000,000,000 fits
        /// here but is above int.MaxValue (2,147,483,647) and cannot be carried in PriceEnquiry.
        /// </summary>
        [DataMember]
        public Int64 Note_Master_ID { get; set; }
        [DataMember]
        public Nullable<Int64> Number_Of_Visits { get; set; }
        /// <summary>
        /// Number_Of_Likes has the same name and type as in SelfLikes, so values can be assigned
        /// directly between them. PriceEnquiry spells it Number_of_Likes as an Int32, and because
        /// XML element names are case-sensitive that is a different element.
        /// </summary>
        [DataMember]
        public Nullable<Int64> Number_Of_Likes { get; set; }
        [DataMember]
        public Nullable<Int64> Template_Id { get; set; }
        [DataMember]
        public Nullable<Int64> Template_Sr_No { get; set; }
        [DataMember]
        public Nullable<double> Remaining_Launch_Amount { get; set; }
        [DataMember]
        public string Record_type { get; set; }
        [DataMember]
        public string issuer_category { get; set; }
        [DataMember]
        public string Type { get; set; }
        [DataMember]
        public string Restructured_YN { get; set; }
        [DataMember]
        public string PromotionYN { get; set; }
        [DataMember]
        public Nullable<double> NMP_Ask_Yield { get; set; }
        [DataMember]
        public Nullable<double> NMP_Ask_Price { get; set; }
        [DataMember]
        public string Scheme_Name { get; set; }
        [DataMember]
        public string Hedge_Position { get; set; }
        [DataMember]
        public string LipperFeed_Yn { get; set; }
        [DataMember]
        public string Alert_Direction { get; set; }
        [DataMember]
        public Nullable<double> Total_Deals { get; set; }
        [DataMember]
        public Nullable<double> PNL_Current_PC { get; set; }
        [DataMember]
        public Nullable<double> Alert_PC { get; set; }
        [DataMember]
        public Nullable<double> NMP_Bid_Price { get; set; }
        [DataMember]
        public string Underlying { get; set; }
        [DataMember]
        public string Exchange { get; set; }
        [DataMember]
        public string Currency { get; set; }
        [DataMember]
        public string Soft_Tenor { get; set; }
        [DataMember]
        public string Flow_YN { get; set; }
        [DataMember]
        public string Template_Code { get; set; }
        [DataMember]
        public string Reminder_Date { get; set; }
        [DataMember]
        public string Payoff_SQL { get; set; }
        [DataMember]
        public string Payoff_SQL2 { get; set; }
        [DataMember]
        public string Blockly_Image_YN { get; set; }
        [DataMember]
        public Nullable<double> Total_Orders { get; set; }
        [DataMember]
        public string Denomination_CCY { get; set; }
        [DataMember]
        public Nullable<double> Strike_Price_Percentage { get; set; }
        [DataMember]
        public string Open_Date { get; set; }
        [DataMember]
        public Nullable<DateTime> Close_Date { get; set; }
        [DataMember]
        public string Issuer { get; set; }
        [DataMember]
        public Nullable<double> Minimum_Investment_Amount { get; set; }
        [DataMember]
        public Nullable<double> Maximum_Issue_Size { get; set; }
        [DataMember]
        public string Certificate_YN { get; set; }
        /// <summary>
        /// PerUnit_Equivalent_Amount is a plain double, so an absent element deserializes as 0
        /// rather than null.
        /// </summary>
        [DataMember]
        public double PerUnit_Equivalent_Amount { get; set; }
        [DataMember]
        //Pre Hedge YN
        public string PreHedged_YN { get; set; }
        /// <summary>
        /// Net_Trade_Hedged, Nominal_Amount and Maximum_Certificate_Amount are plain doubles like
        /// the member above, so 0 stands in for "not sent" as well as for a real zero.
        /// </summary>
        [DataMember]
        public double Net_Trade_Hedged { get; set; }
        [DataMember]
        public double Nominal_Amount { get; set; }
        [DataMember]
        public double Maximum_Certificate_Amount { get; set; }
        [DataMember]
        public string Product_Type { get; set; }
        /// <summary>
        /// MAX_Orders is a string, while Total_Orders and Current_Order_Count are numeric. Any
        /// comparison between them needs parsing first, because as text "10" orders before "9".
        /// </summary>
        [DataMember]
        public string MAX_Orders { get; set; }
        [DataMember]
        public string Exotic_Misc5 { get; set; }
        [DataMember]
        public string Product_Risk_Profile { get; set; }
        [DataMember]
        public string OfferStartTime { get; set; }
        [DataMember]
        public string CutOffTime_OnCloseDate { get; set; }
        [DataMember]
        public string CutOffTime_DuringOfferPeriod { get; set; }
        [DataMember]
        public string Trigger_Amount_Warning { get; set; }
        [DataMember]
        public string CustomTypeTradability { get; set; }
        [DataMember]
        public string Minimum_Redemption { get; set; }
        [DataMember]
        public string Exotic_Misc4 { get; set; }
        [DataMember]
        public string discounted_yn { get; set; }
        [DataMember]
        public string Inventory { get; set; }
        [DataMember]
        public string WFLURL { get; set; }
        [DataMember]
        public string PRDURL { get; set; }
        [DataMember]
        public string OpenRate { get; set; }
        [DataMember]
        public string NMP_Updated_At { get; set; }
        [DataMember]
        public string Live_Deals { get; set; }
        /// <summary>
        /// Minimum_Issue_Size is nullable, as Maximum_Issue_Size is, so either bound may be missing
        /// and range checks must handle null on each side.
        /// </summary>
        [DataMember]
        public Nullable<double> Minimum_Issue_Size { get; set; }

        #endregion
    }
    /// <summary>
    /// Pairs a like count with Login_ID. Both may be absent on the wire, since the count is
    /// nullable and the ID is a string.
    /// </summary>
    [DataContract]
    public class SelfLikes
    {
        [DataMember]
        public Nullable<Int64> Number_Of_Likes { get; set; }
        [DataMember]
        public string Login_ID { get; set; }
    }
    /// <summary>
    /// Both totals are non-nullable Int64, so an absent element deserializes as 0. ProductDetails
    /// carries per-product counts as Nullable&lt;Int64&gt;, so a null there has to be mapped to a
    /// value before it is summed into these.
    /// </summary>
    [DataContract]
    public class VisitLikesCount
    {
        [DataMember]
        public Int64 Total_Visits { get; set; }
        [DataMember]
        public Int64 Total_Likes { get; set; }


    }
    /// <summary>
    /// Holds one string in Like_Dislike. No set of allowed values is enforced here, so sender and
    /// reader must agree on its contents.
    /// </summary>
    [DataContract]
    public class Check_AlreadyLiked_NotLiked_Products
    {
        [DataMember]
        public string Like_Dislike { get; set; }

    }
    [DataContract]
    public class NotionalBands
    {
        [DataMember]
        public string BandCode { get; set; }
    }
    /// <summary>
    /// Several members share names with ProductDetails but differ in type: Customer_Yield is
    /// double? rather than string, Value_Date is a string rather than DateTime?, YearBasis is a
    /// string, and the ID and template members are int rather than long.
    /// </summary>
    [DataContract]
    public class PriceEnquiry
    {
        [DataMember]
        public string Tenor { get; set; }
        [DataMember]
        public string ISIN { get; set; }
        [DataMember]
        public string Product_Name { get; set; }
        [DataMember]
        public string Template_Code { get; set; }
        [DataMember]
        public string Asset { get; set; }
        [DataMember]
        public string Denomination_CCY { get; set; }
        [DataMember]
        public Nullable<double> Strike_Price_Percentage { get; set; }
        [DataMember]
        public Nullable<double> Customer_Price { get; set; }
        [DataMember]
        public Nullable<double> Customer_Yield { get; set; }
        [DataMember]
        public string Notional_Band { get; set; }
        [DataMember]
        public string Note_Price_Misc1 { get; set; }
        [DataMember]
        public string Value_Date { get; set; }
        [DataMember]
        public string Valuation_Date { get; set; }
        [DataMember]
        public string Maturity_Date { get; set; }
        [DataMember]
        public Nullable<double> Minimum_Issue_Size { get; set; }
        [DataMember]
        public Nullable<double> Remaining_Launch_Amount { get; set; }
        [DataMember]
        public string Price_Yield_Calc_YN { get; set; }
        [DataMember]
        public string Issuer_Code { get; set; }
        [DataMember]
        public Nullable<double> Upfront { get; set; }
        [DataMember]
        public Nullable<double> Target_Coupon { get; set; }
        [DataMember]
        public string Coupon_Frequency { get; set; }
        [DataMember]
        public Nullable<double> C_Note_Barrier_PC { get; set; }
        [DataMember]
        public Nullable<double> NM_Accrual_Strike { get; set; }
        [DataMember]
        public Nullable<double> Callable_Frequency { get; set; }
        [DataMember]
        public Nullable<double> KnockIn { get; set; }        
        [DataMember]
        public Nullable<double> Airbag_PC { get; set; }
        [DataMember]
        public string NM_Airbag_Type { get; set; }
        [DataMember]
        public string Exchange { get; set; }
        /// <summary>
        /// Note_Master_ID, Template_ID and Template_Sr_No are non-nullable ints, so a missing
        /// element yields 0.
        /// </summary>
        [DataMember]
        public int Note_Master_ID { get; set; }
        [DataMember]
        public string Record_type { get; set; }
        [DataMember]
        public string Other_Features { get; set; }
        [DataMember]
        public string Scheme_Alias { get; set; }
        [DataMember]
        public string LongName { get; set; }
        [DataMember]
        public string Underlying_type { get; set; }
        [DataMember]
        public string NM_Sn_Code_All { get; set; }
        [DataMember]
        public string issuer_category { get; set; }
        [DataMember]
        public string counterparty_name { get; set; }
        /// <summary>
        /// Template_ID differs in case from Template_Id in ProductDetails, so the two produce
        /// different element names.
        /// </summary>
        [DataMember]
        public int Template_ID { get; set; }
        [DataMember]
        public int Template_Sr_No { get; set; }
        [DataMember]
        public string NM_Last_Coupon_Date { get; set; }
        [DataMember]
        public string Product_Code { get; set; }
        [DataMember]
        public string Created_By { get; set; }
        [DataMember]
        public string Misc6 { get; set; }
        [DataMember]
        public string YearBasis { get; set; }
        [DataMember]
        public string NM_Next_Coupon_Date { get; set; }
      
        [DataMember]
        public string Customer_Tier { get; set; }
        [DataMember]
        public string Misc1 { get; set; }
        /// <summary>
        /// Curver_Code and Curve_Code are separate members and separate elements. Setting one
        /// leaves the other null.
        /// </summary>
        [DataMember]
        public string Curver_Code { get; set; }
        /// <summary>
        /// Number_of_Visits, Number_of_Likes and Current_Order_Count are Nullable&lt;Int32&gt;
        /// here, unlike the Int64 or plain Int32 types used for the same names in ProductDetails.
        /// </summary>
        [DataMember]
        public Nullable<Int32> Number_of_Visits { get; set; }
        [DataMember]
        public Nullable<Int32> Number_of_Likes { get; set; }
        [DataMember]
        public Nullable<Int32> Current_Order_Count { get; set; }
        [DataMember]
        public string Asset_Class { get; set; }
        [DataMember]
        public string Recommend_YN { get; set; }
        [DataMember]
        public string Equity_Risk_Score { get; set; }
        [DataMember]
        public string Curve_Code { get; set; }
    }
}
