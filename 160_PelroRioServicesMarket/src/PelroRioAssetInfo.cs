/*
 * Holds one asset definition as a serialisable data contract with no logic of its own; callers set
 * and read the properties directly. No [DataMember] gives a Name or Order, so each wire name is
 * the property name and DataContractSerializer writes the members alphabetically, and renaming a
 * property changes what clients receive.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.Market
{
    /// <summary>
    /// Data contract of the asset service: one asset definition (AssetDef row) as Asset.GetAllAsset reads it.
    /// </summary>
    [DataContract]
    public class PelroRioAssetInfo
    {
        [DataMember] public int AssetID { get; set; }
        [DataMember] public string AssetCode { get; set; }
        [DataMember] public string LongName { get; set; }
        [DataMember] public string AlternateAlias { get; set; }
        [DataMember] public string QuotedAgainst { get; set; }
        [DataMember] public int ShortTermBasis { get; set; }
        [DataMember] public int LongTermBasis { get; set; }
        [DataMember] public int AmtDecimalPlaces { get; set; }
        [DataMember] public int IntRateDecimalPlaces { get; set; }
        [DataMember] public string SettlementCutOff { get; set; }
        [DataMember] public string ExchangeName { get; set; }
        [DataMember] public string TypeAsset { get; set; }
        [DataMember] public string TypeMarket { get; set; }
        /// <summary>
        /// A bool here, whereas the DB_AssetDef queries return ActivationFlag as the text 'Y' or
        /// 'N', or null for any other stored value.
        /// </summary>
        [DataMember] public bool ActivationFlag { get; set; }
        [DataMember] public double LotSize { get; set; }
        [DataMember] public double Unit { get; set; }
        [DataMember] public string CategoryRisk { get; set; }
        [DataMember] public string AssetCategory { get; set; }
    }
}
