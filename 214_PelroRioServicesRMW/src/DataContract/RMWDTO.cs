/*
 * Defines the message shapes for product listing calls in two pairs. The plain pair wraps a header
 * and a product-name/ISIN filter, and its response returns an array of product detail records. The
 * generic pair wraps the same header with a wider body of template, filter, sorting and paging
 * text. Its response returns items and count as strings rather than typed records. The response
 * header repeats the request header's identifying fields, swaps the request timestamp for a
 * response one and adds a status.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.RMW.DataContract
{
    /// <summary>
    /// Six text members in fixed Order 1 to 6. RequestAt is a string, so the contract enforces no
    /// timestamp format.
    /// </summary>
    [DataContract]
    public class PelroRioRequestHeaderDTO
    {
        [DataMember(Order = 1)]
        public string EntityCode { get; set; }

        [DataMember(Order = 2)]
        public string LoginID { get; set; }

        [DataMember(Order = 3)]
        public string SourceSystem { get; set; }

        [DataMember(Order = 4)]
        public string MachineIP { get; set; }

        /// <summary>
        /// RequestID reappears at the same Order 5 in the response header.
        /// </summary>
        [DataMember(Order = 5)]
        public string RequestID { get; set; }

        [DataMember(Order = 6)]
        public string RequestAt { get; set; }
    }

    /// <summary>
    /// Filter body for the plain listing call. Neither member is marked required, so either may be
    /// missing or null.
    /// </summary>
    [DataContract]
    public class RMWRequestDTO
    {
        [DataMember(Order = 1)]
        public string Product_Name { get; set; }

        [DataMember(Order = 2)]
        public string Isin { get; set; }
    }

    /// <summary>
    /// Mirrors the request header for Order 1 to 5, then puts ResponseAt at 6 where the request had
    /// RequestAt, and adds Status at 7.
    /// </summary>
    [DataContract]
    public class PelroRioResponseHeaderDTO
    {
        [DataMember(Order = 1)]
        public string EntityCode { get; set; }

        [DataMember(Order = 2)]
        public string LoginID { get; set; }

        [DataMember(Order = 3)]
        public string SourceSystem { get; set; }

        [DataMember(Order = 4)]
        public string MachineIP { get; set; }

        [DataMember(Order = 5)]
        public string RequestID { get; set; }

        [DataMember(Order = 6)]
        public string ResponseAt { get; set; }

        [DataMember(Order = 7)]
        public string Status { get; set; }
    }

    [DataContract]
    public class RMWResponseDTO
    {
        /// <summary>
        /// An array, so null and empty serialize differently: null as a nil element, empty as an
        /// element with no children.
        /// </summary>
        [DataMember(Order = 1)]
        public Product_DetailsRMW[] items { get; set; }
    }

    /// <summary>
    /// No member sets Order, so the serializer writes these elements sorted by name, not in
    /// declared order; for example, Alert_Direction comes before Asset, which comes before
    /// Asset_Class. Adding a member therefore places it by name, and renaming one changes its wire
    /// name.
    /// </summary>
    [DataContract]
    public class Product_DetailsRMW
    {
        [DataMember]
        public string Product_Name { get; set; }

        [DataMember]
        public string Template_Name { get; set; }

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

        [DataMember]
        public string Customer_Yield { get; set; }

        [DataMember]
        public string Customer_Price { get; set; }

        [DataMember]
        public string WAC { get; set; }

        [DataMember]
        public string Reco_Price { get; set; }

        [DataMember]
        public string Issuer_Code { get; set; }

        [DataMember]
        public string Coupon_Frequency { get; set; }

        [DataMember]
        public string Target_Coupon { get; set; }

        [DataMember]
        public string Value_Date { get; set; }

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

        [DataMember]
        public string YearBasis { get; set; }

        [DataMember]
        public string Note_Issuer_Date_offset { get; set; }

        /// <summary>
        /// This is the only non-string member. An int defaults to 0, so an absent value and a sent
        /// zero both read back as 0, while an absent string member reads back null.
        /// </summary>
        [DataMember]
        public int Current_Order_Count { get; set; }

        [DataMember]
        public string Asset_Class { get; set; }

        [DataMember]
        public string Note_Master_ID { get; set; }

        [DataMember]
        public string Number_Of_Visits { get; set; }

        [DataMember]
        public string Number_Of_Likes { get; set; }

        [DataMember]
        public string Template_Id { get; set; }

        [DataMember]
        public string Template_Sr_No { get; set; }

        [DataMember]
        public string Remaining_Launch_Amount { get; set; }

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
        public string NMP_Ask_Yield { get; set; }

        [DataMember]
        public string NMP_Ask_Price { get; set; }

        [DataMember]
        public string Scheme_Name { get; set; }

        [DataMember]
        public string Hedge_Position { get; set; }

        [DataMember]
        public string LipperFeed_Yn { get; set; }

        [DataMember]
        public string Alert_Direction { get; set; }

        [DataMember]
        public string Total_Deals { get; set; }

        [DataMember]
        public string PNL_Current_PC { get; set; }

        [DataMember]
        public string Alert_PC { get; set; }

        [DataMember]
        public string NMP_Bid_Price { get; set; }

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
        public string Total_Orders { get; set; }

        [DataMember]
        public string Denomination_CCY { get; set; }


        [DataMember]
        public string Strike_Price_Percentage { get; set; }

        [DataMember]
        public string Open_Date { get; set; }

        [DataMember]
        public string Close_Date { get; set; }

        [DataMember]
        public string Issuer { get; set; }

        [DataMember]
        public string Minimum_Investment_Amount { get; set; }

        [DataMember]
        public string Maximum_Issue_Size { get; set; }

        [DataMember]
        public string Certificate_YN { get; set; }

        [DataMember]
        public string PerUnit_Equivalent_Amount { get; set; }

        [DataMember]
        public string PreHedged_YN { get; set; }

        [DataMember]
        public string Net_Trade_Hedged { get; set; }

        [DataMember]
        public string Nominal_Amount { get; set; }

        [DataMember]
        public string Maximum_Certificate_Amount { get; set; }

        [DataMember]
        public string Product_Type { get; set; }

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

        [DataMember]
        public string Minimum_Issue_Size { get; set; }
    }


    [DataContract]
    public class PelroRioGenericRMWRequestDTO
    {
        /// <summary>
        /// Envelope for the generic listing call, reusing the plain call's request header, with the
        /// generic body at Order 2.
        /// </summary>
        [DataMember(Order = 1)]
        public PelroRioRequestHeaderDTO PelroRioRequestHeader { get; set; }

        [DataMember(Order = 2)]
        public RMWGenericRequestDTO RMWGenericRequest { get; set; }
    }
    [DataContract]
    public class FinIQRMWGenericResponseDTO
    {
        /// <summary>
        /// Response envelope for the generic call. Unlike the plain response, its body carries the
        /// items as one string.
        /// </summary>
        [DataMember(Order = 1)]
        public PelroRioResponseHeaderDTO PelroRioResponseHeader { get; set; }

        [DataMember(Order = 2)]
        public RMWGenericResponseDTO RMWGenericResponse { get; set; }
    }

    [DataContract]
    public class RMWGenericRequestDTO
    {
        /// <summary>
        /// Every paging, filter and sorting value is text: RowsperRequest "20" and Page_No "3"
        /// reach the receiver unparsed, and the contract itself enforces no range.
        /// </summary>
        [DataMember(Order = 1)]
        public string Template_Name { get; set; }

        [DataMember(Order = 2)]
        public string Product_Name { get; set; }

        [DataMember(Order = 3)]
        public string Isin { get; set; }

        [DataMember(Order = 4)]
        public string WhereClause { get; set; }

        [DataMember(Order = 5)]
        public string FilterCriteria { get; set; }

        [DataMember(Order = 6)]
        public string SortingCriteria { get; set; }

        [DataMember(Order = 7)]
        public string RowsperRequest { get; set; }

        [DataMember(Order = 8)]
        public string ShowLikes { get; set; }

        [DataMember(Order = 9)]
        public string Folder_Name { get; set; }

        [DataMember(Order = 10)]
        public string ListType { get; set; }

        [DataMember(Order = 11)]
        public string Page_No { get; set; }

        /// <summary>
        /// TrancheYN has no Order, so it is serialized before every ordered member: TrancheYN
        /// first, then Template_Name (1) through Page_No (11).
        /// </summary>
        [DataMember]
        public string  TrancheYN { get; set; }
    }

    [DataContract]
    public class RMWGenericResponseDTO
    {
        /// <summary>
        /// Here items is a single string, unlike the Product_DetailsRMW array in the plain
        /// response, so decoding any structure inside it is left to the receiver. Count is text
        /// too.
        /// </summary>
        [DataMember(Order = 1)]
        public string items { get; set; }

        [DataMember(Order = 2)]
        public string Count { get; set; }
    }

}
