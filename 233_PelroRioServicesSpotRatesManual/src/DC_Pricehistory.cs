/*
 * Describes one price-history row. Every field, including the id and the timestamp, is held as a
 * string, so values pass through without parsing.
 */
using System.Data.Common;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Web;


namespace PelroRio.Services.SpotRatesManual
{
    [DataContract]
    public class DC_Pricehistory
    {
        /// <summary>
        /// RBH_ID is a string here, whereas ID on DCGetSpotRatesDetails_DRAVAREL is a long, so
        /// matching the two needs a conversion.
        /// </summary>
        [DataMember] public string RBH_ID { get; set; }
        [DataMember] public string RBH_SpotBidQuote { get; set; }
        [DataMember] public string RBH_SpotAskQuote { get; set; }
        [DataMember] public string RBH_Updated_At { get; set; }
        [DataMember] public string RBH_Updated_By { get; set; }
        [DataMember] public string RBH_LastRate{get;set;}
        [DataMember] public string RBH_PerDiff{get;set;}
        [DataMember] public string RBH_PreviousClose{get;set;}
        [DataMember] public string RBH_CloseRate{get;set;}
        [DataMember] public string RBH_DayHigh{get;set;}
        [DataMember] public string RBH_DayLow{get;set;}
        [DataMember] public string RBH_OpenRate{get;set;}
        [DataMember] public string RBH_PairCode { get; set; }



    }
}
