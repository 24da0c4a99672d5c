using System;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.ServiceModel;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.Market
{
    #region "Service Contract"
    /// <summary>
    /// Interface : IPelroRioPairService
    /// DateTime Implemented:FSL 3.0 
    /// DateTime Updated:FC 400, DB 300
    /// IMP Point : Mention the Service Namespace and Operationcontract name  to keep it different from OOK Services.
    /// </summary>
    [ServiceContract(Namespace = "http://PelroRio.com/Pair/PelroRioPairService")]
    public interface IPelroRioPairService
    {
        #region "Operation Contracts"
        #region "initialize"
        /// <summary>
        /// OperationContract-initialize
        /// </summary> 
        [OperationContract]
        void initialize();

        #endregion
        #region "GetPairID"
        /// <summary>
        /// OperationContract-GetPairID
        /// </summary> 
        [OperationContract(Name = "GetPairID")]
        int GetPairID(string PairCode);
        #endregion
        #region "GetPairCode"
        /// <summary>
        /// OperationContract-GetPairCode
        /// </summary>
        [OperationContract(Name = "GetPairCode")]

        string GetPairCode(string PairCode);
        #endregion
        #region "GetLongName"
        /// <summary>
        /// OperationContract-GetLongName
        /// </summary> 
        [OperationContract(Name = "GetLongName")]
        string GetLongName(string PairCode);
        #endregion
        #region "GetRateDecimalPlaces"
        /// <summary>
        /// OperationContract-GetRateDecimalPlaces
        /// </summary>
        [OperationContract(Name = "GetRateDecimalPlaces")]
        int GetRateDecimalPlaces(string PairCode);
        #endregion
        #region "GetPointShift"
        /// <summary>
        /// OperationContract-GetPointShift
        /// </summary>
        [OperationContract(Name = "GetPointShift")]
        int GetPointShift(string PairCode);
        #endregion
        #region "GetAssetCrossFlag"
        /// <summary>
        /// OperationContract-GetAssetCrossFlag
        /// </summary>
        [OperationContract(Name = "GetAssetCrossFlag")]
        string GetAssetCrossFlag(string PairCode);
        #endregion
        #region "GetAssetOrder"
        /// <summary>
        /// OperationContract-GetAssetOrder
        /// </summary>
        [OperationContract(Name = "GetAssetOrder")]
        string GetAssetOrder(string PairCode);

        #endregion
        #region "GetExoticTradableYN"
        /// <summary>
        /// OperationContract-GetExoticTradableYN
        /// </summary>
        [OperationContract(Name = "GetExoticTradableYN")]
        bool GetExoticTradableYN(string PairCode);
        #endregion
        #region "GetMinExoticPointsAllowed"
        /// <summary>
        /// OperationContract-GetMinExoticPointsAllowed
        /// </summary>
        [OperationContract(Name = "GetMinExoticPointsAllowed")]
        string GetMinExoticPointsAllowed(string PairCode);
        #endregion
        #region "GetMaxExoticPointsAllowed"
        /// <summary>
        /// OperationContract-GetMaxExoticPointsAllowed
        /// </summary>
        [OperationContract(Name = "GetMaxExoticPointsAllowed")]
        string GetMaxExoticPointsAllowed(string PairCode);
        #endregion
        #region "GetQuoteType"
        /// <summary>
        /// OperationContract-GetQuoteType
        /// </summary>
        [OperationContract(Name = "GetQuoteType")]
        string GetQuoteType(string PairCode);
        #endregion
        #region "GetLeftUSDPair"
        /// <summary>
        /// OperationContract-GetLeftUSDPair
        /// </summary>
        [OperationContract(Name = "GetLeftUSDPair")]
        string GetLeftUSDPair(string PairCode);

        #endregion
        #region "GetRightUSDPair"
        /// <summary>
        /// OperationContract-GetRightUSDPair
        /// </summary>
        [OperationContract(Name = "GetRightUSDPair")]
        string GetRightUSDPair(string PairCode);
        #endregion
        #region "GetBidCalculationMethod"
        /// <summary>
        ///  OperationContract-GetBidCalculationMethod
       /// </summary>
        [OperationContract(Name = "GetBidCalculationMethod")]
        string GetBidCalculationMethod(string PairCode);
        #endregion
        #region "GetAskCalculationMethod"
        /// <summary>
        ///  OperationContract-GetAskCalculationMethod
        /// </summary>
        [OperationContract(Name = "GetAskCalculationMethod")]
        string GetAskCalculationMethod(string PairCode);
        #endregion
        #region "GetSpotFactor"
        /// <summary>
        /// OperationContract-GetSpotFactor
        /// </summary>
        [OperationContract(Name = "GetSpotFactor")]
        int GetSpotFactor(string PairCode);
        #endregion

        #region "GetActiveYN"

        /// <summary>
        /// OperationContract-GetActiveYN
        /// </summary>
        [OperationContract(Name = "GetActiveYN")]
        bool GetActiveYN(string PairCode);
        #endregion
        #region "GetLeftAsset"
        /// <summary>
        /// OperationContract-GetLeftAsset
        /// </summary>
        [OperationContract(Name = "GetLeftAsset")]
        string GetLeftAsset(string Pair);
        #endregion
        #region "GetRightAsset"
        /// <summary>
        /// OperationContract-GetRightAsset
        /// </summary>
        [OperationContract(Name = "GetRightAsset")]
        string GetRightAsset(string Pair);
        #endregion

        #region "Get TypeAsset"
        /// <summary>
        ///  OperationContract-GetTypeAsset
        /// </summary>
        [OperationContract(Name = "GetTypeAsset")]
        string GetTypeAsset(string i_AssetCode);
        #endregion
        #region "GetActiveYNPairs"
        /// <summary>
        /// OperationContract-GetActiveYNPairs
        /// </summary>
        [OperationContract(Name = "GetActiveYNPairs")]
        PelroRioPairInfo GetAllPairs(string i_TypeMarket, string i_TypeAsset, bool i_ActiveYN);
        #endregion
        #region "ReadDealsUnderlyingPair"
        /// <summary>
        /// OperationContract-ReadDealsUnderlyingPair
        /// Read the 3-char or 5-char CrossFactorId for underlying cross from CrossRef usng I_UnderlyingPair
        /// </summary>
        [OperationContract(Name = "ReadDealsUnderlyingPair")]
        UnderlyingInfo ReadDealsUnderlyingPair(string I_UnderlyingPair);
        #endregion
        #region "Get AllPairs"
        /// <summary>
        /// OperationContract-GetAllPairs
        /// </summary>
        [OperationContract(Name = "GetAllPairs")]
        PelroRioPairInfo GetAllPairs();

        #endregion

        #endregion
    }
    #endregion

}
