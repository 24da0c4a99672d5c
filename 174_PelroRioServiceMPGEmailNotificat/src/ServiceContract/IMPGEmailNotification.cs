/*
 * Declares the single service operation that records an email notification and reports success as
 * a boolean.
 */
using System;
using System.ServiceModel;

namespace PelroRio.Service.MPG_Email_Notification.ServiceContract
{
    [ServiceContract]

    public interface IMPGEmailNotification
    {
        /// <summary>
        /// Order and types must match the implementation and the data-layer method it forwards to.
        /// </summary>
        [OperationContract()]
        bool SetMPGEmailNotification(string ENS_Action_Name, Int64 ENS_Deal_Ref, string ENS_DealType, string ENS_Action_Done_by, string ENS_Action_Done_At, string ENS_Email_Status, string ENS_Active_YN, int tokenid, string ens_subject, string ens_email_body, string attachmentfullpath);

    }
}
