/*
 * Holds one spot-rate detail record for exchange through WCF data contracts. It carries
 * identifiers, bid/ask and cross-rate parts, display settings, daily market figures, and update
 * and verification stamps. The type has no logic, so values are sent exactly as the code that
 * fills it sets them. Most rate values are strings, which means numbers are formatted and parsed
 * outside this type. Only ID and the three timestamp properties are typed.
 */
using System;
using System.Data.Common;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Web;


namespace PelroRio.Services.SpotRatesManual
{
    /// <summary>
    /// No DataMember sets Name or Order, so each property's own name becomes its serialized element
    /// name, and members are ordered alphabetically. Renaming a property therefore changes the wire
    /// format that clients see.
    /// </summary>
    [DataContract]
    public class DCGetSpotRatesDetails_DRAVAREL
    {
        [DataMember] public long ID{ get; set; }
        [DataMember] public string RESULT_BID_ASK { get; set; }
        [DataMember] public string LCY_RATE { get; set; }
        [DataMember] public string RCY_RATE { get; set; }
        [DataMember] public string Bid_Flip { get; set; }
        [DataMember] public string Ask_Filp { get; set; }
        [DataMember] public string paircode { get; set; }
        [DataMember] public string Code { get; set; }
        [DataMember] public string ISIN { get; set; }
        [DataMember] public string Assetorder { get; set; }
        [DataMember] public string QuoteType { get; set; }
        [DataMember] public string DisplayPriority{get;set;}
        [DataMember] public string Misc3 { get; set; }
        /// <summary>
        /// A non-nullable DateTime that is never assigned is still emitted, as DateTime.MinValue,
        /// rather than being left out.
        /// </summary>
        [DataMember]public DateTime RBR_Updated_At { get; set; }
        [DataMember] public string RBR_Updated_By { get; set; }
        [DataMember] public string RBR_RateSetName { get; set; }
        [DataMember] public string RBR_Mid_Unverified { get; set; }
        [DataMember] public string PAIR_BID_RATE { get; set; }
        [DataMember] public string PAIR_ASK_RATE { get; set; }
        [DataMember] public string LEFT_BID_RATE { get; set; }
        [DataMember] public string RIGHT_BID_RATE { get; set; }
        [DataMember] public string LEFT_ASK_RATE { get; set; }
        [DataMember] public string RIGHT_ASK_RATE { get; set; }
        [DataMember] public string Left_USD_Pair { get; set; }
        [DataMember] public string Bid_Calculation_Divide_Multiply { get; set; }
        [DataMember] public string ASK_Calculation_Divide_Multiply { get; set; }
        [DataMember] public string Right_USD_Pair { get; set; }

        /// <summary>
        /// From here on the market figures are strings. A missing value travels as null, and empty
        /// or non-numeric text passes through unchanged.
        /// </summary>
        [DataMember] public string LongName {get; set; }
        [DataMember] public string LastRate { get; set; }
        [DataMember] public string PerDiff { get; set; }
        [DataMember] public string PreviousClose { get; set; }
        [DataMember] public string CloseRate { get; set; }
        [DataMember] public string DayHigh { get; set; }
        [DataMember] public string DayLow { get; set; }        
        [DataMember] public string Liquidity{get;set;}
        [DataMember] public string Vol_1y {get; set; }
        [DataMember] public string OpenRate { get; set; }
        /// <summary>
        /// UpdatedAt/UpdatedBy and Updated_At/Updated_By are separate members with separate
        /// serialized names. Setting one pair leaves the other at its default, which is
        /// DateTime.MinValue and null.
        /// </summary>
        [DataMember] public DateTime UpdatedAt{get;set;}
        [DataMember] public string UpdatedBy{get;set;}
        [DataMember] public DateTime Updated_At{get;set;}
        [DataMember] public string Updated_By{get;set;}
        [DataMember] public string DecimalRate{get;set;}
        [DataMember] public string Status{get;set;}
        [DataMember] public string VerifiedYN{get;set;}
        [DataMember] public string RejectedYN{get;set;}
        [DataMember] public string MurexCode{get;set;}

    }
}
