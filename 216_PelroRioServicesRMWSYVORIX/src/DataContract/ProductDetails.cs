/*
 * Full product row sent to clients, with ninety-nine members that are each marked IsRequired and
 * given an explicit Order from 1 to 99. DataContractSerializer writes the elements in Order
 * sequence instead of alphabetically, and it reads them back expecting that same sequence. Because
 * every member is required, deserializing input that lacks any element throws a
 * SerializationException, even for Nullable members. Many fields overlap with PriceEnquiry but
 * have different CLR types, so any mapping between the two contracts has to convert types.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.RMW_SYVORIX.DataContract
{
    [DataContract]
    public class ProductDetails
    {
        /// <summary>
        /// The Order values fix the element sequence. A new member needs the next free number, and
        /// renumbering or reordering changes the XML layout that existing readers expect.
        /// </summary>
        [DataMember(IsRequired = true, Order = 1)]
        public string Product_Name { get; set; }
        [DataMember(IsRequired = true, Order = 2)]
        public string Template_Name { get; set; }
        [DataMember(IsRequired = true, Order = 3)]
        public string ISIN { get; set; }
        [DataMember(IsRequired = true, Order = 4)]
        public string Recommandation_Direction { get; set; }
        [DataMember(IsRequired = true, Order = 5)]
        public string Asset { get; set; }
        [DataMember(IsRequired = true, Order = 6)]
        public string Equity_Risk_Score { get; set; }
        /// <summary>
        /// A plain int that cannot hold null, unlike the Nullable members around it. PriceEnquiry
        /// carries Tenor as a string.
        /// </summary>
        [DataMember(IsRequired = true, Order = 7)]
        public int Tenor { get; set; }
        /// <summary>
        /// Nullable members are still required. The element must be present, although its value may
        /// be nil.
        /// </summary>
        [DataMember(IsRequired = true, Order = 8)]
        public Nullable<double> Customer_Yield { get; set; }
        [DataMember(IsRequired = true, Order = 9)]
        public Nullable<double> Dealer_Price { get; set; }
        [DataMember(IsRequired = true, Order = 10)]
        public Nullable<double> Customer_Price { get; set; }
        [DataMember(IsRequired = true, Order = 11)]
        public Nullable<double> WAC { get; set; }
        [DataMember(IsRequired = true, Order = 12)]
        public Nullable<double> Reco_Price { get; set; }
        [DataMember(IsRequired = true, Order = 13)]
        public string Issuer_Code { get; set; }
        [DataMember(IsRequired = true, Order = 14)]
        public string Coupon_Frequency { get; set; }
        [DataMember(IsRequired = true, Order = 15)]
        public Nullable<double> Target_Coupon { get; set; }
        /// <summary>
        /// Value and maturity dates are typed as Nullable&lt;DateTime&gt;, while the coupon,
        /// valuation, reminder, open and close dates further down are plain strings with no format
        /// enforced.
        /// </summary>
        [DataMember(IsRequired = true, Order = 16)]
        public Nullable<DateTime> Value_Date { get; set; }
        [DataMember(IsRequired = true, Order = 17)]
        public Nullable<DateTime> Maturity_Date { get; set; }
        [DataMember(IsRequired = true, Order = 18)]
        public string NM_Last_Coupon_Date { get; set; }
        [DataMember(IsRequired = true, Order = 19)]
        public string NM_Next_Coupon_Date { get; set; }
        [DataMember(IsRequired = true, Order = 20)]
        public string Product_Code { get; set; }
        [DataMember(IsRequired = true, Order = 21)]
        public string Valuation_Date { get; set; }
        [DataMember(IsRequired = true, Order = 22)]
        public string Misc6 { get; set; }
        /// <summary>
        /// This is a nullable long here, whereas PriceEnquiry.YearBasis and
        /// Currency.YearBasisShortTerm are strings.
        /// </summary>
        [DataMember(IsRequired = true, Order = 23)]
        public Nullable<long> YearBasis { get; set; }
        [DataMember(IsRequired = true, Order = 24)]
        public string Note_Issuer_Date_offset { get; set; }
        /// <summary>
        /// A plain int whose unset value is 0; PriceEnquiry carries this count as
        /// Nullable&lt;int&gt;.
        /// </summary>
        [DataMember(IsRequired = true, Order = 25)]
        public int Current_Order_Count { get; set; }
        [DataMember(IsRequired = true, Order = 26)]
        public string Asset_Class { get; set; }
        /// <summary>
        /// This is a long here, while PriceEnquiry.Note_Master_ID is an int. Values above
        /// int.MaxValue would not fit when copied across.
        /// </summary>
        [DataMember(IsRequired = true, Order = 27)]
        public long Note_Master_ID { get; set; }
        [DataMember(IsRequired = true, Order = 28)]
        public Nullable<long> Number_Of_Visits { get; set; }
        [DataMember(IsRequired = true, Order = 29)]
        public Nullable<long> Number_Of_Likes { get; set; }
        /// <summary>
        /// Template_Id and Template_Sr_No are nullable longs here but plain ints in PriceEnquiry,
        /// so null must be handled before copying into that contract.
        /// </summary>
        [DataMember(IsRequired = true, Order = 30)]
        public Nullable<long> Template_Id { get; set; }
        [DataMember(IsRequired = true, Order = 31)]
        public Nullable<long> Template_Sr_No { get; set; }
        [DataMember(IsRequired = true, Order = 32)]
        public Nullable<double> Remaining_Launch_Amount { get; set; }
        [DataMember(IsRequired = true, Order = 33)]
        public string Record_type { get; set; }
        [DataMember(IsRequired = true, Order = 34)]
        public string issuer_category { get; set; }
        [DataMember(IsRequired = true, Order = 35)]
        public string Type { get; set; }
        /// <summary>
        /// Fields ending in _YN are plain strings, and the contract does not restrict which values
        /// they hold.
        /// </summary>
        [DataMember(IsRequired = true, Order = 36)]
        public string Restructured_YN { get; set; }
        [DataMember(IsRequired = true, Order = 37)]
        public string PromotionYN { get; set; }
        [DataMember(IsRequired = true, Order = 38)]
        public Nullable<double> NMP_Ask_Yield { get; set; }
        [DataMember(IsRequired = true, Order = 39)]
        public Nullable<double> NMP_Ask_Price { get; set; }

        [DataMember(IsRequired = true, Order = 40)]
        public string Scheme_Name { get; set; }
        [DataMember(IsRequired = true, Order = 41)]
        public string Hedge_Position { get; set; }

        [DataMember(IsRequired = true, Order = 42)]
        public string LipperFeed_Yn { get; set; }
        [DataMember(IsRequired = true, Order = 43)]
        public string Alert_Direction { get; set; }

        /// <summary>
        /// Totals and percentages from here are nullable doubles and may arrive as nil, so
        /// arithmetic on them needs a null check.
        /// </summary>
        [DataMember(IsRequired = true, Order = 44)]
        public Nullable<double> Total_Deals { get; set; }
        [DataMember(IsRequired = true, Order = 45)]
        public Nullable<double> PNL_Current_PC { get; set; }
        [DataMember(IsRequired = true, Order = 46)]
        public Nullable<double> Alert_PC { get; set; }
        [DataMember(IsRequired = true, Order = 47)]
        public Nullable<double> NMP_Bid_Price { get; set; }
        [DataMember(IsRequired = true, Order = 48)]
        public string Underlying { get; set; }
        [DataMember(IsRequired = true, Order = 49)]
        public string Exchange { get; set; }
        [DataMember(IsRequired = true, Order = 50)]
        public string Currency { get; set; }
        [DataMember(IsRequired = true, Order = 51)]
        public string Soft_Tenor { get; set; }
        [DataMember(IsRequired = true, Order = 52)]
        public string Flow_YN { get; set; }
        [DataMember(IsRequired = true, Order = 53)]
        public string Template_Code { get; set; }
        [DataMember(IsRequired = true, Order = 54)]
        public string Reminder_Date { get; set; }
        /// <summary>
        /// Payoff_SQL and Payoff_SQL2 are two separate required string elements, both present in
        /// every serialized row.
        /// </summary>
        [DataMember(IsRequired = true, Order = 55)]
        public string Payoff_SQL { get; set; }
        [DataMember(IsRequired = true, Order = 56)]
        public string Payoff_SQL2 { get; set; }
        [DataMember(IsRequired = true, Order = 57)]
        public string Blockly_Image_YN { get; set; }
        [DataMember(IsRequired = true, Order = 58)]
        public Nullable<double> Total_Orders { get; set; }
        [DataMember(IsRequired = true, Order = 59)]
        public string Denomination_CCY { get; set; }
        [DataMember(IsRequired = true, Order = 60)]
        public Nullable<double> Strike_Price_Percentage { get; set; }
        [DataMember(IsRequired = true, Order = 61)]
        public string Open_Date { get; set; }
        [DataMember(IsRequired = true, Order = 62)]
        public string Close_Date { get; set; }
        [DataMember(IsRequired = true, Order = 63)]
        public string Issuer { get; set; }
        [DataMember(IsRequired = true, Order = 64)]
        public Nullable<double> Minimum_Investment_Amount { get; set; }
        [DataMember(IsRequired = true, Order = 65)]
        public Nullable<double> Maximum_Issue_Size { get; set; }
        [DataMember(IsRequired = true, Order = 66)]
        public string Certificate_YN { get; set; }
        /// <summary>
        /// This field, Net_Trade_Hedged, Nominal_Amount and Maximum_Certificate_Amount are plain
        /// doubles. They cannot be null, and an unset value is written as 0.
        /// </summary>
        [DataMember(IsRequired = true, Order = 67)]
        public double PerUnit_Equivalent_Amount { get; set; }
        [DataMember(IsRequired = true, Order = 68)]
        public string PreHedged_YN { get; set; }
        [DataMember(IsRequired = true, Order = 69)]
        public double Net_Trade_Hedged { get; set; }
        [DataMember(IsRequired = true, Order = 70)]
        public double Nominal_Amount { get; set; }
        [DataMember(IsRequired = true, Order = 71)]
        public double Maximum_Certificate_Amount { get; set; }
        [DataMember(IsRequired = true, Order = 72)]
        public string Product_Type { get; set; }
        /// <summary>
        /// Held as text even though Total_Orders is a nullable double, so a numeric comparison
        /// needs a parse first.
        /// </summary>
        [DataMember(IsRequired = true, Order = 73)]
        public string MAX_Orders { get; set; }
        [DataMember(IsRequired = true, Order = 74)]
        public string Exotic_Misc5 { get; set; }
        [DataMember(IsRequired = true, Order = 75)]
        public string Product_Risk_Profile { get; set; }
        /// <summary>
        /// Offer and cut-off times are strings, so no time parsing or validation happens during
        /// serialization.
        /// </summary>
        [DataMember(IsRequired = true, Order = 76)]
        public string OfferStartTime { get; set; }
        [DataMember(IsRequired = true, Order = 77)]
        public string CutOffTime_OnCloseDate { get; set; }
        [DataMember(IsRequired = true, Order = 78)]
        public string CutOffTime_DuringOfferPeriod { get; set; }
        [DataMember(IsRequired = true, Order = 79)]
        public string Trigger_Amount_Warning { get; set; }
        [DataMember(IsRequired = true, Order = 80)]
        public string CustomTypeTradability { get; set; }
        [DataMember(IsRequired = true, Order = 81)]
        public string Minimum_Redemption { get; set; }
        [DataMember(IsRequired = true, Order = 82)]
        public string Exotic_Misc4 { get; set; }
        [DataMember(IsRequired = true, Order = 83)]
        public string discounted_yn { get; set; }
        [DataMember(IsRequired = true, Order = 84)]
        public string QStatus { get; set; }
        [DataMember(IsRequired = true, Order = 85)]
        public string QCode { get; set; }
        [DataMember(IsRequired = true, Order = 86)]
        public string Live_Deals { get; set; }
        [DataMember(IsRequired = true, Order = 87)]
        public string Internal_Counterparty { get; set; }
        [DataMember(IsRequired = true, Order = 88)]
        public string QRFQID { get; set; }
        [DataMember(IsRequired = true, Order = 89)]
        public string QShare { get; set; }
        [DataMember(IsRequired = true, Order = 90)]
        public string Leverage_ratio { get; set; }
        /// <summary>
        /// Airbag_PC and Upfront are strings here but nullable doubles in PriceEnquiry, so copying
        /// between them needs a parse.
        /// </summary>
        [DataMember(IsRequired = true, Order = 91)]
        public string Airbag_PC { get; set; }
        [DataMember(IsRequired = true, Order = 92)]
        public string Upfront { get; set; }
        [DataMember(IsRequired = true, Order = 93)]
        public string Remarks { get; set; }
        [DataMember(IsRequired = true, Order = 94)]
        public string OrderType { get; set; }
        /// <summary>
        /// A non-nullable DateTime, so an unset value serializes as DateTime.MinValue instead of
        /// nil.
        /// </summary>
        [DataMember(IsRequired = true, Order = 95)]
        public DateTime Trade_Date { get; set; }
        [DataMember(IsRequired = true, Order = 96)]
        public string Tranche_Number { get; set; }
        [DataMember(IsRequired = true, Order = 97)]
        public Nullable<double> C_Note_Barrier_PC { get; set; }
        /// <summary>
        /// StrikePerc and Strike_Price_Percentage are separate members with separate elements, and
        /// setting one does not affect the other.
        /// </summary>
        [DataMember(IsRequired = true, Order = 98)]
        public Nullable<double> StrikePerc { get; set; }
        /// <summary>
        /// This int is a separate element from Tenor and has to be set on its own; it reads 0 when
        /// unset.
        /// </summary>
        [DataMember(IsRequired = true, Order = 99)]
        public int TenorForELI { get; set; }
    }
}
