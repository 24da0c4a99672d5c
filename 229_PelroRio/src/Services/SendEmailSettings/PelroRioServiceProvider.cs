/*
 * Keeps one shared WCF client for the FIX response and notification service. It recreates and
 * opens the client when it is missing or faulted, and lets callers shut it so the next request
 * builds a new one.
 */
using PelroRio.Services.svcFIXRFAService;
using PelroRio.NDLib.Core.ExtendedMethods;
using System;
using System.ServiceModel;

namespace PelroRio.Services.SendEmailSettings
{
    public class PelroRioServiceProvider
    {

  
        /// <summary>
        /// This field is static, so every provider instance shares one channel; null means none is
        /// open.
        /// </summary>
        static IFIXResponseAndNotification oMutexRFQGenerator;
        internal IFIXResponseAndNotification MutexRFQGeneratorService()
        {
            try
            {
                // A faulted channel cannot be reused, so it is shut down and dropped. An exception
                // while checking or shutting it also drops it.
                if (oMutexRFQGenerator != null && ((FIXResponseAndNotificationClient)oMutexRFQGenerator).State == CommunicationState.Faulted)
                {
                    ((FIXResponseAndNotificationClient)oMutexRFQGenerator).CloseOrAbortServiceChannel();
                    oMutexRFQGenerator = null;
                }
            }
            catch (Exception)
            {
                oMutexRFQGenerator = null;
            }
            if (oMutexRFQGenerator == null)
            {


                // The client is built from the endpoint configuration with this name.
                oMutexRFQGenerator = new FIXResponseAndNotificationClient("NetTcpBinding_IFIXResponseAndNotification");

                ((FIXResponseAndNotificationClient)oMutexRFQGenerator).Open();
            }
            return oMutexRFQGenerator;
        }
        internal void CloseMutexRFQGeneratorService()
        {
            try
            {

                ((FIXResponseAndNotificationClient)oMutexRFQGenerator).CloseOrAbortServiceChannel();
                // Clearing the field makes the next MutexRFQGeneratorService call create a fresh
                // client.
                oMutexRFQGenerator = null;



            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
