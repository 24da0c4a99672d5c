/*
 * WCF contract with one operation that answers a MarketAssetDataRequest with a
 * MarketAssetDataResponse.
 */
using System.ServiceModel;
using PelroRio.DataContracts.MAD;

namespace PelroRio.Services.MAD
{
    [ServiceContract(Namespace = "http://PelroRio/Services/MAD/09/SEP/2015/IMarketAssetDataService/")]
    public interface IMarketAssetDataService
    {
        [OperationContract()]
        MarketAssetDataResponse GetMarketAssetData(MarketAssetDataRequest Request);
    }
}
