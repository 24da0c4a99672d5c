/*
 * Routes email notifications according to a notification-method code. Each
 * SendNotificationToEmailID* method returns early for an empty or "NONE" code, does nothing for
 * SMS-only codes, and for mail codes creates a PelroRio_eMail_Service and calls its matching send
 * method. The outcome is recorded as SUCCESSFUL or UNSUCCESSFUL on an ErrorDetailsDC that is also
 * passed into the mail call. The Notify_ToDealerDeskGroupEmailID* methods are wrappers that fix
 * the code to "MAIL" and wrap any exception. Nothing is stored between calls.
 */
using System;
using System.ServiceModel;
using PelroRio.SVCLib.Core.Com;

namespace PelroRio.Services.ELNRFQ.DB_Provider
{
    //Notification SubService
    public class PelroRioApp_NotificationService
    {
        /// <summary>
        /// This function sends a mail alert notification with image content to the given email ID
        /// </summary>
        public ErrorDetailsDC SendNotificationToEmailID_imageContent(string I_EntityId, string I_LoginId, string sToEmailId, string I_NotificationMethod, string NotifySubject, string NotifyMessage, string FilePath, MailImageDetailsDC[] oImageDetails)
        {
            // This result object is also passed into the mail service call below, before its
            // status is set here.
            ErrorDetailsDC oErrorResponseDetails = new ErrorDetailsDC();
            try
            {
                // The comparison with "NONE" is exact and case-sensitive, while the branches below
                // upper-case and trim; so " none" gets past this check, matches no branch and
                // comes back with the default status. A null code is handled here because == on a
                // null string does not throw.
                if (string.IsNullOrEmpty(I_NotificationMethod) | I_NotificationMethod == "NONE")
                {
                    oErrorResponseDetails.ErrMsg = "Contact administrator. Invalid notification method";
                    oErrorResponseDetails.oErrorResponse = ErrorResponse.UNSUCCESSFUL;
                    return oErrorResponseDetails;
                }
                string sToEmailIdTemp = sToEmailId;
                // SMS and SMSOTP take no action, and neither do unrecognised codes; the returned
                // object keeps its default status and no ErrMsg.
                if (I_NotificationMethod.ToUpper().Trim() == "SMSOTP" | I_NotificationMethod.ToUpper().Trim() == "SMS")
                {
                }
                else if (I_NotificationMethod.ToUpper().Trim() == "MAILOTP" | I_NotificationMethod.ToUpper().Trim() == "MAIL")
                {

                    PelroRio_eMail_Service oPelroRio_eMail_Service = new PelroRio_eMail_Service();
                    // The MAIL codes pass true and FilePath as the last two arguments; the SMSMAIL
                    // branch below passes false and "", so only the MAIL codes hand on the file
                    // path.
                    if (oPelroRio_eMail_Service.SendeMail_imageContent(I_EntityId, sToEmailIdTemp, NotifySubject, NotifyMessage, true, oImageDetails, oErrorResponseDetails, "", "", "", true, FilePath) == true)
                    {
                        oErrorResponseDetails.oErrorResponse = ErrorResponse.SUCCESSFUL;
                    }
                    else
                    {
                        oErrorResponseDetails.oErrorResponse = ErrorResponse.UNSUCCESSFUL;
                    }
                }
                else if (I_NotificationMethod.ToUpper().Trim() == "SMSMAILOTP" | I_NotificationMethod.ToUpper().Trim() == "SMSMAIL")
                {
                    PelroRio_eMail_Service oPelroRio_eMail_Service = new PelroRio_eMail_Service();
                    // Same image mail as the MAIL branch, but without the file path argument.
                    if (oPelroRio_eMail_Service.SendeMail_imageContent(I_EntityId, sToEmailIdTemp, NotifySubject, NotifyMessage, true, oImageDetails, oErrorResponseDetails, "", "", "", false, "") == true)
                    {
                        oErrorResponseDetails.oErrorResponse = ErrorResponse.SUCCESSFUL;
                    }
                    else
                    {
                        oErrorResponseDetails.oErrorResponse = ErrorResponse.UNSUCCESSFUL;
                    }
                }
            }
            catch (System.Exception ex)
            {
                // The status is set but never seen by the caller, because a new exception is
                // thrown next.
                oErrorResponseDetails.oErrorResponse = ErrorResponse.ERROR;
                // The new exception carries only ex.ToString() as its message, so the original
                // type and stack appear as text and InnerException is not set.
                throw new Exception(ex.ToString());
            }
            // Reached for success, mail failure, SMS codes and unrecognised codes alike.
            return oErrorResponseDetails;
        }

