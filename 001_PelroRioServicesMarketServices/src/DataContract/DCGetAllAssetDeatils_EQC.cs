/*
 * Carries one row of an asset listing, with every value except ID held as a string. Each member
 * has an explicit Order from 1 to 23, so serializers emit the elements in declaration order
 * instead of by name. That sequence is part of the contract a client binds to. Verified_At is a
 * string here, so whatever text the producer puts in it passes through unparsed.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.MarketServices.DataContract
{
    [DataContract()]
    public class DCGetAllAssetDeatils_EQC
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

        /// <summary>
        /// Numeric-looking fields such as DecimalAmount and lotSize are strings, so empty or
        /// non-numeric text crosses the wire without any format check.
        /// </summary>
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

        [DataMember(Order = 22)]
        public string Verified_At { get; set; }
        /// <summary>
        /// A member added without Order would be written before ID, because unordered members
        /// precede ordered ones.
        /// </summary>
        [DataMember(Order = 23)]
        public string IsPending { get; set; }


       

    }
}
