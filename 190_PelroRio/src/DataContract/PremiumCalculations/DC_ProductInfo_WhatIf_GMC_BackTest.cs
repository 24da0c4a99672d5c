/*
 * Describes one product as fifteen string properties with no logic: asset, strike, knock-in and
 * knock-out levels, coupon, several frequencies, tenor, trade date, product and product name,
 * target gain and asset class.
 */
#region NAME SPACES
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Web;
#endregion

namespace PelroRio.DataContract.PremiumCalculations
{
    public class DC_ProductInfo_WhatIf_GMC_BackTest
    {
        [DataMember(Order = 1)]
        public string Asset { get; set; }
        [DataMember(Order = 2)]
        public string Strike { get; set; }
        [DataMember(Order = 3)]
        public string KnockIn { get; set; }
        [DataMember(Order = 4)]
        public string KnockOut { get; set; }
        [DataMember(Order = 5)]
        public string Coupon { get; set; }
        [DataMember(Order = 6)]
        public string CouponFrequency { get; set; }
        [DataMember(Order = 7)]
        public string Tenor { get; set; }
        /// <summary>
        /// TradeDate and Tenor are strings, so no date or period format is checked here.
        /// </summary>
        [DataMember(Order = 8)]
        public string TradeDate { get; set; }
        [DataMember(Order = 9)]
        public string Product { get; set; }
        /// <summary>
        /// Knock-out, knock-in, coupon and fixing/settlement each have their own frequency field,
        /// all free text.
        /// </summary>
        [DataMember(Order = 10)]
        public string KOFrequency { get; set; }
        [DataMember(Order = 11)]
        public string KIFrequency { get; set; }
        [DataMember(Order = 12)]
        public string Product_Name { get; set; }
        [DataMember(Order = 13)]
        public string Fixing_Sett_Freq { get; set; }
        [DataMember(Order = 14)]
        public string Target_Gain { get; set; }
        [DataMember(Order = 15)]
        public string Asset_Class { get; set; }

    }
}
