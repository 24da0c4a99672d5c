/*
 * Keeps one shared WCF client for the UCP control service and uses it to send a save request. The
 * call reports whether the service returned a saved note. The client is created on first use and
 * replaced whenever its channel is faulted or closed, so later calls reuse a working channel.
 */
using System;
using System.ServiceModel;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Service.QuotepadAPIWrapper.UCPControlService;
namespace PelroRio.Service.QuotepadAPIWrapper.Common
{

    class UCPCTLClientProvider
    {
        /// <summary>
        /// Static, so every call in the process shares this instance; it stays null until
        /// CallSaveUCP first runs.
        /// </summary>
        internal static UCP_UCPCTLClient uCPCTLClient;

        internal static bool CallSaveUCP(string sXMLExcel, string sUserID, string sTemplateCodeScreen, string sMode, string sNoteMasterId, string migrationMode,string entryType)
        {
            DataContracts.UCPCTL.ProductDetailsResponse[] responseresult = null;
            bool returnresult = false;
            try
            {
                if (uCPCTLClient == null)
                {
                    uCPCTLClient = new UCP_UCPCTLClient();
                }
                else if (uCPCTLClient != null)
                {
                    // A faulted or closed channel cannot carry more calls, so it is released
                    // through CloseOrAbortServiceChannel and a new client is built before SaveUCP.
                    if (uCPCTLClient.State == CommunicationState.Faulted || uCPCTLClient.State == CommunicationState.Closed)
                    {
                        uCPCTLClient.CloseOrAbortServiceChannel();
                        uCPCTLClient = new UCP_UCPCTLClient();
                    }
                }
                responseresult = uCPCTLClient.SaveUCP(sXMLExcel, sUserID, sTemplateCodeScreen, sMode, sNoteMasterId, migrationMode, entryType);

                if (responseresult == null)
                {
                    returnresult = false;
                }
                else if (responseresult.Length < 1)
                {
                    returnresult = false;
                }
                else if (responseresult[0].NoteMasterID != 0)
                {
                    returnresult = true;
                }
                return returnresult;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
