/*
 * Sends notification e-mails for an entity, optionally with inline images or a file attachment,
 * and reports the outcome in an ErrorDetailsDC. Each Send method first rejects an empty or "NONE"
 * notification method. It then upper-cases and trims the method and picks a branch on the result.
 * The Notify_ wrappers pass a fixed "MAIL" method to the matching Send method and rewrap whatever
 * escapes it as PelroRioServiceException. Only SendNotificationToEmailID reads SMTP settings from
 * per-entity configuration, and it logs through the logger stored in the shared oLogger field.
 */
using PelroRio.NDLib.Core;
using PelroRio.NDLib.Core.Com;
using System;
using System.Linq;
using PelroRio.Services.Configuration;
using PelroRio.SVCLib.Core.Com;
using PelroRio.ServicesMIFID.OrderManagement.DataContract;
using System.ServiceModel;
using PelroRio.Services.Common;

namespace PelroRio.ServicesMIFID.OrderManagement
{
    /// <summary>
    /// Sends dealer-desk notifications by e-mail. Methods named Notify_ fix the method to "MAIL"
    /// and wrap failures in PelroRioServiceException. Methods named SendNotification choose a
    /// sender from the notification method.
    /// </summary>
    public class PelroRioApp_NotificationService
    {

        /// <summary>
        /// Logger for the current call, stored on entry by SendNotificationToEmailID and
        /// Notify_ToDealerDeskGroupEmailID. As an instance field it is shared by all calls on one
        /// instance, so the most recently stored logger is the one used.
        /// </summary>
        PelroRio.NDLib.Core.Com.Logger oLogger;

        #region SendMethods

        /// <summary>
        /// Sends the message with the given images through SendeMail_imageContent and maps its
        /// boolean result to SUCCESSFUL or UNSUCCESSFUL. Exceptions are swallowed and reported as
        /// ERROR, so callers must inspect oErrorResponse rather than wait for a throw.
        /// </summary>
        public ErrorDetailsDC SendNotificationToEmailID_imageContent(string I_EntityId, string I_LoginId, string sToEmailId, string I_NotificationMethod,
                  string NotifySubject, string NotifyMessage, string FilePath, MailImageDetailsDC[] oImageDetails)
        {
            // Created before the try so the catch can set ERROR on it and the same object is
            // returned on every path.
            ErrorDetailsDC oErrorDetailsDC = new ErrorDetailsDC();
            try
            {

                // The "NONE" test is exact and untrimmed, unlike the branch tests below, so "none"
                // or " NONE" passes this guard and then matches no branch. Because | does not
                // short-circuit, the == also runs on null, which is harmless for string equality.
                if ((String.IsNullOrEmpty(I_NotificationMethod) | I_NotificationMethod == "NONE"))
                {
                    oErrorDetailsDC.ErrMsg = "Contact administrator. Invalid notification method";
                    oErrorDetailsDC.oErrorResponse = DataContract.ErrorResponse.UNSUCCESSFUL;
                    return oErrorDetailsDC;
                }

                string sTo = sToEmailId;


                // Each test upper-cases and trims, so " mailotp" becomes "MAILOTP" and takes the
                // mail branch. A method matching none of the three pairs leaves oErrorResponse as
                // the constructor set it.
                if ((I_NotificationMethod.ToUpper().Trim() == "SMSOTP" | I_NotificationMethod.ToUpper().Trim() == "SMS"))
                {
                }
                else if ((I_NotificationMethod.ToUpper().Trim() == "MAILOTP" | I_NotificationMethod.ToUpper().Trim() == "MAIL"))
                {
                    PelroRio_eMail_Service oSendeMail = new PelroRio_eMail_Service();

                    // Only this branch passes the attachment flag true with FilePath.
                    // oErrorDetailsDC is handed to the sender as well, and the status assigned
                    // below replaces whatever oErrorResponse it held.
                    if (oSendeMail.SendeMail_imageContent(I_EntityId, sTo, NotifySubject, NotifyMessage, true, oImageDetails, oErrorDetailsDC, "", "", "", true, FilePath))
                    {
                        oErrorDetailsDC.oErrorResponse = DataContract.ErrorResponse.SUCCESSFUL;
                    }
                    else
                    {
                        oErrorDetailsDC.oErrorResponse = DataContract.ErrorResponse.UNSUCCESSFUL;
                    }

                }
                else if ((I_NotificationMethod.ToUpper().Trim() == "SMSMAILOTP" | I_NotificationMethod.ToUpper().Trim() == "SMSMAIL"))
                {
                    PelroRio_eMail_Service oSendeMail = new PelroRio_eMail_Service();

                    // Same images as the mail branch, but the attachment flag is false and the
                    // path empty, so FilePath is ignored for SMSMAIL and SMSMAILOTP.
                    if (oSendeMail.SendeMail_imageContent(I_EntityId, sTo, NotifySubject, NotifyMessage, true, oImageDetails, oErrorDetailsDC, "", "", "", false, ""))
                    {
                        oErrorDetailsDC.oErrorResponse = DataContract.ErrorResponse.SUCCESSFUL;
                    }
                    else
                    {
                        oErrorDetailsDC.oErrorResponse = DataContract.ErrorResponse.UNSUCCESSFUL;
                    }
                }
            }
            catch (Exception)
            {
                // The exception detail is discarded, so the Notify_ wrapper receives a returned
                // ERROR rather than an exception to wrap.
                oErrorDetailsDC.oErrorResponse = DataContract.ErrorResponse.ERROR;
            }

            return oErrorDetailsDC;
        }

