/*
 * Sends data to the SaveUCP operation through one WCF client that is kept in a static field. Under
 * a lock, CallToSaveUCP creates the client or replaces it, makes the call, and then closes or
 * aborts the channel. Because every call ends by closing the channel, the next call finds the
 * client closed and builds a new one.
 */
using System;
using System.ServiceModel;
using PelroRio.NDLib.Core.ExtendedMethods;

namespace PelroRio.Services.RDRInterface.V47.Common
{
    public class UCPControlServiceProvider
    {
        /// <summary>
        /// The endpoint configuration name used each time a client is built; it must match an
        /// endpoint entry in the application's WCF configuration.
        /// </summary>
        internal static string endPoint = "NetTcpBinding_IUCP_UCPCTL";

        /// <summary>
        /// One client is shared across all calls through this static field, and calls lock on
        /// _UCPCTLClientsLock so one call cannot replace or close another's channel.
        /// </summary>
        internal static PelroRio.Services.RDRInterface.V47.UCPControlService.UCP_UCPCTLClient _UCPCTLClients = null;

        private static readonly object _UCPCTLClientsLock = new object();

        internal static PelroRio.Services.RDRInterface.V47.UCPControlService.ProductDetailsResponse[] CallToSaveUCP(string sXMLExcel,
            string sUserID, string sTemplateCode, string sMode, string sNoteMasterId, string migrationMode, string entryType, InterfaceLogger oLogger)
        {
            /****************************************************************************************
            Procedure Name : CallToSaveUCP
            Description    : This method will be used to call the SaveUcp API so that data should be saved.
                             The service channel is closed or aborted after the call.
            ***************************************************************************************/
            try
            {
                // This stays null if SaveUCP throws, so the caller gets null instead of an
                // exception in that case.
                UCPControlService.ProductDetailsResponse[] productDetailsResponse = null;
                lock (_UCPCTLClientsLock)
                {
                if (_UCPCTLClients == null)
                {
                    _UCPCTLClients = new UCPControlService.UCP_UCPCTLClient(endPoint);
                }
                else if (_UCPCTLClients != null)
                {
                    // A faulted or closed client cannot be used again, so it is shut down and
                    // replaced. A client in any other state is reused as it is.
                    if (_UCPCTLClients.State == CommunicationState.Faulted)
                    {
                        _UCPCTLClients.CloseOrAbortServiceChannel();
                        _UCPCTLClients = new UCPControlService.UCP_UCPCTLClient(endPoint);
                    }
                    else if (_UCPCTLClients.State == CommunicationState.Closed)
                    {
                        _UCPCTLClients.CloseOrAbortServiceChannel();
                        _UCPCTLClients = new UCPControlService.UCP_UCPCTLClient(endPoint);
                    }
                }
                try
                {
                    productDetailsResponse = _UCPCTLClients.SaveUCP(sXMLExcel, sUserID, sTemplateCode, sMode, sNoteMasterId, migrationMode, entryType);
                }
                catch (Exception ex)
                {
                    // Errors from the service call are logged and swallowed here. The outer
                    // handler only sees failures from setting up or closing the client.
                    oLogger.LogErrorMessage(ex.Message);
                }
                finally
                {
                    // This runs whether or not the call succeeded, so the shared client is left
                    // closed for the next caller.
                    _UCPCTLClients.CloseOrAbortServiceChannel();

                }
                }
                return productDetailsResponse;

            }
            catch (Exception e)
            {
                // The failure is logged, then thrown again as a new exception that carries the
                // original message.
                oLogger.LogErrorMessage(e.Message);
                throw new Exception("Error occurred in CallToSaveUCP : " + e.Message);
            }

        }

    }

}
