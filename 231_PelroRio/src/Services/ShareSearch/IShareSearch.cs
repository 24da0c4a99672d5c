/*
 * Declares a WCF service contract with one operation that returns a ShareContract array for four
 * string filters and an integer entity ID.
 */
using System.ServiceModel;
using PelroRio.DataContracts.ShareSearchEngine;

namespace PelroRio.Services.ShareSearch
{
    [ServiceContract]
    public interface IShareSearch
    {
        [OperationContract]
        ShareContract[] GetShareNames(string I_MarketType, string I_exchange, string I_sLike, string I_ShareVAl, int I_entityID);
    }
}
