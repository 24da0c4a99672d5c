/*
 * Builds and sends email notifications through PelroRio_eMail_Service and returns an
 * ErrorDetailsDC whose oErrorResponse is SUCCESSFUL, UNSUCCESSFUL or ERROR. Most sends use a pair
 * of methods: a Notify_ToDealerDeskGroupEmailID* wrapper fixes the notification method to "MAIL"
 * and wraps exceptions in PelroRioServiceException, and a SendNotificationToEmailID* method checks
 * the method string and chooses the mail call. The plain-text path, which sendEmail uses, also
 * reads per-entity SMTP settings from PELRORIO_ENTITY_CONFIG before it calls SendTooleMail. The
 * image and attachment variants pass only addresses and content to the mail service. The oLogger
 * field is the only shared state: the logger-taking methods assign it, and sendEmail expects it to
 * be set already.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Cryptography;
using System.Web.Script.Serialization;
using System.Data.SqlClient;
using System.Web.Security;
using System.Web;

using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.MQService;
using PelroRio.Services.Interface.DataContracts;
using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.SVCLib.Core.Com;
using PelroRio.Services.Interface.DataContracts.EMAIL;
#region Brararia Messaging API

using PelroRio.NDLib.BrarariaService;
using PelroRio.Services.Interface.DatabaseClass;

#endregion


namespace PelroRio.Services.Interface.Common
{
    /// <summary>
    /// The class holds no state except the logger, so a fresh instance can serve each call;
    /// sendEmail creates one for its own send.
    /// </summary>
    public class PelroRioApp_NotificationService
    {
        /// <summary>
        /// NotifyToDealerDeskGroupEmailID, SendNotificationToEmailID and
        /// Notify_ToDealerDeskGroupEmailID set this from their logger argument, and it stays on the
        /// instance afterwards. The image and attachment methods never read it.
        /// </summary>
        PelroRio.NDLib.Core.Com.Logger oLogger = null;

        /// <summary>
        /// Sends the error email for one deal when the MIFID_SendEmailOnError switch is on. If the
        /// send reports response value 0, it records the email status for Note_Deal_ID in the
        /// database. It writes through oLogger without assigning it, so one of the logger-taking
        /// methods must already have set this instance's logger. Any exception is caught and
        /// logged, not thrown. This includes a null config field and a PelroRioServiceException
        /// from the send.
        /// </summary>
        internal void sendEmail(string Home_Entity_ID, string content, string TargetFileName, PelroRio.Services.Interface.DataContracts.Config_Data oConfig_Data, bool IsAfterExported, string Note_Deal_ID, string RFQID, string OrderID, bool isAttachment = false, string filePath = "")
        {
            string fromEmail = string.Empty;
            string toEmail = string.Empty;
            string ccEmail = string.Empty;
            string subject = string.Empty;
            string body = string.Empty;
            var errDet = new ErrorDetailsDC();
            // A separate instance does the send. Because oLogger is passed to it, that instance
            // takes on this one's logger and both write to the same log.
            PelroRioApp_NotificationService oPelroRio_NotificationService = new PelroRioApp_NotificationService();
            string EnableEmail = "N";
            try
            {
                // The value is looked up with entity id 0 rather than Home_Entity_ID.
                EnableEmail = Convert.ToString(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("MIFID_SendEmailOnError", 0));
                // Normalizes the switch. "yes", "Y" and their other case forms become "Y". Blank,
                // null or any other value, such as "true", becomes "N".
                if (!string.IsNullOrWhiteSpace(EnableEmail))
                {
                    if (EnableEmail.ToUpper() == "YES" || EnableEmail.ToUpper() == "Y")
                    {
                        EnableEmail = "Y";
                    }
                    else
                    {
                        EnableEmail = "N";
                    }
                }
                else
                {
                    EnableEmail = "N";
                }

                if (EnableEmail.ToUpper() == "Y")
                {
                    // Each config field is dereferenced with ToString. A null MIFID address or
                    // text field therefore throws, lands in the catch below and skips the send.
                    fromEmail = oConfig_Data.MIFID_FromEmailID.ToString();
                    toEmail = oConfig_Data.MIFID_ToEmailID.ToString();
                    // Only the To address is logged at this point; the full body is logged further
                    // down, before the send.
                    oLogger.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "ToEmailId : " + toEmail);
                    ccEmail = oConfig_Data.MIFID_CCEmailID.ToString();
                    // Example: RFQID "R7", OrderID "O9" and a configured subject "Export failed"
                    // give "<RFQ Id:R7> <Order Id:O9> Export failed".
                    subject = "<RFQ Id:" + RFQID + "> <Order Id:" + OrderID + "> " + oConfig_Data.MIFID_EmailSubject.ToString();

                    // After export, content follows the configured body with no separator, and a
                    // new line comes before the output path. Otherwise a new line separates body
                    // and content, and no path is added.
                    if (IsAfterExported)
                    {
                        body = oConfig_Data.MIFID_EmailBody.ToString() + content + Environment.NewLine + "Output file has been generated at " + TargetFileName;
                    }
                    else
                    {
                        body = oConfig_Data.MIFID_EmailBody.ToString() + Environment.NewLine + content;
                    }                    
                    oLogger.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "EmailBody : " + body);
                    oLogger.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "Start objEmailExport.Notify_ToDealerDeskGroupEmailID..");
                    // This calls the throwing wrapper, so a send failure arrives as a
                    // PelroRioServiceException and is handled by this method's catch, not returned
                    // as an UNSUCCESSFUL result.
                    var retVal = oPelroRio_NotificationService.Notify_ToDealerDeskGroupEmailID(oLogger, Home_Entity_ID, "", fromEmail, toEmail, body, subject, ccEmail, isAttachment, filePath);
                    oLogger.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "Outside objEmailExport.Notify_ToDealerDeskGroupEmailID..");
                    // Compares the enum's underlying number with 0. Only that value triggers the
                    // status update; every other result ends the method without touching the
                    // database.
                    if ((int)retVal.oErrorResponse == 0)
                    {
                        var dBExecutor = new DB_Common_Function(oLogger);
                        // Updates the stored email status for the deal. The success line is logged
                        // only when this update returns true, and it is written at Error_log
                        // level.
                        var dbstatus = dBExecutor.DB_Update_MIFID_ExportFailed_EmailStatus(Note_Deal_ID);
                        if (dbstatus)
                        {
                            oLogger.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Error_log, "Email send successfully for: " + Note_Deal_ID + " ");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // sendEmail returns normally after this, so its caller cannot tell that the mail
                // or the status update failed.
                oLogger.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Error_log, "Error while sending email." + ex.ToString());
            }
        }

        /// <summary>
        /// Logs every argument and then delegates. The delegate wraps failures in
        /// PelroRioServiceException, and this method turns them back into an UNSUCCESSFUL result
        /// carrying the message. As a result, this overload never throws from the send itself.
        /// </summary>
        internal ErrorDetailsDC NotifyToDealerDeskGroupEmailID(PelroRio.NDLib.Core.Com.Logger logger, string I_EntityId, string I_LoginId, string sFromEmailId, string sToEmailId, string NotifyMessage, string sNotifySubject, string sCCEmailId, bool isAttachment = false, string filePath = "")
        {
            // This must come before the WriteLog calls below, which write through the field.
            oLogger = logger;
            this.oLogger.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "Inside Notify_ToDealerDeskGroupEmailID..");
            this.oLogger.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "Parameters : I_EntityId : " + I_EntityId);
            this.oLogger.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "I_LoginId : " + I_LoginId);
            this.oLogger.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "sFromEmailId : " + sFromEmailId);
            this.oLogger.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "sToEmailId : " + sToEmailId);
            this.oLogger.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "NotifyMessage : " + NotifyMessage);
            this.oLogger.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "sNotifySubject : " + sNotifySubject);
            this.oLogger.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "sCCEmailId : " + sCCEmailId);
            var errDet = new ErrorDetailsDC();
            try
            {
                // Every argument is passed through unchanged, including the attachment flag and
                // path that are not logged above.
                return this.Notify_ToDealerDeskGroupEmailID(oLogger, I_EntityId, I_LoginId, sFromEmailId, sToEmailId, NotifyMessage, sNotifySubject, sCCEmailId, isAttachment, filePath);                 
            }
            catch (Exception ex)
            {
                // ex.ToString() adds the exception type and stack trace to the text, so ErrMsg can
                // be long.
                errDet.ErrMsg = "Unable to send email. Error while sending email : " + ex.ToString();
                errDet.oErrorResponse = PelroRio.Services.Interface.DataContracts.EMAIL.ErrorResponse.UNSUCCESSFUL;
                return errDet;
            }
        }

        /// <summary>
        /// Sends a mail with the given image details through SendeMail_imageContent, choosing the
        /// arguments by notification method after trimming and upper-casing it. It uses no logger.
        /// Exceptions are swallowed into an ERROR result, and ErrMsg is left as it was.
        /// </summary>
        internal PelroRio.Services.Interface.DataContracts.EMAIL.ErrorDetailsDC SendNotificationToEmailID_imageContent(string I_EntityId, string I_LoginId, string sToEmailId, string I_NotificationMethod, string NotifySubject, string NotifyMessage, string FilePath, MailImageDetailsDC[] oImageDetails)
        {

            var errDet = new PelroRio.Services.Interface.DataContracts.EMAIL.ErrorDetailsDC();

            try
            {

                // The NONE test is exact, but the branches below trim and upper-case. So "none"
                // passes this guard yet matches no branch, while " mail " is treated as MAIL. The
                // non-short-circuit | does no harm here, because == on a null string just returns
                // false.
                if (string.IsNullOrEmpty(I_NotificationMethod) | I_NotificationMethod == "NONE")
                {
                    errDet.ErrMsg = "Contact administrator. Invalid notification method";
                    errDet.oErrorResponse = PelroRio.Services.Interface.DataContracts.EMAIL.ErrorResponse.UNSUCCESSFUL;
                    return errDet;
                }

                string NotificationAddress = sToEmailId;

                //***************************************************
                //**  Below structure is for Email OTP &/ SMS OTP
                //***************************************************

                if (I_NotificationMethod.ToUpper().Trim() == "SMSOTP" | I_NotificationMethod.ToUpper().Trim() == "SMS")
                {
                }

                else if (I_NotificationMethod.ToUpper().Trim() == "MAILOTP" | I_NotificationMethod.ToUpper().Trim() == "MAIL")
                {

                    var oEmail = new PelroRio_eMail_Service();
                    // errDet is also passed to the mail service, so anything the service records
                    // on it is kept. oErrorResponse is then set here from the returned bool. The
                    // MAIL branch passes true and FilePath in the last two positions.
                    if (oEmail.SendeMail_imageContent(I_EntityId, NotificationAddress, NotifySubject, NotifyMessage,true,oImageDetails, errDet, "", "", "", true, FilePath))
                    {
                        errDet.oErrorResponse = PelroRio.Services.Interface.DataContracts.EMAIL.ErrorResponse.SUCCESSFUL;
                    }
                    else
                    {
                        errDet.oErrorResponse = PelroRio.Services.Interface.DataContracts.EMAIL.ErrorResponse.UNSUCCESSFUL;
                    }
                }

                else if (I_NotificationMethod.ToUpper().Trim() == "SMSMAILOTP" | I_NotificationMethod.ToUpper().Trim() == "SMSMAIL")
                {
                    var oEmail = new PelroRio_eMail_Service();
                    // Unlike the MAIL branch, this one passes false in that position and does not
                    // pass FilePath.
                    if (oEmail.SendeMail_imageContent(I_EntityId, NotificationAddress, NotifySubject, NotifyMessage,true,oImageDetails, errDet, "", "", "", false))
                    {
                        errDet.oErrorResponse = PelroRio.Services.Interface.DataContracts.EMAIL.ErrorResponse.SUCCESSFUL;
                    }
                    else
                    {
                        errDet.oErrorResponse = PelroRio.Services.Interface.DataContracts.EMAIL.ErrorResponse.UNSUCCESSFUL;
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is neither logged nor rethrown; callers see only ERROR.
                errDet.oErrorResponse = PelroRio.Services.Interface.DataContracts.EMAIL.ErrorResponse.ERROR;
            }

            return errDet;
        }

        /// <summary>
        /// Sends a plain mail through SendTooleMail. The SMTP server, port, user, password and SSL
        /// settings are read per entity from PELRORIO_ENTITY_CONFIG. I_EntityId must parse as an
        /// int; otherwise Convert.ToInt32 throws, and the catch logs and rethrows. Unlike the image
        /// variants, any exception escapes to the caller.
        /// </summary>
        internal PelroRio.Services.Interface.DataContracts.EMAIL.ErrorDetailsDC SendNotificationToEmailID(PelroRio.NDLib.Core.Com.Logger logger, string I_EntityId, string I_LoginId, string sFromEmailId, string sToEmailId, string I_NotificationMethod, string NotifySubject, string NotifyMessage, string sCCEmailId, bool isAttachment = false, string filePath = "")
        {
            // Assigned before the try so that the catch can log through it.
            oLogger = logger;
            var errDet = new PelroRio.Services.Interface.DataContracts.EMAIL.ErrorDetailsDC();
            try
            {
                oLogger.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "Inside SendNotificationToEmailID..");

                if (string.IsNullOrEmpty(I_NotificationMethod) | I_NotificationMethod == "NONE")
                {
                    errDet.ErrMsg = "Contact administrator. Invalid notification method";
                    // This early return is logged and happens before any config is read, so no
                    // SMTP lookups take place for an empty or NONE method.
                    oLogger.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "Contact administrator. Invalid notification method");
                    errDet.oErrorResponse = PelroRio.Services.Interface.DataContracts.EMAIL.ErrorResponse.UNSUCCESSFUL;
                    return errDet;
                }

                #region sendeMailweb
                //***************************************************
                //**  Below structure is for Email OTP &/ SMS OTP
                //***************************************************
                string sendEmailwithTool = "";
                string mqpServer = "";
                string mqpPort = "";
                string mqpUserName = "";
                string mqpPassword = "";
                string enableSSL = "";
                bool bEnabledSSL = false;


                sendEmailwithTool = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("MIFID_SendEmailwithTool", Convert.ToInt32(I_EntityId));
                // Each value is read for the entity parsed from I_EntityId. The parse repeats for
                // every lookup, so a non-numeric id fails at the first one.
                mqpServer = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("MIFID_SMTP_Mail_Server", Convert.ToInt32(I_EntityId));
                mqpPort = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("MIFID_SMTP_Mail_Port", Convert.ToInt32(I_EntityId));
                mqpUserName = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("MIFID_SMTP_Mail_User", Convert.ToInt32(I_EntityId));
                mqpPassword = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("MIFID_SMTP_Mail_Password", Convert.ToInt32(I_EntityId));


                // Credentials are written to the log only when EQC_Show_WebMethodCredentials is Y
                // or YES in any case. Even then the password is masked.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EQC_Show_WebMethodCredentials", Convert.ToInt32(I_EntityId)).ToString().ToUpper() == "YES" || PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EQC_Show_WebMethodCredentials", Convert.ToInt32(I_EntityId)).ToString().ToUpper() == "Y")
                {
                    oLogger.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "MIFID_SendEmailwithTool : " + sendEmailwithTool);
                    oLogger.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "MIFID_SMTP_Mail_Server : " + mqpServer);
                    oLogger.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "MIFID_SMTP_Mail_Port : " + mqpPort);
                    oLogger.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "MIFID_SMTP_Mail_User : " + mqpUserName);
                    oLogger.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "MIFID_SMTP_Mail_Password : ********");
                }

                enableSSL = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("MIFID_SMTP_Enable_SSL", Convert.ToInt32(I_EntityId));

                oLogger.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "MIFID_SMTP_Enable_SSL : " + enableSSL);

                // Y or YES in any case turns SSL on; blank or any other value leaves it off.
                if (enableSSL.ToUpper() == "Y" | enableSSL.ToUpper() == "YES")
                {
                    bEnabledSSL = true;
                }
                else
                {
                    bEnabledSSL = false;
                }

                if (I_NotificationMethod.ToUpper().Trim() == "SMSOTP" | I_NotificationMethod.ToUpper().Trim() == "SMS")
                {
                    oLogger.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "I_NotificationMethod.ToUpper().Trim() == SMSOTP | I_NotificationMethod.ToUpper().Trim() == SMS");
                }
                else if (I_NotificationMethod.ToUpper().Trim() == "MAILOTP" | I_NotificationMethod.ToUpper().Trim() == "MAIL")
                {
                    oLogger.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "I_NotificationMethod.ToUpper().Trim() == MAILOTP | I_NotificationMethod.ToUpper().Trim() == MAIL");

                    var oEmail = new PelroRio_eMail_Service();
                    // The from and CC addresses, the attachment flag and the file path come from
                    // the caller. The server, port, credentials and SSL flag come from the config
                    // read above.
                    if (oEmail.SendTooleMail(oLogger, I_EntityId, mqpServer, mqpPort, mqpUserName, mqpPassword, sToEmailId,sFromEmailId, NotifySubject, NotifyMessage,false,"",sCCEmailId,"", isAttachment, filePath, bEnabledSSL))
                    {
                        oLogger.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "SendTooleMail Successful!");
                        errDet.oErrorResponse = PelroRio.Services.Interface.DataContracts.EMAIL.ErrorResponse.SUCCESSFUL;
                    }
                    else
                    {
                        oLogger.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "SendTooleMail Unsuccessful!");
                        errDet.oErrorResponse = PelroRio.Services.Interface.DataContracts.EMAIL.ErrorResponse.UNSUCCESSFUL;
                    }
                }
                else if (I_NotificationMethod.ToUpper().Trim() == "SMSMAILOTP" | I_NotificationMethod.ToUpper().Trim() == "SMSMAIL")
                {
                    oLogger.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "I_NotificationMethod.ToUpper().Trim() == SMSMAILOTP | I_NotificationMethod.ToUpper().Trim() == SMSMAIL");

                    var oEmail = new PelroRio_eMail_Service();
                    // Here isAttachment is forced to false and the path is emptied, whatever the
                    // caller asked for.
                    if (oEmail.SendTooleMail(oLogger, I_EntityId, mqpServer, mqpPort, mqpUserName, mqpPassword, sToEmailId, sFromEmailId, NotifySubject, NotifyMessage,false, "" ,sCCEmailId,"",false, "", bEnabledSSL))
                    {
                        oLogger.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "SendeMail Successful!");
                        errDet.oErrorResponse = PelroRio.Services.Interface.DataContracts.EMAIL.ErrorResponse.SUCCESSFUL;
                    }
                    else
                    {
                        oLogger.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "SendeMail Unsuccessful!");
                        errDet.oErrorResponse = PelroRio.Services.Interface.DataContracts.EMAIL.ErrorResponse.UNSUCCESSFUL;
                    }
                }

                #endregion


            }
            catch (Exception ex)
            {
                // Logged at Info_Log level, then rethrown as a plain Exception whose message is
                // the full original text, stack trace included. The original exception type
                // therefore does not reach the caller, and Notify_ToDealerDeskGroupEmailID wraps
                // it again.
                oLogger.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "SendNotificationToEmailID Exception!" + Environment.NewLine + ex.ToString());
                errDet.oErrorResponse = PelroRio.Services.Interface.DataContracts.EMAIL.ErrorResponse.ERROR;
                throw new Exception(ex.ToString());
            }

            return errDet;
        }

        /// <summary>
        /// Fixes the method to MAIL for the image send. Because the callee turns its own exceptions
        /// into an ERROR result, this catch is reached only for failures outside that try.
        /// </summary>
        internal ErrorDetailsDC Notify_ToDealerDeskGroupEmailID_imageContent(string I_EntityId, string I_LoginId, string sToEmailId, string NotifyMessage, string sNotifySubject, string FilePath, MailImageDetailsDC[] oImageDetails)
        {
            try
            {
                return this.SendNotificationToEmailID_imageContent(I_EntityId, I_LoginId, sToEmailId, "MAIL", sNotifySubject, NotifyMessage, FilePath, oImageDetails);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }


        /// <summary>
        /// Forces the method to "MAIL" and wraps any exception in PelroRioServiceException. Callers
        /// that need a result object instead of an exception use NotifyToDealerDeskGroupEmailID.
        /// </summary>
        internal ErrorDetailsDC Notify_ToDealerDeskGroupEmailID(PelroRio.NDLib.Core.Com.Logger logger, string I_EntityId, string I_LoginId, string sFromEmailId, string sToEmailId, string NotifyMessage, string sNotifySubject, string sCCEmailID, bool isAttachment = false, string filePath = "")
        {
            try
            {
                oLogger = logger;
                oLogger.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "Inside oNotificationService.Notify_ToDealerDeskGroupEmailID..");
                // The callee may rethrow a plain Exception; this catch logs it and wraps it once
                // more.
                return this.SendNotificationToEmailID(oLogger, I_EntityId, I_LoginId, sFromEmailId, sToEmailId, "MAIL", sNotifySubject, NotifyMessage, sCCEmailID, isAttachment, filePath);                
            }
            catch (Exception ex)
            {
                oLogger.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Error_log, "Error Notify_ToDealerDeskGroupEmailID : " + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Same routing as SendNotificationToEmailID_imageContent, but it goes through
        /// SendeMail_imageContentOnly with no file path. The MAIL and SMSMAIL branches make
        /// identical calls. Note the parameter order: the message comes before the subject here,
        /// the reverse of the other SendNotification methods. Exceptions set ERROR and are rethrown
        /// as a plain Exception carrying the full original text.
        /// </summary>
        internal PelroRio.Services.Interface.DataContracts.EMAIL.ErrorDetailsDC SendNotificationToEmailID_imageContentOnly(string I_EntityId, string I_LoginId, string sToEmailId, string I_NotificationMethod, string NotifyMessage, string sNotifySubject, MailImageDetailsDC[] oImageDetails)
        {

            var errDet = new ErrorDetailsDC();
            try
            {

                if (string.IsNullOrEmpty(I_NotificationMethod) | I_NotificationMethod == "NONE")
                {
                    errDet.ErrMsg = "Contact administrator. Invalid notification method";
                    errDet.oErrorResponse = PelroRio.Services.Interface.DataContracts.EMAIL.ErrorResponse.UNSUCCESSFUL;
                    return errDet;
                }

                string NotificationAddress = sToEmailId;

                //***************************************************
                //**  Below structure is for Email OTP &/ SMS OTP
                //***************************************************

                if (I_NotificationMethod.ToUpper().Trim() == "SMSOTP" | I_NotificationMethod.ToUpper().Trim() == "SMS")
                {
                }

                else if (I_NotificationMethod.ToUpper().Trim() == "MAILOTP" | I_NotificationMethod.ToUpper().Trim() == "MAIL")
                {

                    var oEmail = new PelroRio_eMail_Service();
                    if (oEmail.SendeMail_imageContentOnly(I_EntityId, NotificationAddress, sNotifySubject, NotifyMessage, true, oImageDetails, errDet, "", "", ""))
                    {
                        errDet.oErrorResponse = PelroRio.Services.Interface.DataContracts.EMAIL.ErrorResponse.SUCCESSFUL;
                    }
                    else
                    {
                        errDet.oErrorResponse = PelroRio.Services.Interface.DataContracts.EMAIL.ErrorResponse.UNSUCCESSFUL;
                    }
                }

                else if (I_NotificationMethod.ToUpper().Trim() == "SMSMAILOTP" | I_NotificationMethod.ToUpper().Trim() == "SMSMAIL")
                {
                    var oEmail = new PelroRio_eMail_Service();
                    if (oEmail.SendeMail_imageContentOnly(I_EntityId, NotificationAddress,sNotifySubject, NotifyMessage, true,oImageDetails, errDet, "", "", ""))
                    {
                        errDet.oErrorResponse = PelroRio.Services.Interface.DataContracts.EMAIL.ErrorResponse.SUCCESSFUL;
                    }
                    else
                    {
                        errDet.oErrorResponse = PelroRio.Services.Interface.DataContracts.EMAIL.ErrorResponse.UNSUCCESSFUL;
                    }
                }
            }
            catch (Exception ex)
            {
                errDet.oErrorResponse = PelroRio.Services.Interface.DataContracts.EMAIL.ErrorResponse.ERROR;
                throw new Exception(ex.ToString());
            }

            return errDet;
        }


        /// <summary>
        /// Passes the message and then the subject, matching the callee's reversed order. The
        /// callee's rethrown Exception ends up wrapped in PelroRioServiceException.
        /// </summary>
        internal ErrorDetailsDC Notify_ToDealerDeskGroupEmailID_imageContentOnly(string I_EntityId, string I_LoginId, string sToEmailId, string NotifyMessage, string sNotifySubject, MailImageDetailsDC[] oImageDetails)
        {
            try
            {
                return this.SendNotificationToEmailID_imageContentOnly(I_EntityId, I_LoginId, sToEmailId, "MAIL", NotifyMessage, sNotifySubject, oImageDetails);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Both mail paths make the same call, and each always attaches FilePath. Exceptions
        /// produce an ERROR result and are not rethrown, so the PelroRioServiceException wrapper in
        /// the caller is reached only for failures outside this try block.
        /// </summary>
        internal ErrorDetailsDC SendNotificationToEmailID_fileAttachmentOnly(string I_EntityId, string I_LoginId, string sToEmailId, string I_NotificationMethod, string NotifySubject, string NotifyMessage, string FilePath)
        {

            var errDet = new ErrorDetailsDC();

            try
            {

                if (string.IsNullOrEmpty(I_NotificationMethod) | I_NotificationMethod == "NONE")
                {
                    errDet.ErrMsg = "Contact administrator. Invalid notification method";
                    errDet.oErrorResponse = PelroRio.Services.Interface.DataContracts.EMAIL.ErrorResponse.UNSUCCESSFUL;
                    return errDet;
                }

                string NotificationAddress = sToEmailId;

                //***************************************************
                //**  Below structure is for Email OTP &/ SMS OTP
                //***************************************************

                if (I_NotificationMethod.ToUpper().Trim() == "SMSOTP" | I_NotificationMethod.ToUpper().Trim() == "SMS")
                {
                }

                else if (I_NotificationMethod.ToUpper().Trim() == "MAILOTP" | I_NotificationMethod.ToUpper().Trim() == "MAIL")
                {

                    var oEmail = new PelroRio_eMail_Service();
                    // errDet goes to the mail service first, then its oErrorResponse is
                    // overwritten from the returned bool.
                    if (oEmail.SendeMail_fileAttachmentOnly(I_EntityId, NotificationAddress, NotifySubject, NotifyMessage, true, errDet, "", "","", true, FilePath))
                    {
                        errDet.oErrorResponse = PelroRio.Services.Interface.DataContracts.EMAIL.ErrorResponse.SUCCESSFUL;
                    }
                    else
                    {
                        errDet.oErrorResponse = PelroRio.Services.Interface.DataContracts.EMAIL.ErrorResponse.UNSUCCESSFUL;
                    }
                }

                else if (I_NotificationMethod.ToUpper().Trim() == "SMSMAILOTP" | I_NotificationMethod.ToUpper().Trim() == "SMSMAIL")
                {
                    var oEmail = new PelroRio_eMail_Service();
                    if (oEmail.SendeMail_fileAttachmentOnly(I_EntityId, NotificationAddress, NotifySubject, NotifyMessage, true,errDet, "", "","", true, FilePath))
                    {
                        errDet.oErrorResponse = PelroRio.Services.Interface.DataContracts.EMAIL.ErrorResponse.SUCCESSFUL;
                    }
                    else
                    {
                        errDet.oErrorResponse = PelroRio.Services.Interface.DataContracts.EMAIL.ErrorResponse.UNSUCCESSFUL;
                    }
                }
            }
            catch (Exception ex)
            {
                errDet.oErrorResponse = PelroRio.Services.Interface.DataContracts.EMAIL.ErrorResponse.ERROR;
            }

            return errDet;
        }

        /// <summary>
        /// Takes the message before the subject but passes the subject first, which matches the
        /// parameter order of SendNotificationToEmailID_fileAttachmentOnly.
        /// </summary>
        internal ErrorDetailsDC Notify_ToDealerDeskGroupEmailID_fileAttachmentOnly (string I_EntityId, string I_LoginId, string sToEmailId, string NotifyMessage, string sNotifySubject,string FilePath)
        {
            try
            {
                return this.SendNotificationToEmailID_fileAttachmentOnly(I_EntityId, I_LoginId, sToEmailId, "MAIL", sNotifySubject, NotifyMessage, FilePath);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
    }


}
