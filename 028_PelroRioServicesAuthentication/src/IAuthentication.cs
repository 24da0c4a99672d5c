/*
 * WCF service contract for getting access tokens and validating a Header; EntityId comes first in
 * AccessTokenGenerationForConnectivity but last in GetAccessToken.
 */
using System.ServiceModel;


namespace PelroRio.Services.Authentication
{
    [ServiceContract]
    internal interface IAuthentication
    {
        [OperationContract]
        string GetAccessToken(string Product, string Template, string RequestEvent, int EntityId);

        [OperationContract]
        string AccessTokenGenerationForConnectivity(int EntityId, string Template, string Product, string RequestEvent);

        [OperationContract]
        ErrorCode ValidateHeader(Header header);
    }
}