        /// <summary>
        /// Reads SMTP server, port, user, password and SSL setting from configuration keyed by
        /// entity id, then sends through SendTooleMail with explicit from and CC addresses.
        /// Failures are logged and rethrown, so a caller gets an exception rather than the ERROR
        /// status set in the catch.
        /// </summary>
        public ErrorDetailsDC SendNotificationToEmailID(PelroRio.NDLib.Core.Com.Logger logger, string I_EntityId, string I_LoginId, string sFromEmailId, string sToEmailId, string I_NotificationMethod,
                  string NotifySubject, string NotifyMessage, string sCCEmailId, bool isAttachment = false, string filePath = "")
        {
            // Stored first so the catch below can log even when the failure comes from the guard
            // or a configuration read.
            oLogger = logger;
            ErrorDetailsDC oErrorDetailsDC = new ErrorDetailsDC();
            try
            {
                oLogger.WriteLog(Core_Log.LogType.Debug_Log, "Inside SendNotificationToEmailID..");

                if ((String.IsNullOrEmpty(I_NotificationMethod) | I_NotificationMethod == "NONE"))
                {
                    oErrorDetailsDC.ErrMsg = "Contact administrator. Invalid notification method";
                    oLogger.WriteLog(Core_Log.LogType.Debug_Log, "Contact administrator. Invalid notification method");
                    oErrorDetailsDC.oErrorResponse = DataContract.ErrorResponse.UNSUCCESSFUL;
                    return oErrorDetailsDC;
                }


                //// Get SMTP Credential from configuration
                PelroRioConfigurationProviderService PelroRioAppConfig = new PelroRioConfigurationProviderService();
                string SendEmailwithTool = "";
                string smtp_Mail_Server = "";
                string smtp_Mail_Port = "";
                string smtp_Mail_User = "";
                string smtp_Mail_Password = "";
                string SMTP_Enable_SSL = "";
                Boolean bol_SSLEnable = false;

                // Every lookup converts I_EntityId with Convert.ToInt32, so a non-numeric id
                // throws FormatException here, which the catch logs and rethrows.
                SendEmailwithTool = PelroRioAppConfig.GetTextValue("MIFID_SendEmailwithTool", Convert.ToInt32(I_EntityId));
                oLogger.WriteLog(Core_Log.LogType.Debug_Log, "MIFID_SendEmailwithTool : " + SendEmailwithTool);

                smtp_Mail_Server = PelroRioAppConfig.GetTextValue("MIFID_SMTP_Mail_Server", Convert.ToInt32(I_EntityId));
                oLogger.WriteLog(Core_Log.LogType.Debug_Log, "MIFID_SMTP_Mail_Server : " + smtp_Mail_Server);

                smtp_Mail_Port = PelroRioAppConfig.GetTextValue("MIFID_SMTP_Mail_Port", Convert.ToInt32(I_EntityId));
                oLogger.WriteLog(Core_Log.LogType.Debug_Log, "MIFID_SMTP_Mail_Port : " + smtp_Mail_Port);

                smtp_Mail_User = PelroRioAppConfig.GetTextValue("MIFID_SMTP_Mail_User", Convert.ToInt32(I_EntityId));
                oLogger.WriteLog(Core_Log.LogType.Debug_Log, "MIFID_SMTP_Mail_User : " + smtp_Mail_User);

                smtp_Mail_Password = PelroRioAppConfig.GetTextValue("MIFID_SMTP_Mail_Password", Convert.ToInt32(I_EntityId));
                // The password is masked in the log, unlike the other settings, so the secret
                // never appears in debug output.
                oLogger.WriteLog(Core_Log.LogType.Debug_Log, "MIFID_SMTP_Mail_Password : ********");

                SMTP_Enable_SSL = PelroRioAppConfig.GetTextValue("MIFID_SMTP_Enable_SSL", Convert.ToInt32(I_EntityId));
                oLogger.WriteLog(Core_Log.LogType.Debug_Log, "MIFID_SMTP_Enable_SSL : " + SMTP_Enable_SSL);

                // The test is case-insensitive but untrimmed: "y", "Yes" or "YES" enable SSL,
                // while "Yes " or "true" leave it off.
                if (SMTP_Enable_SSL.ToUpper() == "Y" | SMTP_Enable_SSL.ToUpper() == "YES")
                {
                    bol_SSLEnable = true;
                }
                else
                {
                    bol_SSLEnable = false;
                }


                if ((I_NotificationMethod.ToUpper().Trim() == "SMSOTP" | I_NotificationMethod.ToUpper().Trim() == "SMS"))
                {
                    oLogger.WriteLog(Core_Log.LogType.Debug_Log, "I_NotificationMethod.ToUpper().Trim() == SMSOTP | I_NotificationMethod.ToUpper().Trim() == SMS");
                }
                else if ((I_NotificationMethod.ToUpper().Trim() == "MAILOTP" | I_NotificationMethod.ToUpper().Trim() == "MAIL"))
                {
                    oLogger.WriteLog(Core_Log.LogType.Debug_Log, "I_NotificationMethod.ToUpper().Trim() == MAILOTP | I_NotificationMethod.ToUpper().Trim() == MAIL");
                    PelroRio_eMail_Service oSendeMail = new PelroRio_eMail_Service();


                    // This branch forwards the caller's isAttachment and filePath. The arguments
                    // are positional, so keep their order when editing: the CC list comes after
                    // the first empty string, and the attachment flag, path and SSL flag come
                    // last.
                    if (oSendeMail.SendTooleMail(oLogger, I_EntityId, smtp_Mail_Server, smtp_Mail_Port, smtp_Mail_User, smtp_Mail_Password, sToEmailId, sFromEmailId, NotifySubject, NotifyMessage, false, "", sCCEmailId, "", isAttachment, filePath, bol_SSLEnable))
                    {
                        oLogger.WriteLog(Core_Log.LogType.Debug_Log, "SendTooleMail Successful!");
                        oErrorDetailsDC.oErrorResponse = DataContract.ErrorResponse.SUCCESSFUL;
                    }
                    else
                    {
                        oLogger.WriteLog(Core_Log.LogType.Debug_Log, "SendTooleMail Unsuccessful!");
                        oErrorDetailsDC.oErrorResponse = DataContract.ErrorResponse.UNSUCCESSFUL;
                    }

                }
                else if ((I_NotificationMethod.ToUpper().Trim() == "SMSMAILOTP" | I_NotificationMethod.ToUpper().Trim() == "SMSMAIL"))
                {
                    oLogger.WriteLog(Core_Log.LogType.Debug_Log, "I_NotificationMethod.ToUpper().Trim() == SMSMAILOTP | I_NotificationMethod.ToUpper().Trim() == SMSMAIL");
                    PelroRio_eMail_Service oSendeMail = new PelroRio_eMail_Service();

                    // Identical to the mail branch except that the attachment arguments are fixed
                    // to false and empty, so isAttachment is ignored for SMSMAIL and SMSMAILOTP.
                    if (oSendeMail.SendTooleMail(oLogger, I_EntityId, smtp_Mail_Server, smtp_Mail_Port, smtp_Mail_User, smtp_Mail_Password, sToEmailId, sFromEmailId, NotifySubject, NotifyMessage, false, "", sCCEmailId, "", false, "", bol_SSLEnable))
                    {
                        oLogger.WriteLog(Core_Log.LogType.Debug_Log, "SendeMail Successful!");
                        oErrorDetailsDC.oErrorResponse = DataContract.ErrorResponse.SUCCESSFUL;
                    }
                    else
                    {
                        oLogger.WriteLog(Core_Log.LogType.Debug_Log, "SendeMail Unsuccessful!");
                        oErrorDetailsDC.oErrorResponse = DataContract.ErrorResponse.UNSUCCESSFUL;
                    }
                }
            }
            catch (Exception ex)
            {
                oLogger.WriteLog(Core_Log.LogType.Debug_Log, "SendNotificationToEmailID Exception!" + System.Environment.NewLine + ex.ToString());
                oErrorDetailsDC.oErrorResponse = DataContract.ErrorResponse.ERROR;
                // A plain Exception built from ex.ToString() keeps the original text and stack
                // trace in its message but loses the exception type. The ERROR status set above
                // never reaches the caller.
                throw new Exception(ex.ToString());
            }

            return oErrorDetailsDC;
        }
        #endregion


