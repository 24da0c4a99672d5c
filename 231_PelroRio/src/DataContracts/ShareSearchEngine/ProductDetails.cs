/*
 * Flat data contract describing one product row: names and codes, pricing and yield figures,
 * coupon and date fields, counters and assorted flags. Every numeric and date member is nullable
 * except Note_Master_ID, so an absent or nil element leaves the property null rather than 0 or
 * DateTime.MinValue. Flags such as PromotionYN and Flow_YN are plain strings, leaving their
 * interpretation to callers.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.ShareSearchEngine
{
    [DataContract]
    public class ProductDetails
    {
        [DataMember]
        public String Product_Name { get; set; }

        [DataMember]
        public String Template_Name { get; set; }

        [DataMember]
        public String ISIN { get; set; }

        [DataMember]
        public String Recommandation_Direction { get; set; }

        [DataMember]
        public String Asset { get; set; }

        [DataMember]
        public String Equity_Risk_Score { get; set; }


        [DataMember]
        public String Tenor { get; set; }

        /// <summary>
        /// Prices and yields are doubles and carry binary floating-point rounding: 0.1 plus 0.2
        /// gives 0.30000000000000004, not exactly 0.3, so equality checks on these values need a
        /// tolerance.
        /// </summary>
        [DataMember]
        public Double? Customer_Yield { get; set; }

        [DataMember]
        public Double? Customer_Price { get; set; }

        [DataMember]
        public Double? WAC { get; set; }

        [DataMember]
        public Double? Reco_Price { get; set; }

        [DataMember]
        public String Issuer_Code { get; set; }

        [DataMember]
        public String Coupon_Frequency { get; set; }

        [DataMember]
        public Double? Target_Coupon { get; set; }

        /// <summary>
        /// Null means the element was nil or absent, which stays distinct from any real date.
        /// </summary>
        [DataMember]
        public DateTime? Value_Date { get; set; }

        [DataMember]
        public DateTime? Maturity_Date { get; set; }

        [DataMember]
        public DateTime? NM_Last_Coupon_Date { get; set; }

        [DataMember]
        public DateTime? NM_Next_Coupon_Date { get; set; }

        [DataMember]
        public String Product_Code { get; set; }

        [DataMember]
        public DateTime? Valuation_Date { get; set; }

        [DataMember]
        public String Misc6 { get; set; }

        [DataMember]
        public Int64? YearBasis { get; set; }

        [DataMember]
        public String Note_Issuer_Date_offset { get; set; }

        [DataMember]
        public Int64? Current_Order_Count { get; set; }

        [DataMember]
        public String Asset_Class { get; set; }

        /// <summary>
        /// The one non-nullable number in this contract: when its element is absent it stays 0, so
        /// 0 cannot be told apart from a missing ID. Bonds_productDetailsDC carries a member of the
        /// same name as a string.
        /// </summary>
        [DataMember]
        public Int64 Note_Master_ID { get; set; }

        [DataMember]
        public Int64? Number_Of_Visits { get; set; }

        [DataMember]
        public Int64? Number_Of_Likes { get; set; }

        [DataMember]
        public Int64? Template_Id { get; set; }

        [DataMember]
        public Int64? Template_Sr_No { get; set; }

        [DataMember]
        public Double? Remaining_Launch_Amount { get; set; }

        [DataMember]
        public String Record_type { get; set; }

        [DataMember]
        public String issuer_category { get; set; }

        [DataMember]
        public String Type { get; set; }

        /// <summary>
        /// Restructured_YN, PromotionYN and the other YN members are strings, so any text can
        /// arrive, not only a yes or no value.
        /// </summary>
        [DataMember]
        public String Restructured_YN { get; set; }
        [DataMember]
        public String PromotionYN { get; set; }

        [DataMember]
        public Double? NMP_Ask_Yield { get; set; }
        [DataMember]
        public Double? NMP_Ask_Price { get; set; }

        [DataMember]
        public String Scheme_Name { get; set; }
        [DataMember]
        public String Hedge_Position { get; set; }
        [DataMember]
        public String LipperFeed_Yn { get; set; }
        [DataMember]
        public String Alert_Direction { get; set; }
        [DataMember]
        public Double? Total_Deals { get; set; }
        [DataMember]
        public Double? PNL_Current_PC { get; set; }
        [DataMember]
        public Double? Alert_PC { get; set; }
        [DataMember]
        public Double? NMP_Bid_Price { get; set; }
        [DataMember]
        public String Underlying { get; set; }
        [DataMember]
        public String Exchange { get; set; }
        [DataMember]
        public String Currency { get; set; }
        [DataMember]
        public String Soft_Tenor { get; set; }
        [DataMember]
        public String Flow_YN { get; set; }
        [DataMember]
        public String Template_Code { get; set; }
        /// <summary>
        /// Unlike the DateTime? members above, this date travels as text and is never parsed by the
        /// contract.
        /// </summary>
        [DataMember]
        public String Reminder_Date { get; set; }
        [DataMember]
        public String Payoff_SQL { get; set; }
        [DataMember]
        public String Payoff_SQL2 { get; set; }
        [DataMember]
        public String Blockly_Image_YN { get; set; }
        [DataMember]
        public Double? Total_Orders { get; set; }
        [DataMember]
        public String Denomination_CCY { get; set; }
        [DataMember]
        public Double? Strike_Price_Percentage { get; set; }
    }
}
