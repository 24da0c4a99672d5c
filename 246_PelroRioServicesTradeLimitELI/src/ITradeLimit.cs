/*
 * Declares the WCF service contract for trade-limit maintenance. Each [OperationContract] method
 * is exposed to clients and implemented by TradeLimitService, which forwards to DBTradeLimit and
 * returns rows as data-contract arrays.
 */
using System.ServiceModel;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Com;

namespace PelroRio.Services.TradeLimit_ELI
{
    [ServiceContract]
    internal interface ITradeLimit
    {
        [OperationContract]
        TradeLimitDC[] GetProductTradeLimitDetails(string Product_Code, string Sub_Product_Code, string Currency);

        [OperationContract]
        DC_CommonData[] Fill_SubProduct(string Product);

        [OperationContract]
        DC_Ccy[] getCcy();

        /// <summary>
        /// Comes back false, not as an error, when the insert is rejected or throws inside the data
        /// layer.
        /// </summary>
        [OperationContract]
        bool SaveTradeLimit(string EntityID, string Product_Code, string Sub_Product_Code, string Currency, string MinLimit, string MaxLimit,
          string MinOrderSize, string Denom, string PPCode, string LoginID);

        /// <summary>
        /// Unlike SaveTradeLimit, errors from the data layer surface here as exceptions.
        /// </summary>
        [OperationContract]
        bool UpdateTradeLimit(string ID , string EntityID, string Product_Code, string Sub_Product_Code, string Currency, string MinLimit, string MaxLimit,
           string MinOrderSize, string Denom, string PPCode, string LoginID);

        /// <summary>
        /// An strConfigValue of exactly "N" or "NO" deletes every row for the product and currency
        /// instead of the one ID.
        /// </summary>
        [OperationContract]
        bool DeleteTradeLimit(string ID, string strConfigValue, string strProductCode, string strCcy);

        [OperationContract]
        DC_PP[] getPriceProvider(string Product_Code, string EntityID);

        [OperationContract]
        int getRetailEntityID();
    }
}
