namespace PelroRio.Services.svcFIXRFAService {
    using System;
    using PelroRio.Services.ContractTypes;

    /// <summary>
    /// The WCF client of the FIX response and notification service (IFIXResponseAndNotification),
    /// as a service reference generates it; its endpoint comes from the configuration name given.
    /// </summary>
    public partial class FIXResponseAndNotificationClient : System.ServiceModel.ClientBase<IFIXResponseAndNotification>, IFIXResponseAndNotification {

        public FIXResponseAndNotificationClient(string endpointConfigurationName) :
                base(endpointConfigurationName) {
        }

        public void SendResponse(string NoteMasterID, string RFQID, string UserID) {
            base.Channel.SendResponse(NoteMasterID, RFQID, UserID);
        }

        public System.Threading.Tasks.Task SendResponseAsync(string NoteMasterID, string RFQID, string UserID) {
            return base.Channel.SendResponseAsync(NoteMasterID, RFQID, UserID);
        }

        public void SendEmailNotification(EmailNotificationDetails EmailNotificationDetails) {
            base.Channel.SendEmailNotification(EmailNotificationDetails);
        }

        public System.Threading.Tasks.Task SendEmailNotificationAsync(EmailNotificationDetails EmailNotificationDetails) {
            return base.Channel.SendEmailNotificationAsync(EmailNotificationDetails);
        }
    }
}
