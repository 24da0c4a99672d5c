/*
 * Carries a request to set a spot rate for one currency pair, identified by CurrencyPairID and
 * CurrencyPairMnemonic. The rates and bid/ask quotes are doubles, and the remaining figures are
 * strings.
 */
using System;
using System.Data.Common;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Web;

namespace PelroRio.Services.SpotRatesManual
{
    [DataContract]
    public class DCSpotRatesReq_DRAVAREL
    {
        [DataMember] public Int64 CurrencyPairID { get; set; }
        [DataMember] public string CurrencyPairMnemonic{get;set;}
        /// <summary>
        /// A double member that a client omits deserializes as 0. This type alone cannot tell a
        /// zero rate from a missing one.
        /// </summary>
        [DataMember] public double LastRate { get; set; }
        [DataMember] public string PervDiff { get; set; }
        [DataMember] public double NewRate { get; set; }
        /// <summary>
        /// Date and time arrive as separate strings, and any parsing or combining of them happens
        /// where the request is read.
        /// </summary>
        [DataMember] public string CurrencyDate { get; set; }
        [DataMember] public string CurrencyTime { get; set; }
        [DataMember] public string UpdatedBy { get; set; }
        [DataMember] public string DisplayPriority{get;set;}
        [DataMember] public double SpotBidQuote { get; set; }
        [DataMember] public double SpotAskQuote { get; set; }
        [DataMember] public string QuoteType { get; set; }
        [DataMember] public string user { get; set; }
        [DataMember] public string Source { get; set; }
        [DataMember] public string PreviousClose { get; set; }
        [DataMember] public Double CloseRate { get; set; }
        [DataMember] public string DayHigh{get;set;}
        [DataMember] public string DayLow{get;set;}
        [DataMember] public double OpenRate { get; set; }
        [DataMember] public string Rateset { get; set; }
    }

    
}