        /// <summary>
        /// This function sends a mail alert notification to the given email ID
        /// </summary>
        public ErrorDetailsDC SendNotificationToEmailID(string I_EntityId, string I_LoginId, string sToEmailId, string I_NotificationMethod, string NotifySubject, string NotifyMessage)
        {
            ErrorDetailsDC oErrorResponseDetails = new ErrorDetailsDC();
            try
            {
                if (string.IsNullOrEmpty(I_NotificationMethod) | I_NotificationMethod == "NONE")
                {
                    oErrorResponseDetails.ErrMsg = "Contact administrator. Invalid notification method";
                    oErrorResponseDetails.oErrorResponse = ErrorResponse.UNSUCCESSFUL;
                    return oErrorResponseDetails;
                }
                string sToEmailIdTemp = sToEmailId;
                if (I_NotificationMethod.ToUpper().Trim() == "SMSOTP" | I_NotificationMethod.ToUpper().Trim() == "SMS")
                {
                }
                else if (I_NotificationMethod.ToUpper().Trim() == "MAILOTP" | I_NotificationMethod.ToUpper().Trim() == "MAIL")
                {

                    PelroRio_eMail_Service oPelroRio_eMail_Service = new PelroRio_eMail_Service();
                    // This SendeMail overload takes the result object as its first argument,
                    // unlike the image variants.
                    if (oPelroRio_eMail_Service.SendeMail(oErrorResponseDetails, I_EntityId, sToEmailIdTemp, NotifySubject, NotifyMessage, true, "", "", "", false, "") == true)
                    {
                        oErrorResponseDetails.oErrorResponse = ErrorResponse.SUCCESSFUL;
                    }
                    else
                    {
                        oErrorResponseDetails.oErrorResponse = ErrorResponse.UNSUCCESSFUL;
                    }
                }
                else if (I_NotificationMethod.ToUpper().Trim() == "SMSMAILOTP" | I_NotificationMethod.ToUpper().Trim() == "SMSMAIL")
                {
                    PelroRio_eMail_Service oPelroRio_eMail_Service = new PelroRio_eMail_Service();
                    // Both mail code families make the identical call, so SMSMAIL and MAIL behave
                    // the same here.
                    if (oPelroRio_eMail_Service.SendeMail(oErrorResponseDetails, I_EntityId, sToEmailIdTemp, NotifySubject, NotifyMessage, true, "", "", "", false, "") == true)
                    {
                        oErrorResponseDetails.oErrorResponse = ErrorResponse.SUCCESSFUL;
                    }
                    else
                    {
                        oErrorResponseDetails.oErrorResponse = ErrorResponse.UNSUCCESSFUL;
                    }
                }
            }
            catch (System.Exception ex)
            {
                // As above, the caller receives the rethrown text-only exception, not this status.
                oErrorResponseDetails.oErrorResponse = ErrorResponse.ERROR;
                throw new Exception(ex.ToString());
            }
            return oErrorResponseDetails;
        }

        /// <summary>
        /// Notify_ToDealerDeskGroupEmailID This function send mail alert notification to the given email ID
        /// </summary>
        public ErrorDetailsDC Notify_ToDealerDeskGroupEmailID_imageContent(string I_EntityId, string I_LoginId, string sToEmailId, string NotifyMessage, string sNotifySubject, string FilePath, MailImageDetailsDC[] oImageDetails)
        {
            try
            {
                // Fixes the code to "MAIL"; note that this wrapper takes the message before the
                // subject, and the two are placed in the inner method's subject-then-message
                // order.
                return SendNotificationToEmailID_imageContent(I_EntityId, I_LoginId, sToEmailId, "MAIL", sNotifySubject, NotifyMessage, FilePath, oImageDetails);

            }
            catch (Exception Ex)
            {
                // Any exception coming out of the inner method, already flattened to a plain
                // Exception, is wrapped again as PelroRioServiceException.
                throw new PelroRioServiceException(Ex);
            }
        }

