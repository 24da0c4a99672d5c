/*
 * Holds one rate update as a flat set of string fields: bid, ask, mid, daily market figures,
 * update stamps and identifying codes. Nothing is typed, so the code that fills it decides how
 * numbers and timestamps are formatted, and readers get that text back unchanged.
 */
using System.Data.Common;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Web;

namespace PelroRio.Services.SpotRatesManual
{
    /// <summary>
    /// The lowercase property names become lowercase serialized element names. Clients must match
    /// that casing exactly, because mid and ISIN keep their differing cases on the wire.
    /// </summary>
    [DataContract]
    public class Dt_UpdateRates
    {
        [DataMember] public string Bid { get; set; }
        [DataMember] public string Ask { get; set; }
        [DataMember] public string mid { get; set; }
        [DataMember] public string updatedat { get; set; }
        [DataMember] public string updatedby { get; set; }
        [DataMember] public string lastrate { get; set; }
        [DataMember] public string perdiff{get;set;}
        [DataMember] public string previousclose{get;set;}
        [DataMember] public string closerate{get;set;}
        [DataMember] public string dayhigh{get;set;}
        [DataMember] public string daylow{get;set;}
        [DataMember] public string openrate{get;set;}
        [DataMember] public string code { get; set; }
        [DataMember] public string paircode { get; set; }
        [DataMember] public string asset { get; set; }
        [DataMember] public string ISIN{get;set;}

        /// <summary>
        /// Liquidity, Vol_1y and MurexCode share their names with the members on
        /// DCGetSpotRatesDetails_DRAVAREL but are declared here separately.
        /// </summary>
        [DataMember] public string Liquidity { get; set; }
        [DataMember] public string Vol_1y { get; set; }

        [DataMember] public string MurexCode { get; set; }
    }
}
