/*
 * WCF service contract exposing one REST operation: a POST to GenerateDocument that takes a JSON
 * request and returns JSON.
 */
using PelroRio.Services.DocGen.DocGenAPI.DataContracts.Request;
using PelroRio.Services.DocGen.DocGenAPI.DataContracts.Response;
using System;
using System.CodeDom.Compiler;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Web;

namespace PelroRio.Services.DocGen.DocGenAPI
{
    [ServiceContract]
    public interface IAPI
    {
        /// <summary>
        /// Bare style means the JSON body is the Request object itself, not wrapped in a member
        /// named after the parameter.
        /// </summary>
        [WebInvoke(Method = "POST", UriTemplate = "GenerateDocument", RequestFormat = WebMessageFormat.Json,
          ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        [OperationContract]
        PelroRioResponse GenerateDocument(PelroRioRequest pelroRioRequest);
    }
}