        #region Notify-EmailId

        /// <summary>
        /// Fixes the method to "MAIL", so the images are sent with FilePath attached. This wrapper
        /// takes NotifyMessage before sNotifySubject while the inner method takes the subject
        /// first, so the call below swaps them back.
        /// </summary>
        public ErrorDetailsDC Notify_ToDealerDeskGroupEmailID_imageContent(string I_EntityId, string I_LoginId,  string sToEmailId, string NotifyMessage, string sNotifySubject, 
                                                                            string FilePath, MailImageDetailsDC[] oImageDetails)
        {
            try
            {
                return SendNotificationToEmailID_imageContent(I_EntityId, I_LoginId, sToEmailId, "MAIL", sNotifySubject, NotifyMessage, FilePath, oImageDetails);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }



        }

        /// <summary>
        /// Stores the logger, then delegates with method "MAIL", so isAttachment and filePath are
        /// honoured. Exceptions from SendNotificationToEmailID arrive here already flattened to a
        /// plain Exception, are logged a second time as errors, and are wrapped in
        /// PelroRioServiceException.
        /// </summary>
        public ErrorDetailsDC Notify_ToDealerDeskGroupEmailID(PelroRio.NDLib.Core.Com.Logger logger, string I_EntityId, string I_LoginId, string sFromEmailId, string sToEmailId, string NotifyMessage, string sNotifySubject, 
                                                                            string sCCEmailID, bool isAttachment = false, string filePath = "")
        {
            try
            {
                oLogger = logger;
                oLogger.WriteLog(Core_Log.LogType.Debug_Log, "Inside oNotificationService.Notify_ToDealerDeskGroupEmailID..");
                // Subject is passed before message to match the inner method's order, the reverse
                // of this wrapper's own parameters.
                return SendNotificationToEmailID(oLogger, I_EntityId, I_LoginId, sFromEmailId, sToEmailId, "MAIL", sNotifySubject, NotifyMessage, sCCEmailID, isAttachment, filePath);
            }
            catch (Exception ex)
            {
                oLogger.WriteLog(Core_Log.LogType.Error_log, "Error Notify_ToDealerDeskGroupEmailID : " + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Sends images with no attachment via SendeMail_imageContentOnly, and both mail branches
        /// make the identical call. Unlike SendNotificationToEmailID_imageContent, this method
        /// rethrows failures instead of returning ERROR. Its parameters put NotifyMessage before
        /// sNotifySubject, and the sender receives them subject first.
        /// </summary>
        public ErrorDetailsDC SendNotificationToEmailID_imageContentOnly(string I_EntityId, string I_LoginId, string sToEmailId, string I_NotificationMethod,
                                                                            string NotifyMessage, string sNotifySubject, MailImageDetailsDC[] oImageDetails)
        {
            ErrorDetailsDC oErrorDetailsDC = new ErrorDetailsDC();
            try
            {

                if ((String.IsNullOrEmpty(I_NotificationMethod) | I_NotificationMethod == "NONE"))
                {
                    oErrorDetailsDC.ErrMsg = "Contact administrator. Invalid notification method";
                    oErrorDetailsDC.oErrorResponse = DataContract.ErrorResponse.UNSUCCESSFUL;
                    return oErrorDetailsDC;
                }

                string sTo = sToEmailId;


                if ((I_NotificationMethod.ToUpper().Trim() == "SMSOTP" | I_NotificationMethod.ToUpper().Trim() == "SMS"))
                {
                }
                else if ((I_NotificationMethod.ToUpper().Trim() == "MAILOTP" | I_NotificationMethod.ToUpper().Trim() == "MAIL"))
                {
                    PelroRio_eMail_Service oSendeMail = new PelroRio_eMail_Service();

                    if (oSendeMail.SendeMail_imageContentOnly(I_EntityId, sTo, sNotifySubject, NotifyMessage, true, oImageDetails, oErrorDetailsDC, "", "", ""))
                    {
                        oErrorDetailsDC.oErrorResponse = DataContract.ErrorResponse.SUCCESSFUL;
                    }
                    else
                    {
                        oErrorDetailsDC.oErrorResponse = DataContract.ErrorResponse.UNSUCCESSFUL;
                    }

                }
                else if ((I_NotificationMethod.ToUpper().Trim() == "SMSMAILOTP" | I_NotificationMethod.ToUpper().Trim() == "SMSMAIL"))
                {
                    PelroRio_eMail_Service oSendeMail = new PelroRio_eMail_Service();

                    if (oSendeMail.SendeMail_imageContentOnly(I_EntityId, sTo, sNotifySubject, NotifyMessage, true, oImageDetails, oErrorDetailsDC, "", "", ""))
                    {
                        oErrorDetailsDC.oErrorResponse = DataContract.ErrorResponse.SUCCESSFUL;
                    }
                    else
                    {
                        oErrorDetailsDC.oErrorResponse = DataContract.ErrorResponse.UNSUCCESSFUL;
                    }
                }
            }
            catch (Exception ex)
            {
                oErrorDetailsDC.oErrorResponse = DataContract.ErrorResponse.ERROR;
                // Rethrown as a plain Exception, so the ERROR status above is lost and
                // Notify_ToDealerDeskGroupEmailID_imageContentOnly wraps the exception in
                // PelroRioServiceException.
                throw new Exception(ex.ToString());
            }

            return oErrorDetailsDC;
        }

        /// <summary>
        /// Forces "MAIL" and wraps anything rethrown by the inner method in
        /// PelroRioServiceException.
        /// </summary>
        public ErrorDetailsDC Notify_ToDealerDeskGroupEmailID_imageContentOnly(string I_EntityId, string I_LoginId, string sToEmailId, string NotifyMessage, string sNotifySubject, MailImageDetailsDC[] oImageDetails)
        {
            try
            {
                // Arguments keep this method's own message-then-subject order, which matches the
                // inner method, unlike the other two Notify_ wrappers that swap them.
                return SendNotificationToEmailID_imageContentOnly(I_EntityId, I_LoginId, sToEmailId, "MAIL", NotifyMessage, sNotifySubject, oImageDetails);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Sends only a file attachment through SendeMail_fileAttachmentOnly. Both mail branches
        /// pass the attachment flag true with FilePath, and any exception is swallowed into an
        /// ERROR status.
        /// </summary>
        public ErrorDetailsDC SendNotificationToEmailID_fileAttachmentOnly(string I_EntityId, string I_LoginId, string sToEmailId, string I_NotificationMethod,
                  string NotifySubject, string NotifyMessage, string FilePath)
        {
            ErrorDetailsDC oErrorDetailsDC = new ErrorDetailsDC();
            try
            {

                if ((String.IsNullOrEmpty(I_NotificationMethod) | I_NotificationMethod == "NONE"))
                {
                    oErrorDetailsDC.ErrMsg = "Contact administrator. Invalid notification method";
                    oErrorDetailsDC.oErrorResponse = DataContract.ErrorResponse.UNSUCCESSFUL;
                    return oErrorDetailsDC;
                }

                string sTo = sToEmailId;


                if ((I_NotificationMethod.ToUpper().Trim() == "SMSOTP" | I_NotificationMethod.ToUpper().Trim() == "SMS"))
                {
                }
                else if ((I_NotificationMethod.ToUpper().Trim() == "MAILOTP" | I_NotificationMethod.ToUpper().Trim() == "MAIL"))
                {
                    PelroRio_eMail_Service oSendeMail = new PelroRio_eMail_Service();

                    if (oSendeMail.SendeMail_fileAttachmentOnly(I_EntityId, sTo, NotifySubject, NotifyMessage, true, oErrorDetailsDC, "", "", "", true, FilePath))
                    {
                        oErrorDetailsDC.oErrorResponse = DataContract.ErrorResponse.SUCCESSFUL;
                    }
                    else
                    {
                        oErrorDetailsDC.oErrorResponse = DataContract.ErrorResponse.UNSUCCESSFUL;
                    }

                }
                else if ((I_NotificationMethod.ToUpper().Trim() == "SMSMAILOTP" | I_NotificationMethod.ToUpper().Trim() == "SMSMAIL"))
                {
                    PelroRio_eMail_Service oSendeMail = new PelroRio_eMail_Service();

                    if (oSendeMail.SendeMail_fileAttachmentOnly(I_EntityId, sTo, NotifySubject, NotifyMessage, true, oErrorDetailsDC, "", "", "", true, FilePath))
                    {
                        oErrorDetailsDC.oErrorResponse = DataContract.ErrorResponse.SUCCESSFUL;
                    }
                    else
                    {
                        oErrorDetailsDC.oErrorResponse = DataContract.ErrorResponse.UNSUCCESSFUL;
                    }
                }
            }
            catch (Exception)
            {
                // As in the image sender, the exception detail is dropped and only the ERROR
                // status is returned.
                oErrorDetailsDC.oErrorResponse = DataContract.ErrorResponse.ERROR;
            }

            return oErrorDetailsDC;
        }

        /// <summary>
        /// Subject and message are swapped back into the inner method's subject-first order. The
        /// inner method swallows exceptions, so a failed send arrives here as a returned
        /// UNSUCCESSFUL or ERROR rather than as a PelroRioServiceException.
        /// </summary>
        public ErrorDetailsDC Notify_ToDealerDeskGroupEmailID_fileAttachmentOnly(string I_EntityId, string I_LoginId, string sToEmailId, string NotifyMessage, string sNotifySubject, string FilePath)
        {
            try
            {
                return SendNotificationToEmailID_fileAttachmentOnly(I_EntityId, I_LoginId, sToEmailId, "MAIL", sNotifySubject, NotifyMessage, FilePath);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        #endregion
    }


}
