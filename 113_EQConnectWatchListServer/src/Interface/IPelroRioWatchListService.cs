/*
 * Declares a WCF contract served over HTTP with JSON responses, for reading and saving a user's
 * default page settings and fetching dashboard details for a date; braced URI segments bind to
 * same-named string parameters.
 */
using System.ServiceModel;
using PelroRio.SVCLib.Core;

using System.ServiceModel.Web;
using EQConnectWatchListServer.DataContracts;
using System;

namespace EQConnectWatchListServer.Interface
{
    [ServiceContract]
    interface IPelroRioWatchListService
    {

        [OperationContract]
        [WebGet(ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.WrappedRequest, UriTemplate = "settings/default/{UserID}")]
        Settings[] getDefaultPageSettings(string UserID);

        /// <summary>
        /// The bare body style means the POSTed JSON is read directly as one Settings object, with
        /// no wrapper element.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare, UriTemplate = "settings/default")]
        bool SaveDefaultPageSettings(Settings settings);

        /// <summary>
        /// Date arrives as raw path text; any parsing is left to the implementation.
        /// </summary>
        [OperationContract]
        [WebGet(ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.WrappedRequest, UriTemplate = "KYB/Details/{Date}")]
        KYDashboardDetails[] getKYBDashboardDetails(string Date);
    }
}
