/*
 * Sends an asynchronous request to an interface service through one WCF client shared by every
 * call. The client is created on first use and rebuilt when its channel is faulted or closed, all
 * under a single lock, so concurrent callers check, rebuild and send one at a time. The request
 * DTO is filled from the caller's identifiers plus fixed values and then published, with begin and
 * end debug markers around the whole method.
 */
using System;
using System.Data;
using System.ServiceModel.Activation;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Services.ConfigurableFixMessageGen;
using PelroRio.Services.InterfaceCaller.PelroRioInterfaceService;
using QuickFix;
using QuickFix.FIX44;
using DataColumn = System.Data.DataColumn;
using DataRow = System.Data.DataRow;

namespace PelroRio.Services.Helper
{
    static class GlobalInternalStaticAPIMethods
    {

        /// <summary>
        /// Shared by all calls; it is only read or replaced inside the lock on
        /// interfaceServiceClientConnectionLock.
        /// </summary>
        static InterfaceCaller.PelroRioInterfaceService.PelroRio_Interface_DriverClient interfaceServiceClient = null;
        static readonly object interfaceServiceClientConnectionLock = new object();
 internal static void CallINTMAPService(string EntityID, string productCode, string templateCode, string eventCode, string payoffcode, string RFQID, string TemplateID, Logger logger)
        {
            try
            {
                logger.WriteMethodBeginDebugSymbol();

                // The lock covers both the client check or rebuild and the publish, so one thread
                // cannot replace the client while another is sending on it.
                lock (interfaceServiceClientConnectionLock)
                {
                    if (interfaceServiceClient == null)
                    {
                        interfaceServiceClient = new InterfaceCaller.PelroRioInterfaceService.PelroRio_Interface_DriverClient();
                    }
                    else if (interfaceServiceClient != null)
                    {
                        // A faulted WCF channel cannot be reused, so it is closed or aborted and a
                        // new client is built; a closed client gets the same treatment, while any
                        // other state keeps the existing client.
                        if (interfaceServiceClient.State == System.ServiceModel.CommunicationState.Faulted)
                        {
                            interfaceServiceClient.CloseOrAbortServiceChannel();
                            interfaceServiceClient = new InterfaceCaller.PelroRioInterfaceService.PelroRio_Interface_DriverClient();
                        }
                        else if (interfaceServiceClient.State == System.ServiceModel.CommunicationState.Closed)
                        {
                            interfaceServiceClient.CloseOrAbortServiceChannel();
                            interfaceServiceClient = new InterfaceCaller.PelroRioInterfaceService.PelroRio_Interface_DriverClient();
                        }
                    }
                    InterfaceCaller.PelroRioInterfaceService.PelroRioAsyncRequestDTO message = new InterfaceCaller.PelroRioInterfaceService.PelroRioAsyncRequestDTO();
                    logger.LogDebugMessage("INTMAP Service call input parameters - ");
                    logger.LogDebugMessage("EntityID =  " + EntityID);
                    logger.LogDebugMessage("productCode = " + productCode);
                    logger.LogDebugMessage("templateCode = " + templateCode);
                    logger.LogDebugMessage("eventCode = " + eventCode);
                    // RFQID is sent as TransactionNo and TemplateID as UCPTemplateRef; the
                    // remaining fields are fixed literals or empty strings.
                    message.EntityId = EntityID;
                    message.EventCode = eventCode;
                    message.InterfaceDealType = "RFQELN";
                    message.LoginID = "SYSTEM";
                    message.ProductCode = productCode;
                    message.RequestContent = "";
                    message.RequestDatetTime = DateTime.Now;
                    message.RequestId = "";
                    message.TemplateCode = templateCode;
                    message.TransactionNo = RFQID;
                    message.UCPButtonId = "";
                    message.UCPTemplateRef = TemplateID;
                    message.UCPTokenId = "";
                    message.UseCutOffTime = "";
                    message.UseDbToExtractDealData = true;
                    logger.LogDebugMessage("Started INTMAP actual Service call ");
                    // This runs while the lock is held, so a slow call delays every other caller
                    // waiting on the lock.
                    interfaceServiceClient.FinIQAPIRequestPublisher(message);
                    logger.LogDebugMessage("Ended INTMAP actual Service call ");
                }     
            }
            catch (Exception ex)
            {
                // Any failure, from building the client or from the call, reaches the caller after
                // the finally block runs.
                throw ex;
            }
            finally
            {
                // Runs on both success and failure, so each begin marker gets a matching end
                // marker.
                logger.WriteMethodEndDebugSymbol();
            }
        }



    }
}
