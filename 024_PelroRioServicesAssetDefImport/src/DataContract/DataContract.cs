/*
 * Defines the WCF data contracts used by the asset-definition import service. They cover a
 * per-chunk result for the web import, a type and value pair for common data, and a flat field
 * record for imports made through AssetImport_withFields.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.AssetDefImport.DataContract
{
    #region ================================ AUTO ENRICH ===============================

    /// <summary>
    /// Pairs a data type label with its value, both as plain strings.
    /// </summary>
    [DataContract()]
    public class Read_Common_Data
    {
        [DataMember()]
        public string Data_Type { get; set; }

        [DataMember()]
        public string Data_Value { get; set; }
    }

    #endregion

    #region ================================ ASSET IMPORT ===============================

    /// <summary>
    /// Import_AssetDef_Excel_Web creates one instance per accepted chunk and sets only O_Success,
    /// so WarningMessage stays null on that path. IsRequired and the Order values make both members
    /// mandatory in the serialized form and fix their element order.
    /// </summary>
    [DataContract()]
    public class ProductDetailsResponse_Web
    {
        [DataMember(IsRequired = true, Order = 1)]
        public bool O_Success { get; set; }

        [DataMember(IsRequired = true, Order = 2)]
        public string WarningMessage { get; set; }

    }

    /// <summary>
    /// No member sets Order, so DataContractSerializer writes them alphabetically. Most values are
    /// strings; the decimal-place counts and Restricted are int, and MaxNotional is float.
    /// </summary>
    [DataContract()]
    public class DC_AssetImport_Fields
    {
        [DataMember()]
        public string AssetCode { get; set; }
        [DataMember()]
        public string AssetCodeVariations { get; set; }
        [DataMember()]
        public string AssetType { get; set; }
        [DataMember()]
        public string Blacklisted { get; set; }
        [DataMember()]
        public string BloombergCode { get; set; }
        [DataMember()]
        public string Calendar { get; set; }
        [DataMember()]
        public string Country { get; set; }
        [DataMember()]
        public int DecimalPlacesAmount { get; set; }
        [DataMember()]
        public int DecimalPlacesRates { get; set; }
        [DataMember()]
        public string Digital { get; set; }
        [DataMember()]
        public string Exchange { get; set; }
        [DataMember()]
        public string ISINCode { get; set; }
        [DataMember()]
        public string FullName { get; set; }
        [DataMember()]
        public string Market { get; set; }
        [DataMember()]
        public string MarketType { get; set; }
        [DataMember()]
        public string MaxMaturity { get; set; }
        [DataMember()]
        public float MaxNotional { get; set; }
        [DataMember()]
        public string MurexCode { get; set; }
        [DataMember()]
        public string QuotedAgainst { get; set; }
        [DataMember()]
        public string Region { get; set; }
        [DataMember()]
        public int Restricted { get; set; }
        [DataMember()]
        public string RICCode { get; set; }
        [DataMember()]
        public string Sector { get; set; }
        [DataMember()]
        public string SubSector { get; set; }
        [DataMember()]
        public string TempBlacklisted { get; set; }
        [DataMember()]
        public string TradingStartTime { get; set; }
        [DataMember()]
        public string TradingEndTime { get; set; }
        [DataMember()]
        public string UnderlyingType { get; set; }
        [DataMember()]
        public string BlacklistReason { get; set; }
        [DataMember()]
        public string QISUnderlyingYN { get; set; }
        [DataMember()]
        public string QISBasketName { get; set; }
        [DataMember()]
        public string EntityCodes { get; set; }
    }

    #endregion

}
