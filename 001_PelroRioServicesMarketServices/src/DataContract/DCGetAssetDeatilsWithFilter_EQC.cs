/*
 * Matches the asset listing row member for member and in the same Order values, except that
 * Verified_At is a DateTime rather than a string and IsPending shares its Order value. Because
 * every member has an Order, elements follow the numeric order. As a result, the two types produce
 * the same element sequence except in their last two elements.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.MarketServices.DataContract
{
    [DataContract()]
    public class DCGetAssetDeatilsWithFilter_EQC
    {
        [DataMember(Order = 1)]
        public long ID { get; set; }

        [DataMember(Order = 2)]
        public string Code { get; set; }

        [DataMember(Order = 3)]
        public string LongName { get; set; }

        [DataMember(Order = 4)]
        public string QuotedAgainst { get; set; }

        [DataMember(Order = 5)]
        public string TypeMarket { get; set; }

        [DataMember(Order = 6)]
        public string TypeAsset { get; set; }

        [DataMember(Order = 7)]
        public string DecimalAmount { get; set; }

        [DataMember(Order = 8)]
        public string DecimalRate { get; set; }

        [DataMember(Order = 9)]
        public string SettlementMode { get; set; }

        [DataMember(Order = 10)]
        public string QuoteType { get; set; }

        [DataMember(Order = 11)]
        public string AlternateIdentifierAlias { get; set; }

        [DataMember(Order = 12)]
        public string lotSize { get; set; }

        [DataMember(Order = 13)]
        public string Unit { get; set; }

        [DataMember(Order = 14)]
        public string ActivationFlag { get; set; }

        [DataMember(Order = 15)]
        public string displaycolor { get; set; }


        [DataMember(Order = 16)]
        public string Bloomberg_Code { get; set; }

        [DataMember(Order = 17)]
        public string NEWLY_Listed_YN { get; set; }

        [DataMember(Order = 18)]
        public string AD_NDF_YN { get; set; }

        [DataMember(Order = 19)]
        public string displaycolor1 { get; set; }

        [DataMember(Order = 20)]
        public string IsVerify { get; set; }

        [DataMember(Order = 21)]
        public string Verified_By { get; set; }

        /// <summary>
        /// A DateTime is a value type, so a message without this element leaves it at
        /// DateTime.MinValue. A value that is present must be in the serializer's date format
        /// rather than free text.
        /// </summary>
        [DataMember(Order = 22)]
        public DateTime Verified_At { get; set; }

        /// <summary>
        /// This member shares Order 22 with Verified_At, and ties are broken by ordinal name, so
        /// IsPending is written before Verified_At, the reverse of the listing row contract.
        /// </summary>
        [DataMember(Order = 22)]
        public string IsPending { get; set; }
    }
}
