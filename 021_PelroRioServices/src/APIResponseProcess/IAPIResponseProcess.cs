/*
 * Declares the WCF contract for response processing. Both operations select a setup by event code,
 * template, product and entity; one takes key/value pairs and returns a string, the other takes
 * JSON and returns a bool.
 */
using System.ServiceModel;

namespace PelroRio.Services.APIResponseProcess
{
    [ServiceContract]
    public interface IAPIResponseProcess
    {
        #region New methods

        [OperationContract]
        string ProcessAPIResponse(string EventCode, int TemplateID, int ProductID, int EntityID, DC_GenericAPIResponse[] objGenericAPIResponse, string TransactionID);

        #endregion New methods

        [OperationContract]
        bool ProcessAPIResponsewithJSON(string EventCode, int TemplateID, int ProductID, int EntityID, string JSON_Input, string TransactionID);
    }
}
