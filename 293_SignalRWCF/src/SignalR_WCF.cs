/*
 * Relays WCF calls to a SignalR hub. Each operation opens a new hub connection with a fixed
 * User/Group query string, invokes the hub method of the same name with its payload, and then
 * stops the connection. The constructor reads the connection URL and the configured hub name once
 * per service instance. CommonLogger builds the logger from INI settings. Four methods use a proxy
 * for "MessageHub", and the two status-change methods use the configured hub name.
 */
using Microsoft.AspNet.SignalR.Client;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Threading.Tasks;
using SignalR_WCF.Logger;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Util;

namespace SignalR_WCF
{ 
    /// <summary>
    /// Message type and content pair, serialized by the WCF data contract serializer.
    /// </summary>
    [DataContract] 
    public class EQBPIPEdata
    {

        [DataMember]
        public string MessageType { get; set; }
        [DataMember]
        public string MessageContent { get; set; }
    }
    /// <summary>
    /// Input for PublishNews: LoginID becomes the SignalR User, and MessageContent is the only
    /// value passed to the hub method.
    /// </summary>
    public class DC_PublishNews
    {
        [DataMember]
        public string LoginID { get; set; }
        [DataMember]
        public string MessageContent { get; set; }
    }
}
namespace SignalR_WCF.Logger
{
    class CommonLogger
    {
        /// <summary>
        /// Returns the given logger unchanged when it is non-null. Otherwise it builds one from the
        /// INI LOG section. If any step throws, it rebuilds the logger with level "DEBUG" and
        /// format "INTERNAL", still using ServiceLogPath; an exception while rebuilding propagates
        /// to the caller.
        /// </summary>
        internal static PelroRio.NDLib.Core.Com.Logger InitializeClassObject(PelroRio.NDLib.Core.Com.Logger oLogger)
        {
            if (oLogger == null)
            {
                try
                {
                    oLogger = new PelroRio.NDLib.Core.Com.Logger("", "SignalR_WCF", "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));
                    // The comparison is case-sensitive, so only "YES" or "Y" enables size control;
                    // "yes" or a missing key (default "NO") leaves it off.
                    if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES" || PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
                    {
                        // A missing key gives 1024. A non-numeric value throws FormatException,
                        // and the catch then replaces the configured logger with the DEBUG
                        // fallback.
                        oLogger.SetLogSizeControlParams(true, Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024")));
                    }
                    return oLogger;
                }
                catch (Exception)
                {
                    oLogger = new PelroRio.NDLib.Core.Com.Logger("", "SignalR_WCF", "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, "DEBUG", "INTERNAL");
                    return oLogger;
                }
            }
            else
            {
                return oLogger;
            }
        }
    }
}
namespace SignalR_WCF
{
    [ServiceContract]
    public interface ISignalR_WCF
    {
        [OperationContract]
        Task PublishEQPricestoSubsciber(string MesssageContent);
        [OperationContract]
        Task PublishBondsPriceToSubscriber(string MesssageContent);
        [OperationContract]
        Task PublishNews(DC_PublishNews News);
        [OperationContract]
        Task SubscriptionStatusChange(string feeddata);
        [OperationContract]
        Task TrancheStatusChange(string feeddata);
    }
    public class SignalR_WCF : ISignalR_WCF
    {
        private PelroRio.NDLib.Core.Com.Logger oLogger;
        string ConnectionURL = string.Empty;
        string HubName = string.Empty;

        /// <summary>
        /// Empty strings are the defaults, so a missing SignalRBondsURL leaves the URL empty and
        /// hub connections in every operation will fail.
        /// </summary>
        public SignalR_WCF()
        {
            oLogger = Logger.CommonLogger.InitializeClassObject(oLogger);
            ConnectionURL = PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("SignalRBondsURL", 0L, "");
            HubName = PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("SignalR_HubName", 0L, "");
        }
        public async Task PublishEQPricestoSubsciber(string MessageContent)
        {
            // The query string is sent with the connection request, so the hub sees User and Group
            // for this connection only.
            Dictionary<string, string> queryString = new Dictionary<string, string>
            {
                {"User", "BPIPE"},
                {"Group", "BPIPE"}
            };
            var connection = new HubConnection(ConnectionURL, queryString);
            var messageHub = connection.CreateHubProxy("MessageHub");
            // Logs the proxy object's string form, not the message content.
            oLogger.LogDebugMessage("messageHub: " + messageHub);
            // Start must finish before Invoke; invoking on a connection that has not started
            // fails.
            await connection.Start();
            await messageHub.Invoke("PublishEQPricestoSubsciber", MessageContent);
            // Runs only if Start and Invoke both succeed; an exception from either propagates to
            // the WCF caller and skips this call.
            connection.Stop();
        }
        public async Task PublishBondsPriceToSubscriber(string MessageContent)
        {
            Dictionary<string, string> queryString = new Dictionary<string, string>
            {
                {"User", "Bonds Prices"},
                {"Group", "BPIPE"}
            };
            var connection = new HubConnection(ConnectionURL, queryString);
            var messageHub = connection.CreateHubProxy("MessageHub");
            oLogger.LogDebugMessage("messageHub: " + messageHub);
            await connection.Start();
            await messageHub.Invoke("PublishBondsPriceToSubscriber", MessageContent);
            connection.Stop();
        }
        public async Task PublishNews(DC_PublishNews News)
        {
            // A null News throws NullReferenceException here, before any connection is made.
            Dictionary<string, string> queryString = new Dictionary<string, string>
            {
                {"User", News.LoginID},
                {"Group", "DOR"}
            };
            var connection = new HubConnection(ConnectionURL, queryString);
            var messageHub = connection.CreateHubProxy("MessageHub");
            oLogger.LogDebugMessage("messageHub: " + messageHub);
            await connection.Start();
            // Only the content is passed as an argument; the login ID reaches the hub solely
            // through the User query-string value.
            await messageHub.Invoke("PublishNews", News.MessageContent);
            connection.Stop();
        }
        /// <summary>
        /// Same sequence as the other publish methods, with User "PriceProviderResponse" and group
        /// "BPIPE".
        /// </summary>
        public async Task PublishDORPricesToSubscriber(string MessageContent)
        {
            Dictionary<string, string> queryString = new Dictionary<string, string>
            {
                {"User", "PriceProviderResponse"},
                {"Group", "BPIPE"}
            };
            var connection = new HubConnection(ConnectionURL, queryString);
            var messageHub = connection.CreateHubProxy("MessageHub");
            oLogger.LogDebugMessage("messageHub: " + messageHub);
            await connection.Start();
            await messageHub.Invoke("PublishDORPricesToSubscriber", MessageContent);
            connection.Stop();
        }
        public async Task SubscriptionStatusChange(string feeddata)
        {
            Dictionary<string, string> queryString = new Dictionary<string, string>
            {
                {"User", "Callback"},
                {"Group", "Notification"}
            };
            var connection = new HubConnection(ConnectionURL, queryString);
            oLogger.LogDebugMessage("ConnectionURL: " + ConnectionURL);
            // Uses the configured hub name instead of "MessageHub", so an empty SignalR_HubName
            // setting yields a proxy for an empty hub name.
            var messageHub = connection.CreateHubProxy(HubName);
            oLogger.LogDebugMessage("messageHub: " + messageHub);
            await connection.Start();
            await messageHub.Invoke("SubscriptionStatusChange", feeddata);
            connection.Stop();
        }
        /// <summary>
        /// Identical to SubscriptionStatusChange except for the invoked hub method name; both use
        /// the "Callback" user in the "Notification" group.
        /// </summary>
        public async Task TrancheStatusChange(string feeddata)
        {
            Dictionary<string, string> queryString = new Dictionary<string, string>
            {
                {"User", "Callback"},
                {"Group", "Notification"}
            };
            var connection = new HubConnection(ConnectionURL, queryString);
            oLogger.LogDebugMessage("ConnectionURL: " + ConnectionURL);
            var messageHub = connection.CreateHubProxy(HubName);
            oLogger.LogDebugMessage("messageHub: " + messageHub);
            await connection.Start();
            await messageHub.Invoke("TrancheStatusChange", feeddata);
            connection.Stop();
        }
    }
}
