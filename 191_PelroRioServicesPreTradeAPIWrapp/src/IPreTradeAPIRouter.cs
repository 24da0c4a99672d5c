/*
 * Declares the WCF service contract with five operations. Only PreTradeRequestWF and
 * CheckInterfaceSystemStatus are also exposed as JSON POST web endpoints.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Web;
using PelroRio.DataContracts;


namespace PelroRio.Services.PreTradeAPIWrapper
{
    [ServiceContract]
    public interface IPreTradeAPIRouter
    {
        [OperationContract]
        string[] PreTradeAPIRouter_Function(string APIReqParams, PreTradeRequestParams oPreTradeRouter, string typeofAPI);

        [OperationContract]
        string GenerationOfAccessToken(int EntityId, string Template, string Product, string RequestEvent);

        /// <summary>
        /// With the wrapped body style, the JSON body is an object whose InputParams member holds
        /// the string.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = @"/PreTradeRequestWF", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        string PreTradeRequestWF(string InputParams);

        [OperationContract]
        bool UpdateConnectivityStatus(string AuthName, string OnOffStatus);

        /// <summary>
        /// With the bare body style, the POST body is the AuthName value itself, and the bool is
        /// returned without a wrapper.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = @"/CheckInterfaceSystemStatus", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        bool CheckInterfaceSystemStatus(string AuthName);

    }
   
}
