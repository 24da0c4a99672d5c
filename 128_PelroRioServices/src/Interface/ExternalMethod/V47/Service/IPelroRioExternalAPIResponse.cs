/*
 * Declares a WCF service contract whose one operation takes a JSON payload with its identifiers
 * and returns a success flag.
 */
using System.ServiceModel;

namespace PelroRio.Services.Interface.ExternalMethod.V47.Service
{
    [ServiceContract]
    public interface IPelroRioExternalAPIResponse
    {
        [OperationContract]
        bool InvokeExternalAPIResponse(string EventCode, int TemplateID, int ProductID, int EntityID, string JsonString, string TransactionID);
    }
}
