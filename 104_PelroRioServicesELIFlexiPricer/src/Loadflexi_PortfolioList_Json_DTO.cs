/*
 * Data contract for one loaded portfolio row: its id and name plus thirty further fields, all
 * strings. No member sets Order or Name, so each serializes under its exact property name,
 * including the lower-case created_by, and the members are written in alphabetical order.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.ELI_Flexi_Pricer
{
    [DataContract()]
    public class Loadflexi_PortfolioList_Json_DTO
    {
        [DataMember()]
        public string P_ID { get; set; }
        [DataMember()]
        public string P_name { get; set; }
        /// <summary>
        /// Upfront and UpfrontAQ are independent members, and nothing here derives one from the
        /// other.
        /// </summary>
        [DataMember()]
        public string Upfront { get; set; }
        [DataMember()]
        public string UpfrontAQ { get; set; }
        [DataMember()]
        public string Share { get; set; }
        [DataMember()]
        public string SolveFor { get; set; }
        [DataMember()]
        public string Strike { get; set; }
        [DataMember()]
        public string IBPrice { get; set; }
        [DataMember()]
        public string Ccy { get; set; }
        [DataMember()]
        public string KOPer { get; set; }
        [DataMember()]
        public string KOType { get; set; }
        [DataMember()]
        public string KIPer { get; set; }
        [DataMember()]
        public string KIType { get; set; }
        [DataMember()]
        public string CouponPer { get; set; }
        [DataMember()]
        public string CouponType { get; set; }
        [DataMember()]
        public string Frequency { get; set; }
        [DataMember()]
        public string TenorPer { get; set; }
        [DataMember()]
        public string TenorType { get; set; }
        [DataMember()]
        public string Gearing { get; set; }
        /// <summary>
        /// Three numbered underlying codes; a row may fill fewer of them, leaving the rest null.
        /// </summary>
        [DataMember()]
        public string UnderlyingCode1 { get; set; }
        [DataMember()]
        public string UnderlyingCode2 { get; set; }
        [DataMember()]
        public string UnderlyingCode3 { get; set; }
        [DataMember()]
        public string created_by { get; set; }
        [DataMember()]
        public string Guarantee { get; set; }
        /// <summary>
        /// ShareBBGRIC1 to ShareBBGRIC3 sit beside an unnumbered ShareBBGRIC, and all four are
        /// separate members with no link kept between them.
        /// </summary>
        [DataMember()]
        public string ShareBBGRIC1 { get; set; }
        [DataMember()]
        public string ShareBBGRIC2 { get; set; }
        [DataMember()]
        public string ShareBBGRIC3 { get; set; }
        [DataMember()]
        public string ShareBBGRIC { get; set; }
        /// <summary>
        /// HighCoupon and LowCoupon sit beside CouponPer, and the contract sets no ordering or
        /// range between them.
        /// </summary>
        [DataMember()]
        public string HighCoupon { get; set; }
        [DataMember()]
        public string LowCoupon { get; set; }
        [DataMember()]
        public string TradeDate_Type { get; set; }
        [DataMember()]
        public string CouponBarrier { get; set; }
    }
}
