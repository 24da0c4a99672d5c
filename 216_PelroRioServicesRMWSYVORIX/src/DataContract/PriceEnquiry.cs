/*
 * Flat data contract for one priced product row that mixes strings, ints and nullable doubles. No
 * member sets Order or IsRequired, so DataContractSerializer writes the elements in ordinal
 * alphabetical order and treats each one as optional. A missing string or Nullable arrives as
 * null, and a missing int arrives as 0. Element names are the property names exactly as written,
 * mixed case included, so renaming a property changes the wire format that existing clients read.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.RMW_SYVORIX.DataContract
{
    [DataContract]
    public class PriceEnquiry
    {
        /// <summary>
        /// This is a string here, while ProductDetails.Tenor is an int, so copying between the two
        /// needs a parse.
        /// </summary>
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
        /// <summary>
        /// Nullable doubles like this one let an unpriced figure travel as null instead of 0.
        /// </summary>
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
        /// <summary>
        /// The dates in this contract are strings, so serialization does no date parsing or format
        /// checking.
        /// </summary>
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
        /// <summary>
        /// Upfront is a nullable double here but a string in ProductDetails.
        /// </summary>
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
        /// This is a non-nullable int, so missing data yields 0. ProductDetails holds the field of
        /// the same name as a long.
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
        /// <summary>
        /// Lower-case names such as this one must match the incoming element name exactly, because
        /// element matching is case-sensitive.
        /// </summary>
        [DataMember]
        public string issuer_category { get; set; }
        [DataMember]
        public string counterparty_name { get; set; }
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
        /// Curver_Code and Curve_Code are two separate members with their own elements, and setting
        /// one leaves the other unchanged.
        /// </summary>
        [DataMember]
        public string Curver_Code { get; set; }
        /// <summary>
        /// Counts are Nullable&lt;int&gt; here. ProductDetails uses Nullable&lt;long&gt; for visits
        /// and likes and a plain int for Current_Order_Count.
        /// </summary>
        [DataMember]
        public Nullable<int> Number_of_Visits { get; set; }
        [DataMember]
        public Nullable<int> Number_of_Likes { get; set; }
        [DataMember]
        public Nullable<int> Current_Order_Count { get; set; }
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