        /// <summary>
        /// Notify_ToDealerDeskGroupEmailID This function send mail alert notification to the given email ID
        /// </summary>
        public ErrorDetailsDC Notify_ToDealerDeskGroupEmailID(string I_EntityId, string I_LoginId, string sToEmailId, string NotifyMessage, string sNotifySubject)
        {
            try
            {
                return SendNotificationToEmailID(I_EntityId, I_LoginId, sToEmailId, "MAIL", sNotifySubject, NotifyMessage);

            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }

        /// <summary>
        /// This function sends a mail alert notification with image content only to the given email ID
        /// </summary>
        public ErrorDetailsDC SendNotificationToEmailID_imageContentOnly(string I_EntityId, string I_LoginId, string sToEmailId, string I_NotificationMethod, string NotifyMessage, string sNotifySubject, MailImageDetailsDC[] oImageDetails)
        {
            ErrorDetailsDC oErrorResponseDetails = new ErrorDetailsDC();
            try
            {
                if (string.IsNullOrEmpty(I_NotificationMethod) | I_NotificationMethod == "NONE")
                {
                    oErrorResponseDetails.ErrMsg = "Contact administrator. Invalid notification method";
                    oErrorResponseDetails.oErrorResponse = ErrorResponse.SUCCESSFUL;
                    return oErrorResponseDetails;
                }
                string sToEmailIdTemp = sToEmailId;
                if (I_NotificationMethod.ToUpper().Trim() == "SMSOTP" | I_NotificationMethod.ToUpper().Trim() == "SMS")
                {
                }
                else if (I_NotificationMethod.ToUpper().Trim() == "MAILOTP" | I_NotificationMethod.ToUpper().Trim() == "MAIL")
                {

                    PelroRio_eMail_Service oPelroRio_eMail_Service = new PelroRio_eMail_Service();
                    // This variant sends images only; no file path is passed.
                    if (oPelroRio_eMail_Service.SendeMail_imageContentOnly(I_EntityId, sToEmailIdTemp, sNotifySubject, NotifyMessage, true, oImageDetails, oErrorResponseDetails, "", "", "") == true)
                    {
                        oErrorResponseDetails.oErrorResponse = ErrorResponse.SUCCESSFUL;
                    }
                    else
                    {
                        oErrorResponseDetails.oErrorResponse = ErrorResponse.UNSUCCESSFUL;
                    }
                }
                else if (I_NotificationMethod.ToUpper().Trim() == "SMSMAILOTP" | I_NotificationMethod.ToUpper().Trim() == "SMSMAIL")
                {
                    PelroRio_eMail_Service oPelroRio_eMail_Service = new PelroRio_eMail_Service();
                    // The SMSMAIL codes make the identical call to the MAIL branch.
                    if (oPelroRio_eMail_Service.SendeMail_imageContentOnly(I_EntityId, sToEmailIdTemp, sNotifySubject, NotifyMessage, true, oImageDetails, oErrorResponseDetails, "", "", "") == true)
                    {
                        oErrorResponseDetails.oErrorResponse = ErrorResponse.SUCCESSFUL;
                    }
                    else
                    {
                        oErrorResponseDetails.oErrorResponse = ErrorResponse.UNSUCCESSFUL;
                    }
                }
            }
            catch (System.Exception ex)
            {
                oErrorResponseDetails.oErrorResponse = ErrorResponse.ERROR;
                throw new Exception(ex.ToString());
            }
            return oErrorResponseDetails;
        }


        public ErrorDetailsDC Notify_ToDealerDeskGroupEmailID_imageContentOnly(string I_EntityId, string I_LoginId, string sToEmailId, string NotifyMessage, string sNotifySubject, MailImageDetailsDC[] oImageDetails)
        {
            try
            {
                // Here the inner method takes the message before the subject, so both are passed
                // on in the same order this wrapper receives them.
                return SendNotificationToEmailID_imageContentOnly(I_EntityId, I_LoginId, sToEmailId, "MAIL", NotifyMessage, sNotifySubject, oImageDetails);
            }
            catch (Exception ex)
            {
                // Wraps with only the exception text, as the inner methods do.
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// This function sends a mail alert notification with a file attachment to the given email ID
        /// </summary>
        public ErrorDetailsDC SendNotificationToEmailID_fileAttachmentOnly(string I_EntityId, string I_LoginId, string sToEmailId, string I_NotificationMethod, string NotifySubject, string NotifyMessage, string FilePath)
        {
            ErrorDetailsDC oErrorResponseDetails = new ErrorDetailsDC();
            try
            {
                if (string.IsNullOrEmpty(I_NotificationMethod) | I_NotificationMethod == "NONE")
                {
                    oErrorResponseDetails.ErrMsg = "Contact administrator. Invalid notification method";
                    oErrorResponseDetails.oErrorResponse = ErrorResponse.UNSUCCESSFUL;
                    return oErrorResponseDetails;
                }
                string sToEmailIdTemp = sToEmailId;
                if (I_NotificationMethod.ToUpper().Trim() == "SMSOTP" | I_NotificationMethod.ToUpper().Trim() == "SMS")
                {
                }
                else if (I_NotificationMethod.ToUpper().Trim() == "MAILOTP" | I_NotificationMethod.ToUpper().Trim() == "MAIL")
                {

                    PelroRio_eMail_Service oPelroRio_eMail_Service = new PelroRio_eMail_Service();
                    // Both mail code families pass true and FilePath, so the attachment goes out
                    // for SMSMAIL as well as MAIL.
                    if (oPelroRio_eMail_Service.SendeMail_fileAttachmentOnly(I_EntityId, sToEmailIdTemp, NotifySubject, NotifyMessage, true, oErrorResponseDetails, "", "", "", true, FilePath) == true)
                    {
                        oErrorResponseDetails.oErrorResponse = ErrorResponse.SUCCESSFUL;
                    }
                    else
                    {
                        oErrorResponseDetails.oErrorResponse = ErrorResponse.UNSUCCESSFUL;
                    }
                }
                else if (I_NotificationMethod.ToUpper().Trim() == "SMSMAILOTP" | I_NotificationMethod.ToUpper().Trim() == "SMSMAIL")
                {
                    PelroRio_eMail_Service oPelroRio_eMail_Service = new PelroRio_eMail_Service();
                    if (oPelroRio_eMail_Service.SendeMail_fileAttachmentOnly(I_EntityId, sToEmailIdTemp, NotifySubject, NotifyMessage, true, oErrorResponseDetails, "", "", "", true, FilePath) == true)
                    {
                        oErrorResponseDetails.oErrorResponse = ErrorResponse.SUCCESSFUL;
                    }
                    else
                    {
                        oErrorResponseDetails.oErrorResponse = ErrorResponse.UNSUCCESSFUL;
                    }
                }
            }
            catch (System.Exception)
            {
                oErrorResponseDetails.oErrorResponse = ErrorResponse.ERROR;
            }
            return oErrorResponseDetails;
        }





        /// <summary>
        /// Notify_ToDealerDeskGroupEmailID This function send mail alert notification to the given email ID
        /// </summary>
        public ErrorDetailsDC Notify_ToDealerDeskGroupEmailID_fileAttachmentOnly(string I_EntityId, string I_LoginId, string sToEmailId, string NotifyMessage, string sNotifySubject, string FilePath)
        {
            try
            {
                // Fixes the code to "MAIL"; the subject and message are swapped into the inner
                // method's parameter order.
                return SendNotificationToEmailID_fileAttachmentOnly(I_EntityId, I_LoginId, sToEmailId, "MAIL", sNotifySubject, NotifyMessage, FilePath);

            }
            catch (Exception Ex)
            {
                // Because the inner method turns failures inside its try into an ERROR status,
                // this catch only sees exceptions raised outside that block.
                throw new PelroRioServiceException(Ex);
            }
        }
    }


}
