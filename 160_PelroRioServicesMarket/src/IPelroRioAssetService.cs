/*
 * Declares the WCF contract for asset lookups. Each operation takes an asset code and returns one
 * value, except GetAllAssets, which filters by market type, asset type and active flag. The file
 * also declares an internal activation-filter enum.
 */
using System.ServiceModel;
using System.Xml.Serialization;

namespace PelroRio.Services.Market
{
    /// <summary>
    /// The contract namespace becomes part of every message and of the published metadata, so
    /// changing it breaks existing clients.
    /// </summary>
    [ServiceContract(Namespace = "http://marketservices.example/Asset/PelroRioAssetService")]

    public interface IPelroRioAssetService
    {
        /// <summary>
        /// Each Name fixes the operation's wire name, so a C# method can be renamed without
        /// breaking clients as long as Name stays the same.
        /// </summary>
        [OperationContract(Name = "GetAssetInfo")]
        PelroRioAssetInfo GetAssetInfo(string AssetCode);

        [OperationContract(Name = "GetAssetID")]
        int GetAssetID(string AssetCode);

        [OperationContract(Name = "GetLongName")]
        string GetLongName(string AssetCode);

        [OperationContract(Name = "GetAlternateAlias")]
        string GetAlternateAlias(string AssetCode);

        [OperationContract(Name = "GetQuotedAgainst")]
        string GetQuotedAgainst(string AssetCode);

        [OperationContract(Name = "GetShortTermBasis")]
        int GetShortTermBasis(string AssetCode);

        [OperationContract(Name = "GetLongTermBasis")]
        int GetLongTermBasis(string AssetCode);

        [OperationContract(Name = "GetAmtDecimalPlaces")]
        int GetAmtDecimalPlaces(string AssetCode);

        [OperationContract(Name = "GetIntRateDecimalPlaces")]
        int GetIntRateDecimalPlaces(string AssetCode);

        [OperationContract(Name = "GetSettlementCutOff")]
        string GetSettlementCutOff(string AssetCode);

        [OperationContract(Name = "GetExchangeName")]
        string GetExchangeName(string AssetCode);

        [OperationContract(Name = "GetTypeAsset")]
        string GetTypeAsset(string AssetCode);

        [OperationContract(Name = "GetTypeMarket")]
        string GetTypeMarket(string AssetCode);

        [OperationContract(Name = "GetActivationFlag")]
        bool GetActivationFlag(string AssetCode);

        [OperationContract(Name = "GetLotSize")]
        double GetLotSize(string AssetCode);

        [OperationContract(Name = "GetUnit")]
        double GetUnit(string AssetCode);

        [OperationContract(Name = "GetCategoryRisk")]
        string GetCategoryRisk(string AssetCode);

        [OperationContract(Name = "GetAssetCategory")]
        string GetAssetCategory(string AssetCode);

        /// <summary>
        /// Returns a single PelroRioAssetInfo rather than a collection type, so any multiple
        /// results have to be carried inside that one object.
        /// </summary>
        [OperationContract(Name = "GetAllAssets")]
        PelroRioAssetInfo GetAllAssets(string TypeMarket, string TypeAsset, bool ActiveYN);
    }

    /// <summary>
    /// It has no access modifier, so it is internal and cannot appear in the public contract; its
    /// members carry explicit int values from 0 to 3.
    /// </summary>
    enum EN_ActivationFilter : int
    {
        Include = 0,
        Exclude = 1,
        Only = 2,
        None = 3
    }
}
