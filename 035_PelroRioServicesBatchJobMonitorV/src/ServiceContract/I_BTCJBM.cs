/*
 * Declares the WCF contract that BTCJBMService implements. Three operations also carry WebInvoke,
 * which exposes them as JSON POST endpoints whose responses are wrapped in a member named after
 * the operation with a Result suffix. The other four declare no explicit URI or message format.
 */
using System;
using System.ServiceModel;
using PelroRio.Services.BatchJobMonitor.V47.DataContract;
using System.ServiceModel.Web;
using System.ServiceModel.Activation;


namespace PelroRio.Services.BatchJobMonitor.V47.ServiceContract
{
    [ServiceContract]
    public interface I_BTCJBM
    {
        /// <summary>
        /// Gets the configured batch details.
        /// </summary>
        /// <returns></returns>
        [OperationContract()]
        [WebInvoke(Method = "POST", UriTemplate = "/Get_CommonDataDeatils", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        Dc_FillCashAdjustCommonData[] Get_CommonDataDeatils();


        /// <summary>
        /// Gets all running processes.
        /// </summary>
        /// <returns></returns>
        [OperationContract()]
        [WebInvoke(Method = "POST", UriTemplate = "/getAllRunningProcesses", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        String[] GetAllRunningProcesses();

        /// <summary>
        /// Checks the service exists.
        /// </summary>
        /// <param name="ServiceName">Name of the service.</param>
        /// <returns></returns>
        [OperationContract()]
        bool ServiceExists(string ServiceName, string ServiceType);

        /// <summary>
        /// The implementation stops a running service or kills matching processes, and returns true
        /// when it acted.
        /// </summary>
        [OperationContract()]
        bool serviceIsRunning(string ServiceName, string ServiceType);

        [OperationContract()]
        [WebInvoke(Method = "POST", UriTemplate = "/Get_LogPath_CommonDataDeatils", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        Dc_FillCashAdjustCommonData[] Get_LogPath_CommonDataDeatils();

        /// <summary>
        /// Kills processes that match the configured batch rows; it returns false only when no
        /// table was read.
        /// </summary>
        [OperationContract()]
        bool StopAllServices();

        /// <summary>
        /// Returns after an eight-second pause, and true reports only that the launch did not
        /// throw.
        /// </summary>
        [OperationContract()]
        bool StartBatch(string strBatchLocation, string strBatchName);
    }
}
