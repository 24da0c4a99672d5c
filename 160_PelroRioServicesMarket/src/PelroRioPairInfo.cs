/*
 * Holds one currency pair definition as a serialisable data contract with no behaviour, so any
 * check on these values belongs to the code that fills or reads it. The members carry no explicit
 * Name or Order, so the property names form the wire contract and renaming one breaks clients
 * bound to it.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.Market
{
    /// <summary>
    /// Data contract of the pair service: one currency pair definition (CrossDef row) as Pair.GetAllPairs reads it.
    /// </summary>
    [DataContract]
    public class PelroRioPairInfo
    {
        [DataMember] public int PairID { get; set; }
        [DataMember] public string PairCode { get; set; }
        [DataMember] public string LongName { get; set; }
        [DataMember] public int RateDecimalPlaces { get; set; }
        [DataMember] public int PointShift { get; set; }
        [DataMember] public string AssetCrossFlag { get; set; }
        [DataMember] public string AssetOrder { get; set; }
        /// <summary>
        /// A bool, while the exotic point limits below are strings, so a numeric range check has to
        /// parse MinExoticPointsAllowed and MaxExoticPointsAllowed first.
        /// </summary>
        [DataMember] public bool ExoticTradableYN { get; set; }
        [DataMember] public string MinExoticPointsAllowed { get; set; }
        [DataMember] public string MaxExoticPointsAllowed { get; set; }
        [DataMember] public string QuoteType { get; set; }
        [DataMember] public string TypeMarket { get; set; }
        [DataMember] public string TypeAsset { get; set; }
        [DataMember] public string Left_USD_Pair { get; set; }
        [DataMember] public string Right_USD_Pair { get; set; }
        [DataMember] public string Bid_Calculation_Method { get; set; }
        [DataMember] public string Ask_Calculation_Method { get; set; }
        [DataMember] public int SpotFactor { get; set; }
    }
}
