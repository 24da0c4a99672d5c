/*
 * WCF contract with two operations: sending the response for a note master and RFQ to a user, and
 * sending an email notification.
 */
using System.ServiceModel;
using PelroRio.Services.DataContracts;

namespace PelroRio.Services.FIXResponseAndNotification
{
    // One-way, as 229's client of this service (svcFIXRFAService.IFIXResponseAndNotification) calls it.
    [ServiceContract]
    public interface IFIXResponseAndNotification
    {
        /// <summary>
        /// Because the operation is one-way, the caller gets no reply or fault back, so a failure
        /// in the service is not seen by the sender.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void SendResponse(string NoteMasterID, string RFQID, string UserID);

        [OperationContract(IsOneWay = true)]
        void SendEmailNotification(EmailNotificationDetails EmailNotificationDetails);
    }
}
