/*
 * Defines the WCF service contract, whose single operation returns product details for a search
 * string.
 */
#region Using
using System.ServiceModel;
using PelroRio.DataContracts.UCP_ProductSearch;
#endregion
namespace PelroRio.Services.UCP_ProductSearch
{
    [ServiceContract]
    public interface IUCP_ProductSearch
    {
        [OperationContract]
        ProductDetails[] GetProductDetails(string sSearchLike);

    }
}
