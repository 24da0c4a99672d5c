/*
 * Exposes two GET endpoints, /ServiceLogs and /SQLLogs, that take no parameters and return arrays
 * of file descriptions as JSON. Each maps to one operation of the implementing class, which builds
 * its listing from folders configured on the server.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Web;
using PelroRio.Services.LogBrowsing.DataContract;

namespace PelroRio.Services.LogBrowsing
{
    [ServiceContract]
    public interface ILogBrowsing
    {
        #region  Service Logs
        [OperationContract]
        [WebInvoke(Method = "GET",
                   RequestFormat = WebMessageFormat.Json,
                   ResponseFormat = WebMessageFormat.Json,
                   BodyStyle = WebMessageBodyStyle.WrappedRequest,
                   UriTemplate = "/ServiceLogs")]
        ServiceLogs[] ServiceLogs();

        [OperationContract]
        [WebInvoke(Method = "GET",
                   RequestFormat = WebMessageFormat.Json,
                   ResponseFormat = WebMessageFormat.Json,
                   BodyStyle = WebMessageBodyStyle.WrappedRequest,
                   UriTemplate = "/SQLLogs")]
        SqlLogs[] SQLLogs();
        #endregion
    }
}
