/*
 * Declares the JSON REST form of the generation and attachment operations, each a POST to its own
 * URI template.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace PelroRio.Services.DocumentGeneration
{
    [ServiceContract]
    public interface IDocumentGenerationAPI
    {
        /// <summary>
        /// The bare body style means the JSON body is the DocGenRequest itself, with no wrapper
        /// object around it.
        /// </summary>
        [WebInvoke(UriTemplate = "GenerateDocument", Method = "POST", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        [OperationContract]
        DocGenResponse[] GenerateDocument(DocGenRequest ObjDocGenRequest);

        [WebInvoke(UriTemplate = "AttachDocument", Method = "POST", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        [OperationContract]
        bool AttachDocument(DocGenRequest ObjDocGenRequest);
    }
}
