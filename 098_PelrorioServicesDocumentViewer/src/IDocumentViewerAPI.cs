/*
 * Declares the internal WCF contract that exposes the same two queries as JSON POST endpoints
 * named after the operations. DocumentViewerAPI implements it.
 */
using System.ServiceModel;
using System.ServiceModel.Web;

namespace Pelrorio.Services.DocumentViewer
{
    [ServiceContract]
    internal interface IDocumentViewerAPI
    {
        [WebInvoke(Method = "POST",
          UriTemplate = "DB_GetDocuments",
          ResponseFormat = WebMessageFormat.Json,
          RequestFormat = WebMessageFormat.Json,
          BodyStyle = WebMessageBodyStyle.Bare)]
        [OperationContract]
        DCDocgenTracking[] DB_GetDocuments(string DealNo);

        /// <summary>
        /// Wrapped is needed because WCF allows only one bare body parameter. The request is an
        /// object such as {"PrimaryTransactionNumber":"D1001","EventCode":"E1",...}, and the
        /// response is wrapped in DB_GetDocBodyResult.
        /// </summary>
        [WebInvoke(Method = "POST",
           UriTemplate = "DB_GetDocBody",
           ResponseFormat = WebMessageFormat.Json,
           RequestFormat = WebMessageFormat.Json,
           BodyStyle = WebMessageBodyStyle.Wrapped)]
        [OperationContract]
        DCDocgenTrackingImage[] DB_GetDocBody(string TokenId, string PrimaryTransactionNumber, string SecondaryTransactionNumber, string TertiaryTransactionNumber, string EventCode);
    }
}
