/*
 * Declares the service contract: one GET operation at /GetMutualFundsDetails that takes no input
 * and returns every fund as JSON.
 */
using System;

using System.ServiceModel;
using System.ServiceModel.Web;

using PelroRio.Services.MutualFundService.DataContract;

namespace PelroRio.Services.MutualFundService
{
    [ServiceContract]
    public interface IMutualFundService
    {
        /// <summary>
        /// With the Wrapped body style, the array sits inside an object under the key
        /// GetMutualFundsDetailsResult.
        /// </summary>
        [OperationContract]
        [WebInvoke(
                               Method = "GET",
                               BodyStyle = WebMessageBodyStyle.Wrapped,
                               RequestFormat = WebMessageFormat.Json,
                               ResponseFormat = WebMessageFormat.Json,
                               UriTemplate = "/GetMutualFundsDetails")]
        DC_MutualFund[] GetMutualFundsDetails();
    }
}
